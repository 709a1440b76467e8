/*
 * Drives the RU87Protocol slot commands against a simulated four-slot remote unit at address 10h.
 * The tests read each slot's scanned ID, firmware and status, write a slot's EEPROM ID, firmware
 * and command list, and read these back along with the I/O reset time. They also build offline
 * slot commands through OffLineIO. Each protocol test opens COM1 through Unit inside a Sim, whose
 * Dispose closes the ports again. The last test needs no port: it checks that the RU-87P8 module
 * INI leads to a plug-in DLL containing the frmRU screen.
 */
using System;
using System.Reflection;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>The remote unit's hot-swap slot commands (RU87Protocol, as frmRU sends them) against the stand-in.</summary>
    public class RemoteUnitTests
    {
        // A 4-slot unit at address 10h: 87017 in slot 0, slot 1 empty, an 87055 in slot 2 whose
        // EEPROM record names an 87057.
        const string Profile = @"{""ports"": {""1"": [{""address"": 16, ""id"": ""RU-87P4"", ""firmware"": ""A302"",
            ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
            ""ru_slots"": [{""id"": ""87017"", ""firmware"": ""A302""}, {}, {""id"": ""87055"", ""firmware"": ""A101""}, {}],
            ""ru_eeprom"": [{""id"": ""87017"", ""firmware"": 41730}, {}, {""id"": ""87057""}, {}]}]}}";

        /// <summary>
        /// The baud of 9600 matches the profile, and 0x10 is the profile's address 16.
        /// </summary>
        private static CIO Unit()
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = 0x10;
            io.useTimeout = 300;
            io.module.ID = "RU-87P4";
            Assert.Equal(0, IOAPI.uart_Open(1, 9600, 8, 0, 1));
            return io;
        }

        [Fact]
        public void SlotsShowScannedIdFirmwareAndStatus()
        {
            using (new Sim(Profile))
            {
                CIO io = Unit();
                CmdDebug cmd = new CmdDebug("t");
                string id = null;
                uint firm = 0;
                short status = -1;
                // Each call returns 0 on success and gives its value through the ref argument.
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotID(io, ref cmd, 0, ref id));
                Assert.Equal("87017", id);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotFirm(io, ref cmd, 0, ref firm));
                // The firmware text A302 comes back as the number 0xA302, the same value as 41730
                // in the EEPROM record.
                Assert.Equal(0xA302u, firm);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotStatus(io, ref cmd, 0, ref status));
                Assert.Equal(0, status);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotID(io, ref cmd, 1, ref id));
                // An empty slot reads back an empty ID with a success code.
                Assert.Equal("", id);
                // slot 2 holds another module than its EEPROM record: incorrect module name
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotStatus(io, ref cmd, 2, ref status));
                Assert.Equal(7, status);
            }
        }

        [Fact]
        public void WrittenSlotCommandsAndResetTimeAreReadBack()
        {
            using (new Sim(Profile))
            {
                CIO io = Unit();
                CmdDebug cmd = new CmdDebug("t");
                // the order WriteConfig sends: ID, firmware, count, start flag, commands, stop flag
                Assert.Equal(0, RU87Protocol.WriteSlotEEPID(io, ref cmd, 0, "87017"));
                Assert.Equal(0, RU87Protocol.SetEEPSlotFirm(io, ref cmd, 0, 0xA302));
                Assert.Equal(0, RU87Protocol.SetHotSwapSlotCmdCnt(io, ref cmd, 0, 2));
                Assert.Equal(0, RU87Protocol.SetHotSwapSlotCmdFlag(io, ref cmd, 0, 1));
                Assert.Equal(0, RU87Protocol.SetHotSwapSlotCmd(io, ref cmd, 0, 0, "2511080A0021F"));
                Assert.Equal(0, RU87Protocol.SetHotSwapSlotCmd(io, ref cmd, 0, 0, "245FF21F"));
                Assert.Equal(0, RU87Protocol.SetHotSwapSlotCmdFlag(io, ref cmd, 0, 0));

                string eep = null, command = null;
                ushort count = 0;
                short ok = -1, type = -1, status = -1;
                byte mode = 0xFF;
                Assert.Equal(0, RU87Protocol.GetSlotEEPID(io, ref cmd, 0, ref eep));
                Assert.Equal("87017", eep);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCmdCnt(io, ref cmd, 0, ref count));
                Assert.Equal(2, count);
                Assert.Equal(0, RU87Protocol.Set87PContinous(io, ref cmd, 0));
                // Record 2 returns the later of the two commands, both of which were written with
                // index 0, along with a result of 0.
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotCMD(io, ref cmd, 0, 2, ref ok, ref command, ref mode, ref type));
                Assert.Equal("245FF21F", command);
                Assert.Equal(0, ok);
                Assert.Equal(0, RU87Protocol.GetHotSwapSlotStatus(io, ref cmd, 0, ref status));
                Assert.Equal(0, status);
                // a record past the list is refused
                Assert.Equal((short)ErrorCode.ResultStrCheckError, RU87Protocol.GetHotSwapSlotCMD(io, ref cmd, 0, 3, ref ok, ref command, ref mode, ref type));

                short seconds = 0;
                // The reset time is given in seconds and must read back unchanged.
                Assert.Equal(0, RU87Protocol.SetHotSwapIOResetTime(io, ref cmd, 12));
                Assert.Equal(0, RU87Protocol.GetHotSwapIOResetTime(io, ref cmd, ref seconds));
                Assert.Equal(12, seconds);
            }
        }

        [Fact]
        public void OfflineSlotCommandsAddressTheirOwnChannel()
        {
            // Each row gives a module ID, a command name and the command text expected for slot 0;
            // 87028C and 87028U share one expected command.
            string[,] cases = {
                { "87019Z", "CH9_TEMPERATURE_OFFSET", "40A2C9T0021F" },
                { "87028C", "CH3_AO_SAFE_VALUE_EEP", "7E6S3+00.00021P" },
                { "87028U", "CH3_AO_SAFE_VALUE_EEP", "7E6S3+00.00021P" },
                { "87026P", "CH1_AO_POWER_ON_VALUE_EEP", "7E6P1+00.00021P" } };
            CIO io = new CIO();
            io.slotLocate = 0;
            int index = 0;
            for (int i = 0; i < cases.GetLength(0); i++)
            {
                io.module.ID = cases[i, 0];
                // Removing slot 0 first means each row's GetOffLineIO starts from an empty slot 0.
                OffLineIO.RemoveOfflineIO(0);
                Assert.True(OffLineIO.GetOffLineIO(io));
                Assert.Equal(cases[i, 2], OffLineIO.GetCmd(0, cases[i, 1], ref index));
            }
            // a name the slot lacks is refused, not written over its last command
            string raised = "";
            // The handler collects the source argument, which is where the error name arrives.
            EventCenter.ExceptionHandler onRaise = delegate (string source, string msg) { raised += source; };
            EventCenter.ExceptionEvent += onRaise;
            try
            {
                Assert.Equal("?01", OffLineIO.SetCmd(1, 0, ref index, "7E", "CH9_AO_FOR_POWER", "6P1+01.000"));
            }
            finally
            {
                EventCenter.ExceptionEvent -= onRaise;
            }
            // index is set to -1 for the refused name.
            Assert.Equal(-1, index);
            Assert.Equal("Command not find error", raised);
        }

        [Fact]
        public void RemoteUnitIdNamesTheRU87PlugIn()
        {
            CIO io = new CIO();
            // Only the INI and the DLL are loaded, by reflection; no port or Sim is used.
            Assert.True(Document.LoadModuleINI("RU-87P8", ref io));
            Assembly dll = Assembly.LoadFrom(Document.IOLibPath + io.module.moduleDLL + ".dll");
            // The instance is created from the INI's namespace and class names, so a wrong entry
            // gives null and fails the IPlugin check.
            object plugin = dll.CreateInstance(io.module.moduleNameSpace + "." + io.module.moduleClass);
            Assert.IsAssignableFrom<IPlugin>(plugin);
            // frmRU must have a constructor taking a CIO and a bool, the same signature the other
            // screens here are built with.
            Assert.NotNull(dll.GetType("LANNOTRA.frmRU").GetConstructor(new[] { typeof(CIO), typeof(bool) }));
        }
    }
}
