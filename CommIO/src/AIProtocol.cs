/*
 * Analog-input commands: readings, alarms (simple and per channel), the alarm DO, power-on and
 * safe DO values, CJC, temperature offsets, LED display and the other AI settings the parts call.
 * Each member sends the module's DCON command (Modbus where the io's protocol is Modbus and the
 * module has a register for it) and parses the reply into the caller's parameters; it returns 0
 * or an ErrorCode. The ref CmdDebug records the last command and reply.
 * (The bridge and linear-mapping members are in AIProtocol.Bridge.cs.)
 *
 * DCON                                                   Modbus (0-based addresses)
 *   #AA / #AAN    -> >(data)...   read all / channel N      input registers 0.. (fn 4)
 *   $AAA / $AAAN  -> !AAN         sample rate read / set
 *   $AA6 / $AA5VV                 7016 channel select (enabled channel mask 01, 02, 03 = dual)
 *   ~AAZ / ~AAZN  -> !AAN         87017Z single-ended (1) or differential (0) read / set
 *   ~AAW / ~AAWN  -> !AAN         command-receive timeout (soft WDT) read / set
 *   $AA8 / $AA8V  -> !AAV         LED mode read / set;  $AA9(data) LED data
 *   ~AAU / ~AAUF  -> !AAF         display format (C or F) read / set
 *   ~AAK(TT)(A)(B)(C)             user-defined type code coefficients
 *   ~AA4P/~AA4S   -> !AA(hex)     DO power-on / safe value  coils 256.. / 288.. (fn 1, 15)
 *   ~AA5P/~AA5S(hex)              set them
 *   @AADI         -> !AASOOII     alarm mode S (0 off, 1 momentary, 2 latch), DO, DI
 *   @AADO(hex)    -> !AA          set the alarm DO                              coils 0.. (fn 1, 5, 15)
 *   @AAEAT / @AADA / @AACA        enable simple alarm (T = M or L) / disable / clear latch
 *   @AAHI(data) / @AALO(data)     simple high / low limit;  @AARH / @AARL -> !AA(data)
 *   @AAHI(data)CiTDdd / @AALO..   channel i limit, alarm type T (M/L), mapped DO dd (FF none)
 *   @AARHCi / @AARLCi -> !AA(data)Tdd   read them;  @AADHCi / @AADLCi disable;  @AACHCi / @AACLCi clear latch
 *   @AARMd        -> !AAHHHHLLLL  channels whose high / low alarm drives DO d (bit masks)
 *   @AARA[d]      -> !AAHHHHLLLL  channels whose high / low alarm is on (of DO d, or all)
 *   $AA3          -> >(data)      CJC temperature
 *   ~AAE / ~AAEV  -> !AAV         CJC enabled (1) / disabled (0)
 *   $AA9 / $AA9SNNNN              module CJC offset, S sign, NNNN hex in 0.01 degree
 *   $AA9Ci / $AA9CiSNNNN          channel i's CJC offset (0.1 degree on 18-type modules, else 0.01)
 *   $AAXCi / $AAXCiSNNNN          channel i's temperature offset in 0.1 degree
 * A module answers ?AA to a command for a channel it does not have (ErrorCode.ResultStrCheckError).
 */
using System;
using System.Globalization;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        #region Helpers
        /// <summary>Full scale of each type code (volts, mA or degrees), for the hex data format.</summary>
        private static float FullScale(short typeCode)
        {
            switch (typeCode)
            {
                case 0: return 0.015f;
                case 1: return 0.05f;
                case 2: return 0.1f;
                case 3: case 11: return 0.5f;
                case 4: case 10: return 1f;
                case 5: return 2.5f;
                case 6: case 7: case 13: case 26: return 20f;
                case 8: case 30: return 10f;
                case 9: return 5f;
                case 12: return 0.15f;
                case 14: return 760f;
                case 15: return 1372f;
                case 16: return 400f;
                case 17: return 1000f;
                case 18: case 19: return 1768f;
                case 20: return 1820f;
                case 21: return 1300f;
                case 22: return 2320f;
                case 23: return 800f;
                case 24: return 100f;
                case 25: return 900f;
                case 27: return 150f;
                case 28: return 50f;
                default: return 1f;
            }
        }

        private static int EnginSize(short typeCode)
        {
            int size = typeCode >= 0 && typeCode < Var.gMEnginSize.Length ? Var.gMEnginSize[typeCode] : 0;
            return size > 0 ? size : 1000;
        }

        /// <summary>A value in DCON engineering format: sign, five digits and the type's decimals, e.g. +05.000.</summary>
        private static string EngData(float value, short typeCode)
        {
            int decimals = (int)Math.Round(Math.Log10(EnginSize(typeCode)));
            if (decimals < 0) decimals = 0;
            if (decimals > 4) decimals = 4;
            string digits = Math.Abs(value).ToString("F" + decimals, CultureInfo.InvariantCulture);
            int width = decimals > 0 ? 6 : 5;
            return (value < 0 ? "-" : "+") + digits.PadLeft(width, '0');
        }

        private static bool ParseFloat(string s, ref float value)
        {
            return float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
        }

        /// <summary>Signed 0.01 / 0.1 unit offset: SNNNN (sign and four hex digits).</summary>
        private static string SignedHex(short value)
        {
            return (value < 0 ? "-" : "+") + Math.Abs((int)value).ToString("X4");
        }

        private static short ParseSignedHex(string body, float unit, ref float value)
        {
            if (body.Length < 5 || (body[0] != '+' && body[0] != '-')) return (short)ErrorCode.DataError;
            try
            {
                int n = Convert.ToInt32(body.Substring(1, 4), 16);
                value = (body[0] == '-' ? -n : n) * unit;
                return 0;
            }
            catch (Exception) { return (short)ErrorCode.DataError; }
        }

        private static short ParseDigit(string body, ref short value)
        {
            if (body.Length < 1) return (short)ErrorCode.DataError;
            try { value = Convert.ToInt16(body.Substring(0, 1), 16); return 0; }
            catch (Exception) { return (short)ErrorCode.DataError; }
        }

        private static string Ch(short chIndex)
        {
            return "C" + chIndex.ToString("X");
        }

        private static short Send(CIO io, ref CmdDebug cmd, string command)
        {
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, command, ref reply);
        }

        private static short Body(CIO io, ref CmdDebug cmd, string command, ref string body)
        {
            return Protocol.DconBody(io, ref cmd, command, ref body);
        }

        private static string At(CIO io) { return "@" + Protocol.AA(io); }
        private static string Dollar(CIO io) { return "$" + Protocol.AA(io); }
        private static string Tilde(CIO io) { return "~" + Protocol.AA(io); }

        private static void ToBits(int value, byte[] bits)
        {
            if (bits == null) return;
            for (int i = 0; i < bits.Length && i < 32; i++) bits[i] = (byte)((value >> i) & 1);
        }

        /// <summary>Two hex masks of four digits each: HHHHLLLL.</summary>
        private static short ParseMasks(string body, ref short hiValue, ref short loValue, byte[] hiCh, byte[] loCh)
        {
            if (body.Length < 8) return (short)ErrorCode.DataError;
            try
            {
                hiValue = (short)Convert.ToUInt16(body.Substring(0, 4), 16);
                loValue = (short)Convert.ToUInt16(body.Substring(4, 4), 16);
            }
            catch (Exception) { return (short)ErrorCode.DataError; }
            ToBits((ushort)hiValue, hiCh);
            ToBits((ushort)loValue, loCh);
            return 0;
        }
        #endregion

        #region Readings
        /// <summary>
        /// #AAN (#AA when chIndex is -1: the first value, a 7016 in single-channel mode). dataFormat
        /// 0 engineering, 1 % of FSR, 2 two's complement hex (aiHVal, and aiFVal scaled to the type's
        /// full scale), 3 ohms. Modbus: input register chIndex, scaled by the type's engineering size.
        /// </summary>
        public static short ReadAI(CIO io, ref CmdDebug cmd, short chIndex, short dataFormat, short typeCode, ref float aiFVal, ref short aiHVal)
        {
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = null;
                short err = Protocol.ReadRegisters(io, ref cmd, 4, chIndex < 0 ? 0 : chIndex, 1, ref regs);
                if (err != 0) return err;
                aiHVal = (short)regs[0];
                if (dataFormat == 2) aiFVal = aiHVal * FullScale(typeCode) / (aiHVal < 0 ? 32768f : 32767f);
                else aiFVal = (float)aiHVal / EnginSize(typeCode);
                return 0;
            }
            string reply = string.Empty;
            string command = "#" + Protocol.AA(io) + (chIndex < 0 ? "" : chIndex.ToString("X"));
            short e = Protocol.Dcon(io, ref cmd, command, ref reply);
            if (e != 0) return e;
            if (reply[0] != '>') return (short)ErrorCode.ResultStrCheckError;
            string data = reply.Substring(1);
            if (dataFormat == 2)
            {
                if (data.Length < 4) return (short)ErrorCode.DataError;
                try { aiHVal = (short)Convert.ToUInt16(data.Substring(0, 4), 16); }
                catch (Exception) { return (short)ErrorCode.DataError; }
                aiFVal = aiHVal * FullScale(typeCode) / (aiHVal < 0 ? 32768f : 32767f);
                return 0;
            }
            int end = data.IndexOfAny(new char[] { '+', '-' }, 1);
            if (end > 0) data = data.Substring(0, end);
            if (!ParseFloat(data, ref aiFVal)) return (short)ErrorCode.DataError;
            aiHVal = (short)Math.Round(aiFVal * EnginSize(typeCode));
            return 0;
        }
        #endregion

        #region Module settings
        public static short SetSampleConfig_AI(CIO io, ref CmdDebug cmd, short sampleIndex)
        {
            return Send(io, ref cmd, Dollar(io) + "A" + sampleIndex.ToString("X"));
        }

        public static short GetSampleConfig_AI(CIO io, ref CmdDebug cmd, ref short sampleIndex)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Dollar(io) + "A", ref body);
            if (err != 0) return err;
            return ParseDigit(body, ref sampleIndex);
        }

        public static short GetSampleConfig_AI(CIO io, ref CmdDebug cmd, ref byte sampleIndex)
        {
            short value = 0;
            short err = GetSampleConfig_AI(io, ref cmd, ref value);
            if (err == 0) sampleIndex = (byte)value;
            return err;
        }

        /// <summary>7016: measure channel chIndex only ($AA5VV with that channel's bit).</summary>
        public static short Set7016ChannelSelect(CIO io, ref CmdDebug cmd, short chIndex)
        {
            return Send(io, ref cmd, Dollar(io) + "5" + (1 << chIndex).ToString("X2"));
        }

        /// <summary>7016: both channels ($AA503).</summary>
        public static short Set7016DualChannel(CIO io, ref CmdDebug cmd)
        {
            return Send(io, ref cmd, Dollar(io) + "503");
        }

        /// <summary>$AA6: 0 channel 0 only, 1 channel 1 only, 2 both.</summary>
        public static short Get7016ChannelSelect(CIO io, ref CmdDebug cmd, ref short chIndex)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Dollar(io) + "6", ref body);
            if (err != 0) return err;
            int mask;
            try { mask = Convert.ToInt32(body, 16); }
            catch (Exception) { return (short)ErrorCode.DataError; }
            chIndex = (short)((mask & 3) == 3 ? 2 : ((mask & 2) != 0 ? 1 : 0));
            return 0;
        }

        public static short Set17ZSingleEnded(CIO io, ref CmdDebug cmd, byte singleEnded)
        {
            return Send(io, ref cmd, Tilde(io) + "Z" + singleEnded.ToString());
        }

        public static short Get17ZSingleEnded(CIO io, ref CmdDebug cmd, ref byte singleEnded)
        {
            string body = string.Empty;
            short value = 0;
            short err = Body(io, ref cmd, Tilde(io) + "Z", ref body);
            if (err == 0) err = ParseDigit(body, ref value);
            if (err == 0) singleEnded = (byte)value;
            return err;
        }

        public static short SetSoftWDT(CIO io, ref CmdDebug cmd, short enable)
        {
            return Send(io, ref cmd, Tilde(io) + "W" + (enable != 0 ? "1" : "0"));
        }

        public static short GetSoftWDT(CIO io, ref CmdDebug cmd, ref short enable)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Tilde(io) + "W", ref body);
            if (err != 0) return err;
            return ParseDigit(body, ref enable);
        }

        /// <summary>$AA8V: the LED mode V; ledFormat (Modbus 7033 only) is not part of the DCON command.</summary>
        public static short SetLEDMode(CIO io, ref CmdDebug cmd, short mode, short ledFormat)
        {
            return Send(io, ref cmd, Dollar(io) + "8" + mode.ToString("X"));
        }

        public static short GetLEDMode(CIO io, ref CmdDebug cmd, ref short mode, ref short ledFormat)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Dollar(io) + "8", ref body);
            if (err != 0) return err;
            return ParseDigit(body, ref mode);
        }

        public static short SetLEDData(CIO io, ref CmdDebug cmd, string data)
        {
            return Send(io, ref cmd, Dollar(io) + "9" + data);
        }

        public static short SetDisplayFormat(CIO io, ref CmdDebug cmd, string format)
        {
            return Send(io, ref cmd, Tilde(io) + "U" + format);
        }

        /// <summary>~AAU: 1 for degrees F, 0 for C.</summary>
        public static short GetDisplayFormat(CIO io, ref CmdDebug cmd, ref short format)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Tilde(io) + "U", ref body);
            if (err != 0) return err;
            if (body.Length < 1) return (short)ErrorCode.DataError;
            format = (short)(body[0] == 'F' ? 1 : 0);
            return 0;
        }

        public static short SetUserDefineTypeCode(CIO io, ref CmdDebug cmd, byte typeCode, string hexA, string hexB, string hexC)
        {
            return Send(io, ref cmd, Tilde(io) + "K" + typeCode.ToString("X2") + hexA + hexB + hexC);
        }
        #endregion

        #region DO of AI modules: power-on / safe values, output and state
        private static string DOHex(CIO io, int value)
        {
            return value.ToString(io.module.doCh > 8 ? "X4" : "X2");
        }

        private static byte[] Bits(int value, int count)
        {
            byte[] bits = new byte[count];
            ToBits(value, bits);
            return bits;
        }

        private static int FromBits(byte[] bits)
        {
            int v = 0;
            for (int i = 0; i < bits.Length && i < 32; i++) if (bits[i] != 0) v |= 1 << i;
            return v;
        }

        private static short GetDOValue(CIO io, ref CmdDebug cmd, char kind, ref ushort value)
        {
            if (Protocol.IsModbus(io))
            {
                byte[] bits = null;
                short e = Protocol.ReadBits(io, ref cmd, 1, kind == 'P' ? 256 : 288, io.module.doCh, ref bits);
                if (e == 0) value = (ushort)FromBits(bits);
                return e;
            }
            string body = string.Empty;
            short err = Body(io, ref cmd, Tilde(io) + "4" + kind, ref body);
            if (err != 0) return err;
            try { value = body.Length == 0 ? (ushort)0 : Convert.ToUInt16(body, 16); }
            catch (Exception) { return (short)ErrorCode.DataError; }
            return 0;
        }

        private static short SetDOValue(CIO io, ref CmdDebug cmd, char kind, ushort value)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteBits(io, ref cmd, kind == 'P' ? 256 : 288, Bits(value, io.module.doCh));
            return Send(io, ref cmd, Tilde(io) + "5" + kind + DOHex(io, value));
        }

        public static short SetPower_Safe_AI(CIO io, ref CmdDebug cmd, ushort powerOn, ushort safe)
        {
            short err = SetDOValue(io, ref cmd, 'P', powerOn);
            if (err != 0) return err;
            return SetDOValue(io, ref cmd, 'S', safe);
        }

        public static short GetPower_Safe_AI(CIO io, ref CmdDebug cmd, ref ushort powerOn, ref ushort safe)
        {
            short err = GetDOValue(io, ref cmd, 'P', ref powerOn);
            if (err != 0) return err;
            return GetDOValue(io, ref cmd, 'S', ref safe);
        }

        /// <summary>@AADI: alarm mode (0 disabled, 1 momentary, 2 latch), DO and DI state.</summary>
        public static short GetSimpleAI_AlarmStatus_DIO(CIO io, ref CmdDebug cmd, ref short alarmMode, ref short doValue, ref short diValue)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, At(io) + "DI", ref body);
            if (err != 0) return err;
            if (body.Length < 5) return (short)ErrorCode.DataError;
            try
            {
                alarmMode = Convert.ToInt16(body.Substring(0, 1), 16);
                doValue = Convert.ToInt16(body.Substring(1, 2), 16);
                diValue = Convert.ToInt16(body.Substring(3, 2), 16);
            }
            catch (Exception) { return (short)ErrorCode.DataError; }
            return 0;
        }

        /// <summary>The alarm DO state (@AADI; Modbus coils 0..), one 0/1 byte per DO in doBit.</summary>
        public static short GetMulti_AI_DOStatus(CIO io, ref CmdDebug cmd, ref short doValue, byte[] doBit)
        {
            if (Protocol.IsModbus(io))
            {
                byte[] bits = null;
                short e = Protocol.ReadBits(io, ref cmd, 1, 0, io.module.doCh, ref bits);
                if (e != 0) return e;
                doValue = (short)FromBits(bits);
                ToBits(doValue, doBit);
                return 0;
            }
            short mode = 0, di = 0;
            short err = GetSimpleAI_AlarmStatus_DIO(io, ref cmd, ref mode, ref doValue, ref di);
            if (err == 0) ToBits(doValue, doBit);
            return err;
        }

        /// <summary>
        /// @AADO(hex): all DO when doIndex is -1, else DO doIndex set to value with the others kept
        /// (read by @AADI first). Modbus: coils 0.. (fn 15) or coil doIndex (fn 5).
        /// </summary>
        public static short SetAI_DOOutput(CIO io, ref CmdDebug cmd, short doIndex, short value)
        {
            if (Protocol.IsModbus(io))
            {
                if (doIndex < 0) return Protocol.WriteBits(io, ref cmd, 0, Bits(value, io.module.doCh));
                byte[] reply = null;
                return Protocol.ModbusCmd(io, ref cmd, 5, new byte[] { 0, (byte)doIndex, (byte)(value != 0 ? 0xFF : 0), 0 }, ref reply);
            }
            int all = value;
            if (doIndex >= 0)
            {
                short mode = 0, doValue = 0, di = 0;
                short err = GetSimpleAI_AlarmStatus_DIO(io, ref cmd, ref mode, ref doValue, ref di);
                if (err != 0) return err;
                all = value != 0 ? (doValue | (1 << doIndex)) : (doValue & ~(1 << doIndex));
            }
            return Send(io, ref cmd, At(io) + "DO" + ((byte)all).ToString("X2"));
        }
        #endregion

        #region Alarms
        private static string HL(short hilo) { return hilo == 1 ? "H" : "L"; }

        /// <summary>@AADA (chIndex -1), or @AADHCi / @AADLCi for one channel's high / low alarm.</summary>
        public static short DisableAI_Alarm(CIO io, ref CmdDebug cmd, short hilo, short chIndex)
        {
            if (chIndex < 0) return Send(io, ref cmd, At(io) + "DA");
            return Send(io, ref cmd, At(io) + "D" + HL(hilo) + Ch(chIndex));
        }

        /// <summary>@AAEAT: alarm type T, "M" momentary or "L" latch.</summary>
        public static short EnableSimpleAI_Alarm(CIO io, ref CmdDebug cmd, string mode)
        {
            return Send(io, ref cmd, At(io) + "EA" + mode);
        }

        /// <summary>@AAHI(data) / @AALO(data), with Ci for one channel (chIndex >= 0).</summary>
        public static short SetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short chIndex, short typeCode, short hilo, float limit)
        {
            return Send(io, ref cmd, At(io) + (hilo == 1 ? "HI" : "LO") + EngData(limit, typeCode) + (chIndex < 0 ? "" : Ch(chIndex)));
        }

        /// <summary>@AARH / @AARL (Ci for one channel): the limit in engineering format.</summary>
        public static short GetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short chIndex, short hilo, ref float limit)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, At(io) + "R" + HL(hilo) + (chIndex < 0 ? "" : Ch(chIndex)), ref body);
            if (err != 0) return err;
            if (body.Length < 2) return (short)ErrorCode.DataError;
            int end = body.IndexOfAny("+-DML".ToCharArray(), 1);
            if (!ParseFloat(end > 0 ? body.Substring(0, end) : body, ref limit)) return (short)ErrorCode.DataError;
            return 0;
        }

        /// <summary>@AACA (chIndex -1), or @AACHCi / @AACLCi.</summary>
        public static short ClearAI_AlarmLatch(CIO io, ref CmdDebug cmd, short hilo, short chIndex)
        {
            if (chIndex < 0) return Send(io, ref cmd, At(io) + "CA");
            return Send(io, ref cmd, At(io) + "C" + HL(hilo) + Ch(chIndex));
        }

        /// <summary>
        /// @AAHI(data)CiTDdd / @AALO(data)CiTDdd: channel i's high / low limit, alarm type T (M or L)
        /// and the DO dd it drives (FF: none).
        /// </summary>
        public static short SetMultiAI_ChAlarmSetting_HiLo(CIO io, ref CmdDebug cmd, short hilo, float limit, short chIndex, string mode, short doCh, short typeCode)
        {
            string dd = doCh < 0 ? "FF" : ((byte)doCh).ToString("X2");
            return Send(io, ref cmd, At(io) + (hilo == 1 ? "HI" : "LO") + EngData(limit, typeCode) + Ch(chIndex) + mode + "D" + dd);
        }

        /// <summary>@AARHCi / @AARLCi -> !AA(data)Tdd: limit, mode (0 D, 1 M, 2 L) and DO (-1 none).</summary>
        public static short GetMultiAI_ChAlarmSetting_HiLo(CIO io, ref CmdDebug cmd, short hilo, short chIndex, ref float limit, ref short mode, ref short doCh)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, At(io) + "R" + HL(hilo) + Ch(chIndex), ref body);
            if (err != 0) return err;
            int t = body.IndexOfAny("DML".ToCharArray());
            if (t < 1 || body.Length < t + 3) return (short)ErrorCode.DataError;
            if (!ParseFloat(body.Substring(0, t), ref limit)) return (short)ErrorCode.DataError;
            mode = (short)"DML".IndexOf(body[t]);
            byte dd = 0;
            if (Protocol.HexByte(body, t + 1, ref dd) != 0) return (short)ErrorCode.DataError;
            doCh = dd == 0xFF ? (short)-1 : dd;
            return 0;
        }

        /// <summary>@AARMd: the channels whose high / low alarm drives DO d.</summary>
        public static short GetAIAlarmDOCh_HiLo(CIO io, ref CmdDebug cmd, short doIndex, ref short hiValue, ref short loValue, byte[] hiCh, byte[] loCh)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, At(io) + "RM" + doIndex.ToString("X"), ref body);
            if (err != 0) return err;
            return ParseMasks(body, ref hiValue, ref loValue, hiCh, loCh);
        }

        /// <summary>@AARAd (@AARA for doIndex -1): the channels whose high / low alarm is on.</summary>
        public static short GetAIAlarmON_HiLo(CIO io, ref CmdDebug cmd, short doIndex, ref short hiValue, ref short loValue, byte[] hiCh, byte[] loCh)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, At(io) + "RA" + (doIndex < 0 ? "" : doIndex.ToString("X")), ref body);
            if (err != 0) return err;
            return ParseMasks(body, ref hiValue, ref loValue, hiCh, loCh);
        }
        #endregion

        #region CJC and temperature offsets
        /// <summary>~AAEV: 1 enables the CJC, 0 disables it.</summary>
        public static short SetCJCStatus(CIO io, ref CmdDebug cmd, short status)
        {
            return Send(io, ref cmd, Tilde(io) + "E" + (status != 0 ? "1" : "0"));
        }

        public static short GetCJCStatus(CIO io, ref CmdDebug cmd, ref short status)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Tilde(io) + "E", ref body);
            if (err != 0) return err;
            return ParseDigit(body, ref status);
        }

        /// <summary>$AA3 -> >(data): the CJC temperature in degrees.</summary>
        public static short GetCJCTemp(CIO io, ref CmdDebug cmd, ref float temperature)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Dollar(io) + "3", ref body);
            if (err != 0) return err;
            if (!ParseFloat(body, ref temperature)) return (short)ErrorCode.DataError;
            return 0;
        }

        /// <summary>Unit of a CJC offset count: 0.01 degree for the module, 0.1 for a channel of an 18-type module.</summary>
        private static float CJCUnit(CIO io, short chIndex)
        {
            return chIndex >= 0 && io.module.ID != null && io.module.ID.IndexOf("18") >= 0 ? 0.1f : 0.01f;
        }

        /// <summary>$AA9SNNNN (module, chIndex -1) or $AA9CiSNNNN: the offset in counts of CJCUnit.</summary>
        public static short SetCJCOffset(CIO io, ref CmdDebug cmd, short chIndex, short offset)
        {
            return Send(io, ref cmd, Dollar(io) + "9" + (chIndex < 0 ? "" : Ch(chIndex)) + SignedHex(offset));
        }

        /// <summary>$AA9 / $AA9Ci -> !AASNNNN: the offset in degrees.</summary>
        public static short GetCJCOffset(CIO io, ref CmdDebug cmd, short chIndex, ref float offset)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Dollar(io) + "9" + (chIndex < 0 ? "" : Ch(chIndex)), ref body);
            if (err != 0) return err;
            return ParseSignedHex(body, CJCUnit(io, chIndex), ref offset);
        }

        /// <summary>$AAXCiSNNNN: channel i's temperature offset in 0.1 degree.</summary>
        public static short SetTemperatureOffset(CIO io, ref CmdDebug cmd, short chIndex, short offset)
        {
            return Send(io, ref cmd, Dollar(io) + "X" + Ch(chIndex) + SignedHex(offset));
        }

        /// <summary>$AAXCi -> !AASNNNN: the offset in degrees.</summary>
        public static short GetTemperatureOffset(CIO io, ref CmdDebug cmd, short chIndex, ref float offset)
        {
            string body = string.Empty;
            short err = Body(io, ref cmd, Dollar(io) + "X" + Ch(chIndex), ref body);
            if (err != 0) return err;
            return ParseSignedHex(body, 0.1f, ref offset);
        }
        #endregion
    }
}
