/*
 * Exercises the main window without showing it, by calling its private handlers and menu items
 * through reflection and reading its fields back. Each test builds a form with Start, which
 * repeats the load sequence, so a change to that sequence in MainForm must be mirrored there. The
 * static MainForm.Configurations and the per-user registry key are shared by every form. For that
 * reason the constructor resets both, Dispose restores the saved configuration, and several tests
 * build a second form to see what the first one stored. A temporary folder per test instance holds
 * the files written.
 */
using System;
using System.Diagnostics;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;
using Xunit;

namespace OptiStore.Tests
{
    /// <summary>
    /// The main window as the program joins it: start-up, menus, file jobs, editing, settings,
    /// About and the drive monitor controls. The form is not shown; its handlers are called.
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// Includes private and static members, since most of the handlers and controls looked up
        /// are private fields and methods.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        /// <summary>
        /// A fresh folder per test instance keeps saved and exported files apart; Dispose deletes
        /// it with its contents.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "mainform_" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Field initialisers run before the constructor, so this copies the configuration as it
        /// was before the constructor replaces it.
        /// </summary>
        private readonly MainForm.UserConfiguration saved = Copy(MainForm.Configurations);

        public MainFormTests()
        {
            Directory.CreateDirectory(dir);
            // A fixed culture keeps the number text the form parses and shows the same on every
            // machine.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("en-GB");
            MainForm.Configurations = new MainForm.UserConfiguration();
            // Each test starts from no stored choices, and leaves none
            Registry.CurrentUser.DeleteSubKeyTree("Software\\OptiStore V3", false);
        }

        public void Dispose()
        {
            MainForm.Configurations = saved;
            // Deleting the key again keeps choices stored by Registry_Write in one test out of the
            // next; false means no error when the key is absent.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\OptiStore V3", false);
            Directory.Delete(dir, true);
        }

        private static MainForm.UserConfiguration Copy(MainForm.UserConfiguration c)
        {
            // Copies the four stored choices into a new object, so later changes to the live
            // configuration leave the saved one alone.
            MainForm.UserConfiguration copy = new MainForm.UserConfiguration();
            copy.DriveType = c.DriveType; copy.Language = c.Language; copy.PowerUnit = c.PowerUnit; copy.DriveThreePhases = c.DriveThreePhases;
            return copy;
        }

        private static object Call(object o, string name, params object[] args)
        {
            // Matches by name and argument count only and takes the first match in reflection
            // order, so overloads with the same number of parameters are not told apart.
            foreach (MethodInfo m in o.GetType().GetMethods(All))
                if (m.Name == name && m.GetParameters().Length == args.Length)
                    return m.Invoke(o, args);
            throw new MissingMethodException(name);
        }

        private static T Get<T>(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name, All);
            // Tries a field first and falls back to a property; a name matching neither gives a
            // null property and a NullReferenceException.
            return (T)(f != null ? f.GetValue(o) : o.GetType().GetProperty(name, All).GetValue(o, null));
        }

        private static void Click(MainForm form, string item)
        {
            // PerformClick raises the item's Click event only while the item is enabled, which is
            // why the monitor test enables its buttons before clicking them.
            Get<ToolStripItem>(form, item).PerformClick();
        }

        /// <summary>What MainForm_Load does before it looks at the command line.</summary>
        private static MainForm Start()
        {
            MainForm form = new MainForm();
            // The order matters: defaults first, then the set built from the current
            // configuration, then DrawMainGUI fills the group combo box and the list view from
            // that set.
            Call(form, "Initialize_DefaultGUI");
            Call(form, "New_Para_Default", MainForm.Configurations.DriveType, MainForm.Configurations.Language, MainForm.Configurations.PowerUnit);
            Call(form, "DrawMainGUI");
            return form;
        }

        private static Para_Drive Set(MainForm form)
        {
            return Get<Para_Drive>(form, "ParaSet");
        }

        private static ListView List(MainForm form)
        {
            return Get<ListView>(form, "MainParameter_listView");
        }

        [Fact]
        public void Start_ShowsTheDefaultE2SetAtGroup1_OrTheStoredDriveType()
        {
            using (MainForm form = Start())
            {
                // With a freshly reset configuration, the default drive type builds an E2 set.
                Assert.IsType<Para_E2>(Set(form));
                Assert.Equal("E2", Get<Button>(form, "DriveType_label").Text);
                Assert.Equal("V1.03", Get<Label>(form, "FirmwareVersion_label").Text);
                Assert.Equal(1, Call(form, "GetSelectedGroup"));
                Assert.Equal(2, Get<ComboBox>(form, "ParaGroup_comboBox").Items.Count);   // parameters, P-00
                Assert.Equal("01", List(form).Items[0].Text);
                Assert.False(Get<ToolStripItem>(form, "checkForFirmwareUpdatesToolStripMenuItem").Enabled);
                Assert.NotNull(Get<Provider>(form, "provider"));
                Assert.NotNull(Get<object>(form, "monitor"));
                Assert.False(Set(form).modified);

                // Stores drive type 5 in the registry; the second form is started after the
                // in-memory configuration is reset, so it can only get the type back from there.
                MainForm.Configurations.DriveType = 5;
                Call(form, "Registry_Write");
            }
            MainForm.Configurations = new MainForm.UserConfiguration();
            using (MainForm form = Start())
            {
                Assert.Equal(5, Set(form).driveType);
                // Type 5 is shown as 3GV-P, and unlike E2 it enables the firmware update check.
                Assert.Equal("3GV-P", Get<Button>(form, "DriveType_label").Text);
                Assert.True(Get<ToolStripItem>(form, "checkForFirmwareUpdatesToolStripMenuItem").Enabled);
                Assert.Equal("Group 1", Get<ComboBox>(form, "ParaGroup_comboBox").SelectedItem);
            }
        }

        [Fact]
        public void ProgramStart_OpensTheFileNamedOnTheCommandLine()
        {
            // The space in the name checks that the quoted path reaches the program as a single
            // argument.
            string file = Path.Combine(dir, "cmdline set.wde");
            using (MainForm form = Start())
                File.WriteAllText(file, Set(form).Write_ParaSet_File());
            // The command line is only read when the real program loads, so the built program runs
            // as a separate process under mono. This needs mono and an X display with xwininfo.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + typeof(MainForm).Assembly.Location + "\" \"" + file + "\"");
            start.UseShellExecute = false;
            start.WorkingDirectory = dir;
            // Gives the child process the same culture this class sets for itself.
            start.EnvironmentVariables["LANG"] = "en_GB.UTF-8";
            using (Process program = Process.Start(start))
            {
                bool shown = false;
                // Polls every half second, for at most 60 tries (about 30 seconds), and stops
                // early once the window appears or the program exits.
                for (int i = 0; i < 60 && !shown && !program.HasExited; i++)
                {
                    Thread.Sleep(500);
                    ProcessStartInfo info = new ProcessStartInfo("xwininfo", "-root -tree");
                    info.UseShellExecute = false;
                    info.RedirectStandardOutput = true;
                    // Lists every window on the display. The caption is the file name without its
                    // extension followed by the program name, and the closing quote marks the end
                    // of the title.
                    using (Process windows = Process.Start(info))
                        shown = windows.StandardOutput.ReadToEnd().Contains("cmdline set - OptiStore V3\"");
                }
                // Stops the program if it is still running, so no window is left open after the
                // test.
                if (!program.HasExited)
                    program.Kill();
                Assert.True(shown);
            }
        }

        [Fact]
        public void DriveTypeMenu_BuildsTheDefaultSetOfEachType()
        {
            using (MainForm form = Start())
            {
                // Each drive type item carries its type number in Tag. Clicking it must rebuild
                // the set, store the choice and update the labels.
                foreach (ToolStripItem item in Get<ToolStripMenuItem>(form, "driveTypeToolStripMenuItem").DropDownItems)
                {
                    item.PerformClick();
                    Assert.Equal((int)item.Tag, Set(form).driveType);
                    Assert.Equal((int)item.Tag, MainForm.Configurations.DriveType);
                    Assert.Equal(item.Text, Get<Button>(form, "DriveType_label").Text);
                    Assert.True(List(form).Items.Count > 10);
                    // Only E2 disables the firmware update item.
                    Assert.Equal(item.Text != "E2", Get<ToolStripItem>(form, "updateFirmwareToolStripMenuItem").Enabled);
                    Assert.Equal("Default parameter set loaded", Get<ToolStripStatusLabel>(form, "toolStripStatusLabel_status").Text);
                    // The check marks and the motor type item are updated when the Config menu
                    // opens, so that handler is called before they are read.
                    Call(form, "configToolStripMenuItem_DropDownOpening", form, EventArgs.Empty);
                    Assert.True(((ToolStripMenuItem)item).Checked);
                    Assert.Equal(item.Text == "E2", Get<ToolStripItem>(form, "motorTypeToolStripMenuItem").Enabled);
                }
                Assert.Contains("English", Get<ToolStripMenuItem>(form, "languageToolStripMenuItem").DropDownItems[0].Text);
            }
        }

        [Fact]
        public void FileJobs_SaveNewOpenExportAndPrintPreview()
        {
            using (MainForm form = Start())
            {
                // Selects the drive type the later checks expect (driveType 0), whose sets are
                // saved with the .wdp extension.
                Click(form, "oDPVToolStripMenuItem");
                Para_Drive set = Set(form);
                set.userDescription = "Pump 7";
                set.modified = true;
                // isFile with a folder and name makes Save write straight to that path, with .wdp
                // added, instead of asking for a file.
                set.isFile = true;
                set.fileFolder = dir;
                set.fileName = "set1";
                Click(form, "saveToolStripMenuItem");
                string file = Path.Combine(dir, "set1.wdp");
                Assert.True(File.Exists(file));
                Assert.False(set.modified);

                Click(form, "newToolStripMenuItem");
                // New replaces the set object rather than clearing it, and it empties the
                // description box.
                Assert.NotSame(set, Set(form));
                Assert.Equal("", Get<TextBox>(form, "textBox_userDescription").Text);

                // What the Open menu and the command line do with the chosen file
                Assert.True((bool)Call(form, "OpenFile_WDP", file));
                // OpenFile_WDP only loads the set; selecting group 1 and redrawing are the steps
                // that refresh the caption and the description box.
                Call(form, "SetSelectedGroup", 1);
                Call(form, "DrawMainGUI");
                Assert.Equal("set1 - OptiStore V3", form.Text);
                Assert.Equal("Pump 7", Get<TextBox>(form, "textBox_userDescription").Text);
                Assert.Equal(0, Set(form).driveType);
                Assert.False(Set(form).modified);

                // Save writes back to the file it was opened from, whose path has '/' separators
                Set(form).userDescription = "Pump 8";
                Set(form).modified = true;
                // Saves to the path kept from opening; reopening it next shows the second save
                // overwrote the same file.
                Click(form, "saveToolStripMenuItem");
                Assert.True((bool)Call(form, "OpenFile_WDP", file));
                Assert.Equal("Pump 8", Set(form).userDescription);

                string report = Path.Combine(dir, "set1.txt");
                Call(form, "File_Export", report);
                // The report is read as UTF-16 (Encoding.Unicode), and its lines end in CRLF.
                string text = File.ReadAllText(report, Encoding.Unicode);
                Assert.StartsWith("3GV Parameter Set\r\n\r\nUser Application:  Pump 7", text);
                Assert.Contains("P1-01", text);

                // The preview dialog prints this same document. The test calls BeginPrint and then
                // PrintPage by hand, as a print job would, instead of printing.
                PrintDocument document = Get<PrintDocument>(form, "printDocument_ParameterSet");
                Assert.Same(document, Get<PrintPreviewDialog>(form, "printPreviewDialog_ParameterSet").Document);
                // The pages a preview shows, drawn on a bitmap (Mono's PrintDocument.Print needs an installed printer)
                Call(form, "printDocument_ParameterSet_BeginPrint", document, new PrintEventArgs());
                using (System.Drawing.Bitmap page = new System.Drawing.Bitmap(850, 1100))
                using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(page))
                {
                    PrintPageEventArgs pageArgs;
                    int pages = 0;
                    do
                    {
                        // Each page gets new arguments because the handler sets HasMorePages on
                        // the object it receives. The 650 by 900 margin area inside an 850 by 1100
                        // page limits how many rows fit.
                        pageArgs = new PrintPageEventArgs(graphics, new System.Drawing.Rectangle(100, 100, 650, 900), new System.Drawing.Rectangle(0, 0, 850, 1100), null);
                        Call(form, "printDocument_ParameterSet_PrintPage", document, pageArgs);
                        pages++;
                    } while (pageArgs.HasMorePages && pages < 50);
                    Assert.InRange(pages, 2, 49);
                }
            }
        }

        /// <summary>
        /// Activates the selected parameter row; while the modal dialog runs, a timer types each
        /// entry into it and presses OK, closing the message boxes that refuse an entry.
        /// </summary>
        private static string EditThroughDialog(MainForm form, int row, params string[] entries)
        {
            // Collects "message;" once per message box closed, so a test can compare how many
            // entries were refused.
            StringBuilder seen = new StringBuilder();
            int next = 0, ticks = 0;
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 100;
            // The timer runs on the UI thread's message loop, which keeps pumping while the modal
            // dialog opened by ItemActivate is shown, so each tick can act on that dialog.
            timer.Tick += delegate
            {
                ticks++;
                foreach (Form open in Application.OpenForms)
                {
                    // Message boxes are found by type name and closed first, one per tick, so the
                    // next tick finds the value dialog again.
                    if (open.GetType().Name.Contains("MessageBox"))
                    {
                        seen.Append("message;");
                        open.DialogResult = DialogResult.OK;
                        return;
                    }
                }
                foreach (Form open in Application.OpenForms)
                {
                    if (open is ParameterDialog_Value)
                    {
                        // Entries are typed in order. Once they run out, or after 200 ticks (about
                        // 20 seconds), the dialog is cancelled so ItemActivate returns.
                        if (next < entries.Length && ticks < 200)
                        {
                            Get<TextBox>(open, "textBox_Value").Text = entries[next++];
                            // Pressed after the tick, so a refusing message box does not block the timer
                            Button ok = Get<Button>(open, "button_OK");
                            open.BeginInvoke((MethodInvoker)delegate { ok.PerformClick(); });
                        }
                        else
                            open.DialogResult = DialogResult.Cancel;
                        return;
                    }
                }
            };
            timer.Start();
            // The activate handler works on the selected item, so the row is selected first.
            List(form).Items[row].Selected = true;
            Call(form, "MainParameter_listView_ItemActivate", form, EventArgs.Empty);
            // Reached only after the dialog has closed; stopping the timer keeps it from touching
            // later forms.
            timer.Stop();
            return seen.ToString();
        }

        [Fact]
        public void EditingAValue_GoesThroughTheDialog_RefusedEntriesLeaveTheSet()
        {
            using (MainForm form = Start())
            {
                // Reading Handle creates the list view's window while the form is not shown, so
                // selection and activation can work on it.
                Assert.NotEqual(IntPtr.Zero, List(form).Handle);
                // P-01 maximum speed, 50.0Hz: empty and out-of-range entries are refused, then 40
                Assert.Equal("message;message;", EditThroughDialog(form, 0, "", "100000", "40"));
                // The list shows the value with its unit, so 40 appears as 40.0Hz.
                Assert.Equal("40.0Hz", List(form).Items[0].SubItems[1].Text);
                Assert.True(Set(form).modified);
                // The edited row stays selected after the list is redrawn.
                Assert.True(List(form).Items[0].Selected);

                // Refused entries and Cancel change nothing
                Set(form).modified = false;
                // Only the refusal shows; once the entries run out, the dialog is cancelled.
                Assert.Equal("message;", EditThroughDialog(form, 0, "abc"));
                Assert.Equal("40.0Hz", List(form).Items[0].SubItems[1].Text);
                Assert.False(Set(form).modified);

                // A write-protected set opens no dialog
                Click(form, "writeProtectToolStripMenuItem");
                Assert.True(Set(form).writeProtect);
                Assert.True(Get<ToolStripMenuItem>(form, "writeProtectToolStripMenuItem").Checked);
                // Only one message appears and the value stays the same: the timer just closes the
                // message box, since no value dialog opens.
                Assert.Equal("message;", EditThroughDialog(form, 0, "30"));
                Assert.Equal("40.0Hz", List(form).Items[0].SubItems[1].Text);
                // The menu item toggles, so a second click turns protection off again.
                Click(form, "writeProtectToolStripMenuItem");
                Assert.False(Set(form).writeProtect);
            }
        }

        [Fact]
        public void AccessCode_P1_14_ListsOnlyGroup1UntilItMatches()
        {
            using (MainForm form = Start())
            {
                Click(form, "oDPVToolStripMenuItem");
                Assert.NotEqual(IntPtr.Zero, List(form).Handle);
                ComboBox groups = Get<ComboBox>(form, "ParaGroup_comboBox");
                Assert.Equal("Group 4", groups.Items[3]);
                // Walks down to the row numbered 14.
                int row = 0;
                while (List(form).Items[row].Text != "14") row++;
                // With 5 entered, only group 1 remains in the combo box; 101 brings Group 4 back,
                // so 101 is the matching code for this set.
                EditThroughDialog(form, row, "5");
                Assert.Single(groups.Items);
                EditThroughDialog(form, row, "101");
                Assert.Equal("Group 4", groups.Items[3]);
            }
        }

        [Fact]
        public void PowerUnitAndMotorType_AreStoredAndRebuildTheSet()
        {
            using (MainForm form = Start())
            {
                // Each menu click rebuilds the set and stores the choice. The second form, started
                // after the configuration is reset, reads HP and single phase back.
                Click(form, "hPToolStripMenuItem");
                Assert.Equal("HP", Set(form).powerUnit);
                Assert.Contains("HP", Get<Button>(form, "DriveType_textBox").Text);
                Click(form, "singlePhaseToolStripMenuItem");
                Assert.True(Set(form).IsSinglePhaseDrive());
                Assert.Equal("1-Phase", Get<Button>(form, "MotorType_label").Text);
            }
            MainForm.Configurations = new MainForm.UserConfiguration();
            using (MainForm form = Start())
            {
                Assert.Equal("HP", Set(form).powerUnit);
                Assert.True(Set(form).IsSinglePhaseDrive());
                // Switching back leaves the stored configuration at kW and three phase.
                Click(form, "kWToolStripMenuItem");
                Click(form, "threePhaseToolStripMenuItem");
                Assert.Equal("kW", Set(form).powerUnit);
                Assert.False(Set(form).IsSinglePhaseDrive());
                Assert.Equal("kW", MainForm.Configurations.PowerUnit);
                Assert.True(MainForm.Configurations.DriveThreePhases);
            }
        }

        [Fact]
        public void About_ShowsTheRegionalSupplierFromDistsTxt()
        {
            // The file is written next to the program, where the Provider reads it at start-up.
            // The finally block deletes it so no later test sees it.
            string dists = Application.StartupPath + "\\dists.txt";
            // Each section starts with a culture pattern. Under en-GB the section ending in -GB is
            // the one expected, and the escaped \n in the address becomes a CRLF line break.
            File.WriteAllText(dists, "de-DE\r\n{\r\nSUPPLIER=Muster GmbH\r\n}\r\n**-GB\r\n{\r\nSUPPLIER=Sample Drives UK\r\nADDRESS=1 High Street\\nLeeds\r\nEMAIL=sales@drives.example\r\nWEBSITE=www.drives.example\r\n}\r\n", Encoding.Unicode);
            try
            {
                using (MainForm form = Start())
                {
                    Provider provider = Get<Provider>(form, "provider");
                    Assert.Equal("Sample Drives UK", provider.Supplier);
                    Assert.Equal("1 High Street\r\nLeeds", provider.Address);
                    Assert.Equal("www.drives.example", provider.WebSite);
                    // The click returns with the About box still open, so the box is looked up
                    // among the open forms and closed by the test.
                    Click(form, "aboutToolStripMenuItem");
                    Form about = null;
                    foreach (Form open in Application.OpenForms)
                        if (open is AboutBox)
                            about = open;
                    Assert.NotNull(about);
                    Assert.Contains("Sample Drives UK", Get<Label>(about, "label_Supplier").Text);
                    about.Close();
                }
            }
            finally
            {
                File.Delete(dists);
            }
        }

        [Fact]
        public void DriveMonitor_EntersAndLeaves_ControlsQueueCommandsForTheSelectedDriveOrAll()
        {
            using (MainForm form = Start())
            {
                object monitor = Get<object>(form, "monitor");
                TabControl tabs = Get<TabControl>(form, "tabControl_main");
                // Selecting the tab may already raise SelectedIndexChanged; the handler is called
                // directly only when monitorStarted shows it has not run.
                tabs.SelectedTab = Get<TabPage>(form, "tabPage_monitor");
                if (!Get<bool>(form, "monitorStarted"))
                    Call(form, "tabControl_main_SelectedIndexChanged", tabs, EventArgs.Empty);
                Assert.False(Get<ToolStripItem>(form, "toolStripButton_transferFromDrive").Enabled);
                // While monitoring, the comm thread's terminate flag is clear and transfer from
                // the drive is disabled. Leaving the tab sets the flag and enables transfer again.
                Assert.False(Get<bool>(monitor, "CommThreadTerminate"));
                tabs.SelectedTab = Get<TabPage>(form, "tabPage_parameters");
                if (Get<bool>(form, "monitorStarted"))
                    Call(form, "tabControl_main_SelectedIndexChanged", tabs, EventArgs.Empty);
                Assert.True(Get<bool>(monitor, "CommThreadTerminate"));
                Assert.True(Get<ToolStripItem>(form, "toolStripButton_transferFromDrive").Enabled);

                // Drives 1 and 2 found; drive 2 selected, speed shown in Hz with scale factor 60
                ListView list = Get<ListView>(form, "MonitorMode_listView");
                Assert.NotEqual(IntPtr.Zero, list.Handle);
                // The rows are added by hand instead of by a scan. Column 0 is the drive address
                // that indexes the monitor's arrays.
                list.Items.Add(new ListViewItem(new[] { "1", "Stopped", "", "", "", "1" }));
                list.Items.Add(new ListViewItem(new[] { "2", "Stopped", "", "", "", "1" }));
                list.Items[1].Selected = true;
                // The factor arrays are indexed by drive address, so entry 2 belongs to the
                // selected row.
                Get<int[]>(monitor, "Pfactor")[2] = 0;
                Get<int[]>(monitor, "Sfactor")[2] = 60;
                // CommandsChosen is indexed by [drive address, command]. The checks use column 3
                // for start, 4 for stop, 5 for reset and 6 for set speed.
                bool[,] chosen = Get<bool[,]>(monitor, "CommandsChosen");
                FieldInfo type = monitor.GetType().GetField("DriveType");
                type.SetValue(monitor, Para_Drive.DriveCategory.Type_3GV);   // a Plus network
                foreach (string button in new[] { "toolStripButton_Start", "toolStripButton_Stop", "toolStripButton_Reset", "toolStripButton_SetSpeed" })
                    Get<ToolStripItem>(form, button).Enabled = true;

                Click(form, "toolStripButton_Start");
                Assert.True(chosen[2, 3]);
                Click(form, "toolStripButton_Stop");
                Assert.True(chosen[2, 4]);
                // Stop clears a pending start for the same drive.
                Assert.False(chosen[2, 3]);
                Click(form, "toolStripButton_Reset");
                Assert.True(chosen[2, 5]);
                Get<ToolStripTextBox>(form, "toolStripTextBox_TargetSpeed").Text = "25";
                // Pressing Enter in the speed box queues the speed the same way as the Set Speed
                // button.
                Call(form, "toolStripTextBox_TargetSpeed_KeyDown", form, new KeyEventArgs(Keys.Enter));
                Assert.True(chosen[2, 6]);
                byte[,] speed = Get<byte[,]>(monitor, "SpeedToSet");
                // The speed is stored as four ASCII hex digits: 25 × 60 = 1500 = 0x05DC.
                Assert.Equal("05DC", "" + (char)speed[2, 0] + (char)speed[2, 1] + (char)speed[2, 2] + (char)speed[2, 3]);   // 25 Hz x 60
                // Drive 1 and address 0 stay untouched, since only the selected drive was
                // addressed.
                Assert.False(chosen[1, 3] || chosen[1, 6] || chosen[0, 3]);

                // Global Control: the commands go to every drive, speed scaled as for the selection
                Get<CheckBox>(form, "checkBox_GlobalControl").Checked = true;
                foreach (string button in new[] { "toolStripButton_Start", "toolStripButton_SetSpeed" })
                    Get<ToolStripItem>(form, button).Enabled = true;
                // With the E2 type, the speed goes into E2SpeedToSet as a number rather than as
                // hex characters; the box still holds 25.
                type.SetValue(monitor, Para_Drive.DriveCategory.Type_E2);
                Click(form, "toolStripButton_Start");
                Click(form, "toolStripButton_SetSpeed");
                // The Global Control commands are queued at address 0.
                Assert.True(chosen[0, 3] && chosen[0, 6]);
                // The speed is scaled by the selected drive's factor: 25 × 60 = 1500.
                Assert.Equal(1500, Get<short[]>(monitor, "E2SpeedToSet")[0]);

                // Cancel and abort scan are wired
                Get<ToolStripButton>(form, "toolStripButton_CancelTransfer").Enabled = true;
                // The transfer and scan buttons are enabled by hand, as a transfer or scan would
                // do, since a disabled item ignores the click.
                Click(form, "toolStripButton_CancelTransfer");
                Assert.True(form.AbortDownload);
                Get<ToolStripButton>(form, "toolStripButton_abortScan").Enabled = true;
                Click(form, "toolStripButton_abortScan");
                Assert.True(Get<bool>(monitor, "abortRescan"));
            }
        }
    }
}
