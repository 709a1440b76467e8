/*
 * Builds the AI alarm control for a two-channel module whose simulated profile sets a high alarm
 * on channel 1 and a low alarm on channel 0. It then checks the limit text, combo choice and alarm
 * records the control fills, and the static DO-to-AI map they produce. A second control for three
 * channels checks that the missing channel shows defaults.
 */
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>MultiAIAlarmCtrl (017) with its MultiDOAlarmCtrl (027) for an AI module in the stand-in.</summary>
    public class MultiAlarmTests
    {
        [Fact]
        public void ListsChannelAlarmsAndMapsThemToDOs()
        {
            Var.Init();
            using (new Sim(@"{""ports"": {""1"": [
                {""address"": 2, ""id"": ""7005"", ""firmware"": ""B200"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
                 ""type"": 14, ""ff"": 0, ""channels"": 2, ""ai"": [20, 30],
                 ""alarm"": {""H"": {""1"": [50.5, ""M"", 1]}, ""L"": {""0"": [5, ""L"", 0]}}}]}}"))
            {
                CIO io = Ai17Tests.Io(2, "7005", 2);
                // Two DO channels give the map entries 0 and 1 that the alarms point at: DO 1 for
                // channel 1's high alarm and DO 0 for channel 0's low alarm.
                io.module.doCh = 2;
                using (Form f = new Form())
                {
                    MultiAIAlarmCtrl ctrl = new MultiAIAlarmCtrl(io, false);
                    f.Controls.Add(ctrl);
                    f.Show();
                    Assert.Equal("50.5", ctrl.Controls.Find("txtHiLimit1", true)[0].Text);
                    Assert.Equal(1, ((ComboBox)ctrl.Controls.Find("cboHiAlarm1", true)[0]).SelectedIndex);
                    Assert.Equal(1, ctrl.hiAlarmStruct[1].alarmDOCh);
                    Assert.Equal("L", ctrl.loAlarmStruct[0].alarmMode);
                    // doAlarmMap is reached statically on MultiDOAlarmCtrl, so loading the AI
                    // control fills it without any DO control being created here.
                    Assert.Equal(1, MultiDOAlarmCtrl.doAlarmMap[1].hiAlarmAICh[1]);
                    Assert.Equal(1, MultiDOAlarmCtrl.doAlarmMap[0].loAlarmAICh[0]);
                    f.Close();
                }
                io.module.aiCh = 3;                   // a channel the module lacks shows no other channel's alarm
                using (MultiAIAlarmCtrl three = new MultiAIAlarmCtrl(io, false))
                {
                    Assert.Equal("0", three.Controls.Find("txtHiLimit2", true)[0].Text);
                    Assert.Equal(0, ((ComboBox)three.Controls.Find("cboHiAlarm2", true)[0]).SelectedIndex);
                }
            }
        }
    }
}
