/*
 * The serial link to the modules: opens the COM ports, sends DCON and Modbus (RTU or ASCII)
 * requests and checks their replies. COM port n is the device that the setting DCON_COM_PATH
 * names (a format with {0} for n, such as /tmp/dcon/COM{0}); without it, the system's serial
 * device for that port, /dev/ttyS(n-1).
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reflection;
using System.Text;

namespace LANNOTRA
{
    public static class IOAPI
    {
        // Every port a search or a screen has used, with the modules found on it.
        public static List<ClientInterface> InterfaceContainer = new List<ClientInterface>();

        private static readonly Dictionary<int, SerialPort> ports = new Dictionary<int, SerialPort>();
        private static readonly object portLock = new object();

        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        public static string PortPath(int port)
        {
            string fmt = Environment.GetEnvironmentVariable("DCON_COM_PATH");
            if (!string.IsNullOrEmpty(fmt)) return string.Format(fmt, port);
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) return "COM" + port;
            return "/dev/ttyS" + (port > 0 ? port - 1 : 0);
        }

        #region Ports
        /// <summary>The COM port names (COM1 ... COM16) whose device path is there.</summary>
        public static string[] GetPortNames()
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT) return SerialPort.GetPortNames();
            List<string> names = new List<string>();
            for (int n = 1; n <= 16; n++)
                if (System.IO.File.Exists(PortPath(n))) names.Add("COM" + n);
            return names.ToArray();
        }

        /// <summary>Opens a port at the backplane's speed, 115200 N81 (as Auto Config opens it).</summary>
        public static int uart_Open(int port)
        {
            return uart_Open(port, 115200, 8, 0, 1);
        }

        /// <summary>Opens a port (or sets the format of one already open); 0 when it is open.</summary>
        public static short uart_Open(int port, int baudrate, byte dataBit, byte parity, byte stopBit)
        {
            lock (portLock)
            {
                try
                {
                    SerialPort sp;
                    if (!ports.TryGetValue(port, out sp))
                    {
                        sp = new SerialPort(PortPath(port));
                        ports[port] = sp;
                    }
                    if (baudrate > 0) sp.BaudRate = baudrate;
                    SetFormat(sp, dataBit, parity, stopBit);
                    if (!sp.IsOpen) sp.Open();
                    return (short)ErrorCode.NoError;
                }
                catch (Exception)
                {
                    ports.Remove(port);
                    return (short)ErrorCode.PortError;
                }
            }
        }

        public static void uart_Close(int port)
        {
            lock (portLock)
            {
                SerialPort sp;
                if (!ports.TryGetValue(port, out sp)) return;
                ports.Remove(port);
                try { sp.Close(); } catch (Exception) { }
            }
        }

        public static int uart_ChangeBaudrate(int port, int baudrate)
        {
            SerialPort sp = Find(port);
            if (sp == null) return (int)ErrorCode.ComPortNotOpen;
            try { sp.BaudRate = baudrate; } catch (Exception) { return (int)ErrorCode.BaudRateError; }
            return (int)ErrorCode.NoError;
        }

        public static int uart_ChangeFormat(int port, byte dataBit, byte parity, byte stopBit)
        {
            SerialPort sp = Find(port);
            if (sp == null) return (int)ErrorCode.ComPortNotOpen;
            try { SetFormat(sp, dataBit, parity, stopBit); } catch (Exception) { return (int)ErrorCode.DataError; }
            return (int)ErrorCode.NoError;
        }

        private static SerialPort Find(int port)
        {
            lock (portLock)
            {
                SerialPort sp;
                return ports.TryGetValue(port, out sp) && sp.IsOpen ? sp : null;
            }
        }

        // parity: 0 none, 1 odd, 2 even (as the search and the terminal set it).
        private static void SetFormat(SerialPort sp, byte dataBit, byte parity, byte stopBit)
        {
            sp.DataBits = dataBit == 0 ? 8 : dataBit;
            sp.Parity = parity == 1 ? Parity.Odd : parity == 2 ? Parity.Even : Parity.None;
            sp.StopBits = stopBit == 2 ? StopBits.Two : StopBits.One;
        }
        #endregion

        #region Clients
        public static ClientInterface GetClient(short interfaceType, short portIndex)
        {
            foreach (ClientInterface ci in InterfaceContainer)
                if (ci.interfaceType == interfaceType && ci.portIndex == portIndex) return ci;
            return null;
        }

        /// <summary>The client of the io's port, made when it has none yet.</summary>
        public static ClientInterface GetClient(CIO io)
        {
            ClientInterface ci = GetClient(io.useInterface, io.usePort);
            if (ci == null)
            {
                ci = new ClientInterface(io.useInterface, io.usePort, null, new SerialPort("COM" + io.usePort));
                ci.useProtocol = io.useProtocol;
                ci.useTimeout = io.useTimeout;
                ci.useChecksum = io.useChecksum;
                InterfaceContainer.Add(ci);
            }
            return ci;
        }
        #endregion

        #region Commands
        public static byte[] Str2AscArr(string str)
        {
            return Encoding.ASCII.GetBytes(str);
        }

        /// <summary>The DCON checksum: the low byte of the sum of the characters, as two hex digits.</summary>
        public static string CheckSum(string str)
        {
            int sum = 0;
            foreach (byte b in Str2AscArr(str)) sum += b;
            return (sum & 0xFF).ToString("X2");
        }

        /// <summary>
        /// Sends a DCON command (the checksum added when the io uses one) and reads the reply up to
        /// its CR. rec gets the reply without checksum and CR, readCnt its length and wT the time
        /// waited in ms. Returns 0, 15 (no reply within the io's timeout), 7 (bad checksum) or 12
        /// (the module answered '?': it refused the command).
        /// </summary>
        public static short doDCONCmd(CIO io, CmdDebug p, ref short readCnt, string cmd, ref string rec, ref short wT)
        {
            short err = DconCmd(io, p, ref readCnt, cmd, ref rec, ref wT);
            Log(p, cmd, rec, err);
            return err;
        }

        /// <summary>
        /// Reports each command with its reply and result to the open screens' command logs
        /// (EventCenter.ConfigEvent: grade 0 done, grade 4 failed), when any screen listens.
        /// </summary>
        private static void Log(CmdDebug p, string cmd, string rec, short err)
        {
            string title = DateTime.Now.ToString() + " :: " + (p != null ? p.cmdName : "") + "[ " + cmd + " ]; [ " + rec + " ];";
            try { EventCenter.ConfigEvent(err == 0 ? 0 : 4, title, " (" + Var.ErrorCodeStr[err] + ")"); }
            catch (NullReferenceException) { }
        }

        private static short DconCmd(CIO io, CmdDebug p, ref short readCnt, string cmd, ref string rec, ref short wT)
        {
            SerialPort sp = Find(io.usePort);
            rec = string.Empty;
            readCnt = 0;
            if (sp == null) return (short)ErrorCode.ComPortNotOpen;
            string send = cmd + (io.useChecksum > 0 ? CheckSum(cmd) : "");
            if (p != null) p.cmd = cmd;
            lock (sp)
            {
                DateTime start = DateTime.Now;
                try
                {
                    sp.DiscardInBuffer();
                    sp.Write(send + "\r");
                }
                catch (Exception) { return (short)ErrorCode.SendCmdError; }
                StringBuilder sb = new StringBuilder();
                int timeout = io.useTimeout > 0 ? io.useTimeout : 300;
                bool done = false;
                while (!done && (DateTime.Now - start).TotalMilliseconds < timeout)
                {
                    try
                    {
                        while (sp.BytesToRead > 0)
                        {
                            int c = sp.ReadByte();
                            if (c == '\r') { done = true; break; }
                            sb.Append((char)c);
                        }
                    }
                    catch (Exception) { return (short)ErrorCode.ReadComStatusError; }
                    if (!done) System.Threading.Thread.Sleep(2);
                }
                wT = (short)Math.Min(short.MaxValue, (DateTime.Now - start).TotalMilliseconds);
                if (!done) return (short)ErrorCode.TimeOut;
                string r = sb.ToString();
                if (io.useChecksum > 0)
                {
                    if (r.Length < 3 || CheckSum(r.Substring(0, r.Length - 2)) != r.Substring(r.Length - 2).ToUpper())
                    {
                        rec = r;
                        readCnt = (short)r.Length;
                        return (short)ErrorCode.CheckSumError;
                    }
                    r = r.Substring(0, r.Length - 2);
                }
                rec = r;
                readCnt = (short)r.Length;
                if (p != null) { p.rec = r; p.responseTime = wT; }
                if (r.StartsWith("?")) return (short)ErrorCode.ResultStrCheckError;
                return (short)ErrorCode.NoError;
            }
        }

        /// <summary>
        /// Sends a Modbus request (address, function and data, without CRC or LRC): RTU with CRC when
        /// the io's protocol is 1, ASCII with LRC otherwise. rec gets the reply's address, function
        /// and data, readCnt its length. Returns 0, 15 (no reply), 7 (bad CRC or LRC) or 13 (an
        /// exception reply).
        /// </summary>
        public static short doModbusCmd(CIO io, CmdDebug p, short len, byte[] cmd, ref short readCnt, byte[] rec, ref short wT)
        {
            short err = ModbusCmd(io, p, len, cmd, ref readCnt, rec, ref wT);
            Log(p, Modbus.ModbusByteToStr(cmd, len), Modbus.ModbusByteToStr(rec, readCnt), err);
            return err;
        }

        private static short ModbusCmd(CIO io, CmdDebug p, short len, byte[] cmd, ref short readCnt, byte[] rec, ref short wT)
        {
            SerialPort sp = Find(io.usePort);
            readCnt = 0;
            if (sp == null) return (short)ErrorCode.ComPortNotOpen;
            byte[] pdu = new byte[len];
            Array.Copy(cmd, pdu, len);
            bool ascii = io.useProtocol != 1;
            int timeout = io.useTimeout > 0 ? io.useTimeout : 300;
            List<byte> got = new List<byte>();
            lock (sp)
            {
                DateTime start = DateTime.Now;
                try
                {
                    sp.DiscardInBuffer();
                    if (ascii)
                    {
                        string frame = ":" + Modbus.ModbusByteToStr(pdu, len).Replace(" ", "") + Lrc(pdu, len).ToString("X2") + "\r\n";
                        sp.Write(frame);
                    }
                    else
                    {
                        ushort crc = Crc16(pdu, len);
                        byte[] frame = new byte[len + 2];
                        Array.Copy(pdu, frame, len);
                        frame[len] = (byte)(crc & 0xFF);
                        frame[len + 1] = (byte)(crc >> 8);
                        sp.Write(frame, 0, frame.Length);
                    }
                }
                catch (Exception) { return (short)ErrorCode.SendCmdError; }
                DateTime last = DateTime.Now;
                bool done = false;
                while (!done && (DateTime.Now - start).TotalMilliseconds < timeout)
                {
                    try
                    {
                        while (sp.BytesToRead > 0) { got.Add((byte)sp.ReadByte()); last = DateTime.Now; }
                    }
                    catch (Exception) { return (short)ErrorCode.ReadComStatusError; }
                    if (ascii) done = got.Count > 2 && got[got.Count - 1] == '\n';
                    // An RTU frame ends with a silence on the line.
                    else done = got.Count >= 5 && (DateTime.Now - last).TotalMilliseconds > 20;
                    if (!done) System.Threading.Thread.Sleep(2);
                }
                wT = (short)Math.Min(short.MaxValue, (DateTime.Now - start).TotalMilliseconds);
                if (!done) return (short)ErrorCode.TimeOut;
            }
            byte[] data;
            if (ascii)
            {
                string s = Encoding.ASCII.GetString(got.ToArray()).Trim();
                if (!s.StartsWith(":") || s.Length < 5) return (short)ErrorCode.CheckSumError;
                byte[] all = Modbus.ModbusStrToByte(s.Substring(1));
                if (Lrc(all, all.Length - 1) != all[all.Length - 1]) return (short)ErrorCode.CheckSumError;
                data = new byte[all.Length - 1];
                Array.Copy(all, data, data.Length);
            }
            else
            {
                byte[] all = got.ToArray();
                ushort crc = Crc16(all, all.Length - 2);
                if (all[all.Length - 2] != (byte)(crc & 0xFF) || all[all.Length - 1] != (byte)(crc >> 8))
                    return (short)ErrorCode.CheckSumError;
                data = new byte[all.Length - 2];
                Array.Copy(all, data, data.Length);
            }
            Array.Copy(data, rec, Math.Min(data.Length, rec.Length));
            readCnt = (short)data.Length;
            if (p != null) { p.rec = Modbus.ModbusByteToStr(data, data.Length); p.responseTime = wT; }
            if (data.Length > 1 && (data[1] & 0x80) != 0) return (short)ErrorCode.CmdError;
            return (short)ErrorCode.NoError;
        }

        public static ushort Crc16(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return crc;
        }

        public static byte Lrc(byte[] data, int len)
        {
            int sum = 0;
            for (int i = 0; i < len; i++) sum += data[i];
            return (byte)(-sum & 0xFF);
        }
        #endregion
    }

    /// <summary>Modbus frames as the terminal types and shows them: hex bytes split by spaces.</summary>
    public static class Modbus
    {
        public static byte[] ModbusStrToByte(string str)
        {
            string s = str.Replace(" ", "").Trim();
            if (s.Length == 0 || s.Length % 2 != 0) throw new FormatException("Modbus command needs whole hex bytes: " + str);
            byte[] b = new byte[s.Length / 2];
            for (int i = 0; i < b.Length; i++) b[i] = Convert.ToByte(s.Substring(i * 2, 2), 16);
            return b;
        }

        public static string ModbusByteToStr(byte[] data, int len)
        {
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < len && i < data.Length; i++)
            {
                if (i > 0) sb.Append(' ');
                sb.Append(data[i].ToString("X2"));
            }
            return sb.ToString();
        }
    }
}
