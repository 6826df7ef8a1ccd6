using System;

namespace OptiStore
{
    /// <summary>
    /// Brings a 3GV parameter file older than V1.04 into the form OpenFile_WDP reads with the
    /// 1.04 reader (Para_3GV with file version 101).
    ///
    /// Old layout, as far as the code shows it: the header "OWP 3GV V1.0" (PARAFILEHEADER_3GV_Before104)
    /// followed by the minor version digit, e.g. "OWP 3GV V1.01", then '#' and the body. The body
    /// holds the fields in the order of a 1.04 body: 6 set-header fields, then 5 fields per range
    /// parameter and 2 per list parameter, group by group, each field ended by '#'. Para_3GV treats
    /// version 101 like 104 and itself applies the version fixes (2.xx list mapping, ".0" on P2-31
    /// and P2-34, P2-40 through the V1.04 rating list, P4-05 and groups 5/6), so the body is kept
    /// as it is.
    ///
    /// The conversion is in the header: OpenFile_WDP removes PARAFILEHEADER_3GV_Before104.Length + 1
    /// characters, but an old file has the minor digit and the '#' after that header. So the header
    /// and its version digit are replaced by PARAFILEHEADER_3GV_Before104 + "#"; the removal then
    /// leaves exactly the body.
    ///
    /// The file is refused (convert_Sucess false) when the header is not followed by a version
    /// digit and '#', or when the body has fewer fields than a 3GV body: 6 header fields,
    /// 47 range parameters and 33 list parameters (Para_3GV.Initialize_NecessaryVariables).
    /// </summary>
    public class ConvertOldFile
    {
        private const int MinimumFieldCount = 6 + (10 + 24 + 6 + 7) * 5 + (8 + 18 + 4 + 3) * 2;

        public bool convert_Sucess;
        public string data_NewfileFormat;

        public ConvertOldFile(string dataStream)
        {
            convert_Sucess = false;
            data_NewfileFormat = null;

            if (!dataStream.StartsWith(MainForm.PARAFILEHEADER_3GV_Before104))
                return;

            int bodyStart = dataStream.IndexOf('#') + 1;
            string minorVersion = dataStream.Substring(MainForm.PARAFILEHEADER_3GV_Before104.Length, Math.Max(bodyStart - 1 - MainForm.PARAFILEHEADER_3GV_Before104.Length, 0));
            if (minorVersion.Length != 1 || !char.IsDigit(minorVersion[0]))
                return;

            string body = dataStream.Substring(bodyStart);
            if (body.Split('#').Length < MinimumFieldCount)
                return;

            data_NewfileFormat = MainForm.PARAFILEHEADER_3GV_Before104 + "#" + body;
            convert_Sucess = true;
        }
    }
}
