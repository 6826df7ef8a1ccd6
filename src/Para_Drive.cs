/*
 * Holds one drive parameter set in memory and converts it between decoded drive replies, display
 * text and the '#'-separated file text. The static count arrays Number_RP, Number_LP and Number_AP
 * size every table, so they must hold the drive family's counts before
 * Initialize_RangeParameter(true), Initialize_ListParameter(true) and Initialize_LangDescription
 * run. The file constructor keeps the split fields; ReadBlocks and Read_ExtraValues then fill the
 * tables from them, and Write_ParaSet_File produces text in the same layout. Drive replies pass
 * through DecodeReply into the IV fields, and the Convert_* methods turn them into text using the
 * factors from Get_S_P_Factor. CreateItems combines values, defaults, reserved flags and
 * descriptions into list-view rows.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace OptiStore
{
    /// <summary>
    /// Drive-type numbers as held in ParaSetInformation.DriveType, under the names that
    /// ImportLangText and the print code use.
    /// </summary>
    public static class DriveType
    {
        /// <summary>
        /// Values 0..7 here are the same numbers as DRIVE_TYPE_* 0..7 below, so two names can
        /// denote one ParaSetInformation.DriveType value; FileHeader and DriveVersion compare only
        /// the number.
        /// </summary>
        public const int ThreePhaseGP = 0;          // 3GV
        public const int ThreePhaseVTC = 1;         // VTC
        public const int ThreePhaseEGP = 2;         // 3GV-M
        public const int ThreePhaseAlnenia = 3;     // 3GV-W
        public const int SinglePhaseGP = 4;         // GP
        public const int ThreePhaseSeldelio = 5;    // 3GV-P
        public const int Legacy = 6;                // 3GV-L
        public const int Compact_GP = 7;            // 3GV-C
        /// <summary>
        /// Any type number that FileHeader does not list, including this one, selects one of the
        /// two E2 headers; DriveVersion then returns the file version instead of a fixed DSP
        /// version.
        /// </summary>
        public const int E2_Default = 888;          // E2

        /// <summary>
        /// A second set of names for the same numbers; only 8 is new here, and FileHeader maps 8 to
        /// the 3GV-X header.
        /// </summary>
        public const int DRIVE_TYPE_OPTIDRIVE3GV_I = 0;
        public const int DRIVE_TYPE_VTC3000_I = 1;
        public const int DRIVE_TYPE_OPTIDRIVE3GV_M = 2;
        public const int DRIVE_TYPE_OPTIDRIVE3GV10BIT_I = 3;
        public const int DRIVE_TYPE_GP = 4;
        public const int DRIVE_TYPE_OPTIPUMP3000_I = 5;
        public const int DRIVE_TYPE_OPTILIFT3000_I = 6;
        public const int DRIVE_TYPE_OPTIFLOW3000_I = 7;
        public const int DRIVE_TYPE_OPTIDRIVE3GV_L = 8;     // 3GV-X
    }

    /// <summary>
    /// Base of every parameter set: the range/list parameter tables of groups 1..4, the extra
    /// values of groups 5, 6 and 0, the description texts, the .wdp/.wde file text and the
    /// helpers shared by the drive families.
    /// </summary>
    public abstract class Para_Drive
    {
        #region Nested types
        /// <summary>
        /// Type_* and the underscore names share numbers (Type_3GV and _3G2 are both 0), so a value
        /// cannot tell the two sets apart; GetDriveName switches on the number alone.
        /// </summary>
        public enum DriveCategory
        {
            Type_3GV = 0, Type_VTC = 1, Type_3GVW = 3, Type_3GVP = 5, Type_3GVL = 6, Type_3GVC = 7, Type_3GVS = 9, Type_E2 = 888,
            _3G2 = 0, _V7 = 1, _3G3 = 2, _3G3CIBIT = 3, _3G3_230V1PH = 4, _3G3MVpremium = 5, _3G5 = 6, _3GVC = 7, _3G3RX = 8,
            Unknown = -1
        }

        /// <summary>
        /// The members equal their numbers, so DriveVersion can cast ParaFileVersion straight to
        /// this enum and DSP_Version casts it back; a number not listed here still keeps its value
        /// after the cast.
        /// </summary>
        public enum DSPVersion { DSP_220 = 220, DSP_310 = 310 }

        /// <summary>
        /// This nested enum hides the OptiStore.DriveType class inside Para_Drive, which is why the
        /// code writes OptiStore.DriveType.E2_Default in full.
        /// </summary>
        public enum DriveType { S3G_2_21 = 0, E3E_3GV = 9 }

        /// <summary>
        /// Group numbers 1..7 map to zero-based table indexes; PARA_GROUP gives the LI_ and RI_
        /// names the same values 0..3.
        /// </summary>
        public enum ParaGroup { Group1 = 0, Group2 = 1, Group3 = 2, Group4 = 3, Group5 = 4, Group6 = 5, Group7 = 6 }
        public enum PARA_GROUP { LI_G1 = 0, LI_G2 = 1, LI_G3 = 2, LI_G4 = 3, RI_G1 = 0, RI_G2 = 1, RI_G3 = 2, RI_G4 = 3 }
        public enum GI_RI { Group1 = 0, Group2 = 1, Group3 = 2, Group4 = 3 }
        public enum PD_G1 { RN_G1 = 0, RN_G2 = 1, RN_G3 = 2, RN_G4 = 3 }

        public struct PowerRating
        {
            public int Size;
            public string PowerValue;
            public string PowerUnit;
            public string Voltage;
            public int DriveType;
        }

        /// <summary>
        /// Text values (DefaultValue..CurrentValue) are what the screen, the files and the Hz/rpm
        /// conversions use; the InternalValue_* integers come from drive replies through
        /// WriteRangPara_IV. ParameterUnit is null when a file stored an empty unit.
        /// </summary>
        public struct RangePara
        {
            public string DefaultValue, MaxValue, MinValue, CurrentValue;
            public string ParameterUnit;
            public int GroupNO, ParaNO;
            /// <summary>
            /// Decimal and Boundary give the formatting rule that Convert_IV_DV_DriveStatus applies
            /// to the three internal values.
            /// </summary>
            public int InternalValue_CurrentValue, InternalValue_MaxValue, InternalValue_MinValue;
            public int Decimal, Boundary;
        }

        /// <summary>
        /// CurrentIndex and DefaultIndex index ParameterList directly, so they must stay inside it;
        /// ReadListPara_CurrentSelection throws otherwise, and Convert2xxTo300 repairs such indexes
        /// for P2-35 and P2-40.
        /// </summary>
        public struct ListPara
        {
            public string[] ParameterList;
            public int DefaultIndex, CurrentIndex;
            /// <summary>
            /// A read-only list row is never marked "*" in CreateItems, even when its selection
            /// differs from its default.
            /// </summary>
            public bool ReadOnly;
            public int GroupNO, ParaNO;
            public int InternalValue_CurrentValue;
            /// <summary>
            /// DisplaySymbol comes from slot 5 of a decoded reply; DISPLAYSYMBOL_HOUR is the value
            /// for a plain hour count.
            /// </summary>
            public int Decimal, Boundary, DisplaySymbol;
        }

        /// <summary>
        /// Embedded as the field ParaSetInformation, so the properties below change it in place
        /// rather than a copy.
        /// </summary>
        public struct ParaSetInfo
        {
            public int DriveType;
            public int Size;
            public string Voltage;
            public string PowerUnit;
            /// <summary>
            /// Pole-pair factor used in Hz/rpm conversions; InitialiseCommon starts it at 1 and
            /// Get_S_P_Factor recomputes it, keeping it within 1..10.
            /// </summary>
            public int Pfactor;
            /// <summary>
            /// True only when a file header held a run-time text (field 3 not empty).
            /// </summary>
            public bool Hours_Minutes_Valid;
            public string Hours_Info;
            /// <summary>
            /// Gates reading the group 5/6/0 values from a file, writing them back, and showing
            /// those groups in ShowGroup0 and ShowGroup5And6.
            /// </summary>
            public bool Group5_6_Valid;
        }
        #endregion

        #region Constants and static data
        public const string HZ = "Hz";
        public const string RPM = "rpm";
        public const string KW = "kW";
        public const string HP = "HP";
        public const string DEGC = "°C";
        /// <summary>
        /// Same text as DEGC; code that compares unit strings sees no difference between the two.
        /// </summary>
        public const string DEGREE = "°C";
        public const string HOUR = "h";
        public const string MINS = "min";
        public const string RESERVED = "Reserved";
        public const string VOLTAGE_575 = "600V";
        /// <summary>
        /// Instance readonly fields, not constants; Set_CorrectP224ParaList compares
        /// ParaSetInformation.Voltage with them, and string == compares contents.
        /// </summary>
        public readonly string VOLTAGE_230 = "230V";
        public readonly string VOLTAGE_400 = "400V";
        public readonly string VOLTAGE_460 = "460V";
        public readonly string VOLTAGE_525 = "525V";
        /// <summary>Display symbol a drive reports for P2-39 when the run time is a plain hour count.</summary>
        public const int DISPLAYSYMBOL_HOUR = 1;
        public const int DSP_VERSION_103 = 103;
        /// <summary>Access code that is accepted in place of the P2-37 / P-37 lock code.</summary>
        public const int CommonAccCode = 101;

        /// <summary>
        /// P2-40 ratings of files older than version 2.00, indexed by the index stored there; the
        /// texts match entries of the current kW lists.
        /// </summary>
        public static string[] PowerRatingList_kW_V104 = new string[] {
            "Size 1 0.37kW 230V 3 phase output", "Size 1 0.75kW 230V 3 phase output", "Size 1 1.5kW 230V 3 phase output",
            "Size 2 1.5kW 230V 3 phase output", "Size 2 2.2kW 230V 3 phase output", "Size 2 0.75kW 400V 3 phase output",
            "Size 2 1.5kW 400V 3 phase output", "Size 2 2.2kW 400V 3 phase output", "Size 2 4.0kW 400V 3 phase output",
            "Size 3 3.0kW 230V 3 phase output", "Size 3 4.0kW 230V 3 phase output", "Size 3 5.5kW 230V 3 phase output",
            "Size 3 5.5kW 400V 3 phase output", "Size 3 7.5kW 400V 3 phase output", "Size 3 11.0kW 400V 3 phase output",
            "Size 3 15.0kW 400V 3 phase output", "Size 4 18.5kW 400V 3 phase output" };

        /// <summary>
        /// Static, so every Para_Drive object in the process shares these counts. Index g of
        /// Number_RP and Number_LP is group g+1 (range and list entries); Number_AP holds display
        /// rows per kind, where 0..3 are groups 1..4, 4 and 5 are groups 5 and 6, and 6 is group 0.
        /// </summary>
        public static int[] Number_RP = new int[] { 0, 0, 0, 0 };
        public static int[] Number_LP = new int[] { 0, 0, 0, 0 };
        public static int[] Number_AP = new int[] { 0, 0, 0, 0, 0, 0, 0 };

        /// <summary>Language of the last set built with a language, used for sets opened from files.</summary>
        private static string LastLanguage = "English";
        /// <summary>
        /// Initialize_LangDescription does not read a file for this language and uses the built-in
        /// texts instead.
        /// </summary>
        private const string DefaultLanguage = "English";
        /// <summary>Header line of the ODP language files.</summary>
        private const string ODP_LANG_FILE_HEADER = "ParameterDescription3.0_ODP";
        #endregion

        #region Instance data
        /// <summary>
        /// Read and written through the properties powerUnit, group5_6_Valid and driveType as well
        /// as directly.
        /// </summary>
        public ParaSetInfo ParaSetInformation;
        /// <summary>
        /// [group index 0..3][range index]; the elements are structs, so a local copy such as
        /// "RangePara r = ..." does not write back, and every update goes through the array
        /// element.
        /// </summary>
        public RangePara[][] RangeParameters;
        public ListPara[][] ListParameters;
        /// <summary>
        /// Row per kind, 0..5 for groups 1..6 and 6 for group 0; each row starts as { -1 }, which
        /// matches no parameter number, so nothing counts as reserved until a row is replaced.
        /// </summary>
        public int[][] Para_Reserved;
        /// <summary>
        /// [0] is group 5 and [1] is group 6; the _default copy is filled by InitialiseG5_6Defaults
        /// and copied into the current values at allocation.
        /// </summary>
        public int[][] Group5_6_Parameters_IV;
        public int[][] Group5_6_Parameters_IV_default;
        public int[] Group0_Parameters_IV;
        /// <summary>
        /// The file text split on '#', kept so ReadBlocks and Read_ExtraValues can read from it
        /// later; null for sets built without a file, which Initialize_ListParameter checks.
        /// </summary>
        protected string[] MetaDataFromFile;
        /// <summary>
        /// DSP_310 for new sets, the version passed in for sets read from files; DriveVersion
        /// returns it as is only for E2 sets.
        /// </summary>
        public int ParaFileVersion;

        /// <summary>
        /// All description tables are [kind 0..6][display row]. The _Default tables hold loaded or
        /// built-in texts, and the _Current tables hold the texts that ReadShortDescription and
        /// ReadLongDescription return.
        /// </summary>
        public string[][] LangShortDescription_Default;
        public string[][] LangLongDescription_Default;
        public string[][] LangShortDescription_Current;
        public string[][] LangLongDescription_Current;
        /// <summary>
        /// Single-phase texts take precedence only when IsSinglePhaseDrive is true and the row's
        /// entry is not null; otherwise the three-phase texts are shown.
        /// </summary>
        public string[][] LangShortDescriptionSinglePhase_Default;
        public string[][] LangLongDescriptionSinglePhase_Default;
        public string[][] LangShortDescriptionSinglePhase_Current;
        public string[][] LangLongDescriptionSinglePhase_Current;
        public string[] LangErrorCodeText = new string[0];
        public string[] LangErrorCodeTextDefault = new string[0];

        // P2-24 switching-frequency lists, entry k for P1-09 <= 250, <= 500, <= 1000, <= 1500, above.
        public string[][] P224List_S1_S2_230;
        /// <summary>
        /// InitialiseCommon builds 5 entries for both S1/S2 tables, 4 for S34 and 3 for S56. The
        /// last entry of the short tables is built for P1-09 = 2000, and Set_CorrectP224ParaList
        /// clamps higher bands to it.
        /// </summary>
        public string[][] P224List_S2_400;
        public string[][] P224List_S34;
        public string[][] P224List_S56;
        /// <summary>Default P2-24 index per class: S1/S2 230 V, S2 400/460 V, S3/S4, S5/S6 (16, 16, 8 and 4 kHz).</summary>
        public int[] P224_DefaultIndex = new int[] { 2, 2, 1, 0 };

        /// <summary>Language of the descriptions, e.g. "English".</summary>
        public string language;
        /// <summary>
        /// "Untitled" for new sets; for sets read from files, the name passed to the file
        /// constructor.
        /// </summary>
        public string fileName;
        public string fileFolder;
        public string userDescription;
        public bool modified;
        /// <summary>
        /// Set only by the file constructor.
        /// </summary>
        public bool isFile;
        public bool writeProtect;
        /// <summary>
        /// Header field 1 of a file; new sets start at 1.
        /// </summary>
        public int commAddress;
        #endregion

        #region Constructors
        /// <summary>
        /// InitialiseCommon runs first so the reserved rows, description rows and P2-24 tables
        /// exist before anything else. The language is also stored in the static LastLanguage,
        /// which sets opened later from files take as their language.
        /// </summary>
        protected Para_Drive(string language, string powerUnit)
        {
            InitialiseCommon();
            this.language = language;
            LastLanguage = language;
            this.powerUnit = powerUnit;
            this.fileName = "Untitled";
            this.fileFolder = "";
            this.commAddress = 1;
            // New sets always use the newer file version; only the file constructor takes another
            // one.
            this.ParaFileVersion = (int)DSPVersion.DSP_310;
        }

        /// <summary>
        /// dataFromFile is the file text after "HEADER#". Fields 0..5 are the set header:
        /// power unit, drive address, write protect (1/0), run time text ("" = none),
        /// group 5/6 values present (1/0) and the user description.
        /// </summary>
        protected Para_Drive(string dataFromFile, string fileFolder, string fileName, int fileVersion)
        {
            // LastLanguage is "English" until a set is built with a language, so a file opened
            // first gets English descriptions.
            InitialiseCommon();
            this.language = LastLanguage;
            this.fileFolder = fileFolder;
            this.fileName = fileName;
            this.isFile = true;
            this.ParaFileVersion = fileVersion;
            // Write_ParaSet_File ends every field with '#', so the split yields one trailing empty
            // element; Read_ExtraValues counts it with its "- 1". For example, "kW#1#0##1#text#"
            // gives six header fields and one empty element.
            this.MetaDataFromFile = dataFromFile.Split('#');
            this.powerUnit = MetaDataFromFile[0];
            // A field that is not a whole number throws FormatException, and fewer than six fields
            // throw IndexOutOfRangeException before any table is built.
            this.commAddress = Convert.ToInt32(MetaDataFromFile[1]);
            this.writeProtect = MetaDataFromFile[2] == "1";
            this.ParaSetInformation.Hours_Info = MetaDataFromFile[3];
            // The run time is taken as present only when the field has text; Write_ParaSet_File
            // writes it from the P2-39 list.
            this.ParaSetInformation.Hours_Minutes_Valid = MetaDataFromFile[3] != "";
            this.ParaSetInformation.Group5_6_Valid = MetaDataFromFile[4] == "1";
            this.userDescription = MetaDataFromFile[5];
        }

        private void InitialiseCommon()
        {
            // Seven rows, matching Judge_ParameterReserved's mapping of groups 1..6 to rows 0..5
            // and group 0 to row 6.
            Para_Reserved = new int[7][];
            for (int i = 0; i < 7; i++)
                Para_Reserved[i] = new int[] { -1 };
            // The rows stay null until Initialize_LangDescription;
            // Load_LanguageDescription_Default fills only default rows that are still null, so a
            // family that sets some rows beforehand keeps them.
            LangShortDescription_Default = new string[7][];
            LangLongDescription_Default = new string[7][];
            LangShortDescription_Current = new string[7][];
            LangLongDescription_Current = new string[7][];
            LangShortDescriptionSinglePhase_Default = new string[7][];
            LangLongDescriptionSinglePhase_Default = new string[7][];
            LangShortDescriptionSinglePhase_Current = new string[7][];
            LangLongDescriptionSinglePhase_Current = new string[7][];
            userDescription = "";
            // Starting at 1 keeps HzToRpm and RpmToHz well defined before Get_S_P_Factor has run.
            ParaSetInformation.Pfactor = 1;
            ParaSetInformation.Hours_Info = "";
            ParaSetInformation.Voltage = "";
            P224List_S1_S2_230 = new string[5][];
            P224List_S2_400 = new string[5][];
            P224List_S34 = new string[4][];
            P224List_S56 = new string[3][];
            // Band upper bounds for P1-09; the value 2000 stands for every P1-09 above 1500.
            int[] band = new int[] { 250, 500, 1000, 1500, 2000 };
            for (int k = 0; k < 5; k++)
            {
                P224List_S1_S2_230[k] = CreateP224ValueList(band[k], 32);
                P224List_S2_400[k] = CreateP224ValueList(band[k], 24);
                // S3/S4 entries 0..2 are built for 250, 500 and 1000 and entry 3 for 2000; with a
                // 16 kHz ceiling, entry 3 is Empty, Empty, Empty, Auto because every frequency is
                // below the 32 kHz minimum.
                if (k < 4) P224List_S34[k] = CreateP224ValueList(k < 3 ? band[k] : band[4], 16);
                // S5/S6 entries 0 and 1 are built for 250 and 500 and entry 2 for 2000; with an 8
                // kHz ceiling, entry 2 reads Empty, Empty, Auto.
                if (k < 3) P224List_S56[k] = CreateP224ValueList(k < 2 ? band[k] : band[4], 8);
            }
        }
        #endregion

        #region Properties
        public string powerUnit
        {
            get { return ParaSetInformation.PowerUnit; }
            set { ParaSetInformation.PowerUnit = value; }
        }

        public bool group5_6_Valid
        {
            get { return ParaSetInformation.Group5_6_Valid; }
            set { ParaSetInformation.Group5_6_Valid = value; }
        }

        /// <summary>
        /// Virtual so a family can map or check the type number; FileHeader and the E2 checks go
        /// through it or the field.
        /// </summary>
        public virtual int driveType
        {
            get { return ParaSetInformation.DriveType; }
            set { ParaSetInformation.DriveType = value; }
        }

        public virtual DSPVersion DriveVersion
        {
            get
            {
                // For E2 the stored file version is used as is; otherwise single-phase GP gives
                // 220 and every other type gives 310.
                if (OptiStore.DriveType.E2_Default == ParaSetInformation.DriveType)
                    return (DSPVersion)ParaFileVersion;
                if (OptiStore.DriveType.SinglePhaseGP == ParaSetInformation.DriveType)
                    return DSPVersion.DSP_220;
                return DSPVersion.DSP_310;
            }
        }

        public int DSP_Version
        {
            get { return (int)DriveVersion; }
        }

        /// <summary>
        /// For example, counts of 10 range and 5 list entries in group 1 and nothing elsewhere give
        /// 15.
        /// </summary>
        public int paraTotalNumbers_Group1_4
        {
            get
            {
                int total = 0;
                for (int g = 0; g < 4; g++)
                    total += Number_RP[g] + Number_LP[g];
                return total;
            }
        }

        public int paraTotalNumbers_Group5_6
        {
            get { return Number_AP[4] + Number_AP[5]; }
        }

        public int paraTotalNumbers_Group0
        {
            get { return Number_AP[6]; }
        }

        public int GetParaFileVersion()
        {
            return ParaFileVersion;
        }
        #endregion

        #region Abstract and drive-specific members
        public abstract string Get_PowerRatingText();
        public abstract string Get_P109Value();
        public abstract string Get_P110Value();
        /// <summary>
        /// Given a group number and a 1-based display row, sets ParaIndex to a table index (or -1
        /// for no entry) and returns true for a range entry or false for a list entry; GroupNO may
        /// be changed, and CreateItems uses the returned group.
        /// </summary>
        public abstract bool Get_ParaIndex(ref int GroupNO, int RowNO, ref int ParaIndex);
        public abstract void ModifyParaSet(int GroupIndex, int ParaIndex, bool RangeParaType);
        public abstract bool Judge_AccessCodeCorrect();
        public abstract void Convert_RangePara_DV_IV(int GroupIndex, int ParaIndex, int DSPVersion);
        public abstract void WriteParaSet_ConvertInternalValue(int DSPVersion);

        /// <summary>
        /// By default the kW text is the same as the general rating text.
        /// </summary>
        public virtual string Get_PowerRatingText_kW()
        {
            return Get_PowerRatingText();
        }

        /// <summary>
        /// By default every parameter may be sent while the drive runs.
        /// </summary>
        public virtual bool AllowTransferToRunningDrive(int GroupIndex, int ParaNO)
        {
            return true;
        }

        /// <summary>
        /// Three-phase by default; this choice decides the single-phase description texts and the
        /// E2 file header.
        /// </summary>
        public virtual bool IsSinglePhaseDrive()
        {
            return false;
        }

        public virtual void SetSinglePhaseDrive(bool single)
        {
        }

        /// <summary>
        /// Only the unit text changes; no stored values are converted.
        /// </summary>
        public virtual void SetHP(bool HP)
        {
            powerUnit = HP ? Para_Drive.HP : Para_Drive.KW;
        }

        public virtual bool ShowExtended()
        {
            return true;
        }

        public virtual bool ShowAdvanced()
        {
            return true;
        }

        public bool ShowGroup0()
        {
            // Both the flag and a non-zero row count are needed, so a file without group values
            // hides the group even when the family has rows for it.
            return group5_6_Valid && Number_AP[6] > 0;
        }

        public bool ShowGroup5And6()
        {
            return group5_6_Valid && Number_AP[4] + Number_AP[5] > 0;
        }
        #endregion

        #region Initialisation
        /// <summary>
        /// true: allocates the range tables from Number_RP. false: every current value takes its
        /// default.
        /// </summary>
        public virtual void Initialize_RangeParameter(bool start)
        {
            // Must be called with true before false or any accessor, because false walks
            // RangeParameters and fails while it is null.
            if (start)
            {
                // New struct entries start with null texts and zero integers until the family or
                // ReadBlocks fills them.
                RangeParameters = new RangePara[Number_RP.Length][];
                for (int g = 0; g < Number_RP.Length; g++)
                    RangeParameters[g] = new RangePara[Number_RP[g]];
            }
            else
            {
                // Only the text current value is reset; the internal values keep the last drive
                // read.
                for (int g = 0; g < RangeParameters.Length; g++)
                    for (int p = 0; p < RangeParameters[g].Length; p++)
                        RangeParameters[g][p].CurrentValue = RangeParameters[g][p].DefaultValue;
            }
        }

        /// <summary>
        /// true: allocates the list tables from Number_LP and the group 5/6/0 values (defaults,
        /// or the file's values when the file holds them). false: every current index takes its
        /// default.
        /// </summary>
        public virtual void Initialize_ListParameter(bool start)
        {
            if (start)
            {
                // Counts are read from the static Number_LP and Number_AP at this point, so they
                // must already hold this family's values.
                ListParameters = new ListPara[Number_LP.Length][];
                for (int g = 0; g < Number_LP.Length; g++)
                    ListParameters[g] = new ListPara[Number_LP[g]];

                Group5_6_Parameters_IV = new int[][] { new int[Number_AP[4]], new int[Number_AP[5]] };
                Group5_6_Parameters_IV_default = new int[][] { new int[Number_AP[4]], new int[Number_AP[5]] };
                Group0_Parameters_IV = new int[Number_AP[6]];
                // Defaults are set before being copied into the current values, so a family's
                // defaults apply whenever the file supplies no values.
                InitialiseG5_6Defaults();
                for (int g = 0; g < 2; g++)
                    Array.Copy(Group5_6_Parameters_IV_default[g], Group5_6_Parameters_IV[g], Group5_6_Parameters_IV[g].Length);
                // File values come last and overwrite the defaults; Read_ExtraValues needs the
                // arrays allocated above.
                if (MetaDataFromFile != null && ParaSetInformation.Group5_6_Valid)
                    Read_ExtraValues();
            }
            else
            {
                // Resets selections only; list texts and internal values are not touched.
                for (int g = 0; g < ListParameters.Length; g++)
                    for (int p = 0; p < ListParameters[g].Length; p++)
                        ListParameters[g][p].CurrentIndex = ListParameters[g][p].DefaultIndex;
            }
        }

        /// <summary>Defaults of the group 5 and 6 values (zero unless a drive family sets others).</summary>
        protected virtual void InitialiseG5_6Defaults()
        {
        }
        #endregion

        #region Range accessors
        /// <summary>
        /// Virtual text readers that families may override; the base versions return the stored
        /// text unchanged.
        /// </summary>
        public virtual string ReadRangePara_Current_DV(int IndexGroup, int IndexPara) { return RangeParameters[IndexGroup][IndexPara].CurrentValue; }
        public virtual string ReadRangePara_Max_DV(int IndexGroup, int IndexPara) { return RangeParameters[IndexGroup][IndexPara].MaxValue; }
        public virtual string ReadRangePara_Min_DV(int IndexGroup, int IndexPara) { return RangeParameters[IndexGroup][IndexPara].MinValue; }
        public virtual string ReadRangePara_Default_DV(int IndexGroup, int IndexPara) { return RangeParameters[IndexGroup][IndexPara].DefaultValue; }
        public virtual string ReadRangePara_Unit(int IndexGroup, int IndexPara) { return RangeParameters[IndexGroup][IndexPara].ParameterUnit; }
        /// <summary>
        /// Only the text is stored; the InternalValue_* fields keep their previous numbers.
        /// </summary>
        public virtual void WriteRangePara_Current_DV(int IndexGroup, int IndexPara, string Value) { RangeParameters[IndexGroup][IndexPara].CurrentValue = Value; }
        public void WriteRangePara_Max_DV(int IndexGroup, int IndexPara, string Value) { RangeParameters[IndexGroup][IndexPara].MaxValue = Value; }
        public void WriteRangePara_Min_DV(int IndexGroup, int IndexPara, string Value) { RangeParameters[IndexGroup][IndexPara].MinValue = Value; }
        public void WriteRangePara_Default_DV(int IndexGroup, int IndexPara, string Value) { RangeParameters[IndexGroup][IndexPara].DefaultValue = Value; }
        public void WriteRangePara_ParameterUnit(int IndexGroup, int IndexPara, string Value) { RangeParameters[IndexGroup][IndexPara].ParameterUnit = Value; }
        public int ReadRangePara_Current_IV(int IndexGroup, int IndexPara) { return RangeParameters[IndexGroup][IndexPara].InternalValue_CurrentValue; }
        public int ReadRangePara_ParaNO(int IndexGroup, int IndexPara) { return RangeParameters[IndexGroup][IndexPara].ParaNO; }
        /// <summary>
        /// Number of range entries in the group table, which may differ from the display row count
        /// in Number_AP.
        /// </summary>
        public int ReadRangePara_Number(int IndexGroup) { return RangeParameters[IndexGroup].Length; }

        /// <summary>Stores a decoded 'Y' reply: value, max, min, decimals, boundary.</summary>
        public void WriteRangPara_IV(int[] Values, int IndexGroup, int IndexPara)
        {
            // Values follows DecodeReply's slot order, so it must hold at least five entries;
            // DecodeReply always returns six.
            RangeParameters[IndexGroup][IndexPara].InternalValue_CurrentValue = Values[0];
            RangeParameters[IndexGroup][IndexPara].InternalValue_MaxValue = Values[1];
            RangeParameters[IndexGroup][IndexPara].InternalValue_MinValue = Values[2];
            RangeParameters[IndexGroup][IndexPara].Decimal = Values[3];
            RangeParameters[IndexGroup][IndexPara].Boundary = Values[4];
        }
        #endregion

        #region List accessors
        public int ReadListPara_CurrentIndex(int IndexGroup, int IndexPara) { return ListParameters[IndexGroup][IndexPara].CurrentIndex; }
        public int ReadListPara_DefaultIndex(int IndexGroup, int IndexPara) { return ListParameters[IndexGroup][IndexPara].DefaultIndex; }
        /// <summary>
        /// Indexes the option list with the stored index unchecked; a null list or an index outside
        /// it throws.
        /// </summary>
        public string ReadListPara_CurrentSelection(int IndexGroup, int IndexPara) { return ListParameters[IndexGroup][IndexPara].ParameterList[ListParameters[IndexGroup][IndexPara].CurrentIndex]; }
        public string ReadListPara_DefaultSelection(int IndexGroup, int IndexPara) { return ListParameters[IndexGroup][IndexPara].ParameterList[ListParameters[IndexGroup][IndexPara].DefaultIndex]; }
        public string[] ReadListPara_ParameterList(int IndexGroup, int IndexPara) { return ListParameters[IndexGroup][IndexPara].ParameterList; }
        public bool ReadListPara_ReadOnly(int IndexGroup, int IndexPara) { return ListParameters[IndexGroup][IndexPara].ReadOnly; }
        public int ReadListPara_ParaNO(int IndexGroup, int IndexPara) { return ListParameters[IndexGroup][IndexPara].ParaNO; }
        public int ReadListPara_Number(int IndexGroup) { return ListParameters[IndexGroup].Length; }
        /// <summary>
        /// The index is not range-checked here; a later ReadListPara_CurrentSelection fails on a
        /// bad value.
        /// </summary>
        public void WriteListPara_CurrentIndex(int IndexGroup, int IndexPara, int Value) { ListParameters[IndexGroup][IndexPara].CurrentIndex = Value; }
        public void WriteListPara_DefaultIndex(int IndexGroup, int IndexPara, int Value) { ListParameters[IndexGroup][IndexPara].DefaultIndex = Value; }
        public void WriteListPara_Current_IV(int IndexGroup, int IndexPara, int Value) { ListParameters[IndexGroup][IndexPara].InternalValue_CurrentValue = Value; }
        public void WriteListPara_ParameterList(int IndexGroup, int IndexPara, string[] List) { ListParameters[IndexGroup][IndexPara].ParameterList = List; }

        /// <summary>Stores a decoded 'Y' reply: value, decimals, boundary and display symbol.</summary>
        public void WriteListPara_IV(int[] Values, int IndexGroup, int IndexPara)
        {
            // Slots 1 and 2 (max and min in a range reply) are not used for list entries; the
            // other slots follow the same layout as WriteRangPara_IV.
            ListParameters[IndexGroup][IndexPara].InternalValue_CurrentValue = Values[0];
            ListParameters[IndexGroup][IndexPara].Decimal = Values[3];
            ListParameters[IndexGroup][IndexPara].Boundary = Values[4];
            ListParameters[IndexGroup][IndexPara].DisplaySymbol = Values[5];
        }
        #endregion

        #region Extra groups 5, 6 and 0
        public int ReadExtraPara_IV(int GroupIndex, int ParaIndex) { return Group5_6_Parameters_IV[GroupIndex][ParaIndex]; }
        public void WriteExtraPara_IV(int Value, int GroupIndex, int ParaIndex) { Group5_6_Parameters_IV[GroupIndex][ParaIndex] = Value; }
        public void WriteGroup0_IV(int Value, int ParaIndex) { Group0_Parameters_IV[ParaIndex] = Value; }

        /// <summary>0 = group 5, 1 = group 6, 2 = group 0.</summary>
        public int ReadExtraPara_Number(int GroupIndex)
        {
            // 0 gives Number_AP[4] (group 5), 1 gives Number_AP[5] (group 6), and 2 gives
            // Number_AP[6] (group 0).
            return Number_AP[4 + GroupIndex];
        }

        public virtual string ReadExtraPara_DV(int GroupIndex, int ParaIndex)
        {
            // Index 2 selects group 0's separate array; 0 and 1 select the group 5/6 arrays.
            if (2 == GroupIndex)
                return Group0_Parameters_IV[ParaIndex].ToString();
            return Group5_6_Parameters_IV[GroupIndex][ParaIndex].ToString();
        }

        /// <summary>GroupNO 1..6, or 0 for group 0 (row 6 of Para_Reserved).</summary>
        public bool Judge_ParameterReserved(int GroupNO, int ParaNO)
        {
            // For example, group 2 checks row 1 and group 0 checks row 6; group 7 would also reach
            // row 6, though CreateItems turns 7 into 0 first.
            int row = (0 == GroupNO) ? 6 : GroupNO - 1;
            return Array.IndexOf(Para_Reserved[row], ParaNO) >= 0;
        }
        #endregion

        #region File text
        /// <summary>Reads the range block, then the list block, from field 6 on.</summary>
        protected virtual void Read_ParaSet_File()
        {
            ReadBlocks();
        }

        /// <summary>Files of the older VTC versions hold the same blocks.</summary>
        protected void Read_ParaSet_File_Old()
        {
            ReadBlocks();
        }

        private void ReadBlocks()
        {
            // Fields 0..5 are the header read by the constructor, so the blocks start at field 6.
            // Each range entry takes five fields (default, max, min, current, unit) and each list
            // entry two (default index, current index), in table order; two group 1 range entries
            // therefore occupy fields 6..15.
            int count = 6;
            for (int g = 0; g < RangeParameters.Length; g++)
            {
                for (int p = 0; p < RangeParameters[g].Length; p++)
                {
                    RangeParameters[g][p].DefaultValue = MetaDataFromFile[count++];
                    RangeParameters[g][p].MaxValue = MetaDataFromFile[count++];
                    RangeParameters[g][p].MinValue = MetaDataFromFile[count++];
                    RangeParameters[g][p].CurrentValue = MetaDataFromFile[count++];
                    string unit = MetaDataFromFile[count++];
                    // An empty stored unit becomes null, and Write_ParaSet_File appends null as
                    // nothing, so the field stays empty across a save and reload.
                    RangeParameters[g][p].ParameterUnit = (unit == "") ? null : unit;
                }
            }
            for (int g = 0; g < ListParameters.Length; g++)
            {
                for (int p = 0; p < ListParameters[g].Length; p++)
                {
                    // Reading follows the sizes of the tables already allocated, so the file must
                    // have been written with the same counts; any fields left over are not read
                    // here.
                    ListParameters[g][p].DefaultIndex = Convert.ToInt32(MetaDataFromFile[count++]);
                    ListParameters[g][p].CurrentIndex = Convert.ToInt32(MetaDataFromFile[count++]);
                }
            }
        }

        /// <summary>
        /// The group 5, 6 and 0 values are the last fields of an ODP file, so they are found from
        /// the end whatever layout the drive family reads before them.
        /// </summary>
        private void Read_ExtraValues()
        {
            // Example: a split with 101 elements, the last one empty after the trailing '#', and n
            // = 5 gives count = 95, so fields 95..99 are read.
            int n = Number_AP[4] + Number_AP[5] + Number_AP[6];
            int count = MetaDataFromFile.Length - 1 - n;
            // No values, or a start inside the six header fields, leaves the defaults in place.
            if (n == 0 || count < 6)
                return;
            for (int g = 0; g < 2; g++)
                for (int p = 0; p < Group5_6_Parameters_IV[g].Length; p++)
                    Group5_6_Parameters_IV[g][p] = Convert.ToInt32(MetaDataFromFile[count++]);
            for (int p = 0; p < Group0_Parameters_IV.Length; p++)
                Group0_Parameters_IV[p] = Convert.ToInt32(MetaDataFromFile[count++]);
        }

        /// <summary>
        /// HEADER#header fields 0..5#range block#list block#[group 5, 6, 0 values#]
        /// </summary>
        public virtual string Write_ParaSet_File()
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder();
            // The constructor receives only the text after this header and its '#', which is why
            // header field 0 is the power unit.
            text.Append(FileHeader()).Append('#');

            // The run time shown in P2-39 is kept with the set.
            string hours = "";
            // Group 2's list table is index 1; E2 sets store no run time. If several entries are
            // P2-39, the last one found supplies the text, from slot 0 of its option list.
            if (OptiStore.DriveType.E2_Default != driveType && ListParameters.Length > 1)
            {
                for (int p = 0; p < ListParameters[1].Length; p++)
                {
                    if (2 == ListParameters[1][p].GroupNO && 39 == ListParameters[1][p].ParaNO && ListParameters[1][p].ParameterList != null)
                        hours = ListParameters[1][p].ParameterList[0];
                }
            }
            // These six fields are written in the order the file constructor reads them. Fields
            // are joined by '#', so no field may contain '#' if the reader's split is to line up.
            text.Append(powerUnit).Append('#');
            text.Append(commAddress).Append('#');
            text.Append(writeProtect ? "1" : "0").Append('#');
            text.Append(hours).Append('#');
            text.Append(group5_6_Valid ? "1" : "0").Append('#');
            text.Append(userDescription).Append('#');

            // The block layout must match ReadBlocks: five fields per range entry, then two per
            // list entry, in table order.
            for (int g = 0; g < RangeParameters.Length; g++)
            {
                for (int p = 0; p < RangeParameters[g].Length; p++)
                {
                    // E2 stores P-09 with one extra trailing character, which its reader strips.
                    string extra = (OptiStore.DriveType.E2_Default == driveType && 0 == g && 6 == p) ? " " : "";
                    // The extra character goes only on the four value fields; the unit field is
                    // written plain.
                    text.Append(RangeParameters[g][p].DefaultValue).Append(extra).Append('#');
                    text.Append(RangeParameters[g][p].MaxValue).Append(extra).Append('#');
                    text.Append(RangeParameters[g][p].MinValue).Append(extra).Append('#');
                    text.Append(RangeParameters[g][p].CurrentValue).Append(extra).Append('#');
                    text.Append(RangeParameters[g][p].ParameterUnit).Append('#');
                }
            }
            for (int g = 0; g < ListParameters.Length; g++)
            {
                for (int p = 0; p < ListParameters[g].Length; p++)
                {
                    text.Append(ListParameters[g][p].DefaultIndex).Append('#');
                    text.Append(ListParameters[g][p].CurrentIndex).Append('#');
                }
            }
            // Same condition Read_ExtraValues depends on: the values are written last, group 5,
            // then 6, then 0, so the reader can count back from the end.
            if (group5_6_Valid && Number_AP[4] + Number_AP[5] + Number_AP[6] > 0)
            {
                for (int g = 0; g < 2; g++)
                    for (int p = 0; p < Group5_6_Parameters_IV[g].Length; p++)
                        text.Append(Group5_6_Parameters_IV[g][p]).Append('#');
                for (int p = 0; p < Group0_Parameters_IV.Length; p++)
                    text.Append(Group0_Parameters_IV[p]).Append('#');
            }
            // Every field, the last included, ends with '#'.
            return text.ToString();
        }

        /// <summary>The header MainForm.OpenFile_WDP opens this set with.</summary>
        private string FileHeader()
        {
            // Numbers 0..9 select a fixed header; any other number, such as E2's 888, selects an
            // E2 header by phase.
            switch (driveType)
            {
                case 0: return MainForm.PARAFILEHEADER_3GV_310;
                case 1: return MainForm.PARAFILEHEADER_VTC_310;
                case 2: return MainForm.PARAFILEHEADER_3GVM_220;
                case 3: return MainForm.PARAFILEHEADER_3GVW_310;
                case 4: return MainForm.PARAFILEHEADER_GP_220;
                case 5: return MainForm.PARAFILEHEADER_3GVP_310;
                case 6: return MainForm.PARAFILEHEADER_3GVL_310;
                case 7: return MainForm.PARAFILEHEADER_3GVC_310;
                case 8: return MainForm.PARAFILEHEADER_3GVX_310;
                case 9: return MainForm.PARAFILEHEADER_3GVS_310;
                default: return IsSinglePhaseDrive() ? MainForm.PARAFILEHEADER_E2_1P_ALL : MainForm.PARAFILEHEADER_E2_3P_ALL;
            }
        }

        /// <summary>
        /// 2.xx files may hold P2-35 and P2-40 indexes that the 3.00 lists do not have; such an
        /// index takes the parameter's default.
        /// </summary>
        public void Convert2xxTo300(int P235Index, int P240Index)
        {
            // Both arguments are indexes into group 2's list table; an index outside the table or
            // an entry without a list is skipped.
            foreach (int p in new int[] { P235Index, P240Index })
            {
                if (p < 0 || p >= ListParameters[1].Length || ListParameters[1][p].ParameterList == null)
                    continue;
                int length = ListParameters[1][p].ParameterList.Length;
                // The default is repaired first, so an out-of-range current index falls back to a
                // valid default. Example: with 5 options, DefaultIndex 7 becomes 0, and
                // CurrentIndex 9 then becomes 0 too.
                if (ListParameters[1][p].DefaultIndex < 0 || ListParameters[1][p].DefaultIndex >= length)
                    ListParameters[1][p].DefaultIndex = 0;
                if (ListParameters[1][p].CurrentIndex < 0 || ListParameters[1][p].CurrentIndex >= length)
                    ListParameters[1][p].CurrentIndex = ListParameters[1][p].DefaultIndex;
            }
        }
        #endregion

        #region Conversions
        /// <summary>Range index of the group 1 parameter with this number, or -1.</summary>
        private int FindGroup1Range(int paraNO)
        {
            // Linear search by parameter number; P1-09 and P1-10 are range entries of group 1.
            for (int p = 0; p < RangeParameters[0].Length; p++)
                if (RangeParameters[0][p].ParaNO == paraNO)
                    return p;
            return -1;
        }

        /// <summary>
        /// Recomputes the pole-pair factor from P1-09 (Hz) and P1-10 (rpm): the largest factor up
        /// to 10 for which P1-09 * 60 / factor still reaches P1-10; unchanged when P1-10 is 0.
        /// SFactor is the speed scaling (IV = Hz * S): 60, or 30 / 15 when the P1-09 maximum
        /// would not fit a 16-bit value.
        /// </summary>
        public void Get_S_P_Factor(out int SFactor)
        {
            // SFactor gets its value before any early return, so callers always receive 60, 30 or
            // 15.
            SFactor = 60;
            int p109 = FindGroup1Range(9);
            int p110 = FindGroup1Range(10);
            if (p109 < 0)
                return;
            double maxHz;
            // For example, a P1-09 maximum of 500 gives 30000, which fits, so S is 60; 600 gives
            // 36000 against 18000 at 30, so S is 30; 1200 gives 15. Unparsable text keeps 60.
            if (double.TryParse(RangeParameters[0][p109].MaxValue, System.Globalization.NumberStyles.Float, MainForm.us.NumberFormat, out maxHz))
            {
                if (maxHz * 60 > short.MaxValue)
                    SFactor = (maxHz * 30 > short.MaxValue) ? 15 : 30;
            }
            if (p110 < 0)
                return;
            double hz, rpm;
            if (!double.TryParse(RangeParameters[0][p109].CurrentValue, System.Globalization.NumberStyles.Float, MainForm.us.NumberFormat, out hz)
                || !double.TryParse(RangeParameters[0][p110].CurrentValue, System.Globalization.NumberStyles.Float, MainForm.us.NumberFormat, out rpm))
                return;
            // Example: 50 Hz and 1500 rpm tries factor 2 (3000 / 2 = 1500 reaches 1500, so it is
            // taken) and then 3 (1000 does not), which gives 2; 2900 rpm stays at 1.
            if (rpm != 0)
            {
                int factor = 1;
                while (factor < 10 && hz * 60 / (factor + 1) >= rpm)
                    factor++;
                ParaSetInformation.Pfactor = factor;
            }
        }

        private static string HzToRpm(string value, int Pfactor)
        {
            // Empty or null values pass through unchanged; any other text that is not a number
            // makes double.Parse throw FormatException.
            if (string.IsNullOrEmpty(value)) return value;
            double hz = double.Parse(value, MainForm.us.NumberFormat);
            // Example: "50.0" with Pfactor 2 gives 50 * 60 / 2 = 1500, so "1500". Math.Round
            // rounds exact halves to the even neighbour.
            return ((int)Math.Round(hz * 60 / Pfactor)).ToString(MainForm.us.NumberFormat);
        }

        private static string RpmToHz(string value, int Pfactor)
        {
            if (string.IsNullOrEmpty(value)) return value;
            double rpm = double.Parse(value, MainForm.us.NumberFormat);
            // Example: "1500" with Pfactor 2 gives 50, so "50.0". "1450" gives "48.3", which
            // converts back to 1449, so a round trip can shift a value.
            return string.Format(MainForm.us.NumberFormat, "{0:F1}", rpm * Pfactor / 60);
        }

        /// <summary>Speed values of one parameter from Hz to rpm: rpm = Hz * 60 / Pfactor.</summary>
        public void Convert_Hz_rpm(int GroupIndex, int ParaIndex, int Pfactor)
        {
            // Default, max and min are converted along with the current value; the unit text is
            // left for the caller.
            RangeParameters[GroupIndex][ParaIndex].CurrentValue = HzToRpm(RangeParameters[GroupIndex][ParaIndex].CurrentValue, Pfactor);
            RangeParameters[GroupIndex][ParaIndex].DefaultValue = HzToRpm(RangeParameters[GroupIndex][ParaIndex].DefaultValue, Pfactor);
            RangeParameters[GroupIndex][ParaIndex].MaxValue = HzToRpm(RangeParameters[GroupIndex][ParaIndex].MaxValue, Pfactor);
            RangeParameters[GroupIndex][ParaIndex].MinValue = HzToRpm(RangeParameters[GroupIndex][ParaIndex].MinValue, Pfactor);
        }

        /// <summary>Speed values of one parameter from rpm to Hz: Hz = rpm * Pfactor / 60, one decimal.</summary>
        public void Convert_rpm_Hz(int GroupIndex, int ParaIndex, int Pfactor)
        {
            // Like Convert_Hz_rpm, this leaves ParameterUnit unchanged.
            RangeParameters[GroupIndex][ParaIndex].CurrentValue = RpmToHz(RangeParameters[GroupIndex][ParaIndex].CurrentValue, Pfactor);
            RangeParameters[GroupIndex][ParaIndex].DefaultValue = RpmToHz(RangeParameters[GroupIndex][ParaIndex].DefaultValue, Pfactor);
            RangeParameters[GroupIndex][ParaIndex].MaxValue = RpmToHz(RangeParameters[GroupIndex][ParaIndex].MaxValue, Pfactor);
            RangeParameters[GroupIndex][ParaIndex].MinValue = RpmToHz(RangeParameters[GroupIndex][ParaIndex].MinValue, Pfactor);
        }

        /// <summary>
        /// An IV with Decimal implied places as text; one place fewer when |IV| reaches
        /// 10^Boundary (Boundary 0 = off). The monitor formats its values by the same rule.
        /// </summary>
        public string Convert_IV_DV_DriveStatus(int IV, int Decimal, int Boundary)
        {
            return Monitor.GetPDACorrectValueFormat(IV, Decimal, Boundary);
        }

        /// <summary>After a drive read: current, max and min text from the IVs.</summary>
        public void Convert_Range_IV_DV_Normal(int GroupIndex, int ParaIndex)
        {
            // r is a copy of the struct, which is fine for reading the internal values; the
            // results are written through the array. Default text and unit are not changed.
            RangePara r = RangeParameters[GroupIndex][ParaIndex];
            RangeParameters[GroupIndex][ParaIndex].CurrentValue = Convert_IV_DV_DriveStatus(r.InternalValue_CurrentValue, r.Decimal, r.Boundary);
            RangeParameters[GroupIndex][ParaIndex].MaxValue = Convert_IV_DV_DriveStatus(r.InternalValue_MaxValue, r.Decimal, r.Boundary);
            RangeParameters[GroupIndex][ParaIndex].MinValue = Convert_IV_DV_DriveStatus(r.InternalValue_MinValue, r.Decimal, r.Boundary);
        }

        /// <summary>
        /// After a drive read, a speed parameter: Hz = IV / S (one decimal) when P1-10 is 0,
        /// otherwise rpm = IV * 60 / (S * Pfactor).
        /// </summary>
        public void Convert_Range_IV_DV_SpeedValue(int GroupIndex, int ParaIndex, int SFactor)
        {
            int p110 = FindGroup1Range(10);
            // Hz is chosen when P1-10 is missing or its text is null or reads 0; text that is not
            // a number makes double.Parse throw.
            bool hzMode = p110 < 0 || RangeParameters[0][p110].CurrentValue == null
                || 0 == double.Parse(RangeParameters[0][p110].CurrentValue, MainForm.us.NumberFormat);
            RangePara r = RangeParameters[GroupIndex][ParaIndex];
            int[] iv = new int[] { r.InternalValue_CurrentValue, r.InternalValue_MaxValue, r.InternalValue_MinValue };
            string[] dv = new string[3];
            for (int i = 0; i < 3; i++)
            {
                // Example with S = 60 and IV 3000: Hz mode gives "50.0"; rpm mode with Pfactor 2
                // gives 3000 * 60 / 120 = 1500. Pfactor is the value last set by Get_S_P_Factor, 1
                // until then.
                if (hzMode)
                    dv[i] = string.Format(MainForm.us.NumberFormat, "{0:F1}", (double)iv[i] / SFactor);
                else
                    dv[i] = ((int)Math.Round((double)iv[i] * 60 / (SFactor * ParaSetInformation.Pfactor))).ToString(MainForm.us.NumberFormat);
            }
            RangeParameters[GroupIndex][ParaIndex].CurrentValue = dv[0];
            RangeParameters[GroupIndex][ParaIndex].MaxValue = dv[1];
            RangeParameters[GroupIndex][ParaIndex].MinValue = dv[2];
            RangeParameters[GroupIndex][ParaIndex].ParameterUnit = hzMode ? HZ : RPM;
        }
        #endregion

        #region Power rating and P2-24
        /// <summary>Power token of a rating text: "Size 5 37.0kW 230V 3 phase output" gives "37.0kW".</summary>
        public string GetPowerRating(string ratingText)
        {
            // Tokens are split on single spaces; a text with fewer than three tokens throws
            // IndexOutOfRangeException.
            return ratingText.Split(' ')[2];
        }

        /// <summary>Frame number N of the current P2-40 text "Size N ...".</summary>
        public int Get_SizeNO()
        {
            // From "Size 2 0.75kW 400V 3 phase output" this gives 2 and Get_Voltage gives "400V";
            // a non-numeric token makes Convert.ToInt32 throw.
            return Convert.ToInt32(Get_PowerRatingText().Split(' ')[1]);
        }

        /// <summary>Voltage token of the current P2-40 text, e.g. "400V".</summary>
        public string Get_Voltage()
        {
            return Get_PowerRatingText().Split(' ')[3];
        }

        /// <summary>
        /// P2-24 options "4 kHz".."32 kHz" up to maxKHz, then "Auto". A frequency below the
        /// carrier that P1-09 needs (4 kHz up to 250 Hz, 8 up to 500, 16 up to 1000, 24 up to
        /// 1500, 32 above) is "Empty", so the positions stay fixed.
        /// </summary>
        public string[] CreateP224ValueList(int p109Value, int maxKHz)
        {
            int[] kHz = new int[] { 4, 8, 16, 24, 32 };
            // Same bands as Set_CorrectP224ParaList's band index.
            int minKHz = p109Value <= 250 ? 4 : p109Value <= 500 ? 8 : p109Value <= 1000 ? 16 : p109Value <= 1500 ? 24 : 32;
            System.Collections.Generic.List<string> list = new System.Collections.Generic.List<string>();
            foreach (int k in kHz)
            {
                // The list stops at the ceiling, so it holds the frequencies up to maxKHz plus
                // "Auto". Example: P1-09 600 with a 24 kHz ceiling gives Empty, Empty, 16 kHz, 24
                // kHz, Auto.
                if (k > maxKHz) break;
                list.Add(k < minKHz ? "Empty" : k + " kHz");
            }
            list.Add("Auto");
            return list.ToArray();
        }

        /// <summary>Rebuilds the P2-24 list (group 2, index P224Index) from size, voltage and P1-09.</summary>
        protected virtual void Set_CorrectP224ParaList(int p109Value, bool ResetDefault, int P224Index)
        {
            // Band 0..4 with the same bounds as the tables built in InitialiseCommon.
            int band = p109Value <= 250 ? 0 : p109Value <= 500 ? 1 : p109Value <= 1000 ? 2 : p109Value <= 1500 ? 3 : 4;
            string[][] lists;
            int cls;
            int size = ParaSetInformation.Size;
            string voltage = ParaSetInformation.Voltage;
            // Checked in order, so size 2 at 230 V takes the first class. Size 3 or 4 matches at
            // any voltage, and a set matching no class (such as size 2 at 525 V) keeps its list
            // unchanged.
            if ((1 == size || 2 == size) && voltage == VOLTAGE_230)
            { lists = P224List_S1_S2_230; cls = 0; }
            else if (2 == size && (voltage == VOLTAGE_400 || voltage == VOLTAGE_460))
            { lists = P224List_S2_400; cls = 1; }
            else if (3 == size || 4 == size)
            { lists = P224List_S34; cls = 2; }
            else if (5 == size || 6 == size)
            { lists = P224List_S56; cls = 3; }
            else
                return;
            // The shorter tables are clamped to their last entry. Example: size 3 with P1-09 400
            // gives band 1, so the list is Empty, 8 kHz, 16 kHz, Auto, and default index 1 selects
            // "8 kHz".
            WriteListPara_ParameterList(1, P224Index, lists[Math.Min(band, lists.Length - 1)]);
            // The default is always reset for the class; the current selection moves only when
            // ResetDefault is set, and the lists within one class all have the same length.
            WriteListPara_DefaultIndex(1, P224Index, P224_DefaultIndex[cls]);
            if (ResetDefault)
                WriteListPara_CurrentIndex(1, P224Index, P224_DefaultIndex[cls]);
        }

        public static string GetDriveName(DriveCategory category)
        {
            // Switching on the number gives both enum name sets the same text; for example, _3G3RX
            // (8) returns "3GV-X" and Unknown returns "Unknown".
            switch ((int)category)
            {
                case 0: return "3GV";
                case 1: return "VTC";
                case 2: return "3GV-M";
                case 3: return "3GV-W";
                case 4: return "GP";
                case 5: return "3GV-P";
                case 6: return "3GV-L";
                case 7: return "3GV-C";
                case 8: return "3GV-X";
                case 9: return "3GV-S";
                case 888: return "E2";
                default: return "Unknown";
            }
        }
        #endregion

        #region Drive protocol helpers
        /// <summary>
        /// Decodes the hex fields of a reply from offset 4 by the widths of
        /// cmdStructures[CmdIndex] (negative = skip); width 4 is a signed 16-bit value, width 2 a
        /// byte. An exception reply gives its code in [0].
        /// </summary>
        public int[] DecodeReply(int[][] cmdStructures, string Reply, int CmdIndex, int GroupNO, int ParaNO, bool ExceptionReply)
        {
            // Six slots; slots with no field, or fields cut off by a short reply, stay 0.
            int[] values = new int[6];
            if (ExceptionReply)
            {
                // The exception code is the two hex characters at offset 4.
                values[0] = Convert.ToInt32(Reply.Substring(4, 2), 16);
                return values;
            }
            int offset = 4;
            int n = 0;
            foreach (int width in cmdStructures[CmdIndex])
            {
                if (width < 0)
                {
                    // A negative width skips that many characters; for example, { 4, -2, 4 } reads
                    // characters 4..7, skips 8..9, and reads 10..13.
                    offset -= width;
                    continue;
                }
                if (offset + width > Reply.Length)
                    break;
                int value = Convert.ToInt32(Reply.Substring(offset, width), 16);
                // Four hex digits are taken as signed 16-bit, so "FFFF" gives -1; two digits stay
                // within 0..255.
                if (4 == width)
                    value = (short)value;
                values[n++] = value;
                offset += width;
            }
            return values;
        }

        /// <summary>Payload of the 'Y' read; null for entries not read on their own (P2-12L, P2-14L, trip log).</summary>
        public string Get_CmdYContents(int GroupNO, int ParaNO)
        {
            // Parameter numbers above 100 are the display-only entries that have no 'Y' read of
            // their own.
            if (ParaNO > 100)
                return null;
            // Group and number each become one character counted from '0'; group 2, parameter 5
            // gives "25", and numbers from 10 up give characters past '9' (10 gives ':').
            return ((char)('0' + GroupNO)).ToString() + (char)('0' + ParaNO);
        }

        /// <summary>True for every real drive parameter; the packed halves and trip-log entries are not sent.</summary>
        public bool Judge_TransferPara_DownloadParaSet(int GroupNO, int ParaNO, int DSPVersion)
        {
            // Only the parameter number decides; group and version do not affect the result.
            return ParaNO <= 100;
        }
        #endregion

        #region Descriptions
        /// <summary>Built-in English descriptions of the ODP families (language-file format).</summary>
        public string DescriptionText_Default
        {
            // The same built-in ODP text is returned whatever drive type the set has.
            get { return ODPDescriptionText; }
        }

        public void Initialize_LangDescription()
        {
            for (int i = 0; i < 7; i++)
            {
                // The current rows are sized from Number_AP, so the counts must be set before this
                // call.
                LangShortDescription_Current[i] = new string[Number_AP[i]];
                LangLongDescription_Current[i] = new string[Number_AP[i]];
                LangShortDescriptionSinglePhase_Current[i] = new string[Number_AP[i]];
                LangLongDescriptionSinglePhase_Current[i] = new string[Number_AP[i]];
            }
            string file = LanguageFileName(language, ParaSetInformation.DriveType);
            // The default language or a missing file loads the built-in texts without reading any
            // file.
            if (language == null || language == DefaultLanguage || !File.Exists(file))
            {
                Load_LanguageDescription_Default();
                return;
            }
            string errMess = "";
            // If the file cannot be used, the user sees the reason and the built-in texts are
            // loaded instead, so every row still gets a text.
            if (!Read_LanguageDescriptionFile(File.ReadAllText(file), ParaSetInformation.DriveType, ref errMess))
            {
                MessageBox.Show(errMess, "OptiStore V3");
                Load_LanguageDescription_Default();
            }
        }

        /// <summary>StartupPath\ODP\Para_text_ODP_lang.txt, or the E2 folder for E2 sets.</summary>
        private static string LanguageFileName(string language, int driveType)
        {
            // Example: an E2 set looks in StartupPath\E2\ and any other set in StartupPath\ODP\,
            // with the language part of the name taken from
            // ImportLangText.DisplayNameToFilenameLang.
            string family = (OptiStore.DriveType.E2_Default == driveType) ? "E2" : "ODP";
            return Application.StartupPath + "\\" + family + "\\Para_text_" + family + "_" + ImportLangText.DisplayNameToFilenameLang(language) + ".txt";
        }

        protected virtual bool Read_LanguageDescriptionFile(string LanguageDescription, int driveType_int, ref string errMess)
        {
            if (!LanguageDescription.StartsWith(ODP_LANG_FILE_HEADER))
            {
                errMess = "Language file head information incorrect.";
                return false;
            }
            ImportLangText langText = new ImportLangText(LanguageDescription, driveType_int);
            if (!langText.importSuccess)
            {
                errMess = "Language file format incorrect.";
                return false;
            }
            // Each row falls back to its default text when the file lacks it, so a partial file
            // still fills every row. The single-phase current texts are not touched here, so they
            // keep whatever they already held.
            for (int i = 0; i < 7; i++)
            {
                string[] s = langText.Get_ShortDescription(i);
                string[] l = langText.Get_LongDescription(i);
                for (int j = 0; j < LangShortDescription_Current[i].Length; j++)
                {
                    LangShortDescription_Current[i][j] = (s != null && j < s.Length && s[j] != null) ? s[j] : DefaultText(LangShortDescription_Default, i, j);
                    LangLongDescription_Current[i][j] = (l != null && j < l.Length && l[j] != null) ? l[j] : DefaultText(LangLongDescription_Default, i, j);
                }
            }
            return true;
        }

        private static string DefaultText(string[][] texts, int i, int j)
        {
            // A null row or a row shorter than j gives null rather than an exception.
            return (texts[i] != null && j < texts[i].Length) ? texts[i][j] : null;
        }

        protected virtual void Load_LanguageDescription_Default()
        {
            ImportLangText builtIn = null;
            for (int i = 0; i < 7; i++)
            {
                // A family that loads fewer rows (GP: groups 1..4) takes the others from the built-in text.
                if (LangShortDescription_Default[i] == null && Number_AP[i] > 0)
                {
                    // The built-in text is parsed at most once per call, and only when some row
                    // with display rows has no default yet.
                    if (builtIn == null)
                        builtIn = new ImportLangText(DescriptionText_Default, ParaSetInformation.DriveType);
                    LangShortDescription_Default[i] = builtIn.Get_ShortDescription(i);
                    LangLongDescription_Default[i] = builtIn.Get_LongDescription(i);
                }
                // Current rows take the defaults entry by entry; entries that are missing become
                // null.
                for (int j = 0; j < LangShortDescription_Current[i].Length; j++)
                {
                    LangShortDescription_Current[i][j] = DefaultText(LangShortDescription_Default, i, j);
                    LangLongDescription_Current[i][j] = DefaultText(LangLongDescription_Default, i, j);
                    LangShortDescriptionSinglePhase_Current[i][j] = DefaultText(LangShortDescriptionSinglePhase_Default, i, j);
                    LangLongDescriptionSinglePhase_Current[i][j] = DefaultText(LangLongDescriptionSinglePhase_Default, i, j);
                }
            }
        }

        public string ReadShortDescription(int GroupIndex, int DescriptionIndex)
        {
            // The single-phase text applies only for a single-phase drive whose row holds an
            // entry; otherwise the three-phase text is used. The current rows must already exist,
            // so Initialize_LangDescription has to run first.
            if (IsSinglePhaseDrive() && LangShortDescriptionSinglePhase_Current[GroupIndex] != null
                && LangShortDescriptionSinglePhase_Current[GroupIndex][DescriptionIndex] != null)
                return LangShortDescriptionSinglePhase_Current[GroupIndex][DescriptionIndex];
            return LangShortDescription_Current[GroupIndex][DescriptionIndex];
        }

        public string ReadLongDescription(int GroupIndex, int DescriptionIndex)
        {
            if (IsSinglePhaseDrive() && LangLongDescriptionSinglePhase_Current[GroupIndex] != null
                && LangLongDescriptionSinglePhase_Current[GroupIndex][DescriptionIndex] != null)
                return LangLongDescriptionSinglePhase_Current[GroupIndex][DescriptionIndex];
            return LangLongDescription_Current[GroupIndex][DescriptionIndex];
        }

        public virtual string Display_RangePara_EditForm_ShortDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
            // Example: group 1, parameter 9 reads "P1-09 " followed by the short text; parameter
            // 121 reads "P2-12L" for group 2.
            return "P" + groupNO + "-" + DisplayNumber(paraNO) + " " + ReadShortDescription(groupIndex, descriptionIndex);
        }

        public virtual string Display_RangePara_EditForm_LongDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
            return ReadLongDescription(groupIndex, descriptionIndex);
        }

        public virtual string Display_ListPara_EditForm_ShortDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
            return "P" + groupNO + "-" + DisplayNumber(paraNO) + " " + ReadShortDescription(groupIndex, descriptionIndex);
        }

        public virtual string Display_ListPara_EditForm_LongDescription(int groupNO, int paraNO, int groupIndex, int descriptionIndex)
        {
            return ReadLongDescription(groupIndex, descriptionIndex);
        }

        public virtual string Display_ListPara_EditForm_DefaultSelection(int groupNO, int paraNO, int groupIndex, int paraIndex)
        {
            return ReadListPara_DefaultSelection(groupIndex, paraIndex);
        }
        #endregion

        #region List view
        /// <summary>Parameter number as shown: "01", "12L"/"14L" for the low halves, "13-1".."13-4" for the trip log.</summary>
        private static string DisplayNumber(int paraNO)
        {
            // Example: 121 gives "12L", 132 gives "13-2", and 9 gives "09".
            if (121 == paraNO) return "12L";
            if (141 == paraNO) return "14L";
            if (paraNO > 130 && paraNO < 135) return "13-" + (paraNO - 130);
            return paraNO.ToString("D2");
        }

        /// <summary>Screen rows of a group (1..6, and 0 or 7 for group 0), one per display row.</summary>
        public virtual ListViewItem[] ListView_ParameterSet_CreateItems(int GroupNO)
        {
            return CreateItems(GroupNO, false);
        }

        /// <summary>Rows for print and export; reserved parameters are left out (null).</summary>
        public virtual ListViewItem[] ListView_ParameterSet_CreateItems_Printable(int GroupNO)
        {
            return CreateItems(GroupNO, true);
        }

        /// <summary>Columns in Monitor.FormatColumns order: number, value, name, "*" when not the default.</summary>
        private ListViewItem[] CreateItems(int GroupNO, bool printable)
        {
            // Group 7 is group 0, matching kind 6 and row 6 of Para_Reserved.
            if (7 == GroupNO) GroupNO = 0;
            int kind = (0 == GroupNO) ? 6 : GroupNO - 1;
            // One slot per display row; rows that are skipped below stay null, so callers must
            // allow null items.
            ListViewItem[] items = new ListViewItem[Number_AP[kind]];
            for (int r = 0; r < items.Length; r++)
            {
                string number, value, marker = " ";
                int paraNO;
                if (GroupNO >= 1 && GroupNO <= 4)
                {
                    // A copy of the group, because Get_ParaIndex may change it and the tables are
                    // then indexed by the returned group.
                    int g = GroupNO;
                    int pi = -1;
                    bool range = Get_ParaIndex(ref g, r + 1, ref pi);
                    if (pi < 0)
                        continue;
                    string def;
                    if (range)
                    {
                        paraNO = RangeParameters[g - 1][pi].ParaNO;
                        string unit = ReadRangePara_Unit(g - 1, pi);
                        // The unit is appended to both texts; a null unit adds nothing.
                        value = ReadRangePara_Current_DV(g - 1, pi) + unit;
                        def = ReadRangePara_Default_DV(g - 1, pi) + unit;
                    }
                    else
                    {
                        paraNO = ListParameters[g - 1][pi].ParaNO;
                        value = ReadListPara_CurrentSelection(g - 1, pi);
                        def = ReadListPara_DefaultSelection(g - 1, pi);
                    }
                    // The texts are compared as strings; read-only list rows are never marked.
                    if (value != def && !(range == false && ListParameters[g - 1][pi].ReadOnly))
                        marker = "*";
                }
                else
                {
                    // Extra groups have no tables of parameter numbers, so the number is the
                    // 1-based row; kinds 4, 5 and 6 select extra groups 0, 1 and 2.
                    paraNO = r + 1;
                    value = ReadExtraPara_DV(kind == 6 ? 2 : kind - 4, r);
                }
                number = DisplayNumber(paraNO);
                // On screen a reserved row shows "0" and no marker; in the printable list it is
                // left out as null.
                if (Judge_ParameterReserved(GroupNO, paraNO))
                {
                    if (printable)
                        continue;
                    value = "0";
                    marker = " ";
                }
                ListViewItem item = new ListViewItem(number);
                item.SubItems.Add(value);
                // The description is looked up by kind and display row, not by table index.
                item.SubItems.Add(ReadShortDescription(kind, r));
                item.SubItems.Add(marker);
                items[r] = item;
            }
            return items;
        }
        #endregion

        #region Built-in ODP descriptions
        /// <summary>
        /// Short texts per kind (groups 1..4) of the built-in descriptions, in display-row order;
        /// rows without a name here (and groups 5, 6 and 0) read "Group g parameter n".
        /// </summary>
        private static readonly string[][] ODPShortTexts = new string[][] {
            new string[] { "Maximum speed limit", "Minimum speed limit", "Acceleration ramp time", "Deceleration ramp time", "Stop mode select",
                "Energy optimiser", "Motor rated voltage", "Motor rated current", "Motor rated frequency", "Motor rated speed",
                "Keypad speed", "Control mode", "Trip log", "Trip log 1", "Trip log 2", "Trip log 3", "Trip log 4",
                "Access code" },
            new string[] { "Digital input function select", "Preset speed 1", "Preset speed 2", "Preset speed 3", "Preset speed 4",
                "Preset speed 5", "Preset speed 6", "Preset speed 7", "Skip frequency band", "Skip frequency centre point",
                "Digital output function select", "Digital output upper limit", "Digital output lower limit",
                "Relay output function select", "Relay output upper limit", "Relay output lower limit", "Relay output contact type",
                "Zero speed holding time", "Start mode select", "Spin start enable", "Keypad restart mode", "Standby mode time",
                "Display scaling factor", "Display scaling source", "Brake circuit enable", "Switching frequency",
                "Fast stop ramp time", "Communication baud rate", "Drive communication address", "Master / slave mode select",
                "Digital speed reference scaling", "Bipolar analog input format", "Bipolar analog input scaling",
                "Bipolar analog input offset", "2nd analog input format", "2nd analog input scaling",
                "Speed reference scaling control", "Analog output format", "Extended menu access code", "Parameter lock",
                "Run time", "Drive rating" },
            new string[] { "PID proportional gain", "PID integral time", "PID differential time", "PID operating mode",
                "PID reference select", "PID digital reference", "PID output upper limit", "PID output lower limit",
                "PID output limit select", "PID feedback source" },
            new string[] { "Motor control mode", "Auto-tune enable", "Speed controller gain", "Speed controller time constant",
                "Motor power factor", "Torque reference source", "Maximum torque limit", "Minimum torque limit",
                "V/F adjustment frequency", "V/F adjustment voltage" } };

        /// <summary>Rows another family uses differently: kind, first row, last row, drive codes that get the plain text.</summary>
        private static readonly object[][] ODPPlainVariants = new object[][] {
            new object[] { 0, 5, 5, new string[] { "3GV-L" } },
            new object[] { 0, 11, 11, new string[] { "3GV-L" } },
            new object[] { 1, 18, 18, new string[] { "VTC" } },
            new object[] { 2, 1, 10, new string[] { "3GV-W", "3GV-P", "3GV-L" } } };

        private static string ODPDescriptionText
        {
            get
            {
                // Built on first use and kept in a static field, so all sets share one string.
                if (odpDescriptionText == null)
                {
                    System.Text.StringBuilder text = new System.Text.StringBuilder(ODP_LANG_FILE_HEADER + " English");
                    // Display rows per kind; kind 2 has 13 rows but only 10 named texts, so rows
                    // 11..13 read "Group 3 parameter 11" and so on.
                    int[] rows = new int[] { 18, 42, 13, 10, 12, 12, 31 };
                    for (int kind = 0; kind < 7; kind++)
                    {
                        // Kinds 0..5 are groups 1..6; kind 6 is group 0.
                        int group = (6 == kind) ? 0 : kind + 1;
                        for (int r = 1; r <= rows[kind]; r++)
                        {
                            // Example: kind 0, row 5 gives key "1-05".
                            string key = group + "-" + r.ToString("D2");
                            string plain = "Group " + group + " parameter " + r;
                            AppendEntry(text, key, (kind < ODPShortTexts.Length && r <= ODPShortTexts[kind].Length) ? ODPShortTexts[kind][r - 1] : plain);
                            // A row covered by a variant gets an extra entry per drive code; for
                            // example, row 5 of kind 0 adds "1-05:3GV-L" with the text "Group 1
                            // parameter 5".
                            foreach (object[] variant in ODPPlainVariants)
                                if ((int)variant[0] == kind && r >= (int)variant[1] && r <= (int)variant[2])
                                    foreach (string code in (string[])variant[3])
                                        AppendEntry(text, key + ":" + code, plain);
                        }
                    }
                    odpDescriptionText = text.ToString();
                }
                return odpDescriptionText;
            }
        }
        /// <summary>
        /// Null until ODPDescriptionText first runs.
        /// </summary>
        private static string odpDescriptionText;

        private static void AppendEntry(System.Text.StringBuilder text, string key, string shortText)
        {
            // Each entry adds three lines: the key, the short text, and the same text ending in
            // '.' as the long text; for example, "1-01", "Maximum speed limit", "Maximum speed
            // limit.".
            text.Append("\r\n").Append(key).Append("\r\n").Append(shortText).Append("\r\n").Append(shortText).Append('.');
        }
        #endregion
    }
}
