/*
 * Drives the GPS form's private ReadGPS by reflection against three 87211 modules at addresses 5
 * to 7. The tests check both the result code of the read and what lands in the text boxes. Io
 * loads the 87211 INI entry into a fresh CIO and then opens port 1. Forms sit in using blocks
 * inside the Sim's using block, so they are disposed before the Sim goes away.
 */
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>The GPS screen (038 frmGPS) and Protocol.Get_GPS_Data against the stand-in (stubs/modsim/h_gps.py).</summary>
    public class GpsTests
    {
        /// <summary>
        /// Address 5 reports 7 satellites, address 6 has no gps block, and address 7 reports 14.
        /// The screen is expected to show the string fields exactly as written here.
        /// </summary>
        const string Profile = @"{""ports"": {""1"": [
            {""address"": 5, ""id"": ""87211"", ""firmware"": ""B1.00"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""gps"": {""utc"": ""083015.000"", ""latitude"": ""2503.6319"", ""ns"": ""N"", ""longitude"": ""12136.0099"", ""ew"": ""E"", ""fix"": 1, ""satellites"": 7}},
            {""address"": 6, ""id"": ""87211"", ""firmware"": ""B1.00"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false},
            {""address"": 7, ""id"": ""87211"", ""firmware"": ""B1.00"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""gps"": {""utc"": ""083015.000"", ""latitude"": ""2503.6319"", ""ns"": ""N"", ""longitude"": ""12136.0099"", ""ew"": ""E"", ""fix"": 1, ""satellites"": 14}}
        ]}}";

        private static CIO Io(short address)
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = address;
            io.useTimeout = 200;
            io.module.ID = "87211";
            io.module.Firmware = "B1.00";
            Assert.True(Document.LoadModuleINI("87211", ref io));
            Assert.Equal(0, IOAPI.uart_Open(1, 9600, 8, 0, 1));
            return io;
        }

        private static string Text(Form f, string field)
        {
            return ((Control)f.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f)).Text;
        }

        /// <summary>
        /// ReadGPS returns a short result code; Invoke boxes it, so it is cast back to short.
        /// </summary>
        private static short ReadGPS(Form f)
        {
            return (short)f.GetType().GetMethod("ReadGPS", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, null);
        }

        [Fact]
        public void ScreenShowsPositionTimeAndSatellites()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(5);
                Assert.Equal("GPS", io.module.moduleDLL);
                using (frmGPS f = new frmGPS(io, false))
                {
                    Assert.Equal(0, ReadGPS(f));
                    Assert.Equal("083015.000", Text(f, "txtUTC"));
                    Assert.Equal("2503.6319", Text(f, "txtLatitude"));
                    Assert.Equal("12136.0099", Text(f, "txtLongitude"));
                    // txtPosition shows the fix value 1, and txtSettlite shows the satellite
                    // count.
                    Assert.Equal("1", Text(f, "txtPosition"));
                    Assert.Equal("7", Text(f, "txtSettlite"));
                }
                using (frmGPS f = new frmGPS(Io(7), false))   // more satellites than the bar's 12
                {
                    Assert.Equal(0, ReadGPS(f));
                    // The text box still shows the full count of 14.
                    Assert.Equal("14", Text(f, "txtSettlite"));
                }
            }
        }

        [Fact]
        public void ModuleWithoutGpsDataRefusesAndScreenKeepsItsFields()
        {
            using (new Sim(Profile))
            {
                using (frmGPS f = new frmGPS(Io(6), false))
                {
                    // With no gps data, the reply fails its check and the boxes keep their initial
                    // empty UTC and zero satellite count.
                    Assert.Equal((short)ErrorCode.ResultStrCheckError, ReadGPS(f));
                    Assert.Equal("", Text(f, "txtUTC"));
                    Assert.Equal("0", Text(f, "txtSettlite"));
                }
            }
        }
    }
}
