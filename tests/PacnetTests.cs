/*
 * PACNET's system information against the PACSDK stand-in (out/system/ioLib/libPACSDK.so), which
 * reads the controller profile in DCON_BACKPLANE.
 */
using System;
using System.IO;
using Xunit;

namespace DCON.Tests
{
    public class PacnetTests
    {
        [Fact]
        public void SysInfoGivesTheControllersStrings()
        {
            string file = Path.Combine(Path.GetTempPath(), "pac-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(file, "slots 4\ncpu 1.0.0.5\neboot 01020307\nserial 01A2B3C4D5E6F708\nslot 3 87K 87017\n");
            // The SysInfo calls read the profile named by DCON_BACKPLANE, so the variable is set
            // before the first call.
            Environment.SetEnvironmentVariable("DCON_BACKPLANE", file);
            try
            {
                Assert.Equal("1.0.0.5", PACNET.SysInfo.pac_GetCPUVersion());
                // The eboot field is read as byte pairs shown in decimal: 01 02 03 07 gives
                // 1.2.3.7.
                Assert.Equal("1.2.3.7", PACNET.SysInfo.pac_GetEbootVersion());
                // The serial keeps its hex digits, split into pairs joined by dashes.
                Assert.Equal("01-A2-B3-C4-D5-E6-F7-08", PACNET.SysInfo.pac_GetSerialNumber());
                Assert.Equal("87017", PACNET.SysInfo.pac_GetModuleName(3));
                string name = null;
                // Slot 2 has no line in the profile, so the call returns the missing-module code
                // and sets the name to empty rather than leaving it null.
                Assert.Equal((int)PACNET.ErrCode.PAC_ERR_MODULE_UNEXISTS, PACNET.SysInfo.pac_GetModuleName(2, ref name));
                Assert.Equal("", name);
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}
