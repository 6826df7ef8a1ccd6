using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace OptiStore
{
	/// <summary>
	/// Constants, state, start-up, window drawing and the drive monitor joins of the main window.
	/// </summary>
	public partial class MainForm : Form
	{
		#region Constants and static members
		public const int DEFAULTTYPE = 888;				// E2
		public const int DEFAULT_ODP_VERSION = 300;
		public const int PORTSTOTALNUMBERS = 32;
		public const int Listview_DriveStatus_ColumnsNO = 12;

		// A parameter file starts with one of these headers and one '#'. The order of the checks in
		// OpenFile_WDP matters: no header is the start of a header that is checked after it.
		public const string PARAFILEHEADER_3GV_310 = "OWP 3GV V3.10";
		public const string PARAFILEHEADER_3GV_301 = "OWP 3GV V3.01";
		public const string PARAFILEHEADER_3GV_300 = "OWP 3GV V3.00";
		public const string PARAFILEHEADER_3GV_220 = "OWP 3GV V2.20";
		public const string PARAFILEHEADER_3GV_200 = "OWP 3GV V2.00";
		public const string PARAFILEHEADER_3GV_104 = "OWP 3GV V1.04";
		public const string PARAFILEHEADER_3GV_Before104 = "OWP 3GV V1.0";
		public const string PARAFILEHEADER_3GVS_310 = "OWP 3GV-S V3.10";
		public const string PARAFILEHEADER_3GVM_220 = "OWP 3GV-M V2.20";
		public const string PARAFILEHEADER_3GVM_200 = "OWP 3GV-M V2.00";
		public const string PARAFILEHEADER_VTC_310 = "OWP VTC V3.10";
		public const string PARAFILEHEADER_VTC_301 = "OWP VTC V3.01";
		public const string PARAFILEHEADER_VTC_300 = "OWP VTC V3.00";
		public const string PARAFILEHEADER_VTC_221 = "OWP VTC V2.21";
		public const string PARAFILEHEADER_VTC_220 = "OWP VTC V2.20";
		public const string PARAFILEHEADER_VTC_200 = "OWP VTC V2.00";
		public const string PARAFILEHEADER_VTC_104 = "OWP VTC V1.04";
		public const string PARAFILEHEADER_3GVW_310 = "OWP 3GV-W V3.10";
		public const string PARAFILEHEADER_3GVW_301 = "OWP 3GV-W V3.01";
		public const string PARAFILEHEADER_3GVW_300 = "OWP 3GV-W V3.00";
		public const string PARAFILEHEADER_3GVW_220 = "OWP 3GV-W V2.20";
		public const string PARAFILEHEADER_3GVL_310 = "OWP 3GV-L V3.10";
		public const string PARAFILEHEADER_3GVL_301 = "OWP 3GV-L V3.01";
		public const string PARAFILEHEADER_3GVL_300 = "OWP 3GV-L V3.00";
		public const string PARAFILEHEADER_3GVP_310 = "OWP 3GV-P V3.10";
		public const string PARAFILEHEADER_3GVP_301 = "OWP 3GV-P V3.01";
		public const string PARAFILEHEADER_3GVP_300 = "OWP 3GV-P V3.00";
		public const string PARAFILEHEADER_3GVC_310 = "OWP 3GV-C V3.10";
		public const string PARAFILEHEADER_3GVC_301 = "OWP 3GV-C V3.01";
		public const string PARAFILEHEADER_3GVC_300 = "OWP 3GV-C V3.00";
		public const string PARAFILEHEADER_3GVX_310 = "OWP 3GV-X V3.10";
		public const string PARAFILEHEADER_3GVX_301 = "OWP 3GV-X V3.01";
		public const string PARAFILEHEADER_3GVX_300 = "OWP 3GV-X V3.00";
		public const string PARAFILEHEADER_GP_220 = "OWP GP V2.20";
		public const string PARAFILEHEADER_E2_1P_ALL = "OWP E2 1P";
		public const string PARAFILEHEADER_E2_3P_ALL = "OWP E2 3P";
		public const string PARAFILEHEADER_E2_ALL = "OWP E2";

		// Drive type codes as the export names them
		enum Types { TYPE_EN5 = 0, TYPE_VTC = 1, TYPE_EN7 = 2, TYPE_EN6 = 3, TYPE_GP = 4, TYPE_EN3PU = 5, TYPE_EN3L = 6, TYPE_EN3C = 7, TYPE_HV = 9 }

		// Keeps the decimal point fixed whatever the system locale
		internal static readonly CultureInfo us = new CultureInfo("en-US");

		public static string Drive_ID_Info;

		/// <summary>
		/// The user's choices that outlive the program: read from the registry at start, written by
		/// Registry_Write.
		/// </summary>
		public class UserConfiguration
		{
			public int DriveType = DEFAULTTYPE;
			public string Language = "English";
			public string PowerUnit = "kW";
			public bool DriveThreePhases = true;
		}
		public static UserConfiguration Configurations = new UserConfiguration();
		private const string REGISTRYKEY = "Software\\OptiStore V3";

		public const string WSCompanyName = "OptiStore";
		private string firmwareUpdateFileBasePath = Application.StartupPath + "\\Firmware\\";
		#endregion

		#region State
		private SerialCommunication SerialComm;
		private Monitor monitor;
		private Provider provider;
		private string ComPortName;
		private bool[] PortsAvailable = new bool[PORTSTOTALNUMBERS];
		private bool wipeComPortMenuItemHighlights;
		public bool AbortDownload;
		internal bool Comms_in_process;
		private bool driveRunning;
		private bool RedrawList;
		internal bool mark_DocumentFromDrive;
		private int DriveFirmwareVersion;
		private int DownloadFirmwareVersion;
		private string[] CloneData;
		private int CloneDSPVersion;
		private int CloneDriveType;
		private string[] FirmwareUpdateMessStr;
		private byte[][] FirmwareUpdateMessByte;
		private int FirmwareUpdateReplyLength;
		private string IOUpdatingFileInfo;
		private string DSPUpdatingFileInfo;
		private string IOUpdatingFileInfoProcessed;
		private string DSPUpdatingFileInfoProcessed;
		private string FirmwareFileName;
		private string[] Print_DocumentContent = new string[4];
		private string[][] Print_Columns = new string[4][];
		private int Print_LinePrinted;
		private int Print_PagePrinted;
		private int Print_LineNeedPrinted;
		// Group number of each entry of ParaGroup_comboBox; group 0 is stored as 7
		private List<int> GroupComboNumbers = new List<int>();
		private bool monitorStarted;

		private bool RealTimeUpdate
		{
			get { return checkBox_RealTimeUpdate.Visible && checkBox_RealTimeUpdate.Checked; }
		}

		internal bool CheckBox_GlobalControl_Checked
		{
			get { return checkBox_GlobalControl.Checked; }
		}

		private delegate void SetGUIItemEnableStateCallback(object o, bool Enable);
		private delegate void SetStatusBarTextCallBack(string Text);
		private delegate void PopulateMMListCallback(ListViewItem[] ParameterItems);
		private delegate void AddColumnToMMListCallback(string name, int ColWidth, bool DeleteFirst);
		private delegate void SetProgressBarStateCallback(bool Visible, ProgressBarStyle Style, int Min, int Max, int Value);
		private delegate void ShowMessageBoxCallback(string Message);
		#endregion

		#region Start-up and configuration
		private void Initialize_DefaultGUI()
		{
			Registry_Read();
			LoadRegionalAboutData();
			// Open the first port found, so the drive jobs and the monitor have a connection
			RescanPorts(this, EventArgs.Empty);
			ComPortName = "COM1";
			for (int i = 0; i < PortsAvailable.Length; i++)
			{
				if (PortsAvailable[i])
				{
					ComPortName = "COM" + (i + 1).ToString();
					break;
				}
			}
			SerialComm = new SerialCommunication_Local(ComPortName, this);
			monitor = new Monitor(SerialComm, this);
			// Tick the open port
			CreateComMenuItems();
		}

		private void Registry_Read()
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.OpenSubKey(REGISTRYKEY))
				{
					if (key == null)
						return;
					Configurations.DriveType = Convert.ToInt32(key.GetValue("DriveType", Configurations.DriveType));
					Configurations.Language = (string)key.GetValue("Language", Configurations.Language);
					Configurations.PowerUnit = (string)key.GetValue("PowerUnit", Configurations.PowerUnit);
					Configurations.DriveThreePhases = Convert.ToInt32(key.GetValue("DriveThreePhases", 1)) != 0;
				}
			}
			catch (Exception)
			{
				// An unreadable store leaves the defaults
			}
		}

		private void Registry_Write()
		{
			try
			{
				using (RegistryKey key = Registry.CurrentUser.CreateSubKey(REGISTRYKEY))
				{
					key.SetValue("DriveType", Configurations.DriveType);
					key.SetValue("Language", Configurations.Language);
					key.SetValue("PowerUnit", Configurations.PowerUnit);
					key.SetValue("DriveThreePhases", Configurations.DriveThreePhases ? 1 : 0);
				}
			}
			catch (Exception)
			{
				// The choice still holds for this session
			}
		}

		/// <summary>
		/// Creates the first parameter set; New_DefaultParaSet cannot, as it takes language and
		/// power unit from the current set.
		/// </summary>
		private void New_Para_Default(int driveType, string language, string powerUnit)
		{
			DriveFirmwareVersion = DEFAULT_ODP_VERSION;
			switch (driveType)
			{
				case 0:
					ParaSet = new Para_3GV(language, powerUnit);
					break;
				case 9:
					ParaSet = new Para_3GV(language, powerUnit);
					ParaSet.driveType = 9;
					break;
				case 1:
					ParaSet = new Para_VTC(language, powerUnit);
					break;
				case 3:
					ParaSet = new Para_3GVW(language, powerUnit);
					break;
				case 5:
					ParaSet = new Para_3GVP(language, powerUnit);
					break;
				case 6:
					ParaSet = new Para_3GVL(language, powerUnit);
					DriveFirmwareVersion = (int)ParaSet.DriveVersion;
					break;
				case 7:
					ParaSet = new Para_3GVC(language, powerUnit);
					break;
				case 4:
					ParaSet = new Para_GP(language, powerUnit);
					break;
				default:
					ParaSet = new Para_E2(language, powerUnit, Configurations.DriveThreePhases ? 3 : 1);
					DriveFirmwareVersion = 103;
					break;
			}
			CreateLanguageMenuItems();
		}

		/// <summary>
		/// The language submenu lists the built-in English and the language files shipped for the
		/// drive family.
		/// </summary>
		private void CreateLanguageMenuItems()
		{
			List<string> languages = new List<string>();
			languages.Add("English");
			if (Directory.Exists(Path.Combine(Application.StartupPath, ParaSet.driveType == DEFAULTTYPE ? "E2" : "ODP")))
			{
				foreach (string language in ImportLangText.GetLanguageList(ParaSet.driveType))
				{
					if (!languages.Contains(language))
						languages.Add(language);
				}
			}
			languageToolStripMenuItem.DropDownItems.Clear();
			foreach (string language in languages)
			{
				ToolStripMenuItem item = new ToolStripMenuItem(language, null, new EventHandler(languageToolStripMenuItem_Click));
				item.Checked = (language == ParaSet.language);
				languageToolStripMenuItem.DropDownItems.Add(item);
			}
		}

		/// <summary>
		/// The choice is stored, and the current set takes the descriptions of that language; its
		/// values stay.
		/// </summary>
		private void languageToolStripMenuItem_Click(object sender, EventArgs e)
		{
			string language = ((ToolStripMenuItem)sender).Text;
			if (ParaSet.language != language)
			{
				Configurations.Language = language;
				Registry_Write();
				ParaSet.language = language;
				ParaSet.Initialize_LangDescription();
				CreateLanguageMenuItems();
				DrawMainGUI();
			}
		}

		private void singlePhaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MotorTypeChanged(false);
		}

		private void threePhaseToolStripMenuItem_Click(object sender, EventArgs e)
		{
			MotorTypeChanged(true);
		}

		// E2 only: a default set for the other motor type replaces the current one
		private void MotorTypeChanged(bool threePhases)
		{
			if (ParaSet.driveType == DEFAULTTYPE && ParaSet.IsSinglePhaseDrive() == threePhases)
			{
				PromptUserSave();
				Configurations.DriveThreePhases = threePhases;
				Registry_Write();
				ParaSet.SetSinglePhaseDrive(!threePhases);
				New_DefaultParaSet();
			}
		}

		private void configToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
		{
			motorTypeToolStripMenuItem.Enabled = (ParaSet.driveType == DEFAULTTYPE);
			singlePhaseToolStripMenuItem.Checked = ParaSet.IsSinglePhaseDrive();
			threePhaseToolStripMenuItem.Checked = !ParaSet.IsSinglePhaseDrive();
			foreach (ToolStripItem item in driveTypeToolStripMenuItem.DropDownItems)
				((ToolStripMenuItem)item).Checked = ((int)item.Tag == ParaSet.driveType);
			kWToolStripMenuItem.Checked = (ParaSet.powerUnit == "kW");
			hPToolStripMenuItem.Checked = (ParaSet.powerUnit == "HP");
			writeProtectToolStripMenuItem.Checked = ParaSet.writeProtect;
		}
		#endregion

		#region Drawing the window
		private void DrawMainGUI()
		{
			this.Text = ParaSet.fileName + " - OptiStore V3";
			DrawDriveTypeLabel(ParaSet.driveType, ParaSet.IsSinglePhaseDrive());
			SetDriveTypeText(ParaSet.Get_PowerRatingText());
			// Only typing marks the set modified, also when the description box has the focus here
			bool modified = ParaSet.modified;
			SetUserDescription(ParaSet.userDescription);
			ParaSet.modified = modified;
			if (ParaSet.commAddress >= DriveAddress_numericUpDown.Minimum && ParaSet.commAddress <= DriveAddress_numericUpDown.Maximum)
				DriveAddress_numericUpDown.Value = ParaSet.commAddress;
			writeProtectToolStripMenuItem.Checked = ParaSet.writeProtect;
			RedrawComboBoxListView(GetSelectedGroup(), 0);
		}

		/// <summary>
		/// Lists groups 1 to 4, 5 and 6 when the set has them, then group 0 (stored as 7); only
		/// group 1 while the access code (P1-14) is wrong. An E2 set has its parameter list (1)
		/// and the read-only P-00 list (2). The entry for Group stays selected when there is one,
		/// otherwise the first.
		/// </summary>
		private void FillGroupComboBox(int Group)
		{
			GroupComboNumbers.Clear();
			ParaGroup_comboBox.Items.Clear();
			if (ParaSet.driveType == DEFAULTTYPE)
			{
				GroupComboNumbers.Add(1);
				ParaGroup_comboBox.Items.Add("Parameters");
				GroupComboNumbers.Add(2);
				ParaGroup_comboBox.Items.Add("P-00 Monitor (read only)");
			}
			else
			{
				int lastGroup = !ParaSet.Judge_AccessCodeCorrect() ? 1 : ParaSet.ShowGroup5And6() ? 6 : 4;
				for (int group = 1; group <= lastGroup; group++)
				{
					GroupComboNumbers.Add(group);
					ParaGroup_comboBox.Items.Add("Group " + group.ToString());
				}
				if (lastGroup > 1 && ParaSet.ShowGroup0())
				{
					GroupComboNumbers.Add(7);
					ParaGroup_comboBox.Items.Add("Group 0 (read only)");
				}
			}
			int index = GroupComboNumbers.IndexOf(Group);
			ParaGroup_comboBox.SelectedIndex = (index < 0) ? 0 : index;
		}

		private int GetSelectedGroup()
		{
			if (ParaGroup_comboBox.SelectedIndex < 0 || ParaGroup_comboBox.SelectedIndex >= GroupComboNumbers.Count)
				return 1;
			return GroupComboNumbers[ParaGroup_comboBox.SelectedIndex];
		}

		private void SetSelectedGroup(int group)
		{
			int index = GroupComboNumbers.IndexOf(group);
			if (index >= 0)
				ParaGroup_comboBox.SelectedIndex = index;
		}

		private void DrawMainParameterListView(int GroupNo)
		{
			if (GroupNo == 7)
				GroupNo = 0;
			MainParameter_listView.BeginUpdate();
			MainParameter_listView.Items.Clear();
			foreach (ListViewItem item in ParaSet.ListView_ParameterSet_CreateItems(GroupNo))
			{
				// E2 lists leave unused entries null
				if (item != null)
					MainParameter_listView.Items.Add(item);
			}
			MainParameter_listView.EndUpdate();
		}

		/// <summary>
		/// Rebuilds group list and parameter list and selects row paraIndex (1-based). An E2 set
		/// shows its groups 1 to 3 as one list, so an edit there (group 2 or 3) stays in that list.
		/// </summary>
		private void RedrawComboBoxListView(int group, int paraIndex)
		{
			if (ParaSet.driveType == DEFAULTTYPE && group > 1)
				group = 1;
			// A set read from a drive brings its own type and firmware version
			DrawFirmwareVersionLabel();
			// E2 drives have no firmware update through this program
			bool showFirmware = (ParaSet.driveType != DEFAULTTYPE);
			updateFirmwareToolStripMenuItem.Enabled = showFirmware;
			updateDriveFirmwareToolStripMenuItem.Enabled = showFirmware;
			checkForFirmwareUpdatesToolStripMenuItem.Enabled = showFirmware;
			FillGroupComboBox(group);
			DrawMainParameterListView(GetSelectedGroup());
			if (paraIndex >= 1 && paraIndex <= MainParameter_listView.Items.Count)
			{
				MainParameter_listView.Items[paraIndex - 1].Selected = true;
				MainParameter_listView.Items[paraIndex - 1].Focused = true;
			}
		}
		#endregion

		#region Drive monitor
		/// <summary>
		/// The Drive Monitor tab is monitor mode: entering starts Monitor's polling thread on the
		/// open port, leaving ends it. The bus is the monitor's meanwhile, so the transfers wait.
		/// </summary>
		private void tabControl_main_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (tabControl_main.SelectedTab == tabPage_monitor)
			{
				// Not while a transfer has the bus (the main menu is disabled then)
				if (!menuStrip_main.Enabled)
				{
					tabControl_main.SelectedTab = tabPage_parameters;
					return;
				}
				if (checkBox_RealTimeUpdate.Checked)
					checkBox_RealTimeUpdate.Checked = false;
				toolStripButton_transferFromDrive.Enabled = false;
				toolStripButton_transferToDrive.Enabled = false;
				localDriveControlToolStripMenuItem.Enabled = false;
				monitorStarted = true;
				monitor.Start(SerialComm);
			}
			else
			{
				LeaveMonitorMode();
			}
		}

		private void LeaveMonitorMode()
		{
			if (!monitorStarted)
				return;
			monitorStarted = false;
			monitor.ReturnMainInterface = true;
			// The thread updates the window through Invoke, so messages are pumped while it ends
			DateTime giveUp = DateTime.Now.AddSeconds(10);
			while (!monitor.CommThreadTerminate && DateTime.Now < giveUp)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			ReturnOffLine();
		}

		private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			LeaveMonitorMode();
		}

		/// <summary>
		/// Address of the drive the control buttons act on: every drive under Global Control,
		/// otherwise the selected row of the monitor list; -1 when there is none.
		/// </summary>
		private int MonitorTargetAddress()
		{
			if (CheckBox_GlobalControl_Checked)
				return Monitor.GLOBALINDEX;
			if (MonitorMode_listView.SelectedIndices.Count == 0)
				return -1;
			int address;
			return int.TryParse(MonitorMode_listView.Items[MonitorMode_listView.SelectedIndices[0]].Text, out address) ? address : -1;
		}

		private void toolStripButton_Start_Click(object sender, EventArgs e)
		{
			int address = MonitorTargetAddress();
			if (address >= 0)
				monitor.StartDrive(address);
		}

		private void toolStripButton_Stop_Click(object sender, EventArgs e)
		{
			int address = MonitorTargetAddress();
			if (address >= 0)
				monitor.StopDrive(address);
		}

		private void toolStripButton_Reset_Click(object sender, EventArgs e)
		{
			int address = MonitorTargetAddress();
			if (address >= 0)
				monitor.ResetDrive(address);
		}

		/// <summary>
		/// Queues the target speed for the monitor thread. The value is in the unit shown (Hz or
		/// rpm) and is scaled back the way Monitor scales the speed it displays, with the factors
		/// of the selected drive.
		/// </summary>
		private void toolStripButton_SetSpeed_Click(object sender, EventArgs e)
		{
			int address = MonitorTargetAddress();
			double speed;
			if (address < 0)
				return;
			if (!double.TryParse(toolStripTextBox_TargetSpeed.Text, NumberStyles.Float, us.NumberFormat, out speed))
			{
				SetStatusBarText("Invalid target speed");
				return;
			}
			int factors = 0;
			if (MonitorMode_listView.SelectedIndices.Count > 0)
				int.TryParse(MonitorMode_listView.Items[MonitorMode_listView.SelectedIndices[0]].Text, out factors);
			int pfactor = monitor.Pfactor[factors];
			int sfactor = monitor.Sfactor[factors];
			if (monitor.DriveType == Para_Drive.DriveCategory.Type_E2)
			{
				// E2 speed is Hz x 60, or rpm x poles
				monitor.E2SpeedToSet[address] = (short)Math.Round(pfactor == 0 ? speed * 60 : speed * pfactor);
			}
			else
			{
				short raw = (short)Math.Round(pfactor == 0 ? speed * sfactor : speed * pfactor * sfactor / 60);
				string hex = raw.ToString("X4");
				for (int i = 0; i < 4; i++)
					monitor.SpeedToSet[address, i] = (byte)hex[i];
			}
			monitor.CommandsChosen[address, Monitor.PCMDINDEX] = true;
			SetStatusBarText("Target speed " + toolStripTextBox_TargetSpeed.Text + " " + toolStripLabel_SpeedUnits.Text + " queued");
		}

		/// <summary>Restores the window after the drive monitor or control has ended.</summary>
		internal void ReturnOffLine()
		{
			if (InvokeRequired)
			{
				Invoke(new MethodInvoker(ReturnOffLine));
				return;
			}
			toolStripProgressBar1.Visible = false;
			toolStripButton_Start.Enabled = false;
			toolStripButton_Stop.Enabled = false;
			toolStripButton_Reset.Enabled = false;
			toolStripButton_FwdRev.Enabled = false;
			toolStripButton_SetSpeed.Enabled = false;
			toolStripButton_abortScan.Enabled = false;
			toolStripButton_transferFromDrive.Enabled = true;
			toolStripButton_transferToDrive.Enabled = !checkBox_RealTimeUpdate.Checked;
			localDriveControlToolStripMenuItem.Enabled = true;
		}

		internal void MainWindow_Enable(bool enable)
		{
			if (InvokeRequired)
				Invoke(new Action<bool>(MainWindow_Enable), enable);
			else
				this.Enabled = enable;
		}

		// Runs f on the window's thread; MonitorControlDrive calls from its worker thread
		private object OnWindowThread(Func<object> f)
		{
			return InvokeRequired ? Invoke(f) : f();
		}

		internal int ListView_DriveStatus_RowsNO
		{
			get { return (int)OnWindowThread(() => MonitorMode_listView.Items.Count); }
		}

		internal bool ListView_DriveStatus_SpecifiedRow_Checked_Judge(int row)
		{
			return (bool)OnWindowThread(() => MonitorMode_listView.Items[row].Checked);
		}

		internal void ListView_DriveStatus_SpecifiedRow_Checked_Set(int row, bool value)
		{
			OnWindowThread(() => MonitorMode_listView.Items[row].Checked = value);
		}

		internal int ListView_DriveStatus_SpecifiedRow_DriveAddress(int row)
		{
			return int.Parse((string)OnWindowThread(() => MonitorMode_listView.Items[row].Text));
		}

		internal void ListView_DriveStatus_DisplayColumnsNeeded()
		{
			OnWindowThread(() =>
			{
				if (MonitorMode_listView.Columns.Count != Listview_DriveStatus_ColumnsNO)
				{
					MonitorMode_listView.Columns.Clear();
					foreach (string name in new string[] { "Drive", "Status", "Speed", "Current", "Power", "Temperature", "Voltage", "DI1", "DI2", "DI3", "DI4", "Relay" })
						MonitorMode_listView.Columns.Add(name, name == "Status" ? 120 : 70);
				}
				return null;
			});
		}

		internal void ListView_DriveStatus_HighlightRowSelected(bool on, int row)
		{
			OnWindowThread(() => MonitorMode_listView.Items[row].BackColor = on ? Color.LightYellow : MonitorMode_listView.BackColor);
		}

		public void ListView_DriveStatus_SpecifiedRow_UpdateDisplay(int row, bool commOk, string[] replies, ref MonitorControlDrive.ControlInformation info)
		{
			string[] texts = new string[Listview_DriveStatus_ColumnsNO];
			// The constructor only stores its arguments (no thread); the instance formats the row
			if (commOk)
				texts = new MonitorControlDrive(SerialComm, ParaSet, this, false, new bool[0], true, -1).ListView_DriveStatus_SpecifiedRow_GetDriveStatus(replies, ref info);
			else
				texts[1] = Monitor.DRIVE_COMM_LOSS;
			OnWindowThread(() =>
			{
				ListViewItem item = MonitorMode_listView.Items[row];
				while (item.SubItems.Count < Listview_DriveStatus_ColumnsNO)
					item.SubItems.Add("");
				for (int column = 1; column < Listview_DriveStatus_ColumnsNO; column++)
					item.SubItems[column].Text = texts[column] == null ? "" : texts[column];
				return null;
			});
		}

		internal void DisplayGUI_MonitorControlDrive()
		{
			SetProgressBarState(true, ProgressBarStyle.Continuous, 0, 64, 0);
			MonitorMode_listView.Items.Clear();
			SetStatusBarText("Scanning network");
		}

		internal void DisplayComponents_SearchDrive_MonitorDrive_Finish(bool driveExist, bool[] drivesPresent, int driveAddressInAccessMode)
		{
			OnWindowThread(() =>
			{
				toolStripProgressBar1.Visible = false;
				ListView_DriveStatus_DisplayColumnsNeeded();
				MonitorMode_listView.Items.Clear();
				for (int address = 0; address < drivesPresent.Length; address++)
				{
					if (drivesPresent[address])
					{
						ListViewItem item = MonitorMode_listView.Items.Add(address.ToString());
						item.Checked = (address == driveAddressInAccessMode);
					}
				}
				SetStatusBarText(driveExist ? "Monitoring drives" : "No drive found");
				return null;
			});
		}
		#endregion
	}
}
