/*
 * SerialCommunication: the PC end of the drive bus (RS-485, one request/reply exchange at a time).
 *
 * The code that calls this class fixes the Plus request/reply frames, the checksum, the reply
 * lengths of the letters A Q T R S X P Y, command numbers 3/4/6/9, broadcast address 71 and the
 * sync frame "z0\r". The choices for the details it leaves open (the drive stand-in in
 * stubs/DriveSim follows the same list):
 *   - Serial settings: 9600 baud, 8 data bits, no parity, 1 stop bit, no handshake.
 *     Reply timeout 150 ms per attempt; a sync listen lasts 120 ms (drive 1 sends sync every 40 ms).
 *   - Command numbers -> letters: 0 R start, 1 S stop, 2 X trip reset, 3 T state, 4 A monitor values,
 *     5 W write one parameter now, 6 Y read parameter, 7 U write parameter of a set, 8 V version/ID,
 *     9 Q drive info, 10 P speed reference. Every reply echoes the letter in lower case, or 'e' with
 *     a 2-hex error code (length 9): 01 wrong state, 02 unknown parameter, 03 bad request,
 *     06 hardware enable missing, 07 terminal control mode (P1-12 = 0), 09 drive tripped.
 *   - Reply lengths of the new letters: w 7, u 7, v 20.
 *   - Payloads: W and U "GPXXXX" (group and parameter as chr(48+n), value as 4 hex, 16-bit
 *     two's complement). U with group 'F' ends a set: "F00000" (old firmware) and "F10000"
 *     (WriteCompletedFlagToODPDrive). P: the speed reference as 4 hex (signed raw speed, the unit of
 *     the a reply; negative = reverse). V: one character, 'D' motor-control (DSP) version, 'I' I/O
 *     version, 'N' drive ID; the v reply holds that character at [4], 4 hex at [5..8] (version in
 *     hundredths; for 'N' the drive type) and 8 hex at [9..16] (firmware checksum as in the firmware
 *     file names "(XXXXXXXX)"; for 'N' the serial number). The ID text is the 12 hex digits.
 *   - q reply: [4..7] speed reference, [8..11] supply voltage (cmdStructures[9] as agreed).
 *   - WriteResetODPDrive = command 2 (trip reset).
 *   - P2-40 (the rating) read with Y: value = power x 100 in the rating's unit, decimals = frame
 *     size, boundary = voltage code (0 230V, 1 400V, 2 460V, 3 525V, 4 600V), display symbol =
 *     drive type x 16 + unit (0 kW, 1 HP).
 *   - Sync frames ('z', one character, CR): "z0\r" Plus sync from drive 1, "z1\r" sent as well by a
 *     drive set up as sync master, "z2\r" E2 sync from E2 drive 1. Requests to address 71 get no reply.
 *   - E2 framing: request '[' + address (2 hex) + letter + payload + checksum (as Plus) + CR; reply
 *     ']' + address + lower-case letter (or 'e' + 2 hex code) + data + checksum + CR. The data the
 *     E2 methods return is the text between the letter and the checksum. Letters: S status (30 chars),
 *     I information (22), H handshake (8), V hardware information (20), R read parameter (payload
 *     param, sub-index, word as 2 hex each; 22 chars, the 6-character echo first), W write parameter
 *     (payload as R + 4 hex value; echo 6), D data-set parameter (payload param 2 hex + value 4 hex;
 *     echo 2), C data-set close, G control (payload 2 hex: 01 start, 02 stop, 03 reset), F speed
 *     (4 hex). E2 methods return 1 = OK, -2 = error reply (code in data[0..1]), 0 = no reply.
 *   - Bootloader (upgrade mode, no address): the PC sends '?'; the I/O bootloader answers 9 bytes
 *     'I', I/O version (2 bytes), DSP version (2), drive type, size, 0, checksum; the DSP bootloader
 *     answers 13 bytes 'D', drive type, size, voltage / 5, power x 100 (2), unit (0 kW, 1 HP),
 *     serial number (2), serial suffix, DSP version (2), checksum. Versions are V*10000+vv*100+build,
 *     2-byte values high byte first, checksum = ~(sum of the bytes before it). Each file line is sent
 *     as its 3 chunks followed by CR; the bootloader answers ACK (0x06) or NAK (0x15, record checksum
 *     wrong); a line is sent at most 3 times while it is NAKed. After the end record the drive
 *     restarts: an I/O flash keeps its parameters and address, a DSP flash leaves it at address 1
 *     with default parameters.
 *   - OPBusConstants.CODE_SET = 5 (the tries of a real-time write). TRIPDES_* = " - <description>".
 */
using System;
using System.IO.Ports;
using System.Text;
using System.Threading;

namespace OptiStore
{
    public static class OPBusConstants
    {
        public const int CODE_SET = 5;
    }

    public class SerialCommunication
    {
        public const string TRIPDES_BREAK_SHORT = " - Brake channel short circuit";
        public const string TRIPDES_OI = " - Over current";
        public const string TRIPDES_EXTERNAL = " - External trip";
        public const string TRIPDES_OV = " - Over voltage";
        public const string TRIPDES_UV = " - Under voltage";
        public const string TRIPDES_TEMPERATURE = " - Heatsink over temperature";
        public const string TRIPDES_UNDER_TEMPERATURE = " - Under temperature";
        public const string TRIPDES_FLASH_DATA_ERROR = " - Flash data error";
        public const string TRIPDES_PARA_DEFAULT = " - Parameters defaulted";
        public const string TRIPDES_OVERLOAD = " - Motor overload";
        public const string TRIPDES_PHASE_UNBALANCE = " - Phase unbalance";
        public const string TRIPDES_BREAK_OL = " - Brake resistor overload";
        public const string TRIPDES_POWER_STAGE = " - Power stage fault";
        public const string TRIPDES_COM_LINK = " - Communication link lost";
        public const string TRIPDES_PHASE_LOSS = " - Input phase loss";
        public const string TRIPDES_THERMISTOR = " - Motor thermistor";
        public const string TRIPDES_TUNE_FAILURE = " - Auto-tune failed";

        public static class CMD
        {
            public const int RRP = 3;
            public const int WRP = 9;
        }

        public enum DriveStatus
        {
            DMC_STOP = 0, DMC_RUN = 1, DMC_STBY = 2, DMC_AT = 3, DMC_TRIP = 9
        }

        public struct DriveInfo_Upgrade
        {
            public string TargetDriveType;
            public int TargetDriveSize;
            public int TargetDriveVoltage;
            public int TargetDrivePowerValue;
            public string TargetDrivePowerUnit;
            public int TargetDriveSerialNO;
            public int TargetDriveSNLow;
            public int TargetDriveDSPSoftwareVersion;
            public int TargetDriveIOSoftwareVersion;
        }

        /// <summary>
        /// SerialPort plus the byte read that Monitor's reader expects.
        /// </summary>
        public class CommPort : SerialPort
        {
            public CommPort(string portName) : base(portName, 9600, Parity.None, 8, StopBits.One) { }

            /// <summary>
            /// Reads one waiting byte into buf[0] without blocking; 1 if a byte was read, else 0.
            /// </summary>
            public int ReadInputBufferAPI(byte[] buf)
            {
                try
                {
                    if (!IsOpen || BytesToRead == 0) return 0;
                    int b = ReadByte();
                    if (b < 0) return 0;
                    buf[0] = (byte)b;
                    return 1;
                }
                catch (Exception) { return 0; }
            }
        }

        /// <summary>
        /// Reply field widths per command number (see Para_Drive.DecodeReply); negative = skip.
        /// </summary>
        public int[][] cmdStructures = new int[][] {
            new int[] { }, new int[] { }, new int[] { },
            new int[] { 2, 2 },
            new int[] { 4, 4, 2, 2, 4, 2 },
            new int[] { },
            new int[] { -2, 4, 4, 4, 2, 2, 2 },
            new int[] { },
            new int[] { },
            new int[] { 4, 4, 4, 2, 2, 2 },
            new int[] { } };

        private static readonly char[] CmdLetters = { 'R', 'S', 'X', 'T', 'A', 'W', 'Y', 'U', 'V', 'Q', 'P' };
        private const int REPLY_TIMEOUT = 150, SYNC_LISTEN = 120, BOOT_TIMEOUT = 300, LINE_TIMEOUT = 1000;
        private const int GLOBAL_ADDRESS = 71;

        public CommPort ComPort;
        public string COMPortName;
        public string[] firmwareUpdateMessStr;
        public byte[][] firmwareUpdateMessByte;
        private MainForm mainWindow;
        private readonly object busLock = new object();

        public SerialCommunication(string portName, MainForm mainWindow)
        {
            this.mainWindow = mainWindow;
            COMPortName = @"\\.\" + portName;
            ComPort = new CommPort(portName);
            try
            {
                ComPort.Open();
            }
            catch (Exception)
            {
                // IsOpen stays false; every exchange then reports "no reply".
            }
        }

        public void Close()
        {
            lock (busLock)
            {
                try { if (ComPort.IsOpen) ComPort.Close(); } catch (Exception) { }
            }
        }

        public void ClearInputBuffer()
        {
            try { if (ComPort.IsOpen) ComPort.DiscardInBuffer(); } catch (Exception) { }
        }

        public void Timer_Comm_Control(int interval, bool enable)
        {
            // The comm light has no timer in this program.
        }

        #region Low level
        private static string Hex2(int v)
        {
            return ((byte)v).ToString("X2");
        }

        /// <summary>
        /// Two hex digits of ~(sum of the characters from..to-1) mod 256.
        /// </summary>
        private static string Checksum(string s, int from, int to)
        {
            byte sum = 0;
            for (int i = from; i < to; i++) sum += (byte)s[i];
            return Hex2((byte)~sum);
        }

        private bool Write(string s)
        {
            return Write(Encoding.ASCII.GetBytes(s), s.Length);
        }

        private bool Write(byte[] buf, int len)
        {
            try
            {
                if (!ComPort.IsOpen) return false;
                ComPort.Write(buf, 0, len);
                return true;
            }
            catch (Exception) { return false; }
        }

        /// <summary>
        /// Next received byte before the deadline, or -1.
        /// </summary>
        private int ReadByte(DateTime deadline)
        {
            int left = (int)(deadline - DateTime.Now).TotalMilliseconds;
            if (left <= 0 || !ComPort.IsOpen) return -1;
            try
            {
                ComPort.ReadTimeout = left;
                return ComPort.ReadByte();
            }
            catch (Exception) { return -1; }
        }

        /// <summary>
        /// Reads the next frame that starts with one of the given characters and ends with CR;
        /// sync frames ('z') are passed over unless asked for. Null when the time runs out.
        /// </summary>
        private string ReadFrame(string starts, int timeoutMs)
        {
            DateTime deadline = DateTime.Now.AddMilliseconds(timeoutMs);
            StringBuilder frame = null;
            while (true)
            {
                int b = ReadByte(deadline);
                if (b < 0) return null;
                char c = (char)b;
                if (frame == null)
                {
                    if (starts.IndexOf(c) >= 0) frame = new StringBuilder().Append(c);
                    continue;
                }
                frame.Append(c);
                if (c == '\r') return frame.ToString();
                if (frame.Length > 64) frame = null;
            }
        }

        private static int ReplyLength(char letter)
        {
            switch (letter)
            {
                case 'a': case 'q': return 25;
                case 't': return 11;
                case 'y': return 27;
                case 'v': return 20;
                case 'e': return 9;
                default: return 7;
            }
        }

        /// <summary>
        /// One Plus exchange: 0 = valid reply, 3 = error reply, 1 = no reply, 2 = invalid reply.
        /// </summary>
        private int Exchange(int address, byte[] frame, int len, int tries, bool synMessExist, ref string reply)
        {
            char expected = char.ToLower((char)frame[3]);
            string addr = Hex2(address);
            int result = 1;
            if (tries < 1) tries = 1;
            lock (busLock)
            {
                if (!ComPort.IsOpen) return 1;
                for (int t = 0; t < tries; t++)
                {
                    ClearInputBuffer();
                    if (!synMessExist) SendSynMessage();
                    if (!Write(frame, len)) return 1;
                    if (address == GLOBAL_ADDRESS) return 0;
                    string r = ReadFrame("{", REPLY_TIMEOUT);
                    if (r == null) { result = 1; continue; }
                    reply = r;
                    if (r.Length < 7 || r.Substring(1, 2) != addr || (r[3] != expected && r[3] != 'e')
                        || r.Length != ReplyLength(r[3]) || Checksum(r, 1, r.Length - 3) != r.Substring(r.Length - 3, 2))
                    {
                        result = 2;
                        continue;
                    }
                    return r[3] == 'e' ? 3 : 0;
                }
            }
            return result;
        }
        #endregion

        #region Plus bus
        public int CommunicateWithDrive_OPBusPlus(int address, int command, string data, ref string reply, int tries, bool synMessExist)
        {
            if (command < 0 || command >= CmdLetters.Length) return 2;
            string body = Hex2(address) + CmdLetters[command] + (data ?? "");
            string frame = "}" + body + Checksum(body, 0, body.Length) + "\r\r";
            return Exchange(address, Encoding.ASCII.GetBytes(frame), frame.Length, tries, synMessExist, ref reply);
        }

        public int SendRawCommand_OPBusPlus(int address, int tries, byte[] frame, ref string reply, bool synMessExist)
        {
            // The caller's buffer may be longer than the frame; it ends at the first CR CR or NUL.
            int len = 4;
            while (len < frame.Length && frame[len] != 0 && !(frame[len] == '\r' && len + 1 < frame.Length && frame[len + 1] == '\r'))
                len++;
            if (len < frame.Length && frame[len] == '\r') len += 2;
            // The frame's own address counts: Monitor passes 0 with global frames built for 71.
            try { address = Convert.ToInt32(Encoding.ASCII.GetString(frame, 1, 2), 16); } catch (Exception) { }
            return Exchange(address, frame, len, tries, synMessExist, ref reply);
        }

        private bool ListenSync(char kind)
        {
            lock (busLock)
            {
                if (!ComPort.IsOpen) return false;
                ClearInputBuffer();
                DateTime end = DateTime.Now.AddMilliseconds(SYNC_LISTEN);
                while (DateTime.Now < end)
                {
                    string f = ReadFrame("z", (int)(end - DateTime.Now).TotalMilliseconds + 1);
                    if (f == null) return false;
                    if (f.Length == 3 && f[1] == kind) return true;
                }
                return false;
            }
        }

        public bool SynMess_Listen()
        {
            return ListenSync('0');
        }

        public bool Master_SynMess_Listen()
        {
            return ListenSync('1');
        }

        public bool SynMessE2_Listen()
        {
            return ListenSync('2');
        }

        public void SendSynMessage()
        {
            lock (busLock)
            {
                Write("z0\r");
            }
        }

        private static string ParaPayload(int group, int para, int value)
        {
            return string.Concat((char)(48 + group), (char)(48 + para), ((short)value).ToString("X4"));
        }

        public int WriteParamToODPDrive(int address, int group, int para, short value, ref string reply, bool synMessExist)
        {
            return CommunicateWithDrive_OPBusPlus(address, 7, ParaPayload(group, para, value), ref reply, 5, synMessExist);
        }

        public int WriteSingleParamToODPDrive(int address, int group, int para, int value, ref string reply, bool synMessExist)
        {
            return CommunicateWithDrive_OPBusPlus(address, 5, ParaPayload(group, para, value), ref reply, 5, synMessExist);
        }

        public int WriteCompletedFlagToODPDrive(int address, bool synMessExist)
        {
            string reply = "";
            return CommunicateWithDrive_OPBusPlus(address, 7, "F10000", ref reply, 5, synMessExist);
        }

        public int WriteResetODPDrive(int address, bool synMessExist)
        {
            string reply = "";
            return CommunicateWithDrive_OPBusPlus(address, 2, "", ref reply, 5, synMessExist);
        }

        private bool ReadVersionReply(int address, bool synMessExist, char item, ref int value, out string low)
        {
            string reply = "";
            low = "";
            if (CommunicateWithDrive_OPBusPlus(address, 8, item.ToString(), ref reply, 5, synMessExist) != 0 || reply[4] != item)
                return false;
            value = Convert.ToInt32(reply.Substring(5, 4), 16);
            low = reply.Substring(9, 8);
            return true;
        }

        public bool Get_DSPVersion(int address, bool synMessExist, ref int version, out string checksum)
        {
            return ReadVersionReply(address, synMessExist, 'D', ref version, out checksum);
        }

        public bool Get_IOVersion(int address, bool synMessExist, ref int version, out string checksum)
        {
            return ReadVersionReply(address, synMessExist, 'I', ref version, out checksum);
        }

        public bool Get_Drive_ID(int address, bool synMessExist, ref string id)
        {
            int high = 0;
            string low;
            if (!ReadVersionReply(address, synMessExist, 'N', ref high, out low)) return false;
            id = high.ToString("X4") + low;
            return true;
        }

        public bool Get_PowerRating_ParaTransfer(int address, bool synMessExist, ref Para_Drive.PowerRating rating, int dspVersion)
        {
            string reply = "";
            if (CommunicateWithDrive_OPBusPlus(address, 6, "2" + (char)(48 + 40), ref reply, 5, synMessExist) != 0)
                return false;
            int value = (short)Convert.ToInt32(reply.Substring(6, 4), 16);
            int dec = Convert.ToInt32(reply.Substring(18, 2), 16);
            int bound = Convert.ToInt32(reply.Substring(20, 2), 16);
            int symbol = Convert.ToInt32(reply.Substring(22, 2), 16);
            Get_PowerRating(dec, bound, value, symbol, ref rating, dspVersion);
            return rating.Size > 0 && rating.Voltage != null;
        }

        private static readonly string[] RatingVoltages = { "230V", "400V", "460V", "525V", Para_Drive.VOLTAGE_575 };

        /// <summary>
        /// Decodes the P2-40 fields: Decimal = frame size, Boundary = voltage code, value = power x 100,
        /// DisplaySymbol = drive type x 16 + unit (0 kW, 1 HP).
        /// </summary>
        public static void Get_PowerRating(int decimalPlaces, int boundary, int internalValue, int displaySymbol, ref Para_Drive.PowerRating rating, int dspVersion)
        {
            rating.Size = decimalPlaces;
            rating.Voltage = (boundary >= 0 && boundary < RatingVoltages.Length) ? RatingVoltages[boundary] : null;
            rating.PowerValue = (internalValue / 100.0).ToString("0.0#", System.Globalization.CultureInfo.InvariantCulture);
            rating.PowerUnit = (displaySymbol & 0x0F) == 0 ? "kW" : "HP";
            rating.DriveType = (displaySymbol >> 4) & 0x0F;
        }
        #endregion

        #region Firmware upgrade
        /// <summary>
        /// Asks the bootloader of the only drive on the bus for its info; true only when a reply of
        /// replyLength bytes (13 DSP, 9 I/O) with a valid checksum arrives.
        /// </summary>
        public bool CheckDriveInfo_FirmwareUpgrade(ref DriveInfo_Upgrade info, int replyLength)
        {
            byte[] r = new byte[replyLength];
            lock (busLock)
            {
                if (!ComPort.IsOpen) return false;
                ClearInputBuffer();
                if (!Write("?")) return false;
                DateTime deadline = DateTime.Now.AddMilliseconds(BOOT_TIMEOUT);
                for (int i = 0; i < replyLength; i++)
                {
                    int b = ReadByte(deadline);
                    if (b < 0) return false;
                    r[i] = (byte)b;
                }
            }
            byte sum = 0;
            for (int i = 0; i < replyLength - 1; i++) sum += r[i];
            if ((byte)~sum != r[replyLength - 1]) return false;
            if (replyLength == 13 && r[0] == 'D')
            {
                info.TargetDriveType = Para_Drive.GetDriveName((Para_Drive.DriveCategory)r[1]);
                info.TargetDriveSize = r[2];
                info.TargetDriveVoltage = r[3] * 5;
                info.TargetDrivePowerValue = r[4] * 256 + r[5];
                info.TargetDrivePowerUnit = r[6] == 0 ? "kW" : "HP";
                info.TargetDriveSerialNO = r[7] * 256 + r[8];
                info.TargetDriveSNLow = r[9];
                info.TargetDriveDSPSoftwareVersion = r[10] * 256 + r[11];
                return true;
            }
            if (replyLength == 9 && r[0] == 'I')
            {
                info.TargetDriveIOSoftwareVersion = r[1] * 256 + r[2];
                info.TargetDriveDSPSoftwareVersion = r[3] * 256 + r[4];
                info.TargetDriveType = Para_Drive.GetDriveName((Para_Drive.DriveCategory)r[5]);
                info.TargetDriveSize = r[6];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sends every line but the last (info) line of firmwareUpdateMessByte to the bootloader.
        /// </summary>
        public bool FirmwareUpdate(int replyLength)
        {
            int lines = firmwareUpdateMessStr.Length - 1;
            for (int i = 0; i < lines; i++)
            {
                bool acked = false;
                for (int attempt = 0; attempt < 3 && !acked; attempt++)
                {
                    lock (busLock)
                    {
                        ClearInputBuffer();
                        for (int c = 0; c < 3; c++)
                        {
                            byte[] chunk = firmwareUpdateMessByte[i * 3 + c];
                            if (!Write(chunk, chunk.Length)) return false;
                        }
                        if (!Write("\r")) return false;
                        int b = ReadByte(DateTime.Now.AddMilliseconds(LINE_TIMEOUT));
                        if (b < 0) return false;
                        acked = b == 0x06;
                    }
                }
                if (!acked) return false;
                if (mainWindow != null) mainWindow.DisplayProgress(true, i + 1, "", true);
            }
            return true;
        }
        #endregion

        #region E2 bus
        /// <summary>
        /// One E2 exchange; data = the reply text between the letter and the checksum.
        /// </summary>
        private int E2Exchange(int address, char letter, string payload, ref byte[] data, int tries)
        {
            string body = Hex2(address) + letter + payload;
            string frame = "[" + body + Checksum(body, 0, body.Length) + "\r";
            string addr = Hex2(address);
            if (tries < 1) tries = 1;
            lock (busLock)
            {
                if (!ComPort.IsOpen) return 0;
                for (int t = 0; t < tries; t++)
                {
                    ClearInputBuffer();
                    if (!Write(frame)) return 0;
                    if (address == GLOBAL_ADDRESS) return 1;
                    string r = ReadFrame("]", REPLY_TIMEOUT);
                    if (r == null || r.Length < 7 || r.Substring(1, 2) != addr || (r[3] != char.ToLower(letter) && r[3] != 'e')
                        || Checksum(r, 1, r.Length - 3) != r.Substring(r.Length - 3, 2))
                        continue;
                    data = Encoding.ASCII.GetBytes(r.Substring(4, r.Length - 7));
                    return r[3] == 'e' ? -2 : 1;
                }
            }
            return 0;
        }

        public int ReadE2DriveStatus(int address, ref byte[] data)
        {
            return E2Exchange(address, 'S', "", ref data, 5);
        }

        public int ReadE2DriveStatus(int address, ref byte[] data, int tries, bool e2NetworkKnown, bool syncHeard)
        {
            return E2Exchange(address, 'S', "", ref data, tries);
        }

        public int ReadE2DriveInformation(int address, ref byte[] data)
        {
            return E2Exchange(address, 'I', "", ref data, 5);
        }

        public int ReadE2HandshakeData(int address, ref byte[] data)
        {
            return E2Exchange(address, 'H', "", ref data, 5);
        }

        public int ReadE2HardwareInformation(int address, ref byte[] data)
        {
            return E2Exchange(address, 'V', "", ref data, 5);
        }

        public int ReadE2Parameter(int address, int param, int subIndex, int word, ref byte[] data)
        {
            return E2Exchange(address, 'R', Hex2(param) + Hex2(subIndex) + Hex2(word), ref data, 5);
        }

        public int WriteE2Parameter(int address, int param, int subIndex, int word, int value, ref byte[] data)
        {
            byte[] reply = null;
            int result = E2Exchange(address, 'W', Hex2(param) + Hex2(subIndex) + Hex2(word) + ((short)value).ToString("X4"), ref reply, 5);
            data = result == 1 ? reply : null;
            return result;
        }

        public int WriteE2DataSetParameter(int address, int param, int value, ref byte[] data)
        {
            return E2Exchange(address, 'D', Hex2(param) + ((short)value).ToString("X4"), ref data, 5);
        }

        public int WriteE2DataSetClose(int address, ref byte[] data)
        {
            return E2Exchange(address, 'C', "", ref data, 5);
        }

        public int SendE2ControlMessage(int address, int code, ref byte[] data)
        {
            return E2Exchange(address, 'G', Hex2(code), ref data, 5);
        }

        public int SendE2SpeedMessage(int address, short speed, ref byte[] data)
        {
            return E2Exchange(address, 'F', speed.ToString("X4"), ref data, 5);
        }
        #endregion
    }
}
