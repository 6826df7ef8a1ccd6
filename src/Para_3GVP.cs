/*
 * Holds the parameter set of one drive family: range parameters and option lists in four groups,
 * their limits and defaults, and power rating tables whose row index selects P108 limits and power
 * factors. Both constructors run the same setup order, and the file constructor then loads stored
 * values and adapts them. ModifyParaSet reacts to an edit by reformatting the value and pushing
 * new limits or values onto dependent parameters, often by calling itself. Convert_RangePara_DV_IV
 * turns display text into integers and WriteParaSet_ConvertInternalValue turns integers back into
 * text. Shared state sits in RangeParameters, ListParameters and ParaSetInformation from the base
 * class, addressed through the private index enums.
 */
using System;

namespace OptiStore
{
    /// <summary>
    /// Drive-specific parameter set built on Para_Drive. The enums below are the array positions
    /// used for every read and write, so moving an enum member moves every access that goes through
    /// it.
    /// </summary>
    public class Para_3GVP : Para_Drive
    {
        /// <summary>
        /// Positions in RangeParameters[0]. The member order must match the entries filled in by
        /// Initialize_RP_G1 and the ParaIndex values Get_ParaIndex returns for group 1; for example
        /// P110 is 7 because RangeParameters[0][7] is the entry given ParaNO 10.
        /// </summary>
        private enum RI_G1 : int
        {
            P101 = 0,
            P102,
            P103,
            P104,
            P107,
            P108,
            P109,
            P110,
            P111,
            P114
        };
        /// <summary>
        /// Positions in ListParameters[0]. P1130 at 3 holds the packed trip log value, and the four
        /// entries P1131 to P1134 at 4 to 7 each show one 4-bit slot of it, decoded in
        /// WriteParaSet_ConvertInternalValue.
        /// </summary>
        private enum LI_G1 : int
        {
            P105 = 0,
            P106,
            P112,
            P1130,
            P1131,
            P1132,
            P1133,
            P1134
        };
        /// <summary>
        /// Positions in RangeParameters[1]. P214L and P212L are appended at 22 and 23 instead of
        /// sitting next to P212H and P214H, so positions 0 to 21 keep the same order as the ParaNO
        /// values assigned in Initialize_RP_G2.
        /// </summary>
        private enum RI_G2 : int
        {
            P201 = 0,
            P202,
            P203,
            P204,
            P205,
            P206,
            P207,
            P208,
            P209,
            P210,
            /// <summary>
            /// P212H with P212L, and P214H with P214L, form pairs: ModifyParaSet makes each member
            /// bound the other, Convert_RangePara_DV_IV packs both into the H entry's internal
            /// value, and WriteParaSet_ConvertInternalValue unpacks them again.
            /// </summary>
            P212H,
            P214H,
            P216,
            P220,
            P221,
            P225,
            P227,
            P229,
            P231,
            P232,
            P234,
            P237,
            P214L,
            P212L
        };
        /// <summary>
        /// Positions in ListParameters[1]. P240 at 17 selects the power rating row, P224 at 8 has
        /// its option list replaced by Set_CorrectP224ParaList, and P239 at 16 is the read-only
        /// hours text; the constructor and Get_PowerRatingText use the literal positions 16 and 17
        /// for the last two.
        /// </summary>
        private enum LI_G2 : int
        {
            P211 = 0,
            P213,
            P215,
            P217,
            P218,
            P219,
            P222,
            P223,
            P224,
            P226,
            P228,
            P230,
            P233,
            P235,
            P236,
            P238,
            P239,
            P240
        };
        /// <summary>
        /// Positions in RangeParameters[2]. P303 gets its maximum from SetP303Max, and P304 and
        /// P305 are kept at or below P303 by ModifyParaSet.
        /// </summary>
        private enum RI_G3 : int
        {
            P302 = 0,
            P303,
            P304,
            P305,
            P306,
            P307,
            P308,
            P309,
            P310,
            P311,
            P312,
            P313
        };
        /// <summary>
        /// Group 3 holds a single list parameter, at ListParameters[2][0].
        /// </summary>
        private enum LI_G3 : int
        {
            P301 = 0
        };
        /// <summary>
        /// Numbers P301 to P313 from 1 in parameter order, mixing the list parameter P301 with the
        /// range parameters, unlike the zero-based position enums; being protected, it is visible
        /// to derived classes.
        /// </summary>
        protected enum PN_G3 : int
        {
            P301 = 1,
            P302,
            P303,
            P304,
            P305,
            P306,
            P307,
            P308,
            P309,
            P310,
            P311,
            P312,
            P313
        };
        /// <summary>
        /// Positions in RangeParameters[3]; P405 at 2 is the power factor value rewritten from
        /// Rated_PF, P409 at 5 and P410 at 6 are linked proportionally in ModifyParaSet.
        /// </summary>
        private enum RI_G4 : int
        {
            P403 = 0,
            P404,
            P405,
            P407,
            P408,
            P409,
            P410
        };
        /// <summary>
        /// Positions in ListParameters[3], matching Initialize_LP_G4 and the rows 1, 2 and 6 that
        /// Get_ParaIndex reports as list rows for group 4.
        /// </summary>
        private enum LI_G4 : int
        {
            P401 = 0,
            P402,
            P406
        };

        /// <summary>
        /// Rating texts used when PowerUnit equals KW, 55 rows. The row position is shared with
        /// PowerRatingList_HP, RatingData and Rated_PF, so inserting or removing a row shifts every
        /// lookup. WriteParaSet_ConvertInternalValue finds a row by comparing the whole string, so
        /// wording, spacing and decimals such as "0.75" must match character for character.
        /// </summary>
        private string[] PowerRatingList_kW = { "Size 1 0.37kW 230V 3 phase output", "Size 1 0.75kW 230V 3 phase output", "Size 1 1.5kW 230V 3 phase output",
        "Size 2 1.5kW 230V 3 phase output", "Size 2 2.2kW 230V 3 phase output",
        "Size 2 0.75kW 400V 3 phase output", "Size 2 1.5kW 400V 3 phase output", "Size 2 2.2kW 400V 3 phase output", "Size 2 4.0kW 400V 3 phase output",
        "Size 2 0.75kW 600V 3 phase output", "Size 2 1.5kW 600V 3 phase output", "Size 2 2.2kW 600V 3 phase output", "Size 2 3.7kW 600V 3 phase output", "Size 2 5.5kW 600V 3 phase output",
        "Size 3 3.0kW 230V 3 phase output", "Size 3 4.0kW 230V 3 phase output", "Size 3 5.5kW 230V 3 phase output",
        "Size 3 5.5kW 400V 3 phase output", "Size 3 7.5kW 400V 3 phase output", "Size 3 11.0kW 400V 3 phase output", "Size 3 15.0kW 400V 3 phase output",
        "Size 3 7.5kW 600V 3 phase output", "Size 3 11.0kW 600V 3 phase output", "Size 3 15.0kW 600V 3 phase output",
        "Size 4 7.5kW 230V 3 phase output", "Size 4 11.0kW 230V 3 phase output", "Size 4 15.0kW 230V 3 phase output", "Size 4 18.5kW 230V 3 phase output",
        "Size 4 18.5kW 400V 3 phase output", "Size 4 22.0kW 400V 3 phase output", "Size 4 30.0kW 400V 3 phase output", "Size 4 37.0kW 400V 3 phase output",
        "Size 4 22.0kW 600V 3 phase output", "Size 4 30.0kW 600V 3 phase output", "Size 4 45.0kW 600V 3 phase output",
        "Size 5 22.0kW 230V 3 phase output", "Size 5 30.0kW 230V 3 phase output", "Size 5 37.0kW 230V 3 phase output", "Size 5 45.0kW 230V 3 phase output",
        "Size 5 45.0kW 400V 3 phase output", "Size 5 55.0kW 400V 3 phase output", "Size 5 75.0kW 400V 3 phase output", "Size 5 90.0kW 400V 3 phase output",
        "Size 5 55.0kW 525V 3 phase output", "Size 5 75.0kW 525V 3 phase output", "Size 5 90.0kW 525V 3 phase output",
        "Size 6 55.0kW 230V 3 phase output", "Size 6 75.0kW 230V 3 phase output", "Size 6 90.0kW 230V 3 phase output",
		"Size 6 110.0kW 400V 3 phase output", "Size 6 132.0kW 400V 3 phase output", "Size 6 160.0kW 400V 3 phase output",
		"Size 6 132.0kW 525V 3 phase output", "Size 6 160.0kW 525V 3 phase output", "Size 6 200.0kW 525V 3 phase output" };

        /// <summary>
        /// The same 55 rows in the same order as PowerRatingList_kW, worded for the other power
        /// unit and using 460V where that list has 400V. Get_PowerRatingText returns text from
        /// whichever of the two lists P240 currently shows, so the voltage search in ModifyParaSet
        /// sees this wording for HP sets.
        /// </summary>
        private string[] PowerRatingList_HP = { "Size 1 0.5HP 230V 3 phase output", "Size 1 1.0HP 230V 3 phase output", "Size 1 2.0HP 230V 3 phase output",
        "Size 2 2.0HP 230V 3 phase output", "Size 2 3.0HP 230V 3 phase output",
        "Size 2 1.0HP 460V 3 phase output", "Size 2 2.0HP 460V 3 phase output", "Size 2 3.0HP 460V 3 phase output", "Size 2 5.0HP 460V 3 phase output",
        "Size 2 1.0HP 600V 3 phase output", "Size 2 2.0HP 600V 3 phase output", "Size 2 3.0HP 600V 3 phase output", "Size 2 5.0HP 600V 3 phase output", "Size 2 7.5HP 600V 3 phase output",
        "Size 3 4.0HP 230V 3 phase output", "Size 3 5.0HP 230V 3 phase output", "Size 3 7.5HP 230V 3 phase output",
        "Size 3 7.5HP 460V 3 phase output", "Size 3 10.0HP 460V 3 phase output", "Size 3 15.0HP 460V 3 phase output", "Size 3 20.0HP 460V 3 phase output",
        "Size 3 10.0HP 600V 3 phase output", "Size 3 15.0HP 600V 3 phase output", "Size 3 20.0HP 600V 3 phase output",
        "Size 4 10.0HP 230V 3 phase output", "Size 4 15.0HP 230V 3 phase output", "Size 4 20.0HP 230V 3 phase output", "Size 4 25.0HP 230V 3 phase output",
        "Size 4 25.0HP 460V 3 phase output", "Size 4 30.0HP 460V 3 phase output", "Size 4 40.0HP 460V 3 phase output", "Size 4 50.0HP 460V 3 phase output",
        "Size 4 30.0HP 600V 3 phase output", "Size 4 40.0HP 600V 3 phase output", "Size 4 60.0HP 600V 3 phase output",
        "Size 5 30.0HP 230V 3 phase output", "Size 5 40.0HP 230V 3 phase output", "Size 5 50.0HP 230V 3 phase output", "Size 5 60.0HP 230V 3 phase output",
        "Size 5 60.0HP 460V 3 phase output", "Size 5 75.0HP 460V 3 phase output", "Size 5 100.0HP 460V 3 phase output", "Size 5 150.0HP 460V 3 phase output",
        "Size 5 75.0HP 525V 3 phase output", "Size 5 100.0HP 525V 3 phase output", "Size 5 120.0HP 525V 3 phase output",
        "Size 6 75.0HP 230V 3 phase output", "Size 6 100.0HP 230V 3 phase output", "Size 6 120.0HP 230V 3 phase output",
		"Size 6 160.0HP 460V 3 phase output", "Size 6 200.0HP 460V 3 phase output", "Size 6 250.0HP 460V 3 phase output",
		"Size 6 150.0HP 525V 3 phase output", "Size 6 200.0HP 525V 3 phase output", "Size 6 250.0HP 525V 3 phase output" };

        /// <summary>
        /// One pair per rating row: element 0 becomes P108's maximum, current value and default,
        /// element 1 its minimum, when P240 changes. The file constructor also compares element 0
        /// with P108's stored default to decide whether the loaded row index must be shifted.
        /// Example: row 4 gives P108 a range of 2.1 to 10.5 with value 10.5.
        /// </summary>
        private string[][] RatingData = {
            new string[]{"2.3", "0.4"},       new string[]{"4.3", "0.8"},       new string[]{"7.0", "1.4"},
            new string[]{"7.0", "1.4"},       new string[]{"10.5", "2.1"},
            new string[]{"2.2", "0.4"},       new string[]{"4.1", "0.8"},       new string[]{"5.8", "1.1"},       new string[]{"9.5", "1.9"},
            new string[]{"1.7", "0.4"},       new string[]{"3.1", "0.6"},       new string[]{"4.1", "0.8"},       new string[]{"5.8", "1.2"},       new string[]{"9.0", "1.8"},
            new string[]{"14.0", "2.8"},      new string[]{"18.0", "3.6"},      new string[]{"25.0", "5.0"},
            new string[]{"14.0", "2.8"},      new string[]{"18.0", "3.6"},      new string[]{"25.0", "5.0"},      new string[]{"30.0", "6.0"},
            new string[]{"14.0", "2.8"},      new string[]{"18.0", "3.6"},      new string[]{"24.0", "4.8"},      
            new string[]{"39.0", "7.8"},      new string[]{"46.0", "9.2"},      new string[]{"61.0", "12.2"},     new string[]{"72.0", "14.4"},
            new string[]{"39.0", "7.8"},      new string[]{"46.0", "9.2"},      new string[]{"61.0", "12.2"},     new string[]{"72.0", "14.4"},
            new string[]{"39.0", "7.8"},      new string[]{"46.0", "9.2"},      new string[]{"62.0", "12.4"},     
            new string[]{"89.0", "17.8"},     new string[]{"110.0", "22.0"},    new string[]{"150.0", "30.0"},    new string[]{"180.0", "36.0"},
            new string[]{"90.0", "18.0"},     new string[]{"110.0", "22.0"},    new string[]{"150.0", "30.0"},    new string[]{"180.0", "36.0"},
            new string[]{"90.0", "18.0"},     new string[]{"110.0", "22.0"},    new string[]{"150.0", "30.0"},
            new string[]{"202.0", "40.4"},    new string[]{"240.0", "48.0"},    new string[]{"300.0", "60.0"},
			new string[]{"202.0", "40.4"},    new string[]{"240.0", "48.0"},    new string[]{"300.0", "60.0"},
			new string[]{"202.0", "40.4"},    new string[]{"240.0", "48.0"},    new string[]{"270.0", "54.0"}
        };

        /// <summary>
        /// Power factor text per rating row, written to P405's default and current value when P240
        /// changes; each entry lies inside P405's 0.50 to 0.99 range. Example: row 0 gives P405
        /// 0.73, which Convert_RangePara_DV_IV turns into 73.
        /// </summary>
        private string[] Rated_PF = { "0.73", "0.75", "0.78", "0.78", "0.80", 
                                      "0.75", "0.78", "0.80", "0.82", 
                                      "0.69", "0.78", "0.80", "0.82", "0.85", 
                                      "0.85", "0.85", "0.85", "0.85", "0.86", "0.86", "0.86", 
                                      "0.78", "0.79", "0.79", 
                                      "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88",
                                      "0.88", "0.88", "0.88", 
                                      "0.89", "0.89", "0.90", "0.90", "0.89", "0.89", "0.90", "0.89", "0.89", "0.90", "0.90",
									  "0.92", "0.93", "0.90", 
									  "0.92", "0.93"
        };

        /// <summary>
        /// Builds a fresh parameter set for the given language and power unit. The range and list
        /// setups read ParaSetInformation.PowerUnit for their unit-dependent defaults, and
        /// Initialize_RangeParameter finishes with SetP303Max, which needs P101 and P302 already
        /// filled in.
        /// </summary>
        public Para_3GVP(string language, string powerUnit)
            : base(language, powerUnit)
        {
            // Sets the drive type, reserved slots, per-group counts and default description texts
            // first; the counts 10, 24, 12, 7 and 8, 18, 1, 3 equal the numbers of range and list
            // entries that the group setup methods fill in.
            Initialize_NecessaryVariables();

            Initialize_RangeParameter(true);
            Initialize_ListParameter(true);

            // Language descriptions come last, after every parameter entry exists.
            Initialize_LangDescription();
        }

        /// <summary>
        /// Rebuilds a parameter set from file data. After the same setup as the other constructor,
        /// it loads the stored values, copies the hours text, reworks P405 for older file versions,
        /// refreshes size and voltage, reselects the P224 list and may shift the stored P240 row
        /// index.
        /// </summary>
        public Para_3GVP(string dataFromFile, string fileFolder, string fileName, int fileVersion)
            : base(dataFromFile, fileFolder, fileName, fileVersion)
        {
            Initialize_NecessaryVariables();

            Initialize_RangeParameter(true);
            Initialize_ListParameter(true);

            Initialize_LangDescription();

            // Overwrites the defaults set above with the stored values, so every adjustment below
            // works on the loaded data rather than on defaults.
            Read_ParaSet_File();

            // P239 is a read-only single-entry list; when the file carried valid hours data, that
            // text replaces the "0 h 0 m" placeholder.
            if (ParaSetInformation.Hours_Minutes_Valid)
            {
                this.ListParameters[1][16].ParameterList[0] = ParaSetInformation.Hours_Info;
            }

            int P152_IV;
            int P161_IV;

            // For file versions up to 200, P405 (RangeParameters[3][2]) is given limits 0.50 to
            // 0.99, default 0.85 and no unit. With valid group 5/6 data the stored values are also
            // reshuffled: P405's current value is rebuilt from extra value (0,4), (0,5) moves into
            // (0,4), the old P405 value times 1000 goes into (0,5), and (0,2) is multiplied by 10.
            if (ParaFileVersion <= 200)
            {
                if (ParaSetInformation.Group5_6_Valid)
                {
                    P152_IV = ReadExtraPara_IV(0, 4);
                    // Captured before CurrentValue is replaced four lines down; multiplying by
                    // 1000 and truncating keeps three decimals, so a stored "1.234" becomes 1234
                    // for slot (0,5).
                    P161_IV = (int)(double.Parse(RangeParameters[3][2].CurrentValue, MainForm.us.NumberFormat) * 1000);
                    this.RangeParameters[3][2].DefaultValue = "0.85";
                    this.RangeParameters[3][2].MaxValue = "0.99";
                    this.RangeParameters[3][2].MinValue = "0.50";
                    // Text concatenation, not arithmetic: the integer is appended after "0.", so a
                    // stored 85 gives "0.85" and a stored 5 gives "0.5".
                    this.RangeParameters[3][2].CurrentValue = "0." + Convert.ToString(P152_IV);

                    // (0,5) is copied into (0,4) only after (0,4) has been consumed above; doing
                    // this step earlier would lose the value used for P405.
                    P152_IV = ReadExtraPara_IV(0, 5);
                    WriteExtraPara_IV(P152_IV, 0, 4);

                    WriteExtraPara_IV(P161_IV, 0, 5);

                    // Scales extra value (0,2) by 10, so a stored 5 becomes 50.
                    P152_IV = ReadExtraPara_IV(0, 2);
                    P152_IV *= 10;
                    WriteExtraPara_IV(P152_IV, 0, 2);

                    this.RangeParameters[3][2].ParameterUnit = null;
                }
                else
                {
                    // Without valid group 5/6 data there is nothing to carry over, so P405 simply
                    // takes the new limits and the value 0.85.
                    this.RangeParameters[3][2].DefaultValue = "0.85";
                    this.RangeParameters[3][2].MaxValue = "0.99";
                    this.RangeParameters[3][2].MinValue = "0.50";
                    this.RangeParameters[3][2].CurrentValue = "0.85";
                    this.RangeParameters[3][2].ParameterUnit = null;
                }
            }

            // Size and voltage are recomputed from the loaded data before the P224 list is chosen
            // below.
            ParaSetInformation.Size = Get_SizeNO();
            ParaSetInformation.Voltage = Get_Voltage();

            // Chooses P224's option list from P109's current value (RangeParameters[0][6]); 8 is
            // LI_G2.P224's position. In the shown calls the flag is true only when P240 itself
            // changes.
            Set_CorrectP224ParaList(Convert.ToInt32(this.ReadRangePara_Current_DV(0, 6)), false, 8);

            // Reads the stored P240 power rating row index (ListParameters[1][17]).
            int P1130_PN = this.ReadListPara_CurrentIndex(1, 17);

            // Exact string comparison of the row's RatingData current value with P108's stored
            // default. On a mismatch the index is shifted: values above 15 move up 8, values 9 to
            // 15 move up 5, values 8 and below stay. Example: a stored index 10 becomes 15, a
            // stored 20 becomes 28.
            if (RatingData[P1130_PN][0] != ReadRangePara_Default_DV(0, 5))
            {
                if (P1130_PN > 8 + 7)
                    P1130_PN += 8;
                else if (P1130_PN > 3 + 5)
                    P1130_PN += 5;
                WriteListPara_CurrentIndex(1, 17, P1130_PN);
            }
        }

        /// <summary>
        /// Returns the selected P240 entry from whichever list P240 currently shows, so the text
        /// carries the unit-specific wording, for example 460V instead of 400V in HP sets.
        /// </summary>
        public override string Get_PowerRatingText()
        {
            int CIndex = ListParameters[1][17].CurrentIndex;
            return ListParameters[1][17].ParameterList[CIndex];
        }

        /// <summary>
        /// Always reads the kW table at P240's index, whatever PowerUnit is; this works because
        /// both tables share row order.
        /// </summary>
        public override string Get_PowerRatingText_kW()
        {
            int CIndex = ListParameters[1][17].CurrentIndex;
            return PowerRatingList_kW[CIndex];
        }

        /// <summary>
        /// Maps a display row within a group to a position in RangeParameters or ListParameters;
        /// the return value says which array, true for range and false for list. Example: group 2
        /// row 13 is P212L at range position 23, row 11 is P211 at list position 0. An unknown
        /// group or row leaves ParaIndex unchanged and returns true, and GroupNO is never modified
        /// here.
        /// </summary>
        public override bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            bool Range = true;

            switch (GroupNO)
            {
                case 1:
                    switch (RowNO)
                    {
                        case 1: ParaIndex = 0; Range = true; break;////P101
                        case 2: ParaIndex = 1; Range = true; break;////P102
                        case 3: ParaIndex = 2; Range = true; break;////P103
                        case 4: ParaIndex = 3; Range = true; break;////P104
                        case 7: ParaIndex = 4; Range = true; break;////P107
                        case 8: ParaIndex = 5; Range = true; break;////P108
                        case 9: ParaIndex = 6; Range = true; break;////P109
                        case 10: ParaIndex = 7; Range = true; break;////P110
                        case 11: ParaIndex = 8; Range = true; break;////P111
                        // P114 sits on row 18 because rows 12 to 17 are taken by P112 and the five
                        // trip log entries.
                        case 18: ParaIndex = 9; Range = true; break;////P114
                        case 5: ParaIndex = 0; Range = false; break;////P105
                        case 6: ParaIndex = 1; Range = false; break;////P106
                        case 12: ParaIndex = 2; Range = false; break;////P112
                        case 13: ParaIndex = 3; Range = false; break;////P1130
                        case 14: ParaIndex = 4; Range = false; break;////P1131
                        case 15: ParaIndex = 5; Range = false; break;////P1132
                        case 16: ParaIndex = 6; Range = false; break;////P1133
                        case 17: ParaIndex = 7; Range = false; break;////P1134
                    }
                    break;
                case 2:
                    switch (RowNO)
                    {
                        case 1: ParaIndex = 0; Range = true; break;////P201
                        case 2: ParaIndex = 1; Range = true; break;////P202
                        case 3: ParaIndex = 2; Range = true; break;////P203
                        case 4: ParaIndex = 3; Range = true; break;////P204
                        case 5: ParaIndex = 4; Range = true; break;////P205
                        case 6: ParaIndex = 5; Range = true; break;////P206
                        case 7: ParaIndex = 6; Range = true; break;////P207
                        case 8: ParaIndex = 7; Range = true; break;////P208
                        case 9: ParaIndex = 8; Range = true; break;////P209
                        case 10: ParaIndex = 9; Range = true; break;////P210
                        // P212 spans rows 12 and 13 and P214 rows 15 and 16: the H part keeps its
                        // own range position, the L part uses the appended position 23 or 22.
                        case 12: ParaIndex = 10; Range = true; break;////P212
                        case 13: ParaIndex = 23; Range = true; break;////P212L
                        case 15: ParaIndex = 11; Range = true; break;////P214
                        case 16: ParaIndex = 22; Range = true; break;////P214L
                        case 18: ParaIndex = 12; Range = true; break;////P216
                        case 22: ParaIndex = 13; Range = true; break;////P220
                        case 23: ParaIndex = 14; Range = true; break;////P221
                        case 27: ParaIndex = 15; Range = true; break;////P225
                        case 29: ParaIndex = 16; Range = true; break;////P227
                        case 31: ParaIndex = 17; Range = true; break;////P229
                        case 33: ParaIndex = 18; Range = true; break;////P231
                        case 34: ParaIndex = 19; Range = true; break;////P232
                        case 36: ParaIndex = 20; Range = true; break;////P234
                        case 39: ParaIndex = 21; Range = true; break;////P237
                        case 11: ParaIndex = 0; Range = false; break;////P211
                        case 14: ParaIndex = 1; Range = false; break;////P213
                        case 17: ParaIndex = 2; Range = false; break;////P215
                        case 19: ParaIndex = 3; Range = false; break;////P217
                        case 20: ParaIndex = 4; Range = false; break;////P218
                        case 21: ParaIndex = 5; Range = false; break;////P219
                        case 24: ParaIndex = 6; Range = false; break;////P222
                        case 25: ParaIndex = 7; Range = false; break;////P223
                        case 26: ParaIndex = 8; Range = false; break;////P224
                        case 28: ParaIndex = 9; Range = false; break;////P226
                        case 30: ParaIndex = 10; Range = false; break;////P228
                        case 32: ParaIndex = 11; Range = false; break;////P230
                        case 35: ParaIndex = 12; Range = false; break;////P233
                        case 37: ParaIndex = 13; Range = false; break;////P235
                        case 38: ParaIndex = 14; Range = false; break;////P236
                        case 40: ParaIndex = 15; Range = false; break;////P238
                        case 41: ParaIndex = 16; Range = false; break;////P239
                        case 42: ParaIndex = 17; Range = false; break;////P240
                    }
                    break;
                case 3:
                    switch (RowNO)
                    {
                        // Row 1 is the group's only list parameter; range positions restart at 0
                        // on row 2, so for rows 2 to 13 the range position is the row minus 2.
                        case 1: ParaIndex = 0; Range = false; break;////P301
                        case 2: ParaIndex = 0; Range = true; break;////P302
                        case 3: ParaIndex = 1; Range = true; break;////P303
                        case 6: ParaIndex = 4; Range = true; break;////P306
                        case 7: ParaIndex = 5; Range = true; break;////P307
                        case 8: ParaIndex = 6; Range = true; break;////P308
                        case 4: ParaIndex = 2; Range = true; break;////P304
                        case 5: ParaIndex = 3; Range = true; break;////P305
                        case 9: ParaIndex = 7; Range = true; break;////P309
                        case 10: ParaIndex = 8; Range = true; break;////P310
                        case 11: ParaIndex = 9; Range = true; break;////P311
                        case 12: ParaIndex = 10; Range = true; break;////P312
                        case 13: ParaIndex = 11; Range = true; break;////P313
                    }
                    break;
                case 4:
                    switch (RowNO)
                    {
                        // Rows 1, 2 and 6 are list parameters; the remaining rows count range
                        // positions 0 to 6 in order.
                        case 3: ParaIndex = 0; Range = true; break;///P403
                        case 4: ParaIndex = 1; Range = true; break;////P404
                        case 5: ParaIndex = 2; Range = true; break;////P405
                        case 7: ParaIndex = 3; Range = true; break;////P407
                        case 8: ParaIndex = 4; Range = true; break;////P408
                        case 9: ParaIndex = 5; Range = true; break;////P409
                        case 10: ParaIndex = 6; Range = true; break;////P410
                        case 1: ParaIndex = 0; Range = false; break;////P401
                        case 2: ParaIndex = 1; Range = false; break;////P402
                        case 6: ParaIndex = 2; Range = false; break;////P406
                    }
                    break;
            }

            return Range;
        }


        /// <summary>
        /// Fills the group 1 list entries with options, read-only flag, GroupNO, ParaNO and default
        /// index. The trip log entries use ParaNO 13, 131, 132, 133 and 134, and
        /// WriteParaSet_ConvertInternalValue switches on these numbers, not on the array position.
        /// </summary>
        private void Initialize_LP_G1()
        {
            this.ListParameters[0][0].ParameterList = new string[]{//P105,	
				"0: Ramp to stop (mains ride thro)", 
				"1: Coast to stop", 
				"2: Ramp to stop (Fast-Stop mode)"
			};
            this.ListParameters[0][0].ReadOnly = false;
            this.ListParameters[0][0].GroupNO = 1;
            this.ListParameters[0][0].ParaNO = 5;
            this.ListParameters[0][0].DefaultIndex = 0;

            this.ListParameters[0][1].ParameterList = new string[]{//P106,	
				"0: Disabled",
				"1: Enabled"
			};
            this.ListParameters[0][1].ReadOnly = false;
            this.ListParameters[0][1].GroupNO = 1;
            this.ListParameters[0][1].ParaNO = 6;
            this.ListParameters[0][1].DefaultIndex = 0;

            this.ListParameters[0][2].ParameterList = new string[]{//P112,
				"0: Terminal control", 
				"1: Keypad control (fwd only)", 
				"2: Keypad control (fwd/rev)"
			};
            this.ListParameters[0][2].ReadOnly = false;
            this.ListParameters[0][2].GroupNO = 1;
            this.ListParameters[0][2].ParaNO = 12;
            this.ListParameters[0][2].DefaultIndex = 0;

            // The packed trip log value itself is a read-only single-entry list; the four entries
            // after it display its decoded slots.
            this.ListParameters[0][3].ParameterList = new string[]{//P1130,	
                "Trip log"
            };
            this.ListParameters[0][3].ReadOnly = true;
            this.ListParameters[0][3].GroupNO = 1;
            this.ListParameters[0][3].ParaNO = 13;
            this.ListParameters[0][3].DefaultIndex = 0;

            // Sixteen options per slot, so a 4-bit slot value from 0 to 15 maps onto one of them;
            // every option text starts with the slot number 1 to 4.
            this.ListParameters[0][4].ParameterList = new string[]{//P1131,	
				"1", 
				"1 OI-b", 
				"1 O-I",
				"1 E-trip", 
				"1 O-Uolt", 
				"1 U-Uolt",
				"1 O-t", 
				"1 U-t", 
				"1 F 4-20", 
				"1 P-deF",
				"1 I.t-trP", 
				"1 Ph-lb", 
				"1 OL-br",
				"1 PS-trP", 
				"1 SC-trP", 
				"1 P-LOSS"
			};
            this.ListParameters[0][4].ReadOnly = true;
            this.ListParameters[0][4].GroupNO = 1;
            // ParaNO 131 receives the lowest 4-bit slot of P1130's value in
            // WriteParaSet_ConvertInternalValue.
            this.ListParameters[0][4].ParaNO = 131;
            this.ListParameters[0][4].DefaultIndex = 0;

            this.ListParameters[0][5].ParameterList = new string[]{//P1132,	
				"2", 
				"2 OI-b", 
				"2 O-I",
				"2 E-trip", 
				"2 O-Uolt", 
				"2 U-Uolt",
				"2 O-t", 
				"2 U-t", 
				"2 F 4-20", 
				"2 P-deF",
				"2 I.t-trP", 
				"2 Ph-lb", 
				"2 OL-br",
				"2 PS-trP", 
				"2 SC-trP", 
				"2 P-LOSS"
			};
            this.ListParameters[0][5].ReadOnly = true;
            this.ListParameters[0][5].GroupNO = 1;
            this.ListParameters[0][5].ParaNO = 132;
            this.ListParameters[0][5].DefaultIndex = 0;

            this.ListParameters[0][6].ParameterList = new string[]{//P1133,	
				"3", 
				"3 OI-b", 
				"3 O-I",
				"3 E-trip", 
				"3 O-Uolt", 
				"3 U-Uolt",
				"3 O-t", 
				"3 U-t", 
				"3 F 4-20", 
				"3 P-deF",
				"3 I.t-trP", 
				"3 Ph-lb", 
				"3 OL-br",
				"3 PS-trP", 
				"3 SC-trP", 
				"3 P-LOSS"
			};
            this.ListParameters[0][6].ReadOnly = true;
            this.ListParameters[0][6].GroupNO = 1;
            this.ListParameters[0][6].ParaNO = 133;
            this.ListParameters[0][6].DefaultIndex = 0;

            this.ListParameters[0][7].ParameterList = new string[]{//P1134,	
				"4", 
				"4 OI-b", 
				"4 O-I",
				"4 E-trip", 
				"4 O-Uolt", 
				"4 U-Uolt",
				"4 O-t", 
				"4 U-t", 
				"4 F 4-20", 
				"4 P-deF",
				"4 I.t-trP", 
				"4 Ph-lb", 
				"4 OL-br",
				"4 PS-trP", 
				"4 SC-trP", 
				"4 P-LOSS"
			};
            this.ListParameters[0][7].ReadOnly = true;
            this.ListParameters[0][7].GroupNO = 1;
            this.ListParameters[0][7].ParaNO = 134;
            this.ListParameters[0][7].DefaultIndex = 0;
        }

        /// <summary>
        /// Fills the group 2 list entries. P224 starts with a placeholder list taken from the base
        /// tables, and P240's list follows the power unit in effect when this runs.
        /// </summary>
        private void Initialize_LP_G2()
        {
            // P211 and P213 share their first seven options; ModifyParaSet reads indexes 4, 5 and
            // 6 of either one to set the maximum of P212H or P214H.
            this.ListParameters[1][0].ParameterList = new string[]{//P211
                    "0: Drive Enabled",			    
                    "1: Drive healthy",			    
                    "2: Motor at target speed",		
                    "3: Motor speed > 0",			
                    "4: Motor speed > limit",		
                    "5: Motor torque > limit",		
                    "6: 2nd Analog Input > limit",	
                    "7: Motor Speed",			    
                    "8: Motor torque",			    
                    "9: Motor power (kW)",		
                    "10: Motor current"		
                                  };
            this.ListParameters[1][0].ReadOnly = false;
            this.ListParameters[1][0].GroupNO = 2;
            this.ListParameters[1][0].ParaNO = 11;
            this.ListParameters[1][0].DefaultIndex = 7;

            this.ListParameters[1][1].ParameterList = new string[]{//P213
                    "0: Drive Enabled",			    
                    "1: Drive healthy",			    
                    "2: Motor at target speed",		
                    "3: Motor speed > 0",			
                    "4: Motor speed > limit",		
                    "5: Motor torque > limit",		
                    "6: 2nd Analog Input > limit"	};
            this.ListParameters[1][1].ReadOnly = false;
            this.ListParameters[1][1].GroupNO = 2;
            this.ListParameters[1][1].ParaNO = 13;
            this.ListParameters[1][1].DefaultIndex = 1;

            this.ListParameters[1][2].ParameterList = new string[]{//P215
                    "0: Normally Open (NO)",	
                    "1: Normally Closed (NC)"};
            this.ListParameters[1][2].ReadOnly = false;
            this.ListParameters[1][2].GroupNO = 2;
            this.ListParameters[1][2].ParaNO = 15;
            this.ListParameters[1][2].DefaultIndex = 0;

            this.ListParameters[1][3].ParameterList = new string[]{//P217
                    "Edge - r",				
                    "Auto - 0",				
                    "Auto - 1",				
                    "Auto - 2",				
                    "Auto - 3",				
                    "Auto - 4",				
                    "Auto - 5"						    				    };
            this.ListParameters[1][3].ReadOnly = false;
            this.ListParameters[1][3].GroupNO = 2;
            this.ListParameters[1][3].ParaNO = 17;
            this.ListParameters[1][3].DefaultIndex = 1;

            this.ListParameters[1][4].ParameterList = new string[]{//P218
                    "0: Disable",	
                    "1: Enable"};
            this.ListParameters[1][4].ReadOnly = false;
            this.ListParameters[1][4].GroupNO = 2;
            this.ListParameters[1][4].ParaNO = 18;
            this.ListParameters[1][4].DefaultIndex = 0;

            this.ListParameters[1][5].ParameterList = new string[]{//P219
                    "0: Minimum speed (Edge-r)",				
                    "1: Previous speed (Edge-r)",				
                    "2: Minimum speed (Auto-run)",				
                    "3: Previous speed (Auto-run)"};
            this.ListParameters[1][5].ReadOnly = false;
            this.ListParameters[1][5].GroupNO = 2;
            this.ListParameters[1][5].ParaNO = 19;
            this.ListParameters[1][5].DefaultIndex = 1;

            this.ListParameters[1][6].ParameterList = new string[]{//P222
                    "0: 2nd Analog Input",				
                    "1: Motor Speed",			
                    "2: Motor Output Torque",	
                    "3:Motor Output Current"				
                                    };
            this.ListParameters[1][6].ReadOnly = false;
            this.ListParameters[1][6].GroupNO = 2;
            this.ListParameters[1][6].ParaNO = 22;
            this.ListParameters[1][6].DefaultIndex = 0;

            this.ListParameters[1][7].ParameterList = new string[]{//P223
                    "0: Disable",	
                    "1: Enable + low braking power",
                    "2: Enable + high braking power",	
                    "3: Enable + no protection"
                                    };
            this.ListParameters[1][7].ReadOnly = false;
            this.ListParameters[1][7].GroupNO = 2;
            this.ListParameters[1][7].ParaNO = 23;
            this.ListParameters[1][7].DefaultIndex = 0;

            // Starts from the first P224List_S1_S2_230 entry and P224_DefaultIndex;
            // Set_CorrectP224ParaList replaces the list once P109 is known.
            this.ListParameters[1][8].ParameterList = P224List_S1_S2_230[0];
            this.ListParameters[1][8].ReadOnly = false;
            this.ListParameters[1][8].GroupNO = 2;
            this.ListParameters[1][8].ParaNO = 24;
            this.ListParameters[1][8].DefaultIndex = P224_DefaultIndex[0];

            this.ListParameters[1][9].ParameterList = new string[]{//P226
                    "t 9600bps",		
                    "t 19200bps",		
                    "t 38400bps",	
                    "t 57600bps",	    
                    "t 115200bps",	
                    "r 9600bps",		
                    "r 19200bps",	
                    "r 38400bps",	    
                    "r 57600bps",		
                    "r 115200bps"	    
                    };
            this.ListParameters[1][9].ReadOnly = false;
            this.ListParameters[1][9].GroupNO = 2;
            this.ListParameters[1][9].ParaNO = 26;
            this.ListParameters[1][9].DefaultIndex = 4;

            this.ListParameters[1][10].ParameterList = new string[]{//P228
                    "0: Slave mode",	
                    "1: Master mode"
                    };
            this.ListParameters[1][10].ReadOnly = false;
            this.ListParameters[1][10].GroupNO = 2;
            this.ListParameters[1][10].ParaNO = 28;
            this.ListParameters[1][10].DefaultIndex = 0;

            this.ListParameters[1][11].ParameterList = new string[]{//P230
                    "0...24V",		
                    "0...10V",		
                    "-10V...10V",	
                    "-24V...24V"	    
                    };
            this.ListParameters[1][11].ReadOnly = false;
            this.ListParameters[1][11].GroupNO = 2;
            this.ListParameters[1][11].ParaNO = 30;
            this.ListParameters[1][11].DefaultIndex = 0;

            this.ListParameters[1][12].ParameterList = new string[]{//P233
                    "0/24V(digital input)",		
                    "0...10V",		
                    "4...20mA",	
                    "0...20mA"	    
                    };
            this.ListParameters[1][12].ReadOnly = false;
            this.ListParameters[1][12].GroupNO = 2;
            this.ListParameters[1][12].ParaNO = 33;
            this.ListParameters[1][12].DefaultIndex = 0;

            this.ListParameters[1][13].ParameterList = new string[]{//P235
                    "0: Disable",		
                    "1: Using P2-29 preset scaling value",		
                    "2: (Slave speed x P2-29) + Bi-An input",	
                    "3: (Slave speed x P2-29) x Bi-An input"	    
                    };
            this.ListParameters[1][13].ReadOnly = false;
            this.ListParameters[1][13].GroupNO = 2;
            this.ListParameters[1][13].ParaNO = 35;
            this.ListParameters[1][13].DefaultIndex = 0;

            this.ListParameters[1][14].ParameterList = new string[]{//P236
                    "0...10V",		
                    "4...20mA",		
                    "10...0V",	
                    "20...4mA"	    
                    };
            this.ListParameters[1][14].ReadOnly = false;
            this.ListParameters[1][14].GroupNO = 2;
            this.ListParameters[1][14].ParaNO = 36;
            this.ListParameters[1][14].DefaultIndex = 0;

            this.ListParameters[1][15].ParameterList = new string[]{//P238
                    "0: Unlocked",		
                    "1: Locked"
                    };
            this.ListParameters[1][15].ReadOnly = false;
            this.ListParameters[1][15].GroupNO = 2;
            this.ListParameters[1][15].ParaNO = 38;
            this.ListParameters[1][15].DefaultIndex = 0;

            // Read-only single entry whose text is replaced with the hours value by the file
            // constructor or by WriteParaSet_ConvertInternalValue.
            this.ListParameters[1][16].ParameterList = new string[]{//P239
                    "0 h 0 m"
                    };
            this.ListParameters[1][16].ReadOnly = true;
            this.ListParameters[1][16].GroupNO = 2;
            this.ListParameters[1][16].ParaNO = 39;
            this.ListParameters[1][16].DefaultIndex = 0;

            // Chosen from PowerUnit at setup time; WriteParaSet_ConvertInternalValue selects the
            // list again after it refreshes the unit.
            this.ListParameters[1][17].ParameterList = ParaSetInformation.PowerUnit == KW ? this.PowerRatingList_kW : this.PowerRatingList_HP;
            this.ListParameters[1][17].ReadOnly = false;
            this.ListParameters[1][17].GroupNO = 2;
            this.ListParameters[1][17].ParaNO = 40;
            // Default row 1 is "Size 1 0.75kW 230V", whose RatingData pair 4.3 and 0.8 equals the
            // P108 default, maximum and minimum set in Initialize_RP_G1.
            this.ListParameters[1][17].DefaultIndex = 1;
        }

        /// <summary>
        /// Group 3's only list entry, P301, with ParaNO 1 and three options.
        /// </summary>
        private void Initialize_LP_G3()
        {
            this.ListParameters[2][0].ParameterList = new string[]{
                    "0: Standard",
                    "1: Screw Pump",
                    "2: Beam Pump"
            };
            this.ListParameters[2][0].ReadOnly = false;
            this.ListParameters[2][0].GroupNO = 3;
            this.ListParameters[2][0].ParaNO = 1;
            this.ListParameters[2][0].DefaultIndex = 0;
        }

        private void Initialize_LP_G4()
        {
            // Group 4 list entries P401, P402 and P406; P402 is the read-only one.
            this.ListParameters[3][0].ParameterList = new string[]{//P401
                    "0: Speed control (vector)",				
                    "1: Speed control (V/f)"
                    };
            this.ListParameters[3][0].ReadOnly = false;
            this.ListParameters[3][0].GroupNO = 4;
            this.ListParameters[3][0].ParaNO = 1;
            this.ListParameters[3][0].DefaultIndex = 0;

            this.ListParameters[3][1].ParameterList = new string[]{//P402
                    "0: Disable",				
                    "1: Enable"
                    };
            this.ListParameters[3][1].ReadOnly = true;
            this.ListParameters[3][1].GroupNO = 4;
            this.ListParameters[3][1].ParaNO = 2;
            this.ListParameters[3][1].DefaultIndex = 0;

            this.ListParameters[3][2].ParameterList = new string[]{//P406,	
				"0: Preset value (P4-07)", 
				"1: 1st analog input", 
				"2: 2nd analog input", 
				"3: Modbus RTU"		 ,
                "4: Master / Slave"			
			};
            this.ListParameters[3][2].ReadOnly = false;
            this.ListParameters[3][2].GroupNO = 4;
            this.ListParameters[3][2].ParaNO = 6;
            this.ListParameters[3][2].DefaultIndex = 0;
        }

        /// <summary>
        /// Always calls the base setup with true before this class's values and with false after
        /// them, whatever start is. SetP303Max runs last because it needs P101 and P302 in place to
        /// derive P303's maximum.
        /// </summary>
        public override void Initialize_RangeParameter(bool start)
        {
            base.Initialize_RangeParameter(true);
            Initialize_RP_G1();
            Initialize_RP_G2();
            Initialize_RP_G3();
            Initialize_RP_G4();
            base.Initialize_RangeParameter(false);
            SetP303Max();
        }

        /// <summary>
        /// Group 1 range limits and defaults. Several depend on PowerUnit, 50 when it equals KW and
        /// 60 otherwise, so PowerUnit must already hold the right value.
        /// </summary>
        private void Initialize_RP_G1()
        {
            this.RangeParameters[0][0].DefaultValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[0][0].MaxValue = "120.0";
            this.RangeParameters[0][0].MinValue = "0.0";
            this.RangeParameters[0][0].ParameterUnit = HZ;
            this.RangeParameters[0][0].GroupNO = 1;
            this.RangeParameters[0][0].ParaNO = 1;

            // P102's maximum starts at the P101 default; ModifyParaSet sets it to P101's current
            // value whenever P101 is edited.
            this.RangeParameters[0][1].DefaultValue = "0.0";
            this.RangeParameters[0][1].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[0][1].MinValue = "0.0";
            this.RangeParameters[0][1].ParameterUnit = HZ;
            this.RangeParameters[0][1].GroupNO = 1;
            this.RangeParameters[0][1].ParaNO = 2;

            this.RangeParameters[0][2].DefaultValue = "5.0";
            this.RangeParameters[0][2].MaxValue = "3000";
            this.RangeParameters[0][2].MinValue = "0.0";
            this.RangeParameters[0][2].ParameterUnit = "s";
            this.RangeParameters[0][2].GroupNO = 1;
            this.RangeParameters[0][2].ParaNO = 3;

            this.RangeParameters[0][3].DefaultValue = "5.0";
            this.RangeParameters[0][3].MaxValue = "3000";
            this.RangeParameters[0][3].MinValue = "0.0";
            this.RangeParameters[0][3].ParameterUnit = "s";
            this.RangeParameters[0][3].GroupNO = 1;
            this.RangeParameters[0][3].ParaNO = 4;

            // P107 starts at 230 with maximum 250; a P240 change rewrites these from the voltage
            // in the rating text, and every P107 edit becomes P410's maximum.
            this.RangeParameters[0][4].DefaultValue = "230";
            this.RangeParameters[0][4].MaxValue = "250";
            this.RangeParameters[0][4].MinValue = "20";
            this.RangeParameters[0][4].ParameterUnit = "V";
            this.RangeParameters[0][4].GroupNO = 1;
            this.RangeParameters[0][4].ParaNO = 7;

            // Default and maximum 4.3 with minimum 0.8 match RatingData row 1, the default P240
            // row.
            this.RangeParameters[0][5].DefaultValue = "4.3";
            this.RangeParameters[0][5].MaxValue = "4.3";
            this.RangeParameters[0][5].MinValue = "0.8";
            this.RangeParameters[0][5].ParameterUnit = "A";
            this.RangeParameters[0][5].GroupNO = 1;
            this.RangeParameters[0][5].ParaNO = 8;

            this.RangeParameters[0][6].DefaultValue = (ParaSetInformation.PowerUnit == KW ? "50" : "60");
            this.RangeParameters[0][6].MaxValue = "120";
            this.RangeParameters[0][6].MinValue = "25";
            this.RangeParameters[0][6].ParameterUnit = HZ;
            this.RangeParameters[0][6].GroupNO = 1;
            this.RangeParameters[0][6].ParaNO = 9;

            // P110 equal to 0 keeps the speed parameters in HZ; any other value makes
            // ModifyParaSet switch them to RPM and changes the speed scaling in
            // Convert_RangePara_DV_IV.
            this.RangeParameters[0][7].DefaultValue = "0";
            this.RangeParameters[0][7].MaxValue = "3000";
            this.RangeParameters[0][7].MinValue = "375";
            this.RangeParameters[0][7].ParameterUnit = RPM;
            this.RangeParameters[0][7].GroupNO = 1;
            this.RangeParameters[0][7].ParaNO = 10;

            this.RangeParameters[0][8].DefaultValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[0][8].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            // The minimum is the negated maximum built as text, so "50.0" gives "-50.0"; the same
            // pattern recurs in group 2 and in ModifyParaSet.
            this.RangeParameters[0][8].MinValue = "-" + RangeParameters[0][8].MaxValue;
            this.RangeParameters[0][8].ParameterUnit = HZ;
            this.RangeParameters[0][8].GroupNO = 1;
            this.RangeParameters[0][8].ParaNO = 11;

            // P114 is compared with P237 and CommonAccCode in Judge_AccessCodeCorrect.
            this.RangeParameters[0][9].DefaultValue = "101";
            this.RangeParameters[0][9].MaxValue = "30000";
            this.RangeParameters[0][9].MinValue = "0";
            this.RangeParameters[0][9].ParameterUnit = null;
            this.RangeParameters[0][9].GroupNO = 1;
            this.RangeParameters[0][9].ParaNO = 14;
        }

        /// <summary>
        /// Group 2 ranges. Positions 1 to 9 (P202 to P210) are speed values with unit HZ whose
        /// maximum tracks P101; positions 1 to 7 also get the negated maximum as minimum, while
        /// P209 and P210 stop at 0.0.
        /// </summary>
        private void Initialize_RP_G2()
        {
            this.RangeParameters[1][0].DefaultValue = "0";
            this.RangeParameters[1][0].MaxValue = "22";
            this.RangeParameters[1][0].MinValue = "0";
            this.RangeParameters[1][0].ParameterUnit = null;
            this.RangeParameters[1][0].GroupNO = 2;
            this.RangeParameters[1][0].ParaNO = 1;

            this.RangeParameters[1][1].DefaultValue = "0.0";
            this.RangeParameters[1][1].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][1].MinValue = "-" + RangeParameters[1][1].MaxValue;
            this.RangeParameters[1][1].ParameterUnit = HZ;
            this.RangeParameters[1][1].GroupNO = 2;
            this.RangeParameters[1][1].ParaNO = 2;

            this.RangeParameters[1][2].DefaultValue = "0.0";
            this.RangeParameters[1][2].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][2].MinValue = "-" + RangeParameters[1][2].MaxValue;
            this.RangeParameters[1][2].ParameterUnit = HZ;
            this.RangeParameters[1][2].GroupNO = 2;
            this.RangeParameters[1][2].ParaNO = 3;

            this.RangeParameters[1][3].DefaultValue = "0.0";
            this.RangeParameters[1][3].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][3].MinValue = "-" + RangeParameters[1][3].MaxValue;
            this.RangeParameters[1][3].ParameterUnit = HZ;
            this.RangeParameters[1][3].GroupNO = 2;
            this.RangeParameters[1][3].ParaNO = 4;

            this.RangeParameters[1][4].DefaultValue = "0.0";
            this.RangeParameters[1][4].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][4].MinValue = "-" + RangeParameters[1][4].MaxValue;
            this.RangeParameters[1][4].ParameterUnit = HZ;
            this.RangeParameters[1][4].GroupNO = 2;
            this.RangeParameters[1][4].ParaNO = 5;

            this.RangeParameters[1][5].DefaultValue = "0.0";
            this.RangeParameters[1][5].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][5].MinValue = "-" + RangeParameters[1][5].MaxValue;
            this.RangeParameters[1][5].ParameterUnit = HZ;
            this.RangeParameters[1][5].GroupNO = 2;
            this.RangeParameters[1][5].ParaNO = 6;

            this.RangeParameters[1][6].DefaultValue = "0.0";
            this.RangeParameters[1][6].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][6].MinValue = "-" + RangeParameters[1][6].MaxValue;
            this.RangeParameters[1][6].ParameterUnit = HZ;
            this.RangeParameters[1][6].GroupNO = 2;
            this.RangeParameters[1][6].ParaNO = 7;

            this.RangeParameters[1][7].DefaultValue = "0.0";
            this.RangeParameters[1][7].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][7].MinValue = "-" + RangeParameters[1][7].MaxValue;
            this.RangeParameters[1][7].ParameterUnit = HZ;
            this.RangeParameters[1][7].GroupNO = 2;
            this.RangeParameters[1][7].ParaNO = 8;

            this.RangeParameters[1][8].DefaultValue = "0.0";
            this.RangeParameters[1][8].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][8].MinValue = "0.0";
            this.RangeParameters[1][8].ParameterUnit = HZ;
            this.RangeParameters[1][8].GroupNO = 2;
            this.RangeParameters[1][8].ParaNO = 9;

            this.RangeParameters[1][9].DefaultValue = "0.0";
            this.RangeParameters[1][9].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[1][9].MinValue = "0.0";
            this.RangeParameters[1][9].ParameterUnit = HZ;
            this.RangeParameters[1][9].GroupNO = 2;
            this.RangeParameters[1][9].ParaNO = 10;

            // P212H and P214H start with range 100 to 200; a P211 or P213 choice can lower the
            // maximum to 100 in ModifyParaSet.
            this.RangeParameters[1][10].DefaultValue = "100";
            this.RangeParameters[1][10].MaxValue = "200";
            this.RangeParameters[1][10].MinValue = "100";
            this.RangeParameters[1][10].ParameterUnit = "%";
            this.RangeParameters[1][10].GroupNO = 2;
            this.RangeParameters[1][10].ParaNO = 12;

            this.RangeParameters[1][11].DefaultValue = "100";
            this.RangeParameters[1][11].MaxValue = "200";
            this.RangeParameters[1][11].MinValue = "100";
            this.RangeParameters[1][11].ParameterUnit = "%";
            this.RangeParameters[1][11].GroupNO = 2;
            this.RangeParameters[1][11].ParaNO = 14;

            this.RangeParameters[1][12].DefaultValue = "0.2";
            this.RangeParameters[1][12].MaxValue = "600";
            this.RangeParameters[1][12].MinValue = "0.0";
            this.RangeParameters[1][12].ParameterUnit = "s";
            this.RangeParameters[1][12].GroupNO = 2;
            this.RangeParameters[1][12].ParaNO = 16;

            this.RangeParameters[1][13].DefaultValue = "0.0";
            this.RangeParameters[1][13].MaxValue = "60";
            this.RangeParameters[1][13].MinValue = "0.0";
            this.RangeParameters[1][13].ParameterUnit = "s";
            this.RangeParameters[1][13].GroupNO = 2;
            this.RangeParameters[1][13].ParaNO = 20;

            // Three decimals here match the factor 1000 used for P221 in Convert_RangePara_DV_IV
            // and the three-decimal format in Convert_Edit_String.
            this.RangeParameters[1][14].DefaultValue = "0.000";
            this.RangeParameters[1][14].MaxValue = "30.000";
            this.RangeParameters[1][14].MinValue = "0.000";
            this.RangeParameters[1][14].ParameterUnit = null;
            this.RangeParameters[1][14].GroupNO = 2;
            this.RangeParameters[1][14].ParaNO = 21;

            this.RangeParameters[1][15].DefaultValue = "0.0";
            this.RangeParameters[1][15].MaxValue = "3000";
            this.RangeParameters[1][15].MinValue = "0.0";
            this.RangeParameters[1][15].ParameterUnit = "s";
            this.RangeParameters[1][15].GroupNO = 2;
            this.RangeParameters[1][15].ParaNO = 25;

            this.RangeParameters[1][16].DefaultValue = "1";
            this.RangeParameters[1][16].MaxValue = "63";
            this.RangeParameters[1][16].MinValue = "0";
            this.RangeParameters[1][16].ParameterUnit = null;
            this.RangeParameters[1][16].GroupNO = 2;
            this.RangeParameters[1][16].ParaNO = 27;

            this.RangeParameters[1][17].DefaultValue = "100.0";
            this.RangeParameters[1][17].MaxValue = "500.0";
            this.RangeParameters[1][17].MinValue = "0.0";
            this.RangeParameters[1][17].ParameterUnit = "%";
            this.RangeParameters[1][17].GroupNO = 2;
            this.RangeParameters[1][17].ParaNO = 29;

            this.RangeParameters[1][18].DefaultValue = "100.0";
            this.RangeParameters[1][18].MaxValue = "500.0";
            this.RangeParameters[1][18].MinValue = "0.0";
            this.RangeParameters[1][18].ParameterUnit = "%";
            this.RangeParameters[1][18].GroupNO = 2;
            this.RangeParameters[1][18].ParaNO = 31;

            this.RangeParameters[1][19].DefaultValue = "0.0";
            this.RangeParameters[1][19].MaxValue = "500.0";
            this.RangeParameters[1][19].MinValue = "-500.0";
            this.RangeParameters[1][19].ParameterUnit = "%";
            this.RangeParameters[1][19].GroupNO = 2;
            this.RangeParameters[1][19].ParaNO = 32;

            this.RangeParameters[1][20].DefaultValue = "100.0";
            this.RangeParameters[1][20].MaxValue = "500.0";
            this.RangeParameters[1][20].MinValue = "0";
            this.RangeParameters[1][20].ParameterUnit = "%";
            this.RangeParameters[1][20].GroupNO = 2;
            this.RangeParameters[1][20].ParaNO = 34;

            this.RangeParameters[1][21].DefaultValue = "101";
            this.RangeParameters[1][21].MaxValue = "9999";
            this.RangeParameters[1][21].MinValue = "0";
            this.RangeParameters[1][21].ParameterUnit = null;
            this.RangeParameters[1][21].GroupNO = 2;
            this.RangeParameters[1][21].ParaNO = 37;

            // P214L and P212L get ParaNO 141 and 121; WriteParaSet_ConvertInternalValue skips
            // these numbers because their text comes from unpacking the H entries.
            this.RangeParameters[1][22].DefaultValue = "100";
            this.RangeParameters[1][22].MaxValue = "100";
            this.RangeParameters[1][22].MinValue = "0";
            this.RangeParameters[1][22].ParameterUnit = "%";
            this.RangeParameters[1][22].GroupNO = 2;
            this.RangeParameters[1][22].ParaNO = 141;

            this.RangeParameters[1][23].DefaultValue = "100";
            this.RangeParameters[1][23].MaxValue = "100";
            this.RangeParameters[1][23].MinValue = "0";
            this.RangeParameters[1][23].ParameterUnit = "%";
            this.RangeParameters[1][23].GroupNO = 2;
            this.RangeParameters[1][23].ParaNO = 121;
        }

        /// <summary>
        /// Group 3 ranges; P303's maximum is only a starting value here and is replaced by
        /// SetP303Max at the end of Initialize_RangeParameter.
        /// </summary>
        private void Initialize_RP_G3()
        {
            this.RangeParameters[2][0].DefaultValue = "150.0";
            this.RangeParameters[2][0].MaxValue = "300.0";
            this.RangeParameters[2][0].MinValue = "50.0";
            this.RangeParameters[2][0].ParameterUnit = "";
            this.RangeParameters[2][0].GroupNO = 3;
            this.RangeParameters[2][0].ParaNO = 2;

            this.RangeParameters[2][1].DefaultValue = "1.0";
            try
            {
                // P101's default times 0.65 divided by P303's default 1.0: a default of 50.0 gives
                // "32.5", 60.0 gives "39.0". If either text fails to parse, the maximum falls back
                // to 1.0.
                RangeParameters[2][1].MaxValue = string.Format("{0:F1}", ((double.Parse(RangeParameters[0][0].DefaultValue, MainForm.us.NumberFormat) * 0.65) / double.Parse(RangeParameters[2][1].DefaultValue, MainForm.us.NumberFormat)));
            }
            catch
            {
                RangeParameters[2][1].MaxValue = "1.0";
            }
            this.RangeParameters[2][1].MinValue = "1.0";
            this.RangeParameters[2][1].ParameterUnit = "spm";
            this.RangeParameters[2][1].GroupNO = 3;
            this.RangeParameters[2][1].ParaNO = 3;

            this.RangeParameters[2][2].DefaultValue = "1.0";
            // P304 and P305 start with P303's default as maximum; every P303 edit sets both maxima
            // to P303's current value.
            this.RangeParameters[2][2].MaxValue = RangeParameters[2][1].DefaultValue;
            this.RangeParameters[2][2].MinValue = "1.0";
            this.RangeParameters[2][2].ParameterUnit = "spm";
            this.RangeParameters[2][2].GroupNO = 3;
            this.RangeParameters[2][2].ParaNO = 4;

            this.RangeParameters[2][3].DefaultValue = "1.0";
            this.RangeParameters[2][3].MaxValue = RangeParameters[2][1].DefaultValue;
            this.RangeParameters[2][3].MinValue = "1.0";
            this.RangeParameters[2][3].ParameterUnit = "spm";
            this.RangeParameters[2][3].GroupNO = 3;
            this.RangeParameters[2][3].ParaNO = 5;

            this.RangeParameters[2][4].DefaultValue = "10";
            this.RangeParameters[2][4].MaxValue = "240";
            this.RangeParameters[2][4].MinValue = "2";
            this.RangeParameters[2][4].ParameterUnit = MINS;
            this.RangeParameters[2][4].GroupNO = 3;
            this.RangeParameters[2][4].ParaNO = 6;

            this.RangeParameters[2][5].DefaultValue = "140";
            this.RangeParameters[2][5].MaxValue = "240";
            this.RangeParameters[2][5].MinValue = "10";
            this.RangeParameters[2][5].ParameterUnit = "°";
            this.RangeParameters[2][5].GroupNO = 3;
            this.RangeParameters[2][5].ParaNO = 7;

            // Minimum, maximum and default are all 0, so P308 has no other valid value.
            this.RangeParameters[2][6].DefaultValue = "0";
            this.RangeParameters[2][6].MaxValue = "0";
            this.RangeParameters[2][6].MinValue = "0";
            this.RangeParameters[2][6].ParameterUnit = null;
            this.RangeParameters[2][6].GroupNO = 3;
            this.RangeParameters[2][6].ParaNO = 8;

            this.RangeParameters[2][7].DefaultValue = "25.0";
            this.RangeParameters[2][7].MaxValue = "100.0";
            this.RangeParameters[2][7].MinValue = "5.0";
            this.RangeParameters[2][7].ParameterUnit = "%";
            this.RangeParameters[2][7].GroupNO = 3;
            this.RangeParameters[2][7].ParaNO = 9;

            this.RangeParameters[2][8].DefaultValue = "50.0";
            this.RangeParameters[2][8].MaxValue = "100.0";
            this.RangeParameters[2][8].MinValue = "5.0";
            this.RangeParameters[2][8].ParameterUnit = "%";
            this.RangeParameters[2][8].GroupNO = 3;
            this.RangeParameters[2][8].ParaNO = 10;

            this.RangeParameters[2][9].DefaultValue = "2.0";
            this.RangeParameters[2][9].MaxValue = "50.0";
            this.RangeParameters[2][9].MinValue = "1.0";
            this.RangeParameters[2][9].ParameterUnit = "%";
            this.RangeParameters[2][9].GroupNO = 3;
            this.RangeParameters[2][9].ParaNO = 11;

            this.RangeParameters[2][10].DefaultValue = "0";
            this.RangeParameters[2][10].MaxValue = "60";
            this.RangeParameters[2][10].MinValue = "0";
            this.RangeParameters[2][10].ParameterUnit = MINS;
            this.RangeParameters[2][10].GroupNO = 3;
            this.RangeParameters[2][10].ParaNO = 12;

            this.RangeParameters[2][11].DefaultValue = "60";
            this.RangeParameters[2][11].MaxValue = "240";
            this.RangeParameters[2][11].MinValue = "1";
            this.RangeParameters[2][11].ParameterUnit = MINS;
            this.RangeParameters[2][11].GroupNO = 3;
            this.RangeParameters[2][11].ParaNO = 13;
        }

        /// <summary>
        /// Group 4 ranges. P405's 0.75 default is overwritten from Rated_PF when P240 changes, and
        /// P410's maximum of 230 follows P107 on every P107 edit.
        /// </summary>
        private void Initialize_RP_G4()
        {
            this.RangeParameters[3][0].DefaultValue = "200";
            this.RangeParameters[3][0].MaxValue = "4096";
            this.RangeParameters[3][0].MinValue = "0";
            this.RangeParameters[3][0].ParameterUnit = null;
            this.RangeParameters[3][0].GroupNO = 4;
            this.RangeParameters[3][0].ParaNO = 3;

            this.RangeParameters[3][1].DefaultValue = "0.100";
            this.RangeParameters[3][1].MaxValue = "1.000";
            this.RangeParameters[3][1].MinValue = "0.010";
            this.RangeParameters[3][1].ParameterUnit = "s";
            this.RangeParameters[3][1].GroupNO = 4;
            this.RangeParameters[3][1].ParaNO = 4;

            this.RangeParameters[3][2].DefaultValue = "0.75";
            this.RangeParameters[3][2].MaxValue = "0.99";
            this.RangeParameters[3][2].MinValue = "0.50";
            this.RangeParameters[3][2].ParameterUnit = null;
            this.RangeParameters[3][2].GroupNO = 4;
            this.RangeParameters[3][2].ParaNO = 5;

            this.RangeParameters[3][3].DefaultValue = "200";
            this.RangeParameters[3][3].MaxValue = "200";
            this.RangeParameters[3][3].MinValue = "0";
            this.RangeParameters[3][3].ParameterUnit = "%";
            this.RangeParameters[3][3].GroupNO = 4;
            this.RangeParameters[3][3].ParaNO = 7;

            this.RangeParameters[3][4].DefaultValue = "0.0";
            this.RangeParameters[3][4].MaxValue = "150";
            this.RangeParameters[3][4].MinValue = "0.0";
            this.RangeParameters[3][4].ParameterUnit = "%";
            this.RangeParameters[3][4].GroupNO = 4;
            this.RangeParameters[3][4].ParaNO = 8;

            this.RangeParameters[3][5].DefaultValue = "0.0";
            // P409's maximum starts at 50.0 or 60.0 by power unit; each P109 edit replaces it with
            // P109's value.
            this.RangeParameters[3][5].MaxValue = (ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0");
            this.RangeParameters[3][5].MinValue = "0.0";
            this.RangeParameters[3][5].ParameterUnit = HZ;
            this.RangeParameters[3][5].GroupNO = 4;
            this.RangeParameters[3][5].ParaNO = 9;

            this.RangeParameters[3][6].DefaultValue = "0";
            this.RangeParameters[3][6].MaxValue = "230";
            this.RangeParameters[3][6].MinValue = "0";
            this.RangeParameters[3][6].ParameterUnit = "V";
            this.RangeParameters[3][6].GroupNO = 4;
            this.RangeParameters[3][6].ParaNO = 10;

        }

        /// <summary>
        /// Same shape as Initialize_RangeParameter: base with true, the four group setups, base
        /// with false, whatever start is.
        /// </summary>
        public override void Initialize_ListParameter(bool start)
        {
            base.Initialize_ListParameter(true);
            Initialize_LP_G1();
            Initialize_LP_G2();
            Initialize_LP_G3();
            Initialize_LP_G4();
            base.Initialize_ListParameter(false);
        }

        /// <summary>
        /// Sets the drive type, the reserved numbers per group, the static group sizes on
        /// Para_Drive and the default short and long descriptions for seven groups. Number_RP,
        /// Number_LP and Number_AP are static, so after this runs they hold for every Para_Drive
        /// object.
        /// </summary>
        private void Initialize_NecessaryVariables()
        {
            // DriveType is passed to ImportLangText below, so it has to be set before the import.
            ParaSetInformation.DriveType = 5;

            // Seven entries, one per group; groups 4 to 6 list more than one number.
            Para_Reserved[0] = new int[] { 6 };
            Para_Reserved[1] = new int[] { 18 };
            Para_Reserved[2] = new int[] { 8 };
            Para_Reserved[3] = new int[] { 6 };
            Para_Reserved[4] = new int[] { 5, 7 };
            Para_Reserved[5] = new int[] { 4, 5, 6 };
            Para_Reserved[6] = new int[] { 9, 10, 11 };

            Para_Drive.Number_RP = new int[] { 10, 24, 12, 7 };
            Para_Drive.Number_LP = new int[] { 8, 18, 1, 3 };
            // For the first four groups Number_AP is the range count plus the list count: 10 + 8 =
            // 18, 24 + 18 = 42, 12 + 1 = 13, 7 + 3 = 10; groups 5 to 7 have 12, 12 and 31.
            Para_Drive.Number_AP = new int[] { 18, 42, 13, 10, 12, 12, 31 };

            //--------------------------define short long text for Pn;-------
            ImportLangText import = new ImportLangText(DescriptionText_Default, ParaSetInformation.DriveType);
            // Seven groups of default description texts, one per Number_AP entry.
            for (int i = 0; i < 7; i++)
            {
                LangShortDescription_Default[i] = import.Get_ShortDescription(i);
                LangLongDescription_Default[i] = import.Get_LongDescription(i);
            }
        }

        /// <summary>
        /// Converts one display value into the drive's integer encoding. One-decimal values are
        /// scaled by 10, P221 and P404 by 1000, and P405 by 100. Values are truncated, not rounded,
        /// except P405, which is rounded, so 0.75 becomes 75.
        /// </summary>
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
            // P303value from Get_S_P_Factor multiplies every speed parameter below; it is fetched
            // once per call before the switch.
            int P303value;
            Get_S_P_Factor(out P303value);

            switch (GroupIndex)
            {
                case 0:
                    switch (ParaIndex)
                    {
                        case 0://P101
                        case 1://P102
                        case 8://P111
                            // Speed values: with P110 at 0 the display value times P303value,
                            // otherwise display value times Pfactor times P303value divided by 60,
                            // then truncated. Example with P303value 10: 50.0 with P110 at 0 gives
                            // 500; 1500 with P110 nonzero and Pfactor 2 gives 1500 × 2 × 10 / 60 =
                            // 500.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
                                (int)(Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0 ?
                                        (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * P303value) : (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * P303value / 60));
                            break;
                        case 2:    //P103
                        case 3:    //P104
                        case 5:    //P108
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        default:
                            // Remaining entries must be whole-number text; Convert.ToInt32 throws
                            // FormatException on text such as "230.0".
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 1:
                    switch (ParaIndex)
                    {
                        // P214L and P212L get no internal value of their own; they are packed into
                        // P214H and P212H below.
                        case 22:    //P214L
                        case 23:    //P212L
                            break;
                        case 1://P202
                        case 2://P203
                        case 3://P204
                        case 4://P205
                        case 5://P206
                        case 6://P207
                        case 7://P208
                        case 8://P209
                        case 9://P210
                            // Group 2 speed values use the same P110-dependent formula as P101,
                            // P102 and P111.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
                                (int)(Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0 ?
                                        (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * P303value) : (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * P303value / 60));
                            break;
                        case 12:    //P216
                        case 13:    //P220
                        case 15:    //P225
                        case 17:    //P229
                        case 18:    //P231
                        case 19:    //P232
                        case 20:    //P234
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        case 14:    //P221
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                            break;
                        case 11:    //P214H
                            // Packs L and H into one integer as L / 16 × 4096 + L % 16 × 256 + H,
                            // which for non-negative L equals L × 256 + H. Example: L 20 and H 100
                            // give 4096 + 1024 + 100 = 5220. WriteParaSet_ConvertInternalValue
                            // reverses this split.
                            RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214L].CurrentValue) / 16 * 4096 + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214L].CurrentValue) % 16 * 256 + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214H].CurrentValue);
                            break;
                        case 10:    //P212H
                            // Same packing for the P212 pair.
                            RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212L].CurrentValue) / 16 * 4096 + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212L].CurrentValue) % 16 * 256 + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212H].CurrentValue);
                            break;
                        default:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 2:
                    switch (ParaIndex)
                    {

                        // P302 to P305 and P309 to P312 are scaled by 10; P306, P307, P308 and
                        // P313 fall to the whole-number default.
                        case 0://P302
                        case 1://P303
                        case 2://P304
                        case 3://P305
                        case 7://P309
                        case 8://P310
                        case 9://P311
                        case 10://P312
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        default:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 3:
                    switch (ParaIndex)
                    {
                        case 1:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                            break;
                        case 2:
                            // Rounding matters here: 0.29 × 100 is 28.999… in double arithmetic
                            // and would otherwise truncate to 28.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)Math.Round(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                            break;
                        case 4:	//P408
                        case 5:	//P409
                            // For DSPVersion 103, position 4 takes its value from position 5's
                            // display text times 10, and position 5 from position 6's whole-number
                            // text; other versions scale the entry's own display value by 10.
                            if (DSPVersion == 103)
                            {
                                switch (ParaIndex)
                                {
                                    case 4:
                                        RangeParameters[3][4].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[3][5].CurrentValue, MainForm.us.NumberFormat) * 10);
                                        break;
                                    case 5:
                                        RangeParameters[3][5].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[3][6].CurrentValue);
                                        break;
                                }
                            }
                            else
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        default:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
            }
        }


        /// <summary>
        /// Normalises a range entry's current, maximum and minimum text to the decimals used for
        /// that parameter, then writes all three back. Maximum and minimum are reformatted only for
        /// speed values in HZ and for P409; for all others they are written back as read. Every
        /// value passes through float.Parse, so non-numeric text throws FormatException.
        /// </summary>
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
            string CV = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            string Max = ReadRangePara_Max_DV(GroupIndex, ParaIndex);
            string Min = ReadRangePara_Min_DV(GroupIndex, ParaIndex);
            string Unit = ReadRangePara_Unit(GroupIndex, ParaIndex);

            switch (GroupIndex)
            {
                case 0://PN1
                    switch (ParaIndex)
                    {
                        case 0://P101
                        case 1://P102
                        case 8://P111
                            // Speed values in HZ keep one decimal inside ±1000 and none beyond: 50
                            // gives "50.0", 1234.56 gives "1235". Speed values in RPM are always
                            // whole numbers.
                            if (HZ == Unit)
                            {
                                if (float.Parse(CV, MainForm.us.NumberFormat) >= 1000 || float.Parse(CV, MainForm.us.NumberFormat) <= -1000)
                                    CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                                else
                                    CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                                if (float.Parse(Max, MainForm.us.NumberFormat) >= 1000 || float.Parse(Max, MainForm.us.NumberFormat) <= -1000)
                                    Max = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Max, MainForm.us.NumberFormat));
                                else
                                    Max = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Max, MainForm.us.NumberFormat));
                                if (float.Parse(Min, MainForm.us.NumberFormat) >= 1000 || float.Parse(Min, MainForm.us.NumberFormat) <= -1000)
                                    Min = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Min, MainForm.us.NumberFormat));
                                else
                                    Min = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Min, MainForm.us.NumberFormat));
                            }
                            else
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        case 2://P103
                        case 3://P104
                            // First cut to one decimal, then shown without decimals at 10 or more:
                            // 9.96 becomes "10.0" in the first step and therefore "10", while 5.27
                            // stays "5.3".
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            if (float.Parse(CV, MainForm.us.NumberFormat) < 10)
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            else
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        // P108 always shows one decimal, matching the one-decimal RatingData
                        // values written into it.
                        case 5://P108
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        default:
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 1://PN2
                    switch (ParaIndex)
                    {
                        case 1://P202
                        case 2://P203
                        case 3://P204
                        case 4://P205
                        case 5://P206
                        case 6://P207
                        case 7://P208
                        case 8://P209
                        case 9://P210
                            if (HZ == Unit)
                            {
                                if (float.Parse(CV, MainForm.us.NumberFormat) >= 1000 || float.Parse(CV, MainForm.us.NumberFormat) <= -1000)
                                    CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                                else
                                    CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                                if (float.Parse(Max, MainForm.us.NumberFormat) >= 1000 || float.Parse(Max, MainForm.us.NumberFormat) <= -1000)
                                    Max = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Max, MainForm.us.NumberFormat));
                                else
                                    Max = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Max, MainForm.us.NumberFormat));
                                if (float.Parse(Min, MainForm.us.NumberFormat) >= 1000 || float.Parse(Min, MainForm.us.NumberFormat) <= -1000)
                                    Min = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Min, MainForm.us.NumberFormat));
                                else
                                    Min = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Min, MainForm.us.NumberFormat));
                            }
                            else
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        case 12:    //P216
                        case 13:    //P220
                        case 15:    //P225
                            // Same two-step rule as P103 and P104: one decimal below 10, none from
                            // 10 upward.
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            if (float.Parse(CV, MainForm.us.NumberFormat) < 10)
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            else
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        case 17:    //P229
                        case 18:    //P231
                        case 19:    //P232
                        case 20:    //P234
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        case 14:    //P221
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        default:
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 2://PN3
                    switch (ParaIndex)
                    {
                        case 0://P302
                        case 1://P303
                        case 2://P304
                        case 3://P305
                        case 7://P309
                        case 8://P310
                            // P302 to P305, P309 and P310 keep one decimal; every other group 3
                            // value is shown as a whole number.
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        default:
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 3://PN4
                    switch (ParaIndex)
                    {
                        case 1:
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        case 2:
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        // P408 shows one decimal below 100 and none from 100 upward.
                        case 4:
                            if (float.Parse(CV, MainForm.us.NumberFormat) >= 100)
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            else
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                        // P409 shows one decimal below 1000; its maximum is formatted the same way
                        // because ModifyParaSet copies P109 into it and divides by it.
                        case 5:
                            if (float.Parse(CV, MainForm.us.NumberFormat) >= 1000)
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            else
                                CV = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(CV, MainForm.us.NumberFormat));
                            if (float.Parse(Max, MainForm.us.NumberFormat) >= 1000)
                                Max = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Max, MainForm.us.NumberFormat));
                            else
                                Max = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Max, MainForm.us.NumberFormat));
                            break;
                        default:
                            CV = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(CV, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
            }

            // All three are written back even when only the current value changed, so the edited
            // entry always ends up normalised.
            WriteRangePara_Current_DV(GroupIndex, ParaIndex, CV);
            WriteRangePara_Max_DV(GroupIndex, ParaIndex, Max);
            WriteRangePara_Min_DV(GroupIndex, ParaIndex, Min);
        }

        public override string Get_P109Value()
        {
            return ReadRangePara_Current_DV(0, (int)RI_G1.P109);
        }

        /// <summary>
        /// Reacts to an edit of one parameter. Range entries are normalised first and then drive
        /// their dependents; list entries act on the new selection index. Many branches call
        /// ModifyParaSet again for a dependent entry, so one P240 change cascades through P109,
        /// P110, P101, P102, P224, P107, P409, P410 and P303. Entries without a case here are only
        /// normalised.
        /// </summary>
        public override void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType)
        {
            string CV = "";
            if (true == RangeParaType)
            {
                // Normalising before reading CV means every limit derived below uses the formatted
                // text, for example "50.0" rather than "50".
                Convert_Edit_String(GroupIndex, ParaIndex);
                CV = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case 0://PN1
                        switch (ParaIndex)
                        {
                            // A new P101 becomes the maximum of P102, P111 and P202 to P210, and
                            // any current value above it is lowered to it. The minima of P111 and
                            // P202 to P208 are then mirrored from the new maxima and clamped as
                            // well. Example: P101 set to 40.0 with P203 at -45.0 leaves P203 with
                            // range -40.0 to 40.0 and value -40.0.
                            case (int)RI_G1.P101:
                                WriteRangePara_Max_DV(0, (int)RI_G1.P102, CV);
                                WriteRangePara_Max_DV(0, (int)RI_G1.P111, CV);
                                if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) > float.Parse(CV, MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P111, CV);
                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                {
                                    WriteRangePara_Max_DV(1, i, CV);
                                    if (float.Parse(ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) > float.Parse(CV, MainForm.us.NumberFormat))
                                        WriteRangePara_Current_DV(1, i, CV);
                                }
                                WriteRangePara_Min_DV(0, (int)RI_G1.P111, "-" + ReadRangePara_Max_DV(0, (int)RI_G1.P111));
                                if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P111, ReadRangePara_Min_DV(0, (int)RI_G1.P111));
                                // Stops at P208: P209 and P210 keep their own minimum, which P102
                                // edits set for P209.
                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P208; i++)
                                {
                                    WriteRangePara_Min_DV(1, i, "-" + ReadRangePara_Max_DV(1, i));
                                    if (float.Parse(ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, i), MainForm.us.NumberFormat))
                                        WriteRangePara_Current_DV(1, i, ReadRangePara_Min_DV(1, i));
                                }
                                // P303's maximum is derived from P101, so it is recomputed after
                                // P101's limits are pushed out.
                                SetP303Max();
                                break;
                            // P102 becomes the minimum of P101 and P209. P209 is raised to P102
                            // only when it is below P102 and not 0, so 0 remains a usable P209
                            // value. Example: with P102 at 10.0, a P209 of 0.0 stays and a P209 of
                            // 5.0 becomes 10.0.
                            case (int)RI_G1.P102:
                                WriteRangePara_Min_DV(0, (int)RI_G1.P101, CV);
                                WriteRangePara_Min_DV(1, (int)RI_G2.P209, CV);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) < float.Parse(CV, MainForm.us.NumberFormat) && float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) != 0)
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P209, CV);
                                break;
                            // P107 becomes P410's maximum; the recursive call normalises P410 and
                            // sets it to 0 when P409 is 0.
                            case (int)RI_G1.P107:
                                WriteRangePara_Max_DV(3, (int)RI_G4.P410, CV);
                                ModifyParaSet(3, (int)RI_G4.P410, true);
                                break;
                            // A P109 change resets the speed setup in a fixed order: P110 goes to
                            // 0 and is processed while still 0, P110 gets its new range, P101
                            // takes P109's value and pushes limits out, P102 goes to 0, P111 takes
                            // P109's value, the P224 list is reselected and P409's maximum follows
                            // P109.
                            case (int)RI_G1.P109:
                                WriteRangePara_Current_DV(0, (int)RI_G1.P110, "0");
                                ModifyParaSet(0, (int)RI_G1.P110, true);
                                // P110's range is P109 × 60 capped at 60000 up to the top and P109
                                // × 6 at the bottom: P109 50 gives 300 to 3000, P109 120 gives 720
                                // to 7200. Convert.ToInt32 works here because Convert_Edit_String
                                // already formatted P109 as a whole number.
                                if (Convert.ToInt32(CV) * 60 < 60000)
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(CV) * 60));
                                else
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P110, "60000");
                                WriteRangePara_Min_DV(0, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(CV) * 60 / 10));
                                WriteRangePara_Current_DV(0, (int)RI_G1.P101, CV);
                                ModifyParaSet(0, (int)RI_G1.P101, true);
                                WriteRangePara_Current_DV(0, (int)RI_G1.P102, "0");
                                ModifyParaSet(0, (int)RI_G1.P102, true);
                                // Set after P101's call, so P111 ends at P109's value even if
                                // P101's propagation clamped it; it is only normalised, not
                                // propagated.
                                WriteRangePara_Current_DV(0, (int)RI_G1.P111, CV);
                                Convert_Edit_String(0, (int)RI_G1.P111);
                                Set_CorrectP224ParaList(Convert.ToInt32(CV), false, 8);
                                // P409's current value is clamped to the new maximum and
                                // normalised, and its own case then recomputes P410 in proportion.
                                WriteRangePara_Max_DV(3, (int)RI_G4.P409, CV);
                                if (float.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat) > float.Parse(CV, MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(3, (int)RI_G4.P409, CV);
                                Convert_Edit_String(3, (int)RI_G4.P409);
                                ModifyParaSet(3, (int)RI_G4.P409, true);
                                break;
                            // P110 at 0 converts speed entries shown in RPM back to HZ with the
                            // current Pfactor, relabels and normalises them; entries already in HZ
                            // are left alone. A nonzero P110 converts HZ entries to RPM, or
                            // rescales entries already in RPM.
                            case (int)RI_G1.P110:
                                if (Convert.ToInt32(CV) == 0)
                                {
                                    if (RPM == ReadRangePara_Unit(0, (int)RI_G1.P101))
                                    {
                                        Convert_rpm_Hz(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            Convert_rpm_Hz(1, i, ParaSetInformation.Pfactor);
                                        }
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, HZ);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, HZ);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P111, HZ);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            WriteRangePara_ParameterUnit(1, i, HZ);
                                        }
                                        Convert_Edit_String(0, (int)RI_G1.P101);
                                        Convert_Edit_String(0, (int)RI_G1.P102);
                                        Convert_Edit_String(0, (int)RI_G1.P111);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            Convert_Edit_String(1, i);
                                        }
                                    }
                                }
                                else
                                {
                                    // InitialPfactor keeps the factor from before the
                                    // Get_S_P_Factor call; the RPM branch below converts old
                                    // values to HZ with it and back to RPM with
                                    // ParaSetInformation.Pfactor as it stands after the call.
                                    int InitialPfactor = ParaSetInformation.Pfactor;
                                    int temp;
                                    Get_S_P_Factor(out temp);

                                    if (HZ == ReadRangePara_Unit(0, (int)RI_G1.P101))
                                    {
                                        Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            Convert_Hz_rpm(1, i, ParaSetInformation.Pfactor);
                                        }
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, RPM);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, RPM);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P111, RPM);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            WriteRangePara_ParameterUnit(1, i, RPM);
                                        }

                                    }
                                    else
                                    {
                                        // Round trip through HZ for each speed entry already in
                                        // RPM, so the RPM values are recomputed with the current
                                        // Pfactor while their HZ meaning stays the same.
                                        Convert_rpm_Hz(0, (int)RI_G1.P101, InitialPfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P102, InitialPfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P111, InitialPfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            Convert_rpm_Hz(1, i, InitialPfactor);
                                            Convert_Hz_rpm(1, i, ParaSetInformation.Pfactor);
                                        }
                                    }
                                }
                                // Runs for both P110 branches because P303's maximum depends on
                                // P101's unit and value.
                                SetP303Max();
                                break;
                        }
                        break;
                    case 1:
                        switch (ParaIndex)
                        {

                            // The pair bound each other: a new H becomes L's maximum and a new L
                            // becomes H's minimum, each clamping the other's current value.
                            // Example: H set to 80 with L at 90 pulls L down to 80.
                            case (int)RI_G2.P212H:
                                WriteRangePara_Max_DV(1, (int)RI_G2.P212L, CV);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P212L, ReadRangePara_Max_DV(1, (int)RI_G2.P212L));
                                break;
                            case (int)RI_G2.P212L:
                                WriteRangePara_Min_DV(1, (int)RI_G2.P212H, CV);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P212H, ReadRangePara_Min_DV(1, (int)RI_G2.P212H));
                                break;
                            // Same mutual bounding for the P214 pair.
                            case (int)RI_G2.P214H:
                                WriteRangePara_Max_DV(1, (int)RI_G2.P214L, CV);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P214L, ReadRangePara_Max_DV(1, (int)RI_G2.P214L));
                                break;
                            case (int)RI_G2.P214L:
                                WriteRangePara_Min_DV(1, (int)RI_G2.P214H, CV);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P214H, ReadRangePara_Min_DV(1, (int)RI_G2.P214H));
                                break;
                        }
                        break;
                    case 2:
                        switch (ParaIndex)
                        {
                            // P302 is the divisor in SetP303Max, so a new P302 recomputes P303's
                            // maximum.
                            case (int)RI_G3.P302:
                                SetP303Max();
                                break;
                            // P304 and P305 take P303 as their maximum and are lowered to it if
                            // above.
                            case (int)RI_G3.P303:
                                WriteRangePara_Max_DV(2, (int)RI_G3.P304, CV);
                                if (float.Parse(ReadRangePara_Current_DV(2, (int)RI_G3.P304), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(2, (int)RI_G3.P304), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(2, (int)RI_G3.P304, ReadRangePara_Max_DV(2, (int)RI_G3.P304));
                                WriteRangePara_Max_DV(2, (int)RI_G3.P305, CV);
                                if (float.Parse(ReadRangePara_Current_DV(2, (int)RI_G3.P305), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(2, (int)RI_G3.P305), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(2, (int)RI_G3.P305, ReadRangePara_Max_DV(2, (int)RI_G3.P305));
                                break;
                        }
                        break;
                    case 3:
                        switch (ParaIndex)
                        {
                            // P410 follows P409 in proportion: P409 / P409 maximum × P410 maximum,
                            // truncated. Example: P409 25.0 with maximum 50.0 and a P410 maximum
                            // of 230 gives 115. The P410 maximum must be whole-number text for
                            // Convert.ToInt32.
                            case (int)RI_G4.P409:
                                WriteRangePara_Current_DV(3, (int)RI_G4.P410, Convert.ToString((int)(double.Parse(CV, MainForm.us.NumberFormat) / double.Parse(ReadRangePara_Max_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat) * Convert.ToInt32(ReadRangePara_Max_DV(3, (int)RI_G4.P410)))));
                                break;
                            // Whatever P410 was set to, it is forced to 0 while P409 is 0.
                            case (int)RI_G4.P410:
                                if (0 == double.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV(3, (int)RI_G4.P410, "0");
                                break;
                        }
                        break;
                }
            }
            else
            {
                CV = ReadListPara_CurrentSelection(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case 0:
                        break;
                    case 1:
                        switch (ParaIndex)
                        {
                            // A new P224 choice resets P109's maximum to 120 and sets P101's
                            // maximum to five times P109's current value or 120, whichever is
                            // smaller: P109 50 gives 120, P109 20 gives 100. When P101 is in RPM
                            // the cap is applied in HZ between two conversions. A P101 value above
                            // the new cap is lowered and propagated.
                            case (int)LI_G2.P224:
                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "120");
                                if (HZ != ReadRangePara_Unit(0, (int)RI_G1.P101))
                                {
                                    Convert_rpm_Hz(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                    if (Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5 < Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5));
                                    else
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                    Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                }
                                else
                                {
                                    if (Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5 < Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5));
                                    else
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                }
                                if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P101));
                                    ModifyParaSet(0, (int)RI_G1.P101, true);
                                }
                                Convert_Edit_String(0, (int)RI_G1.P101);
                                break;
                            // Options 4 and 6 give P212H a maximum of 100 and option 5 a maximum
                            // of 200; other options keep the previous maximum. P212H is then set
                            // to 100 and its own case re-caps P212L.
                            case (int)LI_G2.P211:
                                switch (ReadListPara_CurrentIndex(1, (int)LI_G2.P211))
                                {
                                    case 4:
                                    case 6:
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "100");
                                        break;
                                    case 5:
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "200");
                                        break;
                                }
                                WriteRangePara_Current_DV(1, (int)RI_G2.P212H, "100");
                                ModifyParaSet(1, (int)RI_G2.P212H, true);
                                break;
                            // Same handling for P213 driving the P214 pair.
                            case (int)LI_G2.P213:
                                switch (ReadListPara_CurrentIndex(1, (int)LI_G2.P213))
                                {
                                    case 4:
                                    case 6:
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P214H, "100");
                                        break;
                                    case 5:
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P214H, "200");
                                        break;
                                }
                                WriteRangePara_Current_DV(1, (int)RI_G2.P214H, "100");
                                ModifyParaSet(1, (int)RI_G2.P214H, true);
                                break;
                            // Selecting a power rating rebuilds the drive data: size and voltage
                            // are refreshed, P109 returns to its default and cascades, the P224
                            // list is reselected with the flag true and reapplied, P107 is set
                            // from the voltage in the rating text, and P108 and P405 take the
                            // row's RatingData and Rated_PF values.
                            case (int)LI_G2.P240:
                                {
                                    ParaSetInformation.Size = Get_SizeNO();
                                    ParaSetInformation.Voltage = Get_Voltage();

                                    // Returning P109 to its default and processing it resets P110,
                                    // P101, P102, P111 and P409 as in the P109 case.
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P109, ReadRangePara_Default_DV(0, (int)RI_G1.P109));
                                    ModifyParaSet(0, (int)RI_G1.P109, true);
                                    Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), true, 8);
                                    ModifyParaSet(1, (int)LI_G2.P224, false);

                                    // Substring search on the displayed rating text, in this
                                    // order: "230" gives P107 230 with maximum 250, "600" gives
                                    // 575 with maximum 600, and anything else 400 or 460 by power
                                    // unit with maximum 500. The default is written too, so it
                                    // matches the new current value.
                                    string power = Get_PowerRatingText();
                                    if (-1 != power.IndexOf("230"))
                                    {
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P107, "230");
                                        WriteRangePara_Default_DV(0, (int)RI_G1.P107, "230");
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P107, "250");
                                    }
                                    else if (-1 != power.IndexOf("600"))
                                    {
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P107, "575");
                                        WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P107, "600");
                                    }
                                    else
                                    {
                                        string tmp = (ParaSetInformation.PowerUnit == KW) ? "400" : "460";
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P107, tmp);
                                        WriteRangePara_Default_DV(0, (int)RI_G1.P107, tmp);
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P107, "500");
                                    }
                                    ModifyParaSet(0, (int)RI_G1.P107, true);

                                    // The row index drives the P108 and P405 lookups. Row 12
                                    // ("Size 2 3.7kW 600V") is the one exception, getting a
                                    // maximum of 6.1 instead of its table value 5.8, while its
                                    // current value and default stay 5.8.
                                    int Index = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
                                    if ("Size 2 3.7kW 600V 3 phase output" == PowerRatingList_kW[Index])
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P108, "6.1");
                                    }
                                    else
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P108, RatingData[Index][0]);
                                    }
                                    // The table value replaces any earlier P108 setting, so a
                                    // rating change always resets P108 to the row's value.
                                    WriteRangePara_Min_DV(0, (int)RI_G1.P108, RatingData[Index][1]);
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P108, RatingData[Index][0]);
                                    WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[Index][0]);

                                    // P405 takes the row's power factor, for example 0.73 for row
                                    // 0.
                                    WriteRangePara_Default_DV(3, (int)RI_G4.P405, Rated_PF[Index]);
                                    WriteRangePara_Current_DV(3, (int)RI_G4.P405, Rated_PF[Index]);
                                }
                                break;
                        }
                        break;
                    case 2:
                        break;
                    case 3:
                        break;
                }
            }
        }

        /// <summary>
        /// Derives P303's maximum from P101 and P302: P101 in RPM as is, or P101 in HZ times 30,
        /// then times 0.625 divided by P302, floored to one decimal. Example: P101 50.0 in HZ and
        /// P302 150.0 give 50 × 30 × 0.625 / 150 = 6.25, stored as "6.2". A P303 above the new
        /// limit is lowered and propagated to P304 and P305. Any exception is caught here, leaving
        /// the limits as they were when it was thrown.
        /// </summary>
        protected void SetP303Max()
        {
            try
            {
                // The DSPVersion argument only affects group 3 conversions, so 300 has no effect
                // here; the call refreshes P101's internal value before the limit is derived.
                Convert_RangePara_DV_IV(0, (int)RI_G1.P101, 300);
                double P303max = double.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat);

                if(this.ReadRangePara_Unit(0, (int)RI_G1.P101) == Para_Drive.HZ)
                {
                    P303max *= 30;
                }

                double slip = double.Parse(ReadRangePara_Current_DV(2, (int)RI_G3.P302), MainForm.us.NumberFormat);
                P303max = P303max * 0.625 / slip;

                // Flooring keeps the limit at or below the computed value: 6.25 becomes 6.2, not
                // 6.3.
                P303max = Math.Floor(P303max * 10) / 10;
                string tmp = string.Format(MainForm.us.NumberFormat, "{0:F1}", (float)P303max);
                this.WriteRangePara_Max_DV(2, (int)RI_G3.P303, tmp);
                // Compared against the floored number itself, so a P303 equal to the limit stays
                // untouched.
                if (float.Parse(ReadRangePara_Current_DV(2, (int)RI_G3.P303), MainForm.us.NumberFormat) > P303max)
                {
                    WriteRangePara_Current_DV(2, (int)RI_G3.P303, tmp);
                    ModifyParaSet(2, (int)RI_G3.P303, true);
                }
            }
            catch (Exception ex)
            {
                string message = ex.Message;
            }
        }
        /// <summary>
        /// Accepts when P114 equals P237 or equals CommonAccCode. Both values are read with
        /// Convert.ToInt32, so non-integer text throws FormatException.
        /// </summary>
        public override bool Judge_AccessCodeCorrect()
        {
            int CurA = Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P114));
            int CurU = Convert.ToInt32(ReadRangePara_Current_DV(1, (int)RI_G2.P237));
            if (CurA == CurU || CurA == CommonAccCode) return true;
            else return false;
        }

        /// <summary>
        /// Adds unit text to some extra values: group 0 entries 8 and 9 and group 1 entry 11 get
        /// "%", group 1 entry 10 gets "s", and group 2 entries 5 to 8 are read from
        /// Group0_Parameters_IV, entry 8 with "ms". With the defaults set in
        /// InitialiseG5_6Defaults, group 0 entry 8 reads "20%". All other entries go to the base.
        /// </summary>
        public override string ReadExtraPara_DV(int GroupIndex, int ParaIndex)
        {
            switch (GroupIndex)
            {
                case 0:
                    switch (ParaIndex)
                    {
                        case 8:
                        case 9:
                            return Group5_6_Parameters_IV[GroupIndex][ParaIndex] + "%";
                    }
                    break;
                case 1:
                    switch (ParaIndex)
                    {
                        case 10:
                            return Group5_6_Parameters_IV[GroupIndex][ParaIndex] + "s";
                        case 11:
                            return Group5_6_Parameters_IV[GroupIndex][ParaIndex] + "%";
                    }
                    break;
                case 2:
                    switch (ParaIndex)
                    {
                        case 5:
                        case 6:
                        case 7:
                            return string.Concat(Group0_Parameters_IV[ParaIndex]);
                        case 8:
                            return string.Concat(Group0_Parameters_IV[ParaIndex], "ms");
                    }
                    break;

            }
            return base.ReadExtraPara_DV(GroupIndex, ParaIndex);
        }

        public override string Get_P110Value()
        {
            return ReadRangePara_Current_DV(0, (int)RI_G1.P110);
        }

        /// <summary>
        /// Turns internal integer values into display text for all four groups. It first decodes
        /// P240 through SerialCommunication.Get_PowerRating and copies unit, voltage and size into
        /// ParaSetInformation, so P109's default and the P240 list follow the decoded unit. P109
        /// and P110 are converted ahead of Get_S_P_Factor and of the loop. Range entries are
        /// dispatched by their GroupNO and ParaNO, not by array position.
        /// </summary>
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {
            Para_Drive.PowerRating powerRating = new Para_Drive.PowerRating();

            SerialCommunication.Get_PowerRating(ListParameters[1][(int)LI_G2.P240].Decimal, ListParameters[1][(int)LI_G2.P240].Boundary, ListParameters[1][(int)LI_G2.P240].InternalValue_CurrentValue, ListParameters[1][(int)LI_G2.P240].DisplaySymbol, ref powerRating, DSPVersion);

            ParaSetInformation.PowerUnit = powerRating.PowerUnit;
            ParaSetInformation.Voltage = powerRating.Voltage;
            ParaSetInformation.Size = powerRating.Size;
            // P109's default is reset from the decoded unit before P109's own value is converted.
            RangeParameters[0][(int)RI_G1.P109].DefaultValue =
    (ParaSetInformation.PowerUnit == KW ? "50" : "60");
            this.Convert_Range_IV_DV_Normal(0, (int)RI_G1.P109);
            this.Convert_Range_IV_DV_Normal(0, (int)RI_G1.P110);

            int P303value;
            Get_S_P_Factor(out P303value);

            for (int GroupIndex = 0; GroupIndex < 4; GroupIndex++)
            {
                for (int ParaIndex = 0; ParaIndex < RangeParameters[GroupIndex].Length; ParaIndex++)
                {
                    // Dispatch uses the GroupNO and ParaNO assigned in the Initialize_RP methods,
                    // so the speed entries are found wherever they sit in the arrays.
                    switch (RangeParameters[GroupIndex][ParaIndex].GroupNO)
                    {
                        case 1:
                            switch (RangeParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                case 1:     //P101
                                case 2:     //P102
                                case 11:    //P111
                                    this.Convert_Range_IV_DV_SpeedValue(GroupIndex, ParaIndex, P303value);
                                    break;
                                default:
                                    this.Convert_Range_IV_DV_Normal(GroupIndex, ParaIndex);
                                    break;
                            }
                            break;
                        case 2:
                            switch (RangeParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                // P212L and P214L are skipped here; their text is filled when the
                                // matching H entry is unpacked, and both H entries come earlier in
                                // the loop.
                                case 121:
                                case 141:
                                    break;
                                case 14:    //P214
                                    {
                                        // Reverses the packing from Convert_RangePara_DV_IV: high
                                        // = raw / 4096 × 16 + raw % 4096 / 256, which is raw /
                                        // 256, goes to P214L, and low = raw % 256 goes to P214H.
                                        // Example: raw 5220 gives L 20 and H 100. L's maximum then
                                        // becomes H's value, the same bound ModifyParaSet keeps.
                                        int raw = RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue;
                                        int high = raw / 4096 * 16 + raw % 4096 / 256;
                                        int low = raw % 4096 % 256;
                                        RangeParameters[1][(int)RI_G2.P214H].CurrentValue = low.ToString();
                                        RangeParameters[1][(int)RI_G2.P214L].CurrentValue = high.ToString();
                                        RangeParameters[1][(int)RI_G2.P214H].MaxValue = RangeParameters[1][(int)RI_G2.P214H].InternalValue_MaxValue.ToString();
                                        RangeParameters[1][(int)RI_G2.P214L].MaxValue = RangeParameters[1][(int)RI_G2.P214H].CurrentValue;
                                    }
                                    break;
                                case 12:    //P212
                                    {
                                        // Same unpacking for the P212 pair.
                                        int raw = RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue;
                                        int high = raw / 4096 * 16 + raw % 4096 / 256;
                                        int low = raw % 4096 % 256;
                                        RangeParameters[1][(int)RI_G2.P212H].CurrentValue = low.ToString();
                                        RangeParameters[1][(int)RI_G2.P212L].CurrentValue = high.ToString();
                                        RangeParameters[1][(int)RI_G2.P212H].MaxValue = RangeParameters[1][(int)RI_G2.P212H].InternalValue_MaxValue.ToString();
                                        RangeParameters[1][(int)RI_G2.P212L].MaxValue = RangeParameters[1][(int)RI_G2.P212H].CurrentValue;
                                    }
                                    break;
                                // Group 2 speed values P202 to P210 share the speed conversion
                                // with P101, P102 and P111.
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                    this.Convert_Range_IV_DV_SpeedValue(GroupIndex, ParaIndex, P303value);
                                    break;
                                default:
                                    this.Convert_Range_IV_DV_Normal(GroupIndex, ParaIndex);
                                    break;
                            }
                            break;
                        default:
                            this.Convert_Range_IV_DV_Normal(GroupIndex, ParaIndex);
                            break;
                    }
                }
                #region---Convert List_Parameter------------
                // List entries mostly take their internal value as the selected index; the cases
                // below handle packed values, the hours text and the power rating.
                for (int ParaIndex = 0; ParaIndex < ListParameters[GroupIndex].Length; ParaIndex++)
                {
                    switch (ListParameters[GroupIndex][ParaIndex].GroupNO)
                    {
                        case 1:
                            switch (ListParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                // P1130 keeps its stored index; the four slot entries split its
                                // integer into 4-bit parts: P1134 gets raw / 4096, P1133 the next
                                // part, P1132 the next and P1131 the lowest. Example: raw 4660
                                // (0x1234) gives P1134 1, P1133 2, P1132 3 and P1131 4.
                                case 13:    //P1130
                                    break;
                                case 134:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue / 4096;
                                    break;
                                case 133:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 / 256;
                                    break;
                                case 132:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 / 16;
                                    break;
                                case 131:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 % 16;
                                    break;
                                default:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        case 2:
                            switch (ListParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                // P224's index is copied before its list is reselected from P109's
                                // display value, which was converted before and during the range
                                // loop.
                                case 24:    //P224
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), false, 8);
                                    break;
                                case 39:    //P239
                                    // With DISPLAYSYMBOL_HOUR the integer is shown as hours
                                    // followed by "h". Otherwise its four 4-bit parts form two
                                    // bytes, hours then minutes. Example: raw 3102 (0x0C1E) gives
                                    // "12 h 30 m".
                                    if (DISPLAYSYMBOL_HOUR == ListParameters[GroupIndex][ParaIndex].DisplaySymbol)
                                        ListParameters[GroupIndex][ParaIndex].ParameterList[0] = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue + "h";
                                    else
                                    {
                                        int[] tmp = new int[4];
                                        tmp[0] = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue / 4096;
                                        tmp[1] = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue % 4096 / 256;
                                        tmp[2] = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue % 4096 % 256 / 16;
                                        tmp[3] = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue % 4096 % 256 % 16;
                                        ListParameters[GroupIndex][ParaIndex].ParameterList[0] = Convert.ToString(tmp[0] * 16 + tmp[1]) + " h " + Convert.ToString(tmp[2] * 16 + tmp[3]) + " m";
                                    }
                                    break;
                                case 40:    //P240
                                    // The P240 list is chosen from the decoded unit, then searched
                                    // for the text "Size n <power><unit> <voltage> 3 phase output"
                                    // built from powerRating. On a match the index is stored and
                                    // P108's and P107's defaults come from that row; VOLTAGE_575
                                    // gives 575 and any other voltage loses its "V", so "400V"
                                    // gives 400. Without a match the index keeps its previous
                                    // value.
                                    ListParameters[1][(int)LI_G2.P240].ParameterList = (ParaSetInformation.PowerUnit == KW ? PowerRatingList_kW : PowerRatingList_HP);
                                    string PowerRatingNow = "Size " + powerRating.Size.ToString() + " " + powerRating.PowerValue + powerRating.PowerUnit + " " + powerRating.Voltage + " " + "3 phase output";
                                    for (int j = 0; j < ListParameters[1][(int)LI_G2.P240].ParameterList.Length; j++)
                                    {
                                        if (PowerRatingNow == ListParameters[1][(int)LI_G2.P240].ParameterList[j])
                                        {
                                            ListParameters[1][(int)LI_G2.P240].CurrentIndex = j;
                                            WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[j][0]);
                                            if (VOLTAGE_575 == powerRating.Voltage)
                                            {
                                                WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                            }
                                            else
                                            {
                                                WriteRangePara_Default_DV(0, (int)RI_G1.P107, powerRating.Voltage.Replace("V", ""));
                                            }
                                            break;
                                        }
                                    }
                                    break;
                                default:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        default:
                            ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                            break;
                    }
                }
                #endregion
            }
        }

        /// <summary>
        /// Keeps the base defaults and overrides two group 5/6 entries, [0][8] to 20 and [0][9] to
        /// 1; ReadExtraPara_DV shows both with a "%" sign.
        /// </summary>
        protected override void InitialiseG5_6Defaults()
        {
            base.InitialiseG5_6Defaults();
            this.Group5_6_Parameters_IV_default[0][8] = 20;
            this.Group5_6_Parameters_IV_default[0][9] = 1;
        }
    }
}
