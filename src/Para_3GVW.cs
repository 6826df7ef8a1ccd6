/*
 * Defines the parameter set of one drive model as a Para_Drive subclass. It has four groups of
 * numeric range parameters, each held as default, max, min, current and unit strings, and four
 * groups of choice-list parameters held as list indices. Three tables of power ratings, rated
 * values and power factors are read with the same index as the P240 choice. A new set is built
 * from language and power unit; a loaded set is first built the same way, then overwritten from
 * file strings and migrated for older file versions. Convert_RangePara_DV_IV turns each current
 * string into InternalValue_CurrentValue by per-parameter scaling or packing, and
 * WriteParaSet_ConvertInternalValue turns internal values back into text and indices.
 * ModifyParaSet normalizes an edited value and then pushes new limits and values to dependent
 * parameters, calling itself recursively.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Range parameters are addressed as RangeParameters[group][slot] and list parameters as
    /// ListParameters[group][slot], with array group 0 to 3 carrying GroupNO 1 to 4. The enums
    /// below name the slots, while the Initialize_RP and Initialize_LP methods fill the same slots
    /// by literal index. An enum member and its literal slot must therefore be kept in step when
    /// anything is added or reordered.
    /// </summary>
    public class Para_3GVW : Para_Drive
    {
        /// <summary>
        /// Slots of RangeParameters[0] in the order Initialize_RP_G1 fills them, P101 at 0 through
        /// P114 at 9. Its 10 members equal Number_RP[0].
        /// </summary>
        private enum RI_G1 { P101, P102, P103, P104, P107, P108, P109, P110, P111, P114 };
        /// <summary>
        /// Slots of ListParameters[0]. P1130 at slot 3 carries a packed word whose four 4-bit
        /// fields are copied into P1131 to P1134 at slots 4 to 7. The 8 members match Number_LP[0].
        /// </summary>
        private enum LI_G1 { P105, P106, P112, P1130, P1131, P1132, P1133, P1134 };
        /// <summary>
        /// 24 slots of RangeParameters[1]. The low halves P214L and P212L come last, at 22 and 23,
        /// instead of beside their high halves at 11 and 10. The packing code in
        /// Convert_RangePara_DV_IV and WriteParaSet_ConvertInternalValue uses the literal slots 10,
        /// 11, 22 and 23, so these positions must not move.
        /// </summary>
        private enum RI_G2
        {
            P201, P202, P203, P204, P205, P206, P207, P208, P209, P210, P212H,
            P214H, P216, P220, P221, P225, P227, P229, P231, P232, P234, P237,
            P214L, P212L
        };
        /// <summary>
        /// 18 slots of ListParameters[1]. P224 at 8, P239 at 16 and P240 at 17 are the ones the
        /// rest of the class reaches through this enum.
        /// </summary>
        private enum LI_G2
        {
            P211, P213, P215, P217, P218, P219, P222, P223, P224, P226, P228,
            P230, P233, P235, P236, P238, P239, P240
        };
        /// <summary>
        /// Eight slots of RangeParameters[2]. P308 at slot 7 is the record after which
        /// Read_ParaSet_File skips ten extra strings in files older than version 300.
        /// </summary>
        private enum RI_G3
        {
            P301, P302, P303, P304, P305, P306, P307, P308
        };
        /// <summary>
        /// The only list slot of group 3. Files older than version 300 hold no strings for it, and
        /// Read_ParaSet_File sets both its indices to 0.
        /// </summary>
        private enum LI_G3 { P309 };
        /// <summary>
        /// P405 is slot 2, which the file constructor also writes directly as
        /// RangeParameters[3][2]. P408, P409 and P410 at slots 4, 5 and 6 are the three that shift
        /// by one place when the DSP version is 103.
        /// </summary>
        private enum RI_G4 { P403, P404, P405, P407, P408, P409, P410 };
        /// <summary>
        /// Get_ParaIndex places these three list slots on rows 1, 2 and 6 of group 4, between the
        /// range rows.
        /// </summary>
        private enum LI_G4 { P401, P402, P406 };

        /// <summary>
        /// 55 rating texts indexed by P240's current index. PowerRatingList_HP, RatingData and
        /// Rated_PF use the same positions, so one index selects a matching row in all four tables.
        /// The texts must equal, character for character, the string
        /// WriteParaSet_ConvertInternalValue builds from a decoded rating and the texts
        /// Read_ParaSet_File compares.
        /// </summary>
        private string[] PowerRatingList_kW = new string[] { "Size 1 0.37kW 230V 3 phase output", "Size 1 0.75kW 230V 3 phase output", "Size 1 1.5kW 230V 3 phase output",
            "Size 2 1.5kW 230V 3 phase output", "Size 2 2.2kW 230V 3 phase output", "Size 2 0.75kW 400V 3 phase output", "Size 2 1.5kW 400V 3 phase output",
            "Size 2 2.2kW 400V 3 phase output", "Size 2 4.0kW 400V 3 phase output", "Size 2 0.75kW 600V 3 phase output", "Size 2 1.5kW 600V 3 phase output",
            "Size 2 2.2kW 600V 3 phase output", "Size 2 3.7kW 600V 3 phase output", "Size 2 5.5kW 600V 3 phase output", "Size 3 3.0kW 230V 3 phase output",
            "Size 3 4.0kW 230V 3 phase output", "Size 3 5.5kW 230V 3 phase output", "Size 3 5.5kW 400V 3 phase output", "Size 3 7.5kW 400V 3 phase output",
            "Size 3 11.0kW 400V 3 phase output", "Size 3 15.0kW 400V 3 phase output", "Size 3 7.5kW 600V 3 phase output", "Size 3 11.0kW 600V 3 phase output",
            "Size 3 15.0kW 600V 3 phase output", "Size 4 7.5kW 230V 3 phase output", "Size 4 11.0kW 230V 3 phase output", "Size 4 15.0kW 230V 3 phase output",
            "Size 4 18.5kW 230V 3 phase output", "Size 4 18.5kW 400V 3 phase output", "Size 4 22.0kW 400V 3 phase output", "Size 4 30.0kW 400V 3 phase output",
            "Size 4 37.0kW 400V 3 phase output", "Size 4 22.0kW 600V 3 phase output", "Size 4 30.0kW 600V 3 phase output", "Size 4 45.0kW 600V 3 phase output",
            "Size 5 22.0kW 230V 3 phase output", "Size 5 30.0kW 230V 3 phase output", "Size 5 37.0kW 230V 3 phase output", "Size 5 45.0kW 230V 3 phase output",
            "Size 5 45.0kW 400V 3 phase output", "Size 5 55.0kW 400V 3 phase output", "Size 5 75.0kW 400V 3 phase output", "Size 5 90.0kW 400V 3 phase output",
            "Size 5 55.0kW 525V 3 phase output", "Size 5 75.0kW 525V 3 phase output", "Size 5 90.0kW 525V 3 phase output", "Size 6 55.0kW 230V 3 phase output",
            "Size 6 75.0kW 230V 3 phase output", "Size 6 90.0kW 230V 3 phase output", "Size 6 110.0kW 400V 3 phase output", "Size 6 132.0kW 400V 3 phase output",
            "Size 6 160.0kW 400V 3 phase output", "Size 6 132.0kW 525V 3 phase output", "Size 6 160.0kW 525V 3 phase output", "Size 6 200.0kW 525V 3 phase output" };

        /// <summary>
        /// Horsepower counterpart of PowerRatingList_kW with the same 55 positions. It becomes
        /// P240's displayed list when PowerUnit is not KW, while Get_PowerRatingText_kW still reads
        /// the kW table by the same index.
        /// </summary>
        private string[] PowerRatingList_HP = new string[] { "Size 1 0.5HP 230V 3 phase output", "Size 1 1.0HP 230V 3 phase output", "Size 1 2.0HP 230V 3 phase output",
            "Size 2 2.0HP 230V 3 phase output", "Size 2 3.0HP 230V 3 phase output", "Size 2 1.0HP 460V 3 phase output", "Size 2 2.0HP 460V 3 phase output",
            "Size 2 3.0HP 460V 3 phase output", "Size 2 5.0HP 460V 3 phase output", "Size 2 1.0HP 600V 3 phase output", "Size 2 2.0HP 600V 3 phase output",
            "Size 2 3.0HP 600V 3 phase output", "Size 2 5.0HP 600V 3 phase output", "Size 2 7.5HP 600V 3 phase output", "Size 3 4.0HP 230V 3 phase output",
            "Size 3 5.05HP 230V 3 phase output", "Size 3 7.5HP 230V 3 phase output", "Size 3 7.5HP 460V 3 phase output", "Size 3 10.0HP 460V 3 phase output",
            "Size 3 15.0HP 460V 3 phase output", "Size 3 20.0HP 460V 3 phase output", "Size 3 10.0HP 600V 3 phase output", "Size 3 15.0HP 600V 3 phase output",
            "Size 3 20.0HP 600V 3 phase output", "Size 4 10.0HP 230V 3 phase output", "Size 4 15.0HP 230V 3 phase output", "Size 4 20.0HP 230V 3 phase output",
            "Size 4 25.0HP 230V 3 phase output", "Size 4 25.0HP 460V 3 phase output", "Size 4 30.0HP 460V 3 phase output", "Size 4 40.0HP 460V 3 phase output",
            "Size 4 50.0HP 460V 3 phase output", "Size 4 30.0HP 600V 3 phase output", "Size 4 40.0HP 600V 3 phase output", "Size 4 60.0HP 600V 3 phase output",
            "Size 5 30.0HP 230V 3 phase output", "Size 5 40.0HP 230V 3 phase output", "Size 5 50.0HP 230V 3 phase output", "Size 5 60.0HP 230V 3 phase output",
            "Size 5 60.0HP 460V 3 phase output", "Size 5 75.0HP 460V 3 phase output", "Size 5 100.0HP 460V 3 phase output", "Size 5 150.0HP 460V 3 phase output",
            "Size 5 75.0HP 525V 3 phase output", "Size 5 100.0HP 525V 3 phase output", "Size 5 120.0HP 525V 3 phase output", "Size 6 75.0HP 230V 3 phase output",
            "Size 6 100.0HP 230V 3 phase output", "Size 6 120.0HP 230V 3 phase output", "Size 6 160.0HP 460V 3 phase output", "Size 6 200.0HP 460V 3 phase output",
            "Size 6 250.0HP 460V 3 phase output", "Size 6 150.0HP 525V 3 phase output", "Size 6 200.0HP 525V 3 phase output", "Size 6 250.0HP 525V 3 phase output" };

        /// <summary>
        /// One string pair per rating position. When P240 changes, [0] becomes P108's max, default
        /// and current value, and [1] becomes P108's min. The file constructor also compares [0]
        /// with the loaded P108 default. Pair 1, {"4.3", "0.8"}, equals P108's initial limits in
        /// Initialize_RP_G1, consistent with P240's DefaultIndex of 1.
        /// </summary>
        private string[][] RatingData = new string[][] { new string[] { "2.3", "0.4" }, new string[] { "4.3", "0.8" }, new string[] { "7.0", "1.4" },
            new string[] { "7.0", "1.4" }, new string[] { "10.5", "2.1" }, new string[] { "2.2", "0.4" }, new string[] { "4.1", "0.8" },
            new string[] { "5.8", "1.1" }, new string[] { "9.5", "1.9" }, new string[] { "1.7", "0.4" }, new string[] { "3.1", "0.6" },
            new string[] { "4.1", "0.8" }, new string[] { "5.8", "1.2" }, new string[] { "9.0", "1.8" }, new string[] { "14.0", "2.8" },
            new string[] { "18.0", "3.6" }, new string[] { "25.0", "5.0" }, new string[] { "14.0", "2.8" }, new string[] { "18.0", "3.6" },
            new string[] { "25.0", "5.0" }, new string[] { "30.0", "6.0" }, new string[] { "14.0", "2.8" }, new string[] { "18.0", "3.6" },
            new string[] { "24.0", "4.8" }, new string[] { "39.0", "7.8" }, new string[] { "46.0", "9.2" }, new string[] { "61.0", "12.2" },
            new string[] { "72.0", "14.4" }, new string[] { "39.0", "7.8" }, new string[] { "46.0", "9.2" }, new string[] { "61.0", "12.2" },
            new string[] { "72.0", "14.4" }, new string[] { "39.0", "7.8" }, new string[] { "46.0", "9.2" }, new string[] { "62.0", "12.4" },
            new string[] { "89.0", "17.8" }, new string[] { "110.0", "22.0" }, new string[] { "150.0", "30.0" }, new string[] { "180.0", "36.0" },
            new string[] { "90.0", "18.0" }, new string[] { "110.0", "22.0" }, new string[] { "150.0", "30.0" }, new string[] { "180.0", "36.0" },
            new string[] { "90.0", "18.0" }, new string[] { "110.0", "22.0" }, new string[] { "150.0", "30.0" }, new string[] { "202.0", "40.4" },
            new string[] { "240.0", "48.0" }, new string[] { "300.0", "60.0" }, new string[] { "202.0", "40.4" }, new string[] { "240.0", "48.0" },
            new string[] { "300.0", "60.0" }, new string[] { "202.0", "40.4" }, new string[] { "240.0", "48.0" }, new string[] { "270.0", "54.0" } };

        /// <summary>
        /// P405 default and current value for each rating position, applied when P240 changes.
        /// Entry 1, "0.75", equals P405's initial default, and every entry lies inside P405's 0.50
        /// to 0.99 range.
        /// </summary>
        private string[] Rated_PF = new string[] { "0.73", "0.75", "0.78", "0.78", "0.80", "0.75", "0.78", "0.80", "0.82", "0.69", "0.78", "0.80",
            "0.82", "0.85", "0.85", "0.85", "0.85", "0.85", "0.86", "0.86", "0.86", "0.78", "0.79", "0.79", "0.88", "0.88", "0.88", "0.88", "0.88",
            "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.88", "0.89", "0.89", "0.90", "0.90", "0.89", "0.89", "0.90",
            "0.89", "0.89", "0.90", "0.90", "0.92", "0.93", "0.90", "0.92", "0.93" };

        /// <summary>
        /// Builds a fresh set. The range and list setup read ParaSetInformation.PowerUnit to choose
        /// 50 or 60 Hz limits and the kW or HP rating list, so the unit in effect at this point
        /// fixes those choices.
        /// </summary>
        public Para_3GVW(string language, string powerUnit)
            : base(language, powerUnit)
        {
            // Runs before the parameter setup so that DriveType, the per-group counts and the
            // default description texts are already set. ImportLangText is constructed with that
            // DriveType.
            Initialize_NecessaryVariables();

            // Initialize Range Parameters
            Initialize_RangeParameter(true);
            Initialize_ListParameter(true);

            // Runs after both Initialize calls, so the description step sees parameters that
            // already carry their GroupNO, ParaNO and lists.
            Initialize_LangDescription();
        }

        /// <summary>
        /// Builds a set from file data. It runs the same initialization as the fresh constructor,
        /// lets Read_ParaSet_File overwrite the values, and then applies migrations chosen by
        /// ParaFileVersion.
        /// </summary>
        public Para_3GVW(string dataFromFile, string fileFolder, string fileName, int fileVersion)
             : base(dataFromFile, fileFolder, fileName, fileVersion)
        {
            Initialize_NecessaryVariables();

            // Initialize Range Parameters
            Initialize_RangeParameter(true);
            Initialize_ListParameter(true);

            Initialize_LangDescription();
            // Must follow the Initialize calls. The file supplies only value strings, units and
            // list indices, while GroupNO, ParaNO, ReadOnly and ParameterList come from
            // initialization and are not touched by the reader.
            Read_ParaSet_File();

            if (ParaSetInformation.Hours_Minutes_Valid)
            {
                // P239's list has a single read-only entry, and that entry is replaced by the
                // stored hours text. When the flag is false, the "0 h 0 m" placeholder from
                // Initialize_LP_G2 remains.
                ListParameters[1][(int)LI_G2.P239].ParameterList[0] = ParaSetInformation.Hours_Info;
            }

            int SMInductance;
            // Files up to version 200 need P405, which is RangeParameters[3][2], migrated. In both
            // branches its limits are forced to 0.50 to 0.99 with default 0.85.
            if (ParaFileVersion <= 200)
            {
                if (ParaSetInformation.Group5_6_Valid)
                {
                    // The integer from extra slot (0, 4) becomes the digits after "0." in P405's
                    // new current value, so 85 gives "0.85".
                    SMInductance = ReadExtraPara_IV(0, 4);

                    //---------------------------------------------------------
                    int DecimalTemp = (int)(double.Parse(RangeParameters[3][2].CurrentValue, MainForm.us.NumberFormat) * 1000);

                    // DecimalTemp was taken from the old P405 text times 1000 and truncated, so
                    // "1.234" gives 1234. It is captured before the current value is overwritten
                    // below and is later stored in extra slot (0, 5).
                    RangeParameters[3][2].DefaultValue = "0.85";
                    RangeParameters[3][2].MaxValue = "0.99";
                    RangeParameters[3][2].MinValue = "0.50";
                    RangeParameters[3][2].CurrentValue = "0." + System.Convert.ToString(
                        SMInductance);
                    //---------------------------------------------------------
                    SMInductance = ReadExtraPara_IV(0, 5);
                    // Slot 5 was read before either write, so its old value moves into slot 4
                    // (whose value was used for P405 above) without being lost. Slot 5 then
                    // receives DecimalTemp.
                    WriteExtraPara_IV(SMInductance, 0, 4);
                    WriteExtraPara_IV(DecimalTemp, 0, 5);
                    //----------------------------------------------------------
                    SMInductance = ReadExtraPara_IV(0, 2);
                    // The value in extra slot (0, 2) is scaled by ten in place, so 12 becomes 120.
                    SMInductance *= 10;
                    WriteExtraPara_IV(SMInductance, 0, 2);
                }
                else
                {
                    // Without valid group 5/6 data there is nothing to carry over, so P405 simply
                    // takes 0.85 as its current value.
                    RangeParameters[3][2].DefaultValue = "0.85";
                    RangeParameters[3][2].MaxValue = "0.99";
                    RangeParameters[3][2].MinValue = "0.50";
                    RangeParameters[3][2].CurrentValue = "0.85";
                }
            }

            // Size and Voltage are refreshed from the loaded parameters before the P224 list is
            // rebuilt.
            ParaSetInformation.Size = Get_SizeNO();
            ParaSetInformation.Voltage = Get_Voltage();
            // Rebuilds P224's choices for the loaded P109. Convert.ToInt32 on a string needs
            // P109's text to be an integer such as "50"; "50.0" would throw.
            Set_CorrectP224ParaList(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), false, (int)LI_G2.P224);

            #region PowerRating Correct for old ParaSet
            // Checks that the stored rating index agrees with the loaded P108 default. The test
            // compares RatingData[index][0] as text, so "3.10" and "3.1" count as different.
            int SelectedIndex = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
            if (RatingData[SelectedIndex][0] != ReadRangePara_Default_DV(0, (int)RI_G1.P108))
            {
                // On a mismatch, indices 9 to 15 move up by 5 and indices above 15 move up by 8;
                // indices 0 to 8 stay. For example, 10 becomes 15 and 16 becomes 24.
                if (SelectedIndex > 15)
                {
                    SelectedIndex = SelectedIndex + 8;
                }
                else if (SelectedIndex > 8)
                {
                    SelectedIndex = SelectedIndex + 5;
                }
                // Runs on every load, after the version conversions inside Read_ParaSet_File have
                // already been applied to P240.
                WriteListPara_CurrentIndex(1, (int)LI_G2.P240, SelectedIndex);
            }
            #endregion
        }

        /// <summary>
        /// Reads values from MetaDataFromFile sequentially with one running index i, so the file
        /// layout must match the group sizes and member order exactly. After reading, it runs
        /// version-specific conversions.
        /// </summary>
        protected override void Read_ParaSet_File()
        {
            // The first six strings of MetaDataFromFile are not consumed here; parameter records
            // start at position 6.
            int i = 6;
            #region RI
            for (int GroupIndex = 0; GroupIndex < RangeParameters.Length; GroupIndex++)
            {
                for (int ParaIndex = 0; ParaIndex < RangeParameters[GroupIndex].Length; ParaIndex++)
                {
                    // Each range parameter takes five strings in a fixed order: default, max, min,
                    // current and unit. With groups of 10, 24, 8 and 7 that is 245 strings, so in
                    // a version-300 file the list records start at position 251.
                    RangeParameters[GroupIndex][ParaIndex].DefaultValue = MetaDataFromFile[i++];
                    RangeParameters[GroupIndex][ParaIndex].MaxValue = MetaDataFromFile[i++];
                    RangeParameters[GroupIndex][ParaIndex].MinValue = MetaDataFromFile[i++];
                    RangeParameters[GroupIndex][ParaIndex].CurrentValue = MetaDataFromFile[i++];
                    RangeParameters[GroupIndex][ParaIndex].ParameterUnit = MetaDataFromFile[i++];
                    // Files older than version 300 hold two more five-string records after P308
                    // that this layout does not use. Skipping them moves the list records to
                    // position 261.
                    if (ParaFileVersion < 300)
                    {
                        if ((2 == GroupIndex)
                            && ((int)RI_G3.P308 == ParaIndex))
                        {
                            i = i + 10;
                        }
                    }
                }
            }
            #endregion

            #region LI
            for (int GroupIndex = 0; GroupIndex < ListParameters.Length; GroupIndex++)
            {
                for (int ParaIndex = 0; ParaIndex < ListParameters[GroupIndex].Length; ParaIndex++)
                {
                    // Pre-300 files do not store P309 in group 3. Its indices are set to 0 and i
                    // is not advanced, so the following records stay aligned.
                    if ((ParaFileVersion < 300) && (2 == GroupIndex) && (ParaIndex == 0))
                    {
                        ListParameters[GroupIndex][ParaIndex].DefaultIndex = 0;
                        ListParameters[GroupIndex][ParaIndex].CurrentIndex = 0;
                    }
                    else
                    {
                        // Each list parameter takes two strings: default index, then current
                        // index. Convert.ToInt32 throws if either is not integer text.
                        ListParameters[GroupIndex][ParaIndex].DefaultIndex = System.Convert.ToInt32(MetaDataFromFile[i++]);
                        ListParameters[GroupIndex][ParaIndex].CurrentIndex = System.Convert.ToInt32(MetaDataFromFile[i++]);
                    }
                }
            }
            #endregion

            // Pre-300 files pass through Convert2xxTo300 with 13 and P240's slot after all records
            // have been read.
            if (ParaFileVersion < 300)
            {
                Convert2xxTo300(13, (int)LI_G2.P240);
            }
            // For files up to version 200, ".0" is appended to all four value strings of P231 and
            // P234, so "100" becomes "100.0". This matches the one-decimal form Initialize_RP_G2
            // and Convert_Edit_String give them.
            if (ParaFileVersion <= 200)
            {
                RangeParameters[1][(int)RI_G2.P231].DefaultValue = RangeParameters[1][(int)RI_G2.P231].DefaultValue + ".0";
                RangeParameters[1][(int)RI_G2.P231].MaxValue = RangeParameters[1][(int)RI_G2.P231].MaxValue + ".0";
                RangeParameters[1][(int)RI_G2.P231].MinValue = RangeParameters[1][(int)RI_G2.P231].MinValue + ".0";
                RangeParameters[1][(int)RI_G2.P231].CurrentValue = RangeParameters[1][(int)RI_G2.P231].CurrentValue + ".0";

                RangeParameters[1][(int)RI_G2.P234].DefaultValue = RangeParameters[1][(int)RI_G2.P234].DefaultValue + ".0";
                RangeParameters[1][(int)RI_G2.P234].MaxValue = RangeParameters[1][(int)RI_G2.P234].MaxValue + ".0";
                RangeParameters[1][(int)RI_G2.P234].MinValue = RangeParameters[1][(int)RI_G2.P234].MinValue + ".0";
                RangeParameters[1][(int)RI_G2.P234].CurrentValue = RangeParameters[1][(int)RI_G2.P234].CurrentValue + ".0";
            }

            // Before version 200, P240's index referred to Para_Drive.PowerRatingList_kW_V104. The
            // index is remapped by finding the same text in this class's kW list, whatever the
            // power unit.
            if (ParaFileVersion < 200)
            {
                int SelectedIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;
                string PowerRating = Para_Drive.PowerRatingList_kW_V104[SelectedIndex];

                // The loop does not stop at a match, so text found twice ends on its last
                // position. Text not found leaves the old index as it is.
                for (int RatingIndex = 0; RatingIndex < PowerRatingList_kW.Length; RatingIndex++)
                {
                    if (PowerRating == PowerRatingList_kW[RatingIndex])
                    {
                        ListParameters[1][(int)LI_G2.P240].CurrentIndex = RatingIndex;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the rating text from whichever list P240 currently shows, kW or HP.
        /// </summary>
        public override string Get_PowerRatingText()
        {
            int SelectedIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;
            return ListParameters[1][(int)LI_G2.P240].ParameterList[SelectedIndex];
        }

        /// <summary>
        /// Returns the kW text for P240's index even when the HP list is shown. This works because
        /// both tables share positions.
        /// </summary>
        public override string Get_PowerRatingText_kW()
        {
            int SelectedIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;
            return PowerRatingList_kW[SelectedIndex];
        }

        /// <summary>
        /// Maps a GroupNO of 1 to 4 and a row number to a slot in the matching enum. It returns
        /// true for a range parameter and false for a list parameter. GroupNO is never changed even
        /// though it is passed by ref.
        /// </summary>
        public override bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            // A row with no case, such as row 11 of group 4 or any row of another group, leaves
            // ParaIndex as the caller passed it and returns true.
            bool IsDVPara = true;
            switch (GroupNO)
            {
                // In group 1, rows 1 to 12 equal the parameter number, rows 13 to 17 are P1130 to
                // P1134, and row 18 is P114. That makes 18 rows, which equals Number_AP[0] = 10
                // range plus 8 list parameters.
                case 1:
                    #region (int)ParaSetInformation_GroupIndex.FSD
                    switch (RowNO)
                    {
                        #region G1-DV
                        case 1:
                            ParaIndex = (int)RI_G1.P101;
                            IsDVPara = true;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G1.P102;
                            IsDVPara = true;
                            break;
                        case 3:
                            ParaIndex = (int)RI_G1.P103;
                            IsDVPara = true;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G1.P104;
                            IsDVPara = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G1.P107;
                            IsDVPara = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G1.P108;
                            IsDVPara = true;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G1.P109;
                            IsDVPara = true;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G1.P110;
                            IsDVPara = true;
                            break;
                        case 11:
                            ParaIndex = (int)RI_G1.P111;
                            IsDVPara = true;
                            break;
                        case 18:
                            ParaIndex = (int)RI_G1.P114;
                            IsDVPara = true;
                            break;
                        #endregion
                        #region G1-IV
                        case 5:
                            ParaIndex = (int)LI_G1.P105;
                            IsDVPara = false;
                            break;
                        case 6:
                            ParaIndex = (int)LI_G1.P106;
                            IsDVPara = false;
                            break;
                        case 12:
                            ParaIndex = (int)LI_G1.P112;
                            IsDVPara = false;
                            break;
                        case 13:
                            ParaIndex = (int)LI_G1.P1130;
                            IsDVPara = false;
                            break;
                        case 14:
                            ParaIndex = (int)LI_G1.P1131;
                            IsDVPara = false;
                            break;
                        case 15:
                            ParaIndex = (int)LI_G1.P1132;
                            IsDVPara = false;
                            break;
                        case 16:
                            ParaIndex = (int)LI_G1.P1133;
                            IsDVPara = false;
                            break;
                        case 17:
                            ParaIndex = (int)LI_G1.P1134;
                            IsDVPara = false;
                            break;
                        #endregion
                    }
                    #endregion
                    break;
                case 2:
                    #region (int)ParaSetInformation_GroupIndex.Control
                    // In group 2, P212 and P214 each take two rows, high half first. So row 12 is
                    // P212H, 13 is P212L, 14 is P213, 15 is P214H, 16 is P214L, and so on up to
                    // row 42 for P240. The 42 rows equal 24 range plus 18 list parameters.
                    switch (RowNO)
                    {
                        #region G2-DV
                        case 1:
                            ParaIndex = (int)RI_G2.P201;
                            IsDVPara = true;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G2.P202;
                            IsDVPara = true;
                            break;
                        case 3:
                            ParaIndex = (int)RI_G2.P203;
                            IsDVPara = true;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G2.P204;
                            IsDVPara = true;
                            break;
                        case 5:
                            ParaIndex = (int)RI_G2.P205;
                            IsDVPara = true;
                            break;
                        case 6:
                            ParaIndex = (int)RI_G2.P206;
                            IsDVPara = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G2.P207;
                            IsDVPara = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G2.P208;
                            IsDVPara = true;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G2.P209;
                            IsDVPara = true;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G2.P210;
                            IsDVPara = true;
                            break;
                        case 12:
                            // The high half comes first and the low half, held at slot 23, follows
                            // on row 13.
                            ParaIndex = (int)RI_G2.P212H;
                            IsDVPara = true;
                            break;
                        case 13:
                            ParaIndex = (int)RI_G2.P212L;
                            IsDVPara = true;
                            break;
                        case 15:
                            ParaIndex = (int)RI_G2.P214H;
                            IsDVPara = true;
                            break;
                        case 16:
                            ParaIndex = (int)RI_G2.P214L;
                            IsDVPara = true;
                            break;
                        case 18:
                            ParaIndex = (int)RI_G2.P216;
                            IsDVPara = true;
                            break;
                        case 22:
                            ParaIndex = (int)RI_G2.P220;
                            IsDVPara = true;
                            break;
                        case 23:
                            ParaIndex = (int)RI_G2.P221;
                            IsDVPara = true;
                            break;
                        case 27:
                            ParaIndex = (int)RI_G2.P225;
                            IsDVPara = true;
                            break;
                        case 29:
                            ParaIndex = (int)RI_G2.P227;
                            IsDVPara = true;
                            break;
                        case 31:
                            ParaIndex = (int)RI_G2.P229;
                            IsDVPara = true;
                            break;
                        case 33:
                            ParaIndex = (int)RI_G2.P231;
                            IsDVPara = true;
                            break;
                        case 34:
                            ParaIndex = (int)RI_G2.P232;
                            IsDVPara = true;
                            break;
                        case 36:
                            ParaIndex = (int)RI_G2.P234;
                            IsDVPara = true;
                            break;
                        case 39:
                            ParaIndex = (int)RI_G2.P237;
                            IsDVPara = true;
                            break;
                        #endregion
                        #region G2-IV
                        // Group 2 list rows are interleaved with the range rows by parameter
                        // number, so the row sequence runs 10 (range), 11 (list), 12 (range).
                        case 11:
                            ParaIndex = (int)LI_G2.P211;
                            IsDVPara = false;
                            break;
                        case 14:
                            ParaIndex = (int)LI_G2.P213;
                            IsDVPara = false;
                            break;
                        case 17:
                            ParaIndex = (int)LI_G2.P215;
                            IsDVPara = false;
                            break;
                        case 19:
                            ParaIndex = (int)LI_G2.P217;
                            IsDVPara = false;
                            break;
                        case 20:
                            ParaIndex = (int)LI_G2.P218;
                            IsDVPara = false;
                            break;
                        case 21:
                            ParaIndex = (int)LI_G2.P219;
                            IsDVPara = false;
                            break;
                        case 24:
                            ParaIndex = (int)LI_G2.P222;
                            IsDVPara = false;
                            break;
                        case 25:
                            ParaIndex = (int)LI_G2.P223;
                            IsDVPara = false;
                            break;
                        case 26:
                            ParaIndex = (int)LI_G2.P224;
                            IsDVPara = false;
                            break;
                        case 28:
                            ParaIndex = (int)LI_G2.P226;
                            IsDVPara = false;
                            break;
                        case 30:
                            ParaIndex = (int)LI_G2.P228;
                            IsDVPara = false;
                            break;
                        case 32:
                            ParaIndex = (int)LI_G2.P230;
                            IsDVPara = false;
                            break;
                        case 35:
                            ParaIndex = (int)LI_G2.P233;
                            IsDVPara = false;
                            break;
                        case 37:
                            ParaIndex = (int)LI_G2.P235;
                            IsDVPara = false;
                            break;
                        case 38:
                            ParaIndex = (int)LI_G2.P236;
                            IsDVPara = false;
                            break;
                        case 40:
                            ParaIndex = (int)LI_G2.P238;
                            IsDVPara = false;
                            break;
                        case 41:
                            ParaIndex = (int)LI_G2.P239;
                            IsDVPara = false;
                            break;
                        case 42:
                            ParaIndex = (int)LI_G2.P240;
                            IsDVPara = false;
                            break;
                        #endregion
                    }
                    #endregion
                    break;
                case 3:
                    #region (int)ParaSetInformation_GroupIndex.Input
                    // Group 3 has range rows 1 to 8 and the list row 9, 9 rows in all.
                    switch (RowNO)
                    {
                        #region G3-DV
                        case 1:
                            ParaIndex = (int)RI_G3.P301;
                            IsDVPara = true;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G3.P302;
                            IsDVPara = true;
                            break;
                        case 3:
                            ParaIndex = (int)RI_G3.P303;
                            IsDVPara = true;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G3.P304;
                            IsDVPara = true;
                            break;
                        case 5:
                            ParaIndex = (int)RI_G3.P305;
                            IsDVPara = true;
                            break;
                        case 6:
                            ParaIndex = (int)RI_G3.P306;
                            IsDVPara = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G3.P307;
                            IsDVPara = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G3.P308;
                            IsDVPara = true;
                            break;
                        #endregion
                        #region G3-IV
                        case 9:
                            ParaIndex = (int)LI_G3.P309;
                            IsDVPara = false;
                            break;
                        #endregion
                    }
                    #endregion
                    break;
                case 4:
                    #region (int)ParaSetInformation_GroupIndex.Analog
                    // Group 4 has list parameters on rows 1, 2 and 6 and range parameters on the
                    // rest, 10 rows in all.
                    switch (RowNO)
                    {
                        #region G4-DV
                        case 3:
                            ParaIndex = (int)RI_G4.P403;
                            IsDVPara = true;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G4.P404;
                            IsDVPara = true;
                            break;
                        case 5:
                            ParaIndex = (int)RI_G4.P405;
                            IsDVPara = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G4.P407;
                            IsDVPara = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G4.P408;
                            IsDVPara = true;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G4.P409;
                            IsDVPara = true;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G4.P410;
                            IsDVPara = true;
                            break;
                        #endregion
                        #region G4-IV
                        case 1:
                            ParaIndex = (int)LI_G4.P401;
                            IsDVPara = false;
                            break;
                        case 2:
                            ParaIndex = (int)LI_G4.P402;
                            IsDVPara = false;
                            break;
                        case 6:
                            ParaIndex = (int)LI_G4.P406;
                            IsDVPara = false;
                            break;
                        #endregion
                    }
                    #endregion
                    break;
                default:
                    break;
            }
            // Returns the flag set by the matched case, or true if no case matched.
            return IsDVPara;
        }

        /// <summary>
        /// Sets text, ReadOnly, GroupNO, ParaNO and DefaultIndex for group 1 lists. CurrentIndex is
        /// not set here; it comes from the file or from the drive.
        /// </summary>
        private void Initialize_LP_G1()
        {
            // P105:
            ListParameters[0][0].ParameterList = new string[] { "0: Ramp to stop (mains ride thro)", "1: Coast to stop", "2: Ramp to stop (Fast-Stop mode)" };
            ListParameters[0][0].ReadOnly = false;
            // ParaNO is the key WriteParaSet_ConvertInternalValue switches on, so each value must
            // be unique within its GroupNO.
            ListParameters[0][0].GroupNO = 1; ListParameters[0][0].ParaNO = 5; ListParameters[0][0].DefaultIndex = 0;

            // P106:
            ListParameters[0][1].ParameterList = new string[] { "0: Disabled", "1: Enabled" };
            ListParameters[0][1].ReadOnly = false;
            ListParameters[0][1].GroupNO = 1; ListParameters[0][1].ParaNO = 6; ListParameters[0][1].DefaultIndex = 0;

            // P112:
            ListParameters[0][2].ParameterList = new string[] { "0: Terminal control", "1: Keypad control (fwd only)", "2: Keypad control (fwd/rev)", "3: Reserved", "4: Modbus Control" };
            ListParameters[0][2].ReadOnly = false;
            ListParameters[0][2].GroupNO = 1; ListParameters[0][2].ParaNO = 12; ListParameters[0][2].DefaultIndex = 0;

            // P1130:
            ListParameters[0][3].ParameterList = new string[] { "Trip log" };
            // P1130 shows only a fixed label. Its InternalValue_CurrentValue carries the packed
            // word that fills P1131 to P1134.
            ListParameters[0][3].ReadOnly = true;
            ListParameters[0][3].GroupNO = 1; ListParameters[0][3].ParaNO = 13; ListParameters[0][3].DefaultIndex = 0;

            //#number 1
            ListParameters[0][4].ParameterList = new string[] {"1","1 OI-b", "1 O-I", "1 E-trip", "1 O-Uolt"
                                                                 ,"1 U-Uolt", "1 O-t", "1 U-t", "1 F 4-20"
                                                                 ,"1 P-deF", "1 I.t-trP", "1 Ph-lb", "1 OL-br"
                                                                 ,"1 PS-trP"
                                                                 ,"1 SC-trP"
                                                                 ,"1 P-LOSS" };
            // 16 entries: index 0 is the bare slot number and 1 to 15 are codes, which matches the
            // 0 to 15 range of one 4-bit field. ParaNO 131 to 134 are the keys that pick which
            // field each slot receives.
            ListParameters[0][4].ReadOnly = true; ListParameters[0][4].GroupNO = 1; ListParameters[0][4].ParaNO = 131; ListParameters[0][4].DefaultIndex = 0;

            //#number 2
            ListParameters[0][5].ParameterList = new string[] {"2","2 OI-b", "2 O-I", "2 E-trip", "2 O-Uolt"
                                                                 ,"2 U-Uolt", "2 O-t", "2 U-t", "2 F 4-20"
                                                                 ,"2 P-deF", "2 I.t-trP", "2 Ph-lb", "2 OL-br"
                                                                 ,"2 PS-trP"
                                                                 ,"2 SC-trP"
                                                                 ,"2 P-LOSS" };

            // Same 16-entry layout as the first slot, with ParaNO 132 selecting the third 4-bit
            // field from the low end.
            ListParameters[0][5].ReadOnly = true; ListParameters[0][5].GroupNO = 1; ListParameters[0][5].ParaNO = 132; ListParameters[0][5].DefaultIndex = 0;

            //#number 3
            ListParameters[0][6].ParameterList = new string[] {"3","3 OI-b", "3 O-I", "3 E-trip", "3 O-Uolt"
                                                                 ,"3 U-Uolt", "3 O-t", "3 U-t", "3 F 4-20"
                                                                 ,"3 P-deF", "3 I.t-trP", "3 Ph-lb", "3 OL-br"
                                                                 ,"3 PS-trP"
                                                                 ,"3 SC-trP"
                                                                 ,"3 P-LOSS" };

            // ParaNO 133 selects the second 4-bit field from the top of the packed word.
            ListParameters[0][6].ReadOnly = true; ListParameters[0][6].GroupNO = 1; ListParameters[0][6].ParaNO = 133; ListParameters[0][6].DefaultIndex = 0;

            //#number 4
            ListParameters[0][7].ParameterList = new string[] {"4","4 OI-b", "4 O-I", "4 E-trip", "4 O-Uolt"
                                                                 ,"4 U-Uolt", "4 O-t", "4 U-t", "4 F 4-20"
                                                                 ,"4 P-deF", "4 I.t-trP", "4 Ph-lb", "4 OL-br"
                                                                 ,"4 PS-trP"
                                                                 ,"4 SC-trP"
                                                                 ,"4 P-LOSS" };

            // ParaNO 134 takes the highest field, which is the word divided by 4096.
            ListParameters[0][7].ReadOnly = true; ListParameters[0][7].GroupNO = 1; ListParameters[0][7].ParaNO = 134; ListParameters[0][7].DefaultIndex = 0;
        }

        /// <summary>
        /// Fills group 2 lists. The slot order must match LI_G2: P211 at 0 through P240 at 17.
        /// </summary>
        private void Initialize_LP_G2()
        {
            ListParameters[1][0].ParameterList = new string[] { "0: Drive Enabled", "1: Drive healthy", "2: Motor at target speed", "3: Motor speed > 0", "4: Motor speed > limit", 
                                                                "5: Motor torque > limit", "6: 2nd Analog Input > limit", "7: Motor Speed", 
                                                                "8: Motor torque", "9: Motor power (kW)", "10: Motor current"};
            // ModifyParaSet reacts to indices 4, 5 and 6, the three "> limit" choices, by
            // resetting P212H's max. Default 7 is "7: Motor Speed".
            ListParameters[1][0].ReadOnly = false; ListParameters[1][0].GroupNO = 2; ListParameters[1][0].ParaNO = 11; ListParameters[1][0].DefaultIndex = 7;

            ListParameters[1][1].ParameterList = new string[] { "0: Drive Enabled", "1: Drive healthy", "2: Motor at target speed", "3: Motor speed > 0", "4: Motor speed > limit", 
                                                                "5: Motor torque > limit", "6: 2nd Analog Input > limit"};
            // P213 has the same first seven choices as P211. Indices 4 to 6 drive P214H in
            // ModifyParaSet.
            ListParameters[1][1].ReadOnly = false; ListParameters[1][1].GroupNO = 2; ListParameters[1][1].ParaNO = 13; ListParameters[1][1].DefaultIndex = 1;

            ListParameters[1][2].ParameterList = new string[] { "0: Normally Open (NO)", "1: Normally Closed (NC)" };
            ListParameters[1][2].ReadOnly = false; ListParameters[1][2].GroupNO = 2; ListParameters[1][2].ParaNO = 15; ListParameters[1][2].DefaultIndex = 0;

            ListParameters[1][3].ParameterList = new string[] { "Edge - r", "Auto - 0", "Auto - 1", "Auto - 2", "Auto - 3", "Auto - 4", "Auto - 5" };
            ListParameters[1][3].ReadOnly = false; ListParameters[1][3].GroupNO = 2; ListParameters[1][3].ParaNO = 17; ListParameters[1][3].DefaultIndex = 1;

            ListParameters[1][4].ParameterList = new string[] { "0: Disable", "1: Enable" };
            ListParameters[1][4].ReadOnly = false; ListParameters[1][4].GroupNO = 2; ListParameters[1][4].ParaNO = 18; ListParameters[1][4].DefaultIndex = 0;

            ListParameters[1][5].ParameterList = new string[] { "0: Minimum speed (Edge-r)", "1: Previous speed (Edge-r)",
                                                                "2: Minimum speed (Auto-run)", "3: Previous speed (Auto-run)" };
            ListParameters[1][5].ReadOnly = false; ListParameters[1][5].GroupNO = 2; ListParameters[1][5].ParaNO = 19; ListParameters[1][5].DefaultIndex = 1;

            ListParameters[1][6].ParameterList = new string[] { "0: 2nd Analog Input", "1: Motor Speed", "2: Motor Output Torque", "3:Motor Output Current" };
            ListParameters[1][6].ReadOnly = false; ListParameters[1][6].GroupNO = 2; ListParameters[1][6].ParaNO = 22; ListParameters[1][6].DefaultIndex = 0;

            ListParameters[1][7].ParameterList = new string[] { "0: Disable", "1: Enable + low braking power", "2: Enable + high braking power", "3: Enable + no protection"};
            ListParameters[1][7].ReadOnly = false; ListParameters[1][7].GroupNO = 2; ListParameters[1][7].ParaNO = 23; ListParameters[1][7].DefaultIndex = 0;

            // Starts from the first entry of the base P224 tables. Set_CorrectP224ParaList later
            // replaces the list for the actual P109, and ModifyParaSet compares the selected text
            // against "4 kHz".
            ListParameters[1][8].ParameterList = P224List_S1_S2_230[0];
            ListParameters[1][8].ReadOnly = false; ListParameters[1][8].GroupNO = 2; ListParameters[1][8].ParaNO = 24; ListParameters[1][8].DefaultIndex = P224_DefaultIndex[0];

            ListParameters[1][9].ParameterList = new string[] { "t 9600bps", "t 19200bps", "t 38400bps", "t 57600bps", "t 115200bps", "r 9600bps", "r 19200bps", "r 38400bps", "r 57600bps", "r 115200bps" };
            // Default index 4 is "t 115200bps".
            ListParameters[1][9].ReadOnly = false; ListParameters[1][9].GroupNO = 2; ListParameters[1][9].ParaNO = 26; ListParameters[1][9].DefaultIndex = 4;

            ListParameters[1][10].ParameterList = new string[] { "0: Slave mode", "1: Master mode" };
            ListParameters[1][10].ReadOnly = false; ListParameters[1][10].GroupNO = 2; ListParameters[1][10].ParaNO = 28; ListParameters[1][10].DefaultIndex = 0;

            ListParameters[1][11].ParameterList = new string[] { "0...24V", "0...10V", "-10V...10V", "-24V...24V" };
            ListParameters[1][11].ReadOnly = false; ListParameters[1][11].GroupNO = 2; ListParameters[1][11].ParaNO = 30; ListParameters[1][11].DefaultIndex = 0;

            ListParameters[1][12].ParameterList = new string[] { "0/24V(digital input)", "0...10V", "4...20mA", "0...20mA" };
            ListParameters[1][12].ReadOnly = false; ListParameters[1][12].GroupNO = 2; ListParameters[1][12].ParaNO = 33; ListParameters[1][12].DefaultIndex = 0;

            ListParameters[1][13].ParameterList = new string[] { "0: Disable", "1: Using P2-29 preset scaling value", "2: (Slave speed x P2-29) + Bi-An input", "3: (Slave speed x P2-29) x Bi-An input" };
            ListParameters[1][13].ReadOnly = false; ListParameters[1][13].GroupNO = 2; ListParameters[1][13].ParaNO = 35; ListParameters[1][13].DefaultIndex = 0;

            ListParameters[1][14].ParameterList = new string[] { "0...10V", "4...20mA", "10...0V", "20...4mA" };
            ListParameters[1][14].ReadOnly = false; ListParameters[1][14].GroupNO = 2; ListParameters[1][14].ParaNO = 36; ListParameters[1][14].DefaultIndex = 0;

            ListParameters[1][15].ParameterList = new string[] { "0: Unlocked", "1: Locked" };
            ListParameters[1][15].ReadOnly = false; ListParameters[1][15].GroupNO = 2; ListParameters[1][15].ParaNO = 38; ListParameters[1][15].DefaultIndex = 0;

            ListParameters[1][16].ParameterList = new string[] { "0 h 0 m" };
            // A read-only list with one entry whose text is rewritten with hours and minutes from
            // file or drive data.
            ListParameters[1][16].ReadOnly = true; ListParameters[1][16].GroupNO = 2; ListParameters[1][16].ParaNO = 39; ListParameters[1][16].DefaultIndex = 0;

            // The unit in effect at this point picks the kW or HP table.
            // WriteParaSet_ConvertInternalValue chooses again after reading from the drive.
            ListParameters[1][17].ParameterList = (ParaSetInformation.PowerUnit == KW) ? PowerRatingList_kW : PowerRatingList_HP;
            // Default index 1 is the rating whose RatingData pair and Rated_PF entry equal P108's
            // and P405's initial values.
            ListParameters[1][17].ReadOnly = false; ListParameters[1][17].GroupNO = 2; ListParameters[1][17].ParaNO = 40; ListParameters[1][17].DefaultIndex = 1;
        }

        private void Initialize_LP_G3()
        {
            ListParameters[2][0].ParameterList = new string[] { "0: Disable", "1: Enable" };
            // The single group 3 list. Pre-300 files do not store it.
            ListParameters[2][0].ReadOnly = false; ListParameters[2][0].GroupNO = 3; ListParameters[2][0].ParaNO = 9; ListParameters[2][0].DefaultIndex = 0;
        }

        private void Initialize_LP_G4()
        {
            ListParameters[3][0].ParameterList = new string[] { "0: Speed control (vector)", "1: Torque control (vector)", "2: Speed control (V/f)" };
            // Default index 2 selects "2: Speed control (V/f)".
            ListParameters[3][0].ReadOnly = false; ListParameters[3][0].GroupNO = 4; ListParameters[3][0].ParaNO = 1; ListParameters[3][0].DefaultIndex = 2;

            ListParameters[3][1].ParameterList = new string[] { "0: Disable", "1: Enable" };
            // P402 is read-only even though it offers two choices.
            ListParameters[3][1].ReadOnly = true; ListParameters[3][1].GroupNO = 4; ListParameters[3][1].ParaNO = 2; ListParameters[3][1].DefaultIndex = 0;

            ListParameters[3][2].ParameterList = new string[] { "0: Preset value (P4-07)", "1: 1st analog input", "2: 2nd analog input", "3: Modbus RTU", "4: Master / Slave" };
            // P406's choice "0: Preset value (P4-07)" refers to the range parameter P407 in group
            // 4.
            ListParameters[3][2].ReadOnly = false; ListParameters[3][2].GroupNO = 4; ListParameters[3][2].ParaNO = 6; ListParameters[3][2].DefaultIndex = 0;
        }

        /// <summary>
        /// The start argument is not used. The base method is called with true before the four
        /// groups are filled and with false after, and that order must be kept.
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
        /// Fills RangeParameters[0] by literal slot in RI_G1 order. All values are culture-neutral
        /// strings with "." as the decimal point.
        /// </summary>
        private void Initialize_RP_G1()
        {
            #region G1
            //P101
            RangeParameters[0][0].DefaultValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            // P101's starting limits depend on the unit. ModifyParaSet replaces its max with the
            // smaller of five times P109 and P109's own max whenever P109 or P224 changes.
            RangeParameters[0][0].MaxValue = ParaSetInformation.PowerUnit == KW ? "250.0" : "300.0";
            RangeParameters[0][0].MinValue = "0.0";
            // The unit switches between HZ and RPM in ModifyParaSet when P110 changes, for P101,
            // P102, P111 and P202 to P210 together.
            RangeParameters[0][0].ParameterUnit = HZ;
            RangeParameters[0][0].GroupNO = 1;
            RangeParameters[0][0].ParaNO = 1;

            //P102
            RangeParameters[0][1].DefaultValue = "0.0";
            // P102's max equals P101's default. Editing P101 rewrites it.
            RangeParameters[0][1].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[0][1].MinValue = "0.0";
            RangeParameters[0][1].ParameterUnit = HZ;
            RangeParameters[0][1].GroupNO = 1;
            RangeParameters[0][1].ParaNO = 2;

            //P103
            RangeParameters[0][2].DefaultValue = "5.0";
            // Times such as P103 use a one-decimal default but a whole-number max.
            // Convert_Edit_String shows values of 10 or more without decimals.
            RangeParameters[0][2].MaxValue = "3000";
            RangeParameters[0][2].MinValue = "0.0";
            RangeParameters[0][2].ParameterUnit = "s";
            RangeParameters[0][2].GroupNO = 1;
            RangeParameters[0][2].ParaNO = 3;

            //P104
            RangeParameters[0][3].DefaultValue = "5.0";
            RangeParameters[0][3].MaxValue = "3000";
            RangeParameters[0][3].MinValue = "0.0";
            RangeParameters[0][3].ParameterUnit = "s";
            RangeParameters[0][3].GroupNO = 1;
            RangeParameters[0][3].ParaNO = 4;

            //P107
            RangeParameters[0][4].DefaultValue = "230";
            // ModifyParaSet for P240 resets this to 250, 600 or 500 depending on the rating's
            // voltage, and P107's value becomes P410's max.
            RangeParameters[0][4].MaxValue = "250";
            RangeParameters[0][4].MinValue = "20";
            RangeParameters[0][4].ParameterUnit = "V";
            RangeParameters[0][4].GroupNO = 1;
            RangeParameters[0][4].ParaNO = 7;

            //P108
            RangeParameters[0][5].DefaultValue = "4.3";
            // Default and max are both 4.3 and min is 0.8, which is RatingData[1] for default
            // rating index 1.
            RangeParameters[0][5].MaxValue = "4.3";
            RangeParameters[0][5].MinValue = "0.8";
            RangeParameters[0][5].ParameterUnit = "A";
            RangeParameters[0][5].GroupNO = 1;
            RangeParameters[0][5].ParaNO = 8;

            //P109
            RangeParameters[0][6].DefaultValue = (ParaSetInformation.PowerUnit == KW) ? "50" : "60";
            // Choosing "4 kHz" in P224 lowers this max from 500 to 250, and P109's current value
            // is clamped to it.
            RangeParameters[0][6].MaxValue = "500";
            RangeParameters[0][6].MinValue = "25";
            RangeParameters[0][6].ParameterUnit = HZ;
            RangeParameters[0][6].GroupNO = 1;
            RangeParameters[0][6].ParaNO = 9;

            //P110
            RangeParameters[0][7].DefaultValue = "0";
            RangeParameters[0][7].MaxValue = "3000";
            // The default 0 lies below the min of 375. Zero is the value that the speed
            // conversions and ModifyParaSet test for to keep speeds in Hz. ModifyParaSet for P109
            // resets the range to P109 times 6 up to P109 times 60.
            RangeParameters[0][7].MinValue = "375";
            RangeParameters[0][7].ParameterUnit = RPM;
            RangeParameters[0][7].GroupNO = 1;
            RangeParameters[0][7].ParaNO = 10;

            //P111
            RangeParameters[0][8].DefaultValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[0][8].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            // The min is the max with "-" prepended, giving "-50.0" or "-60.0". ModifyParaSet
            // rebuilds it the same way after P101 changes.
            RangeParameters[0][8].MinValue = "-" + RangeParameters[0][8].MaxValue;
            RangeParameters[0][8].ParameterUnit = HZ;
            RangeParameters[0][8].GroupNO = 1;
            RangeParameters[0][8].ParaNO = 11;

            //P114: Access Level
            RangeParameters[0][9].DefaultValue = "101";
            // Judge_AccessCodeCorrect compares P114 with P237, whose default is also 101.
            RangeParameters[0][9].MaxValue = "30000";
            RangeParameters[0][9].MinValue = "101";
            RangeParameters[0][9].ParameterUnit = null;
            RangeParameters[0][9].GroupNO = 1;
            RangeParameters[0][9].ParaNO = 14;
            #endregion
        }

        /// <summary>
        /// Fills RangeParameters[1] by literal slot in RI_G2 order. The P212 and P214 low halves
        /// come last.
        /// </summary>
        private void Initialize_RP_G2()
        {
            #region G2
            //P201
            RangeParameters[1][0].DefaultValue = "0";
            // Integer range 0 to 22. It has no scaling in Convert_RangePara_DV_IV.
            RangeParameters[1][0].MaxValue = "22";
            RangeParameters[1][0].MinValue = "0";
            RangeParameters[1][0].ParameterUnit = null;
            RangeParameters[1][0].GroupNO = 2;
            RangeParameters[1][0].ParaNO = 1;

            //P202
            RangeParameters[1][1].DefaultValue = "0.0";
            RangeParameters[1][1].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            // P202 to P208 are symmetric around zero. P209 and P210 below have min 0.0 instead.
            RangeParameters[1][1].MinValue = "-" + RangeParameters[1][1].MaxValue;
            RangeParameters[1][1].ParameterUnit = HZ;
            RangeParameters[1][1].GroupNO = 2;
            RangeParameters[1][1].ParaNO = 2;

            //P203
            RangeParameters[1][2].DefaultValue = "0.0";
            RangeParameters[1][2].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[1][2].MinValue = "-" + RangeParameters[1][2].MaxValue;
            RangeParameters[1][2].ParameterUnit = HZ;
            RangeParameters[1][2].GroupNO = 2;
            RangeParameters[1][2].ParaNO = 3;

            //P204
            RangeParameters[1][3].DefaultValue = "0.0";
            RangeParameters[1][3].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[1][3].MinValue = "-" + RangeParameters[1][3].MaxValue;
            RangeParameters[1][3].ParameterUnit = HZ;
            RangeParameters[1][3].GroupNO = 2;
            RangeParameters[1][3].ParaNO = 4;

            //P205
            RangeParameters[1][4].DefaultValue = "0.0";
            RangeParameters[1][4].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[1][4].MinValue = "-" + RangeParameters[1][4].MaxValue;
            RangeParameters[1][4].ParameterUnit = HZ;
            RangeParameters[1][4].GroupNO = 2;
            RangeParameters[1][4].ParaNO = 5;

            //P206
            RangeParameters[1][5].DefaultValue = "0.0";
            RangeParameters[1][5].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[1][5].MinValue = "-" + RangeParameters[1][5].MaxValue;
            RangeParameters[1][5].ParameterUnit = HZ;
            RangeParameters[1][5].GroupNO = 2;
            RangeParameters[1][5].ParaNO = 6;

            //P207
            RangeParameters[1][6].DefaultValue = "0.0";
            RangeParameters[1][6].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[1][6].MinValue = "-" + RangeParameters[1][6].MaxValue;
            RangeParameters[1][6].ParameterUnit = HZ;
            RangeParameters[1][6].GroupNO = 2;
            RangeParameters[1][6].ParaNO = 7;

            //P208
            RangeParameters[1][7].DefaultValue = "0.0";
            RangeParameters[1][7].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[1][7].MinValue = "-" + RangeParameters[1][7].MaxValue;
            RangeParameters[1][7].ParameterUnit = HZ;
            RangeParameters[1][7].GroupNO = 2;
            RangeParameters[1][7].ParaNO = 8;

            //P209
            RangeParameters[1][8].DefaultValue = "0.0";
            RangeParameters[1][8].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            // P209's min is raised to P102's value by ModifyParaSet. A P209 of exactly 0 is left
            // at 0.
            RangeParameters[1][8].MinValue = "0.0";
            RangeParameters[1][8].ParameterUnit = HZ;
            RangeParameters[1][8].GroupNO = 2;
            RangeParameters[1][8].ParaNO = 9;

            //P210
            RangeParameters[1][9].DefaultValue = "0.0";
            RangeParameters[1][9].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[1][9].MinValue = "0.0";
            RangeParameters[1][9].ParameterUnit = HZ;
            RangeParameters[1][9].GroupNO = 2;
            RangeParameters[1][9].ParaNO = 10;

            //P212_High
            RangeParameters[1][10].DefaultValue = "100";
            RangeParameters[1][10].MaxValue = "200";
            // P212H starts at 100 to 200. P211 choices 4 or 6 lower the max to 100, and choice 5
            // sets it to 200.
            RangeParameters[1][10].MinValue = "100";
            RangeParameters[1][10].ParameterUnit = "%";
            RangeParameters[1][10].GroupNO = 2;
            // ParaNO 12 is the key WriteParaSet_ConvertInternalValue uses to unpack the word
            // holding both P212 halves.
            RangeParameters[1][10].ParaNO = 12;
            //P214_High
            RangeParameters[1][11].DefaultValue = "100";
            RangeParameters[1][11].MaxValue = "200";
            RangeParameters[1][11].MinValue = "100";
            RangeParameters[1][11].ParameterUnit = "%";
            RangeParameters[1][11].GroupNO = 2;
            RangeParameters[1][11].ParaNO = 14;
            //P216
            RangeParameters[1][12].DefaultValue = "0.2";
            RangeParameters[1][12].MaxValue = "60";
            RangeParameters[1][12].MinValue = "0.0";
            RangeParameters[1][12].ParameterUnit = "s";
            RangeParameters[1][12].GroupNO = 2;
            RangeParameters[1][12].ParaNO = 16;

            //P220
            RangeParameters[1][13].DefaultValue = "0.0";
            RangeParameters[1][13].MaxValue = "60";
            RangeParameters[1][13].MinValue = "0.0";
            RangeParameters[1][13].ParameterUnit = "s";
            RangeParameters[1][13].GroupNO = 2;
            RangeParameters[1][13].ParaNO = 20;

            //P221
            RangeParameters[1][14].DefaultValue = "0.000";
            // Three decimals, scaled by 1000 when converted, so "30.000" becomes 30000.
            RangeParameters[1][14].MaxValue = "30.000";
            RangeParameters[1][14].MinValue = "0.000";
            RangeParameters[1][14].ParameterUnit = null;
            RangeParameters[1][14].GroupNO = 2;
            RangeParameters[1][14].ParaNO = 21;

            //P225
            RangeParameters[1][15].DefaultValue = "0.0";
            RangeParameters[1][15].MaxValue = "3000";
            RangeParameters[1][15].MinValue = "0.0";
            RangeParameters[1][15].ParameterUnit = "s";
            RangeParameters[1][15].GroupNO = 2;
            RangeParameters[1][15].ParaNO = 25;

            //P227
            RangeParameters[1][16].DefaultValue = "1";
            // Integer range 0 to 63 with no scaling.
            RangeParameters[1][16].MaxValue = "63";
            RangeParameters[1][16].MinValue = "0";
            RangeParameters[1][16].ParameterUnit = null;
            RangeParameters[1][16].GroupNO = 2;
            RangeParameters[1][16].ParaNO = 27;

            //P229
            RangeParameters[1][17].DefaultValue = "100.0";
            RangeParameters[1][17].MaxValue = "500.0";
            RangeParameters[1][17].MinValue = "0.0";
            RangeParameters[1][17].ParameterUnit = "%";
            RangeParameters[1][17].GroupNO = 2;
            RangeParameters[1][17].ParaNO = 29;

            //P231
            RangeParameters[1][18].DefaultValue = "100.0";
            // Loaded from files up to version 200 without a decimal part; Read_ParaSet_File
            // appends ".0".
            RangeParameters[1][18].MaxValue = "500.0";
            RangeParameters[1][18].MinValue = "0.0";
            RangeParameters[1][18].ParameterUnit = "%";
            RangeParameters[1][18].GroupNO = 2;
            RangeParameters[1][18].ParaNO = 31;

            //P232
            RangeParameters[1][19].DefaultValue = "0.0";
            RangeParameters[1][19].MaxValue = "500.0";
            // Symmetric range of minus 500 to 500 percent. Like P229, P231 and P234 it is scaled
            // by 10.
            RangeParameters[1][19].MinValue = "-500.0";
            RangeParameters[1][19].ParameterUnit = "%";
            RangeParameters[1][19].GroupNO = 2;
            RangeParameters[1][19].ParaNO = 32;

            //P234
            RangeParameters[1][20].DefaultValue = "100.0";
            RangeParameters[1][20].MaxValue = "500.0";
            RangeParameters[1][20].MinValue = "0";
            RangeParameters[1][20].ParameterUnit = "%";
            RangeParameters[1][20].GroupNO = 2;
            RangeParameters[1][20].ParaNO = 34;

            //P237
            RangeParameters[1][21].DefaultValue = "101";
            // P237 is the code P114 must equal for Judge_AccessCodeCorrect to pass, unless P114
            // equals CommonAccCode.
            RangeParameters[1][21].MaxValue = "9999";
            RangeParameters[1][21].MinValue = "0";
            RangeParameters[1][21].ParameterUnit = null;
            RangeParameters[1][21].GroupNO = 2;
            RangeParameters[1][21].ParaNO = 37;

            //P214_Low
            RangeParameters[1][22].DefaultValue = "100";
            // P214L starts at 0 to 100. ModifyParaSet then ties its max to P214H's value, keeping
            // low at or below high.
            RangeParameters[1][22].MaxValue = "100";
            RangeParameters[1][22].MinValue = "0";
            RangeParameters[1][22].ParameterUnit = "%";
            RangeParameters[1][22].GroupNO = 2;
            // ParaNO 141 here and 121 for P212L are the values WriteParaSet_ConvertInternalValue
            // skips, because the low halves are filled while their high partner is unpacked.
            RangeParameters[1][22].ParaNO = 141;
            //P212_Low
            RangeParameters[1][23].DefaultValue = "100";
            RangeParameters[1][23].MaxValue = "100";
            RangeParameters[1][23].MinValue = "0";
            RangeParameters[1][23].ParameterUnit = "%";
            RangeParameters[1][23].GroupNO = 2;
            RangeParameters[1][23].ParaNO = 121;

            #endregion G2
        }

        /// <summary>
        /// Fills RangeParameters[2]. Percentages and times alternate, and all eight are scaled by
        /// 10 when converted.
        /// </summary>
        private void Initialize_RP_G3()
        {
            #region G3
            //P301
            RangeParameters[2][0].DefaultValue = "0.0";
            // The percentage slots P301, P303, P305 and P307 drop their decimal at 100 in
            // Convert_Edit_String.
            RangeParameters[2][0].MaxValue = "100.0";
            RangeParameters[2][0].MinValue = "0.0";
            RangeParameters[2][0].ParameterUnit = "%";
            RangeParameters[2][0].GroupNO = 3;
            RangeParameters[2][0].ParaNO = 1;

            //P302
            RangeParameters[2][1].DefaultValue = "5.0";
            // The time slots P302, P304, P306 and P308 drop their decimal at 10, so "12.3" shows
            // as "12".
            RangeParameters[2][1].MaxValue = "3000";
            RangeParameters[2][1].MinValue = "0.0";
            RangeParameters[2][1].ParameterUnit = "s";
            RangeParameters[2][1].GroupNO = 3;
            RangeParameters[2][1].ParaNO = 2;

            //P303
            RangeParameters[2][2].DefaultValue = "0.0";
            RangeParameters[2][2].MaxValue = "100.0";
            RangeParameters[2][2].MinValue = "0.0";
            RangeParameters[2][2].ParameterUnit = "%";
            RangeParameters[2][2].GroupNO = 3;
            RangeParameters[2][2].ParaNO = 3;

            //P304
            RangeParameters[2][3].DefaultValue = "5.0";
            RangeParameters[2][3].MaxValue = "3000";
            RangeParameters[2][3].MinValue = "0.0";
            RangeParameters[2][3].ParameterUnit = "s";
            RangeParameters[2][3].GroupNO = 3;
            RangeParameters[2][3].ParaNO = 4;

            //P305
            RangeParameters[2][4].DefaultValue = "0.0";
            RangeParameters[2][4].MaxValue = "100.0";
            RangeParameters[2][4].MinValue = "0.0";
            RangeParameters[2][4].ParameterUnit = "%";
            RangeParameters[2][4].GroupNO = 3;
            RangeParameters[2][4].ParaNO = 5;

            //P306
            RangeParameters[2][5].DefaultValue = "5.0";
            RangeParameters[2][5].MaxValue = "3000";
            RangeParameters[2][5].MinValue = "0.0";
            RangeParameters[2][5].ParameterUnit = "s";
            RangeParameters[2][5].GroupNO = 3;
            RangeParameters[2][5].ParaNO = 6;

            //P307
            RangeParameters[2][6].DefaultValue = "0.0";
            RangeParameters[2][6].MaxValue = "100.0";
            RangeParameters[2][6].MinValue = "0.0";
            RangeParameters[2][6].ParameterUnit = "%";
            RangeParameters[2][6].GroupNO = 3;
            RangeParameters[2][6].ParaNO = 7;

            //P308
            RangeParameters[2][7].DefaultValue = "5.0";
            RangeParameters[2][7].MaxValue = "3000";
            RangeParameters[2][7].MinValue = "0.0";
            RangeParameters[2][7].ParameterUnit = "s";
            RangeParameters[2][7].GroupNO = 3;
            RangeParameters[2][7].ParaNO = 8;
            #endregion
        }

        /// <summary>
        /// Fills RangeParameters[3] in RI_G4 order. Slots 4 to 6 are the ones shifted for DSP
        /// version 103.
        /// </summary>
        private void Initialize_RP_G4()
        {
            #region G4
            //P403
            RangeParameters[3][0].DefaultValue = "300";
            // Integer range 0 to 4096, passed through unscaled.
            RangeParameters[3][0].MaxValue = "4096";
            RangeParameters[3][0].MinValue = "0";
            RangeParameters[3][0].ParameterUnit = null;
            RangeParameters[3][0].GroupNO = 4;
            RangeParameters[3][0].ParaNO = 3;


            //P404
            RangeParameters[3][1].DefaultValue = "0.050";
            // Scaled by 1000, so "0.050" becomes 50. Shown with three decimals.
            RangeParameters[3][1].MaxValue = "1.000";
            RangeParameters[3][1].MinValue = "0.010";
            RangeParameters[3][1].ParameterUnit = "s";
            RangeParameters[3][1].GroupNO = 4;
            RangeParameters[3][1].ParaNO = 4;

            //P405
            RangeParameters[3][2].DefaultValue = "0.75";
            // Scaled by 100 with rounding, so "0.75" becomes 75. Changing P240 replaces default
            // and current from Rated_PF, and the file constructor sets default 0.85 for old files.
            RangeParameters[3][2].MaxValue = "0.99";
            RangeParameters[3][2].MinValue = "0.50";
            RangeParameters[3][2].ParameterUnit = null;
            RangeParameters[3][2].GroupNO = 4;
            RangeParameters[3][2].ParaNO = 5;

            //P407
            RangeParameters[3][3].DefaultValue = "200";
            RangeParameters[3][3].MaxValue = "200";
            RangeParameters[3][3].MinValue = "0";
            RangeParameters[3][3].ParameterUnit = "%";
            RangeParameters[3][3].GroupNO = 4;
            RangeParameters[3][3].ParaNO = 7;

            //P408
            RangeParameters[3][4].DefaultValue = "0.0";
            // Shown with one decimal below 100 and none from 100 upward.
            RangeParameters[3][4].MaxValue = "150";
            RangeParameters[3][4].MinValue = "0.0";
            RangeParameters[3][4].ParameterUnit = "%";
            RangeParameters[3][4].GroupNO = 4;
            RangeParameters[3][4].ParaNO = 8;

            //P409
            RangeParameters[3][5].DefaultValue = "0.0";
            // P409's max follows P109 through ModifyParaSet, and P409's current value is clamped
            // to it.
            RangeParameters[3][5].MaxValue = (ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            RangeParameters[3][5].MinValue = "0.0";
            RangeParameters[3][5].ParameterUnit = HZ;
            RangeParameters[3][5].GroupNO = 4;
            RangeParameters[3][5].ParaNO = 9;

            //P410
            RangeParameters[3][6].DefaultValue = "0";
            // P410's max follows P107 through ModifyParaSet. Its current value is recomputed as
            // P409's share of P409's max times this max.
            RangeParameters[3][6].MaxValue = "230";
            RangeParameters[3][6].MinValue = "0";
            RangeParameters[3][6].ParameterUnit = "V";
            RangeParameters[3][6].GroupNO = 4;
            RangeParameters[3][6].ParaNO = 10;

            #endregion
        }

        /// <summary>
        /// The start argument is not used. The base method brackets the four group fills, called
        /// with true before and false after.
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
        /// Sets the per-model constants and loads default descriptions. Both constructors call it
        /// before any parameter setup.
        /// </summary>
        private void Initialize_NecessaryVariables()
        {
            #region NecessaryVariables

            // Must be set before the ImportLangText instance below, which receives it.
            ParaSetInformation.DriveType = 3;

            // The first four groups get a single -1 entry, while groups 4 to 6 list specific
            // numbers.
            Para_Reserved[0] = new int[] { -1 };
            Para_Reserved[1] = new int[] { -1 };
            Para_Reserved[2] = new int[] { -1 };
            Para_Reserved[3] = new int[] { -1 };
            Para_Reserved[4] = new int[] { 5, 7 };
            Para_Reserved[5] = new int[] { 4, 5, 6 };
            Para_Reserved[6] = new int[] { 5, 6, 7, 8, 9, 10, 11 };

            // These counts repeat the enum sizes (10, 24, 8, 7 range and 8, 18, 1, 3 list) and
            // must change together with the enums.
            Number_RP = new int[] { 10, 24, 8, 7 };
            Number_LP = new int[] { 8, 18, 1, 3 };
            // The first four entries are the range count plus the list count per group: 18 = 10 +
            // 8, 42 = 24 + 18, 9 = 8 + 1, 10 = 7 + 3. They equal the highest row numbers in
            // Get_ParaIndex.
            Number_AP = new int[] { 18, 42, 9, 10, 12, 12, 31 };

            ImportLangText ImportLang = new ImportLangText(DescriptionText_Default, ParaSetInformation.DriveType);
            // Loads seven description groups, matching the seven entries of Number_AP and
            // Para_Reserved.
            for (int i = 0; i < 7; i++)
            {
                LangShortDescription_Default[i] = ImportLang.Get_ShortDescription(i);//RP/LP-ControlDesciption
                LangLongDescription_Default[i] = ImportLang.Get_LongDescription(i);//RP/LP/AP-Description
            }
            #endregion
        }

        /// <summary>
        /// Computes InternalValue_CurrentValue for one range parameter from its current text. Each
        /// parameter either scales by a power of ten, applies a speed formula, packs two parameters
        /// into one word, or parses an integer. Results are truncated by the int casts, except for
        /// P405.
        /// </summary>
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
            int TempP;
            // TempP is the factor Get_S_P_Factor returns. The speed formulas below use it.
            Get_S_P_Factor(out TempP);

            switch (GroupIndex)
            {
                case 0:
                    switch (ParaIndex)
                    {
                        // P101,P102,P111 pole/60*f
                        case (int)RI_G1.P101: case (int)RI_G1.P102: case (int)RI_G1.P111:
                            // When P110 is 0 the value is in Hz and is multiplied by TempP.
                            // Otherwise it is treated as rpm and becomes value × Pfactor × TempP /
                            // 60. For example, 1500 with Pfactor 4 and TempP 1 gives 100.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)((System.Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0) ?
                                (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * TempP)
                                :
                                (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * TempP)
                                / 60);
                            break;

                        //P103,P104,P108 DATA*0.1
                        case (int)RI_G1.P103: case (int)RI_G1.P104: case (int)RI_G1.P108:
                            // Scaled by 10 and truncated, so "5.0" becomes 50 and "4.3" becomes
                            // 43.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;

                        //DATA
                        default:
                            // Covers P107, P109, P110 and P114. Convert.ToInt32 on a string
                            // rejects a decimal point, so these must hold integer text, which
                            // Convert_Edit_String ensures.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 1:
                    switch (ParaIndex)
                    {
                        // P214_L, P212_L are packed into P214_H, P212_H
                        case (int)RI_G2.P214L:
                        // The low halves produce no value of their own. They travel inside the
                        // word built for their high partner.
                        case (int)RI_G2.P212L:
                            break;
                        // P202,...P210 pole/60*f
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
                            // The same Hz or rpm choice as P101, still driven by P110's current
                            // value.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
                                (System.Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0) ?
                                (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * TempP) :
                                (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * TempP / 60);
                            break;
                        }
                        // P216,P220,P225,P229,P231,P232,P234 DATA*0.1
                        case (int)RI_G2.P216: case (int)RI_G2.P220: case (int)RI_G2.P225:
                        case (int)RI_G2.P229: case (int)RI_G2.P231: case (int)RI_G2.P232: case (int)RI_G2.P234:
                            // One-decimal values such as "100.0" become 1000.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        // P221 DATA*0.001
                        case (int)RI_G2.P221:
                            // "1.500" becomes 1500.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                            break;
                        case (int)RI_G2.P214H:
                            // L / 16 × 4096 + L % 16 × 256 equals L × 256, so the word is P214L ×
                            // 256 + P214H. With L = 75 and H = 150 it is 19200 + 150 = 19350. Both
                            // halves must stay below 256, which their 0 to 100 and 100 to 200
                            // ranges allow.
                            RangeParameters[1][11].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[1][22].CurrentValue) / 16 * 4096 + System.Convert.ToInt32(RangeParameters[1][22].CurrentValue) % 16 * 256 + System.Convert.ToInt32(RangeParameters[1][11].CurrentValue);
                            break;
                        case (int)RI_G2.P212H:
                            // Packs P212L and P212H the same way, into slot 10's internal value.
                            RangeParameters[1][10].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[1][23].CurrentValue) / 16 * 4096 + System.Convert.ToInt32(RangeParameters[1][23].CurrentValue) % 16 * 256 + System.Convert.ToInt32(RangeParameters[1][10].CurrentValue);
                            break;
                        // Others DATA
                        default:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 2:
                    // Every slot of group 3 is scaled by 10. The default branch changes nothing.
                    switch (ParaIndex)
                    {
                        // P301...P308 DATA*0.1
                        case (int)RI_G3.P301: case (int)RI_G3.P302: case (int)RI_G3.P303: case (int)RI_G3.P304:
                        case (int)RI_G3.P305: case (int)RI_G3.P306: case (int)RI_G3.P307: case (int)RI_G3.P308:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        default:
                            break;
                    }
                    break;
                case 3:
                    switch (ParaIndex)
                    {
                        //P404 DATA*0.001
                        case (int)RI_G4.P404:
                            // "0.050" becomes 50.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                            break;

                        //P405 DATA*0.01
                        case (int)RI_G4.P405:
                            // Math.Round matters here because the double product can fall just
                            // short of a whole number. For example, 0.57 × 100 evaluates to
                            // 56.99999999999999, which a plain cast would truncate to 56; rounding
                            // gives 57.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)Math.Round(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                            break;

                        //P408,P409 DATA*0.1
                        case (int)RI_G4.P408: case (int)RI_G4.P409:
                            // For DSP version 103, each value moves down one slot: P408's internal
                            // value takes P409's text × 10, and P409's takes P410's integer. This
                            // mirrors Modify_IV_VersionCompatible, which shifts the values up one
                            // slot when reading.
                            if (DSPVersion == 103)
                            {
                                switch (ParaIndex)
                                {
                                    case (int)RI_G4.P408:
                                        RangeParameters[3][(int)RI_G4.P408].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[3][(int)RI_G4.P409].CurrentValue, MainForm.us.NumberFormat) * 10);
                                        break;
                                    case (int)RI_G4.P409:
                                        RangeParameters[3][(int)RI_G4.P409].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[3][(int)RI_G4.P410].CurrentValue);
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                // Other DSP versions scale P408 and P409 by 10 in their own slots.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            }
                            break;

                        // Others DATA
                        default:
                            // Covers P403, P407 and P410, which must hold integer text.
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = System.Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Rewrites one range parameter's current text, and for some parameters its max and min,
        /// into the display precision for that parameter. All parsing and formatting use
        /// MainForm.us.NumberFormat, so the decimal separator stays consistent.
        /// </summary>
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
            // Max and min are read here and written back at the end. Cases that do not reformat
            // them pass them through unchanged.
            string Temp = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            string MaxValue = ReadRangePara_Max_DV(GroupIndex, ParaIndex);
            string MinValue = ReadRangePara_Min_DV(GroupIndex, ParaIndex);
            string Unit = ReadRangePara_Unit(GroupIndex, ParaIndex);
            switch (GroupIndex)
            {
                case 0:
                    switch (ParaIndex)
                    {
                        //P101,P102,P111
                        case (int)RI_G1.P101: case (int)RI_G1.P102: case (int)RI_G1.P111:
                            // Values in Hz keep one decimal below a magnitude of 1000 and none
                            // from 1000 upward, so "50" becomes "50.0" and "1234.56" becomes
                            // "1235". Max and min are formatted the same way.
                            if (HZ == Unit)
                            {
                                if ((float.Parse(Temp, MainForm.us.NumberFormat) >= 1000) || (float.Parse(Temp, MainForm.us.NumberFormat) <= -1000))
                                {
                                    Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                                }
                                if ((float.Parse(MaxValue, MainForm.us.NumberFormat) >= 1000) || (float.Parse(MaxValue, MainForm.us.NumberFormat) <= -1000))
                                {
                                    MaxValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(MaxValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    MaxValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(MaxValue, MainForm.us.NumberFormat));
                                }
                                if ((float.Parse(MinValue, MainForm.us.NumberFormat) >= 1000) || (float.Parse(MinValue, MainForm.us.NumberFormat) <= -1000))
                                {
                                    MinValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(MinValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    MinValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(MinValue, MainForm.us.NumberFormat));
                                }
                            }
                            else//RPM
                            {
                                // In rpm only the current value is rounded to a whole number; max
                                // and min are kept.
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            break;

                        //P103,P104
                        case (int)RI_G1.P103:
                        case (int)RI_G1.P104:
                            // Rounds to one decimal first so the test below sees the rounded
                            // value. "9.96" becomes "10.0" and then "10"; "12.34" becomes "12.3"
                            // and then "12".
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            if (float.Parse(Temp, MainForm.us.NumberFormat) < 10)
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            break;

                        //P108
                        case (int)RI_G1.P108:
                            // P108 always shows one decimal, so "4" becomes "4.0".
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;

                        //DATA
                        default:
                            // Whole-number text for P107, P109, P110 and P114. For example, "50.0"
                            // becomes "50", which the Convert.ToInt32 calls on these parameters
                            // need.
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat ));
                            break;
                    }
                    break;
                case 1:
                    switch (ParaIndex)
                    {
                        // P202 ... P210
                        case (int)RI_G2.P202: case (int)RI_G2.P203: case (int)RI_G2.P204: case (int)RI_G2.P205:
                        case (int)RI_G2.P206: case (int)RI_G2.P207: case (int)RI_G2.P208: case (int)RI_G2.P209:
                        case (int)RI_G2.P210:
                            // The same Hz and rpm formatting as P101, applied to P202 to P210.
                            if (HZ == Unit)
                            {
                                if ((float.Parse(Temp, MainForm.us.NumberFormat) >= 1000) || (float.Parse(Temp, MainForm.us.NumberFormat) <= -1000))
                                {
                                    Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                                }
                                if ((float.Parse(MaxValue, MainForm.us.NumberFormat) >= 1000) || (float.Parse(MaxValue, MainForm.us.NumberFormat) <= -1000))
                                {
                                    MaxValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(MaxValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    MaxValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(MaxValue, MainForm.us.NumberFormat));
                                }
                                if ((float.Parse(MinValue, MainForm.us.NumberFormat) >= 1000) || (float.Parse(MinValue, MainForm.us.NumberFormat) <= -1000))
                                {
                                    MinValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(MinValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    MinValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(MinValue, MainForm.us.NumberFormat));
                                }
                            }
                            else//RPM
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            break;
                        // P216 P220 P225
                        case (int)RI_G2.P216:
                        case (int)RI_G2.P220:
                        case (int)RI_G2.P225:
                            // P216, P220 and P225 are times that keep one decimal below 10.
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            if (float.Parse(Temp, MainForm.us.NumberFormat) < 10)
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            break;
                       
                        // P229 P231 P232 P234
                        case (int)RI_G2.P229: case (int)RI_G2.P231:
                        case (int)RI_G2.P232: case (int)RI_G2.P234:
                            // Percentages that always show one decimal, for example "100" becomes
                            // "100.0".
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;
                        // P221
                        case (int)RI_G2.P221:
                            // Three decimals, so "1.5" becomes "1.500".
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;
                        // Others
                        default:
                            // Covers P201, P212H, P212L, P214H, P214L, P227 and P237, which hold
                            // whole numbers.
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 2:
                    switch (ParaIndex)
                    {
                        // P302, P304, P306, P308
                        case (int)RI_G3.P302:
                        case (int)RI_G3.P304:
                        case (int)RI_G3.P306:
                        case (int)RI_G3.P308:
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            if (float.Parse(Temp, MainForm.us.NumberFormat) < 10)
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            break;
                        // P301, P303, P305, P307
                        case (int)RI_G3.P301: case (int)RI_G3.P303: case (int)RI_G3.P305: case (int)RI_G3.P307:
                            // Percentages keep one decimal below 100, so "55" becomes "55.0" and
                            // "100.0" becomes "100".
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            if (float.Parse(Temp, MainForm.us.NumberFormat) < 100)
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            break;
                        // Others
                        default:
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 3:
                    switch (ParaIndex)
                    {
                        // P404
                        case (int)RI_G4.P404:
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;
                        // P405
                        case (int)RI_G4.P405:
                            // Two decimals, so "0.8" becomes "0.80".
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;
                        // P408
                        case (int)RI_G4.P408:
                            if (float.Parse(Temp, MainForm.us.NumberFormat) >= 100)
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            break;
                        // P409
                        case (int)RI_G4.P409:
                            // P409 keeps one decimal below 1000, and its max is formatted the same
                            // way. Its min is left as read.
                            if (float.Parse(Temp, MainForm.us.NumberFormat) >= 1000)
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                Temp = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(Temp, MainForm.us.NumberFormat));
                            }
                            if (float.Parse(MaxValue, MainForm.us.NumberFormat) >= 1000)
                            {
                                MaxValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(MaxValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                MaxValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(MaxValue, MainForm.us.NumberFormat));
                            }
                            break;
                        // Others
                        default:
                            Temp = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(Temp, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
            }

             // Writes back all three strings even when only the current value changed.
             WriteRangePara_Current_DV(GroupIndex, ParaIndex, Temp);
             WriteRangePara_Max_DV(GroupIndex, ParaIndex, MaxValue);
             WriteRangePara_Min_DV(GroupIndex, ParaIndex, MinValue);
        }

        public override string Get_P109Value()
        {
            return ReadRangePara_Current_DV(0, (int)RI_G1.P109);
        }

        /// <summary>
        /// Applies the knock-on effects of one edited parameter. For a range parameter the edited
        /// text is normalized first; for a list parameter the selected text drives the changes.
        /// Branches call this method again for the parameters they change, so every branch must end
        /// without cycling back to its caller's parameter.
        /// </summary>
        public override void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType)
        {
            string Temp = "";
            if (RangeParaType)//RangeParaType: If == true Range Para else List Para
            {
                // Normalizing first gives Temp the display form. It also makes integer parameters
                // whole-number text before Convert.ToInt32 reads them below.
                Convert_Edit_String(GroupIndex, ParaIndex);
                #region Range Para
                Temp = ReadRangePara_Current_DV(GroupIndex, ParaIndex);

                switch (GroupIndex)
                {
                    case 0:
                        switch (ParaIndex)
                        {
                            case (int)RI_G1.P101:
                                {
                                    // A new P101 becomes the upper limit of P102, P111 and P202 to
                                    // P210. Any current value above it is clamped down, so P101 =
                                    // "40.0" pulls a P203 of "45.0" down to "40.0".
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P102, Temp);
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P111, Temp);
                                    if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) > float.Parse(Temp, MainForm.us.NumberFormat))
                                    {
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P111, Temp);
                                    }

                                    for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                    {
                                        WriteRangePara_Max_DV(1, i, Temp);
                                        if (float.Parse(ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) > float.Parse(Temp, MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(1, i, Temp);
                                        }
                                    }

                                    // P111's min becomes the negated max, for example "-40.0". A
                                    // current value below it is raised to it.
                                    WriteRangePara_Min_DV(0, (int)RI_G1.P111, "-" + ReadRangePara_Max_DV(0, (int)RI_G1.P111));
                                    if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat))
                                    {
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P111, ReadRangePara_Min_DV(0, (int)RI_G1.P111));
                                    }
                                    
                                    // Only P202 to P208 become symmetric. P209 and P210 keep their
                                    // own non-negative min.
                                    for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P208; i++)
                                    {
                                        WriteRangePara_Min_DV(1, i, "-" + ReadRangePara_Max_DV(1, i));
                                        if (float.Parse(ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, i), MainForm.us.NumberFormat))
                                        {
                                            WriteRangePara_Current_DV(1, i, ReadRangePara_Min_DV(1, i));
                                        }
                                    }
                                }
                                break;
                            case (int)RI_G1.P102:
                                {
                                    // A new P102 becomes P101's min and P209's min. A P209 below
                                    // it is raised, unless P209 is 0, which stays. With P102 =
                                    // 10.0, a P209 of 5.0 becomes 10.0.
                                    WriteRangePara_Min_DV(0, (int)RI_G1.P101, Temp);
                                    WriteRangePara_Min_DV(1, (int)RI_G2.P209, Temp);
                                    if ((float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) < float.Parse(Temp, MainForm.us.NumberFormat)) && (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) != 0))
                                    {
                                        WriteRangePara_Current_DV(1, (int)RI_G2.P209, Temp);
                                    }
                                }
                                break;
                            case (int)RI_G1.P107:
                                {
                                    // P107 becomes P410's max. The recursive call formats P410 and
                                    // zeroes it when P409 is 0.
                                    WriteRangePara_Max_DV(3, (int)RI_G4.P410, Temp);
                                    ModifyParaSet(3, (int)RI_G4.P410, true);
                                }
                                break;
                            case (int)RI_G1.P109:
                                {
                                    // Forcing P110 to 0 and processing it first returns the speed
                                    // parameters to Hz, so the Hz limits written next apply to Hz
                                    // values.
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P110, "0");
                                    ModifyParaSet(0, (int)RI_G1.P110, true);

                                    // P110's max becomes P109 × 60, capped at 60000, and its min
                                    // becomes P109 × 6. With P109 = 50 the range is 300 to 3000.
                                    if ((System.Convert.ToInt32(Temp) * 60) < 60000)
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P110, (System.Convert.ToInt32(Temp) * 60).ToString());
                                    }
                                    else
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P110, "60000");
                                    }
                                    WriteRangePara_Min_DV(0, (int)RI_G1.P110, (System.Convert.ToInt32(Temp) * 60 / 10).ToString());
                                    //P101
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P101, Temp);
                                    // P101's max becomes the smaller of P109 × 5 and P109's max.
                                    // P109 = 50 gives "250"; P109 = 120 gives 600, which is not
                                    // below 500, so the max becomes "500".
                                    if ((System.Convert.ToInt32(Temp) * 5) < System.Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, (System.Convert.ToInt32(Temp) * 5).ToString());
                                    }
                                    else
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                    }
                                    // This recursion also formats "50" as "50.0" and pushes the
                                    // new max to P102, P111 and P202 to P210.
                                    ModifyParaSet(0, (int)RI_G1.P101, true);

                                    //P102
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P102, "0");
                                    // Setting P102 to 0 and processing it resets P101's min and
                                    // P209's min to "0.0".
                                    ModifyParaSet(0, (int)RI_G1.P102, true);

                                    //P111
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P111, Temp);
                                    // P111 is set to P109 and formatted, without a recursive call.
                                    Convert_Edit_String(0, (int)RI_G1.P111);
                                    // P224's choices depend on P109, so the list is rebuilt for
                                    // the new value.
                                    Set_CorrectP224ParaList(System.Convert.ToInt32(Temp), false, (int)LI_G2.P224);

                                    //P409
                                    WriteRangePara_Max_DV(3, (int)RI_G4.P409, Temp);
                                    // P409 is clamped to its new max. The recursion then
                                    // recomputes P410 from P409's share of that max.
                                    if (float.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat) > float.Parse(Temp, MainForm.us.NumberFormat))
                                    {
                                        WriteRangePara_Current_DV(3, (int)RI_G4.P409, Temp);
                                    }
                                    Convert_Edit_String(3, (int)RI_G4.P409);
                                    ModifyParaSet(3, (int)RI_G4.P409, true);

                                }
                                break;
                            case (int)RI_G1.P110:
                                {
                                    // Zero selects Hz. Conversion runs only when P101 is currently
                                    // in RPM, so setting zero twice converts once.
                                    if (System.Convert.ToInt32(Temp) == 0)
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
                                        int TempFactor = ParaSetInformation.Pfactor;
                                        int TempP;
                                        Get_S_P_Factor(out TempP);
                                        // From Hz, each speed parameter passes through
                                        // Convert_Hz_rpm with the current Pfactor and its unit is
                                        // set to RPM. No reformatting follows on this path.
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
                                            // When the values are already in RPM, each one goes
                                            // through Convert_rpm_Hz with TempFactor and then
                                            // through Convert_Hz_rpm with
                                            // ParaSetInformation.Pfactor. TempFactor is the
                                            // Pfactor captured before Get_S_P_Factor was called.
                                            Convert_rpm_Hz(0, (int)RI_G1.P101, TempFactor);
                                            Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                            Convert_rpm_Hz(0, (int)RI_G1.P102, TempFactor);
                                            Convert_Hz_rpm(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                            Convert_rpm_Hz(0, (int)RI_G1.P111, TempFactor);
                                            Convert_Hz_rpm(0, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                            for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                            {
                                                Convert_rpm_Hz(1, i, TempFactor);
                                                Convert_Hz_rpm(1, i, ParaSetInformation.Pfactor);
                                            }
                                        }
                                    }
                                }
                                break;
                        }// end of switch (ParaIndex)
                        break;// end of case 0

                    case 1:
                        switch (ParaIndex)
                        {
                            case (int)RI_G2.P212H:
                                // P212H becomes P212L's max and P212L is clamped to it, keeping
                                // low at or below high.
                                WriteRangePara_Max_DV(1, (int)RI_G2.P212L, Temp);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P212L, ReadRangePara_Max_DV(1, (int)RI_G2.P212L));
                                }
                                break;
                            case (int)RI_G2.P212L:
                                // P212L becomes P212H's min and P212H is raised to it, keeping the
                                // same ordering from the other side.
                                WriteRangePara_Min_DV(1, (int)RI_G2.P212H, Temp);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P212H, ReadRangePara_Min_DV(1, (int)RI_G2.P212H));
                                }
                                break;
                            case (int)RI_G2.P214H:
                                // The same high-to-low ordering rule as P212, applied to P214H and
                                // P214L.
                                WriteRangePara_Max_DV(1, (int)RI_G2.P214L, Temp);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P214L, ReadRangePara_Max_DV(1, (int)RI_G2.P214L));
                                }
                                break;
                            case (int)RI_G2.P214L:
                                WriteRangePara_Min_DV(1, (int)RI_G2.P214H, Temp);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P214H, ReadRangePara_Min_DV(1, (int)RI_G2.P214H));
                                }
                                break;
                        }// end of switch (ParaIndex)
                        break;// end of case 1
                    case 3:
                        switch (ParaIndex)
                        {
                            case (int)RI_G4.P409:
                                {
                                    // P410 becomes P409's share of its max times P410's max,
                                    // truncated. With P409 = 25.0, max 50.0 and P410 max 230 this
                                    // is 0.5 × 230 = 115. P410's max must be integer text for
                                    // Convert.ToInt32.
                                    WriteRangePara_Current_DV(3, (int)RI_G4.P410, System.Convert.ToString((int)((double.Parse(Temp, MainForm.us.NumberFormat) / double.Parse(ReadRangePara_Max_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat)) * System.Convert.ToInt32(ReadRangePara_Max_DV(3, (int)RI_G4.P410)))));
                                }
                                break;

                            // P409 == 0
                            case (int)RI_G4.P410:
                                // A zero P409 forces P410 to "0".
                                if (0.0 == double.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(3, (int)RI_G4.P410, "0");
                                }
                                break;
                        }
                        break;
                }// end of switch (GroupIndex)
                #endregion
            }// end of if (RangeParaType)
            else
            {
                #region List Para
                // For a list parameter, Temp holds the selected choice text, not its index.
                Temp = ReadListPara_CurrentSelection(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case 1:
                        switch (ParaIndex)
                        {
                            // P224
                            case (int)LI_G2.P224:
                                // The "4 kHz" choice limits P109 to 250; any other choice allows
                                // 500.
                                if ("4 kHz" == Temp)
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P109, "250");//FreqMaxValue = 250
                                }
                                else
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P109, "500");
                                }

                                // A P109 above the new max is clamped, and processing P109 then
                                // repeats its whole cascade.
                                if (double.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) > double.Parse(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                {
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P109, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                    ModifyParaSet(0, (int)RI_G1.P109, true);
                                }

                                // P101's max is rebuilt from P109. When P101 is not in Hz it is
                                // passed through Convert_rpm_Hz before and Convert_Hz_rpm after,
                                // so the new limit is written while P101 holds Hz values.
                                if (HZ != ReadRangePara_Unit(0, (int)RI_G1.P101))
                                {
                                    Convert_rpm_Hz(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);

                                    if ((System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109))) * 5 < (System.Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109))))
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, (System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5).ToString());
                                    }
                                    else
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                    }

                                    Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                }
                                else
                                {
                                    if ((System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109))) * 5 < (System.Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109))))
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, (System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5).ToString());
                                    }
                                    else
                                    {
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                    }
                                }

                                // P101 is clamped to its new max and processed again if it
                                // changed, then formatted.
                                if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P101));
                                    ModifyParaSet(0, (int)RI_G1.P101, true);
                                }
                                Convert_Edit_String(0, (int)RI_G1.P101);
                                break;
                            case (int)LI_G2.P211:
                                // Index 4 or 6 sets P212H's max to 100 and index 5 sets it to 200;
                                // any other index keeps the previous max.
                                switch (ReadListPara_CurrentIndex(1, (int)LI_G2.P211))
                                {
                                    // P212_H
                                    case 4:
                                    case 6:
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "100");
                                        break;
                                    case 5:
                                        WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "200");
                                        break;
                                }
                                // P212H is reset to 100 in every case. Processing it then sets
                                // P212L's max to 100 and clamps P212L.
                                WriteRangePara_Current_DV(1, (int)RI_G2.P212H, "100");
                                ModifyParaSet(1, (int)RI_G2.P212H, true);
                                break;
                            case (int)LI_G2.P213:
                                // The same handling for P213's choice, applied to P214H and then
                                // P214L.
                                switch (ReadListPara_CurrentIndex(1, (int)LI_G2.P213))
                                {
                                    // P214_H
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
                            // P240
                            case (int)LI_G2.P240:
                                // A new rating refreshes Size and Voltage first, because the P109,
                                // P224, P107, P108 and P405 updates below follow from the selected
                                // rating.
                                ParaSetInformation.Size = Get_SizeNO();
                                ParaSetInformation.Voltage = Get_Voltage();
                                // P109 goes back to its default and its cascade runs again,
                                // resetting P110, P101, P102, P111 and P409.
                                WriteRangePara_Current_DV(0, (int)RI_G1.P109, ReadRangePara_Default_DV(0, (int)RI_G1.P109));
                                ModifyParaSet(0, (int)RI_G1.P109, true);
                                // The P224 list is rebuilt with true, and the list branch is
                                // processed again to re-limit P109 and P101 for the chosen P224
                                // choice.
                                Set_CorrectP224ParaList(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), true, (int)LI_G2.P224);
                                ModifyParaSet(1, (int)LI_G2.P224, false);
                                // Rating texts containing "230" get 230 V with max 250; texts
                                // containing "600" get 575 with max 600. All other ratings,
                                // including those at 400, 460 and 525 V, get 400 or 460 with max
                                // 500.
                                if (-1 != Get_PowerRatingText().IndexOf("230"))
                                {
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P107, "230");
                                    WriteRangePara_Default_DV(0, (int)RI_G1.P107, "230");
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P107, "250");
                                }
                                else if (-1 != Get_PowerRatingText().IndexOf("600"))
                                {
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P107, "575");
                                    WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P107, "600");
                                }
                                else
                                {
                                    string Temp1 = (ParaSetInformation.PowerUnit == KW) ? "400" : "460";
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P107, Temp1);
                                    WriteRangePara_Default_DV(0, (int)RI_G1.P107, Temp1);
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P107, "500");
                                }
                                // Processing P107 carries the new voltage into P410's max.
                                ModifyParaSet(0, (int)RI_G1.P107, true);

                                int temp5 = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);

                                // The chosen index is looked up in the kW table whichever unit is
                                // shown. Index 12 gets a max of 6.1, while its current value and
                                // default stay at RatingData[12][0], which is "5.8".
                                if ("Size 2 3.7kW 600V 3 phase output" == PowerRatingList_kW[temp5])
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P108, "6.1");
                                }
                                else
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P108, RatingData[temp5][0]);
                                }
                            
                                // P108's min comes from the second string of the pair, and its
                                // current value and default from the first.
                                WriteRangePara_Min_DV(0, (int)RI_G1.P108, RatingData[temp5][1]);
                                WriteRangePara_Current_DV(0, (int)RI_G1.P108, RatingData[temp5][0]);
                                WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[temp5][0]);

                                // P405's default and current value follow the chosen rating's
                                // power factor.
                                WriteRangePara_Default_DV(3, (int)RI_G4.P405, Rated_PF[ReadListPara_CurrentIndex(1, (int)LI_G2.P240)]);
                                WriteRangePara_Current_DV(3, (int)RI_G4.P405, Rated_PF[ReadListPara_CurrentIndex(1, (int)LI_G2.P240)]);
                                break;// end of LI_G2.P240
                        }//end of switch (ParaIndex)
                        break;//End of group 1

                }
                #endregion
            }// end of List Para
        }

        public override bool Judge_AccessCodeCorrect()
        {            
            // Both codes are parsed as integers, so P114 and P237 must hold whole-number text.
            int ControlParaNO30_AccessCode = System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P114));
            int ControlParaNO37_AccessCode = System.Convert.ToInt32(ReadRangePara_Current_DV(1, (int)RI_G2.P237));

            // The check passes when P114 equals P237 or equals CommonAccCode. Both defaults are
            // 101, so a fresh set passes.
            if (ControlParaNO30_AccessCode == ControlParaNO37_AccessCode || ControlParaNO30_AccessCode == CommonAccCode)
            {
                return true;
            }
            return false;
        }

        public override string Get_P110Value()
        {
            // Slot 7 is RI_G1.P110.
            return ReadRangePara_Current_DV(0, 7);
        }

        /// <summary>
        /// Adapts values read from a DSP version 103 drive to this layout. It overwrites P105 and
        /// P106 and moves group 4 slots P408 and P409 up one place.
        /// </summary>
        private void Modify_IV_VersionCompatible()
        {
            // P105's internal value is forced to 1 and P106's to its default index.
            WriteListPara_Current_IV(0, (int)LI_G1.P105, 1);
            WriteListPara_Current_IV(0, (int)LI_G1.P106, ListParameters[0][(int)LI_G1.P106].DefaultIndex);

            #region Shift P408, P409 to P409, P410
            // The copies run from the top slot down: P409 into P410 first, then P408 into P409.
            // Copying in the other order would put P408's values into both slots.
            RangeParameters[3][(int)RI_G4.P410].InternalValue_CurrentValue = RangeParameters[3][(int)RI_G4.P409].InternalValue_CurrentValue;
            RangeParameters[3][(int)RI_G4.P410].InternalValue_MaxValue = RangeParameters[3][(int)RI_G4.P409].InternalValue_MaxValue;
            RangeParameters[3][(int)RI_G4.P410].InternalValue_MinValue = RangeParameters[3][(int)RI_G4.P409].InternalValue_MinValue;
            RangeParameters[3][(int)RI_G4.P410].Boundary = RangeParameters[3][(int)RI_G4.P409].Boundary;
            RangeParameters[3][(int)RI_G4.P410].Decimal = RangeParameters[3][(int)RI_G4.P409].Decimal;

            RangeParameters[3][(int)RI_G4.P409].InternalValue_CurrentValue = RangeParameters[3][(int)RI_G4.P408].InternalValue_CurrentValue;
            RangeParameters[3][(int)RI_G4.P409].InternalValue_MaxValue = RangeParameters[3][(int)RI_G4.P408].InternalValue_MaxValue;
            RangeParameters[3][(int)RI_G4.P409].InternalValue_MinValue = RangeParameters[3][(int)RI_G4.P408].InternalValue_MinValue;
            RangeParameters[3][(int)RI_G4.P409].Boundary = RangeParameters[3][(int)RI_G4.P408].Boundary;
            RangeParameters[3][(int)RI_G4.P409].Decimal = RangeParameters[3][(int)RI_G4.P408].Decimal;

            // P408 is cleared after its values have moved to P409.
            RangeParameters[3][(int)RI_G4.P408].InternalValue_CurrentValue = 0;
            RangeParameters[3][(int)RI_G4.P408].InternalValue_MaxValue = 0;
            RangeParameters[3][(int)RI_G4.P408].InternalValue_MinValue = 0;
            RangeParameters[3][(int)RI_G4.P408].Boundary = 0;
            RangeParameters[3][(int)RI_G4.P408].Decimal = 0;
            #endregion
        }

        /// <summary>
        /// Turns internal values received for the whole set back into current text and list
        /// indices. It first decodes the rating to settle unit, voltage and size, then converts
        /// each group, with special handling for speeds, packed words, the trip log, hours and
        /// P240.
        /// </summary>
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {
            Para_Drive.PowerRating tempPowerRating = new Para_Drive.PowerRating();
            // Get_PowerRating fills tempPowerRating from P240's Decimal, Boundary, internal value
            // and DisplaySymbol. Its unit, voltage and size then replace the ParaSetInformation
            // values, so the kW or HP choice below follows the decoded rating.
            SerialCommunication.Get_PowerRating(ListParameters[1][(int)LI_G2.P240].Decimal, ListParameters[1][(int)LI_G2.P240].Boundary, ListParameters[1][(int)LI_G2.P240].InternalValue_CurrentValue, ListParameters[1][(int)LI_G2.P240].DisplaySymbol, ref tempPowerRating, DSPVersion);

            ParaSetInformation.PowerUnit = tempPowerRating.PowerUnit;
            ParaSetInformation.Voltage = tempPowerRating.Voltage;
            ParaSetInformation.Size = tempPowerRating.Size;

            // The 103 slot shift has to happen before any conversion so that the slots hold this
            // layout's values.
            if (DSPVersion == 103)
            {
                Modify_IV_VersionCompatible();
            }

            // P109's default depends on the decoded unit: 50 for KW, otherwise 60.
            RangeParameters[0][(int)RI_G1.P109].DefaultValue = (ParaSetInformation.PowerUnit == KW) ? "50" : "60";

            // P109 and P110 are converted before the loop. The P224 list rebuild below reads
            // P109's text, and in the other direction Convert_RangePara_DV_IV reads P110's text to
            // choose the speed formula.
            Convert_Range_IV_DV_Normal(0, (int)RI_G1.P109);
            Convert_Range_IV_DV_Normal(0, (int)RI_G1.P110);
            int TempP;
            Get_S_P_Factor(out TempP);
            // Each group converts its range rows and then its list rows. Group 0 runs first, so
            // P109 is already text when group 1's P224 is handled.
            for (int GroupIndex = 0; GroupIndex < 4; ++GroupIndex)
            {
                int tempIP, tempDP, tempBoundary, BoundaryIndex, tempDecimal;

                for (int ParaIndex = 0; ParaIndex < RangeParameters[GroupIndex].Length; ++ParaIndex)
                {
                    tempBoundary = GroupIndex;
                    BoundaryIndex = ParaIndex;

                    // Rows of GroupNO 1 and 2 always leave through continue. Rows with any other
                    // GroupNO fall through to the normal conversion at the end of the loop body.
                    switch (RangeParameters[GroupIndex][ParaIndex].GroupNO)
                    {
                        case 1:

                            switch (RangeParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                // P101, P102, P111
                                case 1: case 2: case 11:
                                    // P101, P102 and P111 use the speed conversion with TempP; the
                                    // other group 1 rows are converted normally.
                                    Convert_Range_IV_DV_SpeedValue(tempBoundary, BoundaryIndex, TempP);
                                    continue;

                                default:
                                    Convert_Range_IV_DV_Normal(tempBoundary, BoundaryIndex);
                                    continue;
                            }
                            break;

                        case 2:

                            switch (RangeParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                // P212_L, P214_L
                                case 121: case 141:
                                    // The low halves are skipped here; they are filled while their
                                    // high partner is unpacked.
                                    continue;
                                // P214
                                case 14:
                                    tempIP = RangeParameters[1][11].InternalValue_CurrentValue;
                                    // tempDecimal works out to the word divided by 256, and tempDP
                                    // to the word modulo 256. The word 19350 gives P214L = 75 and
                                    // P214H = 150.
                                    tempDecimal = (tempIP / 4096 * 16) + ((tempIP % 4096) / 256);
                                    tempDP = (tempIP % 4096) % 256;
                                    RangeParameters[1][11].CurrentValue = tempDP.ToString();
                                    RangeParameters[1][22].CurrentValue = tempDecimal.ToString();
                                    RangeParameters[1][11].MaxValue = RangeParameters[1][11].InternalValue_MaxValue.ToString();
                                    RangeParameters[1][11].MinValue = RangeParameters[1][11].MinValue;
                                    // P214L's max is set to P214H's value, the same
                                    // low-at-or-below-high rule ModifyParaSet keeps.
                                    RangeParameters[1][22].MaxValue = RangeParameters[1][11].CurrentValue;
                                    continue;
                                // P212
                                case 12:
                                    tempIP = RangeParameters[1][10].InternalValue_CurrentValue;
                                    // The same unpacking as for P214, with P212L in slot 23 and
                                    // P212H in slot 10.
                                    tempDecimal = (tempIP / 4096 * 16) + ((tempIP % 4096) / 256);
                                    tempDP = (tempIP % 4096) % 256;
                                    RangeParameters[1][10].CurrentValue = tempDP.ToString();
                                    RangeParameters[1][23].CurrentValue = tempDecimal.ToString();
                                    RangeParameters[1][10].MaxValue = RangeParameters[1][10].InternalValue_MaxValue.ToString();
                                    RangeParameters[1][10].MinValue = RangeParameters[1][10].MinValue;
                                    RangeParameters[1][23].MaxValue = RangeParameters[1][10].CurrentValue;
                                    continue;
                                
                                // P202 ... P210
                                case 2: case 3: case 4: case 5: case 6:
                                case 7: case 8: case 9: case 10:
                                    Convert_Range_IV_DV_SpeedValue(tempBoundary, BoundaryIndex, TempP);
                                    continue;

                                default:
                                    Convert_Range_IV_DV_Normal(tempBoundary, BoundaryIndex);
                                    continue;
                            }// end of switch (RangeParameters[i][j].ParaNO)
                            break;
                    }// end of switch (RangeParameters[i][j].GroupNO)
                    Convert_Range_IV_DV_Normal(tempBoundary, BoundaryIndex);
                }

                // List rows take their current index from the internal value. A few parameters are
                // decoded or matched instead.
                for (int ParaIndex = 0; ParaIndex < ListParameters[GroupIndex].Length; ParaIndex++)
                {
                    switch (ListParameters[GroupIndex][ParaIndex].GroupNO)
                    {
                        case 1:
                            switch (ListParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                // P1130
                                case 13:
                                    // do nothing
                                    continue;
                                // P1134
                                case 134:
                                    // P1130's word is split into four 4-bit fields, from the top
                                    // for P1134 down to P1131. The word 4660 gives 1, 2, 3 and 4,
                                    // each indexing a 16-entry code list.
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ((ListParameters[0][3].InternalValue_CurrentValue) / 4096);//Copy
                                    continue;
                                // P1133
                                case 133:
                                    // P1133 takes the second field from the top: (word % 4096) /
                                    // 256.
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ((ListParameters[0][3].InternalValue_CurrentValue) % 4096) / 256;//Copy
                                    continue;
                                // P1132
                                case 132:
                                    // P1132 takes the third field: the low byte divided by 16.
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = (((ListParameters[0][3].InternalValue_CurrentValue) % 4096) % 256) / 16;//Copy
                                    continue;
                                // P1131
                                case 131:
                                    // P1131 takes the lowest field: the low byte modulo 16.
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = (((ListParameters[0][3].InternalValue_CurrentValue) % 4096) % 256) % 16;//Copy
                                    continue;
                                default:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    continue;
                            }
                            break;

                        case 2:
                            switch (ListParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                // P224
                                case 24:
                                    // The index is set before the list is rebuilt for the already
                                    // converted P109, so the rebuild sees the received choice.
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    Set_CorrectP224ParaList(System.Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), false, (int)LI_G2.P224);
                                    continue;
                                // P239
                                case 39:
                                    // With the hour display symbol the raw value is shown as whole
                                    // hours, for example "120h".
                                    if (ListParameters[GroupIndex][ParaIndex].DisplaySymbol == DISPLAYSYMBOL_HOUR)
                                    {
                                        ListParameters[GroupIndex][ParaIndex].ParameterList[0] = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue + "h";
                                        continue;
                                    }
                                    // Otherwise the value divided by 256 gives hours and the value
                                    // modulo 256 gives minutes. 2590 shows as "10 h 30 m".
                                    int hour = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue / 4096;
                                    int HByte = (ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue % 4096) / 256;
                                    int LByte = (ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue % 4096) % 256;

                                    int tmphour = hour * 16 + HByte;
                                    int tmpmin = LByte / 16 * 16 + LByte % 16;

                                    ListParameters[GroupIndex][ParaIndex].ParameterList[0] = System.Convert.ToString(tmphour) + " h " + System.Convert.ToString(tmpmin) + " m";
                                    continue;
                                // P240
                                case 40:
                                    // The displayed table follows the decoded unit, not the unit
                                    // the set was built with.
                                    ListParameters[1][(int)LI_G2.P240].ParameterList = (ParaSetInformation.PowerUnit == KW) ? PowerRatingList_kW : PowerRatingList_HP;
									
                                    string tempPowerRating1;
                                    // The built text must equal a table entry exactly. For
                                    // example, size 2, power 1.5, unit kW and voltage 400V give
                                    // "Size 2 1.5kW 400V 3 phase output", which is index 6.
                                    tempPowerRating1 = "Size " + tempPowerRating.Size + " " + tempPowerRating.PowerValue + tempPowerRating.PowerUnit + " " + tempPowerRating.Voltage + " 3 phase output";

                                    for (int powerIndex = 0; powerIndex < ListParameters[1][(int)LI_G2.P240].ParameterList.Length; powerIndex++)
                                    {
                                        if (tempPowerRating1 == ListParameters[1][(int)LI_G2.P240].ParameterList[powerIndex])
                                        {
                                            // The first match sets the index and P108's default
                                            // from RatingData. P107's default becomes "575" for
                                            // VOLTAGE_575, or otherwise the voltage text with "V"
                                            // removed. With no match, the index and both defaults
                                            // are left unchanged.
                                            ListParameters[1][(int)LI_G2.P240].CurrentIndex = powerIndex;
                                            WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[powerIndex][0]);
                                            if (VOLTAGE_575 == tempPowerRating.Voltage)
                                            {
                                                WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                                break;
                                            }
                                            else
                                            {
                                                WriteRangePara_Default_DV(0, (int)RI_G1.P107, tempPowerRating.Voltage.Replace("V", ""));
                                                break;
                                            }
                                        }
                                    }
                                    continue;// end of P240
                                default:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    continue;
                            }// end of switch (ListParameters[i][j].ParaNO)
                            break;

                        case 3:
                            switch (ListParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                default:
                                    // Group 3 and group 4 lists take their internal value directly
                                    // as the index.
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    continue;
                            }// end of switch (ListParameters[i][j].ParaNO)
                            break;

                        case 4:
                            switch (ListParameters[GroupIndex][ParaIndex].ParaNO)
                            {
                                default:
                                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                                    continue;
                            }// end of switch (ListParameters[i][j].ParaNO)
                            break;
                    }// end of switch (ListParameters[i][j].GroupNO)
                    // Because every case ends in continue, this line is reached only for a list
                    // row whose GroupNO is outside 1 to 4.
                    ListParameters[GroupIndex][ParaIndex].CurrentIndex = ListParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue;
                }// end of for (int j = 0; j < ListParameters[i].Length; j++)
            }// end of for (int i = 0; i < 4; i++)    
        }
    }
}
