/*
 * Analog-output commands (Config_AO, 005; the strain gauge's excitation output, 040).
 * A single-output module (io.module.aoCh <= 1, or chIndex < 0) takes its commands without a channel digit.
 * dataFormat: 0 engineering (+05.000), 1 percent of span (+050.00), 2 two's complement hex.
 *
 * DCON:                                    Modbus (holding registers 4xxxx, offsets from 0):
 *   #AA(data) / #AAN(data) write  -> >       0+N   output (16-bit raw or engineering x1000)
 *   $AA8 / $AA8N  readback        -> !AA(data)  input register 0+N
 *   $AA6 / $AA6N  last written    -> !AA(data)  0+N
 *   $AA4 / $AA4N  current -> power-on -> !AA    64+N  power-on value
 *   $AA7 / $AA7N  read power-on   -> !AA(data)  64+N
 *   ~AA5S / ~AA5N current -> safe -> !AA        96+N  safe value
 *   ~AA4S / ~AA4N read safe       -> !AA(data)  96+N
 *   $AA9NTS set type T, slew S    -> !AA        256+N type code, 288+N slew rate
 *   $AA9N read type and slew      -> !AATS      256+N, 288+N
 *   $AAB open-wire status         -> !AAhh      discrete inputs 128+N
 */
using System;
using System.Globalization;

namespace LANNOTRA
{
    public static class AOProtocol
    {
        static bool Single(CIO io, short chIndex)
        {
            return chIndex < 0 || io.module.aoCh <= 1;
        }

        static string Ch(CIO io, short chIndex)
        {
            return Single(io, chIndex) ? string.Empty : chIndex.ToString("X1");
        }

        static int Reg(short chIndex)
        {
            return chIndex < 0 ? 0 : chIndex;
        }

        /// <summary>The DCON data field of a value in the given format.</summary>
        static string ToData(short dataFormat, float fVal, int hexVal)
        {
            switch (dataFormat)
            {
                case 1: return fVal.ToString("+000.00;-000.00", CultureInfo.InvariantCulture);
                case 2: return ((ushort)hexVal).ToString("X4");
                default: return fVal.ToString("+00.000;-00.000", CultureInfo.InvariantCulture);
            }
        }

        /// <summary>Parses a DCON data field into the float and the raw (hex format) value.</summary>
        static short FromData(short dataFormat, string body, ref float fVal, ref int hexVal)
        {
            try
            {
                if (dataFormat == 2)
                {
                    hexVal = (short)Convert.ToUInt16(body, 16);
                    fVal = hexVal;
                }
                else
                    fVal = float.Parse(body, NumberStyles.Float, CultureInfo.InvariantCulture);
                return 0;
            }
            catch (Exception) { return (short)ErrorCode.DataError; }
        }

        /// <summary>A Modbus register value in the io's format: raw for hex, engineering x1000 otherwise.</summary>
        static void FromRegister(short dataFormat, ushort reg, ref float fVal, ref int hexVal)
        {
            hexVal = (short)reg;
            fVal = dataFormat == 2 ? hexVal : hexVal / 1000f;
        }

        static short ReadValue(CIO io, ref CmdDebug cmd, string dcon, byte function, int offset, short dataFormat, ref float fVal, ref int hexVal)
        {
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = null;
                short err = Protocol.ReadRegisters(io, ref cmd, function, offset, 1, ref regs);
                if (err == 0) FromRegister(dataFormat, regs[0], ref fVal, ref hexVal);
                return err;
            }
            string body = string.Empty;
            short st = Protocol.DconBody(io, ref cmd, dcon, ref body);
            if (st != 0) return st;
            return FromData(dataFormat, body, ref fVal, ref hexVal);
        }

        /// <summary>Modbus: copies the output register of a channel to another register (power-on, safe).</summary>
        static short CopyOutput(CIO io, ref CmdDebug cmd, short chIndex, int target)
        {
            ushort[] regs = null;
            short err = Protocol.ReadRegisters(io, ref cmd, 3, Reg(chIndex), 1, ref regs);
            if (err != 0) return err;
            return Protocol.WriteRegisters(io, ref cmd, target + Reg(chIndex), regs);
        }

        /// <summary>#AA(data) or #AAN(data): outputs a value. Modbus writes hexVal (raw or engineering) to the output register.</summary>
        public static short Write_AO(CIO io, ref CmdDebug cmd, short chIndex, short dataFormat, float fVal, int hexVal)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteRegisters(io, ref cmd, Reg(chIndex), new ushort[] { (ushort)hexVal });
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "#" + Protocol.AA(io) + Ch(io, chIndex) + ToData(dataFormat, fVal, hexVal), ref reply);
        }

        /// <summary>$AA8(N): the output the module reads back.</summary>
        public static short Read_AO(CIO io, ref CmdDebug cmd, short chIndex, short dataFormat, ref float fVal, ref int hexVal)
        {
            return ReadValue(io, ref cmd, "$" + Protocol.AA(io) + "8" + Ch(io, chIndex), 4, Reg(chIndex), dataFormat, ref fVal, ref hexVal);
        }

        /// <summary>$AA6(N): the last value written to the output.</summary>
        public static short Read_LastAO(CIO io, ref CmdDebug cmd, short chIndex, short dataFormat, ref float fVal, ref int hexVal)
        {
            return ReadValue(io, ref cmd, "$" + Protocol.AA(io) + "6" + Ch(io, chIndex), 3, Reg(chIndex), dataFormat, ref fVal, ref hexVal);
        }

        /// <summary>$AA4(N): the present output becomes the power-on value.</summary>
        public static short SetPowerOn_AO(CIO io, ref CmdDebug cmd, short dataFormat, short chIndex)
        {
            if (Protocol.IsModbus(io)) return CopyOutput(io, ref cmd, chIndex, 64);
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "4" + Ch(io, chIndex), ref reply);
        }

        /// <summary>Outputs value, then makes it the power-on value ($AA4).</summary>
        public static short SetPowerOn_AO(CIO io, ref CmdDebug cmd, short chIndex, short dataFormat, short retChannel, float value)
        {
            short st = Write_AO(io, ref cmd, chIndex, dataFormat, value, (int)(value * 1000));
            if (st != 0) return st;
            return SetPowerOn_AO(io, ref cmd, dataFormat, chIndex);
        }

        /// <summary>$AA7(N): the power-on value.</summary>
        public static short GetPowerOn_AO(CIO io, ref CmdDebug cmd, short dataFormat, short chIndex, ref float fVal, ref int hexVal)
        {
            return ReadValue(io, ref cmd, "$" + Protocol.AA(io) + "7" + Ch(io, chIndex), 3, 64 + Reg(chIndex), dataFormat, ref fVal, ref hexVal);
        }

        /// <summary>~AA5S or ~AA5N: the present output becomes the safe value (output on a host watchdog timeout).</summary>
        public static short SetSafeValue_AO(CIO io, ref CmdDebug cmd, short dataFormat, short chIndex)
        {
            if (Protocol.IsModbus(io)) return CopyOutput(io, ref cmd, chIndex, 96);
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "~" + Protocol.AA(io) + "5" + (Single(io, chIndex) ? "S" : Ch(io, chIndex)), ref reply);
        }

        /// <summary>~AA4S or ~AA4N: the safe value.</summary>
        public static short GetSafeValue_AO(CIO io, ref CmdDebug cmd, short dataFormat, short chIndex, ref float fVal, ref int hexVal)
        {
            return ReadValue(io, ref cmd, "~" + Protocol.AA(io) + "4" + (Single(io, chIndex) ? "S" : Ch(io, chIndex)), 3, 96 + Reg(chIndex), dataFormat, ref fVal, ref hexVal);
        }

        /// <summary>
        /// $AA9NTS: a channel's type code and slew rate (one hex digit each). A single-output module
        /// takes its type code as two hex digits ($AA9TTS); Modbus with chIndex &lt; 0 sets every output channel.
        /// </summary>
        public static short SetAOTypeSlew(CIO io, ref CmdDebug cmd, short chIndex, byte typeCode, byte slewRate)
        {
            if (Protocol.IsModbus(io))
            {
                int n = chIndex < 0 ? Math.Max((int)io.module.aoCh, 1) : 1;
                ushort[] types = new ushort[n], slews = new ushort[n];
                for (int i = 0; i < n; i++) { types[i] = typeCode; slews[i] = slewRate; }
                short err = Protocol.WriteRegisters(io, ref cmd, 256 + Reg(chIndex), types);
                if (err != 0) return err;
                return Protocol.WriteRegisters(io, ref cmd, 288 + Reg(chIndex), slews);
            }
            string reply = string.Empty;
            string tt = Single(io, chIndex) ? typeCode.ToString("X2") : Ch(io, chIndex) + (typeCode & 0x0F).ToString("X1");
            return Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "9" + tt + (slewRate & 0x0F).ToString("X1"), ref reply);
        }

        /// <summary>$AA9N: a channel's type code and slew rate (reply !AATS).</summary>
        public static short GetAOTypeSlew(CIO io, ref CmdDebug cmd, short chIndex, ref byte typeCode, ref byte slewRate)
        {
            if (Protocol.IsModbus(io))
            {
                ushort[] t = null, s = null;
                short err = Protocol.ReadRegisters(io, ref cmd, 3, 256 + Reg(chIndex), 1, ref t);
                if (err == 0) err = Protocol.ReadRegisters(io, ref cmd, 3, 288 + Reg(chIndex), 1, ref s);
                if (err != 0) return err;
                typeCode = (byte)t[0];
                slewRate = (byte)s[0];
                return 0;
            }
            string body = string.Empty;
            short st = Protocol.DconBody(io, ref cmd, "$" + Protocol.AA(io) + "9" + Ch(io, chIndex), ref body);
            if (st != 0) return st;
            try
            {
                typeCode = Convert.ToByte(body.Substring(0, body.Length - 1), 16);
                slewRate = Convert.ToByte(body.Substring(body.Length - 1), 16);
            }
            catch (Exception) { return (short)ErrorCode.DataError; }
            return 0;
        }

        /// <summary>$AAB: open-wire bits of the current outputs; bitArr gets one byte per channel (1 = open).</summary>
        public static short GetChWiringStatus(CIO io, ref CmdDebug cmd, ref uint wiring, byte[] bitArr)
        {
            int n = bitArr != null ? bitArr.Length : io.module.aoCh;
            if (Protocol.IsModbus(io))
            {
                byte[] bits = null;
                short err = Protocol.ReadBits(io, ref cmd, 2, 128, n, ref bits);
                if (err != 0) return err;
                wiring = 0;
                for (int i = 0; i < n; i++) wiring |= (uint)bits[i] << i;
            }
            else
            {
                string body = string.Empty;
                short st = Protocol.DconBody(io, ref cmd, "$" + Protocol.AA(io) + "B", ref body);
                if (st != 0) return st;
                try { wiring = Convert.ToUInt32(body, 16); }
                catch (Exception) { return (short)ErrorCode.DataError; }
            }
            if (bitArr != null)
                for (int i = 0; i < bitArr.Length; i++) bitArr[i] = (byte)((wiring >> i) & 1);
            return 0;
        }
    }
}
