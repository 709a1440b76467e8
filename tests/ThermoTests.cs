/*
 * Thermocouple screen (042 UI_Thermo, started by the Thermocouple plug-in named in Thermocouple.ini)
 * with its CJC parts (026 mCJCCtrl, 002 ChCJCCtrl) and temperature offsets (029 TemperOffsetCtrl),
 * for an 87019 found by the main window's search, against the stand-in (stubs/modsim/h_ai.py).
 */
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>
    /// Shares one set of modules found by search on port 3, a single 87019 at address 1, across the
    /// tests of ThermoTests through xUnit's class fixture.
    /// </summary>
    public class ThermoModules : SearchedModules
    {
        public ThermoModules() : base(@"{""ports"": {""3"": [
            {""address"": 1, ""id"": ""87019"", ""firmware"": ""B3.06"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 15, ""ai"": [25.5, 30, 120, 0, 0, 0, 0, 0], ""cjc"": 24.8, ""cjc_offset"": 0, ""temp_offset"": [0, 0, 0, 0, 0, 0, 0, 0]}
        ]}}", 1, 6) { }
    }

    public class ThermoTests : IClassFixture<ThermoModules>
    {
        private readonly ThermoModules m;

        public ThermoTests(ThermoModules modules) { m = modules; }

        /// <summary>The screen's monitor loop (started on Activated) run until a timer stops it.</summary>
        private static void Monitor(UI_Thermo form)
        {
            // runFlag is private, so reflection sets it true before RunMonitor is called, and the
            // timer clears it after 50. A Windows Forms timer ticks through the calling thread's
            // message loop, so the stop only lands if RunMonitor pumps messages while it runs.
            FieldInfo run = typeof(UI_Thermo).GetField("runFlag", BindingFlags.NonPublic | BindingFlags.Instance);
            run.SetValue(form, true);
            Timer stop = new Timer();
            stop.Interval = 50;
            stop.Tick += delegate { run.SetValue(form, false); stop.Stop(); };
            stop.Start();
            UI.Call(form, "RunMonitor");
            stop.Dispose();
        }

        [Fact]
        public void ScreenShowsTemperaturesCjcAndReadsBackOffsetsAndType()
        {
            // Both Raised strings are cleared so that the final check counts only what this test
            // adds.
            m.Raised = UI.Raised = "";
            string boxes = "";        // config events of grade 1..5 open a message box on an activated screen
            EventCenter.ConfigEventHandler watch = delegate (int grade, string title, string msg) { if (grade > 0 && grade != 4) boxes += title + msg; };
            EventCenter.doConfigEvent += watch;
            UI_Thermo form = UI.Screen<UI_Thermo>(m.Open(1));
            Monitor(form);
            AICtrl ai = UI.Field<AICtrl>(form, "ai");
            // The labels show the profile's ai values 25.5 and 120 with a sign and four decimals;
            // the CJC box shows 24.8 with three.
            Assert.Equal("+25.5000", UI.Field<Label[]>(ai, "lbAI")[0].Text);
            Assert.Equal("+120.0000", UI.Field<Label[]>(ai, "lbAI")[2].Text);
            mCJCCtrl cjc = UI.Field<mCJCCtrl>(form, "moduleCJC");
            Assert.Equal("24.800", UI.Field<TextBox>(cjc, "txtCJCTemper").Text);

            UI.Click(cjc, "btnUp_Click");                     // module CJC offset +0.05
            Assert.Equal("00.05", UI.Field<TextBox>(cjc, "mtxtCJC").Text);
            TemperOffsetCtrl temper = UI.Field<TemperOffsetCtrl>(form, "temper");
            // One up step on channel 1 moves its temperature offset from 0 to 00.10, twice the CJC
            // step.
            UI.Call(temper, "upEvent", UI.Field<Button[]>(temper, "upTemp")[1], System.EventArgs.Empty);
            Assert.Equal("00.10", UI.Field<TextBox[]>(temper, "txtCHTemp")[1].Text);
            ChCJCCtrl chCJC = UI.Field<ChCJCCtrl>(form, "chCJC");   // channel CJC offset +0.05, then -0.05
            UI.Call(chCJC, "upEvent", UI.Field<Button[]>(chCJC, "upCJC")[0], System.EventArgs.Empty);
            Assert.Equal("0.05", UI.Field<TextBox[]>(chCJC, "txtCHCJC")[0].Text);
            UI.Call(chCJC, "dwonEvent", UI.Field<Button[]>(chCJC, "downCJC")[0], System.EventArgs.Empty);
            Assert.Equal("0.00", UI.Field<TextBox[]>(chCJC, "txtCHCJC")[0].Text);

            // A second monitor run after changing the type lets the screen act on the new
            // selection, and UpdateAI then returns 0x0E for channel 0.
            ai.cboChType[0].SelectedIndex = ai.cboChType[0].FindString("[0E]");   // J type
            Monitor(form);
            Assert.Equal(0x0E, ai.UpdateAI()[0]);
            // An empty result means no error text was raised and no config event of a message-box
            // grade arrived.
            Assert.Equal("", m.Raised + UI.Raised + boxes);
            UI.Closing(form);
            EventCenter.doConfigEvent -= watch;
        }
    }
}
