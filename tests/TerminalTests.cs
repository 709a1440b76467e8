/*
 * Sends terminal commands to the modules that the Sim scope builds from SearchTests.Profile, then
 * checks both the status code and the reply. Io builds each CIO and opens serial port 1 to match
 * it. Commands then go through Dcon or straight through IOAPI.doModbusCmd.
 */
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>Commands as the terminal sends them (IOAPI.doDCONCmd / doModbusCmd) to the stand-in.</summary>
    public class TerminalTests
    {
        /// <summary>
        /// baudIndex and baud must describe the same rate: the index is stored in the CIO, while
        /// the actual rate goes to uart_Open, which must return 0 before any command is sent.
        /// </summary>
        private static CIO Io(int baudIndex, int baud, short protocol, short parity = 0)
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.useTimeout = 200;
            io.useProtocol = protocol;
            io.useDataBit = 8; io.useParity = parity; io.useStopBit = 1;
            io.useBaudrate = baudIndex;
            Assert.Equal(0, IOAPI.uart_Open(1, baud, 8, (byte)parity, 1));
            return io;
        }

        /// <summary>
        /// readCnt and wT are throwaway locals, so callers see only the status code and the reply
        /// string.
        /// </summary>
        private static short Dcon(CIO io, string cmd, ref string rec)
        {
            short readCnt = 0, wT = 0;
            return IOAPI.doDCONCmd(io, new CmdDebug("Terminal"), ref readCnt, cmd, ref rec, ref wT);
        }

        [Fact]
        public void DconCommandShowsModuleReplyAndMissingModuleTimesOut()
        {
            using (new Sim(SearchTests.Profile))
            {
                CIO io = Io(6, 9600, 0);
                string rec = null;
                Assert.Equal(0, Dcon(io, "$01M", ref rec));
                Assert.Equal("!017017", rec);
                // No module answers at address 09, so the call ends in TimeOut; rec is not checked
                // after it.
                Assert.Equal((short)ErrorCode.TimeOut, Dcon(io, "$09M", ref rec));
                // Here the module does reply, with "?01", and doDCONCmd reports
                // ResultStrCheckError while still leaving that reply in rec.
                Assert.Equal((short)ErrorCode.ResultStrCheckError, Dcon(io, "$01Z", ref rec));
                Assert.Equal("?01", rec);
            }
        }

        [Fact]
        public void ChecksumModuleAnswersOnlyCommandsWithChecksum()
        {
            using (new Sim(SearchTests.Profile))
            {
                CIO io = Io(10, 115200, 0);
                string rec = null;
                Assert.Equal((short)ErrorCode.TimeOut, Dcon(io, "$02M", ref rec));
                io.useChecksum = 1;
                Assert.Equal(0, Dcon(io, "$02M", ref rec));
                Assert.Equal("!027060D", rec);
            }
        }

        [Fact]
        public void ModbusRtuAndAsciiCommandsGetReplies()
        {
            using (new Sim(SearchTests.Profile))
            {
                byte[] rec = new byte[64];
                short readCnt = 0, wT = 0;
                CIO rtu = Io(7, 19200, 1);
                // The length argument matches the byte count of the parsed command: 3 for "03 46
                // 20" here and 2 for "03 41" below.
                Assert.Equal(0, IOAPI.doModbusCmd(rtu, new CmdDebug("Terminal"), 3, Modbus.ModbusStrToByte("03 46 20"), ref readCnt, rec, ref wT));
                Assert.Equal("03 46 20 43 33 2E 30", Modbus.ModbusByteToStr(rec, readCnt));
                Assert.Equal((short)ErrorCode.CmdError, IOAPI.doModbusCmd(rtu, new CmdDebug("Terminal"), 2, Modbus.ModbusStrToByte("03 41"), ref readCnt, rec, ref wT));
                Assert.Equal("03 C1 01", Modbus.ModbusByteToStr(rec, readCnt));

                CIO ascii = Io(6, 9600, 3, 2);
                ascii.netAddress = 4;
                string name = null;
                Assert.Equal(0, Protocol.GetModuleName(ascii, ref name));
                Assert.Equal("87017", name);
            }
        }
    }
}
