/*
 * Holds the parameter set for one drive family as two kinds of tables in four groups, addressed
 * through the private enums at the end. Range entries keep a text value with minimum, maximum,
 * default and unit; list entries keep choice strings with a default index. Constructors fill the
 * tables from the Initialize_* methods; when loading saved data they also migrate older layouts
 * and realign the power-rating choice. ModifyParaSet keeps dependent limits consistent after an
 * edit, often by calling itself for the entries it changes, and Convert_Edit_String fixes how many
 * decimals each value shows. Convert_RangePara_DV_IV turns display strings into drive integers,
 * and WriteParaSet_ConvertInternalValue turns received integers back into display values, handling
 * the power rating first.
 */
using System;

namespace OptiStore
{
    /// <summary>
    /// 此类描述OptiDrive CT / ECT的参数设定及相关操作。
    ///  
    /// </summary>
    public class Para_3GVC : Para_Drive
    {
        /// <summary>
        /// Builds a fresh set with factory defaults. Initialize_NecessaryVariables runs first and
        /// sets the drive type code, the per-group entry counts and the default descriptions ahead
        /// of the table setup. Initialize_LP_G2 reads ParaSetInformation.PowerUnit to choose
        /// between the kW and HP rating lists, so that value has to be in place before the list
        /// initialiser runs.
        /// </summary>
        public Para_3GVC(string language, string powerUnit)
            : base(language, powerUnit)
        {
            Initialize_NecessaryVariables();
            Initialize_RangeParameter(true);
            Initialize_ListParameter(true);
            Initialize_LangDescription();
        }
        /// <summary>
        /// Builds a set from saved text. The tables are first filled with defaults exactly as in
        /// the other constructor, and only then does Read_ParaSet_File run, so loaded values
        /// replace the defaults rather than being replaced by them. The steps after loading patch
        /// data kept in an older arrangement and recompute values that depend on the chosen power
        /// rating.
        /// </summary>
        public Para_3GVC(string dataFromFile, string fileFolder, string fileName, int fileVersion)
            : base(dataFromFile, fileFolder, fileName, fileVersion)
        {
            Initialize_NecessaryVariables();
            Initialize_RangeParameter(true);
            Initialize_ListParameter(true);
            Initialize_LangDescription();
            Read_ParaSet_File();
            // P239 is a one-item read-only list whose only string carries the elapsed-time text;
            // it is replaced only when the loaded data marks its hours-and-minutes part valid,
            // otherwise the default "0 h 0 m" stays.
            if (ParaSetInformation.Hours_Minutes_Valid)
            {
                ListParameters[(int)GI_RI.Group2][(int)LI_G2.P239].ParameterList[0] = ParaSetInformation.Hours_Info;
            }
            // For version 200 or lower, the range entry at column 2 of the fourth range table
            // (P405's position in RI_G4) and two extra internal values are stored in an older
            // arrangement, and the block below moves them into the current one; temp and temp1
            // hold values in flight during the exchange.
            int temp, temp1;
            //Exchang P524&P525
            if (ParaFileVersion <= 200)
            {
                // With valid extra-group data the old values are moved around; without it only
                // P405's range and value are reset in the else branch and no extra slot is
                // touched.
                if (ParaSetInformation.Group5_6_Valid)
                {
                    // temp receives the integer held in extra slot (0, 4); below it becomes the
                    // digits after "0." in P405's value.
                    temp = ReadExtraPara_IV(0, 4);
                    // Saves P405's loaded value scaled by 1000 and truncated, so "0.75" becomes
                    // 750. It has to be read now, before P405 is overwritten, because it ends up
                    // in extra slot (0, 5).
                    temp1 = (int)(Double.Parse(RangeParameters[3][2].CurrentValue, MainForm.us.NumberFormat) * 1000);
                    //Read P524
                    RangeParameters[3][2].DefaultValue = "0.85";
                    RangeParameters[3][2].MaxValue = "0.99";
                    RangeParameters[3][2].MinValue = "0.50";
                    // The value is built by text concatenation, so the digits of temp become the
                    // decimals: a temp of 85 gives "0.85".
                    RangeParameters[3][2].CurrentValue = "0." + Convert.ToString(temp);
                    //Read P525
                    temp = ReadExtraPara_IV(0, 5);
                    // Completes the exchange: slot (0, 4), whose old content now lives in P405,
                    // takes the old slot (0, 5) value read just above, and slot (0, 5) takes
                    // P405's previous value times 1000 kept in temp1.
                    WriteExtraPara_IV(temp, 0, 4);
                    WriteExtraPara_IV(temp1, 0, 5);

                    //Read P514
                    temp = ReadExtraPara_IV(0, 2);
                    // Extra slot (0, 2) is rescaled by ten in place, so a stored 12 is written
                    // back as 120.
                    temp *= 10;
                    WriteExtraPara_IV(temp, 0, 2);
                    // P405 is left without a display unit, in this branch and in the else branch
                    // alike.
                    RangeParameters[3][2].ParameterUnit = null;
                }
                else
                {
                    // Without valid extra-group data nothing is exchanged; P405 simply gets the
                    // same bounds as above and 0.85 as its value.
                    RangeParameters[3][2].DefaultValue = "0.85";
                    RangeParameters[3][2].MaxValue = "0.99";
                    RangeParameters[3][2].MinValue = "0.50";
                    RangeParameters[3][2].CurrentValue = "0.85";
                    RangeParameters[3][2].ParameterUnit = null;
                }
            }

            // Size and voltage are derived again from the loaded rating before anything that
            // depends on them is rebuilt.
            ParaSetInformation.Size = Get_SizeNO();
            ParaSetInformation.Voltage = Get_Voltage();
            // Rebuilds the P224 choice list for the value of RI_G1 position 6, which is P109; this
            // call passes false as its flag, while the P240 path in ModifyParaSet passes true.
            Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV(0, 6)), false, (int)LI_G2.P224);

            // Checks the stored P240 choice against the loaded rated current: RI_G1 position 5 is
            // P108, and its default is compared with column 0 of the RatingData row for the chosen
            // index.
            int ratingIndex = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
            if (RatingData[ratingIndex][0] != ReadRangePara_Default_DV(0, 5))
            {
                // On a mismatch the index is shifted up, by 8 when above 15 and by 5 when between
                // 9 and 15, and then written back; an index of 8 or below is written back
                // unchanged. For example, 10 becomes 15.
                if (ratingIndex > 15)
                    ratingIndex += 8;
                else if (ratingIndex > 8)
                    ratingIndex += 5;
                WriteListPara_CurrentIndex(1, (int)LI_G2.P240, ratingIndex);
            }
        }

        /// <summary>
        /// Returns the text of the current P240 choice. Position 17 of LI_G2 is P240, and group
        /// index 1 is how the loading constructor reaches it too, so the text comes from whichever
        /// list, kW or HP, P240 holds at the moment.
        /// </summary>
        public override string Get_PowerRatingText()
        {
            int tempI = ListParameters[1][17].CurrentIndex;
            return ListParameters[1][17].ParameterList[tempI];
        }

        /// <summary>
        /// Uses the same P240 index but always looks it up in PowerRatingList_kW, so an HP set
        /// still gets kW wording; both lists have four entries in the same order, which keeps the
        /// index pointing at the same rating.
        /// </summary>
        public override string Get_PowerRatingText_kW()
        {
            int tempI = ListParameters[1][17].CurrentIndex;
            return PowerRatingList_kW[tempI];
        }

        //获取物理参数序号

        public override Boolean Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            // Maps a display row of a group to a position in that group's tables. Rows returning
            // true index the range enums, whose member counts match (10, 24, 6 and 7 rows); rows
            // returning false index the list enums (8, 18, 4 and 3 rows). GroupNO is passed by ref
            // but never changed, and an unknown row or group leaves ParaIndex as passed in while
            // still returning true.
            Boolean writable = true;
            switch (GroupNO)
            {
                // Group 1: range entries sit on rows 1 to 4, 7 to 11 and 18; rows 5, 6 and 12 to
                // 17 are the list entries, with rows 14 to 17 landing on positions 4 to 7 of
                // LI_G1, the four trip-log entries.
                case 1:
                    {
                        switch (RowNO)
                        {
                            case 1:
                                ParaIndex = 0;
                                writable = true;
                                break;
                            case 2:
                                ParaIndex = 1;
                                writable = true;
                                break;
                            case 3:
                                ParaIndex = 2;
                                writable = true;
                                break;
                            case 4:
                                ParaIndex = 3;
                                writable = true;
                                break;
                            case 7:
                                ParaIndex = 4;
                                writable = true;
                                break;
                            case 8:
                                ParaIndex = 5;
                                writable = true;
                                break;
                            case 9:
                                ParaIndex = 6;
                                writable = true;
                                break;
                            case 10:
                                ParaIndex = 7;
                                writable = true;
                                break;
                            case 11:
                                ParaIndex = 8;
                                writable = true;
                                break;
                            // Row 18 maps to position 9 of RI_G1, P114, the last range entry of
                            // the group.
                            case 18:
                                ParaIndex = 9;
                                writable = true;
                                break;
                            // The first list row of group 1 is row 5, which reaches position 0 of
                            // LI_G1, P105.
                            case 5:
                                ParaIndex = 0;
                                writable = false;
                                break;
                            case 6:
                                ParaIndex = 1;
                                writable = false;
                                break;
                            case 12:
                                ParaIndex = 2;
                                writable = false;
                                break;
                            case 13:
                                ParaIndex = 3;
                                writable = false;
                                break;
                            case 14:
                                ParaIndex = 4;
                                writable = false;
                                break;
                            case 15:
                                ParaIndex = 5;
                                writable = false;
                                break;
                            case 16:
                                ParaIndex = 6;
                                writable = false;
                                break;
                            case 17:
                                ParaIndex = 7;
                                writable = false;
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                // Group 2 interleaves the split pairs: row 12 is P212H (position 10) and row 13
                // its partner P212L (position 23); row 15 is P214H (11) and row 16 P214L (22).
                // Both low halves sit at the end of RI_G2, so their positions are out of sequence
                // here.
                case 2:
                    {
                        // This inner switch has no default label, so an unmatched row leaves
                        // ParaIndex unchanged and writable still true.
                        switch (RowNO)
                        {
                            case 1:
                                ParaIndex = 0;
                                writable = true;
                                break;
                            case 2:
                                ParaIndex = 1;
                                writable = true;
                                break;
                            case 3:
                                ParaIndex = 2;
                                writable = true;
                                break;
                            case 4:
                                ParaIndex = 3;
                                writable = true;
                                break;
                            case 5:
                                ParaIndex = 4;
                                writable = true;
                                break;
                            case 6:
                                ParaIndex = 5;
                                writable = true;
                                break;
                            case 7:
                                ParaIndex = 6;
                                writable = true;
                                break;
                            case 8:
                                ParaIndex = 7;
                                writable = true;
                                break;
                            case 9:
                                ParaIndex = 8;
                                writable = true;
                                break;
                            case 10:
                                ParaIndex = 9;
                                writable = true;
                                break;
                            case 12:
                                ParaIndex = 10;
                                writable = true;
                                break;
                            case 13:
                                // Position 23 is P212L, the last member of RI_G2.
                                ParaIndex = 23;
                                writable = true;
                                break;
                            case 15:
                                ParaIndex = 11;
                                writable = true;
                                break;
                            case 16:
                                ParaIndex = 22;
                                writable = true;
                                break;
                            case 18:
                                ParaIndex = 12;
                                writable = true;
                                break;
                            case 22:
                                ParaIndex = 13;
                                writable = true;
                                break;
                            case 23:
                                ParaIndex = 14;
                                writable = true;
                                break;
                            case 27:
                                ParaIndex = 15;
                                writable = true;
                                break;
                            case 29:
                                ParaIndex = 16;
                                writable = true;
                                break;
                            case 31:
                                ParaIndex = 17;
                                writable = true;
                                break;
                            case 33:
                                ParaIndex = 18;
                                writable = true;
                                break;
                            case 34:
                                ParaIndex = 19;
                                writable = true;
                                break;
                            case 36:
                                ParaIndex = 20;
                                writable = true;
                                break;
                            case 39:
                                ParaIndex = 21;
                                writable = true;
                                break;
                            // List rows of group 2 begin at row 11 and cover all 18 LI_G2
                            // positions in row order; row 41 reaches P239 (16) and row 42 ends on
                            // P240 (17).
                            case 11:
                                ParaIndex = 0;
                                writable = false;
                                break;
                            case 14:
                                ParaIndex = 1;
                                writable = false;
                                break;
                            case 17:
                                ParaIndex = 2;
                                writable = false;
                                break;
                            case 19:
                                ParaIndex = 3;
                                writable = false;
                                break;
                            case 20:
                                ParaIndex = 4;
                                writable = false;
                                break;
                            case 21:
                                ParaIndex = 5;
                                writable = false;
                                break;
                            case 24:
                                ParaIndex = 6;
                                writable = false;
                                break;
                            case 25:
                                ParaIndex = 7;
                                writable = false;
                                break;
                            case 26:
                                ParaIndex = 8;
                                writable = false;
                                break;
                            case 28:
                                ParaIndex = 9;
                                writable = false;
                                break;
                            case 30:
                                ParaIndex = 10;
                                writable = false;
                                break;
                            case 32:
                                ParaIndex = 11;
                                writable = false;
                                break;
                            case 35:
                                ParaIndex = 12;
                                writable = false;
                                break;
                            case 37:
                                ParaIndex = 13;
                                writable = false;
                                break;
                            case 38:
                                ParaIndex = 14;
                                writable = false;
                                break;
                            case 40:
                                ParaIndex = 15;
                                writable = false;
                                break;
                            case 41:
                                ParaIndex = 16;
                                writable = false;
                                break;
                            case 42:
                                ParaIndex = 17;
                                writable = false;
                                break;
                        }
                        break;
                    }
                // Group 3: rows 1 to 3 and 6 to 8 are the six RI_G3 entries, and rows 4, 5, 9 and
                // 10 are the four LI_G3 entries.
                case 3:
                    {
                        switch (RowNO)
                        {
                            case 1:
                                ParaIndex = 0;
                                writable = true;
                                break;
                            case 2:
                                ParaIndex = 1;
                                writable = true;
                                break;
                            case 3:
                                ParaIndex = 2;
                                writable = true;
                                break;
                            case 6:
                                ParaIndex = 3;
                                writable = true;
                                break;
                            case 7:
                                ParaIndex = 4;
                                writable = true;
                                break;
                            case 8:
                                ParaIndex = 5;
                                writable = true;
                                break;
                            case 4:
                                ParaIndex = 0;
                                writable = false;
                                break;
                            case 5:
                                ParaIndex = 1;
                                writable = false;
                                break;
                            case 9:
                                ParaIndex = 2;
                                writable = false;
                                break;
                            case 10:
                                ParaIndex = 3;
                                writable = false;
                                break;
                            default:
                                break;
                        }
                        break;
                    }
                // Group 4 opens with list rows: rows 1, 2 and 6 are P401, P402 and P406, and rows
                // 3 to 5 and 7 to 10 are the seven RI_G4 entries in enum order.
                case 4:
                    {
                        switch (RowNO)
                        {
                            case 3:
                                ParaIndex = 0;
                                writable = true;
                                break;
                            case 4:
                                ParaIndex = 1;
                                writable = true;
                                break;
                            case 5:
                                ParaIndex = 2;
                                writable = true;
                                break;
                            case 7:
                                ParaIndex = 3;
                                writable = true;
                                break;
                            case 8:
                                ParaIndex = 4;
                                writable = true;
                                break;
                            case 9:
                                ParaIndex = 5;
                                writable = true;
                                break;
                            case 10:
                                ParaIndex = 6;
                                writable = true;
                                break;
                            case 1:
                                ParaIndex = 0;
                                writable = false;
                                break;
                            case 2:
                                ParaIndex = 1;
                                writable = false;
                                break;
                            case 6:
                                ParaIndex = 2;
                                writable = false;
                                break;
                            default:
                                break;
                        }
                        break;
                    }
            }
            // For a GroupNO outside 1 to 4 nothing matches, so true is returned with ParaIndex as
            // given.
            return writable;
        }

        /// <summary>
        /// Fills the Group 1 list entries. Each entry gets its choice strings, a read-only flag,
        /// its GroupNO and ParaNO, and a default index into the strings.
        /// WriteParaSet_ConvertInternalValue later dispatches on GroupNO and ParaNO rather than on
        /// enum positions, so these numbers have to stay in step with its switch.
        /// </summary>
        private void Initialize_LP_G1()
        {
            // P105 has three choices and defaults to index 0, the first string.
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P105].ParameterList = new string[]{
									"0: Ramp to stop (mains ride thro)",         //0
									"1: Coast to stop",            //1
									"2: Ramp to stop (Fast-Stop mode)"             //2
                                    };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P105].ReadOnly = false;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P105].GroupNO = 1;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P105].ParaNO = 5;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P105].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P106].ParameterList = new string[]{
									"0: Disabled",//0
									"1: Enabled" //1
                                 };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P106].ReadOnly = false;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P106].GroupNO = 1;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P106].ParaNO = 6;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P106].DefaultIndex = 0;

            // P112 has four choices, the last one enabling user PID control; it defaults to
            // terminal control at index 0.
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P112].ParameterList = new string[]{
									"0: Terminal control" ,          //0
									"1: Keypad control (fwd only)",   //1
									"2: Keypad control (fwd/rev)",  //2 
                                    "3: Enable User PID control"
                            };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P112].ReadOnly = false;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P112].GroupNO = 1;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P112].ParaNO = 12;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P112].DefaultIndex = 0;

            // P1130 is a one-line read-only header. Its ParaNO 13 is skipped by the list loop in
            // WriteParaSet_ConvertInternalValue, and its internal value is split into the four
            // trip entries that follow.
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].ParameterList = new string[]{
                                        "Trip log" //0
                                    };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].ReadOnly = true;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].GroupNO = 1;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].ParaNO = 13;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].DefaultIndex = 0;

            // Each trip entry has 16 strings, positions 0 to 15, the range a 4-bit field of
            // P1130's internal value can select; the leading digit of each string repeats the last
            // digit of the entry's ParaNO.
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1131].ParameterList = new string[]{
									"1" ,                    //0
									"1 OI-b" ,               //1
									"1 O-I",                 //2
									"1 E-trip",              //3
									"1 O-Uolt",              //4
									"1 U-Uolt",              //5
									"1 O-t",                 //6
									"1 U-t",                 //7
									"1 F 4-20",              //8
									"1 P-deF",               //9
									"1 I.t-trP",             //10
									"1 Ph-lb",               //11
									"1 OL-br",               //12
									"1 PS-trP",              //13
									"1 SC-trP",              //14
                                    "1 P-LOSS",              //15
                                    };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1131].ReadOnly = true;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1131].GroupNO = 1;
            // ParaNO 131 is decoded from the lowest 4-bit field of P1130; 132, 133 and 134 take
            // the fields above it in turn.
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1131].ParaNO = 131;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1131].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1132].ParameterList = new string[]{
									"2",                    //0
									"2 OI-b" ,             //1
									"2 O-I",                 //2
									"2 E-trip",              //3
									"2 O-Uolt",              //4
									"2 U-Uolt",              //5
									"2 O-t",                 //6
									"2 U-t",                 //7
									"2 F 4-20",              //8
									"2 P-deF",              //9
									"2 I.t-trP",              //10
									"2 Ph-lb",              //11
									"2 OL-br",              //12
									"2 PS-trP",              //13
									"2 SC-trP",              //14
                                    "2 P-LOSS",              //15
                                    };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1132].ReadOnly = true;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1132].GroupNO = 1;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1132].ParaNO = 132;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1132].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1133].ParameterList = new string[]{
									"3",                    //0
									"3 OI-b" ,             //1
									"3 O-I",                 //2
									"3 E-trip",              //3
									"3 O-Uolt",              //4
									"3 U-Uolt",              //5
									"3 O-t",                 //6
									"3 U-t",                 //7
									"3 F 4-20",              //8
									"3 P-deF",              //9
									"3 I.t-trP",              //10
									"3 Ph-lb",              //11
									"3 OL-br",              //12
									"3 PS-trP",              //13
									"3 SC-trP",              //14
                                    "3 P-LOSS",              //15
                                    };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1133].ReadOnly = true;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1133].GroupNO = 1;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1133].ParaNO = 133;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1133].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1134].ParameterList = new string[]{
									"4",                    //0
									"4 OI-b" ,             //1
									"4 O-I",                 //2
									"4 E-trip",              //3
									"4 O-Uolt",              //4
									"4 U-Uolt",              //5
									"4 O-t",                 //6
									"4 U-t",                 //7
									"4 F 4-20",              //8
									"4 P-deF",              //9
									"4 I.t-trP",              //10
									"4 Ph-lb",              //11
									"4 OL-br",              //12
									"4 PS-trP",              //13
									"4 SC-trP",              //14
                                    "4 P-LOSS",              //15
                                    };
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1134].ReadOnly = true;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1134].GroupNO = 1;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1134].ParaNO = 134;
            ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1134].DefaultIndex = 0;
        }
        /// <summary>
        /// Fills the Group 2 list entries. Several of them drive other entries: P211 and P213 set
        /// P212H's and P214H's ceilings in ModifyParaSet, the P224 list is adjusted by
        /// Set_CorrectP224ParaList for the frequency in use, and the P240 list follows the power
        /// unit.
        /// </summary>
        private void Initialize_LP_G2()
        {
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P211].ParameterList = new string[]{
									"0: Drive Enabled",          //0
									"1: Drive healthy",          //1
									"2: Motor at target speed",  //2
									"3: Motor speed > 0",        //3
									"4: Motor speed > limit",    //4
									"5: Motor torque > limit",   //5
									"6: PID feedback > limit",   //6
                                    "7: Motor Speed",           //7
                                    "8: Motor torque",           //8
                                    "9: Motor power (kW)",       //9
                                    "10: Motor current"          //10
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P211].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P211].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P211].ParaNO = 11;
            // Default index 7 is "7: Motor Speed". ModifyParaSet changes P212H's ceiling only for
            // choices 4, 5 and 6 of this list.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P211].DefaultIndex = 7;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P213].ParameterList = new string[]{
									"0: Drive Enabled",                 //0
									"1: Drive healthy",                 //1
									"2: Motor at target speed",         //2
									"3: Motor speed > 0",               //3
									"4: Motor speed > limit",           //4
									"5: Motor torque > limit",          //5
									"6: 2nd Analog Input > limit",       //6
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P213].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P213].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P213].ParaNO = 13;
            // P213 has seven choices and defaults to index 1; ModifyParaSet changes P214H's
            // ceiling only for its indices 4, 5 and 6.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P213].DefaultIndex = 1;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P215].ParameterList = new string[]{
									"0: Normally Open (NO)",        //0
									"1: Normally Closed (NC)"       //1
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P215].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P215].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P215].ParaNO = 15;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P215].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P217].ParameterList = new string[]{
									"Edge - r",        //0
									"Auto - 0",       //1
									"Auto - 1",        //2
									"Auto - 2",       //3
									"Auto - 3",        //4
                                    "Auto - 4",       //5
                                    "Auto - 5"        //6
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P217].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P217].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P217].ParaNO = 17;
            // P217 defaults to index 1, "Auto - 0"; index 0 is the only edge-triggered choice.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P217].DefaultIndex = 1;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P218].ParameterList = new string[]{
									"0: Disable",   //0
									"1: Enable"     //1
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P218].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P218].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P218].ParaNO = 18;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P218].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P219].ParameterList = new string[]{
									"0: Minimum speed (Edge-r)",    //0
									"1: Previous speed (Edge-r)",   //1
									"2: Minimum speed (Auto-run)",  //2
									"3: Previous speed (Auto-run)"  //3
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P219].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P219].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P219].ParaNO = 19;
            // P219 defaults to index 1, previous speed for the edge-triggered case.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P219].DefaultIndex = 1;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P222].ParameterList = new string[]{
									"0: 2nd Analog Input",      //0
									"1: Motor Speed",           //1          
									"2: Motor Output Torque",   //2
                                    "3:Motor Output Current"    //3      
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P222].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P222].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P222].ParaNO = 22;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P222].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P223].ParameterList = new string[]{
    									"0: Disable",                       //0
    									"1: Enable + low braking power",    //1
    									"2: Enable + high braking power",   //2
                                        "3: Enable + no protection",    //3
                                        };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P223].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P223].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P223].ParaNO = 23;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P223].DefaultIndex = 0;

            // The P224 list starts as the first table in P224List_S1_S2_230, with the default
            // index taken from the same position of P224_DefaultIndex. The "4 kHz" text that
            // ModifyParaSet looks for when capping P109 at 250 comes from these tables.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P224].ParameterList = P224List_S1_S2_230[0];
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P224].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P224].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P224].ParaNO = 24;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P224].DefaultIndex = P224_DefaultIndex[0];

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P226].ParameterList = new string[]{
									"t 9600bps",    //0
									"t 19200bps",   //1
									"t 38400bps",   //2
									"t 57600bps",   //3
									"t 115200bps",  //4
                                    "r 9600bps",    //5
                                    "r 19200bps",   //6
                                    "r 38400bps",   //7
                                    "r 57600bps",   //8
                                    "r 115200bps"  //9
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P226].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P226].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P226].ParaNO = 26;
            // Default index 4 selects "t 115200bps", the highest of the five "t" rates.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P226].DefaultIndex = 4;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P228].ParameterList = new string[]{
    									"0: Slave mode",    //0
    									"1: Master mode" //1
                                        };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P228].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P228].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P228].ParaNO = 28;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P228].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P230].ParameterList = new string[]{
    									"0...24V",      //0
    									"0...10V"       //1
                                        };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P230].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P230].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P230].ParaNO = 30;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P230].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P233].ParameterList = new string[]{
									"0/24V(digital input)", //0
									"0...10V",              //1
									"4...20mA" ,            //2
                                    "0...20mA"              //3
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P233].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P233].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P233].ParaNO = 33;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P233].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P235].ParameterList = new string[]{
    									"0: Disable",                                       //0
    									"1: Using P2-29 preset scaling value",              //1
    									"2: (Slave speed x P2-29) + Bi-An input",           //2
                                        "3: (Slave speed x P2-29) x Bi-An input",           //3
                                        };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P235].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P235].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P235].ParaNO = 35;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P235].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P236].ParameterList = new string[]{
									"0...10V",           //0
									"4...20mA",           //1
									"10...0V",           //2
                                    "20...4mA"           //3
                                   };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P236].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P236].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P236].ParaNO = 36;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P236].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P238].ParameterList = new string[]{
									"0: Unlocked",   //0
									"1: Locked"      //1
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P238].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P238].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P238].ParaNO = 38;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P238].DefaultIndex = 0;

            // P239 holds a single read-only string that is rewritten rather than chosen: the
            // loading constructor copies stored hours into it, and
            // WriteParaSet_ConvertInternalValue formats the drive's value into it.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P239].ParameterList = new string[]{
                                       "0 h 0 m",             //0
                                    };
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P239].ReadOnly = true;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P239].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P239].ParaNO = 39;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P239].DefaultIndex = 0;

            // The choice list follows the power unit; both lists hold four entries in the same
            // order, so an index picked under one unit names the same rating under the other.
            // WriteParaSet_ConvertInternalValue reassigns this list once it learns the unit from
            // the drive.
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].ParameterList = ParaSetInformation.PowerUnit == KW ? PowerRatingList_kW : PowerRatingList_HP;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].ReadOnly = false;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].GroupNO = 2;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].ParaNO = 40;
            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].DefaultIndex = 0;
        }
        /// <summary>
        /// Fills the four Group 3 list entries; none of them is handled by ModifyParaSet, and
        /// WriteParaSet_ConvertInternalValue restores each one by the plain index copy.
        /// </summary>
        private void Initialize_LP_G3()
        {
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P304].ParameterList = new string[]{
									"0: Direct",    //0
									"1: Inverse"    //1
                                    };
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P304].ReadOnly = false;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P304].GroupNO = 3;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P304].ParaNO = 4;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P304].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P305].ParameterList = new string[]{
									"0: Digital",   //0
									"1: Analog"     //1
                                    };
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P305].ReadOnly = false;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P305].GroupNO = 3;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P305].ParaNO = 5;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P305].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P309].ParameterList = new string[]{
									"0: Digital output limits",                 //0
									"1: Analog upper limit",                    //1  
									"2: Analog lower limit",                    //2
                                    "3: PID output + Bipolar analog input"      //3
                                    };
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P309].ReadOnly = false;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P309].GroupNO = 3;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P309].ParaNO = 9;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P309].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P310].ParameterList = new string[]{
									"0: 2nd Analog input",             //0
									"1: Bipolar analog input" ,       //1
                                    };
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P310].ReadOnly = false;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P310].GroupNO = 3;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P310].ParaNO = 10;
            ListParameters[(int)GI_RI.Group3][(int)LI_G3.P310].DefaultIndex = 0;
        }
        /// <summary>
        /// Fills the Group 4 list entries; P402 is the only read-only one, and P401 defaults to
        /// index 2, "2: Speed control (V/f)".
        /// </summary>
        private void Initialize_LP_G4()
        {
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P401].ParameterList = new string[]{
									"0: Speed control (vector)",    //0
									"1: Torque control (vector)",   //1
                                    "2: Speed control (V/f)"      //2
                                    };
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P401].ReadOnly = false;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P401].GroupNO = 4;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P401].ParaNO = 1;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P401].DefaultIndex = 2;

            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P402].ParameterList = new string[]{
									"0: Disable",   //0
									"1: Enable"     //1
                                    };
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P402].ReadOnly = true;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P402].GroupNO = 4;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P402].ParaNO = 2;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P402].DefaultIndex = 0;

            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P406].ParameterList = new string[]{
									"0: Preset value (P4-07)",  //0
									"1: 1st analog input",      //1
									"2: 2nd analog input",      //2
                                    "3: Master / Slave"         //3
                                    };
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P406].ReadOnly = false;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P406].GroupNO = 4;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P406].ParaNO = 6;
            ListParameters[(int)GI_RI.Group4][(int)LI_G4.P406].DefaultIndex = 0;
        }

        /// <summary>
        /// P240 rating texts in kW wording. The model string built in
        /// WriteParaSet_ConvertInternalValue must equal one of these texts character for character
        /// to be recognised, and index k here also picks row k of RatingData and Rated_PF.
        /// </summary>
        private string[] PowerRatingList_kW = new string[] { "Size 1 0.75kW 230V 3 phase output", "Size 1 1.5kW 230V 3 phase output", "Size 1 0.75kW 400V 3 phase output", "Size 1 1.5kW 400V 3 phase output" };
        /// <summary>
        /// HP wording of the same four ratings in the same order, shown when the power unit is not
        /// KW.
        /// </summary>
        private string[] PowerRatingList_HP = new string[] { "Size 1 1.0HP 230V 3 phase output", "Size 1 2.0HP 230V 3 phase output", "Size 1 1.0HP 400V 3 phase output", "Size 1 2.0HP 400V 3 phase output" };
        // current 
        private string[][] RatingData = new string[][]{ new string[]{"4.3","0.8"},
                                                          new string[]{"7.0","1.4"},
                                                          new string[]{"2.2","0.4"},
                                                          new string[]{"4.1","0.8"},
                                                          new string[]{"5.0","1.0"}
                                                        };
        /// <summary>
        /// Rated_PF, like RatingData just above, is indexed by the P240 choice: column 0 of a
        /// RatingData row gives P108's ceiling, default and value, column 1 its floor, and Rated_PF
        /// gives P405's default and value. Index 0 yields 4.3, 0.8 and 0.75, the figures P108 and
        /// P405 start with.
        /// </summary>
        private string[] Rated_PF = new string[] { "0.75", "0.78", "0.75", "0.78", "0.78" };
        /// <summary>
        /// Fills the range tables by bracketing the four per-group initialisers between the base
        /// call with true and the base call with false. The start argument is not consulted here;
        /// both base calls always run.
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
        /// Sets the Group 1 bounds and defaults as text. Frequency figures depend on the power
        /// unit: 50 or 60 as base and 250 or 300 as P101's ceiling. ModifyParaSet rewrites many of
        /// these strings when P101, P102 or P109 change, so they are only the starting point.
        /// </summary>
        private void Initialize_RP_G1()
        {
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P101].DefaultValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P101].MaxValue = ParaSetInformation.PowerUnit == KW ? "250.0" : "300.0"; ;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P101].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P101].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P101].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P101].ParaNO = 1;

            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P102].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P102].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P102].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P102].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P102].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P102].ParaNO = 2;

            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P103].DefaultValue = "5.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P103].MaxValue = "3000";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P103].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P103].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P103].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P103].ParaNO = 3;

            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P104].DefaultValue = "5.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P104].MaxValue = "3000";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P104].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P104].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P104].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P104].ParaNO = 4;

            // P107 starts at 230 with a ceiling of 250, the same pair ModifyParaSet writes when
            // the chosen rating text contains "230".
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P107].DefaultValue = "230";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P107].MaxValue = "250";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P107].MinValue = "20";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P107].ParameterUnit = "V";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P107].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P107].ParaNO = 7;

            // P108's range 0.8 to 4.3 and default 4.3 are row 0 of RatingData, the first rating in
            // the P240 lists.
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P108].DefaultValue = "4.3";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P108].MaxValue = "4.3";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P108].MinValue = "0.8";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P108].ParameterUnit = "A";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P108].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P108].ParaNO = 8;

            // P109 defaults to 50 or 60 within 25 to 500; ModifyParaSet lowers the 500 ceiling to
            // 250 while P224 is on "4 kHz".
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P109].DefaultValue = ParaSetInformation.PowerUnit == KW ? "50" : "60";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P109].MaxValue = "500";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P109].MinValue = "25";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P109].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P109].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P109].ParaNO = 9;

            // P110 starts at 0, which Convert_RangePara_DV_IV and ModifyParaSet take as the Hz
            // case; any other value puts the speed entries in rpm.
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].DefaultValue = "0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].MaxValue = "3000";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].MinValue = "375";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].ParameterUnit = RPM;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].ParaNO = 10;


            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P111].DefaultValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P111].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            // P111's floor mirrors its ceiling by prefixing a minus sign to the text, so "50.0"
            // gives "-50.0".
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P111].MinValue = "-" + RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P111].MaxValue;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P111].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P111].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P111].ParaNO = 11;

            // P114's default of 101 equals P237's default, so Judge_AccessCodeCorrect returns true
            // on an untouched set.
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P114].DefaultValue = "101";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P114].MaxValue = "30000";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P114].MinValue = "0";
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P114].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P114].GroupNO = 1;
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P114].ParaNO = 14;
        }
        /// <summary>
        /// Sets the Group 2 bounds. Positions 1 to 9 of RI_G2, P202 to P210, are the speed entries
        /// that ModifyParaSet loops over by index; P202 to P208 allow negative values mirroring the
        /// ceiling, while P209 and P210 have a floor of 0.0.
        /// </summary>
        private void Initialize_RP_G2()
        {
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P201].DefaultValue = "0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P201].MaxValue = "22";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P201].MinValue = "0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P201].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P201].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P201].ParaNO = 1;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P202].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P202].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P202].MinValue = "-" + RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P202].MaxValue;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P202].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P202].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P202].ParaNO = 2;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P203].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P203].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P203].MinValue = "-" + RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P203].MaxValue;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P203].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P203].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P203].ParaNO = 3;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P204].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P204].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P204].MinValue = "-" + RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P204].MaxValue;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P204].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P204].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P204].ParaNO = 4;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P205].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P205].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P205].MinValue = "-" + RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P205].MaxValue;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P205].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P205].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P205].ParaNO = 5;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P206].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P206].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P206].MinValue = "-" + RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P206].MaxValue;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P206].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P206].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P206].ParaNO = 6;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P207].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P207].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P207].MinValue = "-" + RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P207].MaxValue;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P207].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P207].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P207].ParaNO = 7;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P208].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P208].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P208].MinValue = "-" + RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P208].MaxValue;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P208].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P208].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P208].ParaNO = 8;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P209].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P209].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P209].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P209].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P209].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P209].ParaNO = 9;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P210].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P210].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P210].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P210].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P210].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P210].ParaNO = 10;

            // P212H and P214H (100 to 200 %) and their partners P212L and P214L (0 to 100 %, set
            // at the end of this method) form H/L pairs that Convert_RangePara_DV_IV packs into
            // one internal value.
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].DefaultValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].MaxValue = "200";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].MinValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].ParaNO = 12;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].DefaultValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].MaxValue = "200";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].MinValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].ParaNO = 14;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P216].DefaultValue = "0.2";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P216].MaxValue = "60";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P216].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P216].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P216].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P216].ParaNO = 16;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P220].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P220].MaxValue = "60";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P220].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P220].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P220].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P220].ParaNO = 20;

            // P221 carries three decimals and is scaled by 1000 on conversion, so "0.125" becomes
            // 125.
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P221].DefaultValue = "0.000";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P221].MaxValue = "30.000";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P221].MinValue = "0.000";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P221].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P221].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P221].ParaNO = 21;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P225].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P225].MaxValue = "3000";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P225].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P225].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P225].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P225].ParaNO = 25;

            // P227 is a plain integer from 0 to 63, converted without scaling.
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P227].DefaultValue = "1";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P227].MaxValue = "63";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P227].MinValue = "0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P227].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P227].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P227].ParaNO = 27;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P229].DefaultValue = "100.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P229].MaxValue = "500.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P229].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P229].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P229].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P229].ParaNO = 29;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P231].DefaultValue = "100.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P231].MaxValue = "500.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P231].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P231].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P231].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P231].ParaNO = 31;

            // P232 is the only percentage here that can be negative, from -500.0 to 500.0.
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P232].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P232].MaxValue = "500.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P232].MinValue = "-500.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P232].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P232].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P232].ParaNO = 32;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P234].DefaultValue = "100.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P234].MaxValue = "500.0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P234].MinValue = "0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P234].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P234].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P234].ParaNO = 34;

            // P237 is the stored access code, from 0 to 9999 with default 101, compared with P114
            // by Judge_AccessCodeCorrect.
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P237].DefaultValue = "101";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P237].MaxValue = "9999";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P237].MinValue = "0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P237].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P237].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P237].ParaNO = 37;

            // The low halves get ParaNO 141 and 121, numbers WriteParaSet_ConvertInternalValue
            // skips because their text is produced when the paired high entry is split.
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].DefaultValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].MaxValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].MinValue = "0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].ParaNO = 141;

            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].DefaultValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].MaxValue = "100";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].MinValue = "0";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].GroupNO = 2;
            RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].ParaNO = 121;
        }
        /// <summary>
        /// Sets the Group 3 bounds; P307 and P308 start at 100 and 0, and ModifyParaSet keeps P308
        /// at or below P307.
        /// </summary>
        private void Initialize_RP_G3()
        {
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P301].DefaultValue = "2.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P301].MaxValue = "30.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P301].MinValue = "0.1";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P301].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P301].GroupNO = 3;
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P301].ParaNO = 1;

            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P302].DefaultValue = "1.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P302].MaxValue = "30.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P302].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P302].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P302].GroupNO = 3;
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P302].ParaNO = 2;

            // P303 keeps two decimals and is scaled by 100 internally.
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P303].DefaultValue = "0.00";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P303].MaxValue = "1.00";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P303].MinValue = "0.00";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P303].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P303].GroupNO = 3;
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P303].ParaNO = 3;

            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P306].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P306].MaxValue = "100.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P306].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P306].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P306].GroupNO = 3;
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P306].ParaNO = 6;

            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P307].DefaultValue = "100";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P307].MaxValue = "100";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P307].MinValue = "0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P307].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P307].GroupNO = 3;
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P307].ParaNO = 7;

            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P308].DefaultValue = "0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P308].MaxValue = "100";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P308].MinValue = "0";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P308].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P308].GroupNO = 3;
            RangeParameters[(int)GI_RI.Group3][(int)RI_G3.P308].ParaNO = 8;
        }
        /// <summary>
        /// Sets the Group 4 bounds; P409's ceiling later follows P109 and P410's ceiling follows
        /// P107 once ModifyParaSet runs.
        /// </summary>
        private void Initialize_RP_G4()
        {
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P403].DefaultValue = "300";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P403].MaxValue = "4096";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P403].MinValue = "0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P403].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P403].GroupNO = 4;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P403].ParaNO = 3;

            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P404].DefaultValue = "0.050";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P404].MaxValue = "1.000";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P404].MinValue = "0.010";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P404].ParameterUnit = "s";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P404].GroupNO = 4;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P404].ParaNO = 4;

            // P405's figures here (default 0.75) are replaced by the loading constructor for
            // version 200 or lower and by the Rated_PF entry whenever P240 changes.
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P405].DefaultValue = "0.75";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P405].MaxValue = "0.99";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P405].MinValue = "0.50";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P405].ParameterUnit = null;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P405].GroupNO = 4;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P405].ParaNO = 5;

            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P407].DefaultValue = "200";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P407].MaxValue = "200";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P407].MinValue = "0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P407].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P407].GroupNO = 4;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P407].ParaNO = 7;

            // P408 runs from 0.0 to 150 %; under DSPVersion 103 its internal slot carries P409's
            // value instead.
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].MaxValue = "150";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].ParameterUnit = "%";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].GroupNO = 4;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].ParaNO = 8;

            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].DefaultValue = "0.0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].MaxValue = ParaSetInformation.PowerUnit == KW ? "50.0" : "60.0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].MinValue = "0.0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].ParameterUnit = HZ;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].GroupNO = 4;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].ParaNO = 9;

            // P410's ceiling of 230 matches P107's default; editing P107 copies its value here.
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].DefaultValue = "0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].MaxValue = "230";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].MinValue = "0";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].ParameterUnit = "V";
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].GroupNO = 4;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].ParaNO = 10;
        }

        /// <summary>
        /// Fills the list tables the same way as Initialize_RangeParameter: base with true, the
        /// four groups, base with false, with start unused.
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
        /// Sets per-type data ahead of the table setup: the drive type code, seven Para_Reserved
        /// arrays, the entry counts per group, and the default short and long descriptions.
        /// </summary>
        private void Initialize_NecessaryVariables()
        {
            ParaSetInformation.DriveType = 7;
            string DescTextArray = DescriptionText_Default;
            Para_Reserved[0] = new int[] { -1 };
            Para_Reserved[1] = new int[] { 11, 12, 121, 18, 23, 26, 36 };
            Para_Reserved[2] = new int[] { -1 };
            Para_Reserved[3] = new int[] { -1 };
            Para_Reserved[4] = new int[] { 5, 7 };
            Para_Reserved[5] = new int[] { 4, 5, 6, 7 };
            Para_Reserved[6] = new int[] { 21, 22, 23 };

            // Number_RP and Number_LP equal the member counts of RI_G1 to RI_G4 and LI_G1 to LI_G4
            // (10, 24, 6, 7 and 8, 18, 4, 3), so adding or removing an enum member needs the
            // matching count changed. The first four Number_AP entries equal the highest row
            // Get_ParaIndex handles in each group.
            Number_RP = new int[] { 10, 24, 6, 7 };
            Number_LP = new int[] { 8, 18, 4, 3 };
            Number_AP = new int[] { 18, 42, 10, 10, 12, 12, 31 };

            //重置缺省语言描述
            ImportLangText importLang_Default = new ImportLangText(DescTextArray, ParaSetInformation.DriveType);
            // Seven description slots are filled, the same count as the Para_Reserved and
            // Number_AP arrays, with short and long default text from the importer built on
            // DescriptionText_Default and the drive type.
            for (int i = 0; i < 7; i++)
            {
                LangShortDescription_Default[i] = importLang_Default.Get_ShortDescription(i);
                LangLongDescription_Default[i] = importLang_Default.Get_LongDescription(i);
            }
        }

        /// <summary>
        /// Turns one range entry's display string into the integer sent to the drive by scaling
        /// away its decimals. Speed entries use the factor from Get_S_P_Factor and, in rpm mode,
        /// ParaSetInformation.Pfactor; H/L pairs are packed into one value; under DSPVersion 103
        /// P408 and P409 take their neighbour's value, the reverse of Modify_IV_VersionCompatible.
        /// Casts truncate toward zero except for P405, which is rounded.
        /// </summary>
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
            //速度比例因子
            int Pfactor;
            // Pfactor is read once per call and used for every speed entry converted below.
            Get_S_P_Factor(out Pfactor);

            switch (GroupIndex)
            {
                //可设参数组
                case (int)GI_RI.Group1:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G1.P101:
                            case (int)RI_G1.P102:
                            case (int)RI_G1.P111:

                                // P110 at "0" means Hz, scaled only by Pfactor; otherwise the
                                // value is rpm, multiplied by ParaSetInformation.Pfactor and
                                // Pfactor and divided by 60. With a Pfactor of 10, "50.0" Hz gives
                                // 500. P110's text has to be a whole number for Convert.ToInt32,
                                // which Convert_Edit_String's F0 format for it provides.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
                                    (int)(Convert.ToInt32(RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].CurrentValue) == 0 ? Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * Pfactor : Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * Pfactor / 60);
                                break;
                            case (int)RI_G1.P103:
                            case (int)RI_G1.P104:
                            case (int)RI_G1.P108:
                                // One-decimal entries are scaled by ten: "5.0" gives 50 and "4.3"
                                // gives 43.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                                break;
                            default:
                                // Integer entries such as P107, P109 and P110 are parsed directly;
                                // Convert.ToInt32 throws on text with decimals, so these values
                                // are expected in Convert_Edit_String's F0 form.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                                break;
                        }
                        break;
                    }
                case (int)GI_RI.Group2:
                    {
                        switch (ParaIndex)
                        {
                            // The low halves are not converted on their own; their value enters
                            // through P212H and P214H below.
                            case (int)RI_G2.P214L:
                            case (int)RI_G2.P212L:
                                break;
                            case (int)RI_G2.P202:
                            case (int)RI_G2.P203:
                            case (int)RI_G2.P204:
                            case (int)RI_G2.P205:
                            case (int)RI_G2.P206:
                            case (int)RI_G2.P207:
                            case (int)RI_G2.P208:
                            case (int)RI_G2.P209:
                            case (int)RI_G2.P210:
                                // Same Hz or rpm rule as P101, P102 and P111, applied to P202 to
                                // P210.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
                                    (int)(Convert.ToInt32(RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P110].CurrentValue) == 0 ? Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * Pfactor : Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * ParaSetInformation.Pfactor * Pfactor / 60);
                                break;
                            case (int)RI_G2.P216:
                            case (int)RI_G2.P220:
                            case (int)RI_G2.P225:
                            case (int)RI_G2.P229:
                            case (int)RI_G2.P231:
                            case (int)RI_G2.P232:
                            case (int)RI_G2.P234:
                                // Ten-times scaling for the one-decimal times and percentages;
                                // P232 can be negative, so "-12.5" becomes -125.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                                break;
                            case (int)RI_G2.P221:
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                                break;
                            case (int)RI_G2.P214H:
                                // Packs the pair into one integer: L/16*4096 plus L%16*256 equals
                                // L*256, and H is added. With L at 100 and H at 150 the result is
                                // 25600 + 150 = 25750. H has to stay below 256 to keep the two
                                // fields apart, which its initial 200 ceiling provides;
                                // WriteParaSet_ConvertInternalValue splits the value the same way.
                                RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].CurrentValue) / 16 * 4096 +
                                    Convert.ToInt32(RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].CurrentValue) % 16 * 256 +
                                    Convert.ToInt32(RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].CurrentValue);
                                break;
                            case (int)RI_G2.P212H:
                                // Same packing for P212L and P212H.
                                RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].CurrentValue) / 16 * 4096 +
                                    Convert.ToInt32(RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].CurrentValue) % 16 * 256 +
                                    Convert.ToInt32(RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].CurrentValue);
                                break;
                            default:
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                                break;
                        }

                        break;
                    }
                case (int)GI_RI.Group3:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G3.P301:
                            case (int)RI_G3.P302:
                            case (int)RI_G3.P306:
                                // P301, P302 and P306 carry one decimal and are scaled by ten.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                                break;
                            case (int)RI_G3.P303:
                                // Two decimals, scaled by 100: "0.50" gives 50.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                                break;
                            default:
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                                break;
                        }
                        break;
                    }
                case (int)GI_RI.Group4:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G4.P404:
                                // Three decimals, scaled by 1000: "0.050" gives 50.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                                break;
                            case (int)RI_G4.P405:
                                // Only P405 goes through Math.Round before the cast, so "0.75"
                                // gives 75 even if the double product lands a hair below.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)Math.Round(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                                break;
                            case (int)RI_G4.P408:
                            case (int)RI_G4.P409:
                                // For DSPVersion 103 each of these entries sends the next entry's
                                // value: P408 gets P409's text times ten and P409 gets P410's
                                // integer text. P410 itself falls to the default case. For other
                                // versions both are scaled by ten from their own text.
                                if (DSPVersion == 103)
                                {
                                    switch (ParaIndex)
                                    {
                                        case (int)RI_G4.P408:
                                            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].CurrentValue, MainForm.us.NumberFormat) * 10);
                                            break;
                                        case (int)RI_G4.P409:
                                            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].CurrentValue);
                                            break;

                                    }
                                }
                                else
                                    RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                                break;
                            default:
                                // Every other Group 4 entry, P403, P407 and P410 among them, is a
                                // plain integer.
                                RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                                break;
                        }
                        break;
                    }
            }
        }
        //处理字符串版涉及的变量限制更改
        //数值版部
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
            // Rewrites one range entry's current text, and for some entries its bounds, with a
            // fixed number of decimals, so the strings take the form Convert_RangePara_DV_IV and
            // the Convert.ToInt32 calls in ModifyParaSet expect. All three values are read first
            // and written back at the end, even when a branch changed only the current one.
            string currentValue = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            string maxValue = ReadRangePara_Max_DV(GroupIndex, ParaIndex);
            string minValue = ReadRangePara_Min_DV(GroupIndex, ParaIndex);
            string Unit = ReadRangePara_Unit(GroupIndex, ParaIndex);
            switch (GroupIndex)
            {
                case (int)GI_RI.Group1:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G1.P101:
                            case (int)RI_G1.P102:
                            case (int)RI_G1.P111:
                                // In Hz mode the speed entries show one decimal, or none once the
                                // magnitude reaches 1000, for the value and both bounds: 50
                                // becomes "50.0" and 1200 becomes "1200". In rpm mode only the
                                // value is rounded to a whole number and the bounds are kept as
                                // read.
                                if (HZ == Unit)
                                {
                                    if (float.Parse(currentValue, MainForm.us.NumberFormat) >= 1000 || float.Parse(currentValue, MainForm.us.NumberFormat) <= -1000)
                                        currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                    else
                                        currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                    if (float.Parse(maxValue, MainForm.us.NumberFormat) >= 1000 || float.Parse(maxValue, MainForm.us.NumberFormat) <= -1000)
                                        maxValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                    else
                                        maxValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                    if (float.Parse(minValue, MainForm.us.NumberFormat) >= 1000 || float.Parse(minValue, MainForm.us.NumberFormat) <= -1000)
                                        minValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(minValue, MainForm.us.NumberFormat));
                                    else
                                        minValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(minValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                }
                                break;
                            case (int)RI_G1.P103:
                            case (int)RI_G1.P104:
                                // The value is first cut to one decimal and then tested, so 12.34
                                // becomes "12.3" and then "12", while 5 becomes "5.0"; from 10
                                // upward the decimal is dropped.
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                if (float.Parse(currentValue, MainForm.us.NumberFormat) < 10)
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                else
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            case (int)RI_G1.P108:
                                // P108 always shows one decimal, the form of the RatingData texts
                                // such as "4.3".
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            default:
                                // Every other Group 1 entry, P109 and P110 included, becomes a
                                // whole number, which ModifyParaSet relies on when it reads them
                                // with Convert.ToInt32.
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                        }
                        break;
                    }//case (int)GI_RI.Group1:
                case (int)GI_RI.Group2:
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
                                // Same Hz and rpm rule as P101, P102 and P111, here for P202 to
                                // P210.
                                if (HZ == Unit)
                                {
                                    if (float.Parse(currentValue, MainForm.us.NumberFormat) >= 1000 || float.Parse(currentValue, MainForm.us.NumberFormat) <= -1000)
                                        currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                    else
                                        currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                    if (float.Parse(maxValue, MainForm.us.NumberFormat) >= 1000 || float.Parse(maxValue, MainForm.us.NumberFormat) <= -1000)
                                        maxValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                    else
                                        maxValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                    if (float.Parse(minValue, MainForm.us.NumberFormat) >= 1000 || float.Parse(minValue, MainForm.us.NumberFormat) <= -1000)
                                        minValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(minValue, MainForm.us.NumberFormat));
                                    else
                                        minValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(minValue, MainForm.us.NumberFormat));
                                }
                                else
                                {
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                }
                                break;
                            case (int)RI_G2.P216:
                            case (int)RI_G2.P220:
                            case (int)RI_G2.P225:
                                // The times P216, P220 and P225 follow the P103 rule: one decimal
                                // below 10, whole numbers from 10 up.
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                if (float.Parse(currentValue, MainForm.us.NumberFormat) < 10)
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                else
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            case (int)RI_G2.P229:
                            case (int)RI_G2.P231:
                            case (int)RI_G2.P232:
                            case (int)RI_G2.P234:
                                // The Group 2 percentages keep one decimal, matching the ten-times
                                // scaling in Convert_RangePara_DV_IV.
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            case (int)RI_G2.P221:
                                // P221 keeps three decimals, so 0.1 becomes "0.100".
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            default:
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                        }
                        break;
                    }
                case (int)GI_RI.Group3:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G3.P301:
                            case (int)RI_G3.P302:
                            case (int)RI_G3.P306:
                                // One decimal for P301, P302 and P306, two for P303 below;
                                // everything else in Group 3, including P307 and P308, becomes a
                                // whole number.
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            case (int)RI_G3.P303:
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            default:
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                        }
                        break;
                    }
                case (int)GI_RI.Group4:
                    {
                        switch (ParaIndex)
                        {
                            case (int)RI_G4.P404:
                                // P404 gets three decimals and P405 two, mirroring the 1000 and
                                // 100 scaling in Convert_RangePara_DV_IV.
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F3}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            case (int)RI_G4.P405:
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F2}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            case (int)RI_G4.P408:
                                // P408 drops its decimal from 100 up, so 120.4 shows as "120" and
                                // 99.5 as "99.5".
                                if (float.Parse(currentValue, MainForm.us.NumberFormat) >= 100)
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                else
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                            case (int)RI_G4.P409:
                                // P409 uses a threshold of 1000 and also reformats its ceiling,
                                // which ModifyParaSet copies from P109.
                                if (float.Parse(currentValue, MainForm.us.NumberFormat) >= 1000)
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                else
                                    currentValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                if (float.Parse(maxValue, MainForm.us.NumberFormat) >= 1000)
                                    maxValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                else
                                    maxValue = string.Format(MainForm.us.NumberFormat, "{0:F1}", float.Parse(maxValue, MainForm.us.NumberFormat));
                                break;
                            default:
                                currentValue = string.Format(MainForm.us.NumberFormat, "{0:F0}", float.Parse(currentValue, MainForm.us.NumberFormat));
                                break;
                        }
                        break;
                    }
            }
            // All three strings are written back; bounds the switch did not touch are rewritten
            // exactly as read.
            WriteRangePara_Current_DV(GroupIndex, ParaIndex, currentValue);
            WriteRangePara_Max_DV(GroupIndex, ParaIndex, maxValue);
            WriteRangePara_Min_DV(GroupIndex, ParaIndex, minValue);
        }

        public override string Get_P109Value()
        {
            // Returns P109's current display text, whole-number formatted once it has passed
            // through Convert_Edit_String.
            return ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109);
        }

        /// <summary>
        /// Applies the side effects of editing one entry. For a range entry (RangeParaType true)
        /// the edited text is normalised first, then dependent bounds move and any current value
        /// left outside them is clamped; several cases call ModifyParaSet again for the entry they
        /// changed so its own dependents follow. For a list entry, ParaIndex is a list position and
        /// the selection drives the changes. Unlisted entries only get the normalisation.
        /// </summary>
        public override void ModifyParaSet(int GroupIndex, int ParaIndex, Boolean RangeParaType)
        {

            string currentValue = "";
            if (RangeParaType)
            {
                // Normalising before reading matters: the Convert.ToInt32 calls below for P109,
                // P307 and P308 need whole-number text.
                Convert_Edit_String(GroupIndex, ParaIndex);//统一修正显示
                currentValue = ReadRangePara_Current_DV(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case (int)GI_RI.Group1:
                        switch (ParaIndex)
                        {
                            case (int)RI_G1.P101:
                                // A new P101 becomes the ceiling of P102, P111 and the Group 2
                                // speed entries, and values above it are pulled down to it; with
                                // P101 set to 40.0, a P202 of 45.0 becomes 40.0. P102 is not
                                // clamped here.
                                WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P102, currentValue);
                                WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P111, currentValue);
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P111), MainForm.us.NumberFormat) > float.Parse(currentValue, MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P111, currentValue);

                                // Positions 1 to 9 of RI_G2 are P202 to P210.
                                for (int i = 1; i <= 9; i++)
                                {
                                    WriteRangePara_Max_DV((int)GI_RI.Group2, i, currentValue);
                                    if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, i), MainForm.us.NumberFormat) > float.Parse(currentValue, MainForm.us.NumberFormat))
                                        WriteRangePara_Current_DV((int)GI_RI.Group2, i, currentValue);
                                }

                                // Floors are then mirrored from the new ceilings, only for P111
                                // and positions 1 to 7 (P202 to P208), so P209 and P210 keep their
                                // 0.0 floor. With P101 at 40.0 those floors become -40.0 and lower
                                // values are raised to them.
                                WriteRangePara_Min_DV((int)GI_RI.Group1, (int)RI_G1.P111, "-" + ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P111));
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P111), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV((int)GI_RI.Group1, (int)RI_G1.P111), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P111, ReadRangePara_Min_DV((int)GI_RI.Group1, (int)RI_G1.P111));

                                for (int i = 1; i <= 7; i++)
                                {
                                    WriteRangePara_Min_DV((int)GI_RI.Group2, i, "-" + ReadRangePara_Max_DV((int)GI_RI.Group2, i));
                                    if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, i), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV((int)GI_RI.Group2, i), MainForm.us.NumberFormat))
                                        WriteRangePara_Current_DV((int)GI_RI.Group2, i, ReadRangePara_Min_DV((int)GI_RI.Group2, i));
                                }
                                break;
                            case (int)RI_G1.P102:
                                // P102 becomes the floor of P101 and P209. P209 is raised only
                                // when non-zero, so a P209 of 0.0 stays 0.0, while 5.0 under a
                                // P102 of 10.0 becomes 10.0.
                                WriteRangePara_Min_DV((int)GI_RI.Group1, (int)RI_G1.P101, currentValue);
                                WriteRangePara_Min_DV((int)GI_RI.Group2, (int)RI_G2.P209, currentValue);
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P209), MainForm.us.NumberFormat) < float.Parse(currentValue, MainForm.us.NumberFormat) && 0 != float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P209), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P209, currentValue);
                                break;
                            case (int)RI_G1.P107:
                                // P107 becomes P410's ceiling; the recursive call reapplies the
                                // P410 rule, which zeroes P410 while P409 is zero.
                                WriteRangePara_Max_DV((int)GI_RI.Group4, (int)RI_G4.P410, currentValue);
                                ModifyParaSet((int)GI_RI.Group4, (int)RI_G4.P410, true);
                                break;
                            case (int)RI_G1.P109:
                                // Changing P109 resets the speed scaling: P110 goes to 0 and is
                                // processed, which brings rpm-mode speed entries back to Hz before
                                // the new limits are written.
                                WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P110, "0");
                                ModifyParaSet((int)GI_RI.Group1, (int)RI_G1.P110, true);
                                // P110's bounds become 60 times and 6 times P109, the ceiling
                                // capped at 60000: for 50 that gives 3000 and 300.
                                if (Convert.ToInt32(currentValue) * 60 < 60000)
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(currentValue) * 60));
                                else
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P110, "60000");
                                WriteRangePara_Min_DV((int)GI_RI.Group1, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(currentValue) * 60 / 10));
                                // P101 takes the P109 value, and its ceiling becomes five times
                                // P109 unless that reaches P109's own ceiling: 50 gives 250 under
                                // a ceiling of 500, while 120 gives 500. The recursive call then
                                // pushes the new P101 into P102, P111 and Group 2.
                                WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P101, currentValue);
                                if (Convert.ToInt32(currentValue) * 5 < Convert.ToInt32(ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109)))
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(currentValue) * 5));
                                else
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101, ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109));
                                ModifyParaSet((int)GI_RI.Group1, (int)RI_G1.P101, true);
                                // P102 is zeroed and processed, which sets P101's and P209's
                                // floors to the normalised "0.0"; P111 then takes the P109 value
                                // and is reformatted.
                                WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P102, "0");
                                ModifyParaSet((int)GI_RI.Group1, (int)RI_G1.P102, true);
                                WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P111, currentValue);
                                Convert_Edit_String((int)GI_RI.Group1, (int)RI_G1.P111);
                                // The P224 list is rebuilt for the new frequency; then P409's
                                // ceiling becomes P109, its value is clamped, normalised and
                                // processed, so P410 is recomputed in proportion.
                                Set_CorrectP224ParaList(Convert.ToInt32(currentValue), false, (int)LI_G2.P224);
                                WriteRangePara_Max_DV((int)GI_RI.Group4, (int)RI_G4.P409, currentValue);
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group4, (int)RI_G4.P409), MainForm.us.NumberFormat) > float.Parse(currentValue, MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group4, (int)RI_G4.P409, currentValue);
                                Convert_Edit_String((int)GI_RI.Group4, (int)RI_G4.P409);
                                ModifyParaSet((int)GI_RI.Group4, (int)RI_G4.P409, true);
                                break;
                            case (int)RI_G1.P110:
                                // P110 at 0 switches the speed entries to Hz, and only when P101
                                // is currently labelled rpm: P101, P102, P111 and Group 2
                                // positions 1 to 9 are converted with ParaSetInformation.Pfactor,
                                // relabelled and reformatted.
                                if (0 == Convert.ToInt32(currentValue))
                                {
                                    if (RPM == ReadRangePara_Unit((int)GI_RI.Group1, (int)RI_G1.P101))
                                    {
                                        Convert_rpm_Hz((int)GI_RI.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz((int)GI_RI.Group1, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz((int)GI_RI.Group1, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = 1; i <= 9; i++)
                                            Convert_rpm_Hz((int)GI_RI.Group2, i, ParaSetInformation.Pfactor);
                                        WriteRangePara_ParameterUnit((int)GI_RI.Group1, (int)RI_G1.P101, HZ);
                                        WriteRangePara_ParameterUnit((int)GI_RI.Group1, (int)RI_G1.P102, HZ);
                                        WriteRangePara_ParameterUnit((int)GI_RI.Group1, (int)RI_G1.P111, HZ);
                                        for (int i = 1; i <= 9; i++)
                                            WriteRangePara_ParameterUnit((int)GI_RI.Group2, i, HZ);
                                        Convert_Edit_String((int)GI_RI.Group1, (int)RI_G1.P101);
                                        Convert_Edit_String((int)GI_RI.Group1, (int)RI_G1.P102);
                                        Convert_Edit_String((int)GI_RI.Group1, (int)RI_G1.P111);
                                        for (int i = 1; i <= 9; i++)
                                            Convert_Edit_String((int)GI_RI.Group2, i);
                                    }
                                }
                                else
                                {
                                    // A non-zero P110 means rpm. tempoldPfactor keeps
                                    // ParaSetInformation.Pfactor from before Get_S_P_Factor runs,
                                    // so the branch for entries already in rpm can undo a
                                    // conversion made with the earlier factor and redo it with the
                                    // factor held afterwards.
                                    int tempoldPfactor = ParaSetInformation.Pfactor;
                                    int tempPfactor;
                                    Get_S_P_Factor(out tempPfactor);
                                    // Entries still in Hz are converted to rpm and relabelled;
                                    // entries already in rpm are taken back to Hz with the old
                                    // factor and forward again with the current one.
                                    if (HZ == ReadRangePara_Unit((int)GI_RI.Group1, (int)RI_G1.P101))
                                    {
                                        Convert_Hz_rpm((int)GI_RI.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_Hz_rpm((int)GI_RI.Group1, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_Hz_rpm((int)GI_RI.Group1, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = 1; i <= 9; i++)
                                            Convert_Hz_rpm((int)GI_RI.Group2, i, ParaSetInformation.Pfactor);
                                        WriteRangePara_ParameterUnit((int)GI_RI.Group1, (int)RI_G1.P101, RPM);
                                        WriteRangePara_ParameterUnit((int)GI_RI.Group1, (int)RI_G1.P102, RPM);
                                        WriteRangePara_ParameterUnit((int)GI_RI.Group1, (int)RI_G1.P111, RPM);
                                        for (int i = 1; i <= 9; i++)
                                            WriteRangePara_ParameterUnit((int)GI_RI.Group2, i, RPM);
                                    }
                                    else
                                    {
                                        Convert_rpm_Hz((int)GI_RI.Group1, (int)RI_G1.P101, tempoldPfactor);
                                        Convert_Hz_rpm((int)GI_RI.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz((int)GI_RI.Group1, (int)RI_G1.P102, tempoldPfactor);
                                        Convert_Hz_rpm((int)GI_RI.Group1, (int)RI_G1.P102, ParaSetInformation.Pfactor);
                                        Convert_rpm_Hz((int)GI_RI.Group1, (int)RI_G1.P111, tempoldPfactor);
                                        Convert_Hz_rpm((int)GI_RI.Group1, (int)RI_G1.P111, ParaSetInformation.Pfactor);
                                        for (int i = 1; i <= 9; i++)
                                        {
                                            Convert_rpm_Hz((int)GI_RI.Group2, i, tempoldPfactor);
                                            Convert_Hz_rpm((int)GI_RI.Group2, i, ParaSetInformation.Pfactor);
                                        }
                                    }
                                }
                                break;
                        }
                        break;
                    case (int)GI_RI.Group2:
                        switch (ParaIndex)
                        {
                            case (int)RI_G2.P212H:
                                // P212H is the ceiling of P212L and P212L the floor of P212H, so L
                                // never exceeds H; each edit clamps the partner into its new
                                // bound.
                                WriteRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P212L, currentValue);
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P212L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P212L), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P212L, ReadRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P212L));
                                break;
                            case (int)RI_G2.P212L:
                                WriteRangePara_Min_DV((int)GI_RI.Group2, (int)RI_G2.P212H, currentValue);
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P212H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV((int)GI_RI.Group2, (int)RI_G2.P212H), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P212H, ReadRangePara_Min_DV((int)GI_RI.Group2, (int)RI_G2.P212H));
                                break;
                            case (int)RI_G2.P214H:
                                // P214H and P214L follow the same ceiling and floor rule as the
                                // P212 pair.
                                WriteRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P214L, currentValue);
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P214L), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P214L), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P214L, ReadRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P214L));
                                break;
                            case (int)RI_G2.P214L:
                                WriteRangePara_Min_DV((int)GI_RI.Group2, (int)RI_G2.P214H, currentValue);
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P214H), MainForm.us.NumberFormat) < float.Parse(ReadRangePara_Min_DV((int)GI_RI.Group2, (int)RI_G2.P214H), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P214H, ReadRangePara_Min_DV((int)GI_RI.Group2, (int)RI_G2.P214H));
                                break;
                        }
                        break;
                    case (int)GI_RI.Group3:
                        switch (ParaIndex)
                        {
                            case (int)RI_G3.P307:
                                // P307 is the ceiling of P308 and P308 the floor of P307; both are
                                // whole percentages after normalisation, so Convert.ToInt32 is
                                // enough to compare them.
                                WriteRangePara_Max_DV((int)GI_RI.Group3, (int)RI_G3.P308, currentValue);
                                if (Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group3, (int)RI_G3.P308)) > Convert.ToInt32(ReadRangePara_Max_DV((int)GI_RI.Group3, (int)RI_G3.P308)))
                                    WriteRangePara_Current_DV((int)GI_RI.Group3, (int)RI_G3.P308, ReadRangePara_Max_DV((int)GI_RI.Group3, (int)RI_G3.P308));
                                break;
                            case (int)RI_G3.P308:
                                WriteRangePara_Min_DV((int)GI_RI.Group3, (int)RI_G3.P307, currentValue);
                                if (Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group3, (int)RI_G3.P307)) < Convert.ToInt32(ReadRangePara_Min_DV((int)GI_RI.Group3, (int)RI_G3.P307)))
                                    WriteRangePara_Current_DV((int)GI_RI.Group3, (int)RI_G3.P307, ReadRangePara_Min_DV((int)GI_RI.Group3, (int)RI_G3.P307));
                                break;
                        }
                        break;
                    case (int)GI_RI.Group4:
                        switch (ParaIndex)
                        {
                            case (int)RI_G4.P409:
                                // P410 follows P409 in proportion to the two ceilings, truncated
                                // to an integer: P409 at 25.0 out of 50.0 with a P410 ceiling of
                                // 230 gives 115.
                                WriteRangePara_Current_DV((int)GI_RI.Group4, (int)RI_G4.P410, Convert.ToString((int)(Double.Parse(currentValue, MainForm.us.NumberFormat) / Double.Parse(ReadRangePara_Max_DV((int)GI_RI.Group4, (int)RI_G4.P409), MainForm.us.NumberFormat) * Convert.ToInt32(ReadRangePara_Max_DV((int)GI_RI.Group4, (int)RI_G4.P410)))));
                                break;
                            case (int)RI_G4.P410:
                                // P410 is forced to 0 while P409 is 0, whatever value was entered.
                                if (0 == Double.Parse(ReadRangePara_Current_DV((int)GI_RI.Group4, (int)RI_G4.P409), MainForm.us.NumberFormat))
                                    WriteRangePara_Current_DV((int)GI_RI.Group4, (int)RI_G4.P410, "0");
                                break;
                        }
                        break;
                }
            }
            else
            {
                // For list entries the selected text is read; ParaIndex here is an LI_G2 position,
                // not an RI_G2 one.
                currentValue = ReadListPara_CurrentSelection(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case (int)GI_RI.Group2:
                        switch (ParaIndex)
                        {
                            case (int)LI_G2.P224:
                                // Choosing "4 kHz" lowers P109's ceiling to 250 and any other
                                // choice gives 500; a P109 above the new ceiling is cut and
                                // processed, which resets the speed limits.
                                if ("4 kHz" == currentValue)
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109, "250");
                                else
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109, "500");
                                if (Double.Parse(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109)) > Double.Parse(ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109)))
                                {
                                    WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109, ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109));
                                    ModifyParaSet((int)GI_RI.Group1, (int)RI_G1.P109, true);
                                }
                                // P101's ceiling is recomputed as five times P109 or P109's
                                // ceiling, whichever is lower, in Hz; when P101 is in rpm it is
                                // converted to Hz around the update and back afterwards. With P109
                                // at 60 and a ceiling of 250, 300 is not below 250, so the result
                                // is 250.
                                if (HZ != ReadRangePara_Unit((int)GI_RI.Group1, (int)RI_G1.P101))
                                {
                                    Convert_rpm_Hz((int)GI_RI.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                    if (Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109)) * 5 < Convert.ToInt32(ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109)))
                                        WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109)) * 5));
                                    else
                                        WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101, ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109));

                                    Convert_Hz_rpm((int)GI_RI.Group1, (int)RI_G1.P101, ParaSetInformation.Pfactor);
                                }
                                else
                                {
                                    if (Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109)) * 5 < Convert.ToInt32(ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109)))
                                        WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109)) * 5));
                                    else
                                        WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101, ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P109));
                                }
                                // A P101 above its new ceiling is cut and processed; the last call
                                // reformats P101 in either case.
                                if (float.Parse(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P101), MainForm.us.NumberFormat) > float.Parse(ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101), MainForm.us.NumberFormat))
                                {
                                    WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P101, ReadRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P101));
                                    ModifyParaSet((int)GI_RI.Group1, (int)RI_G1.P101, true);
                                }
                                Convert_Edit_String((int)GI_RI.Group1, (int)RI_G1.P101);
                                break;
                            case (int)LI_G2.P211:

                                // Choices 4 and 6 set P212H's ceiling to 100 and choice 5 to 200;
                                // other choices keep the present ceiling. P212H is then reset to
                                // 100 and processed, so P212L's ceiling follows.
                                switch (ReadListPara_CurrentIndex((int)GI_RI.Group2, (int)LI_G2.P211))
                                {
                                    case 4:
                                    case 6:
                                        WriteRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P212H, "100");
                                        break;
                                    case 5:
                                        WriteRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P212H, "200");
                                        break;
                                }
                                WriteRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P212H, "100");
                                ModifyParaSet((int)GI_RI.Group2, (int)RI_G2.P212H, true);
                                break;
                            case (int)LI_G2.P213:
                                // Same rule for P213 and P214H, with P214H reset to 100 and
                                // processed.
                                switch (ReadListPara_CurrentIndex((int)GI_RI.Group2, (int)LI_G2.P213))
                                {
                                    case 4:
                                    case 6:
                                        WriteRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P214H, "100");
                                        break;
                                    case 5:
                                        WriteRangePara_Max_DV((int)GI_RI.Group2, (int)RI_G2.P214H, "200");
                                        break;
                                }
                                WriteRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P214H, "100");
                                ModifyParaSet((int)GI_RI.Group2, (int)RI_G2.P214H, true);
                                break;
                            case (int)LI_G2.P240:
                                // Changing the power rating rebuilds the dependent values in
                                // order: size and voltage, P109 back to its default (processed, so
                                // the speed limits follow), the P224 list with the true flag, and
                                // then the P224 side effects.
                                ParaSetInformation.Size = Get_SizeNO();
                                ParaSetInformation.Voltage = Get_Voltage();
                                WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109, ReadRangePara_Default_DV((int)GI_RI.Group1, (int)RI_G1.P109));
                                ModifyParaSet((int)GI_RI.Group1, (int)RI_G1.P109, true);
                                Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109)), true, (int)LI_G2.P224);
                                // Passing LI_G2.P224 with false routes this call through the list
                                // branch above, reapplying P109's ceiling for the P224 choice now
                                // in effect.
                                ModifyParaSet((int)GI_RI.Group2, (int)LI_G2.P224, false);
                                string currentPowerRating = Get_PowerRatingText();//eg: All Size 1.1kW 230 (200V+) 3 phase output
                                // P107 is picked from the rating text: containing "230" gives 230
                                // with ceiling 250, containing "600" gives 575 with 600, and
                                // anything else 400 for kW or 460 otherwise, with ceiling 500.
                                // Processing P107 afterwards moves P410's ceiling.
                                if (-1 != currentPowerRating.IndexOf("230"))
                                {
                                    WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P107, "230");
                                    WriteRangePara_Default_DV((int)GI_RI.Group1, (int)RI_G1.P107, "230");
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P107, "250");
                                }
                                else if (-1 != currentPowerRating.IndexOf("600"))
                                {
                                    WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P107, "575");
                                    WriteRangePara_Default_DV((int)GI_RI.Group1, (int)RI_G1.P107, "575");
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P107, "600");
                                }
                                else
                                {
                                    string voltage = ParaSetInformation.PowerUnit == KW ? "400" : "460";
                                    WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P107, voltage);
                                    WriteRangePara_Default_DV((int)GI_RI.Group1, (int)RI_G1.P107, voltage);
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P107, "500");
                                }
                                ModifyParaSet((int)GI_RI.Group1, (int)RI_G1.P107, true);
                                // Row k of RatingData supplies P108's ceiling, default and value
                                // (column 0) and its floor (column 1), and Rated_PF[k] supplies
                                // P405. For k = 2, "Size 1 0.75kW 400V 3 phase output", P108
                                // becomes 2.2 within 0.4 to 2.2 and P405 becomes 0.75.
                                int powerRatingIndex = ReadListPara_CurrentIndex((int)GI_RI.Group2, (int)LI_G2.P240);
                                if ("Size 2 3.7kW 600V 3 phase output" == PowerRatingList_kW[powerRatingIndex])
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P108, "6.1");
                                else
                                    WriteRangePara_Max_DV((int)GI_RI.Group1, (int)RI_G1.P108, RatingData[powerRatingIndex][0]);
                                WriteRangePara_Min_DV((int)GI_RI.Group1, (int)RI_G1.P108, RatingData[powerRatingIndex][1]);
                                WriteRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P108, RatingData[powerRatingIndex][0]);
                                WriteRangePara_Default_DV((int)GI_RI.Group1, (int)RI_G1.P108, RatingData[powerRatingIndex][0]);
                                WriteRangePara_Default_DV((int)GI_RI.Group4, (int)RI_G4.P405, Rated_PF[powerRatingIndex]);
                                WriteRangePara_Current_DV((int)GI_RI.Group4, (int)RI_G4.P405, Rated_PF[powerRatingIndex]);
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// 本方法用于判断输入的访问密码是否正确
        /// </summary>
        /// <returns>如果访问密码正确，返回true，否则返回false</returns>
        public override Boolean Judge_AccessCodeCorrect()
        {
            // Compares P114 with the code stored in P237 and also accepts CommonAccCode; both
            // texts have to be whole numbers for Convert.ToInt32.
            int tempInputAcc = Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P114));
            int tempStoredAcc = Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group2, (int)RI_G2.P237));
            if (tempInputAcc == tempStoredAcc || tempInputAcc == CommonAccCode)
                return true;
            else
                return false;
        }

        public override string Get_P110Value()
        {

            // Returns P110's current display text; "0" there marks the Hz case for the speed
            // entries.
            return ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P110);
        }

        /// <summary>
        /// 用于兼容基于DSP的老版本机型
        /// 本方法调用前一定要确保功率已经被修改
        /// 处理顺序：先写列表型参数 再写范围型参数
        /// </summary>
        private void Modify_IV_VersionCompatible()
        {
            //Write Group1
            WriteListPara_Current_IV((int)GI_RI.Group1, (int)LI_G1.P105, 1);
            // P106 is written with its own default index from the list table.
            WriteListPara_Current_IV((int)GI_RI.Group1, (int)LI_G1.P106, ListParameters[(int)GI_RI.Group1][(int)LI_G1.P106].DefaultIndex);
            WriteListPara_Current_IV((int)GI_RI.Group1, (int)LI_G1.P112, 2);
            WriteListPara_Current_IV((int)GI_RI.Group1, (int)LI_G1.P112, 3);

            // The internal data of P408, P409 and P410 move up one place, starting from the top so
            // nothing is overwritten before it is copied: P410 takes P409's, P409 takes P408's,
            // and P408 is cleared to zero. Convert_RangePara_DV_IV shifts the other way for
            // DSPVersion 103.
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].InternalValue_CurrentValue = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].InternalValue_CurrentValue;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].InternalValue_MaxValue = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].InternalValue_MaxValue;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].InternalValue_MinValue = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].InternalValue_MinValue;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].Boundary = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].Boundary;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P410].Decimal = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].Decimal;

            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].InternalValue_CurrentValue = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].InternalValue_CurrentValue;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].InternalValue_MaxValue = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].InternalValue_MaxValue;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].InternalValue_MinValue = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].InternalValue_MinValue;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].Boundary = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].Boundary;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P409].Decimal = RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].Decimal;

            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].InternalValue_CurrentValue = 0;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].InternalValue_MaxValue = 0;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].InternalValue_MinValue = 0;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].Boundary = 0;
            RangeParameters[(int)GI_RI.Group4][(int)RI_G4.P408].Decimal = 0;
        }

        /// <summary>
        /// Turns the internal values held in both tables into display values in three steps: the
        /// power rating first, because the power unit sets P109's default and the P240 list; then
        /// P109 and P110; then every range entry and every list entry of the four groups,
        /// dispatched on each entry's GroupNO and ParaNO. For DSPVersion 103 the internal layout is
        /// shifted first by Modify_IV_VersionCompatible.
        /// </summary>
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {
            // PR is filled by SerialCommunication.Get_PowerRating from P240's internal fields and
            // is read again when the P240 entry is reached in the list loop.
            PowerRating PR = new PowerRating();
            //step 1 先处理功率
            SerialCommunication.Get_PowerRating(ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].Decimal, ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].Boundary, ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].InternalValue_CurrentValue, ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].DisplaySymbol, ref PR, DSPVersion);
            ParaSetInformation.PowerUnit = PR.PowerUnit;
            ParaSetInformation.Voltage = PR.Voltage;
            ParaSetInformation.Size = PR.Size;
            if (DSPVersion == 103)
                Modify_IV_VersionCompatible();

            // P109's default follows the unit learned from the drive: 50 for KW, 60 otherwise.
            RangeParameters[(int)GI_RI.Group1][(int)RI_G1.P109].DefaultValue = ParaSetInformation.PowerUnit == KW ? "50" : "60";

            //step 2 先转换频率相关的范围型参数
            Convert_Range_IV_DV_Normal((int)GI_RI.Group1, (int)RI_G1.P109);
            // P109 and P110 are converted before the loop: the P224 list rebuild below reads
            // P109's display text, and P110 decides between Hz and rpm in the opposite conversion,
            // Convert_RangePara_DV_IV. The loop converts them again through its default path.
            Convert_Range_IV_DV_Normal((int)GI_RI.Group1, (int)RI_G1.P110);

            //step 3 再处理余下的范围型参数
            int Pfactor;
            // One speed factor serves every speed entry in the loop.
            Get_S_P_Factor(out Pfactor);
            // j walks the four groups' tables, but the switches use each entry's own GroupNO and
            // ParaNO; an entry whose GroupNO is neither 1 nor 2 gets the normal conversion.
            for (int j = 0; j < 4; j++)
            {
                for (int i = 0; i < RangeParameters[j].Length; i++)
                {
                    int groupNO = j;
                    int paraNO = i;
                    switch (RangeParameters[j][i].GroupNO)
                    {
                        case 1:
                            switch (RangeParameters[j][i].ParaNO)
                            {
                                // ParaNO 1, 2 and 11 of Group 1 are P101, P102 and P111, the speed
                                // entries.
                                case 1:
                                case 2:
                                case 11:
                                    Convert_Range_IV_DV_SpeedValue(groupNO, paraNO, Pfactor);
                                    break;
                                default:
                                    Convert_Range_IV_DV_Normal(groupNO, paraNO);
                                    break;
                            }
                            break;
                        case 2:
                            switch (RangeParameters[j][i].ParaNO)
                            {
                                // ParaNO 121 and 141 (P212L, P214L) are skipped: their text is
                                // written while the high partner is split, and P212H and P214H
                                // come earlier in RI_G2, so the split values are not overwritten
                                // afterwards.
                                case 121:
                                    break;
                                case 141:
                                    break;
                                case 14:
                                    {
                                        // Splits the packed value: the part from 256 up goes to
                                        // P214L and the remainder to P214H, so 25750 gives 100 and
                                        // 150. P214H's ceiling comes from its internal maximum.
                                        int tempValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].InternalValue_CurrentValue;
                                        int highPart = tempValue / 4096 * 16 + (tempValue % 4096) / 256;
                                        int lowPart = (tempValue % 4096) % 256;
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].CurrentValue = lowPart.ToString();
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].CurrentValue = highPart.ToString();
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].MaxValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].InternalValue_MaxValue.ToString();
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].MinValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].MinValue;
                                        // P214L's ceiling is set to P214H's value, keeping L at or
                                        // below H as ModifyParaSet does.
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214L].MaxValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P214H].CurrentValue;
                                    }
                                    break;
                                case 12:
                                    {
                                        // Same split for P212L and P212H, with P212L's ceiling
                                        // then set to P212H's value.
                                        int tempValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].InternalValue_CurrentValue;
                                        int highPart = tempValue / 4096 * 16 + (tempValue % 4096) / 256;
                                        int lowPart = (tempValue % 4096) % 256;
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].CurrentValue = lowPart.ToString();
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].CurrentValue = highPart.ToString();
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].MaxValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].InternalValue_MaxValue.ToString();
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].MinValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].MinValue;
                                        RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212L].MaxValue = RangeParameters[(int)GI_RI.Group2][(int)RI_G2.P212H].CurrentValue;
                                    }
                                    break;
                                // ParaNO 2 to 10 are P202 to P210, converted with the speed
                                // factor; ParaNO 1, P201, takes the default path.
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10:
                                    Convert_Range_IV_DV_SpeedValue(groupNO, paraNO, Pfactor);
                                    break;
                                default:
                                    Convert_Range_IV_DV_Normal(groupNO, paraNO);
                                    break;
                            }
                            break;
                        default:
                            Convert_Range_IV_DV_Normal(groupNO, paraNO);
                            break;
                    }

                }

                //处理列表型参数部
                for (int i = 0; i < ListParameters[j].Length; i++)
                {
                    // Most list entries are restored by copying the internal value into
                    // CurrentIndex; the cases below need more than that.
                    switch (ListParameters[j][i].GroupNO)
                    {
                        case 1:
                            switch (ListParameters[j][i].ParaNO)
                            {
                                // P1130 itself is left as it is; continue moves on to the next
                                // list entry.
                                case 13:
                                    continue;
                                // Each trip entry takes one 4-bit field of P1130's internal value:
                                // 134 the bits from 4096 up, 133 the next field, 132 the one
                                // after, 131 the lowest. For 4660 that gives 1, 2, 3 and 4. The
                                // results stay within the 16 choices while the value fits in 16
                                // bits.
                                case 134:
                                    ListParameters[j][i].CurrentIndex = ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue / 4096;
                                    break;
                                case 133:
                                    ListParameters[j][i].CurrentIndex = (ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096) / 256;
                                    break;
                                case 132:
                                    ListParameters[j][i].CurrentIndex = (ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096) % 256 / 16;
                                    break;
                                case 131:
                                    ListParameters[j][i].CurrentIndex = (ListParameters[(int)GI_RI.Group1][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096) % 256 % 16;
                                    break;
                                default:
                                    ListParameters[j][i].CurrentIndex = ListParameters[j][i].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        case 2:
                            switch (ListParameters[j][i].ParaNO)
                            {
                                // P224's index is restored first, then its list is rebuilt for
                                // P109, which step 2 already converted.
                                case 24:
                                    ListParameters[j][i].CurrentIndex = ListParameters[j][i].InternalValue_CurrentValue;
                                    Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV((int)GI_RI.Group1, (int)RI_G1.P109)), false, (int)LI_G2.P224);
                                    break;
                                case 39:
                                    // With the hour display symbol the value is shown as whole
                                    // hours, so 250 gives "250h". Otherwise the high byte is the
                                    // hours and the low byte the minutes: 1290 gives "5 h 10 m".
                                    if (DISPLAYSYMBOL_HOUR == ListParameters[j][i].DisplaySymbol)
                                        ListParameters[j][i].ParameterList[0] = ListParameters[j][i].InternalValue_CurrentValue.ToString() + "h";
                                    else
                                    {
                                        int[] x = new int[4];
                                        x[0] = ListParameters[j][i].InternalValue_CurrentValue / 4096;
                                        x[1] = (ListParameters[j][i].InternalValue_CurrentValue % 4096) / 256;
                                        x[2] = ((ListParameters[j][i].InternalValue_CurrentValue % 4096) % 256) / 16;
                                        x[3] = ((ListParameters[j][i].InternalValue_CurrentValue % 4096) % 256) % 16;
                                        ListParameters[j][i].ParameterList[0] = Convert.ToString(x[0] * 16 + x[1]) + " h " + Convert.ToString(x[2] * 16 + x[3]) + " m";
                                    }
                                    break;
                                case 40:
                                    // P240's list is reset for the unit, then the entry whose text
                                    // equals the model string built from PR is chosen. For Size 1,
                                    // 0.75, kW and 230V the string is "Size 1 0.75kW 230V 3 phase
                                    // output", index 0, which sets P108's default to 4.3 and
                                    // P107's to 230. Without an exact match CurrentIndex keeps its
                                    // previous value.
                                    ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].ParameterList = ParaSetInformation.PowerUnit == KW ? PowerRatingList_kW : PowerRatingList_HP;
                                    string model = "Size " + PR.Size + " " + PR.PowerValue + PR.PowerUnit + " " + PR.Voltage + " 3 phase output";
                                    for (int k = 0; k < ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].ParameterList.Length; k++)
                                    {
                                        if (model == ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].ParameterList[k])
                                        {
                                            ListParameters[(int)GI_RI.Group2][(int)LI_G2.P240].CurrentIndex = k;
                                            WriteRangePara_Default_DV((int)GI_RI.Group1, (int)RI_G1.P108, RatingData[k][0]);
                                            // The V suffix is removed so P107's default is a bare
                                            // number, the form its other values take.
                                            WriteRangePara_Default_DV((int)GI_RI.Group1, (int)RI_G1.P107, PR.Voltage.Replace("V", ""));
                                            break;
                                        }
                                    }

                                    break;
                                default:
                                    // Remaining Group 2 list entries map their internal value
                                    // straight to a choice index.
                                    ListParameters[j][i].CurrentIndex = ListParameters[j][i].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        default:
                            // Group 3 and Group 4 list entries are all restored by the plain index
                            // copy.
                            ListParameters[j][i].CurrentIndex = ListParameters[j][i].InternalValue_CurrentValue;
                            break;
                    }
                }
            }
        }
        #region ListParameter Index
        /// <summary>
        /// Positions of the Group 1 list entries; member order is the array order used throughout,
        /// and the count of 8 must match Number_LP[0].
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
            P1134
        }
        /// <summary>
        /// Positions of the Group 2 list entries; P224 is 8 and P240 is 17, the raw index
        /// Get_PowerRatingText uses.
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
            P240
        }
        /// <summary>
        /// Positions of the four Group 3 list entries.
        /// </summary>
        private enum LI_G3
        {
            P304,
            P305,
            P309,
            P310
        }
        /// <summary>
        /// Positions of the three Group 4 list entries.
        /// </summary>
        private enum LI_G4
        {
            P401,
            P402,
            P406
        }
        #endregion
        #region RangeParameter Index
        /// <summary>
        /// Positions of the Group 1 range entries; P108 is 5 and P109 is 6, the raw indices the
        /// loading constructor uses.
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
            P114
        }
        /// <summary>
        /// Positions of the Group 2 range entries; P202 to P210 fill 1 to 9 for the loops in
        /// ModifyParaSet, and the low halves P214L and P212L sit at 22 and 23, where Get_ParaIndex
        /// places them.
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
            P212L
        }
        /// <summary>
        /// Positions of the six Group 3 range entries.
        /// </summary>
        private enum RI_G3
        {
            P301,
            P302,
            P303,
            P306,
            P307,
            P308
        }
        /// <summary>
        /// Positions of the Group 4 range entries; P405 is 2, the column index the loading
        /// constructor uses for it.
        /// </summary>
        private enum RI_G4
        {
            P403,
            P404,
            P405,
            P407,
            P408,
            P409,
            P410
        }
        #endregion
    }
}
