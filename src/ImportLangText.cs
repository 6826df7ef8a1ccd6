/*
 * Parses the text of a parameter-language file, already held in one string, into short and long
 * parameter descriptions grouped for one drive type, and lists the language files found on disk.
 * The constructor runs SplitLangText once and keeps its outcome for importSuccess, and the Get_
 * methods then hand out the filled arrays by group or index. Non-E2 drive types are read by one
 * sequential scan with drive-code override blocks. E2 goes through LoadE2LanguageData, which fills
 * flat code-indexed arrays that SplitLangText then copies into the first three groups.
 * GetLanguageList and the two name-mapping methods convert between language file names and the
 * names shown to users.
 */
#region Using Directives
using System;
using System.IO;
using System.Windows.Forms;

#endregion

namespace OptiStore
{
    /// <summary>
    ///  This is really a representation of the Language item.
    /// </summary>
    public class ImportLangText
    {
        public const int NUM_PARAMS = 48;
        #region Private Member Variables
        private bool ImportSuccess;
        /// <summary>
        /// Row 0 of an E2 language file must contain this text; whatever remains after removing it
        /// and trimming becomes m_language.
        /// </summary>
        const string LANG_FILE_HEADER 	= "ParameterDescription3.0_E2";
        private string m_language;
        private string m_helpDlgText;
        /// <summary>
        /// Three-phase E2 descriptions indexed by parameter code minus 1, so code 1 lands at 0 and
        /// code 47 at 46; filled by LoadE2LanguageData and copied into groups 0 to 2.
        /// </summary>
        private string[] m_shortDesc = new string[47];
        private string[] m_fullDesc = new string[47];
        /// <summary>
        /// P-00 entries from rows wrapped in Z, indexed by their number minus 1 for numbers 1 to
        /// 20.
        /// </summary>
        private string[] m_shortDescP00 = new string[20];
        private string[] m_fullDescP00 = new string[20];
        /// <summary>
        /// Filled from code rows carrying an S, such as :12S:, and stored without the newline
        /// conversion the three-phase text gets.
        /// </summary>
        private string[] m_shortDescSinglePhase = new string[47];
        private string[] m_fullDescSinglePhase = new string[47];
        /// <summary>
        /// Error texts for codes 1300 to 1318, at index code minus 1300.
        /// </summary>
        private string[] m_errorDesc = new string[19];
        /// <summary>
        /// The outer index is the parameter group 0 to 6; each inner array is sized from
        /// Para_Drive.Number_AP for that group when SplitLangText runs.
        /// </summary>
        private string[][] ShortDescription = new string[7][];
        private string[][] LongDescription = new string[7][];
        /// <summary>
        /// Allocated only in the E2 path, so for other drive types each group entry here stays
        /// null.
        /// </summary>
        private string[][] ShortDescriptionSinglePhase = new string[7][];
        private string[][] LongDescriptionSinglePhase = new string[7][];
        #endregion

        /// <summary>
        /// All parsing happens here; exceptions raised while parsing are caught inside
        /// SplitLangText, and a failure shows up as importSuccess being false or as a message box.
        /// </summary>
        public ImportLangText(string langText, int driveType_int)
        {
            ImportSuccess = SplitLangText(langText, driveType_int);
        }

        public bool importSuccess
        {
            get
            {
                return ImportSuccess;
            }
        }

         /// <summary>
         /// Picks the override code for the drive type, splits the text into lines and fills the
         /// group arrays; it returns false only when an exception escapes the parse.
         /// </summary>
         private bool SplitLangText(string langText, int driveType_int)
        {
            // Compared exactly against the text after the colon of an override line, so 3GV does
            // not match a line marked 3GV-M. An unknown drive type leaves this null, which no
            // override line equals.
            string searchDriveCode = null;
            switch (driveType_int)
            {
                case (int)DriveType.ThreePhaseGP:
                    searchDriveCode = "3GV";
                    break;
                case (int)DriveType.ThreePhaseVTC:
                    searchDriveCode = "VTC";
                    break;
                case (int)DriveType.ThreePhaseEGP:
                    searchDriveCode = "3GV-M";
                    break;
                case (int)DriveType.ThreePhaseAlnenia:
                    searchDriveCode = "3GV-W";
                    break;
                case DriveType.Legacy:
                    searchDriveCode = "3GV-L";
                    break;
                case (int)DriveType.ThreePhaseSeldelio:
                    searchDriveCode = "3GV-P";
                    break;
                case DriveType.Compact_GP:
                    searchDriveCode = "3GV-C";
                    break;
                case (int)DriveType.SinglePhaseGP:
                    searchDriveCode = "GP";
                    break;
                case DriveType.E2_Default:
                    searchDriveCode = "E2";
                    break;
                // An unknown type gets this message and the same one again from the second switch,
                // and parsing still goes on.
                default:
                    MessageBox.Show("Invalid drive type in SplitLangText");
                    break;
            }
            try
            {

                // Splitting on one character needs CRLF collapsed first; an @ already in the text
                // also becomes a line break, and a bare LF stays inside its line.
                langText = langText.Replace("\r\n", "@");
                char[] seperator = { '@' };

                string[] Text = langText.Split(seperator);
                int i;
                int groupIndex;
                switch (driveType_int)
                {
                    case 0:
                    case 1:
                    case 2:
                    case 3:
                    case DriveType.Legacy:
                    case 5:
                    case DriveType.Compact_GP:
                    case DriveType.SinglePhaseGP:
                        // count is shared by all groups, so the lines are read front to back once;
                        // it starts at 1 because row 0 is not an entry. Each entry is a key line,
                        // a short line and a long line, optionally followed by override blocks.
                        int count = 1;
                        for (groupIndex = 0; groupIndex < 7; groupIndex++)
                        {
                            this.ShortDescription[groupIndex] = new string[Para_Drive.Number_AP[groupIndex]];
                            this.LongDescription[groupIndex] = new string[Para_Drive.Number_AP[groupIndex]];
                            for (i = 0; i < Para_Drive.Number_AP[groupIndex]; i++)
                            {
                                bool search_parameter = true;
                                try
                                {
                                    // The first character of an entry's key line is its parameter
                                    // group number, counted from 1. Group 0 is held as the seventh
                                    // group, so its digit 0 counts as 7. If it can't be parsed, the
                                    // entry is taken as belonging to the current group.
                                    int k = (int.Parse(Text[count].Substring(0, 1)));
                                    if ((int)Para_Drive.ParaGroup.Group7 == groupIndex)
                                    {
                                        k += 7;
                                    }
                                    if (k != (groupIndex + 1))
                                        search_parameter = false;
                                }
                                catch (Exception)
                                {
                                }

                                if (search_parameter)
                                {
                                    // The ^^^^ marker is removed from short descriptions, here and
                                    // in the override branch.
                                    this.ShortDescription[groupIndex][i] = Text[++count].Replace("^^^^", "");
                                    this.LongDescription[groupIndex][i] = Text[++count];
                                }
                                else
                                    count = count + 2;



                                // count now points past the long line; reaching the end of the
                                // lines stops filling this group.
                                if (++count == Text.Length) break;
                                // Each following line with a colon starts a three-line override
                                // block of key:code, short and long. A block whose code equals
                                // searchDriveCode replaces the texts just read; e.g. for
                                // ThreePhaseVTC a line ending in :VTC wins, while one ending in
                                // :3GV is stepped over by count + 3. Key lines of base entries
                                // therefore must not contain a colon.
                                while (-1 != Text[count].IndexOf(":"))
                                {
                                    string Temp = Text[count].Substring(Text[count].IndexOf(":") + 1);
                                    if (Temp == searchDriveCode)
                                    {
                                        if (search_parameter)
                                        {
                                            this.ShortDescription[groupIndex][i] = Text[++count].Replace("^^^^", "");
                                            this.LongDescription[groupIndex][i] = Text[++count];
                                            // Moves past the long line so the while test looks at
                                            // the line after this block.
                                            count++;
                                        }
                                        else
                                            count = count + 3;
                                    }
                                    else
                                        count = count + 3;
                                }
                                // An entry from another group fills nothing, and the i-- in the
                                // else makes the same slot try the next entry, so such entries are
                                // skipped without using a slot.
                                if (search_parameter)
                                {
                                    // Literal backslash-n pairs in the long text become CRLF; only
                                    // when there are none are the bare LF characters left by the
                                    // CRLF split widened to CRLF.
                                    if (-1 != this.LongDescription[groupIndex][i].IndexOf("\\n"))
                                    {
                                        this.LongDescription[groupIndex][i] = this.LongDescription[groupIndex][i].Replace("\\n", "\r\n");
                                    }
                                    else
                                    {
                                        this.LongDescription[groupIndex][i] = this.LongDescription[groupIndex][i].Replace("\n", "\r\n");
                                    }
                                }
                                else i--;
                            }
                        }
                        break;
                    case DriveType.E2_Default:

                        // Every group first gets an empty short text and a numbered placeholder
                        // long text, so slots that LoadE2LanguageData does not reach are not null;
                        // the single-phase arrays are allocated but their entries stay null.
                        for (i = 0; i < 7; i++)
                        {
                            this.ShortDescription[i] = new string[Para_Drive.Number_AP[i]];
                            this.LongDescription[i] = new string[Para_Drive.Number_AP[i]];
                            this.ShortDescriptionSinglePhase[i] = new string[Para_Drive.Number_AP[i]];
                            this.LongDescriptionSinglePhase[i] = new string[Para_Drive.Number_AP[i]];
                            for (int j = 0; j < Para_Drive.Number_AP[i]; j++)
                            {
                                this.ShortDescription[i][j] = "";
                                this.LongDescription[i][j] = "FIX ME Long" + (j + 1);
                            }
                        }
                        //load from Language file

                        LoadE2LanguageData(Text);

                        //copy the loaded descriptions into the per-kind arrays
                        //basic parameters
                        for (i = 0; i < 14; i++)
                        {
                            // Codes 1 to 14 fill group 0, 15 to 40 fill group 1 and 41 to 47 fill
                            // group 2, each from slot 0; e.g. code 15, stored at m_shortDesc[14],
                            // lands at ShortDescription[1][0]. Groups 0, 1 and 2 need at least 14,
                            // 26 and 7 slots in Para_Drive.Number_AP, or the exception ends the
                            // parse with false.
                            this.ShortDescription[0][i] = m_shortDesc[i];
                            this.LongDescription[0][i] = m_fullDesc[i];

                            this.ShortDescriptionSinglePhase[0][i] = m_shortDescSinglePhase[i];
                            this.LongDescriptionSinglePhase[0][i] = m_fullDescSinglePhase[i];
                        }
                        //motor parameters
                        for (i = 14; i < 40; i++)
                        {
                            // i - 14 shifts codes 15 to 40 to slots 0 to 25 of group 1.
                            this.ShortDescription[1][i - 14] = m_shortDesc[i];
                            this.LongDescription[1][i - 14] = m_fullDesc[i];

                            this.ShortDescriptionSinglePhase[1][i - 14] = m_shortDescSinglePhase[i];
                            this.LongDescriptionSinglePhase[1][i - 14] = m_fullDescSinglePhase[i];
                        }
                        //adv params
                        for (i = 40; i < 47; i++)
                        {
                            // i - 40 shifts codes 41 to 47 to slots 0 to 6 of group 2.
                            this.ShortDescription[2][i - 40] = m_shortDesc[i];
                            this.LongDescription[2][i - 40] = m_fullDesc[i];

                            this.ShortDescriptionSinglePhase[2][i - 40] = m_shortDescSinglePhase[i];
                            this.LongDescriptionSinglePhase[2][i - 40] = m_fullDescSinglePhase[i];
                        }
                        break;
                    default:
                        MessageBox.Show("Invalid drive type in SplitLangText");
                        break;
                }
                // Reached whether LoadE2LanguageData returned 0 or 1 and also after the invalid
                // drive type message; only an exception gives false.
                return true;
            }
            catch (Exception e) { string msg = e.Message; return false; }
        }

        /// <summary>
        /// Reads E2 rows one by one and returns 1 when every three-phase and P-00 description was
        /// read, or 0 after showing a message box with the offending row.
        /// </summary>
        private int LoadE2LanguageData(string[] csaRows)
        {
            int theCode, parm;

            if (-1 != csaRows[0].IndexOf(LANG_FILE_HEADER))
            {
                csaRows[0] = csaRows[0].Replace(LANG_FILE_HEADER, "");
                csaRows[0] = csaRows[0].Trim();
                m_language = csaRows[0];
            }
            else
            {
                MessageBox.Show(csaRows[0], "Failed to load lang file");
                return (0);
            }

            // Each key row consumes the rows after it, so the loop body also advances row; rows
            // are trimmed only when the loop reaches them, so description rows keep any
            // surrounding spaces.
            for (int row = 1; row <= csaRows.GetUpperBound(0); row++)
            {
                int i = 0;

                csaRows[row] = csaRows[row].Trim();

                // Blank rows are skipped; any other row that is neither a code row nor a Z row
                // stops the load, so every description row must be consumed by the key row before
                // it.
                if (csaRows[row].Length > 0)
                {
                    if (csaRows[row][0] == ':' && csaRows[row][csaRows[row].Length - 1] == ':')
                    {
                        // For :12S: removing the colons gives 12S and dropping the trailing S
                        // gives 12 to parse, while the S still in the row later selects the
                        // single-phase arrays.
                        csaRows[row] = csaRows[row].Replace(":", "");
                        try
                        {
                            theCode = int.Parse(csaRows[row].TrimEnd('S'));
                        }
                        catch
                        {
                            MessageBox.Show(csaRows[row], "bad number");
                            return (0);
                        }
                        // Code 0 is ignored and takes no following rows, and so is any code
                        // outside the ranges below.
                        if (0 != (theCode))
                        {
                            // One following row per error code; e.g. code 1305 fills
                            // m_errorDesc[5].
                            if (theCode >= 1300 && theCode < 1319)
                            {
                                if ((row + 1) <= csaRows.GetUpperBound(0))
                                {
                                    m_errorDesc[(theCode - 1300)] = csaRows[row + 1];
                                    row++;
                                }
                                else
                                {
                                    MessageBox.Show(csaRows[row], "past eof");
                                    return (0);
                                }
                            }
                            else if (2000 == theCode)
                            {
                                if ((row + 1) <= csaRows.GetUpperBound(0))
                                {
                                    m_helpDlgText = csaRows[row + 1];
                                    // Escaped backslash-r and backslash-n become real characters,
                                    // then every break is normalised to CRLF, so A\r\nB\nC in the
                                    // file ends up as A, B and C on three CRLF-separated lines.
                                    m_helpDlgText = m_helpDlgText.Replace("\\n", "\n");
                                    m_helpDlgText = m_helpDlgText.Replace("\\r", "\r");
                                    m_helpDlgText = m_helpDlgText.Replace("\r\n", "\n");
                                    m_helpDlgText = m_helpDlgText.Replace("\n", "\r\n");
                                    row++;
                                }
                                else
                                {
                                    MessageBox.Show(csaRows[row], "bad 2000");
                                    return (0);
                                }
                            }
                            else if (0 < theCode && theCode <= 47)
                            {
                                if (-1 != csaRows[row].IndexOf("S"))
                                {

                                    // Both description rows must come before the end of the data,
                                    // or the load stops with 0.
                                    if ((row + 2) <= csaRows.GetUpperBound(0))
                                    {
                                        m_shortDescSinglePhase[(theCode - 1)] = csaRows[row + 1];
                                        m_fullDescSinglePhase[(theCode - 1)] = csaRows[row + 2];
                                        row += 2;	// jump past short and desc
                                    }
                                    else
                                    {
                                        MessageBox.Show(csaRows[row], "bad param code");
                                        return (0);
                                    }
                                }
                                else
                                {
                                    if ((row + 2) <= csaRows.GetUpperBound(0))
                                    {
                                        m_shortDesc[(theCode - 1)] = csaRows[row + 1];
                                        m_fullDesc[(theCode - 1)] = csaRows[row + 2];
                                        // Same normalisation as the help text; the single-phase
                                        // branch above skips it.
                                        m_fullDesc[(theCode - 1)] = m_fullDesc[(theCode - 1)].Replace("\\n", "\n");
                                        m_fullDesc[(theCode - 1)] = m_fullDesc[(theCode - 1)].Replace("\\r", "\r");
                                        m_fullDesc[(theCode - 1)] = m_fullDesc[(theCode - 1)].Replace("\r\n", "\n");
                                        m_fullDesc[(theCode - 1)] = m_fullDesc[(theCode - 1)].Replace("\n", "\r\n");
                                        row += 2;	// jump past short and desc
                                    }
                                    else
                                    {
                                        MessageBox.Show(csaRows[row], "bad desc");
                                        return (0);
                                    }
                                }
                            }
                        }
                    }
                    else if (csaRows[row][0] == 'Z' && csaRows[row][csaRows[row].Length - 1] == 'Z')
                    {
                        // Every Z in the row is removed and a trailing S is dropped, so Z3Z and
                        // Z3SZ both fill slot 2; numbers outside 1 to 20 are ignored without
                        // consuming rows.
                        csaRows[row] = csaRows[row].Replace("Z", "");
                        try
                        {
                            i = int.Parse(csaRows[row].TrimEnd('S'));
                        }
                        catch
                        {
                            MessageBox.Show(csaRows[row], "bad P-00 number");
                            return (0);
                        }

                        if (0 < i && i <= 20)
                        {
                            if ((row + 2) <= csaRows.GetUpperBound(0))
                            {
                                m_shortDescP00[(i - 1)] = csaRows[row + 1];
                                m_fullDescP00[(i - 1)] = csaRows[row + 2];
                                m_fullDescP00[(i - 1)] = m_fullDescP00[(i - 1)].Replace("\\n", "\n");
                                m_fullDescP00[(i - 1)] = m_fullDescP00[(i - 1)].Replace("\\r", "\r");
                                m_fullDescP00[(i - 1)] = m_fullDescP00[(i - 1)].Replace("\r\n", "\n");
                                m_fullDescP00[(i - 1)] = m_fullDescP00[(i - 1)].Replace("\n", "\r\n");
                                row += 2;	// jump past short and desc
                            }
                            else
                            {
                                MessageBox.Show(csaRows[row], "bad P-00 desc");
                                return (0);
                            }
                        }
                    }
                    else
                    {
                        MessageBox.Show(csaRows[row], "Invalid Format");
                        return (0);
                    }
                }
            }

            for (parm = 0; parm < 47; parm++)
            {
                // A slot fails this comparison when its description row was present but held no
                // characters.
                if (m_shortDesc[parm] == "" || m_fullDesc[parm] == "")
                {
                    MessageBox.Show(csaRows[parm], "not all 3 phase set");
                    return (0);
                }
            }
            for (parm = 0; parm < 20; parm++)
            {
                if (m_shortDescP00[parm] == "" || m_fullDescP00[parm] == "")
                {
                    MessageBox.Show(csaRows[parm], "not all P-00 set");
                    return (0);
                }
            }
            return 1;
        }


        /// <summary>
        /// Returns the stored array itself, so changes the caller makes show up in later calls;
        /// index is a group from 0 to 6.
        /// </summary>
        public string[] Get_ShortDescription(int index)
        {
            return (this.ShortDescription[index]);
        }
        /// <summary>
        /// Null for non-E2 drive types, whose parse never allocates single-phase groups.
        /// </summary>
        public string[] Get_ShortDescriptionSinglePhase(int index)
        {
            return this.ShortDescriptionSinglePhase[index];
        }
        /// <summary>
        /// Index 0 to 18 stands for code 1300 plus the index; only the E2 path fills these.
        /// </summary>
        public string Get_ErrorDescription(int index)
        {
            return this.m_errorDesc[index];
        }
        public string[] Get_LongDescription(int index)
        {
            return (this.LongDescription[index]);
        }
        public string[] Get_LongDescriptionSinglePhase(int index)
        {
            return this.LongDescriptionSinglePhase[index];
        }

        /// <summary>
        /// Index 0 to 19 stands for the Z row numbered index plus 1.
        /// </summary>
        public string Get_ShortDescriptionP00(int index)
        {
            return (this.m_shortDescP00[index]);
        }
        public string Get_LongDescriptionP00(int index)
        {
            return (this.m_fullDescP00[index]);
        }


        /// <summary>
        /// Looks in E2\ under the startup folder for E2 drives and in ODP\ for every other type,
        /// and turns each Para_text_ plus prefix file name into a display name; e.g.
        /// Para_text_ODP_Franais.txt yields Français.
        /// </summary>
        public static string[] GetLanguageList(int driveType)
        {
            string[] fileNames;
            string[] Entries = new string[0];

            string lLang_Dir = "";
            string lLang_File_Identifier = "";

            if (DriveType.E2_Default == driveType)
            {
                lLang_Dir = "E2\\";
                lLang_File_Identifier = "E2_";
            }
            else
            {
                lLang_Dir = "ODP\\";
                lLang_File_Identifier = "ODP_";
            }

            try
            {
                fileNames = System.IO.Directory.GetFiles(Application.StartupPath + "\\" + lLang_Dir, "Para_text_" + lLang_File_Identifier + "*.txt");
                Entries = new string[fileNames.Length];
                if (fileNames.Length > 0)
                {
                    for (int i = 0; i < fileNames.Length; i++)
                    {
                        int length = fileNames[i].Length;
                        // Cutting at the last occurrence of the prefix drops the folder path;
                        // Replace then removes the prefix and every .txt left in the name.
                        int start = fileNames[i].LastIndexOf("Para_text_" + lLang_File_Identifier);
                        string fileName = fileNames[i].Substring(start, length - start);// strip off full file path
                        fileName = fileName.Replace("Para_text_" + lLang_File_Identifier, "");
                        fileName = fileName.Replace(".txt", "");

                        Entries[i] = FilenameLangToDisplayName(fileName);
                    }
                }
            }
            catch (Exception e)
            {
                // On any error, such as a missing folder, the exception text is shown and the
                // array built so far is returned, which is empty if GetFiles itself threw.
                System.Windows.Forms.MessageBox.Show(e.ToString());
            }
            return Entries;
        }

        private static string FilenameLangToDisplayName(string file)
        {
            // File names use these spellings without the accented or Cyrillic letters; this table
            // and DisplayNameToFilenameLang must stay inverses of each other.
            switch (file)
            {
                case "Espaol":
                    return "Español";
                case "Franais":
                    return "Français";
                case "Portugus":
                    return "Português";
                case "Russian":
                    return "русский";
                default:
                    return file;
            }
        }

        /// <summary>
        /// This is the reverse mapping, used when building a file name from a displayed name. Any
        /// name not listed passes through unchanged.
        /// </summary>
        public static string DisplayNameToFilenameLang(string file)
        {
            switch (file)
            {
                case "Español":
                    return "Espaol";
                case "Français":
                    return "Franais";
                case "Português":
                    return "Portugus";
                case "русский":
                    return "Russian";
                default:
                    return file;
            }
        }
    }
}
