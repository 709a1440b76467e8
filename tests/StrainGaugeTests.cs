/*
 * Tests the strain-gauge screen against two simulated modules on COM1. One is an 87016 at address
 * 7 with two channels and bridge and linear-map data; the other is a 7016 at address 8 without
 * bridge data. Open builds the screen without showing it, so the tests reach its private fields
 * and handlers through the Field and Call reflection helpers and run the handlers by hand. The
 * first test writes a bridge setting and a linear mapping, closes the screen, and checks that a
 * second screen reads them back. The others check loading without bridges and the refusal of a
 * channel the module lacks.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>
    /// The strain-gauge screen (040 frmStrain_Gauge): readings (h_ai.py), bridge and linear mapping
    /// (AIProtocol bridge members, h_strain.py).
    /// </summary>
    public class StrainGaugeTests
    {
        const string Profile = @"{""ports"": {""1"": [
            {""address"": 7, ""id"": ""87016"", ""firmware"": ""B1.00"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 1, ""ch_types"": [1, 1], ""channels"": 2, ""ai"": [12.5, -3.25],
             ""strain"": {""bridge"": 1, ""linear"": 0, ""map"": [[-10, 10, 0, 100], [-5, 5, 0, 50]]}},
            {""address"": 8, ""id"": ""7016"", ""firmware"": ""B1.00"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 1, ""ai"": [2.5], ""strain"": {""linear"": 0, ""map"": [[0, 10, 0, 100]]}}
        ]}}";

        /// <summary>
        /// Loads the 87016 INI so moduleDLL and the screen's settings come from it, then opens port
        /// 1 at the profile's 9600 baud; the 7016 test reloads the INI afterwards.
        /// </summary>
        private static CIO Io(short address)
        {
            CIO io = new CIO();
            io.usePort = 1;
            io.netAddress = address;
            io.useTimeout = 200;
            io.module.ID = "87016";
            io.module.Firmware = "B1.00";
            Assert.True(Document.LoadModuleINI("87016", ref io));
            Assert.Equal(0, IOAPI.uart_Open(1, 9600, 8, 0, 1));
            return io;
        }

        private static object Field(object o, string name)
        {
            // Only non-public instance fields are looked up; an absent name gives a null FieldInfo
            // and so a NullReferenceException.
            return o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        private static void Call(object o, string name, params object[] args)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, args);
        }

        private static void SetText(object o, string name, string text)
        {
            ((Control)Field(o, name)).Text = text;
        }

        private static string Text(object o, string name)
        {
            return ((Control)Field(o, name)).Text;
        }

        private static frmStrain_Gauge Open(CIO io)
        {
            frmStrain_Gauge f = new frmStrain_Gauge(io, false);
            // Sets the screen's private activated field to true right after construction, before
            // any handler is called.
            f.GetType().GetField("activated", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(f, true);
            return f;
        }

        [Fact]
        public void ScreenShowsReadingsSetsBridgeAndLinearMappingAndReadsThemBack()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(7);
                Assert.Equal("StrainGauge", io.module.moduleDLL);
                using (frmStrain_Gauge f = Open(io))
                {
                    AICtrl ai = (AICtrl)Field(f, "ai");
                    ai.UpdateAI();
                    Label[] lbAI = (Label[])Field(ai, "lbAI");
                    Assert.Contains("12.5", lbAI[0].Text);
                    // Readings are shown with sign and zero padding: -3.25 appears as -03.25.
                    Assert.Contains("-03.25", lbAI[1].Text);

                    ComboBox[] bridge = (ComboBox[])Field(f, "cboBridge");
                    Call(f, "GetBridgeStatus");
                    // The profile's bridge value 1 shows as channel 0 at index 1 and channel 1 at
                    // index 0.
                    Assert.Equal(1, bridge[0].SelectedIndex);
                    Assert.Equal(0, bridge[1].SelectedIndex);
                    bridge[1].SelectedIndex = 1;    // OnBridgeChanged sets the bridge and reads it back

                    ((CheckBox)Field(f, "ckLinearMap")).Checked = true;
                    Call(f, "ckLinearMap_CheckStateChanged", null, EventArgs.Empty);
                    Call(f, "GetLinearConfig");
                    // Map values are shown with three integer digits and three decimals: -10
                    // becomes -010.000 and 50 becomes 050.000.
                    Assert.Equal("-010.000", Text(f, "txtSourceLow0"));
                    Assert.Equal("050.000", Text(f, "txtTargetHigh1"));
                    SetText(f, "txtSourceLow0", "-2.5");
                    SetText(f, "txtSourceHigh0", "12");
                    SetText(f, "txtTargetLow0", "0");
                    SetText(f, "txtTargetHigh0", "500");
                    ai.cboChType[1].SelectedIndex = 3;       // channel 1 becomes +/-500 mV
                    SetText(f, "txtSourceHigh1", "400");
                    // btnConfigLinear_Click writes both channels' mappings, and the closing
                    // handler is run before the second screen is opened.
                    Call(f, "btnConfigLinear_Click", null, EventArgs.Empty);
                    Call(f, "frmStrain_Gauge_Closing", null, new System.ComponentModel.CancelEventArgs());
                }
                using (frmStrain_Gauge f = Open(io))
                {
                    Call(f, "GetBridgeStatus");
                    ComboBox[] bridge = (ComboBox[])Field(f, "cboBridge");
                    Assert.Equal(1, bridge[0].SelectedIndex);
                    // Channel 1's bridge now reads 1, the value set through its combo box on the
                    // first screen.
                    Assert.Equal(1, bridge[1].SelectedIndex);
                    Call(f, "GetLinearEnable");
                    Assert.True(((CheckBox)Field(f, "ckLinearMap")).Checked);
                    Call(f, "GetLinearConfig");
                    Assert.Equal("-002.500", Text(f, "txtSourceLow0"));
                    Assert.Equal("012.000", Text(f, "txtSourceHigh0"));
                    Assert.Equal("500.000", Text(f, "txtTargetHigh0"));
                    // 400 reads back for channel 1, whose type was changed to the +/-500 mV range
                    // before the write.
                    Assert.Equal("400.000", Text(f, "txtSourceHigh1"));
                    Call(f, "frmStrain_Gauge_Closing", null, new System.ComponentModel.CancelEventArgs());
                }
            }
        }

        [Fact]
        public void ScreenOfAModuleWithoutBridgesLoadsWithoutError()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(8);
                io.module.ID = "7016";
                // Reloads the INI for the 7016 after Io loaded the 87016 one, so the screen is
                // built for the module at address 8.
                Assert.True(Document.LoadModuleINI("7016", ref io));
                using (frmStrain_Gauge f = Open(io))
                {
                    Sim.DropScreenHandlers();   // the screen's error box
                    string raised = null;
                    EventCenter.ExceptionHandler onRaise = (source, msg) => raised = msg + ": " + source;
                    // An empty handler keeps a subscriber on FormActivatedEvent while Load runs.
                    EventCenter.FormActivatedHandler onShown = id => { };
                    EventCenter.ExceptionEvent += onRaise;
                    EventCenter.FormActivatedEvent += onShown;
                    try { Call(f, "frmStrain_Gauge_Load", null, EventArgs.Empty); }
                    finally { EventCenter.ExceptionEvent -= onRaise; EventCenter.FormActivatedEvent -= onShown; }
                    Assert.Null(raised);
                    Call(f, "frmStrain_Gauge_Closing", null, new System.ComponentModel.CancelEventArgs());
                }
            }
        }

        [Fact]
        public void MappingOfAChannelTheModuleLacksIsRefused()
        {
            using (new Sim(Profile))
            {
                CIO io = Io(7);
                CmdDebug cd = new CmdDebug("GetLinearConfig_2");
                float a = 1, b = 1, c = 1, d = 1;
                Assert.Equal((short)ErrorCode.ResultStrCheckError, AIProtocol.GetLinearMapConfig(io, ref cd, 2, ref a, ref b, ref c, ref d));
                // The refused call leaves a at its starting value of 1.
                Assert.Equal(1f, a);
            }
        }
    }
}
