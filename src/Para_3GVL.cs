/*
 * Defines one drive model's parameter set. It fills the base class's grouped RangeParameters and
 * ListParameters tables with limits, defaults and option lists, maps displayed group/row positions
 * to table slots, and converts values between display strings and integer internal values. Both
 * constructors run the same four setup steps in the same order; the file constructor then reads
 * stored values and adjusts files of version 300 or below. ModifyParaSet runs after an edit and
 * pushes new limits and values to dependent parameters, often by calling itself for each
 * dependent. WriteParaSet_ConvertInternalValue goes the other way: it turns internal values into
 * display strings, unpacks values that share one internal word and picks the power-rating entry.
 */
using System;
using System.Collections.Generic;


namespace OptiStore
{
    /// <summary>
    /// Every table slot this subclass touches is RangeParameters[g] or ListParameters[g], with g
    /// from 0 to 3 for parameter groups 1 to 4, plus a position from the matching enum below. Group
    /// and parameter numbers shown to the user live in each slot's GroupNO and ParaNO fields, which
    /// can differ from the array position.
    /// </summary>
    public class Para_3GVL:Para_Drive
    {
        /// <summary>
        /// Fixed at DSP_310 for every instance. Within this class the DSPVersion argument of the
        /// conversion methods is compared only in Convert_RangePara_DV_IV, against 103, and is
        /// otherwise handed on to SerialCommunication.Get_PowerRating.
        /// </summary>
        public override DSPVersion DriveVersion { get { return Para_Drive.DSPVersion.DSP_310; } }
           #region Property

        /// <summary>
        /// Positions inside RangeParameters[0]. Enum order is array order, so the member count (11)
        /// must stay equal to Number_RP[0]. Inserting a member shifts every later slot, including
        /// the values Read_300ParaSet_File reads by position.
        /// </summary>
        private enum RI_G1 { P101, P102, P103, P104, P105, P107, P108, P109, P110, P111, P114 }
        /// <summary>
        /// Positions inside RangeParameters[1]; the 24 members match Number_RP[1]. P214L and P212L
        /// sit at the end but are shown on rows 16 and 13 (see Get_ParaIndex) and carry ParaNO 141
        /// and 121. Their values are packed into the internal values of P214H and P212H rather than
        /// converted on their own.
        /// </summary>
        private enum RI_G2 { P201, P202, P203, P204, P205, P206, P207, P208, P209, P210, P212H, P214H, P216, P220, P221, P225, P227, P229, P231, P232, P234, P237,P214L,P212L }
        /// <summary>
        /// Positions inside RangeParameters[2]. P311 and P312 are indexes 9 and 10:
        /// Read_300ParaSet_File skips them and Convert300To301 fills them.
        /// </summary>
        private enum RI_G3 { P302, P303, P304, P305, P306, P307, P308, P309, P310, P311, P312 }
        /// <summary>
        /// Positions inside RangeParameters[3]; 7 members, matching Number_RP[3]. The missing
        /// numbers P401, P402 and P406 are list slots in LI_G4.
        /// </summary>
        private enum RI_G4 { P403, P404, P405, P407, P408, P409, P410 }
        /// <summary>
        /// Positions inside ListParameters[0]. P1130 to P1134 are the trip entries. P1130 is
        /// skipped when internal values are converted, and P1131 to P1134 each take one 4-bit field
        /// of P1130's internal value.
        /// </summary>
        private enum LI_G1 { P106, P112, P1130, P1131, P1132, P1133, P1134 }
        /// <summary>
        /// Positions inside ListParameters[1]; the 18 members match Number_LP[1]. P224 is position
        /// 8, so ModifyParaSet(1, 8, false) in the P240 handler runs the P224 branch.
        /// </summary>
        private enum LI_G2 { P211, P213, P215, P217, P218, P219, P222, P223, P224, P226, P228, P230, P233, P235, P236, P238, P239, P240 }
        /// <summary>
        /// The single list slot of group 3, matching Number_LP[2] of 1; every other group 3
        /// parameter is a range slot.
        /// </summary>
        private enum LI_G3 { P301 }
        /// <summary>
        /// Positions inside ListParameters[3]. The numbers missing here are range slots in RI_G4,
        /// and Get_ParaIndex interleaves the two tables by row number.
        /// </summary>
        private enum LI_G4 { P401, P402, P406 }    

        /// <summary>
        /// Rating texts for P240 when the unit is kW. Position i here, in PowerRatingList_HP,
        /// RatingData and Rated_PF describes the same drive, so the four arrays must keep the same
        /// length and order. Get_PowerRatingText_kW and the P240 handler rely on this and index
        /// this array with the P240 index even in HP mode.
        /// </summary>
        private string[] PowerRatingList_kW = { "Size 2 1.5kW 230V 3 phase output", "Size 2 2.2kW 230V 3 phase output", "Size 2 0.75kW 400V 3 phase output", "Size 2 1.5kW 400V 3 phase output", "Size 2 2.2kW 400V 3 phase output", "Size 2 4.0kW 400V 3 phase output", "Size 2 0.75kW 600V 3 phase output", "Size 2 1.5kW 600V 3 phase output", "Size 2 2.2kW 600V 3 phase output", "Size 2 3.7kW 600V 3 phase output", "Size 2 5.5kW 600V 3 phase output", "Size 3 3.0kW 230V 3 phase output", "Size 3 4.0kW 230V 3 phase output", "Size 3 5.5kW 230V 3 phase output", "Size 3 5.5kW 400V 3 phase output", "Size 3 7.5kW 400V 3 phase output", "Size 3 11.0kW 400V 3 phase output", "Size 3 15.0kW 400V 3 phase output", "Size 3 7.5kW 600V 3 phase output", "Size 3 11.0kW 600V 3 phase output", "Size 3 15.0kW 600V 3 phase output", "Size 4 7.5kW 230V 3 phase output", "Size 4 11.0kW 230V 3 phase output", "Size 4 15.0kW 230V 3 phase output", "Size 4 18.5kW 230V 3 phase output", "Size 4 18.5kW 400V 3 phase output", "Size 4 22.0kW 400V 3 phase output", "Size 4 30.0kW 400V 3 phase output", "Size 4 37.0kW 400V 3 phase output", "Size 4 22.0kW 600V 3 phase output", "Size 4 30.0kW 600V 3 phase output", "Size 4 45.0kW 600V 3 phase output", "Size 5 22.0kW 230V 3 phase output", "Size 5 30.0kW 230V 3 phase output", "Size 5 37.0kW 230V 3 phase output", "Size 5 45.0kW 230V 3 phase output", "Size 5 45.0kW 400V 3 phase output", "Size 5 55.0kW 400V 3 phase output", "Size 5 75.0kW 400V 3 phase output", "Size 5 90.0kW 400V 3 phase output", "Size 5 55.0kW 525V 3 phase output", "Size 5 75.0kW 525V 3 phase output", "Size 5 90.0kW 525V 3 phase output", "Size 6 55.0kW 230V 3 phase output", "Size 6 75.0kW 230V 3 phase output", "Size 6 90.0kW 230V 3 phase output", "Size 6 110.0kW 400V 3 phase output", "Size 6 132.0kW 400V 3 phase output", "Size 6 160.0kW 400V 3 phase output", "Size 6 132.0kW 525V 3 phase output", "Size 6 160.0kW 525V 3 phase output", "Size 6 200.0kW 525V 3 phase output" };
        /// <summary>
        /// HP texts, chosen for P240 instead of the kW list when ParaSetInformation.PowerUnit is
        /// not KW; entry i is the same rating as PowerRatingList_kW[i].
        /// WriteParaSet_ConvertInternalValue finds the index by comparing a string it builds
        /// against these texts. Wording and spacing must therefore match that build exactly.
        /// </summary>
        private string[] PowerRatingList_HP = { "Size 2 2.0HP 230V 3 phase output", "Size 2 3.0HP 230V 3 phase output", "Size 2 1.0HP 460V 3 phase output", "Size 2 2.0HP 460V 3 phase output", "Size 2 3.0HP 460V 3 phase output", "Size 2 5.0HP 460V 3 phase output", "Size 2 1.0HP 600V 3 phase output", "Size 2 2.0HP 600V 3 phase output", "Size 2 3.0HP 600V 3 phase output", "Size 2 5.0HP 600V 3 phase output", "Size 2 7.5HP 600V 3 phase output", "Size 3 4.0HP 230V 3 phase output", "Size 3 5.0HP 230V 3 phase output", "Size 3 7.5HP 230V 3 phase output", "Size 3 7.5HP 460V 3 phase output", "Size 3 10.0HP 460V 3 phase output", "Size 3 15.0HP 460V 3 phase output", "Size 3 20.0HP 460V 3 phase output", "Size 3 10.0HP 600V 3 phase output", "Size 3 15.0HP 600V 3 phase output", "Size 3 20.0HP 600V 3 phase output", "Size 4 10.0HP 230V 3 phase output", "Size 4 15.0HP 230V 3 phase output", "Size 4 20.0HP 230V 3 phase output", "Size 4 25.0HP 230V 3 phase output", "Size 4 25.0HP 460V 3 phase output", "Size 4 30.0HP 460V 3 phase output", "Size 4 40.0HP 460V 3 phase output", "Size 4 50.0HP 460V 3 phase output", "Size 4 30.0HP 600V 3 phase output", "Size 4 40.0HP 600V 3 phase output", "Size 4 60.0HP 600V 3 phase output", "Size 5 30.0HP 230V 3 phase output", "Size 5 40.0HP 230V 3 phase output", "Size 5 50.0HP 230V 3 phase output", "Size 5 60.0HP 230V 3 phase output", "Size 5 60.0HP 460V 3 phase output", "Size 5 75.0HP 460V 3 phase output", "Size 5 100.0HP 460V 3 phase output", "Size 5 150.0HP 460V 3 phase output", "Size 5 75.0HP 525V 3 phase output", "Size 5 100.0HP 525V 3 phase output", "Size 5 120.0HP 525V 3 phase output", "Size 6 75.0HP 230V 3 phase output", "Size 6 100.0HP 230V 3 phase output", "Size 6 120.0HP 230V 3 phase output", "Size 6 160.0HP 460V 3 phase output", "Size 6 200.0HP 460V 3 phase output", "Size 6 250.0HP 460V 3 phase output", "Size 6 150.0HP 525V 3 phase output", "Size 6 200.0HP 525V 3 phase output", "Size 6 250.0HP 525V 3 phase output" };
        /// <summary>
        /// One pair of P108 strings per rating, indexed like the rating lists. When P240 changes,
        /// element [0] becomes P108's maximum, default and current value and element [1] its
        /// minimum; index 0 gives 7.0 and 1.4. The file constructor also compares element [0] with
        /// the loaded P108 default to decide whether the stored P240 index must be shifted.
        /// </summary>
        private string[][] RatingData = {
                                            new string[]{"7.0","1.4"}, new string[]{"10.5","2.1"}, new string[]{"2.2","0.4"}, new string[]{"4.1","0.8"}, new string[]{"5.8","1.1"}, new string[]{"9.5","1.9"},
                                            new string[]{"1.7","0.4"}, new string[]{"3.1","0.6"}, new string[]{"4.1","0.8"}, new string[]{"5.8","1.2"}, new string[]{"9.0","1.8"}, new string[]{"14.0","2.8"},
                                            new string[]{"18.0","3.6"}, new string[]{"25.0","5.0"}, new string[]{"14.0","2.8"}, new string[]{"18.0","3.6"}, new string[]{"25.0","5.0"}, new string[]{"30.0","6.0"},
                                            new string[]{"14.0","2.8"}, new string[]{"18.0","3.6"}, new string[]{"24.0","4.8"}, new string[]{"39.0","7.8"}, new string[]{"46.0","9.2"}, new string[]{"61.0","12.2"},
                                            new string[]{"72.0","14.4"}, new string[]{"39.0","7.8"}, new string[]{"46.0","9.2"}, new string[]{"61.0","12.2"}, new string[]{"72.0","14.4"}, new string[]{"39.0","7.8"},
                                            new string[]{"46.0","9.2"}, new string[]{"62.0","12.4"}, new string[]{"89.0","17.8"}, new string[]{"110.0","22.0"}, new string[]{"150.0","30.0"}, new string[]{"180.0","36.0"},
                                            new string[]{"90.0","18.0"}, new string[]{"110.0","22.0"}, new string[]{"150.0","30.0"}, new string[]{"180.0","36.0"}, new string[]{"90.0","18.0"}, new string[]{"110.0","22.0"},
                                            new string[]{"150.0","30.0"}, new string[]{"202.0","40.4"}, new string[]{"240.0","48.0"}, new string[]{"300.0","60.0"}, new string[]{"202.0","40.4"}, new string[]{"240.0","48.0"},
                                            new string[]{"300.0","60.0"}, new string[]{"202.0","40.4"}, new string[]{"240.0","48.0"}, new string[]{"270.0","54.0"} }; //correct P108(Max) P109(Min)
        /// <summary>
        /// One value per rating, indexed like the rating lists. The P240 handler writes it into
        /// P405's default and current value: index 0 gives 0.78 and index 9 gives 0.82.
        /// </summary>
        private string[] Rated_PF = {"0.78", "0.80", "0.75", "0.78", "0.80", "0.82", "0.69", "0.78", "0.80", "0.82", "0.85", "0.85",
                                         "0.85", "0.85", "0.85", "0.86", "0.86", "0.86", "0.78", "0.79", "0.79", "0.88", "0.88", "0.88",
                                         "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88",
                                         "0.89", "0.89", "0.90", "0.90", "0.89", "0.89", "0.90", "0.89", "0.89", "0.90", "0.90", "0.92",
                                         "0.93", "0.90", "0.92", "0.93" };

        #endregion Property


        #region Public method
        /// <summary>
        /// Builds a new parameter set from the language and unit passed to the base constructor.
        /// Initialize_RP_G1, Initialize_RP_G2, Initialize_RP_G4 and Initialize_LP_G2 read
        /// ParaSetInformation.PowerUnit to choose 50/60 values and the kW or HP rating list, so the
        /// unit must already be set when they run.
        /// </summary>
        public Para_3GVL(string language, string powerUnit)
            : base(language, powerUnit)
        {
            // Runs first so DriveType, the reserved-number tables, the per-group counts and the
            // default description texts are in place before any slot is filled.
            this.Initialize_NecessaryVariables();
            // Range limits are laid down before list options. Initialize_RP_G2 reads P109's
            // default while building P205, so the range groups also depend on their own internal
            // order.
            this.Initialize_RangeParameter(true);
            this.Initialize_ListParameter(true);
            this.Initialize_LangDescription();
        }
        /// <summary>
        /// Rebuilds a parameter set from saved data. The same setup as the other constructor lays
        /// down limits and defaults, the file contents then overwrite them, and version-dependent
        /// adjustments follow. fileVersion picks the reader, while the later checks use
        /// ParaFileVersion.
        /// </summary>
        public Para_3GVL(string dataFromFile, string fileFolder, string fileName, int fileVersion)
            : base(dataFromFile, fileFolder, fileName, fileVersion)
        {
            this.Initialize_NecessaryVariables();
            this.Initialize_RangeParameter(true);
            this.Initialize_ListParameter(true);
            this.Initialize_LangDescription();

            // Version 300 files use this class's reader, which leaves the P311 and P312 slots as
            // initialised; every other version goes through the base reader.
            if (fileVersion == 300) this.Read_300ParaSet_File();
            else this.Read_ParaSet_File();

            // When the saved run-time information is marked valid, its text replaces the single
            // P239 entry, which otherwise reads "0 h 0 m".
            if (ParaSetInformation.Hours_Minutes_Valid)
            {
                ListParameters[1][(int)LI_G2.P239].ParameterList[0] = ParaSetInformation.Hours_Info;
            }

            // Files of version 200 or below get P405 rebuilt as a two-decimal value from 0.50 to
            // 0.99 with no unit, before the version 300 step below also runs.
            if (ParaFileVersion <= 200)
            {
                // With extra-group data present, values rotate. Extra slot [0][4] supplies P405's
                // new digits, [0][5] moves into [0][4], the previous P405 value times 1000 goes
                // into [0][5], and [0][2] is multiplied by 10.
                if (ParaSetInformation.Group5_6_Valid)
                {
                    int tempValue;
                    // [0][4] is read here, before it is overwritten further down.
                    tempValue = ReadExtraPara_IV(0, 4);
                    // Captured before P405 is overwritten. The text is parsed with
                    // MainForm.us.NumberFormat and the product truncated, so a stored 12.5 becomes
                    // 12500.
                    int tempValue2 = (int)(double.Parse(RangeParameters[3][(int)RI_G4.P405].CurrentValue, MainForm.us.NumberFormat) * 1000);
                    RangeParameters[3][(int)RI_G4.P405].DefaultValue = "0.85";
                    RangeParameters[3][(int)RI_G4.P405].MaxValue = "0.99";
                    RangeParameters[3][(int)RI_G4.P405].MinValue = "0.50";
                    // The integer from extra slot [0][4] is placed after "0.", so 85 becomes
                    // "0.85".
                    RangeParameters[3][(int)RI_G4.P405].CurrentValue = "0." + System.Convert.ToString(tempValue);
                    // [0][5] is read before tempValue2 is written into it, which lets the two
                    // slots trade places without a third variable.
                    tempValue = ReadExtraPara_IV(0, 5);
                    WriteExtraPara_IV(tempValue, 0, 4);
                    WriteExtraPara_IV(tempValue2, 0, 5);
                    // Slot [0][2] is scaled by ten in place, e.g. 7 becomes 70.
                    tempValue = ReadExtraPara_IV(0, 2);
                    tempValue *= 10;
                    WriteExtraPara_IV(tempValue, 0, 2);
                    RangeParameters[3][(int)RI_G4.P405].ParameterUnit = null;
                }
                else
                {
                    // Without extra-group data, P405 simply takes 0.85 as both default and value,
                    // with the same limits and no unit.
                    RangeParameters[3][(int)RI_G4.P405].DefaultValue = "0.85";
                    RangeParameters[3][(int)RI_G4.P405].MaxValue = "0.99";
                    RangeParameters[3][(int)RI_G4.P405].MinValue = "0.50";
                    RangeParameters[3][(int)RI_G4.P405].CurrentValue = "0.85";
                    RangeParameters[3][(int)RI_G4.P405].ParameterUnit = null;
                }
            }
            // Every file of version 300 or below, including those handled above, then gets the
            // group 3 slot shuffle in Convert300To301.
            if (ParaFileVersion <= 300)
            {
                Convert300To301();
            }

            // Size and voltage are refreshed from the loaded data. P224's list is then rebuilt for
            // the loaded P109 value, whose text must be a whole number for Convert.ToInt32.
            ParaSetInformation.Size = Get_SizeNO();
            ParaSetInformation.Voltage = Get_Voltage();
            Set_CorrectP224ParaList(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), false, 8);
            int tempIndex = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
            // The loaded P240 index is checked against RatingData. If element [0] for that index
            // differs from the loaded P108 default, the index goes up by 5 when it is 9 to 15 and
            // by 8 when it is 16 or more; 0 to 8 stay put. For example 12 becomes 17 and 20
            // becomes 28.
            if (RatingData[tempIndex][0] != ReadRangePara_Default_DV(0, (int)RI_G1.P108))
            {
                if (tempIndex > 15)
                {
                    tempIndex += 8;
                }
                else if (tempIndex > 8)
                {
                    tempIndex += 5;
                }
                // Runs only on a mismatch. An index from 0 to 8 is written back unchanged.
                WriteListPara_CurrentIndex(1, (int)LI_G2.P240, tempIndex);
            }
        }
        /// <summary>
        /// Brings group 3 to the layout with P311 and P312. The P309 slot's contents move to P311,
        /// then the P308 slot's contents move to P309, each renumbered. Limits are set in internal
        /// units, P312 is configured from scratch, and four extra-group values are set. P309 must
        /// be copied into P311 before P309 is overwritten, otherwise its contents would be lost.
        /// </summary>
        public void Convert300To301()
        {
            RangeParameters[2][(int)RI_G3.P311] = RangeParameters[2][(int)RI_G3.P309];
            RangeParameters[2][(int)RI_G3.P311].ParaNO = 11;
            // Group 3 internal values are in tenths (Convert_RangePara_DV_IV multiplies every
            // group 3 value by 10), so 2000 matches a 200.0 display maximum and 50 matches 5.0.
            RangeParameters[2][(int)RI_G3.P311].InternalValue_MaxValue = 2000;

            // The P308 slot itself is not reassigned; only the P309 slot receives its contents and
            // the number 9.
            RangeParameters[2][(int)RI_G3.P309] = RangeParameters[2][(int)RI_G3.P308];
            RangeParameters[2][(int)RI_G3.P309].ParaNO = 9;
            // The display limits of P307 and P310 stay as they were; only their internal maxima
            // are set, to 50 tenths.
            RangeParameters[2][(int)RI_G3.P307].InternalValue_MaxValue = 50;
            RangeParameters[2][(int)RI_G3.P310].InternalValue_MaxValue = 50;

            // Every field of P312 is set here because a version 300 read never filled that slot.
            // The values repeat those from Initialize_RP_G3, plus Decimal and the internal
            // maximum.
            RangeParameters[2][(int)RI_G3.P312].Decimal = 1;
            RangeParameters[2][(int)RI_G3.P312].DefaultValue = "0.0";
            RangeParameters[2][(int)RI_G3.P312].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P312].InternalValue_MaxValue = 50;
            RangeParameters[2][(int)RI_G3.P312].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P312].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P312].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P312].ParaNO = 12;

            // These are current values, not defaults. Through ReadExtraPara_DV, [0][5] and [0][7]
            // read back as "10%" and "10ms", and [1][7] and [1][8] as "0%" and "0.0s".
            Group5_6_Parameters_IV[0][5] = 10;
            Group5_6_Parameters_IV[0][7] = 10;
            Group5_6_Parameters_IV[1][7] = 0;
            Group5_6_Parameters_IV[1][8] = 0;
        }
        /// <summary>
        /// Returns the P240 entry as displayed, so the text comes from whichever list, kW or HP,
        /// P240 holds. The P240 handler searches this text for "230" and "600".
        /// </summary>
        public override string Get_PowerRatingText()
        {
            int tempIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;
            return ListParameters[1][(int)LI_G2.P240].ParameterList[tempIndex];
        }
        /// <summary>
        /// Always reads the kW list with the P240 index, which is valid because both rating lists
        /// share positions.
        /// </summary>
        public override string Get_PowerRatingText_kW()
        {
            int tempIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;
            return PowerRatingList_kW[tempIndex];
        }
        /// <summary>
        /// Turns a displayed (group, row) into the enum position for that group and reports whether
        /// it is a range slot (true) or a list slot (false). Rows follow display order, not ParaNO:
        /// in group 2, rows 12/13 are P212H/P212L and 15/16 are P214H/P214L, so P216 is on row 18.
        /// An unmatched group or row leaves ParaIndex unchanged and returns true; GroupNO is passed
        /// by reference but not changed.
        /// </summary>
        public override bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            bool paraType = true; //true for range parameters, false for list parameters
            switch (GroupNO)
            {
                // Rows 1–5 and 7–11 are P101–P105 and P107–P111. Row 6 is the P106 list slot and
                // row 12 the P112 list slot. Rows 13–17 are the five trip entries, and P114 comes
                // last on row 18, the value of Number_AP[0].
                case 1:
                    switch (RowNO)
                    {
                        // ParaIndex is a position within that group's own table, so the same
                        // number means different slots in the range and list tables. The returned
                        // flag tells the caller which table to index.
                        case 1: { ParaIndex = (int)RI_G1.P101; paraType = true; break; }
                        case 2: { ParaIndex = (int)RI_G1.P102; paraType = true; break; }
                        case 3: { ParaIndex = (int)RI_G1.P103; paraType = true; break; }
                        case 4: { ParaIndex = (int)RI_G1.P104; paraType = true; break; }
                        case 7: { ParaIndex = (int)RI_G1.P107; paraType = true; break; }
                        case 8: { ParaIndex = (int)RI_G1.P108; paraType = true; break; }
                        case 9: { ParaIndex = (int)RI_G1.P109; paraType = true; break; }
                        case 10: { ParaIndex = (int)RI_G1.P110; paraType = true; break; }
                        case 11: { ParaIndex = (int)RI_G1.P111; paraType = true; break; }
                        case 18: { ParaIndex = (int)RI_G1.P114; paraType = true; break; }
                        case 5: { ParaIndex = (int)RI_G1.P105; paraType = true; break; }
                        case 6: { ParaIndex = (int)LI_G1.P106; paraType = false; break; }
                        case 12: { ParaIndex = (int)LI_G1.P112; paraType = false; break; }
                        case 13: { ParaIndex = (int)LI_G1.P1130; paraType = false; break; }
                        case 14: { ParaIndex = (int)LI_G1.P1131; paraType = false; break; }
                        case 15: { ParaIndex = (int)LI_G1.P1132; paraType = false; break; }
                        case 16: { ParaIndex = (int)LI_G1.P1133; paraType = false; break; }
                        case 17: { ParaIndex = (int)LI_G1.P1134; paraType = false; break; }
                    } break;
                // Rows interleave range and list slots; the last row, 42 (P240), equals
                // Number_AP[1].
                case 2:
                    switch (RowNO)
                    {
                        case 1: { ParaIndex = (int)RI_G2.P201; paraType = true; break; }
                        case 2: { ParaIndex = (int)RI_G2.P202; paraType = true; break; }
                        case 3: { ParaIndex = (int)RI_G2.P203; paraType = true; break; }
                        case 4: { ParaIndex = (int)RI_G2.P204; paraType = true; break; }
                        case 5: { ParaIndex = (int)RI_G2.P205; paraType = true; break; }
                        case 6: { ParaIndex = (int)RI_G2.P206; paraType = true; break; }
                        case 7: { ParaIndex = (int)RI_G2.P207; paraType = true; break; }
                        case 8: { ParaIndex = (int)RI_G2.P208; paraType = true; break; }
                        case 9: { ParaIndex = (int)RI_G2.P209; paraType = true; break; }
                        case 10: { ParaIndex = (int)RI_G2.P210; paraType = true; break; }
                        case 12: { ParaIndex = (int)RI_G2.P212H; paraType = true; break; }
                        case 13: { ParaIndex = (int)RI_G2.P212L; paraType = true; break; }
                        case 15: { ParaIndex = (int)RI_G2.P214H; paraType = true; break; }
                        case 16: { ParaIndex = (int)RI_G2.P214L; paraType = true; break; }
                        case 18: { ParaIndex = (int)RI_G2.P216; paraType = true; break; }
                        case 22: { ParaIndex = (int)RI_G2.P220; paraType = true; break; }
                        case 23: { ParaIndex = (int)RI_G2.P221; paraType = true; break; }
                        case 27: { ParaIndex = (int)RI_G2.P225; paraType = true; break; }
                        case 29: { ParaIndex = (int)RI_G2.P227; paraType = true; break; }
                        case 31: { ParaIndex = (int)RI_G2.P229; paraType = true; break; }
                        case 33: { ParaIndex = (int)RI_G2.P231; paraType = true; break; }
                        case 34: { ParaIndex = (int)RI_G2.P232; paraType = true; break; }
                        case 36: { ParaIndex = (int)RI_G2.P234; paraType = true; break; }
                        case 39: { ParaIndex = (int)RI_G2.P237; paraType = true; break; }
                        case 11: { ParaIndex = (int)LI_G2.P211; paraType = false; break; }
                        case 14: { ParaIndex = (int)LI_G2.P213; paraType = false; break; }
                        case 17: { ParaIndex = (int)LI_G2.P215; paraType = false; break; }
                        case 19: { ParaIndex = (int)LI_G2.P217; paraType = false; break; }
                        case 20: { ParaIndex = (int)LI_G2.P218; paraType = false; break; }
                        case 21: { ParaIndex = (int)LI_G2.P219; paraType = false; break; }
                        case 24: { ParaIndex = (int)LI_G2.P222; paraType = false; break; }
                        case 25: { ParaIndex = (int)LI_G2.P223; paraType = false; break; }
                        case 26: { ParaIndex = (int)LI_G2.P224; paraType = false; break; }
                        case 28: { ParaIndex = (int)LI_G2.P226; paraType = false; break; }
                        case 30: { ParaIndex = (int)LI_G2.P228; paraType = false; break; }
                        case 32: { ParaIndex = (int)LI_G2.P230; paraType = false; break; }
                        case 35: { ParaIndex = (int)LI_G2.P233; paraType = false; break; }
                        case 37: { ParaIndex = (int)LI_G2.P235; paraType = false; break; }
                        case 38: { ParaIndex = (int)LI_G2.P236; paraType = false; break; }
                        case 40: { ParaIndex = (int)LI_G2.P238; paraType = false; break; }
                        case 41: { ParaIndex = (int)LI_G2.P239; paraType = false; break; }
                        case 42: { ParaIndex = (int)LI_G2.P240; paraType = false; break; }
                    } break;
                // Row 1 is the only list slot; rows 2–12 map one to one onto P302–P312, matching
                // Number_AP[2] of 12.
                case 3:
                    switch (RowNO)
                    {
                        case 1: { ParaIndex = (int)LI_G3.P301; paraType = false; break; }
                        case 2: { ParaIndex = (int)RI_G3.P302; paraType = true; break; }
                        case 3:{ ParaIndex = (int)RI_G3.P303; paraType = true; break; }
                        case 6: { ParaIndex = (int)RI_G3.P306; paraType = true; break; }
                        case 7: { ParaIndex = (int)RI_G3.P307; paraType = true; break; }
                        case 8: { ParaIndex = (int)RI_G3.P308; paraType = true; break; }
                        case 4: { ParaIndex = (int)RI_G3.P304; paraType = true; break; }
                        case 5: { ParaIndex = (int)RI_G3.P305; paraType = true; break; }
                        case 9: { ParaIndex = (int)RI_G3.P309; paraType = true; break; }
                        case 10: { ParaIndex = (int)RI_G3.P310; paraType = true; break; }
                        case 11: { ParaIndex = (int)RI_G3.P311; paraType = true; break; }
                        case 12: { ParaIndex = (int)RI_G3.P312; paraType = true; break; }
                    } break;
                // Rows 1, 2 and 6 are list slots; P410 on row 10 is the last, matching
                // Number_AP[3].
                case 4:
                    switch (RowNO)
                    {
                        case 3: { ParaIndex = (int)RI_G4.P403; paraType = true; break; }
                        case 4: { ParaIndex = (int)RI_G4.P404; paraType = true; break; }
                        case 5: { ParaIndex = (int)RI_G4.P405; paraType = true; break; }
                        case 7: { ParaIndex = (int)RI_G4.P407; paraType = true; break; }
                        case 8: { ParaIndex = (int)RI_G4.P408; paraType = true; break; }
                        case 9: { ParaIndex = (int)RI_G4.P409; paraType = true; break; }
                        case 10: { ParaIndex = (int)RI_G4.P410; paraType = true; break; }
                        case 1: { ParaIndex = (int)LI_G4.P401; paraType = false; break; }
                        case 2: { ParaIndex = (int)LI_G4.P402; paraType = false; break; }
                        case 6: { ParaIndex = (int)LI_G4.P406; paraType = false; break; }

                    } break;
            }
            // Starts as true, so a row with no case reports a range slot.
            return paraType;
        }
        #endregion Public method
        #region Private method
        /// <summary>
        /// Initialisation of List-type Parameters
        /// </summary>
        private void Initialize_LP_G1()
        {           
            #region P1-06 Hardware interlock changes to the stop event
            // Each block sets the option texts, the read-only flag, the group and parameter
            // numbers and DefaultIndex. DefaultIndex must point inside ParameterList, and ParaNO
            // is what WriteParaSet_ConvertInternalValue uses to pick special handling.
            ListParameters[0][(int)LI_G1.P106].ParameterList = new string[] { "0: Disabled", "1: Enabled" };
            ListParameters[0][(int)LI_G1.P106].ReadOnly = false;
            ListParameters[0][(int)LI_G1.P106].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P106].ParaNO = 6;
            ListParameters[0][(int)LI_G1.P106].DefaultIndex = 0;
            #endregion
            #region P1-12 Drive speed reference selector
            // Five options; the default index 0 selects the first text.
            ListParameters[0][(int)LI_G1.P112].ParameterList = new string[] { "0: Terminal control", "1: Keypad control (fwd only)", "2: Keypad control (fwd/rev)", "3: Enable User PID control", "4: Modbus Control" };
            ListParameters[0][(int)LI_G1.P112].ReadOnly = false;
            ListParameters[0][(int)LI_G1.P112].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P112].ParaNO = 12;
            ListParameters[0][(int)LI_G1.P112].DefaultIndex = 0;
            #endregion P1-12 Drive speed reference selector
            #region P1-13 Trip History
            // One fixed read-only text. Its internal value is the word the four trip entries below
            // are decoded from, and WriteParaSet_ConvertInternalValue skips converting this slot
            // itself.
            ListParameters[0][(int)LI_G1.P1130].ParameterList = new string[] { "Trip log" };
            ListParameters[0][(int)LI_G1.P1130].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1130].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1130].ParaNO = 13;
            ListParameters[0][(int)LI_G1.P1130].DefaultIndex = 0;
            #endregion  P1-13 Trip History
            #region P1-131 
            // Sixteen texts, so every 4-bit field (0–15) decoded from P1130 lands on an entry.
            // This slot takes the lowest four bits of P1130's internal value, and its ParaNO 131
            // is what selects that decoding.
            ListParameters[0][(int)LI_G1.P1131].ParameterList = new string[] { "1", "1 OI-b", "1 O-I", "1 E-trip", "1 O-Uolt", "1 U-Uolt",
                                                                                   "1 O-t", "1 U-t", "1 F 4-20", "1 P-deF", "1 I.t-trP", "1 Ph-lb", "1 OL-br",
                                                                                   "1 PS-trP", "1 SC-trP", "1 P-LOSS" };
            ListParameters[0][(int)LI_G1.P1131].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1131].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1131].ParaNO = 131;
            ListParameters[0][(int)LI_G1.P1131].DefaultIndex = 0;
            #endregion P1-131
            #region P1-132
            // Same layout as P1131; ParaNO 132 makes WriteParaSet_ConvertInternalValue fill its
            // index from bits 4–7 of P1130's internal value.
            ListParameters[0][(int)LI_G1.P1132].ParameterList = new string[] { "2", "2 OI-b", "2 O-I", "2 E-trip", "2 O-Uolt", "2 U-Uolt",
                                                                                   "2 O-t", "2 U-t", "2 F 4-20", "2 P-deF", "2 I.t-trP", "2 Ph-lb", "2 OL-br",
                                                                                   "2 PS-trP", "2 SC-trP", "2 P-LOSS" };
            ListParameters[0][(int)LI_G1.P1132].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1132].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1132].ParaNO = 132;
            ListParameters[0][(int)LI_G1.P1132].DefaultIndex = 0;
            #endregion P1-132
            #region P1-133
            // Same layout; ParaNO 133 selects bits 8–11 of P1130's internal value.
            ListParameters[0][(int)LI_G1.P1133].ParameterList = new string[] { "3", "3 OI-b", "3 O-I", "3 E-trip", "3 O-Uolt", "3 U-Uolt", 
                                                                                   "3 O-t", "3 U-t", "3 F 4-20", "3 P-deF", "3 I.t-trP", "3 Ph-lb", "3 OL-br", 
                                                                                   "3 PS-trP", "3 SC-trP", "3 P-LOSS" };
            ListParameters[0][(int)LI_G1.P1133].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1133].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1133].ParaNO = 133;
            ListParameters[0][(int)LI_G1.P1133].DefaultIndex = 0;
            #endregion P1-133
            #region  P1-134
            // Same layout; ParaNO 134 selects the value divided by 4096, i.e. everything from bit
            // 12 up.
            ListParameters[0][(int)LI_G1.P1134].ParameterList = new string[] { "4", "4 OI-b", "4 O-I", "4 E-trip", "4 O-Uolt", "4 U-Uolt", 
                                                                                   "4 O-t", "4 U-t", "4 F 4-20", "4 P-deF", "4 I.t-trP", "4 Ph-lb", "4 OL-br", 
                                                                                   "4 PS-trP", "4 SC-trP", "4 P-LOSS" };
            ListParameters[0][(int)LI_G1.P1134].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1134].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1134].ParaNO = 134;
            ListParameters[0][(int)LI_G1.P1134].DefaultIndex = 0;
            #endregion P1-134
        }
        /// <summary>
        /// Initialisation of List-type Parameters
        /// </summary>
        private void Initialize_LP_G2()
        {
            #region P2-11 Terminal 7 Configuration
            // Default index 3. ModifyParaSet re-limits P212H when this changes: index 4 or 6 caps
            // it at 100, 5 at 200, and P212H is then reset to 100.
            ListParameters[1][(int)LI_G2.P211].ParameterList = new string[] { "0: Drive Enabled", "1: Drive healthy", "2: Motor at target speed", "3: Motor speed > 0", 
                                                                                   "4: Motor speed > limit", "5: Motor torque > limit", "6: PID feedback > limit", 
                                                                                   "7: Motor Speed", "8: Motor torque", "9: Motor power (kW)", "10: Motor current" };
            ListParameters[1][(int)LI_G2.P211].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P211].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P211].ParaNO = 11;
            ListParameters[1][(int)LI_G2.P211].DefaultIndex = 3;
            #endregion P2-11 Terminal 7 Configuration
            #region P2-13 Terminal 8 Configuration
            // P213, P215 and P218 each carry the single RESERVED text supplied by the base class.
            ListParameters[1][(int)LI_G2.P213].ParameterList = new string[] { RESERVED };
            ListParameters[1][(int)LI_G2.P213].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P213].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P213].ParaNO = 13;
            ListParameters[1][(int)LI_G2.P213].DefaultIndex = 0;
            #endregion P2-13 Terminal 8 Configuration
            #region P2-15 Terminal DO1 Relay Configuration
            ListParameters[1][(int)LI_G2.P215].ParameterList = new string[] { RESERVED };
            ListParameters[1][(int)LI_G2.P215].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P215].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P215].ParaNO = 15;
            ListParameters[1][(int)LI_G2.P215].DefaultIndex = 0;
            #endregion P2-15 Terminal DO1 Relay Configuration
            #region P2-17 Terminal DO2 Open Collector Configuration
            // Seven texts; the default index 0 is the first.
            ListParameters[1][(int)LI_G2.P217].ParameterList = new string[] { "Edge - r", "Auto - 0", "Auto - 1", "Auto - 2", "Auto - 3", "Auto - 4", "Auto - 5" };
            ListParameters[1][(int)LI_G2.P217].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P217].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P217].ParaNO = 17;
            ListParameters[1][(int)LI_G2.P217].DefaultIndex = 0;
            #endregion P2-17 Terminal DO2 Open Collector Configuration
            #region P2-18 DO2 Target Speed
            ListParameters[1][(int)LI_G2.P218].ParameterList = new string[] { RESERVED };
            ListParameters[1][(int)LI_G2.P218].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P218].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P218].ParaNO = 18;
            ListParameters[1][(int)LI_G2.P218].DefaultIndex = 0;
            #endregion P2-18 DO2 Target Speed
            #region P2-19 Torque Command Selector
            // Three options with default index 0.
            ListParameters[1][(int)LI_G2.P219].ParameterList = new string[] { "0: Minimum Speed", "1: Previous Speed", "2: Preset Speed 1"};
            ListParameters[1][(int)LI_G2.P219].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P219].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P219].ParaNO = 19;
            ListParameters[1][(int)LI_G2.P219].DefaultIndex = 0;
            #endregion P2-19 Torque Command Selector
            #region P2-22 DO Selector
            // Four options with default index 0.
            ListParameters[1][(int)LI_G2.P222].ParameterList = new string[] { "0: 2nd Analog Input", "1: Motor Speed", "2: Motor Output Torque", "3:Motor Output Current"};
            ListParameters[1][(int)LI_G2.P222].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P222].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P222].ParaNO = 22;
            ListParameters[1][(int)LI_G2.P222].DefaultIndex = 0;
            #endregion P2-22 DO Selector
            #region P2-23 Dynamic Braking Resistor Fault Protection
            // Default index 2, the third of four texts.
            ListParameters[1][(int)LI_G2.P223].ParameterList = new string[] { "0: Disable", "1: Enable + low braking power", "2: Enable + high braking power", "3: Enable + no protection" };
            ListParameters[1][(int)LI_G2.P223].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P223].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P223].ParaNO = 23;
            ListParameters[1][(int)LI_G2.P223].DefaultIndex = 2;
            #endregion P2-23 Dynamic Braking Resistor Fault Protection
            #region P2-24 DO Scaling Factor
            // Starts with the first set from P224List_S1_S2_230 and its default index.
            // Set_CorrectP224ParaList rebuilds it from P109 in the file constructor, after a P109
            // edit, after a P240 edit and when internal values are converted.
            ListParameters[1][(int)LI_G2.P224].ParameterList = P224List_S1_S2_230[0];
            ListParameters[1][(int)LI_G2.P224].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P224].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P224].ParaNO = 24;
            ListParameters[1][(int)LI_G2.P224].DefaultIndex = P224_DefaultIndex[0];
            #endregion P2-24 DO Scaling Factor
            #region P2-26 Modbus communication speed & protocol
            // Ten texts; the default index 4 selects "t 115200bps".
            ListParameters[1][(int)LI_G2.P226].ParameterList = new string[] { "t 9600bps", "t 19200bps", "t 38400bps", "t 57600bps", "t 115200bps", "r 9600bps", "r 19200bps", "r 38400bps", "r 57600bps", "r 115200bps" };
            ListParameters[1][(int)LI_G2.P226].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P226].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P226].ParaNO = 26;
            ListParameters[1][(int)LI_G2.P226].DefaultIndex = 4;
            #endregion P2-26 Modbus communication speed & protocol
            #region P2-28 Master / Slave setting
            // Two options with default index 0.
            ListParameters[1][(int)LI_G2.P228].ParameterList = new string[] { "0: Slave mode", "1: Master mode" };
            ListParameters[1][(int)LI_G2.P228].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P228].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P228].ParaNO = 28;
            ListParameters[1][(int)LI_G2.P228].DefaultIndex = 0;
            #endregion P2-28 Master / Slave setting
            #region P2-30 Analog input 1 mode selection
            // Four modes with default index 0.
            ListParameters[1][(int)LI_G2.P230].ParameterList = new string[] { "0...24V", "0...10V", "-10V...10V", "-24V...24V" };
            ListParameters[1][(int)LI_G2.P230].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P230].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P230].ParaNO = 30;
            ListParameters[1][(int)LI_G2.P230].DefaultIndex = 0;
            #endregion P2-30 Analog input 1 mode selection
            #region P2-33 Analog Input 2 mode selection
            // Four modes with default index 0.
            ListParameters[1][(int)LI_G2.P233].ParameterList = new string[] { "0/24V(digital input)", "0...10V", "4...20mA", "0...20mA" };
            ListParameters[1][(int)LI_G2.P233].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P233].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P233].ParaNO = 33;
            ListParameters[1][(int)LI_G2.P233].DefaultIndex = 0;
            #endregion P2-33 Analog Input 2 mode selection
            #region P2-35 Master / Slave mode control method
            // Four options with default index 0.
            ListParameters[1][(int)LI_G2.P235].ParameterList = new string[] { "0: Disable", "1: Using P2-29 preset scaling value", "2: (Slave speed x P2-29) + Bi-An input", "3: (Slave speed x P2-29) x Bi-An input" };
            ListParameters[1][(int)LI_G2.P235].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P235].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P235].ParaNO = 35;
            ListParameters[1][(int)LI_G2.P235].DefaultIndex = 0;
            #endregion P2-35 Master / Slave mode control method
            #region P2-36 Terminal output selection
            // Four modes with default index 0.
            ListParameters[1][(int)LI_G2.P236].ParameterList = new string[] { "0...10V", "4...20mA", "10...0V", "20...4mA" };
            ListParameters[1][(int)LI_G2.P236].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P236].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P236].ParaNO = 36;
            ListParameters[1][(int)LI_G2.P236].DefaultIndex = 0;
            #endregion P2-36 Terminal output selection
            #region  P2-38 Parameter access control lock
            // Two options with default index 0.
            ListParameters[1][(int)LI_G2.P238].ParameterList = new string[] { "0: Unlocked", "1: Locked" };
            ListParameters[1][(int)LI_G2.P238].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P238].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P238].ParaNO = 38;
            ListParameters[1][(int)LI_G2.P238].DefaultIndex = 0;
            #endregion  P2-38 Parameter access control lock
            #region  P2-39 Drive run time
            // A single read-only text that gets rewritten rather than selected. The file
            // constructor copies saved run-time text into it, and
            // WriteParaSet_ConvertInternalValue formats the internal value into it.
            ListParameters[1][(int)LI_G2.P239].ParameterList = new string[] { "0 h 0 m" };
            ListParameters[1][(int)LI_G2.P239].ReadOnly = true;
            ListParameters[1][(int)LI_G2.P239].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P239].ParaNO = 39;
            ListParameters[1][(int)LI_G2.P239].DefaultIndex = 0;
            #endregion  P2-39 Drive run time
            #region P2-40 Drive power rating
            // The list follows the power unit at construction. WriteParaSet_ConvertInternalValue
            // reselects it after decoding the unit from the drive data. Default index 1.
            ListParameters[1][(int)LI_G2.P240].ParameterList = ParaSetInformation.PowerUnit == Para_Drive.KW ? PowerRatingList_kW : PowerRatingList_HP;
            ListParameters[1][(int)LI_G2.P240].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P240].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P240].ParaNO = 40;
            ListParameters[1][(int)LI_G2.P240].DefaultIndex = 1;
            #endregion P2-40 Drive power rating
        }
        /// <summary>
        /// Initialisation of List-type Parameters
        /// </summary>
        private void Initialize_LP_G3()
        {
            #region P3-01  Drive Control Mode
            // Two options with default index 0.
            ListParameters[2][(int)LI_G3.P301].ParameterList = new string[] { "0: Hoist", "1: Elevator" };
            ListParameters[2][(int)LI_G3.P301].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P301].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P301].ParaNO = 1;
            ListParameters[2][(int)LI_G3.P301].DefaultIndex = 0;
            #endregion P3-01  Drive Control Mode   
        }
        /// <summary>
        /// Initialisation of List-type Parameters
        /// </summary>
        private void Initialize_LP_G4()
        {
            #region P4-01  Control Mode
            // Two options with default index 0.
            ListParameters[3][(int)LI_G4.P401].ParameterList = new string[] { "0: Speed control (vector)", "1: Enhanced (V/f)" };
            ListParameters[3][(int)LI_G4.P401].ReadOnly = false;
            ListParameters[3][(int)LI_G4.P401].GroupNO = 4;
            ListParameters[3][(int)LI_G4.P401].ParaNO = 1;
            ListParameters[3][(int)LI_G4.P401].DefaultIndex = 0;
            #endregion P4-01  Control Mode
            #region P4-02 Auto Torque Boost
            // Read-only, with two options and default index 0.
            ListParameters[3][(int)LI_G4.P402].ParameterList = new string[] { "0: Disable", "1: Enable" };
            ListParameters[3][(int)LI_G4.P402].ReadOnly = true;
            ListParameters[3][(int)LI_G4.P402].GroupNO = 4;
            ListParameters[3][(int)LI_G4.P402].ParaNO = 2;
            ListParameters[3][(int)LI_G4.P402].DefaultIndex = 0;
            #endregion P4-02 Auto Torque Boost
            #region P4-06 PID Feedback source selection (SLAVE mode only)
            // Five options with default index 0.
            ListParameters[3][(int)LI_G4.P406].ParameterList = new string[] { "0: Preset value (P4-07)", "1: 1st analog input", "2: 2nd analog input", "3: Modbus RTU", "4: Master / Slave" };
            ListParameters[3][(int)LI_G4.P406].ReadOnly = false;
            ListParameters[3][(int)LI_G4.P406].GroupNO = 4;
            ListParameters[3][(int)LI_G4.P406].ParaNO = 6;
            ListParameters[3][(int)LI_G4.P406].DefaultIndex = 0;
            #endregion P4-06 PID Feedback source selection (SLAVE mode only)
        }
        /// <summary>
        /// The four group methods run between base.Initialize_RangeParameter(true) and
        /// base.Initialize_RangeParameter(false). They write into whatever the first base call
        /// prepares, and the second base call sees their values. G1 must come before G2 because
        /// P205's default is built from P109's.
        /// </summary>
        public override void Initialize_RangeParameter(bool start)
        {
            base.Initialize_RangeParameter(true);
            Initialize_RP_G1();
            Initialize_RP_G2();
            Initialize_RP_G3();
            Initialize_RP_G4();
            base.Initialize_RangeParameter(false);
        }
        /// <summary>
        /// Defaults and limits are strings in display form. Frequency-related values pick 50 or 60
        /// from ParaSetInformation.PowerUnit.
        /// </summary>
        private void Initialize_RP_G1()
        {
            #region P1-01 Maximum drive output speed
            // Defaults to 50.0 with kW and 60.0 otherwise; both units share the 120.0 maximum.
            // Editing P101 re-limits P102 and the presets in ModifyParaSet.
            RangeParameters[0][(int)RI_G1.P101].DefaultValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[0][(int)RI_G1.P101].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "120.0" : "120.0";
            RangeParameters[0][(int)RI_G1.P101].MinValue = "2.0";
            RangeParameters[0][(int)RI_G1.P101].ParameterUnit = Para_Drive.HZ;
            RangeParameters[0][(int)RI_G1.P101].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P101].ParaNO = 1;
            #endregion P1-01 Maximum drive output speed
            #region P1-02 Minimum drive output speed
            // Its maximum follows P101's value, and its own value becomes the minimum of P101 and
            // P209 in ModifyParaSet. It is converted with the same speed scaling as P101.
            RangeParameters[0][(int)RI_G1.P102].DefaultValue = "2.0";
            RangeParameters[0][(int)RI_G1.P102].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[0][(int)RI_G1.P102].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P102].ParameterUnit = Para_Drive.HZ;
            RangeParameters[0][(int)RI_G1.P102].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P102].ParaNO = 2;
            #endregion P1-02 Minimum drive output speed
            #region P1-03  Acceleration Rate 1
            // Maximum 600. Stored as tenths, and shown with one decimal below 10 and without
            // decimals from 10 up.
            RangeParameters[0][(int)RI_G1.P103].DefaultValue = "2.0";
            RangeParameters[0][(int)RI_G1.P103].MaxValue = "600";
            RangeParameters[0][(int)RI_G1.P103].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P103].ParameterUnit = "s";
            RangeParameters[0][(int)RI_G1.P103].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P103].ParaNO = 3;
            #endregion P1-03  Acceleration Rate 1
            #region P1-04 Deceleration Rate 1
            // Same limits, scaling and display rule as P103.
            RangeParameters[0][(int)RI_G1.P104].DefaultValue = "2.0";
            RangeParameters[0][(int)RI_G1.P104].MaxValue = "600";
            RangeParameters[0][(int)RI_G1.P104].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P104].ParameterUnit = "s";
            RangeParameters[0][(int)RI_G1.P104].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P104].ParaNO = 4;
            #endregion P1-04 Deceleration Rate 1
            #region P1-05 DC Injection Time
            // Stored as tenths like P103 and P104, and has no dependents in ModifyParaSet.
            RangeParameters[0][(int)RI_G1.P105].DefaultValue = "0.0";
            RangeParameters[0][(int)RI_G1.P105].MaxValue = "30";
            RangeParameters[0][(int)RI_G1.P105].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P105].ParameterUnit = "s";
            RangeParameters[0][(int)RI_G1.P105].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P105].ParaNO = 5;
            #endregion P1-05 DC Injection Time
            #region   P1-07  Nominal Line Voltage
            // Replaced by the P240 handler (230, 575, 400 or 460 with a matching maximum). Each
            // time P107 is processed, its value becomes P410's maximum.
            RangeParameters[0][(int)RI_G1.P107].DefaultValue = "230";
            RangeParameters[0][(int)RI_G1.P107].MaxValue = "250";
            RangeParameters[0][(int)RI_G1.P107].MinValue = "20";
            RangeParameters[0][(int)RI_G1.P107].ParameterUnit = "V";
            RangeParameters[0][(int)RI_G1.P107].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P107].ParaNO = 7;
            #endregion  P1-07  Nominal Line Voltage
            #region   P1-08  Nominal Motor Current
            // These limits hold until a rating is chosen; the P240 handler then overwrites
            // maximum, minimum, default and value from RatingData.
            RangeParameters[0][(int)RI_G1.P108].DefaultValue = "4.3";
            RangeParameters[0][(int)RI_G1.P108].MaxValue = "4.3";
            RangeParameters[0][(int)RI_G1.P108].MinValue = "0.8";
            RangeParameters[0][(int)RI_G1.P108].ParameterUnit = "A";
            RangeParameters[0][(int)RI_G1.P108].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P108].ParaNO = 8;
            #endregion  P1-08  Nominal Motor Current
            #region P1-09  Motor Rated Frequency
            // Must be set before Initialize_RP_G2 runs, which builds P205's default from this
            // string. WriteParaSet_ConvertInternalValue sets it again from the decoded unit.
            RangeParameters[0][(int)RI_G1.P109].DefaultValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50" : "60";
            RangeParameters[0][(int)RI_G1.P109].MaxValue = "120";
            RangeParameters[0][(int)RI_G1.P109].MinValue = "25";
            RangeParameters[0][(int)RI_G1.P109].ParameterUnit = Para_Drive.HZ;
            RangeParameters[0][(int)RI_G1.P109].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P109].ParaNO = 9;
            #endregion P1-09  Motor Rated Frequency
            #region P1-10  Motor Rated Speed
            // Default 0. Convert_RangePara_DV_IV uses plain S_P_Factor scaling for speed slots
            // while this is 0 and the Pfactor/60 formula otherwise. ModifyParaSet switches speed
            // units between Hz and rpm on it.
            RangeParameters[0][(int)RI_G1.P110].DefaultValue = "0";
            RangeParameters[0][(int)RI_G1.P110].MaxValue = "7200";
            RangeParameters[0][(int)RI_G1.P110].MinValue = "0";
            RangeParameters[0][(int)RI_G1.P110].ParameterUnit = Para_Drive.RPM;
            RangeParameters[0][(int)RI_G1.P110].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P110].ParaNO = 10;
            #endregion P1-10  Motor Rated Speed
            #region P1-11 Motor Rated power Factor
            // Stored as hundredths and shown with two decimals: "0.75" becomes 75.
            RangeParameters[0][(int)RI_G1.P111].DefaultValue = "0.75";
            RangeParameters[0][(int)RI_G1.P111].MaxValue = "0.99";
            RangeParameters[0][(int)RI_G1.P111].MinValue = "0.50";
            RangeParameters[0][(int)RI_G1.P111].ParameterUnit = "";
            RangeParameters[0][(int)RI_G1.P111].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P111].ParaNO = 11;
            #endregion P1-11 Motor Rated power Factor
            #region P1-14 ACCESS code
            // Compared with P237, which has the same default of 101, in Judge_AccessCodeCorrect,
            // so the defaults pass that check.
            RangeParameters[0][(int)RI_G1.P114].DefaultValue = "101";
            RangeParameters[0][(int)RI_G1.P114].MaxValue = "30000";
            RangeParameters[0][(int)RI_G1.P114].MinValue = "0";
            RangeParameters[0][(int)RI_G1.P114].ParameterUnit = null;
            RangeParameters[0][(int)RI_G1.P114].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P114].ParaNO = 14;
            #endregion P1-14 ACCESS code           
        }
        private void Initialize_RP_G2()
        {
            #region P2-01 Preset Speed 01
            // Integer range 0 to 9 with no unit; it falls to the plain Convert.ToInt32 conversion
            // because P201 is not among the speed slots.
            RangeParameters[1][(int)RI_G2.P201].DefaultValue = "0";
            RangeParameters[1][(int)RI_G2.P201].MaxValue = "9";
            RangeParameters[1][(int)RI_G2.P201].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P201].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P201].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P201].ParaNO = 1;
            #endregion P2-01 Preset Speed 01
            #region P2-02 Preset Speed 1
            // P202–P210 share the speed scaling in both conversion directions, and their unit
            // switches between Hz and rpm with P110.
            RangeParameters[1][(int)RI_G2.P202].DefaultValue = "5.0";
            RangeParameters[1][(int)RI_G2.P202].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            // A char plus a string concatenates, so the minimum is the maximum with a leading
            // minus, e.g. "-50.0". ModifyParaSet rebuilds it the same way after P101 changes.
            RangeParameters[1][(int)RI_G2.P202].MinValue = '-' + RangeParameters[1][(int)RI_G2.P202].MaxValue;
            RangeParameters[1][(int)RI_G2.P202].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P202].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P202].ParaNO = 2;
            #endregion P2-02 Preset Speed 1
            #region P2-03 Preset Speed 2
            RangeParameters[1][(int)RI_G2.P203].DefaultValue = "10.0";
            RangeParameters[1][(int)RI_G2.P203].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P203].MinValue = '-' + RangeParameters[1][(int)RI_G2.P203].MaxValue;
            RangeParameters[1][(int)RI_G2.P203].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P203].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P203].ParaNO = 3;
            #endregion P2-03 Preset Speed 2
            #region P2-04 Preset Speed 3
            RangeParameters[1][(int)RI_G2.P204].DefaultValue = "25.0";
            RangeParameters[1][(int)RI_G2.P204].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P204].MinValue = '-' + RangeParameters[1][(int)RI_G2.P204].MaxValue;
            RangeParameters[1][(int)RI_G2.P204].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P204].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P204].ParaNO = 4;
            #endregion P2-04 Preset Speed 3
            #region P2-05 Preset Speed 4
            // Appends ".0" to P109's integer default, giving "50.0" or "60.0". A later P109 edit
            // replaces this default with the edited P109 text.
            RangeParameters[1][(int)RI_G2.P205].DefaultValue = RangeParameters[0][(int)RI_G1.P109].DefaultValue+".0";
            RangeParameters[1][(int)RI_G2.P205].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P205].MinValue = '-' + RangeParameters[1][(int)RI_G2.P205].MaxValue;
            RangeParameters[1][(int)RI_G2.P205].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P205].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P205].ParaNO = 5;
            #endregion P2-05 Preset Speed 4
            #region P2-06 Preset Speed 5
            RangeParameters[1][(int)RI_G2.P206].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P206].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P206].MinValue = '-' + RangeParameters[1][(int)RI_G2.P206].MaxValue;
            RangeParameters[1][(int)RI_G2.P206].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P206].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P206].ParaNO = 6;
            #endregion P2-06 Preset Speed 5
            #region P2-07 Preset Speed 6
            RangeParameters[1][(int)RI_G2.P207].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P207].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P207].MinValue = '-' + RangeParameters[1][(int)RI_G2.P207].MaxValue;
            RangeParameters[1][(int)RI_G2.P207].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P207].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P207].ParaNO = 7;
            #endregion P2-07 Preset Speed 6
            #region P2-08 Preset Speed 7
            RangeParameters[1][(int)RI_G2.P208].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P208].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P208].MinValue = '-' + RangeParameters[1][(int)RI_G2.P208].MaxValue;
            RangeParameters[1][(int)RI_G2.P208].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P208].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P208].ParaNO = 8;
            #endregion P2-08 Preset Speed 7
            #region P2-09 Jog Refreence
            // Minimum 0.0 here. ModifyParaSet later makes P102 the minimum and raises the value to
            // it, but a value of 0 is left alone.
            RangeParameters[1][(int)RI_G2.P209].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P209].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P209].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P209].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P209].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P209].ParaNO = 9;
            #endregion P2-09 Jog Refreence
            #region P2-10 Reference scaling factor
            // Part of the Hz/rpm switch for P202–P210, but not of P101's re-limiting, which stops
            // at P205 for maxima and P208 for minima.
            RangeParameters[1][(int)RI_G2.P210].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P210].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P210].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P210].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P210].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P210].ParaNO = 10;
            #endregion P2-10 Reference scaling factor
            #region P2-12 Overspeed user defined percentage
            // Range 100–200 % with default 100. Its minimum is later tied to P212L's value, and
            // P211 sets its maximum to 100 or 200.
            RangeParameters[1][(int)RI_G2.P212H].DefaultValue = "100";
            RangeParameters[1][(int)RI_G2.P212H].MaxValue = "200";
            RangeParameters[1][(int)RI_G2.P212H].MinValue = "100";
            RangeParameters[1][(int)RI_G2.P212H].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P212H].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P212H].ParaNO = 12;
            #endregion P2-12 Overspeed user defined percentage
            #region P2-14 Overtorque user defined percentage
            // Default 0 within 0–200 %. P213's handler can reset it to 100, and P214L's value
            // becomes its minimum.
            RangeParameters[1][(int)RI_G2.P214H].DefaultValue = "0";
            RangeParameters[1][(int)RI_G2.P214H].MaxValue = "200";
            RangeParameters[1][(int)RI_G2.P214H].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P214H].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P214H].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P214H].ParaNO = 14;
            #endregion P2-14 Overtorque user defined percentage
            #region P2-16 Drive Healthy & Motor at Target Speed Relay delay
            // Stored as tenths and shown with one decimal below 10 and without decimals from 10
            // up, like P220 and P225.
            RangeParameters[1][(int)RI_G2.P216].DefaultValue = "0.2";
            RangeParameters[1][(int)RI_G2.P216].MaxValue = "60";
            RangeParameters[1][(int)RI_G2.P216].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P216].ParameterUnit = "s";
            RangeParameters[1][(int)RI_G2.P216].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P216].ParaNO = 16;
            #endregion P2-16 Drive Healthy & Motor at Target Speed Relay delay
            #region P2-20 DO2 Target Speed delay
            // Same tenths scaling and display rule as P216.
            RangeParameters[1][(int)RI_G2.P220].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P220].MaxValue = "60";
            RangeParameters[1][(int)RI_G2.P220].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P220].ParameterUnit = "s";
            RangeParameters[1][(int)RI_G2.P220].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P220].ParaNO = 20;
            #endregion P2-20 DO2 Target Speed delay
            #region P2-21 Motor at target speed value
            // Three decimals, matching the ×1000 conversion and the F3 display: "0.500" becomes
            // 500.
            RangeParameters[1][(int)RI_G2.P221].DefaultValue = "0.000";
            RangeParameters[1][(int)RI_G2.P221].MaxValue = "30.000";
            RangeParameters[1][(int)RI_G2.P221].MinValue = "0.000";
            RangeParameters[1][(int)RI_G2.P221].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P221].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P221].ParaNO = 21;
            #endregion P2-21 Motor at target speed value
            #region P2-25 DO Delay time
            // Up to 3000, stored as tenths, so the maximum converts to 30000.
            RangeParameters[1][(int)RI_G2.P225].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P225].MaxValue = "3000";
            RangeParameters[1][(int)RI_G2.P225].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P225].ParameterUnit = "s";
            RangeParameters[1][(int)RI_G2.P225].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P225].ParaNO = 25;
            #endregion P2-25 DO Delay time
            #region P2-27 Address assignment for slave when P2-26 = 10 or 1xx
            // Integer 0–63 with no unit, converted with Convert.ToInt32.
            RangeParameters[1][(int)RI_G2.P227].DefaultValue = "1";
            RangeParameters[1][(int)RI_G2.P227].MaxValue = "63";
            RangeParameters[1][(int)RI_G2.P227].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P227].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P227].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P227].ParaNO = 27;
            #endregion P2-27 Address assignment for slave when P2-26 = 10 or 1xx
            #region P2-29 Torque limit
            // Stored as tenths and always shown with one decimal, like P231, P232 and P234.
            RangeParameters[1][(int)RI_G2.P229].DefaultValue = "100.0";
            RangeParameters[1][(int)RI_G2.P229].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P229].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P229].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P229].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P229].ParaNO = 29;
            #endregion P2-29 Torque limit
            #region P2-31 Punching scaling factor
            // Same tenths scaling and one-decimal display as P229.
            RangeParameters[1][(int)RI_G2.P231].DefaultValue = "100.0";
            RangeParameters[1][(int)RI_G2.P231].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P231].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P231].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P231].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P231].ParaNO = 31;
            #endregion P2-31 Punching scaling factor 
            #region P2-32 Analog input1 offset
            // Allows -500.0 to 500.0; the ×10 conversion is cast to int and so truncates toward
            // zero.
            RangeParameters[1][(int)RI_G2.P232].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P232].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P232].MinValue = "-500.0";
            RangeParameters[1][(int)RI_G2.P232].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P232].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P232].ParaNO = 32;
            #endregion P2-32 Analog input1 offset
            #region P2-34 Analog input 2 scale factor
            // Same tenths scaling and one-decimal display as P229.
            RangeParameters[1][(int)RI_G2.P234].DefaultValue = "100.0";
            RangeParameters[1][(int)RI_G2.P234].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P234].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P234].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P234].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P234].ParaNO = 34;
            #endregion P2-34 Analog input 2 scale factor
            #region P2-37 Drive Parameter lock access code
            // Compared with P114 in Judge_AccessCodeCorrect; the shared default of 101 makes the
            // check pass with default values.
            RangeParameters[1][(int)RI_G2.P237].DefaultValue = "101";
            RangeParameters[1][(int)RI_G2.P237].MaxValue = "9999";
            RangeParameters[1][(int)RI_G2.P237].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P237].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P237].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P237].ParaNO = 37;
            #endregion P2-37 Drive Parameter lock access code
            #region P2-14L Overtorque user define percentage for motoring
            // Starts at 100 with maximum 100. ModifyParaSet keeps P214L ≤ P214H: P214H's value
            // becomes this maximum, and this value becomes P214H's minimum. ParaNO 141 makes
            // WriteParaSet_ConvertInternalValue skip the slot, since its value is unpacked from
            // P214H.
            RangeParameters[1][(int)RI_G2.P214L].DefaultValue = "100";
            RangeParameters[1][(int)RI_G2.P214L].MaxValue = "100";
            RangeParameters[1][(int)RI_G2.P214L].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P214L].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P214L].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P214L].ParaNO = 141;
            #endregion P2-14L Overtorque user define percentage for motoring
            #region P2-12L Overspeed user defined percentage for motoring
            // Paired with P212H exactly as P214L is with P214H; ParaNO 121 is skipped during
            // conversion for the same reason.
            RangeParameters[1][(int)RI_G2.P212L].DefaultValue = "100";
            RangeParameters[1][(int)RI_G2.P212L].MaxValue = "100";
            RangeParameters[1][(int)RI_G2.P212L].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P212L].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P212L].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P212L].ParaNO = 121;
            #endregion P2-12L Overspeed user defined percentage for motoring
        }
        private void Initialize_RP_G3()
        {
            #region P3-02 Zero speed delay contactor close
            // Every group 3 range value is stored as tenths, so one decimal is the finest step any
            // of these can keep.
            RangeParameters[2][(int)RI_G3.P302].DefaultValue = "0.0";
            RangeParameters[2][(int)RI_G3.P302].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P302].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P302].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P302].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P302].ParaNO = 2;
            #endregion P3-02 Zero speed delay contactor close
            #region P3-03 Contactor close delay torque set
            // Shown with one decimal through the group 3 default format.
            RangeParameters[2][(int)RI_G3.P303].DefaultValue = "0.0";
            RangeParameters[2][(int)RI_G3.P303].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P303].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P303].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P303].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P303].ParaNO = 3;

            #endregion P3-03 Contactor close delay torque set
            #region P3-04 Contactor close delay speed set
            RangeParameters[2][(int)RI_G3.P304].DefaultValue = "0.0";
            RangeParameters[2][(int)RI_G3.P304].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P304].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P304].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P304].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P304].ParaNO = 4;
            #endregion P3-04 Contactor close delay speed set
            #region P3-05 DC Hold Time
            RangeParameters[2][(int)RI_G3.P305].DefaultValue = "0.0";
            RangeParameters[2][(int)RI_G3.P305].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P305].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P305].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P305].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P305].ParaNO = 5;
            #endregion P3-05 DC Hold Time
            #region P3-06 Brake delay when torque
            // Shown with one decimal, like P302.
            RangeParameters[2][(int)RI_G3.P306].DefaultValue = "0.2";
            RangeParameters[2][(int)RI_G3.P306].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P306].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P306].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P306].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P306].ParaNO = 6;
            #endregion P3-06 Brake delay when torque
            #region P3-07 Brake delay when speed set
            // Internal maximum of 50 set in Convert300To301, matching 5.0 in tenths.
            RangeParameters[2][(int)RI_G3.P307].DefaultValue = "0.2";
            RangeParameters[2][(int)RI_G3.P307].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P307].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P307].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P307].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P307].ParaNO = 7;
            #endregion P3-07 Brake delay when speed set
            #region P3-08 Brake close torque set
            // Shown with one decimal below 10 and without decimals from 10 up. Convert300To301
            // copies this slot's contents into P309's slot.
            RangeParameters[2][(int)RI_G3.P308].DefaultValue = "0.7";
            RangeParameters[2][(int)RI_G3.P308].MaxValue = "20.0";
            RangeParameters[2][(int)RI_G3.P308].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P308].ParameterUnit = "%";
            RangeParameters[2][(int)RI_G3.P308].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P308].ParaNO = 8;
            #endregion P3-08 Brake close torque set
            #region P3-09 Brake close speed
            // Same display rule as P308; Convert300To301 copies this slot into P311's slot before
            // replacing it.
            RangeParameters[2][(int)RI_G3.P309].DefaultValue = "0.0";
            RangeParameters[2][(int)RI_G3.P309].MaxValue = "20.0";
            RangeParameters[2][(int)RI_G3.P309].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P309].ParameterUnit = "%";
            RangeParameters[2][(int)RI_G3.P309].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P309].ParaNO = 9;
            #endregion P3-09 Brake close speed
            #region P3-10 Brake delay when stop
            // Internal maximum of 50 set in Convert300To301.
            RangeParameters[2][(int)RI_G3.P310].DefaultValue = "0.3";
            RangeParameters[2][(int)RI_G3.P310].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P310].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P310].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P310].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P310].ParaNO = 10;
            #endregion P3-10 Brake delay when stop
            #region P3-11 Brake close speed delay opening
            // Default 8.0 % with a maximum of 200. Convert_Edit_String shows values below 100 with
            // one decimal and from 100 up without decimals.
            RangeParameters[2][(int)RI_G3.P311].DefaultValue = "8.0";
            RangeParameters[2][(int)RI_G3.P311].MaxValue = "200";
            RangeParameters[2][(int)RI_G3.P311].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P311].Boundary = 2;
            RangeParameters[2][(int)RI_G3.P311].Decimal = 1;
            RangeParameters[2][(int)RI_G3.P311].ParameterUnit = "%";
            RangeParameters[2][(int)RI_G3.P311].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P311].ParaNO = 11;
            #endregion P3-11 Brake close speed delay opening
            #region P3-12 Brake close delay opening
            // Also set field by field in Convert300To301, since a version 300 file does not supply
            // this slot.
            RangeParameters[2][(int)RI_G3.P312].DefaultValue = "0.0";
            RangeParameters[2][(int)RI_G3.P312].MaxValue = "5.0";
            RangeParameters[2][(int)RI_G3.P312].MinValue = "0.0";
            RangeParameters[2][(int)RI_G3.P312].ParameterUnit = "s";
            RangeParameters[2][(int)RI_G3.P312].GroupNO = 3;
            RangeParameters[2][(int)RI_G3.P312].ParaNO = 12;
            #endregion P3-12 Brake close delay opening
        }
        private void Initialize_RP_G4()
        {
            #region P4-03 Stator Resistance
            // Integer range 0–4096 with no unit, converted with Convert.ToInt32.
            RangeParameters[3][(int)RI_G4.P403].DefaultValue = "300";
            RangeParameters[3][(int)RI_G4.P403].MaxValue = "4096";
            RangeParameters[3][(int)RI_G4.P403].MinValue = "0";
            RangeParameters[3][(int)RI_G4.P403].ParameterUnit = null;
            RangeParameters[3][(int)RI_G4.P403].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P403].ParaNO = 3;
            #endregion P4-03 Stator Resistance
            #region P4-04 DC Voltage drop
            // Three decimals, stored ×1000: "0.050" becomes 50.
            RangeParameters[3][(int)RI_G4.P404].DefaultValue = "0.050";
            RangeParameters[3][(int)RI_G4.P404].MaxValue = "1.000";
            RangeParameters[3][(int)RI_G4.P404].MinValue = "0.010";
            RangeParameters[3][(int)RI_G4.P404].ParameterUnit = "s";
            RangeParameters[3][(int)RI_G4.P404].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P404].ParaNO = 4;
            #endregion P4-04 DC Voltage drop
            #region P4-05 Power factor internal preset
            // Two decimals, stored ×100 after rounding. The P240 handler replaces default and
            // value from Rated_PF, and the file constructor resets it for files of version 200 or
            // below.
            RangeParameters[3][(int)RI_G4.P405].DefaultValue = "0.75";
            RangeParameters[3][(int)RI_G4.P405].MaxValue = "0.99";
            RangeParameters[3][(int)RI_G4.P405].MinValue = "0.50";
            RangeParameters[3][(int)RI_G4.P405].ParameterUnit = null;
            RangeParameters[3][(int)RI_G4.P405].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P405].ParaNO = 5;
            #endregion P4-05 Power factor internal preset
            #region P4-07 PID Preset (SLAVE mode only)
            // Integer percentage 0–200 with default 200.
            RangeParameters[3][(int)RI_G4.P407].DefaultValue = "200";
            RangeParameters[3][(int)RI_G4.P407].MaxValue = "200";
            RangeParameters[3][(int)RI_G4.P407].MinValue = "0";
            RangeParameters[3][(int)RI_G4.P407].ParameterUnit = "%";
            RangeParameters[3][(int)RI_G4.P407].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P407].ParaNO = 7;
            #endregion P4-07 PID Preset (SLAVE mode only)
            #region P4-08 PID gain (SLAVE mode only)
            // Stored as tenths unless DSPVersion is 103. Shown without decimals from 100 up and
            // with one decimal below.
            RangeParameters[3][(int)RI_G4.P408].DefaultValue = "0.0";
            RangeParameters[3][(int)RI_G4.P408].MaxValue = "150";
            RangeParameters[3][(int)RI_G4.P408].MinValue = "0.0";
            RangeParameters[3][(int)RI_G4.P408].ParameterUnit = "%";
            RangeParameters[3][(int)RI_G4.P408].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P408].ParaNO = 8;
            #endregion P4-08 PID gain (SLAVE mode only)
            #region P4-09 PID Sleep level (SLAVE mode only)
            RangeParameters[3][(int)RI_G4.P409].DefaultValue = "0.0";
            // Maximum 50.0 or 60.0 here. After a P109 edit it becomes P109's value, and P410 is
            // derived from P409's share of this maximum.
            RangeParameters[3][(int)RI_G4.P409].MaxValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50.0" : "60.0";
            RangeParameters[3][(int)RI_G4.P409].MinValue = "0.0";
            RangeParameters[3][(int)RI_G4.P409].ParameterUnit = Para_Drive.HZ;
            RangeParameters[3][(int)RI_G4.P409].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P409].ParaNO = 9;
            #endregion P4-09 PID Sleep level (SLAVE mode only)
            #region P4-10 PID Boost (SLAVE mode only)
            RangeParameters[3][(int)RI_G4.P410].DefaultValue = "0";
            // The maximum of 230 matches P107's default; processing P107 copies its value into
            // this maximum.
            RangeParameters[3][(int)RI_G4.P410].MaxValue = "230";
            RangeParameters[3][(int)RI_G4.P410].MinValue = "0";
            RangeParameters[3][(int)RI_G4.P410].ParameterUnit = "V";
            RangeParameters[3][(int)RI_G4.P410].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P410].ParaNO = 10;
            #endregion P4-10 PID Boost (SLAVE mode only)
        }        
        /// <summary>
        /// Same bracket as Initialize_RangeParameter: the base call with true, the four list
        /// groups, then the base call with false.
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
        private void Initialize_NecessaryVariables()
        {
            // Also passed to ImportLangText below to pick this model's description texts.
            ParaSetInformation.DriveType = 6;
            // Per-group lists of parameter numbers for seven groups. Group 2's list includes 141,
            // the ParaNO of P214L, so the entries are ParaNO values, not enum positions. Groups
            // without such numbers hold only -1.
            Para_Reserved[0] = new int[] { 6, 12 };
            Para_Reserved[1] = new int[] { 6, 7, 8, 9, 10, 
                                               13, 14, 141, 15, 16, 
                                               18, 20, 25, 26, 28, 
                                               29, 35 };
            Para_Reserved[2] = new int[] { -1 };
            Para_Reserved[3] = new int[] { 5, 6, 7, 8 };
            Para_Reserved[4] = new int[] { -1 };
            Para_Reserved[5] = new int[] { 10, 11 };
            Para_Reserved[6] = new int[] { 5, 6, 7, 8, 9, 10, 11 };

            // Per-group slot counts, each equal to the member count of the matching enum:
            // RI_G1..RI_G4 have 11, 24, 11 and 7 members and LI_G1..LI_G4 have 7, 18, 1 and 3.
            // Number_AP's first four entries equal the highest row numbers in Get_ParaIndex (18,
            // 42, 12, 10).
            Number_RP = new int[] { 11, 24, 11, 7 };
            Number_LP = new int[] { 7, 18, 1, 3 };
            Number_AP = new int[] { 18, 42, 12, 10, 12, 12, 31 };

            ImportLangText temp = new ImportLangText(DescriptionText_Default, ParaSetInformation.DriveType);
            // Loads short and long default descriptions for seven groups, the same number of
            // groups as Number_AP and Para_Reserved describe.
            for (int i = 0; i < 7; i++)
            {
                LangShortDescription_Default[i] = temp.Get_ShortDescription(i);
                LangLongDescription_Default[i] = temp.Get_LongDescription(i);
            }
        }
        /// <summary>
        /// Turns one range slot's display string into its integer internal value. Speed slots use
        /// S_P_Factor, plus Pfactor/60 when P110 is nonzero. Most one-decimal slots use ×10, P111
        /// ×100, and P221 and P404 ×1000. Integer slots go through Convert.ToInt32 and need
        /// whole-number text. The int casts truncate toward zero; P405 is the only value rounded
        /// first.
        /// </summary>
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
            int S_P_Factor;
            // Fetched once per call and used by every speed slot this call converts.
            Get_S_P_Factor(out S_P_Factor);
            switch (GroupIndex)
            {
                case 0:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G1.P101:
                            case (int)RI_G1.P102:
                                {
                                    // P110 decides which formula every speed slot uses. For
                                    // example, with P110 at 0 and an S_P_Factor of 10, "50.0"
                                    // becomes 500. With P110 nonzero the value is multiplied by
                                    // Pfactor and S_P_Factor and divided by 60 before truncation.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(System.Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0 ?
                                                                            double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * S_P_Factor :
                                                                            double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * S_P_Factor / 60);
                                    break;
                                }
                            case (int)RI_G1.P103:
                            case (int)RI_G1.P104:
                            case (int)RI_G1.P105:
                            case (int)RI_G1.P108:
                                {
                                    // Tenths: "2.0" becomes 20 and "4.3" becomes 43.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                                    break;
                                }
                            case (int)RI_G1.P111:
                                {
                                    // Hundredths: "0.75" becomes 75.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                                    break;
                                }
                            default:
                                {
                                    // P107, P109, P110 and P114 arrive here; their text must parse
                                    // as a whole number, or Convert.ToInt32 throws.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                                    break;
                                }
                        }
                        break;
                    }

                case 1:
                    {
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
                                {
                                    // Same choice of formula as P101 and P102, so P202–P210 follow
                                    // P110 between plain and Pfactor/60 scaling.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(System.Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0 ?
                                                                            double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * S_P_Factor :
                                                                            double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * S_P_Factor / 60);
                                    break;
                                }
                            case (int)RI_G2.P216:
                            case (int)RI_G2.P220:
                            case (int)RI_G2.P225:
                            case (int)RI_G2.P229:
                            case (int)RI_G2.P231:
                            case (int)RI_G2.P232:
                            case (int)RI_G2.P234:
                                {
                                    // Tenths: "0.2" becomes 2 and "100.0" becomes 1000.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                                    break;
                                }
                            case (int)RI_G2.P221:
                                {
                                    // Thousandths: "0.500" becomes 500.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                                    break;
                                }
                            // The L halves are not converted on their own; their value is packed
                            // into the H slot's internal value below.
                            case (int)RI_G2.P214L:
                            case (int)RI_G2.P212L:
                                {
                                    break;
                                }
                            case (int)RI_G2.P214H:
                                {
                                    // The packed form equals L×256 + H, because L/16×4096 +
                                    // L%16×256 is L×256. With L 100 and H 150: 6×4096 + 4×256 +
                                    // 150 = 25750. WriteParaSet_ConvertInternalValue reverses
                                    // this, and the round trip holds while H stays below 256.
                                    RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue = (System.Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214L].CurrentValue) / 16) * 4096 + (System.Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214L].CurrentValue) % 16) * 256 +
                                                                                                         System.Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214H].CurrentValue);
                                    break;
                                }
                            case (int)RI_G2.P212H:
                                {
                                    // Same packing for the P212 pair: P212L at 100 and P212H at
                                    // 120 give 100×256 + 120 = 25720.
                                    RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue = (System.Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212L].CurrentValue) / 16) * 4096 + (System.Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212L].CurrentValue) % 16) * 256 +
                                                                                                         System.Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212H].CurrentValue);
                                    break;
                                }
                            default:
                                {
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                                    break;
                                }
                        }
                        break;
                    }
                case 2:
                    {
                        // Every group 3 slot uses ×10, consistent with the internal maxima of 50
                        // and 2000 set in Convert300To301: "0.3" becomes 3.
                        RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                        break;
                    }
                case 3:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G4.P404:
                                {
                                    // Thousandths: "0.050" becomes 50.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                                    break;
                                }
                            case (int)RI_G4.P405:
                                {
                                    // Rounded before the cast, so "0.85" becomes 85 even if the
                                    // product lands slightly below 85.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)Math.Round(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                                    break;
                                }
                            case (int)RI_G4.P408:
                            case (int)RI_G4.P409:
                                {
                                    // For DSPVersion 103 the sources shift. P408's internal value
                                    // comes from P409's text ×10, and P409's from P410's
                                    // whole-number text. Other versions convert each slot from its
                                    // own text ×10.
                                    if (103 == DSPVersion)
                                    {
                                        switch (ParaIndex)
                                        {
                                            case (int)RI_G4.P408:
                                                { RangeParameters[3][(int)RI_G4.P408].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[3][(int)RI_G4.P409].CurrentValue, MainForm.us.NumberFormat) * 10); break; }
                                            case (int)RI_G4.P409:
                                                { RangeParameters[3][(int)RI_G4.P409].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[3][(int)RI_G4.P410].CurrentValue); break; }

                                        }
                                    }
                                    else
                                    {
                                        RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                                    }
                                    break;
                                }
                            default:
                                {
                                    // P403, P407 and P410 arrive here and need whole-number text.
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                                    break;
                                }
                        }
                        break;
                    }
            }
        }
        /// <summary>
        /// Normalises the stored display strings of one range slot. It reads value, maximum,
        /// minimum and unit, reformats them with MainForm.us.NumberFormat, and writes all three
        /// back. Only speed slots in Hz and P409 also reformat their limits; the other slots write
        /// their limits back as read.
        /// </summary>
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
            string Db_Para, Db_Max, Db_Min, UnitString;
            // All four strings are read first, so every branch works on one snapshot, and the
            // final writes put back unchanged text wherever a branch left a string alone.
            Db_Para = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            Db_Max = ReadRangePara_Max_DV(GroupIndex, ParaIndex);
            Db_Min = ReadRangePara_Min_DV(GroupIndex, ParaIndex);
            UnitString = ReadRangePara_Unit(GroupIndex, ParaIndex);
            switch (GroupIndex)
            {
                case 0:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G1.P101:
                            case (int)RI_G1.P102:
                                {
                                    // In Hz, magnitudes of 1000 or more get no decimals and
                                    // smaller ones one decimal. With any other unit only the value
                                    // is rounded to a whole number, and the limits keep their
                                    // text.
                                    if (Para_Drive.HZ == UnitString)
                                    {
                                        if (float.Parse(Db_Para, MainForm.us.NumberFormat) >= 1000 || float.Parse(Db_Para, MainForm.us.NumberFormat) <= -1000)
                                        {
                                            Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                        }
                                        else
                                        {
                                            Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                        }
                                        if (float.Parse(Db_Max, MainForm.us.NumberFormat) >= 1000 || float.Parse(Db_Max, MainForm.us.NumberFormat) <= -1000)
                                        {
                                            Db_Max = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Max, MainForm.us.NumberFormat));
                                        }
                                        else
                                        {
                                            Db_Max = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Max, MainForm.us.NumberFormat));
                                        }
                                        if (float.Parse(Db_Min, MainForm.us.NumberFormat) >= 1000 || float.Parse(Db_Min, MainForm.us.NumberFormat) <= -1000)
                                        {
                                            Db_Min = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Min, MainForm.us.NumberFormat));
                                        }
                                        else
                                        {
                                            Db_Min = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Min, MainForm.us.NumberFormat));
                                        }
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            case (int)RI_G1.P103:
                            case (int)RI_G1.P104:
                                {
                                    // Rounded to one decimal first and then judged: "9.96" becomes
                                    // "10.0", which is not below 10, so it ends as "10", while
                                    // "2.34" ends as "2.3".
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    if (float.Parse(Db_Para, MainForm.us.NumberFormat) < 10)
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            case (int)RI_G1.P108:
                                {
                                    // One decimal: "4.35" becomes "4.4" or "4.3" depending on
                                    // float rounding of the parsed value.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                            case (int)RI_G1.P111:
                                {
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                            default:
                                {
                                    // Whole numbers. This is why P109's text is always an integer
                                    // by the time ModifyParaSet feeds it to Convert.ToInt32.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                        }
                        break;
                    }
                case 1:
                    {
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
                                {
                                    if (Para_Drive.HZ == UnitString)
                                    {
                                        // Same Hz rule as for P101 and P102, applied to the
                                        // presets so they share one format with the speeds that
                                        // limit them.
                                        if (float.Parse(Db_Para, MainForm.us.NumberFormat) >= 1000 || float.Parse(Db_Para, MainForm.us.NumberFormat) <= -1000)
                                        {
                                            Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                        }
                                        else
                                        {
                                            Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                        }
                                        if (float.Parse(Db_Max, MainForm.us.NumberFormat) >= 1000 || float.Parse(Db_Max, MainForm.us.NumberFormat) <= -1000)
                                        {
                                            Db_Max = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Max, MainForm.us.NumberFormat));
                                        }
                                        else
                                        {
                                            Db_Max = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Max, MainForm.us.NumberFormat));
                                        }
                                        if (float.Parse(Db_Min, MainForm.us.NumberFormat) >= 1000 || float.Parse(Db_Min, MainForm.us.NumberFormat) <= -1000)
                                        {
                                            Db_Min = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Min, MainForm.us.NumberFormat));
                                        }
                                        else
                                        {
                                            Db_Min = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Min, MainForm.us.NumberFormat));
                                        }
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            case (int)RI_G2.P216:
                            case (int)RI_G2.P220:
                            case (int)RI_G2.P225:
                                {
                                    // Same one-decimal-then-judge rule as P103, with 10 as the
                                    // threshold.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    if (float.Parse(Db_Para, MainForm.us.NumberFormat) < 10)
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            case (int)RI_G2.P229:
                            case (int)RI_G2.P231:
                            case (int)RI_G2.P232:
                            case (int)RI_G2.P234:
                                {
                                    // Always one decimal, regardless of magnitude.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                            case (int)RI_G2.P221:
                                {
                                    // Three decimals, matching the ×1000 storage.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                            default:
                                {
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                        }
                        break;
                    }
                case 2:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G3.P302:
                            case (int)RI_G3.P306:
                                {
                                    // P3-02 and P3-06 are shown with one decimal, as they are set
                                    // up.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                            case (int)RI_G3.P308:
                            case (int)RI_G3.P309:
                                {
                                    // Same rule as P103 and P104, with 10 as the threshold.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    if (float.Parse(Db_Para, MainForm.us.NumberFormat) < 10)
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            case (int)RI_G3.P311:
                                {
                                    // Threshold of 100: "99.96" rounds to "100.0" and then shows
                                    // as "100", while "8.04" shows as "8.0".
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    if (float.Parse(Db_Para, MainForm.us.NumberFormat) < 100)
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            default:
                                {
                                    // P303, P304, P305, P307, P310 and P312 all show one decimal.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                        }
                        break;
                    }
                case 3:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G4.P404:
                                {
                                    // Three decimals, matching the ×1000 storage.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                            case (int)RI_G4.P405:
                                {
                                    // Two decimals, matching the ×100 storage.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                            case (int)RI_G4.P408:
                                {
                                    // From 100 up, no decimals; below that, one decimal.
                                    if (float.Parse(Db_Para, MainForm.us.NumberFormat) >= 100)
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            case (int)RI_G4.P409:
                                {
                                    // Both the value and the maximum are reformatted, because the
                                    // maximum is rewritten from P109 and must share the value's
                                    // format for the later comparisons.
                                    if (float.Parse(Db_Para, MainForm.us.NumberFormat) >= 1000)
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    else
                                    {
                                        Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    }
                                    if (float.Parse(Db_Max, MainForm.us.NumberFormat) >= 1000)
                                    {
                                        Db_Max = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Max, MainForm.us.NumberFormat));
                                    }
                                    else
                                    {
                                        Db_Max = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Db_Max, MainForm.us.NumberFormat));
                                    }
                                    break;
                                }
                            default:
                                {
                                    // P403, P407 and P410 show as whole numbers.
                                    Db_Para = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Db_Para, MainForm.us.NumberFormat));
                                    break;
                                }
                        }
                        break;
                    }
            }
            // All three strings are written back even when only the value changed.
            WriteRangePara_Current_DV(GroupIndex, ParaIndex, Db_Para);
            WriteRangePara_Max_DV(GroupIndex, ParaIndex, Db_Max);
            WriteRangePara_Min_DV(GroupIndex, ParaIndex, Db_Min);
        }
        public override string Get_P109Value()
        {
            // Returns P109's current display text without reformatting.
            return ReadRangePara_Current_DV(0, (int)RI_G1.P109);
        }
        /// <summary>
        /// Called after one parameter changes. Range edits are normalised with Convert_Edit_String
        /// first, and the resulting text drives updates to dependent limits and values. Several
        /// branches call ModifyParaSet again for a dependent, so one P240 change cascades through
        /// P109, P110, P101, P102, P409, P410, P224 and P107. List edits read the selected text but
        /// branch only on the slot.
        /// </summary>
        public override void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType)
        {
            string ParaString = "";
            if (RangeParaType)
            {
                Convert_Edit_String(GroupIndex, ParaIndex);
                // Read after formatting, so comparisons and copies below use the normalised text.
                ParaString = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case 0:
                        {
                            switch (ParaIndex)
                            {
                                case (int)RI_G1.P101:
                                    {
                                        // P101 becomes the ceiling for P102 and for P202–P205,
                                        // whose values are pulled down to it. For example, a new
                                        // P101 of "45.0" turns a P203 of "50.0" into "45.0".
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P102, ParaString);
                                        if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) > float.Parse(ParaString, MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(0, (int)RI_G1.P111, ParaString);
                                        }
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P205; i++)
                                        {
                                            WriteRangePara_Max_DV(1, i, ParaString);
                                            if (float.Parse(ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) > float.Parse(ParaString, MainForm.us.NumberFormat))
                                            {
                                                WriteRangePara_Current_DV(1, i, ParaString);
                                            }
                                        }
                                        WriteRangePara_Min_DV(0, (int)RI_G1.P111, '-' + ReadRangePara_Max_DV(0, (int)RI_G1.P111));
                                        if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(0, (int)RI_G1.P111, ReadRangePara_Min_DV(0, (int)RI_G1.P111));
                                        }
                                        // The minima of P202–P208 are rebuilt as each slot's
                                        // negated maximum, and values below are raised to it.
                                        // P206–P208 keep whatever maximum they already had, since
                                        // only P202–P205 were re-limited above.
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P208; i++)
                                        {
                                            WriteRangePara_Min_DV(1, i, '-' + ReadRangePara_Max_DV(1, i));
                                            if (float.Parse(ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, i), MainForm.us.NumberFormat))
                                            {
                                                WriteRangePara_Current_DV(1, i, ReadRangePara_Min_DV(1, i));
                                            }
                                        }
                                        break;
                                    }
                                case (int)RI_G1.P102:
                                    {
                                        // P102 becomes the floor of P101 and P209. P209 is raised
                                        // only when nonzero: with P102 at 5.0, a P209 of 3.0
                                        // becomes 5.0 but 0.0 stays 0.0.
                                        WriteRangePara_Min_DV(0, (int)RI_G1.P101, ParaString);
                                        WriteRangePara_Min_DV(1, (int)RI_G2.P209, ParaString);
                                        if ((float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) < float.Parse(ParaString, MainForm.us.NumberFormat)) && (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) != 0))
                                        {
                                            WriteRangePara_Current_DV(1, (int)RI_G2.P209, ParaString);
                                        }
                                        break;
                                    }
                                case (int)RI_G1.P107:
                                    {
                                        // P107's value becomes P410's maximum, and running P410's
                                        // handler zeroes P410 when P409 is 0.
                                        WriteRangePara_Max_DV(3, (int)RI_G4.P410, ParaString);
                                        ModifyParaSet(3, (int)RI_G4.P410, true);
                                        break;
                                    }
                                // P114 has no dependents; its check happens in
                                // Judge_AccessCodeCorrect.
                                case (int)RI_G1.P114:
                                    break;
                                case (int)RI_G1.P109:
                                    {
                                        // Order matters here. P110 is reset to 0 and processed
                                        // first, which turns P101, P102 and the presets back to Hz
                                        // if they were in rpm. The Hz-based values written next
                                        // then land in the unit the slots are in.
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P110, "0");
                                        ModifyParaSet(0, (int)RI_G1.P110, true);
                                        // P205's default follows the edited P109 text, e.g. "50".
                                        WriteRangePara_Default_DV(1, (int)RI_G2.P205, ParaString);
                                        // P110's range follows P109 × 60. For 50 the maximum is
                                        // 3000 and the minimum 300; for 120, 7200 reaches the cap
                                        // and the minimum is 720. The minimum divides by 10 after
                                        // multiplying, using integer division.
                                        if ((System.Convert.ToInt32(ParaString)) * 60 < 7200)
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P110, System.Convert.ToString((System.Convert.ToInt32(ParaString)) * 60));
                                        }
                                        else
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P110, "7200");
                                        }
                                        WriteRangePara_Min_DV(0, (int)RI_G1.P110, System.Convert.ToString((System.Convert.ToInt32(ParaString) * 60 / 10)));
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P101, ParaString);
                                        // P101 takes P109 as its value and min(P109×5, P109's
                                        // maximum) as its ceiling. With the maximum of 120 from
                                        // initialisation, 50×5 = 250 is not below it, so P101's
                                        // maximum becomes 120.
                                        if ((System.Convert.ToInt32(ParaString)) * 5 < System.Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P101, System.Convert.ToString((System.Convert.ToInt32(ParaString)) * 5));
                                        }
                                        else
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                        }
                                        // Processing P101, then P102 reset to 0, passes the new
                                        // limits on to P102, P202–P208, P101's minimum and P209.
                                        ModifyParaSet(0, (int)RI_G1.P101, true);
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P102, "0");
                                        ModifyParaSet(0, (int)RI_G1.P102, true);
                                        // Rebuilds P224's options for the new P109 value without
                                        // forcing a reset.
                                        Set_CorrectP224ParaList(System.Convert.ToInt32(ParaString), false, 8);
                                        // P409 is capped at the P109 value, reformatted and
                                        // processed, which recomputes P410 from P409's share of
                                        // the new maximum.
                                        WriteRangePara_Max_DV(3, (int)RI_G4.P409, ParaString);
                                        if (float.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat) > float.Parse(ParaString, MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(3, (int)RI_G4.P409, ParaString);
                                        }
                                        Convert_Edit_String(3,(int)RI_G4.P409);
                                        ModifyParaSet(3, (int)RI_G4.P409, true);
                                        break;
                                    }
                                // P110 switches the speed slots between Hz and rpm. At 0, slots
                                // currently in rpm are converted back with Pfactor, relabelled Hz
                                // and reformatted; if they are already in Hz nothing changes.
                                case (int)RI_G1.P110:
                                    {
                                        if (System.Convert.ToInt32(ParaString) == 0)
                                        {
                                            if (Para_Drive.RPM == ReadRangePara_Unit(0, (int)RI_G1.P101))
                                            {
                                                // Values are converted before the units are
                                                // relabelled, so each conversion works from the rpm
                                                // figures that are still stored.
                                                Convert_rpm_Hz(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                                Convert_rpm_Hz(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                                {
                                                    Convert_rpm_Hz(1, i, ParaSetInformation.Pfactor);
                                                }
                                                WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, Para_Drive.HZ);
                                                WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, Para_Drive.HZ);
                                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                                {
                                                    WriteRangePara_ParameterUnit(1, i, Para_Drive.HZ);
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
                                            // InitialPfactor is captured before Get_S_P_Factor
                                            // runs. Slots in Hz are converted to rpm and
                                            // relabelled. Slots already in rpm go back to Hz with
                                            // the captured factor and forward again with the
                                            // current one, so if Pfactor now differs, the rpm
                                            // values are restated under it.
                                            int InitialPfactor = ParaSetInformation.Pfactor;
                                            int temp;
                                            Get_S_P_Factor(out temp);
                                            if (Para_Drive.HZ == ReadRangePara_Unit(0, (int)RI_G1.P101))
                                            {
                                                Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                                Convert_Hz_rpm(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                                {
                                                    Convert_Hz_rpm(1, i, ParaSetInformation.Pfactor);
                                                }
                                                WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, Para_Drive.RPM);
                                                WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, Para_Drive.RPM);
                                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                                {
                                                    WriteRangePara_ParameterUnit(1, i, Para_Drive.RPM);
                                                }
                                            }
                                            else
                                            {
                                                Convert_rpm_Hz(0, (int)RI_G1.P101, InitialPfactor);
                                                Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                                Convert_rpm_Hz(0, (int)RI_G1.P102, InitialPfactor);
                                                Convert_Hz_rpm(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                                {
                                                    Convert_rpm_Hz(1, i, InitialPfactor);
                                                    Convert_Hz_rpm(1, i, ParaSetInformation.Pfactor);
                                                }
                                            }
                                        }
                                        break;
                                    }
                                // These were only reformatted; nothing depends on them here.
                                case (int)RI_G1.P105:
                                case (int)RI_G1.P103:
                                case (int)RI_G1.P104:
                                case (int)RI_G1.P108:
                                    break;
                            }
                            break;
                        }
                    case 1:
                        {
                            switch (ParaIndex)
                            {
                                // P206–P210 need nothing beyond formatting.
                                case (int)RI_G2.P206:
                                    break;
                                case (int)RI_G2.P207:
                                    break;
                                case (int)RI_G2.P208:
                                    break;
                                case (int)RI_G2.P209:
                                    break;
                                case (int)RI_G2.P210:
                                    break;
                                case (int)RI_G2.P214H:
                                    {
                                        // P214H caps P214L and P214L floors P214H, so L ≤ H holds
                                        // after either edit. Setting P214H to 80 while P214L is
                                        // 100 lowers P214L's maximum and value to 80.
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P214L, ParaString);
                                        if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(1, (int)RI_G2.P214L, ReadRangePara_Max_DV(1, (int)RI_G2.P214L));
                                        }
                                        break;
                                    }
                                case (int)RI_G2.P214L:
                                    {
                                        // The mirror case: P214L at 90 while P214H is 70 raises
                                        // P214H's minimum and value to 90.
                                        WriteRangePara_Min_DV(1, (int)RI_G2.P214H, ParaString);
                                        if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(1, (int)RI_G2.P214H, ReadRangePara_Min_DV(1, (int)RI_G2.P214H));
                                        }
                                        break;
                                    }
                                case (int)RI_G2.P212H:
                                    {
                                        // Same pairing for P212H and P212L: the H value caps L,
                                        // and L's value is clamped down when it exceeds that cap.
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P212L, ParaString);
                                        if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(1, (int)RI_G2.P212L, ReadRangePara_Max_DV(1, (int)RI_G2.P212L));
                                        }
                                        break;
                                    }
                                case (int)RI_G2.P212L:
                                    {
                                        // The mirror case for P212L, raising P212H to P212L's
                                        // value when it falls below.
                                        WriteRangePara_Min_DV(1, (int)RI_G2.P212H, ParaString);
                                        if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(1, (int)RI_G2.P212H, ReadRangePara_Min_DV(1, (int)RI_G2.P212H));
                                        }
                                        break;
                                    }
                            }
                            break;
                        }
                    case 3:
                        {
                            switch (ParaIndex)
                            {
                                case (int)RI_G4.P409:
                                    {
                                        // P410 gets P409's share of P409's maximum, applied to
                                        // P410's maximum and truncated. P409 at 25.0 of 50.0 with
                                        // a P410 maximum of 400 gives 200. P410's maximum must be
                                        // whole-number text for Convert.ToInt32.
                                        WriteRangePara_Current_DV(3, (int)RI_G4.P410, System.Convert.ToString((int)((double.Parse(ParaString, MainForm.us.NumberFormat) / double.Parse(ReadRangePara_Max_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat)) * System.Convert.ToInt32(ReadRangePara_Max_DV(3, (int)RI_G4.P410)))));
                                        break;
                                    }
                                case (int)RI_G4.P410:
                                    {
                                        // A P409 of 0 forces P410 to "0", whatever value P410 was
                                        // given.
                                        if (0 == double.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(3, (int)RI_G4.P410, "0");
                                        }
                                        break;
                                    }
                            }
                            break;
                        }
                }
            }
            else
            {
                // Holds the selected text; the branches below key on the slot and on
                // ReadListPara_CurrentIndex rather than on this text.
                ParaString = ReadListPara_CurrentSelection(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case 2:
                        {
                            break;
                        }
                    case 1:
                        {
                            switch (ParaIndex)
                            {
                                case (int)LI_G2.P224:
                                    {
                                        // Resets P109's maximum to 120, then bounds P101's maximum
                                        // by min(P109×5, P109's maximum), computed in Hz. When
                                        // P101 is in rpm it is switched to Hz around the write and
                                        // converted back afterwards.
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P109, "120");
                                        if (Para_Drive.HZ != ReadRangePara_Unit(0, (int)RI_G1.P101))
                                        {
                                            Convert_rpm_Hz(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                            if (System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5 < System.Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                            {
                                                WriteRangePara_Max_DV(0, (int)RI_G1.P101, System.Convert.ToString(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5));
                                            }
                                            else
                                            {
                                                WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                            }
                                            Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        }
                                        else if (System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5 < System.Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P101, System.Convert.ToString(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5));
                                        }
                                        else
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                        }
                                        // If P101 now exceeds its maximum, it is clamped and
                                        // processed so P102 and the presets follow, and it is
                                        // reformatted in every case.
                                        if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P101));
                                            ModifyParaSet(0, (int)RI_G1.P101, true);
                                        }
                                        Convert_Edit_String(0, (int)RI_G1.P101);
                                        break;
                                    }
                                case (int)LI_G2.P211:
                                    {
                                        // Index 4 or 6 sets P212H's maximum to 100 and 5 sets it
                                        // to 200; other indexes keep the existing maximum. P212H
                                        // is then reset to 100 and processed, which also sets
                                        // P212L's maximum to 100.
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
                                    }
                                case (int)LI_G2.P213:
                                    {
                                        // Same rule for P213 against P214H: the maximum depends on
                                        // the index, then P214H is reset to 100 and processed so
                                        // P214L is capped at 100.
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
                                    }
                                // These list slots have no dependents here.
                                case (int)LI_G2.P226:
                                    break;
                                case (int)LI_G2.P228:
                                    break;
                                case (int)LI_G2.P230:
                                    break;
                                case (int)LI_G2.P233:
                                    break;
                                case (int)LI_G2.P235:
                                    break;
                                case (int)LI_G2.P236:
                                    break;
                                case (int)LI_G2.P215:
                                    break;
                                case (int)LI_G2.P217:
                                    break;
                                case (int)LI_G2.P218:
                                    break;
                                case (int)LI_G2.P219:
                                    break;
                                case (int)LI_G2.P222:
                                    break;
                                case (int)LI_G2.P223:
                                    break;
                                case (int)LI_G2.P238:
                                    break;
                                case (int)LI_G2.P239:
                                    break;
                                // A rating change resets rating-dependent values in a fixed order.
                                // Size and voltage are refreshed, P109 returns to its default and
                                // cascades, P224's list is rebuilt with reset true, and its
                                // handler runs through position 8, which is LI_G2.P224.
                                case (int)LI_G2.P240:
                                    {
                                        ParaSetInformation.Size = Get_SizeNO();
                                        ParaSetInformation.Voltage = Get_Voltage();
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P109, ReadRangePara_Default_DV(0, (int)RI_G1.P109));
                                        ModifyParaSet(0, (int)RI_G1.P109, true);
                                        Set_CorrectP224ParaList(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), true, 8);
                                        this.ModifyParaSet(1, 8, false);
                                        // P107 is chosen from the displayed rating text. "230"
                                        // gives 230 with maximum 250, "600" gives 575 with maximum
                                        // 600, and every other text, including the 400V, 460V and
                                        // 525V ratings, gives 400 (kW) or 460 (HP) with maximum
                                        // 500.
                                        String voltage = Get_PowerRatingText();
                                        if (-1 != voltage.IndexOf("230"))
                                        {
                                            WriteRangePara_Current_DV(0, (int)RI_G1.P107, "230");
                                            WriteRangePara_Default_DV(0, (int)RI_G1.P107, "230");
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P107, "250");
                                        }
                                        else if (-1 != voltage.IndexOf("600"))
                                        {
                                            WriteRangePara_Current_DV(0, (int)RI_G1.P107, "575");
                                            WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P107, "600");
                                        }
                                        else
                                        {
                                            string tempValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "400" : "460";
                                            WriteRangePara_Current_DV(0, (int)RI_G1.P107, tempValue);
                                            WriteRangePara_Default_DV(0, (int)RI_G1.P107, tempValue);
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P107, "500");
                                        }
                                        // Processing P107 copies its new value into P410's
                                        // maximum.
                                        ModifyParaSet(0, (int)RI_G1.P107, true);
                                        // P108's limits come from RatingData at the P240 index.
                                        // The kW text "Size 2 3.7kW 600V 3 phase output" (index 9)
                                        // gets a maximum of 6.1 instead of its table value 5.8,
                                        // while its value and default still become 5.8. The check
                                        // uses the kW list even in HP mode, which covers the same
                                        // rating in both units because positions align.
                                        int tempIndex = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
                                        if ("Size 2 3.7kW 600V 3 phase output" == PowerRatingList_kW[tempIndex])
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P108, "6.1");
                                        }
                                        else
                                        {
                                            WriteRangePara_Max_DV(0, (int)RI_G1.P108, RatingData[tempIndex][0]);
                                        }
                                        WriteRangePara_Min_DV(0, (int)RI_G1.P108, RatingData[tempIndex][1]);
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P108, RatingData[tempIndex][0]);
                                        WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[tempIndex][0]);
                                        // P405 takes Rated_PF at the same index as both default
                                        // and value, e.g. 0.78 for index 0.
                                        WriteRangePara_Default_DV(3, (int)RI_G4.P405, Rated_PF[tempIndex]);
                                        WriteRangePara_Current_DV(3, (int)RI_G4.P405, Rated_PF[tempIndex]);
                                        break;
                                    }
                            }
                            break;
                        }
                    case 3:
                        {
                            break;
                        }
                }
            }
        }
        /// <summary>
        /// True when P114 equals P237 or CommonAccCode from the base class. Both values go through
        /// Convert.ToInt32, so their texts must be whole numbers; with the defaults, 101 equals
        /// 101.
        /// </summary>
        public override bool Judge_AccessCodeCorrect()
        {
            int AccessCode = System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P114));
            int LockCode = System.Convert.ToInt32(ReadRangePara_Current_DV(1, (int)RI_G2.P237));
            if (AccessCode == LockCode || AccessCode == CommonAccCode)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        public override string Get_P110Value()
        {
            // Returns P110's current display text; 0 there means speeds are handled in Hz.
            return ReadRangePara_Current_DV(0, (int)RI_G1.P110);
        }
        /// <summary>
        /// Fills the display side from internal values. The power rating is decoded from P240's
        /// fields first so unit, voltage and size are known, then P109 and P110 are converted, then
        /// every range slot and list slot of groups 1–4. Slots are dispatched by their GroupNO and
        /// ParaNO fields, not by array position.
        /// </summary>
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {

            Para_Drive.PowerRating powerRating = new Para_Drive.PowerRating();
            // Decodes P240's Decimal, Boundary, internal value and DisplaySymbol for this
            // DSPVersion into powerRating. Its unit, voltage and size replace those in
            // ParaSetInformation, and its fields are used again when matching the P240 text.
            SerialCommunication.Get_PowerRating(ListParameters[1][(int)LI_G2.P240].Decimal, ListParameters[1][(int)LI_G2.P240].Boundary, ListParameters[1][(int)LI_G2.P240].InternalValue_CurrentValue, ListParameters[1][(int)LI_G2.P240].DisplaySymbol, ref powerRating, DSPVersion);
            ParaSetInformation.PowerUnit = powerRating.PowerUnit;
            ParaSetInformation.Voltage = powerRating.Voltage;
            ParaSetInformation.Size = powerRating.Size;
            // P109's default depends on the unit just decoded (50 for kW, 60 otherwise). P109 and
            // P110 are converted before the loop and before Get_S_P_Factor is called, and
            // converted again when the loop reaches them.
            RangeParameters[0][(int)RI_G1.P109].DefaultValue = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50" : "60";
            this.Convert_Range_IV_DV_Normal(0, (int)RI_G1.P109);
            this.Convert_Range_IV_DV_Normal(0, (int)RI_G1.P110);

            int S_P_Factor;
            Get_S_P_Factor(out S_P_Factor);
            // Range and list slots are handled per group, group 1's before group 2's, so P109 is
            // already converted when P224's list is rebuilt.
            for (int GroupIndex = 0; GroupIndex < 4; GroupIndex++)
            {
                for (int RangeParaIndex = 0; RangeParaIndex < RangeParameters[GroupIndex].Length; RangeParaIndex++)
                {
                    int Group = GroupIndex;
                    int Para = RangeParaIndex;
                    switch (RangeParameters[GroupIndex][RangeParaIndex].GroupNO)
                    {
                        case 1:
                            {
                                switch (RangeParameters[GroupIndex][RangeParaIndex].ParaNO)
                                {
                                    // ParaNO 1 and 2 in group 1 are P101 and P102, converted with
                                    // the speed scaling; every other group 1 slot uses the plain
                                    // conversion.
                                    case 1:
                                    case 2:
                                        { Convert_Range_IV_DV_SpeedValue(Group, Para, S_P_Factor); break; }
                                    default:
                                        { Convert_Range_IV_DV_Normal(Group, Para); break; }
                                }
                                break;
                            }
                        case 2:
                            {
                                switch (RangeParameters[GroupIndex][RangeParaIndex].ParaNO)
                                {
                                    // P212L and P214L get no conversion of their own; their values
                                    // come from unpacking P212H and P214H below.
                                    case 121:
                                        continue;//For Special reason 
                                    case 141:
                                        continue;//For special reason
                                    case 14:
                                        {
                                            //Correct the Negative Overtorque values stores in EEPROM (1E 1D)-------  30.29 Negative and Motoring overtorque
                                            int tempOvertorque = RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue;
                                            // Splits P214H's internal word v. L = (v/4096)×16 +
                                            // (v%4096)/256, which equals v/256, and H = v%256. For
                                            // 25750 this gives L 100 and H 150, the reverse of the
                                            // packing in Convert_RangePara_DV_IV.
                                            int inverseValue = (tempOvertorque / 4096) * 16 + ((tempOvertorque % 4096) / 256);
                                            int directValue = (tempOvertorque % 4096) % 256;
                                            RangeParameters[1][(int)RI_G2.P214H].CurrentValue = directValue.ToString();
                                            RangeParameters[1][(int)RI_G2.P214L].CurrentValue = inverseValue.ToString();
                                            // P214H's maximum is restored from its internal
                                            // maximum as plain text, and P214L's maximum is set to
                                            // the unpacked H, which keeps L ≤ H as ModifyParaSet
                                            // does.
                                            RangeParameters[1][(int)RI_G2.P214H].MaxValue = RangeParameters[1][(int)RI_G2.P214H].InternalValue_MaxValue.ToString();
                                            RangeParameters[1][(int)RI_G2.P214H].MinValue = RangeParameters[1][(int)RI_G2.P214H].MinValue;
                                            RangeParameters[1][(int)RI_G2.P214L].MaxValue = RangeParameters[1][(int)RI_G2.P214H].CurrentValue;
                                            break;
                                        }
                                    case 12:
                                        {
                                            //Correct the Negative Overspeed values stores in EEPROM (1E 1C)----- 30.28 Negative and Motoring overspeed
                                            int tempOverspeed = RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue;
                                            // Same split for P212H: an internal value of 25720
                                            // gives P212L 100 and P212H 120.
                                            int inverseValue = (tempOverspeed / 4096) * 16 + ((tempOverspeed % 4096) / 256);
                                            int directValue = (tempOverspeed % 4096) % 256;
                                            RangeParameters[1][(int)RI_G2.P212H].CurrentValue = directValue.ToString();
                                            RangeParameters[1][(int)RI_G2.P212L].CurrentValue = inverseValue.ToString();
                                            RangeParameters[1][(int)RI_G2.P212H].MaxValue = RangeParameters[1][(int)RI_G2.P212H].InternalValue_MaxValue.ToString();
                                            RangeParameters[1][(int)RI_G2.P212H].MinValue = RangeParameters[1][(int)RI_G2.P212H].MinValue;
                                            RangeParameters[1][(int)RI_G2.P212L].MaxValue = RangeParameters[1][(int)RI_G2.P212H].CurrentValue;
                                            break;
                                        }
                                    // ParaNO 2–10 in group 2 are P202–P210, converted with the
                                    // speed scaling; P201 (ParaNO 1) falls to the plain
                                    // conversion.
                                    case 2:
                                    case 3:
                                    case 4:
                                    case 5:
                                    case 6:
                                    case 7:
                                    case 8:
                                    case 9:
                                    case 10:
                                        { Convert_Range_IV_DV_SpeedValue(Group, Para, S_P_Factor); break; }
                                    default:
                                        { Convert_Range_IV_DV_Normal(Group, Para); break; }
                                }
                                break;
                            }
                        default:
                            { Convert_Range_IV_DV_Normal(Group, Para); break; }
                    }
                }
                for (int ListParaIndex = 0; ListParaIndex < ListParameters[GroupIndex].Length; ListParaIndex++)
                {
                    // List slots of groups 3 and 4, and those without a special ParaNO, take
                    // CurrentIndex directly from the internal value, so that value has to be a
                    // valid index into ParameterList.
                    switch (ListParameters[GroupIndex][ListParaIndex].GroupNO)
                    {
                        case 1:
                            {
                                switch (ListParameters[GroupIndex][ListParaIndex].ParaNO)
                                {
                                    case 13:
                                        continue;//P1-13 trip history will be defaulted
                                    // P1131–P1134 each take one hexadecimal digit of P1130's
                                    // internal value, P1134 the highest (v/4096) down to P1131 the
                                    // lowest (v%16). For 4660 (0x1234) this gives 1, 2, 3 and 4,
                                    // each an index into that slot's 16 texts.
                                    case 134:
                                        {
                                            ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue / 4096; break;
                                        }
                                    case 133:
                                        {
                                            ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 / 256; break;
                                        }
                                    case 132:
                                        {
                                            ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 / 16; break;
                                        }
                                    case 131:
                                        {
                                            ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 % 16; break;
                                        }
                                    default:
                                        {
                                            ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue;
                                            break;
                                        }
                                }
                                break;
                            }
                        case 2:
                            {
                                switch (ListParameters[GroupIndex][ListParaIndex].ParaNO)
                                {
                                    // The index is taken as stored, and the list is rebuilt for
                                    // the P109 value already converted in group 1's pass.
                                    case 24:
                                        {
                                            ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue;
                                            Set_CorrectP224ParaList(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), false, 8);
                                            break;
                                        }
                                    case 39:
                                        {
                                            // With DISPLAYSYMBOL_HOUR the value is shown as whole
                                            // hours, e.g. "512h"; otherwise it is split into hours
                                            // and minutes below.
                                            if (DISPLAYSYMBOL_HOUR == ListParameters[GroupIndex][ListParaIndex].DisplaySymbol)
                                            {
                                                ListParameters[GroupIndex][ListParaIndex].ParameterList[0] = ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue + "h";
                                            }
                                            else
                                            {
                                                // The high byte is hours and the low byte minutes:
                                                // 2590 (0x0A1E) splits into digits 0, 10, 1, 14 and
                                                // shows as "10 h 30 m".
                                                int[] temp = {0,0,0,0};
                                                temp[0] = (ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue) / 4096;
                                                temp[1] = ((ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue) % 4096) / 256;
                                                temp[2] = ((ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue) % 4096 % 256) / 16;
                                                temp[3] = (ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue) % 4096 % 256 % 16;                                         
                                                ListParameters[GroupIndex][ListParaIndex].ParameterList[0] = System.Convert.ToString(temp[0] * 16 + temp[1]) + " h " +
                                                                                                            System.Convert.ToString(temp[2] * 16 + temp[3]) + " m";
                                            }
                                            break;
                                        }
                                    case 40:
                                        {
                                            // The list is reselected for the decoded unit, and the
                                            // index is found by exact text match against "Size
                                            // <size> <value><unit> <voltage> 3 phase output". If
                                            // nothing matches, CurrentIndex keeps its old value
                                            // and no defaults change.
                                            ListParameters[1][(int)LI_G2.P240].ParameterList = ParaSetInformation.PowerUnit == Para_Drive.KW ? PowerRatingList_kW : PowerRatingList_HP;
                                            string DriveRatingText = "Size " + powerRating.Size + ' ' + powerRating.PowerValue + powerRating.PowerUnit + ' ' + powerRating.Voltage + " 3 phase output";
                                            for (int i = 0; i < ListParameters[1][(int)LI_G2.P240].ParameterList.Length; i++)
                                            {                                               
                                                if (DriveRatingText == ListParameters[1][(int)LI_G2.P240].ParameterList[i])
                                                {
                                                    ListParameters[1][(int)LI_G2.P240].CurrentIndex = i;
                                                    // Only defaults are written here. P108's default
                                                    // comes from RatingData, and P107's default from the
                                                    // voltage with its "V" removed, or 575 for
                                                    // VOLTAGE_575; the converted current values stay as
                                                    // they are.
                                                    WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[i][0]);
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
                                        }
                                    default:
                                        {
                                            ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue;
                                            break;
                                        }
                                }
                                break;
                            }
                        default:
                            {
                                // Groups 3 and 4 take the index straight from the internal value.
                                ListParameters[GroupIndex][ListParaIndex].CurrentIndex = ListParameters[GroupIndex][ListParaIndex].InternalValue_CurrentValue;
                                break;
                            }
                    }
                }
            }
        }
        /// <summary>
        /// Reads a version 300 file stored as a flat string list starting at entry 6. Each range
        /// slot takes five entries (default, maximum, minimum, value, unit) in table order,
        /// skipping group 3 slots above index 8 (P311, P312). Each list slot then takes two entries
        /// (default index, current index). Entries are consumed strictly in sequence, so the first
        /// range slot uses entries 6–10, and any change to slot order or skipping shifts every
        /// later value.
        /// </summary>
        protected void Read_300ParaSet_File()
        {
            int StringHeadIndex = 6;
            for (int GroupIndex = 0; GroupIndex < RangeParameters.Length; GroupIndex++)
            {
                for (int RangeParaIndex = 0; RangeParaIndex < RangeParameters[GroupIndex].Length; RangeParaIndex++)
                {
                    // Group index 2 is group 3; the skipped slots are filled afterwards by
                    // Convert300To301.
                    if (2 == GroupIndex && RangeParaIndex > 8) { continue; }
                    RangeParameters[GroupIndex][RangeParaIndex].DefaultValue = MetaDataFromFile[StringHeadIndex++];
                    RangeParameters[GroupIndex][RangeParaIndex].MaxValue = MetaDataFromFile[StringHeadIndex++];
                    RangeParameters[GroupIndex][RangeParaIndex].MinValue = MetaDataFromFile[StringHeadIndex++];
                    RangeParameters[GroupIndex][RangeParaIndex].CurrentValue = MetaDataFromFile[StringHeadIndex++];
                    RangeParameters[GroupIndex][RangeParaIndex].ParameterUnit = MetaDataFromFile[StringHeadIndex++];
                }
            }
            for (int GroupIndex = 0; GroupIndex < ListParameters.Length; GroupIndex++)
            {
                for (int ListParaIndex = 0; ListParaIndex < ListParameters[GroupIndex].Length; ListParaIndex++)
                {
                    // Both index texts go through Convert.ToInt32 and must be whole numbers.
                    ListParameters[GroupIndex][ListParaIndex].DefaultIndex = System.Convert.ToInt32(MetaDataFromFile[StringHeadIndex++]);
                    ListParameters[GroupIndex][ListParaIndex].CurrentIndex = System.Convert.ToInt32(MetaDataFromFile[StringHeadIndex++]);
                }
            }
        }
        /// <summary>
        /// Adds units for four extra-group slots and hands the rest to the base class. [0][5] and
        /// [1][7] get "%", [0][7] gets "ms", and [1][8] is divided by 10 and shown with one decimal
        /// plus "s".
        /// </summary>
        public override String ReadExtraPara_DV(int GroupIndex, int ParaIndex)
        {
            switch (GroupIndex)
            {
                case 0:
                    switch (ParaIndex)
                    {
                        case 5:
                            // Whole numbers with a unit suffix: 10 shows as "10%" for [0][5] and
                            // "10ms" for [0][7].
                            return String.Format("{0:F0}", Group5_6_Parameters_IV[GroupIndex][ParaIndex]) + "%";
                        case 7:
                            return String.Format("{0:F0}", Group5_6_Parameters_IV[GroupIndex][ParaIndex]) + "ms";
                    }
                    return base.ReadExtraPara_DV(GroupIndex, ParaIndex);

                case 1:
                    switch (ParaIndex)
                    {
                        case 7:
                            return String.Format("{0:F0}", Group5_6_Parameters_IV[GroupIndex][ParaIndex]) + "%";
                        case 8:
                            // Tenths of a second: 25 becomes "2.5s".
                            return String.Format("{0:F1}", Group5_6_Parameters_IV[GroupIndex][ParaIndex] / 10.0) + "s";
                    }
                    return base.ReadExtraPara_DV(GroupIndex, ParaIndex);
                case 2:
                    return base.ReadExtraPara_DV(GroupIndex, ParaIndex);
            }
            return base.ReadExtraPara_DV(GroupIndex, ParaIndex);
        }
        protected override void InitialiseG5_6Defaults()
        {
            // Base defaults are set first, so the three assignments below override them instead of
            // being overwritten. Convert300To301 writes the same three values into the current
            // slots.
            base.InitialiseG5_6Defaults();
            Group5_6_Parameters_IV_default[0][5] = 10;              // '10'= > '1%'      'overspeed user defined percentage'
            Group5_6_Parameters_IV_default[0][7] = 10;
            Group5_6_Parameters_IV_default[1][7] = 0;
        }
        #endregion Private method
    }
}
