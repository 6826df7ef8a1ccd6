/*
 * Exercises MainForm's parameter-set handling through reflection. A shared fixture creates one
 * MainForm and a temporary directory, finds MainForm methods by name and argument count, and reads
 * its private ParaSet field after each call. The tests build default sets per drive type, save
 * them with Write_ParaSet_File and reopen them through OpenFile_WDP. They also capture the message
 * a refused header produces by closing its box from a timer, load another description language,
 * and convert values between internal and display form. xUnit shares the fixture across the class,
 * so each NewSet or Open replaces the set the one form holds.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace OptiStore.Tests
{
    /// <summary>A MainForm (not shown) whose private set handling the Para_Drive tests drive.</summary>
    public class ParaDriveFixture : IDisposable
    {
        /// <summary>
        /// One form serves every test in the class and is disposed in Dispose.
        /// </summary>
        public readonly MainForm Form = new MainForm();
        /// <summary>
        /// The GUID in the name keeps separate runs from sharing a directory; Dispose deletes it
        /// with everything written into it.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "paradrive_" + Guid.NewGuid().ToString("N"));

        public ParaDriveFixture()
        {
            Directory.CreateDirectory(Dir);
        }

        /// <summary>
        /// Selection goes by name and argument count only, not parameter types, so among overloads
        /// of equal arity the last one in GetMethods order is used. Exceptions thrown by the
        /// invoked method arrive wrapped in TargetInvocationException.
        /// </summary>
        public object Call(string method, params object[] args)
        {
            MethodInfo m = null;
            foreach (MethodInfo mi in typeof(MainForm).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public))
                if (mi.Name == method && mi.GetParameters().Length == args.Length)
                    m = mi;
            return m.Invoke(Form, args);
        }

        /// <summary>
        /// Reads the private field on every access, so callers see whatever set the latest Call
        /// left in the form rather than a cached one.
        /// </summary>
        public Para_Drive ParaSet
        {
            get { return (Para_Drive)typeof(MainForm).GetField("ParaSet", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Form); }
        }

        /// <summary>A new default set of the type, as the drive-type menu makes it.</summary>
        public Para_Drive NewSet(int type)
        {
            // The two strings follow the order of the set constructors used below: language name,
            // then power unit.
            Call("New_Para_Default", type, "English", "kW");
            return ParaSet;
        }

        /// <summary>Writes the text as a file and opens it through MainForm.OpenFile_WDP.</summary>
        public Para_Drive Open(string text, string name)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, text);
            // A refused file leaves the previous set in the form, so this assert keeps a test from
            // checking the old set as if it were the opened one.
            Assert.True((bool)Call("OpenFile_WDP", path));
            return ParaSet;
        }

        public void Dispose()
        {
            Form.Dispose();
            // The recursive delete also removes the refused files RefusedMessage writes under
            // their own names.
            Directory.Delete(Dir, true);
        }
    }

    public class ParaDriveTests : IClassFixture<ParaDriveFixture>
    {
        private readonly ParaDriveFixture f;
        /// <summary>
        /// Type 888 is treated apart in the tests: only groups 1 and 2 are listed, it is saved as
        /// .wde, and none of its parameters are written before saving.
        /// </summary>
        private static readonly int[] Types = new int[] { 0, 1, 3, 4, 5, 6, 7, 9, 888 };

        public ParaDriveTests(ParaDriveFixture fixture)
        {
            f = fixture;
        }

        // J1/J3: every drive type gives a set whose rows all map to parameters with descriptions
        [Fact]
        public void DefaultSetOfEachDriveTypeHasItsGroupsAndItems()
        {
            foreach (int type in Types)
            {
                Para_Drive set = f.NewSet(type);
                Assert.Equal(type, set.driveType);
                // Only the prefix is checked, so the rating text of every type's default rating
                // passes.
                Assert.StartsWith("Size ", set.Get_PowerRatingText());
                set.group5_6_Valid = true;
                // For example, type 3 checks groups 1 to 6 and then 0, while type 888 checks 1 and
                // 2.
                int[] groups = (888 == type) ? new int[] { 1, 2 } : new int[] { 1, 2, 3, 4, 5, 6, 0 };
                foreach (int g in groups)
                {
                    ListViewItem[] items = set.ListView_ParameterSet_CreateItems(g);
                    // The printable list must have exactly as many rows as the screen list for the
                    // same group.
                    Assert.Equal(items.Length, set.ListView_ParameterSet_CreateItems_Printable(g).Length);
                    Assert.NotEmpty(items);
                    foreach (ListViewItem item in items)
                    {
                        // Null rows and rows with empty text are skipped; every other row must
                        // carry a description in its third column.
                        if (item == null || item.Text == "") continue;
                        // The failure message names type, group and row, e.g. "3 P2-14" for row
                        // text "14" of group 2 in type 3.
                        Assert.False(string.IsNullOrEmpty(item.SubItems[2].Text), type + " P" + g + "-" + item.Text);
                    }
                }
            }
        }

        // J6/J2/J5: a saved set of every type opens again with the same values
        [Fact]
        public void SavedSetOfEachTypeOpensAgainEqual()
        {
            foreach (int type in Types)
            {
                Para_Drive set = f.NewSet(type);
                set.userDescription = "Pump " + type;
                set.commAddress = 7;
                set.writeProtect = true;
                if (888 != type)
                {
                    // Range, list, extra and group 0 values are each written so the saved text
                    // covers every store.
                    set.WriteRangePara_Current_DV(0, 2, "12.5");
                    set.WriteListPara_CurrentIndex(0, 0, 1);
                    set.group5_6_Valid = true;
                    set.WriteExtraPara_IV(42, 1, 2);
                    set.WriteGroup0_IV(321, 3);
                }
                string saved = set.Write_ParaSet_File();
                // For example, type 3 is opened from set3.wdp and type 888 from set888.wde.
                Para_Drive opened = f.Open(saved, "set" + type + (888 == type ? ".wde" : ".wdp"));
                Assert.Equal(set.GetType(), opened.GetType());
                Assert.Equal(type, opened.driveType);
                Assert.Equal("Pump " + type, opened.userDescription);
                // Compares the whole re-saved text; prefixing the type shows in a failure which
                // type differed.
                Assert.Equal(type + saved, type + opened.Write_ParaSet_File());
            }
        }
        // J5: an unknown newer or foreign header is refused with the CommonException message
        [Fact]
        public void BadOrNewerHeaderIsRefusedWithItsMessage()
        {
            Para_Drive set = f.NewSet(0);
            // Drops as many leading characters as the PARAFILEHEADER_3GV_310 constant holds,
            // taking that constant to be how a new type-0 set's text begins; the rest is reused
            // under three different headers.
            string body = set.Write_ParaSet_File().Substring(MainForm.PARAFILEHEADER_3GV_310.Length);
            // Each header fails a different check, as the three messages show: a newer 3GV
            // version, a well-formed header of another kind, and text with no header form at all.
            Assert.Equal("File was saved by a newer version software.\nDefault values will be loaded.", RefusedMessage("OWP 3GV V9.99" + body));
            Assert.Equal("File header is unrecognizable.\nDefault value will be loaded.", RefusedMessage("OWP XYZ V1.00" + body));
            Assert.Equal("Parameter file head information incorrect.", RefusedMessage("garbage" + body));
            // After three refusals the form still holds the very same set object.
            Assert.Same(set, f.ParaSet);
        }

        /// <summary>Opens the text and returns the message OpenFile_WDP shows (closing its box).</summary>
        private string RefusedMessage(string text)
        {
            // OpenFile_WDP does not return until its box closes, so a WinForms Timer, which ticks
            // on the UI thread while the box's modal loop runs, finds and closes it.
            string shown = null;
            Timer timer = new Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                // The first open form other than MainForm is taken as the box; its string fields,
                // including those declared in base types, are searched for the failure prefix.
                foreach (Form form in Application.OpenForms)
                {
                    if (form is MainForm) continue;
                    for (Type t = form.GetType(); t != null; t = t.BaseType)
                        foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                            if (fi.FieldType == typeof(string) && ((string)fi.GetValue(form) ?? "").StartsWith("Failed to open file."))
                                shown = (string)fi.GetValue(form);
                    // Closing lets OpenFile_WDP return; stopping keeps later ticks from closing
                    // other forms, and the break leaves OpenForms before it changes under the
                    // loop.
                    form.Close();
                    timer.Stop();
                    break;
                }
            };
            timer.Start();
            // OpenFile_WDP leaves a refused file open, so each text gets its own file
            string path = Path.Combine(f.Dir, Guid.NewGuid().ToString("N") + ".wdp");
            File.WriteAllText(path, text);
            Assert.False((bool)f.Call("OpenFile_WDP", path));
            // If no box appeared, shown stays null and the next assert fails.
            timer.Dispose();
            Assert.NotNull(shown);
            // For example, "Failed to open file.\nX" yields "X".
            return shown.Substring("Failed to open file.\n".Length);
        }

        // J11: the shipped language file replaces the built-in descriptions
        [Fact]
        public void LanguageFileChangesTheDescriptions()
        {
            // LanguageProbe reaches Read_LanguageDescriptionFile from a subclass, so descriptions
            // load from plain text without MainForm.
            LanguageProbe set = new LanguageProbe();
            Assert.Equal("Maximum speed limit", set.ReadShortDescription(0, 0));
            string err = "";
            // The German file must be deployed next to the test assembly in an ODP folder.
            Assert.True(set.Load(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ODP", "Para_text_ODP_Deutsch.txt")), ref err));
            Assert.Equal("Maximale Drehzahl", set.ReadShortDescription(0, 0));
            Assert.Equal("Gruppe 0 Parameter 31", set.ReadShortDescription(6, 30));
            Assert.Equal("Beschleunigungszeit", set.ListView_ParameterSet_CreateItems(1)[2].SubItems[2].Text);
            // A text with only a header line is refused, and the reason is written into err.
            Assert.False(set.Load("ParameterDescription3.0_E2 Deutsch\r\n", ref err));
            Assert.Equal("Language file head information incorrect.", err);
            // a file name without the accent is listed under the accented name and loads by that name
            string espaol = Path.Combine(Directory.CreateDirectory(Path.Combine(Application.StartupPath, "ODP")).FullName, "Para_text_ODP_Espaol.txt");
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ODP", "Para_text_ODP_Deutsch.txt"), espaol, true);
            try
            {
                Assert.Contains("Español", ImportLangText.GetLanguageList(DriveType.ThreePhaseGP));
                Assert.Equal("Maximale Drehzahl", new Para_3GV("Español", "kW").ReadShortDescription(0, 0));
            }
            finally
            {
                // Runs even when an assert fails, so the copy cannot appear in later language
                // lists.
                File.Delete(espaol);
            }
        }

        private class LanguageProbe : Para_3GV
        {
            public LanguageProbe() : base("English", "kW") { }
            /// <summary>
            /// Passes the set's own driveType, so the text is read as descriptions for that type.
            /// </summary>
            public bool Load(string text, ref string err) { return Read_LanguageDescriptionFile(text, driveType, ref err); }
        }

        // J14/J9: drive replies decode as signed 16-bit fields; IVs become display values with the
        // decimals and boundary rule; P1-10 switches speeds between Hz and rpm
        [Fact]
        public void DriveValuesAndSpeedUnitsConvert()
        {
            Para_Drive set = f.NewSet(0);
            // Only entry 6 is filled, matching the group argument 6 passed to DecodeReply; seven
            // layout entries yield the six values asserted below.
            int[][] layout = new int[7][];
            layout[6] = new int[] { -2, 4, 4, 4, 2, 2, 2 };
            int[] reply = set.DecodeReply(layout, "{01y13FF9C03E8FC1801040000", 6, 1, 3, false);
            Assert.Equal(new int[] { -100, 1000, -1000, 1, 4, 0 }, reply);
            Assert.Equal(9, set.DecodeReply(layout, "{01e09", 6, 1, 3, true)[0]);
            // The decoded values become the internal values of group 0 row 2, and the conversion
            // renders them with that row's decimals, e.g. -100 as "-10.0".
            set.WriteRangPara_IV(reply, 0, 2);
            set.Convert_Range_IV_DV_Normal(0, 2);
            Assert.Equal("-10.0", set.ReadRangePara_Current_DV(0, 2));
            Assert.Equal("100.0", set.ReadRangePara_Max_DV(0, 2));
            // The last argument decides the decimals: 123450 with 4 gives "12345", while 12345
            // with 5 gives "1234.5".
            Assert.Equal("12345", set.Convert_IV_DV_DriveStatus(123450, 1, 4));
            Assert.Equal("1234.5", set.Convert_IV_DV_DriveStatus(12345, 1, 5));
            // A second argument of 121 yields null, while 12 yields "2<".
            Assert.Null(set.Get_CmdYContents(2, 121));
            Assert.Equal("2<", set.Get_CmdYContents(2, 12));

            // Setting group 0 row 7 to 1450 and applying it turns row 0 into rpm showing 1500;
            // setting it to 0 turns row 0 back to Hz showing 50.0.
            set.WriteRangePara_Current_DV(0, 7, "1450");
            set.ModifyParaSet(0, 7, true);
            Assert.Equal(Para_Drive.RPM, set.ReadRangePara_Unit(0, 0));
            Assert.Equal("1500", set.ReadRangePara_Current_DV(0, 0));
            set.WriteRangePara_Current_DV(0, 7, "0");
            set.ModifyParaSet(0, 7, true);
            Assert.Equal(Para_Drive.HZ, set.ReadRangePara_Unit(0, 0));
            Assert.Equal("50.0", set.ReadRangePara_Current_DV(0, 0));
        }

        /// <summary>
        /// Returns the row index holding the parameter number; the caller must pass a number
        /// present in the group, since the scan has no bound.
        /// </summary>
        private static int Range(Para_Drive set, int group, int paraNO)
        {
            int i = 0;
            while (set.ReadRangePara_ParaNO(group, i) != paraNO) i++;
            return i;
        }

        // J9/J14/J15: values keep their decimals on the way to the drive; in 3GV-L P1-11 is a power
        // factor that P1-10 leaves alone; an HP rating takes its own current; a set read from a
        // 1.03 drive shows its P1-06
        [Fact]
        public void ValuesKeepTheirMeaningBetweenTheSetAndTheDrive()
        {
            foreach (Para_Drive set in new Para_Drive[] { f.NewSet(0), f.NewSet(3), f.NewSet(5), f.NewSet(6), f.NewSet(7), new Para_3GVM("English", "kW") })
            {
                // Located per set, so the assert does not depend on row order.
                int p405 = Range(set, 3, 5);
                set.WriteRangePara_Current_DV(3, p405, "0.57");
                set.Convert_RangePara_DV_IV(3, p405, 310);
                // "0.57" with two decimals must become internal 57 in every set.
                Assert.Equal(57, set.ReadRangePara_Current_IV(3, p405));
            }

            Para_Drive l = f.NewSet(6);
            l.WriteRangePara_Current_DV(2, Range(l, 2, 6), "0.2");
            l.ModifyParaSet(2, Range(l, 2, 6), true);
            Assert.Equal("0.2", l.ReadRangePara_Current_DV(2, Range(l, 2, 6)));
            l.WriteRangePara_Current_DV(0, Range(l, 0, 10), "1450");
            l.ModifyParaSet(0, Range(l, 0, 10), true);
            Assert.Equal(Para_Drive.RPM, l.ReadRangePara_Unit(0, 0));
            // After the switch to rpm, parameter 11 of group 0 still reads 0.75.
            Assert.Equal("0.75", l.ReadRangePara_Current_DV(0, Range(l, 0, 11)));

            Para_Drive vtc = new Para_VTC("English", "HP");
            int p240 = 0;
            while (vtc.ReadListPara_ParaNO(1, p240) != 40) p240++;
            vtc.WriteListPara_CurrentIndex(1, p240, 30);
            // Applying index 30 changes both the rating text and group 0 parameter 7, which then
            // reads 460.
            vtc.ModifyParaSet(1, p240, false);
            Assert.Equal("Size 4 60.0HP 460V 3 phase output", vtc.Get_PowerRatingText());
            Assert.Equal("460", vtc.ReadRangePara_Current_DV(0, Range(vtc, 0, 7)));

            foreach (Para_Drive set in new Para_Drive[] { f.NewSet(0), f.NewSet(3), f.NewSet(4), f.NewSet(7) })
            {
                // With 103 as the argument, list parameter 1 of group 0 reads "0: Disabled" in
                // each of the four types.
                set.WriteParaSet_ConvertInternalValue(103);
                Assert.Equal("0: Disabled", set.ReadListPara_CurrentSelection(0, 1));
            }
        }

        // J5: a 3GV-M file opens as a 3GV set; a 2.00 file gets its P2-31/P2-34 decimals and an
        // out-of-range P2-35 index falls back to the default
        [Fact]
        public void OldFilesAreConverted()
        {
            Para_Drive m = new Para_3GVM("English", "kW");
            m.WriteRangePara_Current_DV(0, 2, "7.5");
            Para_Drive opened = f.Open(m.Write_ParaSet_File(), "m.wdp");
            Assert.IsType<Para_3GV>(opened);
            Assert.Equal(0, opened.driveType);
            Assert.Equal("7.5", opened.ReadRangePara_Current_DV(0, 2));

            Para_Drive set = f.NewSet(0);
            // Parameters 18 and 20 of group 1 get a 0 to 100 range and current value 40 before the
            // header is swapped.
            foreach (int p in new int[] { 18, 20 })
            {
                set.WriteRangePara_Default_DV(1, p, "100");
                set.WriteRangePara_Max_DV(1, p, "100");
                set.WriteRangePara_Min_DV(1, p, "0");
                set.WriteRangePara_Current_DV(1, p, "40");
            }
            // Index 9 is written to group 1 list row 13 so the opened set can be checked for the
            // default index 0.
            set.WriteListPara_CurrentIndex(1, 13, 9);
            // Swapping only the header makes the same body open as an older file.
            string text = set.Write_ParaSet_File().Replace(MainForm.PARAFILEHEADER_3GV_310, MainForm.PARAFILEHEADER_3GV_200);
            opened = f.Open(text, "old.wdp");
            // Current 40 returns as "40.0" and minimum 0 as "0.0", so both values gain a decimal.
            Assert.Equal("40.0", opened.ReadRangePara_Current_DV(1, 18));
            Assert.Equal("0.0", opened.ReadRangePara_Min_DV(1, 20));
            Assert.Equal(0, opened.ReadListPara_CurrentIndex(1, 13));
        }
    }
}
