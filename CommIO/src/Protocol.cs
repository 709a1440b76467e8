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

        /// <summary>
        /// The name of the module in a backplane slot (address 00, the slot already chosen), and
        /// its settings as it reports them ($AA2: baud rate code and checksum; format N81).
        /// </summary>
        public static short GetModuleName(int slot, ref CIO io)
        {
            CIO slotIO = new CIO();
            slotIO.usePort = io.usePort;
            slotIO.netAddress = 0;
            slotIO.slotLocate = (short)slot;
            slotIO.useTimeout = 100;
            string name = string.Empty;
            short err = GetModuleName(slotIO, ref name);
            if (err != 0) return err;
            io.module.ID = name;
            CmdDebug cmd = new CmdDebug("GetModuleConfig");
            byte typeCode = 0, baudrate = 0, ff = 0;
            if (GetModuleConfig(slotIO, ref cmd, ref typeCode, ref baudrate, ref ff) == 0)
            {
                io.useBaudrate = baudrate & 0x3f;
                io.useChecksum = (short)((ff & 0x40) >> 6);
            }
            io.useDataBit = 8;
            io.useParity = 0;
            io.useStopBit = 1;
            return 0;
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
        /// the protocols it supports (reply 46 05 address baud type protocols parity).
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

        #region Configuration: address, type code, baud rate, data format
        /*
         * DCON: $AA2 reads the configuration, reply !AATTCCFF (TT type code, CC baud rate code in
         * bits 5..0 with the data format in bits 7..6, FF the data format byte: bit 6 checksum,
         * bit 5 filter, bit 7 fast mode); %AANNTTCCFF writes a new address NN with TT, CC, FF.
         * Modbus: function 0x46 with a sub-function: 04 set address, 05 read communication
         * settings, 06 set them, 07/08 read/set type code, 21/22 read/set channel enable,
         * 23/24 read/set a channel's type code, 25/26 read/set filter and fast mode, 29/2A
         * read/set response delay, 2C read the D-Sub connector, 5B/5C read/set data format.
         */

        /// <summary>$AA2: type code, baud rate code (parity in bits 7..6) and data format.</summary>
        public static short GetModuleConfig(CIO io, ref CmdDebug cmd, ref byte typeCode, ref byte baudrate, ref byte ff)
        {
            string body = string.Empty;
            short err = DconBody(io, ref cmd, "$" + AA(io) + "2", ref body);
            if (err != 0) return err;
            if (body.Length < 6) return (short)ErrorCode.DataError;
            if (HexByte(body, 0, ref typeCode) != 0 || HexByte(body, 2, ref baudrate) != 0 || HexByte(body, 4, ref ff) != 0)
                return (short)ErrorCode.DataError;
            return 0;
        }

        /// <summary>%AANNTTCCFF: new address, type code, baud rate code and data format.</summary>
        public static short SetModuleConfig(CIO io, ref CmdDebug cmd, byte newAddress, byte typeCode, byte baudrate, byte ff)
        {
            string reply = string.Empty;
            return Dcon(io, ref cmd, "%" + AA(io) + newAddress.ToString("X2") + typeCode.ToString("X2") + baudrate.ToString("X2") + ff.ToString("X2"), ref reply);
        }

        /// <summary>Modbus sub-function 0x5B: the Modbus data format (0 two's complement, 1 engineering).</summary>
        public static short GetModbusDataFormat(CIO io, ref CmdDebug cmd, ref byte format)
        {
            byte[] reply = null;
            short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x5B }, ref reply);
            if (err != 0) return err;
            if (reply.Length < 2) return (short)ErrorCode.DataError;
            format = reply[1];
            return 0;
        }

        public static short SetModbusDataFormat(CIO io, ref CmdDebug cmd, byte format)
        {
            byte[] reply = null;
            return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x5C, format }, ref reply);
        }

        /// <summary>The module's type code: DCON from $AA2, Modbus sub-function 0x07.</summary>
        public static short GetModuleTypeCode(CIO io, ref CmdDebug cmd, ref byte typeCode)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x07 }, ref reply);
                if (err != 0) return err;
                if (reply.Length < 2) return (short)ErrorCode.DataError;
                typeCode = reply[1];
                return 0;
            }
            byte cc = 0, ff = 0;
            return GetModuleConfig(io, ref cmd, ref typeCode, ref cc, ref ff);
        }

        /// <summary>Sets the type code: DCON by %AAAATTCCFF keeping the rest, Modbus sub-function 0x08.</summary>
        public static short SetModuleTypeCode(CIO io, ref CmdDebug cmd, byte typeCode)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x08, typeCode }, ref reply);
            }
            byte tt = 0, cc = 0, ff = 0;
            short err = GetModuleConfig(io, ref cmd, ref tt, ref cc, ref ff);
            if (err != 0) return err;
            return SetModuleConfig(io, ref cmd, (byte)io.netAddress, typeCode, cc, ff);
        }

        /// <summary>Filter (FF bit 5) and fast mode (FF bit 7): DCON from $AA2, Modbus sub-function 0x25.</summary>
        public static short GetModuleFF(CIO io, ref CmdDebug cmd, ref byte filter, ref byte fastMode)
        {
            byte ff = 0;
            short err;
            if (IsModbus(io))
            {
                byte[] reply = null;
                err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x25 }, ref reply);
                if (err != 0) return err;
                if (reply.Length < 2) return (short)ErrorCode.DataError;
                ff = reply[1];
            }
            else
            {
                byte tt = 0, cc = 0;
                err = GetModuleConfig(io, ref cmd, ref tt, ref cc, ref ff);
                if (err != 0) return err;
            }
            filter = (byte)((ff >> 5) & 1);
            fastMode = (byte)((ff >> 7) & 1);
            return 0;
        }

        /// <summary>Sets filter and fast mode (mode: bit 5 filter, bit 7 fast mode).</summary>
        public static short SetModuleFF(CIO io, ref CmdDebug cmd, byte mode)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x26, mode }, ref reply);
            }
            byte tt = 0, cc = 0, ff = 0;
            short err = GetModuleConfig(io, ref cmd, ref tt, ref cc, ref ff);
            if (err != 0) return err;
            return SetModuleConfig(io, ref cmd, (byte)io.netAddress, tt, cc, (byte)((ff & 0x5F) | (mode & 0xA0)));
        }

        /// <summary>Modbus sub-function 0x04: a new Modbus address.</summary>
        public static short SetModbusAddress(CIO io, ref CmdDebug cmd, byte newAddress)
        {
            byte[] reply = null;
            return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x04, newAddress }, ref reply);
        }

        /// <summary>
        /// Modbus sub-function 0x06: baud rate code, parity (0 N81, 1 N82, 2 E81, 3 O81) and
        /// protocol (0 DCON, 1 Modbus RTU, 3 Modbus ASCII); the module takes them after a reset.
        /// </summary>
        public static short SetCommunicationPara(CIO io, ref CmdDebug cmd, byte baudrate, byte parity, byte protocol)
        {
            byte[] reply = null;
            return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x06, baudrate, parity, protocol }, ref reply);
        }

        /// <summary>
        /// DCON $AAPN: the protocol the module uses after its next reset (0 DCON, 1 Modbus RTU).
        /// Modbus: sub-function 0x06 with the module's baud rate and parity kept.
        /// </summary>
        public static short SetModuleProtocol(CIO io, ref CmdDebug cmd, byte protocol)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x05 }, ref reply);
                if (err != 0) return err;
                if (reply.Length < 6) return (short)ErrorCode.DataError;
                return SetCommunicationPara(io, ref cmd, reply[2], reply[5], protocol);
            }
            string rep = string.Empty;
            return Dcon(io, ref cmd, "$" + AA(io) + "P" + protocol.ToString(), ref rep);
        }

        /// <summary>DCON ~AARD: the response delay in ms (reply !AAtt); Modbus sub-function 0x29.</summary>
        public static short GetResponseDelayTime(CIO io, ref CmdDebug cmd, ref short delayTime)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x29 }, ref reply);
                if (err != 0) return err;
                if (reply.Length < 2) return (short)ErrorCode.DataError;
                delayTime = reply[1];
                return 0;
            }
            string body = string.Empty;
            byte t = 0;
            short e = DconBody(io, ref cmd, "~" + AA(io) + "RD", ref body);
            if (e != 0) return e;
            if (HexByte(body, 0, ref t) != 0) return (short)ErrorCode.DataError;
            delayTime = t;
            return 0;
        }

        /// <summary>DCON ~AARDtt; Modbus sub-function 0x2A.</summary>
        public static short SetResponseDelayTime(CIO io, ref CmdDebug cmd, short delayTime)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x2A, (byte)delayTime }, ref reply);
            }
            string rep = string.Empty;
            return Dcon(io, ref cmd, "~" + AA(io) + "RD" + ((byte)delayTime).ToString("X2"), ref rep);
        }
        #endregion

        #region Channels
        /// <summary>DCON $AA8Ci: a channel's type code (reply !AACiRrr); Modbus sub-function 0x23.</summary>
        public static short GetChTypeCode(CIO io, ref CmdDebug cmd, short chIndex, ref byte typeCode)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x23, (byte)chIndex }, ref reply);
                if (err != 0) return err;
                if (reply.Length < 3) return (short)ErrorCode.DataError;
                typeCode = reply[2];
                return 0;
            }
            string body = string.Empty;
            short e = DconBody(io, ref cmd, "$" + AA(io) + "8C" + chIndex.ToString("X"), ref body);
            if (e != 0) return e;
            int r = body.IndexOf('R');
            if (r < 0 || HexByte(body, r + 1, ref typeCode) != 0) return (short)ErrorCode.DataError;
            return 0;
        }

        /// <summary>DCON $AA7CiRrr: sets a channel's type code; Modbus sub-function 0x24.</summary>
        public static short SetChTypeCode(CIO io, ref CmdDebug cmd, short chIndex, byte typeCode)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x24, (byte)chIndex, typeCode }, ref reply);
            }
            string rep = string.Empty;
            return Dcon(io, ref cmd, "$" + AA(io) + "7C" + chIndex.ToString("X") + "R" + typeCode.ToString("X2"), ref rep);
        }

        /// <summary>DCON $AA6: the enabled channels, one bit each (reply !AAVV, or !AAVVVV above 8 channels); Modbus sub-function 0x21.</summary>
        public static short GetChannelStatus(CIO io, ref CmdDebug cmd, ref uint channelStatus)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x21 }, ref reply);
                if (err != 0) return err;
                if (reply.Length < 3) return (short)ErrorCode.DataError;
                channelStatus = (uint)(reply[1] | (reply[2] << 8));
                return 0;
            }
            string body = string.Empty;
            short e = DconBody(io, ref cmd, "$" + AA(io) + "6", ref body);
            if (e != 0) return e;
            try { channelStatus = Convert.ToUInt32(body, 16); }
            catch (Exception) { return (short)ErrorCode.DataError; }
            return 0;
        }

        /// <summary>DCON $AA5VV (VVVV above 8 channels): enables the channels whose bits are set; Modbus sub-function 0x22.</summary>
        public static short SetChannelStatus(CIO io, ref CmdDebug cmd, uint channelStatus)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                return ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x22, (byte)channelStatus, (byte)(channelStatus >> 8) }, ref reply);
            }
            string rep = string.Empty;
            string vv = io.module.aiCh > 8 ? channelStatus.ToString("X4") : channelStatus.ToString("X2");
            return Dcon(io, ref cmd, "$" + AA(io) + "5" + vv, ref rep);
        }

        /// <summary>DCON $AAS: the D-Sub connector (daughter board) status, reply !AAS (1 = disconnected); Modbus sub-function 0x2C.</summary>
        public static short GetDSubConnector(CIO io, ref CmdDebug cmd, ref byte status)
        {
            if (IsModbus(io))
            {
                byte[] reply = null;
                short err = ModbusCmd(io, ref cmd, 0x46, new byte[] { 0x2C }, ref reply);
                if (err != 0) return err;
                if (reply.Length < 2) return (short)ErrorCode.DataError;
                status = reply[1];
                return 0;
            }
            string body = string.Empty;
            short e = DconBody(io, ref cmd, "$" + AA(io) + "S", ref body);
            if (e != 0) return e;
            if (body.Length < 1 || body[0] < '0' || body[0] > '9') return (short)ErrorCode.DataError;
            status = (byte)(body[0] - '0');
            return 0;
        }

        /// <summary>Splits value into its low bits, one 0/1 byte each, bit 0 first.</summary>
        public static void toBinary(uint value, int bits, byte[] bitArr)
        {
            for (int i = 0; i < bits && i < bitArr.Length; i++)
                bitArr[i] = (byte)((value >> i) & 1);
        }
        #endregion
    }
}
