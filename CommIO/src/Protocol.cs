/*
 * The commands every module knows: its name, firmware, protocol and communication settings.
 * Each member sends the module's DCON command (or its Modbus request where the io's protocol is
 * Modbus) through IOAPI and parses the reply into the caller's ref parameters. It returns 0 or an
 * ErrorCode. The helpers below (Dcon, ModbusCmd) are what the other protocol classes send with.
 */
using System;
using System.Reflection;
using System.Text;

namespace LANNOTRA
{
    public static partial class Protocol
    {
        public static string GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version.ToString();
        }

        #region Send helpers
        /// <summary>The io's address as two hex digits.</summary>
        public static string AA(CIO io)
        {
            return ((byte)io.netAddress).ToString("X2");
        }

        public static bool IsModbus(CIO io)
        {
            return io.useProtocol == 1 || io.useProtocol == 3;
        }

        /// <summary>
        /// Sends a DCON command, retried io.retry times on a timeout, and gives the reply without
        /// checksum and CR. A reply that starts with '?' is the module refusing the command
        /// (ErrorCode.ResultStrCheckError); one that starts with none of the expected leading
        /// characters is a data error.
        /// </summary>
        public static short Dcon(CIO io, ref CmdDebug cmd, string command, ref string reply)
        {
            short readCnt = 0, wT = 0;
            short err = 0;
            if (cmd == null) cmd = new CmdDebug(command);
            int tries = io.retry > 0 ? io.retry : 1;
            for (int i = 0; i < tries; i++)
            {
                reply = string.Empty;
                err = IOAPI.doDCONCmd(io, cmd, ref readCnt, command, ref reply, ref wT);
                if (err != (short)ErrorCode.TimeOut) break;
            }
            cmd.cmd = command;
            cmd.rec = reply;
            cmd.responseTime = wT;
            if (err != 0) return err;
            if (reply.Length == 0 || "!>".IndexOf(reply[0]) < 0) return (short)ErrorCode.ResultStrCheckError;
            return 0;
        }

        /// <summary>Dcon, then the reply's body after the leading character and the address.</summary>
        public static short DconBody(CIO io, ref CmdDebug cmd, string command, ref string body)
        {
            string reply = string.Empty;
            short err = Dcon(io, ref cmd, command, ref reply);
            body = string.Empty;
            if (err != 0) return err;
            body = reply.Length >= 3 && reply[0] == '!' ? reply.Substring(3) : reply.Substring(1);
            return 0;
        }

        /// <summary>
        /// Sends a Modbus request (function and data after the io's address) and gives the reply's
        /// data after the function code. An exception reply is ErrorCode.CmdError.
        /// </summary>
        public static short ModbusCmd(CIO io, ref CmdDebug cmd, byte function, byte[] data, ref byte[] reply)
        {
            if (cmd == null) cmd = new CmdDebug("Modbus");
            byte[] req = new byte[data.Length + 2];
            req[0] = (byte)io.netAddress;
            req[1] = function;
            Array.Copy(data, 0, req, 2, data.Length);
            byte[] rec = new byte[512];
            short readCnt = 0, wT = 0, err = 0;
            int tries = io.retry > 0 ? io.retry : 1;
            for (int i = 0; i < tries; i++)
            {
                err = IOAPI.doModbusCmd(io, cmd, (short)req.Length, req, ref readCnt, rec, ref wT);
                if (err != (short)ErrorCode.TimeOut) break;
            }
            cmd.cmd = Modbus.ModbusByteToStr(req, req.Length);
            cmd.responseTime = wT;
            reply = new byte[0];
            if (err != 0) return err;
            if (readCnt < 2 || rec[0] != req[0]) return (short)ErrorCode.ResultStrCheckError;
            reply = new byte[readCnt - 2];
            Array.Copy(rec, 2, reply, 0, reply.Length);
            return 0;
        }

        /// <summary>Reads count 16-bit registers (function 3 holding, 4 input) from offset.</summary>
        public static short ReadRegisters(CIO io, ref CmdDebug cmd, byte function, int offset, int count, ref ushort[] values)
        {
            byte[] reply = null;
            short err = ModbusCmd(io, ref cmd, function, new byte[] { (byte)(offset >> 8), (byte)offset, (byte)(count >> 8), (byte)count }, ref reply);
            values = new ushort[count];
            if (err != 0) return err;
            if (reply.Length < 1 + count * 2) return (short)ErrorCode.DataError;
            for (int i = 0; i < count; i++) values[i] = (ushort)((reply[1 + i * 2] << 8) | reply[2 + i * 2]);
            return 0;
        }

        /// <summary>Writes 16-bit holding registers from offset (function 16).</summary>
        public static short WriteRegisters(CIO io, ref CmdDebug cmd, int offset, ushort[] values)
        {
            byte[] data = new byte[5 + values.Length * 2];
            data[0] = (byte)(offset >> 8); data[1] = (byte)offset;
            data[2] = (byte)(values.Length >> 8); data[3] = (byte)values.Length;
            data[4] = (byte)(values.Length * 2);
            for (int i = 0; i < values.Length; i++) { data[5 + i * 2] = (byte)(values[i] >> 8); data[6 + i * 2] = (byte)values[i]; }
            byte[] reply = null;
            return ModbusCmd(io, ref cmd, 16, data, ref reply);
        }

        /// <summary>Reads count coils (function 1) or discrete inputs (function 2) from offset.</summary>
        public static short ReadBits(CIO io, ref CmdDebug cmd, byte function, int offset, int count, ref byte[] bits)
        {
            byte[] reply = null;
            short err = ModbusCmd(io, ref cmd, function, new byte[] { (byte)(offset >> 8), (byte)offset, (byte)(count >> 8), (byte)count }, ref reply);
            bits = new byte[count];
            if (err != 0) return err;
            for (int i = 0; i < count; i++)
                if (1 + i / 8 < reply.Length) bits[i] = (byte)((reply[1 + i / 8] >> (i % 8)) & 1);
            return 0;
        }

        /// <summary>Writes coils from offset (function 15).</summary>
        public static short WriteBits(CIO io, ref CmdDebug cmd, int offset, byte[] bits)
        {
            int n = (bits.Length + 7) / 8;
            byte[] data = new byte[5 + n];
            data[0] = (byte)(offset >> 8); data[1] = (byte)offset;
            data[2] = (byte)(bits.Length >> 8); data[3] = (byte)bits.Length;
            data[4] = (byte)n;
            for (int i = 0; i < bits.Length; i++) if (bits[i] != 0) data[5 + i / 8] |= (byte)(1 << (i % 8));
            byte[] reply = null;
            return ModbusCmd(io, ref cmd, 15, data, ref reply);
        }

        public static short HexByte(string s, int index, ref byte value)
        {
            try { value = Convert.ToByte(s.Substring(index, 2), 16); return 0; }
            catch (Exception) { return (short)ErrorCode.DataError; }
        }
        #endregion

        #region Module name, firmware, protocol
        /// <summary>$AAM (Modbus: function 0x46, sub-function 0x00): the module's name.</summary>
        public static short GetModuleName(CIO io, ref string name)
        {
            CmdDebug cmd = new CmdDebug("GetModuleName");
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x00 }, ref reply);
                name = string.Empty;
                if (err != 0) return err;
                if (reply.Length < 2) return (short)ErrorCode.DataError;
                name = Encoding.ASCII.GetString(reply, 1, reply.Length - 1).TrimEnd('\0', ' ');
                return 0;
            }
            return DconBody(io, ref cmd, "$" + AA(io) + "M", ref name);
        }

        /// <summary>The name of the module in a backplane slot (address 00, the slot already chosen).</summary>
        public static short GetModuleName(int slot, ref CIO io)
        {
            CIO slotIO = new CIO();
            slotIO.usePort = io.usePort;
            slotIO.netAddress = 0;
            slotIO.slotLocate = (short)slot;
            slotIO.useTimeout = 100;
            string name = string.Empty;
            short err = GetModuleName(slotIO, ref name);
            if (err == 0) io.module.ID = name;
            return err;
        }

        /// <summary>$AAF (Modbus: function 0x46, sub-function 0x20): the firmware version.</summary>
        public static short GetFirmware(CIO io, ref string firmware)
        {
            CmdDebug cmd = new CmdDebug("GetFirmware");
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x20 }, ref reply);
                firmware = string.Empty;
                if (err != 0) return err;
                if (reply.Length < 2) return (short)ErrorCode.DataError;
                firmware = Encoding.ASCII.GetString(reply, 1, reply.Length - 1).TrimEnd('\0', ' ');
                return 0;
            }
            return DconBody(io, ref cmd, "$" + AA(io) + "F", ref firmware);
        }

        /// <summary>
        /// $AAP: the protocols a DCON module supports and uses. The reply !AASC gives S, 1 when
        /// it also speaks Modbus RTU, and C, the protocol it answers in now (0 DCON, 1 Modbus RTU).
        /// </summary>
        public static short GetModuleProtocol(CIO io, ref CmdDebug cmd, ref byte moduleType, ref byte supportedProtocol)
        {
            string body = string.Empty;
            short err = DconBody(io, ref cmd, "$" + AA(io) + "P", ref body);
            if (err != 0) return err;
            if (body.Length < 2) return (short)ErrorCode.DataError;
            supportedProtocol = (byte)(body[0] - '0');
            moduleType = (byte)(body[1] - '0');
            return 0;
        }

        /// <summary>
        /// Modbus function 0x46, sub-function 0x05: the module's address, baud rate code, type and
        /// the protocols it supports.
        /// </summary>
        public static short GetCommunicationPara(CIO io, ref CmdDebug cmd, ref byte commadr, ref byte baudrate, ref byte moduleType, ref byte supportedProtocol)
        {
            byte[] reply = null;
            short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x05 }, ref reply);
            if (err != 0) return err;
            if (reply.Length < 5) return (short)ErrorCode.DataError;
            commadr = reply[1];
            baudrate = reply[2];
            moduleType = reply[3];
            supportedProtocol = reply[4];
            return 0;
        }
        #endregion
    }
}
