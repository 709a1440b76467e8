/*
 * Drives the AI17 screen and the Config_AI17 settings class against a Sim that serves the one
 * module in Profile on port 1. Each test starts the Sim in a using block, so the module exists
 * only for that test. Io builds the CIO that both classes talk through and opens UART 1, so it
 * must be called after the Sim has started. Pump keeps the WinForms message loop turning, so the
 * screen's message-driven work runs before the list is checked.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>The AI17 screen (033 UI_AI17) and Config_AI17 (004) against the stand-in's AI modules.</summary>
    public class Ai17Tests
    {
        public const string Profile = @"{""ports"": {""1"": [
            {""address"": 3, ""id"": ""87017RC"", ""firmware"": ""B200"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 13, ""ff"": 0, ""channels"": 8, ""ai"": [1.5, 2.5, 0, 0, 0, 0, 0, 0]}]}}";

        /// <summary>
        /// Builds the connection settings for one module on port 1 and opens that port. The Assert
        /// stops the test here if the open fails, rather than letting it show up later as a
        /// timeout. Each call opens UART 1 again.
        /// </summary>
        public static CIO Io(short address, string id, short aiCh)
        {
            CIO io = new CIO();
            io.usePort = 1; io.useTimeout = 200; io.netAddress = address; io.slotLocate = -1;
            io.useBaudrate = 6; io.useDataBit = 8; io.useStopBit = 1;
            io.module.ID = id; io.module.Firmware = "B200"; io.module.aiCh = aiCh;
            Assert.Equal(0, IOAPI.uart_Open(1, 9600, 8, 0, 1));
            return io;
        }

        /// <summary>
        /// Sleeps in 10 ms steps and calls Application.DoEvents between them, so the form's queued
        /// messages are handled for about ms milliseconds. A single Sleep would leave them all
        /// queued.
        /// </summary>
        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end) { Application.DoEvents(); System.Threading.Thread.Sleep(10); }
        }

        /// <summary>
        /// Searches the whole control tree by name. Indexing [0] throws when no control has that
        /// name, which fails the test.
        /// </summary>
        public static T Find<T>(Form f, string name) where T : Control
        {
            return (T)f.Controls.Find(name, true)[0];
        }

        [Fact]
        public void ScreenShowsReadingsAndSetsTheTypeCode()
        {
            // Any error the screen reports through EventCenter fails the test at once, with its
            // source and message. The finally removes the handler, so later tests are not affected
            // by it.
            EventCenter.ExceptionHandler fail = (src, msg) => Assert.True(false, src + ": " + msg);
            EventCenter.ExceptionEvent += fail;
            Var.Init();
            try
            {
                using (new Sim(Profile))
                using (UI_AI17 f = new UI_AI17(Io(3, "87017RC", 8), false))
                {
                    f.Show();
                    Pump(1500);
                    ListView lv = Find<ListView>(f, "lvAI");
                    Assert.Equal(8, lv.Items.Count);
                    // Channel 1's value from the profile's ai list, 2.5, is shown with three
                    // decimals in column 1.
                    Assert.Equal("2.500", lv.Items[1].SubItems[1].Text);
                    // Column 2 begins with the bracketed type code. The profile's type 13 is 0x0D.
                    Assert.StartsWith("[0D]", lv.Items[0].SubItems[2].Text);

                    Find<ComboBox>(f, "cboChType").SelectedIndex = 1;   // [08] +/- 10 V
                    // The same list item shows [08] straight after the click, without another
                    // Pump, so the click itself refreshes the list.
                    Find<Button>(f, "btnSetType").PerformClick();
                    Assert.StartsWith("[08]", lv.Items[0].SubItems[2].Text);
                    f.Close();
                }
            }
            finally { EventCenter.ExceptionEvent -= fail; }
        }

        [Fact]
        public void ModuleSettingsAreReadBackAndAbsentModuleReadingIsAnError()
        {
            using (new Sim(Profile))
            {
                Config_AI17 cfg = new Config_AI17(Io(3, "87017RC", 8), false);
                cfg.GetConfig();
                // Every setting is assigned, most with the value GetConfig just read, so only
                // DataFormat and InputFilter change. Reading the config again afterwards shows
                // whether those two reached the module.
                cfg.Address = cfg.Address; cfg.BaudRate = cfg.BaudRate; cfg.Checksum = cfg.Checksum;
                cfg.TypeCode = cfg.TypeCode; cfg.DataFormat = 2; cfg.InputFilter = 1; cfg.FastMode = cfg.FastMode;
                Assert.Equal(0, cfg.UpdateModuleConfig());
                cfg.GetConfig();
                Assert.Equal(2, cfg.DataFormat);
                Assert.Equal(1, cfg.InputFilter);

                // No module in the profile has address 7, so nothing answers and ReadAI returns
                // the TimeOut code.
                Config_AI17 none = new Config_AI17(Io(7, "87017RC", 8), false);
                float f = 0; short h = 0;
                Assert.Equal((short)ErrorCode.TimeOut, none.ReadAI(0, ref f, ref h));
            }
        }
    }
}
