/*
 * Digital input/output commands: DI and DO state, DI latches and counters, DO power-on and safe
 * values, and the host watchdog. Each member sends the module's DCON command (or its Modbus
 * request where the io's protocol is Modbus) and parses the reply into the caller's parameters;
 * it returns 0 or an ErrorCode. A bit array gets one byte (0 or 1) per channel.
 *
 * DCON                                              Modbus (0-based addresses)
 *   @AA        -> >(DO hex)(DI hex)  DI/DO state      DO coils 0.. (fn 1, 5, 15); DI inputs 0.. (fn 2)
 *   @AA(hex)   -> >                  write all DO
 *   #AA1n0D    -> >                  write DO bit n
 *   $AAL1/0    -> !(hex)00           DI high/low latch   inputs 64.. / 96.. (fn 2)
 *   $AAC       -> !AA                clear DI latches    coil 416 (fn 5)
 *   #AAN       -> !AA(5 decimals)    DI counter N        input register N (fn 4)
 *   $AACN      -> !AA                clear counter N     coil 512+N (fn 5)
 *   $AAE/$AACE                       a module's single (event) counter, channel -1
 *   ~AA4P/~AA4S-> !AA(hex)           DO power-on/safe value   coils 256.. / 288.. (fn 1, 15)
 *   ~AA5P/~AA5S(hex) -> !AA          set them
 *   ~**        (no reply)            host OK
 *   ~AA0       -> !AASS              module status; SS bit 2: host watchdog timed out   coil 320
 *   ~AA1       -> !AA                reset that status                              coil 320 := 0
 *   ~AA2       -> !AAEVV             watchdog enable E, timeout VV (0.1 s)   registers 488 (VV), 489 (E)
 *   ~AA3EVV    -> !AA                set them                                (fn 3, 16)
 * The width of a DI or DO hex field is two digits per 8 channels of the module.
 */
using System;

namespace LANNOTRA
{
    public static class DIOProtocol
    {
        #region Helpers
        private static int HexWidth(int ch)
        {
            return ch <= 0 ? 0 : ((ch + 7) / 8) * 2;
        }

        private static void ToBits(uint value, byte[] bits)
        {
            if (bits == null) return;
            for (int i = 0; i < bits.Length && i < 32; i++)
                bits[i] = (byte)((value >> i) & 1);
        }

        private static uint FromBits(byte[] bits)
        {
            uint v = 0;
            for (int i = 0; i < bits.Length && i < 32; i++)
                if (bits[i] != 0) v |= (uint)1 << i;
            return v;
        }

        private static short ParseHex(string s, ref uint value)
        {
            try { value = s.Length == 0 ? 0 : Convert.ToUInt32(s, 16); return 0; }
            catch (Exception) { return (short)ErrorCode.DataError; }
        }

        private static short ReadModbusBits(CIO io, ref CmdDebug cmd, byte function, int offset, int count, ref uint value, byte[] bitArr)
        {
            byte[] bits = null;
            short err = Protocol.ReadBits(io, ref cmd, function, offset, count, ref bits);
            if (err != 0) return err;
            value = FromBits(bits);
            ToBits(value, bitArr);
            return 0;
        }

        private static short WriteCoil(CIO io, ref CmdDebug cmd, int offset, bool on)
        {
            byte[] reply = null;
            return Protocol.ModbusCmd(io, ref cmd, 5, new byte[] { (byte)(offset >> 8), (byte)offset, (byte)(on ? 0xFF : 0), 0 }, ref reply);
        }

        private static byte[] ValueBits(uint value, int count)
        {
            byte[] bits = new byte[count];
            ToBits(value, bits);
            return bits;
        }

        /// <summary>@AA: the DO and DI state fields of the reply.</summary>
        private static short ReadDIO(CIO io, ref CmdDebug cmd, ref string doHex, ref string diHex)
        {
            string reply = string.Empty;
            short err = Protocol.Dcon(io, ref cmd, "@" + Protocol.AA(io), ref reply);
            if (err != 0) return err;
            string body = reply.Substring(1);
            int wDO = HexWidth(io.module.doCh), wDI = HexWidth(io.module.diCh);
            if (body.Length < wDO + wDI) return (short)ErrorCode.DataError;
            doHex = body.Substring(0, wDO);
            diHex = body.Substring(body.Length - wDI);
            return 0;
        }
        #endregion

        #region DI and DO
        public static short ReadDI(CIO io, ref CmdDebug cmd, ref uint diVal, byte[] bitArr)
        {
            if (Protocol.IsModbus(io))
                return ReadModbusBits(io, ref cmd, 2, 0, io.module.diCh, ref diVal, bitArr);
            string doHex = string.Empty, diHex = string.Empty;
            short err = ReadDIO(io, ref cmd, ref doHex, ref diHex);
            if (err != 0) return err;
            err = ParseHex(diHex, ref diVal);
            if (err != 0) return err;
            ToBits(diVal, bitArr);
            return 0;
        }

        public static short ReadDO(CIO io, ref CmdDebug cmd, ref uint doVal, byte[] bitArr)
        {
            if (Protocol.IsModbus(io))
                return ReadModbusBits(io, ref cmd, 1, 0, io.module.doCh, ref doVal, bitArr);
            string doHex = string.Empty, diHex = string.Empty;
            short err = ReadDIO(io, ref cmd, ref doHex, ref diHex);
            if (err != 0) return err;
            err = ParseHex(doHex, ref doVal);
            if (err != 0) return err;
            ToBits(doVal, bitArr);
            return 0;
        }

        public static short WriteDO(CIO io, ref CmdDebug cmd, uint doVal)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteBits(io, ref cmd, 0, ValueBits(doVal, io.module.doCh));
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "@" + Protocol.AA(io) + doVal.ToString("X" + Math.Max(2, HexWidth(io.module.doCh))), ref reply);
        }

        public static short WriteDOBit(CIO io, ref CmdDebug cmd, short ch, short bitValue)
        {
            if (Protocol.IsModbus(io))
                return WriteCoil(io, ref cmd, ch, bitValue != 0);
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "#" + Protocol.AA(io) + "1" + ch.ToString("X") + "0" + (bitValue != 0 ? "1" : "0"), ref reply);
        }
        #endregion

        #region DI latch and counters
        /// <summary>latchType 1: the DI latched high; 0: latched low.</summary>
        public static short ReadDILatch(CIO io, ref CmdDebug cmd, int latchType, ref uint latchVal, byte[] bitArr)
        {
            if (Protocol.IsModbus(io))
                return ReadModbusBits(io, ref cmd, 2, latchType == 1 ? 64 : 96, io.module.diCh, ref latchVal, bitArr);
            string reply = string.Empty;
            short err = Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "L" + (latchType == 1 ? "1" : "0"), ref reply);
            if (err != 0) return err;
            int w = HexWidth(io.module.diCh);
            if (reply.Length < 1 + w) return (short)ErrorCode.DataError;
            err = ParseHex(reply.Substring(1, w), ref latchVal);
            if (err != 0) return err;
            ToBits(latchVal, bitArr);
            return 0;
        }

        public static short ClearDILatch(CIO io, ref CmdDebug cmd)
        {
            if (Protocol.IsModbus(io))
                return WriteCoil(io, ref cmd, 416, true);
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "C", ref reply);
        }

        /// <summary>The DI counter of channel chIndex; -1: the module's single (event) counter.</summary>
        public static short ReadDICnt(CIO io, ref CmdDebug cmd, int chIndex, ref uint cnt)
        {
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = null;
                short e = Protocol.ReadRegisters(io, ref cmd, 4, chIndex < 0 ? 0 : chIndex, 1, ref regs);
                if (e == 0) cnt = regs[0];
                return e;
            }
            string body = string.Empty;
            string command = chIndex < 0 ? "$" + Protocol.AA(io) + "E" : "#" + Protocol.AA(io) + chIndex.ToString("X");
            short err = Protocol.DconBody(io, ref cmd, command, ref body);
            if (err != 0) return err;
            try { cnt = uint.Parse(body); }
            catch (Exception) { return (short)ErrorCode.DataError; }
            return 0;
        }

        public static short ClearDICnt(CIO io, ref CmdDebug cmd, int chIndex)
        {
            if (Protocol.IsModbus(io))
                return WriteCoil(io, ref cmd, 512 + (chIndex < 0 ? 0 : chIndex), true);
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "C" + (chIndex < 0 ? "E" : chIndex.ToString("X")), ref reply);
        }
        #endregion

        #region DO power-on and safe values
        private static short GetDOValue(CIO io, ref CmdDebug cmd, char kind, ref uint value, byte[] bitArr)
        {
            if (Protocol.IsModbus(io))
                return ReadModbusBits(io, ref cmd, 1, kind == 'P' ? 256 : 288, io.module.doCh, ref value, bitArr);
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "~" + Protocol.AA(io) + "4" + kind, ref body);
            if (err != 0) return err;
            err = ParseHex(body, ref value);
            if (err != 0) return err;
            ToBits(value, bitArr);
            return 0;
        }

        private static short SetDOValue(CIO io, ref CmdDebug cmd, char kind, uint value)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteBits(io, ref cmd, kind == 'P' ? 256 : 288, ValueBits(value, io.module.doCh));
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "~" + Protocol.AA(io) + "5" + kind + value.ToString("X" + Math.Max(2, HexWidth(io.module.doCh))), ref reply);
        }

        public static short GetDOPowerON(CIO io, ref CmdDebug cmd, ref uint powerOn, byte[] bitArr)
        {
            return GetDOValue(io, ref cmd, 'P', ref powerOn, bitArr);
        }

        public static short SetDOPowerON(CIO io, ref CmdDebug cmd, uint powerOn)
        {
            return SetDOValue(io, ref cmd, 'P', powerOn);
        }

        public static short GetDOSafeValue(CIO io, ref CmdDebug cmd, ref uint safeValue, byte[] bitArr)
        {
            return GetDOValue(io, ref cmd, 'S', ref safeValue, bitArr);
        }

        public static short SetSafeValue(CIO io, ref CmdDebug cmd, uint safeValue)
        {
            return SetDOValue(io, ref cmd, 'S', safeValue);
        }
        #endregion

        #region Host watchdog
        /// <summary>~**: tells every module the host is alive. The modules send no reply.</summary>
        public static short HostOK(CIO io, ref CmdDebug cmd)
        {
            CIO bc = new CIO();
            bc.usePort = io.usePort;
            bc.useInterface = io.useInterface;
            bc.useChecksum = io.useChecksum;
            bc.useTimeout = 20;
            short readCnt = 0, wT = 0;
            string reply = string.Empty;
            if (cmd == null) cmd = new CmdDebug("HostOK");
            short err = IOAPI.doDCONCmd(bc, cmd, ref readCnt, "~**", ref reply, ref wT);
            cmd.cmd = "~**";
            return err == (short)ErrorCode.TimeOut ? (short)0 : err;
        }

        /// <summary>~AA0: true when the module's host watchdog has timed out.</summary>
        public static short GetWDTStatus(CIO io, ref CmdDebug cmd, ref bool timedOut)
        {
            if (Protocol.IsModbus(io))
            {
                byte[] bits = null;
                short e = Protocol.ReadBits(io, ref cmd, 1, 320, 1, ref bits);
                if (e == 0) timedOut = bits[0] != 0;
                return e;
            }
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "~" + Protocol.AA(io) + "0", ref body);
            if (err != 0) return err;
            byte status = 0;
            err = Protocol.HexByte(body, 0, ref status);
            if (err != 0) return err;
            timedOut = (status & 0x04) != 0;
            return 0;
        }

        /// <summary>~AA1: clears the module's watchdog timeout status.</summary>
        public static short ResetWDT(CIO io, ref CmdDebug cmd)
        {
            if (Protocol.IsModbus(io))
                return WriteCoil(io, ref cmd, 320, false);
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "~" + Protocol.AA(io) + "1", ref reply);
        }

        /// <summary>~AA2: the watchdog timeout (0.1 s units) and whether it is enabled (1).</summary>
        public static short GetWDTTimer(CIO io, ref CmdDebug cmd, ref short timeout, ref short enable)
        {
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = null;
                short e = Protocol.ReadRegisters(io, ref cmd, 3, 488, 2, ref regs);
                if (e != 0) return e;
                timeout = (short)regs[0];
                enable = (short)(regs[1] != 0 ? 1 : 0);
                return 0;
            }
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "~" + Protocol.AA(io) + "2", ref body);
            if (err != 0) return err;
            byte vv = 0;
            if (body.Length < 3 || Protocol.HexByte(body, 1, ref vv) != 0) return (short)ErrorCode.DataError;
            enable = (short)(body[0] == '1' ? 1 : 0);
            timeout = vv;
            return 0;
        }

        /// <summary>~AA3EVV: sets the watchdog enable and timeout (0.1 s units).</summary>
        public static short SetWDTTimer(CIO io, ref CmdDebug cmd, short timeout, short enable)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteRegisters(io, ref cmd, 488, new ushort[] { (ushort)timeout, (ushort)(enable != 0 ? 1 : 0) });
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "~" + Protocol.AA(io) + "3" + (enable != 0 ? "1" : "0") + ((byte)timeout).ToString("X2"), ref reply);
        }
        #endregion
    }
}
