/*
 * Opens the PWM plug-in's screen through Utility.LoadIO against a simulated 7088 whose counter 1
 * holds 20, and works the screen with a WinForms timer. The timer reads the counter, clears it
 * from the counter tab and closes the screen. Once the screen is closed, the test checks LoadIO's
 * result, that no exception was raised through EventCenter, and that the module's counter now
 * reads 0.
 */
using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>The PWM plug-in's screen (039 frm88) opened as the program opens it from the list, against a 7088.</summary>
    public class PwmTests
    {
        const string Profile = @"{""ports"": {""1"": [
            {""address"": 5, ""id"": ""7088"", ""firmware"": ""B200"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""di"": 5, ""di_ch"": 8, ""do_ch"": 0, ""counters"": [0, 20, 0, 0, 0, 0, 0, 0]}]}}";

        [Fact]
        public void ScreenFromTheListShowsTheCountersAndClearsOne()
        {
            string raised = null, shown = null;
            EventCenter.ExceptionHandler onRaise = (src, msg) => raised = src + " " + msg;
            EventCenter.ExceptionEvent += onRaise;
            Var.Init();
            try
            {
                using (new Sim(Profile))
                {
                    CIO io = Ai17Tests.Io(5, "7088", 0);
                    Assert.True(Document.LoadModuleINI(io.module.ID, ref io));
                    int ticks = 0;
                    Timer t = new Timer { Interval = 300 };
                    // Ticks are counted only once the frm88 form is open: ticks 1 and 2 give it
                    // time to load, tick 3 reads and clears counter 1, and tick 4 stops the timer
                    // and closes the form.
                    t.Tick += (s, e) =>
                    {
                        Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "frm88");
                        if (f == null || ++ticks < 3) return;
                        if (ticks == 3)
                        {
                            shown = f.Controls.Find("DICnt_Value1", true)[0].Text;
                            ((TabControl)f.Controls.Find("tabPWM", true)[0]).SelectedTab = (TabPage)f.Controls.Find("tbDICnt", true)[0];
                            ((Button)f.Controls.Find("btnClrCnt1", true)[0]).PerformClick();
                            return;
                        }
                        t.Stop();
                        f.Close();
                    };
                    t.Start();
                    // raised is the assertion message, so a failed load shows the exception text
                    // it carried.
                    Assert.True(Utility.LoadIO(Platform.GetAppPath() + @"\system\ioLib\" + io.module.moduleDLL + ".dll", io, false), raised);
                    t.Dispose();
                    Assert.Null(raised);
                    Assert.Equal("20", shown);
                    // Starting at 99 shows that ReadDICnt really wrote the 0.
                    uint cnt = 99;
                    CmdDebug cmd = new CmdDebug("ReadDICnt");
                    Assert.Equal(0, DIOProtocol.ReadDICnt(io, ref cmd, 1, ref cnt));
                    Assert.Equal(0u, cnt);
                }
            }
            finally
            {
                EventCenter.ExceptionEvent -= onRaise;
                // Closes port 1 even when an assertion fails.
                IOAPI.uart_Close(1);
            }
        }
    }
}
