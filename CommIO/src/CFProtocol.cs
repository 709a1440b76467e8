/*
 * Counter/frequency, encoder and 8-channel counter module commands (7080, 7083, 84W types).
 * Each member sends the module's DCON command through Protocol.Dcon (the Modbus request where the
 * io's protocol is Modbus and the member has one) and parses the reply into the caller's ref
 * parameters. It returns 0 or an ErrorCode. Channel numbers are one hex digit in the command.
 *
 * DCON commands (AA = address, N = channel, values in hex unless said):
 *   #AAN            counter/frequency value            >XXXXXXXX (hex) or >+DDDDDDDD.D (engineering)
 *   $AA6N           clear counter N                    !AA
 *   $AA7N           overflow flags from channel N      !AAhh (bit i = channel N+i)
 *   $AA3N / $AA3NXXXXXXXX   read / set max counter     !AAXXXXXXXX / !AA
 *   @AAGN / @AAPNXXXXXXXX   read / set preset value    !AAXXXXXXXX / !AA
 *   $AAE / $AAEVV   counter enable (start) bits        !AAVV / !AA
 *   $AAA / $AAAVV   input XOR (invert) bits
 *   $AAH / $AAHVV   high-speed frequency mode bits
 *   $AA4 / $AA4VV   low-pass filter enable bits
 *   $AAO / $AAOVV   stop counting on overflow bits
 *   $AAK / $AAKVV   battery backup bits
 *   $AA0N / $AA0NXXXX   low-pass filter width of channel N (us)
 *   $AAT / $AATXX   frequency timeout
 *   @AAI            DI after XOR and after filter      !AAXXYY
 *   ~AAA / ~AAAM    module (alarm) mode 0/1            !AAM / !AA
 *   @AADI           alarm state and DO                 !AASO00 (S alarm state, O DO bits)
 *   @AADO0D         set DO                             !AA
 *   @AAEAx / @AADA / @AACA   enable alarm (mode 0: bits 0-3; mode 1: M momentary, L latch) /
 *                   disable alarm / clear latched alarm
 *   @AAPAXXXXXXXX / @AASAXXXXXXXX / @AARP / @AARA   set / read the two alarm limits
 *                   (mode 0: channel 0 and 1; mode 1: Hi and Hi-Hi of channel 0)
 *   $AA8 / $AA8V / $AA9(data)   LED mode read / set, LED data
 *   $AA1N / $AA1NM  encoder mode of channel N          !AAMZ (M mode bits, Z index flag) / !AA
 *   #** / $AA4N     synchronous latch (broadcast, no reply) / latched value of channel N
 * Modbus (where the io is Modbus): input registers 0.. hold each counter as two registers, high
 * word first; holding registers 0x100+2N preset, 0x140+2N max counter; coils 0x200+N clear
 * counter N; coils 0.. DO.
 */
using System;
using System.Globalization;

namespace LANNOTRA
{
    public static class CFProtocol
    {
        #region helpers
        private static string Ch(short ch)
        {
            return ch.ToString("X1");
        }

        private static short Send(CIO io, ref CmdDebug cmd, string command)
        {
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, command, ref reply);
        }

        /// <summary>Sends a command and parses the body after !AA as a hex number.</summary>
        private static short ReadHex(CIO io, ref CmdDebug cmd, string command, ref uint value)
        {
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, command, ref body);
            if (err != 0) return err;
            if (!uint.TryParse(body.Trim(), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out value))
                return (short)ErrorCode.DataError;
            return 0;
        }

        private static short ReadBits(CIO io, ref CmdDebug cmd, string command, ref short value)
        {
            uint v = 0;
            short err = ReadHex(io, ref cmd, "$" + Protocol.AA(io) + command, ref v);
            if (err == 0) value = (short)v;
            return err;
        }

        private static short SetBits(CIO io, ref CmdDebug cmd, string command, short value)
        {
            return Send(io, ref cmd, "$" + Protocol.AA(io) + command + ((byte)value).ToString("X2"));
        }

        private static short ReadReg32(CIO io, ref CmdDebug cmd, byte function, int offset, ref uint value)
        {
            ushort[] regs = null;
            short err = Protocol.ReadRegisters(io, ref cmd, function, offset, 2, ref regs);
            if (err == 0) value = ((uint)regs[0] << 16) | regs[1];
            return err;
        }

        private static short WriteReg32(CIO io, ref CmdDebug cmd, int offset, uint value)
        {
            return Protocol.WriteRegisters(io, ref cmd, offset, new ushort[] { (ushort)(value >> 16), (ushort)value });
        }
        #endregion

        #region counter / frequency
        /// <summary>#AAN: the counter or frequency of channel ch; format 2 reads the hex reply,
        /// any other the engineering (decimal) reply.</summary>
        public static short GetCounter_Freq_CF(CIO io, ref CmdDebug cmd, short ch, short format, ref int value)
        {
            if (Protocol.IsModbus(io))
            {
                uint v = 0;
                short e = ReadReg32(io, ref cmd, 4, ch * 2, ref v);
                if (e == 0) value = (int)v;
                return e;
            }
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "#" + Protocol.AA(io) + Ch(ch), ref body);
            if (err != 0) return err;
            if (format == 2)
            {
                uint v;
                if (!uint.TryParse(body, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
                    return (short)ErrorCode.DataError;
                value = (int)v;
                return 0;
            }
            double d;
            if (!double.TryParse(body, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                return (short)ErrorCode.DataError;
            value = (int)d;
            return 0;
        }

        /// <summary>#AAN in engineering format: the frequency of channel ch in Hz.</summary>
        public static short FloatFreq_CF(CIO io, ref CmdDebug cmd, short ch, ref float freq)
        {
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "#" + Protocol.AA(io) + Ch(ch), ref body);
            if (err != 0) return err;
            float f;
            if (!float.TryParse(body, NumberStyles.Float, CultureInfo.InvariantCulture, out f))
                return (short)ErrorCode.DataError;
            freq = f;
            return 0;
        }

        /// <summary>$AA6N: clears counter ch.</summary>
        public static short ClearCounter_CF(CIO io, ref CmdDebug cmd, short ch)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteBits(io, ref cmd, 0x200 + ch, new byte[] { 1 });
            return Send(io, ref cmd, "$" + Protocol.AA(io) + "6" + Ch(ch));
        }

        /// <summary>$AA7N: the overflow flags (digits hex digits), bit i for channel ch+i.</summary>
        public static short Get_CF_Overflow(CIO io, ref CmdDebug cmd, short ch, short digits, ref short ovf)
        {
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "$" + Protocol.AA(io) + "7" + Ch(ch), ref body);
            if (err != 0) return err;
            if (body.Length < digits) return (short)ErrorCode.DataError;
            ushort v;
            if (!ushort.TryParse(body.Substring(0, digits), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out v))
                return (short)ErrorCode.DataError;
            ovf = (short)v;
            return 0;
        }

        /// <summary>@AAGN: the preset (initial) value of counter ch.</summary>
        public static short GetPresetCounterValue_CF(CIO io, ref CmdDebug cmd, short ch, ref uint value)
        {
            if (Protocol.IsModbus(io))
                return ReadReg32(io, ref cmd, 3, 0x100 + ch * 2, ref value);
            return ReadHex(io, ref cmd, "@" + Protocol.AA(io) + "G" + Ch(ch), ref value);
        }

        /// <summary>@AAPN(data): sets the preset value of counter ch.</summary>
        public static short SetPresetCounterValue_CF(CIO io, ref CmdDebug cmd, short ch, uint value)
        {
            if (Protocol.IsModbus(io))
                return WriteReg32(io, ref cmd, 0x100 + ch * 2, value);
            return Send(io, ref cmd, "@" + Protocol.AA(io) + "P" + Ch(ch) + value.ToString("X8"));
        }

        /// <summary>$AA3N: the maximum value of counter ch.</summary>
        public static short GetMaxCounter_CF(CIO io, ref CmdDebug cmd, short ch, ref uint value)
        {
            if (Protocol.IsModbus(io))
                return ReadReg32(io, ref cmd, 3, 0x140 + ch * 2, ref value);
            return ReadHex(io, ref cmd, "$" + Protocol.AA(io) + "3" + Ch(ch), ref value);
        }

        /// <summary>$AA3N(data): sets the maximum value of counter ch.</summary>
        public static short SetMaxCounter_CF(CIO io, ref CmdDebug cmd, short ch, uint value)
        {
            if (Protocol.IsModbus(io))
                return WriteReg32(io, ref cmd, 0x140 + ch * 2, value);
            return Send(io, ref cmd, "$" + Protocol.AA(io) + "3" + Ch(ch) + value.ToString("X8"));
        }

        /// <summary>$AAE: counter enable bits; ch &lt; 0 gives all channels as bits, else channel ch's bit.</summary>
        public static short GetCounterStatus_CF(CIO io, ref CmdDebug cmd, short ch, ref short value)
        {
            short bits = 0;
            short err = ReadBits(io, ref cmd, "E", ref bits);
            if (err != 0) return err;
            value = ch < 0 ? bits : (short)((bits >> ch) & 1);
            return 0;
        }

        /// <summary>$AAEVV: sets the counter enable bits (ch &lt; 0), or channel ch's bit to value.</summary>
        public static short SetCounterStatus_CF(CIO io, ref CmdDebug cmd, short ch, short value)
        {
            if (ch >= 0)
            {
                short bits = 0;
                short err = ReadBits(io, ref cmd, "E", ref bits);
                if (err != 0) return err;
                value = (short)(value != 0 ? bits | (1 << ch) : bits & ~(1 << ch));
            }
            return SetBits(io, ref cmd, "E", value);
        }

        public static short GetXOR_CF(CIO io, ref CmdDebug cmd, ref short value)
        {
            return ReadBits(io, ref cmd, "A", ref value);
        }

        public static short SetXOR_CF(CIO io, ref CmdDebug cmd, short value)
        {
            return SetBits(io, ref cmd, "A", value);
        }

        public static short GetFreqMode_CF(CIO io, ref CmdDebug cmd, ref short value)
        {
            return ReadBits(io, ref cmd, "H", ref value);
        }

        public static short SetFreqMode_CF(CIO io, ref CmdDebug cmd, short value)
        {
            return SetBits(io, ref cmd, "H", value);
        }

        public static short GetFilterStatus_CF(CIO io, ref CmdDebug cmd, ref short value)
        {
            return ReadBits(io, ref cmd, "4", ref value);
        }

        public static short SetFilterStatus_CF(CIO io, ref CmdDebug cmd, short value)
        {
            return SetBits(io, ref cmd, "4", value);
        }

        public static short GetStopCntOnOvflow_CF(CIO io, ref CmdDebug cmd, ref short value)
        {
            return ReadBits(io, ref cmd, "O", ref value);
        }

        public static short SetStopCntOnOvflow_CF(CIO io, ref CmdDebug cmd, short value)
        {
            return SetBits(io, ref cmd, "O", value);
        }

        public static short GetBatteryBackup_CF(CIO io, ref CmdDebug cmd, ref int value)
        {
            short v = 0;
            short err = ReadBits(io, ref cmd, "K", ref v);
            if (err == 0) value = v;
            return err;
        }

        public static short EnableBatteryBackup_CF(CIO io, ref CmdDebug cmd, short value)
        {
            return SetBits(io, ref cmd, "K", value);
        }

        /// <summary>$AA0N: the low-pass filter width of channel ch.</summary>
        public static short GetLowPassFilter_CF(CIO io, ref CmdDebug cmd, short ch, ref int value)
        {
            uint v = 0;
            short err = ReadHex(io, ref cmd, "$" + Protocol.AA(io) + "0" + Ch(ch), ref v);
            if (err == 0) value = (int)v;
            return err;
        }

        /// <summary>$AA0N(data): sets the low-pass filter width of channel ch (4 hex digits).</summary>
        public static short SetLowPassFilter_CF(CIO io, ref CmdDebug cmd, short ch, int value)
        {
            return Send(io, ref cmd, "$" + Protocol.AA(io) + "0" + Ch(ch) + ((ushort)value).ToString("X4"));
        }

        public static short GetFreqTimeout_CF(CIO io, ref CmdDebug cmd, ref short value)
        {
            return ReadBits(io, ref cmd, "T", ref value);
        }

        public static short SetFreqTimeout_CF(CIO io, ref CmdDebug cmd, short value)
        {
            return SetBits(io, ref cmd, "T", value);
        }

        /// <summary>@AAI: the inputs after XOR and after the low-pass filter, as bits and per channel.</summary>
        public static short ReadDI_XOR_LPF(CIO io, ref CmdDebug cmd, ref uint xorBits, ref uint lpfBits, byte[] xorArr, byte[] lpfArr)
        {
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "@" + Protocol.AA(io) + "I", ref body);
            if (err != 0) return err;
            if (body.Length < 4) return (short)ErrorCode.DataError;
            uint x, l;
            if (!uint.TryParse(body.Substring(0, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out x) ||
                !uint.TryParse(body.Substring(2, 2), NumberStyles.HexNumber, CultureInfo.InvariantCulture, out l))
                return (short)ErrorCode.DataError;
            xorBits = x;
            lpfBits = l;
            for (int i = 0; i < xorArr.Length; i++) xorArr[i] = (byte)((x >> i) & 1);
            for (int i = 0; i < lpfArr.Length; i++) lpfArr[i] = (byte)((l >> i) & 1);
            return 0;
        }
        #endregion

        #region alarm, DO, LED
        /// <summary>~AAA: module mode (0: dual limit alarm, 1: alarm management).</summary>
        public static short GetModuleMode_CF(CIO io, ref CmdDebug cmd, ref short mode)
        {
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "~" + Protocol.AA(io) + "A", ref body);
            if (err != 0) return err;
            if (body.Length < 1 || body[0] < '0' || body[0] > '9') return (short)ErrorCode.DataError;
            mode = (short)(body[0] - '0');
            return 0;
        }

        public static short SetModuleMode_CF(CIO io, ref CmdDebug cmd, short mode)
        {
            return Send(io, ref cmd, "~" + Protocol.AA(io) + "A" + mode.ToString());
        }

        /// <summary>@AADI: the alarm state and the two DO bits (type: the module mode).</summary>
        public static short GetOutputAlarmState_CF(CIO io, ref CmdDebug cmd, short type, ref short alarmStatus, byte[] DO)
        {
            if (Protocol.IsModbus(io))
            {
                byte[] bits = null;
                short e = Protocol.ReadBits(io, ref cmd, 1, 0, DO.Length, ref bits);
                if (e == 0) Array.Copy(bits, DO, DO.Length);
                return e;
            }
            string body = string.Empty;
            short err = Protocol.DconBody(io, ref cmd, "@" + Protocol.AA(io) + "DI", ref body);
            if (err != 0) return err;
            if (body.Length < 2) return (short)ErrorCode.DataError;
            int s = Convert.ToInt32(body.Substring(0, 1), 16);
            int o = Convert.ToInt32(body.Substring(1, 1), 16);
            alarmStatus = (short)s;
            for (int i = 0; i < DO.Length; i++) DO[i] = (byte)((o >> i) & 1);
            return 0;
        }

        /// <summary>@AADO0D: sets the DO bits.</summary>
        public static short SetDOOutput_CF(CIO io, ref CmdDebug cmd, byte status)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteBits(io, ref cmd, 0, new byte[] { (byte)(status & 1), (byte)((status >> 1) & 1) });
            return Send(io, ref cmd, "@" + Protocol.AA(io) + "DO0" + (status & 0x0F).ToString("X1"));
        }

        /// <summary>@AACA: clears a latched alarm.</summary>
        public static short ClearAlarmLatch_CF(CIO io, ref CmdDebug cmd)
        {
            return Send(io, ref cmd, "@" + Protocol.AA(io) + "CA");
        }

        /// <summary>@AADA disables the alarm (status 0); @AAEAx enables it: mode 0 x is the
        /// channel bits, mode 1 x is 'M' (momentary) or 'L' (latch).</summary>
        public static short SetAlarmStatus_CF(CIO io, ref CmdDebug cmd, byte type, byte status)
        {
            if (status == 0)
                return Send(io, ref cmd, "@" + Protocol.AA(io) + "DA");
            string x = type == 0 ? status.ToString("X1") : ((char)status).ToString();
            return Send(io, ref cmd, "@" + Protocol.AA(io) + "EA" + x);
        }

        /// <summary>@AARP (ch 0) / @AARA (ch 1): an alarm limit.</summary>
        public static short GetAlarmHiLimit_CF(CIO io, ref CmdDebug cmd, short ch, ref uint limit)
        {
            return ReadHex(io, ref cmd, "@" + Protocol.AA(io) + (ch == 0 ? "RP" : "RA"), ref limit);
        }

        /// <summary>@AAPA(data) (ch 0) / @AASA(data) (ch 1): sets an alarm limit.</summary>
        public static short SetAlarmHiLimit_CF(CIO io, ref CmdDebug cmd, short ch, uint limit)
        {
            return Send(io, ref cmd, "@" + Protocol.AA(io) + (ch == 0 ? "PA" : "SA") + limit.ToString("X8"));
        }

        /// <summary>$AA8: the LED display mode.</summary>
        public static short GetLEDMode_CF(CIO io, ref CmdDebug cmd, ref short mode)
        {
            uint v = 0;
            short err = ReadHex(io, ref cmd, "$" + Protocol.AA(io) + "8", ref v);
            if (err == 0) mode = (short)v;
            return err;
        }

        public static short SetLEDMode_CF(CIO io, ref CmdDebug cmd, short mode)
        {
            return Send(io, ref cmd, "$" + Protocol.AA(io) + "8" + mode.ToString("X1"));
        }

        /// <summary>$AA9(data): shows data on the LED display.</summary>
        public static short SetLEDData_CF(CIO io, ref CmdDebug cmd, string data)
        {
            return Send(io, ref cmd, "$" + Protocol.AA(io) + "9" + data);
        }
        #endregion

        #region encoder
        /// <summary>$AA1NM: sets channel ch's encoder mode (bits 0-1 counting mode, 2 XOR, 3 battery backup).</summary>
        public static short SetEncoderMode_CF(CIO io, ref CmdDebug cmd, short ch, byte mode)
        {
            return Send(io, ref cmd, "$" + Protocol.AA(io) + "1" + Ch(ch) + (mode & 0x0F).ToString("X1"));
        }

        /// <summary>$AA1N -> !AAMZ. index 0-2: channel index's mode bits into mode[0..3] and its
        /// index flag into zFlag[index]; index 3: the index flag of every channel into zFlag.</summary>
        public static short GetEncoderMode_CF(CIO io, ref CmdDebug cmd, short index, byte[] mode, byte[] zFlag)
        {
            int first = index, last = index;
            if (index >= 3) { first = 0; last = io.module.cfCh - 1; }
            for (int ch = first; ch <= last; ch++)
            {
                string body = string.Empty;
                short err = Protocol.DconBody(io, ref cmd, "$" + Protocol.AA(io) + "1" + Ch((short)ch), ref body);
                if (err != 0) return err;
                if (body.Length < 2) return (short)ErrorCode.DataError;
                int m = Convert.ToInt32(body.Substring(0, 1), 16);
                zFlag[ch] = (byte)(body[1] - '0');
                if (index < 3)
                    for (int i = 0; i < 4; i++) mode[i] = (byte)((m >> i) & 1);
            }
            return 0;
        }

        /// <summary>#**: the synchronous latch of every module on the port; a broadcast has no reply.</summary>
        public static short SetSync(CIO io, ref CmdDebug cmd)
        {
            short readCnt = 0, wT = 0;
            string reply = string.Empty;
            if (cmd == null) cmd = new CmdDebug("SetSync");
            short err = IOAPI.doDCONCmd(io, cmd, ref readCnt, "#**", ref reply, ref wT);
            return err == (short)ErrorCode.TimeOut ? (short)0 : err;
        }

        /// <summary>$AA4N: the value of channel ch latched by the last SetSync.</summary>
        public static short GetSync_Encode(CIO io, ref CmdDebug cmd, short ch, ref int value)
        {
            uint v = 0;
            short err = ReadHex(io, ref cmd, "$" + Protocol.AA(io) + "4" + Ch(ch), ref v);
            if (err == 0) value = (int)v;
            return err;
        }
        #endregion
    }
}
