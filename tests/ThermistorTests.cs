/*
 * Opens the thermistor screen for the 7005 at address 4 that Profile describes, checks the
 * temperatures it lists, and sets a high alarm on one channel. Any ExceptionEvent raised meanwhile
 * fails the test through the fail handler. The finally block removes that handler so it cannot
 * reach later tests.
 */
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>The thermistor screen (041 UI_Thermistor) through Config_Thermistor (020) against the stand-in.</summary>
    public class ThermistorTests
    {
        public const string Profile = @"{""ports"": {""1"": [
            {""address"": 4, ""id"": ""7005"", ""firmware"": ""B200"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 14, ""ff"": 0, ""channels"": 8, ""ch_types"": [14, 14, 14, 14, 14, 14, 14, 14], ""ai"": [25.5, 30, 0, 0, 0, 0, 0, 0]}]}}";

        [Fact]
        public void ScreenShowsTemperaturesAndSetsAHighAlarmLimit()
        {
            EventCenter.ExceptionHandler fail = (src, msg) => Assert.True(false, src + ": " + msg);
            EventCenter.ExceptionEvent += fail;
            Var.Init();
            try
            {
                using (new Sim(Profile))
                {
                    CIO io = Ai17Tests.Io(4, "7005", 8);
                    io.module.doCh = 6;
                    using (UI_Thermistor f = new UI_Thermistor(io, false))
                    {
                        f.Show();
                        Ai17Tests.Pump(1500);
                        ListView lv = Ai17Tests.Find<ListView>(f, "lvAI");
                        // The profile's ai values 25.5 and 30 appear in column 1 of rows 0 and 1,
                        // with two decimals.
                        Assert.Equal("25.50", lv.Items[0].SubItems[1].Text);
                        Assert.Equal("30.00", lv.Items[1].SubItems[1].Text);

                        lv.Items[1].Selected = true;
                        Ai17Tests.Find<ComboBox>(f, "cboHiMode").SelectedIndex = 1;
                        Ai17Tests.Find<TextBox>(f, "txtHiLimit").Text = "40.5";
                        Ai17Tests.Find<ComboBox>(f, "cboHiDO").SelectedIndex = 3;
                        Ai17Tests.Find<Button>(f, "btnSetAlarm").PerformClick();
                        // Row 1 is the selected channel; mode index 1, limit 40.5 and DO index 3
                        // come back in column 4 as "M 40.5 DO2".
                        Assert.Equal("M 40.5 DO2", lv.Items[1].SubItems[4].Text);
                        f.Close();
                    }
                }
            }
            finally { EventCenter.ExceptionEvent -= fail; }
        }
    }
}
