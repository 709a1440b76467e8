/*
 * Runs Utility.SearchComport over COM1 against four simulated modules, checking which modules each
 * option set finds and the settings recorded for them. Search hooks the found and progress events
 * for one run and unhooks them in finally. It also calls Var.Init and sets sOption before the port
 * is opened. Option builds an address range with a list of baud codes and a timeout of 100.
 */
using System.Collections.Generic;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>COM-port search (Utility.SearchComport) against the module stand-in.</summary>
    public class SearchTests
    {
        // Four modules on COM1: DCON 9600 N81; DCON 115200 N81 with checksum; Modbus RTU 19200 N81;
        // Modbus ASCII 9600 E81.
        public const string Profile = @"{""ports"": {""1"": [
            {""address"": 1, ""id"": ""7017"", ""firmware"": ""A1.0"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false},
            {""address"": 2, ""id"": ""7060D"", ""firmware"": ""B2.0"", ""baud"": 115200, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": true},
            {""address"": 3, ""id"": ""7018Z"", ""firmware"": ""C3.0"", ""baud"": 19200, ""format"": ""N81"", ""protocol"": ""RTU"", ""checksum"": false},
            {""address"": 4, ""id"": ""87017"", ""firmware"": ""D4.0"", ""baud"": 9600, ""format"": ""E81"", ""protocol"": ""ASCII"", ""checksum"": false}
        ]}}";

        private static List<CIO> Search(SearchComportOption option, List<short> probed)
        {
            List<CIO> found = new List<CIO>();
            // Found modules, and every address the search probes, are gathered from the events
            // SearchComport raises.
            EventCenter.IOFoundEventHandler onFound = io => found.Add(io);
            EventCenter.SearchingProgressHandler onProgress = io => probed.Add(io.netAddress);
            Var.Init();
            EventCenter.FindIOEvent += onFound;
            EventCenter.SearchingEvent += onProgress;
            try
            {
                Utility.sOption = option;
                Assert.True(Utility.OpenCom(option.portNumber));
                Utility.SearchComport();
                Utility.CloseCom(option.portNumber);
            }
            finally
            {
                EventCenter.FindIOEvent -= onFound;
                EventCenter.SearchingEvent -= onProgress;
            }
            return found;
        }

        private static SearchComportOption Option(int start, int end, params int[] bauds)
        {
            SearchComportOption o = new SearchComportOption();
            o.startAddress = (short)start;
            o.endAddress = (short)end;
            o.useTimeout = 100;
            o.baudrate.Clear();
            foreach (int b in bauds) o.baudrate.Add(b);
            return o;
        }

        [Fact]
        public void SearchListsEachMatchingModuleOnceWithItsSettings()
        {
            using (new Sim(Profile))
            {
                SearchComportOption o = Option(1, 4, 6, 7, 10);
                o.useDCON = o.useRTU = true;
                o.noChecksum = o.needChecksum = true;
                List<short> probed = new List<short>();
                List<CIO> found = Search(o, probed);

                // Addresses 1 to 3 are found in order, but not module 4, which speaks Modbus ASCII
                // with E81 while ASCII is not enabled here; the progress event still shows address
                // 4 was probed.
                Assert.Equal(new short[] { 1, 2, 3 }, found.ConvertAll(io => io.netAddress).ToArray());
                Assert.Equal(new[] { "7017", "7060D", "7018Z" }, found.ConvertAll(io => io.module.ID).ToArray());
                // The baud codes line up with the profile: 6 for 9600, 10 for 115200 and 7 for
                // 19200.
                Assert.Equal(new[] { 6, 10, 7 }, found.ConvertAll(io => io.useBaudrate).ToArray());
                Assert.Equal(new short[] { 0, 1, 0 }, found.ConvertAll(io => io.useChecksum).ToArray());
                // Protocol codes recorded are 0 for DCON and 1 for Modbus RTU; the second search
                // shows 3 for Modbus ASCII.
                Assert.Equal(new short[] { 0, 0, 1 }, found.ConvertAll(io => io.useProtocol).ToArray());
                Assert.All(found, io => Assert.Equal(0, io.useParity));
                Assert.Equal("B2.0", found[1].module.Firmware);
                Assert.Contains((short)4, probed);

                // The Modbus ASCII module speaks E81: a search with that format finds it alone.
                o = Option(1, 4, 6);
                o.useDCON = false; o.useASCII = true;
                o.useN81 = false; o.useEven = true;
                // probed is reused, so it keeps the first run's addresses as well.
                found = Search(o, probed);
                Assert.Single(found);
                Assert.Equal("87017", found[0].module.ID);
                Assert.Equal(3, found[0].useProtocol);
                // Parity code 2 is the even parity of E81, where the N81 modules gave 0.
                Assert.Equal(2, found[0].useParity);
            }
        }

        [Fact]
        public void SearchWithOptionsMatchingNoModuleFindsNothing()
        {
            using (new Sim(Profile))
            {
                SearchComportOption o = Option(1, 4, 6);
                o.useRTU = o.useASCII = true;
                // No module in the profile uses odd parity, so nothing is found.
                o.useN81 = false; o.useOdd = true;
                Assert.Empty(Search(o, new List<short>()));
            }
        }
    }
}
