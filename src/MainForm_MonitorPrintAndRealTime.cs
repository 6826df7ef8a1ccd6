/*
 * Drives the monitoring, printing and real-time parts of the main window. It enables or disables
 * the drive-control toolbar from the checked or selected rows of the monitor list view. The
 * Invoke* methods wrap a matching Set/Populate/Add/Show method in a delegate and run it on the UI
 * thread, swallowing any exception, so code on another thread can update the form. Printing works
 * in two stages: BeginPrint calls Print_InitializeContents to flatten the parameter groups into
 * '#'-joined column strings and split them into Print_Columns. PrintPage then walks those rows,
 * with Print_LinePrinted and Print_PagePrinted carrying position between page calls. Real-time
 * mode fills a drive combo box from monitor.DrivesPresent and stops timer_realTime around network
 * rescans and parameter reads.
 */
using System;
using System.Collections;
using System.Drawing.Printing;
using System.Drawing;
using System.Windows.Forms;

namespace OptiStore
{

    /// <summary>
    /// User interface for the Optistore. Events only need to generate a single call into
    /// read or write parameter set.
    /// </summary>
    public partial class MainForm : Form
    {

        #region Interactions Involving Drive Monitoring
        
        /// <summary>
        /// Scans every item and returns the indices of the checked rows in ascending order, or an
        /// empty array when none are checked; checking rows 1 and 4 of five gives {1, 4}.
        /// </summary>
        public int[] ListView_DriveStatus_RowsIndexChecked()
        {
            ArrayList CheckList = new ArrayList();

            for (int index = 0; index < MonitorMode_listView.Items.Count; index++)
            {
                if (MonitorMode_listView.Items[index].Checked)
                    CheckList.Add(index);
            }

            int[] Result = new int[CheckList.Count];
            for (int index = 0; index < Result.Length; index++)
            {
                // The ArrayList stores boxed objects, so each index is unboxed back to int while
                // it is copied into the typed result.
                Result[index] = (int)CheckList[index];
            }
            return Result;
        }

        /// <summary>
        /// Selection of rows with 'checkbox' determines which buttons are enabled:
        /// - If a Syn-Master drive exists, or more than one row is checked without 'Global Control',
        ///    all buttons are disabled and the speed unit is hidden.
        /// - If 'Global Control' is checked, all buttons except "Fwd/Rev" are enabled,
        ///    with the global control speed unit.
        /// - If no row is checked, all buttons are disabled.
        /// - If one row is checked, buttons follow the status and control mode of that drive,
        ///    with the single control speed unit.
        /// </summary>
        /// <param name="ControlInfo"></param>
        /// <param name="SynMaster_Exist"></param>
		public void DisplayComponents_ControlDrive_Start(MonitorControlDrive.ControlInformation ControlInfo, bool SynMaster_Exist)
        {
            // Disable all buttons if there's any drive set up as Syn-MasterX2/11 in the network
            if (SynMaster_Exist)
            {
                // This check wins over every later rule. All controls are locked and the typed
                // target speed is cleared, and the early return skips the checked-row logic
                // entirely.
                toolStripButton_Reset.Enabled = false;
                toolStripButton_FwdRev.Enabled = false;
                toolStripButton_Start.Enabled = false;
                toolStripButton_Stop.Enabled = false;
                toolStripButton_SetSpeed.Enabled = false;
                toolStripTextBox_TargetSpeed.Text = "";
                toolStripTextBox_TargetSpeed.Enabled = false;
                toolStripLabel_SpeedUnits.Visible = false;
                return;
            }

            //1. Disable all buttons if 
            //      Multiple drives selected, and 
            //      Global Control not selected
            if (!(checkBox_GlobalControl.Checked) && ListView_DriveStatus_MorethanOneChecked())
            {
                // This runs before the Global Control branch. With Global Control unchecked and,
                // say, rows 0 and 3 checked, everything locks whatever those drives' status is.
                toolStripButton_Reset.Enabled = false;
                toolStripButton_FwdRev.Enabled = false;
                toolStripButton_Start.Enabled = false;
                toolStripButton_Stop.Enabled = false;
                toolStripButton_SetSpeed.Enabled = false;
                toolStripTextBox_TargetSpeed.Text = "";
                toolStripTextBox_TargetSpeed.Enabled = false;
                toolStripLabel_SpeedUnits.Visible = false;
                return;
            }

            //2. Switch on Global Control : ON
            if (checkBox_GlobalControl.Checked)
            {
                // Global Control never inspects the checked rows. Start, Stop, Reset and SetSpeed
                // are enabled, FwdRev stays off, and the global speed unit is shown.
                toolStripButton_Start.Enabled = true;
                toolStripButton_Stop.Enabled = true;
                toolStripButton_Reset.Enabled = true;
                toolStripButton_FwdRev.Enabled = false;
                toolStripButton_SetSpeed.Enabled = true;
                toolStripTextBox_TargetSpeed.Enabled = true;
                toolStripLabel_SpeedUnits.Visible = true;
                toolStripLabel_SpeedUnits.Text = ControlInfo.SpeedUnit_GlobalControl;
                return;
            }

            //3. If it's not Global Control:
            int[] CheckedRows = ListView_DriveStatus_RowsIndexChecked();
            // Reaching here means Global Control is off and the multi-check case has already
            // returned, so CheckedRows holds zero or one index.
            if (CheckedRows.Length == 0)
            {
                // With no row checked every control locks. Unlike the earlier branches, the target
                // speed text is left as it was.
                toolStripButton_Start.Enabled = false;
                toolStripButton_Stop.Enabled = false;
                toolStripButton_Reset.Enabled = false;
                toolStripButton_FwdRev.Enabled = false;
                toolStripButton_SetSpeed.Enabled = false;
                toolStripTextBox_TargetSpeed.Enabled = false;
                toolStripLabel_SpeedUnits.Visible = false;
                return;
            }
            else
            {
                // The single-control unit is shown before the status switch, so it stays visible
                // in every status case, including Tripped and Auto-tune.
                toolStripLabel_SpeedUnits.Visible = true;
                toolStripLabel_SpeedUnits.Text = ControlInfo.SpeedUnit_SingleControl;
            }

            // After the checks above, this is the only checked row.
            int rowSelected = CheckedRows[0];
            // In a ListViewItem, SubItems[0] is the item's own text, so index 1 is the second
            // column, which is read here as the drive status.
            string StatusSlectedDrive = MonitorMode_listView.Items[rowSelected].SubItems[0 + 1].Text;
            // Any status text that begins with "Tripped", whatever follows, is collapsed so that
            // it reaches the single "Tripped" case below.
            if (StatusSlectedDrive.StartsWith("Tripped"))
                StatusSlectedDrive = "Tripped";

            // A status that matches no case falls to default, which changes no button, so the
            // toolbar keeps whatever state it already had.
            switch (StatusSlectedDrive)
            {
                // Reset is off while stopped. Mode 2 also relabels label_FwdRev and is the only
                // mode that enables FwdRev. Mode 4 disables the rest. Mode 3 and any other value
                // enable Start, Stop and SetSpeed.
                case "Stopped":
                    {
                        toolStripButton_Reset.Enabled = false;
                        switch (ControlInfo.ControlMode_SingleControl)
                        {
                            case 2:     // Parallel under fixed speed mode
                                label_FwdRev.Text = "Fwd/Rev";
                                toolStripButton_FwdRev.Enabled = true;
                                toolStripButton_SetSpeed.Enabled = true;
                                toolStripButton_Start.Enabled = true;
                                toolStripButton_Stop.Enabled = true;
                                toolStripTextBox_TargetSpeed.Enabled = true;
                                break;

                            case 4:     // Digital speed model
                                toolStripButton_FwdRev.Enabled = false;
                                toolStripButton_SetSpeed.Enabled = false;
                                toolStripButton_Start.Enabled = false;
                                toolStripButton_Stop.Enabled = false;
                                toolStripTextBox_TargetSpeed.Enabled = false;
                                break;

                            case 3:     // External
                            default:
                                toolStripButton_FwdRev.Enabled = false;
                                toolStripButton_SetSpeed.Enabled = true;
                                toolStripButton_Start.Enabled = true;
                                toolStripButton_Stop.Enabled = true;
                                toolStripTextBox_TargetSpeed.Enabled = true;
                                break;
                        }

                        break;
                    }

                // Running and Standby share one case and apply the same per-mode rules as Stopped.
                case "Running":
                case "Standby":
                    {
                        toolStripButton_Reset.Enabled = false;
                        switch (ControlInfo.ControlMode_SingleControl)
                        {
                            case 2:     // Parallel under fixed speed mode
                                label_FwdRev.Text = "Fwd/Rev";
                                toolStripButton_FwdRev.Enabled = true;
                                toolStripButton_Start.Enabled = true;
                                toolStripButton_Stop.Enabled = true;
                                toolStripButton_SetSpeed.Enabled = true;
                                toolStripTextBox_TargetSpeed.Enabled = true;
                                break;

                            case 4:     // Digital speed model
                                toolStripButton_FwdRev.Enabled = false;
                                toolStripButton_SetSpeed.Enabled = false;
                                toolStripButton_Start.Enabled = false;
                                toolStripButton_Stop.Enabled = false;
                                toolStripTextBox_TargetSpeed.Enabled = false;
                                break;

                            case 3:     // External
                            default:
                                toolStripButton_FwdRev.Enabled = false;
                                toolStripButton_Start.Enabled = true;
                                toolStripButton_Stop.Enabled = true;
                                toolStripButton_SetSpeed.Enabled = true;
                                toolStripTextBox_TargetSpeed.Enabled = true;
                                break;
                        }


                        break;
                    }
                // Auto-tune disables every control, but the speed unit label set above stays
                // visible.
                case "Auto-tune":
                    {
                        toolStripButton_Start.Enabled = false;
                        toolStripButton_Stop.Enabled = false;
                        toolStripButton_Reset.Enabled = false;
                        toolStripButton_FwdRev.Enabled = false;
                        toolStripButton_SetSpeed.Enabled = false;
                        toolStripTextBox_TargetSpeed.Enabled = false;
                        break;
                    }

                // A tripped drive can only be reset; every other control is disabled.
                case "Tripped":
                    {
                        toolStripButton_Start.Enabled = false;
                        toolStripButton_Stop.Enabled = false;
                        toolStripButton_Reset.Enabled = true;
                        toolStripButton_FwdRev.Enabled = false;
                        toolStripButton_SetSpeed.Enabled = false;
                        toolStripTextBox_TargetSpeed.Enabled = false;
                        break;
                    }

                case "StatusUnknown":
                    {
                        toolStripButton_Start.Enabled = false;
                        toolStripButton_Stop.Enabled = false;
                        toolStripButton_Reset.Enabled = false;
                        toolStripButton_FwdRev.Enabled = false;
                        toolStripButton_SetSpeed.Enabled = false;
                        toolStripTextBox_TargetSpeed.Enabled = false;
                        break;
                    }

                default:
                    break;
            }
        }

        /// <summary>
        /// Counts checked rows and returns as soon as a second one is found, so the rest of the
        /// list is not scanned. Zero or one checked row gives false.
        /// </summary>
        private bool ListView_DriveStatus_MorethanOneChecked()
        {
            int checkboxSelected = 0;
            for (int index = 0; index < MonitorMode_listView.Items.Count; index++)
            {
                if (MonitorMode_listView.Items[index].Checked)
                    checkboxSelected++;
                if (checkboxSelected > 1)
                    return true;
            }
            return false;
        }
        #endregion
        
        #region Event Handling

        /// <summary>
        /// Refresh does not scan here. It only raises monitor.RescanForDrives, which
        /// checkBox_RealTimeUpdate_CheckedChanged reads. The null test covers the case where no
        /// monitor exists yet.
        /// </summary>
        private void toolStripButton_Refresh_Click(object sender, EventArgs e)
        {
            if (monitor != null)
            {
                monitor.RescanForDrives = true;
            }
        }

        #region Invoke interface changes
        /// <summary>
        /// GetType() == typeof compares the exact runtime type. Only plain ToolStripButton and
        /// CheckBox instances change; a subclass or any other control is silently ignored.
        /// </summary>
        public void SetGUIItemEnableState(Object o, bool Enable)
        {
            if (o.GetType() == typeof(ToolStripButton))
            {
                ((ToolStripButton)o).Enabled = Enable;
            }

            if (o.GetType() == typeof(CheckBox))
            {
                ((CheckBox)o).Enabled = Enable;
            }
        }

        /// <summary>
        /// Invoke runs SetGUIItemEnableState synchronously on the UI thread, so the caller waits
        /// for it to finish. The empty catch drops any exception, such as Invoke failing before the
        /// form's handle exists, so a failed update is silent.
        /// </summary>
        public void InvokeEnabled(Object o, bool Enable)
        {
            try
            {
                SetGUIItemEnableStateCallback d = new
                    SetGUIItemEnableStateCallback(this.SetGUIItemEnableState);

                Object[] args = { o, Enable };
                this.Invoke(d, args);
            }
            catch { }
        }

        public void InvokeStatusBarUpdate(string StatusText)
        {
            try
            {
                SetStatusBarTextCallBack d = new SetStatusBarTextCallBack(this.SetStatusBarText);
                Object[] args = { StatusText };
                this.Invoke(d, args);
            }
            catch { }
        }

        /// <summary>
        /// RedrawList picks the path. When AddColumnToMMList has set it, rows are rebuilt from the
        /// incoming items' texts. Otherwise existing rows are overwritten in place, which requires
        /// the list to already hold at least as many rows, with at least as many sub-items, as
        /// ParameterItems.
        /// </summary>
        public void PopulateMMList(ListViewItem[] ParameterItems)
        {
            if (RedrawList)
            {
                MonitorMode_listView.Items.Clear();
                for (int index = 0; index <= ParameterItems.GetUpperBound(0); index++)
                {
                    MonitorMode_listView.Items.Add(ParameterItems[index].Text);
                    for (int j = 0; j < ParameterItems[index].SubItems.Count; j++)
                        MonitorMode_listView.Items[index].SubItems.Add(ParameterItems[index].SubItems[j].Text);
                }
                // After a rebuild the first row is selected, so SetMonitorModeControlState has a
                // selected row to read.
                if (MonitorMode_listView.Items.Count > 0) MonitorMode_listView.Items[0].Selected = true;
                // Clearing the flag sends later calls down the in-place path until a column is
                // added again.
                RedrawList = false;
            }
            else // don't delete and recreate everything, wastes processor - quite noticable on GUI responsiveness.
            {
                for (int index = 0; index <= ParameterItems.GetUpperBound(0); index++)
                {
                    MonitorMode_listView.Items[index].Text = ParameterItems[index].Text;
                    for (int j = 0; j < ParameterItems[index].SubItems.Count; j++)
                        MonitorMode_listView.Items[index].SubItems[j].Text = ParameterItems[index].SubItems[j].Text;
                }
            }
            // Both paths end by recomputing the toolbar from the refreshed rows.
            SetMonitorModeControlState();
        }

        /// <summary>
        /// A null array is ignored without calling Invoke, and any exception from the marshalled
        /// rebuild is swallowed.
        /// </summary>
        public void InvokeMonitorListUpdate(ListViewItem[] ParameterItems)
        {
            try
            {
                if (ParameterItems != null)
                {
                    PopulateMMListCallback d = new
                        PopulateMMListCallback(this.PopulateMMList);
                    Object[] args = { ParameterItems };
                    this.Invoke(d, args);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// ListView.Clear removes both columns and items, so DeleteFirst starts a fresh column
        /// layout. Setting RedrawList makes the next PopulateMMList rebuild rows rather than index
        /// into rows that may no longer exist.
        /// </summary>
        public void AddColumnToMMList(string name, int ColWidth, bool DeleteFirst)
        {
            if (DeleteFirst)
                MonitorMode_listView.Clear();

            MonitorMode_listView.Columns.Add(name, ColWidth);
            RedrawList = true;
        }

        public void InvokeMonitorListAddColumn(string name, int ColWidth, bool DeleteFirst)
        {
            try
            {
                AddColumnToMMListCallback d = new
                    AddColumnToMMListCallback(this.AddColumnToMMList);
                Object[] args = { name, ColWidth, DeleteFirst };
                this.Invoke(d, args);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Minimum, Maximum and Value are applied only for the Blocks and Continuous styles;
        /// Marquee ignores them. Value must lie within Min..Max. The rescan handler calls (false,
        /// Continuous, 0, 0, 0) to hide the bar with a zero range.
        /// </summary>
        public void SetProgressBarState(bool Visible, ProgressBarStyle Style, int Min, int Max, int Value)
        {
            toolStripProgressBar1.Visible = Visible;
            toolStripProgressBar1.Style = Style;

            if (ProgressBarStyle.Blocks == Style || ProgressBarStyle.Continuous == Style)
            {
                toolStripProgressBar1.Minimum = Min;
                toolStripProgressBar1.Maximum = Max;
                toolStripProgressBar1.Value = Value;
            }
        }

        public void InvokeProgressBar(bool Visible, ProgressBarStyle Style, int Min, int Max, int Value)
        {
            try
            {
                SetProgressBarStateCallback d = new
                    SetProgressBarStateCallback(this.SetProgressBarState);
                Object[] args = { Visible, Style, Min, Max, Value };
                this.Invoke(d, args);
            }
            catch { }
        }

        public void ShowMessageBox(string Message)
        {
            // Passing a null owner means the box is not parented to this form.
            System.Windows.Forms.MessageBox.Show((IWin32Window)null, Message);
        }

        public void InvokeMessageBox(string Message)
        {
            try
            {
                ShowMessageBoxCallback d = new ShowMessageBoxCallback(ShowMessageBox);
                Object[] args = { Message };
                // BeginInvoke is used instead of Invoke, so the calling thread does not wait while
                // the user dismisses the modal box.
                this.BeginInvoke(d, args);
            }
            catch { }
        }
        #endregion

        private void MonitorMode_listView_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetMonitorModeControlState();
        }

        /// <summary>
        /// index is the selected row's item text parsed as an integer. It indexes monitor.Pfactor
        /// and monitor.ControlMode, so a row whose text is "5" reads entry 5. With no selection, or
        /// text that is not a number, the exception is swallowed and index stays 0.
        /// </summary>
        private void SetMonitorModeControlState()
        {
            int index=0;
            try
            { index = int.Parse(MonitorMode_listView.Items[MonitorMode_listView.SelectedIndices[0]].Text); }
            catch { }

            // Global mode enables all five buttons, FwdRev included, whatever the row status. Only
            // the unit label depends on the drive: Hz when its Pfactor is 0, rpm otherwise.
            if (CheckBox_GlobalControl_Checked)
            {
                toolStripButton_Reset.Enabled = true;
                toolStripButton_Start.Enabled = true;
                toolStripButton_Stop.Enabled = true;
                toolStripButton_FwdRev.Enabled = true;
                toolStripButton_SetSpeed.Enabled = true;
                if (monitor.Pfactor[index] == 0)
                    toolStripLabel_SpeedUnits.Text = "Hz";
                else
                    toolStripLabel_SpeedUnits.Text = "rpm";
            }
            else
            {
                int RowIndex;
                // SelectedIndices[0] throws when nothing is selected, and the catch serves as the
                // no-selection test, locking all five buttons. RowIndex is the row's position,
                // unlike index, which comes from the row's text.
                try { RowIndex = MonitorMode_listView.SelectedIndices[0]; }
                catch
                {
                    toolStripButton_Reset.Enabled = false;
                    toolStripButton_Start.Enabled = false;
                    toolStripButton_Stop.Enabled = false;
                    toolStripButton_FwdRev.Enabled = false;
                    toolStripButton_SetSpeed.Enabled = false;
                    return;
                }

                // Everything locks when the status column reads "Comms Lost" or column 5 holds
                // exactly "0" or "3".
                if (MonitorMode_listView.Items[RowIndex].SubItems[1].Text == "Comms Lost" ||
                    MonitorMode_listView.Items[RowIndex].SubItems[5].Text=="0" ||
                    MonitorMode_listView.Items[RowIndex].SubItems[5].Text == "3")
                {
                    toolStripButton_Reset.Enabled = false;
                    toolStripButton_Start.Enabled = false;
                    toolStripButton_Stop.Enabled = false;
                    toolStripButton_FwdRev.Enabled = false;
                    toolStripButton_SetSpeed.Enabled = false;
                    return;
                }

                // Reset is enabled only when the status is Tripped, Start only when it is Stopped,
                // and Stop when neither holds. FwdRev needs Stop and ControlMode 2. SetSpeed needs
                // Start or Stop, plus ControlMode 1 or 2. A Running drive in mode 2 gets Stop,
                // FwdRev and SetSpeed; a Tripped drive gets only Reset.
                toolStripButton_Reset.Enabled = (MonitorMode_listView.Items[RowIndex].SubItems[1].Text == "Tripped");
                toolStripButton_Start.Enabled = (MonitorMode_listView.Items[RowIndex].SubItems[1].Text == "Stopped");
                toolStripButton_Stop.Enabled = !toolStripButton_Reset.Enabled && !toolStripButton_Start.Enabled;
                toolStripButton_FwdRev.Enabled = toolStripButton_Stop.Enabled && (2 == monitor.ControlMode[index]); //"Fwd/Rev"
                toolStripButton_SetSpeed.Enabled = (toolStripButton_Stop.Enabled || toolStripButton_Start.Enabled) && (1 == monitor.ControlMode[index] || 2==monitor.ControlMode[index]);
                if (monitor.Pfactor[index] == 0)
                    toolStripLabel_SpeedUnits.Text = "Hz";
                else
                    toolStripLabel_SpeedUnits.Text = "rpm";
            }
        }

        private void checkBox_GlobalControl_CheckedChanged(object sender, EventArgs e)
        {
            SetMonitorModeControlState();
        }

        /// <summary>
        /// The timer stops itself on its first tick, so each start clears the status text once.
        /// </summary>
        private void statusBarTimer_Tick(object sender, EventArgs e)
        {
            toolStripStatusLabel_status.Text = "";
            statusBarTimer.Stop();
        }

        private void toolStripTextBox_TargetSpeed_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the speed box acts like a SetSpeed click, but only while that button is
            // enabled. SuppressKeyPress keeps the key from reaching the text box.
            if (e.KeyData == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                if (toolStripButton_SetSpeed.Enabled)
                    toolStripButton_SetSpeed_Click(sender, e);
            }
        }

        private void MotorType_label_Click(object sender, EventArgs e)
        {
            // Running the DropDownOpening handler first refreshes the menu items' enabled state
            // before motorTypeToolStripMenuItem.Enabled is tested. The parent drop-down is then
            // opened before the submenu's.
            configToolStripMenuItem_DropDownOpening(sender, e);
            if (motorTypeToolStripMenuItem.Enabled)
            {
                configToolStripMenuItem.ShowDropDown();
                motorTypeToolStripMenuItem.ShowDropDown();
            }
        }

        private void DriveType_label_Click(object sender, EventArgs e)
        {
            // Unlike the motor type label, the drive type menu opens without an enabled check.
            configToolStripMenuItem_DropDownOpening(sender, e);
            configToolStripMenuItem.ShowDropDown();
            driveTypeToolStripMenuItem.ShowDropDown();
        }

        private void DriveType_label_MouseEnter(object sender, EventArgs e)
        {
            HighlightLabel(DriveType_label, sender, e);
        }

        private void DriveType_label_MouseLeave(object sender, EventArgs e)
        {
            LowlightLabel(DriveType_label, sender, e);
        }

        private void MotorType_label_MouseEnter(object sender, EventArgs e)
        {
            // The enabled state is refreshed on hover as well, so the label is highlighted only
            // when the motor type menu would actually open.
            configToolStripMenuItem_DropDownOpening(sender, e);
            if (motorTypeToolStripMenuItem.Enabled)
                HighlightLabel(MotorType_label, sender, e);
        }

        private void MotorType_label_MouseLeave(object sender, EventArgs e)
        {
            LowlightLabel(MotorType_label, sender, e);
        }

        private void DriveType_textBox_MouseEnter(object sender, EventArgs e)
        {
            HighlightLabel(DriveType_textBox, sender, e);
        }

        private void DriveType_textBox_MouseLeave(object sender, EventArgs e)
        {
            LowlightLabel(DriveType_textBox, sender, e);
        }

        private void toolStripButton_abortScan_Click(object sender, EventArgs e)
        {
            // Aborting is delegated entirely to the monitor.
            monitor.AbortRescan();
        }

        private void HighlightLabel(Button l, object sender, EventArgs e)
        {
        }

        private void LowlightLabel(Button l, object sender, EventArgs e)
        {
        }

        private void printPreviewToolStripMenuItem_Click(object sender, EventArgs e)
        {
            printPreviewDialog_ParameterSet.ShowDialog();
        }

        private void printToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // The document is printed only when the user confirms with OK. Print raises BeginPrint
            // once, then PrintPage once per page.
            if (DialogResult.OK == printDialog_ParameterSet.ShowDialog())
                printDocument_ParameterSet.Print();
        }

        /// <summary>
        /// BeginPrint runs once per job before the first page. It rebuilds the content and resets
        /// the counters, so each print or preview starts at row 0 and page 1.
        /// </summary>
        private void printDocument_ParameterSet_BeginPrint(object sender, PrintEventArgs e)
        {
            Print_InitializeContents();
        }

        /// <summary>
        /// Builds four '#'-terminated strings: the column 0 parameter label, sub-items 1 and 2, and
        /// sub-item 3 or an empty cell. Rows whose first sub-item is empty keep an empty label.
        /// </summary>
        private void Print_InitializeContents()
        {
            int x;

            // initialise pane content to blank
            for (x = 0; x < Print_DocumentContent.Length; x++)
            {
                Print_DocumentContent[x] = "";
            }

            Print_LinePrinted = 0;
            Print_PagePrinted = 1;

            // gr runs from -1 or 0 up to 3 or 5, and gr + 1 is the group requested. That means
            // groups 0 or 1 through 4, or through 6 when group5_6_Valid is set.
            int upperBound = 4;
            if (ParaSet.group5_6_Valid)
                upperBound = 6;

            int gr0index = (ParaSet.ShowGroup0() ? -1 : 0);
            for (int gr = gr0index; gr < upperBound; gr++)
            {
                System.Windows.Forms.ListViewItem[] lvis = ParaSet.ListView_ParameterSet_CreateItems_Printable(gr + 1);

                for (int i = 0; i < lvis.Length; i++)
                {
                    if (lvis[i] != null)
                    {
                        // Label shapes: for DEFAULTTYPE, gr 1 with text "05" gives "P00-05" and
                        // any other gr gives "P-05". For other types gr 0 gives "P1-05". PrintPage
                        // reads the second character as the section number, so "P1-05" is section
                        // 1 and "P-05" is section 0.
                        if (ParaSet.driveType == DEFAULTTYPE)
                            Print_DocumentContent[0] += (lvis[i].SubItems[0].Text == "" ? lvis[i].SubItems[0].Text + '#' :
                                "P" + (gr == 1 ? "00" : "") + '-' + lvis[i].SubItems[0].Text + '#');
                        else
                            Print_DocumentContent[0] += (lvis[i].SubItems[0].Text == "" ? lvis[i].SubItems[0].Text + '#' :
                                "P" + (Convert.ToString(gr + 1)) + '-' + lvis[i].SubItems[0].Text + '#');

                        Print_DocumentContent[1] += lvis[i].SubItems[1].Text + '#';
                        Print_DocumentContent[2] += lvis[i].SubItems[2].Text + '#';

                        // A row with only three sub-items still gets a column 3 cell, so all four
                        // columns keep the same number of cells and row i stays aligned across
                        // them.
                        if (lvis[i].SubItems.Count > 3)
                            Print_DocumentContent[3] += lvis[i].SubItems[3].Text + '#';
                        else
                            Print_DocumentContent[3] += '#';

                        // The break leaves only the item loop for this group; the outer loop goes
                        // on with the next group.
                        if (ParaSet.driveType == (int)DriveType.DRIVE_TYPE_VTC3000_I && gr == 3 && i == 1)
                            break; // gets around printing the last, blank line #47.
                    }
                }
            }

            // Every cell ends with '#', so Split leaves one trailing empty element. "a#b#" becomes
            // {"a", "b", ""}, which is why the line count below is Length - 1.
            char[] delimiterChars = { '#' };

            for (int column = 0; column < Print_Columns.Length; column++)
            {
                Print_Columns[column] = Print_DocumentContent[column].Split(delimiterChars);
            }
            Print_LineNeedPrinted = Print_Columns[0].Length - 1;
        }




        /// <summary>
        /// Called repeatedly while HasMorePages is true. Each call resumes at Print_LinePrinted.
        /// Page 1 draws a three-line header and starts the table 130 units below the top margin;
        /// later pages start at the margin.
        /// </summary>
        void printDocument_ParameterSet_PrintPage(object sender, PrintPageEventArgs e)
        {
            DateTime now = System.DateTime.Now;
            String cDateTime = now.ToString("G", System.Globalization.DateTimeFormatInfo.CurrentInfo);
            int Left = 70;
            int StringWidth = 0, xPos = 0;
            int MaxStringHeight = 0;
            string TempStr = "";

            try
            {
                int TopMargin;
                if (Print_PagePrinted == 1)
                {
                    String DriveTypeText = GetDriveTypeName();
                    e.Graphics.DrawString(DriveTypeText + " Parameter Set", new Font("Arial", 20, FontStyle.Bold), Brushes.Black, Left, e.MarginBounds.Top - 10);
                    e.Graphics.DrawString("Application: " + ParaSet.userDescription, new Font("Arial", 16), Brushes.Black, Left, e.MarginBounds.Top + 40);
                    e.Graphics.DrawString("Power rating: " + ParaSet.Get_PowerRatingText(), new Font("Arial", 16), Brushes.Black, Left, e.MarginBounds.Top + 80);
                    TopMargin = e.MarginBounds.Top + 130;
                }
                else
                {
                    TopMargin = e.MarginBounds.Top;
                }

                Font printFont2 = new Font("Arial", 10);
                Font TableFont = new Font("Arial", 12);

                // Both values are reset to -1 on every page. They hold the section digit of the
                // current and the next row, and comparing them detects a group boundary.
                int thisSection = -1;
                int nextSection = -1;

                while (Print_LinePrinted < Print_LineNeedPrinted)
                {
                    MaxStringHeight = 0;
                    SizeF string1Size = new SizeF();

                    // StringWidth is a right edge, not a width. With Left 70, the columns sit at x
                    // 70, 150, 390 and 40, with widths 75, 230, Right - 390 and 30, so column 3
                    // falls in the gap left of column 0.
                    for (int column = 0; column < 4; column++)
                    {
                        switch (column)
                        {
                            case 0:
                                xPos = Left;
                                StringWidth = Left + 75;
                                break;
                            case 1:
                                xPos = Left + 80;
                                StringWidth = Left + 310;
                                break;
                            case 2:
                                xPos = Left + 320;
                                StringWidth = e.MarginBounds.Right;
                                break;
                            case 3:
                                xPos = Left - 30;
                                StringWidth = Left;
                                break;
                        }

                        string[] columnText = new string[Print_Columns[column].Length];
                        Print_Columns[column].CopyTo(columnText, 0);

                        
                        if (column == 0)
                        {
                            TempStr = columnText[this.Print_LinePrinted];
                            if (TempStr.Length >= 2)
                            {
                                // "P3-10" gives thisSection 3, while "P-05" gives 0 because
                                // TryParse fails on '-' and writes 0. A label shorter than two
                                // characters keeps the previous row's value, or -1 on a fresh
                                // page.
                                int.TryParse(TempStr.Substring(1,1), out thisSection);
                            }
                            // On the last row nextSection is not updated and keeps its previous
                            // value.
                            if (Print_LinePrinted + 1 < columnText.Length)
                            {
                                string nextLine = columnText[Print_LinePrinted+1];
                                if (nextLine.Length >= 2)
                                {
                                    int.TryParse(nextLine.Substring(1, 1), out nextSection);
                                }
                            }
                            
                        }
                        

                        // MeasureString wraps the text to the column width, so a long value
                        // produces a taller size, and that height drives the row advance through
                        // MaxStringHeight.
                        string1Size = e.Graphics.MeasureString(columnText[Print_LinePrinted], TableFont, StringWidth - xPos);
                        RectangleF stringRect = new RectangleF(xPos, TopMargin,string1Size.Width, string1Size.Height);

                        e.Graphics.DrawString(columnText[Print_LinePrinted], TableFont, Brushes.Black, stringRect);

                        MaxStringHeight = (int)Math.Max(MaxStringHeight, string1Size.Height);
                    }
                    Print_LinePrinted++;
                    // When the section changes after a row in section below 3 (including -1 and
                    // 0), the page ends and the next section starts on a new page. For sections 3
                    // to 5 the next row drops 42 units plus the row height instead. For example,
                    // "P2-20" followed by "P3-01" breaks the page.
                    if (thisSection != nextSection)
                    {
                        if (thisSection < 3)
                        {
                            e.HasMorePages = true;
                            return;
                        }
                        else if (thisSection < 6)
                        {
                            TopMargin += 42 + MaxStringHeight;
                        }
                    }
                    else
                    {
                        // A row labelled exactly "P-47" ends the page even without a section
                        // change.
                        if (TempStr == "P-47")
                        {
                            e.HasMorePages = true;
                            return;
                        }
                        // Each row advances at least 21 units, so empty rows still take space.
                        TopMargin += Math.Max(MaxStringHeight, 21);
                    }
                    // The page ends 80 units above the bottom margin, leaving room for the footer
                    // drawn at Bottom - 35 and the page number at Bottom.
                    if (TopMargin >= e.MarginBounds.Bottom - 80)
                    {
                        e.HasMorePages = true;
                        return;
                    }
                }

                // Reset after the final row so the counter starts from zero for another pass.
                Print_LinePrinted = 0;

                e.HasMorePages = false;
            }
            finally
            {
                // Because this is a finally block, the footer is drawn and the page counter
                // advances on every exit, including each early return for a page break.
                e.Graphics.DrawString("Printed: " + cDateTime, new Font("Arial", 11), Brushes.Black, Left, e.MarginBounds.Bottom - 35);
                e.Graphics.DrawString("*: Parameter value modified from default value.", new Font("Arial", 11), Brushes.Black, Left + 300, e.MarginBounds.Bottom - 35);
                e.Graphics.DrawString("- " + Print_PagePrinted.ToString() + " -", new Font("Arial", 11), Brushes.Black, e.PageBounds.Width / 2 - 5, e.MarginBounds.Bottom);
                Print_PagePrinted++;
            }
        }

        /// <summary>
        /// Maps the numeric ParaSet.driveType to a short display name for the print title. An
        /// unlisted type shows a message box and returns "", so the title reads " Parameter Set".
        /// </summary>
        private string GetDriveTypeName()
        {
            string DriveTypeText = "";
            switch (ParaSet.driveType)
            {
                case (int)DriveType.DRIVE_TYPE_OPTIDRIVE3GV_I:
                    DriveTypeText = "3GV";
                    break;
                case (int)DriveType.DRIVE_TYPE_OPTIDRIVE3GV_M:
                    DriveTypeText = "3GV-M";
                    break;
                case (int)DriveType.DRIVE_TYPE_OPTIFLOW3000_I:
                    DriveTypeText = "3GV-C";
                    break;
                case (int)DriveType.DRIVE_TYPE_OPTILIFT3000_I:
                    DriveTypeText = "3GV-L";
                    break;
                case (int)DriveType.DRIVE_TYPE_OPTIPUMP3000_I:
                    DriveTypeText = "3GV-P";
                    break;
                case (int)DriveType.DRIVE_TYPE_VTC3000_I:
                    DriveTypeText = "VTC";
                    break;
                case (int)DriveType.DRIVE_TYPE_OPTIDRIVE3GV10BIT_I:
                    DriveTypeText = "3GV-W";
                    break;
                case (int)DriveType.DRIVE_TYPE_GP:
                    DriveTypeText = "GP";
                    break;

                case DEFAULTTYPE:
                    if (ParaSet.IsSinglePhaseDrive())
                        DriveTypeText = "E2";
                    else
                        DriveTypeText = "E2";
                    break;

                case (int)DriveType.DRIVE_TYPE_OPTIDRIVE3GV_L:
                    DriveTypeText = "3GV-X";
                    break;

                default:
                    MessageBox.Show("Invalid drive type in DrawDriveTypeLabel");
                    break;
            }

            return DriveTypeText;
        }

        private void printToolStripButton_Click(object sender, EventArgs e)
        {
            printToolStripMenuItem_Click(sender, e);
        }
        #endregion

        #region Real Time Update

        private void checkBox_RealTimeUpdate_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box colours it green and locks the config menu, the drive and motor
            // type controls and the transfer button. The rescan button and drive combo appear in
            // place of the address spinner.
            if (checkBox_RealTimeUpdate.Checked == true)
                checkBox_RealTimeUpdate.BackColor = System.Drawing.Color.FromArgb(4, 255, 5);
            else
                checkBox_RealTimeUpdate.BackColor = Color.FromArgb(255,225,226,236);

            configToolStripMenuItem.Enabled = !(checkBox_RealTimeUpdate.Checked);
            DriveType_textBox.Enabled = !(checkBox_RealTimeUpdate.Checked);
            DriveType_label.Enabled = !(checkBox_RealTimeUpdate.Checked);
            MotorType_label.Enabled = !(checkBox_RealTimeUpdate.Checked);
            toolStripButton_transferToDrive.Enabled = !(checkBox_RealTimeUpdate.Checked);

            toolStripButton_rescanrealTimeNetwork.Visible = checkBox_RealTimeUpdate.Checked;
            comboBox_realTimeDriveList.Visible = checkBox_RealTimeUpdate.Checked;
            DriveAddress_numericUpDown.Visible = !(checkBox_RealTimeUpdate.Checked);


            if (checkBox_RealTimeUpdate.Checked)
            {
                // A pending rescan flag sends this through a full network rescan; otherwise the
                // combo is refilled from the last scan.
                if (monitor.RescanForDrives)
                {
                    toolStripButton_rescanrealTimeNetwork_Click(this, null);
                }
                else
                {
                    RepopulateRealTimeDriveAddresses();
                }
                // Checked is tested again because RepopulateRealTimeDriveAddresses unchecks the
                // box when no drives are found. That re-enters this handler with Checked false,
                // which stops the timer, so it must not be restarted here.
                if (checkBox_RealTimeUpdate.Checked)
                    timer_realTime.Start();
            }
            else
            {
                timer_realTime.Stop();
            }
            
        }

        /// <summary>
        /// RescanNetwork is called directly on this thread, with the rescan and real-time controls
        /// disabled and timer_realTime stopped for its duration. RescanForDrives stays true until
        /// the scan returns, then is cleared before the combo is refilled. The handler ignores e,
        /// which is why it can be called with null.
        /// </summary>
        private void toolStripButton_rescanrealTimeNetwork_Click(object sender, EventArgs e)
        {
            toolStripButton_CancelTransfer.Enabled = true;
            toolStripButton_rescanrealTimeNetwork.Enabled = false;
            checkBox_RealTimeUpdate.Enabled = false;

            monitor.RescanForDrives = true;
            timer_realTime.Stop();
            monitor.ReturnMainInterface = false;
            monitor.RescanNetwork();
            timer_realTime.Start();
            monitor.RescanForDrives = false;

            try { SetProgressBarState(false, ProgressBarStyle.Continuous, 0, 0, 0); }
            catch { }

            toolStripButton_CancelTransfer.Enabled = false;
            toolStripButton_rescanrealTimeNetwork.Enabled = true;

            toolStripButton_Refresh.Enabled = true;
            checkBox_RealTimeUpdate.Enabled = true;
            RepopulateRealTimeDriveAddresses();
        }

        /// <summary>
        /// Rebuilds the combo from DrivesPresent, skipping index 0, so address n appears when
        /// DrivesPresent[n] is true. The previous selection is restored by text. If "3" was
        /// selected and drives 1 and 3 are present, "3" is reselected; if 3 has gone, index 0 ("1")
        /// is chosen.
        /// </summary>
        private void RepopulateRealTimeDriveAddresses()
        {
            string cbSelectedItemText = (String)comboBox_realTimeDriveList.SelectedItem;
            if (cbSelectedItemText == null)
                cbSelectedItemText = "";

            comboBox_realTimeDriveList.Items.Clear();
            bool DriveSet = false;
            for (int addressIndex = 1; addressIndex < monitor.DrivesPresent.Length; addressIndex++)
            {
                if (monitor.DrivesPresent[addressIndex])
                {
                    string addressString = addressIndex.ToString();
                    comboBox_realTimeDriveList.Items.Add(addressString);
                    if (addressString == cbSelectedItemText)
                    {
                        comboBox_realTimeDriveList.SelectedItem = addressString;
                        DriveSet = true;
                    }
                }
            }

            // With no drives found, the real-time box is unchecked, re-entering its handler and
            // stopping the timer. RescanForDrives is raised so that the next enable rescans first.
            if (comboBox_realTimeDriveList.Items.Count == 0)
            {
                checkBox_RealTimeUpdate.Checked = false;
                monitor.RescanForDrives = true;
                return;
            }
            else
            {
                if (!DriveSet && comboBox_realTimeDriveList.Items.Count>0)
                    comboBox_realTimeDriveList.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The combo, rescan button and real-time box are disabled while a drive is read, then
        /// re-enabled on both the success and failure paths.
        /// </summary>
        private void comboBox_realTimeDriveList_SelectedIndexChanged(object sender, EventArgs e)
        {
            comboBox_realTimeDriveList.Enabled = false;
            toolStripButton_rescanrealTimeNetwork.Enabled = false;
            checkBox_RealTimeUpdate.Enabled = false;

            try
            {
                // Any exception in this block shows the same message: a null or non-numeric item,
                // an address outside the spinner's Minimum..Maximum, or a failure inside
                // ReadParamsFromDrive.
                int address = Int32.Parse((string)comboBox_realTimeDriveList.SelectedItem);
                DriveAddress_numericUpDown.Value = address;
                // The timer is stopped around the read and restarted only if real-time mode is
                // still checked afterwards.
                timer_realTime.Stop();
                ReadParamsFromDrive(true, address); // true bypasses the check that we don't clobber the previous set
                if (checkBox_RealTimeUpdate.Checked)
                {
                    timer_realTime.Start();
                }
                
            }
            catch
            {
                MessageBox.Show("Please select a drive from the list");   
            }

            comboBox_realTimeDriveList.Enabled = true;
            toolStripButton_rescanrealTimeNetwork.Enabled = true;
            checkBox_RealTimeUpdate.Enabled = true;
        }

        #endregion Real Time Update

    }

}
