/*
 * Runs a background thread that polls drives on a serial bus and sends them commands that the main
 * form requests. MonitorControlDrive_Start clears any pending command flags and starts the thread.
 * Each pass can rescan addresses 0 to 63, then queries the status of the drives checked in the
 * form's list view, then sends any start, stop, reset or set-speed command whose flag was raised
 * through the public setters. Status replies are decoded into row text and into the shared
 * ControlInfo struct, whose speed scaling values the properties expose. The loop ends through a
 * CommonException or through MonitorControlDrive_Stop, and in both cases the comm timer is
 * switched off.
 */
namespace OptiStore
{
    using System;
    using System.Threading;
    using System.Windows.Forms;

    public class MonitorControlDrive
    {
        /// <summary>
        /// Speed scaling and limit data for a drive. The shown code writes only the SingleControl
        /// members, in ListView_DriveStatus_SpecifiedRow_GetDriveStatus; the GlobalControl members
        /// are only read, through properties.
        /// </summary>
        public struct ControlInformation
        {
            public string MaxSpeedLimit_SingleControl;
            /// <summary>
            /// Divisor used in speed conversion. It holds 60, 30 or 15, mapped from reply codes 0,
            /// 1 or 2.
            /// </summary>
            public int Sfactor_SingleControl;
            /// <summary>
            /// A value of 0 selects Hz display; any other value selects rpm and is used as a
            /// divisor in that conversion.
            /// </summary>
            public int Pfactor_SingleControl;
            public int ControlMode_SingleControl;
            public string SpeedUnit_SingleControl;
            public int Sfactor_GlobalControl;
            public int Pfactor_GlobalControl;
            public string SpeedUnit_GlobalControl;
        }

        public const string DriveControl_Start = "Start";
        public const string DriveControl_Stop = "Stop";
        public const string DriveControl_Fwd = "Forward";
        public const string DriveControl_FwdRev = "Fwd/Rev";

        /// <summary>
        /// Requests a full address scan on the next worker pass. The worker clears it before
        /// scanning, so a rescan requested while a scan is running triggers one more scan.
        /// </summary>
        private bool Mark_SearchDrive;
        public Thread Thread_MonitorControlDrive;
        private string SpeedReferenceValue;
        /// <summary>
        /// The four command flags are raised through public setters. ControlDrive reads and clears
        /// each one before it sends, so each request is sent at most once.
        /// </summary>
        private bool Mark_SendStartCmd;
        private bool Mark_SendStopCmd;
        private bool Mark_SendResetCmd;
        private bool Mark_SendSetspeedCmd;
        private Para_Drive DriveDoc;
        private MainForm MainWindow;
        private SerialCommunication SerialComm;
        private ControlInformation ControlInfo = new ControlInformation();
        private bool Mark_DriveExist;
        /// <summary>
        /// One slot per bus address 0 to 63. The slots are filled from the constructor argument and
        /// overwritten by SearchDrives.
        /// </summary>
        private bool[] DrivesPresent = new bool[64];
        /// <summary>
        /// Result of the last SynMess_Listen. It is passed to every bus exchange.
        /// </summary>
        private bool Mark_SynMess_Exist;
        /// <summary>
        /// Only probed when a SynMess was heard; otherwise it is false. It is passed to the GUI
        /// when controls are refreshed.
        /// </summary>
        private bool Mark_SynMessMaster_Exist;
        private string RealSpeed;
        private int DriveSelected;
        private bool ReadParaSet;
        /// <summary>
        /// Address to fall back to when the list view has no single drive checked.
        /// </summary>
        private int DriveAddressINAccessMode;

        public MonitorControlDrive(SerialCommunication sC, Para_Drive driveDoc, MainForm mainWindow,
            bool ScanDrives, bool[] DrivesExisted, bool driveExist, int driveAddressINAccessMode)
        {
            this.SerialComm = sC;
            this.DriveDoc = driveDoc;
            this.MainWindow = mainWindow;
            this.Mark_SearchDrive = ScanDrives;
            this.Mark_DriveExist = driveExist;
            this.DriveAddressINAccessMode = driveAddressINAccessMode;

            // Record drive existed info
            for (int i = 0; i < DrivesExisted.Length; i++)
            {
                DrivesPresent[i] =DrivesExisted[i];
            }
        }

        public int driveSelected
        {
            get
            {
                return DriveSelected;
            }
        }

        public bool readParaSet
        {
            get
            {
                return ReadParaSet;
            }
        }

        /// <summary>
        /// Picks the drive whose parameters should be read and decides whether a read is needed.
        /// Exactly one checked row gives that row's address; zero checked rows, or two or more,
        /// fall back to the access-mode address.
        /// </summary>
        public void Switch_Monitor_ParaAcces()
        {
            // Without any drive found, DriveSelected keeps its previous value and only ReadParaSet
            // is cleared.
            if (!Mark_DriveExist)
            {
                ReadParaSet = false;
                return;
            }
            int CheckedCounts = 0;
            for (int i = 0; i < MainWindow.ListView_DriveStatus_RowsNO; i++)
            {
                if (MainWindow.ListView_DriveStatus_SpecifiedRow_Checked_Judge(i))
                {
                    CheckedCounts++;
                    // The first checked row supplies the address. A second checked row ends the
                    // scan, because the count is then already invalid.
                    if (CheckedCounts == 1)
                    {
                        DriveSelected = MainWindow.ListView_DriveStatus_SpecifiedRow_DriveAddress(i);
                    }
                    else
                    {
                        // More than one drive selected
                        break;
                    }
                }
            }

            if ((CheckedCounts == 0) || (CheckedCounts >= 2))
            {
                // No drive is selected
                // More than one drive selected
                DriveSelected = DriveAddressINAccessMode;  // Restore SlaveAddress at AccessMode
            }

            // When the document already came from a drive, a read is needed only if the selection
            // differs from that drive. For example, access-mode address 5 with row address 3
            // checked gives true, and with nothing checked it gives false. Otherwise a read is
            // needed unless the address is -1.
            if (MainWindow.mark_DocumentFromDrive)
            {
                if (DriveSelected == DriveAddressINAccessMode)
                {
                    ReadParaSet = false;
                }
                else
                {
                    ReadParaSet = true;
                }
            }
            else
            {
                if (DriveSelected == -1)
                {
                    ReadParaSet = false;
                }
                else
                {
                    ReadParaSet = true;
                }
            }
        }

        //---------------------------------------------------------------//
        public void MonitorControlDrive_Start()
        {
            this.Mark_SendStartCmd = false;
            this.Mark_SendStopCmd = false;
            this.Mark_SendSetspeedCmd = false;
            this.Mark_SendResetCmd = false;

            // Scan Drives
            MainWindow.DisplayGUI_MonitorControlDrive();

            // Search Drives
            Initialize_Threads();
            Thread_MonitorControlDrive.Start();
        }

        public int ControlMode
        {
            get
            {
                return ControlInfo.ControlMode_SingleControl;
            }
        }

        public int Pfactor_SingleControl
        {
            get
            {
                return ControlInfo.Pfactor_SingleControl;
            }
        }

        public int Sfactor_SingleControl
        {
            get
            {
                return ControlInfo.Sfactor_SingleControl;
            }
        }

        public int Sfactor_GlobalControl
        {
            get
            {
                return ControlInfo.Sfactor_GlobalControl;
            }
        }

        public int Pfactor_GlobalControl
        {
            get
            {
                return ControlInfo.Pfactor_GlobalControl;
            }
        }

        public string MaxSpeedLimit
        {
            get
            {
                return ControlInfo.MaxSpeedLimit_SingleControl;
            }
        }

        public string SpeedRefernce
        {
            set
            {
                SpeedReferenceValue = value;
            }

        }

        /// <summary>
        /// Any assignment, true or false, schedules a rescan on the next worker pass.
        /// </summary>
        public bool mark_SearchDrive
        {
			/*when rescan then scanning for slave is necessary*/
            set
            {
                this.Mark_SearchDrive = true;
            }
        }

        public bool mark_SendStartCmd
        {
            set
            {
                this.Mark_SendStartCmd = value;
            }
        }
        public bool mark_SendStopCmd
        {
            set
            {
                this.Mark_SendStopCmd = value;
            }
        }

        public bool mark_SendResetCmd
        {
            set
            {
                this.Mark_SendResetCmd = value;
            }
        }

        public bool mark_SendSetspeedCmd
        {
            set
            {
                this.Mark_SendSetspeedCmd = value;
            }
        }

        //---------------------------------------------------------------//
        // After opening serial port,thrice bytes burst will be transmiitted
        // by Master in normal communication mode, thrice bytes burst called
        // SynMess is mainly used to search drives avaliable and bind Master and Slave synchronously
        private void Initialize_Threads()
        {
            // The thread is only created here; MonitorControlDrive_Start starts it.
            ThreadStart StartThreadMonitorControlDrive = new ThreadStart(ThreadStartMonitorControlDrive);
            Thread_MonitorControlDrive = new Thread(StartThreadMonitorControlDrive);
            Thread_MonitorControlDrive.Name = "Monitor and control Drive";
        }

        /// <summary>
        /// Sends command 3 to every address from 0 to 63. Result 0, or 3 (an exception reply, which
        /// still shows that a drive answered), marks the address present. Any other result clears
        /// the slot. Mark_DriveExist ends true if at least one drive answered.
        /// </summary>
        private void SearchDrives()
        {
            Mark_DriveExist = false;
            string REPLY = "";  // Burst reply is "" and will not be processed
            for (int i = 0; i < 64; i++)
            {
                int result = SerialComm.CommunicateWithDrive_OPBusPlus(i, 3, "", ref REPLY, 1, Mark_SynMess_Exist);
                if ((result == 0) || (result == 3))
                {
                    DrivesPresent[i] = true;
                    Mark_DriveExist = true;
                }
                else
                {
                    DrivesPresent[i] = false;
                }

                // Display Scanned Drives
                // Display drive address 1~64 progress bar
                MainWindow.SetProgressValue(i + 1);
            }
        }

        public bool[] drivePresent
        {
            get
            {
                return DrivesPresent;
            }
        }

        public bool mark_DriveExist
        {
            get
            {
                return Mark_DriveExist;
            }
        }

        /// <summary>
        /// Queries each checked row's drive and refreshes that row. Rows that are not checked are
        /// only un-highlighted.
        /// </summary>
        private void MonitorDrive()
        {
            if (!Mark_DriveExist)
            {
                return;
            }

            MainWindow.ListView_DriveStatus_DisplayColumnsNeeded();
            // With global control on, row 0 is forced to be checked, so at least that drive is
            // polled.
            if (MainWindow.CheckBox_GlobalControl_Checked == true)
            {
                MainWindow.ListView_DriveStatus_SpecifiedRow_Checked_Set(0, true);
            }
            for (int LoopNO = 0; LoopNO < MainWindow.ListView_DriveStatus_RowsNO; LoopNO++)
            {
                if (MainWindow.ListView_DriveStatus_SpecifiedRow_Checked_Judge(LoopNO) == true)
                {
                    MainWindow.ListView_DriveStatus_HighlightRowSelected(true, LoopNO);

                    bool Mark_DriveRunning = true;
                    int driveAddress = MainWindow.ListView_DriveStatus_SpecifiedRow_DriveAddress(LoopNO);

                    // Replies are stored at the index equal to their command number, so only slots
                    // 3, 4 and 9 get filled. ListView_DriveStatus_SpecifiedRow_GetDriveStatus
                    // reads the same slots.
                    string[] DriveStatus_CmdReply = new string[11];  // There are 11 cmds in total
                    for (int i = 0; i < 11; i++)
                    {
                        // The switch lets only commands 3, 4 and 9 through. Every other index
                        // skips to the next iteration.
                        switch (i)
                        {
                            case 3:
                            case 4:  // No parameter cmds
                            case 9:
                                break;
                            default:
                                continue;
                        }

                        int result = SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, i, "", ref DriveStatus_CmdReply[i],
                            5, Mark_SynMess_Exist);
                        // Any failed query marks the row as not running, even when the other two
                        // queries succeeded.
                        if (result != 0)
                        {
                            Mark_DriveRunning = false;
                        }
                    }

                    // display drive status
                    MainWindow.ListView_DriveStatus_SpecifiedRow_UpdateDisplay(LoopNO, Mark_DriveRunning, DriveStatus_CmdReply, ref ControlInfo);
                }
                else
                {
                    MainWindow.ListView_DriveStatus_HighlightRowSelected(false, LoopNO);
                }
            }
        }

        /// <summary>
        /// Decodes the replies to commands 3, 4 and 9 into column strings for one list-view row.
        /// Column 0 is left unset. The results are written into the ControlInfo argument, which is
        /// passed by ref and hides the field of the same name. The speed text is computed after the
        /// loop, because it needs the raw speed and the scaling values from command 4 and the speed
        /// limit from command 9.
        /// </summary>
        public string[] ListView_DriveStatus_SpecifiedRow_GetDriveStatus(string[] DriveStatus_CmdReply,
            ref ControlInformation ControlInfo)
        {
            string[] SpecifiedRow_DriveStatus = new string[MainForm.Listview_DriveStatus_ColumnsNO];

            int CurrSpeedRaw = 0;
            int maxSpeedLimitRaw = 0;
            for (int i = 0; i < 11; i++)
            {
                switch (i)
                {
                    case 3:
                    case 4:
                    case 9:
                        break;
                    default:
                        continue;
                }

                int[] structureParas = DriveDoc.DecodeReply(SerialComm.cmdStructures, DriveStatus_CmdReply[i], i, -1, -1, false);
                switch (i)
                {
                    case 4:
                        SpecifiedRow_DriveStatus[3] = DriveDoc.Convert_IV_DV_DriveStatus(structureParas[0], 1, 0) + "A";  //Current
                        // Codes 0, 1 and 2 map to 60, 30 and 15. Any other code leaves the
                        // previous Sfactor in place.
                        switch (structureParas[2])
                        {  // Sfactors
                            case 0:
                                ControlInfo.Sfactor_SingleControl = 60;
                                break;
                            case 1:
                                ControlInfo.Sfactor_SingleControl = 30;
                                break;
                            case 2:
                                ControlInfo.Sfactor_SingleControl = 15;
                                break;
                        }

                        ControlInfo.Pfactor_SingleControl = structureParas[3];  //Pfactors
                        CurrSpeedRaw = structureParas[1];

                        // Only the low nibble selects the unit: 0 gives kW and any other value
                        // gives HP. For example, 0x12 masks to 2, which gives HP.
                        int POWERUNIT_kw_hp = (structureParas[5] & 0x000F);  // power //ViewFlag
                        SpecifiedRow_DriveStatus[4] = DriveDoc.Convert_IV_DV_DriveStatus(structureParas[4], 2,3) +
                            ((POWERUNIT_kw_hp == 0) ? "kW" : "HP");
                        break;
                    case 9:  // Drive present status
                        maxSpeedLimitRaw = structureParas[2];  //MaxSpeed for Real speed calculation
                        SpecifiedRow_DriveStatus[6] = DriveDoc.Convert_IV_DV_DriveStatus(structureParas[1], 0,0) + "V";  //Voltage
                        SpecifiedRow_DriveStatus[5] = DriveDoc.Convert_IV_DV_DriveStatus(structureParas[3], 0,0) + Para_Drive.DEGREE;

                        // Bit 7 maps to column 11, and bits 0 to 3 map to columns 7 to 10. For
                        // example, 0x85 gives columns 11, 7 and 9 On, and columns 8 and 10 Off.
                        byte boolOptions = (byte)structureParas[4];
                        SpecifiedRow_DriveStatus[11] = ((boolOptions & 0x80) == 0) ? "Off" : "On";
                        SpecifiedRow_DriveStatus[7] = ((boolOptions & 0x01) == 0) ? "Off" : "On";
                        SpecifiedRow_DriveStatus[8] = ((boolOptions & 0x02) == 0) ? "Off" : "On";
                        SpecifiedRow_DriveStatus[9] = ((boolOptions & 0x04) == 0) ? "Off" : "On";
                        SpecifiedRow_DriveStatus[10] = ((boolOptions & 0x08) == 0) ? "Off" : "On";

                        ControlInfo.ControlMode_SingleControl = structureParas[5];
                        break;
                    case 3:
                        // States other than 0, 1, 2, 3 and 9 leave column 1 unset.
                        int strState = structureParas[0];

                        switch (strState)  // 3 drive status
                        {
                            case 0:  // Stop
                                SpecifiedRow_DriveStatus[1] = "Stopped";
                                break;
                            case 1:  // Run
                                SpecifiedRow_DriveStatus[1] = "Running";
                                break;
                            case 2:
                                SpecifiedRow_DriveStatus[1] = "Standby";  //drive starting is ready for quick start
                                break;
                            case 3:
                                SpecifiedRow_DriveStatus[1] = "Auto-tune";
                                break;
                            case 9:
                                SpecifiedRow_DriveStatus[1] = "Tripped";

                                // Trip codes 1 to 17 append a description to "Tripped". Any other
                                // code leaves the bare word.
                                int tripReg = structureParas[1];
                                switch (tripReg)
                                {
                                    case 1:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_BREAK_SHORT;
                                        break;
                                    case 2:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_OI;
                                        break;
                                    case 3:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_EXTERNAL;
                                        break;
                                    case 4:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_OV;
                                        break;
                                    case 5:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_UV;
                                        break;
                                    case 6:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_TEMPERATURE;
                                        break;
                                    case 7:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_UNDER_TEMPERATURE;
                                        break;
                                    case 8:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_FLASH_DATA_ERROR;
                                        break;
                                    case 9:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_PARA_DEFAULT;
                                        break;
                                    case 10:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_OVERLOAD;
                                        break;
                                    case 11:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_PHASE_UNBALANCE;
                                        break;
                                    case 12:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_BREAK_OL;
                                        break;
                                    case 13:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_POWER_STAGE;
                                        break;
                                    case 14:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_COM_LINK;
                                        break;
                                    case 15:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_PHASE_LOSS;
                                        break;
                                    case 16:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_THERMISTOR;
                                        break;
                                    case 17:
                                        SpecifiedRow_DriveStatus[1] += SerialCommunication.TRIPDES_TUNE_FAILURE;
                                        break;
                                }
                                break;
                        }
                        break;
                }
            }

            // Hz path example: raw speed 300 with Sfactor 60 gives 10*300/60 = 50, which is
            // formatted by Convert_IV_DV_DriveStatus. The max limit is scaled the same way.
            if (ControlInfo.Pfactor_SingleControl == 0)
            {
                SpecifiedRow_DriveStatus[2] = DriveDoc.Convert_IV_DV_DriveStatus((10 * CurrSpeedRaw / ControlInfo.Sfactor_SingleControl), 1,4) + "Hz";
                ControlInfo.MaxSpeedLimit_SingleControl = DriveDoc.Convert_IV_DV_DriveStatus((10 * maxSpeedLimitRaw / ControlInfo.Sfactor_SingleControl), 1,4);
                ControlInfo.SpeedUnit_SingleControl = "Hz";
            }
            else
            {
                // rpm path uses integer division throughout. For example, raw 600, Pfactor 2 and
                // Sfactor 30 give (600/2)*(60/30) = 600 rpm. A raw value of 601 would also give
                // 600.
                SpecifiedRow_DriveStatus[2] = Convert.ToString(
                    ((CurrSpeedRaw / ControlInfo.Pfactor_SingleControl)) * (60 / ControlInfo.Sfactor_SingleControl)) + "rpm";
                ControlInfo.MaxSpeedLimit_SingleControl = Convert.ToString(
                    ((maxSpeedLimitRaw / ControlInfo.Pfactor_SingleControl)) * (60 / ControlInfo.Sfactor_SingleControl));
                ControlInfo.SpeedUnit_SingleControl = "rpm";
            }
            // The last decoded row's speed text is kept for the realSpeed property.
            RealSpeed = SpecifiedRow_DriveStatus[2];
            return SpecifiedRow_DriveStatus;
        }

        public string realSpeed
        {
            get
            {
                return RealSpeed;
            }
        }

        /// <summary>
        /// Sends whichever pending commands are flagged to either the global-control address or the
        /// first checked row's drive. It does nothing if no drive exists or no row is checked.
        /// </summary>
        private void ControlDrive()
        {
            if (!Mark_DriveExist)
            {
                return;
            }

            MainWindow.DisplayComponents_ControlDrive_Start(ControlInfo, Mark_SynMessMaster_Exist);

            // Specified rows control
            int driveAddress;
            if (MainWindow.CheckBox_GlobalControl_Checked == true)
            {
                // Address 71 is used for global control instead of a single drive address.
                driveAddress = 71;  // Global control
            }
            else
            {
                int[] rowIndex = MainWindow.ListView_DriveStatus_RowsIndexChecked();
                if (rowIndex.Length == 0)
                {  // No drive checked, so return;
                    return;
                }
                else
                {
                    int checkedIndex = rowIndex[0];
                    driveAddress = MainWindow.ListView_DriveStatus_SpecifiedRow_DriveAddress(checkedIndex);
                }
            }

            // Only j = 0, 1, 2 and 10 have cases, so commands are sent in the order start, stop,
            // reset, set speed.
            for (int j = 0; j < 11; j++)
            {
                string REPLY = "";  // Burst reply is "" and will not be processed
                // Defaults to 1, so a start or stop that was not sent skips the exception check
                // below. Only the start and stop results are captured.
                int SendCtrlBlock = 1;

                switch (j)
                {
                    case 0:  // Send start command
                        if (Mark_SendStartCmd)
                        {
                            // The flag is cleared before the send, so a failed send is not retried
                            // automatically.
                            Mark_SendStartCmd = false;
                            SendCtrlBlock = SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, j, "", ref REPLY, 5, Mark_SynMess_Exist);
                        }
                        break;
                    case 1:  // Send stop command
                        if (Mark_SendStopCmd)
                        {
                            Mark_SendStopCmd = false;
                            SendCtrlBlock = SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, j, "", ref REPLY, 5, Mark_SynMess_Exist);
                        }
                        break;
                    case 2:  // Trip reset
                        if (Mark_SendResetCmd)
                        {
                            Mark_SendResetCmd = false;
                            SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, j, "", ref REPLY, 5, Mark_SynMess_Exist);
                        }
                        break;
                    case 10:  // Set speed reference
                        if (Mark_SendSetspeedCmd)
                        {
                            Mark_SendSetspeedCmd = false;
                            SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, j, SpeedReferenceValue, ref REPLY, 5, Mark_SynMess_Exist);
                        }
                        break;
                }

                if ((j == 0) || (j == 1))
                {  // start and stop
                    // Result 3 marks an exception reply. The reply is decoded with the final flag
                    // set to true, and code 6 means the drive is not enabled.
                    if (SendCtrlBlock == 3)
                    {  // Exception reply
                        int[] replyPara = DriveDoc.DecodeReply(SerialComm.cmdStructures, REPLY, j, -1, -1, true);
                        if (replyPara[0] == 6)
                        {  // NotEnabled
                            // The main window is disabled around the modal box and re-enabled
                            // afterwards.
                            MainWindow.MainWindow_Enable(false);
                            MessageBox.Show("Drive not enabled and can't start.","OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Information);
                            MainWindow.MainWindow_Enable(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Worker loop body. It only leaves the loop through an exception. The finally block turns
        /// off the comm timer on any exit, including Abort.
        /// </summary>
        private void ThreadStartMonitorControlDrive()
        {
            try
            {
                // When no scan is requested, the GUI is finished at once, using the drive list
                // given to the constructor.
                if (!Mark_SearchDrive)
                {
                    MainWindow.DisplayComponents_SearchDrive_MonitorDrive_Finish(Mark_DriveExist, DrivesPresent, DriveAddressINAccessMode);
                }
                while (true)
                {
                    // For Comm light
                    string COMPortNO = SerialComm.COMPortName.ToString();
                    COMPortNO = COMPortNO.Substring(7, 1);

                    if (Mark_SearchDrive)
                    {  // Rescan
                        // The buffer is cleared before listening, so stale bytes are not taken as
                        // a SynMess. The master SynMess is only probed once a SynMess has been
                        // heard.
                        SerialComm.ClearInputBuffer();
                        Mark_SynMess_Exist = SerialComm.SynMess_Listen();
                        if (Mark_SynMess_Exist)
                        {
                            Mark_SynMessMaster_Exist = SerialComm.Master_SynMess_Listen();
                        }
                        else
                        {
                            Mark_SynMessMaster_Exist = false;
                        }
                        Mark_SearchDrive = false;
                        // The flag is cleared before the scan, so a rescan requested during the
                        // scan is honoured on the next pass.
                        SearchDrives();
                        MainWindow.DisplayComponents_SearchDrive_MonitorDrive_Finish(Mark_DriveExist, DrivesPresent, DriveAddressINAccessMode);
                    }

                    // Each stage starts with an empty input buffer, so its replies do not pick up
                    // bytes left by the previous stage.
                    SerialComm.ClearInputBuffer();
                    MonitorDrive();

                    SerialComm.ClearInputBuffer();
                    ControlDrive();

                    if (Mark_DriveExist)
                    {
                        // Re-listens for SynMess, then sends command 4 in mode 1 to the drive in
                        // row 0. SearchDrives uses mode 1 in the same way, and its reply is
                        // ignored.
                        Mark_SynMess_Exist = SerialComm.SynMess_Listen();
                        int driveAddress = MainWindow.ListView_DriveStatus_SpecifiedRow_DriveAddress(0);
                        string REPLY = "";  // Burst reply is "" and will not be processed
                        SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, 4, "", ref REPLY, 1, Mark_SynMess_Exist);
                        // Go a burst for Master thread if SynMess_listen 0
                    }
                    SerialComm.ClearInputBuffer();
                    // Let other drives be controlled by other PCs
                    Thread.Sleep(100);// (0.1s)
                }
            }
            catch (CommonException CommonExceptionCaught)
            {
                // Exit while (TRUE) into catch
                // Terminate Monitor and Control Drives Thread
                MainWindow.MainWindow_Enable(false);  // necessary
                // The window is disabled while the box is shown. ReturnOffLine is then called,
                // because the thread is ending.
                MessageBox.Show(CommonExceptionCaught.Message,"OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                MainWindow.MainWindow_Enable(true);
                MainWindow.ReturnOffLine();
            }
            finally
            {
                CleanUpResource();
                Console.WriteLine("Clean up resources of Monitor and control Drive thread");
            }
            return;
        }

        private void CleanUpResource()
        {
            SerialComm.Timer_Comm_Control(0, false);
        }

        /// <summary>
        /// Abort raises ThreadAbortException in the worker. That exception is not a
        /// CommonException, so only the finally block runs.
        /// </summary>
        public void Thread_Abort()
        {
            Thread_MonitorControlDrive.Abort();
        }

        /// <summary>
        /// Blocks the caller until the worker, including its finally cleanup, has ended. Only then
        /// does it switch the form offline.
        /// </summary>
        public void MonitorControlDrive_Stop()
        {
            Thread_Abort();  // synchronously call
            Thread_MonitorControlDrive.Join();  // synchronously wait for end
            MainWindow.ReturnOffLine();
            return;
        }
    }
}
