/*
 * The GPS module's position report (038 frmGPS).
 *
 * DCON:   $AAGGA  ->  !AA<utc>,<lat>,<N|S>,<lon>,<E|W>,<fix>,<sats>
 *         the fields of an NMEA GGA sentence in its order: utc hhmmss.sss, latitude ddmm.mmmm and
 *         its hemisphere, longitude dddmm.mmmm and its hemisphere, position fix indicator
 *         (0 no fix, 1 GPS fix, 2 differential fix), the number of satellites used (decimal).
 * Modbus: function 0x04 (input registers) from 0x0100, 24 registers: the same text as the DCON
 *         reply's body, two ASCII characters a register (high byte first), padded with NULs.
 */
using System;
using System.Text;

namespace LANNOTRA
{
    public static partial class Protocol
    {
        /// <summary>The GPS module's UTC time, position, fix indicator and satellite count.</summary>
        public static short Get_GPS_Data(CIO io, ref CmdDebug cmd, ref string uTC, ref string latitude, ref string fltd,
            ref string longitude, ref string flng, ref string positionFix, ref short settlite)
        {
            string body = string.Empty;
            short err;
            if (IsModbus(io))
            {
                ushort[] regs = null;
                err = ReadRegisters(io, ref cmd, 0x04, 0x0100, 24, ref regs);
                if (err != 0) return err;
                StringBuilder sb = new StringBuilder();
                foreach (ushort r in regs) { sb.Append((char)(r >> 8)); sb.Append((char)(r & 0xFF)); }
                body = sb.ToString().TrimEnd('\0');
            }
            else
            {
                err = DconBody(io, ref cmd, "$" + AA(io) + "GGA", ref body);
                if (err != 0) return err;
            }
            string[] f = body.Split(',');
            short sats;
            if (f.Length < 7 || !short.TryParse(f[6], out sats)) return (short)ErrorCode.DataError;
            uTC = f[0];
            latitude = f[1];
            fltd = f[2];
            longitude = f[3];
            flng = f[4];
            positionFix = f[5];
            settlite = sats;
            return 0;
        }
    }
}
