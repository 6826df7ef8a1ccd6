/*
 * Moves drive parameter sets between the PC and a drive over the serial link, adapts values to the
 * drive's firmware version in both directions, and backs the form's file menu commands.
 * ReadParamsFromDrive works out the drive family, builds a matching parameter object and downloads
 * into it, and only then makes that object the form's ParaSet. The upload methods walk ParaSet
 * group by group and send each value as a frame. DisplayParaTransferInterface and
 * CloseParaTransferInterface bracket a transfer: Comms_in_process marks it as running and
 * AbortDownload is checked in the loops and when results are reported. DriveFirmwareVersion,
 * CloneData and ParaSet are form state shared with the rest of the class.
 */
namespace OptiStore {
    public partial class MainForm : System.Windows.Forms.Form {

        /// <summary>
        /// Returns true only when a full set was read and installed as ParaSet. With automatic
        /// true, the confirmation and save prompts are skipped. Every exit taken after the controls
        /// are locked calls CloseParaTransferInterface and clears Comms_in_process, the outer catch
        /// included.
        /// </summary>
        private bool ReadParamsFromDrive(bool automatic, int driveAddress) {
            // Cleared first so that a cancel left over from an earlier transfer does not make this
            // one report as cancelled.
            this.AbortDownload = false;
            try {
                // Only the non-E2 path uses this flag, and Judge_SynMessage replaces this initial
                // value before any call reads it.
                bool SynMessExist = true;
                if (!automatic && System.Windows.Forms.DialogResult.No == System.Windows.Forms.MessageBox.Show("Transfer parameters from drive " + driveAddress + "?", "", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1))
                    return false;
                bool success = true;
                string errorString = null;
                Para_Drive readSet = null;
                Para_E2 paraE2 = null;
                int dspVersion = 0;
                this.DisplayParaTransferInterface();
                // A manual read offers to save the current set, since this read may replace it.
                if (!automatic)
                    this.PromptUserSave();
                this.Refresh();
                // Created up front so that the 3GV-L check further down can read DriveType even
                // when the power-rating query was never made.
                Para_Drive.PowerRating powerRating = new Para_Drive.PowerRating();
                int detectedType;
                // The drive family is chosen by which sync message is heard. The standard one
                // gives type 0 and the E2 one gives the E2 path. If neither is heard, the type of
                // the set already loaded decides.
                if (this.SerialComm.SynMess_Listen())
                    detectedType = 0;
                else if (this.SerialComm.SynMessE2_Listen())
                    detectedType = DriveType.E2_Default;
                else
                    detectedType = this.ParaSet.driveType;
                if (detectedType == DriveType.E2_Default) {
                    this.Comms_in_process = true;
                    // The E2 path uses a fixed progress maximum of 137 instead of calling
                    // InitializeProgressbar_Download.
                    this.toolStripProgressBar1.Maximum = 137;
                    // The E2 set starts with kW and a phase count of 3. After a successful read,
                    // the phase shown in the UI comes from IsSinglePhaseDrive on the read set.
                    paraE2 = new Para_E2(this.ParaSet.language, "kW", 3);
                    try {
                        // The cancel button is enabled only while the read runs and is disabled
                        // again on both the normal path and the exception path.
                        this.toolStripButton_CancelTransfer.Enabled = true;
                        success = paraE2.ReadDataFromDrive(this, this.SerialComm, driveAddress);
                        this.toolStripButton_CancelTransfer.Enabled = false;
                    } catch (System.Exception ex) {
                        this.toolStripButton_CancelTransfer.Enabled = false;
                        success = false;
                        System.Windows.Forms.MessageBox.Show(ex.Message + "\r\nin Download to PC");
                    }
                    if (success) {
                        this.DriveFirmwareVersion = paraE2.FirmwareVersion;
                        try {
                            // The bus address stored in the set comes from the address box, not
                            // from the driveAddress argument.
                            paraE2.commAddress = (int)this.DriveAddress_numericUpDown.Value;
                            this.ParaSet = paraE2;
                            // The static Configurations flag is kept in step with the phase count
                            // of the set just installed.
                            MainForm.Configurations.DriveThreePhases = !this.ParaSet.IsSinglePhaseDrive();
                            this.SetDriveTypeText(this.ParaSet.Get_PowerRatingText());
                            this.DrawDriveTypeLabel(this.ParaSet.driveType, this.ParaSet.IsSinglePhaseDrive());
                            this.Text = this.ParaSet.fileName;
                        } catch (System.Exception ex) {
                            System.Windows.Forms.MessageBox.Show(ex.Message);
                        }
                    } else if (this.AbortDownload) {
                        this.SetStatusBarText("Parameter transfer from Drive to PC cancelled by user.");
                        System.Windows.Forms.MessageBox.Show("Parameter transfer from Drive to PC cancelled.\n", "OptiStore V3", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    } else {
                        this.SetStatusBarText("Parameter transfer from Drive to PC failed.");
                        System.Windows.Forms.MessageBox.Show("Parameter transfer from Drive to PC failed.\n" + errorString, "OptiStore V3", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                    }
                    // This runs after success and failure alike. On failure ParaSet is still the
                    // previously loaded set, so that set is the one marked modified.
                    this.ParaSet.modified = true;
                    this.CloseParaTransferInterface();
                    this.Comms_in_process = false;
                    this.RedrawComboBoxListView(1, 1);
                    this.toolStripButton_CancelTransfer.Enabled = false;
                    return success;
                }
                // From here the drive is treated as non-E2, and the sync-message flag found here
                // is passed to every later SerialComm call.
                SynMessExist = this.Judge_SynMessage();
                this.Comms_in_process = true;
                string nullBytePos;
                // Versions are in hundredths, so 102 means 1.02 and is rejected; the lowest
                // accepted value is 103. A failed version query is reported as the drive not being
                // found.
                if (this.SerialComm.Get_DSPVersion(driveAddress, SynMessExist, ref dspVersion, out nullBytePos)) {
                    if (dspVersion <= 102) {
                        success = false;
                        errorString = "Target drive motor control software version is " + System.Convert.ToString((float)dspVersion / 100f) + "\nOptiStore V3 V3.10 rev1d only support 1.03 and higher version.";
                    }
                } else {
                    success = false;
                    errorString = "Drive " + driveAddress + " not found.";
                }
                int oldIndex4;
                bool currentAbove500;
                bool maxAbove500;
                double value;
                if (success) {
                    this.DriveFirmwareVersion = dspVersion;
                    int ioVersion = 0;
                    string nullBytePosMessage;
                    // A mismatch between the I/O and motor-control versions only warns, and the
                    // transfer carries on with dspVersion. For example, ioVersion 310 and
                    // dspVersion 300 are shown as V3.10 and V3.00.
                    if (this.SerialComm.Get_IOVersion(driveAddress, SynMessExist, ref ioVersion, out nullBytePosMessage)) {
                        if (ioVersion != dspVersion) {
                            string str1 = "Drive I/O and motor control software revisions not equal :\r\n\r\n";
                            string str2 = string.Format(MainForm.us.NumberFormat, "I/O software \t: V{0:F2}\r\n", ioVersion / 100.0);
                            string formatString1 = string.Format(MainForm.us.NumberFormat, "Motor control \t: V{0:F2}\r\n\r\n", dspVersion / 100.0);
                            System.Windows.Forms.MessageBox.Show(str1 + str2 + formatString1 + "Upgrade to same version!!", "Firmware mismatch", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                        }
                    } else {
                        success = false;
                        errorString = "Drive " + driveAddress + " not found.";
                    }
                }
                if (success) {
                    // The type code reported by the drive picks the parameter class. Codes 8 and 9
                    // reuse Para_3GV with driveType overwritten. Codes 5 to 7 need firmware 300 or
                    // later and code 9 needs 310 or later; a drive below those stops the read
                    // before any parameter is downloaded.
                    if (this.SerialComm.Get_PowerRating_ParaTransfer(driveAddress, SynMessExist, ref powerRating, dspVersion)) {
                        switch (powerRating.DriveType) {
                            case 0:
                            case 2:
                                readSet = new Para_3GV(this.ParaSet.language, powerRating.PowerUnit);
                                break;
                            case 1:
                                readSet = new Para_VTC(this.ParaSet.language, powerRating.PowerUnit);
                                break;
                            case 3:
                                readSet = new Para_3GVW(this.ParaSet.language, powerRating.PowerUnit);
                                break;
                            case 5:
                                if (dspVersion < 300) {
                                    System.Windows.Forms.MessageBox.Show("OptiStore V3 does not support 3GV-P drives before firmware version v3.00");
                                    // This early return restores the interface and clears
                                    // Comms_in_process first.
                                    this.CloseParaTransferInterface();
                                    this.Comms_in_process = false;
                                    return false;
                                }
                                readSet = new Para_3GVP(this.ParaSet.language, powerRating.PowerUnit);
                                break;
                            case 6:
                                if (dspVersion < 300) {
                                    System.Windows.Forms.MessageBox.Show("OptiStore V3 does not support 3GV-L drives before firmware version v3.00");
                                    this.CloseParaTransferInterface();
                                    this.Comms_in_process = false;
                                    return false;
                                }
                                readSet = new Para_3GVL(this.ParaSet.language, powerRating.PowerUnit);
                                break;
                            case 7:
                                if (dspVersion < 300) {
                                    System.Windows.Forms.MessageBox.Show("OptiStore V3 does not support 3GV-C drives before firmware version v3.00");
                                    this.CloseParaTransferInterface();
                                    this.Comms_in_process = false;
                                    return false;
                                }
                                readSet = new Para_3GVC(this.ParaSet.language, powerRating.PowerUnit);
                                break;
                            case 8:
                                readSet = new Para_3GV(this.ParaSet.language, powerRating.PowerUnit);
                                readSet.driveType = 8;
                                break;
                            case 9:
                                if (dspVersion < 310) {
                                    System.Windows.Forms.MessageBox.Show("OptiStore V3 does not support 3GV-S drives before firmware version v3.10");
                                    this.CloseParaTransferInterface();
                                    this.Comms_in_process = false;
                                    return false;
                                }
                                readSet = new Para_3GV(this.ParaSet.language, powerRating.PowerUnit);
                                readSet.driveType = 9;
                                break;
                            default:
                                // An unrecognised type leaves readSet null while success stays true.
                                // The next step then dereferences readSet, and the outer catch
                                // reports the resulting exception.
                                System.Windows.Forms.MessageBox.Show("Undefined drive type in Main_toolBar_ButtonClick()");
                                break;
                        }
                        // The raw type code is kept in CloneDriveType even when the switch fell
                        // through to the default case.
                        this.CloneDriveType = powerRating.DriveType;
                    } else {
                        success = false;
                        errorString = "Drive type unknown.";
                    }
                }
                if (success) {
                    // Get_Drive_ID fills the shared static Drive_ID_Info. Only after it succeeds
                    // is the progress bar sized from readSet's group counts and the download run.
                    if (!this.SerialComm.Get_Drive_ID(driveAddress, SynMessExist, ref MainForm.Drive_ID_Info)) {
                        success = false;
                        errorString = "Drive version number unknown";
                    } else {
                        this.InitializeProgressbar_Download(readSet.paraTotalNumbers_Group1_4, readSet.paraTotalNumbers_Group5_6, readSet.paraTotalNumbers_Group0, dspVersion);
                        // The download result becomes success, but the firmware adjustments below
                        // are applied to readSet whether or not the download succeeded.
                        success = this.DownloadFromDriveToPDA(this.SerialComm, readSet, driveAddress, SynMessExist, dspVersion, this);
                        // For firmware below 220, except type 1 drives, readSet is rearranged
                        // here, and UploadFromPDAToDrive has matching steps for the same versions.
                        // Below 200, fixed values are written into range parameter (3,2) instead.
                        if (dspVersion < 220 && powerRating.DriveType != 1)
                            if (dspVersion < 200) {
                                int[] rangeValues = new int[6];
                                rangeValues[0] = 85;
                                rangeValues[1] = 99;
                                rangeValues[2] = 50;
                                rangeValues[3] = 2;
                                rangeValues[4] = 3;
                                readSet.WriteRangPara_IV(rangeValues, 3, 2);
                            } else {
                                // The order of these steps matters. Extra index 4 is read into
                                // oldIndex4 before it is overwritten with index 5, and index 5 then
                                // takes the range parameter (3,2). Reordering them would lose the
                                // old index 4 value, which is needed for rangeValues[0].
                                readSet.WriteExtraPara_IV(readSet.ReadExtraPara_IV(0, 2) * 10, 0, 2);
                                oldIndex4 = readSet.ReadExtraPara_IV(0, 4);
                                readSet.WriteExtraPara_IV(readSet.ReadExtraPara_IV(0, 5), 0, 4);
                                readSet.WriteExtraPara_IV(readSet.ReadRangePara_Current_IV(3, 2), 0, 5);
                                int[] rangeValues = new int[6];
                                rangeValues[0] = oldIndex4;
                                rangeValues[1] = 99;
                                rangeValues[2] = 50;
                                rangeValues[3] = 2;
                                rangeValues[4] = 3;
                                readSet.WriteRangPara_IV(rangeValues, 3, 2);
                            }
                    }
                }
                // This runs even if the download failed. The cast holds because, with dspVersion
                // 300, case 6 above creates a Para_3GVL.
                if (powerRating.DriveType == 6 && dspVersion == 300)
                    ((Para_3GVL)readSet).Convert300To301();
                if (success) {
                    this.SetStatusBarText("Parameter transfer from Drive to PC successful");
                    // The conversion for dspVersion runs before the range values are read below.
                    readSet.WriteParaSet_ConvertInternalValue(dspVersion);
                    readSet.commAddress = (int)this.DriveAddress_numericUpDown.Value;
                    // For types other than E2 and 9, the current and maximum display values at two
                    // positions in group index 0 are compared with 500. The first position comes
                    // from Get_ParaIndex for 9 and the second is index 0. Text that does not parse
                    // as a number counts as not above 500.
                    if (readSet.driveType != DriveType.E2_Default && 9 != readSet.driveType) {
                        currentAbove500 = false;
                        maxAbove500 = false;
                        int ParaNO = 1;
                        int GroupNO = 0;
                        readSet.Get_ParaIndex(ref ParaNO, 9, ref GroupNO);
                        if (double.TryParse(readSet.ReadRangePara_Current_DV(0, GroupNO), out value) && value > 500.0)
                            currentAbove500 = true;
                        if (double.TryParse(readSet.ReadRangePara_Current_DV(0, 0), out value) && value > 500.0)
                            currentAbove500 = true;
                        if (double.TryParse(readSet.ReadRangePara_Max_DV(0, GroupNO), out value) && value > 500.0)
                            maxAbove500 = true;
                        if (double.TryParse(readSet.ReadRangePara_Max_DV(0, 0), out value) && value > 500.0)
                            maxAbove500 = true;
                        // When a maximum is above 500 and the set is type 0 with a current value
                        // also above 500, the set is reclassified as type 9 and takes its firmware
                        // version from the parameter file. In every other max-above-500 case,
                        // ModifyParaSet is applied at the position Get_ParaIndex returns for 26.
                        if (maxAbove500) {
                            if (readSet.driveType == 0) {
                                if (currentAbove500) {
                                    readSet.driveType = 9;
                                    this.DriveFirmwareVersion = readSet.GetParaFileVersion();
                                } else {
                                    int ParaNO_1 = 2;
                                    int GroupNO_1 = 0;
                                    readSet.Get_ParaIndex(ref ParaNO_1, 26, ref GroupNO_1);
                                    readSet.ModifyParaSet(ParaNO_1 - 1, GroupNO_1, false);
                                    this.DriveFirmwareVersion = dspVersion;
                                }
                            } else {
                                int ParaNO_1 = 2;
                                int GroupNO_1 = 0;
                                readSet.Get_ParaIndex(ref ParaNO_1, 26, ref GroupNO_1);
                                readSet.ModifyParaSet(ParaNO_1 - 1, GroupNO_1, false);
                                // this.ParaSet is still the previously loaded set here, because
                                // readSet is installed further down. The firmware version
                                // therefore comes from that older set, and CloneData is cleared.
                                if (currentAbove500) {
                                    this.CloneData = (string[])null;
                                    this.DriveFirmwareVersion = (int)this.ParaSet.DriveVersion;
                                } else
                                    this.DriveFirmwareVersion = dspVersion;
                            }
                        } else
                            this.DriveFirmwareVersion = dspVersion;
                    } else
                        this.DriveFirmwareVersion = dspVersion;
                    // Groups 5 and 6 are marked usable only from firmware 200. The upload reads
                    // this flag to decide whether to send them.
                    if (dspVersion >= 200)
                        readSet.group5_6_Valid = true;
                    else
                        readSet.group5_6_Valid = false;
                    // readSet replaces ParaSet only on success; on failure or cancel the
                    // previously loaded set stays in place.
                    this.ParaSet = readSet;
                    this.SetDriveTypeText(this.ParaSet.Get_PowerRatingText());
                    this.DrawDriveTypeLabel(this.ParaSet.driveType, this.ParaSet.IsSinglePhaseDrive());
                    this.Text = this.ParaSet.fileName;
                    this.ParaSet.modified = true;
                } else if (this.AbortDownload) {
                    this.SetStatusBarText("Parameter transfer from Drive to PC cancelled by user.");
                    System.Windows.Forms.MessageBox.Show("Parameter transfer from Drive to PC cancelled.\n", "OptiStore V3", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                } else {
                    this.SetStatusBarText("Parameter transfer from Drive to PC failed.");
                    System.Windows.Forms.MessageBox.Show("Parameter transfer from Drive to PC failed.\n" + errorString, "OptiStore V3", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                }
                this.CloseParaTransferInterface();
                this.Comms_in_process = false;
                this.RedrawComboBoxListView(1, 1);
                this.toolStripButton_CancelTransfer.Enabled = false;
                return success;
            } catch (System.Exception ex) {
                this.toolStripButton_CancelTransfer.Enabled = false;
                this.CloseParaTransferInterface();
                this.Comms_in_process = false;
                System.Windows.Forms.MessageBox.Show(ex.Message, "OptiStore V3", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand, System.Windows.Forms.MessageBoxDefaultButton.Button1);
                return false;
            }
        }

        /// <summary>
        /// Sends each stored clone frame to the drive unchanged, then writes the completion flag.
        /// Returns false when there is no clone data, when a frame gets a result other than 0 or 3,
        /// or when the completion flag write fails. A null frame still advances the progress bar,
        /// while a frame whose first character is '0' is skipped without advancing it.
        /// </summary>
        private bool UploadCloneDataToDrive(SerialCommunication SerialComm, int TargetDriveAddress, bool SynMessExist) {
            string RXmessage = null;
            int progress = 0;
            if (this.CloneData == null)
                return false;
            for (int frame = 0; frame < this.CloneData.GetLength(0); ++frame) {
                this.DisplayProgress(true, progress, "");
                if (this.CloneData[frame] != null) {
                    if ('0' != this.CloneData[frame][0]) {
                        // The 7 and 5 are passed to CommunicateWithDrive_OPBusPlus just as in the
                        // other frame sends in this file. A result of 3 counts as done, the same
                        // as 0.
                        int result = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 7, this.CloneData[frame], ref RXmessage, 5, SynMessExist);
                        if (result == 0)
                            ++progress;
                        else if (3 == result)
                            ++progress;
                        else
                            return false;
                    }
                } else {
                    this.DisplayProgress(true, ++progress, "");
                }
            }
            // One step past the last frame count stands for the completion-flag write.
            this.DisplayProgress(true, progress + 1, "");
            if (SerialComm.WriteCompletedFlagToODPDrive(TargetDriveAddress, SynMessExist) != 0)
                return false;
            return true;
        }

        /// <summary>
        /// Writes ParaSet to the drive in this order: the range parameters and then the list
        /// parameters of groups 1 to 4, then extra groups 5 and 6, then the completion flag. Each
        /// value is adjusted for DSPVersion before it is sent. A non-zero write result stops the
        /// upload with false, and AbortDownload is checked before each parameter of groups 1 to 4.
        /// </summary>
        private bool UploadFromPDAToDrive(SerialCommunication SerialComm, int TargetDriveAddress, bool SynMessExist, int DSPVersion, int DriveType, MainForm main) {
            int progress = 0;
            string RtnStr = null;
            this.toolStripButton_CancelTransfer.Enabled = true;
            for (int GroupIndex = 0; GroupIndex < 4; ++GroupIndex) {
                int groupNO = GroupIndex + 1;
                // Only parameters that Judge_TransferPara_DownloadParaSet accepts for this
                // firmware are sent. For type 1 drives, group 4 is limited to parameters 1 and 2.
                for (int ParaIndex = 0; ParaIndex < this.ParaSet.ReadRangePara_Number(GroupIndex); ++ParaIndex) {
                    if (main.AbortDownload)
                        return false;
                    this.DisplayProgress(true, progress++, "");
                    int paraNO = this.ParaSet.ReadRangePara_ParaNO(GroupIndex, ParaIndex);
                    if (this.ParaSet.Judge_TransferPara_DownloadParaSet(groupNO, paraNO, DSPVersion) && (DriveType != 1 || groupNO != 4 || paraNO <= 2)) {
                        RtnStr = "";
                        // The display value is converted to its internal form and then truncated
                        // to the 16 bits each write carries.
                        this.ParaSet.Convert_RangePara_DV_IV(GroupIndex, ParaIndex, DSPVersion);
                        short data = (short)this.ParaSet.ReadRangePara_Current_IV(GroupIndex, ParaIndex);
                        // Below firmware 220, values are clamped or remapped for older firmware.
                        // Group 2 parameter 32 at 1200 becomes 1000, and on firmware 103 it then
                        // becomes 500. Below 200, group 3 parameter 2 at 0 is sent as 1.
                        if (DSPVersion < 220) {
                            if (DSPVersion < 200 && groupNO == 3) {
                                if (paraNO == 1) {
                                    if (data > 100)
                                        data = 100;
                                } else if (paraNO == 2) {
                                    if (data > 200)
                                        data = 200;
                                    else if (data == 0)
                                        data = 1;
                                }
                            }
                            // A zero in group 1 parameter 7 is replaced by that parameter's
                            // default.
                            if (groupNO == 1 && paraNO == 7) {
                                if (data == 0)
                                    data = System.Convert.ToInt16(this.ParaSet.ReadRangePara_Default_DV(GroupIndex, ParaIndex));
                            } else if (groupNO == 2) {
                                // Group 2 parameters 31 and 34 are sent divided by 10, so 150 goes
                                // out as 15.
                                if (paraNO == 31 || paraNO == 34)
                                    data /= 10;
                                else if (paraNO == 32) {
                                    if (data < 0)
                                        data = 0;
                                    else if (data > 1000)
                                        data = 1000;
                                    if (DSPVersion < 104 && data > 500)
                                        data = 500;
                                }
                            }
                            // Group 4 parameter 5 is taken from extra index 5 when groups 5 and 6
                            // are valid, and is fixed at 5 otherwise. Type 1 drives instead get 0
                            // for group 2 parameter 16.
                            if (DriveType != 1) {
                                if (groupNO == 4 && paraNO == 5)
                                    data = !this.ParaSet.group5_6_Valid ? (short)5 : (short)this.ParaSet.ReadExtraPara_IV(0, 5);
                            } else if (groupNO == 2 && paraNO == 16)
                                data = 0;
                        } else if (DSPVersion < 221) {
                            // This branch is reached only for firmware 220 exactly. Type 1 still
                            // gets 0 for group 2 parameter 16, and other types get the default
                            // when group 4 parameter 5 is 0.
                            if (DriveType == 1) {
                                if (groupNO == 2 && paraNO == 16)
                                    data = 0;
                            } else if (groupNO == 4 && paraNO == 5 && data == 0)
                                data = System.Convert.ToInt16(this.ParaSet.ReadRangePara_Default_DV(GroupIndex, ParaIndex));
                        }
                        // Group 2 parameter 27 is always sent as the target drive address instead
                        // of its stored value.
                        int result = groupNO != 2 || paraNO != 27 ? SerialComm.WriteParamToODPDrive(TargetDriveAddress, groupNO, paraNO, data, ref RtnStr, SynMessExist) : SerialComm.WriteParamToODPDrive(TargetDriveAddress, groupNO, paraNO, (short)TargetDriveAddress, ref RtnStr, SynMessExist);
                        if (result != 0) {
                            this.toolStripButton_CancelTransfer.Enabled = false;
                            return false;
                        }
                    }
                }
                // List parameters are sent as an index, and read-only ones are skipped.
                for (int ParaIndex = 0; ParaIndex < this.ParaSet.ReadListPara_Number(GroupIndex); ++ParaIndex) {
                    if (main.AbortDownload)
                        return false;
                    this.DisplayProgress(true, progress++, "");
                    int paraNO = this.ParaSet.ReadListPara_ParaNO(GroupIndex, ParaIndex);
                    if (!this.ParaSet.ReadListPara_ReadOnly(GroupIndex, ParaIndex) && this.ParaSet.Judge_TransferPara_DownloadParaSet(groupNO, paraNO, DSPVersion) && (DriveType != 1 || groupNO != 4 || paraNO <= 2)) {
                        RtnStr = "";
                        short internalValue_VersionCompatibleUpdate = this.GetListInternalValue_VersionCompatible_Update(groupNO, paraNO, GroupIndex, ParaIndex, DSPVersion, DriveType);
                        // Below firmware 221, group 2 parameter 30 indexes above 2 are sent as 0.
                        if (DSPVersion < 221 && groupNO == 2 && (paraNO == 30 && internalValue_VersionCompatibleUpdate > 2))
                            internalValue_VersionCompatibleUpdate = (short)0;
                        int result = SerialComm.WriteParamToODPDrive(TargetDriveAddress, groupNO, paraNO, internalValue_VersionCompatibleUpdate, ref RtnStr, SynMessExist);
                        if (result != 0) {
                            this.toolStripButton_CancelTransfer.Enabled = false;
                            return false;
                        }
                    }
                }
            }
            // Below firmware 200, or when groups 5 and 6 are not valid, a single frame of F0
            // followed by 0000 is sent in their place. The method then returns without writing the
            // completion flag.
            if (DSPVersion < 200 || !this.ParaSet.group5_6_Valid) {
                this.DisplayProgress(true, ++progress, "");
                RtnStr = "";
                string formattedMessage = "F0" + string.Format("{0:X4}", 0);
                int result = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 7, formattedMessage, ref RtnStr, 5, SynMessExist);
                if (result != 0) {
                    this.toolStripButton_CancelTransfer.Enabled = false;
                    return false;
                }
                this.toolStripButton_CancelTransfer.Enabled = false;
                return true;
            }
            for (int extraGroup = 0; extraGroup < 2; ++extraGroup) {
                int groupNO = extraGroup + 5;
                // Extra parameters are numbered from 1, so index 0 is sent as parameter 1.
                for (int ParaIndex = 0; ParaIndex < this.ParaSet.ReadExtraPara_Number(extraGroup); ++ParaIndex) {
                    this.DisplayProgress(true, ++progress, "");
                    int paraNO = ParaIndex + 1;
                    RtnStr = "";
                    short data = (short)this.ParaSet.ReadExtraPara_IV(extraGroup, ParaIndex);
                    // These are the counterparts of the steps ReadParamsFromDrive runs for the
                    // same firmware range. Index 2 is divided by 10, index 4 takes the current
                    // value of range parameter (3,2), and index 5 takes extra index 4.
                    if (DSPVersion < 220 && DriveType != 1 && extraGroup == 0) {
                        if (ParaIndex == 2)
                            data /= 10;
                        else if (ParaIndex == 4)
                            data = (short)this.ParaSet.ReadRangePara_Current_IV(3, 2);
                        else if (ParaIndex == 5)
                            data = (short)this.ParaSet.ReadExtraPara_IV(0, 4);
                    }
                    // The frame is the group digit, the parameter character and the value as four
                    // hex digits. Group 5, parameter 3 and value 250 give 5300FA, and a short of
                    // -1 is written as FFFF.
                    string formattedMessage = string.Concat((char)(48 + groupNO), (char)(48 + paraNO), string.Format("{0:X4}", data));
                    int result = SerialComm.CommunicateWithDrive_OPBusPlus(TargetDriveAddress, 7, formattedMessage, ref RtnStr, 5, SynMessExist);
                    if (result != 0) {
                        // Result 3 skips the rest of this group, and progress is advanced by the
                        // unsent count so the bar stays aligned. With 8 parameters and a 3 at
                        // index 2, progress grows by 5.
                        if (3 == result) {
                            progress += this.ParaSet.ReadExtraPara_Number(extraGroup) - ParaIndex - 1;
                            break;
                        }
                        this.toolStripButton_CancelTransfer.Enabled = false;
                        return false;
                    }
                }
            }
            // The last progress step is shown before the completion flag is written, and a
            // non-zero flag result fails the upload.
            this.DisplayProgress(true, ++progress, "");
            if (SerialComm.WriteCompletedFlagToODPDrive(TargetDriveAddress, SynMessExist) != 0) {
                this.toolStripButton_CancelTransfer.Enabled = false;
                return false;
            }
            this.toolStripButton_CancelTransfer.Enabled = false;
            return true;
        }

        /// <summary>
        /// Returns the list index to send for one list parameter, and only firmware below 200
        /// remaps it. Group 1 parameter 6 is forced to 0 for type 0 drives on firmware 104 to 199.
        /// Group 2 parameter 11 at index 10 is sent as 8, and group 2 parameter 24 set to Auto is
        /// sent as its default index.
        /// </summary>
        private short GetListInternalValue_VersionCompatible_Update(int GroupNO, int ParaNO, int GroupIndex, int ParaIndex, int DSPVersion, int DriveType) {
            if (DSPVersion < 200) {
                switch (GroupNO) {
                    case 1:
                        switch (ParaNO) {
                            case 6:
                                return DriveType == 0 && DSPVersion > 103 ? (short)0 : (short)this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex);
                            default:
                                return (short)this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex);
                        }
                    case 2:
                        switch (ParaNO) {
                            case 11:
                                return this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex) == 10 ? (short)8 : (short)this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex);
                            case 24:
                                return this.ParaSet.ReadListPara_CurrentSelection(GroupIndex, ParaIndex) == "Auto" ? (short)this.ParaSet.ReadListPara_DefaultIndex(GroupIndex, ParaIndex) : (short)this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex);
                            default:
                                return (short)this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex);
                        }
                    default:
                        return (short)this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex);
                }
            } else
                return (short)this.ParaSet.ReadListPara_CurrentIndex(GroupIndex, ParaIndex);
        }

        /// <summary>
        /// Locks the editing controls and shows a zeroed progress bar for a parameter transfer,
        /// which CloseParaTransferInterface undoes. Unlike the firmware-update variant, this one
        /// also locks the real-time checkbox.
        /// </summary>
        private void DisplayParaTransferInterface() {
            this.MainParameter_listView.Enabled = false;
            this.toolStripButton_transferFromDrive.Enabled = false;
            this.toolStripButton_transferToDrive.Enabled = false;
            this.toolStrip_standard.Enabled = false;
            this.menuStrip_main.Enabled = false;
            this.ParaGroup_comboBox.Enabled = false;
            this.DriveAddress_numericUpDown.Enabled = false;
            this.textBox_userDescription.Enabled = false;
            this.SetProgressValue(0);
            this.toolStripProgressBar1.Visible = true;
            this.checkBox_RealTimeUpdate.Enabled = false;
        }

        private void CloseParaTransferInterface() {
            this.MainParameter_listView.Enabled = true;
            this.toolStripButton_transferFromDrive.Enabled = true;
            // Transfer to drive stays disabled while real-time update is checked.
            this.toolStripButton_transferToDrive.Enabled = !this.checkBox_RealTimeUpdate.Checked;
            this.toolStrip_standard.Enabled = true;
            this.menuStrip_main.Enabled = true;
            this.ParaGroup_comboBox.Enabled = true;
            this.DriveAddress_numericUpDown.Enabled = true;
            this.textBox_userDescription.Enabled = true;
            this.toolStripProgressBar1.Visible = false;
            this.checkBox_RealTimeUpdate.Enabled = true;
        }

        /// <summary>
        /// Firmware-update counterpart of DisplayParaTransferInterface, undone by
        /// RestoreMainInterface. The progress maximum is one less than the length of
        /// FirmwareUpdateMessStr for either reply length, and the real-time checkbox is left as it
        /// is.
        /// </summary>
        private void DisplayFirmwareUpdateInterface() {
            this.SetProgressMax(this.FirmwareUpdateReplyLength == 13 ? this.FirmwareUpdateMessStr.Length - 1 : this.FirmwareUpdateMessStr.Length - 1);
            this.SetStatusBarText("Updating Firmware: 0%");
            this.MainParameter_listView.Enabled = false;
            this.toolStripButton_transferFromDrive.Enabled = false;
            this.toolStripButton_transferToDrive.Enabled = false;
            this.toolStrip_standard.Enabled = false;
            this.menuStrip_main.Enabled = false;
            this.ParaGroup_comboBox.Enabled = false;
            this.DriveAddress_numericUpDown.Enabled = false;
            this.textBox_userDescription.Enabled = false;
            this.SetProgressValue(0);
            this.toolStripProgressBar1.Visible = true;
        }

        private void RestoreMainInterface() {
            this.MainParameter_listView.Enabled = true;
            this.toolStripButton_transferFromDrive.Enabled = true;
            this.toolStripButton_transferToDrive.Enabled = !this.checkBox_RealTimeUpdate.Checked;
            this.toolStrip_standard.Enabled = true;
            this.menuStrip_main.Enabled = true;
            this.ParaGroup_comboBox.Enabled = true;
            this.DriveAddress_numericUpDown.Enabled = true;
            this.textBox_userDescription.Enabled = true;
            this.toolStripProgressBar1.Visible = false;
        }

        private string GetUserDescription() {
            return this.textBox_userDescription.Text;
        }

        private void SetUserDescription(string value) {
            this.textBox_userDescription.Text = value;
        }

        /// <summary>
        /// Rebuilds the text that SetDriveTypeText split apart, appending the phase suffix chosen
        /// from the label.
        /// </summary>
        private string GetDriveTypeText() {
            if (this.MotorType_label.Text == "3-Phase")
                return this.DriveType_textBox.Text + " 3 phase output";
            return this.MotorType_label.Text == "1-Phase" ? this.DriveType_textBox.Text + " 1 phase output" : "FIXME";
        }

        /// <summary>
        /// Any value without "3 phase" is treated as single phase. For example, "5.5kW 3 phase
        /// output" sets the label to 3-Phase and the box to 5.5kW.
        /// </summary>
        private void SetDriveTypeText(string value) {
            if (value.IndexOf("3 phase") != -1) {
                this.MotorType_label.Text = "3-Phase";
                value = value.Replace(" 3 phase output", "");
            } else {
                this.MotorType_label.Text = "1-Phase";
                value = value.Replace(" 1 phase output", "");
            }
            this.DriveType_textBox.Text = value;
        }
        /// <summary>
        /// Type 8 from the configuration is replaced by DEFAULTTYPE before the default set is
        /// built. A command-line argument is opened as a parameter file; element 0 of
        /// GetCommandLineArgs is the program itself, so a count above 1 means an argument was
        /// given.
        /// </summary>
        private void MainForm_Load(object sender, System.EventArgs e) {
            Initialize_DefaultGUI();
            if (8 == Configurations.DriveType)
                Configurations.DriveType = DEFAULTTYPE;
            New_Para_Default(Configurations.DriveType, Configurations.Language, Configurations.PowerUnit);
            DrawMainGUI();
            if (1 < System.Environment.GetCommandLineArgs().GetLength(0)) {
                OpenFile_WDP(System.Environment.GetCommandLineArgs()[1]);
                this.textBox_userDescription.Focus();
                SetSelectedGroup(1);
                DrawMainGUI();
            }
            SetStatusBarText("Default parameter set loaded");
        }

        private void newToolStripMenuItem_Click(object sender, System.EventArgs e) {
            // Blocked while real-time mode is both visible and checked. Otherwise the user may
            // save first, and then a default set of the current drive type is loaded.
            if (this.checkBox_RealTimeUpdate.Visible && this.checkBox_RealTimeUpdate.Checked) {
                int num = (int)System.Windows.Forms.MessageBox.Show("You cannot create a new parameter set while in real-time mode.");
            } else {
                this.PromptUserSave();
                this.New_DefaultParaSet();
            }
        }

        private void New_DefaultParaSet() {
            New_DefaultParaSet(ParaSet.driveType);
        }

        /// <summary>
        /// Builds a fresh default set of the given type, keeping the current language and power
        /// unit. DriveFirmwareVersion is reset to DEFAULT_ODP_VERSION first, then overridden for
        /// type 6 from the new set. Type 8 and other unlisted codes show a message and keep the
        /// current set, but the menus and view are still redrawn. An E2 set keeps the phase count
        /// of the current set.
        /// </summary>
        private void New_DefaultParaSet(int typeOfDrive) {
            DriveFirmwareVersion = DEFAULT_ODP_VERSION;
            switch (typeOfDrive) {
                case 0:
                    ParaSet = new Para_3GV(ParaSet.language, ParaSet.powerUnit);
                    break;
                case 9:
                    ParaSet = new Para_3GV(ParaSet.language, ParaSet.powerUnit);
                    ParaSet.driveType = 9;
                    break;
                case 1:
                    ParaSet = new Para_VTC(ParaSet.language, ParaSet.powerUnit);
                    break;
                case 3:
                    ParaSet = new Para_3GVW(ParaSet.language, ParaSet.powerUnit);
                    break;
                case 5:
                    ParaSet = new Para_3GVP(ParaSet.language, ParaSet.powerUnit);
                    break;
                case 6:
                    ParaSet = new Para_3GVL(ParaSet.language, ParaSet.powerUnit);
                    DriveFirmwareVersion = (int)ParaSet.DriveVersion;
                    break;
                case 7:
                    ParaSet = new Para_3GVC(ParaSet.language, ParaSet.powerUnit);
                    break;
                case 4:
                    ParaSet = new Para_GP(ParaSet.language, ParaSet.powerUnit);
                    break;
                case DriveType.E2_Default:
                    ParaSet = new Para_E2(ParaSet.language, ParaSet.powerUnit, (ParaSet.IsSinglePhaseDrive() ? 1 : 3));
                    DriveFirmwareVersion = ParaSet.IsSinglePhaseDrive() ? 103 : 103;
                    break;
                default:
                    System.Windows.Forms.MessageBox.Show("Invalid drive type in New_DefaultParaSet");
                    break;
            }
            CreateLanguageMenuItems();
            DrawMainGUI();
            SetStatusBarText("Default parameter set loaded");
        }

        private void openToolStripMenuItem_Click(object sender, System.EventArgs e) {
            if (this.checkBox_RealTimeUpdate.Visible && this.checkBox_RealTimeUpdate.Checked) {
                int num = (int)System.Windows.Forms.MessageBox.Show("You cannot open a parameter set while in real-time mode.");
            } else {
                // A modified set offers to save. Cancel stops, Yes stops if the save does not
                // complete, and No opens without saving.
                if (ParaSet.modified) {
                    switch (System.Windows.Forms.MessageBox.Show("Do you want to save changes?", "OptiStore V3", System.Windows.Forms.MessageBoxButtons.YesNoCancel, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1)) {
                        case System.Windows.Forms.DialogResult.Cancel:
                            return;
                        case System.Windows.Forms.DialogResult.Yes:
                            if (!SaveFileAs())
                                return;
                            break;
                    }
                }
                // When OpenFile(true) returns false, the view is left as it was.
                if (OpenFile(true)) {
                    this.textBox_userDescription.Focus();
                    SetSelectedGroup(1);
                    DrawMainGUI();
                }
            }
        }

        /// <summary>
        /// The toolbar button runs the same save path as the menu item.
        /// </summary>
        private void saveToolStripButton_Click(System.Object sender, System.EventArgs e) {
            saveToolStripMenuItem_Click(sender, e);
        }

        private void saveToolStripMenuItem_Click(object sender, System.EventArgs e) {
            File_Save();
        }

        private void saveAsToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
            SaveFileAs();
        }

        private void exportToolStripMenuItem_Click(System.Object sender, System.EventArgs e) {
            // Export happens only when the dialog is confirmed, and the chosen name is passed to
            // File_Export.
            if (System.Windows.Forms.DialogResult.OK == saveFileDlg1.ShowDialog()) {
                File_Export(saveFileDlg1.FileName);
            }
        }
    }
}
