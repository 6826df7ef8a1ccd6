/*
 * Holds the editable parameter set for one drive family, in groups 1 to 4. Range parameters are
 * stored as decimal strings with default, max, min and unit, and list parameters as a selected
 * index into option texts. A set is built either fresh, from a language and power unit, or from
 * file data, and older file layouts are upgraded in place after reading. ModifyParaSet keeps
 * dependent limits consistent after each edit, often by calling itself for the parameters it
 * touches. Convert_RangePara_DV_IV turns display strings into the integers sent out, and
 * WriteParaSet_ConvertInternalValue turns received integers back into display strings.
 */
using System;
using System.Collections.Generic;

namespace OptiStore
{
    /// <summary>
    /// Every lookup goes through the private enums at the end of the class.
    /// RangeParameters[group][RI_Gx] and ListParameters[group][LI_Gx] are positional arrays, so
    /// enum order is storage order. The per-group counts assigned in Initialize_NecessaryVariables
    /// must equal the enum lengths. The four rating tables declared below are read at the same
    /// P2-40 position, so they must stay aligned entry for entry.
    /// </summary>
    public class Para_3GV : Para_Drive
    {
        /// <summary>
        /// Setting the drive type does more than store it. The setter also reassigns
        /// ParaFileVersion from DriveVersion and reruns the P2-24 list handler through
        /// SetSpeedRelatedParamMaxValues, so the P1-09 and P1-01 maximums follow the carrier rules
        /// of the new type at once. Read_ParaSet_File relies on this when it relinks a file to
        /// E3E_3GV.
        /// </summary>
        public override int driveType
        {
            get
            {
                return ParaSetInformation.DriveType;
            }
            set
            {
                ParaSetInformation.DriveType = value;
                // This assignment replaces whatever ParaFileVersion held just before, so a version
                // written immediately before the setter runs does not survive it.
                this.ParaFileVersion = (int)this.DriveVersion;
                // The type must already be stored here, because the P2-24 handler reads driveType
                // through the getter to pick its limit table.
                this.SetSpeedRelatedParamMaxValues();
            }
        }
        /// <summary>
        /// Option texts for P2-40 in kW: 55 entries, ordered by frame size and then by voltage. The
        /// same position is used in PowerRatingList_HP, RatingData and Rated_PF, so an entry added,
        /// removed or moved here must change all four tables the same way. The texts are also
        /// matched exactly, including spacing, by Read_ParaSet_File,
        /// WriteParaSet_ConvertInternalValue and the P2-40 case of ModifyParaSet.
        /// </summary>
        private string[] PowerRatingList_kW = new string[] { "Size 1 0.37kW 230V 3 phase output", "Size 1 0.75kW 230V 3 phase output", "Size 1 1.5kW 230V 3 phase output", 
                                                             "Size 2 1.5kW 230V 3 phase output", "Size 2 2.2kW 230V 3 phase output", "Size 2 0.75kW 400V 3 phase output", 
                                                             "Size 2 1.5kW 400V 3 phase output", "Size 2 2.2kW 400V 3 phase output", "Size 2 4.0kW 400V 3 phase output", 
                                                             "Size 2 0.75kW 600V 3 phase output", "Size 2 1.5kW 600V 3 phase output", "Size 2 2.2kW 600V 3 phase output", 
                                                             "Size 2 3.7kW 600V 3 phase output", "Size 2 5.5kW 600V 3 phase output", "Size 3 3.0kW 230V 3 phase output", 
                                                             "Size 3 4.0kW 230V 3 phase output", "Size 3 5.5kW 230V 3 phase output", "Size 3 5.5kW 400V 3 phase output", 
                                                             "Size 3 7.5kW 400V 3 phase output", "Size 3 11.0kW 400V 3 phase output", "Size 3 15.0kW 400V 3 phase output", 
                                                             "Size 3 7.5kW 600V 3 phase output", "Size 3 11.0kW 600V 3 phase output", "Size 3 15.0kW 600V 3 phase output", 
                                                             "Size 4 7.5kW 230V 3 phase output", "Size 4 11.0kW 230V 3 phase output", "Size 4 15.0kW 230V 3 phase output", 
                                                             "Size 4 18.5kW 230V 3 phase output", "Size 4 18.5kW 400V 3 phase output", "Size 4 22.0kW 400V 3 phase output", 
                                                             "Size 4 30.0kW 400V 3 phase output", "Size 4 37.0kW 400V 3 phase output", "Size 4 22.0kW 600V 3 phase output", 
                                                             "Size 4 30.0kW 600V 3 phase output", "Size 4 45.0kW 600V 3 phase output", "Size 5 22.0kW 230V 3 phase output", 
                                                             "Size 5 30.0kW 230V 3 phase output", "Size 5 37.0kW 230V 3 phase output", "Size 5 45.0kW 230V 3 phase output", 
                                                             "Size 5 45.0kW 400V 3 phase output", "Size 5 55.0kW 400V 3 phase output", "Size 5 75.0kW 400V 3 phase output", 
                                                             "Size 5 90.0kW 400V 3 phase output", "Size 5 55.0kW 525V 3 phase output", "Size 5 75.0kW 525V 3 phase output", 
                                                             "Size 5 90.0kW 525V 3 phase output", "Size 6 55.0kW 230V 3 phase output", "Size 6 75.0kW 230V 3 phase output", 
                                                             "Size 6 90.0kW 230V 3 phase output", "Size 6 110.0kW 400V 3 phase output", "Size 6 132.0kW 400V 3 phase output",
                                                             "Size 6 160.0kW 400V 3 phase output", "Size 6 132.0kW 525V 3 phase output", "Size 6 160.0kW 525V 3 phase output", 
                                                             "Size 6 200.0kW 525V 3 phase output" };

        /// <summary>
        /// Holds the same 55 positions as the kW table and serves as the P2-40 options when the
        /// power unit is not kW. Get_PowerRatingText_kW and ModifyParaSet still read the kW table
        /// at the same index, which gives the matching rating only while the two tables stay
        /// aligned.
        /// </summary>
        private string[] PowerRatingList_HP = new String[] { "Size 1 0.5HP 230V 3 phase output", "Size 1 1.0HP 230V 3 phase output", "Size 1 2.0HP 230V 3 phase output",                       
                                                             "Size 2 2.0HP 230V 3 phase output", "Size 2 3.0HP 230V 3 phase output", "Size 2 1.0HP 460V 3 phase output", 
                                                             "Size 2 2.0HP 460V 3 phase output", "Size 2 3.0HP 460V 3 phase output", "Size 2 5.0HP 460V 3 phase output", 
                                                             "Size 2 1.0HP 600V 3 phase output", "Size 2 2.0HP 600V 3 phase output", "Size 2 3.0HP 600V 3 phase output", 
                                                             "Size 2 5.0HP 600V 3 phase output", "Size 2 7.5HP 600V 3 phase output", "Size 3 4.0HP 230V 3 phase output", 
                                                             "Size 3 5.0HP 230V 3 phase output", "Size 3 7.5HP 230V 3 phase output", "Size 3 7.5HP 460V 3 phase output", 
                                                             "Size 3 10.0HP 460V 3 phase output", "Size 3 15.0HP 460V 3 phase output", "Size 3 20.0HP 460V 3 phase output", 
                                                             "Size 3 10.0HP 600V 3 phase output", "Size 3 15.0HP 600V 3 phase output", "Size 3 20.0HP 600V 3 phase output", 
                                                             "Size 4 10.0HP 230V 3 phase output", "Size 4 15.0HP 230V 3 phase output", "Size 4 20.0HP 230V 3 phase output", 
                                                             "Size 4 25.0HP 230V 3 phase output", "Size 4 25.0HP 460V 3 phase output", "Size 4 30.0HP 460V 3 phase output", 
                                                             "Size 4 40.0HP 460V 3 phase output", "Size 4 50.0HP 460V 3 phase output", "Size 4 30.0HP 600V 3 phase output", 
                                                             "Size 4 40.0HP 600V 3 phase output", "Size 4 60.0HP 600V 3 phase output", "Size 5 30.0HP 230V 3 phase output", 
                                                             "Size 5 40.0HP 230V 3 phase output", "Size 5 50.0HP 230V 3 phase output", "Size 5 60.0HP 230V 3 phase output", 
                                                             "Size 5 60.0HP 460V 3 phase output", "Size 5 75.0HP 460V 3 phase output", "Size 5 100.0HP 460V 3 phase output", 
                                                             "Size 5 150.0HP 460V 3 phase output", "Size 5 75.0HP 525V 3 phase output", "Size 5 100.0HP 525V 3 phase output", 
                                                             "Size 5 120.0HP 525V 3 phase output", "Size 6 75.0HP 230V 3 phase output", "Size 6 100.0HP 230V 3 phase output", 
                                                             "Size 6 120.0HP 230V 3 phase output", "Size 6 160.0HP 460V 3 phase output", "Size 6 200.0HP 460V 3 phase output", 
                                                             "Size 6 250.0HP 460V 3 phase output", "Size 6 150.0HP 525V 3 phase output", "Size 6 200.0HP 525V 3 phase output", 
                                                             "Size 6 250.0HP 525V 3 phase output" };

        /// <summary>
        /// Holds one pair of decimal strings per P2-40 position, as P1-08 shows them. Selecting a
        /// rating copies the first value into P1-08's default, current and max, and the second into
        /// its min. For example, position 1 gives 4.3 and 0.8, the same figures Initialize_RP_G1
        /// gives P1-08 at start. The file constructor compares the first value as text against
        /// P1-08's default, so its exact formatting matters.
        /// </summary>
        private string[][] RatingData = new string[][] {   //{ rated current, minimum current }
                                                //Size 1
                                               new string[] { "2.3", "0.4"},  new string[] { "4.3", "0.8"},  new string[] { "7.0", "1.4"},

                                                //Size 2
                                               new string[] { "7.0", "1.4"},  new string[] { "10.5","2.1"},  new string[] { "2.2", "0.4"}, 
                                               new string[] { "4.1", "0.8"},  new string[] { "5.8", "1.1"},  new string[] { "9.5", "1.9"},
                                               new string[] { "1.7", "0.4"},  new string[] { "3.1", "0.6"},  new string[] { "4.1", "0.8"}, 
                                               new string[] { "5.8", "1.2"},  new string[] { "9.0", "1.8"},

                                                //Size 3
                                               new string[] {"14.0", "2.8"},  new string[] {"18.0", "3.6"},  new string[] {"25.0", "5.0"}, 
                                               new string[] {"14.0", "2.8"},  new string[] {"18.0", "3.6"},  new string[] {"25.0", "5.0"}, 
                                               new string[] {"30.0", "6.0"},  new string[] {"14.0", "2.8"},  new string[] {"18.0", "3.6"}, 
                                               new string[] {"24.0", "4.8"},

                                                //Size 4
                                               new string[] {"39.0", "7.8"},  new string[] {"46.0", "9.2"},  new string[] {"61.0","12.2"}, 
                                               new string[] {"72.0","14.4"},  new string[] {"39.0", "7.8"},  new string[] {"46.0", "9.2"}, 
                                               new string[] {"61.0","12.2"},  new string[] {"72.0","14.4"},  new string[] {"39.0", "7.8"}, 
                                               new string[] {"46.0", "9.2"},  new string[] {"62.0","12.4"},

                                                //Size 5
                                               new string[] {"89.0","17.8"}, new string[] {"110.0","22.0"}, new string[] {"150.0","30.0"}, 
                                               new string[] {"180.0","36.0"}, new string[] { "90.0","18.0"}, new string[] {"110.0","22.0"}, 
                                               new string[] {"150.0","30.0"}, new string[] {"180.0","36.0"}, new string[] { "90.0","18.0"}, 
                                               new string[] {"110.0","22.0"}, new string[] {"150.0","30.0"},

                                                //Size 6
                                               new string[] {"202.0","40.4"}, new string[] {"240.0", "48.0"}, new string[] {"300.0","60.0"}, 
                                               new string[] {"202.0","40.4"}, new string[] {"240.0", "48.0"}, new string[] {"300.0","60.0"}, 
                                               new string[] {"202.0","40.4"}, new string[] {"240.0", "48.0"}, new string[] {"270.0", "54.0"} };

        /// <summary>
        /// Holds the per-rating value written into P4-05's default and current when P2-40 changes;
        /// it has 55 entries like the other tables. Position 1 holds 0.75, which is also P4-05's
        /// initial default, and every entry lies inside P4-05's 0.50 to 0.99 range.
        /// </summary>
        private string[] Rated_PF = new string[] { "0.73", "0.75", "0.78", "0.78", "0.80", "0.75", "0.78", "0.80", "0.82", "0.69", "0.78", "0.80", "0.82", "0.85", "0.85", "0.85", 
                                                   "0.85", "0.85", "0.86", "0.86", "0.86", "0.78", "0.79", "0.79", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", 
                                                   "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.89", "0.89", "0.90", "0.90", "0.89", "0.89", "0.90", "0.89", "0.89", 
                                                   "0.90", "0.90", "0.92", "0.93", "0.90", "0.92", "0.93" };

        /// <summary>
        /// Builds a set for a new configuration. Initialize_NecessaryVariables runs first, so the
        /// drive type, reserved lists, per-group counts and default descriptions are in place
        /// before the range and list tables and the language texts are filled.
        /// </summary>
        public Para_3GV(string language, string powerUnit)
            : base(language, powerUnit)
        {
            this.Initialize_NecessaryVariables();
            this.Initialize_RangeParameter(true);
            this.Initialize_ListParameter(true);
            this.Initialize_LangDescription();
        }

        /// <summary>
        /// Loads a normal file; this is the same as the five-argument constructor with
        /// convertFrom3GVM false.
        /// </summary>
        public Para_3GV(string dataFromFile, string fileFolder, string fileName, int fileVersion)
            : this(dataFromFile, fileFolder, fileName, fileVersion, false)
        {
        }
        /// <summary>
        /// Builds the same default tables as a new set, then overlays the file data and repairs
        /// older layouts. The defaults must exist before reading, because the 3GVM reader fills
        /// only groups 1, 2 and 4 and leaves group 3 at its initialized values. The version repairs
        /// below work on values the reader has just stored.
        /// </summary>
        public Para_3GV(string dataFromFile, string fileFolder, string fileName, int fileVersion, bool convertFrom3GVM)
            : base(dataFromFile, fileFolder, fileName, fileVersion)
        {
            this.Initialize_NecessaryVariables();
            this.Initialize_RangeParameter(true);
            this.Initialize_ListParameter(true);
            this.Initialize_LangDescription();

            // Chooses the reader. The 3GVM path reads metadata purely by position, while
            // Read_ParaSet_File delegates to the base reader and then applies the version
            // upgrades.
            if (!convertFrom3GVM)
            {
                this.Read_ParaSet_File();
            }
            else
            {
                this.Read3GVM_Paraset_File();
            }
            //Modify something according to the data read from file.
            if (ParaSetInformation.Hours_Minutes_Valid)
            {
                // The run-time text from the file replaces the single option of P2-39, which
                // started as "0 h 0 m". CurrentIndex stays 0 because there is only one option.
                this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P239].ParameterList[0] = ParaSetInformation.Hours_Info;
            }

            // Files at version 200 (0xC8) or older hold P4-05 in an older form. Both branches give
            // it the 0.50 to 0.99 range and no unit, and they differ only in whether values are
            // carried over from the extra slots.
            if (this.ParaFileVersion <= 0xC8)
            {
                if (ParaSetInformation.Group5_6_Valid)
                {
                    // Extra internal values are addressed by the pair (0, n). Slot 4 is read first
                    // because it is overwritten further down.
                    int reservedValue_low;
                    int power_low;
                    //Read the extra paramters
                    reservedValue_low = this.ReadExtraPara_IV(0, 0x04);
                    // power_low holds P4-05 as the file stored it, multiplied by 1000 and
                    // truncated, so 0.75 gives 750. It has to be taken here, because P4-05's
                    // current value is overwritten just below.
                    power_low = (int)(double.Parse(this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].CurrentValue, MainForm.us.NumberFormat) * 1000);

                    //Convert to 3GV style data
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].DefaultValue = "0.85";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].MaxValue = "0.99";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].MinValue = "0.50";
                    // The old slot 4 value becomes P4-05's fractional digits, so 85 becomes
                    // "0.85". The default and bounds are set to the same figures the newer layout
                    // uses.
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].CurrentValue = "0." + Convert.ToString(reservedValue_low);
                    // The slots are moved in a set order: slot 5 is read before it is overwritten,
                    // its value goes into slot 4, and the saved P4-05 figure goes into slot 5.
                    reservedValue_low = this.ReadExtraPara_IV(0, 0x05);
                    //Save the converted value
                    this.WriteExtraPara_IV(reservedValue_low, 0, 0x04);
                    this.WriteExtraPara_IV(power_low, 0, 0x05);
                    reservedValue_low = this.ReadExtraPara_IV(0, 0x02);
                    // Slot 2 is stored again as ten times its old value, so 12 becomes 120.
                    reservedValue_low *= 10;
                    this.WriteExtraPara_IV(reservedValue_low, 0, 0x02);

                    // P4-05 is treated as a plain fraction, with no unit.
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].ParameterUnit = null;
                }
                else
                {
                    // Without valid group 5 and 6 data nothing is carried over, and P4-05 simply
                    // starts at 0.85 inside the newer range.
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].DefaultValue = "0.85";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].MaxValue = "0.99";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].MinValue = "0.50";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].CurrentValue = "0.85";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].ParameterUnit = null;
                }
            }

            // Size and voltage are refreshed from the loaded P2-40 choice, so the code that
            // follows works with the file's rating rather than the default one.
            ParaSetInformation.Size = this.Get_SizeNO();
            ParaSetInformation.Voltage = this.Get_Voltage();

            //Correct the content of P2-24 ParameterList
            this.Set_CorrectP224ParaList(Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)), false, (int)LI_G2.P224);

            // After P2-24's options are rebuilt for the loaded P1-09, P2-40 is checked against
            // P1-08. If the rated current stored for the selected position differs from P1-08's
            // default, the index is moved.
            int p240Index = this.ReadListPara_CurrentIndex((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P240);
            // This is a string comparison, so "4.3" and "4.30" count as different and would
            // trigger the shift.
            if (this.RatingData[p240Index][0] != this.ReadRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P108))
            {
                // Positions above 15 move up by 8 and positions 9 to 15 move up by 5. For example,
                // 10 becomes 15 and 17 becomes 25, while positions 0 to 8 are kept as they are.
                if (p240Index > 15)
                {
                    p240Index = p240Index + 8;
                }
                else if (p240Index > 8)
                {
                    p240Index = p240Index + 5;
                }
                // Only the index changes here; P1-08, P1-07 and P4-05 keep what the file stored.
                this.WriteListPara_CurrentIndex((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P240, p240Index);
            }
        }

        /// <summary>
        /// Reads with the base reader and then upgrades the result by file version. Below 300 the
        /// 2.xx layout is converted. At 200 or below the P2-31 and P2-34 strings gain one decimal.
        /// Below 200 the P2-40 index is remapped by its text. Finally, a file whose P2-01 or P2-07
        /// value is above 500 is relinked to E3E_3GV.
        /// </summary>
        protected override void Read_ParaSet_File()
        {
            base.Read_ParaSet_File();
            //Convert 2.xx file data style to 3.xxx
            if (this.ParaFileVersion < 0x12C)
            {
                // Read3GVM_Paraset_File ends with the same conversion, so both readers leave the
                // set in the 3.xx layout.
                this.Convert2xxTo300(13, (int)LI_G2.P240);
            }

            if (this.ParaFileVersion <= 0xC8)
            {
                String str_tempStr;

                // Whether P2-31's min already ends in ".0" decides for both P2-31 and P2-34, which
                // are treated as one pair: "100" becomes "100.0". Files already in that form are
                // left alone, so the step never produces "100.0.0".
                str_tempStr = this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].MinValue;
                if (!str_tempStr.EndsWith(".0"))
                {
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].DefaultValue += ".0";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].MaxValue += ".0";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].MinValue += ".0";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].CurrentValue += ".0";

                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].DefaultValue += ".0";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].MaxValue += ".0";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].MinValue += ".0";
                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].CurrentValue += ".0";
                }
            }

            //Map the power rating of old files onto the current rating list
            if (this.ParaFileVersion < 0xC8)
            {
                // Old files store P2-40 as an index into PowerRatingList_kW_V104. The text at that
                // position is looked up in the current kW table, and the index is replaced by its
                // position there. When no entry matches, the old index is kept. The kW table is
                // searched even for HP sets, because the two tables share positions.
                int p240Index = this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].CurrentIndex;

                string currentValue = Para_Drive.PowerRatingList_kW_V104[p240Index];
                for (int index = 0; index < this.PowerRatingList_kW.Length; index++)
                {
                    if (currentValue == this.PowerRatingList_kW[index])
                    {
                        // The loop does not stop at a match, so a later equal text would win; each
                        // text in the table occurs once, so only one position can match.
                        this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].CurrentIndex = index;
                    }
                }
            }
            // Either P2-07 or P2-01 above 500 marks the file for E3E_3GV. TryParse keeps text that
            // is not a number from triggering it, and a value of exactly 500 does not trigger it
            // either.
            bool linkDriveType = false;
            double freq;
            if (double.TryParse(ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P207), out freq) && freq > 500)
            {
                linkDriveType = true;
            }
            if (double.TryParse(ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P201), out freq) && freq > 500)
            {
                linkDriveType = true;
            }
            if (linkDriveType)   //Link the drive type to the E3E-3GV drive
            {
                // ParaFileVersion is set to 310 and then the driveType setter runs. The setter
                // assigns ParaFileVersion from DriveVersion again and reapplies the P2-24 speed
                // limits for the new type.
                this.ParaFileVersion = 310;
                this.driveType = (int)Para_Drive.DriveType.E3E_3GV;
            }
        }       //end void Read_ParaSet_File()

        /// <summary>
        /// Reads a 3GVM file purely by position in MetaDataFromFile, starting after its first six
        /// entries. Each range parameter of groups 1, 2 and 4 takes five consecutive strings:
        /// default, max, min, current and unit. Each list parameter of those groups takes two
        /// integers: default index and current index. Group 3 is not read. Nothing in the data
        /// marks the fields, so any change in enum order or counts shifts every later value.
        /// </summary>
        private void Read3GVM_Paraset_File()
        {
            int metaDataIndex;

            // The first six metadata entries are not parameter data; parameter records begin at
            // index 6.
            metaDataIndex = 6;

            // Loop bounds come from the array lengths, so the file must hold exactly that many
            // records per group. A short file ends in an out-of-range exception, and a longer one
            // leaves its extra entries unread.
            for (int index = 0; index < this.RangeParameters[(int)Para_Drive.ParaGroup.Group1].Length; index++)
            {
                // The five fields are taken in this fixed order, so each string lands in the
                // property at the same offset within its record.
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][index].DefaultValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][index].MaxValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][index].MinValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][index].CurrentValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][index].ParameterUnit = this.MetaDataFromFile[metaDataIndex++];
            }

            for (int index = 0; index < this.RangeParameters[(int)Para_Drive.ParaGroup.Group2].Length; index++)
            {
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][index].DefaultValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][index].MaxValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][index].MinValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][index].CurrentValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][index].ParameterUnit = this.MetaDataFromFile[metaDataIndex++];
            }

            for (int index = 0; index < this.RangeParameters[(int)Para_Drive.ParaGroup.Group4].Length; index++)
            {
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][index].DefaultValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][index].MaxValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][index].MinValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][index].CurrentValue = this.MetaDataFromFile[metaDataIndex++];
                this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][index].ParameterUnit = this.MetaDataFromFile[metaDataIndex++];
            }

            // List records hold two integers each. Convert.ToInt32 throws FormatException on text
            // that is not a whole number.
            for (int index = 0; index < this.ListParameters[(int)Para_Drive.ParaGroup.Group1].Length; index++)
            {
                this.ListParameters[(int)Para_Drive.ParaGroup.Group1][index].DefaultIndex = Convert.ToInt32(this.MetaDataFromFile[metaDataIndex++]);
                this.ListParameters[(int)Para_Drive.ParaGroup.Group1][index].CurrentIndex = Convert.ToInt32(this.MetaDataFromFile[metaDataIndex++]);
            }

            for (int index = 0; index < this.ListParameters[(int)Para_Drive.ParaGroup.Group2].Length; index++)
            {
                this.ListParameters[(int)Para_Drive.ParaGroup.Group2][index].DefaultIndex = Convert.ToInt32(this.MetaDataFromFile[metaDataIndex++]);
                this.ListParameters[(int)Para_Drive.ParaGroup.Group2][index].CurrentIndex = Convert.ToInt32(this.MetaDataFromFile[metaDataIndex++]);
            }

            //Skip the next ten list parameters of the file
            metaDataIndex += 10 * 2;

            // The skip above moves past ten list records of two strings each that this class has
            // no slot for. The group 4 list indexes follow them.
            for (int index = 0; index < this.ListParameters[(int)Para_Drive.ParaGroup.Group4].Length; index++)
            {
                this.ListParameters[(int)Para_Drive.ParaGroup.Group4][index].DefaultIndex = Convert.ToInt32(this.MetaDataFromFile[metaDataIndex++]);
                this.ListParameters[(int)Para_Drive.ParaGroup.Group4][index].CurrentIndex = Convert.ToInt32(this.MetaDataFromFile[metaDataIndex++]);
            }       //end for(;;)

            //Convert file data style from 2.xx to 3.xx
            this.Convert2xxTo300(13, (int)LI_G2.P240);
        }

        /// <summary>
        /// Returns the text of the selected P2-40 option in the set's own power unit. ParameterList
        /// is whichever table, kW or HP, Initialize_LP_G2 or WriteParaSet_ConvertInternalValue
        /// assigned.
        /// </summary>
        public override string Get_PowerRatingText()
        {
            int p240Index = this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].CurrentIndex;

            return this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].ParameterList[p240Index];
        }
        /// <summary>
        /// Returns the kW text at the selected position whatever the set's unit, relying on the kW
        /// and HP tables sharing positions.
        /// </summary>
        public override string Get_PowerRatingText_kW()
        {
            int p240Index = this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].CurrentIndex;

            return this.PowerRatingList_kW[p240Index];
        }

        /// <summary>
        /// Maps a group number and a display row to the array index of that parameter. It returns
        /// true when the row is a range parameter and false for a list parameter. In group 2 the
        /// row from 17 on is the parameter number plus two (row 42 is P2-40), because P2-12 and
        /// P2-14 each take an extra row for their L part. A row with no case leaves ParaIndex
        /// unchanged and returns true; GroupNO is only read.
        /// </summary>
        public override bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            // True is the starting result, so unknown rows and unknown groups report a range
            // parameter.
            bool ParaType = true;

            switch (GroupNO)
            {
                // In group 1, rows 13 to 17 are the P1-13 placeholder and its four trip entries,
                // which pushes P1-14 down to row 18.
                case 1:
                    switch (RowNO)
                    {
                        case 1:
                            ParaIndex = (int)RI_G1.P101;
                            ParaType = true;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G1.P102;
                            ParaType = true;
                            break;
                        case 3:
                            ParaIndex = (int)RI_G1.P103;
                            ParaType = true;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G1.P104;
                            ParaType = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G1.P107;
                            ParaType = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G1.P108;
                            ParaType = true;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G1.P109;
                            ParaType = true;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G1.P110;
                            ParaType = true;
                            break;
                        case 11:
                            ParaIndex = (int)RI_G1.P111;
                            ParaType = true;
                            break;
                        // Row 18 is P1-14, the code Judge_AccessCodeCorrect compares against
                        // P2-37.
                        case 18:
                            ParaIndex = (int)RI_G1.P114;
                            ParaType = true;
                            break;

                        // Rows 5, 6 and 12 to 17 are the group 1 list parameters, eight in all,
                        // matching LI_G1.
                        case 5:
                            ParaIndex = (int)LI_G1.P105;
                            ParaType = false;
                            break;
                        case 6:
                            ParaIndex = (int)LI_G1.P106;
                            ParaType = false;
                            break;
                        case 12:
                            ParaIndex = (int)LI_G1.P112;
                            ParaType = false;
                            break;
                        case 13:
                            ParaIndex = (int)LI_G1.P1130;
                            ParaType = false;
                            break;
                        case 14:
                            ParaIndex = (int)LI_G1.P1131;
                            ParaType = false;
                            break;
                        case 15:
                            ParaIndex = (int)LI_G1.P1132;
                            ParaType = false;
                            break;
                        case 16:
                            ParaIndex = (int)LI_G1.P1133;
                            ParaType = false;
                            break;
                        case 17:
                            ParaIndex = (int)LI_G1.P1134;
                            ParaType = false;
                            break;
                    }
                    break;

                case 2:
                    switch (RowNO)
                    {
                        case 1:
                            ParaIndex = (int)RI_G2.P201;
                            ParaType = true;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G2.P202;
                            ParaType = true;
                            break;
                        case 3:
                            ParaIndex = (int)RI_G2.P203;
                            ParaType = true;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G2.P204;
                            ParaType = true;
                            break;
                        case 5:
                            ParaIndex = (int)RI_G2.P205;
                            ParaType = true;
                            break;
                        case 6:
                            ParaIndex = (int)RI_G2.P206;
                            ParaType = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G2.P207;
                            ParaType = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G2.P208;
                            ParaType = true;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G2.P209;
                            ParaType = true;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G2.P210;
                            ParaType = true;
                            break;
                        // P2-12 takes rows 12 and 13, the H part and then the L part; P2-14
                        // likewise takes rows 15 and 16.
                        case 12:
                            ParaIndex = (int)RI_G2.P212H;
                            ParaType = true;
                            break;
                        case 13:
                            ParaIndex = (int)RI_G2.P212L;
                            ParaType = true;
                            break;
                        case 15:
                            ParaIndex = (int)RI_G2.P214H;
                            ParaType = true;
                            break;
                        case 16:
                            ParaIndex = (int)RI_G2.P214L;
                            ParaType = true;
                            break;
                        case 18:
                            ParaIndex = (int)RI_G2.P216;
                            ParaType = true;
                            break;
                        case 22:
                            ParaIndex = (int)RI_G2.P220;
                            ParaType = true;
                            break;
                        case 23:
                            ParaIndex = (int)RI_G2.P221;
                            ParaType = true;
                            break;
                        case 27:
                            ParaIndex = (int)RI_G2.P225;
                            ParaType = true;
                            break;
                        case 29:
                            ParaIndex = (int)RI_G2.P227;
                            ParaType = true;
                            break;
                        case 31:
                            ParaIndex = (int)RI_G2.P229;
                            ParaType = true;
                            break;
                        case 33:
                            ParaIndex = (int)RI_G2.P231;
                            ParaType = true;
                            break;
                        case 34:
                            ParaIndex = (int)RI_G2.P232;
                            ParaType = true;
                            break;
                        case 36:
                            ParaIndex = (int)RI_G2.P234;
                            ParaType = true;
                            break;
                        case 39:
                            ParaIndex = (int)RI_G2.P237;
                            ParaType = true;
                            break;

                        // These 18 list rows interleave with the 24 range rows; together they fill
                        // rows 1 to 42 of group 2 without gaps.
                        case 11:
                            ParaIndex = (int)LI_G2.P211;
                            ParaType = false;
                            break;
                        case 14:
                            ParaIndex = (int)LI_G2.P213;
                            ParaType = false;
                            break;
                        case 17:
                            ParaIndex = (int)LI_G2.P215;
                            ParaType = false;
                            break;
                        case 19:
                            ParaIndex = (int)LI_G2.P217;
                            ParaType = false;
                            break;
                        case 20:
                            ParaIndex = (int)LI_G2.P218;
                            ParaType = false;
                            break;
                        case 21:
                            ParaIndex = (int)LI_G2.P219;
                            ParaType = false;
                            break;
                        case 24:
                            ParaIndex = (int)LI_G2.P222;
                            ParaType = false;
                            break;
                        case 25:
                            ParaIndex = (int)LI_G2.P223;
                            ParaType = false;
                            break;
                        case 26:
                            ParaIndex = (int)LI_G2.P224;
                            ParaType = false;
                            break;
                        case 28:
                            ParaIndex = (int)LI_G2.P226;
                            ParaType = false;
                            break;
                        case 30:
                            ParaIndex = (int)LI_G2.P228;
                            ParaType = false;
                            break;
                        case 32:
                            ParaIndex = (int)LI_G2.P230;
                            ParaType = false;
                            break;
                        case 35:
                            ParaIndex = (int)LI_G2.P233;
                            ParaType = false;
                            break;
                        case 37:
                            ParaIndex = (int)LI_G2.P235;
                            ParaType = false;
                            break;
                        case 38:
                            ParaIndex = (int)LI_G2.P236;
                            ParaType = false;
                            break;
                        case 40:
                            ParaIndex = (int)LI_G2.P238;
                            ParaType = false;
                            break;
                        case 41:
                            ParaIndex = (int)LI_G2.P239;
                            ParaType = false;
                            break;
                        // Row 42 is the P2-40 power rating, the highest group 2 row, matching
                        // Number_AP's 42.
                        case 42:
                            ParaIndex = (int)LI_G2.P240;
                            ParaType = false;
                            break;
                    }
                    break;

                // Group 3 has six range rows and four list rows, ten in all, matching Number_AP's
                // third entry.
                case 3:
                    switch (RowNO)
                    {
                        case 1:
                            ParaIndex = (int)RI_G3.P301;
                            ParaType = true;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G3.P302;
                            ParaType = true;
                            break;
                        case 3:
                            ParaIndex = (int)RI_G3.P303;
                            ParaType = true;
                            break;
                        case 6:
                            ParaIndex = (int)RI_G3.P306;
                            ParaType = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G3.P307;
                            ParaType = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G3.P308;
                            ParaType = true;
                            break;

                        case 4:
                            ParaIndex = (int)LI_G3.P304;
                            ParaType = false;
                            break;
                        case 5:
                            ParaIndex = (int)LI_G3.P305;
                            ParaType = false;
                            break;
                        case 9:
                            ParaIndex = (int)LI_G3.P309;
                            ParaType = false;
                            break;
                        case 10:
                            ParaIndex = (int)LI_G3.P310;
                            ParaType = false;
                            break;
                    }
                    break;

                // In group 4, rows 1, 2 and 6 are list parameters and the other seven are range
                // parameters.
                case 4:
                    switch (RowNO)
                    {
                        case 3:
                            ParaIndex = (int)RI_G4.P403;
                            ParaType = true;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G4.P404;
                            ParaType = true;
                            break;
                        case 5:
                            ParaIndex = (int)RI_G4.P405;
                            ParaType = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G4.P407;
                            ParaType = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G4.P408;
                            ParaType = true;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G4.P409;
                            ParaType = true;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G4.P410;
                            ParaType = true;
                            break;

                        case 1:
                            ParaIndex = (int)LI_G4.P401;
                            ParaType = false;
                            break;
                        case 2:
                            ParaIndex = (int)LI_G4.P402;
                            ParaType = false;
                            break;
                        case 6:
                            ParaIndex = (int)LI_G4.P406;
                            ParaType = false;
                            break;
                    }
                    break;
            }       //end switch(GroupNO)

            return ParaType;
        }       //end bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)


        /// <summary>
        /// Fills the group 1 list parameters: option texts, read-only flag, group and parameter
        /// numbers, and default index. ParaNO is what WriteParaSet_ConvertInternalValue switches
        /// on, so the trip entries use 131 to 134 to keep them apart from P1-13 itself.
        /// </summary>
        private void Initialize_LP_G1()
        {
            //P1-05
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P105].ParameterList = new String[] { "0: Ramp to stop (mains ride thro)", "1: Coast to stop", "2: Ramp to stop (Fast-Stop mode)" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P105].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P105].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P105].ParaNO = 5;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P105].DefaultIndex = 0;

            //P1-06
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P106].ParameterList = new String[] { "0: Disabled", "1: Enabled" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P106].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P106].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P106].ParaNO = 6;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P106].DefaultIndex = 0;

            //P1-12
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P112].ParameterList = new String[] { "0: Terminal control", "1: Keypad control (fwd only)", "2: Keypad control (fwd/rev)", "3: Enable User PID control", "4: Modbus Control" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P112].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P112].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P112].ParaNO = 12;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P112].DefaultIndex = 0;

            //P1-13
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].ParameterList = new String[] { "Trip log" };
            // P1-13 is a single read-only placeholder. Its internal value packs the four trip
            // entries below, and it is never copied to CurrentIndex.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].ReadOnly = true;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].ParaNO = 13;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].DefaultIndex = 0;

            //P1-31
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1131].ParameterList = new String[] { "1", "1 OI-b", "1 O-I", "1 E-trip", "1 O-Uolt", "1 U-Uolt", "1 O-t", "1 U-t", "1 F 4-20", "1 P-deF", "1 I.t-trP", "1 Ph-lb", "1 OL-br", "1 PS-trP", "1 SC-trP", "1 P-LOSS" };
            // Each trip list has exactly 16 entries because each is indexed by one four-bit digit
            // of P1-13's internal value. Entry 0 is just the slot number, and the others add a
            // trip name.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1131].ReadOnly = true;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1131].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1131].ParaNO = 131;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1131].DefaultIndex = 0;

            //P1-32
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1132].ParameterList = new String[] { "2", "2 OI-b", "2 O-I", "2 E-trip", "2 O-Uolt", "2 U-Uolt", "2 O-t", "2 U-t", "2 F 4-20", "2 P-deF", "2 I.t-trP", "2 Ph-lb", "2 OL-br", "2 PS-trP", "2 SC-trP", "2 P-LOSS" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1132].ReadOnly = true;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1132].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1132].ParaNO = 132;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1132].DefaultIndex = 0;

            //P1-33
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1133].ParameterList = new String[] { "3", "3 OI-b", "3 O-I", "3 E-trip", "3 O-Uolt", "3 U-Uolt", "3 O-t", "3 U-t", "3 F 4-20", "3 P-deF", "3 I.t-trP", "3 Ph-lb", "3 OL-br", "3 PS-trP", "3 SC-trP", "3 P-LOSS" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1133].ReadOnly = true;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1133].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1133].ParaNO = 133;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1133].DefaultIndex = 0;

            //P1-34
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1134].ParameterList = new String[] { "4", "4 OI-b", "4 O-I", "4 E-trip", "4 O-Uolt", "4 U-Uolt", "4 O-t", "4 U-t", "4 F 4-20", "4 P-deF", "4 I.t-trP", "4 Ph-lb", "4 OL-br", "4 PS-trP", "4 SC-trP", "4 P-LOSS" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1134].ReadOnly = true;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1134].GroupNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1134].ParaNO = 134;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1134].DefaultIndex = 0;
        }

        private void Initialize_LP_G2()
        {
            //P2-11
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P211].ParameterList = new String[] { "0: Drive Enabled", "1: Drive healthy", "2: Motor at target speed", "3: Motor speed > 0", "4: Motor speed > limit", "5: Motor torque > limit", "6: PID feedback > limit", "7: Motor Speed", "8: Motor torque", "9: Motor power (kW)", "10: Motor current" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P211].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P211].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P211].ParaNO = 11;
            // Options 4, 5 and 6 of P2-11 are the threshold choices that ModifyParaSet uses to set
            // P2-12's maximum, so inserting an option before them changes that rule.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P211].DefaultIndex = 7;

            //P2-13
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P213].ParameterList = new String[] { "0: Drive Enabled", "1: Drive healthy", "2: Motor at target speed", "3: Motor speed > 0", "4: Motor speed > limit", "5: Motor torque > limit", "6: 2nd Analog Input > limit" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P213].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P213].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P213].ParaNO = 13;
            // P2-13 follows the same index rule for P2-14, with option 6 being the second analog
            // input threshold.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P213].DefaultIndex = 1;

            //P2-15
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P215].ParameterList = new String[] { "0: Normally Open (NO)", "1: Normally Closed (NC)" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P215].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P215].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P215].ParaNO = 15;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P215].DefaultIndex = 0;

            //P2-17
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P217].ParameterList = new String[] { "Edge - r", "Auto - 0", "Auto - 1", "Auto - 2", "Auto - 3", "Auto - 4", "Auto - 5" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P217].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P217].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P217].ParaNO = 17;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P217].DefaultIndex = 1;

            //P2-18
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P218].ParameterList = new String[] { "0: Disable", "1: Enable" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P218].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P218].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P218].ParaNO = 18;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P218].DefaultIndex = 0;

            //P2-19
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P219].ParameterList = new String[] { "0: Minimum speed (Edge-r)", "1: Previous speed (Edge-r)", "2: Minimum speed (Auto-run)", "3: Previous speed (Auto-run)" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P219].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P219].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P219].ParaNO = 19;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P219].DefaultIndex = 1;

            //P2-22
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P222].ParameterList = new String[] { "0: 2nd Analog Input", "1: Motor Speed", "2: Motor Output Torque", "3:Motor Output Current" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P222].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P222].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P222].ParaNO = 22;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P222].DefaultIndex = 0;

            //P2-23
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P223].ParameterList = new String[] { "0: Disable", "1: Enable + low braking power", "2: Enable + high braking power", "3: Enable + no protection" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P223].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P223].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P223].ParaNO = 23;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P223].DefaultIndex = 0;

            //P2-24                                     //The ParameterList here is temporary, it will be replaced by other LP data
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P224].ParameterList = P224List_S1_S2_230[0];
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P224].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P224].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P224].ParaNO = 24;
            // The option list set just above is a placeholder from the inherited tables.
            // Set_CorrectP224ParaList later replaces it for the actual rating and P1-09, and
            // ModifyParaSet matches its exact texts, such as "8 kHz", "Auto" and "Empty".
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P224].DefaultIndex = this.P224_DefaultIndex[0];

            //P2-26
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P226].ParameterList = new String[] { "t 9600bps", "t 19200bps", "t 38400bps", "t 57600bps", "t 115200bps", 
                                                                                                                     "r 9600bps", "r 19200bps", "r 38400bps", "r 57600bps", "r 115200bps" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P226].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P226].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P226].ParaNO = 26;
            // The default index 4 selects "t 115200bps"; the "r" options start at index 5.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P226].DefaultIndex = 4;

            //P2-28
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P228].ParameterList = new String[] { "0: Slave mode", "1: Master mode" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P228].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P228].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P228].ParaNO = 28;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P228].DefaultIndex = 0;

            //P2-30
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P230].ParameterList = new String[] { "0...24V", "0...10V", "-10V...10V", "-24V...24V" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P230].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P230].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P230].ParaNO = 30;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P230].DefaultIndex = 0;

            //P2-33
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P233].ParameterList = new String[] { "0/24V(digital input)", "0...10V", "4...20mA", "0...20mA" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P233].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P233].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P233].ParaNO = 33;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P233].DefaultIndex = 0;

            //P2-35
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P235].ParameterList = new String[] { "0: Disable", "1: Using P2-29 preset scaling value", "2: (Slave speed x P2-29) + Bi-An input", "3: (Slave speed x P2-29) x Bi-An input" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P235].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P235].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P235].ParaNO = 35;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P235].DefaultIndex = 0;

            //P2-36
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P236].ParameterList = new String[] { "0...10V", "4...20mA", "10...0V", "20...4mA" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P236].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P236].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P236].ParaNO = 36;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P236].DefaultIndex = 0;

            //P2-38
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P238].ParameterList = new String[] { "0: Unlocked", "1: Locked" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P238].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P238].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P238].ParaNO = 38;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P238].DefaultIndex = 0;

            //P2-39
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P239].ParameterList = new String[] { "0 h 0 m" };
            // P2-39 is display only. Its one option text is rewritten with the run time when a
            // file or the drive supplies it.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P239].ReadOnly = true;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P239].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P239].ParaNO = 39;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P239].DefaultIndex = 0;

            //P2-40
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].ParameterList = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? this.PowerRatingList_kW : this.PowerRatingList_HP;

            // The option list is the kW or HP table itself, assigned by reference rather than
            // copied, so writing into this ParameterList would change the rating table for the
            // whole set.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].GroupNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].ParaNO = 40;
            // Index 1 matches the P1-07, P1-08 and P4-05 starting values set in Initialize_RP_G1
            // and Initialize_RP_G4.
            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].DefaultIndex = 1;   //Temporary
        }

        /// <summary>
        /// Fills the group 3 list parameters. A stored index means the option at that position, so
        /// reordering these texts changes the meaning of indexes already saved.
        /// </summary>
        private void Initialize_LP_G3()
        {
            //P3-04
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P304].ParameterList = new String[] { "0: Direct", "1: Inverse" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P304].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P304].GroupNO = 3;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P304].ParaNO = 4;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P304].DefaultIndex = 0;

            //P3-05
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P305].ParameterList = new String[] { "0: Digital", "1: Analog" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P305].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P305].GroupNO = 3;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P305].ParaNO = 5;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P305].DefaultIndex = 0;

            //P3-09
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P309].ParameterList = new String[] { "0: Digital output limits", "1: Analog upper limit", "2: Analog lower limit", "3: PID output + Bipolar analog input" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P309].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P309].GroupNO = 3;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P309].ParaNO = 9;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P309].DefaultIndex = 0;

            //P3-10
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P310].ParameterList = new String[] { "0: 2nd Analog input", "1: Bipolar analog input" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P310].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P310].GroupNO = 3;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P310].ParaNO = 10;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group3][(int)LI_G3.P310].DefaultIndex = 0;
        }

        /// <summary>
        /// Fills the group 4 list parameters. P4-02 is the only read-only one here, and P4-01
        /// starts at index 2, its third option.
        /// </summary>
        private void Initialize_LP_G4()
        {
            //P4-01
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P401].ParameterList = new String[] { "0: Speed control (vector)", "1: Torque control (vector)", "2: Speed control (V/f)" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P401].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P401].GroupNO = 4;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P401].ParaNO = 1;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P401].DefaultIndex = 2;

            //P4-02
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P402].ParameterList = new String[] { "0: Disable", "1: Enable" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P402].ReadOnly = true;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P402].GroupNO = 4;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P402].ParaNO = 2;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P402].DefaultIndex = 0;

            //P4-06
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P406].ParameterList = new String[] { "0: Preset value (P4-07)", "1: Bipolar analog input", "2: 2nd analog input", "3: Modbus RTU", "4: Master / Slave" };
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P406].ReadOnly = false;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P406].GroupNO = 4;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P406].ParaNO = 6;
            this.ListParameters[(int)Para_Drive.ParaGroup.Group4][(int)LI_G4.P406].DefaultIndex = 0;
        }

        //Initialize the Range Parameter
        public override void Initialize_RangeParameter(bool start)
        {
            // The drive-specific values are written between the two base calls, so the work the
            // base class does at either end sees this class's figures.
            base.Initialize_RangeParameter(true);

            this.Initialize_RP_G1();
            this.Initialize_RP_G2();
            this.Initialize_RP_G3();
            this.Initialize_RP_G4();


            base.Initialize_RangeParameter(false);
        }

        /// <summary>
        /// Sets the starting values for group 1 as display strings. Frequency limits depend on the
        /// power unit: kW sets use 50 Hz figures and HP sets use 60 Hz. ModifyParaSet later
        /// rewrites many of these bounds from P1-09, P1-01 and P2-40, so they only describe the
        /// first state.
        /// </summary>
        private void Initialize_RP_G1()
        {
            //P1-01
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P101].DefaultValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            // P1-01's max starts at five times the base frequency, 250 or 300, the same ratio
            // ModifyParaSet uses when P1-09 changes.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P101].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "250.0" : "300.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P101].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P101].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P101].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P101].ParaNO = 1;

            //P1-02
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P102].DefaultValue = "0.0";
            // P1-02's max starts at the P1-01 default; ModifyParaSet afterwards keeps it equal to
            // P1-01's current value.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P102].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P102].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P102].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P102].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P102].ParaNO = 2;

            //P1-03
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P103].DefaultValue = "5.0";
            // These times keep one decimal on the way out. Convert_RangePara_DV_IV multiplies
            // P1-03 and P1-04 by 10, so a max of 3000 s is sent as 30000.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P103].MaxValue = "3000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P103].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P103].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P103].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P103].ParaNO = 3;

            //P1-04
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P104].DefaultValue = "5.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P104].MaxValue = "3000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P104].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P104].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P104].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P104].ParaNO = 4;

            //P1-07
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P107].DefaultValue = "230";
            // These 230 V figures fit the default rating at P2-40 index 1. Choosing another rating
            // rewrites default, current and max together.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P107].MaxValue = "250";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P107].MinValue = "20";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P107].ParameterUnit = "V";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P107].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P107].ParaNO = 7;

            //P1-08
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P108].DefaultValue = "4.3";
            // P1-08 starts with its max equal to its default, the rated current of P2-40 index 1,
            // and its min equal to that rating's minimum current.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P108].MaxValue = "4.3";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P108].MinValue = "0.8";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P108].ParameterUnit = "A";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P108].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P108].ParaNO = 8;

            //P1-09
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P109].DefaultValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50" : "60";
            // P1-09 is kept as an integer string, because ModifyParaSet converts it with
            // Convert.ToInt32. Its max of 500 is later raised or lowered by the P2-24 carrier
            // choice.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P109].MaxValue = "500";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P109].MinValue = "25";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P109].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P109].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P109].ParaNO = 9;

            //P1-10
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].DefaultValue = "0";
            // P1-10 set to zero means speeds are shown in Hz; any other value makes ModifyParaSet
            // switch the speed parameters to rpm. Its bounds are recomputed from P1-09 as 6 and 60
            // times its value.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].MaxValue = "3000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].MinValue = "375";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].ParameterUnit = Para_Drive.RPM;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].ParaNO = 10;

            //P1-11
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P111].DefaultValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P111].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            // The min is the max with "-" put in front of the string, which gives "-50.0" or
            // "-60.0".
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P111].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P111].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P111].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P111].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P111].ParaNO = 11;

            //P1-14
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P114].DefaultValue = "101";
            // The default of 101 equals P2-37's default, so a fresh set passes
            // Judge_AccessCodeCorrect.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P114].MaxValue = "30000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P114].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P114].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P114].GroupNO = 1;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P114].ParaNO = 14;
        }

        /// <summary>
        /// Sets the starting values for group 2. P2-02 to P2-10 are speed presets capped by P1-01.
        /// P2-12 and P2-14 each have an H part and an L part that are sent as one packed value, and
        /// both L parts sit at the end of RI_G2.
        /// </summary>
        private void Initialize_RP_G2()
        {
            //P2-01
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P201].DefaultValue = "0";
            // P2-01 is a plain integer from 0 to 22. Read_ParaSet_File takes a value above 500 in
            // it as the mark of an E3E_3GV file.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P201].MaxValue = "22";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P201].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P201].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P201].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P201].ParaNO = 1;

            //P2-02
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P202].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P202].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            // P2-02 to P2-08 allow negative speeds down to minus their max; P2-09 and P2-10,
            // below, keep a floor of 0.0.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P202].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P202].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P202].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P202].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P202].ParaNO = 2;

            //P2-03
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P203].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P203].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P203].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P203].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P203].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P203].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P203].ParaNO = 3;

            //P2-04
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P204].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P204].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P204].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P204].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P204].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P204].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P204].ParaNO = 4;

            //P2-05
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P205].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P205].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P205].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P205].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P205].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P205].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P205].ParaNO = 5;

            //P2-06
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P206].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P206].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P206].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P206].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P206].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P206].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P206].ParaNO = 6;

            //P2-07
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P207].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P207].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P207].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P207].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P207].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P207].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P207].ParaNO = 7;

            //P2-08
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P208].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P208].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P208].MinValue = "-" + this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P208].MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P208].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P208].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P208].ParaNO = 8;

            //P2-09
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P209].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P209].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            // ModifyParaSet later raises P2-09's floor to P1-02's value.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P209].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P209].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P209].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P209].ParaNO = 9;

            //P2-10
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P210].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P210].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P210].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P210].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P210].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P210].ParaNO = 10;

            //P2-12
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].DefaultValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].MaxValue = "200";
            // The H part of P2-12 ranges from 100 to 200 percent, and its L part, set further
            // down, from 0 to 100. ModifyParaSet keeps L at or below H.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].MinValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].ParaNO = 12;

            //P2-14
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].DefaultValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].MaxValue = "200";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].MinValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].ParaNO = 14;

            //P2-16
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P216].DefaultValue = "0.2";
            // The times here carry one decimal and are sent multiplied by 10.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P216].MaxValue = "60";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P216].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P216].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P216].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P216].ParaNO = 16;

            //P2-20
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P220].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P220].MaxValue = "60";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P220].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P220].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P220].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P220].ParaNO = 20;

            //P2-21
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P221].DefaultValue = "0.000";
            // P2-21 has three decimals and is sent multiplied by 1000, so 30.000 becomes 30000.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P221].MaxValue = "30.000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P221].MinValue = "0.000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P221].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P221].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P221].ParaNO = 21;

            //P2-25
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P225].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P225].MaxValue = "3000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P225].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P225].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P225].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P225].ParaNO = 25;

            //P2-27
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P227].DefaultValue = "1";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P227].MaxValue = "63";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P227].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P227].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P227].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P227].ParaNO = 27;

            //P2-29
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P229].DefaultValue = "100.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P229].MaxValue = "500.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P229].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P229].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P229].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P229].ParaNO = 29;

            //P2-31
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].DefaultValue = "100.0";
            // P2-31 and P2-34 carry one decimal. Files at version 200 or older lack it, and
            // Read_ParaSet_File appends ".0" to them.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].MaxValue = "500.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P231].ParaNO = 31;

            //P2-32
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P232].DefaultValue = "0.0";
            // P2-32 is the one percentage here that may go negative, down to -500.0.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P232].MaxValue = "500.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P232].MinValue = "-500.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P232].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P232].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P232].ParaNO = 32;

            //P2-34
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].DefaultValue = "100.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].MaxValue = "500.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P234].ParaNO = 34;

            //P2-37
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P237].DefaultValue = "101";
            // P2-37 is compared with P1-14 by Judge_AccessCodeCorrect. It uses the same default,
            // 101, so a fresh set passes the check.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P237].MaxValue = "9999";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P237].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P237].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P237].GroupNO = 2;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P237].ParaNO = 37;

            //P2-14L
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].DefaultValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].MaxValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].GroupNO = 2;
            // The L part's ParaNO is 141 rather than 14, so WriteParaSet_ConvertInternalValue can
            // skip it and fill it while unpacking P2-14H.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].ParaNO = 141;

            //P2-12L
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].DefaultValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].MaxValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].GroupNO = 2;
            // The value 121 marks P2-12L in the same way, and it is filled together with P2-12H.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].ParaNO = 12 * 10 + 1;
        }

        /// <summary>
        /// Sets the starting values for group 3. P3-07 and P3-08 form a pair that ModifyParaSet
        /// keeps ordered, with P3-08 never above P3-07.
        /// </summary>
        private void Initialize_RP_G3()
        {
            //P3-01
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P301].DefaultValue = "2.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P301].MaxValue = "30.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P301].MinValue = "0.1";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P301].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P301].GroupNO = 3;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P301].ParaNO = 1;

            //P3-02
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P302].DefaultValue = "1.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P302].MaxValue = "30.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P302].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P302].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P302].GroupNO = 3;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P302].ParaNO = 2;

            //P3-03
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P303].DefaultValue = "0.00";
            // P3-03 carries two decimals and is sent multiplied by 100, so "0.25" becomes 25.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P303].MaxValue = "1.00";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P303].MinValue = "0.00";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P303].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P303].GroupNO = 3;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P303].ParaNO = 3;

            //P3-06
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P306].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P306].MaxValue = "100.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P306].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P306].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P306].GroupNO = 3;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P306].ParaNO = 6;

            //P3-07
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P307].DefaultValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P307].MaxValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P307].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P307].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P307].GroupNO = 3;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P307].ParaNO = 7;

            //P3-08
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P308].DefaultValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P308].MaxValue = "100";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P308].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P308].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P308].GroupNO = 3;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group3][(int)RI_G3.P308].ParaNO = 8;
        }

        /// <summary>
        /// Sets the starting values for group 4. P4-08, P4-09 and P4-10 move one position when
        /// exchanging data with DSP version 103, as Modify_IV_VersionCompatible and
        /// Convert_RangePara_DV_IV show.
        /// </summary>
        private void Initialize_RP_G4()
        {
            //P4-03
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P403].DefaultValue = "300";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P403].MaxValue = "4096";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P403].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P403].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P403].GroupNO = 4;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P403].ParaNO = 3;

            //P4-04
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P404].DefaultValue = "0.050";
            // P4-04 carries three decimals and is sent multiplied by 1000, so "0.050" becomes 50.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P404].MaxValue = "1.000";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P404].MinValue = "0.010";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P404].ParameterUnit = "s";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P404].GroupNO = 4;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P404].ParaNO = 4;

            //P4-05
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].DefaultValue = "0.75";
            // The 0.75 default equals Rated_PF at the default P2-40 index 1.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].MaxValue = "0.99";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].MinValue = "0.50";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].ParameterUnit = null;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].GroupNO = 4;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P405].ParaNO = 5;

            //P4-07
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P407].DefaultValue = "200";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P407].MaxValue = "200";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P407].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P407].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P407].GroupNO = 4;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P407].ParaNO = 7;

            //P4-08
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].DefaultValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].MaxValue = "150";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].ParameterUnit = "%";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].GroupNO = 4;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].ParaNO = 8;

            //P4-09
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].DefaultValue = "0.0";
            // P4-09's max follows P1-09 after any change there. P4-10 is derived from P4-09 in
            // proportion to the two maxima.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50.0" : "60.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].MinValue = "0.0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].ParameterUnit = Para_Drive.HZ;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].GroupNO = 4;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].ParaNO = 9;

            //P4-10
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].DefaultValue = "0";
            //CAUTION Danger to use hard wared 230 !!!!!!!!!!!!!!!!!!!!!!!!!!!!!!!
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].MaxValue = "230";
            // The P4-10 max is replaced with P1-07's value whenever P1-07 is edited.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].MinValue = "0";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].ParameterUnit = "V";
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].GroupNO = 4;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].ParaNO = 10;
        }

        //Initialize the List Parameter
        public override void Initialize_ListParameter(bool start)
        {
            // The same bracketing as for range parameters applies: the four group fillers run
            // between the base calls with true and false.
            base.Initialize_ListParameter(true);

            this.Initialize_LP_G1();
            this.Initialize_LP_G2();
            this.Initialize_LP_G3();
            this.Initialize_LP_G4();


            base.Initialize_ListParameter(false);
        }

        /// <summary>
        /// Sets the state both constructors need before any table is filled: the drive type, the
        /// reserved parameter numbers per group, the per-group counts and the default language
        /// descriptions. Number_RP, Number_LP and Number_AP are static fields of Para_Drive, so
        /// assigning them here changes them for every parameter set in the program, not only this
        /// one.
        /// </summary>
        private void Initialize_NecessaryVariables()
        {
            // This type is used just below to choose the description texts. Read_ParaSet_File may
            // later switch the set to E3E_3GV through the driveType setter.
            ParaSetInformation.DriveType = (int)Para_Drive.DriveType.S3G_2_21;

            //Set the reserved parameters
            this.Para_Reserved[(int)Para_Drive.ParaGroup.Group1] = new int[] { -1 };
            this.Para_Reserved[(int)Para_Drive.ParaGroup.Group2] = new int[] { -1 };
            this.Para_Reserved[(int)Para_Drive.ParaGroup.Group3] = new int[] { -1 };
            this.Para_Reserved[(int)Para_Drive.ParaGroup.Group4] = new int[] { -1 };
            // Group 5 is the only group given real numbers, 5 and 7; every other group gets the
            // single entry -1.
            this.Para_Reserved[(int)Para_Drive.ParaGroup.Group5] = new int[] { 5, 7 };
            this.Para_Reserved[(int)Para_Drive.ParaGroup.Group6] = new int[] { -1 };
            this.Para_Reserved[(int)Para_Drive.ParaGroup.Group7] = new int[] { -1 };

            //Define the paremeter number use within this application
            Para_Drive.Number_RP = new int[] { 10, 24, 6, 7 };
            // These counts mirror the enums. The range counts 10, 24, 6 and 7 match RI_G1 to
            // RI_G4, and the list counts 8, 18, 4 and 3 match LI_G1 to LI_G4. The first four
            // display counts (18, 42, 10, 10) are the range and list counts added together and
            // equal the highest rows in Get_ParaIndex. Any enum change must update these arrays as
            // well.
            Para_Drive.Number_LP = new int[] { 8, 18, 4, 3 };
            Para_Drive.Number_AP = new int[] { 18, 42, 10, 10, 12, 12, 31 };


            // Descriptions are chosen by the drive type just assigned, for groups 1 to 7,
            // including groups 5 to 7 that this class does not otherwise fill.
            ImportLangText targetLangText = new ImportLangText(this.DescriptionText_Default, ParaSetInformation.DriveType);
            for (int GroupIndex = (int)Para_Drive.ParaGroup.Group1; GroupIndex <= (int)Para_Drive.ParaGroup.Group7; GroupIndex++)
            {
                this.LangShortDescription_Default[GroupIndex] = targetLangText.Get_ShortDescription(GroupIndex);
                this.LangLongDescription_Default[GroupIndex] = targetLangText.Get_LongDescription(GroupIndex);
            }
        }

        /// <summary>
        /// Converts one range parameter's display string into the integer sent out, stored in
        /// InternalValue_CurrentValue. Decimal parameters are scaled by a power of ten and
        /// truncated toward zero by the cast. Speed parameters are scaled by the speed factor, and
        /// P2-12 and P2-14 pack their H and L parts into one value. Parameters without a case must
        /// hold integer text, because Convert.ToInt32 throws FormatException on "1.5".
        /// </summary>
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
            int speedFactor;

            // The speed factor is fetched once per call, and only the speed cases use it.
            Get_S_P_Factor(out speedFactor);

            switch (GroupIndex)
            {
                case (int)Para_Drive.ParaGroup.Group1:
                    switch (ParaIndex)
                    {
                        // For speed values, when P1-10 is 0 the string is in Hz and is multiplied
                        // by speedFactor. Otherwise it is in rpm and is first brought back to Hz
                        // by multiplying by Pfactor and dividing by 60. For example, 1500 rpm with
                        // a Pfactor of 2 gives 1500 * 2 / 60 = 50, the same internal value as 50.0
                        // Hz.
                        case (int)RI_G1.P101:
                        case (int)RI_G1.P102:
                        case (int)RI_G1.P111:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)((Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].CurrentValue) == 0) ? double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * speedFactor : (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * speedFactor / 60D));
                            break;

                        // One-decimal values are multiplied by 10, so "5.0" becomes 50 and "2.5"
                        // becomes 25.
                        case (int)RI_G1.P103:
                        case (int)RI_G1.P104:
                        case (int)RI_G1.P108:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;

                        default:
                            // The rest of group 1 (P1-07, P1-09, P1-10 and P1-14) holds whole
                            // numbers after Convert_Edit_String, so it converts directly.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;

                case (int)Para_Drive.ParaGroup.Group2:
                    switch (ParaIndex)
                    {
                        // The L parts produce nothing on their own, because their value is folded
                        // into the H part's internal value below.
                        case (int)RI_G2.P214L:
                        case (int)RI_G2.P212L:
                            break;

                        // The speed presets follow the same Hz or rpm rule as P1-01.
                        case (int)RI_G2.P202:
                        case (int)RI_G2.P203:
                        case (int)RI_G2.P204:
                        case (int)RI_G2.P205:
                        case (int)RI_G2.P206:
                        case (int)RI_G2.P207:
                        case (int)RI_G2.P208:
                        case (int)RI_G2.P209:
                        case (int)RI_G2.P210:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)((Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P110].CurrentValue) == 0) ? double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * speedFactor : double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * speedFactor / 60D);
                            break;

                        // These percentages and times carry one decimal and are sent multiplied by
                        // 10, so "100.0" becomes 1000.
                        case (int)RI_G2.P216:
                        case (int)RI_G2.P220:
                        case (int)RI_G2.P225:
                        case (int)RI_G2.P229:
                        case (int)RI_G2.P231:
                        case (int)RI_G2.P232:
                        case (int)RI_G2.P234:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;

                        // Three decimals are kept, so "1.250" becomes 1250.
                        case (int)RI_G2.P221:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                            break;

                        // P2-14H's internal value carries both parts. L is split into two four-bit
                        // digits placed at bits 12 and 8, and H fills the low byte, which equals L
                        // * 256 + H. For L = 50 and H = 150, 3 * 4096 + 2 * 256 + 150 = 12950.
                        // WriteParaSet_ConvertInternalValue reverses this, so the pair comes back
                        // unchanged as long as H stays below 256.
                        case (int)RI_G2.P214H:
                            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].CurrentValue) / 16 * 4096 + Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].CurrentValue) % 16 * 256 + Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].CurrentValue);
                            break;

                        // P2-12 uses the same packing, with its own L part.
                        case (int)RI_G2.P212H:
                            this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].CurrentValue) / 16 * 4096 + Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].CurrentValue) % 16 * 256 + Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].CurrentValue);
                            break;

                        default:
                            // The remaining group 2 entries, such as P2-01, P2-27 and P2-37, are
                            // whole numbers.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;

                case (int)Para_Drive.ParaGroup.Group3:
                    switch (ParaIndex)
                    {
                        case (int)RI_G3.P301:
                        case (int)RI_G3.P302:
                        case (int)RI_G3.P306:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;

                        // Two decimals are kept, so "0.25" becomes 25.
                        case (int)RI_G3.P303:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                            break;

                        default:
                            // P3-07 and P3-08 are whole percentages.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;

                case (int)Para_Drive.ParaGroup.Group4:
                    switch (ParaIndex)
                    {
                        // Three decimals are kept, so "0.050" becomes 50.
                        case (int)RI_G4.P404:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                            break;

                        // The value is rounded rather than truncated, because two-digit fractions
                        // are not exact in binary. For example, 0.29 times 100 lands just below 29
                        // and would become 28 under a plain cast.
                        case (int)RI_G4.P405:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)Math.Round(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                            break;

                        // For DSP version 103 the values move back one slot, the reverse of
                        // Modify_IV_VersionCompatible. P4-08 is sent P4-09's display value times
                        // 10, and P4-09 is sent P4-10's integer value. Other versions scale each
                        // parameter's own value by 10.
                        case (int)RI_G4.P408:
                        case (int)RI_G4.P409:
                            if (103 == DSPVersion)
                            {
                                switch (ParaIndex)
                                {
                                    case (int)RI_G4.P408:
                                        this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].CurrentValue, MainForm.us.NumberFormat) * 10);
                                        break;

                                    case (int)RI_G4.P409:
                                        this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].CurrentValue);
                                        break;

                                    default:
                                        break;
                                }       //end switch(ParaIndex)
                            }
                            else
                            {
                                this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            }
                            break;

                        default:
                            // P4-03, P4-07 and P4-10 are whole numbers; under DSP version 103,
                            // P4-10 still sends its own value from here.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
            }       //end switch(GroupIndex)
        }       //end void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex)

        /// <summary>
        /// Rewrites a range parameter's current string with a fixed number of decimals in US number
        /// format, and for speed parameters in Hz also its max and min, then stores all three back.
        /// Integer parameters are reduced to "{0:F0}" text here, which lets later Convert.ToInt32
        /// calls in ModifyParaSet accept them.
        /// </summary>
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
            // All four values are read before formatting, so a max or min left untouched is
            // written back as it was.
            string currentValue = this.ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            string maxValue = this.ReadRangePara_Max_DV(GroupIndex, ParaIndex);
            string minValue = this.ReadRangePara_Min_DV(GroupIndex, ParaIndex);
            string unit = this.ReadRangePara_Unit(GroupIndex, ParaIndex);

            switch (GroupIndex)
            {
                case (int)Para_Drive.ParaGroup.Group1:
                    switch (ParaIndex)
                    {
                        case (int)RI_G1.P101:
                        case (int)RI_G1.P102:
                        case (int)RI_G1.P111:
                            // In Hz the speed strings keep one decimal below 1000 in size and none
                            // from 1000 up, so 50 becomes "50.0" and 1200 becomes "1200". The test
                            // uses both signs, so -1200 also loses its decimal.
                            if (Para_Drive.HZ == unit)
                            {
                                if (float.Parse(currentValue, MainForm.us.NumberFormat) >= 1000F || float.Parse(currentValue, MainForm.us.NumberFormat) <= -1000F)
                                {
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                }

                                if (float.Parse(maxValue, MainForm.us.NumberFormat) >= 1000F || float.Parse(maxValue, MainForm.us.NumberFormat) <= -1000F)
                                {
                                    maxValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    maxValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                }

                                if (float.Parse(minValue, MainForm.us.NumberFormat) >= 1000F || float.Parse(minValue, MainForm.us.NumberFormat) <= -1000F)
                                {
                                    minValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(minValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    minValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(minValue, MainForm.us.NumberFormat));
                                }
                            }
                            else
                            {
                                // In rpm only the current value is rounded to a whole number, and
                                // the limits are left as they are.
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            break;

                        // Times keep one decimal below 10 s and lose it from 10 s up. "7" becomes
                        // "7.0", while "12.34" becomes "12.3" and then "12". The size test reads
                        // the result of the first formatting pass.
                        case (int)RI_G1.P103:
                        case (int)RI_G1.P104:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            if (float.Parse(currentValue, MainForm.us.NumberFormat) < 10)
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            break;

                        // The motor current always keeps exactly one decimal, matching its tenfold
                        // scaling when sent.
                        case (int)RI_G1.P108:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;

                        // Everything else in group 1, including P1-09, P1-10 and P1-14, becomes an
                        // integer string, so "50.6" is rounded to "51".
                        default:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;

                case (int)Para_Drive.ParaGroup.Group2:
                    switch (ParaIndex)
                    {
                        case (int)RI_G2.P202:
                        case (int)RI_G2.P203:
                        case (int)RI_G2.P204:
                        case (int)RI_G2.P205:
                        case (int)RI_G2.P206:
                        case (int)RI_G2.P207:
                        case (int)RI_G2.P208:
                        case (int)RI_G2.P209:
                        case (int)RI_G2.P210:
                            // The speed presets are formatted with the same Hz or rpm rule as
                            // P1-01.
                            if (Para_Drive.HZ == unit)
                            {
                                if (float.Parse(currentValue, MainForm.us.NumberFormat) >= 1000F || float.Parse(currentValue, MainForm.us.NumberFormat) <= -1000F)
                                {
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                }

                                if (float.Parse(maxValue, MainForm.us.NumberFormat) >= 1000F || float.Parse(maxValue, MainForm.us.NumberFormat) <= -1000F)
                                {
                                    maxValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    maxValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                }

                                if (float.Parse(minValue, MainForm.us.NumberFormat) >= 1000F || float.Parse(minValue, MainForm.us.NumberFormat) <= -1000F)
                                {
                                    minValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(minValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    minValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(minValue, MainForm.us.NumberFormat));
                                }
                            }
                            else
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            break;

                        // These group 2 times follow the same below-10-seconds rule as P1-03.
                        case (int)RI_G2.P216:
                        case (int)RI_G2.P220:
                        case (int)RI_G2.P225:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            if (float.Parse(currentValue, MainForm.us.NumberFormat) < 10)
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            break;

                        // These percentages keep one decimal, matching their tenfold scaling when
                        // sent.
                        case (int)RI_G2.P229:
                        case (int)RI_G2.P231:
                        case (int)RI_G2.P232:
                        case (int)RI_G2.P234:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;

                        // P2-21 keeps three decimals, matching its thousandfold scaling.
                        case (int)RI_G2.P221:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;

                        // Other group 2 values, among them P2-12H, P2-14H and their L parts,
                        // become integer strings, which the packing in Convert_RangePara_DV_IV
                        // needs.
                        default:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;

                case (int)Para_Drive.ParaGroup.Group3:
                    switch (ParaIndex)
                    {
                        case (int)RI_G3.P301:
                        case (int)RI_G3.P302:
                        case (int)RI_G3.P306:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;

                        // P3-03 keeps two decimals, matching its hundredfold scaling.
                        case (int)RI_G3.P303:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;

                        // P3-07 and P3-08 become integers here, which the Convert.ToInt32
                        // comparisons in ModifyParaSet rely on.
                        default:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;

                case (int)Para_Drive.ParaGroup.Group4:
                    switch (ParaIndex)
                    {
                        // P4-04 keeps three decimals, matching its thousandfold scaling.
                        case (int)RI_G4.P404:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;

                        case (int)RI_G4.P405:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;

                        // P4-08 shows one decimal below 100 and none from 100 up, so 150 appears
                        // as "150".
                        case (int)RI_G4.P408:
                            if (float.Parse(currentValue, MainForm.us.NumberFormat) < 100)
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            break;

                        // For P4-09 both the current value and the max are formatted, since its
                        // max is rewritten from P1-09; the min is left unchanged.
                        case (int)RI_G4.P409:
                            if (float.Parse(currentValue, MainForm.us.NumberFormat) < 1000)
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            }

                            if (float.Parse(maxValue, MainForm.us.NumberFormat) < 1000)
                            {
                                maxValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                maxValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxValue, MainForm.us.NumberFormat));
                            }
                            break;

                        default:
                            currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
            }
            // All three strings are written back in this order; only those reformatted above
            // differ from what was read.
            this.WriteRangePara_Current_DV(GroupIndex, ParaIndex, currentValue);
            this.WriteRangePara_Max_DV(GroupIndex, ParaIndex, maxValue);
            this.WriteRangePara_Min_DV(GroupIndex, ParaIndex, minValue);
        }

        public override string Get_P109Value()
        {
            return this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109);
        }

        /// <summary>
        /// Called after a user edit, with RangeParaType true for a range parameter and false for a
        /// list one. It tidies the edited value and pushes its effects onto dependent parameters by
        /// tightening maxima and minima, clamping current values into them and changing units. Many
        /// cases call ModifyParaSet again for a parameter they changed, so one edit can cascade,
        /// for example P2-40 to P1-09 to P1-01 to the speed presets.
        /// </summary>
        public override void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType)
        {
            string RelatedValue = "";

            if (RangeParaType)
            {   //Range type parameter setting
                // Formatting comes first, so RelatedValue holds the normalized text; for P1-09
                // that is an integer string Convert.ToInt32 accepts.
                this.Convert_Edit_String(GroupIndex, ParaIndex);
                RelatedValue = this.ReadRangePara_Current_DV(GroupIndex, ParaIndex);

                switch (GroupIndex)
                {
                    case (int)Para_Drive.ParaGroup.Group1:
                        switch (ParaIndex)
                        {
                            // P1-01 caps P1-02, P1-11 and the presets P2-02 to P2-10: each max
                            // becomes P1-01's value, and any current value above it is lowered to
                            // it. For P1-01 = 40.0 and P2-03 = 45.0, P2-03 ends with max 40.0 and
                            // current 40.0.
                            case (int)RI_G1.P101:
                                this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, RelatedValue);
                                this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, RelatedValue);
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111), MainForm.us.NumberFormat) > float.Parse(RelatedValue, MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, RelatedValue);
                                }

                                // The loop walks the enum positions P202 to P210, so these nine
                                // presets must stay consecutive in RI_G2.
                                for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P210; index++)
                                {
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, index, RelatedValue);
                                    if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, index), MainForm.us.NumberFormat) > float.Parse(RelatedValue, MainForm.us.NumberFormat))
                                    {
                                        this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, index, RelatedValue);
                                    }
                                }

                                // The negative floor is rebuilt from the new max by putting "-" in
                                // front, for example "-40.0", and values below it are raised to
                                // it. P1-11 and P2-02 to P2-08 get this floor, while P2-09 and
                                // P2-10 keep their own.
                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, "-" + this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111));
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111), MainForm.us.NumberFormat) < float.Parse(this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111));
                                }

                                for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P208; index++)
                                {
                                    this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, index, "-" + this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, index));
                                    if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, index), MainForm.us.NumberFormat) < float.Parse(this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, index), MainForm.us.NumberFormat))
                                    {
                                        this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, index, this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, index));
                                    }
                                }

                                break;

                            // P1-02 becomes the floor of P1-01 and P2-09. A nonzero P2-09 below it
                            // is raised to it, while a P2-09 of 0 is left at 0. For P1-02 = 10.0,
                            // P2-09 = 5.0 becomes 10.0 and P2-09 = 0.0 stays.
                            case (int)RI_G1.P102:
                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, RelatedValue);
                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P209, RelatedValue);
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P209), MainForm.us.NumberFormat) < float.Parse(RelatedValue, MainForm.us.NumberFormat) && 0 != float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P209), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P209, RelatedValue);
                                }
                                break;

                            // P1-07 sets P4-10's max; the nested call then zeroes P4-10 if P4-09
                            // is 0.
                            case (int)RI_G1.P107:
                                this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P410, RelatedValue);
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P410, true);
                                break;

                            // A new P1-09 rebuilds everything derived from it. P1-10 is set to 0
                            // first and processed, which returns any rpm values to Hz, so all
                            // limits written after it are in Hz.
                            case (int)RI_G1.P109:
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P110, "0");
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P110, true);

                                // P1-10's range becomes 6 to 60 times P1-09, with the top capped
                                // at 60000. P1-09 = 50 gives 300 to 3000, and P1-09 = 1000 gives
                                // 6000 to 60000.
                                if (Convert.ToInt32(RelatedValue) * 60 < 60000)
                                {
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(RelatedValue) * 60));
                                }
                                else
                                {
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P110, "60000");
                                }

                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(RelatedValue) * 60 / 10));

                                // P1-01 takes P1-09's value and a max of five times it, unless
                                // that reaches P1-09's own max. With P1-09's max at 500, P1-09 =
                                // 50 gives 250 and P1-09 = 120 gives 500. The nested call then
                                // carries the new P1-01 limits to P1-02, P1-11 and the presets.
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, RelatedValue);
                                if (Convert.ToInt32(RelatedValue) * 5 < Convert.ToInt32(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)))
                                {
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(RelatedValue) * 5));
                                }
                                else
                                {
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109));
                                }
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, true);

                                // P1-02 is reset to 0 and processed, so P1-01 and P2-09 lose any
                                // raised floor.
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, "0");
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, true);

                                // P1-11 takes P1-09's value and is reformatted, and P2-24's
                                // options are rebuilt for the new frequency.
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, RelatedValue);
                                this.Convert_Edit_String((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111);
                                this.Set_CorrectP224ParaList(Convert.ToInt32(RelatedValue), false, (int)LI_G2.P224);

                                // P4-09's max follows P1-09 and its current value is clamped into
                                // it. The nested call then rescales P4-10 to match.
                                this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P409, RelatedValue);
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P409), MainForm.us.NumberFormat) > float.Parse(RelatedValue, MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P409, RelatedValue);
                                }
                                this.Convert_Edit_String((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P409);
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P409, true);
                                break;

                            // P1-10 = 0 selects Hz. If the speed parameters are still in rpm, they
                            // are converted back with the current Pfactor, relabelled Hz and
                            // reformatted. P1-01's unit stands for all twelve speed parameters,
                            // which this method always switches together.
                            case (int)RI_G1.P110:
                                if (Convert.ToInt32(RelatedValue) == 0)
                                {
                                    if (Para_Drive.RPM == this.ReadRangePara_Unit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101))
                                    {
                                        //UI convert
                                        this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P210; index++)
                                        {
                                            this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group2, index, ParaSetInformation.Pfactor);
                                        }

                                        //Unit change
                                        this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, Para_Drive.HZ);
                                        this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, Para_Drive.HZ);
                                        this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, Para_Drive.HZ);
                                        for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P210; index++)
                                        {
                                            this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group2, index, Para_Drive.HZ);
                                        }

                                        //Edit string
                                        this.Convert_Edit_String((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101);
                                        this.Convert_Edit_String((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102);
                                        this.Convert_Edit_String((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111);
                                        for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P210; index++)
                                        {
                                            this.Convert_Edit_String((int)Para_Drive.ParaGroup.Group2, index);
                                        }
                                    }
                                }
                                else
                                {
                                    // previousFactor keeps the Pfactor in effect before
                                    // Get_S_P_Factor runs. Values already in rpm are converted to
                                    // Hz with that old factor and back to rpm with the current
                                    // one, so a change of P1-10 rescales them. Values in Hz are
                                    // converted once and relabelled rpm.
                                    int previousFactor = ParaSetInformation.Pfactor;
                                    int speedFactor;
                                    Get_S_P_Factor(out speedFactor);

                                    if (Para_Drive.HZ == this.ReadRangePara_Unit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101))
                                    {
                                        this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P210; index++)
                                        {
                                            this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group2, index, ParaSetInformation.Pfactor);
                                        }

                                        this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, Para_Drive.RPM);
                                        this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, Para_Drive.RPM);
                                        this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, Para_Drive.RPM);
                                        for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P210; index++)
                                        {
                                            this.WriteRangePara_ParameterUnit((int)Para_Drive.ParaGroup.Group2, index, Para_Drive.RPM);
                                        }
                                    }
                                    else
                                    {
                                        this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, previousFactor);
                                        this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);

                                        this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, previousFactor);
                                        this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P102, ParaSetInformation.Pfactor);

                                        this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, previousFactor);
                                        this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int index = (int)RI_G2.P202; index <= (int)RI_G2.P210; index++)
                                        {
                                            this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group2, index, previousFactor);
                                            this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group2, index, ParaSetInformation.Pfactor);
                                        }
                                    }
                                }
                                break;
                        }
                        break;

                    case (int)Para_Drive.ParaGroup.Group2:
                        switch (ParaIndex)
                        {
                            // P2-12's two parts stay ordered: a new H becomes L's ceiling, and a
                            // new L becomes H's floor, with the other part clamped. For H = 80 and
                            // L = 90, L is lowered to 80.
                            case (int)RI_G2.P212H:
                                this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212L, RelatedValue);
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212L), MainForm.us.NumberFormat) > float.Parse(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212L), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212L, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212L));
                                }
                                break;

                            case (int)RI_G2.P212L:
                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H, RelatedValue);
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H), MainForm.us.NumberFormat) < float.Parse(this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H, this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H));
                                }
                                break;

                            // P2-14's two parts are kept ordered by the same rule as P2-12.
                            case (int)RI_G2.P214H:
                                this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214L, RelatedValue);
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214L), MainForm.us.NumberFormat) > float.Parse(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214L), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214L, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214L));
                                }
                                break;

                            case (int)RI_G2.P214L:
                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H, RelatedValue);
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H), MainForm.us.NumberFormat) < float.Parse(this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H, this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H));
                                }
                                break;
                        }
                        break;

                    case (int)Para_Drive.ParaGroup.Group3:
                        switch (ParaIndex)
                        {
                            // P3-07 and P3-08 follow the same pairing, with P3-08 capped by P3-07.
                            // They are compared as integers, which works because
                            // Convert_Edit_String has reduced them to whole-number text.
                            case (int)RI_G3.P307:
                                this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P308, RelatedValue);
                                if (Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P308)) > Convert.ToInt32(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P308)))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P308, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P308));
                                }
                                break;

                            case (int)RI_G3.P308:
                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P307, RelatedValue);
                                if (Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P307)) < Convert.ToInt32(this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P307)))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P307, this.ReadRangePara_Min_DV((int)Para_Drive.ParaGroup.Group3, (int)RI_G3.P307));
                                }
                                break;
                        }
                        break;

                    case (int)Para_Drive.ParaGroup.Group4:
                        switch (ParaIndex)
                        {
                            // P4-10 is derived in proportion as P4-09 divided by P4-09's max,
                            // times P4-10's max, then truncated. With P4-09 = 25.0, a max of 50.0
                            // and a P4-10 max of 230, the result is 115.
                            case (int)RI_G4.P409:
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P410, Convert.ToString((int)(double.Parse(RelatedValue, MainForm.us.NumberFormat) / double.Parse(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P409), MainForm.us.NumberFormat) * Convert.ToInt32(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P410)))));
                                break;

                            // P4-10 is not allowed to stay nonzero while P4-09 is 0.
                            case (int)RI_G4.P410:
                                if (0D == double.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P409), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P410, "0");
                                }
                                break;
                        }
                        break;
                }       //end switch(GroupIndex)
            }
            else
            {   //Here, we are facing a list paramater setting
                // For list edits RelatedValue is the selected option text, so the cases below
                // match texts rather than indexes, except P2-11 and P2-13.
                RelatedValue = this.ReadListPara_CurrentSelection(GroupIndex, ParaIndex);

                switch (GroupIndex)
                {
                    case (int)Para_Drive.ParaGroup.Group2:
                        switch (ParaIndex)
                        {
                            // The carrier choice sets P1-09's max. For E3E_3GV it grows with the
                            // carrier: 4 kHz gives 250, and 8, 16, 24 and 32 kHz give 500, 1000,
                            // 1500 and 2000. For other types only 4 kHz lowers it to 250, and the
                            // rest give 500. Texts not listed leave the max unchanged.
                            case (int)LI_G2.P224:   //P2-24
                                if ((int)Para_Drive.DriveType.E3E_3GV == this.driveType)
                                {
                                    if ("4 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "250");
                                    }

                                    if ("8 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "500");
                                    }

                                    if ("16 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "1000");
                                    }

                                    if ("24 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "1500");
                                    }

                                    if ("32 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "2000");
                                    }
                                }
                                else
                                {
                                    if ("4 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "250");
                                    }

                                    if ("8 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "500");
                                    }

                                    if ("16 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "500");
                                    }

                                    if ("24 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "500");
                                    }

                                    if ("32 kHz" == RelatedValue)
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "500");
                                    }
                                }

                                // With "Auto" selected on E3E_3GV, the list is searched backwards
                                // from its second-to-last entry, skipping "Empty" slots, and only
                                // the first real entry counts. If it is 32, 24 or 16 kHz the max
                                // follows it; otherwise the max stays as it was. Other types use
                                // 500.
                                if ("Auto" == RelatedValue)
                                {
                                    string[] driveCarrierFreqParaListB;
                                    driveCarrierFreqParaListB = this.ReadListPara_ParameterList((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P224);

                                    if ((int)Para_Drive.DriveType.E3E_3GV == this.driveType)    //E3E-3GV
                                    {
                                        for (int index = driveCarrierFreqParaListB.Length - 2; index >= 0; index--)
                                        {
                                            if (driveCarrierFreqParaListB[index] != "Empty")
                                            {
                                                switch (driveCarrierFreqParaListB[index])
                                                {
                                                    case "32 kHz"://32K
                                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "2000");
                                                        break;

                                                    case "24 kHz":
                                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "1500");
                                                        break;

                                                    case "16 kHz":
                                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "1000");
                                                        break;
                                                }
                                                break;
                                            }   //end if(driveCarrierFreqParaListB[index]!="Empty")
                                        }
                                    }
                                    else
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, "500");
                                    }
                                }

                                // If P1-09 now exceeds its max, it is lowered and processed again,
                                // which rebuilds P1-01, P1-10 and the rest from the new value.
                                if (double.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)) > double.Parse(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109));
                                    this.ModifyParaSet((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, true);
                                }

                                // P1-01's max is rebuilt as five times P1-09 or P1-09's max,
                                // whichever is smaller, as in the P1-09 case. When P1-01 is shown
                                // in rpm, it is converted to Hz before this Hz-based limit is
                                // written and back afterwards, so the limit and the value end up
                                // in the same unit.
                                if (Para_Drive.HZ != this.ReadRangePara_Unit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101))
                                {   //ReadRangePara_Unit((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101) is "RPM"
                                    this.Convert_rpm_Hz((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);

                                    if (Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)) * 5 < Convert.ToInt32(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)))
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)) * 5));
                                    }
                                    else
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109));
                                    }
                                    this.Convert_Hz_rpm((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                }
                                else
                                {
                                    if (Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)) * 5 < Convert.ToInt32(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)))
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)) * 5));
                                    }
                                    else
                                    {
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109));
                                    }
                                }

                                // A P1-01 above the new max is lowered and processed, which passes
                                // the limit on to its dependants; P1-01 is reformatted in either
                                // case.
                                if (float.Parse(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101), MainForm.us.NumberFormat) > float.Parse(this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, this.ReadRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101));
                                    this.ModifyParaSet((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101, true);
                                }

                                this.Convert_Edit_String((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P101);
                                break;

                            // Options 4 and 6 limit P2-12H to 100 percent, and option 5 limits it
                            // to 200; other options keep the current max. P2-12H is then reset to
                            // 100 and processed, which also sets P2-12L's ceiling to 100.
                            case (int)LI_G2.P211:   //P2-11
                                switch (this.ReadListPara_CurrentIndex((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P211))
                                {
                                    case 4:
                                    case 6:
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H, "100");
                                        break;

                                    case 5:
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H, "200");
                                        break;
                                }
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H, "100");
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P212H, true);
                                break;

                            // P2-13 follows the same rule for P2-14H and P2-14L.
                            case (int)LI_G2.P213:   //P2-13
                                switch (this.ReadListPara_CurrentIndex((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P213))
                                {
                                    case 4:
                                    case 6:
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H, "100");
                                        break;

                                    case 5:
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H, "200");
                                        break;
                                }
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H, "100");
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P214H, true);
                                break;

                            //Modify by model
                            case (int)LI_G2.P240:   //P2-40
                                // A new power rating resets the set around it. Size and voltage
                                // are refreshed, P1-09 returns to its default and is processed,
                                // and P2-24 receives the option list for this rating (the true
                                // argument) and is processed, which sets the P1-09 and P1-01
                                // maxima.
                                ParaSetInformation.Size = this.Get_SizeNO();
                                ParaSetInformation.Voltage = this.Get_Voltage();
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, this.ReadRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109));
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109, true);

                                this.Set_CorrectP224ParaList(Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)), true, (int)LI_G2.P224);
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P224, false);

                                // The supply voltage comes from the option text. Any text
                                // containing "230" gives P1-07 230 with max 250, and any
                                // containing "600" gives 575 with max 600. All others give 400 for
                                // kW sets or 460 for HP sets, with max 500. The nested P1-07 call
                                // then carries the new max to P4-10.
                                string p240Value = this.Get_PowerRatingText();

                                if (-1 != p240Value.IndexOf("230"))
                                {
                                    this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "230");
                                    this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "230");
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "250");
                                }
                                else
                                {
                                    if (-1 != p240Value.IndexOf("600"))
                                    {
                                        this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "575");
                                        this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "575");
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "600");
                                    }
                                    else
                                    {
                                        string value = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "400" : "460";
                                        this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, value);
                                        this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, value);
                                        this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "500");
                                    }
                                }
                                this.ModifyParaSet((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, true);


                                // The rating tables are read at the P2-40 position. For position
                                // 1, "Size 1 0.75kW 230V 3 phase output", P1-08 gets 4.3 as max,
                                // default and current with 0.8 as min, and P4-05 gets 0.75. Only
                                // the 3.7 kW 600 V entry has its P1-08 max set to 6.1 instead of
                                // its table value of 5.8. The kW table is compared whatever the
                                // unit, since the positions match.
                                int p240Index = this.ReadListPara_CurrentIndex((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P240);
                                if ("Size 2 3.7kW 600V 3 phase output" == this.PowerRatingList_kW[p240Index])
                                {
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P108, "6.1");
                                }
                                else
                                {
                                    this.WriteRangePara_Max_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P108, this.RatingData[p240Index][0]);
                                }

                                this.WriteRangePara_Min_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P108, this.RatingData[p240Index][1]);

                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P108, this.RatingData[p240Index][0]);
                                this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P108, this.RatingData[p240Index][0]);

                                this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P405, this.Rated_PF[p240Index]);
                                this.WriteRangePara_Current_DV((int)Para_Drive.ParaGroup.Group4, (int)RI_G4.P405, this.Rated_PF[p240Index]);
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Accepts when P1-14 equals P2-37 or equals the shared Para_Drive.CommonAccCode. Both are
        /// read as integers, so text that is not a whole number throws FormatException. With the
        /// defaults of 101 and 101, the method returns true.
        /// </summary>
        public override bool Judge_AccessCodeCorrect()
        {
            int originRangePara;
            int originListPara;
            originRangePara = Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P114));
            originListPara = Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group2, (int)RI_G2.P237));

            if (originRangePara == originListPara || originRangePara == Para_Drive.CommonAccCode)
            {
                return true;
            }

            return false;
        }

        public override string Get_P110Value()
        {
            return this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P110);
        }

        /// <summary>
        /// Adjusts internal values received from DSP version 103. It writes fixed list values:
        /// P1-05 becomes 1, P1-06 its default index, and P1-12 ends as 3. It then moves P4-09's
        /// internal fields into P4-10 and P4-08's into P4-09, and clears P4-08.
        /// </summary>
        private void Modify_IV_VersionCompatible()
        {
            //P1-05, P1-06, P1-12
            this.WriteListPara_Current_IV((int)Para_Drive.ParaGroup.Group1, (int)LI_G1.P105, 1);
            this.WriteListPara_Current_IV((int)Para_Drive.ParaGroup.Group1, (int)LI_G1.P106, this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P106].DefaultIndex);
            this.WriteListPara_Current_IV((int)Para_Drive.ParaGroup.Group1, (int)LI_G1.P112, 2);
            this.WriteListPara_Current_IV((int)Para_Drive.ParaGroup.Group1, (int)LI_G1.P112, 3);

            //P4-10 takes the values of P4-09
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].InternalValue_CurrentValue = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].InternalValue_CurrentValue;
            // P4-10 is filled first; copying into P4-09 first would overwrite the value P4-10
            // needs.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].InternalValue_MaxValue = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].InternalValue_MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].InternalValue_MinValue = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].InternalValue_MinValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].Boundary = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].Boundary;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P410].Decimal = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].Decimal;

            //P4-09 takes the values of P4-08
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].InternalValue_CurrentValue = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].InternalValue_CurrentValue;
            // P4-09 takes P4-08's fields only after its own have been copied into P4-10.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].InternalValue_MaxValue = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].InternalValue_MaxValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].InternalValue_MinValue = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].InternalValue_MinValue;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].Boundary = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].Boundary;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P409].Decimal = this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].Decimal;

            //Set P4-08 to blank
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].InternalValue_CurrentValue = 0;
            // All five fields of P4-08 are zeroed, so the normal conversion later turns it into
            // zero-based display values.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].InternalValue_MaxValue = 0;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].InternalValue_MinValue = 0;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].Boundary = 0;
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group4][(int)RI_G4.P408].Decimal = 0;
        }

        /// <summary>
        /// Turns internal values received from the drive back into display strings across groups 1
        /// to 4. The rating is decoded first from P2-40's raw fields, which sets the power unit,
        /// voltage and size, and then DSP version 103 data is shifted into the current layout.
        /// Dispatch is on each parameter's GroupNO and ParaNO, the numbers assigned by the
        /// Initialize_ methods, rather than on array position.
        /// </summary>
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {
            Para_Drive.PowerRating ratingInformation = new Para_Drive.PowerRating();

            // The ratingInformation filled here is used again at the end of the loop to find the
            // P2-40 option text.
            SerialCommunication.Get_PowerRating(this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].Decimal, this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].Boundary, this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].InternalValue_CurrentValue, this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].DisplaySymbol, ref ratingInformation, DSPVersion);
            ParaSetInformation.PowerUnit = ratingInformation.PowerUnit;
            ParaSetInformation.Voltage = ratingInformation.Voltage;
            ParaSetInformation.Size = ratingInformation.Size;

            // The shift must happen before any conversion, so that P4-08 to P4-10 are converted
            // from their moved values.
            if (103 == DSPVersion)
            {   //Modify based on the following rule
                this.Modify_IV_VersionCompatible();
            }

            //Modify boundaries of the parameters which are related to the selection of power unit.
            this.RangeParameters[(int)Para_Drive.ParaGroup.Group1][(int)RI_G1.P109].DefaultValue = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? "50" : "60";

            // P1-09 and P1-10 are converted before the loop, and before the speed factor is
            // fetched, so the speed values later in the loop are converted with these two already
            // in display form. The default set just above follows the decoded power unit.
            Convert_Range_IV_DV_Normal((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109);
            Convert_Range_IV_DV_Normal((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P110);

            int speedFactor;
            int p114Index, p114_upper, p114_lower;
            string st_str;
            int index;

            Get_S_P_Factor(out speedFactor);
            // rp_index 0 to 3 covers groups 1 to 4. In each group the range parameters are
            // converted before its list parameters, so P2-24 can use P1-09's converted value.
            for (int rp_index = 0; rp_index < 4; rp_index++)
            {
                for (int i = 0; i < this.RangeParameters[rp_index].Length; i++)
                {
                    int groupIndex = rp_index;
                    int paraIndex = i;

                    switch (this.RangeParameters[rp_index][i].GroupNO)
                    {
                        case 1:
                            switch (this.RangeParameters[rp_index][i].ParaNO)
                            {
                                case 1:
                                case 2:
                                case 11:      //P101, P102, P111 might need to be converted to rpm, use speedFactor
                                    this.Convert_Range_IV_DV_SpeedValue(groupIndex, paraIndex, speedFactor);
                                    break;

                                default:
                                    this.Convert_Range_IV_DV_Normal(groupIndex, paraIndex);
                                    break;
                            }
                            break;

                        case 2:
                            switch (this.RangeParameters[rp_index][i].ParaNO)
                            {
                                // The L parts, with ParaNO 121 and 141, are filled by their H
                                // case, so nothing is done for them here.
                                case 121:
                                case 141:       //Read together with P2-12 / P2-14
                                    break;

                                // P2-14H's internal value is unpacked into both parts, the reverse
                                // of the packing in Convert_RangePara_DV_IV. For 12950, 12950 /
                                // 4096 = 3 and 12950 % 4096 / 256 = 2 give L = 3 * 16 + 2 = 50,
                                // and 12950 % 256 = 150 gives H.
                                case 14:      //P214 holds P2-14 and P2-14L
                                    p114Index = this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].InternalValue_CurrentValue;
                                    p114_upper = p114Index / 4096 * 16 + p114Index % 4096 / 256;
                                    p114_lower = p114Index % 4096 % 256;

                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].CurrentValue = p114_lower.ToString();
                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].CurrentValue = p114_upper.ToString();

                                    // H's max comes from its internal max, while L's max is tied
                                    // to H's current value, so the pair stays ordered as
                                    // ModifyParaSet expects.
                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].MaxValue = RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].InternalValue_MaxValue.ToString();
                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].MinValue = RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].MinValue;

                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214L].MaxValue = RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P214H].CurrentValue;
                                    break;

                                // P2-12 unpacks in the same way as P2-14.
                                case 12:      //P212 holds P2-12 and P2-12L
                                    p114Index = RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].InternalValue_CurrentValue;

                                    p114_upper = p114Index / 4096 * 16 + p114Index % 4096 / 256;
                                    p114_lower = p114Index % 4096 % 256;

                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].CurrentValue = p114_lower.ToString();
                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].CurrentValue = p114_upper.ToString();

                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].MaxValue = RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].InternalValue_MaxValue.ToString();
                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].MinValue = RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].MinValue;

                                    this.RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212L].MaxValue = RangeParameters[(int)Para_Drive.ParaGroup.Group2][(int)RI_G2.P212H].CurrentValue;
                                    break;

                                // The speed presets are converted with the same speed factor as
                                // P1-01.
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:      //P2-02 ... P2-10, might need to be converted to rpm, use speedFactor
                                    this.Convert_Range_IV_DV_SpeedValue(groupIndex, paraIndex, speedFactor);
                                    break;

                                default:
                                    this.Convert_Range_IV_DV_Normal(groupIndex, paraIndex);
                                    break;
                            }
                            break;

                        default:
                            this.Convert_Range_IV_DV_Normal(groupIndex, paraIndex);
                            break;
                    }       //end switch(this.RangeParameters[rp_index][i].GroupNO)
                }       //end for(;;)

                for (int i = 0; i < this.ListParameters[rp_index].Length; i++)
                {
                    switch (this.ListParameters[rp_index][i].GroupNO)
                    {
                        case 1:
                            switch (this.ListParameters[rp_index][i].ParaNO)
                            {
                                // P1-13 keeps its single "Trip log" option; its internal value
                                // feeds the four entries below.
                                case 13:   //Skip it...
                                    break;

                                // Each trip entry takes one four-bit digit of P1-13's internal
                                // value. For 0x1234, P1-34 gets 1, P1-33 gets 2, P1-32 gets 3 and
                                // P1-31 gets 4, each an index into that entry's 16 options.
                                case 134:
                                    this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue / 4096;
                                    break;

                                case 133:
                                    this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 / 256;
                                    break;

                                case 132:
                                    this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 / 16;
                                    break;

                                case 131:
                                    this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[(int)Para_Drive.ParaGroup.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 % 16;
                                    break;

                                default:
                                    this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[rp_index][i].InternalValue_CurrentValue;
                                    break;
                            }
                            break;

                        case 2:
                            switch (this.ListParameters[rp_index][i].ParaNO)
                            {
                                // P2-24's index is taken as received, and its option list is
                                // rebuilt for P1-09, which was converted before the loop.
                                case 24:  //LP 2-24
                                    this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[rp_index][i].InternalValue_CurrentValue;
                                    this.Set_CorrectP224ParaList(Convert.ToInt32(this.ReadRangePara_Current_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P109)), false, (int)LI_G2.P224);
                                    break;

                                // With the hour symbol, the whole value is a count of hours, shown
                                // for example as "120h". Otherwise the upper byte holds hours and
                                // the lower byte minutes, each rebuilt from two four-bit digits:
                                // 0x0A1E gives 10 and 30, shown as "10 h 30 m".
                                case 39:
                                    if (Para_Drive.DISPLAYSYMBOL_HOUR == this.ListParameters[rp_index][i].DisplaySymbol)
                                    {
                                        this.ListParameters[rp_index][i].ParameterList[0] = this.ListParameters[rp_index][i].InternalValue_CurrentValue.ToString() + "h";
                                    }
                                    else
                                    {
                                        int[] eachByteValue = new int[4];

                                        eachByteValue[0] = this.ListParameters[rp_index][i].InternalValue_CurrentValue / 4096;        /*Hours of high byte*/
                                        eachByteValue[1] = this.ListParameters[rp_index][i].InternalValue_CurrentValue % 4096 / 256;   /*Mins  of high byte*/
                                        eachByteValue[2] = this.ListParameters[rp_index][i].InternalValue_CurrentValue % 4096 % 256 / 16;   /*Hours of low byte*/
                                        eachByteValue[3] = this.ListParameters[rp_index][i].InternalValue_CurrentValue % 4096 % 256 % 16;   /*Mins  of low byte*/

                                        this.ListParameters[rp_index][i].ParameterList[0] = Convert.ToString(eachByteValue[0] * 16 + eachByteValue[1]) + " h " + Convert.ToString(eachByteValue[2] * 16 + eachByteValue[3]) + " m";
                                    }
                                    break;

                                // The option table follows the decoded power unit, and the rating
                                // text is rebuilt in the table format: size 2, power 1.5, unit kW
                                // and voltage 230V give "Size 2 1.5kW 230V 3 phase output". On a
                                // match the index is set and P1-08's default follows the rating.
                                // With no match the index is left as it was.
                                case 40:   //P2-40
                                    this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].ParameterList = (ParaSetInformation.PowerUnit == Para_Drive.KW) ? this.PowerRatingList_kW : this.PowerRatingList_HP;

                                    st_str = String.Concat("Size ", ratingInformation.Size.ToString(), " ", ratingInformation.PowerValue, ratingInformation.PowerUnit, " ", ratingInformation.Voltage, " 3 phase output");

                                    for (index = 0; index < this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].ParameterList.Length; index++)
                                    {
                                        if (st_str == this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].ParameterList[index])
                                        {
                                            this.ListParameters[(int)Para_Drive.ParaGroup.Group2][(int)LI_G2.P240].CurrentIndex = index;
                                            this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P108, this.RatingData[index][0]);

                                            // P1-07's default is "575" when the voltage equals
                                            // VOLTAGE_575, and otherwise the voltage text with its
                                            // "V" removed, so "230V" gives "230".
                                            if (Para_Drive.VOLTAGE_575 == ratingInformation.Voltage)
                                            {
                                                this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, "575");
                                            }
                                            else
                                            {
                                                this.WriteRangePara_Default_DV((int)Para_Drive.ParaGroup.Group1, (int)RI_G1.P107, ratingInformation.Voltage.Replace("V", ""));
                                            }
                                            break;
                                        }
                                    }       //end for(;;)
                                    break;

                                default:
                                    this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[rp_index][i].InternalValue_CurrentValue;
                                    break;
                            }
                            break;

                        default:
                            this.ListParameters[rp_index][i].CurrentIndex = this.ListParameters[rp_index][i].InternalValue_CurrentValue;
                            break;
                    }       //end switch(this.ListParameters[rp_index][i].GroupNO)
                }       //end for(;;)
            }       //end for(;;)
        }       //end void WriteParaSet_ConvertInternalValue()

        /// <summary>
        /// Replays the P2-24 list handler with the current selection. This recomputes P1-09's max
        /// from the carrier and drive type, clamps P1-09 and rebuilds P1-01's max. The driveType
        /// setter calls it so that a type change reaches these limits at once.
        /// </summary>
        public void SetSpeedRelatedParamMaxValues()
        {
            this.ModifyParaSet((int)Para_Drive.ParaGroup.Group2, (int)LI_G2.P224, false);
        }

        //LIndex
        private enum LI_G1
        {
            /// <summary>
            /// These are positions in ListParameters for group 1. P1130 is P1-13 itself, and P1131
            /// to P1134 are its four trip entries. The count of 8 must equal Number_LP[0].
            /// </summary>
            P105 = 0, P106, P112,
            P1130, P1131, P1132, P1133, P1134
        }

        private enum LI_G2
        {
            /// <summary>
            /// These are the group 2 list positions, 18 in all, with P240 last; the readers, the
            /// P2-40 table lookups and ModifyParaSet all address P2-24 and P2-40 through these
            /// names.
            /// </summary>
            P211, P213, P215, P217, P218, P219, P222, P223, P224, P226, P228, P230, P233, P235, P236, P238, P239, P240
        }

        private enum LI_G3
        {
            /// <summary>
            /// These are the group 3 list positions; the count of 4 must equal Number_LP[2].
            /// </summary>
            P304, P305, P309, P310
        }

        private enum LI_G4
        {
            /// <summary>
            /// These are the group 4 list positions; the count of 3 must equal Number_LP[3].
            /// </summary>
            P401, P402, P406
        }

        //RIndex
        private enum RI_G1
        {
            /// <summary>
            /// These are the range positions for group 1. P1-05, P1-06 and P1-12 are list
            /// parameters, so the names skip them. The ten entries match Number_RP[0].
            /// </summary>
            P101 = 0, P102, P103, P104, P107, P108, P109, P110, P111, P114
        }

        private enum RI_G2
        {
            /// <summary>
            /// These are the group 2 range positions. P202 to P210 must stay consecutive, because
            /// ModifyParaSet loops over that span. The L parts P214L and P212L come last, after
            /// P237. The 24 entries match Number_RP[1].
            /// </summary>
            P201, P202, P203, P204, P205, P206, P207, P208, P209, P210, P212H, P214H, P216, P220, P221, P225, P227, P229, P231, P232, P234, P237, P214L, P212L
        }

        private enum RI_G3
        {
            /// <summary>
            /// These are the group 3 range positions; P304, P305, P309 and P310 are list parameters
            /// and are skipped. The six entries match Number_RP[2].
            /// </summary>
            P301, P302, P303, P306, P307, P308
        }

        private enum RI_G4
        {
            /// <summary>
            /// These are the group 4 range positions. P401, P402 and P406 are list parameters and
            /// are skipped. The seven entries match Number_RP[3].
            /// </summary>
            P403, P404, P405, P407, P408, P409, P410
        }
    }
}
