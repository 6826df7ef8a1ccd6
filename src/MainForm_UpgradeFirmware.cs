/*
 * Adds main-form handlers that poll a drive's running state on a timer, offer PC and handheld
 * application installers from a web service for saving to disk, mirror the server's firmware files
 * into a local folder, and run a firmware upgrade on a drive over the serial link. The firmware
 * mirror checks each server name with IsWithinFolder, then uses RemovePreviousFiles and
 * TrimChecksum to delete older copies that differ only in their bracketed part before writing the
 * new file. The upgrade handler checks the drive's state and has the user pick a file, then hands
 * the transfer to UpdateDriveWithPreLoadedFirmware, which passes FirmwareUpdateMessStr and
 * FirmwareUpdateMessByte to SerialComm. The download and upgrade paths share AbortDownload and the
 * cancel toolbar button, and they save and restore the button's enabled state around their long
 * waits.
 */
using System;
using System.Windows.Forms;
using System.IO;


namespace OptiStore
{
    public partial class MainForm : System.Windows.Forms.Form
    {
        private void timer_realTime_Tick(object sender, EventArgs e)
        {
            // The timer is stopped while the serial exchange runs, so a slow reply cannot start a
            // second poll on top of this one. Every path reaches a Start call again, including the
            // early return when no drive is selected.
            timer_realTime.Stop();
            if(checkBox_RealTimeUpdate.Visible && checkBox_RealTimeUpdate.Checked)
            {
                if(comboBox_realTimeDriveList.SelectedItem == null)
                {
                    timer_realTime.Start();
                    return;
                }
                // The list holds drive numbers as decimal strings, for example "26" gives driveNum
                // 26.
                int driveNum = int.Parse((string)comboBox_realTimeDriveList.SelectedItem);
                if (ParaSet is Para_E2)
                {
                    byte[] dataOut = null;
                    // In this branch a result of 1 means the read succeeded, while the other
                    // branch treats 0 as success.
                    int result = SerialComm.ReadE2DriveStatus(driveNum, ref dataOut);
                    if (result == 1)
                    {
                        // Reads the first two reply bytes as an uppercase hex pair (0-9, A-F) into
                        // one status byte. For example, '0','1' gives 0*16 + 1 = 1, which counts
                        // as running, and any other value or a failed read counts as stopped.
                        int drivestat = (dataOut[0] < 'A' ? (dataOut[0] - '0') * 16 : (dataOut[0] - 'A' + 10) * 16) + (dataOut[1] < 'A' ? dataOut[1] - '0' : dataOut[1] - 'A' + 10);
                        driveRunning = drivestat == 1;
                    }
                    else
                    {
                        driveRunning = false;
                    }
                }
                else
                {
                    bool ini_communicateByPortAOrB = SerialComm.SynMess_Listen();
                    string dataOut = "";
                    // The buffer is larger than the frame it holds. Only the first eight bytes are
                    // filled: start marker, two address digits, command letter, two checksum
                    // digits and two carriage returns.
                    byte[] testForHardwareEnableCommand = new byte[80 + 1 + 1];
                    byte checksum = 0;
                    testForHardwareEnableCommand[0] = (byte)'}';
                    // The drive number is sent as two uppercase hex digits, high nibble first. For
                    // example, driveNum 26 gives '1' and 'A'. Numbers above 255 do not fit in two
                    // digits.
                    testForHardwareEnableCommand[1] = (byte)((driveNum / 16) < 10 ? '0' + (driveNum / 16) : 'A' + (driveNum / 16) - 10);
                    testForHardwareEnableCommand[2] = (byte)((driveNum % 16) < 10 ? '0' + (driveNum % 16) : 'A' + (driveNum % 16) - 10);
                    testForHardwareEnableCommand[3] = (byte)'T';
                    // The checksum adds only bytes 1 to 3, the two address digits and 'T', and
                    // leaves out the leading '}'. The byte addition wraps modulo 256.
                    for (int i = 1; i < 4; i++)
                        checksum += testForHardwareEnableCommand[i];
                    // Takes the one's complement of the byte sum. For driveNum 1: 0x30 + 0x31 +
                    // 0x54 = 0xB5, and ~0xB5 = 0x4A, which the next two lines send as "4A".
                    checksum = (byte)~checksum;
                    testForHardwareEnableCommand[4] = (byte)((checksum / 16) > 9 ? 'A' + (checksum / 16) - 10 : '0' + (checksum / 16));
                    testForHardwareEnableCommand[5] = (byte)((checksum % 16) > 9 ? 'A' + (checksum % 16) - 10 : '0' + (checksum % 16));
                    testForHardwareEnableCommand[6] = (byte)'\r';
                    testForHardwareEnableCommand[7] = (byte)'\r';
                    int result = SerialComm.SendRawCommand_OPBusPlus(driveNum, 1, testForHardwareEnableCommand, ref dataOut, ini_communicateByPortAOrB);
                    if (result == 0)
                    {
                        // In this reply the status byte is the hex pair at characters 4 and 5,
                        // decoded in the same way as in the other branch.
                        int drivestat = (dataOut[4] < 'A' ? (dataOut[4] - '0') * 16 : (dataOut[4] - 'A' + 10) * 16) + (dataOut[5] < 'A' ? dataOut[5] - '0' : dataOut[5] - 'A' + 10);
                        driveRunning = drivestat == 1;
                    }
                    else
                    {
                        driveRunning = false;
                    }
                }
            }
            timer_realTime.Start();
        }


        private void checkForPDAApplicationUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Lists the handheld applications offered for WSCompanyName. For each listed name that
            // does not contain the current release text, asks the user whether to download it and
            // then where to save it.
            Downloads.SoftwareUpdate softwareUpdate = new OptiStore.Downloads.SoftwareUpdate();
            string[] availPDAApps;
            System.Windows.Forms.DialogResult dr;
            byte[] applicationData;
            string currentRelease = "OptiStore V3";

            try
            {
                // A WebException ends the handler with a connection message. Any other failure is
                // treated as an empty list and reported as "no updates".
                availPDAApps = softwareUpdate.GetAvailablePDAApplicationList(WSCompanyName);
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show("Cannot access web-server. Please check internet connection");
                return;
            }
            catch (Exception)
            {
                availPDAApps = new string[] { };
            }
            if (availPDAApps.Length == 0)
            {
                MessageBox.Show("There are no PDA updates available to download at this time.");
            }
            else
            {
                bool allCurrent = true;
                System.IO.Stream saveFile;
                foreach (string app in availPDAApps)
                {
                    // A case-insensitive check. Any name that does not contain the release text
                    // counts as newer and is offered. Names that contain it are skipped silently.
                    if( -1 == app.IndexOf(currentRelease, StringComparison.CurrentCultureIgnoreCase))
                    {
                        allCurrent = false;
                        dr = MessageBox.Show("PDA Application version " + app + " is available.  Do you want to download it?", "", MessageBoxButtons.YesNo);
                        applicationData = null;
                        if (dr == System.Windows.Forms.DialogResult.Yes)
                        {
                            try
                            {
                                applicationData = softwareUpdate.GetPDAInstaller(WSCompanyName, app);
                                if (applicationData != null)
                                {
                                    // The server's name for the application is suggested as the
                                    // file name in the save dialog.
                                    saveApplicationFileDialog.FileName = app;
                                    if (System.Windows.Forms.DialogResult.OK == saveApplicationFileDialog.ShowDialog())
                                    {
                                        try
                                        {
                                            // FileMode.Create overwrites an existing file at the
                                            // chosen path. A failure here shows only the save
                                            // error, so the user is then offered the next
                                            // application.
                                            saveFile = System.IO.File.Open(saveApplicationFileDialog.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                            saveFile.Write(applicationData, 0, applicationData.GetLength(0));
                                            saveFile.Close();
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Cannot save file");
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Cannot download file.");
                            }
                        }
                    }
                }
                // Shown only when every listed name contained the release text, so no prompt was
                // raised.
                if (allCurrent)
                {
                    MessageBox.Show("Latest version already installed.");
                }
            }
        }

        private void checkForApplicationUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
           Downloads.SoftwareUpdate softwareUpdate = new OptiStore.Downloads.SoftwareUpdate();
            string[] availPCApps;
            string currentRelease = "OptiStore V3 V3.10 rev1d.zip";
            try
            {
                // An empty list, whether returned or caused by a non-web error, is reported here
                // as "already installed". The handheld handler reports the same case as "no
                // updates available".
                availPCApps = softwareUpdate.GetAvailablePCApplicationList(WSCompanyName);
            }
            catch (System.Net.WebException)
            {
                MessageBox.Show("Cannot access web-server. Please check internet connection");
                return;
            }
            catch (Exception)
            {
                availPCApps = new string[] { };
            }

            if (availPCApps.Length == 0)
            {
                MessageBox.Show("Latest version already installed.");
            }
            else
            {
                bool allCurrent = true;
                System.Windows.Forms.DialogResult dr;
                byte[] applicationData;
                System.IO.Stream saveFile;
                foreach (string app in availPCApps)
                {
                    // Offers a name only if it differs exactly (case-sensitive) from the current
                    // release file name and still contains the product prefix (case-insensitive).
                    // Names for other products are ignored and leave allCurrent true. For example,
                    // a name differing from the current one only in letter case would still be
                    // offered.
                    if (app != currentRelease && -1 != app.IndexOf("OptiStore V3", StringComparison.CurrentCultureIgnoreCase))
                    {
                        dr = MessageBox.Show("PC Application version " + app + " is available.  Do you want to download it?", "", MessageBoxButtons.YesNo);
                        allCurrent = false;
                        applicationData = null;
                        if (dr == System.Windows.Forms.DialogResult.Yes)
                        {
                            try
                            {
                                applicationData = softwareUpdate.GetPCInstaller(WSCompanyName, app);
                                if (applicationData != null)
                                {
                                    saveApplicationFileDialog.FileName = app;
                                    if (System.Windows.Forms.DialogResult.OK == saveApplicationFileDialog.ShowDialog())
                                    {
                                        try
                                        {
                                            saveFile = System.IO.File.Open(saveApplicationFileDialog.FileName, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                            saveFile.Write(applicationData, 0, applicationData.GetLength(0));
                                            saveFile.Close();
                                        }
                                        catch (Exception)
                                        {
                                            MessageBox.Show("Cannot save file");
                                        }
                                    }
                                }
                            }
                            catch (Exception)
                            {
                                MessageBox.Show("Cannot download file.");
                            }
                        }
                    }
                }
                if (allCurrent)
                {
                    MessageBox.Show("Latest version already installed.");
                }
            }

        }

        private void checkForFirmwareUpdatesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetStatusBarText("Checking for updates...");
            // Repaints the form so the status text shows before the blocking web call.
            this.Refresh();

            // The cancel button's state is saved so the finally block can restore it on every
            // exit, including the early returns below.
            bool prevCancelButtonState = toolStripButton_CancelTransfer.Enabled;
            // Cleared so that a value left over from an earlier transfer does not stop this run at
            // its first check.
            AbortDownload = false;

            try
            {
                toolStripButton_CancelTransfer.Enabled = true;
                Downloads.SoftwareUpdate softwareUpdate = new Downloads.SoftwareUpdate();

                Int32 downloadCount = 0;
                byte[] upgradeFile;
                string[] availFirmwareFiles;

                try
                {
                    // A marquee bar runs while the file list is fetched because the count is
                    // unknown. The bar is then switched to a continuous bar with one step per
                    // listed file.
                    SetProgressBarState(true, System.Windows.Forms.ProgressBarStyle.Marquee, 0, 0, 0);
                    availFirmwareFiles = softwareUpdate.GetAvailableFirmwareFileListARRAY(WSCompanyName);
                    SetProgressBarState(true, System.Windows.Forms.ProgressBarStyle.Continuous, 0, availFirmwareFiles.Length, 0);
                    DisplayProgress(true, 0, availFirmwareFiles.Length + " files available on the server");
                }
                catch (System.Net.WebException)
                {
                    SetProgressBarState(false, System.Windows.Forms.ProgressBarStyle.Continuous, 0, 0, 0);
                    MessageBox.Show("Cannot access web-server. Please check internet connection");
                    return;
                }
                catch (Exception)
                {
                    SetProgressBarState(false, System.Windows.Forms.ProgressBarStyle.Continuous, 0, 0, 0);
                    MessageBox.Show("Error while occurred checking for firmware updates.");
                    return;
                }

                GZipLib.GZipLibrary decompressor = new GZipLib.GZipLibrary();
                int count = 0;
                string downloadLocation;
                System.IO.FileInfo fileInfo;
                System.IO.DirectoryInfo dirInfo;
                System.IO.Stream saveFile;

                foreach (string fileName in availFirmwareFiles)
                {
                    // The counter moves before the null check, so the bar still reaches the full
                    // length when the list contains null entries.
                    count++;
                    SetProgressValue(count);
                    toolStripProgressBar1.Invalidate();
                    statusStrip1.Refresh();
                    if (fileName == null)
                        continue;
                    // Only names ending in ".hex" or ".s" are mirrored. The check is
                    // case-sensitive, so ".HEX" is skipped.
                    if (fileName.EndsWith(".hex") || fileName.EndsWith(".s"))
                    {
                        downloadLocation = firmwareUpdateFileBasePath + fileName;
                        // The server name is joined to the base path. Rooted names, names with a
                        // ".." segment, or names that resolve outside the base folder are reported
                        // and skipped, so nothing is written elsewhere.
                        if (!IsWithinFolder(firmwareUpdateFileBasePath, fileName, downloadLocation))
                        {
                            MessageBox.Show("An error occurred while downloading file " + fileName);
                            continue;
                        }
                        // A file already present under the same name is not downloaded again, and
                        // the status bar says so.
                        if (!System.IO.File.Exists(downloadLocation))
                        {
                            // Pumps pending window messages so that a click on the cancel button
                            // can set AbortDownload. Returning here still runs the finally block,
                            // which reports the abort.
                            System.Windows.Forms.Application.DoEvents();
                            if (AbortDownload)
                                return;
                            SetStatusBarText("Downloading " + fileName);
                            try
                            {
                                upgradeFile = softwareUpdate.GetFirmwareFile(WSCompanyName, fileName);
                                if (upgradeFile != null)
                                {
                                    // The server sends each firmware file gzip-compressed. It is
                                    // decompressed before anything on disk is changed, so a
                                    // corrupt download leaves the old files in place.
                                    upgradeFile = decompressor.Decompress(upgradeFile);
                                    fileInfo = new FileInfo(downloadLocation);
                                    dirInfo = fileInfo.Directory;
                                    // Server names may contain subfolders, so the target directory
                                    // is created when it is missing.
                                    if (!dirInfo.Exists)
                                        System.IO.Directory.CreateDirectory(fileInfo.DirectoryName);
                                    // Runs before the new file is written. This is safe from
                                    // deleting the new file because the existence check above
                                    // guaranteed no file of this name exists yet.
                                    RemovePreviousFiles(downloadLocation);

                                    saveFile = System.IO.File.Open(downloadLocation, System.IO.FileMode.Create, System.IO.FileAccess.Write);
                                    saveFile.Write(upgradeFile, 0, upgradeFile.GetLength(0));
                                    saveFile.Close();
                                    downloadCount++;
                                }
                            }
                            catch (Exception)
                            {
                                // The error is shown and the loop moves on to the next file.
                                // downloadCount only counts files that were actually written.
                                MessageBox.Show("An error occurred while downloading file " + fileName);
                            }
                        }
                        else
                            SetStatusBarText("Already have " + fileName);
                    }
                }
                SetStatusBarText("Synchronisation complete.");
                MessageBox.Show("Upgrade file synchronisation complete.\r\nDownloaded " + downloadCount + " drive firmware files.");
            }
            finally
            {
                // Runs on every exit: it hides the bar, restores the cancel button and, when the
                // loop was cancelled, tells the user. This also happens after the completion
                // message if the flag was set late.
                SetProgressBarState(false, System.Windows.Forms.ProgressBarStyle.Continuous, 0, 0, 0);
                toolStripButton_CancelTransfer.Enabled = prevCancelButtonState;
                if(AbortDownload)
                {
                    SetStatusBarText("Download aborted by user");
                    MessageBox.Show("Download aborted by user");
                }

            }
        }

        /// <summary>
        /// Returns true only when fileName is relative, has no ".." segment and its resolved
        /// location lies strictly below the resolved base path. For example, base "C:\fw\" with
        /// location "C:\fw\a.hex" passes, while a location equal to the base fails the length test.
        /// </summary>
        private bool IsWithinFolder(string basePath, string fileName, string fullLocation)
        {
            if (Path.IsPathRooted(fileName))
                return false;
            // Both slash styles are split so that "a/../b" and "a\..\b" are both caught. Trim also
            // catches ".." written with spaces around it.
            foreach (string part in fileName.Split('\\', '/'))
            {
                if (part.Trim() == "..")
                    return false;
            }
            try
            {
                // An empty base means the current directory. A separator is appended so that
                // GetFullPath yields a folder path with a trailing separator.
                string baseFull = Path.GetFullPath(string.IsNullOrEmpty(basePath) ? "." + Path.DirectorySeparatorChar : basePath);
                string locationFull = Path.GetFullPath(fullLocation);
                return locationFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase) && locationFull.Length > baseFull.Length;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Deletes every file in the new file's directory (top level only) whose name matches the
        /// new name once the bracketed part is emptied. For example, writing "drv(1A2B).hex"
        /// removes "drv(99FF).hex". A name without brackets only matches itself.
        /// </summary>
        private void RemovePreviousFiles(string newFile)
        {
            System.IO.FileInfo fileInfo;
            System.IO.FileInfo[] fileInfoArray;
            System.IO.DirectoryInfo dirInfo;
            string newFilenameChecksum = "";
            fileInfo = new FileInfo(newFile);
            newFilenameChecksum = TrimChecksum(fileInfo.Name);
            dirInfo = fileInfo.Directory;

            fileInfoArray = dirInfo.GetFiles();
            foreach (FileInfo f in fileInfoArray)
            {
                if (TrimChecksum(f.Name) == newFilenameChecksum)
                    f.Delete();
            }
        }

        /// <summary>
        /// Empties the text between the first '(' and the first ')' but keeps both brackets. For
        /// example, "drv(1A2B).hex" becomes "drv().hex". Names lacking either bracket come back
        /// unchanged.
        /// </summary>
        private string TrimChecksum(string filename)
        {
            int checksumBegin, checksumEnd;
            checksumBegin = filename.IndexOf('(');
            checksumEnd = filename.IndexOf(')');
            if (checksumBegin > -1 && checksumEnd > -1)
            {
                string finalFilename = filename.Substring(0, checksumBegin + 1) + filename.Substring(checksumEnd);
                return finalFilename;
            }
            return filename;
        }

        /// <summary>
        /// Returns the text between the first '(' and the first ')'. For example, "drv(1A2B).hex"
        /// gives "1A2B". Returns an empty string when either bracket is missing.
        /// </summary>
        private string GetChecksumFromFilename(string filename)
        {
            int checksumStart, checksumEnd;
            checksumStart = filename.IndexOf('(');
            checksumEnd = filename.IndexOf(')');
            if (checksumStart > -1 && checksumEnd > -1)
            {
                return filename.Substring(checksumStart + 1, checksumEnd - checksumStart - 1);
            }
            return "";
        }


        private void updateFirmwareToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AbortDownload = false;
            // Created before the try so the finally block can hide and close it on every exit
            // path.
            ModelessDialog dlg = new ModelessDialog();
            try
            {
                int Address = ParaSet.commAddress;
                bool ini_communicateByPortAOrB = SerialComm.SynMess_Listen();
                bool CommStatus;
                string dataOut = "";
                SerialCommunication.DriveInfo_Upgrade di;
                di = default(SerialCommunication.DriveInfo_Upgrade);

                // A reply to the normal ID request means the drive is in normal mode at its
                // configured address. That decides whether the safety checks and the mode-switch
                // step below are run.
                CommStatus = SerialComm.Get_Drive_ID(Address, ini_communicateByPortAOrB, ref dataOut);
                bool ODP = false, SP = false;

                if (CommStatus)
                {
                    // A drive at an address other than 1 is refused when the listen check returned
                    // true, because, as the message states, a drive 1 is also on the network.
                    if (Address > 1)
                    {
                        if (ini_communicateByPortAOrB)
                        {
                            MessageBox.Show("Drive 1 is present in the network, which prevents upgrade of drive " + Address + "\r\n\r\nPlease ensure that the target drive is the only drive in the network.");
                            return;
                        }
                    }
                    // A drive that answers normally can take either file type. The two branches
                    // below keep the filter to the one type matching the reply length that
                    // succeeded.
                    openUpdateFileDlg.Filter = "Upgrade Files (*.hex;*.s)|*.hex; *.s|Flash files (*.hex)|*.hex|S files (*.s)|*.s|All Files (*.*)|*.*";

                }
                else if (SerialComm.CheckDriveInfo_FirmwareUpgrade(ref di, 13))
                {
                    // With no normal reply, the drive is probed with reply length 13, then 9.
                    // These are the same two values tested against FirmwareUpdateReplyLength
                    // below, and the SP and ODP flags record which probe answered.
                    SP = true;
                    openUpdateFileDlg.Filter = "S files (*.s)|*.s|All Files (*.*)|*.*";
                }
                else if (SerialComm.CheckDriveInfo_FirmwareUpgrade(ref di, 9))
                {
                    ODP = true;
                    openUpdateFileDlg.Filter = "Flash files (*.hex)|*.hex|All Files (*.*)|*.*";
                }
                else
                {
                    MessageBox.Show("Unable to communicate with drive " + Address + "\r\n\r\nPlease check that the target drive is the only drive in the network and that it is connected to the PC");
                    return;
                }


                // The user picks the upgrade file here. Cancelling or failing to load it ends the
                // upgrade before anything is sent to the drive.
                if (!OpenFile(false)) return;
                string tempStr2 = null;

                if (CommStatus)
                {
                    if (SerialComm.CommunicateWithDrive_OPBusPlus(Address, SerialCommunication.CMD.WRP, "", ref tempStr2, 5, ini_communicateByPortAOrB) != 0)
                    {
                        MessageBox.Show("Hardware enable status unknown.");
                        return;
                    }

                    string thisString = tempStr2;
                    // Decodes the hex pair at characters 18 and 19 of the WRP reply into one byte.
                    // Bit 0 set means the hardware enable is connected. For example, "03" gives 3
                    // & 1 = 1 and the upgrade is refused.
                    int tempTemp = (thisString[18] < 'A' ? (thisString[18] - '0') * 16 : (thisString[18] - 'A' + 10) * 16) + (thisString[19] < 'A' ? thisString[19] - '0' : thisString[19] - 'A' + 10);
                    byte returndata = (byte)tempTemp;
                    if ((returndata & 0x01) != 0)
                    {
                        MessageBox.Show("The Hardware Enable signal must be disconnected before upgrading the drive.");
                        return;
                    }


                    if (SerialComm.CommunicateWithDrive_OPBusPlus(Address, SerialCommunication.CMD.RRP, "", ref tempStr2, 5, ini_communicateByPortAOrB) != 0)
                    {
                        MessageBox.Show("Cannot establish the drive's status.  Please check the data connection with the drive.");
                        return;
                    }

                    // The first decoded value is the drive state. Running, standby and auto-tune
                    // each stop the upgrade. Every other state goes on to the user's confirmation.
                    int[] driveStatus = ParaSet.DecodeReply(SerialComm.cmdStructures, tempStr2, (int)SerialCommunication.CMD.RRP, -1, -1, false);
                    switch (driveStatus[0])
                    {
                        case (int)SerialCommunication.DriveStatus.DMC_RUN:
                            MessageBox.Show("Drive is running.");
                            return;
                        case (int)SerialCommunication.DriveStatus.DMC_STBY:
                            MessageBox.Show("Drive is in Standby.");
                            return;
                        case (int)SerialCommunication.DriveStatus.DMC_AT:
                            MessageBox.Show("Auto-tune running.");
                            return;
                        default:
                            break;
                    }

                    DialogResult confirmResult = MessageBox.Show("Parameters will be reset during firmware update.  You may want to download and save the parameter set first.\r\n\r\nSelect OK to continue the update or Cancel to allow you to backup the parameter set.", "", MessageBoxButtons.OKCancel);
                    if (DialogResult.Cancel == confirmResult)
                        return;
                    int ret;
                    // The path taken depends on FirmwareUpdateReplyLength, which is not set in
                    // this method, rather than on the probe flags. Those flags are only used when
                    // the drive did not answer normally.
                    if (FirmwareUpdateReplyLength == 9)
                    {
                        UpdateProgressMessage(dlg, "Update I/O firmware...");
                        byte temp;
                        bool updated = false;
                        while (!updated)
                        {
                            temp = 1;
                            // Writes 1 to parameter 6-01. If the write fails but the following RRP
                            // read also fails, the loop ends as if the write had succeeded. Only a
                            // failed write followed by a readable status asks the user to retry or
                            // cancel.
                            ret = SerialComm.WriteSingleParamToODPDrive(Address, 6, 1, temp, ref dataOut, ini_communicateByPortAOrB);
                            if (ret == 0)
                            {
                                updated = true;
                                break;
                            }
                            else
                            {
                                ret = SerialComm.CommunicateWithDrive_OPBusPlus(Address, SerialCommunication.CMD.RRP, "", ref tempStr2, 5, ini_communicateByPortAOrB);
                                if (ret != 0)
                                {
                                    updated = true;
                                    break;
                                }

                                UpdateProgressMessage(dlg, "\t\tFailed\r\n");
                                confirmResult = MessageBox.Show("Cannot Set P6-01 = 1", "", MessageBoxButtons.RetryCancel);
                                if (DialogResult.Cancel == confirmResult)
                                    return;
                                UpdateProgressMessage(dlg, "Updating IO firmware...");
                            }
                        }
                    }
                    else if (FirmwareUpdateReplyLength == 13)//SP
                    {
                        dataOut = "";
                        byte temp = 2;
                        // Writes 2 to parameter 6-01 once. A failure here ends the upgrade without
                        // the retry offered in the other branch.
                        if ((ret = SerialComm.WriteSingleParamToODPDrive(Address, 6, 1, temp, ref dataOut, ini_communicateByPortAOrB)) != 0)
                        {
                            MessageBox.Show("Cannot set P6-01 to 2. Cannot update firmware");
                            return;
                        }
                        // The dialog text is saved so that each pass of the wait loops can rebuild
                        // it with only the prompt line changing.
                        string beforedialog = dlg.DisplayedText;

                        UpdateProgressMessage(dlg, ("Please POWER DOWN the drive\r\n"));

                        string tmpStr2;
                        int tmpInt = default(int);
                        int tmpInt2 = 0;
                        bool prevCancelButtonState = toolStripButton_CancelTransfer.Enabled;
                        toolStripButton_CancelTransfer.Enabled = true;
                        // Loops for as long as the drive still answers the I/O version query, so
                        // the exit means it has gone silent after power-down. tmpInt2 cycles 0-9
                        // at 100 ms per pass, so the prompt shifts between one and two tabs every
                        // half second.
                        while (SerialComm.Get_IOVersion(Address, ini_communicateByPortAOrB, ref tmpInt, out tmpStr2))
                        {
                            if (!dlg.Visible)
                                dlg.Show(this);
                            tmpInt2 = (tmpInt2 + 1) % 10;
                            if (tmpInt2 < 5)
                                dlg.DisplayedText = beforedialog + "\tPlease POWER DOWN the drive\r\n";
                            else
                                dlg.DisplayedText = beforedialog + "\t\tPlease POWER DOWN the drive\r\n";
                            System.Threading.Thread.Sleep(100);
                            // The cancel button was enabled for these waits, and it is restored on
                            // every exit from them, including the normal one after the second
                            // loop.
                            if (FirmwareWaitCancelled())
                            {
                                toolStripButton_CancelTransfer.Enabled = prevCancelButtonState;
                                return;
                            }
                        }

                        dlg.DisplayedText = beforedialog + "Drive Power Down... \t\tDone\r\n";
                        beforedialog = dlg.DisplayedText;

                        UpdateProgressMessage(dlg, ("Please POWER UP the drive\r\n"));
                        di = default(SerialCommunication.DriveInfo_Upgrade);
                        // Waits until the drive answers the upgrade-mode info request with the
                        // expected reply length. Here the prompt alternates every three passes of
                        // 100 ms.
                        while (false == SerialComm.CheckDriveInfo_FirmwareUpgrade(ref di, FirmwareUpdateReplyLength))
                        {
                            if (!dlg.Visible)
                                dlg.Show();
                            tmpInt2 = (tmpInt2 + 1) % 6;
                            if (tmpInt2 < 3)
                                dlg.DisplayedText = beforedialog + "Please POWER UP the drive\r\n";
                            else
                                dlg.DisplayedText = beforedialog + "\tPlease POWER UP the drive\r\n";
                            System.Threading.Thread.Sleep(100);
                            if (FirmwareWaitCancelled())
                            {
                                toolStripButton_CancelTransfer.Enabled = prevCancelButtonState;
                                return;
                            }
                        }
                        toolStripButton_CancelTransfer.Enabled = prevCancelButtonState;

                        dlg.DisplayedText = beforedialog + "Drive Power Up... \t\t\tDone\r\n";
                        UpdateProgressMessage(dlg, "Updating DSP firmware...");
                    }
                    else
                    {
                        MessageBox.Show("An error occurred. (The type of the upgrade file cannot be determined).\r\n\r\nThe drive has not been modified");
                        return;
                    }

                }
                else
                {
                    // The drive gave no normal reply but answered an upgrade-mode probe, so the
                    // status checks and the mode switch are skipped.
                    UpdateProgressMessage(dlg, "Drive Upgrade already initiated.\r\n");
                    if (SP)
                    {
                        UpdateProgressMessage(dlg, "Updating DSP firmware...");
                    }
                    else if (ODP)
                    {
                        UpdateProgressMessage(dlg, "Updating IO firmware...");
                    }
                    else
                    {
                        MessageBox.Show("Unable to determine update type.");
                        return;
                    }
                }

                bool updateSuccess;
                bool recoverable;
                bool end = false;
                // Repeats the transfer until it succeeds. A recoverable failure lets the user
                // retry or cancel. An incompatible file ends the loop with instructions to
                // power-cycle the drive.
                while (!end)
                {
                    updateSuccess = UpdateDriveWithPreLoadedFirmware(out recoverable);
                    if (updateSuccess)
                        end = true;
                    else
                    {
                        if (recoverable)
                        {
                            DialogResult dr = MessageBox.Show("Update failed. Please check the comms link.\r\n\r\nClicking 'Cancel' will leave the drive requiring a manual Firmware Update", "", MessageBoxButtons.RetryCancel);
                            if (dr == DialogResult.Cancel)
                                return;
                        }
                        else
                        {
                            MessageBox.Show("Please turn off the power to the drive to return to normal operating mode.\r\n\r\nYou may need to re-run manual firmware update to reset the drive.");
                            return;
                        }
                    }
                }

                UpdateProgressMessage(dlg, "\t\tDone\r\n");
                // After the transfer the reset is sent to drive 1. The message below says the
                // drive is then at address 1 when its old address is not known.
                SerialComm.WriteResetODPDrive(1, true);
                if (CommStatus)
                {
                    UpdateProgressMessage(dlg, "Resetting drive address...");
                    short addressValue = (short)Address;
                    // Writes the old address into parameter 2-27 of the drive, which is still
                    // reached at address 1. The extra message is sent only when that address
                    // differs from 1.
                    SerialComm.WriteSingleParamToODPDrive(1, 2, 27, addressValue, ref dataOut, true);
                    if (1 != Address)
                        SerialComm.SendSynMessage();
                    UpdateProgressMessage(dlg, "\t\tDone\r\n");
                }
                else
                {
                    UpdateProgressMessage(dlg, "Original Drive Address not known.\r\nDrive address set to drive 1\r\n");
                }
                MessageBox.Show("Firmware Upgrade complete");
            }
            catch (Exception Ex)
            {
                // An exception can come from inside a wait loop where the cancel button was
                // enabled, so it is turned off before the error is shown.
                toolStripButton_CancelTransfer.Enabled = false;
                MessageBox.Show(Ex.Message, "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            finally
            {
                // Runs on every exit, including the early returns above: it closes the transfer
                // interface, closes the progress dialog and returns focus to the parameter list.
                CloseParaTransferInterface();
                dlg.Hide();
                dlg.CloseForm();
                MainParameter_listView.Focus();
                this.BringToFront();
            }
        }

        #region Firmware Upgrade Message Transfer Methods
        /// <summary>
        /// Runs one transfer attempt and returns true on success. recoverable is set to false only
        /// when the file does not match the drive. A missing drive reply or a failed transfer
        /// leaves it true, so the caller offers a retry.
        /// </summary>
        private bool UpdateDriveWithPreLoadedFirmware(out bool recoverable)
        {
            bool retVal = true;
            recoverable = true;

            DisplayFirmwareUpdateInterface();

            this.DisplayProgress(true, 0, "Comms Lost", true);

            // SerialComm sends the loaded firmware from these two fields, so they must be set
            // before FirmwareUpdate is called.
            SerialComm.firmwareUpdateMessStr = FirmwareUpdateMessStr;
            SerialComm.firmwareUpdateMessByte = FirmwareUpdateMessByte;

            SerialCommunication.DriveInfo_Upgrade di;
            di = default(SerialCommunication.DriveInfo_Upgrade);

            // The flag stays set for the whole transfer and is cleared after the main interface is
            // restored, on each return path.
            Comms_in_process = true;

            if (SerialComm.CheckDriveInfo_FirmwareUpgrade(ref di, FirmwareUpdateReplyLength))
            {

                string DriveInfo = "";

                // UpdatingFileCompatible fills DriveInfo with the text shown to the user when the
                // file does not suit the drive that answered.
                if (UpdatingFileCompatible(ref DriveInfo, di))//if the selected file is compatable to the drive present
                {
                    if (SerialComm.FirmwareUpdate(FirmwareUpdateReplyLength))
                    {
                        SetStatusBarText("Firmware upgrade successful.");
                    }
                    else
                    {
                        MessageBox.Show("Firmware upgrade failed.", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        retVal = false;
                    }
                }
                else
                {
                    MessageBox.Show(DriveInfo + "\n\nUpgrade aborted.", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    retVal = false;
                    recoverable = false;
                }
            }
            else
            {
                MessageBox.Show("Drive type not found-\nUpgrade aborted.", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                retVal = false;
            }

            RestoreMainInterface();

            Comms_in_process = false;

            return retVal;
        }
        #endregion
    }
}
