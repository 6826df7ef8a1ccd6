/*
 * Defines the parameter set of one drive type. It fills fixed tables of range parameters (text
 * values with default, minimum, maximum and unit) and list parameters (choice texts with a default
 * index) for four editable groups. When one parameter is edited, it keeps the limits of the others
 * consistent with it, and it converts values between displayed text and the integers exchanged
 * with the drive. Both constructors build the tables in the same order; the file constructor then
 * overlays saved values and repairs layouts written by older program versions. ModifyParaSet is
 * the hub: each edit is first normalised by Convert_Edit_String and then pushed to dependent
 * parameters, often by calling ModifyParaSet again. The RI_ and LI_ enums give every parameter's
 * array slot, and Get_ParaIndex maps form rows onto them.
 */
using System;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Supplies the drive-specific contents and rules on top of Para_Drive. RangeParameters,
    /// ListParameters, Para_Reserved, ParaSetInformation, the description arrays and the
    /// ReadRangePara_/WriteRangePara_ helpers are reached through this but not declared here, so
    /// they come from the base class. This class only decides their contents, the cross-parameter
    /// limits and the conversions for its own parameter numbers.
    /// </summary>
    public class Para_VTC : Para_Drive
    {
        /// <summary>
        /// Slots of the group 1 list parameters in ListParameters[0]. The enum position, not the
        /// parameter number, is the array index: P1-05 is slot 0, P1-12 slot 2, and the trip-log
        /// title and its four entries (P1130 to P1134) are slots 3 to 7. The eight members match
        /// Number_LP[0], and Get_ParaIndex maps form rows onto these values, so a new member needs
        /// both changed as well.
        /// </summary>
        private enum LI_G1 { P105, P106, P112, P1130, P1131, P1132, P1133, P1134
        }
        /// <summary>
        /// Slots of the group 2 list parameters in ListParameters[1]. P2-24 is slot 8, P2-39 slot
        /// 16 and P2-40 slot 17, which is why the file constructor can address them as [1][16],
        /// slot 17 and index 8 without the enum. The eighteen members match Number_LP[1].
        /// </summary>
        private enum LI_G2 { P211, P213, P215, P217, P218, P219, P222, P223, P224, P226, P228, P230, P233, P235, P236, P238, P239, P240 }
        /// <summary>
        /// The four group 3 list slots in ListParameters[2], matching Number_LP[2]; P3-04 is slot 0
        /// and P3-10 slot 3.
        /// </summary>
        private enum LI_G3 { P304, P305, P309, P310 }
        /// <summary>
        /// The eight group 4 list slots in ListParameters[3], matching Number_LP[3]. P4-09 and
        /// P4-10 are range parameters, so they live in RI_G4 instead.
        /// </summary>
        private enum LI_G4 { P401, P402, P403, P404, P405, P406, P407, P408 }

        /// <summary>
        /// Slots of the group 1 range parameters in RangeParameters[0]. P1-08 is slot 5 and P1-09
        /// slot 6, the raw indices the file constructor passes to the read helpers. The ten members
        /// match Number_RP[0].
        /// </summary>
        private enum RI_G1 { P101, P102, P103, P104, P107, P108, P109, P110, P111, P114 }
        /// <summary>
        /// Slots of the group 2 range parameters in RangeParameters[1]. P2-12 and P2-14 each take
        /// two slots, an H part and an L part, and both travel to the drive packed into the H
        /// slot's internal value. The L slots sit at the end (P214L is 22, P212L is 23). The speed
        /// presets P202 to P210 are contiguous (1 to 9), so loops can run from P202 to P210. The
        /// twenty-four members match Number_RP[1].
        /// </summary>
        private enum RI_G2 { P201, P202, P203, P204, P205, P206, P207, P208, P209, P210, P212H, P214H, P216, P220, P221, P225, P227, P229, P231, P232, P234, P237, P214L, P212L }
        /// <summary>
        /// The six group 3 range slots in RangeParameters[2]; P3-07 and P3-08 bound each other in
        /// ModifyParaSet.
        /// </summary>
        private enum RI_G3 { P301, P302, P303, P306, P307, P308 }
        /// <summary>
        /// The two group 4 range slots, P4-09 and P4-10, whose values ModifyParaSet ties together
        /// proportionally.
        /// </summary>
        private enum RI_G4 { P409, P410 }


        /// <summary>
        /// Power ratings offered by P2-40 when the power unit is kW. The 49 entries line up one for
        /// one with PowerRatingList_HP and RatingData, so a single CurrentIndex picks the matching
        /// text in either list and the matching row of ratings. Entries are compared as whole
        /// strings: during file conversion, for the 3.7kW special case and when the drive's rating
        /// is read back. The exact spelling therefore matters. Get_PowerRatingText_kW reads this
        /// list even while the HP list is displayed.
        /// </summary>
        private string[] PowerRatingList_kW = new string[] {"Size 2 1.5kW 230V 3 phase output","Size 2 2.2kW 230V 3 phase output","Size 2 0.75kW 400V 3 phase output",
                                                            "Size 2 1.5kW 400V 3 phase output","Size 2 2.2kW 400V 3 phase output","Size 2 4.0kW 400V 3 phase output","Size 2 0.75kW 600V 3 phase output",
                                                            "Size 2 1.5kW 600V 3 phase output","Size 2 2.2kW 600V 3 phase output","Size 2 3.7kW 600V 3 phase output","Size 2 5.5kW 600V 3 phase output",
                                                            "Size 3 3.0kW 230V 3 phase output","Size 3 4.0kW 230V 3 phase output","Size 3 5.5kW 230V 3 phase output","Size 3 5.5kW 400V 3 phase output",
                                                            "Size 3 7.5kW 400V 3 phase output","Size 3 11.0kW 400V 3 phase output","Size 3 15.0kW 400V 3 phase output","Size 3 7.5kW 600V 3 phase output",
                                                            "Size 3 11.0kW 600V 3 phase output","Size 3 15.0kW 600V 3 phase output","Size 4 7.5kW 230V 3 phase output","Size 4 11.0kW 230V 3 phase output",
                                                            "Size 4 15.0kW 230V 3 phase output","Size 4 18.5kW 230V 3 phase output","Size 4 22.0kW 230V 3 phase output","Size 4 18.5kW 400V 3 phase output",
                                                            "Size 4 22.0kW 400V 3 phase output","Size 4 30.0kW 400V 3 phase output","Size 4 37.0kW 400V 3 phase output","Size 4 45.0kW 400V 3 phase output",
                                                            "Size 4 22.0kW 600V 3 phase output","Size 4 30.0kW 600V 3 phase output","Size 4 45.0kW 600V 3 phase output","Size 5 30.0kW 230V 3 phase output",
                                                            "Size 5 37.0kW 230V 3 phase output","Size 5 45.0kW 230V 3 phase output","Size 5 55.0kW 400V 3 phase output","Size 5 75.0kW 400V 3 phase output",
                                                            "Size 5 90.0kW 400V 3 phase output","Size 5 55.0kW 525V 3 phase output","Size 5 75.0kW 525V 3 phase output","Size 5 90.0kW 525V 3 phase output",
                                                            "Size 6 110.0kW 400V 3 phase output","Size 6 132.0kW 400V 3 phase output","Size 6 160.0kW 400V 3 phase output","Size 6 132.0kW 525V 3 phase output",
                                                            "Size 6 160.0kW 525V 3 phase output","Size 6 200.0kW 525V 3 phase output"};
        /// <summary>
        /// HP counterpart of the kW list, with the same length and order. Entry k here describes
        /// the same drive as entry k there, labelled with horsepower and with 460V where the kW
        /// list says 400V. It is assigned to P2-40 whenever the power unit is not kW.
        /// </summary>
        private string[] PowerRatingList_HP = new string[] {"Size 2 2.0HP 230V 3 phase output","Size 2 3.0HP 230V 3 phase output","Size 2 1.0HP 460V 3 phase output",
                                                            "Size 2 2.0HP 460V 3 phase output","Size 2 3.0HP 460V 3 phase output","Size 2 5.0HP 460V 3 phase output","Size 2 1.0HP 600V 3 phase output",
                                                            "Size 2 2.0HP 600V 3 phase output","Size 2 3.0HP 600V 3 phase output","Size 2 5.0HP 600V 3 phase output","Size 2 7.5HP 600V 3 phase output",
                                                            "Size 3 4.0HP 230V 3 phase output","Size 3 5.0HP 230V 3 phase output","Size 3 7.5HP 230V 3 phase output","Size 3 7.5HP 460V 3 phase output",
                                                            "Size 3 10.0HP 460V 3 phase output","Size 3 15.0HP 460V 3 phase output","Size 3 20.0HP 460V 3 phase output","Size 3 10.0HP 600V 3 phase output",
                                                            "Size 3 15.0HP 600V 3 phase output","Size 3 20.0HP 600V 3 phase output","Size 4 10.0HP 230V 3 phase output","Size 4 15.0HP 230V 3 phase output",
                                                            "Size 4 20.0HP 230V 3 phase output","Size 4 25.0HP 230V 3 phase output","Size 4 30.0HP 230V 3 phase output","Size 4 25.0HP 460V 3 phase output",
                                                            "Size 4 30.0HP 460V 3 phase output","Size 4 40.0HP 460V 3 phase output","Size 4 50.0HP 460V 3 phase output","Size 4 60.0HP 460V 3 phase output","Size 4 30.0HP 600V 3 phase output",
                                                            "Size 4 40.0HP 600V 3 phase output","Size 4 60.0HP 600V 3 phase output","Size 5 40.0HP 230V 3 phase output","Size 5 50.0HP 230V 3 phase output",
                                                            "Size 5 60.0HP 230V 3 phase output","Size 5 75.0HP 460V 3 phase output","Size 5 100.0HP 460V 3 phase output","Size 5 120.0HP 460V 3 phase output",
                                                            "Size 5 75.0HP 525V 3 phase output","Size 5 100.0HP 525V 3 phase output","Size 5 120.0HP 525V 3 phase output","Size 6 160.0HP 460V 3 phase output",
                                                            "Size 6 200.0HP 460V 3 phase output","Size 6 250.0HP 460V 3 phase output","Size 6 150.0HP 525V 3 phase output","Size 6 200.0HP 525V 3 phase output",
                                                            "Size 6 250.0HP 525V 3 phase output"};

        /// <summary>
        /// One row per power rating, indexed like the two lists. Element 0 becomes the default,
        /// current value and normally the maximum of P1-08 (unit A) when a rating is chosen in
        /// ModifyParaSet, and element 1 becomes its minimum. The file constructor also compares
        /// element 0 with the stored P1-08 default to detect a P2-40 index saved against an older
        /// list layout, and the drive read-back uses element 0 as P1-08's default.
        /// </summary>
        private string[][] RatingData = new string[][] {
                                            new string[] {"7.0","1.4"},new string[] {"10.5","2.1"},new string[] {"2.2","0.4"},
                                            new string[] {"4.1","0.8"},new string[] {"5.8","1.1"},new string[] {"9.5","1.9"},
                                            new string[] {"1.7","0.4"},new string[] {"3.1","0.6"},new string[] {"4.1","0.8"},
                                            new string[] {"5.8","1.2"},new string[] {"9.0","1.8"},new string[] {"14.0","2.8"},
                                            new string[] {"18.0","3.6"},new string[] {"25.0","5.0"},new string[] {"14.0","2.8"},
                                            new string[] {"18.0","3.6"},new string[] {"25.0","5.0"},new string[] {"30.0","6.0"},
                                            new string[] {"14.0","2.8"},new string[] {"18.0","3.6"},new string[] {"24.0","4.8"},
                                            new string[] {"39.0","7.8"},new string[] {"46.0","9.2"},new string[] {"61.0","12.2"},
                                            new string[] {"72.0","14.4"},new string[] {"90.0","18.0"},new string[] {"39.0","7.8"},
                                            new string[] {"46.0","9.2"},new string[] {"61.0","12.2"},new string[] {"72.0","14.4"},
                                            new string[] {"90.0","18.0"},new string[] {"39.0","7.8"},new string[] {"46.0","9.2"},
                                            new string[] {"62.0","12.4"},new string[] {"110.0","22.0"},new string[] {"150.0","30.0"},
                                            new string[] {"180.0","36.0"},new string[] {"110.0","22.0"},new string[] {"150.0","30.0"},
                                            new string[] {"180.0","36.0"},new string[] {"90.0","18.0"},new string[] {"110.0","22.0"},
                                            new string[] {"150.0","30.0"},new string[] {"202.0","40.4"},new string[] {"240.0","48.0"},
                                            new string[] {"300.0","60.0"},new string[] {"202.0","40.4"},new string[] {"240.0","48.0"},
                                            new string[] {"270.0","54.0"}};

        //============================================Para_VTC==============================================
        public Para_VTC(string language, string powerUnit) :
            base(language, powerUnit)
        {
            // The group fillers pick 50 Hz or 60 Hz values and the kW or HP list from
            // ParaSetInformation.PowerUnit, so it must already hold the set's unit when these
            // calls run; only the base constructor runs earlier. The counts and drive type are set
            // first, the tables are filled next, and the language descriptions come last, which is
            // the same sequence the file constructor uses.
            this.Initialize_NecessaryVariables();
            this.Initialize_RangeParameter(true);
            this.Initialize_ListParameter(true);
            this.Initialize_LangDescription();
        }

        /// <summary>
        /// Builds the tables from scratch exactly like the other constructor, then overlays the
        /// values parsed from a saved set and repairs them according to fileVersion. After that it
        /// recomputes size, voltage, the P2-24 list and, if needed, the P2-40 index, because these
        /// depend on the loaded values rather than on the defaults.
        /// </summary>
        public Para_VTC(string dataFromFile, string fileFolder, string fileName, int fileVersion) :
            base(dataFromFile, fileFolder, fileName, fileVersion)
        {
            this.Initialize_NecessaryVariables();
            this.Initialize_RangeParameter(true);
            this.Initialize_ListParameter(true);
            this.Initialize_LangDescription();

            // Files older than version 221 go through the old-format reader. Both readers finish
            // with the same version fix-ups for P2-35/P2-40, P2-31/P2-34 and the P2-40 list index.
            if (fileVersion < 221)
            {
                this.Read_ParaSet_File_Oldformat(); //For version  < 2.10, use new method to convert para values will bring error
            }
            else
            {
                this.Read_ParaSet_File();
            }

            // Slot [1][16] is P2-39, the read-only run-time display whose single list entry is its
            // text. When the file supplied a valid hours value, that text replaces the entry;
            // otherwise the "0 h 0 m" placeholder stays.
            if (this.ParaSetInformation.Hours_Minutes_Valid)
            {
                this.ListParameters[1][16].ParameterList[0] = this.ParaSetInformation.Hours_Info;
            }

            this.ParaSetInformation.Size = this.Get_SizeNO(); //Calculate correct size according P120 value
            this.ParaSetInformation.Voltage = this.Get_Voltage(); //Calculate correct voltage according P120 value
            // Rebuilds the P2-24 choices (list slot 8 of group 2) for the size and voltage
            // computed just above, using the current P1-09 value (range slot 6 of group 1).
            // Passing false keeps the stored P2-24 selection instead of resetting it to the
            // default. Convert.ToInt32 throws if that P1-09 text is not a whole number.
            this.Set_CorrectP224ParaList(Convert.ToInt32(this.ReadRangePara_Current_DV(0, 6)), false, 8);

            // Reads the stored P2-40 index (slot 17) and checks it against P1-08's default (slot
            // 5) as loaded. The comparison is a plain string comparison, so "7" would not equal
            // "7.0". On a mismatch the index is treated as belonging to a shorter list and
            // shifted: indices above 11 by 7, indices 5 to 11 by 4, and 0 to 4 stay. For example,
            // a stored 12 becomes 19 and a stored 6 becomes 10.
            int powerRange = this.ReadListPara_CurrentIndex(1, 17);
            if (this.RatingData[powerRange][0] != this.ReadRangePara_Default_DV(0, 5))
            {
                if (powerRange > 11) { powerRange = powerRange + 7; }
                else if (powerRange > 4) { powerRange = powerRange + 4; }
                this.WriteListPara_CurrentIndex(1, 17, powerRange);
            }
        }

        /// <summary>
        /// Lets the base class parse a current-format file, then upgrades values saved by older
        /// program versions. Each fix-up is gated on ParaFileVersion, so a file from version 300 or
        /// later passes through unchanged.
        /// </summary>
        protected override void Read_ParaSet_File()
        {
            base.Read_ParaSet_File();

            // For files older than 300, Convert2xxTo300 receives the list slots of P2-35 (13) and
            // P2-40 (17) and adjusts those two parameters.
            if (this.ParaFileVersion < 300) { this.Convert2xxTo300((int)LI_G2.P235, (int)LI_G2.P240); }
            if (this.ParaFileVersion <= 200) //In 2.xx version of software, P2-31 and P2-34 were saved without decimal, change to double for V3.xx
            {
                // Only P2-31's minimum is tested as the marker. If it already ends in ".0",
                // neither P2-31 nor P2-34 is touched, so values already in decimal form do not
                // become "100.0.0". Otherwise all four strings of both parameters get ".0"
                // appended; for example, "500" becomes "500.0", matching the one-decimal form
                // Initialize_RP_G2 uses for them.
                string nowVal = this.RangeParameters[1][(int)RI_G2.P231].MinValue;
                if (!(nowVal.EndsWith(".0")))
                {
                    this.RangeParameters[1][(int)RI_G2.P231].DefaultValue = this.RangeParameters[1][(int)RI_G2.P231].DefaultValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P231].MaxValue = this.RangeParameters[1][(int)RI_G2.P231].MaxValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P231].MinValue = this.RangeParameters[1][(int)RI_G2.P231].MinValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P231].CurrentValue = this.RangeParameters[1][(int)RI_G2.P231].CurrentValue + ".0";

                    this.RangeParameters[1][(int)RI_G2.P234].DefaultValue = this.RangeParameters[1][(int)RI_G2.P234].DefaultValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P234].MaxValue = this.RangeParameters[1][(int)RI_G2.P234].MaxValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P234].MinValue = this.RangeParameters[1][(int)RI_G2.P234].MinValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P234].CurrentValue = this.RangeParameters[1][(int)RI_G2.P234].CurrentValue + ".0";
                }
            }

            if (this.ParaFileVersion < 200) // In V1.xx Q drive, only seventeen size to six size, need convert list index
            {
                // For files older than 200, the saved P2-40 index refers to
                // PowerRatingList_kW_V104. The text at that position is looked up in the current
                // kW list, and its position becomes the new index. If no entry matches, the old
                // index is kept unchanged; the loop does not stop at the first match.
                int normalListIndex = this.ListParameters[1][(int)LI_G2.P240].CurrentIndex;
                string value = PowerRatingList_kW_V104[normalListIndex];
                for (int i = 0; i < this.PowerRatingList_kW.Length; ++i)
                {
                    if (value == this.PowerRatingList_kW[i])
                    {
                        this.ListParameters[1][(int)LI_G2.P240].CurrentIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Applies the same version fix-ups as Read_ParaSet_File, but after
        /// base.Read_ParaSet_File_Old has parsed a file saved before version 221. The two methods
        /// carry identical fix-up code, so a change to one normally has to be repeated in the
        /// other.
        /// </summary>
        private void Read_ParaSet_File_Oldformat()
        {
            base.Read_ParaSet_File_Old();

            // Same Convert2xxTo300 step as the newer reader, with the P2-35 and P2-40 list slots.
            if (this.ParaFileVersion < 300) { this.Convert2xxTo300((int)LI_G2.P235, (int)LI_G2.P240); }
            if (this.ParaFileVersion <= 200) //In 2.xx version of software, P2-31 and P2-34 were saved without decimal, change to double for V3.xx
            {
                // Same marker test as the newer reader: only P2-31's minimum decides whether both
                // P2-31 and P2-34 receive the ".0" suffix on default, maximum, minimum and current
                // value.
                string nowVal = this.RangeParameters[1][(int)RI_G2.P231].MinValue;
                if (!(nowVal.EndsWith(".0")))
                {
                    this.RangeParameters[1][(int)RI_G2.P231].DefaultValue = this.RangeParameters[1][(int)RI_G2.P231].DefaultValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P231].MaxValue = this.RangeParameters[1][(int)RI_G2.P231].MaxValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P231].MinValue = this.RangeParameters[1][(int)RI_G2.P231].MinValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P231].CurrentValue = this.RangeParameters[1][(int)RI_G2.P231].CurrentValue + ".0";

                    this.RangeParameters[1][(int)RI_G2.P234].DefaultValue = this.RangeParameters[1][(int)RI_G2.P234].DefaultValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P234].MaxValue = this.RangeParameters[1][(int)RI_G2.P234].MaxValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P234].MinValue = this.RangeParameters[1][(int)RI_G2.P234].MinValue + ".0";
                    this.RangeParameters[1][(int)RI_G2.P234].CurrentValue = this.RangeParameters[1][(int)RI_G2.P234].CurrentValue + ".0";
                }
            }

            if (this.ParaFileVersion < 200) // In V1.xx Q drive, only seventeen size to six size, need convert list index
            {
                // Maps the index from the V104 list onto the current kW list by text, as in
                // Read_ParaSet_File, and keeps it when nothing matches.
                int normalListIndex = this.ListParameters[1][(int)LI_G2.P240].CurrentIndex;
                string value = PowerRatingList_kW_V104[normalListIndex];
                for (int i = 0; i < this.PowerRatingList_kW.Length; ++i)
                {
                    if (value == this.PowerRatingList_kW[i])
                    {
                        this.ListParameters[1][(int)LI_G2.P240].CurrentIndex = i;
                    }
                }
            }
        }

        /// <summary>
        /// Rebuilds the P2-24 choice list and its default index from ParaSetInformation.Size and
        /// Voltage, so both must be current before the call. p109Value goes to CreateP224ValueList
        /// together with a per-rating value: 32 for size 2, 16 for sizes 3 and 4, and 16, 8 or 4
        /// for sizes 5 and 6 depending on the power. With ResetDefault true, the selection also
        /// moves to the new default. P224Index is the list slot written in group 2.
        /// </summary>
        protected override void Set_CorrectP224ParaList(int p109Value, bool ResetDefault, int P224Index)
        {
            // The kW text is used whatever unit is displayed, because the branches below compare
            // kW values; the HP entry at the same index describes the same drive.
            string value = this.Get_PowerRatingText_kW();
            // GetPowerRating reduces the entry to the power part that the branches compare with
            // strings such as "37.0kW".
            string powerValue = this.GetPowerRating(value);

            if (ParaSetInformation.Size == 2)
            {
                this.WriteListPara_ParameterList(1, P224Index, this.CreateP224ValueList(p109Value, 32));
                int index = 1;
                // Size 2 has two default slots in P224_DefaultIndex: slot 0 for 230 V drives and
                // slot 1 for every other voltage.
                if (this.ParaSetInformation.Voltage == this.VOLTAGE_230) { index = 0; }
                this.WriteListPara_DefaultIndex(1, P224Index, this.P224_DefaultIndex[index]);
                if (ResetDefault)
                {
                    // Only when ResetDefault is true does the selection follow the new default;
                    // otherwise the old index is kept against the new list.
                    this.WriteListPara_CurrentIndex(1, P224Index, this.P224_DefaultIndex[index]);
                }
            }
            else if (ParaSetInformation.Size == 3 || ParaSetInformation.Size == 4)
            {
                // Sizes 3 and 4 share one value (16) and default slot 2, independent of voltage
                // and power.
                this.WriteListPara_ParameterList(1, P224Index, this.CreateP224ValueList(p109Value, 16));
                this.WriteListPara_DefaultIndex(1, P224Index, this.P224_DefaultIndex[2]);
                if (ResetDefault)
                {
                    this.WriteListPara_CurrentIndex(1, P224Index, this.P224_DefaultIndex[2]);
                }
            }
            else if (ParaSetInformation.Size == 5)
            {
                // Size 5 starts from 16 and drops for the top ratings of a voltage. At 230 V,
                // 37.0kW gives 8 and 45.0kW gives 4. At 400 V, 75.0kW gives 8 and 90.0kW gives 4.
                // At 525 V, only 90.0kW changes, to 8. For example, Size 5 90.0kW 400V ends with
                // 4, while Size 5 55.0kW 400V keeps 16.
                int listVal = 16;
                if (this.ParaSetInformation.Voltage == this.VOLTAGE_230)
                {
                    if ("37.0kW" == powerValue) { listVal = 8; }
                    if ("45.0kW" == powerValue) { listVal = 4; }
                }

                if (this.ParaSetInformation.Voltage == this.VOLTAGE_400)
                {
                    if ("75.0kW" == powerValue) { listVal = 8; }
                    if ("90.0kW" == powerValue) { listVal = 4; }
                }

                if (this.ParaSetInformation.Voltage == this.VOLTAGE_525)
                {
                    if ("90.0kW" == powerValue) { listVal = 8; }
                }
                this.WriteListPara_ParameterList(1, P224Index, this.CreateP224ValueList(p109Value, listVal));
                // Sizes 5 and 6 both use default slot 3 of P224_DefaultIndex, whatever value the
                // list was built with.
                this.WriteListPara_DefaultIndex(1, P224Index, this.P224_DefaultIndex[3]);
                if (ResetDefault)
                {
                    this.WriteListPara_CurrentIndex(1, P224Index, this.P224_DefaultIndex[3]);
                }
            }
            else if (ParaSetInformation.Size == 6)
            {
                // Size 6 follows the same pattern. At 400 V, 132.0kW gives 8 and 160.0kW gives 4;
                // at 525 V, 160.0kW gives 8 and 200.0kW gives 4. The 110.0kW 400V and 132.0kW 525V
                // ratings keep 16.
                int listVal = 16;
                if (this.ParaSetInformation.Voltage == this.VOLTAGE_400)
                {
                    if ("132.0kW" == powerValue) { listVal = 8; }
                    if ("160.0kW" == powerValue) { listVal = 4; }
                }

                if (this.ParaSetInformation.Voltage == this.VOLTAGE_525)
                {
                    if ("160.0kW" == powerValue) { listVal = 8; }
                    if ("200.0kW" == powerValue) { listVal = 4; }
                }
                this.WriteListPara_ParameterList(1, P224Index, this.CreateP224ValueList(p109Value, listVal));
                this.WriteListPara_DefaultIndex(1, P224Index, this.P224_DefaultIndex[3]);
                if (ResetDefault)
                {
                    this.WriteListPara_CurrentIndex(1, P224Index, this.P224_DefaultIndex[3]);
                }
            }
            else
            {
                // Any other size leaves the P2-24 list, default and selection exactly as they were
                // and only shows a message box.
                MessageBox.Show("Unknown drive size while setting P2-24");
            }
        }

        //============================================Get_PowerRatingText===============================================
        //--Summary:   Get power rating of current selection in text box
        //--Parameter: void
        //--Return:    Return power rating in textbox
        //------------------------------------------------------------------------------------------------------------
        public override string Get_PowerRatingText()
        {
            // Returns the displayed entry of P2-40, taken from whichever list is currently
            // assigned to it, so the text is in kW or HP depending on the power unit chosen when
            // the list was set.
            int index = this.ListParameters[1][(int)LI_G2.P240].CurrentIndex;
            return this.ListParameters[1][(int)LI_G2.P240].ParameterList[index];
        }

        //============================================Get_PowerRatingText_kW============================================
        //--Summary:   Use power rating in textbox to get correct power rating in kW
        //--Parameter: void
        //--Return:    Return current power rating in kW representation
        //------------------------------------------------------------------------------------------------------------
        public override string Get_PowerRatingText_kW()
        {
            // Indexes the kW list with P2-40's current index even when the HP list is displayed.
            // This gives the matching kW text only because both lists share one order and length.
            int index = this.ListParameters[1][(int)LI_G2.P240].CurrentIndex;
            return PowerRatingList_kW[index];
        }

        //=========================================Get_ParaIndex========================================================
        //--Summary:   Get fitted index in editable parameter array according controller group and row no.
        //--Parameter: GroupNO--[INPUT][OUTPUT] Parameter group no of this row
        //             RowNO--[INPUT] Parameter row no in parameter list form
        //             ParaIndex--[OUTPUT] Fit index in editable parameter array in .cs file
        //--Return:    bool value whether the current row can be edited
        //------------------------------------------------------------------------------------------------------------
        public override bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex)
        {
            // status starts true and is set false only for list parameters. A row or group that
            // the switches do not cover therefore returns true with ParaIndex unchanged. GroupNO
            // is passed by ref but never changed here. Row numbers are positions in the parameter
            // form: group 1 uses rows 1 to 18, group 2 rows 1 to 42, and groups 3 and 4 rows 1 to
            // 10, matching the first four Number_AP counts.
            bool status = true;
            int controlGroupNO = GroupNO;

            switch (controlGroupNO)
            {
                case 1: //Group 1
                    // Range rows return RI_G1 slots with true, list rows return LI_G1 slots with
                    // false. Rows 13 to 17 hold the trip-log title and its four entries, which
                    // pushes P1-14 down to row 18.
                    switch (RowNO)
                    {
                        case 1: ParaIndex = (int)RI_G1.P101; status = true; break;
                        case 2: ParaIndex = (int)RI_G1.P102; status = true; break;
                        case 3: ParaIndex = (int)RI_G1.P103; status = true; break;
                        case 4: ParaIndex = (int)RI_G1.P104; status = true; break;
                        case 7: ParaIndex = (int)RI_G1.P107; status = true; break;
                        case 8: ParaIndex = (int)RI_G1.P108; status = true; break;
                        case 9: ParaIndex = (int)RI_G1.P109; status = true; break;
                        case 10: ParaIndex = (int)RI_G1.P110; status = true; break;
                        case 11: ParaIndex = (int)RI_G1.P111; status = true; break;
                        case 18: ParaIndex = (int)RI_G1.P114; status = true; break;
                        case 5: ParaIndex = (int)LI_G1.P105; status = false; break;
                        case 6: ParaIndex = (int)LI_G1.P106; status = false; break;
                        case 12: ParaIndex = (int)LI_G1.P112; status = false; break;
                        case 13: ParaIndex = (int)LI_G1.P1130; status = false; break;
                        case 14: ParaIndex = (int)LI_G1.P1131; status = false; break;
                        case 15: ParaIndex = (int)LI_G1.P1132; status = false; break;
                        case 16: ParaIndex = (int)LI_G1.P1133; status = false; break;
                        case 17: ParaIndex = (int)LI_G1.P1134; status = false; break;
                    }
                    break;
                case 2: //Group 2
                    // The split parameters take two rows each: P2-12 on rows 12 (H) and 13 (L),
                    // P2-14 on rows 15 and 16. Every later parameter therefore sits two rows below
                    // its number; for example, P2-40 is row 42 and P2-37 is row 39.
                    switch (RowNO)
                    {
                        case 1: ParaIndex = (int)RI_G2.P201; status = true; break;
                        case 2: ParaIndex = (int)RI_G2.P202; status = true; break;
                        case 3: ParaIndex = (int)RI_G2.P203; status = true; break;
                        case 4: ParaIndex = (int)RI_G2.P204; status = true; break;
                        case 5: ParaIndex = (int)RI_G2.P205; status = true; break;
                        case 6: ParaIndex = (int)RI_G2.P206; status = true; break;
                        case 7: ParaIndex = (int)RI_G2.P207; status = true; break;
                        case 8: ParaIndex = (int)RI_G2.P208; status = true; break;
                        case 9: ParaIndex = (int)RI_G2.P209; status = true; break;
                        case 10: ParaIndex = (int)RI_G2.P210; status = true; break;
                        case 12: ParaIndex = (int)RI_G2.P212H; status = true; break;
                        case 13: ParaIndex = (int)RI_G2.P212L; status = true; break;
                        case 15: ParaIndex = (int)RI_G2.P214H; status = true; break;
                        case 16: ParaIndex = (int)RI_G2.P214L; status = true; break;
                        case 18: ParaIndex = (int)RI_G2.P216; status = true; break;
                        case 22: ParaIndex = (int)RI_G2.P220; status = true; break;
                        case 23: ParaIndex = (int)RI_G2.P221; status = true; break;
                        case 27: ParaIndex = (int)RI_G2.P225; status = true; break;
                        case 29: ParaIndex = (int)RI_G2.P227; status = true; break;
                        case 31: ParaIndex = (int)RI_G2.P229; status = true; break;
                        case 33: ParaIndex = (int)RI_G2.P231; status = true; break;
                        case 34: ParaIndex = (int)RI_G2.P232; status = true; break;
                        case 36: ParaIndex = (int)RI_G2.P234; status = true; break;
                        case 39: ParaIndex = (int)RI_G2.P237; status = true; break;
                        case 11: ParaIndex = (int)LI_G2.P211; status = false; break;
                        case 14: ParaIndex = (int)LI_G2.P213; status = false; break;
                        case 17: ParaIndex = (int)LI_G2.P215; status = false; break;
                        case 19: ParaIndex = (int)LI_G2.P217; status = false; break;
                        case 20: ParaIndex = (int)LI_G2.P218; status = false; break;
                        case 21: ParaIndex = (int)LI_G2.P219; status = false; break;
                        case 24: ParaIndex = (int)LI_G2.P222; status = false; break;
                        case 25: ParaIndex = (int)LI_G2.P223; status = false; break;
                        case 26: ParaIndex = (int)LI_G2.P224; status = false; break;
                        case 28: ParaIndex = (int)LI_G2.P226; status = false; break;
                        case 30: ParaIndex = (int)LI_G2.P228; status = false; break;
                        case 32: ParaIndex = (int)LI_G2.P230; status = false; break;
                        case 35: ParaIndex = (int)LI_G2.P233; status = false; break;
                        case 37: ParaIndex = (int)LI_G2.P235; status = false; break;
                        case 38: ParaIndex = (int)LI_G2.P236; status = false; break;
                        case 40: ParaIndex = (int)LI_G2.P238; status = false; break;
                        case 41: ParaIndex = (int)LI_G2.P239; status = false; break;
                        case 42: ParaIndex = (int)LI_G2.P240; status = false; break;
                    }
                    break;
                case 3: //Group3
                    // Group 3 rows follow the parameter numbers one to one, 1 to 10.
                    switch (RowNO)
                    {
                        case 1: ParaIndex = (int)RI_G3.P301; status = true; break;
                        case 2: ParaIndex = (int)RI_G3.P302; status = true; break;
                        case 3: ParaIndex = (int)RI_G3.P303; status = true; break;
                        case 6: ParaIndex = (int)RI_G3.P306; status = true; break;
                        case 7: ParaIndex = (int)RI_G3.P307; status = true; break;
                        case 8: ParaIndex = (int)RI_G3.P308; status = true; break;
                        case 4: ParaIndex = (int)LI_G3.P304; status = false; break;
                        case 5: ParaIndex = (int)LI_G3.P305; status = false; break;
                        case 9: ParaIndex = (int)LI_G3.P309; status = false; break;
                        case 10: ParaIndex = (int)LI_G3.P310; status = false; break;
                    }
                    break;
                case 4: //Group4
                    // Only P4-09 and P4-10 are range parameters in group 4; rows 1 to 8 are list
                    // slots. The case labels with a leading zero are ordinary decimal integers in
                    // C#, so 09 is row 9.
                    switch (RowNO)
                    {
                        case 09: ParaIndex = (int)RI_G4.P409; status = true; break;
                        case 10: ParaIndex = (int)RI_G4.P410; status = true; break;
                        case 01: ParaIndex = (int)LI_G4.P401; status = false; break;
                        case 02: ParaIndex = (int)LI_G4.P402; status = false; break;
                        case 03: ParaIndex = (int)LI_G4.P403; status = false; break;
                        case 04: ParaIndex = (int)LI_G4.P404; status = false; break;
                        case 05: ParaIndex = (int)LI_G4.P405; status = false; break;
                        case 07: ParaIndex = (int)LI_G4.P407; status = false; break;
                        case 08: ParaIndex = (int)LI_G4.P408; status = false; break;
                        case 06: ParaIndex = (int)LI_G4.P406; status = false; break;
                    }
                    break;
            }

            return status;
        }

        //========================================Initialize_LP_G1==========================================================
        //--Summary:   Initialize List Parameter of Group 1 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_LP_G1()
        {
            // Each block fills one slot of ListParameters[0]: the choice texts, whether the user
            // may change the value, and the group and parameter numbers that
            // WriteParaSet_ConvertInternalValue dispatches on. DefaultIndex is a position in
            // ParameterList, so it has to stay below the list's length.
            this.ListParameters[0][(int)LI_G1.P105].ParameterList = new string[] { "0: Ramp to stop (mains ride thro)","1: Coast to stop","2: Ramp to stop (Fast-Stop mode)"};
            this.ListParameters[0][(int)LI_G1.P105].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[0][(int)LI_G1.P105].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P105].ParaNO = 5; //Belong to P1-05
            this.ListParameters[0][(int)LI_G1.P105].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[0][(int)LI_G1.P106].ParameterList = new string[] { "0: Disabled", "1: Enabled" };
            this.ListParameters[0][(int)LI_G1.P106].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[0][(int)LI_G1.P106].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P106].ParaNO = 6; //Belong to P1-06
            this.ListParameters[0][(int)LI_G1.P106].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[0][(int)LI_G1.P112].ParameterList = new string[] { "0: Terminal control", "1: Keypad control (fwd only)", "2: Keypad control (fwd/rev)", "3: Enable User PID control","4: Modbus network control"};
            this.ListParameters[0][(int)LI_G1.P112].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[0][(int)LI_G1.P112].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P112].ParaNO = 12; //Belong to P1-12
            this.ListParameters[0][(int)LI_G1.P112].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[0][(int)LI_G1.P1130].ParameterList = new string[] { "Trip log" };
            // P1-13 is a one-entry read-only title row. Its internal value carries the four trip
            // codes that WriteParaSet_ConvertInternalValue splits into the entries below, and that
            // method leaves the title itself untouched.
            this.ListParameters[0][(int)LI_G1.P1130].ReadOnly = true; //Read only
            this.ListParameters[0][(int)LI_G1.P1130].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P1130].ParaNO = 13; //Belong to P1-13
            this.ListParameters[0][(int)LI_G1.P1130].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[0][(int)LI_G1.P1131].ParameterList = new string[] { "1","1 OI-b","1 O-I","1 E-trip","1 O-Uolt","1 U-Uolt",
                                                                                            "1 O-t","1 U-t","1 F 4-20","1 P-deF",
                                                                                            "1 I.t-trP","1 Ph-lb","1 OL-br",
                                                                                            "1 PS-trP","1 SC-trP","1 P-LOSS"};
            // Each trip-log entry has 16 texts, one for every value of a 4-bit field, with
            // position 0 holding only the entry number. ParaNO 131 to 134 select, in
            // WriteParaSet_ConvertInternalValue, which 4 bits of P1-13's value fill the entry: 131
            // takes the lowest and 134 the highest.
            this.ListParameters[0][(int)LI_G1.P1131].ReadOnly = true; //Read only
            this.ListParameters[0][(int)LI_G1.P1131].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P1131].ParaNO = 131; //Trip log entry 1
            this.ListParameters[0][(int)LI_G1.P1131].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[0][(int)LI_G1.P1132].ParameterList = new string[] { "2", "2 OI-b", "2 O-I", "2 E-trip", "2 O-Uolt", "2 U-Uolt",
                                                                                            "2 O-t", "2 U-t", "2 F 4-20", "2 P-deF",
                                                                                            "2 I.t-trP", "2 Ph-lb", "2 OL-br",
                                                                                            "2 PS-trP", "2 SC-trP", "2 P-LOSS"};
            this.ListParameters[0][(int)LI_G1.P1132].ReadOnly = true; //Read only
            this.ListParameters[0][(int)LI_G1.P1132].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P1132].ParaNO = 132; //Trip log entry 2
            this.ListParameters[0][(int)LI_G1.P1132].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[0][(int)LI_G1.P1133].ParameterList = new string[] { "3", "3 OI-b", "3 O-I", "3 E-trip", "3 O-Uolt", "3 U-Uolt",
                                                                                            "3 O-t", "3 U-t", "3 F 4-20", "3 P-deF",
                                                                                            "3 I.t-trP", "3 Ph-lb", "3 OL-br",
                                                                                            "3 PS-trP", "3 SC-trP", "3 P-LOSS"};
            this.ListParameters[0][(int)LI_G1.P1133].ReadOnly = true; //Read only
            this.ListParameters[0][(int)LI_G1.P1133].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P1133].ParaNO = 133; //Trip log entry 3
            this.ListParameters[0][(int)LI_G1.P1133].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[0][(int)LI_G1.P1134].ParameterList = new string[] { "4", "4 OI-b", "4 O-I", "4 E-trip", "4 O-Uolt", "4 U-Uolt",
                                                                                            "4 O-t", "4 U-t", "4 F 4-20", "4 P-deF",
                                                                                            "4 I.t-trP", "4 Ph-lb", "4 OL-br",
                                                                                            "4 PS-trP", "4 SC-trP", "4 P-LOSS"};
            this.ListParameters[0][(int)LI_G1.P1134].ReadOnly = true; //Read only
            this.ListParameters[0][(int)LI_G1.P1134].GroupNO = 1; //Belong to group1
            this.ListParameters[0][(int)LI_G1.P1134].ParaNO = 134; //Trip log entry 4
            this.ListParameters[0][(int)LI_G1.P1134].DefaultIndex = 0;
        }

        //========================================Initialize_LP_G2==========================================================
        //--Summary:   Initialize List Parameter of Group 2 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_LP_G2()
        {
            // Fills ListParameters[1] for group 2. The P2-24 and P2-40 slots get contents here
            // that later code replaces or re-selects.
            this.ListParameters[1][(int)LI_G2.P211].ParameterList = new string[] { "0: Drive Enabled", "1: Drive healthy", "2: Motor at target speed","3: Motor speed > 0",
                                                                                          "4: Motor speed > limit","5: Motor torque > limit","6: 2nd Analog Input > limit",
                                                                                          "7: Motor Speed (Analog)","8: Motor current (Analog)","9: Motor power (Analog)"};
            // P2-11's indices 4, 5 and 6 matter beyond display: ModifyParaSet sets P2-12H's
            // maximum from them.
            this.ListParameters[1][(int)LI_G2.P211].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P211].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P211].ParaNO = 11; //Belong to P2-11
            this.ListParameters[1][(int)LI_G2.P211].DefaultIndex = 7;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P213].ParameterList = new string[] { "0: Drive Enabled", "1: Drive healthy", "2: Motor at target speed",
                                                                                              "3: Motor speed > 0","4: Motor speed > limit","5: Motor torque > limit",
                                                                                              "6: 2nd Analog Input > limit"};
            // P2-13 works the same way for P2-14H, through indices 4, 5 and 6.
            this.ListParameters[1][(int)LI_G2.P213].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P213].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P213].ParaNO = 13; //Belong to P2-13
            this.ListParameters[1][(int)LI_G2.P213].DefaultIndex = 1;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P215].ParameterList = new string[] { "0: Normally Open (NO)", "1: Normally Closed (NC)"};
            this.ListParameters[1][(int)LI_G2.P215].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P215].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P215].ParaNO = 15; //Belong to P2-15
            this.ListParameters[1][(int)LI_G2.P215].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P217].ParameterList = new string[] { "Edge - r", "Auto - 0", "Auto - 1", "Auto - 2", "Auto - 3","Auto - 4","Auto - 5"};
            this.ListParameters[1][(int)LI_G2.P217].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P217].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P217].ParaNO = 17; //Belong to P2-17
            this.ListParameters[1][(int)LI_G2.P217].DefaultIndex = 1;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P218].ParameterList = new string[] { "0: Disable", "1: Enable" };
            this.ListParameters[1][(int)LI_G2.P218].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P218].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P218].ParaNO = 18; //Belong to P2-18
            this.ListParameters[1][(int)LI_G2.P218].DefaultIndex = 1;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P219].ParameterList = new string[] { "0: Minimum speed (Edge-r)", "1: Previous speed (Edge-r)", "2: Minimum speed (Auto-run)", "3: Previous speed (Auto-run)" };
            this.ListParameters[1][(int)LI_G2.P219].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P219].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P219].ParaNO = 19; //Belong to P2-19
            this.ListParameters[1][(int)LI_G2.P219].DefaultIndex = 1;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P222].ParameterList = new string[] { "0: 2nd Analog Input", "1: Motor Speed", "2: Motor Output Current" };
            this.ListParameters[1][(int)LI_G2.P222].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P222].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P222].ParaNO = 22; //Belong to P2-22
            this.ListParameters[1][(int)LI_G2.P222].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P223].ParameterList = new string[] { "0: Disable", "1: Enable + low braking power", "2: Enable + high braking power","3: Enable + no protection"};
            this.ListParameters[1][(int)LI_G2.P223].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P223].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P223].ParaNO = 23; //Belong to P2-23
            this.ListParameters[1][(int)LI_G2.P223].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P224].ParameterList = this.P224List_S1_S2_230[0];
            this.ListParameters[1][(int)LI_G2.P224].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P224].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P224].ParaNO = 24; //Belong to P2-24
            this.ListParameters[1][(int)LI_G2.P224].DefaultIndex = this.P224_DefaultIndex[0];
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P226].ParameterList = new string[] {"t 9600bps", "t 19200bps", "t 38400bps", "t 57600bps", "t 115200bps", "r 9600bps", "r 19200bps", "r 38400bps", "r 57600bps", "r 115200bps" };
            this.ListParameters[1][(int)LI_G2.P226].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P226].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P226].ParaNO = 26; //Belong to P2-26
            this.ListParameters[1][(int)LI_G2.P226].DefaultIndex = 4;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P228].ParameterList = new string[] { "0: Slave mode", "1: Master mode" };
            this.ListParameters[1][(int)LI_G2.P228].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P228].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P228].ParaNO = 28; //Belong to P2-28
            this.ListParameters[1][(int)LI_G2.P228].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P230].ParameterList = new string[] { "0...24V", "0...10V", "-10V...10V", "-24V...24V" };
            this.ListParameters[1][(int)LI_G2.P230].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P230].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P230].ParaNO = 30; //Belong to P2-30
            this.ListParameters[1][(int)LI_G2.P230].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P233].ParameterList = new string[] { "0/24V(digital input)", "0...10V", "4...20mA", "0...20mA" };
            this.ListParameters[1][(int)LI_G2.P233].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P233].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P233].ParaNO = 33; //Belong to P2-33
            this.ListParameters[1][(int)LI_G2.P233].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P235].ParameterList = new string[] { "0: Disable", "1: Using P2-29 preset scaling value", "2: (Slave speed x P2-29) + Bi-An input", "3: (Slave speed x P2-29) x Bi-An input" };
            // P2-35 is one of the two slots that Convert2xxTo300 receives for files older than
            // version 300.
            this.ListParameters[1][(int)LI_G2.P235].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P235].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P235].ParaNO = 35; //Belong to P2-35
            this.ListParameters[1][(int)LI_G2.P235].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P236].ParameterList = new string[] { "0...10V", "4...20mA", "10...0V", "20...4mA" };
            this.ListParameters[1][(int)LI_G2.P236].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P236].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P236].ParaNO = 36; //Belong to P2-36
            this.ListParameters[1][(int)LI_G2.P236].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P238].ParameterList = new string[] { "0: Unlocked", "1: Locked" };
            this.ListParameters[1][(int)LI_G2.P238].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P238].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P238].ParaNO = 38; //Belong to P2-38
            this.ListParameters[1][(int)LI_G2.P238].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P239].ParameterList = new string[] { "0 h 0 m" };
            // Read-only run-time display. Its only list entry is overwritten with text, either
            // from the file constructor's hours info or from the decoded drive value, and the
            // index stays 0.
            this.ListParameters[1][(int)LI_G2.P239].ReadOnly = true; //Read only
            this.ListParameters[1][(int)LI_G2.P239].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P239].ParaNO = 39; //Belong to P2-39
            this.ListParameters[1][(int)LI_G2.P239].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[1][(int)LI_G2.P240].ParameterList = (this.ParaSetInformation.PowerUnit == KW) ? this.PowerRatingList_kW : this.PowerRatingList_HP;
            this.ListParameters[1][(int)LI_G2.P240].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[1][(int)LI_G2.P240].GroupNO = 2; //Belong to group2
            this.ListParameters[1][(int)LI_G2.P240].ParaNO = 40; //Belong to P2-40
            this.ListParameters[1][(int)LI_G2.P240].DefaultIndex = 1;
        }

        //========================================Initialize_LP_G3==========================================================
        //--Summary:   Initialize List Parameter of Group 3 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_LP_G3()
        {
            // Fills ListParameters[2]. ModifyParaSet has no follow-up for group 3 list edits, so
            // these choices affect no other parameter in this class.
            this.ListParameters[2][(int)LI_G3.P304].ParameterList = new string[] { "0: Direct", "1: Inverse", };
            this.ListParameters[2][(int)LI_G3.P304].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[2][(int)LI_G3.P304].GroupNO = 3; //Belong to group3
            this.ListParameters[2][(int)LI_G3.P304].ParaNO = 4; //Belong to P3-04
            this.ListParameters[2][(int)LI_G3.P304].DefaultIndex = 0; //Default index is "0: Direct"
            //============================================================================
            this.ListParameters[2][(int)LI_G3.P305].ParameterList = new string[] { "0: Digital", "1: Analog" };
            this.ListParameters[2][(int)LI_G3.P305].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[2][(int)LI_G3.P305].GroupNO = 3; //Belong to group3
            this.ListParameters[2][(int)LI_G3.P305].ParaNO = 5; //Belong to P3-05
            this.ListParameters[2][(int)LI_G3.P305].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[2][(int)LI_G3.P309].ParameterList = new string[] { "0: Digital output limits", "1: Analog upper limit", "2: Analog lower limit", "3: PID output + Bipolar analog input" };
            this.ListParameters[2][(int)LI_G3.P309].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[2][(int)LI_G3.P309].GroupNO = 3; //Belong to group3
            this.ListParameters[2][(int)LI_G3.P309].ParaNO = 9; //Belong to P3-09
            this.ListParameters[2][(int)LI_G3.P309].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[2][(int)LI_G3.P310].ParameterList = new string[] { "0: 2nd Analog input", "1: Bipolar analog input" };
            this.ListParameters[2][(int)LI_G3.P310].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[2][(int)LI_G3.P310].GroupNO = 3; //Belong to group3
            this.ListParameters[2][(int)LI_G3.P310].ParaNO = 10; //Belong to P3-10
            this.ListParameters[2][(int)LI_G3.P310].DefaultIndex = 0;
        }

        //========================================Initialize_LP_G4==========================================================
        //--Summary:   Initialize List Parameter of Group 4 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_LP_G4()
        {
            // P4-01 and P4-03 to P4-08 carry a single "0" entry, so the only selectable index is
            // 0. P4-02 is the only read-only list in the group.
            this.ListParameters[3][(int)LI_G4.P401].ParameterList = new string[] { "0" };
            this.ListParameters[3][(int)LI_G4.P401].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[3][(int)LI_G4.P401].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P401].ParaNO = 1; //Belong to P4-01
            this.ListParameters[3][(int)LI_G4.P401].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[3][(int)LI_G4.P402].ParameterList = new string[] { "0: Disable", "1: Enable" };
            this.ListParameters[3][(int)LI_G4.P402].ReadOnly = true; //Read only
            this.ListParameters[3][(int)LI_G4.P402].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P402].ParaNO = 2; //Belong to P4-02
            this.ListParameters[3][(int)LI_G4.P402].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[3][(int)LI_G4.P403].ParameterList = new string[] { "0" };
            this.ListParameters[3][(int)LI_G4.P403].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[3][(int)LI_G4.P403].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P403].ParaNO = 3; //Belong to P4-03
            this.ListParameters[3][(int)LI_G4.P403].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[3][(int)LI_G4.P404].ParameterList = new string[] { "0" };
            this.ListParameters[3][(int)LI_G4.P404].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[3][(int)LI_G4.P404].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P404].ParaNO = 4; //Belong to P4-04
            this.ListParameters[3][(int)LI_G4.P404].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[3][(int)LI_G4.P405].ParameterList = new string[] { "0" };
            this.ListParameters[3][(int)LI_G4.P405].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[3][(int)LI_G4.P405].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P405].ParaNO = 5; //Belong to P4-05
            this.ListParameters[3][(int)LI_G4.P405].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[3][(int)LI_G4.P406].ParameterList = new string[] { "0" };
            this.ListParameters[3][(int)LI_G4.P406].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[3][(int)LI_G4.P406].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P406].ParaNO = 6; //Belong to P4-06
            this.ListParameters[3][(int)LI_G4.P406].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[3][(int)LI_G4.P407].ParameterList = new string[] { "0" };
            this.ListParameters[3][(int)LI_G4.P407].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[3][(int)LI_G4.P407].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P407].ParaNO = 7; //Belong to P4-07
            this.ListParameters[3][(int)LI_G4.P407].DefaultIndex = 0;
            //============================================================================
            this.ListParameters[3][(int)LI_G4.P408].ParameterList = new string[] { "0" };
            this.ListParameters[3][(int)LI_G4.P408].ReadOnly = false; //Belong to user level1 - level4, editable
            this.ListParameters[3][(int)LI_G4.P408].GroupNO = 4; //Belong to group4
            this.ListParameters[3][(int)LI_G4.P408].ParaNO = 8; //Belong to P4-08
            this.ListParameters[3][(int)LI_G4.P408].DefaultIndex = 0;
        }

        //========================================Initialize_RangeParameter=================================================
        //--Summary:   Initialize Para_VTC Range Parameter
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        public override void Initialize_RangeParameter(bool start)
        {
            // The start argument is not used. The base initialiser always runs with true before
            // the four group fillers and with false after them, so whatever the base does on each
            // side brackets the drive-specific values written here.
            base.Initialize_RangeParameter(true);

            this.Initialize_RP_G1();
            this.Initialize_RP_G2();
            this.Initialize_RP_G3();
            this.Initialize_RP_G4();

            base.Initialize_RangeParameter(false);
        }

        //========================================Initialize_RP_G1==========================================================
        //--Summary:   Initialize Range Parameter of Group 1 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_RP_G1()
        {
            // Frequencies depend on the power unit: kW sets get 50 Hz defaults and limits, all
            // others 60 Hz. Values are display strings that Convert_RangePara_DV_IV later parses,
            // with Double.Parse for decimals and Convert.ToInt32 for whole-number parameters, so
            // each string has to fit the parse used for it there.
            this.RangeParameters[0][(int)RI_G1.P101].DefaultValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            // P1-01's maximum is "120.0" for both power units, the same ceiling P1-09 has.
            this.RangeParameters[0][(int)RI_G1.P101].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "120.0" : "120.0";
            this.RangeParameters[0][(int)RI_G1.P101].MinValue = "0.0";
            this.RangeParameters[0][(int)RI_G1.P101].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[0][(int)RI_G1.P101].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P101].ParaNO = 1; //Belong to P1-01
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P102].DefaultValue = "0.0";
            // P1-02's initial maximum is the nominal frequency. Once P1-01 is edited,
            // ModifyParaSet replaces it with P1-01's value.
            this.RangeParameters[0][(int)RI_G1.P102].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[0][(int)RI_G1.P102].MinValue = "0.0";
            this.RangeParameters[0][(int)RI_G1.P102].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[0][(int)RI_G1.P102].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P102].ParaNO = 2; //Belong to P1-02
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P103].DefaultValue = "30";
            // Entered in seconds with at most one decimal and sent to the drive multiplied by 10,
            // so 3000 s becomes 30000.
            this.RangeParameters[0][(int)RI_G1.P103].MaxValue = "3000";
            this.RangeParameters[0][(int)RI_G1.P103].MinValue = "0.0";
            this.RangeParameters[0][(int)RI_G1.P103].ParameterUnit = "s"; //Unit is "s"
            this.RangeParameters[0][(int)RI_G1.P103].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P103].ParaNO = 3; //Belong to P1-03
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P104].DefaultValue = "30";
            this.RangeParameters[0][(int)RI_G1.P104].MaxValue = "3000";
            this.RangeParameters[0][(int)RI_G1.P104].MinValue = "0.0";
            this.RangeParameters[0][(int)RI_G1.P104].ParameterUnit = "s"; //Unit is "s"
            this.RangeParameters[0][(int)RI_G1.P104].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P104].ParaNO = 4; //Belong to P1-04
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P107].DefaultValue = "230";
            // P1-07 starts at 230 with a ceiling of 250. Choosing a P2-40 rating later rewrites
            // the default, current value and maximum to 230/250, 575/600, or 400 or 460 with a
            // maximum of 500.
            this.RangeParameters[0][(int)RI_G1.P107].MaxValue = "250";
            this.RangeParameters[0][(int)RI_G1.P107].MinValue = "20";
            this.RangeParameters[0][(int)RI_G1.P107].ParameterUnit = "V";
            this.RangeParameters[0][(int)RI_G1.P107].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P107].ParaNO = 7; //Belong to P1-07
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P108].DefaultValue = "4.3";
            // These P1-08 limits are only initial values. Choosing a power rating rewrites the
            // maximum, minimum, default and current value from RatingData, and a drive read
            // rewrites the default.
            this.RangeParameters[0][(int)RI_G1.P108].MaxValue = "4.3";
            this.RangeParameters[0][(int)RI_G1.P108].MinValue = "0.8";
            this.RangeParameters[0][(int)RI_G1.P108].ParameterUnit = "A";
            this.RangeParameters[0][(int)RI_G1.P108].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P108].ParaNO = 8; //Belong to P1-08
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P109].DefaultValue = (this.ParaSetInformation.PowerUnit == KW) ? "50" : "60";
            // P1-09 is kept as a whole number because ModifyParaSet and the file constructor read
            // it with Convert.ToInt32. Its range of 25 to 120 also sets P1-10's range, which
            // ModifyParaSet derives as 6 to 60 times P1-09.
            this.RangeParameters[0][(int)RI_G1.P109].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "120" : "120";
            this.RangeParameters[0][(int)RI_G1.P109].MinValue = "25";
            this.RangeParameters[0][(int)RI_G1.P109].ParameterUnit = HZ;
            this.RangeParameters[0][(int)RI_G1.P109].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P109].ParaNO = 9; //Belong to P1-09
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P110].DefaultValue = "0";
            // A value of 0 means speeds are shown in Hz; any other value switches P1-01, P1-02,
            // P1-11 and P2-02 to P2-10 to r/min in ModifyParaSet. The same test decides how
            // Convert_RangePara_DV_IV scales those speeds.
            this.RangeParameters[0][(int)RI_G1.P110].MaxValue = "7200";
            this.RangeParameters[0][(int)RI_G1.P110].MinValue = "0";
            this.RangeParameters[0][(int)RI_G1.P110].ParameterUnit = RPM;
            this.RangeParameters[0][(int)RI_G1.P110].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P110].ParaNO = 10; //Belong to P1-10
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P111].DefaultValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[0][(int)RI_G1.P111].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            // P1-11's minimum is its negated maximum, for example "-50.0". ModifyParaSet rebuilds
            // it the same way whenever P1-01 changes.
            this.RangeParameters[0][(int)RI_G1.P111].MinValue = "-" + this.RangeParameters[0][(int)RI_G1.P111].MaxValue;
            this.RangeParameters[0][(int)RI_G1.P111].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[0][(int)RI_G1.P111].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P111].ParaNO = 11; //Belong to P1-11
            //============================================================================
            this.RangeParameters[0][(int)RI_G1.P114].DefaultValue = "101";
            // The default 101 equals P2-37's default, so Judge_AccessCodeCorrect succeeds on a set
            // whose codes were never changed.
            this.RangeParameters[0][(int)RI_G1.P114].MaxValue = "30000";
            this.RangeParameters[0][(int)RI_G1.P114].MinValue = "0";
            this.RangeParameters[0][(int)RI_G1.P114].ParameterUnit = null;
            this.RangeParameters[0][(int)RI_G1.P114].GroupNO = 1; //Belong to group1
            this.RangeParameters[0][(int)RI_G1.P114].ParaNO = 14; //Belong to P1-14
            //============================================================================
        }

        //========================================Initialize_RP_G2==========================================================
        //--Summary:   Initialize Range Parameter of Group 2 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_RP_G2()
        {
            this.RangeParameters[1][(int)RI_G2.P201].DefaultValue = "0";
            this.RangeParameters[1][(int)RI_G2.P201].MaxValue = "23";
            this.RangeParameters[1][(int)RI_G2.P201].MinValue = "0";
            this.RangeParameters[1][(int)RI_G2.P201].ParameterUnit = null; //Unit is ""
            this.RangeParameters[1][(int)RI_G2.P201].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P201].ParaNO = 1; //Belong to P2-01
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P202].DefaultValue = "0.0";
            // P2-02 to P2-08 are symmetric around zero like P1-11, while P2-09 and P2-10 keep a
            // minimum of 0.0. ModifyParaSet preserves this split: its minimum loop for P1-01 stops
            // at P2-08, and P1-02 sets P2-09's minimum.
            this.RangeParameters[1][(int)RI_G2.P202].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P202].MinValue = "-" + this.RangeParameters[1][(int)RI_G2.P202].MaxValue;
            this.RangeParameters[1][(int)RI_G2.P202].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P202].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P202].ParaNO = 2; //Belong to P2-02
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P203].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P203].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P203].MinValue = "-" + this.RangeParameters[1][(int)RI_G2.P203].MaxValue;
            this.RangeParameters[1][(int)RI_G2.P203].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P203].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P203].ParaNO = 3; //Belong to P2-03
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P204].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P204].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P204].MinValue = "-" + this.RangeParameters[1][(int)RI_G2.P204].MaxValue;
            this.RangeParameters[1][(int)RI_G2.P204].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P204].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P204].ParaNO = 4; //Belong to P2-04
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P205].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P205].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P205].MinValue = "-" + this.RangeParameters[1][(int)RI_G2.P205].MaxValue;
            this.RangeParameters[1][(int)RI_G2.P205].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P205].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P205].ParaNO = 5; //Belong to P2-05
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P206].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P206].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P206].MinValue = "-" + this.RangeParameters[1][(int)RI_G2.P206].MaxValue;
            this.RangeParameters[1][(int)RI_G2.P206].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P206].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P206].ParaNO = 6; //Belong to P2-06
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P207].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P207].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P207].MinValue = "-" + this.RangeParameters[1][(int)RI_G2.P207].MaxValue;
            this.RangeParameters[1][(int)RI_G2.P207].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P207].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P207].ParaNO = 7; //Belong to P2-07
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P208].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P208].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P208].MinValue = "-" + this.RangeParameters[1][(int)RI_G2.P208].MaxValue;
            this.RangeParameters[1][(int)RI_G2.P208].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P208].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P208].ParaNO = 8; //Belong to P2-08
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P209].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P209].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P209].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P209].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P209].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P209].ParaNO = 9; //Belong to P2-09
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P210].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P210].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0";
            this.RangeParameters[1][(int)RI_G2.P210].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P210].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[1][(int)RI_G2.P210].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P210].ParaNO = 10; //Belong to P2-10
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P212H].DefaultValue = "100"; //100% Default
            this.RangeParameters[1][(int)RI_G2.P212H].MaxValue = "200"; //[P2-12L to 200]
            this.RangeParameters[1][(int)RI_G2.P212H].MinValue = "100"; //[100 to P2-12L]
            // P2-12 is split into two slots, H (100 to 200 %) and L (0 to 100 %). An edit of one
            // moves the other's bound in ModifyParaSet, and both are sent to the drive packed into
            // the H slot's internal value.
            this.RangeParameters[1][(int)RI_G2.P212H].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P212H].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P212H].ParaNO = 12; //Belong to P2-12
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P214H].DefaultValue = "100"; //100% Default
            this.RangeParameters[1][(int)RI_G2.P214H].MaxValue = "200"; //[P2-14 to 200]
            this.RangeParameters[1][(int)RI_G2.P214H].MinValue = "100"; //[100 to P2-14]
            // P2-14 is split into H and L slots in the same way as P2-12.
            this.RangeParameters[1][(int)RI_G2.P214H].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P214H].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P214H].ParaNO = 14; //Belong to P2-14
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P216].DefaultValue = "0.0";
            // Shown with one decimal and sent multiplied by 10.
            this.RangeParameters[1][(int)RI_G2.P216].MaxValue = "100.0";
            this.RangeParameters[1][(int)RI_G2.P216].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P216].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P216].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P216].ParaNO = 16; //Belong to P2-16
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P220].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P220].MaxValue = "60";
            this.RangeParameters[1][(int)RI_G2.P220].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P220].ParameterUnit = "s";
            this.RangeParameters[1][(int)RI_G2.P220].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P220].ParaNO = 20; //Belong to P2-20
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P221].DefaultValue = "0.000";
            // Three decimals: shown with F3 and sent to the drive multiplied by 1000, so "0.250"
            // becomes 250.
            this.RangeParameters[1][(int)RI_G2.P221].MaxValue = "30.000";
            this.RangeParameters[1][(int)RI_G2.P221].MinValue = "0.000";
            this.RangeParameters[1][(int)RI_G2.P221].ParameterUnit = null;
            this.RangeParameters[1][(int)RI_G2.P221].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P221].ParaNO = 21; //Belong to P2-21
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P225].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P225].MaxValue = "3000";
            this.RangeParameters[1][(int)RI_G2.P225].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P225].ParameterUnit = "s";
            this.RangeParameters[1][(int)RI_G2.P225].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P225].ParaNO = 25; //Belong to P2-25
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P227].DefaultValue = "1";
            this.RangeParameters[1][(int)RI_G2.P227].MaxValue = "63";
            this.RangeParameters[1][(int)RI_G2.P227].MinValue = "0";
            this.RangeParameters[1][(int)RI_G2.P227].ParameterUnit = null;
            this.RangeParameters[1][(int)RI_G2.P227].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P227].ParaNO = 27; //Belong to P2-27
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P229].DefaultValue = "100.0";
            this.RangeParameters[1][(int)RI_G2.P229].MaxValue = "500.0";
            this.RangeParameters[1][(int)RI_G2.P229].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P229].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P229].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P229].ParaNO = 29; //Belong to P2-29
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P231].DefaultValue = "100.0";
            // P2-31 and P2-34 carry one decimal. Sets from files of version 200 or older are
            // brought into this form by the readers appending ".0".
            this.RangeParameters[1][(int)RI_G2.P231].MaxValue = "500.0";
            this.RangeParameters[1][(int)RI_G2.P231].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P231].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P231].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P231].ParaNO = 31; //Belong to P2-31
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P232].DefaultValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P232].MaxValue = "500.0";
            this.RangeParameters[1][(int)RI_G2.P232].MinValue = "-500.0";
            this.RangeParameters[1][(int)RI_G2.P232].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P232].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P232].ParaNO = 32; //Belong to P2-32
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P234].DefaultValue = "100.0";
            this.RangeParameters[1][(int)RI_G2.P234].MaxValue = "500.0";
            this.RangeParameters[1][(int)RI_G2.P234].MinValue = "0.0";
            this.RangeParameters[1][(int)RI_G2.P234].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P234].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P234].ParaNO = 34; //Belong to P2-34
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P237].DefaultValue = "101";
            // Access code compared with P1-14 in Judge_AccessCodeCorrect. It accepts 0 to 9999,
            // while P1-14 accepts up to 30000.
            this.RangeParameters[1][(int)RI_G2.P237].MaxValue = "9999";
            this.RangeParameters[1][(int)RI_G2.P237].MinValue = "0";
            this.RangeParameters[1][(int)RI_G2.P237].ParameterUnit = null;
            this.RangeParameters[1][(int)RI_G2.P237].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P237].ParaNO = 37; //Belong to P2-37
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P214L].DefaultValue = "100";
            // The L parts use ParaNO 141 and 121 so that WriteParaSet_ConvertInternalValue can
            // recognise and skip them; their values come from unpacking the H slot. Both start at
            // 100, the lowest value the H parts allow.
            this.RangeParameters[1][(int)RI_G2.P214L].MaxValue = "100";
            this.RangeParameters[1][(int)RI_G2.P214L].MinValue = "0";
            this.RangeParameters[1][(int)RI_G2.P214L].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P214L].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P214L].ParaNO = 141; //Belong to P2-14
            //============================================================================
            this.RangeParameters[1][(int)RI_G2.P212L].DefaultValue = "100";
            this.RangeParameters[1][(int)RI_G2.P212L].MaxValue = "100";
            this.RangeParameters[1][(int)RI_G2.P212L].MinValue = "0";
            this.RangeParameters[1][(int)RI_G2.P212L].ParameterUnit = "%";
            this.RangeParameters[1][(int)RI_G2.P212L].GroupNO = 2; //Belong to group2
            this.RangeParameters[1][(int)RI_G2.P212L].ParaNO = 121; //Belong to P2-12
        }

        //========================================Initialize_RP_G3==========================================================
        //--Summary:   Initialize Range Parameter of Group 3 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_RP_G3()
        {
            // P3-01, P3-02 and P3-06 carry one decimal and are sent multiplied by 10.
            this.RangeParameters[2][(int)RI_G3.P301].DefaultValue = "2.0";
            this.RangeParameters[2][(int)RI_G3.P301].MaxValue = "30.0";
            this.RangeParameters[2][(int)RI_G3.P301].MinValue = "0.1";
            this.RangeParameters[2][(int)RI_G3.P301].ParameterUnit = null; //Unit is ""
            this.RangeParameters[2][(int)RI_G3.P301].GroupNO = 3; //Belong to group3
            this.RangeParameters[2][(int)RI_G3.P301].ParaNO = 1; //Belong to P3-01
            //============================================================================
            this.RangeParameters[2][(int)RI_G3.P302].DefaultValue = "1.0";
            this.RangeParameters[2][(int)RI_G3.P302].MaxValue = "30.0";
            this.RangeParameters[2][(int)RI_G3.P302].MinValue = "0.0";
            this.RangeParameters[2][(int)RI_G3.P302].ParameterUnit = "s";
            this.RangeParameters[2][(int)RI_G3.P302].GroupNO = 3; //Belong to group3
            this.RangeParameters[2][(int)RI_G3.P302].ParaNO = 2; //Belong to P3-02
            //============================================================================
            this.RangeParameters[2][(int)RI_G3.P303].DefaultValue = "0.00";
            // Two decimals, sent multiplied by 100, so "0.25" becomes 25.
            this.RangeParameters[2][(int)RI_G3.P303].MaxValue = "1.00";
            this.RangeParameters[2][(int)RI_G3.P303].MinValue = "0.00";
            this.RangeParameters[2][(int)RI_G3.P303].ParameterUnit = "s";
            this.RangeParameters[2][(int)RI_G3.P303].GroupNO = 3; //Belong to group3
            this.RangeParameters[2][(int)RI_G3.P303].ParaNO = 3; //Belong to P3-03
            //============================================================================
            this.RangeParameters[2][(int)RI_G3.P306].DefaultValue = "0.0";
            this.RangeParameters[2][(int)RI_G3.P306].MaxValue = "100.0";
            this.RangeParameters[2][(int)RI_G3.P306].MinValue = "0.0";
            this.RangeParameters[2][(int)RI_G3.P306].ParameterUnit = "%";
            this.RangeParameters[2][(int)RI_G3.P306].GroupNO = 3; //Belong to group3
            this.RangeParameters[2][(int)RI_G3.P306].ParaNO = 6; //Belong to P3-06
            //============================================================================
            this.RangeParameters[2][(int)RI_G3.P307].DefaultValue = "100";
            // P3-07 and P3-08 bound each other in ModifyParaSet (P3-08 never above P3-07). They
            // are compared with Convert.ToInt32, so their strings stay whole numbers.
            this.RangeParameters[2][(int)RI_G3.P307].MaxValue = "100";
            this.RangeParameters[2][(int)RI_G3.P307].MinValue = "0";
            this.RangeParameters[2][(int)RI_G3.P307].ParameterUnit = "%";
            this.RangeParameters[2][(int)RI_G3.P307].GroupNO = 3; //Belong to group3
            this.RangeParameters[2][(int)RI_G3.P307].ParaNO = 7; //Belong to P3-07
            //============================================================================
            this.RangeParameters[2][(int)RI_G3.P308].DefaultValue = "0";
            this.RangeParameters[2][(int)RI_G3.P308].MaxValue = "100";
            this.RangeParameters[2][(int)RI_G3.P308].MinValue = "0";
            this.RangeParameters[2][(int)RI_G3.P308].ParameterUnit = "%";
            this.RangeParameters[2][(int)RI_G3.P308].GroupNO = 3; //Belong to group3
            this.RangeParameters[2][(int)RI_G3.P308].ParaNO = 8; //Belong to P3-08
        }

        //========================================Initialize_RP_G4==========================================================
        //--Summary:   Initialize Range Parameter of Group 4 Status I
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_RP_G4()
        {
            this.RangeParameters[3][(int)RI_G4.P409].DefaultValue = "0.0"; //0.0Hz
            this.RangeParameters[3][(int)RI_G4.P409].MaxValue = (this.ParaSetInformation.PowerUnit == KW) ? "50.0" : "60.0"; //50.0Hz
            this.RangeParameters[3][(int)RI_G4.P409].MinValue = "0.0"; //0.0Hz
            // P4-09's maximum follows P1-09 and P4-10's maximum follows P1-07 once those are
            // edited. P4-10 is then derived from P4-09's share of its maximum.
            this.RangeParameters[3][(int)RI_G4.P409].ParameterUnit = HZ; //Unit is "Hz"
            this.RangeParameters[3][(int)RI_G4.P409].GroupNO = 4; //Belong to group4
            this.RangeParameters[3][(int)RI_G4.P409].ParaNO = 9; //Belong to P4-09
            //============================================================================
            this.RangeParameters[3][(int)RI_G4.P410].DefaultValue = "0"; //0V
            // P4-10's ceiling matches P1-07's initial default of 230 and is overwritten with
            // P1-07's value whenever that changes.
            this.RangeParameters[3][(int)RI_G4.P410].MaxValue = "230"; //230V
            this.RangeParameters[3][(int)RI_G4.P410].MinValue = "0";  //0V
            this.RangeParameters[3][(int)RI_G4.P410].ParameterUnit = "V";
            this.RangeParameters[3][(int)RI_G4.P410].GroupNO = 4; //Belong to group4
            this.RangeParameters[3][(int)RI_G4.P410].ParaNO = 10; //Belong to P4-10
        }

        //========================================Initialize_ListParameter==================================================
        //--Summary:   Initialize Para_VTC List Parameter
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        public override void Initialize_ListParameter(bool start)
        {
            // Same bracketing as Initialize_RangeParameter: the base runs with true, then the four
            // list fillers, then the base with false. The start argument is not used.
            base.Initialize_ListParameter(true);

            this.Initialize_LP_G1();
            this.Initialize_LP_G2();
            this.Initialize_LP_G3();
            this.Initialize_LP_G4();

            base.Initialize_ListParameter(false);
        }

        //========================================Initialize_NecessaryVariables=============================================
        //--Summary:   Initialize necessary variables for Para_VTC
        //--Parameter: void
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Initialize_NecessaryVariables()
        {
            //----------------------------Reserved parameters definition-----------------------------------
            this.ParaSetInformation.DriveType = 1;
            // Para_Reserved holds one array per parameter group, seven in all. Groups 1 to 3 get a
            // single -1 entry, and groups 4 to 7 get lists of parameter numbers.
            this.Para_Reserved[0] = new int[] { -1 };
            this.Para_Reserved[1] = new int[] { -1 };
            this.Para_Reserved[2] = new int[] { -1 };
            this.Para_Reserved[3] = new int[] { 1, 3, 4, 5, 6, 7, 8, 9, 10 };
            this.Para_Reserved[4] = new int[] { 1, 2, 4, 5, 6, 7, 8, 9 };
            this.Para_Reserved[5] = new int[] { 4, 5, 6 };
            this.Para_Reserved[6] = new int[] { 4, 14, 17, 18, 24 };
            //-----------Initialize number of range/list parameters and construct default descriptions-------------- 
            Para_Drive.Number_RP = new int[] { 10, 24, 6, 2 };
            // The counts are static members of Para_Drive, so every parameter set object shares
            // them, and the drive type constructed last defines them. Number_RP and Number_LP
            // equal the member counts of the RI and LI enums (10/8, 24/18, 6/4, 2/8). The first
            // four Number_AP entries are their sums per group (18, 42, 10, 10), the row counts
            // used by Get_ParaIndex.
            Para_Drive.Number_LP = new int[] { 8, 18, 4, 8 };
            Para_Drive.Number_AP = new int[] { 18, 42, 10, 10, 12, 12, 31 };
            // Description texts are fetched for this drive type. The loop covers indices 0 to 6,
            // the same seven groups as Para_Reserved and Number_AP.
            ImportLangText importLangText = new ImportLangText(this.DescriptionText_Default, this.ParaSetInformation.DriveType);
            for (int i = 0; i <= 6; ++i)
            {
                this.LangShortDescription_Default[i] = importLangText.Get_ShortDescription(i);
                this.LangLongDescription_Default[i] = importLangText.Get_LongDescription(i);
            }
        }

        //============================================Convert_RangePara_DV_IV=============================================
        //--Summary:   Convert current value in display value of parameters to internal value
        //--Parameter: GroupIndex--Group index of current Range Parameter
        //             ParaIndex--Parameter index of current Range Parameter
        //             DSPVersion--DSP version
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        public override void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion)
        {
            // Turns one range parameter's display string into the integer sent to the drive. Speed
            // parameters depend on P1-10: at 0 the Hz value is multiplied by sFactor; otherwise
            // the r/min value is multiplied by Pfactor and sFactor and divided by 60. Other
            // decimal values are scaled by 10, 100 or 1000 to whole steps. Every (int) cast
            // truncates toward zero instead of rounding.
            int sFactor; this.Get_S_P_Factor(out sFactor);
            switch (GroupIndex)
            {
                case 0: //Group 1
                    switch (ParaIndex)
                    {
                        case (int)RI_G1.P101:
                        case (int)RI_G1.P102:
                        case (int)RI_G1.P111:
                            // Worked example, assuming sFactor 10 and Pfactor 2: in Hz mode "50.0"
                            // gives 500. In r/min mode "1500" gives 1500 × 2 × 10 / 60 = 500, so
                            // both units reach the same internal value for the same speed.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
                                (Convert.ToInt32(this.RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0) ?
                                (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * sFactor) :
                                (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * this.ParaSetInformation.Pfactor * sFactor / 60.0);
                            break;
                        case (int)RI_G1.P103:
                        case (int)RI_G1.P104:
                        case (int)RI_G1.P108:
                            // One decimal for ramp times and P1-08, so "30.0" s becomes 300.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        default:
                            // Whole-number parameters go through Convert.ToInt32, which throws a
                            // FormatException for text such as "1.5". This path relies on
                            // Convert_Edit_String having formatted these values with F0
                            // beforehand.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 1: //Group 2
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
                            // P2-02 to P2-10 follow the same Hz/r-min rule as P1-01, keyed on
                            // P1-10 in group 1 rather than on anything in group 2.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue =
                                (Convert.ToInt32(this.RangeParameters[0][(int)RI_G1.P110].CurrentValue) == 0) ?
                                (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * sFactor) :
                                (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * this.ParaSetInformation.Pfactor * sFactor / 60.0);
                            break;
                        case (int)RI_G2.P216:
                        case (int)RI_G2.P220:
                        case (int)RI_G2.P225:
                        case (int)RI_G2.P229:
                        case (int)RI_G2.P231:
                        case (int)RI_G2.P232:
                        case (int)RI_G2.P234:
                            // P2-16, P2-20, P2-25, P2-29, P2-31, P2-32 and P2-34 carry one
                            // decimal; for example, "100.0" % becomes 1000.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        case (int)RI_G2.P221:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 1000);
                            break;
                        case (int)RI_G2.P212H:
                            // Packs L into the upper bits and H into the low byte: L/16 × 4096 +
                            // L%16 × 256 + H. Example: L 50, H 150 gives 3 × 4096 + 2 × 256 + 150
                            // = 12950. WriteParaSet_ConvertInternalValue reverses this.
                            this.RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue = Convert.ToInt32(this.RangeParameters[1][(int)RI_G2.P212L].CurrentValue) / 16 * 4096 + Convert.ToInt32(this.RangeParameters[1][(int)RI_G2.P212L].CurrentValue) % 16 * 256 + Convert.ToInt32(this.RangeParameters[1][(int)RI_G2.P212H].CurrentValue);
                            break;
                        case (int)RI_G2.P214H:
                            this.RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue = Convert.ToInt32(this.RangeParameters[1][(int)RI_G2.P214L].CurrentValue) / 16 * 4096 + Convert.ToInt32(this.RangeParameters[1][(int)RI_G2.P214L].CurrentValue) % 16 * 256 + Convert.ToInt32(this.RangeParameters[1][(int)RI_G2.P214H].CurrentValue);
                            break;
                        case (int)RI_G2.P214L:
                        // No internal value is produced for the L slots. Their content reaches the
                        // drive only through the H slot's packed value, which reads L's current
                        // text when H is converted.
                        case (int)RI_G2.P212L: //Packed together with P2-14/P2-12
                            break;
                        default:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 2: //Group 3
                    switch (ParaIndex)
                    {
                        case (int)RI_G3.P301:
                        case (int)RI_G3.P302:
                        case (int)RI_G3.P306:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        case (int)RI_G3.P303:
                            // P3-03 has two decimals, so "0.25" becomes 25.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 100);
                            break;
                        default:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
                case 3: //Group 4
                    switch (ParaIndex)
                    {
                        case (int)RI_G4.P409:
                            // P4-09 is always scaled by 10 and never by sFactor or Pfactor, unlike
                            // the group 1 and group 2 speeds.
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = (int)(Double.Parse(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue, MainForm.us.NumberFormat) * 10);
                            break;
                        default:
                            this.RangeParameters[GroupIndex][ParaIndex].InternalValue_CurrentValue = Convert.ToInt32(this.RangeParameters[GroupIndex][ParaIndex].CurrentValue);
                            break;
                    }
                    break;
            }
        }

        //============================================Convert_Edit_String=================================================
        //--Summary:   Convert format in edit box to be correct format
        //--Parameter: GroupIndex--Group index of current Range Parameter
        //             ParaIndex--Parameter index of current Range Parameter
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        private void Convert_Edit_String(int GroupIndex, int ParaIndex)
        {
            // Normalises the text of one range parameter before anything parses it. It reads the
            // current value, maximum, minimum and unit, rewrites them with the number of decimals
            // the parameter uses, and writes all three back. Every parse and format goes through
            // MainForm.us.NumberFormat, so a value formatted here parses again the same way in
            // Convert_RangePara_DV_IV and ModifyParaSet.
            string currentValue = this.ReadRangePara_Current_DV(GroupIndex, ParaIndex);
            string maxValue = this.ReadRangePara_Max_DV(GroupIndex, ParaIndex);
            string minValue = this.ReadRangePara_Min_DV(GroupIndex, ParaIndex);
            string unit = this.ReadRangePara_Unit(GroupIndex, ParaIndex);
            switch (GroupIndex)
            {
                case 0: //Group 1
                    switch (ParaIndex)
                    {
                        case (int)RI_G1.P101:
                        case (int)RI_G1.P102:
                        case (int)RI_G1.P111:
                            // In Hz, the current value, maximum and minimum of a speed get one
                            // decimal below magnitude 1000 and none from 1000 up; for example,
                            // "50" becomes "50.0" and "1500" stays "1500". In r/min, only the
                            // current value is rounded to a whole number, and the maximum and
                            // minimum are written back as read.
                            if (HZ == unit)
                            {
                                //In RPM mode, we need use whole number for P1-01/P1-02 & P2-02 ~ P2-09; In Hz mode, we need use 1 decimal for all
                                if (Single.Parse(currentValue, MainForm.us.NumberFormat) >= 1000 || Single.Parse(currentValue, MainForm.us.NumberFormat) <= -1000) { currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat)); }
                                else { currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat)); }
                                if (Single.Parse(maxValue, MainForm.us.NumberFormat) >= 1000 || Single.Parse(maxValue, MainForm.us.NumberFormat) <= -1000) { maxValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(maxValue, MainForm.us.NumberFormat)); }
                                else { maxValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(maxValue, MainForm.us.NumberFormat)); }
                                if (Single.Parse(minValue, MainForm.us.NumberFormat) >= 1000 || Single.Parse(minValue, MainForm.us.NumberFormat) <= -1000) { minValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(minValue, MainForm.us.NumberFormat)); }
                                else { minValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(minValue, MainForm.us.NumberFormat)); }
                            }
                            else
                            {
                                //In RPM mode, we need use whole number for P1-01/P1-02 & P2-02 ~ P2-09
                                currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat)); //RPM should be whole number
                            }
                            break;
                        case (int)RI_G1.P103:
                        case (int)RI_G1.P104:
                            // P1-03 and P1-04 are first rounded to one decimal, then values of 10
                            // or more lose the decimal: "5" becomes "5.0" and "15.3" becomes "15".
                            // The F1 format in the small branch leaves the text as it already is.
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            if (Single.Parse(currentValue, MainForm.us.NumberFormat) < 10)
                            {
                                currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            break;
                        case (int)RI_G1.P108:
                            // P1-08 always shows one decimal, for example "4" becomes "4.0".
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                        default:
                            // Every other group 1 value is rounded to a whole number, for example
                            // "7.6" to "8". This keeps the later Convert.ToInt32 calls on P1-07,
                            // P1-09, P1-10 and P1-14 from throwing.
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 1: //Group 2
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
                            // Group 2 speeds use the same Hz and r/min formatting as the group 1
                            // speeds.
                            if (HZ == unit)
                            {
                                if (Single.Parse(currentValue, MainForm.us.NumberFormat) >= 1000 || Single.Parse(currentValue, MainForm.us.NumberFormat) <= -1000) { currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat)); }
                                else { currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat)); }
                                if (Single.Parse(maxValue, MainForm.us.NumberFormat) >= 1000 || Single.Parse(maxValue, MainForm.us.NumberFormat) <= -1000) { maxValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(maxValue, MainForm.us.NumberFormat)); }
                                else { maxValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(maxValue, MainForm.us.NumberFormat)); }
                                if (Single.Parse(minValue, MainForm.us.NumberFormat) >= 1000 || Single.Parse(minValue, MainForm.us.NumberFormat) <= -1000) { minValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(minValue, MainForm.us.NumberFormat)); }
                                else { minValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(minValue, MainForm.us.NumberFormat)); }
                            }
                            else
                            {
                                currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat)); //RPM should be whole number
                            }
                            break;
                        case (int)RI_G2.P220:
                        case (int)RI_G2.P225:
                            // P2-20 and P2-25 follow the P1-03 rule: one decimal below 10, whole
                            // numbers from 10 up.
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            if (Single.Parse(currentValue, MainForm.us.NumberFormat) < 10)
                            {
                                currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            else
                            {
                                currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            }
                            break;
                        case (int)RI_G2.P216:
                        case (int)RI_G2.P229:
                        case (int)RI_G2.P231:
                        case (int)RI_G2.P232:
                        case (int)RI_G2.P234:
                            // Percentages with one decimal, for example "100" becomes "100.0".
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                        case (int)RI_G2.P221:
                            // Three decimals, for example "0.25" becomes "0.250".
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F3}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                        default:
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 2: //Group 3
                    switch (ParaIndex)
                    {
                        case (int)RI_G3.P301:
                        case (int)RI_G3.P302:
                        case (int)RI_G3.P306:
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                        case (int)RI_G3.P303:
                            // Two decimals, for example "0.5" becomes "0.50".
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F2}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                        default:
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
                case 3: //Group 4
                    switch (ParaIndex)
                    {
                        case (int)RI_G4.P409:
                            // P4-09 gets one decimal below 1000 and none from 1000 up, for both
                            // its current value and maximum. Its minimum is written back
                            // unchanged.
                            if (Single.Parse(currentValue, MainForm.us.NumberFormat) >= 1000) { currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat)); } //Use whole number for bigger than 1000 RPM
                            else { currentValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(currentValue, MainForm.us.NumberFormat)); }
                            if (Single.Parse(maxValue, MainForm.us.NumberFormat) >= 1000) { maxValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(maxValue, MainForm.us.NumberFormat)); } //Use whole number for bigger than 1000 RPM
                            else { maxValue = String.Format(MainForm.us.NumberFormat, "{0:F1}", Single.Parse(maxValue, MainForm.us.NumberFormat)); }
                            break;
                        default:
                            currentValue = String.Format(MainForm.us.NumberFormat, "{0:F0}", Single.Parse(currentValue, MainForm.us.NumberFormat));
                            break;
                    }
                    break;
            }

            // All three values are written back even where the maximum and minimum were not
            // reformatted, which simply stores them again as read.
            this.WriteRangePara_Current_DV(GroupIndex, ParaIndex, currentValue);
            this.WriteRangePara_Max_DV(GroupIndex, ParaIndex, maxValue);
            this.WriteRangePara_Min_DV(GroupIndex, ParaIndex, minValue);
        }

        //==========================================ModifyParaSet==========================================================
        //--Summary:   Modify value range for current parameter
        //--Parameter: GroupIndex--Group index of current Range Parameter/List Parameter
        //             ParaIndex--Parameter index of current Range Parameter/List Parameter
        //             RangeParaType--Flag to indicate whether current parameter is Range Parameter or List Parameter
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        public override void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType)
        {
            // Applies the consequences of an edit to one parameter. A range value is normalised
            // first, and its new value then moves the limits of dependent parameters and pulls
            // their values back inside. Several cases call ModifyParaSet again on a parameter they
            // changed, so one edit can cascade, for example P2-40, then P1-09, then P1-10, P1-01,
            // P1-02 and P4-09, then P4-10. A list edit acts on its new index.
            string currentValue = "";
            if (RangeParaType) //====================Range Parameter=====================
            {
                this.Convert_Edit_String(GroupIndex, ParaIndex); //Do some necessary conversion for current value in edit box
                // currentValue is read after normalisation, so the limits written below receive
                // the formatted text, for example "40.0" rather than "40".
                currentValue = this.ReadRangePara_Current_DV(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    //=================================Group 1======================
                    case 0:
                        switch (ParaIndex)
                        {
                            case (int)RI_G1.P101:
                                // P1-01 becomes the upper bound of P1-02, P1-11 and P2-02 to
                                // P2-10, and any value above it is pulled down to it. Example:
                                // P1-01 "40.0" with P2-03 at "45.0" leaves P2-03 at "40.0" with a
                                // maximum of "40.0".
                                this.WriteRangePara_Max_DV(0, (int)RI_G1.P102, currentValue);
                                this.WriteRangePara_Max_DV(0, (int)RI_G1.P111, currentValue); //Whenever modify P1-01, must modify P1-11 to limit the range of it
                                if (Single.Parse(this.ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) > Single.Parse(currentValue, MainForm.us.NumberFormat))
                                { this.WriteRangePara_Current_DV(0, (int)RI_G1.P111, currentValue); }
                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; i++) //Whenever modify P1-01, must modify P2-02 ~ P2-10 to limit the range of it
                                {
                                    this.WriteRangePara_Max_DV(1, i, currentValue);
                                    if (Single.Parse(this.ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) > Single.Parse(currentValue, MainForm.us.NumberFormat))
                                    { this.WriteRangePara_Current_DV(1, i, currentValue); }
                                }
                                this.WriteRangePara_Min_DV(0, (int)RI_G1.P111, "-" + this.ReadRangePara_Max_DV(0, (int)RI_G1.P111)); //Whenever modify P1-01, must modify P1-11 to limit the range of it
                                // The minimum is rebuilt from the maximum just written, so in the
                                // example P1-11 spans -40.0 to 40.0, and a value below the new
                                // minimum is raised to it.
                                if (Single.Parse(this.ReadRangePara_Current_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat) < Single.Parse(this.ReadRangePara_Min_DV(0, (int)RI_G1.P111), MainForm.us.NumberFormat))
                                { this.WriteRangePara_Current_DV(0, (int)RI_G1.P111, this.ReadRangePara_Min_DV(0, (int)RI_G1.P111)); }
                                for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P208; i++) //Whenever modify P1-01, must modify P2-02 ~ P2-08 to limit the range of it
                                {
                                    // Only P2-02 to P2-08 become symmetric. P2-09 and P2-10 keep
                                    // their own minimum, and for P2-09 that minimum is set by
                                    // P1-02.
                                    this.WriteRangePara_Min_DV(1, i, "-" + this.ReadRangePara_Max_DV(1, i));
                                    if (Single.Parse(this.ReadRangePara_Current_DV(1, i), MainForm.us.NumberFormat) < Single.Parse(this.ReadRangePara_Min_DV(1, i), MainForm.us.NumberFormat))
                                    { this.WriteRangePara_Current_DV(1, i, this.ReadRangePara_Min_DV(1, i)); }
                                }
                                break;
                            case (int)RI_G1.P102:
                                // P1-02 becomes the minimum of P1-01 and of P2-09. P2-09 is raised
                                // to P1-02 only when it is non-zero, so 0 remains a valid setting:
                                // with P1-02 at "10.0", a P2-09 of "5.0" becomes "10.0", but "0.0"
                                // stays.
                                this.WriteRangePara_Min_DV(0, (int)RI_G1.P101, currentValue);
                                this.WriteRangePara_Min_DV(1, (int)RI_G2.P209, currentValue); //Whenever modify P1-02, must modify P2-09 to limit the range of it
                                if (Single.Parse(this.ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) < Single.Parse(currentValue, MainForm.us.NumberFormat) &&
                                    Single.Parse(this.ReadRangePara_Current_DV(1, (int)RI_G2.P209), MainForm.us.NumberFormat) != 0)
                                    { this.WriteRangePara_Current_DV(1, (int)RI_G2.P209, currentValue); }
                                break;
                            case (int)RI_G1.P107:
                                // P4-10's maximum follows P1-07. The recursive call then reformats
                                // P4-10 and forces it to "0" if P4-09 is 0.
                                this.WriteRangePara_Max_DV(3, (int)RI_G4.P410, currentValue); //P4-10 is limited by motor rated voltage
                                this.ModifyParaSet(3, (int)RI_G4.P410, true);
                                break;
                            case (int)RI_G1.P109:
                                // Setting P1-10 to 0 and recursing converts any r/min speeds back
                                // to Hz first, so all limits below are written in Hz.
                                this.WriteRangePara_Current_DV(0, (int)RI_G1.P110, "0"); //Change to display Hz
                                this.ModifyParaSet(0, (int)RI_G1.P110, true);

                                // P1-10's range follows P1-09: the maximum is 60 × P1-09 capped at
                                // 7200, and the minimum is 6 × P1-09. Example: P1-09 = 50 gives
                                // 300 to 3000, and P1-09 = 120 gives 720 to 7200.
                                if ((Convert.ToInt32(currentValue) * 60) < 7200) { this.WriteRangePara_Max_DV(0, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(currentValue) * 60)); }
                                else { this.WriteRangePara_Max_DV(0, (int)RI_G1.P110, "7200"); }

                                this.WriteRangePara_Min_DV(0, (int)RI_G1.P110, Convert.ToString(Convert.ToInt32(currentValue) * 60 / 10));

                                // P1-01 takes the P1-09 value, and its maximum becomes the smaller
                                // of 5 × P1-09 and P1-09's own maximum. With P1-09 = 50 and a
                                // maximum of "120", 250 is not below 120, so P1-01's maximum
                                // becomes "120". The recursion below then reformats P1-01 and
                                // pushes the limits on.
                                this.WriteRangePara_Current_DV(0, (int)RI_G1.P101, currentValue);
                                if ((Convert.ToInt32(currentValue) * 5) < Convert.ToInt32(this.ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                { 
                                    this.WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(currentValue) * 5)); 
                                }
                                else
                                { 
                                    this.WriteRangePara_Max_DV(0, (int)RI_G1.P101, this.ReadRangePara_Max_DV(0, (int)RI_G1.P109)); 
                                }
                                this.ModifyParaSet(0, (int)RI_G1.P101, true); //Changing this will affect above parameters by system default

                                // P1-02 is reset to 0, and its recursive call lowers the minimums
                                // of P1-01 and P2-09 to that value.
                                this.WriteRangePara_Current_DV(0, (int)RI_G1.P102, "0");
                                this.ModifyParaSet(0, (int)RI_G1.P102, true); //Changing this will affect above parameters by system default

                                // P1-11 takes the P1-09 value; Convert_Edit_String turns, for
                                // example, "50" into "50.0". Its bounds were already set by the
                                // P1-01 recursion.
                                this.WriteRangePara_Current_DV(0, (int)RI_G1.P111, currentValue);
                                this.Convert_Edit_String(0, (int)RI_G1.P111); //Do some necessary conversion for current value in edit box
                                // P2-24's choices are rebuilt for the new P1-09 value, keeping the
                                // current selection.
                                this.Set_CorrectP224ParaList(Convert.ToInt32(currentValue), false, (int)LI_G2.P224);
                                // P4-09's maximum follows P1-09, and a larger P4-09 is pulled
                                // down. The final recursion recomputes P4-10 from the new ratio.
                                this.WriteRangePara_Max_DV(3, (int)RI_G4.P409, currentValue);
                                if (Single.Parse(this.ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat) > Single.Parse(currentValue, MainForm.us.NumberFormat))
                                { this.WriteRangePara_Current_DV(3, (int)RI_G4.P409, currentValue); }
                                this.Convert_Edit_String(3, (int)RI_G4.P409); //Do some necessary conversion for current value in edit box
                                this.ModifyParaSet(3, (int)RI_G4.P409, true);
                                break;
                            case (int)RI_G1.P110: //Range 0 ~ 7200 RPM
                                // A value of 0 selects Hz. If the speeds are still in r/min, they
                                // are converted with Pfactor, relabelled HZ and reformatted to one
                                // decimal; if they are already in Hz, nothing changes.
                                if (Convert.ToInt32(currentValue) == 0)
                                {
                                    if (RPM == this.ReadRangePara_Unit(0, (int)RI_G1.P101)) //Change from r/min to Hz for [P1-01 P1-02 P1-11 P2-02 ~ P2-10]
                                    {
                                        this.Convert_rpm_Hz(0, (int)RI_G1.P101, this.ParaSetInformation.Pfactor);
                                        this.Convert_rpm_Hz(0, (int)RI_G1.P102, this.ParaSetInformation.Pfactor);
                                        this.Convert_rpm_Hz(0, (int)RI_G1.P111, this.ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; ++i) { this.Convert_rpm_Hz(1, i, this.ParaSetInformation.Pfactor); }

                                        this.WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, HZ);
                                        this.WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, HZ);
                                        this.WriteRangePara_ParameterUnit(0, (int)RI_G1.P111, HZ);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; ++i) { this.WriteRangePara_ParameterUnit(1, i, HZ); }

                                        this.Convert_Edit_String(0, (int)RI_G1.P101);
                                        this.Convert_Edit_String(0, (int)RI_G1.P102);
                                        this.Convert_Edit_String(0, (int)RI_G1.P111);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; ++i) { this.Convert_Edit_String(1, i); }
                                    }
                                }
                                else
                                {
                                    // A non-zero value selects r/min, and Pfactor is copied before
                                    // Get_S_P_Factor runs. Speeds still in Hz are converted with
                                    // Pfactor and relabelled RPM. Speeds already in r/min are
                                    // converted back to Hz with the copy and forward again with
                                    // ParaSetInformation.Pfactor as it stands after the call, so
                                    // any new Pfactor is applied to them.
                                    int curSFactor = this.ParaSetInformation.Pfactor;
                                    int sFactor; this.Get_S_P_Factor(out sFactor);
                                    if (HZ == this.ReadRangePara_Unit(0, (int)RI_G1.P101)) //Change from Hz to r/min for [P1-01 P1-02 P1-11 P2-02 ~ P2-10]
                                    {
                                        this.Convert_Hz_rpm(0, (int)RI_G1.P101, this.ParaSetInformation.Pfactor);
                                        this.Convert_Hz_rpm(0, (int)RI_G1.P102, this.ParaSetInformation.Pfactor);
                                        this.Convert_Hz_rpm(0, (int)RI_G1.P111, this.ParaSetInformation.Pfactor);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; ++i) { this.Convert_Hz_rpm(1, i, this.ParaSetInformation.Pfactor); }

                                        this.WriteRangePara_ParameterUnit(0, (int)RI_G1.P101, RPM);
                                        this.WriteRangePara_ParameterUnit(0, (int)RI_G1.P102, RPM);
                                        this.WriteRangePara_ParameterUnit(0, (int)RI_G1.P111, RPM);
                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; ++i) { this.WriteRangePara_ParameterUnit(1, i, RPM); }
                                    }
                                    else
                                    {
                                        this.Convert_rpm_Hz(0, (int)RI_G1.P101, curSFactor);
                                        this.Convert_Hz_rpm(0, (int)RI_G1.P101, this.ParaSetInformation.Pfactor);
                                        this.Convert_rpm_Hz(0, (int)RI_G1.P102, curSFactor);
                                        this.Convert_Hz_rpm(0, (int)RI_G1.P102, this.ParaSetInformation.Pfactor);
                                        this.Convert_rpm_Hz(0, (int)RI_G1.P111, curSFactor);
                                        this.Convert_Hz_rpm(0, (int)RI_G1.P111, this.ParaSetInformation.Pfactor);

                                        for (int i = (int)RI_G2.P202; i <= (int)RI_G2.P210; ++i)
                                        {
                                            this.Convert_rpm_Hz(1, i, curSFactor);
                                            this.Convert_Hz_rpm(1, i, this.ParaSetInformation.Pfactor);
                                        }
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    //=================================Group 2======================
                    case 1:
                        switch (ParaIndex)
                        {
                            case (int)RI_G2.P212H:
                                // The H part is the upper bound of the L part: L's maximum becomes
                                // H, and a larger L is reduced. For example, H 150 caps L at 150.
                                this.WriteRangePara_Max_DV(1, (int)RI_G2.P212L, currentValue);
                                if (Single.Parse(this.ReadRangePara_Current_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat) > Single.Parse(this.ReadRangePara_Max_DV(1, (int)RI_G2.P212L), MainForm.us.NumberFormat))
                                    { this.WriteRangePara_Current_DV(1, (int)RI_G2.P212L, this.ReadRangePara_Max_DV(1, (int)RI_G2.P212L)); }
                                break;
                            case (int)RI_G2.P212L:
                                // The L part is the lower bound of H: H's minimum becomes L, and a
                                // smaller H is raised to it.
                                this.WriteRangePara_Min_DV(1, (int)RI_G2.P212H, currentValue);
                                if (Single.Parse(this.ReadRangePara_Current_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat) < Single.Parse(this.ReadRangePara_Min_DV(1, (int)RI_G2.P212H), MainForm.us.NumberFormat))
                                    { this.WriteRangePara_Current_DV(1, (int)RI_G2.P212H, this.ReadRangePara_Min_DV(1, (int)RI_G2.P212H)); }
                                break;
                            case (int)RI_G2.P214H:
                                // Same pairing for P2-14: H caps L.
                                this.WriteRangePara_Max_DV(1, (int)RI_G2.P214L, currentValue);
                                if (Single.Parse(this.ReadRangePara_Current_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat) > Single.Parse(this.ReadRangePara_Max_DV(1, (int)RI_G2.P214L), MainForm.us.NumberFormat))
                                        { this.WriteRangePara_Current_DV(1, (int)RI_G2.P214L, this.ReadRangePara_Max_DV(1, (int)RI_G2.P214L)); }
                                break;
                            case (int)RI_G2.P214L:
                                // L sets H's minimum and raises a smaller H.
                                this.WriteRangePara_Min_DV(1, (int)RI_G2.P214H, currentValue);
                                if (Single.Parse(this.ReadRangePara_Current_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat) < Single.Parse(this.ReadRangePara_Min_DV(1, (int)RI_G2.P214H), MainForm.us.NumberFormat))
                                        { this.WriteRangePara_Current_DV(1, (int)RI_G2.P214H, this.ReadRangePara_Min_DV(1, (int)RI_G2.P214H)); }
                                break;
                            default:
                                break;
                        }
                        break;
                    //=================================Group 3======================
                    case 2:
                        switch (ParaIndex)
                        {
                            case (int)RI_G3.P307:
                                // P3-08 may not exceed P3-07, and P3-07 may not drop below P3-08.
                                // The comparisons use Convert.ToInt32, which works because
                                // Convert_Edit_String formats both as whole numbers.
                                this.WriteRangePara_Max_DV(2, (int)RI_G3.P308, currentValue);
                                if (Convert.ToInt32(this.ReadRangePara_Current_DV(2, (int)RI_G3.P308)) > Convert.ToInt32(this.ReadRangePara_Max_DV(2, (int)RI_G3.P308)))
                                    { this.WriteRangePara_Current_DV(2, (int)RI_G3.P308, this.ReadRangePara_Max_DV(2, (int)RI_G3.P308)); }
                                break;
                            case (int)RI_G3.P308:
                                this.WriteRangePara_Min_DV(2, (int)RI_G3.P307, currentValue);
                                if (Convert.ToInt32(this.ReadRangePara_Current_DV(2, (int)RI_G3.P307)) < Convert.ToInt32(this.ReadRangePara_Min_DV(2, (int)RI_G3.P307)))
                                    { this.WriteRangePara_Current_DV(2, (int)RI_G3.P307, this.ReadRangePara_Min_DV(2, (int)RI_G3.P307)); }
                                break;
                            default:
                                break;
                        }
                        break;
                    //=================================Group 4======================
                    case 3:
                        switch (ParaIndex)
                        {
                            case (int)RI_G4.P409:
                                // P4-10 is scaled by P4-09's share of its maximum and truncated:
                                // P4-09 at 25.0 of 50.0 with a P4-10 maximum of 230 gives
                                // (int)(0.5 × 230) = 115. P4-10's maximum is read with
                                // Convert.ToInt32, and it stays whole because it is copied from
                                // the F0-formatted P1-07.
                                this.WriteRangePara_Current_DV(3, (int)RI_G4.P410, Convert.ToString((int)(((Double.Parse(currentValue, MainForm.us.NumberFormat) / Double.Parse(this.ReadRangePara_Max_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat)) * Convert.ToInt32(this.ReadRangePara_Max_DV(3, (int)RI_G4.P410))))));
                                break;
                            case (int)RI_G4.P410: //Set P4-10 to 0 when P4-09 is 0
                                // Whatever P4-10 was edited to, it is forced back to "0" while
                                // P4-09 is 0.0.
                                if (0.0 == Double.Parse(this.ReadRangePara_Current_DV(3, (int)RI_G4.P409), MainForm.us.NumberFormat)) { this.WriteRangePara_Current_DV(3, (int)RI_G4.P410, "0"); }
                                break;
                            default:
                                break;
                        }
                        break;
                }
            }
            else //==================List Parameter===============
            {
                // For list parameters the selected text is read, but the cases below work from
                // indices and other parameters. Groups 1, 3 and 4 get no follow-up.
                currentValue = this.ReadListPara_CurrentSelection(GroupIndex, ParaIndex);
                switch (GroupIndex)
                {
                    case 0: //Do nothing
                        break;
                    case 1:
                        switch (ParaIndex)
                        {
                            case (int)LI_G2.P224:
                                // A P2-24 change resets P1-09's maximum to 120 and recomputes
                                // P1-01's maximum as the smaller of 5 × P1-09 and 120. When speeds
                                // are shown in r/min, P1-01 is converted to Hz for this and back
                                // afterwards, so the limit is written in Hz and converted along
                                // with the value.
                                this.WriteRangePara_Max_DV(0, (int)RI_G1.P109, "120");
                                if (HZ != this.ReadRangePara_Unit(0, (int)RI_G1.P101))
                                {
                                    this.Convert_rpm_Hz(0, (int)RI_G1.P101, this.ParaSetInformation.Pfactor);
                                    if (Convert.ToInt32(this.ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5 < Convert.ToInt32(this.ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                    { this.WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(this.ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5)); }
                                    else
                                    { this.WriteRangePara_Max_DV(0, (int)RI_G1.P101, this.ReadRangePara_Max_DV(0, (int)RI_G1.P109)); }
                                    this.Convert_Hz_rpm(0, (int)RI_G1.P101, this.ParaSetInformation.Pfactor);
                                }
                                else if (Convert.ToInt32(this.ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5 < Convert.ToInt32(this.ReadRangePara_Max_DV(0, (int)RI_G1.P109)))
                                { this.WriteRangePara_Max_DV(0, (int)RI_G1.P101, Convert.ToString(Convert.ToInt32(this.ReadRangePara_Current_DV(0, (int)RI_G1.P109)) * 5)); }
                                else
                                { this.WriteRangePara_Max_DV(0, (int)RI_G1.P101, this.ReadRangePara_Max_DV(0, (int)RI_G1.P109)); }

                                // If P1-01 now exceeds its maximum, it is set to the maximum and
                                // propagated through the P1-01 case. The final Convert_Edit_String
                                // reformats it either way.
                                if (Single.Parse(this.ReadRangePara_Current_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat) > Single.Parse(this.ReadRangePara_Max_DV(0, (int)RI_G1.P101), MainForm.us.NumberFormat))
                                {
                                    this.WriteRangePara_Current_DV(0, (int)RI_G1.P101, this.ReadRangePara_Max_DV(0, (int)RI_G1.P101));
                                    this.ModifyParaSet(0, (int)RI_G1.P101, true);
                                }
                                this.Convert_Edit_String(0, (int)RI_G1.P101);
                                break;
                            case (int)LI_G2.P211:
                                // Choices 4 and 6 limit P2-12H to 100 %, and choice 5 allows 200
                                // %; the other choices leave the maximum as it was. H is then
                                // reset to 100, and the recursive call sets L's maximum to 100,
                                // pulling L down if needed.
                                switch (ReadListPara_CurrentIndex(1, (int)LI_G2.P211))
                                {
                                    case 4:
                                    case 6:
                                        this.WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "100");
                                        break;
                                    case 5:
                                        this.WriteRangePara_Max_DV(1, (int)RI_G2.P212H, "200");
                                        break;
                                    default:
                                        break;
                                }
                                this.WriteRangePara_Current_DV(1, (int)RI_G2.P212H, "100"); //Keep default without consider previous value
                                this.ModifyParaSet(1, (int)RI_G2.P212H, true);
                                break;
                            case (int)LI_G2.P213:
                                // Same rule for P2-13 and the P2-14 pair: indices 4 and 6 give
                                // 100, index 5 gives 200, and H restarts at 100.
                                switch (ReadListPara_CurrentIndex(1, (int)LI_G2.P213))
                                {
                                    case 4:
                                    case 6:
                                        this.WriteRangePara_Max_DV(1, (int)RI_G2.P214H, "100");
                                        break;
                                    case 5:
                                        this.WriteRangePara_Max_DV(1, (int)RI_G2.P214H, "200");
                                        break;
                                    default:
                                        break;
                                }
                                this.WriteRangePara_Current_DV(1, (int)RI_G2.P214H, "100"); //Keep default without consider previous value
                                this.ModifyParaSet(1, (int)RI_G2.P214H, true);
                                break;
                            case (int)LI_G2.P240: //Power rating select
                                {
                                    // Selecting a power rating rebuilds the dependent set. Size
                                    // and voltage are recomputed from the new entry, and P1-09 is
                                    // set back to its default and propagated, which resets P1-10,
                                    // P1-01, P1-02, P1-11 and P4-09. P2-24 is then rebuilt with
                                    // its default selected, and the P2-24 handler recomputes
                                    // P1-01's maximum.
                                    ParaSetInformation.Size = Get_SizeNO(); //Calculate correct size according P120 value
                                    ParaSetInformation.Voltage = Get_Voltage(); //Calculate correct voltage according P120 value
                                    WriteRangePara_Current_DV(0, (int)RI_G1.P109, ReadRangePara_Default_DV(0, (int)RI_G1.P109));
                                    ModifyParaSet(0, (int)RI_G1.P109, true);
                                    Set_CorrectP224ParaList(Convert.ToInt32(ReadRangePara_Current_DV(0, (int)RI_G1.P109)), true, (int)LI_G2.P224);
                                    ModifyParaSet(1, (int)LI_G2.P224, false);
                                    // The motor voltage is taken from the displayed text: "230"
                                    // anywhere in it selects 230 with a maximum of 250, "600"
                                    // selects 575 with 600, and anything else selects 400 (kW) or
                                    // 460 (HP) with 500. P1-07 is then propagated so that P4-10's
                                    // maximum follows.
                                    string PowerRating = this.Get_PowerRatingText();
                                    if (-1 != PowerRating.IndexOf("230"))
                                    {
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P107, "230");
                                        WriteRangePara_Default_DV(0, (int)RI_G1.P107, "230");
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P107, "250");
                                    }
                                    else if (-1 != PowerRating.IndexOf("600"))
                                    {
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P107, "575");
                                        WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P107, "600");
                                    }
                                    else //400V and 460V
                                    {
                                        string voltageVal = (ParaSetInformation.PowerUnit == KW) ? "400" : "460";
                                        WriteRangePara_Current_DV(0, (int)RI_G1.P107, voltageVal);
                                        WriteRangePara_Default_DV(0, (int)RI_G1.P107, voltageVal);
                                        WriteRangePara_Max_DV(0, (int)RI_G1.P107, "500");
                                    }
                                    ModifyParaSet(0, (int)RI_G1.P107, true);

                                    // P1-08's limits come from the RatingData row at the same
                                    // index as the selection. The Size 2 3.7kW 600V entry (index
                                    // 9) is the one exception: its maximum is 6.1, while the
                                    // default and current value are 5.8 and the minimum is 1.2.
                                    // The kW list is used for the comparison even in HP mode,
                                    // relying on the shared order.
                                    int index = ReadListPara_CurrentIndex(1, (int)LI_G2.P240);
                                    if ("Size 2 3.7kW 600V 3 phase output" == PowerRatingList_kW[index]) { this.WriteRangePara_Max_DV(0, (int)RI_G1.P108, "6.1"); }
                                    else { this.WriteRangePara_Max_DV(0, (int)RI_G1.P108, this.RatingData[index][0]); }
                                    this.WriteRangePara_Min_DV(0, (int)RI_G1.P108, this.RatingData[index][1]);
                                    this.WriteRangePara_Current_DV(0, (int)RI_G1.P108, this.RatingData[index][0]);
                                    this.WriteRangePara_Default_DV(0, (int)RI_G1.P108, this.RatingData[index][0]);
                                }
                                break;
                        }
                        break;
                    case 2: //Do nothing
                        break;
                    case 3: //Do nothing
                        break;
                }
            }
        }

        //========================================Judge_AccessCodeCorrect===============================================
        //--Summary:   Judge whether access code is correct
        //--Parameter: void
        //--Return:    Return true indicate correct otherwise false
        //------------------------------------------------------------------------------------------------------------
        public override bool Judge_AccessCodeCorrect()
        {
            // The code is accepted when P1-14 equals P2-37 or equals the shared CommonAccCode.
            // Both defaults are 101, so an unchanged set passes. Convert.ToInt32 throws if either
            // text is not a whole number.
            int g1Val = Convert.ToInt32(this.ReadRangePara_Current_DV(0, (int)RI_G1.P114));
            int g2Val = Convert.ToInt32(this.ReadRangePara_Current_DV(1, (int)RI_G2.P237));
            if (g1Val == g2Val || g1Val == CommonAccCode) //Config code is correct
            {
                return true;
            }
            return false;
        }

        //==========================================ReadExtraPara_DV=======================================================
        //--Summary:   Overload ReadExtraPara_DV method to read some useful values
        //--Parameter: GroupIndex--Group index of current Range Parameter
        //             ParaIndex--Parameter index of current Range Parameter
        //--Return:    String value got from specify GroupIndex and ParaNO according internal index
        //------------------------------------------------------------------------------------------------------------
        public override string ReadExtraPara_DV(int GroupIndex, int ParaIndex)
        {
            // Formats two extra values itself and hands every other combination to
            // base.ReadExtraPara_DV. GroupIndex 1, index 8 is a value in tenths shown with one
            // decimal and a percent sign, so 453 reads as 45.3 followed by "%". GroupIndex 2,
            // index 12 takes Group0_Parameters_IV and appends "V rms ph-ph".
            switch (GroupIndex)
            {
                case 1:
                    switch (ParaIndex)
                    {
                        case 8:
                            return String.Format("{0:F1}", ((Double)this.Group5_6_Parameters_IV[GroupIndex][ParaIndex] / 10)) + "%";
                        default:
                            break;
                    }
                    break;
                case 2:
                    switch (ParaIndex)
                    {
                        case 12:
                            return this.Group0_Parameters_IV[ParaIndex] + "V rms ph-ph";
                        default:
                            break;
                    }
                    break;
            }
            return base.ReadExtraPara_DV(GroupIndex, ParaIndex);
        }


        public override string Get_P110Value()
        {
            // Returns P1-10 as displayed text, where "0" means speeds are shown in Hz.
            return this.ReadRangePara_Current_DV(0, (int)RI_G1.P110);
        }

        public override string Get_P109Value()
        {
            // Returns P1-09 as displayed text, a whole number of Hz.
            return this.ReadRangePara_Current_DV(0, (int)RI_G1.P109);
        }

        //==========================================WriteParaSet_ConvertInternalValue======================================
        //--Summary:   Convert internal values read from drive to display values
        //--Parameter: DSPVersion--DSP version
        //--Return:    void
        //------------------------------------------------------------------------------------------------------------
        public override void WriteParaSet_ConvertInternalValue(int DSPVersion)
        {
            // Turns the integers read from the drive into display strings. The raw P2-40 data are
            // decoded first into a PowerRating whose unit, voltage and size replace those in
            // ParaSetInformation. The frequency default, the P2-24 list and the P2-40 list chosen
            // below all depend on those three values.
            Para_Drive.PowerRating powerRating = default(Para_Drive.PowerRating);
            SerialCommunication.Get_PowerRating(this.ListParameters[1][(int)LI_G2.P240].Decimal, this.ListParameters[1][(int)LI_G2.P240].Boundary,
                                                this.ListParameters[1][(int)LI_G2.P240].InternalValue_CurrentValue, this.ListParameters[1][(int)LI_G2.P240].DisplaySymbol,
                                                ref powerRating, DSPVersion);
            this.ParaSetInformation.PowerUnit = powerRating.PowerUnit;
            this.ParaSetInformation.Voltage = powerRating.Voltage;
            this.ParaSetInformation.Size = powerRating.Size;

            // P1-09's default follows the decoded unit. P1-09 and P1-10 are converted before
            // sFactor is fetched and before the loop, and the loop converts them again through the
            // normal path.
            this.RangeParameters[0][(int)RI_G1.P109].DefaultValue = (this.ParaSetInformation.PowerUnit == KW) ? "50" : "60";
            this.Convert_Range_IV_DV_Normal(0, (int)RI_G1.P109);
            this.Convert_Range_IV_DV_Normal(0, (int)RI_G1.P110);
            int sFactor; this.Get_S_P_Factor(out sFactor);

            // Walks the four groups and dispatches on each entry's GroupNO and ParaNO fields
            // rather than on enum slots. The numbers assigned in the Initialize_ methods therefore
            // decide which conversion each parameter gets.
            for (int i = 0; i < 4; ++i)
            {
                //============================Range Parameter============================
                for (int j = 0; j < this.RangeParameters[i].Length; ++j)
                {
                    switch (this.RangeParameters[i][j].GroupNO)
                    {
                        case 1:
                            switch (this.RangeParameters[i][j].ParaNO)
                            {
                                // P1-01, P1-02 and P1-11 are speeds, scaled back with the same
                                // sFactor used on the way to the drive.
                                case 1:
                                case 2:
                                case 11: //Speed values
                                    this.Convert_Range_IV_DV_SpeedValue(i, j, sFactor);
                                    break;
                                default:
                                    this.Convert_Range_IV_DV_Normal(i, j);
                                    break;
                            }
                            break;
                        case 2:
                            switch (this.RangeParameters[i][j].ParaNO)
                            {
                                // 121 and 141 are the L halves. They receive their values from the
                                // unpacking in the H cases below.
                                case 121:
                                case 141: //Unpacked together with P2-12/P2-14
                                    break;
                                case 14:
                                    {
                                        // Reverses the packing in Convert_RangePara_DV_IV: 12950
                                        // gives L = 12950/4096 × 16 + 662/256 = 48 + 2 = 50 and H
                                        // = 662 % 256 = 150. H's maximum comes from the drive's
                                        // internal maximum, and L's maximum is set to H so the
                                        // pair's bound holds.
                                        int internalValue = this.RangeParameters[1][(int)RI_G2.P214H].InternalValue_CurrentValue;
                                        int valueL = internalValue / 4096 * 16 + internalValue % 4096 / 256;
                                        int valueH = internalValue % 4096 % 256;
                                        this.RangeParameters[1][(int)RI_G2.P214H].CurrentValue = valueH.ToString();
                                        this.RangeParameters[1][(int)RI_G2.P214L].CurrentValue = valueL.ToString();
                                        this.RangeParameters[1][(int)RI_G2.P214H].MaxValue = this.RangeParameters[1][(int)RI_G2.P214H].InternalValue_MaxValue.ToString();
                                        this.RangeParameters[1][(int)RI_G2.P214L].MaxValue = this.RangeParameters[1][(int)RI_G2.P214H].CurrentValue;
                                    }
                                    break;
                                case 12:
                                    {
                                        // Same unpacking for the P2-12 pair.
                                        int internalValue = this.RangeParameters[1][(int)RI_G2.P212H].InternalValue_CurrentValue;
                                        int valueL = internalValue / 4096 * 16 + internalValue % 4096 / 256;
                                        int valueH = internalValue % 4096 % 256;
                                        this.RangeParameters[1][(int)RI_G2.P212H].CurrentValue = valueH.ToString();
                                        this.RangeParameters[1][(int)RI_G2.P212L].CurrentValue = valueL.ToString();
                                        this.RangeParameters[1][(int)RI_G2.P212H].MaxValue = this.RangeParameters[1][(int)RI_G2.P212H].InternalValue_MaxValue.ToString();
                                        this.RangeParameters[1][(int)RI_G2.P212L].MaxValue = this.RangeParameters[1][(int)RI_G2.P212H].CurrentValue;
                                    }
                                    break;
                                // P2-02 to P2-10 are speeds and use the speed conversion like
                                // P1-01.
                                case 2:
                                case 3:
                                case 4:
                                case 5:
                                case 6:
                                case 7:
                                case 8:
                                case 9:
                                case 10: //Speed values
                                    this.Convert_Range_IV_DV_SpeedValue(i, j, sFactor);
                                    break;
                                default:
                                    this.Convert_Range_IV_DV_Normal(i, j);
                                    break;
                            }
                            break;
                        default:
                            this.Convert_Range_IV_DV_Normal(i, j);
                            break;
                    }
                }

                //============================List Parameter=============================
                for (int j = 0; j < this.ListParameters[i].Length; ++j)
                {
                    switch (this.ListParameters[i][j].GroupNO)
                    {
                        case 1:
                            switch (this.ListParameters[i][j].ParaNO)
                            {
                                // The title row keeps its fixed single entry.
                                case 13: //Trip log title
                                    break;
                                // P1-13's internal value holds four 4-bit trip codes, the highest
                                // for entry 4 and the lowest for entry 1, and each becomes the
                                // index into that entry's 16 texts. Example: 4660 (hex 1234) gives
                                // entry 4 = 1, entry 3 = 564/256 = 2, entry 2 = 52/16 = 3 and
                                // entry 1 = 4.
                                case 134:
                                    this.ListParameters[i][j].CurrentIndex = this.ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue / 4096;
                                    break;
                                case 133:
                                    this.ListParameters[i][j].CurrentIndex = this.ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 / 256;
                                    break;
                                case 132:
                                    this.ListParameters[i][j].CurrentIndex = this.ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 / 16;
                                    break;
                                case 131:
                                    this.ListParameters[i][j].CurrentIndex = this.ListParameters[0][(int)LI_G1.P1130].InternalValue_CurrentValue % 4096 % 256 % 16;
                                    break;
                                default:
                                    this.ListParameters[i][j].CurrentIndex = this.ListParameters[i][j].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        case 2:
                            switch (this.ListParameters[i][j].ParaNO)
                            {
                                case 24:
                                    // After taking the drive's index, the list is rebuilt for the
                                    // decoded size and voltage and for the P1-09 value converted
                                    // above, keeping that index.
                                    this.ListParameters[i][j].CurrentIndex = this.ListParameters[i][j].InternalValue_CurrentValue;
                                    this.Set_CorrectP224ParaList(Convert.ToInt32(this.ReadRangePara_Current_DV(0, (int)RI_G1.P109)), false, (int)LI_G2.P224);
                                    break;
                                case 39: //Run time
                                    // With the hour display symbol, the value is whole hours, so
                                    // 125 gives "125h". Otherwise the high byte is hours and the
                                    // low byte minutes, read as four 4-bit digits: 2590 gives
                                    // digits 0, 10, 1 and 14, so 0 × 16 + 10 hours and 1 × 16 + 14
                                    // minutes, "10 h 30 m".
                                    if (Para_Drive.DISPLAYSYMBOL_HOUR == this.ListParameters[i][j].DisplaySymbol)
                                    {
                                        this.ListParameters[i][j].ParameterList[0] = this.ListParameters[i][j].InternalValue_CurrentValue.ToString() + "h";
                                    }
                                    else
                                    {
                                        int internalValue = this.ListParameters[i][j].InternalValue_CurrentValue;
                                        int[] digits = new int[] { internalValue / 4096, internalValue % 4096 / 256, internalValue % 4096 % 256 / 16, internalValue % 4096 % 256 % 16 };
                                        this.ListParameters[i][j].ParameterList[0] = Convert.ToString(digits[0] * 16 + digits[1]) + " h " + Convert.ToString(digits[2] * 16 + digits[3]) + " m";
                                    }
                                    break;
                                case 40: //Power rating
                                    {
                                        // The list follows the decoded unit, and the decoded
                                        // pieces are assembled into a text that must equal an
                                        // entry exactly. If PowerValue is "7.5", PowerUnit "kW"
                                        // and Voltage "400V", the text is "Size 3 7.5kW 400V 3
                                        // phase output" for size 3. A match sets the index and the
                                        // P1-08 and P1-07 defaults; with no match, the index and
                                        // defaults stay as they were.
                                        this.ListParameters[1][(int)LI_G2.P240].ParameterList = (this.ParaSetInformation.PowerUnit == KW) ? this.PowerRatingList_kW : this.PowerRatingList_HP;
                                        string powerText = "Size " + powerRating.Size + " " + powerRating.PowerValue + powerRating.PowerUnit + " " + powerRating.Voltage + " 3 phase output";
                                        for (int k = 0; k < this.ListParameters[1][(int)LI_G2.P240].ParameterList.Length; ++k)
                                        {
                                            if (powerText == this.ListParameters[1][(int)LI_G2.P240].ParameterList[k])
                                            {
                                                this.ListParameters[1][(int)LI_G2.P240].CurrentIndex = k;
                                                this.WriteRangePara_Default_DV(0, (int)RI_G1.P108, this.RatingData[k][0]);
                                                // VOLTAGE_575 drives get the default "575"; any
                                                // other voltage string loses its "V", so "400V"
                                                // becomes "400".
                                                if (VOLTAGE_575 == powerRating.Voltage)
                                                {
                                                    this.WriteRangePara_Default_DV(0, (int)RI_G1.P107, "575");
                                                }
                                                else
                                                {
                                                    this.WriteRangePara_Default_DV(0, (int)RI_G1.P107, powerRating.Voltage.Replace("V", ""));
                                                }
                                                break;
                                            }
                                        }
                                    }
                                    break;
                                default:
                                    // Every other group 2 list takes the drive's value directly as
                                    // its index.
                                    this.ListParameters[i][j].CurrentIndex = this.ListParameters[i][j].InternalValue_CurrentValue;
                                    break;
                            }
                            break;
                        default:
                            this.ListParameters[i][j].CurrentIndex = this.ListParameters[i][j].InternalValue_CurrentValue;
                            break;
                    }
                }
            }
        }
    }
}
