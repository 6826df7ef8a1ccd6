namespace OptiStore
{
	partial class MainForm
	{
		public MainForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.menuStrip_main = new System.Windows.Forms.MenuStrip();
			this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.exportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.printPreviewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.configToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.driveTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.oDPVToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.vTCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gVWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gVLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gVPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gVCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.gVSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.e2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.motorTypeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.singlePhaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.threePhaseToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.powerUnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.kWToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.hPToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.writeProtectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.localDriveControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.selectLocalCOMPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updateDriveFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.automaticFirmwareUpdateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updateFirmwareToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForFirmwareUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForApplicationUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.checkForPDAApplicationUpdatesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStrip_standard = new System.Windows.Forms.ToolStrip();
			this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.printToolStripButton = new System.Windows.Forms.ToolStripButton();
			this.toolStrip_transfer = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_transferFromDrive = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_transferToDrive = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_CancelTransfer = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_rescanrealTimeNetwork = new System.Windows.Forms.ToolStripButton();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel_status = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripProgressBar1 = new System.Windows.Forms.ToolStripProgressBar();
			this.toolStripStatusLabel_COM = new System.Windows.Forms.ToolStripStatusLabel();
			this.tabControl_main = new System.Windows.Forms.TabControl();
			this.tabPage_parameters = new System.Windows.Forms.TabPage();
			this.tabPage_monitor = new System.Windows.Forms.TabPage();
			this.panel_driveInfo = new System.Windows.Forms.Panel();
			this.label_drive = new System.Windows.Forms.Label();
			this.DriveType_label = new System.Windows.Forms.Button();
			this.DriveType_textBox = new System.Windows.Forms.Button();
			this.MotorType_label = new System.Windows.Forms.Button();
			this.label_firmware = new System.Windows.Forms.Label();
			this.FirmwareVersion_label = new System.Windows.Forms.Label();
			this.label_address = new System.Windows.Forms.Label();
			this.DriveAddress_numericUpDown = new System.Windows.Forms.NumericUpDown();
			this.comboBox_realTimeDriveList = new System.Windows.Forms.ComboBox();
			this.checkBox_RealTimeUpdate = new System.Windows.Forms.CheckBox();
			this.label_group = new System.Windows.Forms.Label();
			this.ParaGroup_comboBox = new System.Windows.Forms.ComboBox();
			this.label_application = new System.Windows.Forms.Label();
			this.textBox_userDescription = new System.Windows.Forms.TextBox();
			this.MainParameter_listView = new System.Windows.Forms.ListView();
			this.toolStrip_driveControl = new System.Windows.Forms.ToolStrip();
			this.toolStripButton_Refresh = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_abortScan = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Start = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Stop = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_Reset = new System.Windows.Forms.ToolStripButton();
			this.toolStripButton_FwdRev = new System.Windows.Forms.ToolStripButton();
			this.toolStripLabel_TargetSpeed = new System.Windows.Forms.ToolStripLabel();
			this.toolStripTextBox_TargetSpeed = new System.Windows.Forms.ToolStripTextBox();
			this.toolStripLabel_SpeedUnits = new System.Windows.Forms.ToolStripLabel();
			this.toolStripButton_SetSpeed = new System.Windows.Forms.ToolStripButton();
			this.panel_monitorOptions = new System.Windows.Forms.Panel();
			this.checkBox_GlobalControl = new System.Windows.Forms.CheckBox();
			this.label_FwdRev = new System.Windows.Forms.Label();
			this.MonitorMode_listView = new System.Windows.Forms.ListView();
			this.statusBarTimer = new System.Windows.Forms.Timer(this.components);
			this.timer_realTime = new System.Windows.Forms.Timer(this.components);
			this.openFileDlg = new System.Windows.Forms.OpenFileDialog();
			this.openUpdateFileDlg = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDlg = new System.Windows.Forms.SaveFileDialog();
			this.saveFileDlg1 = new System.Windows.Forms.SaveFileDialog();
			this.saveApplicationFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.printDocument_ParameterSet = new System.Drawing.Printing.PrintDocument();
			this.printDialog_ParameterSet = new System.Windows.Forms.PrintDialog();
			this.printPreviewDialog_ParameterSet = new System.Windows.Forms.PrintPreviewDialog();
			this.menuStrip_main.SuspendLayout();
			this.toolStrip_standard.SuspendLayout();
			this.toolStrip_transfer.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.tabControl_main.SuspendLayout();
			this.tabPage_parameters.SuspendLayout();
			this.tabPage_monitor.SuspendLayout();
			this.panel_driveInfo.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.DriveAddress_numericUpDown)).BeginInit();
			this.toolStrip_driveControl.SuspendLayout();
			this.panel_monitorOptions.SuspendLayout();
			this.SuspendLayout();
			//
			// menuStrip_main
			//
			this.menuStrip_main.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.fileToolStripMenuItem, this.configToolStripMenuItem, this.localDriveControlToolStripMenuItem, this.helpToolStripMenuItem});
			this.menuStrip_main.Name = "menuStrip_main";
			//
			// fileToolStripMenuItem
			//
			this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newToolStripMenuItem, this.openToolStripMenuItem, this.saveToolStripMenuItem, this.saveAsToolStripMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.exportToolStripMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.printToolStripMenuItem, this.printPreviewToolStripMenuItem});
			this.fileToolStripMenuItem.Text = "&File";
			this.newToolStripMenuItem.Text = "&New";
			this.newToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N;
			this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
			this.openToolStripMenuItem.Text = "&Open...";
			this.openToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O;
			this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
			this.saveToolStripMenuItem.Text = "&Save";
			this.saveToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S;
			this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
			this.saveAsToolStripMenuItem.Text = "Save &As...";
			this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
			this.exportToolStripMenuItem.Text = "&Export...";
			this.exportToolStripMenuItem.Click += new System.EventHandler(this.exportToolStripMenuItem_Click);
			this.printToolStripMenuItem.Text = "&Print...";
			this.printToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.P;
			this.printToolStripMenuItem.Click += new System.EventHandler(this.printToolStripMenuItem_Click);
			this.printPreviewToolStripMenuItem.Text = "Print Pre&view";
			this.printPreviewToolStripMenuItem.Click += new System.EventHandler(this.printPreviewToolStripMenuItem_Click);
			//
			// configToolStripMenuItem
			//
			this.configToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.driveTypeToolStripMenuItem, this.motorTypeToolStripMenuItem, this.powerUnitToolStripMenuItem, this.languageToolStripMenuItem,
				new System.Windows.Forms.ToolStripSeparator(), this.writeProtectToolStripMenuItem});
			this.configToolStripMenuItem.Text = "&Config";
			this.configToolStripMenuItem.DropDownOpening += new System.EventHandler(this.configToolStripMenuItem_DropDownOpening);
			this.driveTypeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.oDPVToolStripMenuItem, this.vTCToolStripMenuItem, this.gVWToolStripMenuItem, this.gVLToolStripMenuItem,
				this.gVPToolStripMenuItem, this.gVCToolStripMenuItem, this.gVSToolStripMenuItem, this.e2ToolStripMenuItem});
			this.driveTypeToolStripMenuItem.Text = "&Drive Type";
			this.oDPVToolStripMenuItem.Text = "3GV";
			this.oDPVToolStripMenuItem.Tag = 0;
			this.oDPVToolStripMenuItem.Click += new System.EventHandler(this.oDPVToolStripMenuItem_Click);
			this.vTCToolStripMenuItem.Text = "VTC";
			this.vTCToolStripMenuItem.Tag = 1;
			this.vTCToolStripMenuItem.Click += new System.EventHandler(this.vTCToolStripMenuItem_Click);
			this.gVWToolStripMenuItem.Text = "3GV-W";
			this.gVWToolStripMenuItem.Tag = 3;
			this.gVWToolStripMenuItem.Click += new System.EventHandler(this.gVWToolStripMenuItem_Click);
			this.gVLToolStripMenuItem.Text = "3GV-L";
			this.gVLToolStripMenuItem.Tag = 6;
			this.gVLToolStripMenuItem.Click += new System.EventHandler(this.gVLToolStripMenuItem_Click);
			this.gVPToolStripMenuItem.Text = "3GV-P";
			this.gVPToolStripMenuItem.Tag = 5;
			this.gVPToolStripMenuItem.Click += new System.EventHandler(this.gVPToolStripMenuItem_Click);
			this.gVCToolStripMenuItem.Text = "3GV-C";
			this.gVCToolStripMenuItem.Tag = 7;
			this.gVCToolStripMenuItem.Click += new System.EventHandler(this.gVCToolStripMenuItem_Click);
			this.gVSToolStripMenuItem.Text = "3GV-S";
			this.gVSToolStripMenuItem.Tag = 9;
			this.gVSToolStripMenuItem.Click += new System.EventHandler(this.gVSToolStripMenuItem_Click);
			this.e2ToolStripMenuItem.Text = "E2";
			this.e2ToolStripMenuItem.Tag = 888;
			this.e2ToolStripMenuItem.Click += new System.EventHandler(this.e2ToolStripMenuItem_Click);
			this.motorTypeToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.singlePhaseToolStripMenuItem, this.threePhaseToolStripMenuItem});
			this.motorTypeToolStripMenuItem.Text = "&Motor Type";
			this.singlePhaseToolStripMenuItem.Text = "1-Phase";
			this.singlePhaseToolStripMenuItem.Click += new System.EventHandler(this.singlePhaseToolStripMenuItem_Click);
			this.threePhaseToolStripMenuItem.Text = "3-Phase";
			this.threePhaseToolStripMenuItem.Click += new System.EventHandler(this.threePhaseToolStripMenuItem_Click);
			this.powerUnitToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.kWToolStripMenuItem, this.hPToolStripMenuItem});
			this.powerUnitToolStripMenuItem.Text = "&Power Unit";
			this.kWToolStripMenuItem.Text = "kW";
			this.kWToolStripMenuItem.Click += new System.EventHandler(this.kWToolStripMenuItem_Click);
			this.hPToolStripMenuItem.Text = "HP";
			this.hPToolStripMenuItem.Click += new System.EventHandler(this.hPToolStripMenuItem_Click);
			this.languageToolStripMenuItem.Text = "&Language";
			this.writeProtectToolStripMenuItem.Text = "&Write Protect";
			this.writeProtectToolStripMenuItem.Click += new System.EventHandler(this.writeProtectToolStripMenuItem_Click);
			//
			// localDriveControlToolStripMenuItem
			//
			this.localDriveControlToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.selectLocalCOMPortToolStripMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				this.updateDriveFirmwareToolStripMenuItem, this.checkForFirmwareUpdatesToolStripMenuItem});
			this.localDriveControlToolStripMenuItem.Text = "&Local Drive Control";
			this.localDriveControlToolStripMenuItem.DropDownOpening += new System.EventHandler(this.localDriveControlToolStripMenuItem_DropDownOpening);
			this.selectLocalCOMPortToolStripMenuItem.Text = "Select Local &COM Port";
			this.selectLocalCOMPortToolStripMenuItem.DropDownOpening += new System.EventHandler(this.selectLocalCOMPortToolStripMenuItem_DropDownOpening);
			this.updateDriveFirmwareToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.automaticFirmwareUpdateToolStripMenuItem, this.updateFirmwareToolStripMenuItem});
			this.updateDriveFirmwareToolStripMenuItem.Text = "Update Drive &Firmware";
			this.automaticFirmwareUpdateToolStripMenuItem.Text = "&Automatic...";
			this.automaticFirmwareUpdateToolStripMenuItem.Click += new System.EventHandler(this.automaticFirmwareUpdateToolStripMenuItem_Click);
			this.updateFirmwareToolStripMenuItem.Text = "&Manual...";
			this.updateFirmwareToolStripMenuItem.Click += new System.EventHandler(this.updateFirmwareToolStripMenuItem_Click);
			this.checkForFirmwareUpdatesToolStripMenuItem.Text = "Check for Drive Firmware &Updates";
			this.checkForFirmwareUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForFirmwareUpdatesToolStripMenuItem_Click);
			//
			// helpToolStripMenuItem
			//
			this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.aboutToolStripMenuItem, new System.Windows.Forms.ToolStripSeparator(),
				this.checkForApplicationUpdatesToolStripMenuItem, this.checkForPDAApplicationUpdatesToolStripMenuItem});
			this.helpToolStripMenuItem.Text = "&Help";
			this.aboutToolStripMenuItem.Text = "&About OptiStore V3...";
			this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
			this.checkForApplicationUpdatesToolStripMenuItem.Text = "Check for PC &Application Updates";
			this.checkForApplicationUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForApplicationUpdatesToolStripMenuItem_Click);
			this.checkForPDAApplicationUpdatesToolStripMenuItem.Text = "Check for P&DA Application Updates";
			this.checkForPDAApplicationUpdatesToolStripMenuItem.Click += new System.EventHandler(this.checkForPDAApplicationUpdatesToolStripMenuItem_Click);
			//
			// toolStrip_standard
			//
			this.toolStrip_standard.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.newToolStripButton, this.openToolStripButton, this.saveToolStripButton, this.printToolStripButton});
			this.toolStrip_standard.Name = "toolStrip_standard";
			this.newToolStripButton.Text = "New";
			this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
			this.openToolStripButton.Text = "Open";
			this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
			this.saveToolStripButton.Text = "Save";
			this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
			this.printToolStripButton.Text = "Print";
			this.printToolStripButton.Click += new System.EventHandler(this.printToolStripButton_Click);
			//
			// toolStrip_transfer (stays enabled while menuStrip_main and toolStrip_standard are disabled)
			//
			this.toolStrip_transfer.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_transferFromDrive, this.toolStripButton_transferToDrive, this.toolStripButton_CancelTransfer,
				new System.Windows.Forms.ToolStripSeparator(), this.toolStripButton_rescanrealTimeNetwork});
			this.toolStrip_transfer.Name = "toolStrip_transfer";
			this.toolStripButton_transferFromDrive.Text = "Read From Drive";
			this.toolStripButton_transferFromDrive.Click += new System.EventHandler(this.button_readFromDrive_Click);
			this.toolStripButton_transferToDrive.Text = "Write To Drive";
			this.toolStripButton_transferToDrive.Click += new System.EventHandler(this.button_WriteToDrive_Click);
			this.toolStripButton_CancelTransfer.Text = "Cancel";
			this.toolStripButton_CancelTransfer.Enabled = false;
			this.toolStripButton_CancelTransfer.Click += new System.EventHandler(this.CommCancelButton_Click);
			this.toolStripButton_rescanrealTimeNetwork.Text = "Rescan Network";
			this.toolStripButton_rescanrealTimeNetwork.Visible = false;
			this.toolStripButton_rescanrealTimeNetwork.Click += new System.EventHandler(this.toolStripButton_rescanrealTimeNetwork_Click);
			//
			// statusStrip1
			//
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripStatusLabel_status, this.toolStripProgressBar1, this.toolStripStatusLabel_COM});
			this.statusStrip1.Name = "statusStrip1";
			this.statusStrip1.AutoSize = false;
			this.statusStrip1.Size = new System.Drawing.Size(980, 24);
			this.toolStripStatusLabel_status.Spring = true;
			this.toolStripStatusLabel_status.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.toolStripProgressBar1.Size = new System.Drawing.Size(200, 16);
			this.toolStripProgressBar1.Visible = false;
			this.toolStripStatusLabel_COM.Size = new System.Drawing.Size(50, 17);
			//
			// tabControl_main
			//
			this.tabControl_main.Controls.Add(this.tabPage_parameters);
			this.tabControl_main.Controls.Add(this.tabPage_monitor);
			this.tabControl_main.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl_main.SelectedIndexChanged += new System.EventHandler(this.tabControl_main_SelectedIndexChanged);
			this.tabPage_parameters.Controls.Add(this.MainParameter_listView);
			this.tabPage_parameters.Controls.Add(this.panel_driveInfo);
			this.tabPage_parameters.Text = "Parameter Set";
			this.tabPage_monitor.Controls.Add(this.MonitorMode_listView);
			this.tabPage_monitor.Controls.Add(this.panel_monitorOptions);
			this.tabPage_monitor.Controls.Add(this.toolStrip_driveControl);
			this.tabPage_monitor.Text = "Drive Monitor";
			//
			// panel_driveInfo
			//
			this.panel_driveInfo.Controls.AddRange(new System.Windows.Forms.Control[] {
				this.label_drive, this.DriveType_label, this.DriveType_textBox, this.MotorType_label, this.label_firmware,
				this.FirmwareVersion_label, this.label_address, this.DriveAddress_numericUpDown, this.comboBox_realTimeDriveList,
				this.checkBox_RealTimeUpdate, this.label_group, this.ParaGroup_comboBox, this.label_application, this.textBox_userDescription});
			this.panel_driveInfo.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_driveInfo.Size = new System.Drawing.Size(960, 72);
			this.label_drive.Location = new System.Drawing.Point(8, 12);
			this.label_drive.Size = new System.Drawing.Size(48, 20);
			this.label_drive.Text = "Drive:";
			this.DriveType_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DriveType_label.Location = new System.Drawing.Point(58, 8);
			this.DriveType_label.Size = new System.Drawing.Size(64, 26);
			this.DriveType_label.Click += new System.EventHandler(this.DriveType_label_Click);
			this.DriveType_label.MouseEnter += new System.EventHandler(this.DriveType_label_MouseEnter);
			this.DriveType_label.MouseLeave += new System.EventHandler(this.DriveType_label_MouseLeave);
			this.DriveType_textBox.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.DriveType_textBox.Location = new System.Drawing.Point(126, 8);
			this.DriveType_textBox.Size = new System.Drawing.Size(250, 26);
			this.DriveType_textBox.MouseEnter += new System.EventHandler(this.DriveType_textBox_MouseEnter);
			this.DriveType_textBox.MouseLeave += new System.EventHandler(this.DriveType_textBox_MouseLeave);
			this.MotorType_label.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.MotorType_label.FlatAppearance.MouseDownBackColor = System.Drawing.SystemColors.Control;
			this.MotorType_label.Location = new System.Drawing.Point(380, 8);
			this.MotorType_label.Size = new System.Drawing.Size(80, 26);
			this.MotorType_label.Click += new System.EventHandler(this.MotorType_label_Click);
			this.MotorType_label.MouseEnter += new System.EventHandler(this.MotorType_label_MouseEnter);
			this.MotorType_label.MouseLeave += new System.EventHandler(this.MotorType_label_MouseLeave);
			this.label_firmware.Location = new System.Drawing.Point(472, 12);
			this.label_firmware.Size = new System.Drawing.Size(62, 20);
			this.label_firmware.Text = "Firmware:";
			this.FirmwareVersion_label.Location = new System.Drawing.Point(536, 12);
			this.FirmwareVersion_label.Size = new System.Drawing.Size(52, 20);
			this.label_address.Location = new System.Drawing.Point(596, 12);
			this.label_address.Size = new System.Drawing.Size(58, 20);
			this.label_address.Text = "Address:";
			this.DriveAddress_numericUpDown.Location = new System.Drawing.Point(656, 9);
			this.DriveAddress_numericUpDown.Size = new System.Drawing.Size(56, 24);
			this.DriveAddress_numericUpDown.Minimum = new decimal(1);
			this.DriveAddress_numericUpDown.Maximum = new decimal(63);
			this.DriveAddress_numericUpDown.Value = new decimal(1);
			this.DriveAddress_numericUpDown.ValueChanged += new System.EventHandler(this.DriveAddress_numericUpDown_ValueChanged);
			this.comboBox_realTimeDriveList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBox_realTimeDriveList.Location = new System.Drawing.Point(656, 9);
			this.comboBox_realTimeDriveList.Size = new System.Drawing.Size(56, 24);
			this.comboBox_realTimeDriveList.Visible = false;
			this.comboBox_realTimeDriveList.SelectedIndexChanged += new System.EventHandler(this.comboBox_realTimeDriveList_SelectedIndexChanged);
			this.checkBox_RealTimeUpdate.Appearance = System.Windows.Forms.Appearance.Button;
			this.checkBox_RealTimeUpdate.BackColor = System.Drawing.Color.FromArgb(255, 225, 226, 236);
			this.checkBox_RealTimeUpdate.Location = new System.Drawing.Point(724, 8);
			this.checkBox_RealTimeUpdate.Size = new System.Drawing.Size(130, 26);
			this.checkBox_RealTimeUpdate.Text = "Real-Time Update";
			this.checkBox_RealTimeUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.checkBox_RealTimeUpdate.CheckedChanged += new System.EventHandler(this.checkBox_RealTimeUpdate_CheckedChanged);
			this.label_group.Location = new System.Drawing.Point(8, 44);
			this.label_group.Size = new System.Drawing.Size(48, 20);
			this.label_group.Text = "Group:";
			this.ParaGroup_comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.ParaGroup_comboBox.Location = new System.Drawing.Point(58, 41);
			this.ParaGroup_comboBox.Size = new System.Drawing.Size(200, 24);
			this.ParaGroup_comboBox.SelectedIndexChanged += new System.EventHandler(this.ParaGroup_comboBox_SelectedIndexChanged);
			this.label_application.Location = new System.Drawing.Point(270, 44);
			this.label_application.Size = new System.Drawing.Size(76, 20);
			this.label_application.Text = "Application:";
			this.textBox_userDescription.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.textBox_userDescription.Location = new System.Drawing.Point(348, 41);
			this.textBox_userDescription.Size = new System.Drawing.Size(600, 24);
			this.textBox_userDescription.TextChanged += new System.EventHandler(this.textBox_userDescription_TextChanged);
			//
			// MainParameter_listView
			//
			this.MainParameter_listView.Columns.Add("Parameter", 80);
			this.MainParameter_listView.Columns.Add("Value", 140);
			this.MainParameter_listView.Columns.Add("Description", 560);
			this.MainParameter_listView.Columns.Add("*", 30);
			this.MainParameter_listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainParameter_listView.FullRowSelect = true;
			this.MainParameter_listView.GridLines = true;
			this.MainParameter_listView.HideSelection = false;
			this.MainParameter_listView.MultiSelect = false;
			this.MainParameter_listView.View = System.Windows.Forms.View.Details;
			this.MainParameter_listView.ItemActivate += new System.EventHandler(this.MainParameter_listView_ItemActivate);
			//
			// toolStrip_driveControl
			//
			this.toolStrip_driveControl.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.toolStripButton_Refresh, this.toolStripButton_abortScan, new System.Windows.Forms.ToolStripSeparator(),
				this.toolStripButton_Start, this.toolStripButton_Stop, this.toolStripButton_Reset, this.toolStripButton_FwdRev,
				new System.Windows.Forms.ToolStripSeparator(), this.toolStripLabel_TargetSpeed, this.toolStripTextBox_TargetSpeed,
				this.toolStripLabel_SpeedUnits, this.toolStripButton_SetSpeed});
			this.toolStrip_driveControl.Name = "toolStrip_driveControl";
			this.toolStripButton_Refresh.Text = "Rescan";
			this.toolStripButton_Refresh.Click += new System.EventHandler(this.toolStripButton_Refresh_Click);
			this.toolStripButton_abortScan.Text = "Abort Scan";
			this.toolStripButton_abortScan.Enabled = false;
			this.toolStripButton_abortScan.Click += new System.EventHandler(this.toolStripButton_abortScan_Click);
			this.toolStripButton_Start.Text = "Start";
			this.toolStripButton_Start.Enabled = false;
			this.toolStripButton_Start.Click += new System.EventHandler(this.toolStripButton_Start_Click);
			this.toolStripButton_Stop.Text = "Stop";
			this.toolStripButton_Stop.Enabled = false;
			this.toolStripButton_Stop.Click += new System.EventHandler(this.toolStripButton_Stop_Click);
			this.toolStripButton_Reset.Text = "Reset";
			this.toolStripButton_Reset.Enabled = false;
			this.toolStripButton_Reset.Click += new System.EventHandler(this.toolStripButton_Reset_Click);
			this.toolStripButton_FwdRev.Text = "Fwd/Rev";
			this.toolStripButton_FwdRev.Enabled = false;
			this.toolStripLabel_TargetSpeed.Text = "Target speed:";
			this.toolStripTextBox_TargetSpeed.Size = new System.Drawing.Size(70, 25);
			this.toolStripTextBox_TargetSpeed.TextBox.MinimumSize = new System.Drawing.Size(70, 0);
			this.toolStripTextBox_TargetSpeed.KeyDown += new System.Windows.Forms.KeyEventHandler(this.toolStripTextBox_TargetSpeed_KeyDown);
			this.toolStripLabel_SpeedUnits.Text = "Hz";
			this.toolStripLabel_SpeedUnits.Visible = false;
			this.toolStripButton_SetSpeed.Text = "Set Speed";
			this.toolStripButton_SetSpeed.Enabled = false;
			this.toolStripButton_SetSpeed.Click += new System.EventHandler(this.toolStripButton_SetSpeed_Click);
			//
			// panel_monitorOptions
			//
			this.panel_monitorOptions.Controls.Add(this.checkBox_GlobalControl);
			this.panel_monitorOptions.Controls.Add(this.label_FwdRev);
			this.panel_monitorOptions.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel_monitorOptions.Size = new System.Drawing.Size(960, 32);
			this.checkBox_GlobalControl.Location = new System.Drawing.Point(8, 6);
			this.checkBox_GlobalControl.Size = new System.Drawing.Size(130, 22);
			this.checkBox_GlobalControl.Text = "Global Control";
			this.checkBox_GlobalControl.CheckedChanged += new System.EventHandler(this.checkBox_GlobalControl_CheckedChanged);
			this.label_FwdRev.Location = new System.Drawing.Point(150, 9);
			this.label_FwdRev.Size = new System.Drawing.Size(200, 20);
			this.label_FwdRev.Text = "Fwd/Rev";
			//
			// MonitorMode_listView
			//
			this.MonitorMode_listView.CheckBoxes = true;
			this.MonitorMode_listView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MonitorMode_listView.FullRowSelect = true;
			this.MonitorMode_listView.GridLines = true;
			this.MonitorMode_listView.HideSelection = false;
			this.MonitorMode_listView.MultiSelect = false;
			this.MonitorMode_listView.View = System.Windows.Forms.View.Details;
			this.MonitorMode_listView.SelectedIndexChanged += new System.EventHandler(this.MonitorMode_listView_SelectedIndexChanged);
			//
			// timers, dialogs and print components
			//
			this.statusBarTimer.Interval = 5000;
			this.statusBarTimer.Tick += new System.EventHandler(this.statusBarTimer_Tick);
			this.timer_realTime.Interval = 1000;
			this.timer_realTime.Tick += new System.EventHandler(this.timer_realTime_Tick);
			this.openFileDlg.Filter = "OptiStore V3 files (*.wdp;*.wde)|*.wdp;*.wde|All files (*.*)|*.*";
			this.saveFileDlg1.Filter = "Text file (*.txt)|*.txt";
			this.saveFileDlg1.DefaultExt = "txt";
			this.saveApplicationFileDialog.Filter = "All files (*.*)|*.*";
			this.printDocument_ParameterSet.BeginPrint += new System.Drawing.Printing.PrintEventHandler(this.printDocument_ParameterSet_BeginPrint);
			this.printDocument_ParameterSet.PrintPage += new System.Drawing.Printing.PrintPageEventHandler(this.printDocument_ParameterSet_PrintPage);
			this.printDialog_ParameterSet.Document = this.printDocument_ParameterSet;
			this.printPreviewDialog_ParameterSet.Document = this.printDocument_ParameterSet;
			this.printPreviewDialog_ParameterSet.ClientSize = new System.Drawing.Size(800, 600);
			//
			// MainForm
			//
			this.ClientSize = new System.Drawing.Size(980, 680);
			this.Controls.Add(this.tabControl_main);
			this.Controls.Add(this.toolStrip_transfer);
			this.Controls.Add(this.toolStrip_standard);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip_main);
			this.MainMenuStrip = this.menuStrip_main;
			this.Name = "MainForm";
			this.Text = "OptiStore V3";
			this.Load += new System.EventHandler(this.MainForm_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.menuStrip_main.ResumeLayout(false);
			this.menuStrip_main.PerformLayout();
			this.toolStrip_standard.ResumeLayout(false);
			this.toolStrip_standard.PerformLayout();
			this.toolStrip_transfer.ResumeLayout(false);
			this.toolStrip_transfer.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.panel_driveInfo.ResumeLayout(false);
			this.panel_driveInfo.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.DriveAddress_numericUpDown)).EndInit();
			this.toolStrip_driveControl.ResumeLayout(false);
			this.toolStrip_driveControl.PerformLayout();
			this.panel_monitorOptions.ResumeLayout(false);
			this.tabPage_parameters.ResumeLayout(false);
			this.tabPage_monitor.ResumeLayout(false);
			this.tabPage_monitor.PerformLayout();
			this.tabControl_main.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.MenuStrip menuStrip_main;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem exportToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem printPreviewToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem configToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem driveTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem oDPVToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem vTCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gVWToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gVLToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gVPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gVCToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem gVSToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem e2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem motorTypeToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem singlePhaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem threePhaseToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem powerUnitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem kWToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem hPToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem writeProtectToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem localDriveControlToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem selectLocalCOMPortToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateDriveFirmwareToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem automaticFirmwareUpdateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateFirmwareToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForFirmwareUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForApplicationUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem checkForPDAApplicationUpdatesToolStripMenuItem;
		private System.Windows.Forms.ToolStrip toolStrip_standard;
		private System.Windows.Forms.ToolStripButton newToolStripButton;
		private System.Windows.Forms.ToolStripButton openToolStripButton;
		private System.Windows.Forms.ToolStripButton saveToolStripButton;
		private System.Windows.Forms.ToolStripButton printToolStripButton;
		private System.Windows.Forms.ToolStrip toolStrip_transfer;
		private System.Windows.Forms.ToolStripButton toolStripButton_transferFromDrive;
		private System.Windows.Forms.ToolStripButton toolStripButton_transferToDrive;
		private System.Windows.Forms.ToolStripButton toolStripButton_CancelTransfer;
		private System.Windows.Forms.ToolStripButton toolStripButton_rescanrealTimeNetwork;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_status;
		private System.Windows.Forms.ToolStripProgressBar toolStripProgressBar1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel_COM;
		private System.Windows.Forms.TabControl tabControl_main;
		private System.Windows.Forms.TabPage tabPage_parameters;
		private System.Windows.Forms.TabPage tabPage_monitor;
		private System.Windows.Forms.Panel panel_driveInfo;
		private System.Windows.Forms.Label label_drive;
		private System.Windows.Forms.Button DriveType_label;
		private System.Windows.Forms.Button DriveType_textBox;
		private System.Windows.Forms.Button MotorType_label;
		private System.Windows.Forms.Label label_firmware;
		private System.Windows.Forms.Label FirmwareVersion_label;
		private System.Windows.Forms.Label label_address;
		private System.Windows.Forms.NumericUpDown DriveAddress_numericUpDown;
		private System.Windows.Forms.ComboBox comboBox_realTimeDriveList;
		private System.Windows.Forms.CheckBox checkBox_RealTimeUpdate;
		private System.Windows.Forms.Label label_group;
		private System.Windows.Forms.ComboBox ParaGroup_comboBox;
		private System.Windows.Forms.Label label_application;
		private System.Windows.Forms.TextBox textBox_userDescription;
		private System.Windows.Forms.ListView MainParameter_listView;
		private System.Windows.Forms.ToolStrip toolStrip_driveControl;
		internal System.Windows.Forms.ToolStripButton toolStripButton_Refresh;
		internal System.Windows.Forms.ToolStripButton toolStripButton_abortScan;
		private System.Windows.Forms.ToolStripButton toolStripButton_Start;
		private System.Windows.Forms.ToolStripButton toolStripButton_Stop;
		private System.Windows.Forms.ToolStripButton toolStripButton_Reset;
		private System.Windows.Forms.ToolStripButton toolStripButton_FwdRev;
		private System.Windows.Forms.ToolStripLabel toolStripLabel_TargetSpeed;
		private System.Windows.Forms.ToolStripTextBox toolStripTextBox_TargetSpeed;
		private System.Windows.Forms.ToolStripLabel toolStripLabel_SpeedUnits;
		private System.Windows.Forms.ToolStripButton toolStripButton_SetSpeed;
		private System.Windows.Forms.Panel panel_monitorOptions;
		internal System.Windows.Forms.CheckBox checkBox_GlobalControl;
		private System.Windows.Forms.Label label_FwdRev;
		private System.Windows.Forms.ListView MonitorMode_listView;
		private System.Windows.Forms.Timer statusBarTimer;
		private System.Windows.Forms.Timer timer_realTime;
		private System.Windows.Forms.OpenFileDialog openFileDlg;
		private System.Windows.Forms.OpenFileDialog openUpdateFileDlg;
		private System.Windows.Forms.SaveFileDialog saveFileDlg;
		private System.Windows.Forms.SaveFileDialog saveFileDlg1;
		private System.Windows.Forms.SaveFileDialog saveApplicationFileDialog;
		private System.Drawing.Printing.PrintDocument printDocument_ParameterSet;
		private System.Windows.Forms.PrintDialog printDialog_ParameterSet;
		private System.Windows.Forms.PrintPreviewDialog printPreviewDialog_ParameterSet;
	}
}
