/*
 * Builds a plain-text export of the current parameter set, handles menu, toolbar and control
 * events that change ParaSet or its settings, checks a firmware upgrade file against a connected
 * drive, and opens the parameter edit dialogs. File_Export walks the printable groups of ParaSet
 * and formats each row through Get_ExportString. UpdatingFileCompatible calls DecryptFileInfo
 * first, which fills DSPUpdatingFileInfoProcessed or IOUpdatingFileInfoProcessed depending on
 * FirmwareUpdateReplyLength, then parses that text by the positions of its underscores. Activating
 * a list row runs a chain of guards, then opens a list or range dialog; in real-time mode an
 * accepted value is also sent to the selected drive while timer_realTime is stopped.
 */
using System;
using System.Drawing;
using System.Resources;

using System.Windows.Forms;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Text;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Web.Services.Protocols;

namespace OptiStore
{
    /// <summary>
    /// Summary user description for MainForm.
    /// </summary>
    public partial class MainForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Builds the whole export text in memory and only then writes it to FullFileName. An
        /// unrecognised drive type shows a message and returns before the file is opened, so no
        /// file is created in that case.
        /// </summary>
        void File_Export(string FullFileName)
        {
            string AllParameter = "";
            string DriveTypeString = "";
            switch (ParaSet.driveType)
            {
                case (int)Types.TYPE_EN5:		// 3GV
                    DriveTypeString = "3GV";
                    break;
                case (int)Types.TYPE_HV:		// 3GV-S
                    DriveTypeString = "3GV-S";
                    break;
                case (int)Types.TYPE_VTC:		// VTC
                    DriveTypeString = "VTC";
                    break;
                case (int)Types.TYPE_EN7:		// 3GV-MICRO
                    DriveTypeString = "3GV-M";
                    break;
                case (int)Types.TYPE_EN6:		// 3GV-WALL
                    DriveTypeString = "3GV-W";
                    break;
                case (int)Types.TYPE_EN3C:	// 3GV-C
                    DriveTypeString = "3GV-C";
                    break;
                case (int)Types.TYPE_EN3L:	// 3GV-L
                    DriveTypeString = "3GV-L";
                    break;
                case (int)Types.TYPE_EN3PU:	// 3GV-P
                    DriveTypeString = "3GV-P";
                    break;
                case (int)Types.TYPE_GP:		// GP
                    DriveTypeString = "GP";
                    break;
                // DEFAULTTYPE is exported as "E2", and that label also switches Get_ExportString
                // to the E2 numbering style below.
                case DEFAULTTYPE:		        // E2
                    DriveTypeString = "E2";
                    break;
                default:
                    DriveTypeString = "";
                    MessageBox.Show("Missing Drive Type in File_Export()");
                    return;
            }
            AllParameter = AllParameter + DriveTypeString + " Parameter Set\r\n\r\n";
            AllParameter = AllParameter + "User Application:  " + GetUserDescription() + "\r\n\r\n";
            // Number of group lists to print: 4 by default, 5 when group 0 is shown, 7 when groups
            // 5 and 6 are shown. ShowGroup5And6 is tested first, so it wins when both hold.
            int CurrentListNum = 4;
            if (ParaSet.ShowGroup5And6())
                CurrentListNum = 7;
            else if (ParaSet.ShowGroup0())
                CurrentListNum++;
            // GroupNum is the modulus that turns the loop counter into a group number. With 4
            // lists it becomes 5, so the groups are 1..4. With 5 lists they are 1,2,3,4,0. With 7
            // lists they are 1..6,0, so group 0 is always printed last.
            int GroupNum = CurrentListNum;
            if (4 == GroupNum)
                GroupNum++;
            for (int i = 0; i < CurrentListNum; i++)
            {
                // Example with CurrentListNum 7: i = 6 gives (6 + 1) % 7 = 0, which is group 0.
                int GroupNO = (i + 1) % GroupNum;
                ListViewItem[] ParameterItems = ParaSet.ListView_ParameterSet_CreateItems_Printable(GroupNO);
                // Entries of the printable array can be null; those rows are skipped without
                // output.
                for (int x = 0; x <= ParameterItems.GetUpperBound(0); x++)
                {
                    if (ParameterItems[x] != null)
                    {
                        Get_ExportString(GroupNO, ParameterItems[x], ref AllParameter, DriveTypeString != "E2");

                        // For VTC, the fourth printed list stops after its second non-null row (x
                        // == 1), so any later rows of that group are left out.
                        if (DriveTypeString == "VTC" && i == 3 && 1 == x)
                            break;
                    }
                }
                // Each group ends with a blank line pair, even when it produced no rows.
                AllParameter += "\r\n\r\n";
            }
            ///////////////////////////////////////////////////////////////////////
            try
            {
                // FileMode.Create overwrites an existing file. Encoding.Unicode writes UTF-16
                // little-endian with a byte order mark.
                FileStream ParameterData = new FileStream(FullFileName, FileMode.Create);
                using (StreamWriter w = new StreamWriter(ParameterData, Encoding.Unicode))
                {
                    w.Write(AllParameter);
                    w.Close();
                }
            }
            catch (Exception Excp)
            {
                // Any error from opening or writing the file is reported to the user and not
                // rethrown.
                MessageBox.Show("Failed to export the document.\n" + Excp.Message, "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
            }
        }

        /// <summary>
        /// Appends one fixed-width export line for a list row: the optional PARAMETER column plus
        /// the P-number padded to 8 characters, two spaces, the name padded to 42 characters plus a
        /// space, then the value and CRLF.
        /// </summary>
        void Get_ExportString(int GroupNO, ListViewItem ParameterItems, ref string ExportString, bool AddGroupNum)
        {
            // Group number 7 is printed as group 0.
            if (7 == GroupNO)
                GroupNO = 0;
            string ParaName = ParameterItems.SubItems[(int)Monitor.FormatColumns.NAME].Text;
            string FormatName = string.Format("{0,-42} ", ParaName);
            string FormatNO;
            // With AddGroupNum set, group 2 and number "05" give "P2-05". Without it (E2 style),
            // group 2 gives "P-0005" and group 1 gives "P-05". Rows with an empty number get five
            // spaces instead.
            if (ParameterItems.SubItems[(int)Monitor.FormatColumns.NUMBER].Text != "")
                FormatNO = "P" + (AddGroupNum ? Convert.ToString(GroupNO) + "-" : GroupNO > 1 ? "-00" : "-") + ParameterItems.SubItems[(int)Monitor.FormatColumns.NUMBER].Text;
            else
                FormatNO = "     ";
            // Rows with more than three subitems carry a PARAMETER column, which is placed in
            // front of the P-number; shorter rows get a single space there.
            if (ParameterItems.SubItems.Count > 3)
                ExportString += string.Format("{0,-8}", ParameterItems.SubItems[(int)Monitor.FormatColumns.PARAMETER].Text + FormatNO);
            else
                ExportString += string.Format("{0,-8}", " " + FormatNO);
            ExportString += "  " + FormatName + ParameterItems.SubItems[(int)Monitor.FormatColumns.VALUE].Text + "\r\n";
        }

        /// <summary>
        /// Toolbar buttons reuse the menu handlers so both paths behave the same.
        /// </summary>
        private void openToolStripButton_Click(object sender, System.EventArgs e)
        {
            openToolStripMenuItem_Click(sender, e);
        }

        private void newToolStripButton_Click(object sender, System.EventArgs e)
        {
            newToolStripMenuItem_Click(sender, e);
        }

        private void kWToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Runs only when the unit actually changes. Choosing the unit already in use leaves
            // the current parameter set untouched.
            if (ParaSet.powerUnit != "kW")
            {
                // The user is offered a save first because New_DefaultParaSet below replaces the
                // current parameter set with defaults.
                PromptUserSave();
                ParaSet.SetHP(false);
                Configurations.PowerUnit = "kW";
                // Configurations.PowerUnit is stored before the new default set is created.
                Registry_Write();
                New_DefaultParaSet();
            }
        }

        private void hPToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Same steps as the kW handler, with SetHP(true) and "HP".
            if (ParaSet.powerUnit != "HP")
            {
                PromptUserSave();
                ParaSet.SetHP(true);
                Configurations.PowerUnit = "HP";
                Registry_Write();
                New_DefaultParaSet();
            }
        }

        private void ParaGroup_comboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Acts only while the combo box has focus, so index changes made while it is unfocused
            // do not redraw the list.
            if (ParaGroup_comboBox.Focused)
            {
                int GroupNo = GetSelectedGroup();
                // The combo box reports group 0 as index value 7.
                if (GroupNo == 7)    //Group 0
                    GroupNo = 0;
                DrawMainParameterListView(GroupNo);
            }
        }

        private void CommCancelButton_Click(object sender, System.EventArgs e)
        {
            // The abort flag is set on every click, whether or not real-time update is on.
            AbortDownload = true;

            if (checkBox_RealTimeUpdate.Checked)
            {
                monitor.AbortRescan();
                // Real-time update is unchecked only once the monitor reports that it is no longer
                // rescanning.
                if (!monitor.RescanForDrives)
                {
                    checkBox_RealTimeUpdate.Checked = false;
                }
            }
        }

        void DriveAddress_numericUpDown_ValueChanged(object sender, System.EventArgs e)
        {
            // The set is marked modified only when the address really differs, so re-setting the
            // same value does not flag unsaved changes.
            if (ParaSet.commAddress != (int)DriveAddress_numericUpDown.Value)
            {
                ParaSet.commAddress = (int)DriveAddress_numericUpDown.Value;
                ParaSet.modified = true;
            }
        }

        private void textBox_userDescription_TextChanged(object sender, System.EventArgs e)
        {
            // Only edits made while the box has focus update the set and mark it modified; text
            // set while it is unfocused is ignored.
            if (textBox_userDescription.Focused)
            {
                ParaSet.userDescription = GetUserDescription();
                ParaSet.modified = true;
            }
        }

        private void writeProtectToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // Toggles the flag and keeps the menu check mark in step with it.
            ParaSet.writeProtect = !ParaSet.writeProtect;
            writeProtectToolStripMenuItem.Checked = ParaSet.writeProtect;
        }

        /// <summary>
        /// Returns true when the loaded upgrade file suits the drive in DriveInformation. Otherwise
        /// it returns false and puts a user-facing reason in UpdatingFileCompatibleResult. A reply
        /// length of 13 selects the DSP file layout; any other length selects the IO layout.
        /// </summary>
        private bool UpdatingFileCompatible(ref string UpdatingFileCompatibleResult, SerialCommunication.DriveInfo_Upgrade DriveInformation)
        {
            // Decoding must succeed first, because the parsing below reads the processed strings
            // that DecryptFileInfo sets.
            if (!DecryptFileInfo())
            {
                UpdatingFileCompatibleResult = "The upgrade file has incorrect format.";
                return false;
            }
            if (13 == FirmwareUpdateReplyLength)
            {
                try
                {
                    Regex r = new Regex("_"); // Split on _.
                    MatchCollection ms = r.Matches(DSPUpdatingFileInfoProcessed);

                    // Every field is located relative to the underscore matches in ms. A string
                    // with too few underscores or non-numeric text throws, and the catch below
                    // reports a format error.
                    int UpgradeFileDriveSizeInt = Convert.ToInt32(DSPUpdatingFileInfoProcessed.Substring(1, 1));
                    int UpgradeFileDriveVoltageInt = Convert.ToInt32(DSPUpdatingFileInfoProcessed.Substring(ms[0].Index + 1, 3));
                    // A 575 V file rating is compared as 600 V.
                    if (575 == UpgradeFileDriveVoltageInt)
                        UpgradeFileDriveVoltageInt = 600;
                    // The capacity text runs from after the second underscore up to two characters
                    // before the third; those two characters are the unit. For example "7.5"
                    // becomes 750.
                    int UpgradeFileDriveCapacityInt = (int)(float.Parse(DSPUpdatingFileInfoProcessed.Substring(ms[1].Index + 1, ms[2].Index - ms[1].Index - 3), NumberStyles.Any, us.NumberFormat) * 100);
                    string UpgradeFileDriveCapacityUnit = DSPUpdatingFileInfoProcessed.Substring(ms[2].Index - 2, 2);
                    // Four serial digits follow the third underscore, and two low serial digits
                    // follow those.
                    int UpgradeFileDriveSerialNOInt = Convert.ToInt32(DSPUpdatingFileInfoProcessed.Substring(ms[2].Index + 1, 4));
                    int UpgradeFileDriveSNLowInt = Convert.ToInt32(DSPUpdatingFileInfoProcessed.Substring(ms[2].Index + 5, 2));
                    // Versions combine a four-character decimal with two extra digits: "3.01" with
                    // "05" gives 3.01 × 10000 + 5 = 30105.
                    int UpgradeFileDriveVersion = (int)Math.Round(float.Parse(DSPUpdatingFileInfoProcessed.Substring(ms[3].Index + 1, 4), NumberStyles.Any, us.NumberFormat) * 10000 + Convert.ToInt32(DSPUpdatingFileInfoProcessed.Substring(ms[4].Index - 2, 2)));
                    // The "To" value is the lowest accepted target version and "From" the highest,
                    // as the range check below shows.
                    int UpgradeFileDriveVersion_To_Int = (int)Math.Round(float.Parse(DSPUpdatingFileInfoProcessed.Substring(ms[4].Index + 1, 4), NumberStyles.Any, us.NumberFormat) * 10000 + Convert.ToInt32(DSPUpdatingFileInfoProcessed.Substring(ms[4].Index + 6, 2)));
                    int UpgradeFileDriveVersion_From_Int = (int)Math.Round(float.Parse(DSPUpdatingFileInfoProcessed.Substring(ms[5].Index + 1, 4), NumberStyles.Any, us.NumberFormat) * 10000 + Convert.ToInt32(DSPUpdatingFileInfoProcessed.Substring(ms[5].Index + 6, 2)));
                    char UpgradeFileDriveType = Convert.ToChar(DSPUpdatingFileInfoProcessed.Substring(ms[6].Index + 1, 1));

                    // When a file of version 30000 or later targets an HP drive still below 30000,
                    // some size 5 and 6 power values are raised before the power rating
                    // comparison, e.g. size 6 at 17500 is compared as 20000.
                    if (UpgradeFileDriveVersion >= 30000 && "HP" == DriveInformation.TargetDrivePowerUnit
                       && DriveInformation.TargetDriveDSPSoftwareVersion < 30000)
                    {
                        switch (DriveInformation.TargetDriveSize)
                        {
                            case 5:
                                if (12000 == DriveInformation.TargetDrivePowerValue)
                                    DriveInformation.TargetDrivePowerValue = 15000;
                                break;
                            case 6:
                                switch (DriveInformation.TargetDrivePowerValue)
                                {
                                    case 15000:
                                        DriveInformation.TargetDrivePowerValue = 16000;
                                        break;
                                    case 17500:
                                        DriveInformation.TargetDrivePowerValue = 20000;
                                        break;
                                    case 21000:
                                        DriveInformation.TargetDrivePowerValue = 25000;
                                        break;
                                }
                                break;
                        }
                    }

                    // The drive type must be a single hexadecimal digit; anything else counts as a
                    // bad format.
                    if (!((UpgradeFileDriveType >= '0' && UpgradeFileDriveType <= '9') || (UpgradeFileDriveType >= 'A' && UpgradeFileDriveType <= 'F')))
                    {
                        UpdatingFileCompatibleResult = "The upgrade file has incorrect format.";
                        return false;
                    }

                    // Types 0, 2–6 and 9 may not target VTC or 3GV-C drives. Type 1 targets only
                    // VTC and type 7 only 3GV-C. Type F targets anything but 3GV-C.
                    switch (UpgradeFileDriveType)
                    {
                        case '0':   //3GV
                        case '2':   //XR
                        case '3':   //OMNI
                        case '4':   //VTC EN05
                        case '5':   //VTC PCB
                        case '6':   //3GV-MICRO
                        case '9':   //3GV-S/3GV-WALL/3GV-EN3PU/XR-S
                            if (DriveInformation.TargetDriveType == "VTC")
                            {
                                UpdatingFileCompatibleResult = "Selected upgrade file can not be used to upgrade VTC drive.";
                                return false;
                            }

                            if (DriveInformation.TargetDriveType == "3GV-C")
                            {
                                UpdatingFileCompatibleResult = "Selected upgrade file can not be used to upgrade 3GV-C drive.";
                                return false;
                            }
                            break;
                        case '1':   //VTC
                            if (DriveInformation.TargetDriveType != "VTC")
                            {
                                UpdatingFileCompatibleResult = "The upgrade file can only be used to upgrade the same type of drive.\n" +
                                                               "Upgrade file type: VTC\n" +
                                                               "Target drive type: " + DriveInformation.TargetDriveType;
                                return false;
                            }
                            break;
                        case '7':   //3GV-C
                            if (DriveInformation.TargetDriveType != "3GV-C")
                            {
                                UpdatingFileCompatibleResult = "The upgrade file can only be used to upgrade the same type of drive.\n" +
                                                               "Target drive type: 3GV-C";
                                return false;
                            }
                            break;
                        case 'F':
                            if (DriveInformation.TargetDriveType == "3GV-C")
                            {
                                UpdatingFileCompatibleResult = "The upgrade file can only be used to upgrade the same type of drive.\n" +
                                                               "Target drive type: 3GV-C";
                                return false;
                            }
                            break;
                        // Remaining hex digits (8 and A–E) are rejected as unknown types.
                        default:
                            UpdatingFileCompatibleResult = "Upgrade file contains unrecognized drive type.";
                            return false;
                    }

                    // Versions are compared after integer division, so the last digits are
                    // ignored. With target 30105, To 30000 and From 30299, the factor is 1000, all
                    // three become 30, and the check passes.
                    int CompareFactor = 100;
                    if (DriveInformation.TargetDriveDSPSoftwareVersion >= 30000)
                        CompareFactor = 1000;
                    if (DriveInformation.TargetDriveDSPSoftwareVersion / CompareFactor < (UpgradeFileDriveVersion_To_Int / CompareFactor)  ||
                        DriveInformation.TargetDriveDSPSoftwareVersion / CompareFactor > (UpgradeFileDriveVersion_From_Int / CompareFactor))
                    {
                        // Dots are inserted two and five places from the end: 30105 becomes
                        // "301.05", then "3.01.05".
                        string UpgradeFileDriveVersion_To_String = UpgradeFileDriveVersion_To_Int.ToString();
                        UpgradeFileDriveVersion_To_String = UpgradeFileDriveVersion_To_String.Insert(UpgradeFileDriveVersion_To_String.Length - 2, ".");
                        UpgradeFileDriveVersion_To_String = UpgradeFileDriveVersion_To_String.Insert(UpgradeFileDriveVersion_To_String.Length - 5, ".");
                        string UpgradeFileDriveVersion_From_String = UpgradeFileDriveVersion_From_Int.ToString();
                        UpgradeFileDriveVersion_From_String = UpgradeFileDriveVersion_From_String.Insert(UpgradeFileDriveVersion_From_String.Length - 2, ".");
                        UpgradeFileDriveVersion_From_String = UpgradeFileDriveVersion_From_String.Insert(UpgradeFileDriveVersion_From_String.Length - 5, ".");
                        string UpgradeFileDriveVersion_String = UpgradeFileDriveVersion.ToString();
                        UpgradeFileDriveVersion_String = UpgradeFileDriveVersion_String.Insert(UpgradeFileDriveVersion_String.Length - 2, ".");
                        UpgradeFileDriveVersion_String = UpgradeFileDriveVersion_String.Insert(UpgradeFileDriveVersion_String.Length - 5, ".");
                        string TargetDriveVersion_String = DriveInformation.TargetDriveDSPSoftwareVersion.ToString();
                        TargetDriveVersion_String = TargetDriveVersion_String.Insert(TargetDriveVersion_String.Length - 2, ".");
                        TargetDriveVersion_String = TargetDriveVersion_String.Insert(TargetDriveVersion_String.Length - 5, ".");
                        // Equal bounds are reported as a single required version; otherwise the
                        // message gives the range.
                        if (UpgradeFileDriveVersion_To_Int == UpgradeFileDriveVersion_From_Int)
                            UpdatingFileCompatibleResult = "The upgrade file can only be used to upgrade the drive with version number " + UpgradeFileDriveVersion_To_String +
                                                           "\n\nUpgrade file version:\t" + UpgradeFileDriveVersion_String +
                                                           "\nTarget drive version:\t" + TargetDriveVersion_String;
                        else
                            UpdatingFileCompatibleResult = "The upgrade file can only be used to upgrade target drives with firmware version in the range " + UpgradeFileDriveVersion_To_String + " to " + UpgradeFileDriveVersion_From_String +
                                                           "\n\nUpgrade file version:\t" + UpgradeFileDriveVersion_String +
                                                           "\nTarget drive version:\t" + TargetDriveVersion_String;
                        return false;
                    }

                    // Both ratings are built in the same form, for example size 5, 460 V and 750
                    // with unit HP give "S5 460V 7.50HP", and must match exactly.
                    string UpgradeFilePowerRating = "S" + UpgradeFileDriveSizeInt.ToString() + " " +
                                                          UpgradeFileDriveVoltageInt.ToString() + "V " +
                                                          string.Format("{0:F}", (float)UpgradeFileDriveCapacityInt / 100) + UpgradeFileDriveCapacityUnit;

                    string TargetDrivePowerRating = "S" + DriveInformation.TargetDriveSize.ToString() + " " +
                                                  DriveInformation.TargetDriveVoltage.ToString() + "V " +
                                                  string.Format("{0:F}", (float)DriveInformation.TargetDrivePowerValue / 100) + DriveInformation.TargetDrivePowerUnit;

                    if (UpgradeFilePowerRating != TargetDrivePowerRating)
                    {
                        UpdatingFileCompatibleResult = "Upgrade file power rating does not match power rating of target drive.\n" +
                                                       "Upgrade file power rating:\n" + UpgradeFilePowerRating +
                                                       "\nTarget drive power rating:\n" + TargetDrivePowerRating;
                        return false;
                    }

                    // A file serial of 0 accepts any drive; otherwise the serial must match.
                    if (0 != UpgradeFileDriveSerialNOInt)
                    {
                        if (UpgradeFileDriveSerialNOInt != DriveInformation.TargetDriveSerialNO)
                        {
                            UpdatingFileCompatibleResult = "Upgrade file serial number does not match drive serial number.\n" +
                                                           "Upgrade file SN:\n" + string.Format("{0:D4}", UpgradeFileDriveSerialNOInt) +
                                                           "\nTarget drive SN:\n" + string.Format("{0:D4}", DriveInformation.TargetDriveSerialNO);
                            return false;
                        }

                        // Likewise a low serial part of 0 skips the low-part check.
                        if (0 != UpgradeFileDriveSNLowInt)
                        {
                            if (UpgradeFileDriveSNLowInt != DriveInformation.TargetDriveSNLow)
                            {
                                UpdatingFileCompatibleResult = "Upgrade file serial number does not match drive serial number.\n" +
                                                               "Upgrade file SN:\n" + string.Format("{0:D4}", UpgradeFileDriveSerialNOInt) + "-" + string.Format("{0:D2}", UpgradeFileDriveSNLowInt) +
                                                               "\nTarget drive SN:\n" + string.Format("{0:D4}", DriveInformation.TargetDriveSerialNO) + "-" + string.Format("{0:D2}", DriveInformation.TargetDriveSNLow);
                                return false;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    // Any exception while parsing, such as an index past the string end or a bad
                    // number, is reported as a format error.
                    UpdatingFileCompatibleResult = "The upgrade file has incorrect format.";
                    return false;
                }
            }
            else
            {
                try
                {
                    Regex r = new Regex("_"); // Split on _.
                    // IO layout: the file version sits at fixed positions at the start, and the
                    // accepted range follows the first and second underscores.
                    MatchCollection ms = r.Matches(IOUpdatingFileInfoProcessed);

                    // Digits at positions 0, 2–3 and 5–6 form the version: "3.01.05" gives 30000 +
                    // 100 + 5 = 30105.
                    int UpgradeFileIOVersion = Convert.ToInt32(IOUpdatingFileInfoProcessed.Substring(0, 1)) * 10000 +
                               Convert.ToInt32(IOUpdatingFileInfoProcessed.Substring(2, 2)) * 100 +
                               Convert.ToInt32(IOUpdatingFileInfoProcessed.Substring(5, 2));
                    int UpgradeFileDriveVersion_From_Int = (int)Math.Round(double.Parse(IOUpdatingFileInfoProcessed.Substring(ms[0].Index + 1, 4), NumberStyles.Any, us.NumberFormat) * 10000 + Convert.ToInt32(IOUpdatingFileInfoProcessed.Substring(ms[1].Index - 2, 2)));
                    // The two extra digits of the "To" value are the last two characters of the
                    // string.
                    int UpgradeFileDriveVersion_To_Int = (int)Math.Round(float.Parse(IOUpdatingFileInfoProcessed.Substring(ms[1].Index + 1, 4), NumberStyles.Any, us.NumberFormat) * 10000 + Convert.ToInt32(IOUpdatingFileInfoProcessed.Substring(IOUpdatingFileInfoProcessed.Length - 2, 2)));
                    if (DriveInformation.TargetDriveDSPSoftwareVersion == 10004)
                        DriveInformation.TargetDriveDSPSoftwareVersion = 10400;

                    // Same truncated range check as the DSP branch, but against the drive's IO
                    // software version.
                    int CompareFactor = 100;
                    if (DriveInformation.TargetDriveIOSoftwareVersion >= 30000)
                        CompareFactor = 1000;
                    if (DriveInformation.TargetDriveIOSoftwareVersion / CompareFactor < (UpgradeFileDriveVersion_To_Int / CompareFactor) ||
                        DriveInformation.TargetDriveIOSoftwareVersion / CompareFactor > (UpgradeFileDriveVersion_From_Int / CompareFactor))
                    {
                        string UpgradeFileDriveVersion_To_String = UpgradeFileDriveVersion_To_Int.ToString();
                        UpgradeFileDriveVersion_To_String = UpgradeFileDriveVersion_To_String.Insert(UpgradeFileDriveVersion_To_String.Length - 2, ".");
                        UpgradeFileDriveVersion_To_String = UpgradeFileDriveVersion_To_String.Insert(UpgradeFileDriveVersion_To_String.Length - 5, ".");
                        string UpgradeFileDriveVersion_From_String = UpgradeFileDriveVersion_From_Int.ToString();
                        UpgradeFileDriveVersion_From_String = UpgradeFileDriveVersion_From_String.Insert(UpgradeFileDriveVersion_From_String.Length - 2, ".");
                        UpgradeFileDriveVersion_From_String = UpgradeFileDriveVersion_From_String.Insert(UpgradeFileDriveVersion_From_String.Length - 5, ".");
                        // The version shown to the user is the IO version parsed above.
                        string UpgradeFileDriveVersion_String = UpgradeFileIOVersion.ToString();
                        UpgradeFileDriveVersion_String = UpgradeFileDriveVersion_String.Insert(UpgradeFileDriveVersion_String.Length - 2, ".");
                        UpgradeFileDriveVersion_String = UpgradeFileDriveVersion_String.Insert(UpgradeFileDriveVersion_String.Length - 5, ".");
                        string TargetDriveVersion_String = DriveInformation.TargetDriveIOSoftwareVersion.ToString();
                        TargetDriveVersion_String = TargetDriveVersion_String.Insert(TargetDriveVersion_String.Length - 2, ".");
                        TargetDriveVersion_String = TargetDriveVersion_String.Insert(TargetDriveVersion_String.Length - 5, ".");
                        if (UpgradeFileDriveVersion_To_Int == UpgradeFileDriveVersion_From_Int)
                            UpdatingFileCompatibleResult = "The upgrade file can only be used to upgrade the drive with version number " + UpgradeFileDriveVersion_To_String +
                                                           "\n\nUpgrade file version:\t" + UpgradeFileDriveVersion_String +
                                                           "\nTarget drive version:\t" + TargetDriveVersion_String;
                        else
                            UpdatingFileCompatibleResult = "The upgrade file can only be used to upgrade target drives with firmware version in the range " + UpgradeFileDriveVersion_To_String + " to " + UpgradeFileDriveVersion_From_String +
                                                           "\n\nUpgrade file version:\t" + UpgradeFileDriveVersion_String +
                                                           "\nTarget drive version:\t" + TargetDriveVersion_String;
                        return false;
                    }
                }
                catch (Exception)
                {
                    UpdatingFileCompatibleResult = "The upgrade file has incorrect format.";
                    return false;
                }
            }

            // Reached only when every check for the selected layout passed.
            return true;
        }

        /// <summary>
        /// Turns the raw upgrade file info into the processed string used by UpdatingFileCompatible
        /// and returns false if it is too short or malformed. It drops the first character, moves
        /// the last three characters to the front, takes a shift amount from the new last
        /// character, removes it, and adds that shift to every remaining character.
        /// </summary>
        private bool DecryptFileInfo()
        {
            try
            {
                string EncryptedString;
                bool IOUpgrade = false;

                if (13 == FirmwareUpdateReplyLength)
                {
                    // DSP path: the first character of the raw info is discarded.
                    EncryptedString = DSPUpdatingFileInfo.Remove(0, 1);
                    // A "UpID" marker selects a second layout whose last 23 characters are cut off
                    // before decoding.
                    if (-1 != EncryptedString.IndexOf("UpID"))
                    {
                        IOUpgrade = true;
                        EncryptedString = EncryptedString.Remove(EncryptedString.Length - 23, 23);
                    }
                    else if (DSPUpdatingFileInfo.Length < 47)
                    {
                        // The minimum length is tested against the raw string, first character
                        // included.
                        return false;
                    }
                }
                else
                {
                    EncryptedString = IOUpdatingFileInfo.Remove(0, 1);
                    // IO path: nine or more characters must remain after dropping the first one.
                    if (EncryptedString.Length <= 8)
                        return false;
                }

                // Moves the last three characters to the front: s0..s9 becomes s7 s8 s9 s0..s6.
                string EncryptedString1 = EncryptedString.Substring(0, EncryptedString.Length - 3);
                string EncryptedString2 = EncryptedString.Substring(EncryptedString.Length - 3, 3);
                EncryptedString = EncryptedString2 + EncryptedString1;

                // The shift is the final character's code plus 5 minus 48; a final '3' (code 51)
                // gives 8.
                int SecretPlus = (byte)EncryptedString[EncryptedString.Length - 1] + 5 - 48;
                EncryptedString = EncryptedString.Remove(EncryptedString.Length - 1, 1);

                string FileString2 = "";
                // Each remaining character is shifted by that amount, one at a time.
                for (int i = 0; i < EncryptedString.Length; i++)
                    FileString2 += (char)((byte)EncryptedString[i] + SecretPlus);

                //////////////////////////////////
                if (13 == FirmwareUpdateReplyLength)
                {
                    if (IOUpgrade)
                    {
                        try
                        {
                            Regex r = new Regex("_"); // Split on _.
                            MatchCollection ms = r.Matches(FileString2);

                            // The pieces below are taken between underscore matches, and each
                            // length keeps the following underscore, so the pieces can be
                            // concatenated directly.
                            string Version_head = FileString2.Substring(0, 3);
                            string Version_to_DriveSize = FileString2.Substring(ms[0].Index + 1, ms[1].Index - ms[0].Index);
                            string Version_to_VoltageSize = FileString2.Substring(ms[1].Index + 1, ms[2].Index - ms[1].Index);
                            string Version_to_Capacity = FileString2.Substring(ms[2].Index + 1, ms[3].Index - ms[2].Index);
                            // Only four characters follow the fifth underscore here, and "00_" is
                            // appended to them.
                            string Version_from = FileString2.Substring(ms[4].Index + 1, 4) + "00_";
                            string version_to_Capacity_decimal = FileString2.Substring(ms[5].Index + 1, ms[6].Index - ms[5].Index);
                            string Version_from_Capacity_decimal = FileString2.Substring(ms[6].Index + 1, ms[7].Index - ms[6].Index);
                            // A two-digit drive type follows the eighth underscore; values above
                            // 11 are rejected.
                            int DriveType = Convert.ToInt32(FileString2.Substring(ms[7].Index + 1, 2));

                            if (DriveType > 11)
                                return false;

                            string DriveType_string = "";
                            // Types 0–11 are folded into three two-character codes: "00", "11" or
                            // "22".
                            switch (DriveType)
                            {
                                case 0:
                                case 3:
                                case 4:
                                case 9:
                                    DriveType_string = "00";
                                    break;
                                case 1:
                                case 5:
                                case 6:
                                case 10:
                                    DriveType_string = "11";
                                    break;
                                case 2:
                                case 7:
                                case 8:
                                case 11:
                                    DriveType_string = "22";
                                    break;
                            }
                            // Reassembles the fields in the order head, size, voltage, from,
                            // capacity, two decimal parts, type code, so the DSP parser reads them
                            // at the positions it expects.
                            DSPUpdatingFileInfoProcessed = Version_head + Version_to_DriveSize + Version_to_VoltageSize + Version_from + Version_to_Capacity + version_to_Capacity_decimal + Version_from_Capacity_decimal + DriveType_string;
                        }
                        catch (Exception)
                        {
                            return false;
                        }
                    }
                    else
                    {
                        // Without the marker, the decoded text is used directly as the DSP info.
                        DSPUpdatingFileInfoProcessed = FileString2;
                    }
                }
                else
                {
                    // IO path result.
                    IOUpdatingFileInfoProcessed = FileString2;
                }
            }
            catch (Exception)
            {
                // Any exception during decoding, such as a string too short to remove from, makes
                // the file invalid.
                return false;
            }
            return true;
        }

        /// <summary>
        /// Current parameter set. Its runtime type decides the E2 handling, via ParaSet is Para_E2
        /// or driveType == DEFAULTTYPE.
        /// </summary>
        private Para_Drive ParaSet;
        /// <summary>
        /// Opens the editor for the activated row after checking write protection, firmware match
        /// in real-time mode, read-only groups, reserved and running-drive restrictions. It assumes
        /// a row is selected, because it reads SelectedIndices[0].
        /// </summary>
        private void MainParameter_listView_ItemActivate(object sender, EventArgs e)
        {
            // The scroll position is saved so that it can be restored after the list is redrawn at
            // the end.
            ListViewItem FirstItem = MainParameter_listView.TopItem;

            // For E2 sets, group 2 rows only show an information message and are never edited.
            if (ParaSet.driveType == DEFAULTTYPE && GetSelectedGroup() == 2)
            {
                int paramIndex = MainParameter_listView.SelectedIndices[0] + 1;
                // Row index 2 (third row) gives paramIndex 3 and the heading "P-00-03 :".
                string showstring = String.Format("P-00-{0:D02} :\r\n", paramIndex);
                showstring += ((Para_E2)ParaSet).GetP00DisplayMessage(paramIndex - 1);
                MessageBox.Show(showstring);
                return;
            }

            if (ParaSet.writeProtect == true)
            {
                MessageBox.Show("The parameter set is write protected.\n\nPlease see 'Config -> Write Protect'", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
            }
            else
            {
                int paragroup = GetSelectedGroup();
                int colindex = paragroup - 1;
                // In real-time mode an E2 drive may not be older than the downloaded firmware,
                // while other drives must match it exactly.
                if (RealTimeUpdate)
                {
                    if (ParaSet is Para_E2)
                    {
                        if (DownloadFirmwareVersion > (int)ParaSet.DriveVersion)
                        {
                            MessageBox.Show("Real time modification of non-current firmware drive is not possible.");
                            return;
                        }
                    }
                    else
                    {
                        if (DownloadFirmwareVersion != (int)ParaSet.DriveVersion)
                        {
                            MessageBox.Show("Real time modification of non-current firmware drive is not possible.\r\n\r\nUpgrade drive to latest firmware");
                            return;
                        }
                    }
                }
                // Only groups 1 to 4 can be edited.
                if (paragroup == 0 || paragroup > 4)
                {
                    MessageBox.Show("Parameter is Read Only.", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return;
                }
                else
                {
                    int paraindex = MainParameter_listView.SelectedIndices[0] + 1;
                    int descriptionindex = MainParameter_listView.SelectedIndices[0];

                    int paravalueindex = -1;
                    // Get_ParaIndex may change paragroup through the ref parameter and sets
                    // paravalueindex, so colindex is recomputed afterwards. It returns true for a
                    // range parameter and false for a list parameter.
                    bool rangepara = ParaSet.Get_ParaIndex(ref paragroup, paraindex, ref paravalueindex);
                    colindex = paragroup - 1;
                    int paranumber = rangepara ? ParaSet.ReadRangePara_ParaNO(colindex, paravalueindex) : ParaSet.ReadListPara_ParaNO(colindex, paravalueindex);
                    // Reserved parameters are ignored without any message.
                    if (ParaSet.Judge_ParameterReserved(paragroup, paranumber))
                        return;
                    if (checkBox_RealTimeUpdate.Checked && driveRunning && !ParaSet.AllowTransferToRunningDrive(paragroup, paranumber))
                    {
                        MessageBox.Show("This parameter cannot be changed when drive is running.", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    // Group 2 parameter 40 is refused whenever real-time update is on, whether or
                    // not the drive is running.
                    if (checkBox_RealTimeUpdate.Checked && (paragroup == 2 && paranumber == 40))
                    {
                        MessageBox.Show("This parameter cannot be changed when drive is running.", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                        return;
                    }
                    if (rangepara)
                        RangeParaEditForm_Display(paragroup, paranumber, paravalueindex, descriptionindex);
                    else
                    {
                        if (ParaSet.ReadListPara_ReadOnly(colindex, paravalueindex))
                        {
                            MessageBox.Show("Parameter is Read Only.", "OptiStore V3", MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                            return;
                        }
                        ListParaEditForm_Display(paragroup, paranumber, paravalueindex, descriptionindex);
                    }
                    // The power rating text is refreshed after the edit, then the list is redrawn
                    // and scrolled back.
                    SetDriveTypeText(ParaSet.Get_PowerRatingText());
                    RedrawComboBoxListView(paragroup, paraindex);
                    MainParameter_listView.TopItem = FirstItem;
                }
            }
        }

        /// <summary>
        /// Shows the modal editor for a list parameter. When the user confirms in real-time mode,
        /// it also writes the new value to the drive chosen in comboBox_realTimeDriveList, whose
        /// text is parsed as the drive number.
        /// </summary>
        private void ListParaEditForm_Display(int groupNO, int paraNO, int paraIndex, int descriptionIndex)
        {
            ParameterDialog_List form = new ParameterDialog_List(groupNO, paraNO, paraIndex, descriptionIndex, ParaSet);
            form.SetIcon(this.Icon);
            DialogResult dialog_result = form.ShowDialog();

            if (DialogResult.OK == dialog_result && RealTimeUpdate)
            {
                // The real-time timer is stopped while writing and restarted at the end, so its
                // polling does not run during the write.
                timer_realTime.Stop();

                byte[] retval = null;
                if (ParaSet is Para_E2)
                {
                    bool UpdatestSuccess = true;

                    // E2 drives are addressed by their own parameter index, mapped from group and
                    // number.
                    paraIndex = ((Para_E2)ParaSet).Gen2ToE2(groupNO, paraNO);

                    int buffer = ((Para_E2)ParaSet).GetParameterInt(paraIndex);

                    SerialComm.WriteE2Parameter(int.Parse((string)comboBox_realTimeDriveList.SelectedItem), paraIndex, 0, 0, buffer, ref retval);

                    // A null reply from WriteE2Parameter means the write failed.
                    if (null == retval)
                        UpdatestSuccess = false;

                    if (!UpdatestSuccess)
                    {
                        InvokeMessageBox("Failed to update drive.");
                        comboBox_realTimeDriveList.SelectedItem = comboBox_realTimeDriveList.SelectedItem;
                    }
                }
                else
                {
                    // For other drives the write is made only while CloneData is null.
                    if (null == CloneData)
                    {
                        bool UpdatestSuccess = true;

                        // Value and message example: group 2, parameter 5 and list index 3 give
                        // "2", "5" and "0003", i.e. "250003". The characters are '0' plus the
                        // number, and the value is four uppercase hex digits.
                        short value = (short)ParaSet.ReadListPara_CurrentIndex(groupNO - 1, paraIndex);
                        string valueHex = String.Format("{0:X4}", value);
                        string message = String.Concat((char)(int)('0' + groupNO));
                        message = String.Concat(message, (char)(int)('0' + paraNO), valueHex);
                        string response = null;

                        try
                        {
                            // A status of 0 means success; a non-zero status or an exception
                            // counts as failure.
                            int status = SerialComm.CommunicateWithDrive_OPBusPlus(int.Parse((string)comboBox_realTimeDriveList.SelectedItem), 5, message, ref response, OPBusConstants.CODE_SET, SerialComm.SynMess_Listen());
                            if (0 != status) UpdatestSuccess = false;
                        }
                        catch
                        {
                            UpdatestSuccess = false;
                        }

                        if (UpdatestSuccess == false)
                        {
                            InvokeMessageBox("Failed to update drive.");
                            comboBox_realTimeDriveList.SelectedItem = comboBox_realTimeDriveList.SelectedItem;
                        }
                    }
                }

                timer_realTime.Start();
            }
        }

        /// <summary>
        /// Shows the modal editor for a range parameter and, when confirmed in real-time mode,
        /// writes it as the list version does.
        /// </summary>
        private void RangeParaEditForm_Display(int groupNO, int paraNO, int paraIndex, int descriptionIndex)
        {
            ParameterDialog_Value form = new ParameterDialog_Value(groupNO, paraNO, paraIndex, descriptionIndex, ParaSet);
            form.SetIcon(this.Icon);
            DialogResult dialog_result = form.ShowDialog();

            if (DialogResult.OK == dialog_result && RealTimeUpdate)
            {
                timer_realTime.Stop();

                byte[] retval = null;
                if (ParaSet is Para_E2)
                {
                    bool UpdatestSuccess = true;

                    paraIndex = ((Para_E2)ParaSet).Gen2ToE2(groupNO, paraNO);

                    int buffer = ((Para_E2)ParaSet).GetParameterInt(paraIndex);

                    SerialComm.WriteE2Parameter(int.Parse((string)comboBox_realTimeDriveList.SelectedItem), paraIndex, 0, 0, buffer, ref retval);

                    if (null == retval)
                        UpdatestSuccess = false;

                    // After writing E2 parameter 36, the selected drive list entry is replaced
                    // with the new value, which later writes then use as the drive number; no
                    // failure message is shown in this case.
                    if (36 == paraIndex)
                    {
                        comboBox_realTimeDriveList.Items[comboBox_realTimeDriveList.SelectedIndex] = buffer.ToString();
                    }
                    else
                    {
                        if (false == UpdatestSuccess)
                        {
                            InvokeMessageBox("Failed to update drive.");
                            comboBox_realTimeDriveList.SelectedItem = comboBox_realTimeDriveList.SelectedItem;
                        }
                    }
                }
                else
                {
                    if (null == CloneData)
                    {
                        bool UpdatestSuccess = true;

                        // The displayed value is converted to the internal value for the drive's
                        // DSP version before it is read and sent.
                        ParaSet.Convert_RangePara_DV_IV(groupNO - 1, paraIndex, ParaSet.DSP_Version);
                        short value = (short)ParaSet.ReadRangePara_Current_IV(groupNO - 1, paraIndex);
                        string valueHex = String.Format("{0:X4}", value);
                        string message = String.Concat((char)(int)('0' + groupNO));
                        message = String.Concat(message, (char)(int)('0' + paraNO), valueHex);
                        string response = null;

                        try
                        {
                            int status = SerialComm.CommunicateWithDrive_OPBusPlus(int.Parse((string)comboBox_realTimeDriveList.SelectedItem), 5, message, ref response, OPBusConstants.CODE_SET, SerialComm.SynMess_Listen());
                            if (0 != status) UpdatestSuccess = false;
                        }
                        catch
                        {
                            UpdatestSuccess = false;
                        }

                        // For group 2 parameter 27 the drive list entry is replaced with the new
                        // value, a sync message is sent unless the value is 1, and no failure
                        // message is shown.
                        if (2 == groupNO && 27 == paraNO)
                        {
                            if (1 != value) SerialComm.SendSynMessage();

                            comboBox_realTimeDriveList.Items[comboBox_realTimeDriveList.SelectedIndex] = value.ToString();
                        }
                        else
                        {
                            if (UpdatestSuccess == false)
                            {
                                InvokeMessageBox("Failed to update drive.");
                                comboBox_realTimeDriveList.SelectedItem = comboBox_realTimeDriveList.SelectedItem;
                            }
                        }
                    }
                }

                // Polling resumes once the write attempt is finished, whether it succeeded or not.
                timer_realTime.Start();
            }
        }
    }
}
