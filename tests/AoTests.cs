/*
 * Tests Config_AO, the analog output settings class, against two output modules a Sim serves on
 * port 1: address 5 with one output, and address 6 with two outputs and a type code for each. Most
 * tests start a fresh Sim in a using block and build their CIO through Io, which opens UART 1, so
 * Io must come after the Sim has started. The offline test needs neither a Sim nor a port; it
 * checks only the command that Config_AO stages.
 */
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>Config_AO (005) through AOProtocol against the stand-in's AO modules (h_ao.py).</summary>
    public class AoTests
    {
        // A single-output module in engineering format and a two-output module with per-channel type codes.
        public const string Profile = @"{""ports"": {""1"": [
            {""address"": 5, ""id"": ""7021"", ""firmware"": ""B200"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 50, ""ff"": 0, ""ao"": [1.0]},
            {""address"": 6, ""id"": ""7022"", ""firmware"": ""B200"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 50, ""ff"": 0, ""ao"": [0.0, 0.0], ""ao_type"": [2, 0]}]}}";

        /// <summary>
        /// Opens UART 1 at 9600 with 8 data bits and 1 stop bit, the settings every module in
        /// Profile uses, and fails the test if the port does not open.
        /// </summary>
        public static CIO Io(short address, string id, short aoCh)
        {
            CIO io = new CIO();
            io.usePort = 1; io.useTimeout = 200; io.netAddress = address; io.slotLocate = -1;
            io.useBaudrate = 6; io.useDataBit = 8; io.useStopBit = 1;
            io.module.ID = id; io.module.Firmware = "B200"; io.module.aoCh = aoCh;
            Assert.Equal(0, IOAPI.uart_Open(1, 9600, 8, 0, 1));
            return io;
        }

        [Fact]
        public void WritesOutputAndReadsItBack()
        {
            using (new Sim(Profile))
            {
                Config_AO ao = new Config_AO(Io(5, "7021", 1), false);
                ao.GetConfig();
                Assert.Equal(0, ao.WriteAO(0, 5.25f));
                float f = 0; int h = 0;
                Assert.Equal(0, ao.ReadAO(0, ref f, ref h));
                // The 5.25 written to output 0 is read back and compared to three decimal places.
                Assert.Equal(5.25f, f, 3);
            }
        }

        [Fact]
        public void SetsModuleTypeCodeAndReadsItBack()
        {
            using (new Sim(Profile))
            {
                Config_AO ao = new Config_AO(Io(5, "7021", 1), false);
                ao.GetConfig();
                // The profile's type 50 reads back as 0x32.
                Assert.Equal(0x32, ao.TypeCode);
                // The settings are staged as a screen stages them: each one written back, the type code changed.
                ao.Address = ao.Address; ao.BaudRate = ao.BaudRate; ao.Checksum = ao.Checksum;
                ao.DataFormat = ao.DataFormat; ao.SlewRate = ao.SlewRate; ao.TypeCode = 0x30;
                Assert.Equal(0, ao.UpdateModuleConfig());
                ao.GetConfig();
                Assert.Equal(0x30, ao.TypeCode);

                Config_AO again = new Config_AO(Io(5, "7021", 1), false);   // the type code alone staged
                again.GetConfig();
                again.TypeCode = 0x32;
                Assert.Equal(0, again.UpdateModuleConfig());
                // Read through the first instance, which still talks to the same module at address
                // 5.
                ao.GetConfig();
                Assert.Equal(0x32, ao.TypeCode);
            }
        }

        [Fact]
        public void OfflineSlotModuleKeepsANewBaudRateInItsCommand()
        {
            // No Sim and no port are set up, yet UpdateModuleConfig returns 0 when the second
            // constructor argument is true, and the command shows up in writeList.
            CIO io = new CIO();
            io.slotLocate = 2; io.useBaudrate = 10;
            io.module.ID = "87028C"; io.module.aoCh = 8;
            Config_AO ao = new Config_AO(io, true);
            // Only a baud change is staged. The check below compares the exact command text, so
            // any change in how that command is built shows up here.
            ao.BaudRate = 8;
            Assert.Equal(0, ao.UpdateModuleConfig());
            Assert.Equal("25043F080021F", UI.Field<System.Collections.ArrayList>(ao, "writeList")[0]);
        }

        [Fact]
        public void HexOutputOfA0To5VChannelIsReadBack()
        {
            // The profile text is rewritten so that address 6 reports a different ID, ff 2 and
            // ao_type 4 on both outputs. Each Replace target must match Profile's text exactly, or
            // the module stays unchanged.
            using (new Sim(Profile.Replace(@"""ff"": 0, ""ao"": [0.0, 0.0], ""ao_type"": [2, 0]", @"""ff"": 2, ""ao"": [0.0, 0.0], ""ao_type"": [4, 4]").Replace("7022", "7026")))
            {
                Config_AO ao = new Config_AO(Io(6, "7026", 2), false);
                ao.GetConfig();
                byte t = 0, s = 0;
                // The channel's type and slew are read before the write. Only the success of the
                // call is checked, not the values.
                Assert.Equal(0, ao.GetChTypeSlew(0, ref t, ref s));
                Assert.Equal(0, ao.WriteAO(0, 2.5f));
                float f = 0; int h = 0;
                Assert.Equal(0, ao.ReadAO(0, ref f, ref h));
                // 2.5 comes back within two decimals, a coarser check than the three decimals used
                // in the other value tests.
                Assert.Equal(2.5f, f, 2);
            }
        }

        [Fact]
        public void SetsChannelTypeAndSlewAndReadsThemBack()
        {
            using (new Sim(Profile))
            {
                Config_AO ao = new Config_AO(Io(6, "7022", 2), false);
                // Channel 1 is given type 1 and slew 3, and both are read back unchanged.
                Assert.Equal(0, ao.SetChTypeSlew(1, 1, 3));
                byte t = 0, s = 0;
                Assert.Equal(0, ao.GetChTypeSlew(1, ref t, ref s));
                Assert.Equal(1, t);
                Assert.Equal(3, s);
            }
        }

        [Fact]
        public void PowerOnValueIsTheOutputAtTheTimeItIsSet()
        {
            using (new Sim(Profile))
            {
                Config_AO ao = new Config_AO(Io(6, "7022", 2), false);
                ao.GetConfig();
                // 7.5 is the live output when SetPowerOnValue runs. The later write of 2 changes
                // only the live output, so the stored power-on value stays 7.5.
                Assert.Equal(0, ao.WriteAO(0, 7.5f));
                Assert.Equal(0, ao.SetPowerOnValue(0));
                Assert.Equal(0, ao.WriteAO(0, 2f));
                float f = 0; int h = 0;
                Assert.Equal(0, ao.GetPowerOnValue(0, ref f, ref h));
                Assert.Equal(7.5f, f, 3);
            }
        }

        [Fact]
        public void OutputOutsideTheRangeIsRefusedAndAbsentModuleTimesOut()
        {
            using (new Sim(Profile))
            {
                Config_AO ao = new Config_AO(Io(5, "7021", 1), false);
                ao.GetConfig();
                // 12 is outside the range this module accepts, so the write comes back as
                // ResultStrCheckError.
                Assert.Equal((short)ErrorCode.ResultStrCheckError, ao.WriteAO(0, 12f));
                // No module has address 9, so the read times out.
                Config_AO none = new Config_AO(Io(9, "7021", 1), false);
                float f = 0; int h = 0;
                Assert.Equal((short)ErrorCode.TimeOut, none.ReadAO(0, ref f, ref h));
            }
        }
    }
}
