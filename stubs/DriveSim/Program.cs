/*
 * DriveSim - stands in for the motor drives on the RS-485 network that OptiStore talks to
 * (the drives are not on these machines). It serves the far end ("drive-end") of
 *     socat pty,link=COM3,raw,echo=0 pty,link=drive-end,raw,echo=0
 * started in OptiStore's working directory; OptiStore opens COM3. It plays Plus drives and E2
 * drives at the given addresses, each with its own parameter set and run state in memory, and
 * answers from them:
 *     mono DriveSim.exe [--port drive-end] [--plus 1,2] [--e2 3] [--enabled 2] [--master]
 * --enabled lists the drives whose hardware-enable input (DI1) is closed: they can be started,
 * but refuse parameter-set transfers and firmware updates (the PC checks DI1 first).
 * --master makes the Plus drive 1 a sync master; --verbose logs every exchange. Without options: one Plus drive at address 1.
 *
 * The protocol details that OptiStore's code leaves open are chosen as follows (the same list is
 * at the top of src/SerialCommunication.cs):
 *   - Serial settings 9600 8N1 (a pty ignores them). Plus drive 1 sends the sync frame "z0\r"
 *     every 40 ms ("z1\r" as well when it is a sync master); E2 drive 1 sends "z2\r".
 *   - Plus request "}" + address (2 hex) + letter + payload + checksum (~sum of the characters after
 *     "}", 2 hex) + CR CR; reply "{" + address + lower-case letter + data + checksum + CR, or the
 *     error reply letter 'e' with a 2-hex code: 01 wrong state, 02 unknown parameter, 03 bad request,
 *     06 hardware enable missing, 07 terminal control mode (P1-12 = 0), 09 drive tripped.
 *     Address 71 (broadcast): acted on, never answered.
 *   - Letters (PC command number): R start (0), S stop (1), X trip reset (2), T state (3),
 *     A monitor values (4), W write one parameter now (5), Y read parameter (6), U write parameter
 *     of a set (7; group 'F' = end of set), V version/ID (8), Q drive info (9), P speed reference (10).
 *     Reply data: t state, trip; a current x0.1 A, speed (raw = Hz x 60), scale code 00, poles 00,
 *     power x0.01, unit flag; q speed reference, supply voltage, maximum speed, temperature, inputs
 *     (bit 0 DI1), control mode (= P1-12); y group, parameter, value, max, min, decimals, boundary,
 *     display symbol; v item ('D' DSP, 'I' I/O, 'N' ID), 4 hex (version in hundredths / drive
 *     type), 8 hex (firmware checksum / serial number); w, u, r, s, x, p no data.
 *   - P2-40 (rating, hardware): value = power x 100, decimals = frame size, boundary = voltage code
 *     (0 230V, 1 400V, 2 460V, 3 525V, 4 600V), display symbol = drive type x 16 + unit (0 kW,
 *     1 HP); writes to it are acknowledged and change nothing. P2-27 is the drive address: writing
 *     it moves the drive. P6-01 = 1 enters the I/O bootloader at once; P6-01 = 2 arms the DSP
 *     update: 1.5 s later the drive "powers down" (silent) for 2 s and comes up in the DSP
 *     bootloader (the stand-in's power cycle).
 *   - Bootloader: '?' is answered with 9 bytes (I/O: 'I', I/O version, DSP version, drive type,
 *     size, 0, checksum) or 13 bytes (DSP: 'D', drive type, size, voltage / 5, power x 100, unit,
 *     serial number, serial suffix, DSP version, checksum); versions V*10000+vv*100+build, 2-byte
 *     values high byte first, checksum = ~sum of the bytes before it. Each file line (ending CR) is
 *     checked as an Intel-hex or S-record line and answered ACK (0x06) or NAK (0x15). After the end
 *     record the drive restarts, its firmware checksum = sum of the flashed data bytes. After an
 *     I/O flash it keeps its parameters and address; after a DSP flash it is at address 1 with its
 *     default parameters, tripped "parameters defaulted" (code 9).
 *   - E2: request "[" + address + letter + payload + checksum + CR, reply "]" + address + letter
 *     + data + checksum + CR (or 'e' + code). S status (state 0 stop/1 run/2 trip, trip, speed
 *     reference, control mode P-12, DC bus, max speed, min speed, power, hours), I information
 *     (speed, scale, poles, current, power, 00, temperature, inputs), H handshake (drive code, 00,
 *     data type), V hardware information (drive code, serial, I/O version, 0000, DSP version),
 *     R read (param, sub-index, word -> echo, value, min, max, boundary, decimals, para byte),
 *     W write (echo), D data-set write, C data-set close, G control (01 start, 02 stop, 03 reset),
 *     F speed. P-36 low byte is the drive address.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;

namespace DriveSim
{
    public class Program
    {
        public static int Main(string[] args)
        {
            string port = "drive-end";
            List<int> plus = new List<int>(), e2 = new List<int>(), enabled = new List<int>();
            bool master = false, verbose = false;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = args[++i]; break;
                    case "--plus": plus.AddRange(ParseList(args[++i])); break;
                    case "--e2": e2.AddRange(ParseList(args[++i])); break;
                    case "--enabled": enabled.AddRange(ParseList(args[++i])); break;
                    case "--master": master = true; break;
                    case "--verbose": verbose = true; break;
                    default:
                        Console.Error.WriteLine("usage: DriveSim [--port drive-end] [--plus 1,2] [--e2 3] [--enabled 2] [--master] [--verbose]");
                        return 2;
                }
            }
            if (plus.Count == 0 && e2.Count == 0) plus.Add(1);
            Network net = new Network(port, plus, e2, enabled, master);
            net.Log = Console.Out;
            net.Verbose = verbose;
            net.Start();
            Console.WriteLine("DriveSim on {0}: Plus drives {1}, E2 drives {2}", port, string.Join(",", plus), string.Join(",", e2));
            net.Wait();
            return 0;
        }

        static IEnumerable<int> ParseList(string s)
        {
            return s.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse);
        }
    }

    public static class Hex
    {
        public static string H2(int v) { return ((byte)v).ToString("X2"); }
        public static string H4(int v) { return ((ushort)v).ToString("X4"); }
        public static string Sum(string s)
        {
            byte sum = 0;
            foreach (char c in s) sum += (byte)c;
            return H2((byte)~sum);
        }
        public static int Parse(string s) { return Convert.ToInt32(s, 16); }
    }

    public class Para
    {
        public short Value, Max, Min;
        public byte Dec, Bound, Sym;
        public Para(int value, int max, int min, int dec) { Value = (short)value; Max = (short)max; Min = (short)min; Dec = (byte)dec; }
    }

    /// <summary>Whole bus: reads the PC's bytes, hands frames to the drives, writes their replies.</summary>
    public class Network
    {
        public List<PlusDrive> Plus = new List<PlusDrive>();
        public List<E2Drive> E2 = new List<E2Drive>();
        public TextWriter Log;
        public bool Master, Verbose;
        private FileStream input, output;
        private readonly object writeLock = new object();
        private Thread reader, ticker;
        private volatile bool stop;
        private readonly string path;

        public Network(string path, IEnumerable<int> plus, IEnumerable<int> e2, IEnumerable<int> enabled, bool master)
        {
            this.path = path;
            Master = master;
            foreach (int a in plus) Plus.Add(new PlusDrive(a, enabled.Contains(a)));
            foreach (int a in e2) E2.Add(new E2Drive(a, enabled.Contains(a)));
        }

        public PlusDrive PlusAt(int address) { return Plus.FirstOrDefault(d => d.Address == address); }
        public E2Drive E2At(int address) { return E2.FirstOrDefault(d => d.Address == address); }

        public void Start()
        {
            input = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
            output = new FileStream(path, FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
            reader = new Thread(ReadLoop) { IsBackground = true, Name = "bus reader" };
            ticker = new Thread(TickLoop) { IsBackground = true, Name = "sync" };
            reader.Start();
            ticker.Start();
        }

        public void Wait() { reader.Join(); }

        public void Stop()
        {
            stop = true;
            try { output.Close(); } catch (Exception) { }
            try { input.Close(); } catch (Exception) { }
        }

        public void Send(string s) { Send(Encoding.ASCII.GetBytes(s)); }

        public void Send(byte[] b)
        {
            lock (writeLock)
            {
                try { output.Write(b, 0, b.Length); output.Flush(); } catch (Exception) { }
            }
        }

        private void Note(string s)
        {
            if (Log != null) lock (Log) Log.WriteLine(s);
        }

        private void TickLoop()
        {
            while (!stop)
            {
                Thread.Sleep(40);
                foreach (PlusDrive d in Plus) d.Tick();
                PlusDrive d1 = PlusAt(1);
                if (d1 != null && d1.Mode == PlusDrive.NORMAL)
                    Send(Master ? "z0\rz1\r" : "z0\r");
                E2Drive e1 = E2At(1);
                if (e1 != null) Send("z2\r");
            }
        }

        private void ReadLoop()
        {
            byte[] buf = new byte[256];
            StringBuilder frame = null;
            while (!stop)
            {
                int n;
                try { n = input.Read(buf, 0, buf.Length); }
                catch (Exception) { break; }
                if (n <= 0) { Thread.Sleep(5); continue; }
                for (int i = 0; i < n; i++)
                {
                    char c = (char)buf[i];
                    if (frame == null)
                    {
                        if (c == '?') { BootQuery(); continue; }
                        if (c == '}' || c == '[' || c == 'z' || c == ':' || c == 'S') frame = new StringBuilder();
                        else continue;
                    }
                    if (c == '\r')
                    {
                        string f = frame.ToString();
                        frame = null;
                        try { Dispatch(f); } catch (Exception e) { Note("error on " + f + ": " + e.Message); }
                        continue;
                    }
                    frame.Append(c);
                    if (frame.Length > 600) frame = null;
                }
            }
        }

        private void BootQuery()
        {
            foreach (PlusDrive d in Plus)
                if (d.Mode == PlusDrive.IO_BOOT || d.Mode == PlusDrive.DSP_BOOT) Send(d.BootInfo());
        }

        private void Dispatch(string f)
        {
            if (f.Length == 0) return;
            if (f[0] == ':' || f[0] == 'S')
            {
                foreach (PlusDrive d in Plus)
                    if (d.Mode == PlusDrive.IO_BOOT || d.Mode == PlusDrive.DSP_BOOT)
                    {
                        bool ok = d.FlashLine(f);
                        Send(new byte[] { (byte)(ok ? 0x06 : 0x15) });
                        if (ok && d.Mode == PlusDrive.NORMAL) Note("drive flashed, now address " + d.Address);
                    }
                return;
            }
            if (f[0] == 'z' || f.Length < 6) return;
            // Body = address (2) + letter + payload; the last two characters are the checksum.
            string body = f.Substring(1, f.Length - 3);
            if (Hex.Sum(body) != f.Substring(f.Length - 2)) { Note("bad checksum: " + f); return; }
            int address;
            try { address = Hex.Parse(body.Substring(0, 2)); } catch (Exception) { return; }
            char letter = body[2];
            string payload = body.Substring(3);
            if (f[0] == '}')
            {
                foreach (PlusDrive d in Plus.ToArray())
                {
                    if (d.Mode != PlusDrive.NORMAL || (d.Address != address && address != 71)) continue;
                    int before = d.Address;
                    string data = d.Handle(letter, payload, address == 71);
                    if (address == 71 || data == null) continue;
                    string rbody = Hex.H2(before) + data;
                    if (Verbose) Note(f + " -> " + rbody);
                    Send("{" + rbody + Hex.Sum(rbody) + "\r");
                    d.AfterReply();
                }
            }
            else
            {
                foreach (E2Drive d in E2.ToArray())
                {
                    if (d.Address != address && address != 71) continue;
                    int before = d.Address;
                    string data = d.Handle(letter, payload);
                    if (address == 71 || data == null) continue;
                    string rbody = Hex.H2(before) + data;
                    Send("]" + rbody + Hex.Sum(rbody) + "\r");
                }
            }
        }
    }

    /// <summary>One drive of the Plus family (3GV), default rating Size 2 1.5kW 400V.</summary>
    public class PlusDrive
    {
        public const int NORMAL = 0, IO_BOOT = 1, DSP_ARMED = 2, OFF = 3, DSP_BOOT = 4;
        public int Address, Mode, State, Trip, SpeedRef = 3000, Commits;
        public bool Enabled;
        public int DspVersion = 310, IoVersion = 310, DriveType = 0, Size = 2, Volts = 400, Power = 150, Serial = 0x1234;
        public uint DspChecksum = 0x11110000, IoChecksum = 0x22220000;
        public Dictionary<int, Para> Params = new Dictionary<int, Para>();
        private DateTime modeSince;
        private int pendingMode = -1;
        private uint flashSum;
        public int FlashedLines;

        public PlusDrive(int address, bool enabled)
        {
            Enabled = enabled;
            Defaults(address);
        }

        private void Defaults(int address)
        {
            Address = address;
            Params.Clear();
            Set(1, 1, new Para(3000, 15000, 0, 1)); // P1-01 maximum speed 50.0 Hz (raw = Hz x 60)
            Set(1, 2, new Para(0, 15000, 0, 1));    // P1-02 minimum speed
            Set(1, 3, new Para(50, 6000, 0, 1));    // P1-03 acceleration 5.0 s
            Set(1, 4, new Para(50, 6000, 0, 1));    // P1-04 deceleration 5.0 s
            Set(1, 7, new Para(400, 500, 0, 0));    // P1-07 motor voltage
            Set(1, 8, new Para(35, 40, 4, 1));      // P1-08 motor current 3.5 A
            Set(1, 9, new Para(50, 500, 25, 0));    // P1-09 motor frequency
            Set(1, 12, new Para(1, 4, 0, 0));       // P1-12 control mode 1 (keypad)
            Set(2, 27, new Para(address, 63, 1, 0)); // P2-27 drive address
            Para rating = new Para(Power, Power, Power, Size);
            rating.Bound = 1; rating.Sym = (byte)(DriveType * 16);
            Set(2, 40, rating);                     // P2-40 rating (hardware)
        }

        private static int Key(int g, int p) { return g * 256 + p; }
        private void Set(int g, int p, Para v) { Params[Key(g, p)] = v; }

        /// <summary>The parameter; any group 0..6 parameter 1..63 exists (0 until written).</summary>
        public Para Get(int g, int p)
        {
            if (g < 0 || g > 6 || p < 1 || p > 63) return null;
            Para v;
            if (!Params.TryGetValue(Key(g, p), out v)) Params[Key(g, p)] = v = new Para(0, 1000, 0, 0);
            if (g == 0)
            {
                switch (p)   // live monitor values
                {
                    case 4: v.Value = (short)SpeedRef; break;
                    case 20: v.Value = (short)565; break;
                    case 25: v.Value = (short)Speed; break;
                }
            }
            return v;
        }

        public int Speed { get { return State == 1 ? SpeedRef : 0; } }
        private int ControlMode { get { return Get(1, 12).Value; } }
        private int MaxSpeed { get { return Get(1, 1).Value; } }

        public void Tick()
        {
            if (Mode == DSP_ARMED && (DateTime.Now - modeSince).TotalMilliseconds > 1500) { Mode = OFF; modeSince = DateTime.Now; }
            else if (Mode == OFF && (DateTime.Now - modeSince).TotalMilliseconds > 2000) { Mode = DSP_BOOT; flashSum = 0; FlashedLines = 0; }
        }

        /// <summary>Reply after the address (letter + data), or null for no reply.</summary>
        public string Handle(char letter, string payload, bool broadcast)
        {
            switch (letter)
            {
                case 'R':
                    if (State == 9) return "e09";
                    if (ControlMode == 0) return "e07";
                    if (!Enabled) return "e06";
                    State = 1;
                    return "r";
                case 'S':
                    if (State == 1) State = 0;
                    return "s";
                case 'X':
                    if (State == 9) { State = 0; Trip = 0; }
                    return "x";
                case 'P':
                    if (payload.Length != 4) return "e03";
                    int s = (short)Hex.Parse(payload);
                    SpeedRef = Math.Max(-MaxSpeed, Math.Min(MaxSpeed, s));
                    return "p";
                case 'T':
                    return "t" + Hex.H2(State) + Hex.H2(Trip);
                case 'A':
                    int current = State == 1 ? 15 + Math.Abs(Speed) / 150 : 0;
                    int power = Math.Abs(Speed) * Power / Math.Max(1, MaxSpeed);
                    return "a" + Hex.H4(current) + Hex.H4(Speed) + "00" + "00" + Hex.H4(power) + "00";
                case 'Q':
                    return "q" + Hex.H4(SpeedRef) + Hex.H4(Volts) + Hex.H4(MaxSpeed) + Hex.H2(State == 1 ? 35 : 25)
                        + Hex.H2(Enabled ? 1 : 0) + Hex.H2(ControlMode);
                case 'Y':
                {
                    if (payload.Length != 2) return "e03";
                    Para v = Get(payload[0] - 48, payload[1] - 48);
                    if (v == null) return "e02";
                    return "y" + payload + Hex.H4(v.Value) + Hex.H4(v.Max) + Hex.H4(v.Min) + Hex.H2(v.Dec) + Hex.H2(v.Bound) + Hex.H2(v.Sym);
                }
                case 'W':
                case 'U':
                {
                    if (payload.Length != 6) return "e03";
                    int value = (short)Hex.Parse(payload.Substring(2));
                    if (letter == 'U' && payload[0] == 'F') { Commits++; return "u"; }
                    int g = payload[0] - 48, p = payload[1] - 48;
                    Para v = Get(g, p);
                    if (v == null || g == 0) return "e02";
                    if (g == 6 && p == 1)
                    {
                        // P6-01 is a command: written now (W), 1 = I/O bootloader, 2 = arm DSP update.
                        if (letter == 'W' && value == 1) pendingMode = IO_BOOT;
                        else if (letter == 'W' && value == 2) pendingMode = DSP_ARMED;
                        return char.ToLower(letter).ToString();
                    }
                    if (!(g == 2 && p == 40)) v.Value = (short)value;   // the rating is hardware
                    if (g == 2 && p == 27 && value >= 1 && value <= 63) Address = value;
                    return char.ToLower(letter).ToString();
                }
                case 'V':
                    if (payload == "D") return "vD" + Hex.H4(DspVersion) + DspChecksum.ToString("X8");
                    if (payload == "I") return "vI" + Hex.H4(IoVersion) + IoChecksum.ToString("X8");
                    if (payload == "N") return "vN" + Hex.H4(DriveType) + ((uint)Serial).ToString("X8");
                    return "e03";
                default:
                    return "e03";
            }
        }

        public void AfterReply()
        {
            if (pendingMode < 0) return;
            Mode = pendingMode;
            pendingMode = -1;
            modeSince = DateTime.Now;
            flashSum = 0;
            FlashedLines = 0;
        }

        public byte[] BootInfo()
        {
            List<byte> r = new List<byte>();
            if (Mode == IO_BOOT)
                r.AddRange(new byte[] { (byte)'I', (byte)(IoVersion * 100 >> 8), (byte)(IoVersion * 100), (byte)(DspVersion * 100 >> 8),
                    (byte)(DspVersion * 100), (byte)DriveType, (byte)Size, 0 });
            else
                r.AddRange(new byte[] { (byte)'D', (byte)DriveType, (byte)Size, (byte)(Volts / 5), (byte)(Power >> 8), (byte)Power, 0,
                    (byte)(Serial >> 8), (byte)Serial, 0, (byte)(DspVersion * 100 >> 8), (byte)(DspVersion * 100) });
            byte sum = 0;
            foreach (byte b in r) sum += b;
            r.Add((byte)~sum);
            return r.ToArray();
        }

        /// <summary>Checks one Intel-hex (I/O) or S-record (DSP) line; the end record restarts the drive.</summary>
        public bool FlashLine(string line)
        {
            byte[] bytes;
            bool end;
            try
            {
                if (Mode == IO_BOOT && line[0] == ':')
                {
                    bytes = Bytes(line.Substring(1));
                    byte sum = 0;
                    foreach (byte b in bytes) sum += b;
                    if (sum != 0 || bytes.Length != bytes[0] + 5) return false;
                    end = bytes[3] == 1;
                    for (int i = 4; i < bytes.Length - 1; i++) flashSum += bytes[i];
                }
                else if (Mode == DSP_BOOT && line[0] == 'S' && line.Length >= 4)
                {
                    bytes = Bytes(line.Substring(2));
                    byte sum = 0;
                    for (int i = 0; i < bytes.Length - 1; i++) sum += bytes[i];
                    if ((byte)~sum != bytes[bytes.Length - 1] || bytes.Length != bytes[0] + 1) return false;
                    int addrLen = line[1] == '2' || line[1] == '8' ? 3 : line[1] == '3' || line[1] == '7' ? 4 : 2;
                    end = line[1] >= '7';
                    for (int i = 1 + addrLen; i < bytes.Length - 1; i++) flashSum += bytes[i];
                }
                else return false;
            }
            catch (Exception) { return false; }
            FlashedLines++;
            if (end)
            {
                // An I/O flash keeps the parameters and the address; a DSP flash defaults them
                if (Mode == IO_BOOT) IoChecksum = flashSum;
                else
                {
                    DspChecksum = flashSum;
                    Defaults(1);
                    State = 9;
                    Trip = 9;
                }
                Mode = NORMAL;
            }
            return true;
        }

        private static byte[] Bytes(string hex)
        {
            if (hex.Length % 2 != 0) throw new FormatException();
            byte[] b = new byte[hex.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = (byte)Hex.Parse(hex.Substring(2 * i, 2));
            return b;
        }
    }

    /// <summary>One drive of the E2 family, drive code 0x1203 (three-phase).</summary>
    public class E2Drive
    {
        public int Address, State, Trip, SpeedRef = 3000, DriveCode = 0x1203, Firmware = 105, Serial = 0x4321;
        public bool Enabled;
        public Para[] Params = new Para[48];
        public int[,] P00 = new int[21, 4];

        public E2Drive(int address, bool enabled)
        {
            Address = address;
            Enabled = enabled;
            for (int i = 0; i < Params.Length; i++) Params[i] = new Para(0, 1000, 0, 0);
            Params[1] = new Para(3000, 30000, 0, 1);  // P-01 maximum speed 50.0 Hz (raw = Hz x 60)
            Params[3] = new Para(50, 6000, 1, 1);     // P-03 acceleration 5.0 s
            Params[4] = new Para(50, 6000, 1, 1);     // P-04 deceleration 5.0 s
            Params[7] = new Para(400, 500, 0, 0);     // P-07 motor voltage
            Params[8] = new Para(22, 40, 4, 1);       // P-08 motor current 2.2 A
            Params[9] = new Para(50, 500, 25, 0);     // P-09 motor frequency
            Params[12] = new Para(1, 5, 0, 0);        // P-12 control mode 1
            Params[36] = new Para(address + 0x200, address + 0x200, 0, 0);  // P-36 address, baud index 1
            P00[20, 0] = DriveCode;
            P00[18, 0] = Firmware;
            P00[19, 0] = Serial;
        }

        private int Speed { get { return State == 1 ? SpeedRef : 0; } }
        private int MaxSpeed { get { return Params[1].Value; } }

        public string Handle(char letter, string payload)
        {
            switch (letter)
            {
                case 'S':
                    return "s" + Hex.H2(State) + Hex.H2(Trip) + Hex.H4(SpeedRef) + Hex.H2(Params[12].Value) + Hex.H4(565)
                        + Hex.H4(MaxSpeed) + Hex.H4(Params[2].Value) + Hex.H4(Math.Abs(Speed) * 75 / Math.Max(1, MaxSpeed)) + Hex.H4(0);
                case 'I':
                    return "i" + Hex.H4(Speed) + "00" + "00" + Hex.H4(State == 1 ? 15 + Math.Abs(Speed) / 150 : 0)
                        + Hex.H4(Math.Abs(Speed) * 75 / Math.Max(1, MaxSpeed)) + "00" + Hex.H2(State == 1 ? 35 : 25) + Hex.H2(Enabled ? 1 : 0);
                case 'H':
                    return "h" + Hex.H4(DriveCode) + "00" + "00";
                case 'V':
                    return "v" + Hex.H4(DriveCode) + Hex.H4(Serial) + Hex.H4(Firmware) + "0000" + Hex.H4(Firmware);
                case 'R':
                {
                    if (payload.Length != 6) return "e03";
                    int p = Hex.Parse(payload.Substring(0, 2)), sub = Hex.Parse(payload.Substring(2, 2)), word = Hex.Parse(payload.Substring(4, 2));
                    if (p == 0)
                    {
                        if (sub < 1 || sub > 20 || word > 3) return "e02";
                        int v = sub == 3 ? SpeedRef : P00[sub, word];
                        return "r" + payload + Hex.H4(v) + Hex.H4(0) + Hex.H4(0) + "00" + "00";
                    }
                    if (p == 13)   // trip-log time stamps
                        return "r" + payload + Hex.H4(0) + Hex.H4(0) + Hex.H4(0) + "00" + "00";
                    if (p > 47) return "e02";
                    Para q = Params[p];
                    return "r" + payload + Hex.H4(q.Value) + Hex.H4(q.Min) + Hex.H4(q.Max) + (q.Bound & 15).ToString("X") + (q.Dec & 15).ToString("X") + Hex.H2(p);
                }
                case 'W':
                case 'D':
                {
                    int len = letter == 'W' ? 10 : 6;
                    if (payload.Length != len) return "e03";
                    int p = Hex.Parse(payload.Substring(0, 2));
                    int value = (short)Hex.Parse(payload.Substring(len - 4));
                    if (p < 1 || p > 47 || p == 13) return "e02";
                    if (State == 1) return "e01";
                    Params[p].Value = (short)value;
                    if (p == 36 && (value & 0xFF) >= 1 && (value & 0xFF) <= 63) Address = value & 0xFF;
                    return char.ToLower(letter) + payload.Substring(0, len - 4);
                }
                case 'C':
                    return "c";
                case 'G':
                    switch (payload)
                    {
                        case "01":
                            if (State == 2) return "e09";
                            if (Params[12].Value == 0) return "e07";
                            if (!Enabled) return "e06";
                            State = 1;
                            return "g";
                        case "02":
                            if (State == 1) State = 0;
                            return "g";
                        case "03":
                            if (State == 2) { State = 0; Trip = 0; }
                            return "g";
                    }
                    return "e03";
                case 'F':
                    if (payload.Length != 4) return "e03";
                    SpeedRef = Math.Max(-MaxSpeed, Math.Min(MaxSpeed, (int)(short)Hex.Parse(payload)));
                    return "f";
                default:
                    return "e03";
            }
        }
    }
}
