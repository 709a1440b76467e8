/*
 * Exercises counter and frequency reads, alarm setup, encoder mode, presets, maximums, filters and
 * overflow flags of counter modules. Each test runs inside a using block whose Sim is built from
 * the Profile JSON and torn down at the end. Io builds the CIO handle for one module address and
 * opens port 1 at 9600 baud. The Text, SetText and Click helpers reach the private controls and
 * click handlers of the UI parts by reflection, so the screens are driven as a user would drive
 * them. Protocol-level calls are checked by their short return code, and every call meant to
 * succeed must return 0.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>
    /// Counter/frequency (i7080Ctrl, i7080Alarm), encoder and 84W module commands (CFProtocol)
    /// against the module stand-in (stubs/modsim/h_cf.py).
    /// </summary>
    public class CounterTests
    {
        /// <summary>
        /// Four modules sit on port 1: addresses 1 to 3 speak DCON and address 4 speaks RTU.
        /// Address 3 also carries per-channel frequencies, channel types, preset 20 and maximum
        /// 50000, which the 84W tests read back. No module is at address 9, which the timeout test
        /// relies on.
        /// </summary>
        const string Profile = @"{""ports"": {""1"": [
            {""address"": 1, ""id"": ""7080D"", ""firmware"": ""A2.10"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false, ""type"": 80},
            {""address"": 2, ""id"": ""7083"", ""firmware"": ""A1.00"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false},
            {""address"": 3, ""id"": ""87084W"", ""firmware"": ""B1.00"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 80, ""channels"": 8, ""ff"": 0, ""freq"": [1000, 1234.5], ""ch_types"": [80, 81], ""preset"": [20], ""max"": [50000]},
            {""address"": 4, ""id"": ""7080"", ""firmware"": ""A2.10"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""RTU"", ""checksum"": false, ""type"": 80}
        ]}}";

        /// <summary>
        /// cf is stored as the module's counter channel count (cfCh), and the DO count is fixed at
        /// 2. Protocol 0 serves the DCON tests and 1 the RTU test at address 4. The port is opened
        /// only after the handle is filled, and the assert fails the test at once if uart_Open
        /// returns non-zero.
        /// </summary>
        private static CIO Io(short address, string id, short cf, short protocol = 0)
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = address;
            io.useTimeout = 200;
            io.useProtocol = protocol;
            io.module.ID = id;
            io.module.cfCh = cf;
            io.module.doCh = 2;
            Assert.Equal(0, IOAPI.uart_Open(1, 9600, 8, 0, 1));
            return io;
        }

        /// <summary>
        /// Reads the Text of a private instance field by name. A misspelled name makes GetField
        /// return null and the cast call throws, so field names here must match the UI part
        /// exactly.
        /// </summary>
        private static string Text(object ctrl, string field)
        {
            return ((Control)ctrl.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ctrl)).Text;
        }

        private static void SetText(object ctrl, string field, string text)
        {
            ((Control)ctrl.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ctrl)).Text = text;
        }

        /// <summary>
        /// Invokes a private click handler with the named control as sender, as the form's event
        /// wiring would, so a handler that looks at its sender sees the same button a user would
        /// click.
        /// </summary>
        private static void Click(object ctrl, string handler, string senderField)
        {
            object sender = ctrl.GetType().GetField(senderField, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ctrl);
            ctrl.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(ctrl, new object[] { sender, EventArgs.Empty });
        }

        [Fact]
        public void CounterTabShowsRisingCountsClearsAndSetsPresetAndMax()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(1, "7080D", 2);
                i7080Ctrl ctrl = new i7080Ctrl(io, false);
                // 0x50 is 80, the type code the profile gives address 1, and it selects the
                // counter mode that this test checks.
                ctrl.UpdateTT(0x50);
                // Before any write, the module reports preset 0 and the full 32-bit maximum
                // 4294967295 (uint.MaxValue).
                ctrl.LoadCntConfig();
                Assert.Equal("0", Text(ctrl, "txtPreset0"));
                Assert.Equal("4294967295", Text(ctrl, "txtMax0"));
                // Two reads in a row must show strictly larger counts on both channels, so the
                // values come from the module on each read and not from text left in the boxes.
                ctrl.ReadCnt();
                uint a0 = uint.Parse(Text(ctrl, "txtValue0")), a1 = uint.Parse(Text(ctrl, "txtValue1"));
                ctrl.ReadCnt();
                Assert.True(uint.Parse(Text(ctrl, "txtValue0")) > a0);
                Assert.True(uint.Parse(Text(ctrl, "txtValue1")) > a1);

                SetText(ctrl, "txtPreset0", "500");
                SetText(ctrl, "txtMax0", "100000");
                Click(ctrl, "btnSet_Click", "btnSet0");
                // Blanking the preset box before the reload makes the next assert prove that the
                // 500 came back from the module.
                SetText(ctrl, "txtPreset0", "");
                ctrl.LoadCntConfig();
                Assert.Equal("500", Text(ctrl, "txtPreset0"));
                Assert.Equal("100000", Text(ctrl, "txtMax0"));

                ctrl.ReadCnt();
                // The counts so far are still below the new preset, so the 510 below can only come
                // from the clear reloading the preset: 500 plus one counting step of 10.
                Assert.True(uint.Parse(Text(ctrl, "txtValue0")) < 500);
                Click(ctrl, "btnClear_Click", "btnClear0");
                ctrl.ReadCnt();
                Assert.Equal("510", Text(ctrl, "txtValue0"));   // the preset plus one step
                ctrl.Release();
            }
        }

        [Fact]
        public void FrequencyModeShowsTheFrequency()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(1, "7080D", 2);
                CmdDebug cmd = new CmdDebug("test");
                string reply = null;
                // The raw command is sent before the part is built and must return 0. The
                // frequency values below are read only after it.
                Assert.Equal(0, Protocol.Dcon(io, ref cmd, "%0101510600", ref reply));
                i7080Ctrl ctrl = new i7080Ctrl(io, false);
                // 0x51 is 81, frequency mode. Channel 0 then shows 1000 and channel 1 shows 1100
                // as whole numbers.
                ctrl.UpdateTT(0x51);
                ctrl.ReadCnt();
                Assert.Equal("1000", Text(ctrl, "txtValue0"));
                Assert.Equal("1100", Text(ctrl, "txtValue1"));
            }
        }

        [Fact]
        public void AlarmPartSetsLimitAndStateAndDO()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(1, "7080D", 2);
                i7080Alarm alarm = new i7080Alarm(io, false);
                alarm.UpdateTT(0x50);
                SetText(alarm, "txtAlarmLimit0", "123456");
                SetText(alarm, "txtAlarmLimit1", "4096");
                // The alarm-type combo is taken directly so its SelectedIndex can be set now and
                // checked again after the reload.
                ComboBox type1 = (ComboBox)typeof(i7080Alarm).GetField("cboAlarmType1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(alarm);
                type1.SelectedIndex = 1;
                Click(alarm, "btnSetAlarm_Click", "btnSetAlarm");
                // As in the counter test, the box is blanked so the reloaded 123456 must come from
                // the module.
                SetText(alarm, "txtAlarmLimit0", "");
                alarm.LoadAlarmConfig();
                Assert.Equal("123456", Text(alarm, "txtAlarmLimit0"));
                Assert.Equal("4096", Text(alarm, "txtAlarmLimit1"));
                Assert.Equal(1, type1.SelectedIndex);

                CmdDebug cmd = new CmdDebug("test");
                short state = 0;
                byte[] dout = new byte[2];
                // After the limits are set, channel 0 reports state 2 with DO 0 off. The manual
                // click below must turn DO 0 on, which reads back as dout[0] = 1.
                Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(io, ref cmd, 0, ref state, dout));
                Assert.Equal(2, state);
                Assert.Equal(0, dout[0]);
                Click(alarm, "cfDOOutput", "ckDO0");          // channel 0 has no alarm: a manual DO
                Assert.Equal(0, CFProtocol.GetOutputAlarmState_CF(io, ref cmd, 0, ref state, dout));
                Assert.Equal(1, dout[0]);
            }
        }

        [Fact]
        public void EncoderCounterModeAndPreset()
        {
            using (new Sim(Profile))
            {
                // Address 2 holds the 7083 with three counter channels. Channel 1 is read twice
                // and must rise between the two reads.
                CIO io = Io(2, "7083", 3);
                CmdDebug cmd = new CmdDebug("test");
                int v0 = 0, v1 = 0;
                Assert.Equal(0, CFProtocol.GetCounter_Freq_CF(io, ref cmd, 1, 2, ref v0));
                Assert.Equal(0, CFProtocol.GetCounter_Freq_CF(io, ref cmd, 1, 2, ref v1));
                Assert.True(v1 > v0);

                byte[] mode = new byte[4], z = new byte[4];
                Assert.Equal(0, CFProtocol.SetEncoderMode_CF(io, ref cmd, 1, 0x06));   // pulse/dir, XOR
                Assert.Equal(0, CFProtocol.GetEncoderMode_CF(io, ref cmd, 1, mode, z));
                // The expected bytes are the bits of 0x06 (binary 0110) taken lowest first: {0, 1,
                // 1, 0}.
                Assert.Equal(new byte[] { 0, 1, 1, 0 }, mode);

                uint preset = 0;
                // The preset on channel 2 makes a round trip: 777 is written and then read back
                // unchanged.
                Assert.Equal(0, CFProtocol.SetPresetCounterValue_CF(io, ref cmd, 2, 777));
                Assert.Equal(0, CFProtocol.GetPresetCounterValue_CF(io, ref cmd, 2, ref preset));
                Assert.Equal(777u, preset);
            }
        }

        [Fact]
        public void Module84WChannelModeFilterMaxAndClear()
        {
            using (new Sim(Profile))
            {
                // Address 3 is the 87084W with eight channels. Channel 1 is set to type 81 and
                // read back before its frequency is read.
                CIO io = Io(3, "87084W", 8);
                CmdDebug cmd = new CmdDebug("test");
                byte type = 0;
                float freq = 0;
                Assert.Equal(0, Protocol.SetChTypeCode(io, ref cmd, 1, 81));
                Assert.Equal(0, Protocol.GetChTypeCode(io, ref cmd, 1, ref type));
                Assert.Equal(81, type);
                Assert.Equal(0, CFProtocol.FloatFreq_CF(io, ref cmd, 1, ref freq));
                // 1234.5 is the profile's second freq entry. It is exactly representable as a
                // float, so exact equality holds.
                Assert.Equal(1234.5f, freq);

                short lpf = 0;
                // The filter status 0x05 that is written reads back as 5.
                Assert.Equal(0, CFProtocol.SetFilterStatus_CF(io, ref cmd, 0x05));
                Assert.Equal(0, CFProtocol.GetFilterStatus_CF(io, ref cmd, ref lpf));
                Assert.Equal(5, lpf);

                uint max = 0;
                short ovf = 0;
                int count = 0;
                // A maximum of 15 is below channel 0's preset of 20 from the profile. The two
                // reads below ignore their return codes and values; only the overflow flag they
                // lead to is checked.
                Assert.Equal(0, CFProtocol.SetMaxCounter_CF(io, ref cmd, 0, 15));
                Assert.Equal(0, CFProtocol.GetMaxCounter_CF(io, ref cmd, 0, ref max));
                Assert.Equal(15u, max);
                CFProtocol.GetCounter_Freq_CF(io, ref cmd, 0, 2, ref count);
                CFProtocol.GetCounter_Freq_CF(io, ref cmd, 0, 2, ref count);   // 20 > 15: overflow
                Assert.Equal(0, CFProtocol.Get_CF_Overflow(io, ref cmd, 0, 2, ref ovf));
                // Bit 0 of ovf is the overflow flag tested for channel 0.
                Assert.Equal(1, ovf & 1);
                // Clearing channel 0 must also reset bit 0 of its overflow flag.
                Assert.Equal(0, CFProtocol.ClearCounter_CF(io, ref cmd, 0));
                Assert.Equal(0, CFProtocol.Get_CF_Overflow(io, ref cmd, 0, 2, ref ovf));
                Assert.Equal(0, ovf & 1);
            }
        }

        [Fact]
        public void IniEntriesNameThePluginsAnd84WScreenReadsTheModule()
        {
            using (new Sim(Profile))
            {
                // Each ID's INI entry must name a DLL under system\ioLib whose namespace and class
                // resolve, with throwOnError true, to a type that implements IPlugin. The ID is
                // the assert message, so a failure names the module.
                foreach (string id in new[] { "7080D", "7083" })
                {
                    CIO m = new CIO();
                    Assert.True(Document.LoadModuleINI(id, ref m), id);
                    Assembly a = Assembly.LoadFrom(Platform.GetAppPath() + @"\system\ioLib\" + m.module.moduleDLL + ".dll");
                    Assert.True(typeof(IPlugin).IsAssignableFrom(a.GetType(m.module.moduleNameSpace + "." + m.module.moduleClass, true)), id);
                }
                // The firmware is set to the profile's B1.00 before the INI lookup fills in the
                // DLL, namespace and class.
                CIO io = Io(3, "87084W", 0);
                io.module.Firmware = "B1.00";
                Assert.True(Document.LoadModuleINI("87084W", ref io));
                Assembly asm = Assembly.LoadFrom(Platform.GetAppPath() + @"\system\ioLib\" + io.module.moduleDLL + ".dll");
                Assert.True(typeof(IPlugin).IsAssignableFrom(asm.GetType(io.module.moduleNameSpace + "." + io.module.moduleClass, true)));
                // ModuleForm is created with the same (CIO, bool) arguments the other parts take.
                // Its Load handler is then invoked by reflection instead of showing the form.
                Form f = (Form)Activator.CreateInstance(asm.GetType("LANNOTRA.ModuleForm"), io, false);
                EventCenter.FormActivatedHandler shown = delegate { };   // the program's list listens to it
                // A no-op handler is attached only for the Load call and detached before disposal,
                // so no subscriber outlives the test.
                EventCenter.FormActivatedEvent += shown;
                f.GetType().GetMethod("ModuleForm_Load", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(f, new object[] { f, EventArgs.Empty });
                // The screen shows address 3's preset 20 and maximum 50000 for channel 0, and
                // channel 1's mode box starts with its type code 81 in brackets.
                Assert.Equal("20", Text(f, "txtPreset0"));
                Assert.Equal("50000", Text(f, "txtMax0"));
                Assert.Equal("none", Text(f, "txtMax1"));   // channel 1 is a frequency channel
                Assert.StartsWith("[51]", Text(f, "cboChMode1"));
                EventCenter.FormActivatedEvent -= shown;
                f.Dispose();
            }
        }

        [Fact]
        public void MissingChannelIsRefusedAndMissingModuleTimesOut()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(1, "7080D", 2);
                CmdDebug cmd = new CmdDebug("test");
                int v = 0;
                // Channel 5 lies outside the two counter channels given in Io. The module rejects
                // it, and the library reports ResultStrCheckError rather than a timeout.
                Assert.Equal((short)ErrorCode.ResultStrCheckError, CFProtocol.GetCounter_Freq_CF(io, ref cmd, 5, 2, ref v));
                // Address 9 is not in Profile, so nothing replies and the clear times out.
                io.netAddress = 9;
                Assert.Equal((short)ErrorCode.TimeOut, CFProtocol.ClearCounter_CF(io, ref cmd, 0));
            }
        }

        [Fact]
        public void ModbusCounterReadAndClear()
        {
            using (new Sim(Profile))
            {
                // Protocol 1 with address 4 targets the module that the profile marks as RTU.
                CIO io = Io(4, "7080", 2, 1);
                CmdDebug cmd = new CmdDebug("test");
                int a = 0, b = 0;
                Assert.Equal(0, CFProtocol.GetCounter_Freq_CF(io, ref cmd, 0, 2, ref a));
                Assert.Equal(0, CFProtocol.GetCounter_Freq_CF(io, ref cmd, 0, 2, ref b));
                Assert.True(b > a);
                Assert.Equal(0, CFProtocol.ClearCounter_CF(io, ref cmd, 0));
                Assert.Equal(0, CFProtocol.GetCounter_Freq_CF(io, ref cmd, 0, 2, ref a));
                // After the clear, the next read is exactly 10, one counting step from zero.
                Assert.Equal(10, a);
            }
        }
    }
}
