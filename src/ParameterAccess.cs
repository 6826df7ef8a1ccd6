/*
 * Captures, at construction, the serial link, drive document, main window, scan and read flags,
 * selected drive and a copy of the drive-presence table.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace OptiStore
{
    public class ParameterAccess : IDisposable
    {

        private Boolean Mark_SearchDrive=false;
        private Boolean Mark_ReadParaSet=false;
        private Boolean Mark_WritePara=false;
        private Boolean Mark_DownParaSet=false;
        private Boolean Mark_UpdateGroup0=false;

        private int GroupIndex_Write;
        private int ParaIndex_Write;
        private Boolean ParaType_Range;


        private int GroupNO_Write;
        private int ParaNO_Write;


        public Thread Thread_ParameterAccess;


        private Para_Drive  DriveDoc;

        private MainForm MainWindow;

        /// <summary>
        /// One slot per drive address, 64 in all, filled by copying so later changes to the
        /// caller's array do not reach it.
        /// </summary>
        private Boolean[] DrivesPresent = new Boolean[64];

        private SerialCommunication SerialComm;

        private Boolean Mark_DriveExist=false;

        private Boolean Mark_CurrentStatus_RealtimeAccess=false;

        private Boolean Mark_SynMess_Exist=false;

        private int DriveSelected;

        public ParameterAccess(SerialCommunication sC, Para_Drive driveDoc, MainForm mainWindow, Boolean ScanDrives, Boolean[] DrivesExisted, Boolean driveExist, Boolean readParaSet, int driveSelected)
        {
            SerialComm = sC;
			
            DriveDoc = driveDoc;

            MainWindow = mainWindow;

            Mark_SearchDrive = ScanDrives;

            Mark_DriveExist = driveExist;

            Mark_ReadParaSet = readParaSet;

            DriveSelected = driveSelected;

            // An input shorter than 64 leaves the remaining slots false, and a longer one throws
            // IndexOutOfRangeException at index 64.
            for (int i = 0; i < DrivesExisted.Length; i++)
            {
                DrivesPresent[i] = DrivesExisted[i];
            }

		}

        /// <summary>
        /// Releases nothing and leaves Thread_ParameterAccess untouched.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
