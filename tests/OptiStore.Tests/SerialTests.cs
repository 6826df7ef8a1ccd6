/*
 * Runs the serial bus code end to end over a real pseudo-terminal pair. DriveBus starts socat to
 * link COM9 to a far-end path and runs a DriveSim Network of drives there. The tests talk to that
 * network either directly through SerialCommunication or through a MainForm whose private members
 * they reach by reflection. Start prepares the window and selects COM9, so the form and its
 * monitor share one open port, and Close shuts that port before disposing the form. Each test
 * holds its DriveBus in a using block, so socat and both links are removed even when an assertion
 * fails.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using DriveSim;
using Xunit;

namespace OptiStore.Tests
{
    /// <summary>
    /// A socat pty pair whose near end is COM9 in the working directory, and the drive stand-in
    /// (stubs/DriveSim) on its far end. Needs socat and, for Mono to open the pty, LD_PRELOAD=ptyshim.so.
    /// </summary>
    public sealed class DriveBus : IDisposable
    {
        /// <summary>
        /// The link name socat creates in the working directory; the program opens it wherever a
        /// COM port name is expected.
        /// </summary>
        public const string Port = "COM9";
        /// <summary>
        /// The other pty's link, where the Network, or a test's own FileStream from OpenFar, reads
        /// requests and writes replies.
        /// </summary>
        private const string Far = "drive-end-9";
        private readonly Process socat;
        /// <summary>
        /// The drives behind the far end, through which tests preset parameter values and read back
        /// state after the program has acted.
        /// </summary>
        public readonly Network Net;

        /// <summary>
        /// The three arrays go to Network unchanged; these tests use them to list OPBusPlus
        /// addresses, E2 addresses and the addresses with hardware enable. With startSim false the
        /// far end stays silent, so a test can play the drive itself.
        /// </summary>
        public DriveBus(int[] plus, int[] e2, int[] enabled, bool startSim = true)
        {
            // Links left by an earlier run are removed first, so the wait below cannot find an old
            // far link and go on before socat has made the new pair.
            File.Delete(Port);
            File.Delete(Far);
            socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + Port + ",raw,echo=0 pty,link=" + Far + ",raw,echo=0") { UseShellExecute = false });
            // Polls up to 50 times at 50 ms, about 2.5 s, for socat's far link; if it never
            // appears the loop just ends and construction continues.
            for (int i = 0; i < 50 && !File.Exists(Far); i++) Thread.Sleep(50);
            Thread.Sleep(100);
            Net = new Network(Far, plus, e2, enabled, false);
            if (startSim) Net.Start();
        }

        /// <summary>The far end, for a test that plays a faulty drive itself.</summary>
        public FileStream OpenFar() { return new FileStream(Far, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1); }

        /// <summary>
        /// The network stops before socat is killed, and both links are deleted afterwards so the
        /// next DriveBus's wait cannot see them.
        /// </summary>
        public void Dispose()
        {
            Net.Stop();
            try { socat.Kill(); } catch (InvalidOperationException) { }      // socat may end by itself once COM9 closes
            // Reaps socat both after a successful Kill and when Kill threw because socat had
            // already ended.
            socat.WaitForExit();
            File.Delete(Port);
            File.Delete(Far);
        }
    }

    public class SerialTests
    {
        /// <summary>
        /// Includes non-public and static members because the tests call MainForm and monitor
        /// internals directly.
        /// </summary>
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;

        /// <summary>
        /// Picks the first method with the right name and parameter count, ignoring parameter
        /// types, so between same-arity overloads the choice depends on GetMethods order; an
        /// exception inside arrives wrapped in TargetInvocationException.
        /// </summary>
        private static object Call(object o, string name, params object[] args)
        {
            foreach (MethodInfo m in o.GetType().GetMethods(All))
                if (m.Name == name && m.GetParameters().Length == args.Length)
                    return m.Invoke(o, args);
            throw new MissingMethodException(name);
        }

        /// <summary>
        /// Looks only at fields the runtime type itself exposes; a private field declared on a base
        /// class is not found, and GetValue then fails on the null FieldInfo.
        /// </summary>
        private static T Get<T>(object o, string name) { return (T)o.GetType().GetField(name, All).GetValue(o); }

        /// <summary>The window as MainForm_Load prepares it, with COM9 chosen in the port menu.</summary>
        private static MainForm Start()
        {
            MainForm form = new MainForm();
            Call(form, "Initialize_DefaultGUI");
            // The defaults come from the static Configurations, so the new set's drive type,
            // language and power unit follow whatever configuration is loaded.
            Call(form, "New_Para_Default", MainForm.Configurations.DriveType, MainForm.Configurations.Language, MainForm.Configurations.PowerUnit);
            // The sender is a fresh menu item whose text is the port name; J13 checks that the
            // window's own entry with that text ends up checked.
            Call(form, "SelectComClicked", new ToolStripMenuItem(DriveBus.Port), EventArgs.Empty);
            return form;
        }

        private static void Close(MainForm form)
        {
            // The port is closed before the form is disposed, so nothing in the window still holds
            // COM9 when DriveBus.Dispose kills socat.
            Get<SerialCommunication>(form, "SerialComm").Close();
            form.Dispose();
        }

        // ---- the bus itself, through SerialCommunication ----

        [Fact]
        public void Exchange_FramesAndChecksums_ErrorReply_NoReply_Broadcast()
        {
            // Drives 1 and 2 speak OPBusPlus, and only drive 2 has hardware enable.
            using (DriveBus bus = new DriveBus(new[] { 1, 2 }, new int[0], new[] { 2 }))
            {
                SerialCommunication sc = new SerialCommunication(DriveBus.Port, null);
                try
                {
                    // Only OPBusPlus drives are on this bus, so the plain sync is heard while the
                    // E2 and master syncs are not.
                    Assert.True(sc.SynMess_Listen());           // drive 1 sends the sync burst
                    Assert.False(sc.SynMessE2_Listen());
                    Assert.False(sc.Master_SynMess_Listen());
                    string reply = "";
                    // Return codes across these tests: 0 for a good reply, 1 for no reply, 2 for a
                    // reply with a bad checksum or length, and 3 for an error reply. The reply
                    // string holds the whole frame, up to and including its CR.
                    Assert.Equal(0, sc.CommunicateWithDrive_OPBusPlus(2, 3, "", ref reply, 1, true));
                    Assert.Equal("{02t000069\r", reply);
                    // The parameter number is sent as a single character offset from '0': 48 + 12
                    // = 60 gives '<' for parameter 12, which reappears in the reply below.
                    Assert.Equal(0, sc.CommunicateWithDrive_OPBusPlus(1, 6, "1" + (char)(48 + 12), ref reply, 5, true));
                    Assert.Equal("y1<0001", reply.Substring(3, 7));   // P1-12 = 1

                    // Drive 1 has no hardware enable: error reply, code at [4..5]
                    Assert.Equal(3, sc.CommunicateWithDrive_OPBusPlus(1, 0, "", ref reply, 5, true));
                    Assert.Equal("06", reply.Substring(4, 2));
                    // No drive at 5: "no reply" after one short timeout
                    DateTime t0 = DateTime.Now;
                    // There is no drive at address 5; the test requires that the call, made with a
                    // false last argument, gives up with 1 in under a second.
                    Assert.Equal(1, sc.CommunicateWithDrive_OPBusPlus(5, 3, "", ref reply, 1, false));
                    Assert.True((DateTime.Now - t0).TotalMilliseconds < 1000);

                    // A request with a wrong checksum is ignored by the drive
                    byte[] bad = Encoding.ASCII.GetBytes("}02T00\r\r\0\0\0");
                    Assert.Equal(1, sc.SendRawCommand_OPBusPlus(2, 1, bad, ref reply, true));
                    byte[] good = Encoding.ASCII.GetBytes("}02T49\r\r\0\0\0");
                    Assert.Equal(0, sc.SendRawCommand_OPBusPlus(2, 1, good, ref reply, true));

                    // Broadcast: no reply awaited, every drive acts
                    Assert.Equal(0, sc.CommunicateWithDrive_OPBusPlus(2, 10, "0BB8", ref reply, 5, true));
                    // Address 71 is the broadcast, which returns 0 without waiting for a reply.
                    // Since nothing confirms it, the pause gives the drives time to act before
                    // drive 2's state is read.
                    Assert.Equal(0, sc.CommunicateWithDrive_OPBusPlus(71, 0, "", ref reply, 5, true));
                    Thread.Sleep(100);
                    Assert.Equal(1, bus.Net.PlusAt(2).State);
                    Assert.Equal(0, sc.CommunicateWithDrive_OPBusPlus(2, 4, "", ref reply, 5, true));
                    Assert.Equal("0BB8", reply.Substring(8, 4));       // running at the set speed
                }
                finally { sc.Close(); }
            }
        }

        [Fact]
        public void Exchange_RejectsAReplyWithABadChecksumOrLength()
        {
            // The far end runs no network; the thread below plays drive 1 over OpenFar and sends
            // three scripted replies in order.
            using (DriveBus bus = new DriveBus(new int[0], new int[0], new int[0], false))
            using (FileStream drive = bus.OpenFar())
            {
                SerialCommunication sc = new SerialCommunication(DriveBus.Port, null);
                try
                {
                    string[] replies = { "{01t000000\r", "{01t00006A\r", "{01t006A\r" };
                    Thread player = new Thread(() =>
                    {
                        byte[] b = new byte[64];
                        foreach (string r in replies)
                        {
                            int crs = 0;
                            while (crs < 2 && drive.Read(b, 0, 1) == 1) if (b[0] == '\r') crs++;
                            drive.Write(Encoding.ASCII.GetBytes(r), 0, r.Length);
                            drive.Flush();
                        }
                    });
                    player.Start();
                    string reply = "";
                    // The first reply carries a wrong checksum, the second a correct one, and the
                    // third drops two characters, so the calls give 2, 0 and 2.
                    Assert.Equal(2, sc.CommunicateWithDrive_OPBusPlus(1, 3, "", ref reply, 1, true));   // checksum
                    Assert.Equal(0, sc.CommunicateWithDrive_OPBusPlus(1, 3, "", ref reply, 1, true));
                    Assert.Equal(2, sc.CommunicateWithDrive_OPBusPlus(1, 3, "", ref reply, 1, true));   // length
                    // The join is bounded so a stuck player thread cannot hang the test.
                    player.Join(1000);
                }
                finally { sc.Close(); }
            }
        }

        [Fact]
        public void PortThatCannotOpen_ReportsNoReply()
        {
            // No pty exists under this name. The constructor still returns with the port closed,
            // and every call then reports as if the drive were silent.
            SerialCommunication sc = new SerialCommunication("COM31", null);
            string reply = "";
            int version = 0;
            string sum;
            Assert.False(sc.ComPort.IsOpen);
            Assert.Equal(1, sc.CommunicateWithDrive_OPBusPlus(1, 3, "", ref reply, 5, false));
            Assert.False(sc.SynMess_Listen());
            Assert.False(sc.Get_DSPVersion(1, true, ref version, out sum));
            Assert.Equal("3", sc.COMPortName.Substring(7, 1));       // MonitorControlDrive's comm light
        }

        [Fact]
        public void E2Drive_ReadWriteAndControl()
        {
            // Drives 1 and 3 are E2 drives, and only 3 has hardware enable.
            using (DriveBus bus = new DriveBus(new int[0], new[] { 1, 3 }, new[] { 3 }))
            {
                SerialCommunication sc = new SerialCommunication(DriveBus.Port, null);
                try
                {
                    byte[] data = null;
                    // This time only the E2 sync is heard, the reverse of the OPBusPlus bus.
                    Assert.True(sc.SynMessE2_Listen());
                    Assert.False(sc.SynMess_Listen());
                    // E2 calls return 1 on success. The data holds ASCII fields, parameter number
                    // first and value last; 0016 hex is 22, shown as 2.2 A, so values are in
                    // tenths.
                    Assert.Equal(1, sc.ReadE2Parameter(3, 8, 0, 0, ref data));
                    Assert.Equal("080000" + "0016", Encoding.ASCII.GetString(data, 0, 10));   // P-08 = 2.2 A
                    // Writing 30 therefore means 3.0 A, and the drive stores the raw 30.
                    Assert.Equal(1, sc.WriteE2Parameter(3, 8, 0, 0, 30, ref data));
                    Assert.Equal(30, bus.Net.E2At(3).Params[8].Value);
                    // An error reply gives -2, with the same two-digit code 06 that OPBusPlus
                    // drives return when they lack enable.
                    Assert.Equal(-2, sc.SendE2ControlMessage(1, 1, ref data));              // no enable
                    Assert.Equal("06", Encoding.ASCII.GetString(data, 0, 2));
                    Assert.Equal(1, sc.SendE2ControlMessage(3, 1, ref data));
                    Assert.Equal(1, sc.ReadE2DriveStatus(3, ref data));
                    Assert.Equal("01", Encoding.ASCII.GetString(data, 0, 2));
                    // With no drive at address 5, this overload with the extra arguments returns
                    // 0.
                    Assert.Equal(0, sc.ReadE2DriveStatus(5, ref data, 1, true, true));
                }
                finally { sc.Close(); }
            }
        }

        // ---- the jobs, through the window ----

        [Fact]
        public void J13_RescanListsCom9_SelectingItOpensTheBusForWindowAndMonitor()
        {
            using (DriveBus bus = new DriveBus(new[] { 1 }, new int[0], new int[0]))
            {
                MainForm form = Start();
                try
                {
                    // The form's port is closed first, so the rescan and the new selection both
                    // start from a closed COM9.
                    Get<SerialCommunication>(form, "SerialComm").Close();
                    Call(form, "RescanPorts", form, EventArgs.Empty);
                    // The flags are indexed by port number minus one, so COM9 is entry 8.
                    Assert.True(Get<bool[]>(form, "PortsAvailable")[8]);
                    Call(form, "SelectComClicked", new ToolStripMenuItem(DriveBus.Port), EventArgs.Empty);
                    SerialCommunication sc = Get<SerialCommunication>(form, "SerialComm");
                    Assert.True(sc.ComPort.IsOpen);
                    // The window and its monitor must hold the very same SerialCommunication, not
                    // two objects for one port.
                    Assert.Same(sc, Get<SerialCommunication>(Get<object>(form, "monitor"), "SerialComm"));
                    ToolStripMenuItem menu = Get<ToolStripMenuItem>(form, "selectLocalCOMPortToolStripMenuItem");
                    ToolStripMenuItem item = null;
                    // If no entry has the port's text, item stays null and the next line fails
                    // with NullReferenceException rather than an assertion.
                    foreach (ToolStripItem i in menu.DropDownItems)
                        if (i.Text == DriveBus.Port) item = (ToolStripMenuItem)i;
                    Assert.True(item.Checked);
                    Assert.True(sc.SynMess_Listen());
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void J14_J15_ReadSetFromDrive2_ChangeAValue_WriteItBack()
        {
            using (DriveBus bus = new DriveBus(new[] { 1, 2 }, new int[0], new int[0]))
            {
                MainForm form = Start();
                try
                {
                    // P1-03 is held in tenths: raw 80 is 8.0 s. Drive 1 keeps its own value, 50.
                    bus.Net.PlusAt(2).Get(1, 3).Value = 80;                       // P1-03 = 8.0 s on drive 2
                    // Reading from drive 2 builds the window's ParaSet; its type and power rating
                    // are taken from that drive.
                    Assert.True((bool)Call(form, "ReadParamsFromDrive", true, 2));
                    Para_Drive set = Get<Para_Drive>(form, "ParaSet");
                    Assert.IsType<Para_3GV>(set);
                    Assert.Equal("Size 2 1.5kW 400V 3 phase output", set.Get_PowerRatingText());
                    int p103 = 0;
                    while (set.ReadRangePara_ParaNO(0, p103) != 3) p103++;
                    Assert.Equal("8.0", set.ReadRangePara_Current_DV(0, p103));

                    // The set's address decides which drive the write goes to, which is why drive
                    // 1 must stay untouched.
                    set.commAddress = 2;
                    set.WriteRangePara_Current_DV(0, p103, "12.5");
                    Call(form, "WriteParamSetToDrive");
                    // "12.5" is written as 125 tenths, followed by one commit on drive 2.
                    Assert.Equal(125, bus.Net.PlusAt(2).Get(1, 3).Value);
                    Assert.Equal(1, bus.Net.PlusAt(2).Commits);
                    Assert.Equal(50, bus.Net.PlusAt(1).Get(1, 3).Value);         // drive 1 untouched

                    // A 3GV-P drive with firmware before 3.00 is refused, and the window is usable again
                    bus.Net.PlusAt(1).Get(2, 40).Sym = 5 * 16;
                    // Firmware versions are held in hundredths here, so 250 is 2.50, below the
                    // 3.00 the message requires.
                    bus.Net.PlusAt(1).DspVersion = bus.Net.PlusAt(1).IoVersion = 250;
                    // The refusal's message box is answered with OK, and afterwards the main menu
                    // must be enabled again.
                    string shown = UpdateTests.RunAnswering(() => Assert.False((bool)Call(form, "ReadParamsFromDrive", true, 1)), DialogResult.OK, "OK");
                    Assert.Contains("does not support 3GV-P drives", shown);
                    Assert.True(Get<MenuStrip>(form, "menuStrip_main").Enabled);
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void J16_J17_ScanTwoDrives_RealTimeWrite_StartSpeedStopThroughTheMonitor()
        {
            using (DriveBus bus = new DriveBus(new[] { 1, 2 }, new int[0], new[] { 2 }))
            {
                MainForm form = Start();
                try
                {
                    SerialCommunication sc = Get<SerialCommunication>(form, "SerialComm");
                    object monitor = Get<object>(form, "monitor");
                    // Scanning fills DrivesPresent by address: 1 and 2 answer, 3 does not.
                    Call(monitor, "RescanNetwork");
                    bool[] present = Get<bool[]>(monitor, "DrivesPresent");
                    Assert.True(present[1] && present[2] && !present[3]);

                    // Real-time edit of P1-04 on drive 2, as the edit dialogs send it
                    string reply = null;
                    // Code 5 with data "14" + "0064" sets P1-04 to 0064 hex, which is 100.
                    Assert.Equal(0, sc.CommunicateWithDrive_OPBusPlus(2, 5, "14" + "0064", ref reply, OPBusConstants.CODE_SET, sc.SynMess_Listen()));
                    Assert.Equal(100, bus.Net.PlusAt(2).Get(1, 4).Value);

                    // Start, speed 25 Hz (raw 1500), poll, stop: the commands the buttons queue
                    Call(monitor, "StartDrive", 2);
                    // These lines put the monitor in the state its buttons leave it in. Drive 2's
                    // row holds four ASCII hex digits, 05DC = 1500, plus the flag for the speed
                    // command. CommAddress is set to 2 so the next pass serves drive 2.
                    byte[,] speed = Get<byte[,]>(monitor, "SpeedToSet");
                    for (int i = 0; i < 4; i++) speed[2, i] = (byte)"05DC"[i];
                    Get<bool[,]>(monitor, "CommandsChosen")[2, 6] = true;                  // Monitor.PCMDINDEX
                    monitor.GetType().GetField("CommAddress", All).SetValue(monitor, 2);
                    Call(monitor, "ProcessDriveState");
                    Assert.Equal(1, bus.Net.PlusAt(2).State);
                    Assert.Equal(1500, bus.Net.PlusAt(2).Speed);
                    // 60 is the raw 1500 divided by the 25 Hz named above.
                    Assert.Equal(60, Get<int[]>(monitor, "Sfactor")[2]);
                    Assert.Equal(1, Get<int[]>(monitor, "ControlMode")[2]);
                    Call(monitor, "StopDrive", 2);
                    Call(monitor, "ProcessDriveState");
                    Assert.Equal(0, bus.Net.PlusAt(2).State);

                    // A running drive that stops answering shows Comms Lost
                    Call(monitor, "StartDrive", 2);
                    // Two passes are needed after the start so that the monitor has read the drive
                    // as running; the pass after Net.Stop then gets no reply and marks row "2" as
                    // lost.
                    Call(monitor, "ProcessDriveState");
                    Call(monitor, "ProcessDriveState");                                    // its status now reads running
                    bus.Net.Stop();
                    Call(monitor, "ProcessDriveState");
                    Assert.Equal("Comms Lost", Array.Find(Get<ListViewItem[]>(monitor, "ParameterItems"), row => row.Text == "2").SubItems[1].Text);
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void J18_ManualIOFirmwareUpdate_FlashesAndTheDriveKeepsItsSettings()
        {
            // The sample I/O file of stubs/firmware (IO_V3.10(1234ABCD).hex)
            string[] file = { ":40000000" + new string('0', 128) + "C0", ":00000001FF", "I0.00_3.99.99_3.00.00+3.1" };
            using (DriveBus bus = new DriveBus(new[] { 1 }, new int[0], new int[0]))
            {
                MainForm form = Start();
                try
                {
                    SerialCommunication sc = Get<SerialCommunication>(form, "SerialComm");
                    Assert.True((bool)Call(form, "ReadFirmwareUpdateData", string.Join("\r\n", file)));
                    // An I/O file sets a reply length of 9; the DSP sample in UpdateTests sets 13.
                    Assert.Equal(9, Get<int>(form, "FirmwareUpdateReplyLength"));
                    string reply = "";
                    // Writing 1 to P6-01 puts drive 1 into its I/O boot mode, which the update
                    // needs before flashing.
                    Assert.Equal(0, sc.WriteSingleParamToODPDrive(1, 6, 1, 1, ref reply, true));   // P6-01 = 1
                    PlusDrive drive = bus.Net.PlusAt(1);
                    Assert.Equal(PlusDrive.IO_BOOT, drive.Mode);
                    drive.Get(1, 3).Value = 80;

                    object[] args = { false };
                    Assert.True((bool)Call(form, "UpdateDriveWithPreLoadedFirmware", args));
                    Assert.Equal(PlusDrive.NORMAL, drive.Mode);
                    // Both hex records are flashed, and P1-03 keeps its 80 through the I/O flash.
                    Assert.Equal(2, drive.FlashedLines);
                    Assert.Equal(80, drive.Get(1, 3).Value);                         // an I/O flash keeps the settings

                    // A corrupted record is refused (NAK), so the update fails
                    Assert.Equal(0, sc.WriteSingleParamToODPDrive(1, 6, 1, 1, ref reply, true));
                    file[0] = file[0].Replace("C0", "C1");
                    Assert.True((bool)Call(form, "ReadFirmwareUpdateData", string.Join("\r\n", file)));
                    sc.firmwareUpdateMessStr = Get<string[]>(form, "FirmwareUpdateMessStr");
                    sc.firmwareUpdateMessByte = Get<byte[][]>(form, "FirmwareUpdateMessByte");
                    Assert.False(sc.FirmwareUpdate(9));
                }
                finally { Close(form); }
            }
        }

        [Fact]
        public void J19_AutomaticFirmwareUpdate_OfDriveAt3_BacksUpFlashesIOAndDSP_RestoresSetAndAddress()
        {
            string src = Path.Combine(UpdateFixture.Root(), "stubs", "firmware");
            // A fresh temp copy of the firmware tree lets the update work on its own files without
            // touching the repository. The trailing separator is needed because paths here are
            // built by plain concatenation.
            string dir = Path.Combine(Path.GetTempPath(), "optistore_fw_" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            foreach (string f in Directory.GetFiles(src, "*", SearchOption.AllDirectories))
            {
                // Each file's path relative to src is recreated under dir, creating the subfolders
                // first.
                Directory.CreateDirectory(Path.GetDirectoryName(dir + f.Substring(src.Length + 1)));
                File.Copy(f, dir + f.Substring(src.Length + 1));
            }
            using (DriveBus bus = new DriveBus(new[] { 3 }, new int[0], new int[0]))
            {
                MainForm form = Start();
                try
                {
                    // Points the window's firmware search at the copy.
                    form.GetType().GetField("firmwareUpdateFileBasePath", All).SetValue(form, dir);
                    Para_Drive set = new Para_3GV("English", "kW");                  // a 3GV set at drive 3 in the window
                    set.commAddress = 3;
                    form.GetType().GetField("ParaSet", All).SetValue(form, set);
                    // The address box and the set both say 3, the only drive on this bus.
                    Get<NumericUpDown>(form, "DriveAddress_numericUpDown").Value = 3;
                    PlusDrive drive = bus.Net.PlusAt(3);
                    // The DSP flash defaults this value, so finding 80 at the end proves the
                    // backup and restore ran. The single commit below comes from that restore.
                    drive.Get(1, 3).Value = 80;                                      // P1-03 = 8.0 s, to be kept
                    // The selector offers 3GV\V3.10 only (the folder with the S2_400V_1.5kW file): OK; Yes to keep the settings.
                    string shown = UpdateTests.RunAnswering(() => Call(form, "automaticFirmwareUpdateToolStripMenuItem_Click", form, EventArgs.Empty), DialogResult.Yes, "OK");
                    Assert.Contains("retain its current settings", shown);
                    Assert.Contains("Firmware Upgrade complete", shown);
                    Assert.Equal(0u, drive.IoChecksum);                              // sums of the flashed data bytes
                    Assert.Equal(0x576u, drive.DspChecksum);
                    Assert.Equal(PlusDrive.NORMAL, drive.Mode);
                    Assert.Equal(80, drive.Get(1, 3).Value);                         // defaulted by the DSP flash, then restored
                    Assert.Equal(1, drive.Commits);
                    string reply = "";
                    // After the update the drive must answer again at address 3.
                    Assert.Equal(0, Get<SerialCommunication>(form, "SerialComm").CommunicateWithDrive_OPBusPlus(3, 3, "", ref reply, 1, false));
                }
                finally
                {
                    Close(form);
                    // Runs after Close, so the temp firmware copy is removed even when the update
                    // fails.
                    Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void J22_CancelStopsAReadFromTheDrive()
        {
            using (DriveBus bus = new DriveBus(new[] { 1 }, new int[0], new int[0]))
            {
                MainForm form = Start();
                try
                {
                    SerialCommunication sc = Get<SerialCommunication>(form, "SerialComm");
                    Para_3GV set = new Para_3GV("English", "kW");
                    // With the abort flag already set, the read from drive 1 must return false.
                    form.AbortDownload = true;
                    Assert.False((bool)Call(form, "DownloadFromDriveToPDA", sc, set, 1, true, 310, form));

                    // Cancel ends a manual DSP update that waits for the drive to be powered down
                    Get<OpenFileDialog>(form, "openUpdateFileDlg").FileName = Path.Combine(UpdateFixture.Root(), "stubs", "firmware", "3GV", "V3.10", "S2_400V_1.5kW_V3.10(0000ABCD).elf_upg.s");
                    System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer { Interval = 100 };
                    try
                    {
                        // Ticks every 100 ms on the UI thread and clicks Cancel only once drive 1
                        // reports DSP_ARMED, the point at which the update waits for the
                        // power-down.
                        cancel.Tick += delegate { if (bus.Net.PlusAt(1).Mode == PlusDrive.DSP_ARMED) Get<ToolStripButton>(form, "toolStripButton_CancelTransfer").PerformClick(); };
                        cancel.Start();
                        string shown = UpdateTests.RunAnswering(() => Call(form, "updateFirmwareToolStripMenuItem_Click", form, EventArgs.Empty), DialogResult.OK, "Open");
                        Assert.Contains("Firmware update cancelled.", shown);
                    }
                    finally
                    {
                        cancel.Dispose();
                        // Mono's file dialogs keep this folder and file for the next dialog, also in a later run;
                        // the update tests save to the current folder
                        typeof(Form).Assembly.GetType("System.Windows.Forms.MWFConfig").GetMethod("RemoveClass", All).Invoke(null, new object[] { "FileDialog" });
                    }
                }
                finally { Close(form); }
            }
        }
    }
}
