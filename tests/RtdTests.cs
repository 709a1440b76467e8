/*
 * Tests the RTD configuration class in two modes. Online, it runs against a simulated 7015 whose
 * channel-enable mask switches one channel off. Offline, it configures an 87015 slot module, and
 * the commands it builds are read from its private writeList.
 */
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>Config_RTD (006) reads an RTD module's channels from the stand-in.</summary>
    public class RtdTests
    {
        [Fact]
        public void ReadsEnabledChannelsAndGivesZeroForADisabledOne()
        {
            using (new Sim(@"{""ports"": {""1"": [
                {""address"": 8, ""id"": ""7015"", ""firmware"": ""B200"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
                 ""type"": 32, ""ff"": 0, ""channels"": 6, ""ch_types"": [32, 32, 32, 32, 32, 32], ""ch_enable"": 61, ""ai"": [4.25, 7.5, 0, 0, 0, 0]}]}}"))
            {
                Config_RTD rtd = new Config_RTD(Ai17Tests.Io(8, "7015", 6), false);
                rtd.GetConfig();
                uint status = 0;
                Assert.Equal(0, rtd.GetChannelStatus(ref status, new byte[6]));
                // 61 is 111101 in binary: bit 1 is clear, so channel 1 is the disabled one.
                Assert.Equal(61u, status);
                byte t = 0;
                Assert.Equal(0, rtd.GetChTypeCode(0, ref t));
                Assert.Equal(32, t);
                float f = 0; short h = 0;
                Assert.Equal(0, rtd.ReadAI(0, ref f, ref h));
                Assert.Equal(4.25f, f, 2);
                // f is set to 1 first, so reading 0 proves ReadAI wrote it for the disabled
                // channel, whose profile reading is 7.5.
                f = 1;
                Assert.Equal(0, rtd.ReadAI(1, ref f, ref h));
                Assert.Equal(0f, f);
            }
        }

        [Fact]
        public void OfflineSlotModuleKeepsChannelOffsetAndChecksumInItsCommands()
        {
            CIO io = new CIO();
            io.slotLocate = 1; io.useBaudrate = 10;
            io.module.ID = "87015"; io.module.aiCh = 7;
            Config_RTD rtd = new Config_RTD(io, true);
            Assert.Equal(0, rtd.SetChTempOffset(3, 1.5f));
            // Checksum is turned on after the offset is set but before UpdateModuleConfig, and
            // both checked commands are expected to include it.
            rtd.Checksum = true;
            rtd.UpdateModuleConfig();
            rtd.GetConfig();
            System.Collections.ArrayList commands = UI.Field<System.Collections.ArrayList>(rtd, "writeList");
            Assert.Equal("40A2C3T0F21F", commands[12]);
            Assert.Equal("2503000A4021F", commands[0]);
        }
    }
}
