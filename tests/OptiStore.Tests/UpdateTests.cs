/*
 * Exercises the program's update paths: application and firmware checks against a local python3
 * service on port 2913, gzip decompression, firmware file names and parsing, and opening old
 * parameter files. UpdateFixture starts that service and one MainForm shared by every test of the
 * class, and the tests call its private members by reflection. A field a test changes, such as the
 * firmware base path, therefore stays changed for later tests. RunAnswering runs a handler while a
 * WinForms timer answers the modal dialogs it opens and records their strings, and a watchdog
 * aborts the handler after 60 s.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace OptiStore.Tests
{
    /// <summary>
    /// Starts the update stand-in (stubs/UpdateServer/update_server.py) on localhost:2913, the
    /// program's default service URL, and a MainForm whose private update helpers the tests call.
    /// </summary>
    public class UpdateFixture : IDisposable
    {
        public readonly string RepoRoot;
        public Process Server;
        public readonly MainForm Form;

        /// <summary>
        /// The server is stopped if the form cannot be built, because an object whose constructor
        /// throws is never disposed.
        /// </summary>
        public UpdateFixture()
        {
            RepoRoot = Root();
            StartServer();
            try
            {
                Form = new MainForm();
            }
            catch
            {
                StopServer();
                throw;
            }
        }

        // The repository root is found from this source file's path (the tests may be built
        // into an artifacts folder outside the work tree).
        public static string Root([CallerFilePath] string sourceFile = "")
        {
            // CallerFilePath supplies this file's path at compile time; two levels up from
            // tests/OptiStore.Tests is the repository root.
            return Path.GetFullPath(Path.Combine(Path.GetDirectoryName(sourceFile), "..", ".."));
        }

        public void StartServer()
        {
            // The script path is quoted so a root containing spaces still reaches python3 as one
            // argument.
            ProcessStartInfo psi = new ProcessStartInfo("python3", "\"" + Path.Combine(RepoRoot, "stubs", "UpdateServer", "update_server.py") + "\" --port 2913");
            psi.UseShellExecute = false;
            // The server's stderr is drained by an empty handler, so its output cannot fill the
            // pipe and block the process.
            psi.RedirectStandardError = true;
            Server = Process.Start(psi);
            Server.ErrorDataReceived += delegate { };
            Server.BeginErrorReadLine();
            // Tries to connect up to 100 times, 100 ms apart, and returns on the first success. If
            // the server never listens, the loop just ends and the first test request fails
            // instead.
            for (int i = 0; i < 100; i++)
            {
                try
                {
                    using (TcpClient c = new TcpClient("127.0.0.1", 2913))
                        return;
                }
                catch (SocketException)
                {
                    Thread.Sleep(100);
                }
            }
        }

        public void StopServer()
        {
            // Kill is skipped for a server that has already exited, and the wait for exit is
            // capped at 5 s.
            if (!Server.HasExited)
                Server.Kill();
            Server.WaitForExit(5000);
        }

        public string Firmware(string relativeName)
        {
            // Relative names use backslashes, as the program's firmware names do, and are split so
            // Path.Combine builds a path native to the platform.
            return Path.Combine(new[] { RepoRoot, "stubs", "firmware" }.Concat(relativeName.Split('\\')).ToArray());
        }

        public void Dispose()
        {
            // The shared form is disposed before the server is stopped.
            Form.Dispose();
            StopServer();
        }
    }

    public class UpdateTests : IClassFixture<UpdateFixture>
    {
        const string Company = "OptiStore";
        const string IoFile = "3GV\\V3.10\\IO_V3.10(1234ABCD).hex";
        const string DspFile = "3GV\\V3.10\\S2_400V_1.5kW_V3.10(0000ABCD).elf_upg.s";
        readonly UpdateFixture fx;

        public UpdateTests(UpdateFixture fixture)
        {
            fx = fixture;
        }

        /// <summary>
        /// Looks the method up by name alone: an overloaded name throws AmbiguousMatchException,
        /// and an unknown one leaves m null.
        /// </summary>
        object Call(string method, params object[] args)
        {
            MethodInfo m = typeof(MainForm).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
            return m.Invoke(fx.Form, args);
        }

        object Field(string name)
        {
            return typeof(MainForm).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(fx.Form);
        }

        static string TempDir()
        {
            // The trailing separator lets callers append file names directly.
            string dir = Path.Combine(Path.GetTempPath(), "optistore_upd_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// Runs a menu handler; a timer answers each message box it opens with the given result,
        /// clicks the button named click in any other modal dialog (Save in the save dialog), and
        /// collects the texts they showed. A handler still running after 60 s is aborted: the
        /// test fails instead of hanging.
        /// </summary>
        internal static string RunAnswering(Action handler, DialogResult answer, string click = "Save")
        {
            // The thread is captured so the watchdog, which runs on a pool thread, can abort the
            // handler's thread.
            Thread caller = Thread.CurrentThread;
            bool timedOut = false;
            StringBuilder shown = new StringBuilder();
            // A WinForms timer ticks only while this thread pumps messages, which a blocking
            // handler does inside each modal dialog's loop, so every tick finds the dialog that is
            // up.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
            timer.Interval = 50;
            timer.Tick += delegate
            {
                foreach (Form open in Application.OpenForms)
                {
                    // The main form and hidden or modeless forms are skipped, and the break below
                    // handles one dialog per tick.
                    if (open is MainForm || !open.Visible || !open.Modal)
                        continue;
                    // Walks the type and every base type with DeclaredOnly to collect each string
                    // field, private ones included, since the message text may sit in any of them;
                    // '|' separates the values.
                    for (Type t = open.GetType(); t != null; t = t.BaseType)
                        foreach (FieldInfo fi in t.GetFields(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly))
                            if (fi.FieldType == typeof(string))
                                shown.Append(fi.GetValue(open)).Append('|');
                    Button button = Find(open, click);
                    // Setting DialogResult closes a modal form, which is used for message boxes
                    // and for dialogs without the named button; every other dialog gets its button
                    // clicked.
                    if (open.GetType().Name.Contains("MessageBox") || button == null)
                        open.DialogResult = answer;
                    else
                        button.PerformClick();
                    break;
                }
            };
            timer.Start();
            // Fires once after 60000 ms and aborts the caller, so the handler gets a
            // ThreadAbortException.
            System.Threading.Timer watchdog = new System.Threading.Timer(delegate { timedOut = true; caller.Abort(); }, null, 60000, Timeout.Infinite);
            try
            {
                handler();
            }
            catch (Exception) when (timedOut)
            {
                // The filter catches only the watchdog's abort, so real failures still propagate;
                // ResetAbort stops the abort from being raised again at the end of the catch.
                Thread.ResetAbort();
            }
            finally
            {
                watchdog.Dispose();
                timer.Dispose();
            }
            // Checked after both timers are disposed, so a timeout fails the test with the texts
            // collected so far.
            Assert.False(timedOut, "Handler still running after 60 s. Shown: " + shown);
            return shown.ToString();
        }

        static Button Find(Control parent, string text)
        {
            foreach (Control c in parent.Controls)
            {
                // Depth-first search that returns the first button whose text matches exactly.
                Button found = c is Button && c.Text == text ? (Button)c : Find(c, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        void RunMenu(string handler)
        {
            Call(handler, fx.Form, EventArgs.Empty);
        }

        // J21: the PC and PDA checks offer the newer installers and save them unchanged.
        [Fact]
        public void ApplicationChecks_OfferAndSaveTheInstallers()
        {
            // The save dialog saves into the current folder, so the current folder is switched to
            // a temp dir and restored in finally.
            string files = Path.Combine(fx.RepoRoot, "stubs", "UpdateServer", "files");
            string dir = TempDir();
            string cwd = Environment.CurrentDirectory;
            Environment.CurrentDirectory = dir;
            try
            {
                string shown = RunAnswering(() => RunMenu("checkForApplicationUpdatesToolStripMenuItem_Click"), DialogResult.Yes);
                Assert.Contains("PC Application version OptiStore V3 V3.11 rev1a.zip is available.", shown);
                // An older revision on the server must not be offered.
                Assert.DoesNotContain("V3.10 rev1d.zip is available", shown);
                shown = RunAnswering(() => RunMenu("checkForPDAApplicationUpdatesToolStripMenuItem_Click"), DialogResult.Yes);
                Assert.Contains("PDA Application version OptiStore PDA V1.20.zip is available.", shown);
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
            // A byte comparison with the server's files proves the installers were saved
            // unchanged.
            Assert.Equal(File.ReadAllBytes(Path.Combine(files, "PC", "OptiStore V3 V3.11 rev1a.zip")), File.ReadAllBytes(dir + "OptiStore V3 V3.11 rev1a.zip"));
            Assert.Equal(File.ReadAllBytes(Path.Combine(files, "PDA", "OptiStore PDA V1.20.zip")), File.ReadAllBytes(dir + "OptiStore PDA V1.20.zip"));
            Directory.Delete(dir, true);
        }

        // J20: the firmware check stores the decompressed files, replaces an older checksum of
        // the same file, and a second check downloads nothing.
        [Fact]
        public void FirmwareCheck_FillsTheFirmwareFolderOnce()
        {
            // A Firmware folder inside a fresh temp dir; the cleanup below deletes its parent.
            string basePath = TempDir() + "Firmware" + Path.DirectorySeparatorChar;
            typeof(MainForm).GetField("firmwareUpdateFileBasePath", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(fx.Form, basePath);
            // An older checksum of the same I/O file, which the check must replace.
            string old = basePath + "3GV\\V3.10\\IO_V3.10(0000FFFF).hex";
            Directory.CreateDirectory(basePath + "3GV\\V3.10");
            File.WriteAllText(old, "older");

            string shown = RunAnswering(() => RunMenu("checkForFirmwareUpdatesToolStripMenuItem_Click"), DialogResult.OK);
            Assert.Contains("Downloaded 2 drive firmware files.", shown);
            foreach (string name in new[] { IoFile, DspFile })
                Assert.Equal(File.ReadAllBytes(fx.Firmware(name)), File.ReadAllBytes(basePath + name));
            // After the check, the newer files match the server's byte for byte and the old name
            // is gone.
            Assert.False(File.Exists(old));

            shown = RunAnswering(() => RunMenu("checkForFirmwareUpdatesToolStripMenuItem_Click"), DialogResult.OK);
            Assert.Contains("Downloaded 0 drive firmware files.", shown);
            // The trailing separator is trimmed so GetDirectoryName moves up past Firmware to the
            // temp dir.
            Directory.Delete(Path.GetDirectoryName(basePath.TrimEnd(Path.DirectorySeparatorChar)), true);
        }

        // J20/J21 with the server stopped: the client's WebException gives the network message.
        [Fact]
        public void Checks_WithoutServer_ShowTheNetworkMessage()
        {
            // The server is restarted in finally because the fixture, and with it the server, is
            // shared by the later tests.
            fx.StopServer();
            try
            {
                Assert.Contains("Cannot access web-server", RunAnswering(() => RunMenu("checkForFirmwareUpdatesToolStripMenuItem_Click"), DialogResult.OK));
                Assert.Contains("Cannot access web-server", RunAnswering(() => RunMenu("checkForApplicationUpdatesToolStripMenuItem_Click"), DialogResult.OK));
            }
            finally
            {
                fx.StartServer();
            }
        }

        [Fact]
        public void GZipLibrary_RoundTripsAndRefusesPlainData()
        {
            byte[] plain = File.ReadAllBytes(fx.Firmware(DspFile));
            // Packs the file with the framework's GZipStream; closing it at the end of the using
            // block writes the gzip trailer, and MemoryStream.ToArray still works after close.
            MemoryStream packed = new MemoryStream();
            using (GZipStream zip = new GZipStream(packed, CompressionMode.Compress))
                zip.Write(plain, 0, plain.Length);

            GZipLib.GZipLibrary decompressor = new GZipLib.GZipLibrary();
            Assert.Equal(plain, decompressor.Decompress(packed.ToArray()));
            // Plain data has no gzip header, so decompressing it must throw.
            Assert.ThrowsAny<Exception>(() => decompressor.Decompress(plain));
        }

        // The download loop stores a server name only inside the firmware folder; the checksum
        // in a name tells versions of one file apart.
        [Fact]
        public void FirmwareNames_StayInTheFolder_ChecksumIsTheBracketedPart()
        {
            string basePath = TempDir();
            // IsWithinFolder gets the base, the server name and the two joined.
            Func<string, bool> within = name => (bool)Call("IsWithinFolder", basePath, name, basePath + name);

            Assert.True(within(IoFile));
            // Names that climb out with "..", absolute paths and the empty name are all rejected.
            Assert.False(within("..\\evil.hex"));
            Assert.False(within("3GV\\..\\..\\evil.hex"));
            Assert.False(within(Path.Combine(Path.GetTempPath(), "evil.hex")));
            Assert.False(within(""));
            Assert.Equal("1234ABCD", Call("GetChecksumFromFilename", "IO_V3.10(1234ABCD).hex"));
            // A name without brackets has an empty checksum, and trimming leaves the brackets
            // empty rather than removing them.
            Assert.Equal("", Call("GetChecksumFromFilename", "IO_V3.10.hex"));
            Assert.Equal("IO_V3.10().hex", Call("TrimChecksum", "IO_V3.10(1234ABCD).hex"));
            Directory.Delete(basePath, true);
        }

        // J18/J19: the sample files parse, and their info lines fit a size 2 400 V 1.5 kW drive.
        [Fact]
        public void ReadFirmwareUpdateData_AcceptsTheSamplesAndTheyFitTheirDrive()
        {
            SerialCommunication.DriveInfo_Upgrade drive = new SerialCommunication.DriveInfo_Upgrade();
            drive.TargetDriveType = "3GV";
            drive.TargetDriveSize = 2;
            drive.TargetDriveVoltage = 400;
            // Power is given in hundredths of the unit, so 150 is 1.5 kW.
            drive.TargetDrivePowerValue = 150;
            drive.TargetDrivePowerUnit = "kW";
            drive.TargetDriveDSPSoftwareVersion = 30500;
            drive.TargetDriveIOSoftwareVersion = 30500;

            Assert.True((bool)Call("ReadFirmwareUpdateData", File.ReadAllText(fx.Firmware(IoFile))));
            Assert.Equal(9, Field("FirmwareUpdateReplyLength"));
            // The I/O sample parses into 6 messages and the DSP sample into 9.
            Assert.Equal(6, ((byte[][])Field("FirmwareUpdateMessByte")).Length);
            // args[0] receives the method's message and serves as the assertion message if the
            // file is judged incompatible.
            object[] args = { "", drive };
            Assert.True((bool)Call("UpdatingFileCompatible", args), (string)args[0]);

            Assert.True((bool)Call("ReadFirmwareUpdateData", File.ReadAllText(fx.Firmware(DspFile))));
            Assert.Equal(13, Field("FirmwareUpdateReplyLength"));
            Assert.Equal(9, ((byte[][])Field("FirmwareUpdateMessByte")).Length);
            args = new object[] { "", drive };
            Assert.True((bool)Call("UpdatingFileCompatible", args), (string)args[0]);
        }

        [Fact]
        public void ReadFirmwareUpdateData_RefusesCorruptFiles()
        {
            string io = File.ReadAllText(fx.Firmware(IoFile));
            // Info line missing.
            Assert.False((bool)Call("ReadFirmwareUpdateData", io.Substring(0, io.LastIndexOf('I'))));
            // Unknown record type.
            Assert.False((bool)Call("ReadFirmwareUpdateData", io.Substring(1)));
        }

        // J5: a file older than 1.04 opens through OpenFile_WDP after ConvertOldFile.
        [Fact]
        public void OpenFile_WDP_OpensAPre104File()
        {
            Para_3GV set = new Para_3GV("English", "kW");
            string saved = set.Write_ParaSet_File();
            // Field 6 + 2 * 5 + 3 is the current value of P1-03, the third range parameter.
            string[] fields = saved.Substring(saved.IndexOf('#') + 1).Split('#');
            // Puts 7.5 in P1-03's current-value field of a body in the current layout.
            fields[19] = "7.5";
            string body = string.Join("#", fields);
            string dir = TempDir();
            // Only the header marks the file as version 1.01, so opening it must go through
            // ConvertOldFile; it reads back as version 101 with 7.5 at range index 2.
            File.WriteAllText(dir + "old.wdp", "OWP 3GV V1.01#" + body);

            bool opened = false;
            string shown = RunAnswering(() => opened = (bool)Call("OpenFile_WDP", dir + "old.wdp"), DialogResult.OK);
            Assert.True(opened, shown);
            Para_Drive read = (Para_Drive)Field("ParaSet");
            Assert.IsType<Para_3GV>(read);
            Assert.Equal(101, read.GetParaFileVersion());
            Assert.Equal("7.5", read.ReadRangePara_Current_DV(0, 2));

            // A header without its version digit, or a short body, is refused.
            Assert.False(new ConvertOldFile("OWP 3GV V1.0#" + body).convert_Sucess);
            // Cutting the body in half makes it too short to convert.
            Assert.False(new ConvertOldFile("OWP 3GV V1.01#" + body.Substring(0, body.Length / 2)).convert_Sucess);
            Directory.Delete(dir, true);
        }
    }
}
