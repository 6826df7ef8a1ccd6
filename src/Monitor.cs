/*
 * Polls drives on a serial multi-drop bus from a background thread and keeps a monitor list on the
 * main form up to date. Start launches CommWithDriveThread, which loops until ReturnMainInterface
 * is set. When RescanForDrives is true, the loop first calls RescanNetwork, which chooses between
 * the E2 and Plus protocols, marks DrivesPresent, builds one ListViewItem per drive and adds
 * matching columns; it then calls ProcessDriveState for address 0 and each present address.
 * ProcessDriveState sends the start, stop, reset and speed requests flagged in CommandsChosen,
 * reads status and parameters, decodes their ASCII hex fields into the shared ParametersMonitored
 * slots and copies them into the drive's row. Other code reaches the thread through public flags
 * and arrays, set for example by StartDrive, StopDrive, ResetDrive and AbortRescan, and the
 * thread's list, status and button changes go through MainForm's Invoke helpers.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Threading;

namespace OptiStore
{
	/// <summary>
	/// Per-drive arrays are indexed by network address 0 to 63, where index 0 stands for every
	/// drive at once: commands flagged there go out to the global address 71, and no values are
	/// read back for it. Public arrays and flags are written from the UI side and read by the
	/// monitor thread started in Start.
	/// </summary>
	class Monitor
    {
        /// <summary>Columns of the parameter list rows: number, value, name, "*" modified marker.</summary>
        public enum FormatColumns { NUMBER = 0, VALUE = 1, NAME = 2, PARAMETER = 3 }

        private const int INDICATORDISABLE = 0;
        private const int DIGIINON = 1;
        private const int RELAYOUTON = 2;
        private const int DIGIINOFF = 3;
        private const int RELAYOUTOFF = 4;		//Indicator status

        private const int NUMBEROFPARAINMENU = 5;
        private const int NUMBEROFPARATODISPLAY = 13;					// Number of Parameter to Display
        /// <summary>
        /// A count, not a time. GetCorrectReplyOFMonitorParaCmd gives up after more than this many
        /// empty reads, bytes outside a frame or bytes inside an unfinished frame. In its synchro
        /// path, each empty read also sleeps 2 ms.
        /// </summary>
        private const int MAXTIMEWAITNODATARECEIVED = 1000;			// Max Time to wait no data received
        private const int MAXSENDCMDTIMES = 5;							// Max Send Monitor Command
        private const int MAXSENDCMDTIMES_E2_SCAN = 1;				// Max Send Monitor Command when Scanning for E2 Drives
        private const int NUMBEROFCOMMANDS = 7;				// Number of Commands
        private const int NUMBEROFDRIVESTOSUPPORT = 64;		// Number of drive addresses in the network
        /// <summary>
        /// Command slots, used as indexes into Commands and ReplyOfCommands and as columns of
        /// CommandsChosen. Slots 0 to 2 (A, Q, T) are polling requests that stay selected. Slots 3
        /// to 6 (R, S, X, P) are one-shot actions whose flags are cleared once sent. Slot 7, one
        /// past PCMDINDEX, holds the parameter request built by GenerateODPParamRequest.
        /// </summary>
        private const int ACMDINDEX = 0;
        private const int QCMDINDEX = 1;
        private const int TCMDINDEX = 2;
        private const int RCMDINDEX = 3;
        private const int SCMDINDEX = 4;
        private const int XCMDINDEX = 5;
        public const int PCMDINDEX = 6;
        /// <summary>
        /// Slots in ParametersMonitored; slot n is shown in list sub-item n + 1. The constructor
        /// also uses these values as CommandsChosen columns, so 0, 1 and 2 there select the A, Q
        /// and T polling commands. P00INDEX is the first slot filled from a group 0 parameter list,
        /// and that list runs up to the last of the 13 slots.
        /// </summary>
        private const int SPEEDINDEX = 0;
        private const int CURRENTINDEX = 1;
        private const int POWERINDEX = 2;				// Parameter Index
        private const int TEMPERATUREINDEX = 3;
        private const int P12INDEX = 5;
        private const int DIGIIOINDEX = 4;
        private const int P00INDEX = 6;

        /// <summary>
        /// Text written into a row's state cell by ProcessDriveState.
        /// </summary>
        public const string DRIVE_STOPPED = "Stopped";
        public const string DRIVE_TRIPPED = "Tripped";
        public const string DRIVE_STANDBY = "Standby";
        public const string DRIVE_COMM_LOSS = "Comms Lost";

        public const int GLOBALINDEX = 0;
        /* Non-static variable */
        private bool CommLost;
		/// <summary>
		/// Set by AbortRescan from another thread and checked by RescanNetwork before it probes
		/// each address.
		/// </summary>
		private bool abortRescan;
        /// <summary>
        /// Setting this true makes the monitor thread leave its loop, and makes RescanNetwork
        /// return at its next address.
        /// </summary>
        public bool ReturnMainInterface;
        private bool DigiIn1, DigiIn2, DigiIn3, DigiIn4, RelayOut;		// Digital Inputs and Relau Output Status
        /// <summary>
        /// Set true by the monitor thread as its last step, after the loop and the final status
        /// text, so a waiter can tell the thread is done. Start clears it.
        /// </summary>
        public bool CommThreadTerminate;						// Communication with Drive Thread
        private bool Fresh1stColumn;							// flag for Displayed items comparason
        // This is intended to store response from Command P
        private bool ReplyOfStartORStopCommand;
        /// <summary>
        /// Decoded status byte of the drive being processed; -1 means no valid status. It is shared
        /// across drives: the E2 path sets it from each status read, while the Plus path changes it
        /// only when a T reply is parsed.
        /// </summary>
        private int DriveStatus;										// status of Drive
        /// <summary>
        /// True when RescanNetwork heard a synchronisation message on the bus.
        /// BuiltCommViaSynchroMess and GetCorrectReplyOFMonitorParaCmd then listen for the
        /// network's message instead of sending their own. SendCommand passes the flag to the
        /// serial layer.
        /// </summary>
        private bool SynmessExist;										// Synchro Message Exists?
        /// <summary>
        /// Address of the drive being processed. GenerateCommand, GenerateODPParamRequest and
        /// SendCommand all read it instead of taking a parameter, so it must be set before they
        /// run. The Plus global path swaps in 71 only while building commands.
        /// </summary>
        private int CommAddress;										// Address for communication
        private SerialCommunication SerialComm;                      // class serialport.
        private Thread CommThread;
        /// <summary>
        /// One list row per drive found by the last scan, in ascending address order. The row's
        /// Text is the address, which ProcessDriveState searches for to find the row to update. The
        /// same array is handed to the form after every visit.
        /// </summary>
        private ListViewItem[] ParameterItems;
        private MainForm MainGui;

        /// <summary>
        /// Group 0 parameter numbers read on each visit, the first list for E2 drives and the
        /// second for Plus. Result n lands in ParametersMonitored[P00INDEX + n], so with 13 slots
        /// neither list can hold more than 7 entries.
        /// </summary>
        private int[] P00E2DisplayNums = new int[] { 1, 2, 3, 8 };
        private int[] P0ODPDisplayNums = new int[] { 1, 2, 4, 5, 20, 22, 25 };

        /// <summary>
        /// The blank sub-items start at 1 and stop below this, giving 12. With the Text and
        /// "Found", each row holds 14 sub-items, one per Plus column.
        /// </summary>
        private int NUM_COLS = 13;
        private struct ParameterMonitored
        {
            public string ParameterValue;
            public string ParaUnit;
        }
        /// <summary>
        /// Latest decoded value and unit per slot, shared by all drives. Each visit overwrites the
        /// slots it reads, and the row update copies all 13 slots into the current row, so a slot
        /// not written on this visit still holds what the last write left in it.
        /// </summary>
        private ParameterMonitored[] ParametersMonitored = new ParameterMonitored[NUMBEROFPARATODISPLAY];

        /// <summary>
        /// Starts true so the monitor thread scans before it polls. RescanNetwork clears it once a
        /// scan finishes; setting it again makes the thread end its polling pass and rescan.
        /// </summary>
        public bool RescanForDrives = true;                                 // Should we scan network for Drives

        /// <summary>
        /// Transmit buffers. Slots 0 to 5 are 8 bytes, the P command is 12 bytes with four speed
        /// bytes, and slot 7 is the 10-byte parameter request. Each buffer is laid out as delay
        /// code, two hex address characters, a command letter, any payload, two hex checksum
        /// characters and two trailing bytes.
        /// </summary>
        public byte[][] Commands = new byte[][] {new byte[8],new byte[8],new byte[8],new byte[8],new byte[8],new byte[8],
                                                    new byte[12],new byte[10]};
        /// <summary>
        /// Last accepted reply text per command slot; the array has one more entry than
        /// NUMBEROFCOMMANDS so slot 7 fits. Each slot starts as 30 '0' characters, and
        /// GetParameterValue resets the R and S slots to the same after parsing them.
        /// </summary>
        private string[] ReplyOfCommands = new string[NUMBEROFCOMMANDS + 1];
        /// <summary>
        /// Set from the error code of an R or S reply: true for code 7, false for any other error
        /// code.
        /// </summary>
        private bool[] DriveInTerminalMode = new bool[NUMBEROFDRIVESTOSUPPORT];

        /// <summary>
        /// Cleared for a drive when an R or S error reply carries code 6.
        /// </summary>
        public bool[] HardwareEnable = new bool[NUMBEROFDRIVESTOSUPPORT];
        public int[] ControlMode = new int[NUMBEROFDRIVESTOSUPPORT];

        /// <summary>
        /// Speed scale divisor per address: 60, 30 or 15 for scale codes 0, 1 and 2. For any other
        /// code, E2 keeps the previous divisor and Plus stores the raw code. Pfactor holds the
        /// drive's pole value, where 0 means speeds are shown in Hz and anything else means rpm.
        /// </summary>
        public int[] Sfactor = new int[NUMBEROFDRIVESTOSUPPORT];
        public int[] Pfactor = new int[NUMBEROFDRIVESTOSUPPORT];
        /// <summary>
        /// Maximum speed text per address, converted with the same divisor as the live speed.
        /// </summary>
        public string[] MaxSpeedValue = new string[NUMBEROFDRIVESTOSUPPORT];

        /// <summary>
        /// Four bytes per address, copied unchanged into bytes 4 to 7 of the P command; row 0 is
        /// used for the global address 71.
        /// </summary>
        public byte[,] SpeedToSet = new byte[NUMBEROFDRIVESTOSUPPORT, 4];     // Drive Speed
        /// <summary>
        /// Signed speed per address, passed to SendE2SpeedMessage when column 6 of CommandsChosen
        /// is set. Index 0 is sent to the E2 global address 71.
        /// </summary>
        public short[] E2SpeedToSet = new short[NUMBEROFDRIVESTOSUPPORT];		// Drive Speed is E2 format
        /// <summary>
        /// Has 65 entries because RescanNetwork marks addresses 1 to 64 inclusive. The polling loop
        /// visits indexes 0 to 63 and always processes 0.
        /// </summary>
        public bool[] DrivesPresent = new bool[NUMBEROFDRIVESTOSUPPORT + 1];
        /// <summary>
        /// Pending-command flags per address and command slot. They are set by the constructor and
        /// by StartDrive, StopDrive and ResetDrive, and consumed by ProcessDriveState. Row 0
        /// targets every drive.
        /// </summary>
        public bool[,] CommandsChosen = new bool[NUMBEROFDRIVESTOSUPPORT, NUMBEROFCOMMANDS];   // Command to Send bit

        /// <summary>
        /// Network family chosen by RescanNetwork. Type_E2 selects the E2 path in ProcessDriveState
        /// and any other value the Plus path. It also picks the column set in SetDisplayColumns.
        /// </summary>
        public Para_Drive.DriveCategory DriveType = Para_Drive.DriveCategory.Type_E2;

        // This is all the E2 Drive information
        private String[] ParaUnitE2 = new String[] { "Hz", "A", "kW", "°C", "", "", "%", "%", "Hz", "V DC", "V", "", "", "" };
        /// <summary>
        /// Units for the 13 slots on Plus drives. Both unit tables have 14 entries, one more than
        /// the slot count, so indexing by slot stays in range.
        /// </summary>
        private String[] ParaUnitODP = new String[] { "Hz", "A", "kW", "°C", "", "", "%", "%", "Hz", "%", "V DC", "Vrms", "Hz", "" };

        /// <summary>
        /// The new thread sets this as its first action, so Start returns only once the thread is
        /// running. A ManualResetEvent stays set, so later calls to Start do not wait.
        /// </summary>
        private ManualResetEvent threadStarted = new ManualResetEvent(false);

        /// <summary>
        /// Sets defaults for every address and the polling flags. The unit loop runs while
        /// DriveType still holds its initializer value Type_E2, so the E2 unit table is the one
        /// copied.
        /// </summary>
        public Monitor(SerialCommunication SerialComm, MainForm Gui)
        {
            MainGui = Gui;
            CommLost = true;                                            // Flag for Communication lost
            ReturnMainInterface = false;
            DigiIn1 = false; DigiIn2 = false; DigiIn3 = false; DigiIn4 = false;
            RelayOut = false;		// Digital Inputs and Relau Output Status
            CommThreadTerminate = false;						// Communication with Drive Thread
            Fresh1stColumn = true;							// flag for Displayed items comparason
            ReplyOfStartORStopCommand = false;

            DriveStatus = -1;										// status of Drive
            for (int i = 0; i < NUMBEROFPARATODISPLAY; i++)
            {
                ParametersMonitored[i].ParameterValue = "0";
                if (DriveType == Para_Drive.DriveCategory.Type_E2)
                {
                    ParametersMonitored[i].ParaUnit = ParaUnitE2[i];
                }
                else
                {
                    ParametersMonitored[i].ParaUnit = ParaUnitODP[i];
                }
            }

            // Initialize reply of commands
            for (int i = 0; i < ReplyOfCommands.Length; i++)
            {
                ReplyOfCommands[i] =
                    "000000000000000000000000000000";		// 30 bytes Information
            }

            DriveType = Para_Drive.DriveCategory.Type_E2;
            for (int i = 0; i < NUMBEROFDRIVESTOSUPPORT; i++)
            {
                // Both factors start at 1 so the divisions that use them have a nonzero divisor
                // before any reply has set them.
                Sfactor[i] = 1;
                Pfactor[i] = 1;
            }

            this.SerialComm = SerialComm;
            // Addresses 1 to 63 poll A, Q and T on each visit; columns 0 to 2 are written here
            // through the parameter constants. Address 0 polls nothing, since it stands for all
            // drives and has no row.
            for (int i = 0; i < NUMBEROFDRIVESTOSUPPORT; i++)
            {
                // Only Read Drive Output Speed, motor current and power
                // Speed is on but we need to ignore output for the ALL drives command (Drive #1)
                CommandsChosen[i, SPEEDINDEX] = ((i == 0) ? false : true);
                CommandsChosen[i, CURRENTINDEX] = ((i == 0) ? false : true);
                CommandsChosen[i, POWERINDEX] = ((i == 0) ? false : true);
                CommandsChosen[i, TEMPERATUREINDEX] = false;
                CommandsChosen[i, DIGIIOINDEX] = false;
                CommandsChosen[i, P12INDEX] = false;
                CommandsChosen[i, P00INDEX] = false;
            }
        }

        /// <summary>
        /// Swaps the serial link used by later calls without touching the running thread.
        /// </summary>
        public void SetSerialPort(SerialCommunication serial)
        {
            SerialComm = serial;
        }
        /// <summary>
        /// Clears the stop flags and launches a fresh monitor thread on the given port, then blocks
        /// until that thread signals threadStarted. Start does not stop an earlier thread; two
        /// running threads would share every field.
        /// </summary>
        public void Start(SerialCommunication serial)
        {
            SerialComm = serial;
            CommThreadTerminate = false;
            ReturnMainInterface = false;
            CommLost = true;
            CommThread = new Thread(new ThreadStart(CommWithDriveThread));
            CommThread.Priority = ThreadPriority.AboveNormal;

            // Create & start I/O threads
            CommThread.Start();
            // Wait on the thread to get started
            threadStarted.WaitOne();
        }

        private void MonitorLoad()
        {
        }

        // This is new function: combining monitor function from PDA
        private void CommWithDriveThread()
        {
            // Released first so Start can return while the loop below runs.
            threadStarted.Set();

			// Show "Scanning network" icon in the Information area
			MainGui.InvokeProgressBar(true,ProgressBarStyle.Marquee, 0, 0, 0);
			
			// Runs until ReturnMainInterface is set. Each pass rescans if requested, then visits
			// address 0 and every present address once.
			while(true)
			{
				if( ReturnMainInterface )
				{
					MainGui.InvokeProgressBar(false,ProgressBarStyle.Continuous, 0, 0, 0);
					break;
				}
				if( RescanForDrives )    // Need to rescan network for drives
				{
                    RescanNetwork();
				}

				// Communication with all drives in the network from address 0 to NUMBEROFDRIVESTOSUPPORT
				for( int i=0; i < NUMBEROFDRIVESTOSUPPORT; i++ )
				{
                    Application.DoEvents();
                    // A rescan or exit request ends this pass at once, and the outer loop then
                    // acts on it.
                    if (ReturnMainInterface || RescanForDrives)
						break;
                    
					//rescan can be initiated while all the drives are being scanned.
					if( (i != 0) && ( !DrivesPresent[i] ) ) // If no such drive in network, continue;
						continue;
					else
					{
						// Address 0 is always visited so pending global commands go out.
						// ProcessDriveState takes the address from CommAddress.
						CommAddress = i;
						ProcessDriveState(); // Communication with this drive
					}
				}
            }
            if (MainGui.Disposing == false)
            {
                MainGui.InvokeStatusBarUpdate("Monitor Mode closed");
            }

            // Raised only after the loop and the final status text.
            CommThreadTerminate = true;
        }

		// This is new function: combining PDAscan function from PDA
		public void RescanNetwork()
		{
            // Probes addresses 1 to 64, chooses the network family, then rebuilds the list rows
            // and columns. It runs on the monitor thread, and only abortRescan and
            // ReturnMainInterface interrupt it.
            String tmpMessage = "";
            byte[] OriginData = null;
            Boolean PlusDriveExists = false;
            Boolean E2DriveExists = false;

            int NumOfDrives = 0;

            abortRescan = false;
            // Unknown lets the loop below probe each address both ways until the first drive
            // answers; after that only that family is probed.
            DriveType = Para_Drive.DriveCategory.Unknown;
            MainGui.InvokeStatusBarUpdate("Scanning network. Network type not yet determined");
            MainGui.InvokeProgressBar(true, ProgressBarStyle.Continuous, 0, NUMBEROFDRIVESTOSUPPORT, 0);
			MainGui.InvokeEnabled(MainGui.toolStripButton_abortScan,true);
			MainGui.InvokeEnabled(MainGui.toolStripButton_Refresh,false);

			MainGui.InvokeEnabled(MainGui.checkBox_GlobalControl,false);

			// There is a feature defect: When some drive in the network is already in monitor mode while the other
			// drives are not, packet is never sent to E2 drives.

			SynmessExist = false;		// Synchro Message Exists?

            // Synchronzie //
            System.Threading.Thread.Sleep(500);
			// Address 1 is judged by listening. A Plus synchro message fixes the family as Plus;
			// failing that, an E2 synchro message fixes E2. With neither, address 1 is marked
			// absent and the family stays Unknown.
			if( SerialComm.SynMess_Listen() ) // Plus Drive in the network
			{
                DriveType = Para_Drive.DriveCategory.Type_3GV;		// Process for Plus Drive
                PlusDriveExists = true;
                SynmessExist = true;		// Synchro Message Exists
                DrivesPresent[1] = true;
                NumOfDrives++;
            }
            else if (SerialComm.SynMessE2_Listen())			// Process for E2 Drive
			{
                DriveType = Para_Drive.DriveCategory.Type_E2;
                E2DriveExists = true;
                SynmessExist = true;		// Synchro Message Exists
                DrivesPresent[1] = true;
                NumOfDrives++;
			}
            else
            {
                DrivesPresent[1] = false;
            }

            // Scan 64 Plus and E2 drives
            int drives;
            // Example: if address 1 was Plus, DriveType is Type_3GV and only the Plus probe runs.
            // With Unknown, address 2 gets a Plus probe and, if that fails, an E2 probe.
            for (drives = 2; drives <= NUMBEROFDRIVESTOSUPPORT; drives++)
            {
                Application.DoEvents();
                // An abort marks every remaining address absent, but still falls through to build
                // rows and columns for the drives already found and to clear RescanForDrives.
                if (abortRescan == true)
                {
                    int end;
                    for (end = drives; end <= NUMBEROFDRIVESTOSUPPORT; end++)
                    {
                        DrivesPresent[end] = false;
                    }
                    break;
                }
                // Quitting returns before rows are built, leaving RescanForDrives set and
                // ParameterItems as it was.
                if( ReturnMainInterface )               // Quit Monitor Mode
				{
					MainGui.InvokeProgressBar(false,ProgressBarStyle.Continuous, 0, NUMBEROFDRIVESTOSUPPORT, 0);
					MainGui.InvokeEnabled(MainGui.toolStripButton_abortScan,false);
					return;
				}

                // Cleared first so a drive that no longer answers drops out of this scan.
                DrivesPresent[drives] = false;
                if (DriveType != Para_Drive.DriveCategory.Type_E2)
                {
                    MainGui.InvokeStatusBarUpdate("Scanning network for Plus drive #" + drives);
                    // Status 0 or 3 counts as present. A Plus answer at any address fixes the
                    // family for the rest of the scan.
                    int Status = SerialComm.CommunicateWithDrive_OPBusPlus(drives, 3, "", ref tmpMessage, 1, PlusDriveExists);
                    if (Status == 0 || Status == 3)
                    {
                        DriveType = Para_Drive.DriveCategory.Type_3GV;
                        DrivesPresent[drives] = true;
                        NumOfDrives++;
                    }
                }

                if (DriveType != Para_Drive.DriveCategory.Type_3GV)
                {
                    MainGui.InvokeStatusBarUpdate("Scanning network for E2 drive #" + drives);
                    // The fourth argument tells the call whether the family is already known to be
                    // E2. Status 1 or -2 counts as present.
                    int Status = SerialComm.ReadE2DriveStatus(drives, ref OriginData, 1, DriveType == Para_Drive.DriveCategory.Type_E2, E2DriveExists);
                    if (Status == 1 || Status == -2)
                    {
                        DriveType = Para_Drive.DriveCategory.Type_E2;
                        DrivesPresent[drives] = true;
                        NumOfDrives++;
                    }
                }
                MainGui.InvokeProgressBar(true, ProgressBarStyle.Continuous, 0, NUMBEROFDRIVESTOSUPPORT, drives);
            } // END for()

            // Allocate Space for ParameterItems for each Parameter in each drives
            ParameterItems = new ListViewItem[NumOfDrives];

            // Rows are filled in ascending address order, one per true entry, and their number
            // matches NumOfDrives. Each row gets the address as Text, "Found" in sub-item 1 and
            // blanks in sub-items 2 to 13.
            int ind = 0;
            int DrivesIndex;
            for (DrivesIndex = 0; DrivesIndex <= DrivesPresent.GetUpperBound(0); DrivesIndex++)
            {
                if (DrivesPresent[DrivesIndex])
                {
                    ParameterItems[ind] = new ListViewItem(DrivesIndex.ToString());
                    ParameterItems[ind].SubItems.Add("Found");
                    for (int SubItemIndex = 1; SubItemIndex < NUM_COLS; SubItemIndex++)
                    {
                        ParameterItems[ind].SubItems.Add("");
                    }
                    ind++;
                }
            }

            // Example: a count of 1 gives "Found 1 drive", and 3 gives "Found 3 drives".
            MainGui.InvokeStatusBarUpdate("Found " + NumOfDrives + " drive" + ((1 == NumOfDrives) ? "" : "s") + " in the network");

            // Columns are added only when the scan is not being abandoned. SetDisplayColumns picks
            // them from DriveType, so this step must follow the probe loop.
            if (ReturnMainInterface == false && MainGui.Disposing == false)   // Quit Monitor mode?
            {
                // Scan completed
                RescanForDrives = false;
                SetDisplayColumns();
                // We just need to set the columns here
                MainGui.InvokeMonitorListUpdate(ParameterItems);
            }

            // Make Rescan button and Rescan menu item insensitive gui elements enabled
            MainGui.InvokeEnabled(MainGui.toolStripButton_abortScan,false);
            // The buttons come back, and the bar returns to the marquee style used while polling.
            MainGui.InvokeEnabled(MainGui.toolStripButton_Refresh,true);
            MainGui.InvokeEnabled(MainGui.checkBox_GlobalControl,true);
            MainGui.InvokeProgressBar(true,ProgressBarStyle.Marquee, 0, 0, 0);
        }
        /// <summary>
        /// Handles one visit to the drive at CommAddress. It sends pending commands, reads the
        /// drive's values into ParametersMonitored and DriveStatus, sets CommLost, then writes the
        /// values into that drive's list row. On both paths, address 0 returns before the row
        /// update, so the global address needs no row.
        /// </summary>
        private void ProcessDriveState()
        {
            int PlusFreq = 1;		// Plus Max Frequency 
            int rowToUpdate, columnIndex;

            string driveState = "Unknown";

            // For E2 drives
            if (DriveType == Para_Drive.DriveCategory.Type_E2)
            {
                // E2 path. Every visit first flushes pending commands for all 64 addresses, then
                // reads this drive's status, its live values, P-12 and its group 0 parameters.
                int ii, Status;
                byte[] ReplyData = null;

                // With address 0 the visit ends here. E2 global commands go out through address 71
                // in the loop below, during visits to real drives.
                if (CommAddress == 0)
                {
                    return;	// Should never get here!!!!
                }
                
				MainGui.InvokeStatusBarUpdate("Processing E2 drive #" + CommAddress);

                // Reset, start, stop and speed set in all drives in network
                // Scan all the drives
                for (ii = 0; ii < 64; ii++)
                {
                    // Index 0 maps to 71, so CommandsChosen row 0 reaches every E2 drive at once.
                    int TempAddress = ii;
                    // These are YD commands, reset start stop and speed
                    if (TempAddress == 0)		// Select all E2 Drives in the mulit-drop network
                        TempAddress = 71;

                    // Each send overwrites Status, so only the last command sent for an address is
                    // checked below; with nothing pending it stays 1 and nothing is reported. The
                    // order is reset, start, stop, speed, and each flag is cleared after one
                    // attempt whatever the result.
                    Status = 1;		// Status OK			
                    // Reset
                    if (true == CommandsChosen[ii, 5])
                    {
                        Status = SerialComm.SendE2ControlMessage(TempAddress, 3, ref ReplyData);
                        CommandsChosen[ii,5] = false;		// Reset the flag
                    }
                    // Start
                    if (true == CommandsChosen[ii, 3])
                    {
                        Status = SerialComm.SendE2ControlMessage(TempAddress, 1, ref ReplyData);
                        CommandsChosen[ii,3] = false;		// Reset the flag
                    }
                    // Stop
                    if (true == CommandsChosen[ii, 4])
                    {
                        Status = SerialComm.SendE2ControlMessage(TempAddress, 2, ref ReplyData);
                        CommandsChosen[ii,4] = false;		// Reset the flag
                    }
                    // Speed set
                    if (true == CommandsChosen[ii, 6])
                    {
                        Status = SerialComm.SendE2SpeedMessage(TempAddress, E2SpeedToSet[ii], ref ReplyData);
                        CommandsChosen[ii,6] = false;		// Reset the flag
                    }
                    // Failures are reported for individual drives only; results for the global
                    // address are not checked.
                    if (ii != 0 && Status != 1)
                    {
                        // -2 is an error reply, and its first two characters carry the error code
                        // checked below.
                        if (-2 == Status)
                        {
                            // Error Code 6 means that the drive is not in REM mode and terminal 2 control must be enabled
                            ASCIIEncoding tmpEncoding = new ASCIIEncoding();
                            // ReplyData holds the reply to the last command sent for this address.
                            String tmpString = tmpEncoding.GetString(ReplyData);

                            if ("06" == tmpString.Substring(0, 2))
                            {
                                MainGui.InvokeMessageBox("Missing drive hardware enable signal on terminal 2.");
                            }

                            // Error Code 7 means the drive is in Terminal Mode
                            if ("07" == tmpString.Substring(0,2))
                            {
                                MainGui.InvokeMessageBox("Drive in terminal control mode.\r\n\r\nSet P-12 = 1 or 2.");
                            }
                        }
                        else
                        {
                            MainGui.InvokeMessageBox("Command failed for drive " + TempAddress);
                        }
                    }
                }	// End of for(ii...

                // Monitor the drive
                byte[] OriginData = null;
                int Status1;
                // Status read. Its fields are pairs or quads of uppercase ASCII hex digits. Each
                // digit becomes a nibble by subtracting 55 from 'A' to 'F' or 48 from '0' to '9'.
                Status1 = SerialComm.ReadE2DriveStatus(CommAddress, ref OriginData);
                if (1 == Status1)
                {
                    // Needs at least 30 characters. Characters 0-1 give DriveStatus, 14-17 the
                    // 16-bit maximum used for MaxSpeedValue below, and 8-9 the control mode.
                    // Example: "09" gives 0 * 16 + 9 = 9, shown as Tripped; "0BB8" gives 3000.
                    if (OriginData.GetUpperBound(0) >= 29)
                    {
                        // Drive Status

                        DriveStatus =
                            ((OriginData[0] >= 65 ? OriginData[0] - 65 + 10 : OriginData[0] - 48) << 4) +
                            ((OriginData[1] >= 65 ? OriginData[1] - 65 + 10 : OriginData[1] - 48));

                        // Max Frequency/RPM in HP
                        PlusFreq = ((
                            (((int)(OriginData[14] >= 65 ? OriginData[14] - 65 + 10 : OriginData[14] - 48)) << 12) +
                            (((int)(OriginData[15] >= 65 ? OriginData[15] - 65 + 10 : OriginData[15] - 48)) << 8) +
                            (((int)(OriginData[16] >= 65 ? OriginData[16] - 65 + 10 : OriginData[16] - 48)) << 4) +
                            ((short)(OriginData[17] >= 65 ? OriginData[17] - 65 + 10 : OriginData[17] - 48))));

                        // Control Mode
                        ControlMode[CommAddress] =
                            ((OriginData[8] >= 65 ? (OriginData[8] - 65 + 10) << 4 : (OriginData[8] - 48) << 4) +
                            (OriginData[9] >= 65 ? OriginData[9] - 65 + 10 : OriginData[9] - 48));
                    }
                }
                else
                {
                    // Only a failed read resets DriveStatus; a successful but short reply leaves
                    // the previous value.
                    DriveStatus = -1;
                }

                // Scale factor for speed
                int ii2;
                byte[] OriginData1 = null;
                // Live values come from this second read. Its status alone decides CommLost here
                // and gates the P-12 and group 0 reads below, so a failed status read above does
                // not stop them.
                ii2 = SerialComm.ReadE2DriveInformation(CommAddress, ref OriginData1);
                Status1 = ii2;
                if (1 == ii2)
                {
                    // Needs at least 22 characters, for fields 0 to 21.
                    if (OriginData1.GetUpperBound(0) >= 21)
                    {
                        // Communication counts as restored here; any later failed read on this
                        // visit sets CommLost again.
                        CommLost = false;
                        int tempIntData = // 16-bit data
                                ((OriginData1[0] >= 65 ? (OriginData1[0] - 65 + 10) << 12 : (OriginData1[0] - 48) << 12) +
                                (OriginData1[1] >= 65 ? (OriginData1[1] - 65 + 10) << 8 : (OriginData1[1] - 48) << 8) +
                                (OriginData1[2] >= 65 ? (OriginData1[2] - 65 + 10) << 4 : (OriginData1[2] - 48) << 4) +
                                (OriginData1[3] >= 65 ? OriginData1[3] - 65 + 10 : OriginData1[3] - 48));
                        // Cast to short so values from 0x8000 up read as negative. Example: "FFF6"
                        // is 65526, which becomes -10.
                        short Speed = (short)tempIntData;
                        // Scale factor for speed
                        int ScaleFactor = // 8-bit data
                                ((OriginData1[4] >= 65 ? (OriginData1[4] - 65 + 10) << 4 : (OriginData1[4] - 48) << 4) +
                                (OriginData1[5] >= 65 ? OriginData1[5] - 65 + 10 : OriginData1[5] - 48));

                        // Pole number
                        int PoleNumber =  // 8-bit data
                                ((OriginData1[6] >= 65 ? (OriginData1[6] - 65 + 10) << 4 : (OriginData1[6] - 48) << 4) +
                                (OriginData1[7] >= 65 ? OriginData1[7] - 65 + 10 : OriginData1[7] - 48));

                        // A pole value of 0 means the speed is shown in Hz; otherwise the speed is
                        // divided by the pole value and shown in rpm.
                        if (PoleNumber == 0)  // F H z
                        {
                            // Example: Speed 3000 gives 3000 * 10 / 60 = 500, formatted with one
                            // decimal as "50.0".
                            Speed = (short)(Speed * 10 / 60);		// One decimal fraction
                            ParametersMonitored[SPEEDINDEX].ParaUnit = "Hz";
                            ParametersMonitored[SPEEDINDEX].ParameterValue = GetPDACorrectValueFormat(Speed, 1, 0);

                            // Pfactor 0 tells the P-00-03 conversion below to show Hz.
                            // MaxSpeedValue uses whole-number division, so 3000 gives "50".
                            Pfactor[CommAddress] = 0;
                            MaxSpeedValue[CommAddress] = "" + (int)(PlusFreq / 60);
                        }
                        else
                        {
                            ParametersMonitored[SPEEDINDEX].ParaUnit = "rpm";
                            // Example: Speed 3000 with pole value 2 gives 1500 rpm, using
                            // whole-number division.
                            ParametersMonitored[SPEEDINDEX].ParameterValue = GetPDACorrectValueFormat((Speed / PoleNumber), 0, 0);

                            Pfactor[CommAddress] = PoleNumber;
                            MaxSpeedValue[CommAddress] = "" + (int)(PlusFreq / PoleNumber);
                        }

                        // Set Sfactor
                        int tempSfactor;
                        // Scale codes 0, 1 and 2 map to divisors 60, 30 and 15; any other code
                        // keeps the divisor already stored for this address.
                        switch (ScaleFactor)
                        {
                            case 0:
                                tempSfactor = 60;
                                break;
                            case 1:
                                tempSfactor = 30;
                                break;
                            case 2:
                                tempSfactor = 15;
                                break;
                            default:
                                tempSfactor = Sfactor[CommAddress];
                                break;
                        }
                        Sfactor[CommAddress] = tempSfactor;

                        //                    Float OutputCurrent
                        int tempOutputCurrent =  // 16-bit data
                                ((OriginData1[8] >= 65 ? (OriginData1[8] - 65 + 10) << 4 : (OriginData1[8] - 48) << 4) +
                                (OriginData1[9] >= 65 ? OriginData1[9] - 65 + 10 : OriginData1[9] - 48));
                        // Characters 8-9 form the high byte and 10-11 the low byte. Example:
                        // "0045" gives 69, shown as "6.9".
                        tempOutputCurrent <<= 8;
                        tempOutputCurrent +=// 16-bit data
                                ((OriginData1[10] >= 65 ? (OriginData1[10] - 65 + 10) << 4 : (OriginData1[10] - 48) << 4) +
                                (OriginData1[11] >= 65 ? OriginData1[11] - 65 + 10 : OriginData1[11] - 48));
                        ParametersMonitored[CURRENTINDEX].ParameterValue = GetPDACorrectValueFormat(tempOutputCurrent, 1, 0);

                        // Characters 18-19 give the temperature as a whole number.
                        int DriveTempStatus =      // 8-bit data
                                ((OriginData1[18] >= 65 ? (OriginData1[18] - 65 + 10) << 4 : (OriginData1[18] - 48) << 4) +
                                (OriginData1[19] >= 65 ? OriginData1[19] - 65 + 10 : OriginData1[19] - 48));

                        // Fixed point 0 decimal and no unit
                        ParametersMonitored[TEMPERATUREINDEX].ParameterValue = GetPDACorrectValueFormat(DriveTempStatus, 0, 0);

                        // Digital Inputs and Relay Output On/Off Status
                        int TempStatus1 =
                                ((OriginData1[20] >= 65 ? (OriginData1[20] - 65 + 10) << 4 : (OriginData1[20] - 48) << 4) +
                                (OriginData1[21] >= 65 ? OriginData1[21] - 65 + 10 : OriginData1[21] - 48));

                        // Bit 7 is the relay output, and bits 0 to 3 are digital inputs 1 to 4;
                        // bits 4 to 6 are ignored. Example: 0x85 sets the relay and gives "1 0 1
                        // 0".
                        byte TempStatus = (byte)TempStatus1;

                        // Mask out Digital Inputs
                        if ((TempStatus & 0x80) == 0)
                            RelayOut = false;
                        else
                            RelayOut = true;

                        if ((TempStatus & 0x08) == 0)
                            DigiIn4 = false;
                        else
                            DigiIn4 = true;

                        if ((TempStatus & 0x04) == 0)
                            DigiIn3 = false;
                        else
                            DigiIn3 = true;

                        if ((TempStatus & 0x02) == 0)
                            DigiIn2 = false;
                        else
                            DigiIn2 = true;

                        if ((TempStatus & 0x01) == 0)
                            DigiIn1 = false;
                        else
                            DigiIn1 = true;

                        ParametersMonitored[DIGIIOINDEX].ParameterValue =
                            (DigiIn1 ? "1 " : "0 ") +
                            (DigiIn2 ? "1 " : "0 ") +
                            (DigiIn3 ? "1 " : "0 ") +
                            (DigiIn4 ? "1" : "0");
                    }
                    else
                    {											// Comm Lost
                        // A successful but short reply is treated the same as a failed read.
                        CommLost = true;
                    }
                }
                else
                {												// Comm Lost
                    CommLost = true;
                }

                // P-12 Control Mode
                if (1 == Status1)
                {
                    // Reached only when the information read succeeded. A failure here also skips
                    // the group 0 reads, since Status1 is reused as their gate.
                    Status1 = SerialComm.ReadE2Parameter(CommAddress, 12, 0, 0, ref ReplyData);
                    if (1 == Status1)
                    {
                        // Replies of 10 characters or fewer leave the P-12 slot unchanged.
                        if (ReplyData.Length > 10)
                        {
                            // Characters 6-7 are the high byte and 8-9 the low byte of the 16-bit
                            // value. Example: "000C" gives 12.
                            ushort TempStatus = (ushort)((((ReplyData[6] >= 65 ? (ReplyData[6] - 65 + 10) << 4 : (ReplyData[6] - 48) << 4) +
                                                (ReplyData[7] >= 65 ? ReplyData[7] - 65 + 10 : ReplyData[7] - 48)) << 8) +
                                               ((ReplyData[8] >= 65 ? (ReplyData[8] - 65 + 10) << 4 : (ReplyData[8] - 48) << 4) +
                                                (ReplyData[9] >= 65 ? ReplyData[9] - 65 + 10 : ReplyData[9] - 48)));
                            ParametersMonitored[P12INDEX].ParameterValue = string.Format("{0}", TempStatus);
                            ParametersMonitored[P12INDEX].ParaUnit = "";
                        }

                    }
                    else
                    {												// Comm Lost
                        CommLost = true;
                    }
                }

                // P-00 Status
                if (1 == Status1)
                {
                    // Each listed number is read in turn into slots 6 to 9. The first failed read
                    // marks communication lost and stops the loop, leaving the later slots
                    // unchanged.
                    for (int Ind = 0; Ind <= P00E2DisplayNums.GetUpperBound(0); Ind++)
                    {
                        Status1 = SerialComm.ReadE2Parameter(CommAddress, 0, P00E2DisplayNums[Ind], 0, ref ReplyData);
                        if (1 == Status1)
                        {
                            if (ReplyData.Length > 10)
                            {
                                int tmp =
                                    ((ReplyData[6] >= 65 ? (ReplyData[6] - 65 + 10) << 12 : (ReplyData[6] - 48) << 12) +
                                    (ReplyData[7] >= 65 ? (ReplyData[7] - 65 + 10) << 8 : (ReplyData[7] - 48) << 8) +
                                    (ReplyData[8] >= 65 ? (ReplyData[8] - 65 + 10) << 4 : (ReplyData[8] - 48) << 4) +
                                    (ReplyData[9] >= 65 ? ReplyData[9] - 65 + 10 : ReplyData[9] - 48));

                                ushort TempStatus16 = (ushort)tmp;

                                // The unit comes from the E2 table by slot; the P-00-03 case
                                // replaces it below with Hz or rpm.
                                ParametersMonitored[P00INDEX + Ind].ParaUnit = ParaUnitE2[P00INDEX + Ind];

                                switch (P00E2DisplayNums[Ind])
                                {
                                    // Example: 4096 / 40.96 gives "100.0".
                                    case 1: // P-00-01
                                    case 2: // P-00-02
                                        // One decimal fract
                                        ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", ((double)tmp) / 40.96);
                                        break;
                                    case 3: // P-00-03
                                        // Follows the unit chosen for the live speed on this
                                        // visit. Hz example: 3000 gives 10 * 3000 / 60 = 500,
                                        // truncated toward zero to 500, then divided by 10 as
                                        // "50.0". -3001 gives -500.16, truncated to -500, then
                                        // "-50.0".
                                        if (ParametersMonitored[SPEEDINDEX].ParaUnit == "Hz")
                                        {
                                            double tempSpeed = 10 * (short)TempStatus16 / 60f;

                                            double tempFloor = Math.Floor(Math.Abs(tempSpeed));
                                            if (tempSpeed > 0)
                                            {
                                                tempSpeed = tempFloor;
                                            }
                                            else
                                            {
                                                tempSpeed = -tempFloor;
                                            }

                                            ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", (tempSpeed / 10));
                                            ParametersMonitored[P00INDEX + Ind].ParaUnit = "Hz";
                                        }
                                        else
                                        {
                                            // Rpm example: 3000 with Pfactor 2 gives 1500. The
                                            // value is made signed before dividing.
                                            ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format(MainForm.us.NumberFormat, "{0}", ((short)TempStatus16) / Pfactor[CommAddress]);
                                            ParametersMonitored[P00INDEX + Ind].ParaUnit = "rpm";
                                        }
                                        break;
                                    default:
                                        // The only other listed number, 8, is shown as the
                                        // unsigned raw integer.
                                        ParametersMonitored[P00INDEX + Ind].ParameterValue = tmp.ToString();
                                        break;
                                }
                            }
                        }
                        else
                        {
                            CommLost = true;
                            break;
                        }
                    }
                }
            } // End of E2 Process
            else	// OPTIDRIVE PLUS PROCESS
            {
                // Plus path. It builds every command for this address, gets a turn on the bus
                // through the synchro message and sends each flagged command. For real drives it
                // then reads P1-12, the operating mode and the group 0 list.
                if (CommAddress == 0)
                {
                    // Global command 
                    MainGui.InvokeStatusBarUpdate("Processing Plus global commands");
                }
                else
                {
                    MainGui.InvokeStatusBarUpdate("Processing Plus drive #" + CommAddress);
                }

                bool Delay = true;
                // For the global row, commands are built with address 71, but CommAddress is
                // restored at once, so the flags, SendCommand and the returns below still see
                // address 0.
                if (CommAddress == 0)
                {
                    int tempCommAddress = CommAddress;
                    // For Plus, global command address is drive address 71.
                    CommAddress = 71;
                    GenerateCommand();
                    CommAddress = tempCommAddress;
                }
                else
                {
                    GenerateCommand();
                }

                // False when a synchro message was expected but not heard. A real drive is then
                // marked lost, while the global row just returns.
                if (BuiltCommViaSynchroMess(true, Delay))
                {
                    bool CommandFailed = false;
                    // Slots go out in ascending order, so an A reply updates Sfactor and Pfactor
                    // before the Q reply in the same pass is scaled with them.
                    for (int CmdIndex = 0; CmdIndex < 7; CmdIndex++)// Command Index
                    {
                        if (CommandsChosen[CommAddress, CmdIndex])
                        {
                            int Status = SendCommand(CmdIndex, CmdIndex);
                            // Status 0 is success and 3 is an error reply. Anything else stops the
                            // loop for a real drive before its flag is cleared, so a one-shot
                            // command stays pending for the next visit. Global failures are
                            // ignored and the loop goes on.
                            if (Status != 0 && Status != 3)
                            {
                                if (CommAddress != 0)
                                {
                                    CommandFailed = true;
                                    break;
                                }
                            }
                            if (Status == 3)
                            {
                                // SendCommand also stores status-3 replies, so the slot holds this
                                // error reply, with its code at characters 4-5.
                                string tmpString = ReplyOfCommands[CmdIndex];
                                if ("06" == tmpString.Substring(4, 2))
                                {
                                    MainGui.InvokeMessageBox("Missing drive hardware enable signal on terminal 2.");
                                }

                                if ("07" == tmpString.Substring(4, 2))
                                {
                                    MainGui.InvokeMessageBox("Drive in terminal control mode.\r\n\r\nSet P1-12 = 1 or 2.");
                                }
                            }
                            // A, Q and T stay selected so they are polled again on the next visit;
                            // the one-shot R, S, X and P flags are cleared here.
                            switch (CmdIndex)
                            {
                                case 0:
                                case 1:
                                case 2:
                                    break;
                                default:
                                    CommandsChosen[CommAddress, CmdIndex] = false;
                                    break;
                            }

                            // Only real drives have their replies parsed; global replies are not
                            // read back.
                            if (CommAddress != 0)
                            {
                                GetParameterValue(CommAddress, CmdIndex);
                            }
                        }
                    }

                    // The global address ends here, before the P1-12 reads and the row update.
                    if (CommAddress == 0)
                    {
                        return;
                    }

                    if (CommandFailed)
                    {
                        CommLost = true;
                    }
                    else
                    {
                        // Process P1-12
                        GenerateODPParamRequest(1, 12);
                        // Slot 7 is rebuilt for group 1, parameter 12 and sent. Only status 0
                        // counts as success for these reads.
                        if (SendCommand(PCMDINDEX + 1, 6) == 0)
                        {
                            string tmpString = ReplyOfCommands[PCMDINDEX + 1];
                            // The same four hex characters at 6-9 are decoded twice, unsigned into
                            // TempStatus32 and signed into TempStatus3232. Example: "FFFF" gives
                            // 65535 and -1; "000C" gives 12 for both.
                            ushort TempStatus32 = (ushort)(
                                                ((tmpString[6] >= 65 ? tmpString[6] - 65 + 10 : tmpString[6] - 48) << 12) +
                                                ((tmpString[7] >= 65 ? tmpString[7] - 65 + 10 : tmpString[7] - 48) << 8) +
                                                ((tmpString[8] >= 65 ? tmpString[8] - 65 + 10 : tmpString[8] - 48) << 4) +
                                                (tmpString[9] >= 65 ? tmpString[9] - 65 + 10 : tmpString[9] - 48)
                                                );

                            short TempStatus3232 = (short)(
                                                    ((tmpString[6] >= 65 ? tmpString[6] - 65 + 10 : tmpString[6] - 48) << 12) +
                                                    ((tmpString[7] >= 65 ? tmpString[7] - 65 + 10 : tmpString[7] - 48) << 8) +
                                                    ((tmpString[8] >= 65 ? tmpString[8] - 65 + 10 : tmpString[8] - 48) << 4) +
                                                    (tmpString[9] >= 65 ? tmpString[9] - 65 + 10 : tmpString[9] - 48)
                                                    );
                            ParametersMonitored[P12INDEX].ParameterValue = string.Format("{0}", TempStatus32);
                            ParametersMonitored[P12INDEX].ParaUnit = "";

                            // Process operating mode
                            int tempOpMode = 0;
                            // Group 4, parameter 1 gives the operating mode. Values below 2 allow
                            // P0-05 and P0-25 to be shown; otherwise those cells show "--".
                            GenerateODPParamRequest(4, 1);
                            if (SendCommand(PCMDINDEX + 1, 6) == 0)
                            {
                                tmpString = ReplyOfCommands[PCMDINDEX + 1];
                                tempOpMode = ((tmpString[6] >= 65 ? tmpString[6] - 65 + 10 : tmpString[6] - 48) << 12) +
                                             ((tmpString[7] >= 65 ? tmpString[7] - 65 + 10 : tmpString[7] - 48) << 8) +
                                             ((tmpString[8] >= 65 ? tmpString[8] - 65 + 10 : tmpString[8] - 48) << 4) +
                                             (tmpString[9] >= 65 ? tmpString[9] - 65 + 10 : tmpString[9] - 48);

                                // Communication counts as restored only after P1-12 and the
                                // operating mode have both answered.
                                CommLost = false;

                                // Process P0 parameters
                                for (int Ind = 0; Ind <= P0ODPDisplayNums.GetUpperBound(0); Ind++)
                                {
                                    // Each listed number is requested in turn into slots 6 to 12.
                                    // The first failed request marks communication lost and stops
                                    // the loop.
                                    GenerateODPParamRequest(0, P0ODPDisplayNums[Ind]);
                                    if (SendCommand(PCMDINDEX + 1, 6) != 0)
                                    {
                                        CommLost = true;
                                        break;
                                    }

                                    tmpString = ReplyOfCommands[PCMDINDEX + 1];
                                    TempStatus32 = (ushort)(
                                        ((tmpString[6] >= 65 ? tmpString[6] - 65 + 10 : tmpString[6] - 48) << 12) +
                                        ((tmpString[7] >= 65 ? tmpString[7] - 65 + 10 : tmpString[7] - 48) << 8) +
                                        ((tmpString[8] >= 65 ? tmpString[8] - 65 + 10 : tmpString[8] - 48) << 4) +
                                        (tmpString[9] >= 65 ? tmpString[9] - 65 + 10 : tmpString[9] - 48)
                                        );

                                    TempStatus3232 = (short)(
                                        ((tmpString[6] >= 65 ? tmpString[6] - 65 + 10 : tmpString[6] - 48) << 12) +
                                        ((tmpString[7] >= 65 ? tmpString[7] - 65 + 10 : tmpString[7] - 48) << 8) +
                                        ((tmpString[8] >= 65 ? tmpString[8] - 65 + 10 : tmpString[8] - 48) << 4) +
                                        (tmpString[9] >= 65 ? tmpString[9] - 65 + 10 : tmpString[9] - 48)
                                        );

                                    switch (P0ODPDisplayNums[Ind])
                                    {
                                        case 1: // P0-01
                                        case 2: // P0-02
                                            // One decimal fract
                                            ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", ((double)TempStatus32) / 10);
                                            ParametersMonitored[P00INDEX + Ind].ParaUnit = ParaUnitODP[P00INDEX + Ind];
                                            break;
                                        case 3:
                                        case 4:

                                            // Speed-type values use the factors from this drive's
                                            // last A reply. Hz example: 3000 with Sfactor 60 gives
                                            // 10 * 3000 / 60 = 500, shown as "50.0"; from 10000
                                            // up, the decimal is dropped.
                                            if (Pfactor[CommAddress] == 0)
                                            {
                                                ParametersMonitored[P00INDEX + Ind].ParameterValue = GetPDACorrectValueFormat((10 * TempStatus3232) / Sfactor[CommAddress], 1, 4);
                                                ParametersMonitored[P00INDEX + Ind].ParaUnit = "Hz";
                                            }
                                            else
                                            {
                                                // Rpm example: 3000 / 2 * (60 / 60) = 1500. 60 /
                                                // Sfactor is integer division, so the divisors 60,
                                                // 30 and 15 multiply by 1, 2 and 4.
                                                ParametersMonitored[P00INDEX + Ind].ParameterValue = Convert.ToString(TempStatus3232 / Pfactor[CommAddress] * (60 / Sfactor[CommAddress]));
                                                ParametersMonitored[P00INDEX + Ind].ParaUnit = "rpm";
                                            }
                                            break;
                                        case 5:
                                            // in operating mode 0 or 1 only, otherwise show "--"
                                            if (tempOpMode < 2)
                                            {
                                                ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", ((double)TempStatus32) / 10);
                                                ParametersMonitored[P00INDEX + Ind].ParaUnit = ParaUnitODP[P00INDEX + Ind];
                                            }
                                            else
                                            {
                                                ParametersMonitored[P00INDEX + Ind].ParameterValue = "--";
                                                ParametersMonitored[P00INDEX + Ind].ParaUnit = "";
                                            }
                                            break;
                                        // Shown as unsigned integers with the Plus unit for the
                                        // slot.
                                        case 20:
                                        case 22:
                                            ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format("{0}", TempStatus32);
                                            ParametersMonitored[P00INDEX + Ind].ParaUnit = ParaUnitODP[P00INDEX + Ind];
                                            break;
                                        case 21:
                                            ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format("{0}", TempStatus3232);
                                            ParametersMonitored[P00INDEX + Ind].ParaUnit = ParaUnitODP[P00INDEX + Ind];
                                            break;
                                        // Same conversion as P0-04, but only in operating modes 0
                                        // and 1.
                                        case 25:
                                            if (tempOpMode < 2)
                                            {
                                                if (Pfactor[CommAddress] == 0)
                                                {
                                                    ParametersMonitored[P00INDEX + Ind].ParameterValue = GetPDACorrectValueFormat((10 * TempStatus3232) / Sfactor[CommAddress], 1, 4);
                                                    ParametersMonitored[P00INDEX + Ind].ParaUnit = "Hz";
                                                }
                                                else
                                                {
                                                    ParametersMonitored[P00INDEX + Ind].ParameterValue = Convert.ToString(TempStatus3232 / Pfactor[CommAddress] * (60 / Sfactor[CommAddress]));
                                                    ParametersMonitored[P00INDEX + Ind].ParaUnit = "rpm";
                                                }
                                            }
                                            else
                                            {
                                                ParametersMonitored[P00INDEX + Ind].ParameterValue = "--";
                                                ParametersMonitored[P00INDEX + Ind].ParaUnit = "";
                                            }
                                            break;
                                        default:
                                            ParametersMonitored[P00INDEX + Ind].ParameterValue = string.Format("FIXME {0:F1}", TempStatus32);
                                            break;
                                    }
                                    if (2 == Ind)
                                    {
                                        Thread.Sleep(10);
                                    }
                                }
                            }
                            else
                            {										// Comm Lost
                                CommLost = true;
                            }
                        }
                        else
                        {											// Comm Lost
                            CommLost = true;
                        }
                    }
                }
                else
                {
                    // The global address has no list row to mark.
                    if (CommAddress == 0)
                    {
                        return;
                    }
                    CommLost = true;
                }
            }	// End of Process for Plus
            // Finds the row whose Text equals the address by linear search. If none matches, the
            // search stops at row 0, which is then overwritten and relabelled with this address.
            rowToUpdate = 0;
            while (CommAddress.ToString() != ParameterItems[rowToUpdate].Text)
            {
                rowToUpdate++;
                if (rowToUpdate > ParameterItems.GetUpperBound(0))
                {
                    rowToUpdate = 0;
                    break;
                }
            }
            ParameterItems[rowToUpdate].Text = CommAddress.ToString();
            driveState = "Unknown";
            // Lost communication blanks every value cell from sub-item 2 on; sub-item 1 gets the
            // state text below.
            if (CommLost)  // Communication with drive lost
            {
                driveState = DRIVE_COMM_LOSS;
                // Clear the status subitems
                for (int itemIndex = 2; itemIndex < ParameterItems[rowToUpdate].SubItems.Count; itemIndex++)
                {
                    ParameterItems[rowToUpdate].SubItems[itemIndex].Text = "";
                }
            }
            else
            {				// Communication Oeration
                // Load Parameter Values
                for (columnIndex = 0; columnIndex < ParametersMonitored.GetLength(0); columnIndex++)
                {
                    // Values go into sub-items 1 to 13 with their units appended. An empty value,
                    // such as the "" that GetCorrectDecimalStringFormat returns for an unsupported
                    // decimal count, leaves the cell's previous text.
                    if (ParametersMonitored[columnIndex].ParameterValue != "")
                    {
                        ParameterItems[rowToUpdate].SubItems[columnIndex + 1].Text = ParametersMonitored[columnIndex].ParameterValue + ParametersMonitored[columnIndex].ParaUnit;
                    }
                }
                // DriveStatus -1 leaves the state as "Unknown". Example: status 2 shows Tripped on
                // E2 but Standby on Plus; 17 shows Standby on E2 and "Unknown" on Plus; any
                // unlisted value shows "Unknown".
                if (DriveStatus != -1)
                {
                    switch (DriveStatus)
                    {
                        case 1:
                            break;
                        case 0:
                            driveState = DRIVE_STOPPED;
                            break;
                        case 2:		// STANDBY
                            // DriveStatus 2 is tripped in E2
                            if (DriveType == Para_Drive.DriveCategory.Type_E2)
                            {
                                driveState = DRIVE_TRIPPED;
                            }
                            else
                            {
                                driveState = DRIVE_STANDBY;
                            }
                            break;
                        case 3:		// Auto-tune
                            driveState = "Drive in Auto-tune";
                            break;
                        case 9:		// Tripped
                            driveState = DRIVE_TRIPPED;
                            break;
                        case 17:	// Sleep Mode
                            if (DriveType == Para_Drive.DriveCategory.Type_E2)
                            {
                                driveState = DRIVE_STANDBY;
                            }
                            break;
                    }
                }
            }
            // Status 1 leaves the state cell as it was, unless communication was lost.
            if (CommLost || 1 != DriveStatus)
            {
                // Sub-item 1 is shared: the loop above puts the speed there, and lost
                // communication or any state other than 1 replaces it with the state text.
                ParameterItems[rowToUpdate].SubItems[1].Text = driveState;
            }
            // The whole row array is handed to the form after each visit.
            if (MainGui.Disposing == false)
            {
                MainGui.InvokeMonitorListUpdate(ParameterItems);
            }
            if (DriveType == Para_Drive.DriveCategory.Type_E2)
            {
                Thread.Sleep(20);		// Delay some time for E2 program to analyse ReplyData
            }
            else
            {
                Thread.Sleep(10);		// Delay some time only for communication
            }
        }

        /// <summary>
        /// Builds all eight transmit buffers for CommAddress. Slots 0 to 6 get their command
        /// letters here. Slot 7 has no case and is rebuilt in full by GenerateODPParamRequest
        /// before each parameter request.
        /// </summary>
        private void GenerateCommand()
        {
            int CmdIndex, TmpInd;
            byte CheckSum;
            byte j;
            int Length;
            byte[] Address = new byte[2];

            for (CmdIndex = 0; CmdIndex < Commands.Length; CmdIndex++)
            {
                Length = Commands[CmdIndex].Length;
                CheckSum = 0x00;
                // The address becomes two uppercase hex digits. Example: 71 gives 71 / 16 = 4 and
                // 71 % 16 = 7, so "47"; 10 gives "0A".
                Address[0] = (byte)((CommAddress / 16) < 10 ? 48 + (CommAddress / 16) : 65 + (CommAddress / 16) - 10);
                Address[1] = (byte)((CommAddress % 16) < 10 ? 48 + (CommAddress % 16) : 65 + (CommAddress % 16) - 10);
                Commands[CmdIndex][0] = 0x7D;			// Delay Code
                // Address of drive
                Commands[CmdIndex][1] = Address[0];
                Commands[CmdIndex][2] = Address[1];

                // The values are the ASCII codes of the letters A, Q, T, R, S, X and P.
                switch (CmdIndex)		// Check command
                {
                    case ACMDINDEX:	// A command
                        Commands[CmdIndex][3] = 65;
                        break;

                    case QCMDINDEX:
                        Commands[CmdIndex][3] = 81;
                        break;

                    case TCMDINDEX:
                        Commands[CmdIndex][3] = 84;
                        break;

                    case RCMDINDEX:
                        Commands[CmdIndex][3] = 82;
                        break;

                    case SCMDINDEX:
                        Commands[CmdIndex][3] = 83;
                        break;

                    case XCMDINDEX:
                        Commands[CmdIndex][3] = 88;
                        break;

                    case PCMDINDEX:	// Speed Set P command
                        Commands[CmdIndex][3] = 80;
                        // Global Command address
                        TmpInd = CommAddress;
                        // The global address 71 reads its speed from row 0.
                        if (TmpInd == 71)
                            TmpInd = 0;
                        Commands[CmdIndex][4] = SpeedToSet[TmpInd, 0];
                        Commands[CmdIndex][5] = SpeedToSet[TmpInd, 1];
                        Commands[CmdIndex][6] = SpeedToSet[TmpInd, 2];
                        Commands[CmdIndex][7] = SpeedToSet[TmpInd, 3];
                        break;
                }
                // The checksum adds bytes 1 to Length - 5 (address, letter and payload) with byte
                // wrap-around, then inverts the sum. Example for A to address 1: '0' + '1' + 'A' =
                // 48 + 49 + 65 = 162 = 0xA2, inverted to 0x5D and written as "5D".
                for (j = 1; j < Length - 4; j++)	// Checksum
                {
                    CheckSum += Commands[CmdIndex][j];
                }
                CheckSum = (byte)~CheckSum;
                Commands[CmdIndex][Length - 4] = (byte)(((CheckSum / 16) > 9) ? 65 + (CheckSum / 16) - 10 : 48 + (CheckSum / 16));
                Commands[CmdIndex][Length - 3] = (byte)(((CheckSum % 16) > 9) ? 65 + (CheckSum % 16) - 10 : 48 + (CheckSum % 16));
                // Both trailing bytes take the value 13 from NUMBEROFPARATODISPLAY, so changing
                // that constant changes every frame sent.
                Commands[CmdIndex][Length - 2] = (byte)NUMBEROFPARATODISPLAY;
                Commands[CmdIndex][Length - 1] = (byte)NUMBEROFPARATODISPLAY;
            }
        } // END GenerateCommand

        /// <summary>
        /// Formats a fixed-point integer. It divides by 10^Decimal and shows Decimal places, or one
        /// place fewer when Boundary is nonzero and the magnitude reaches 10^Boundary. Example:
        /// 1234 with 2 and 3 gives 12.34, and since 1234 ≥ 1000 the result is "12.3"; 567 gives
        /// "5.67".
        /// </summary>
        internal static string GetPDACorrectValueFormat(int CurrentValue, int Decimal, int Boundary)
        {
            float tmp = (float)CurrentValue / (float)Math.Pow(10, Decimal);
            if (Boundary != 0)
            {
                if (CurrentValue >= Math.Pow((double)10, Boundary) || CurrentValue <= -1 * Math.Pow((double)10, Boundary))
                {
                    // change format back
                    return GetCorrectDecimalStringFormat(tmp, Decimal, true);
                }
                else
                {
                    return GetCorrectDecimalStringFormat(tmp, Decimal, false);
                }
            }
            else
            {

                return GetCorrectDecimalStringFormat(tmp, Decimal, false);
            }
        } // END GetPDACorrectValueFormat

        // RemoveOneDecimal drops one decimal place from the format
        private static string GetCorrectDecimalStringFormat(float Value, int Decimal, bool RemoveOneDecimal)
        {
            string tmp = "";
            int val;
            if (RemoveOneDecimal)
            { val = Decimal - 1; }
            else
            { val = Decimal; }
	
            // Supports 0 to 3 places. Any other count, including -1 from Decimal 0 with
            // RemoveOneDecimal, returns an empty string.
            switch (val)
            {
                case 0:
                    tmp = string.Format(MainForm.us.NumberFormat, "{0:F0}", Value);
                    break;
                case 1:
                    tmp = string.Format(MainForm.us.NumberFormat, "{0:F1}", Value);
                    break;
                case 2:
                    tmp = string.Format(MainForm.us.NumberFormat, "{0:F2}", Value);
                    break;
                case 3:
                    tmp = string.Format(MainForm.us.NumberFormat, "{0:F3}", Value);
                    break;
                default:
                    break;
            }
            return tmp;
        } // END GetCorrectDecimalStringFormat

        /// <summary>
        /// Fills slot 7 with a parameter request for CommAddress: delay code, address, 'Y' (ASCII
        /// 89), then the group and the parameter, each as one byte equal to the number plus 48. The
        /// checksum covers bytes 1 to 5, followed by the two trailing bytes. Example: group 0,
        /// parameter 5 gives the bytes '0' and '5'.
        /// </summary>
        private void GenerateODPParamRequest(int Group, int Param)
        {
            int CmdIndex = 7, Length;
            byte CheckSum;
            byte i;
            byte[] Address = new byte[2];

            Length = Commands[CmdIndex].Length;
            CheckSum = 0x00;
            Address[0] = (byte)((CommAddress / 16) < 10 ? 48 + (CommAddress / 16) : 65 + (CommAddress / 16) - 10);
            Address[1] = (byte)((CommAddress % 16) < 10 ? 48 + (CommAddress % 16) : 65 + (CommAddress % 16) - 10);
            Commands[CmdIndex][0] = 0x7D;			// Delay Code
            // Address of drive
            Commands[CmdIndex][1] = Address[0];
            Commands[CmdIndex][2] = Address[1];

            Commands[CmdIndex][3] = 89;

            Commands[CmdIndex][4] = (byte)(Group + 48);
            Commands[CmdIndex][5] = (byte)(Param + 48);

            for (i = 1; i < Length - 4; i++)	// Checksum
            {
                CheckSum += Commands[CmdIndex][i];
            }

            CheckSum = (byte)~CheckSum;
            Commands[CmdIndex][Length - 4] = (byte)(((CheckSum / 16) > 9) ? 65 + (CheckSum / 16) - 10 : 48 + (CheckSum / 16));
            Commands[CmdIndex][Length - 3] = (byte)(((CheckSum % 16) > 9) ? 65 + (CheckSum % 16) - 10 : 48 + (CheckSum % 16));
            Commands[CmdIndex][Length - 2] = (byte)NUMBEROFPARATODISPLAY;
            Commands[CmdIndex][Length - 1] = (byte)NUMBEROFPARATODISPLAY;
        } // END GenerateODPParamRequest

        // CmdIndex: the index of command in Commands[] array,, 
        // CmdType: Command types: A, Q, R, S, X, T, P
        private int SendCommand(int CmdIndex, int CmdType)
        {
            // Sends Commands[CmdIndex] to CommAddress; the fixed 5 and SynmessExist go to the
            // serial layer as given. The reply is stored in the same slot only for status 0 or 3,
            // so after a failure the slot still holds the previous reply and callers check the
            // status before reading it.
            int Status = 1;
            string Reply = "";

            Status = SerialComm.SendRawCommand_OPBusPlus(CommAddress, 5, Commands[CmdIndex], ref Reply, SynmessExist);
            if (Status == 0 || Status == 3)
            {
                ReplyOfCommands[CmdIndex] = Reply;
            }
            return Status;
        }

        /// <summary>
        /// Reads a reply byte by byte and returns true once a frame for CmdIndex passes CheckReply
        /// and TestChecksum, storing the frame in ReplyOfCommands. With a synchro message present,
        /// or at address 1, it first reads frames starting with 0x7a, and only after one whose
        /// second character is '0' does it accept a reply frame starting with 0x7b. Otherwise it
        /// sends its own synchro message and goes straight to the 0x7b frame.
        /// </summary>
        private Boolean GetCorrectReplyOFMonitorParaCmd(int CmdIndex)
        {
            string Message = "";
            string tmp = "";
            bool StartTransfer, EndTransfer, DelMode, CompleteTransFlag;
            StartTransfer = false;
            EndTransfer = false;
            DelMode = false;
            CompleteTransFlag = false;
            int FirstComTranWaitReply, SecondComTranWaitReply, NumberOfTransfer, RepetWaitForCompTrans, DelayComTran;
            FirstComTranWaitReply = 0;
            SecondComTranWaitReply = 0;
            NumberOfTransfer = 0;
            RepetWaitForCompTrans = 0;
            DelayComTran = 0;
            if (SynmessExist || CommAddress == 1)
            {
                while (true)
                {
                    byte[] OriginData = new byte[1];
                    if (1 == SerialComm.ComPort.ReadInputBufferAPI(OriginData))
                    {
                        // Bytes above 127 are skipped without touching any counter.
                        if (OriginData[0] > 127)
                        {
                            continue;
                        }
                        else
                        {
                            // message repetition is to areset because we did recieve some signal from drive this time
                            RepetWaitForCompTrans = 0;
                            tmp = tmp + (char)(OriginData[0]);
                            if (!CompleteTransFlag)
                            {
                                // A 0x7a byte starts a new frame and discards any partial one.
                                if (0x7a == OriginData[0])
                                {
                                    Message = "";
                                    StartTransfer = true;
                                }

                                if ('\r' == OriginData[0])	// Server Data carriage
                                {
                                    if (StartTransfer)
                                    {
                                        EndTransfer = true;
                                    }
                                }

                                if (StartTransfer)
                                {
                                    // delay time
                                    FirstComTranWaitReply = 0;
                                    // end of communication needs to be initialize
                                    Message = Message + (char)(OriginData[0]);
                                    if (EndTransfer)
                                    {
                                        NumberOfTransfer = 0;
                                        DelayComTran += 1;
                                        StartTransfer = false;
                                        EndTransfer = false;
                                        // Character 1 of the finished frame decides the next step:
                                        // '0' moves on to wait for the reply frame, while other
                                        // frames are counted and the wait fails after 30 of them.
                                        if ('0' == Message[1])	// Error handling.
                                        {
                                            CompleteTransFlag = true;
                                        }
                                        else if (DelayComTran > 30)
                                            return false;
                                        Message = "";
                                    }
                                    else
                                    {
                                        // Bytes inside a frame count against
                                        // MAXTIMEWAITNODATARECEIVED until the frame's carriage
                                        // return arrives.
                                        NumberOfTransfer += 1;
                                        if (NumberOfTransfer > MAXTIMEWAITNODATARECEIVED)
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else	// no data
                                {
                                    // Bytes outside any frame are counted separately and fail the
                                    // wait past the same limit.
                                    FirstComTranWaitReply += 1;
                                    if (FirstComTranWaitReply > MAXTIMEWAITNODATARECEIVED)
                                    {
                                        return false;
                                    }
                                }
                            }
                            else
                            {
                                // Once the first phase is done, another 0x7a frame start fails the
                                // wait.
                                if (0x7a == OriginData[0])
                                {
                                    return false;
                                }

                                if (0x7b == OriginData[0])
                                {
                                    DelMode = true;
                                }
                                if ('\r' == OriginData[0])	// Server Data carriage
                                {
                                    if (DelMode)
                                    {
                                        EndTransfer = true;
                                    }
                                }
                                if (DelMode)
                                {
                                    // delay time
                                    SecondComTranWaitReply = 0;
                                    // end of communication needs to be initialize
                                    Message = Message + ((char)OriginData[0]);
                                    if (EndTransfer)
                                    {
                                        NumberOfTransfer = 0;
                                        DelMode = false;
                                        EndTransfer = false;
                                        // The stored frame begins with the 0x7b byte, so index 3
                                        // is the reply letter and the checksum positions line up
                                        // with TestChecksum. A frame that fails either check fails
                                        // the whole wait.
                                        if (CheckReply(Message, CmdIndex) && TestChecksum(Message, CmdIndex))
                                        {
                                            if (3 == CmdIndex || 4 == CmdIndex)
                                            {
                                                ReplyOfStartORStopCommand = true;
                                            }
                                            ReplyOfCommands[CmdIndex] =
                                                Message;
                                            for (int idleLoop = 0; idleLoop < 100; idleLoop++) ;
                                            return true;
                                        }
                                        return false;
                                    }
                                    else
                                    {
                                        NumberOfTransfer += 1;
                                        if (NumberOfTransfer > MAXTIMEWAITNODATARECEIVED)
                                        {
                                            return false;
                                        }
                                    }
                                }
                                else
                                {
                                    SecondComTranWaitReply += 1;
                                    if (SecondComTranWaitReply > MAXTIMEWAITNODATARECEIVED)
                                    {
                                        return false;
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        RepetWaitForCompTrans += 1;
                        if (RepetWaitForCompTrans > MAXTIMEWAITNODATARECEIVED)
                        {
                            return false;
                        }
                        // Each empty read sleeps 2 ms, so the wait ends after at least about two
                        // seconds of consecutive empty reads.
                        Thread.Sleep(2);
                    }
                }

            }
            else
            {
                // Without a network synchro message, this path waits 35 ms, sends one itself and
                // accepts only the reply frame starting with 0x7b.
                Thread.Sleep(35);
                SerialComm.SendSynMessage();
                while (true)
                {
                    byte[] OriginData = new byte[1];
                    if (1 == SerialComm.ComPort.ReadInputBufferAPI(OriginData))
                    {
                        if (0x7a == OriginData[0])
                        {
                            return false;
                        }

                        if (0x7b == OriginData[0])
                        {
                            DelMode = true;
                        }
                        if ('\r' == OriginData[0])	// Server Data carriage
                        {
                            if (DelMode)
                            {
                                EndTransfer = true;
                            }
                        }
                        if (DelMode)
                        {
                            // delay time
                            SecondComTranWaitReply = 0;
                            // end of communication needs to be initialize
                            Message = Message + ((char)(OriginData[0]));
                            if (EndTransfer)
                            {
                                NumberOfTransfer = 0;
                                DelMode = false;
                                EndTransfer = false;
                                if (CheckReply(Message, CmdIndex) && TestChecksum(Message, CmdIndex))
                                {
                                    if (3 == CmdIndex || 4 == CmdIndex)
                                    {
                                        ReplyOfStartORStopCommand = true;
                                    }
                                    ReplyOfCommands[CmdIndex] = Message;
                                    for (int idleLoop = 0; idleLoop < 100; idleLoop++) ;
                                    return true;
                                }
                                return false;
                            }
                            else
                            {
                                NumberOfTransfer += 1;
                                if (NumberOfTransfer > MAXTIMEWAITNODATARECEIVED)
                                {
                                    return false;
                                }
                            }
                        }
                        else
                        {
                            SecondComTranWaitReply += 1;
                            if (SecondComTranWaitReply > MAXTIMEWAITNODATARECEIVED)
                            {
                                return false;
                            }
                        }
                    }
                    else
                    {
                        // Empty reads here do not sleep; past the limit, the loop breaks and the
                        // method returns false.
                        RepetWaitForCompTrans += 1;
                        if (RepetWaitForCompTrans > MAXTIMEWAITNODATARECEIVED)
                        {
                            break;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts a frame when its character 3 is the lowercase letter of the command sent, or 'y'
        /// for the parameter request in slot 7. R and S also accept 'e', an error reply. Message
        /// must have at least 4 characters.
        /// </summary>
        private Boolean CheckReply(string Message, int CmdIndex)
        {
            char ReplyCode='@';
            Boolean YDCmd = false;

            switch (CmdIndex)
            {
                case ACMDINDEX:
                    ReplyCode = 'a';
                    break;

                case QCMDINDEX:
                    ReplyCode = 'q';
                    break;

                case TCMDINDEX:
                    ReplyCode = 't';
                    break;

                case RCMDINDEX:
                    ReplyCode = 'r';
                    YDCmd = true;
                    break;

                case SCMDINDEX:
                    ReplyCode = 's';
                    YDCmd = true;
                    break;

                case XCMDINDEX:
                    ReplyCode = 'x';
                    break;

                case PCMDINDEX:
                    ReplyCode = 'p';
                    break;

                case PCMDINDEX + 1:
                    ReplyCode = 'y';
                    break;

                default:
                    MainGui.InvokeMessageBox("Unknown command in CheckReply()");
                    break;
            }
            if (YDCmd)
            {
                if ((ReplyCode == Message[3]) || ('e' == Message[3]))
                {
                    return true;
                }
                return false;

            }
            else if (ReplyCode == Message[3])
            {
                return true;
            }
                return false;
        }

        /// <summary>
        /// Gets a turn on the bus before commands are sent. With a network synchro message known,
        /// or at address 1, it listens for one and returns false if none is heard. Otherwise it
        /// sends its own message when Send is true and returns true. Delay adds 6 ms after either.
        /// </summary>
        private bool BuiltCommViaSynchroMess(bool Send, bool Delay)
        {
            if (SynmessExist || CommAddress == 1)
            {
                if (SerialComm.SynMess_Listen())
                {
                    if (Delay)
                    {
                        Thread.Sleep(6);
                    }
                    return(true);
                }
                return (false);
            }
            else
            {
                if (Send)
                {
                    SerialComm.SendSynMessage();
                    if (Delay)
                    {
                        Thread.Sleep(6);
                    }
                }
            }
            return (true);
        }

        /// <summary>
        /// Checks a received frame's length and checksum. Expected lengths count the start byte,
        /// address, letter, data, two checksum characters and the final character: 25 for A and Q,
        /// 11 for T, 7 for X, P and a normal R or S, 9 for an R or S error, and 27 for a parameter
        /// reply.
        /// </summary>
        private bool TestChecksum(string Message, int CmdIndex)
        {
            int len = 0;

            switch (CmdIndex)
            {
                case ACMDINDEX:		// a command
                    len = 25;
                    break;

                case QCMDINDEX:
                    len = 25;
                    break;

                case TCMDINDEX:
                    len = 11;
                    break;

                case RCMDINDEX:
                case SCMDINDEX:
                    if ('e' == Message[3])
                    {
                        len = 9;
                    }
                    else
                    {
                        len = 7;
                    }
                    break;

                case XCMDINDEX:
                case PCMDINDEX:
                    len = 7;
                    break;

                case PCMDINDEX + 1:
                    len = 27;
                    break;

                default:
                    MessageBox.Show("Unknown command in TestChecksum");
                    break;
            } /* END SWITCH STATEMENT */

            if (Message.Length != len)
            {
                return false;
            }

            byte CheckSum = 0x00;
            int i;

            // Sums characters 1 to len - 4, inverts the sum and compares its two hex digits with
            // characters len - 3 and len - 2, the same rule GenerateCommand uses. Example: a
            // 7-character reply sums characters 1 to 3 and holds its checksum at 4 and 5.
            for (i = 1; i <= len - 4; i++)
            {
                CheckSum += (byte)Message[i];
            }
            CheckSum = (byte)~CheckSum;
            byte CheckSum1 = (byte)(((CheckSum / 16) > 9) ? 65 + (CheckSum / 16) - 10 : 48 + (CheckSum / 16));
            byte CheckSum2 = (byte)(((CheckSum % 16) > 9) ? 65 + (CheckSum % 16) - 10 : 48 + (CheckSum % 16));

            if (CheckSum1 == (byte)Message[len - 3] && CheckSum2 == (byte)Message[len - 2])
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds columns matching the row layout for the detected family: 11 for E2 and 14 for Plus,
        /// in sub-item order. For Unknown it adds only the Drive column and reports that no network
        /// was found.
        /// </summary>
        private void SetDisplayColumns()
        {
            if (Para_Drive.DriveCategory.Type_E2 == DriveType)
            {
                MainGui.InvokeMonitorListAddColumn("Drive", 50, true);
                MainGui.InvokeMonitorListAddColumn("Motor Speed", 80, false);
                MainGui.InvokeMonitorListAddColumn("Motor Current", 80, false);
                // Width 0 hides the E2 power column but keeps it, so Drive Temperature and the
                // columns after it stay on sub-items 4 onward.
                MainGui.InvokeMonitorListAddColumn("Motor Power", 0, false);
                MainGui.InvokeMonitorListAddColumn("Drive Temperature", 105, false);
                MainGui.InvokeMonitorListAddColumn("Digital Inputs", 80, false);
                MainGui.InvokeMonitorListAddColumn("P-12", 40, false);
                MainGui.InvokeMonitorListAddColumn("P-00-01", 55, false);
                MainGui.InvokeMonitorListAddColumn("P-00-02", 55, false);
                MainGui.InvokeMonitorListAddColumn("P-00-03", 55, false);
                MainGui.InvokeMonitorListAddColumn("P-00-08", 55, false);
            }
            else if (DriveType == Para_Drive.DriveCategory.Type_3GV)
            {
                MainGui.InvokeMonitorListAddColumn("Drive", 50, true);
                MainGui.InvokeMonitorListAddColumn("Motor Speed", 80, false);
                MainGui.InvokeMonitorListAddColumn("Motor Current", 80, false);
                MainGui.InvokeMonitorListAddColumn("Motor Power", 80, false);
                MainGui.InvokeMonitorListAddColumn("Drive Temperature", 105, false);
                MainGui.InvokeMonitorListAddColumn("Digital Inputs", 80, false);
                MainGui.InvokeMonitorListAddColumn("P1-12", 55, false);
                MainGui.InvokeMonitorListAddColumn("P0-01", 55, false);
                MainGui.InvokeMonitorListAddColumn("P0-02", 55, false);
                MainGui.InvokeMonitorListAddColumn("P0-04", 55, false);
                MainGui.InvokeMonitorListAddColumn("P0-05", 55, false);
                MainGui.InvokeMonitorListAddColumn("P0-20", 55, false);
                MainGui.InvokeMonitorListAddColumn("P0-22", 55, false);
                MainGui.InvokeMonitorListAddColumn("P0-25", 55, false);
            }
            else
            {
                MainGui.InvokeMonitorListAddColumn("Drive", 60, true);
                MainGui.InvokeMessageBox("No network detected. \r\n\r\nPlease check for a connection before rescanning.");
            }
        }
        /// <summary>
        /// Flags a start for the address (0 for all drives) and cancels any pending stop, so only
        /// the latest request survives. The monitor thread sends it later, on E2 networks during
        /// the next visit to any drive.
        /// </summary>
        public void StartDrive(int driveNumber)
        {
            CommandsChosen[driveNumber, RCMDINDEX] = true;
            CommandsChosen[driveNumber, SCMDINDEX] = false;
        }

        /// <summary>
        /// Flags a stop for the address and cancels any pending start; it is sent the same way as a
        /// start.
        /// </summary>
        public void StopDrive(int driveNumber)
        {
            CommandsChosen[driveNumber, SCMDINDEX] = true;
            CommandsChosen[driveNumber, RCMDINDEX] = false;
        }

        /// <summary>
        /// Flags a reset (slot 5) for the address; unlike start and stop, it cancels nothing.
        /// </summary>
        public void ResetDrive(int driveNumber)
        {
            CommandsChosen[driveNumber, XCMDINDEX] = true;
        }

        /// <summary>
        /// Decodes the stored reply for one Plus command into ParametersMonitored and the per-drive
        /// arrays. Field positions are character offsets into the reply, and each character is an
        /// uppercase hex digit.
        /// </summary>
        private void GetParameterValue(int DriveAddress, int CmdIndex)
        {
            string ParaReplyStr = ReplyOfCommands[CmdIndex];
            int TempSpeed = 0;
            int OutputCurrent = 0, OutputPower = 0;
            int Temperature = 0;
            int DriveStatusTemp = 0;
            int Sflag = 0, StmpPale = 0;

            byte TempStatus;
            switch (CmdIndex)
            {
                // A reply: characters 4-7 give the current (one decimal), 8-11 the signed speed,
                // 12-13 the scale code, 14-15 the pole value, 16-19 the power and 20-21 the power
                // unit flag. A leading speed digit of 8 or more gives a negative short, so "FFF6"
                // is -4096 + 3840 + 240 + 6 = -10.
                case ACMDINDEX:
                    // Output Current
                    OutputCurrent =
                        ((((((((ParaReplyStr[4] >= 65 ? ParaReplyStr[4] - 65 + 10 : ParaReplyStr[4] - 48) << 4) +
                        (ParaReplyStr[5] >= 65 ? ParaReplyStr[5] - 65 + 10 : ParaReplyStr[5] - 48)) << 4) +
                        (ParaReplyStr[6] >= 65 ? ParaReplyStr[6] - 65 + 10 : ParaReplyStr[6] - 48)) << 4) +
                        (ParaReplyStr[7] >= 65 ? ParaReplyStr[7] - 65 + 10 : ParaReplyStr[7] - 48)));

                    // fixed point 1 decimal and no unit
                    ParametersMonitored[CURRENTINDEX].ParameterValue = GetPDACorrectValueFormat(OutputCurrent, 1, 0);

                    // Output Speed (signed 16-bit)
                    TempSpeed =
                        (short)((ParaReplyStr[8] >= 65 ? ParaReplyStr[8] - 65 + 10 : ParaReplyStr[8] - 48) << 12) +
                        (short)((ParaReplyStr[9] >= 65 ? ParaReplyStr[9] - 65 + 10 : ParaReplyStr[9] - 48) << 8) +
                        (short)((ParaReplyStr[10] >= 65 ? ParaReplyStr[10] - 65 + 10 : ParaReplyStr[10] - 48) << 4) +
                        (short)(ParaReplyStr[11] >= 65 ? ParaReplyStr[11] - 65 + 10 : ParaReplyStr[11] - 48);

                    // Output Power
                    OutputPower =
                            ((((((((ParaReplyStr[16] >= 65 ? ((ParaReplyStr[16] - 65) + 10) : (ParaReplyStr[16] - 48)) << 4) +
                            ((ParaReplyStr[17] >= 65 ? ((ParaReplyStr[17] - 65) + 10) : (ParaReplyStr[17] - 48)))) << 4) +
                            ((ParaReplyStr[18] >= 65 ? ((ParaReplyStr[18] - 65) + 10) : (ParaReplyStr[18] - 48)))) << 4) +
                            ((ParaReplyStr[19] >= 65 ? (ParaReplyStr[19] - 65) + 10 :
                            (ParaReplyStr[19] - 48)))));

                    // Fixed point 2 decimal and boundary =3,Boundary means: use first decimal fraction when value >0.999, use
                    // Two decimal fractions if value is <= 0.999
                    ParametersMonitored[POWERINDEX].ParameterValue = GetPDACorrectValueFormat(OutputPower, 2, 3);

                    int Uflag = (((((ParaReplyStr[20] >= 65 ? ((ParaReplyStr[20] - 65) + 10) : (ParaReplyStr[20] - 48)) << 4) +
                            ((ParaReplyStr[21] >= 65 ? ((ParaReplyStr[21] - 65) + 10) : (ParaReplyStr[21] - 48))))));

                    // Only the low nibble of the unit flag counts: 0 means kW, anything else HP.
                    Uflag &= 0x0f;

                    if (Uflag == 0)
                    {
                        ParametersMonitored[POWERINDEX].ParaUnit = "kW";
                    }
                    else
                    {
                        ParametersMonitored[POWERINDEX].ParaUnit = "HP";
                    }

                    // Frequency/RPM(if set)
                    Sflag = ((((ParaReplyStr[12] >= 65 ? ((ParaReplyStr[12] - 65) + 10) : (ParaReplyStr[12] - 48)) << 4) +
                        (ParaReplyStr[13] >= 65 ? ((ParaReplyStr[13] - 65) + 10) : (ParaReplyStr[13] - 48))));

                    // Any code other than 0, 1 or 2 is stored unchanged as the divisor. Code 0
                    // maps to 60, so it never reaches the divisions as zero.
                    switch (Sflag)
                    {
                        // Stored as Hz
                        // Scalefactor
                        // 0 = /60
                        // 1 = /30
                        // 2 = /15
                        case 0:
                            Sflag = 60;
                            break;
                        case 1:
                            Sflag = 30;
                            break;
                        case 2:
                            Sflag = 15;
                            break;
                        default:
                            break;
                    }
                    // We need to store this in the variable
                    Sfactor[DriveAddress] = Sflag;

                    StmpPale = ((((ParaReplyStr[14] >= 65 ? ((ParaReplyStr[14] - 65) + 10) : (ParaReplyStr[14] - 48)) << 4) +
                        (ParaReplyStr[15] >= 65 ? ((ParaReplyStr[15] - 65) + 10) : (ParaReplyStr[15] - 48))));

                    // Pole value 0 selects Hz. Example: speed 3000 with Sflag 60 gives 10 * 3000 /
                    // 60 = 500, shown as "50.0". Otherwise rpm is (speed / pole) * (60 / Sflag),
                    // so 3000 with 2 and 60 gives 1500.
                    Pfactor[DriveAddress] = StmpPale;
                    if (StmpPale == 0)
                    {
                        ParametersMonitored[SPEEDINDEX].ParaUnit = "Hz";
                        // Fixed point 1 decimal and boundary = 4
                        ParametersMonitored[SPEEDINDEX].ParameterValue = GetPDACorrectValueFormat
                                                                                ((10 * TempSpeed) / Sflag, 1, 4);
                    }
                    else
                    {
                        ParametersMonitored[SPEEDINDEX].ParaUnit = "rpm";
                        // Fixed point 0 decimal x rpm
                        ParametersMonitored[SPEEDINDEX].ParameterValue = System.Convert.ToString((TempSpeed / StmpPale) * (60 / Sflag));
                    }

                    break;

                // Q reply: characters 12-15 give the maximum speed, 16-17 the temperature, 18-19
                // the input and relay bits, and 20-21 the control mode. The maximum is scaled with
                // the factors stored from the A reply, which goes out first in the same pass.
                case QCMDINDEX:
                    // Digital Input and CTRL MODE

                    // Max Frequency/RPM in HP
                    StmpPale =
                            ((((((((ParaReplyStr[12] >= 65 ? ((ParaReplyStr[12] - 65) + 10) : (ParaReplyStr[12] - 48)) << 4) +
                            ((ParaReplyStr[13] >= 65 ? ((ParaReplyStr[13] - 65) + 10) : (ParaReplyStr[13] - 48)))) << 4) +
                            ((ParaReplyStr[14] >= 65 ? ((ParaReplyStr[14] - 65) + 10) : (ParaReplyStr[14] - 48)))) << 4) +
                            (ParaReplyStr[15] >= 65 ? ((ParaReplyStr[15] - 65) + 10) : (ParaReplyStr[15] - 48))));

                    if (Pfactor[DriveAddress] == 0)
                    {
                        MaxSpeedValue[CommAddress] = GetPDACorrectValueFormat((10 * StmpPale) / Sfactor[DriveAddress], 1, 4);
                    }
                    else
                    {
                        MaxSpeedValue[CommAddress] = Convert.ToString(StmpPale / Pfactor[DriveAddress] * (60 / Sfactor[DriveAddress]));
                    }

                    // Temperature
                    Temperature =
                        (short)((ParaReplyStr[16] >= 65 ? ((ParaReplyStr[16] - 65) + 10) : (ParaReplyStr[16] - 48)) << 4) +
                        (short)(ParaReplyStr[17] >= 65 ? ((ParaReplyStr[17] - 65) + 10) : (ParaReplyStr[17] - 48));

                    // fixed point 0 decimal and no unit
                    ParametersMonitored[TEMPERATUREINDEX].ParameterValue =
                        GetPDACorrectValueFormat(Temperature, 0, 0);

                    // Digital Inputs and Relay Output On/Off Status
                    TempStatus =
                        (byte)(((ParaReplyStr[18] >= 65 ? ((ParaReplyStr[18] - 65) + 10) : (ParaReplyStr[18] - 48)) << 4) +
                            (ParaReplyStr[19] >= 65 ? ((ParaReplyStr[19] - 65) + 10) : (ParaReplyStr[19] - 48)));

                    // Mask out Digital Inputs
                    if ((TempStatus & 0x80) == 0)
                        RelayOut = false;
                    else
                        RelayOut = true;

                    if ((TempStatus & 0x08) == 0)
                        DigiIn4 = false;
                    else
                        DigiIn4 = true;

                    if ((TempStatus & 0x04) == 0)
                        DigiIn3 = false;
                    else
                        DigiIn3 = true;

                    if ((TempStatus & 0x02) == 0)
                        DigiIn2 = false;
                    else
                        DigiIn2 = true;

                    if ((TempStatus & 0x01) == 0)
                        DigiIn1 = false;
                    else
                        DigiIn1 = true;

                    // Same bit layout as the E2 path; this string also ends with a space after
                    // input 4.
                    ParametersMonitored[DIGIIOINDEX].ParameterValue =
                        (DigiIn1 ? "1 " : "0 ") +
                        (DigiIn2 ? "1 " : "0 ") +
                        (DigiIn3 ? "1 " : "0 ") +
                        (DigiIn4 ? "1 " : "0 ");

                    //  CTRL MODE
                    ControlMode[CommAddress] =
                        ((((ParaReplyStr[20] >= 65 ? ((ParaReplyStr[20] - 65) + 10) : (ParaReplyStr[20] - 48)) << 4) +
                            (ParaReplyStr[21] >= 65 ? ((ParaReplyStr[21] - 65) + 10) : (ParaReplyStr[21] - 48))));

                    break;

                // T reply: characters 4-5 set the shared DriveStatus used by the row update.
                case TCMDINDEX:
                    // Drive Status
                    DriveStatus =
                        ((ParaReplyStr[4] >= 65 ? ((ParaReplyStr[4] - 65) + 10) : (ParaReplyStr[4] - 48)) << 4) +
                        (ParaReplyStr[5] >= 65 ? ((ParaReplyStr[5] - 65) + 10) : (ParaReplyStr[5] - 48));
                    break;

                case RCMDINDEX:		// Run Command
                case SCMDINDEX:		// Stop Command
                    // An 'e' reply carries an error code in characters 4-5. Code 7 sets the
                    // terminal-mode flag and any other code clears it; code 6 also clears the
                    // hardware enable flag.
                    if ('e' == ParaReplyStr[3])
                    {
                        DriveStatusTemp =
                            ((ParaReplyStr[4] >= 65 ? ((ParaReplyStr[4] - 65) + 10) : (ParaReplyStr[4] - 48)) << 4) +
                            (ParaReplyStr[5] >= 65 ? ((ParaReplyStr[5] - 65) + 10) : (ParaReplyStr[5] - 48));
                        if (7 == DriveStatusTemp)
                        {
                            DriveInTerminalMode[DriveAddress] = true;
                        }
                        else
                        {
                            DriveInTerminalMode[DriveAddress] = false;
                        }

                        if (6 == DriveStatusTemp)
                        {
                            HardwareEnable[DriveAddress] = false;
                        }
                    }
                    // The slot is reset to zeros after parsing, so an R or S reply is parsed only
                    // once. ProcessDriveState checks its error code before this call.
                    ReplyOfCommands[CmdIndex] =
                        "000000000000000000000000000000";
                    break;
            } // END SWITCH STATEMENT
        } // END GetParameterValue

        /// <summary>
        /// Only raises the flag. The scan stops at its next address on the monitor thread, and the
        /// drives found so far are kept.
        /// </summary>
        public void AbortRescan()
        {
            abortRescan = true;
        }
    }
}
