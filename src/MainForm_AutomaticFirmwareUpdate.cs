/*
 * Walks a drive through a two-stage firmware upgrade over the serial link, first the I/O firmware
 * and then the DSP firmware, from a menu click. The drive is checked first: it must answer, be of
 * a known type, have Hardware Enable off and be in none of the run, standby or auto-tune states.
 * The user then picks a firmware folder, and the drive's parameters may be backed up. The drive is
 * switched into update mode, and the user is prompted through a power-down and power-up between
 * the two stages. After that the drive is reset, its address is set back, and the settings are
 * restored if they were backed up. A single modeless dialog collects progress text through
 * UpdateProgressMessage, and the finally block tears down the dialog and the transfer UI on every
 * exit.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms; 
using System.IO.Ports;
using System.Web.Services;
using System.Web.Services.Protocols;
using OptiStore.ExceptionManager;
using GZipLib;
using System.Security.Principal;


namespace OptiStore
{
    public partial class MainForm : Form
    {
        private void automaticFirmwareUpdateToolStripMenuItem_Click(object sender, EventArgs e)
        {

            bool restoreSettings = false;
            int driveAddress = ParaSet.commAddress; /* current drive address */
            Para_Drive.PowerRating powerRating = new Para_Drive.PowerRating();
            string DriveInfoString = "";
            bool returnHighstatus = SerialComm.SynMess_Listen();
            // This value replaces the listen result and is passed to each drive call up to the
            // reset step.
            returnHighstatus = Judge_SynMessage();
            int _localDspversion = -1;

            ModelessDialog status = new ModelessDialog();
            status.SetTitle("Firmware Update");
            status.DisplayedText = "";
            status.Icon = this.Icon;

            try
            {
                DisplayParaTransferInterface();

                Comms_in_process = true;

                // If the version read fails, the drive is probed with reply lengths 13 and 9 to
                // tell an upgrade already in progress from a drive that cannot be reached at all.
                if (!SerialComm.Get_DSPVersion(driveAddress, returnHighstatus, ref _localDspversion, out DriveInfoString))
                {
                    SerialCommunication.DriveInfo_Upgrade info_u = new SerialCommunication.DriveInfo_Upgrade();
                    if (SerialComm.CheckDriveInfo_FirmwareUpgrade(ref info_u, 13))
                        MessageBox.Show("Drive Upgrade already initiated – select Manual upgrade mode");
                    else
                        if (SerialComm.CheckDriveInfo_FirmwareUpgrade(ref info_u, 9))
                            MessageBox.Show("Drive Upgrade already initiated – select Manual upgrade mode");
                        else
                            MessageBox.Show("Unable to communicate with drive " + driveAddress + "\r\n\r\nPlease check that the target drive is the only drive in the network and that it is connected to the PC");
                    return;
                }

                if (!SerialComm.Get_PowerRating_ParaTransfer(driveAddress, returnHighstatus, ref powerRating, _localDspversion))
                {
                    MessageBox.Show("Drive type unknown.");
                    return;
                }

                // DriveInfoString is reused to receive the reply to command 9, whose characters 18
                // and 19 are read below.
                DriveInfoString = null;
                if (0 != SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, 9, "", ref DriveInfoString, 5, returnHighstatus))
                {
                    MessageBox.Show("Hardware enable status unknown.");
                    return;
                }
                // These two characters are read as an uppercase hex byte, with any character at or
                // above 'A' taken as a letter digit. For example, "0B" gives (0 << 4) + 11 = 0x0B;
                // bit 0 is set, so the upgrade is refused.
                int i_sourceDrive = (int)((DriveInfoString[18] >= 'A') ? (DriveInfoString[18] - 'A' + 10) << 4 : (DriveInfoString[18] - '0') << 4);
                i_sourceDrive += (DriveInfoString[19] >= 'A') ? (DriveInfoString[19] - 'A' + 10) : DriveInfoString[19] - '0';
                byte stat_DI = (byte)i_sourceDrive;
                if ((stat_DI & 0x01) != 0)
                {
                    MessageBox.Show("The Hardware Enable signal must be disconnected before upgrading the drive.");
                    return;
                }

                if (0 != SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, 3, "", ref DriveInfoString, 5, returnHighstatus))
                {
                    MessageBox.Show("Drive status unknown.");
                    return;
                }
                // The reply to command 3 is decoded, and its first value picks the case below;
                // states 1 to 3 stop the upgrade.
                int[] stateInfo = ParaSet.DecodeReply(SerialComm.cmdStructures, DriveInfoString, 3, -1, -1, false);
                switch (stateInfo[0])
                {
                    case 1: // Run
                        MessageBox.Show("Drive is running.");
                        return;
                    case 2: // Ready
                        MessageBox.Show("Drive is in Standby.");
                        return;
                    case 3: // Auto-tune
                        MessageBox.Show("Auto-tune running.");
                        return;
                    default:  // OK to proceed                        
                        break;
                }

                // Builds a wildcard for the DSP file from the power rating. With Size 2, Voltage
                // 4, PowerValue 15 and PowerUnit "K" it would be "S2_4_15K*.elf_upg.s".
                string filename = string.Format("S{0}_{1}_{2}{3}*.elf_upg.s", powerRating.Size, powerRating.Voltage, powerRating.PowerValue, powerRating.PowerUnit);

                if (!Directory.Exists(firmwareUpdateFileBasePath))
                {
                    MessageBox.Show("There are no automatic files available on this machine.  Please download the available files using \"Check for Drive Firmware Updates\" from the \"Local Drive COntrol\" menu.");
                    return;
                }

                DirectoryInfo DI_FirmwareUpdateDirectory = new DirectoryInfo(firmwareUpdateFileBasePath);
                List<string> list = new List<string>();
                // The search is recursive but leaves out the base folder itself, so a file
                // directly in the base folder is never offered.
                foreach (DirectoryInfo dir in DI_FirmwareUpdateDirectory.GetDirectories("*", SearchOption.AllDirectories))
                {
                    String subDir = dir.FullName;
                    if (dir.GetFiles(filename).Length > 0)
                    {
                        subDir = subDir.Replace(DI_FirmwareUpdateDirectory.FullName, "");
                        list.Add(subDir);
                    }
                }


                FirmwareUpgradeSelector FUS = new FirmwareUpgradeSelector();
                FUS.Icon = this.Icon;

                string existingDriveType = Para_Drive.GetDriveName((Para_Drive.DriveCategory)powerRating.DriveType);

                // The version is stored in hundredths, so 215 is shown as "V2.15".
                FUS.SetDescription(string.Format("Existing Drive: {0} V{1:F2}", existingDriveType, _localDspversion / 100.0f));
                FUS.SetOptions(list.ToArray());

                bool definedDriveType = false;
                // The selector is shown again after each mismatch until a compatible file type is
                // chosen or the user cancels. Drive types with no case below accept any file.
                while (!definedDriveType)
                {
                    definedDriveType = true;
                    if (DialogResult.Cancel == FUS.ShowDialog())
                        return;

                    string fileDriveType = FUS.GetSelectedFirmwareDriveType();
                    string warnMessage = "";
                    switch (powerRating.DriveType)
                    {
                        case (int)Para_Drive.DriveCategory._3G2:
                        case (int)Para_Drive.DriveCategory._3G3CIBIT:
                        case (int)Para_Drive.DriveCategory._3G3:
                        case (int)Para_Drive.DriveCategory._3G3_230V1PH:
                        case (int)Para_Drive.DriveCategory._3G3MVpremium:
                        case (int)Para_Drive.DriveCategory._3G5:
                        case (int)Para_Drive.DriveCategory._3G3RX:
                            if (fileDriveType == "VTC")
                            {
                                warnMessage = "Selected upgrade file can not be used to upgrade VTC drive.";
                                definedDriveType = false;
                            }
                            else if (fileDriveType == "3GV-C")
                            {
                                warnMessage = "Selected upgrade file can not be used to upgrade 3GV-C drive.";
                                definedDriveType = false;
                            }
                            break;
                        case (int)Para_Drive.DriveCategory._V7:
                            if (fileDriveType != "VTC")
                            {
                                warnMessage = "The upgrade file can only be used to upgrade the same type of drive.\nUpgrade file type: VTC\nTarget drive type: " + fileDriveType;
                                definedDriveType = false;
                            }
                            break;
                        case (int)Para_Drive.DriveCategory._3GVC:
                            if (fileDriveType != "3GV-C")
                            {
                                warnMessage = "The upgrade file can only be used to upgrade the same type of drive.\nTarget drive type: 3GV-C";
                                definedDriveType = false;
                            }
                            break;
                    }

                    if (warnMessage != "")
                        MessageBox.Show(warnMessage);
                }


                // Rebuilds the absolute folder path by appending the chosen relative path to the
                // base folder.
                DirectoryInfo di = new DirectoryInfo(DI_FirmwareUpdateDirectory.FullName + FUS.GetSelectedOption());



                // The folder must hold exactly one .hex file, the I/O firmware. It is opened here,
                // before the drive is switched, and the DSP file is opened only after the I/O
                // stage ends.
                FileInfo[] fif_list = di.GetFiles("*.hex");
                if (fif_list.Length != 1)
                {
                    MessageBox.Show(String.Format("Cannot open the IO firmware file.  There are {0} suitable files in the selected folder.", fif_list.Length));
                    return;
                }

                if (!OpenFile_Firmware(fif_list[0].FullName))
                {
                    MessageBox.Show("Cannot open the IO firmware file. " + fif_list[0].Name);
                    return;
                }

                string ioFileName = fif_list[0].FullName;

                // fif_list now holds the DSP files in the chosen folder that match the
                // power-rating wildcard, and again exactly one is required.
                fif_list = di.GetFiles(filename);

                if (fif_list.Length != 1)
                {
                    MessageBox.Show(String.Format("Cannot open the DSP firmware file.  There are {0} potential files in the location.", fif_list.Length));
                    return;
                }

                int localIOversion = 0;
                int localDSPversion = 0;

                string localIOchecksum;
                string localDSPchecksum;

                // The return values are not checked here; only the out checksums feed the
                // comparison below.
                SerialComm.Get_IOVersion(driveAddress, returnHighstatus, ref localIOversion, out localIOchecksum);
                SerialComm.Get_DSPVersion(driveAddress, returnHighstatus, ref localDSPversion, out localDSPchecksum);

                // A file name that carries no checksum counts as a match, so the "already current"
                // prompt can appear even when nothing was compared.
                if (ChecksumMatchesFilename(localIOchecksum, ioFileName) && ChecksumMatchesFilename(localDSPchecksum, fif_list[0].FullName))
                {
                    DialogResult result = MessageBox.Show("Drive Firmware already current.  Proceed with upgrade anyway?", "", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    if (DialogResult.No == result)
                        return;
                }

                UpdateProgressMessage(status, "Backup Settings...");
                string upgradeFileVersion = FUS.GetSelectedFirmwareVersion();
                upgradeFileVersion = upgradeFileVersion.Replace("V", "");
                upgradeFileVersion = upgradeFileVersion.Replace(".", "");
                int upgradeValue = -1;
                int.TryParse(upgradeFileVersion, out upgradeValue);

                if (upgradeValue > 1000)
                    upgradeValue /= 100;

                // A backup is offered only when the drive version equals the parsed file version;
                // any other version skips the restore step at the end.
                if ((int)ParaSet.DriveVersion == upgradeValue)
                {
                    if (DialogResult.Yes == MessageBox.Show("Do you want the drive to retain its current settings after the upgrade?", "", MessageBoxButtons.YesNo))
                    {
                        // From here on the address comes from the numeric control instead of
                        // ParaSet.commAddress. It is used for the backup, the bootloader switch
                        // and the final address write.
                        driveAddress = (int)DriveAddress_numericUpDown.Value;
                        if (ReadParamsFromDrive(true, driveAddress))
                            UpdateProgressMessage(status, "\t\t\tDone\r\n");
                        else
                        {
                            UpdateProgressMessage(status, "\t\t\tFailed\r\n");
                            MessageBox.Show("Cannot backup parameter set.");
                            return;
                        }
                        restoreSettings = true;
                    }
                    else
                    {
                        UpdateProgressMessage(status, "\t\t\tSkipped\r\n");
                    }
                }
                else
                {
                    UpdateProgressMessage(status, "\t\t\tSkipped\r\n");
                }


                //switch to bootloader                
                string dataString = "";
                UpdateProgressMessage(status, "Update I/O firmware...");

                bool break_condition = false;
                // Tries to write 1 to P6-01. A zero result ends the loop. A failed write followed
                // by a failed status read also ends the loop, and the flow goes on. Only when the
                // write fails but the status read succeeds is the user offered Retry or Cancel.
                while (!break_condition)
                {
                    i_sourceDrive = SerialComm.WriteSingleParamToODPDrive(driveAddress, 6, 1, 1, ref dataString, returnHighstatus);
                    if (i_sourceDrive == 0)
                    {
                        break_condition = true;
                        break;
                    }
                    else
                    {
                        if (0 != SerialComm.CommunicateWithDrive_OPBusPlus(driveAddress, 3, "", ref DriveInfoString, 5, returnHighstatus))
                        {
                            break_condition = true;
                            break;
                        }
                        else
                        {
                            UpdateProgressMessage(status, "\t\tFailed\r\n");
                            DialogResult dialogResult = MessageBox.Show("Cannot Set P6-01 = 1", "", MessageBoxButtons.RetryCancel);
                            if (DialogResult.Cancel == dialogResult)
                                return;
                        }
                    }
                }
                bool retryCondition = false;
                break_condition = false;
                // A false result with retryCondition set offers a retry. A false result with
                // retryCondition clear stops the flow and asks for a power cycle.
                while (!break_condition)
                {
                    break_condition = UpdateDriveWithPreLoadedFirmware(out retryCondition);
                    if (!break_condition)
                    {
                        if (retryCondition)
                        {
                            DialogResult dresult = MessageBox.Show("Update failed. Please check the comms link.\r\n\r\nClicking 'Cancel' will leave the drive requiring a manual Firmware Update", "", MessageBoxButtons.RetryCancel);
                            if (DialogResult.Cancel == dresult)
                                return;
                        }
                        else
                        {
                            MessageBox.Show("Please turn off the power to the drive to return to normal operating mode.");
                            return;
                        }
                    }
                }
                UpdateProgressMessage(status, "\t\tDone\r\n");
                UpdateProgressMessage(status, "Loading DSP firmware...");
                if (!OpenFile_Firmware(fif_list[0].FullName))
                {
                    UpdateProgressMessage(status, "\t\tFailed\r\n");
                    MessageBox.Show("Cannot open the DSP firmware file. " + fif_list[0].Name);
                    return;
                }
                UpdateProgressMessage(status, "\t\tDone\r\n");
                // The text so far is kept so the animated prompts below can overwrite the last
                // line instead of appending a new line on each poll.
                string currentText = status.DisplayedText;

                //Loaded correct firmware here
                dataString = "";
                // P6-01 is set to 2 after the I/O stage, whereas it was set to 1 before it; if
                // this write fails, the DSP stage is not started.
                i_sourceDrive = SerialComm.WriteSingleParamToODPDrive(driveAddress, 6, 1, 2, ref dataString, returnHighstatus);
                if (i_sourceDrive != 0)
                {
                    MessageBox.Show("Cannot set P6-01 to 2. Cannot update firmware");
                    return;
                }

                UpdateProgressMessage(status, "Please POWER DOWN the drive\r\n");
                AbortDownload = false;
                toolStripButton_CancelTransfer.Enabled = true;

                i_sourceDrive = 0;
                int phase = 0;
                // Polls every 100 ms while the drive still answers an I/O version request, so the
                // loop ends once the drive stops responding after it is powered down.
                while (SerialComm.Get_IOVersion(driveAddress, returnHighstatus, ref i_sourceDrive, out upgradeFileVersion))
                {

                    if (!status.Visible)
                        status.Show(this);

                    // phase cycles 1 to 9 and then 0; values 0 to 4 show one tab and 5 to 9 show
                    // two. This makes the prompt shift every half second.
                    phase = ++phase % 10;
                    if (phase < 5)
                        status.DisplayedText = currentText + "\tPlease POWER DOWN the drive\r\n";
                    else
                        status.DisplayedText = currentText + "\t\tPlease POWER DOWN the drive\r\n";
                    System.Threading.Thread.Sleep(100);
                    if (FirmwareWaitCancelled())
                        return;
                }
                status.DisplayedText = currentText + "Drive Power Down... \t\tDone\r\n";
                currentText = status.DisplayedText;
                UpdateProgressMessage(status, "Please POWER UP the drive\r\n");

                SerialCommunication.DriveInfo_Upgrade upgradeInfo = new SerialCommunication.DriveInfo_Upgrade();
                // Polls until the drive answers the upgrade check with FirmwareUpdateReplyLength
                // bytes, meaning it has come back up in a state ready for the DSP stage.
                while (!SerialComm.CheckDriveInfo_FirmwareUpgrade(ref upgradeInfo, FirmwareUpdateReplyLength))
                {
                    if (!status.Visible)
                        status.Show();

                    // phase carries over from the loop above; modulo 6 makes the prompt shift
                    // every 0.3 s.
                    phase = ++phase % 6;
                    if (phase < 3)
                        status.DisplayedText = currentText + "Please POWER UP the drive\r\n";
                    else
                        status.DisplayedText = currentText + "\tPlease POWER UP the drive\r\n";
                    System.Threading.Thread.Sleep(100);
                    if (FirmwareWaitCancelled())
                        return;
                }
                toolStripButton_CancelTransfer.Enabled = false;
                status.DisplayedText = currentText + "Drive Power Up... \t\t\tDone\r\n";

                UpdateProgressMessage(status, "Updating DSP firmware...");

                break_condition = false;
                // Same retry rules as the I/O stage, but a failure here can leave the two firmware
                // images at different versions.
                while (!break_condition)
                {

                    break_condition = UpdateDriveWithPreLoadedFirmware(out retryCondition);

                    if (!break_condition)
                    {
                        if (retryCondition)
                        {
                            DialogResult dresult = MessageBox.Show("Update failed. Please check the comms link.\r\n\r\nClicking 'Cancel' will leave the drive requiring a manual Firmware Update", "", MessageBoxButtons.RetryCancel);
                            if (DialogResult.Cancel == dresult)
                                return;
                        }
                        else
                        {
                            MessageBox.Show("Please turn off the power to the drive to return to normal operating mode.\r\n\r\nThe firmware versions may be inconsistent");
                            return;
                        }
                    }
                }

                UpdateProgressMessage(status, "\t\tDone\r\n");

                //Reset drive,set Address and Parameters

                i_sourceDrive = SerialComm.WriteResetODPDrive(1, true);

                UpdateProgressMessage(status, "Resetting drive address...");
                // Writes the saved address into parameter 2-27 of the drive now at address 1. The
                // sync message follows only when that address differs from 1.
                i_sourceDrive = SerialComm.WriteSingleParamToODPDrive(1, 2, 27, (short)driveAddress, ref dataString, true);
                if (1 != driveAddress)
                    SerialComm.SendSynMessage();

                UpdateProgressMessage(status, "\t\tDone\r\n");
                UpdateProgressMessage(status, "Restoring parameter set...");
                if (restoreSettings)
                {
                    // Points ParaSet at the final address so the parameters backed up earlier are
                    // written to the right drive.
                    ParaSet.commAddress = driveAddress;
                    WriteParamSetToDrive();
                    UpdateProgressMessage(status, "\t\tDone\r\n");
                }
                else
                    UpdateProgressMessage(status, "\t\tSkipped\r\n");

                MessageBox.Show("Firmware Upgrade complete");
            }
            finally
            {
                // Runs on every early return as well as on success, so the cancel button, the
                // transfer interface and the status dialog are always cleaned up.
                toolStripButton_CancelTransfer.Enabled = false;
                CloseParaTransferInterface();
                status.Hide();
                status.CloseForm();

                MainParameter_listView.Focus();
                this.BringToFront();
            }
            return;

        }
        /// <summary>
        /// Appends text to the progress dialog and shows the dialog, owned by this form, the first
        /// time it is needed.
        /// </summary>
        void UpdateProgressMessage(ModelessDialog m, string additionalText)
        {
            m.DisplayedText += additionalText;
            if (!m.Visible)
                m.Show(this);
        }

        /// <summary>
        /// Lets the Cancel button through while a firmware update waits for the drive's power
        /// cycle, and tells the user when it was pressed.
        /// </summary>
        bool FirmwareWaitCancelled()
        {
            // Pending UI messages are processed here so that a Cancel click during the polling
            // loops can set AbortDownload before it is read.
            Application.DoEvents();
            if (AbortDownload)
                MessageBox.Show("Firmware update cancelled.");
            return AbortDownload;
        }

        /// <summary>
        /// Compares case-insensitively against the checksum taken from the file name. An empty
        /// file-name checksum returns true, so the caller treats a file without one as already
        /// matching.
        /// </summary>
        bool ChecksumMatchesFilename(string checksum, string filename)
        {
            string filechecksum = GetChecksumFromFilename(filename);
            if (filechecksum.Length == 0)
                return true;

            return checksum.ToUpper() == filechecksum.ToUpper();
        }

        private void selectLocalCOMPortToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // When the flag is set, each COM port entry's highlight colour is reset to black as
            // the menu opens.
            if (wipeComPortMenuItemHighlights)
            {
                foreach (ToolStripItem tsmi in selectLocalCOMPortToolStripMenuItem.DropDown.Items)
                    tsmi.ForeColor = Color.Black;
            }
        }

        private void localDriveControlToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Disposes the designer component container, if there is one, before the base Form
        /// cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
