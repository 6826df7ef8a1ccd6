/*
 * Builds and maintains the parameter set for one drive type on top of Para_Drive. The enums give
 * each parameter's slot in the base's ListParameters and RangeParameters tables (group 1 is index
 * 0 up to group 4 at index 3), and the Initialize_ methods fill those slots with choices, limits,
 * defaults, units and numbers. ModifyParaSet keeps dependent parameters consistent after an edit,
 * often by calling itself again for the affected parameter. Convert_RangePara_DV_IV and
 * WriteParaSet_ConvertInternalValue translate between display strings and integer internal values,
 * including nibble-packed fields. Both constructors must run Initialize_NecessaryVariables, the
 * range and list initializers and the language texts, in that order.
 */
using System;

namespace OptiStore
{
    public class Para_3GVM : Para_Drive
    {
        /// <summary>
        /// Slots of the group 1 list parameters in ListParameters[0]. Each member's numeric value
        /// is its array index, so the member count (8) must match Number_LP[0] in
        /// Initialize_NecessaryVariables and the fills in Initialize_LP_G1. P1130 has value 3, and
        /// WriteParaSet_ConvertInternalValue reads that slot directly as ListParameters[0][3] to
        /// unpack the four trip entries P1131 to P1134. Inserting a member ahead of P1130 would
        /// shift it and break that unpacking.
        /// </summary>
        private enum LI_G1
        {
            P105,
            P106,
            P112,
            P1130,
            P1131,
            P1132,
            P1133,
            P1134,
        }

        /// <summary>
        /// Slots of the 18 group 2 list parameters in ListParameters[1], matching Number_LP[1].
        /// P224 gets its real choices from Set_CorrectP224ParaList rather than a fixed list. P239
        /// holds a single display string that is rebuilt from the run time counter. P240 selects
        /// the power rating row, and that index is used on four parallel tables: the kW texts, the
        /// HP texts, RatingData and Rated_PF.
        /// </summary>
        private enum LI_G2
        {
            P211,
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
            P240,
        }

        /// <summary>
        /// Slots of the ten group 3 list parameters in ListParameters[2]. Initialize_LP_G3 gives
        /// each one a single "0" entry. Group 3 has no range parameters: Number_RP[2] is 0 and
        /// Initialize_RP_G3 is empty.
        /// </summary>
        private enum LI_G3
        {
            P301,
            P302,
            P303,
            P304,
            P305,
            P306,
            P307,
            P308,
            P309,
            P310,
        }

        /// <summary>
        /// Slots of the three group 4 list parameters in ListParameters[3]. The members have the
        /// values 0 to 2, but their ParaNO numbers are 1, 2 and 6, so the slot index and the
        /// parameter number differ here.
        /// </summary>
        private enum LI_G4
        {
            P401,
            P402,
            P406,
        }

        /// <summary>
        /// Slots of the ten group 1 range parameters in RangeParameters[0]. P101, P102 and P111 are
        /// speed values. They are shown in Hz when P110 is zero and in rpm otherwise, and the unit
        /// switch happens in ModifyParaSet. P109 drives the limits of many other parameters, and
        /// P114 is compared in Judge_AccessCodeCorrect.
        /// </summary>
        private enum RI_G1
        {
            P101,
            P102,
            P103,
            P104,
            P107,
            P108,
            P109,
            P110,
            P111,
            P114,
        }

        /// <summary>
        /// Slots of the 24 group 2 range parameters in RangeParameters[1]. P202 to P210 must keep
        /// consecutive values, because ModifyParaSet loops by number from P202 to P210, and from
        /// P202 to P208. P212L and P214L come last. Each holds the low part that
        /// Convert_RangePara_DV_IV packs together with P212H or P214H into the H entry's internal
        /// value.
        /// </summary>
        private enum RI_G2
        {
            P201,
            P202,
            P203,
            P204,
            P205,
            P206,
            P207,
            P208,
            P209,
            P210,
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
            P212L,
        }

        /// <summary>
        /// Slots of the seven group 4 range parameters in RangeParameters[3]. For DSP version 103,
        /// P408, P409 and P410 are treated as shifted by one slot, both in
        /// Modify_IV_VersionCompatible and in the P408/P409 branch of Convert_RangePara_DV_IV.
        /// </summary>
        private enum RI_G4
        {
            P403,
            P404,
            P405,
            P407,
            P408,
            P409,
            P410,
        }

        /// <summary>
        /// It is for Get_PowerRatingText_kw() function.
        /// </summary>
        string[] PowerRatingList_kW =
		{
			"Size 1 0.37kW 230V 3 phase output",
			"Size 1 0.75kW 230V 3 phase output",
			"Size 1 1.5kW 230V 3 phase output",
			"Size 2 1.5kW 230V 3 phase output",
			"Size 2 2.2kW 230V 3 phase output",
			"Size 2 0.75kW 400V 3 phase output",
			"Size 2 1.5kW 400V 3 phase output",
			"Size 2 2.2kW 400V 3 phase output",
			"Size 2 4.0kW 400V 3 phase output",
			"Size 2 0.75kW 600V 3 phase output",
			"Size 2 1.5kW 600V 3 phase output",
			"Size 2 2.2kW 600V 3 phase output",
			"Size 2 3.7kW 600V 3 phase output",
			"Size 2 5.5kW 600V 3 phase output",
			"Size 3 3.0kW 230V 3 phase output",
			"Size 3 4.0kW 230V 3 phase output",
			"Size 3 5.5kW 230V 3 phase output",
			"Size 3 5.5kW 400V 3 phase output",
			"Size 3 7.5kW 400V 3 phase output",
			"Size 3 11.0kW 400V 3 phase output",
			"Size 3 15.0kW 400V 3 phase output",
			"Size 3 7.5kW 600V 3 phase output",
			"Size 3 11.0kW 600V 3 phase output",
			"Size 3 15.0kW 600V 3 phase output",
			"Size 4 7.5kW 230V 3 phase output",
			"Size 4 11.0kW 230V 3 phase output",
			"Size 4 15.0kW 230V 3 phase output",
			"Size 4 18.5kW 230V 3 phase output",
			"Size 4 18.5kW 400V 3 phase output",
			"Size 4 22.0kW 400V 3 phase output",
			"Size 4 30.0kW 400V 3 phase output",
			"Size 4 37.0kW 400V 3 phase output",
			"Size 4 22.0kW 600V 3 phase output",
			"Size 4 30.0kW 600V 3 phase output",
			"Size 4 45.0kW 600V 3 phase output",
			"Size 5 22.0kW 230V 3 phase output",
			"Size 5 30.0kW 230V 3 phase output",
			"Size 5 37.0kW 230V 3 phase output",
			"Size 5 45.0kW 230V 3 phase output",
			"Size 5 45.0kW 400V 3 phase output",
			"Size 5 55.0kW 400V 3 phase output",
			"Size 5 75.0kW 400V 3 phase output",
			"Size 5 90.0kW 400V 3 phase output",
			"Size 6 55.0kW 230V 3 phase output", 
			"Size 6 75.0kW 230V 3 phase output",
			"Size 6 90.0kW 230V 3 phase output",
			"Size 6 110.0kW 400V 3 phase output",
			"Size 6 132.0kW 400V 3 phase output",
			"Size 6 160.0kW 400V 3 phase output"
		};

        /// <summary>
        /// It is for Get_PowerRatingText_HP() function.
        /// </summary>
        string[] PowerRatingList_HP =
		{
			"Size 1 0.5HP 230V 3 phase output",
			"Size 1 1.0HP 230V 3 phase output",
			"Size 1 2.0HP 230V 3 phase output",
			"Size 2 2.0HP 230V 3 phase output",
			"Size 2 3.0HP 230V 3 phase output",
			"Size 2 1.0HP 460V 3 phase output",
			"Size 2 2.0HP 460V 3 phase output",
			"Size 2 3.0HP 460V 3 phase output",
			"Size 2 5.0HP 460V 3 phase output",
			"Size 2 1.0HP 600V 3 phase output",
			"Size 2 2.0HP 600V 3 phase output",
			"Size 2 3.0HP 600V 3 phase output",
			"Size 2 5.0HP 600V 3 phase output",
			"Size 2 7.5HP 600V 3 phase output",
			"Size 3 4.0HP 230V 3 phase output",
			"Size 3 5.0HP 230V 3 phase output",
			"Size 3 7.5HP 230V 3 phase output",
			"Size 3 7.5HP 460V 3 phase output",
			"Size 3 10.0HP 460V 3 phase output",
			"Size 3 15.0HP 460V 3 phase output",
			"Size 3 20.0HP 460V 3 phase output",
			"Size 3 10.0HP 600V 3 phase output",
			"Size 3 15.0HP 600V 3 phase output",
			"Size 3 20.0HP 600V 3 phase output",
			"Size 4 10.0HP 230V 3 phase output",
			"Size 4 15.0HP 230V 3 phase output",
			"Size 4 20.0HP 230V 3 phase output",
			"Size 4 25.0HP 230V 3 phase output",
			"Size 4 25.0HP 460V 3 phase output",
			"Size 4 30.0HP 460V 3 phase output",
			"Size 4 40.0HP 460V 3 phase output",
			"Size 4 50.0HP 460V 3 phase output",
			"Size 4 30.0HP 600V 3 phase output",
			"Size 4 40.0HP 600V 3 phase output",
			"Size 4 60.0HP 600V 3 phase output",
			"Size 5 30.0HP 230V 3 phase output",
			"Size 5 40.0HP 230V 3 phase output",
			"Size 5 50.0HP 230V 3 phase output",
			"Size 5 60.0HP 230V 3 phase output",
			"Size 5 60.0HP 460V 3 phase output",
			"Size 5 75.0HP 460V 3 phase output",
			"Size 5 100.0HP 460V 3 phase output",
			"Size 5 120.0HP 460V 3 phase output", 
			"Size 6 75.0HP 230V 3 phase output",
			"Size 6 100.0HP 230V 3 phase output",
			"Size 6 120.0HP 230V 3 phase output",
			"Size 6 150.0HP 460V 3 phase output",
			"Size 6 175.0HP 460V 3 phase output",
			"Size 6 210.0HP 460V 3 phase output"
		};

        /// <summary>
        /// It is for setting ratingcurrent and ratingcurrent.Min. 
        /// </summary>
        string[][] RatingData = 
        {
			new string[]{"2.3" , "0.4" },
			new string[]{"4.3" , "0.8" },
			new string[]{"7.0" , "1.4" },
			new string[]{"7.0" , "1.4" },
			new string[]{"10.5", "2.1" },
			new string[]{"2.2" , "0.4" },
			new string[]{"4.1" , "0.8" },
			new string[]{"5.8" , "1.1" },
			new string[]{"9.5" , "1.9" },
			new string[]{"1.7" , "0.4" },
			new string[]{"3.1" , "0.6" },
			new string[]{"4.1" , "0.8" },
			new string[]{"5.8" , "1.2" },
			new string[]{"9.0" , "1.8" },
			new string[]{"14.0", "2.8" },
			new string[]{"18.0", "3.6" },
			new string[]{"25.0", "5.0" },
			new string[]{"14.0", "2.8" },
			new string[]{"18.0", "3.6" },
			new string[]{"25.0", "5.0" },
			new string[]{"30.0", "6.0" },
			new string[]{"14.0", "2.8" },
			new string[]{"18.0", "3.6" },
			new string[]{"24.0", "4.8" },
			new string[]{"39.0", "7.8" },
			new string[]{"46.0", "9.2" },
			new string[]{"61.0", "12.2"},
			new string[]{"72.0", "14.4"},
			new string[]{"39.0", "7.8" },
			new string[]{"46.0", "9.2" },
			new string[]{"61.0", "12.2"},
			new string[]{"72.0", "14.4"},
			new string[]{"39.0", "7.8" },
			new string[]{"46.0", "9.2" },
			new string[]{"62.0", "12.4"},
			new string[]{"89.0", "17.8"},
			new string[]{"110.0","22.0"},
			new string[]{"150.0","30.0"},
			new string[]{"180.0","36.0"},
			new string[]{"90.0", "18.0"},
			new string[]{"110.0","22.0"},
			new string[]{"150.0","30.0"},
			new string[]{"180.0","36.0"},
			new string[]{"202.0","40.4"},
			new string[]{"240.0","48.0"},
			new string[]{"300.0","60.0"},
			new string[]{"202.0","40.4"},
			new string[]{"240.0","48.0"},
			new string[]{"300.0","60.0"},
        };

        /// <summary>
        /// It is for setting cos phi.
        /// </summary>
        string[] Rated_PF =  
        {
            "0.73","0.75","0.78","0.78","0.80","0.75","0.78","0.80",
            "0.82","0.69","0.78","0.80","0.82","0.85","0.85","0.85",
            "0.85","0.85","0.86","0.86","0.86","0.78","0.79","0.79",
            "0.88","0.88","0.88","0.88","0.88","0.88","0.88","0.88",
            "0.88","0.88","0.88","0.88","0.88","0.88","0.88","0.89",
            "0.89","0.90","0.90","0.89","0.89","0.90","0.90","0.92",
            "0.93"
        };

        /// <summary>
        /// Creates a default parameter set. The base receives the language and the power unit
        /// first, and the initializers below read ParaSetInformation.PowerUnit to choose between
        /// the 50/kW and 60/HP defaults and lists.
        /// </summary>
        public Para_3GVM(string language, string powerUnit)
            :base(language, powerUnit)
        {
            // Runs first so that DriveType, the reserved lists and the shared counts are set
            // before the range and list tables are filled.
            Initialize_NecessaryVariables();

            Initialize_RangeParameter(true);

            Initialize_ListParameter(true);

            // Language texts come last, after every slot has its GroupNO and ParaNO.
            Initialize_LangDescription();
        }

        /// <summary>
        /// This function creates the object from a parameter file.
        /// </summary>
        /// <param name="dataFromFile">It contains parameters which users need to operate.</param>
        public Para_3GVM(string dataFromFile, string fileFolder, string fileName, int fileVersion)
            :base(dataFromFile, fileFolder, fileName, fileVersion)
        {
            // Lays down the full default set first, exactly as the other constructor does.
            // Read_ParaSet_File then overwrites it from the file data, and the steps after that
            // patch data written by older file versions.
            Initialize_NecessaryVariables();

            Initialize_RangeParameter(true);

            Initialize_ListParameter(true);

            Initialize_LangDescription();

            // Must follow the initializers, because the overrides below patch entries that already
            // have to exist.
            Read_ParaSet_File();
            // Only when the file marks its hours as valid does P239's single display string take
            // the stored hours text. Otherwise the "0 h 0 m" placeholder from Initialize_LP_G2
            // stays.
            if(ParaSetInformation.Hours_Minutes_Valid)
            {
                ListParameters[1][(int)LI_G2.P239].ParameterList[0] 
                    = ParaSetInformation.Hours_Info;
            }

            int tempFrequency;
            int tempVoltage;
            // Files of version 200 or older get P405 reshaped to a unitless 0.50 to 0.99 range
            // with default 0.85. The group 5/6 flag decides whether the current value is rebuilt
            // from an extra stored value or simply reset to 0.85.
            if(ParaFileVersion <= 200)
            {
                if(ParaSetInformation.Group5_6_Valid)
                {
                    tempFrequency = ReadExtraPara_IV(0, 4);
                    tempVoltage = (int)(double.Parse(RangeParameters[3][(int)RI_G4.P405].CurrentValue, MainForm.us.NumberFormat)*1000);
                    RangeParameters[3][(int)RI_G4.P405].DefaultValue = "0.85";
                    RangeParameters[3][(int)RI_G4.P405].MaxValue = "0.99";
                    RangeParameters[3][(int)RI_G4.P405].MinValue = "0.50";
                    // Builds a decimal by text: a stored 85 gives "0.85", but 5 gives "0.5". Only
                    // two-digit values therefore land on hundredths.
                    RangeParameters[3][(int)RI_G4.P405].CurrentValue = "0." + Convert.ToString(tempFrequency);
                    // Moves the extra value at (0, 5) into (0, 4), puts the saved P405 figure into
                    // (0, 5), and multiplies the value at (0, 2) by ten, for example 12 becomes
                    // 120.
                    tempFrequency = ReadExtraPara_IV(0, 5);
                    WriteExtraPara_IV(tempFrequency, 0, 4);
                    WriteExtraPara_IV(tempVoltage, 0, 5);
                    tempFrequency = ReadExtraPara_IV(0, 2);
                    tempFrequency = tempFrequency * 10;
                    WriteExtraPara_IV(tempFrequency, 0, 2);

                    RangeParameters[3][(int)RI_G4.P405].ParameterUnit = null;
                }
                else
                {
                    RangeParameters[3][(int)RI_G4.P405].DefaultValue = "0.85";
                    RangeParameters[3][(int)RI_G4.P405].MaxValue = "0.99";
                    RangeParameters[3][(int)RI_G4.P405].MinValue = "0.50";
                    RangeParameters[3][(int)RI_G4.P405].CurrentValue = "0.85";
                    
                    RangeParameters[3][(int)RI_G4.P405].ParameterUnit = null;
                }
            }

            // Size and voltage are refreshed from the loaded set, so later steps such as the P224
            // list rebuild see the file's rating and not the defaults.
            ParaSetInformation.Size = Get_SizeNO();
            ParaSetInformation.Voltage = Get_Voltage();

            // Rebuilds P224's choices for the loaded P109. Convert.ToInt32 needs P109 as integer
            // text such as "50". "50.0" would throw, which is why Convert_Edit_String always
            // formats P109 with F0.
            Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), false, (int)LI_G2.P224);

            // Checks the loaded P240 index against P108's default current. If RatingData at that
            // index gives a different value, the index is shifted: above 15 it gains 8 (for
            // example 16 becomes 24), from 9 to 15 it gains 5 (for example 10 becomes 15), and 8
            // or below is left as it is.
            int tempG2P240 = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
            if(RatingData[tempG2P240][0] != ReadRangePara_Default_DV(0, (int)RI_G1.P108))
            {
                if(tempG2P240 > 15)
                {
                    tempG2P240 += 8;
                }
                else if(tempG2P240 > 8)
                {
                    tempG2P240 += 5;
                }
                WriteListPara_CurrentIndex(1, (int)LI_G2.P240, tempG2P240);
            }
        }

        /// <summary>
        /// Extends the base file reader with two fix-ups keyed on the file version. Both run before
        /// the constructor's own version patches.
        /// </summary>
        protected override void Read_ParaSet_File()
        {
            base.Read_ParaSet_File();

            if(ParaFileVersion <= 200)
            {
                // The test looks only at P231's minimum. If that lacks ".0", then every default,
                // max, min and current of both P231 and P234 gets ".0" appended, for example "100"
                // becomes "100.0". Convert_RangePara_DV_IV later parses these values as doubles
                // and multiplies them by ten.
                string tempParameter = RangeParameters[1][(int)RI_G2.P231].MinValue;
                if (!tempParameter.EndsWith(".0"))
                {
                    RangeParameters[1][(int)RI_G2.P231].DefaultValue += ".0";
                    RangeParameters[1][(int)RI_G2.P231].MaxValue += ".0";
                    RangeParameters[1][(int)RI_G2.P231].MinValue += ".0";
                    RangeParameters[1][(int)RI_G2.P231].CurrentValue += ".0";

                    RangeParameters[1][(int)RI_G2.P234].DefaultValue += ".0";
                    RangeParameters[1][(int)RI_G2.P234].MaxValue += ".0";
                    RangeParameters[1][(int)RI_G2.P234].MinValue += ".0";
                    RangeParameters[1][(int)RI_G2.P234].CurrentValue += ".0";
                }
            }

            // Files older than version 200 stored P240 as an index into
            // Para_Drive.PowerRatingList_kW_V104. The index is turned into that list's text and
            // then matched against this class's kW list to find the new index.
            if(ParaFileVersion < 200)
            {
                int p240CurrentIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;
                string tempPowerRatingkW = Para_Drive.PowerRatingList_kW_V104[p240CurrentIndex];
                // There is no break, so the last match wins. Since the kW texts here are all
                // distinct, at most one can match. If none matches, CurrentIndex keeps the old
                // value unchanged.
                for(int i=0; i<this.PowerRatingList_kW.Length; i++)
                {
                    if(tempPowerRatingkW == this.PowerRatingList_kW[i])
                    {
                        ListParameters[1][(int)LI_G2.P240].CurrentIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the text from whichever list P240 currently shows, kW or HP, depending on the
        /// power unit chosen in Initialize_LP_G2 or in WriteParaSet_ConvertInternalValue.
        /// </summary>
        public override string Get_PowerRatingText()
        {
            int tempIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;

            return ListParameters[1][(int)LI_G2.P240].ParameterList[tempIndex];
        }

        /// <summary>
        /// Always returns the kW text for the current P240 index, even in HP mode. This works
        /// because the kW and HP lists have the same 49 rows in the same order: index 12 is "Size 2
        /// 3.7kW 600V" in one and "Size 2 5.0HP 600V" in the other.
        /// </summary>
        public override string Get_PowerRatingText_kW()
        {
            int tempIndex = ListParameters[1][(int)LI_G2.P240].CurrentIndex;

            return PowerRatingList_kW[tempIndex];
        }

        /// <summary>
        /// It is for searching the index of parameter in array ParaInformation[][].
        /// </summary>
        public override bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            // Maps a 1-based group and row to a slot index. If the row is not listed, or the group
            // is not 1 to 4, ParaIndex is left untouched and true is returned. GroupNO is passed
            // by ref but never changed here.
            bool type = true;

            // The flag is true for every LI_ slot. It is false for most RI_ slots, but true for
            // group 1 rows 11 and 18, group 2 rows 13, 16, 33, 34, 36 and 39, and group 4 rows 7
            // to 10. Rows of groups 1 and 2 interleave list and range entries, so row order does
            // not follow slot order.
            switch (GroupNO)
            {
                case 1:
                    switch (RowNO)
                    {
                        case 1:
                            ParaIndex = (int)LI_G1.P105; type = true;
                            break;
                        case 2:
                            ParaIndex = (int)LI_G1.P106; type = true;
                            break;
                        case 3:
                            ParaIndex = (int)LI_G1.P112; type = true;
                            break;
                        case 4:
                            ParaIndex = (int)LI_G1.P1130; type = true;
                            break;
                        case 7:
                            ParaIndex = (int)LI_G1.P1131; type = true;
                            break;
                        case 8:
                            ParaIndex = (int)LI_G1.P1132; type = true;
                            break;
                        case 9:
                            ParaIndex = (int)LI_G1.P1133; type = true;
                            break;
                        case 10:
                            ParaIndex = (int)LI_G1.P1134; type = true;
                            break;
                        case 11:
                            ParaIndex = (int)RI_G1.P111; type = true;
                            break;
                        case 18:
                            ParaIndex = (int)RI_G1.P114; type = true;
                            break;

                        case 5:
                            ParaIndex = (int)RI_G1.P101; type = false;
                            break;
                        case 6:
                            ParaIndex = (int)RI_G1.P102; type = false;
                            break;
                        case 12:
                            ParaIndex = (int)RI_G1.P103; type = false;
                            break;
                        case 13:
                            ParaIndex = (int)RI_G1.P104; type = false;
                            break;
                        case 14:
                            ParaIndex = (int)RI_G1.P107; type = false;
                            break;
                        case 15:
                            ParaIndex = (int)RI_G1.P108; type = false;
                            break;
                        case 16:
                            ParaIndex = (int)RI_G1.P109; type = false;
                            break;
                        case 17:
                            ParaIndex = (int)RI_G1.P110; type = false;
                            break;
                    }
                    break;
                case 2:
                    switch (RowNO)
                    {
                        case 1:
                            ParaIndex = (int)LI_G2.P211; type = true;
                            break;
                        case 2:
                            ParaIndex = (int)LI_G2.P213; type = true;
                            break;
                        case 3:
                            ParaIndex = (int)LI_G2.P215; type = true;
                            break;
                        case 4:
                            ParaIndex = (int)LI_G2.P217; type = true;
                            break;
                        case 5:
                            ParaIndex = (int)LI_G2.P218; type = true;
                            break;
                        case 6:
                            ParaIndex = (int)LI_G2.P219; type = true;
                            break;
                        case 7:
                            ParaIndex = (int)LI_G2.P222; type = true;
                            break;
                        case 8:
                            ParaIndex = (int)LI_G2.P223; type = true;
                            break;
                        case 9:
                            ParaIndex = (int)LI_G2.P224; type = true;
                            break;
                        case 10:
                            ParaIndex = (int)LI_G2.P226; type = true;
                            break;
                        case 12:
                            ParaIndex = (int)LI_G2.P228; type = true;
                            break;
                        case 13:
                            ParaIndex = (int)RI_G2.P212L; type = true;
                            break;
                        case 15:
                            ParaIndex = (int)LI_G2.P230; type = true;
                            break;
                        case 16:
                            ParaIndex = (int)RI_G2.P214L; type = true;
                            break;
                        case 18:
                            ParaIndex = (int)LI_G2.P233; type = true;
                            break;
                        case 22:
                            ParaIndex = (int)LI_G2.P235; type = true;
                            break;
                        case 23:
                            ParaIndex = (int)LI_G2.P236; type = true;
                            break;
                        case 27:
                            ParaIndex = (int)LI_G2.P238; type = true;
                            break;
                        case 29:
                            ParaIndex = (int)LI_G2.P239; type = true;
                            break;
                        case 31:
                            ParaIndex = (int)LI_G2.P240; type = true;
                            break;
                        case 33:
                            ParaIndex = (int)RI_G2.P231; type = true;
                            break;
                        case 34:
                            ParaIndex = (int)RI_G2.P232; type = true;
                            break;
                        case 36:
                            ParaIndex = (int)RI_G2.P234; type = true;
                            break;
                        case 39:
                            ParaIndex = (int)RI_G2.P237; type = true;
                            break;

                        case 11:
                            ParaIndex = (int)RI_G2.P201; type = false;
                            break;
                        case 14:
                            ParaIndex = (int)RI_G2.P202; type = false;
                            break;
                        case 17:
                            ParaIndex = (int)RI_G2.P203; type = false;
                            break;
                        case 19:
                            ParaIndex = (int)RI_G2.P204; type = false;
                            break;
                        case 20:
                            ParaIndex = (int)RI_G2.P205; type = false;
                            break;
                        case 21:
                            ParaIndex = (int)RI_G2.P206; type = false;
                            break;
                        case 24:
                            ParaIndex = (int)RI_G2.P207; type = false;
                            break;
                        case 25:
                            ParaIndex = (int)RI_G2.P208; type = false;
                            break;
                        case 26:
                            ParaIndex = (int)RI_G2.P209; type = false;
                            break;
                        case 28:
                            ParaIndex = (int)RI_G2.P210; type = false;
                            break;
                        case 30:
                            ParaIndex = (int)RI_G2.P212H; type = false;
                            break;
                        case 32:
                            ParaIndex = (int)RI_G2.P214H; type = false;
                            break;
                        case 35:
                            ParaIndex = (int)RI_G2.P216; type = false;
                            break;
                        case 37:
                            ParaIndex = (int)RI_G2.P220; type = false;
                            break;
                        case 38:
                            ParaIndex = (int)RI_G2.P221; type = false;
                            break;
                        case 40:
                            ParaIndex = (int)RI_G2.P225; type = false;
                            break;
                        case 41:
                            ParaIndex = (int)RI_G2.P227; type = false;
                            break;
                        case 42:
                            ParaIndex = (int)RI_G2.P229; type = false;
                            break;
                    }
                    break;
                // Group 3 rows 1 to 10 return the RI_G2 slots P201 to P210 with false. These are
                // the same indices that group 2 rows 11, 14, 17 and so on return.
                case 3:
                    switch (RowNO)
                    {
                        case 1:
                            ParaIndex = (int)RI_G2.P201; type = false;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G2.P202; type = false;
                            break;
                        case 3:
                            ParaIndex = (int)RI_G2.P203; type = false;
                            break;
                        case 4:
                            ParaIndex = (int)RI_G2.P204; type = false;
                            break;
                        case 5:
                            ParaIndex = (int)RI_G2.P205; type = false;
                            break;
                        case 6:
                            ParaIndex = (int)RI_G2.P206; type = false;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G2.P207; type = false;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G2.P208; type = false;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G2.P209; type = false;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G2.P210; type = false;
                            break;
                    }
                    break;
                // Group 4 has ten rows: list slots P401, P402 and P406 at rows 3, 4 and 5, and
                // range slots P403 to P410 on the remaining rows.
                case 4:
                    switch (RowNO)
                    {
                        case 3:
                            ParaIndex = (int)LI_G4.P401; type = true;
                            break;
                        case 4:
                            ParaIndex = (int)LI_G4.P402; type = true;
                            break;
                        case 5:
                            ParaIndex = (int)LI_G4.P406; type = true;
                            break;
                        case 7:
                            ParaIndex = (int)RI_G4.P407; type = true;
                            break;
                        case 8:
                            ParaIndex = (int)RI_G4.P408; type = true;
                            break;
                        case 9:
                            ParaIndex = (int)RI_G4.P409; type = true;
                            break;
                        case 10:
                            ParaIndex = (int)RI_G4.P410; type = true;
                            break;
                        case 1:
                            ParaIndex = (int)RI_G4.P403; type = false;
                            break;
                        case 2:
                            ParaIndex = (int)RI_G4.P404; type = false;
                            break;
                        case 6:
                            ParaIndex = (int)RI_G4.P405; type = false;
                            break;
                    }
                    break;
            } //end of switch (GroupNO)

            return type;
        }

        /// <summary>
        /// Fills the choices, read-only flag, group, number and default index of each group 1 list
        /// parameter. It is called only between the two base Initialize_ListParameter calls, so the
        /// slots already exist.
        /// </summary>
        private void Initialize_LP_G1()
        {
            ListParameters[0][(int)LI_G1.P105].ParameterList
                = new string[]{ "0: Ramp to stop (mains ride thro)",
                                "1: Coast to stop",
                                "2: Ramp to stop (Fast-Stop mode)"
                };
            ListParameters[0][(int)LI_G1.P105].ReadOnly = false;
            ListParameters[0][(int)LI_G1.P105].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P105].ParaNO = 5;
            ListParameters[0][(int)LI_G1.P105].DefaultIndex = 0;

            ListParameters[0][(int)LI_G1.P106].ParameterList
                = new string[] { "0" };
            ListParameters[0][(int)LI_G1.P106].ReadOnly = false;
            ListParameters[0][(int)LI_G1.P106].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P106].ParaNO = 6;
            ListParameters[0][(int)LI_G1.P106].DefaultIndex = 0;

            ListParameters[0][(int)LI_G1.P112].ParameterList
                = new string[] { "0: Terminal control",
                                 "1: Keypad control (fwd only)",
                                 "2: Keypad control (fwd/rev)",
                                 "3: Reserved",
                                 "4: Modbus network control"
                };
            ListParameters[0][(int)LI_G1.P112].ReadOnly = false;
            ListParameters[0][(int)LI_G1.P112].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P112].ParaNO = 12;
            ListParameters[0][(int)LI_G1.P112].DefaultIndex = 0;

            // A read-only header with one entry. Its internal value is what
            // WriteParaSet_ConvertInternalValue unpacks into the four trip entries below. That
            // unpacking skips ParaNO 13, so this entry keeps index 0.
            ListParameters[0][(int)LI_G1.P1130].ParameterList
                = new string[] { "Trip log" 
                };
            ListParameters[0][(int)LI_G1.P1130].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1130].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1130].ParaNO = 13;
            ListParameters[0][(int)LI_G1.P1130].DefaultIndex = 0;

            // Each trip list has 16 entries, because its index comes from one 4-bit nibble of
            // P1130's internal value (0 to 15). Entry 0 is the bare position number, and entries 1
            // to 15 add a code. ParaNO 131 to 134 are the keys the unpacking switch looks for.
            ListParameters[0][(int)LI_G1.P1131].ParameterList
                = new string[] { "1",
                                 "1 OI-b" , 
                                 "1 O-I"  , 
                                 "1 E-trip", 
                                 "1 O-Uolt" ,
                                 "1 U-Uolt" ,
                                 "1 O-t"  ,
                                 "1 U-t"  ,
                                 "1 SPIN-F", 
                                 "1 P-deF" ,
                                 "1 I.t-trP",
                                 "1 Ph-lb" ,
                                 "1 OL-br" ,
                                 "1 PS-trP",
                                 "1 SC-trP",
                                 "1 P-LOSS"
                };
            ListParameters[0][(int)LI_G1.P1131].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1131].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1131].ParaNO = 131;
            ListParameters[0][(int)LI_G1.P1131].DefaultIndex = 0;

            ListParameters[0][(int)LI_G1.P1132].ParameterList
                = new string[] { "2",
                                 "2 OI-b" , 
                                 "2 O-I"  , 
                                 "2 E-trip", 
                                 "2 O-Uolt" ,
                                 "2 U-Uolt" ,
                                 "2 O-t"  ,
                                 "2 U-t"  ,
                                 "2 SPIN-F", 
                                 "2 P-deF" ,
                                 "2 I.t-trP",
                                 "2 Ph-lb" ,
                                 "2 OL-br" ,
                                 "2 PS-trP",
                                 "2 SC-trP",
                                 "2 P-LOSS"
                };
            ListParameters[0][(int)LI_G1.P1132].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1132].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1132].ParaNO = 132;
            ListParameters[0][(int)LI_G1.P1132].DefaultIndex = 0;

            ListParameters[0][(int)LI_G1.P1133].ParameterList
                = new string[] { "3",
                                 "3 OI-b" , 
                                 "3 O-I"  , 
                                 "3 E-trip", 
                                 "3 O-Uolt" ,
                                 "3 U-Uolt" ,
                                 "3 O-t"  ,
                                 "3 U-t"  ,
                                 "3 SPIN-F", 
                                 "3 P-deF" ,
                                 "3 I.t-trP",
                                 "3 Ph-lb" ,
                                 "3 OL-br" ,
                                 "3 PS-trP",
                                 "3 SC-trP",
                                 "3 P-LOSS"
                };
            ListParameters[0][(int)LI_G1.P1133].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1133].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1133].ParaNO = 133;
            ListParameters[0][(int)LI_G1.P1133].DefaultIndex = 0;

            ListParameters[0][(int)LI_G1.P1134].ParameterList
                = new string[] { "4",
                                 "4 OI-b" , 
                                 "4 O-I"  , 
                                 "4 E-trip", 
                                 "4 O-Uolt" ,
                                 "4 U-Uolt" ,
                                 "4 O-t"  ,
                                 "4 U-t"  ,
                                 "4 SPIN-F", 
                                 "4 P-deF" ,
                                 "4 I.t-trP",
                                 "4 Ph-lb" ,
                                 "4 OL-br" ,
                                 "4 PS-trP",
                                 "4 SC-trP",
                                 "4 P-LOSS"
                };
            ListParameters[0][(int)LI_G1.P1134].ReadOnly = true;
            ListParameters[0][(int)LI_G1.P1134].GroupNO = 1;
            ListParameters[0][(int)LI_G1.P1134].ParaNO = 134;
            ListParameters[0][(int)LI_G1.P1134].DefaultIndex = 0;
        }

        /// <summary>
        /// Fills the group 2 list parameters. P224 and P240 are the two whose lists depend on other
        /// state, and both are reassigned later from the loaded or read data.
        /// </summary>
        private void Initialize_LP_G2()
        {
            // P211 defaults to index 7 ("7: Motor Speed"). Selecting index 4, 5 or 6 changes
            // P212H's maximum in ModifyParaSet. The blank line marks where the on/off conditions
            // end and the analog quantities begin.
            ListParameters[1][(int)LI_G2.P211].ParameterList
                = new string[] { "0: Drive Enabled",
                                 "1: Drive healthy",
                                 "2: Motor at target speed",
                                 "3: Motor speed > 0",
                                 "4: Motor speed > limit",
                                 "5: Motor torque > limit",
                                 "6: PID feedback > limit",

                                 "7: Motor Speed",
                                 "8: Motor torque",
                                 "9: Motor power (kW)",
                                 "10: Motor current"
                };
            ListParameters[1][(int)LI_G2.P211].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P211].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P211].ParaNO = 11;
            ListParameters[1][(int)LI_G2.P211].DefaultIndex = 7;

            // P213 works like P211, but its choices feed P214H. Indices 4, 5 and 6 set that
            // maximum, and the default is index 1.
            ListParameters[1][(int)LI_G2.P213].ParameterList
                = new string[] { "0: Drive Enabled",
                                 "1: Drive healthy",
                                 "2: Motor at target speed",
                                 "3: Motor speed > 0",
                                 "4: Motor speed > limit",
                                 "5: Motor torque > limit",
                                 "6: 2nd Analog Input > limit"
                };
            ListParameters[1][(int)LI_G2.P213].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P213].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P213].ParaNO = 13;
            ListParameters[1][(int)LI_G2.P213].DefaultIndex = 1;

            ListParameters[1][(int)LI_G2.P215].ParameterList
                = new string[] { "0: Normally Open (NO)",
                                 "1: Normally Closed (NC)"
                };
            ListParameters[1][(int)LI_G2.P215].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P215].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P215].ParaNO = 15;
            ListParameters[1][(int)LI_G2.P215].DefaultIndex = 0;

            ListParameters[1][(int)LI_G2.P217].ParameterList
                = new string[] { "Edge - r",
                                 "Auto - 0",
                                 "Auto - 1",
                                 "Auto - 2",
                                 "Auto - 3",
                                 "Auto - 4",
                                 "Auto - 5"
                };
            ListParameters[1][(int)LI_G2.P217].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P217].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P217].ParaNO = 17;
            ListParameters[1][(int)LI_G2.P217].DefaultIndex = 1;

            // A single placeholder entry using the base's RESERVED text.
            ListParameters[1][(int)LI_G2.P218].ParameterList
                = new string[] { RESERVED
                };
            ListParameters[1][(int)LI_G2.P218].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P218].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P218].ParaNO = 18;
            ListParameters[1][(int)LI_G2.P218].DefaultIndex = 0;

            ListParameters[1][(int)LI_G2.P219].ParameterList
                = new string[] { "0: Minimum speed",
                                 "1: previous speed",
                                 "2: 0Hz (Auto-run)",
                                 "3: Previous speed (Auto-run)"
                };
            ListParameters[1][(int)LI_G2.P219].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P219].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P219].ParaNO = 19;
            ListParameters[1][(int)LI_G2.P219].DefaultIndex = 1;

            ListParameters[1][(int)LI_G2.P222].ParameterList
                = new string[] { "0: 2nd analog input",
                                 "1: Speed",
                                 "2: Motor output torque"
                };
            ListParameters[1][(int)LI_G2.P222].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P222].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P222].ParaNO = 22;
            ListParameters[1][(int)LI_G2.P222].DefaultIndex = 0;

            ListParameters[1][(int)LI_G2.P223].ParameterList
              = new string[] { "0: Disable",
                               "1: Enable + low braking power",
                               "2: Enable + high braking power",
                               "3: Enable + no protection"
            };
            ListParameters[1][(int)LI_G2.P223].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P223].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P223].ParaNO = 23;
            ListParameters[1][(int)LI_G2.P223].DefaultIndex = 0;


            // A placeholder list until Set_CorrectP224ParaList rebuilds it for the actual P109
            // value, for example in the file constructor and when P240 changes.
            ListParameters[1][(int)LI_G2.P224].ParameterList = P224List_S1_S2_230[0]; //before receive data from serial comm, 230V.
            ListParameters[1][(int)LI_G2.P224].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P224].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P224].ParaNO = 24;
            ListParameters[1][(int)LI_G2.P224].DefaultIndex = P224_DefaultIndex[0];

            // The default index 4 selects "115200bps".
            ListParameters[1][(int)LI_G2.P226].ParameterList
                = new string[] { "9600bps",
                                 "19200bps",
                                 "38400bps",
                                 "57600bps",
                                 "115200bps"
                };
            ListParameters[1][(int)LI_G2.P226].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P226].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P226].ParaNO = 26;
            ListParameters[1][(int)LI_G2.P226].DefaultIndex = 4;

            ListParameters[1][(int)LI_G2.P228].ParameterList
              = new string[] { "0: Slave mode",
                               "1: Master mode"
            };
            ListParameters[1][(int)LI_G2.P228].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P228].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P228].ParaNO = 28;
            ListParameters[1][(int)LI_G2.P228].DefaultIndex = 0;


            ListParameters[1][(int)LI_G2.P230].ParameterList
                = new string[] { "0...24V" ,
                                 "0...10V" ,
                                 "-10V...10V",
                                 "-24V...24V"
                };
            ListParameters[1][(int)LI_G2.P230].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P230].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P230].ParaNO = 30;
            ListParameters[1][(int)LI_G2.P230].DefaultIndex = 0;

            ListParameters[1][(int)LI_G2.P233].ParameterList
                = new string[] { "0/24V(digital input)" ,
                                 "0...10V"  , 
                                 "4...20mA" ,
                                 "0...20mA"
                };
            ListParameters[1][(int)LI_G2.P233].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P233].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P233].ParaNO = 33;
            ListParameters[1][(int)LI_G2.P233].DefaultIndex = 0;

            ListParameters[1][(int)LI_G2.P235].ParameterList
            = new string[] { "0: Disable" ,
                                 "1: Using P2-29 preset scaling value",
                                 "2: (Slave speed x P2-29) + Bi-An input",
                                 "3: (Slave speed x P2-29) x Bi-An input"
                };
            ListParameters[1][(int)LI_G2.P235].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P235].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P235].ParaNO = 35;
            ListParameters[1][(int)LI_G2.P235].DefaultIndex = 0;

            ListParameters[1][(int)LI_G2.P236].ParameterList
                = new string[] { "0...10V"  , 
                                 "4...20mA" ,
                                 "10...0V"  ,
                                 "20...4mA"
                };
            ListParameters[1][(int)LI_G2.P236].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P236].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P236].ParaNO = 36;
            ListParameters[1][(int)LI_G2.P236].DefaultIndex = 0;

            ListParameters[1][(int)LI_G2.P238].ParameterList
            = new string[] { "0: Unlocked" ,
                                 "1: Locked"
                };
            ListParameters[1][(int)LI_G2.P238].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P238].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P238].ParaNO = 38;
            ListParameters[1][(int)LI_G2.P238].DefaultIndex = 0;

            // Read-only with one entry. Its text is replaced either by the file's hours text or by
            // the hours and minutes decoded in WriteParaSet_ConvertInternalValue.
            ListParameters[1][(int)LI_G2.P239].ParameterList
                = new string[] { "0 h 0 m" 
                };
            ListParameters[1][(int)LI_G2.P239].ReadOnly = true;
            ListParameters[1][(int)LI_G2.P239].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P239].ParaNO = 39;
            ListParameters[1][(int)LI_G2.P239].DefaultIndex = 0;

            // The list follows the power unit. Default index 1 is the row whose RatingData entry
            // {"4.3", "0.8"} equals P108's default max and min, and whose Rated_PF entry "0.75"
            // equals P405's default.
            ListParameters[1][(int)LI_G2.P240].ParameterList 
                = ParaSetInformation.PowerUnit == Para_Drive.KW 
                ? this.PowerRatingList_kW : this.PowerRatingList_HP;
            ListParameters[1][(int)LI_G2.P240].ReadOnly = false;
            ListParameters[1][(int)LI_G2.P240].GroupNO = 2;
            ListParameters[1][(int)LI_G2.P240].ParaNO = 40;
            ListParameters[1][(int)LI_G2.P240].DefaultIndex = 1;
        }

        /// <summary>
        /// Group 3 list parameters each get a single "0" entry with consecutive ParaNO numbers from
        /// 1 to 10.
        /// </summary>
        private void Initialize_LP_G3()
        {
            ListParameters[2][(int)LI_G3.P301].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P301].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P301].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P301].ParaNO = 1;
            ListParameters[2][(int)LI_G3.P301].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P302].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P302].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P302].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P302].ParaNO = 2;
            ListParameters[2][(int)LI_G3.P302].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P303].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P303].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P303].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P303].ParaNO = 3;
            ListParameters[2][(int)LI_G3.P303].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P304].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P304].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P304].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P304].ParaNO = 4;
            ListParameters[2][(int)LI_G3.P304].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P305].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P305].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P305].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P305].ParaNO = 5;
            ListParameters[2][(int)LI_G3.P305].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P306].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P306].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P306].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P306].ParaNO = 6;
            ListParameters[2][(int)LI_G3.P306].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P307].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P307].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P307].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P307].ParaNO = 7;
            ListParameters[2][(int)LI_G3.P307].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P308].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P308].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P308].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P308].ParaNO = 8;
            ListParameters[2][(int)LI_G3.P308].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P309].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P309].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P309].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P309].ParaNO = 9;
            ListParameters[2][(int)LI_G3.P309].DefaultIndex = 0;

            ListParameters[2][(int)LI_G3.P310].ParameterList
                = new string[] { "0"
                };
            ListParameters[2][(int)LI_G3.P310].ReadOnly = false;
            ListParameters[2][(int)LI_G3.P310].GroupNO = 3;
            ListParameters[2][(int)LI_G3.P310].ParaNO = 10;
            ListParameters[2][(int)LI_G3.P310].DefaultIndex = 0;
        }

        /// <summary>
        /// Fills the three group 4 list parameters. P402 is the only read-only one, and P401
        /// defaults to index 2, V/f speed control.
        /// </summary>
        private void Initialize_LP_G4()
        {
            ListParameters[3][(int)LI_G4.P401].ParameterList
                = new string[] { "0: Speed control (vector)",
                                 "1: Torque control (vector)",
                                 "2: Speed control (V/f)"
                };            
            ListParameters[3][(int)LI_G4.P401].ReadOnly = false;
            ListParameters[3][(int)LI_G4.P401].GroupNO = 4;
            ListParameters[3][(int)LI_G4.P401].ParaNO = 1;
            ListParameters[3][(int)LI_G4.P401].DefaultIndex = 2;

            ListParameters[3][(int)LI_G4.P402].ParameterList
                = new string[] { "0: Disable",
                                 "1: Enable" 
                };
            ListParameters[3][(int)LI_G4.P402].ReadOnly = true;
            ListParameters[3][(int)LI_G4.P402].GroupNO = 4;
            ListParameters[3][(int)LI_G4.P402].ParaNO = 2;
            ListParameters[3][(int)LI_G4.P402].DefaultIndex = 0;

            ListParameters[3][(int)LI_G4.P406].ParameterList
                = new string[] { "0: Preset value",
                                 "1: Bipolar ananlog input",
                                 "2: 2nd analog input",
                                 "3: Modbus master torque reference"
                };
            ListParameters[3][(int)LI_G4.P406].ReadOnly = false;
            ListParameters[3][(int)LI_G4.P406].GroupNO = 4;
            ListParameters[3][(int)LI_G4.P406].ParaNO = 6;
            ListParameters[3][(int)LI_G4.P406].DefaultIndex = 0;
        }

        /// <summary>
        /// The start argument is not used. The base is always called with true before the group
        /// fills and with false after them, so the group fills always run between those two base
        /// steps.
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
        /// Sets default, limits, unit and number of each group 1 range parameter. Values are
        /// strings in invariant-style notation, because later code parses them with
        /// MainForm.us.NumberFormat.
        /// </summary>
        private void Initialize_RP_G1()
        {
            // In kW mode the default is 50.0 and the maximum 250.0, five times 50. Otherwise they
            // are 60.0 and 300.0. The P109 branch of ModifyParaSet later recomputes this maximum
            // as five times P109, capped by P109's maximum.
            RangeParameters[0][(int)RI_G1.P101].DefaultValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[0][(int)RI_G1.P101].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "250.0" : "300.0";
            RangeParameters[0][(int)RI_G1.P101].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P101].ParameterUnit = Para_Drive.HZ;
            RangeParameters[0][(int)RI_G1.P101].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P101].ParaNO = 1;

            RangeParameters[0][(int)RI_G1.P102].DefaultValue = "0.0";
            RangeParameters[0][(int)RI_G1.P102].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[0][(int)RI_G1.P102].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P102].ParameterUnit = Para_Drive.HZ;
            RangeParameters[0][(int)RI_G1.P102].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P102].ParaNO = 2;

            RangeParameters[0][(int)RI_G1.P103].DefaultValue = "5.0";
            RangeParameters[0][(int)RI_G1.P103].MaxValue = "3000";
            RangeParameters[0][(int)RI_G1.P103].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P103].ParameterUnit = "s";
            RangeParameters[0][(int)RI_G1.P103].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P103].ParaNO = 3;

            RangeParameters[0][(int)RI_G1.P104].DefaultValue = "5.0";
            RangeParameters[0][(int)RI_G1.P104].MaxValue = "3000";
            RangeParameters[0][(int)RI_G1.P104].MinValue = "0.0";
            RangeParameters[0][(int)RI_G1.P104].ParameterUnit = "s";
            RangeParameters[0][(int)RI_G1.P104].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P104].ParaNO = 4;

            // These initial values fit the 230 V default row. When P240 changes, ModifyParaSet
            // rewrites P107's current, default and maximum from the rating text.
            RangeParameters[0][(int)RI_G1.P107].DefaultValue = "230"; // 575, 400, 460
            RangeParameters[0][(int)RI_G1.P107].MaxValue = "250"; // 600, 500
            RangeParameters[0][(int)RI_G1.P107].MinValue = "20";
            RangeParameters[0][(int)RI_G1.P107].ParameterUnit = "V";
            RangeParameters[0][(int)RI_G1.P107].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P107].ParaNO = 7;

            // Matches RatingData[1], the default P240 row. A new P240 selection sets these from
            // RatingData, with a special maximum of 6.1 for one row.
            RangeParameters[0][(int)RI_G1.P108].DefaultValue = "4.3";
            RangeParameters[0][(int)RI_G1.P108].MaxValue = "4.3";
            RangeParameters[0][(int)RI_G1.P108].MinValue = "0.8";
            RangeParameters[0][(int)RI_G1.P108].ParameterUnit = "A";
            RangeParameters[0][(int)RI_G1.P108].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P108].ParaNO = 8;

            // The range is 25 to 1000, but P224's list edit lowers the maximum to 250, 500, 1000,
            // 1500 or 2000. Its current value is read as an integer elsewhere, so it must stay
            // whole.
            RangeParameters[0][(int)RI_G1.P109].DefaultValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50" : "60";
            RangeParameters[0][(int)RI_G1.P109].MaxValue = "1000";
            RangeParameters[0][(int)RI_G1.P109].MinValue = "25";
            RangeParameters[0][(int)RI_G1.P109].ParameterUnit = Para_Drive.HZ;
            RangeParameters[0][(int)RI_G1.P109].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P109].ParaNO = 9;

            // A zero means the speed values are shown in Hz. Any other value switches them to rpm
            // in ModifyParaSet and makes Convert_RangePara_DV_IV use the rpm formula.
            RangeParameters[0][(int)RI_G1.P110].DefaultValue = "0";
            RangeParameters[0][(int)RI_G1.P110].MaxValue = "3000"; // p109 * 60
            RangeParameters[0][(int)RI_G1.P110].MinValue = "375"; // p109 * 5 * 60 / 1000
            RangeParameters[0][(int)RI_G1.P110].ParameterUnit = Para_Drive.RPM;
            RangeParameters[0][(int)RI_G1.P110].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P110].ParaNO = 10;

            RangeParameters[0][(int)RI_G1.P111].DefaultValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[0][(int)RI_G1.P111].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            // The minimum is built by prefixing "-" to the maximum text, so "50.0" gives "-50.0".
            // ModifyParaSet rebuilds it the same way whenever P101 changes.
            RangeParameters[0][(int)RI_G1.P111].MinValue = "-" + RangeParameters[0][(int)RI_G1.P111].MaxValue;
            RangeParameters[0][(int)RI_G1.P111].ParameterUnit = Para_Drive.HZ;
            RangeParameters[0][(int)RI_G1.P111].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P111].ParaNO = 11;

            // The default 101 equals P237's default, so Judge_AccessCodeCorrect passes on a fresh
            // set.
            RangeParameters[0][(int)RI_G1.P114].DefaultValue = "101";
            RangeParameters[0][(int)RI_G1.P114].MaxValue = "30000";
            RangeParameters[0][(int)RI_G1.P114].MinValue = "0";
            RangeParameters[0][(int)RI_G1.P114].ParameterUnit = null;
            RangeParameters[0][(int)RI_G1.P114].GroupNO = 1;
            RangeParameters[0][(int)RI_G1.P114].ParaNO = 14;
        }

        /// <summary>
        /// Sets the group 2 range parameters. P202 to P210 all take the 50.0 or 60.0 maximum. P202
        /// to P208 get a symmetric negative minimum, while P209 and P210 start at 0.0.
        /// </summary>
        private void Initialize_RP_G2()
        {
            RangeParameters[1][(int)RI_G2.P201].DefaultValue = "0";
            RangeParameters[1][(int)RI_G2.P201].MaxValue = "22";
            RangeParameters[1][(int)RI_G2.P201].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P201].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P201].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P201].ParaNO = 1;

            RangeParameters[1][(int)RI_G2.P202].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P202].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            // Same "-" plus max rule as P111: "-50.0" in kW mode and "-60.0" otherwise.
            RangeParameters[1][(int)RI_G2.P202].MinValue = "-" + RangeParameters[1][(int)RI_G2.P202].MaxValue;
            RangeParameters[1][(int)RI_G2.P202].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P202].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P202].ParaNO = 2;

            RangeParameters[1][(int)RI_G2.P203].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P203].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P203].MinValue = "-" + RangeParameters[1][(int)RI_G2.P203].MaxValue;
            RangeParameters[1][(int)RI_G2.P203].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P203].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P203].ParaNO = 3;

            RangeParameters[1][(int)RI_G2.P204].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P204].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P204].MinValue = "-" + RangeParameters[1][(int)RI_G2.P204].MaxValue;
            RangeParameters[1][(int)RI_G2.P204].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P204].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P204].ParaNO = 4;

            RangeParameters[1][(int)RI_G2.P205].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P205].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P205].MinValue = "-" + RangeParameters[1][(int)RI_G2.P205].MaxValue;
            RangeParameters[1][(int)RI_G2.P205].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P205].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P205].ParaNO = 5;

            RangeParameters[1][(int)RI_G2.P206].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P206].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P206].MinValue = "-" + RangeParameters[1][(int)RI_G2.P206].MaxValue;
            RangeParameters[1][(int)RI_G2.P206].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P206].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P206].ParaNO = 6;

            RangeParameters[1][(int)RI_G2.P207].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P207].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P207].MinValue = "-" + RangeParameters[1][(int)RI_G2.P207].MaxValue;
            RangeParameters[1][(int)RI_G2.P207].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P207].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P207].ParaNO = 7;

            RangeParameters[1][(int)RI_G2.P208].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P208].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P208].MinValue = "-" + RangeParameters[1][(int)RI_G2.P208].MaxValue;
            RangeParameters[1][(int)RI_G2.P208].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P208].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P208].ParaNO = 8;

            RangeParameters[1][(int)RI_G2.P209].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P209].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P209].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P209].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P209].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P209].ParaNO = 9;

            RangeParameters[1][(int)RI_G2.P210].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P210].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) ? "50.0" : "60.0";
            RangeParameters[1][(int)RI_G2.P210].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P210].ParameterUnit = Para_Drive.HZ;
            RangeParameters[1][(int)RI_G2.P210].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P210].ParaNO = 10;

            // The range is 0 to 100 %. ModifyParaSet raises the maximum to 200 when P211 selects
            // index 5, and copies the current value into P212L's maximum.
            RangeParameters[1][(int)RI_G2.P212H].DefaultValue = "100";
            RangeParameters[1][(int)RI_G2.P212H].MaxValue = "100";
            RangeParameters[1][(int)RI_G2.P212H].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P212H].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P212H].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P212H].ParaNO = 12;

            RangeParameters[1][(int)RI_G2.P214H].DefaultValue = "100";
            RangeParameters[1][(int)RI_G2.P214H].MaxValue = "100";
            RangeParameters[1][(int)RI_G2.P214H].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P214H].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P214H].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P214H].ParaNO = 14;

            RangeParameters[1][(int)RI_G2.P216].DefaultValue = "0.2";
            RangeParameters[1][(int)RI_G2.P216].MaxValue = "60";
            RangeParameters[1][(int)RI_G2.P216].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P216].ParameterUnit = "s";
            RangeParameters[1][(int)RI_G2.P216].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P216].ParaNO = 16;

            RangeParameters[1][(int)RI_G2.P220].DefaultValue = "0";
            RangeParameters[1][(int)RI_G2.P220].MaxValue = "60";
            RangeParameters[1][(int)RI_G2.P220].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P220].ParameterUnit = "s";
            RangeParameters[1][(int)RI_G2.P220].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P220].ParaNO = 20;

            // Three decimals, because Convert_RangePara_DV_IV multiplies it by 1000 and
            // Convert_Edit_String formats it with F3.
            RangeParameters[1][(int)RI_G2.P221].DefaultValue = "0.000";
            RangeParameters[1][(int)RI_G2.P221].MaxValue = "30.000";
            RangeParameters[1][(int)RI_G2.P221].MinValue = "0.000";
            RangeParameters[1][(int)RI_G2.P221].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P221].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P221].ParaNO = 21;

            RangeParameters[1][(int)RI_G2.P225].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P225].MaxValue = "3000";
            RangeParameters[1][(int)RI_G2.P225].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P225].ParameterUnit = "s";
            RangeParameters[1][(int)RI_G2.P225].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P225].ParaNO = 25;

            RangeParameters[1][(int)RI_G2.P227].DefaultValue = "1";
            RangeParameters[1][(int)RI_G2.P227].MaxValue = "63";
            RangeParameters[1][(int)RI_G2.P227].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P227].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P227].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P227].ParaNO = 27;

            RangeParameters[1][(int)RI_G2.P229].DefaultValue = "100.0";
            RangeParameters[1][(int)RI_G2.P229].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P229].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P229].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P229].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P229].ParaNO = 29;

            // P231 and P234 carry ".0" forms, which Read_ParaSet_File adds to old files that lack
            // them.
            RangeParameters[1][(int)RI_G2.P231].DefaultValue = "100.0";
            RangeParameters[1][(int)RI_G2.P231].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P231].MinValue = "0.0";
            RangeParameters[1][(int)RI_G2.P231].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P231].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P231].ParaNO = 31;

            RangeParameters[1][(int)RI_G2.P232].DefaultValue = "0.0";
            RangeParameters[1][(int)RI_G2.P232].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P232].MinValue = "-500.0";
            RangeParameters[1][(int)RI_G2.P232].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P232].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P232].ParaNO = 32;

            RangeParameters[1][(int)RI_G2.P234].DefaultValue = "100.0";
            RangeParameters[1][(int)RI_G2.P234].MaxValue = "500.0";
            RangeParameters[1][(int)RI_G2.P234].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P234].ParameterUnit = "%";
            RangeParameters[1][(int)RI_G2.P234].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P234].ParaNO = 34;

            RangeParameters[1][(int)RI_G2.P237].DefaultValue = "101";
            RangeParameters[1][(int)RI_G2.P237].MaxValue = "9999";
            RangeParameters[1][(int)RI_G2.P237].MinValue = "0";
            RangeParameters[1][(int)RI_G2.P237].ParameterUnit = null;
            RangeParameters[1][(int)RI_G2.P237].GroupNO = 2;
            RangeParameters[1][(int)RI_G2.P237].ParaNO = 37;

        // Low halves of the packed P214 and P212 values. ParaNO 141 and 121 are the numbers that
        // WriteParaSet_ConvertInternalValue skips, because the H entries fill both halves.
        RangeParameters[1][(int)RI_G2.P214L].DefaultValue = "100";
        RangeParameters[1][(int)RI_G2.P214L].MaxValue = "100";
        RangeParameters[1][(int)RI_G2.P214L].MinValue = "0";
        RangeParameters[1][(int)RI_G2.P214L].ParameterUnit = "%";
        RangeParameters[1][(int)RI_G2.P214L].GroupNO = 2;
        RangeParameters[1][(int)RI_G2.P214L].ParaNO = 141;

        RangeParameters[1][(int)RI_G2.P212L].DefaultValue = "100";
        RangeParameters[1][(int)RI_G2.P212L].MaxValue = "100";
        RangeParameters[1][(int)RI_G2.P212L].MinValue = "0";
        RangeParameters[1][(int)RI_G2.P212L].ParameterUnit = "%";
        RangeParameters[1][(int)RI_G2.P212L].GroupNO = 2;
        RangeParameters[1][(int)RI_G2.P212L].ParaNO = 121;
        }

        /// <summary>
        /// Empty because group 3 has no range slots (Number_RP[2] is 0).
        /// </summary>
        private void Initialize_RP_G3()
        {
        }

        /// <summary>
        /// Sets the group 4 range parameters. P405's limits are reapplied for old files in the file
        /// constructor.
        /// </summary>
        private void Initialize_RP_G4()
        {
            RangeParameters[3][(int)RI_G4.P403].DefaultValue = "300";
            RangeParameters[3][(int)RI_G4.P403].MaxValue = "4096";
            RangeParameters[3][(int)RI_G4.P403].MinValue = "0";
            RangeParameters[3][(int)RI_G4.P403].ParameterUnit = null;
            RangeParameters[3][(int)RI_G4.P403].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P403].ParaNO = 3;

            RangeParameters[3][(int)RI_G4.P404].DefaultValue = "0.050";
            RangeParameters[3][(int)RI_G4.P404].MaxValue = "1.000";
            RangeParameters[3][(int)RI_G4.P404].MinValue = "0.010";
            RangeParameters[3][(int)RI_G4.P404].ParameterUnit = "s";
            RangeParameters[3][(int)RI_G4.P404].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P404].ParaNO = 4;

            // The default matches Rated_PF[1], the default power row. It has two decimals, and
            // Convert_RangePara_DV_IV scales it by 100 with rounding.
            RangeParameters[3][(int)RI_G4.P405].DefaultValue = "0.75";
            RangeParameters[3][(int)RI_G4.P405].MaxValue = "0.99";
            RangeParameters[3][(int)RI_G4.P405].MinValue = "0.50";
            RangeParameters[3][(int)RI_G4.P405].ParameterUnit = null;
            RangeParameters[3][(int)RI_G4.P405].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P405].ParaNO = 5;

            RangeParameters[3][(int)RI_G4.P407].DefaultValue = "200";
            RangeParameters[3][(int)RI_G4.P407].MaxValue = "200";
            RangeParameters[3][(int)RI_G4.P407].MinValue = "0";
            RangeParameters[3][(int)RI_G4.P407].ParameterUnit = "%";
            RangeParameters[3][(int)RI_G4.P407].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P407].ParaNO = 7;

            RangeParameters[3][(int)RI_G4.P408].DefaultValue = "0.0";
            RangeParameters[3][(int)RI_G4.P408].MaxValue = "150";
            RangeParameters[3][(int)RI_G4.P408].MinValue = "0.0";
            RangeParameters[3][(int)RI_G4.P408].ParameterUnit = "%";
            RangeParameters[3][(int)RI_G4.P408].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P408].ParaNO = 8;

            // The maximum follows P109: the P109 branch of ModifyParaSet copies P109 into it and
            // clamps the current value.
            RangeParameters[3][(int)RI_G4.P409].DefaultValue = "0.0";
            RangeParameters[3][(int)RI_G4.P409].MaxValue = (ParaSetInformation.PowerUnit == Para_Drive.KW ) 
                ? "50.0" : "60.0";
            RangeParameters[3][(int)RI_G4.P409].MinValue = "0.0";
            RangeParameters[3][(int)RI_G4.P409].ParameterUnit = Para_Drive.HZ;
            RangeParameters[3][(int)RI_G4.P409].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P409].ParaNO = 9;

            // The maximum 230 equals P107's default, and ModifyParaSet keeps it equal to P107. The
            // current value is derived from P409's share of its maximum.
            RangeParameters[3][(int)RI_G4.P410].DefaultValue = "0";
            RangeParameters[3][(int)RI_G4.P410].MaxValue = "230";
            RangeParameters[3][(int)RI_G4.P410].MinValue = "0";
            RangeParameters[3][(int)RI_G4.P410].ParameterUnit = "V";
            RangeParameters[3][(int)RI_G4.P410].GroupNO = 4;
            RangeParameters[3][(int)RI_G4.P410].ParaNO = 10;
        }

        /// <summary>
        /// Like Initialize_RangeParameter, start is ignored, and the group fills run between a base
        /// call with true and one with false.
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
        /// All value are changed according to 3GVM2.
        /// </summary>
        private void Initialize_NecessaryVariables()
        {
            // The drive type is also passed to ImportLangText below, so it must be set before the
            // description loop.
            ParaSetInformation.DriveType = 2;

            // Group 1 lists the P109 slot index, group 3 lists 1 to 10, and each other group gets
            // the single value -1.
            Para_Reserved[0] = new int[] { (int)RI_G1.P109 };
            Para_Reserved[1] = new int[] { -1 };
            Para_Reserved[2] = new int[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10 };
            Para_Reserved[3] = new int[] { -1 };
            Para_Reserved[4] = new int[] { -1 };
            Para_Reserved[5] = new int[] { -1 };
            Para_Reserved[6] = new int[] { -1 };

            // These are static fields on Para_Drive, so every instance shares them and the last
            // constructed set wins. Number_RP and Number_LP must equal the member counts of the
            // RI_ and LI_ enums. The first four entries of Number_AP (18, 42, 10, 10) equal the
            // highest rows handled by Get_ParaIndex in each group.
            Para_Drive.Number_RP = new int[] {10, 24, 0, 7};
            Para_Drive.Number_LP = new int[] {8, 18, 10, 3};

            Para_Drive.Number_AP = new int[] {18, 42, 10, 10, 12, 12, 31};

            //language description
            ImportLangText tempDescription = new ImportLangText(DescriptionText_Default, ParaSetInformation.DriveType);
            // Seven description groups are loaded, one more than the last group Number_AP covers.
            for (int i = 0; i < 7; i++)
            {
                LangShortDescription_Default[i] = tempDescription.Get_ShortDescription(i);
                LangLongDescription_Default[i] = tempDescription.Get_LongDescription(i);
            }
        }

        /// <summary>
        /// Computes InternalValue_CurrentValue for one range slot from its display string. The
        /// scale depends on the parameter: speed values scale by the speed factor, and others by
        /// 10, 100 or 1000, with an (int) cast that truncates toward zero.
        /// </summary>
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
            int tempSpeedSelection;
            // The speed factor is fetched once and used by both speed branches below.
            Get_S_P_Factor(out tempSpeedSelection);

            switch (GroupIndex)
            {
                case 0:
                    switch (ParaIndex)
                    {
                        // When P110 is zero, the Hz value is multiplied by the factor. Otherwise
                        // the rpm value is multiplied by Pfactor and the factor and divided by 60.
                        // For example, with a factor of 10, "50.0" Hz gives 500.
                        case (int)RI_G1.P101: case (int)RI_G1.P102: case (int)RI_G1.P111:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = (int)(Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0
                                ? (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * tempSpeedSelection
                                : (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * ParaSetInformation.Pfactor * tempSpeedSelection / 60);
                            break;
                        // Times ten with truncation: "5.0" gives 50 and "12.5" gives 125.
                        case (int)RI_G1.P103: case (int)RI_G1.P104: case (int)RI_G1.P108:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = (int)((double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * 10);
                            break;
                        // The default case expects integer text. Convert.ToInt32 throws a
                        // FormatException on "230.0", which is why Convert_Edit_String formats
                        // these values with F0.
                        default:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);                    
                            break;
                    }
                    break;
                case 1:
                    switch (ParaIndex)
                    {
                        // Left untouched, because their value travels inside the H entry's packed
                        // internal value.
                        case (int)RI_G2.P214L: case (int)RI_G2.P212L:
                            break;
                        case (int)RI_G2.P202: case (int)RI_G2.P203: case (int)RI_G2.P204: case (int)RI_G2.P205:
                        case (int)RI_G2.P206: case (int)RI_G2.P207: case (int)RI_G2.P208: case (int)RI_G2.P209:
                        case (int)RI_G2.P210:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = (int)(Convert.ToInt32(RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0
                                ? (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * tempSpeedSelection
                                : (double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * ParaSetInformation.Pfactor * tempSpeedSelection / 60);
                            break;
                        // One decimal place kept: "100.0" gives 1000.
                        case (int)RI_G2.P216: case (int)RI_G2.P225: case (int)RI_G2.P229: case (int)RI_G2.P231: case (int)RI_G2.P232: case (int)RI_G2.P234:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = (int)((double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * 10);
                            break;
                        // Three decimal places kept: "0.250" gives 250.
                        case (int)RI_G2.P221:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = (int)((double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * 1000);
                            break;
                        // Packs L and H into one value: L / 16 goes into the top nibble, L % 16
                        // into the next, and H into the low byte. L = 150 and H = 80 give 9 × 4096
                        // + 6 × 256 + 80 = 38480. H fits only while it stays below 256.
                        case (int)RI_G2.P214H:
                            RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue
                                = Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214L].CurrentValue) / 16 * 4096
                                + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214L].CurrentValue) % 16 * 256
                                + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P214H].CurrentValue);
                            break;
                        case (int)RI_G2.P212H:
                            RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue
                                = Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212L].CurrentValue) / 16 * 4096
                                + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212L].CurrentValue) % 16 * 256
                                + Convert.ToInt32(RangeParameters[1][(int)RI_G2.P212H].CurrentValue);
                            break;
                        default:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue 
                                = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                // Group 3 has no range parameters to convert.
                case 2:
                    break;
                case 3:
                    switch (ParaIndex)
                    {
                        // Three decimal places kept: "0.125" gives 125.
                        case (int)RI_G4.P404:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = (int)((double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * 1000);
                            break;
                        // Rounding instead of truncating matters here: 0.57 × 100 evaluates to
                        // 56.99999999999999, which Math.Round turns into 57 where a plain cast
                        // would give 56.
                        case (int)RI_G4.P405:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                = (int)Math.Round((double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * 100);
                            break;
                        case (int)RI_G4.P408: case (int)RI_G4.P409:
                            // For DSP 103, P408's internal value is taken from P409's display
                            // value times ten, and P409's from P410's integer text. This mirrors
                            // the one-slot shift that Modify_IV_VersionCompatible applies on read.
                            if (DSPVersion == 103)
                            {
                                switch (ParaIndex)
                                {
                                    case (int)RI_G4.P408:
                                        RangeParameters[3][(int)RI_G4.P408].InternalValue_CurrentValue
                                            = (int)(double.Parse(RangeParameters[3][(int)RI_G4.P409].CurrentValue, MainForm.us.NumberFormat) * 10);
                                        break;
                                    case (int)RI_G4.P409:
                                        RangeParameters[3][(int)RI_G4.P409].InternalValue_CurrentValue
                                            = Convert.ToInt32(RangeParameters[3][(int)RI_G4.P410].CurrentValue);
                                        break;
                                }
                            }
                            else
                            {
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue
                                    = (int)((double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat)) * 10);
                            }
                            break;
                        default:
                            RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue 
                                = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Rewrites a range slot's current, max and min text with the decimals its parameter needs.
        /// All three are written back even when only the current value was reformatted, so
        /// unchanged max and min strings are stored again.
        /// </summary>
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
            string currentDV = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            string maxDV = ReadRangePara_Max_DV(GroupIndex, ParaIndex);
            string minDV = ReadRangePara_Min_DV(GroupIndex, ParaIndex);
            string unit = ReadRangePara_Unit(GroupIndex, ParaIndex);

            switch (GroupIndex)
            {
                case 0:
                    switch (ParaIndex)
                    {
                        case (int)RI_G1.P101: case (int)RI_G1.P102: case (int)RI_G1.P111:
                            // In Hz, values at or beyond ±1000 lose their decimal and others keep
                            // one: "50" becomes "50.0" and "-1200.0" becomes "-1200". In rpm only
                            // the current value is rounded to a whole number.
                            if (Para_Drive.HZ == unit)
                            {
                                if ((float.Parse(currentDV, MainForm.us.NumberFormat)) >= 1000 || (float.Parse(currentDV, MainForm.us.NumberFormat)) <= -1000)
                                {
                                    currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                                }

                                if ((float.Parse(maxDV, MainForm.us.NumberFormat)) >= 1000 || (float.Parse(maxDV, MainForm.us.NumberFormat)) <= -1000)
                                {
                                    maxDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxDV, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    maxDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxDV, MainForm.us.NumberFormat));
                                }

                                if ((float.Parse(minDV, MainForm.us.NumberFormat)) >= 1000 || (float.Parse(minDV, MainForm.us.NumberFormat)) <= -1000)
                                {
                                    minDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(minDV, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    minDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(minDV, MainForm.us.NumberFormat));
                                }
                            }
                            else // Para_Drive.RPM == unit
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            break;
                        // Formatting to one decimal first decides which side of 10 a value falls
                        // on: 9.96 becomes "10.0", fails the < 10 test and ends as "10", while
                        // 9.94 stays "9.9".
                        case (int)RI_G1.P103: case (int)RI_G1.P104:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            if ((float.Parse(currentDV, MainForm.us.NumberFormat)) < 10)
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            break;
                        case (int)RI_G1.P108:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                        // Every other group 1 value, P109 included, becomes integer text, which
                        // later Convert.ToInt32 calls rely on.
                        default:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 1:
                    switch (ParaIndex)
                    {
                        case (int)RI_G2.P202: case (int)RI_G2.P203: case (int)RI_G2.P204: case (int)RI_G2.P205:
                        case (int)RI_G2.P206: case (int)RI_G2.P207: case (int)RI_G2.P208: case (int)RI_G2.P209:
                        case (int)RI_G2.P210:
                            if (Para_Drive.HZ == unit)
                            {
                                if ((float.Parse(currentDV, MainForm.us.NumberFormat)) >= 1000 || (float.Parse(currentDV, MainForm.us.NumberFormat)) <= -1000)
                                {
                                    currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                                }

                                if ((float.Parse(maxDV, MainForm.us.NumberFormat)) >= 1000 || (float.Parse(maxDV, MainForm.us.NumberFormat)) <= -1000)
                                {
                                    maxDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxDV, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    maxDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxDV, MainForm.us.NumberFormat));
                                }

                                if ((float.Parse(minDV, MainForm.us.NumberFormat)) >= 1000 || (float.Parse(minDV, MainForm.us.NumberFormat)) <= -1000)
                                {
                                    minDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(minDV, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    minDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(minDV, MainForm.us.NumberFormat));
                                }
                            }
                            else
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            break;
                        // The same two-step rounding as P103: below 10 one decimal is kept,
                        // otherwise none.
                        case (int)RI_G2.P216: case (int)RI_G2.P225:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            if ((float.Parse(currentDV, MainForm.us.NumberFormat)) < 10)
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            break;
                        case (int)RI_G2.P229: case (int)RI_G2.P231: case (int)RI_G2.P232: case (int)RI_G2.P234:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                        // Three decimals, matching the × 1000 scaling in Convert_RangePara_DV_IV.
                        case (int)RI_G2.P221:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                        default:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 3:
                    switch (ParaIndex)
                    {
                        case (int)RI_G4.P404:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                        case (int)RI_G4.P405:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                        // At 100 % or more the decimal is dropped; below that one is kept.
                        case (int)RI_G4.P408:
                            if ((float.Parse(currentDV, MainForm.us.NumberFormat)) >= 100)
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            break;
                        // Both the current value and the maximum drop their decimal at 1000 or
                        // more. P409's maximum is rewritten from P109 and can exceed the plain
                        // 50.0 or 60.0.
                        case (int)RI_G4.P409:
                            if ((float.Parse(currentDV, MainForm.us.NumberFormat)) >= 1000)
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            }

                            if ((float.Parse(maxDV, MainForm.us.NumberFormat)) >= 1000)
                            {
                                maxDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxDV, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                maxDV = String.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxDV, MainForm.us.NumberFormat));
                            }
                            break;
                        default:
                            currentDV = String.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentDV, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
            }

            WriteRangePara_Current_DV(GroupIndex, ParaIndex, currentDV);
            WriteRangePara_Max_DV(GroupIndex, ParaIndex, maxDV);
            WriteRangePara_Min_DV(GroupIndex, ParaIndex, minDV);
        }

        /// <summary>
        /// Returns P109's current display text.
        /// </summary>
        public override string Get_P109Value()
        {
            return (ReadRangePara_Current_DV(0, (int)RI_G1.P109));
        }

        /// <summary>
        /// Called after one parameter is edited. For a range parameter it formats the new value and
        /// pushes it into dependent limits and values, often calling itself for the next parameter
        /// in the chain. For a list parameter it applies what the new selection implies. The
        /// recursion ends because each chained call handles a different parameter.
        /// </summary>
        public override void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType)
        {
            string temp = "";
            if (RangeParaType)
            {
                // Formatting comes first, so temp holds the canonical text, for example integer
                // text for P109 before the Convert.ToInt32 calls below.
                Convert_Edit_String(GroupIndex, ParaIndex);
                temp = ReadRangePara_Current_DV(GroupIndex, ParaIndex);

                switch (GroupIndex)
                {
                    case 0:
                        switch (ParaIndex)
                        {
                            // The new maximum speed becomes the maximum of P102, P111 and P202 to
                            // P210, and values above it are clamped. If temp is "40.0", a P203 of
                            // 45.0 becomes 40.0.
                            case (int)RI_G1.P101:
                                WriteRangePara_Max_DV(0, (int)RI_G1.P102, temp);
                                WriteRangePara_Max_DV(0, (int)RI_G1.P111, temp);
                                if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111),
                                    MainForm.us.NumberFormat) > float.Parse(temp, MainForm.us.NumberFormat))
                                {
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P111, temp);
                                }

                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                {
                                    WriteRangePara_Max_DV(1, i, temp);
                                    if (float.Parse(ReadRangePara_Current_DV(1, i), 
                                        MainForm.us.NumberFormat) > float.Parse(temp, MainForm.us.NumberFormat))
                                    {
                                        WriteRangePara_Current_DV(1, i, temp);
                                    }
                                }

                                // The minimum is rebuilt as "-" plus the new maximum, so P111
                                // spans -40.0 to 40.0 for a maximum of 40.0, and a lower value is
                                // raised to the minimum.
                                WriteRangePara_Min_DV(0, (int)RI_G1.P111, "-" + ReadRangePara_Max_DV(0, (int)RI_G1.P111));
                                if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P111), 
                                    MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(0, (int)RI_G1.P111), 
                                    MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P111, 
                                        ReadRangePara_Min_DV(0, (int)RI_G1.P111));
                                }

                                // Only P202 to P208 get the symmetric minimum. P209 and P210 keep
                                // the minimum that the P102 branch sets.
                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P208; i++)
                                {
                                    WriteRangePara_Min_DV(1, i, "-" + ReadRangePara_Max_DV(1, i));
                                    if (float.Parse(ReadRangePara_Current_DV(1, i), 
                                        MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV(1, i), 
                                        MainForm.us.NumberFormat))
                                    {
                                        WriteRangePara_Current_DV(1, i, 
                                            ReadRangePara_Min_DV(1, i));
                                    }
                                }
                                break;
                            // The new minimum speed becomes P101's minimum and P209's minimum.
                            case (int)RI_G1.P102:
                                WriteRangePara_Min_DV(0, (int)RI_G1.P101, temp);
                                WriteRangePara_Min_DV(1, (int)RI_G2.P209, temp);
                                // P209 is raised to the new minimum only when it is nonzero, so a
                                // zero P209 stays zero.
                                if ((float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) < float.Parse(temp, MainForm.us.NumberFormat)) &&
                                    float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) != 0)
                                {
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P209, temp);
                                }
                                break;
                            // P410's maximum tracks P107. The recursive call then zeroes P410 if
                            // P409 is zero.
                            case (int)RI_G1.P107:
                                WriteRangePara_Max_DV(3, (int)RI_G4.P410, temp);
                                ModifyParaSet(3, (int)RI_G4.P410, true);
                                break;
                            // A P109 change resets P110 to 0 first. The recursive call converts
                            // any rpm speed values back to Hz before the Hz limits below are
                            // written.
                            case (int)RI_G1.P109:
                                WriteRangePara_Current_DV(0, (int)RI_G1.P110, "0");
                                ModifyParaSet(0, (int)RI_G1.P110, true);

                                // P110's maximum is P109 × 60, capped at 60000, and its minimum is
                                // a tenth of that: for P109 = 50 the range becomes 300 to 3000.
                                if (Convert.ToInt32(temp) * 60 < 60000)
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P110,
                                        Convert.ToString(Convert.ToInt32(temp) * 60));
                                }
                                else
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P110, "60000");
                                }
                                WriteRangePara_Min_DV(0, (int)RI_G1.P110,
                                    Convert.ToString(Convert.ToInt32(temp) * 60 / 10));

                                // P101's current value becomes P109, and its maximum becomes five
                                // times P109 unless that reaches P109's own maximum. For P109 = 40
                                // and a P109 maximum of 250, the maximum is 200. For P109 = 50,
                                // 250 is not less than 250, so P109's maximum is used instead,
                                // which gives the same 250.
                                WriteRangePara_Current_DV(0, (int)RI_G1.P101, temp);
                                if ((int)(Convert.ToInt32(temp) * 5) < Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P101,
                                        Convert.ToString((int)(Convert.ToInt32(temp) * 5)));
                                }
                                else
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P101, 
                                        ReadRangePara_Max_DV(0, (int)RI_G1.P109));
                                }
                                
                                // The recursive call on P101 spreads the new limits to P102, P111
                                // and P202 to P210. Afterwards P102 is reset to 0, and P111 and
                                // the P224 list are rebuilt for the new P109.
                                ModifyParaSet(0, (int)RI_G1.P101, true);
                                WriteRangePara_Current_DV(0, (int)RI_G1.P102, "0");
                                ModifyParaSet(0, (int)RI_G1.P102, true);

                                WriteRangePara_Current_DV(0, (int)RI_G1.P111, temp);
                                Convert_Edit_String(0, (int)RI_G1.P111);
                                Set_CorrectP224ParaList(Convert.ToInt32(temp), false, (int)LI_G2.P224);

                                // P409's maximum follows P109, and its current value is clamped.
                                // The recursive call then recomputes P410 from P409's new share of
                                // that maximum.
                                WriteRangePara_Max_DV(3, (int)RI_G4.P409, temp);
                                if (float.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat) > float.Parse(temp, MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(3, (int)RI_G4.P409, temp);
                                }
                                Convert_Edit_String(3, (int)RI_G4.P409);

                                ModifyParaSet(3, (int)RI_G4.P409, true);
                                break;
                            // P110 = 0 switches the speed values back to Hz, but only if they are
                            // currently in rpm. A nonzero value converts them to rpm, or, if they
                            // already are, rescales them.
                            case (int)RI_G1.P110:
                                if (Convert.ToInt32(temp) == 0)
                                {
                                    if (Para_Drive.RPM == 
                                        ReadRangePara_Unit(0, (int)RI_G1.P101))
                                    {
                                        Convert_rpm_Hz(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            Convert_rpm_Hz(1, i, ParaSetInformation.Pfactor);
                                        }
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, Para_Drive.HZ);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, Para_Drive.HZ);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P111, Para_Drive.HZ);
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
                                    // Holds Pfactor as it stood before Get_S_P_Factor. If that
                                    // call updated it, the rpm branch below converts back to Hz
                                    // with the old factor and forward with the current one.
                                    int tempPfactor = ParaSetInformation.Pfactor;
                                    int tempSpeedSelection;
                                    Get_S_P_Factor(out tempSpeedSelection);

                                    if (Para_Drive.HZ == ReadRangePara_Unit(0, (int)RI_G1.P101))
                                    {
                                        Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            Convert_Hz_rpm(1, i, ParaSetInformation.Pfactor);
                                        }
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, Para_Drive.RPM);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, Para_Drive.RPM);
                                        WriteRangePara_ParameterUnit(0, (int)RI_G1.P111, Para_Drive.RPM);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            WriteRangePara_ParameterUnit(1, i, Para_Drive.RPM);
                                        }
                                    }
                                    else
                                    {
                                        // Values already in rpm take a round trip through Hz so
                                        // that they match the current factor.
                                        Convert_rpm_Hz(0, (int)RI_G1.P101, tempPfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P102, tempPfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz(0, (int)RI_G1.P111, tempPfactor);
                                        Convert_Hz_rpm(0, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++)
                                        {
                                            Convert_rpm_Hz(1, i, tempPfactor);
                                            Convert_Hz_rpm(1, i, ParaSetInformation.Pfactor);
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                    case 1:
                        switch (ParaIndex)
                        {
                            // P212L's maximum follows P212H's current value, and a P212L above it
                            // is clamped. The same rule holds for P214H and P214L below.
                            case (int)RI_G2.P212H:
                                WriteRangePara_Max_DV(1, (int)RI_G2.P212L, temp);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P212L, ReadRangePara_Max_DV(1, (int)RI_G2.P212L));
                                }
                                break;
                            case (int)RI_G2.P214H:
                                WriteRangePara_Max_DV(1, (int)RI_G2.P214L, temp);
                                if (float.Parse(ReadRangePara_Current_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(1, (int)RI_G2.P214L, ReadRangePara_Max_DV(1, (int)RI_G2.P214L));
                                }
                                break;
                        }
                        break;

                    case 3:
                        switch (ParaIndex)
                        {
                            // P410 is set to P409's share of its maximum, scaled to P410's maximum
                            // and truncated. P409 = 25.0 with a maximum of 50.0 and a P410 maximum
                            // of 230 gives 0.5 × 230 = 115.
                            case (int)RI_G4.P409:
                                WriteRangePara_Current_DV(3, (int)RI_G4.P410, 
                                    Convert.ToString((int)((double.Parse(temp, MainForm.us.NumberFormat) / 
                                    double.Parse(ReadRangePara_Max_DV(3, (int)RI_G4.P409),
                                    MainForm.us.NumberFormat)) * (Convert.ToInt32(ReadRangePara_Max_DV(3, (int)RI_G4.P410))))));
                                break;
                            // A zero P409 forces P410 to 0.
                            case (int)RI_G4.P410:
                                if (0 == double.Parse(ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV(3, (int)RI_G4.P410, "0");
                                }
                                break;
                        }
                        break;
                }
                // Range edits end here, so the list handling below never sees them.
                return;
            } // if(RangeParaType)

            //List Parameter.
            temp = ReadListPara_CurrentSelection(GroupIndex, ParaIndex);
            // For a list parameter, temp is the selected entry's text. Only group 2 selections
            // have follow-up actions.
            switch (GroupIndex)
            {
                case 0:
                    break;
                case 1:
                    switch (ParaIndex)
                    {
                        // The chosen P224 text sets P109's maximum: "4 kHz" gives 250, "8 kHz"
                        // 500, "16 kHz" 1000, "24 kHz" 1500 and "32 kHz" 2000. Any other text
                        // leaves the maximum as it was.
                        case (int)LI_G2.P224:
                            if ("4 kHz" == temp)
                            {
                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "250");
                            }
                            if ("8 kHz" == temp)
                            {
                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "500");
                            }
                            if ("16 kHz" == temp)
                            {
                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "1000");
                            }
                            if ("24 kHz" == temp)
                            {
                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "1500");
                            }
                            if ("32 kHz" == temp)
                            {
                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "2000");
                            }

                            // For "Auto", the list is scanned from the second-to-last entry
                            // downward. The first entry that is not "Empty" decides, and only 32,
                            // 24 or 16 kHz change P109's maximum. In every case the scan stops at
                            // that first such entry.
                            if ("Auto" == temp)
                            {
                                string[] ListParameter = ReadListPara_ParameterList(1, (int)LI_G2.P224);
                                for (int i = ListParameter.Length - 2; i >= 0; i--)
                                {
                                    if (ListParameter[i] != "Empty")
                                    {
                                        switch (ListParameter[i])
                                        {
                                            case "32 kHz":
                                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "2000");
                                                break;
                                            case "24 kHz":
                                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "1500");
                                                break;
                                            case "16 kHz":
                                                WriteRangePara_Max_DV(0, (int)RI_G1.P109, "1000");
                                                break;
                                            default:
                                                break;
                                        }
                                        break;
                                    }
                                }
                            }

                            // P101's maximum is recomputed as the smaller of five times P109 and
                            // P109's maximum. When P101 is in rpm it is converted to Hz around
                            // that write and then back, so the limit applies in Hz.
                            if (Para_Drive.HZ != ReadRangePara_Unit(0, (int)RI_G1.P101))
                            {
                                Convert_rpm_Hz(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);

                                if ((int)(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5) < Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString((int)(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5)));
                                }
                                else
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString(ReadRangePara_Max_DV(0, (int)RI_G1.P109)));
                                }

                                Convert_Hz_rpm(0, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                            }
                            else
                            {
                                if ((int)(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5) < Convert.ToInt32(ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString((int)(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5)));
                                }
                                else
                                {
                                    WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString(ReadRangePara_Max_DV(0, (int)RI_G1.P109)));
                                }
                            }

                            // A P101 above its new maximum is lowered to it. The recursive call
                            // then carries the lower value on to P102, P111 and P202 to P210.
                            if (float.Parse(ReadRangePara_Current_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat))
                            {
                                WriteRangePara_Current_DV(0, (int)RI_G1.P101, ReadRangePara_Max_DV(0, (int)RI_G1.P101));
                                ModifyParaSet(0, (int)RI_G1.P101, true);
                            }

                            Convert_Edit_String(0, (int)RI_G1.P101);
                            
                            break;
                        // Selections 4 and 6 cap P212H at 100 and selection 5 at 200; other
                        // selections keep the current cap. P212H is then reset to 100, and the
                        // recursive call copies that into P212L's maximum.
                        case (int)LI_G2.P211:
                            int tempSelection = ReadListPara_CurrentIndex(1, (int)LI_G2.P211);
                            switch (tempSelection)
                            {
                                case 4: case 6:
                                    WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "100");
                                    break;
                                case 5:
                                    WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "200");
                                    break;
                                default:
                                    break;
                            }
                            WriteRangePara_Current_DV(1, (int)RI_G2.P212H, "100");
                            ModifyParaSet(1, (int)RI_G2.P212H, true);
                            break;
                        case (int)LI_G2.P213:
                            int tempSelection2 = ReadListPara_CurrentIndex(1, (int)LI_G2.P213);
                            switch (tempSelection2)
                            {
                                case 4: case 6:
                                    WriteRangePara_Max_DV(1, (int)RI_G2.P214H, "100");
                                    break;
                                case 5:
                                    WriteRangePara_Max_DV(1, (int)RI_G2.P214H, "200");
                                    break;
                                default:
                                    break;
                            }
                            WriteRangePara_Current_DV(1, (int)RI_G2.P214H, "100");
                            ModifyParaSet(1, (int)RI_G2.P214H, true);
                            break;
                        // A new power rating resets the chain: size and voltage are refreshed,
                        // P109 goes back to its default (which cascades through its branch), P224
                        // is rebuilt and reapplied, and then P107, P108 and P405 follow the new
                        // row.
                        case (int)LI_G2.P240:
                            ParaSetInformation.Size = Get_SizeNO();
                            ParaSetInformation.Voltage = Get_Voltage();

                            WriteRangePara_Current_DV(0, (int)RI_G1.P109,
                                ReadRangePara_Default_DV(0, (int)RI_G1.P109));
                            ModifyParaSet(0, (int)RI_G1.P109, true);

                            Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), true, (int)LI_G2.P224);

                            ModifyParaSet(1, (int)LI_G2.P224, false);

                            temp = Get_PowerRatingText();
                            // The voltage is chosen by searching the rating text: "230" gives 230
                            // with a maximum of 250, "600" gives 575 with a maximum of 600, and
                            // any other text gives 400 in kW mode or 460 otherwise, with a maximum
                            // of 500.
                            if (-1 != temp.IndexOf("230"))
                            {
                                WriteRangePara_Current_DV(0, (int)RI_G1.P107, "230");
                                WriteRangePara_Default_DV(0, (int)RI_G1.P107, "230");
                                WriteRangePara_Max_DV(0, (int)RI_G1.P107, "250");
                            }
                            else if(-1 != temp.IndexOf("600"))
                            {
                                WriteRangePara_Current_DV(0, (int)RI_G1.P107, "575");
                                WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                WriteRangePara_Max_DV(0, (int)RI_G1.P107, "600");
                            }
                            else // S1 400V and 460V.
                            {
                                string tempString = ParaSetInformation.PowerUnit == Para_Drive.KW ? "400" : "460";
                                WriteRangePara_Current_DV(0, (int)RI_G1.P107, tempString);
                                WriteRangePara_Default_DV(0, (int)RI_G1.P107, tempString);
                                WriteRangePara_Max_DV(0, (int)RI_G1.P107, "500");
                            }
                            ModifyParaSet(0, (int)RI_G1.P107, true);

                            // P108's maximum, minimum, current and default all come from
                            // RatingData at the new index. Only "Size 2 3.7kW 600V" (index 12)
                            // overrides the maximum with 6.1, while RatingData[12] still supplies
                            // the "5.8" current value and default.
                            int tempG2P240 = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
                            if("Size 2 3.7kW 600V 3 phase output" == PowerRatingList_kW[tempG2P240])
                            {
                                WriteRangePara_Max_DV(0, (int)RI_G1.P108, "6.1");
                            }
                            else
                            {
                                WriteRangePara_Max_DV(0, (int)RI_G1.P108, RatingData[tempG2P240][0]);
                            }
                            WriteRangePara_Min_DV(0, (int)RI_G1.P108, RatingData[tempG2P240][1]);
                            WriteRangePara_Current_DV(0, (int)RI_G1.P108, RatingData[tempG2P240][0]);
                            WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[tempG2P240][0]);

                            // P405's default and current value take the power factor at the same
                            // index. Rated_PF has 49 entries, like the rating lists.
                            WriteRangePara_Default_DV(3, (int)RI_G4.P405, 
                                Rated_PF[ReadListPara_CurrentIndex(1, (int)LI_G2.P240)]);
                            WriteRangePara_Current_DV(3, (int)RI_G4.P405, 
                                Rated_PF[ReadListPara_CurrentIndex(1, (int)LI_G2.P240)]);
                            break;
                    }
                    break;
                case 2:
                    break;
            }
        }

        /// <summary>
        /// Accepts the code in P114 when it equals P237's current value or the base's
        /// CommonAccCode. Both values are read with Convert.ToInt32, so they must be integer text.
        /// </summary>
        public override bool Judge_AccessCodeCorrect()
        {
            int accessCode = Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P114));
            int p121 = Convert.ToInt32(ReadRangePara_Current_DV(1, (int)RI_G2.P237));

            if ((accessCode == p121)
                || (accessCode == CommonAccCode))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Returns P110's current display text.
        /// </summary>
        public override string Get_P110Value()
        {
            return (ReadRangePara_Current_DV(0, (int)RI_G1.P110));   
        }

        /// <summary>
        /// Adjusts internal values read from DSP version 103. The P105, P106 and P112 list values
        /// are overwritten. P112 is written twice, so it ends at 9.
        /// </summary>
        private void Modify_IV_VersionCompatible()
        {
            WriteListPara_Current_IV(0, (int)LI_G1.P105, 1);
            WriteListPara_Current_IV(0, (int)LI_G1.P106, 9);
            WriteListPara_Current_IV(0, (int)LI_G1.P112, 8);
            WriteListPara_Current_IV(0, (int)LI_G1.P112, 9);

            // P410 takes P409's fields and P409 takes P408's, in that order. Reversing the order
            // would copy P408 into both slots. P408 is then cleared to zeros.
            RangeParameters[3][(int)RI_G4.P410].InternalValue_CurrentValue
                = RangeParameters[3][(int)RI_G4.P409].InternalValue_CurrentValue;
            RangeParameters[3][(int)RI_G4.P410].InternalValue_MaxValue
                = RangeParameters[3][(int)RI_G4.P409].InternalValue_MaxValue;
            RangeParameters[3][(int)RI_G4.P410].InternalValue_MinValue
                = RangeParameters[3][(int)RI_G4.P409].InternalValue_MinValue;
            RangeParameters[3][(int)RI_G4.P410].Boundary
                = RangeParameters[3][(int)RI_G4.P409].Boundary;
            RangeParameters[3][(int)RI_G4.P410].Decimal
                = RangeParameters[3][(int)RI_G4.P409].Decimal;

            RangeParameters[3][(int)RI_G4.P409].InternalValue_CurrentValue
                = RangeParameters[3][(int)RI_G4.P408].InternalValue_CurrentValue;
            RangeParameters[3][(int)RI_G4.P409].InternalValue_MaxValue
                = RangeParameters[3][(int)RI_G4.P408].InternalValue_MaxValue;
            RangeParameters[3][(int)RI_G4.P409].InternalValue_MinValue
                = RangeParameters[3][(int)RI_G4.P408].InternalValue_MinValue;
            RangeParameters[3][(int)RI_G4.P409].Boundary
                = RangeParameters[3][(int)RI_G4.P408].Boundary;
            RangeParameters[3][(int)RI_G4.P409].Decimal
                = RangeParameters[3][(int)RI_G4.P408].Decimal;

            RangeParameters[3][(int)RI_G4.P408].InternalValue_CurrentValue = 0;
            RangeParameters[3][(int)RI_G4.P408].InternalValue_MaxValue = 0;
            RangeParameters[3][(int)RI_G4.P408].InternalValue_MinValue = 0;
            RangeParameters[3][(int)RI_G4.P408].Boundary = 0;
            RangeParameters[3][(int)RI_G4.P408].Decimal = 0;
        }

        /// <summary>
        /// Turns the internal values held in the tables into display values for every range and
        /// list parameter. First it learns the power unit, voltage and size from P240's internal
        /// data.
        /// </summary>
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {
            Para_Drive.PowerRating temp;
            temp = new Para_Drive.PowerRating();
            // Get_PowerRating fills temp from P240's internal value and its symbol. temp is used
            // again at the end to rebuild the rating text.
            SerialCommunication.Get_PowerRating(ListParameters[1][(int)LI_G2.P240].Decimal,
                ListParameters[1][(int)LI_G2.P240].Boundary,
                ListParameters[1][(int)LI_G2.P240].InternalValue_CurrentValue,
                ListParameters[1][(int)LI_G2.P240].DisplaySymbol, ref temp, DSPVersion);

            ParaSetInformation.PowerUnit = temp.PowerUnit;
            ParaSetInformation.Voltage = temp.Voltage;
            ParaSetInformation.Size = temp.Size;

            // Compatible between V1.03 and V1.04.
            if (DSPVersion == 103)
            {
                // The version shift has to happen before any conversion below reads P408 to P410.
                Modify_IV_VersionCompatible();
            }

            // P109's default follows the read power unit. P109 and P110 are converted before the
            // speed factor is fetched, and before the loop converts the speed values.
            RangeParameters[0][(int)RI_G1.P109].DefaultValue 
                = ParaSetInformation.PowerUnit == Para_Drive.KW ? "50" : "60";
            Convert_Range_IV_DV_Normal(0, (int)RI_G1.P109);
            Convert_Range_IV_DV_Normal(0, (int)RI_G1.P110);

            int tempSpeedSelection;
            Get_S_P_Factor(out tempSpeedSelection);

            // Walks the four groups. Each range entry is dispatched by its stored GroupNO and
            // ParaNO rather than by its slot, so those numbers must match the cases here.
            for (int i = 0; i < 4; i++)
            {
                for (int j = 0; j < RangeParameters[i].Length; j++)
                {                    
                    int k = i;
                    int l = j;

                    switch (RangeParameters[i][j].GroupNO)
                    {
                        case 1:
                            switch (RangeParameters[i][j].ParaNO)
                            {
                                case 1: case 2: case 11:
                                    Convert_Range_IV_DV_SpeedValue(k, l, tempSpeedSelection);
                                    break;
                                default:
                                    Convert_Range_IV_DV_Normal(k, l);
                                    break;
                            }
                            break;
                        case 2:
                            switch (RangeParameters[i][j].ParaNO)
                            {
                                // ParaNO 121 and 141 are the L halves, which the cases 12 and 14
                                // fill.
                                case 121:
                                    //do nothing
                                    break;
                                case 141:
                                    //do nothing
                                    break;
                                // Unpacks the packing done in Convert_RangePara_DV_IV: 38480 gives
                                // L = 9 × 16 + 1616 / 256 = 150 and H = 38480 % 4096 % 256 = 80.
                                // L's maximum is then set to H's value, matching the rule
                                // ModifyParaSet applies on edits.
                                case 14:
                                    int originalPara = RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue;
                                    int tempMaxCurrent
                                        = originalPara / 4096 * 16
                                        + originalPara % 4096 / 256;
                                    int tempMaxFreq
                                        = originalPara % 4096 % 256;
                                    RangeParameters[1][(int)RI_G2.P214H].CurrentValue = tempMaxFreq.ToString();
                                    RangeParameters[1][(int)RI_G2.P214L].CurrentValue = tempMaxCurrent.ToString();
                                    RangeParameters[1][(int)RI_G2.P214H].MaxValue
                                        = RangeParameters[1][(int)RI_G2.P214H].InternalValue_MaxValue.ToString();
                                    RangeParameters[1][(int)RI_G2.P214H].MinValue
                                        = RangeParameters[1][(int)RI_G2.P214H].MinValue;
                                    RangeParameters[1][(int)RI_G2.P214L].MaxValue
                                        = RangeParameters[1][(int)RI_G2.P214H].CurrentValue;
                                    break;
                                case 12:
                                    int originalPara2 = RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue;
                                    int tempMaxCurrent2
                                        = originalPara2 / 4096 * 16
                                        + originalPara2 % 4096 / 256;
                                    int tempMaxFreq2
                                        = originalPara2 % 4096 % 256;
                                    RangeParameters[1][(int)RI_G2.P212H].CurrentValue = tempMaxFreq2.ToString();
                                    RangeParameters[1][(int)RI_G2.P212L].CurrentValue = tempMaxCurrent2.ToString();
 
                                    RangeParameters[1][(int)RI_G2.P212H].MaxValue
                                        = RangeParameters[1][(int)RI_G2.P212H].InternalValue_MaxValue.ToString();
                                    RangeParameters[1][(int)RI_G2.P212H].MinValue
                                        = RangeParameters[1][(int)RI_G2.P212H].MinValue;
                                    RangeParameters[1][(int)RI_G2.P212L].MaxValue
                                        = RangeParameters[1][(int)RI_G2.P212H].CurrentValue;
                                    break;
                                case 2: case 3: case 4: case 5: case 6:
                                case 7: case 8: case 9: case 10:
                                    Convert_Range_IV_DV_SpeedValue(k, l, tempSpeedSelection);
                                    break;
                                default:
                                    Convert_Range_IV_DV_Normal(k, l);
                                    break;
                            }
                            break;
                        default:
                            Convert_Range_IV_DV_Normal(k, l);
                            break;
                    }
                }

                // convert ListParameter.
                for (int j = 0; j < ListParameters[i].Length; j++)
                {
                    // List entries are dispatched by GroupNO and ParaNO as well. In most cases the
                    // internal value becomes CurrentIndex directly.
                    switch (ListParameters[i][j].GroupNO)
                    {
                        case 1: //index from left to right.
                            switch (ListParameters[i][j].ParaNO)
                            {
                                case 13:
                                    // trip log.
                                    break;
                                
                                // The four trip entries are the four nibbles of P1130's internal
                                // value, highest nibble first. 0x1234 = 4660 gives P1134 index 1,
                                // P1133 index 2, P1132 index 3 and P1131 index 4. Each nibble fits
                                // the 16-entry trip lists.
                                case 134:
                                    ListParameters[i][j].CurrentIndex 
                                        = ListParameters[0][3].InternalValue_CurrentValue / 4096;
                                    break;
                                case 133:
                                    ListParameters[i][j].CurrentIndex 
                                        = ListParameters[0][3].InternalValue_CurrentValue % 4096 / 256;
                                    break;
                                case 132:
                                    ListParameters[i][j].CurrentIndex 
                                        = ListParameters[0][3].InternalValue_CurrentValue % 4096 % 256 / 16;
                                    break;
                                case 131:
                                    ListParameters[i][j].CurrentIndex 
                                        = ListParameters[0][3].InternalValue_CurrentValue % 4096 % 256 % 16;
                                    break;
                                default:
                                    ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        case 2:
                            switch (ListParameters[i][j].ParaNO)
                            {
                                // P224 keeps its index, but its list is rebuilt for P109, which
                                // was converted before this loop.
                                case 24:
                                    //P224.

                                    ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;

                                    Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)),
                                        false, (int)LI_G2.P224);
                                    break;
                                // With the hour symbol the whole internal value is shown as hours.
                                // Otherwise the high byte is the hours and the low byte the
                                // minutes: 0x0A1E = 2590 gives 0 × 16 + 10 = 10 h and 1 × 16 + 14
                                // = 30 m, that is "10 h 30 m".
                                case 39:
                                    if (Para_Drive.DISPLAYSYMBOL_HOUR == ListParameters[i][j].DisplaySymbol)
                                    {
                                        ListParameters[i][j].ParameterList[0] 
                                            = ListParameters[i][j].InternalValue_CurrentValue +"h";
                                    }
                                    else
                                    {
                                        int[] hourMinute = new int[4];
                                        hourMinute[0] = ListParameters[i][j].InternalValue_CurrentValue / 4096;
                                        hourMinute[1] = ListParameters[i][j].InternalValue_CurrentValue % 4096 / 256;
                                        hourMinute[2] = ListParameters[i][j].InternalValue_CurrentValue % 4096 % 256 / 16;
                                        hourMinute[3] = ListParameters[i][j].InternalValue_CurrentValue % 4096 % 256 % 16;
                                        ListParameters[i][j].ParameterList[0] 
                                            = Convert.ToString(hourMinute[0] * 16 + hourMinute[1])
                                            + " h "
                                            + Convert.ToString(hourMinute[2] * 16 + hourMinute[3])
                                            + " m";
                                    }
                                    break;
                                // The list is switched to the read power unit. A text built from
                                // temp must equal an entry exactly. On a match, the index is set
                                // and P108's and P107's defaults are taken, with "V" removed so
                                // that "400V" becomes "400". If nothing matches, the index and the
                                // defaults stay as they were.
                                case 40:
                                    ListParameters[1][(int)LI_G2.P240].ParameterList
                                        = ParaSetInformation.PowerUnit == Para_Drive.KW ? PowerRatingList_kW : this.PowerRatingList_HP;

                                    string sourceString = "Size" + temp.Size + " " + temp.PowerValue + temp.PowerUnit + " "
                                        + temp.Voltage + " 3 phase output";

                                    for (int k = 0; k < ListParameters[1][(int)LI_G2.P240].ParameterList.Length; k++)
                                    {
                                        if (sourceString == ListParameters[1][(int)LI_G2.P240].ParameterList[k])
                                        {
                                            ListParameters[1][(int)LI_G2.P240].CurrentIndex = k;
                                            WriteRangePara_Default_DV(0, (int)RI_G1.P108, RatingData[k][0]);

                                            WriteRangePara_Default_DV(0, (int)RI_G1.P107,
                                            temp.Voltage.Replace("V", ""));
                                            break;
                                        }
                                    }
                                    break;
                                default:
                                    ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        default:
                            ListParameters[i][j].CurrentIndex = ListParameters[i][j].InternalValue_CurrentValue;
                            break;
                    }
                }
            }
            
        }
    }
}
