/*
 * The strain-gauge module's bridge and linear-mapping commands (040 frmStrain_Gauge).
 *
 * DCON (reply bodies after !AA):
 *   $AAHB            read the bridge setting     -> VV  (hex; bit n set: channel n is a half bridge)
 *   $AAHBVV          set the bridge setting      -> (empty)
 *   $AAMS            read linear mapping status  -> V   (0 disabled, 1 enabled)
 *   $AAMSV           enable (1) / disable (0)    -> (empty)
 *   $AAMVck          read one mapping value      -> (data)
 *   $AAMVck(data)    set one mapping value       -> (empty)
 *       c: channel digit; k: 0 source low (a), 1 source high (b), 2 target low (c), 3 target high (d);
 *       data: a signed engineering value in the format of the channel's type code:
 *       type 0, 1, 6 (+-15 mV, +-50 mV, +-20 mA) "+dd.ddd"; 2, 3 (+-100 mV, +-500 mV) "+ddd.dd";
 *       4, 5 (+-1 V, +-2.5 V) "+d.dddd" (more integer digits where the value needs them).
 * Modbus (holding registers, function 0x03 read, 0x10 write):
 *   480 bridge setting (bits as above), 481 linear mapping status,
 *   482 + 4*ch + k the mapping values, signed 16-bit integers (the module's integer data format).
 */
using System;
using System.Globalization;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        const int RegBridge = 480, RegLinearStatus = 481, RegLinearMap = 482;

        /// <summary>The bridge setting: bit n set when channel n is wired as a half bridge.</summary>
        public static short GetAI_Bridge(CIO io, ref CmdDebug cmd, ref short value)
        {
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = null;
                short err = Protocol.ReadRegisters(io, ref cmd, 0x03, RegBridge, 1, ref regs);
                if (err == 0) value = (short)regs[0];
                return err;
            }
            string body = string.Empty;
            short ret = Protocol.DconBody(io, ref cmd, "$" + Protocol.AA(io) + "HB", ref body);
            if (ret != 0) return ret;
            byte b = 0;
            ret = Protocol.HexByte(body, 0, ref b);
            if (ret == 0) value = b;
            return ret;
        }

        public static short SetAI_Bridge(CIO io, ref CmdDebug cmd, byte value)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteRegisters(io, ref cmd, RegBridge, new ushort[] { value });
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "HB" + value.ToString("X2"), ref reply);
        }

        /// <summary>Linear mapping status: 1 enabled, 0 disabled.</summary>
        public static short GetLinearModeStatus(CIO io, ref CmdDebug cmd, ref short status)
        {
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = null;
                short err = Protocol.ReadRegisters(io, ref cmd, 0x03, RegLinearStatus, 1, ref regs);
                if (err == 0) status = (short)regs[0];
                return err;
            }
            string body = string.Empty;
            short ret = Protocol.DconBody(io, ref cmd, "$" + Protocol.AA(io) + "MS", ref body);
            if (ret != 0) return ret;
            if (body.Length < 1 || (body[0] != '0' && body[0] != '1')) return (short)ErrorCode.DataError;
            status = (short)(body[0] - '0');
            return 0;
        }

        public static short SetLinearModeStatus(CIO io, ref CmdDebug cmd, byte status)
        {
            if (Protocol.IsModbus(io))
                return Protocol.WriteRegisters(io, ref cmd, RegLinearStatus, new ushort[] { status });
            string reply = string.Empty;
            return Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "MS" + (status != 0 ? "1" : "0"), ref reply);
        }

        /// <summary>A channel's linear mapping: source range [a, b] mapped to target range [c, d].</summary>
        public static short GetLinearMapConfig(CIO io, ref CmdDebug cmd, short channel, ref float sourceLow,
            ref float sourceHigh, ref float targetLow, ref float targetHigh)
        {
            float[] v = new float[4];
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = null;
                short err = Protocol.ReadRegisters(io, ref cmd, 0x03, RegLinearMap + 4 * channel, 4, ref regs);
                if (err != 0) return err;
                for (int k = 0; k < 4; k++) v[k] = (short)regs[k];
            }
            else
            {
                for (int k = 0; k < 4; k++)
                {
                    string body = string.Empty;
                    short err = Protocol.DconBody(io, ref cmd, "$" + Protocol.AA(io) + "MV" + channel.ToString() + k.ToString(), ref body);
                    if (err != 0) return err;
                    if (!float.TryParse(body, NumberStyles.Float, CultureInfo.InvariantCulture, out v[k]))
                        return (short)ErrorCode.DataError;
                }
            }
            sourceLow = v[0];
            sourceHigh = v[1];
            targetLow = v[2];
            targetHigh = v[3];
            return 0;
        }

        public static short SetLinearMapConfig(CIO io, ref CmdDebug cmd, short typeCode, short channel, float sourceLow,
            float sourceHigh, float targetLow, float targetHigh)
        {
            float[] v = new float[] { sourceLow, sourceHigh, targetLow, targetHigh };
            if (Protocol.IsModbus(io))
            {
                ushort[] regs = new ushort[4];
                for (int k = 0; k < 4; k++) regs[k] = (ushort)(short)Math.Round(v[k]);
                return Protocol.WriteRegisters(io, ref cmd, RegLinearMap + 4 * channel, regs);
            }
            string format;
            switch (typeCode)
            {
                case 2: case 3: format = "000.00"; break;
                case 4: case 5: format = "0.0000"; break;
                default: format = "00.000"; break;
            }
            for (int k = 0; k < 4; k++)
            {
                string data = (v[k] < 0 ? "-" : "+") + Math.Abs(v[k]).ToString(format, CultureInfo.InvariantCulture);
                string reply = string.Empty;
                short err = Protocol.Dcon(io, ref cmd, "$" + Protocol.AA(io) + "MV" + channel.ToString() + k.ToString() + data, ref reply);
                if (err != 0) return err;
            }
            return 0;
        }
    }
}
