/*
 * Runs frm_Logger the way a user would: it shows the form, fills its private controls through
 * Field, adds command patterns with btnAdd_Click and starts polling with btnStart_Click.
 * btnStart_Click does not return until btnStop_Click ends the loop, so each test first starts a
 * WinForms Timer whose tick clicks Stop. The results are then read from the list view and the
 * Logger_*.csv file. Each test changes Utility.OSPlatform and the log folder, and its finally
 * block restores them for later tests.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>The Logger window (025 frm_Logger) driven through its own handlers against the stand-in.</summary>
    public class LoggerTests
    {
        const string Profile = @"{""ports"": {""1"": [{""address"": 1, ""id"": ""87017"", ""firmware"": ""A1.0"",
            ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false}]}}";

        /// <summary>
        /// Reads a private instance field cast to T; every control the tests touch is reached
        /// through it.
        /// </summary>
        private static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        /// <summary>
        /// Handlers are called with a null sender, so only handlers that ignore their sender can be
        /// driven this way.
        /// </summary>
        private static void Click(object o, string handler)
        {
            o.GetType().GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { null, EventArgs.Empty });
        }

        [Fact]
        public void PatternsArePolledAndLoggedWithTimeout()
        {
            using (new Sim(Profile))
            {
                Utility.sOption = new SearchComportOption();
                IOAPI.InterfaceContainer.Clear();       // only this test's search result
                CIO found = new CIO();
                found.usePort = 1; found.netAddress = 1; found.module.ID = "87017";
                IOAPI.GetClient(found).Add(found);      // as the search adds a module it found
                string dir = FileUtil.GetAppPath() + "log_report/";
                // The log folder is removed first so that exactly one Logger_*.csv exists
                // afterwards, which Single() requires.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                short os = Utility.OSPlatform;
                Utility.OSPlatform = Utility.Platform.WinCE40;         // backplane COM0: COM1 is a plain port
                frm_Logger frm = new frm_Logger();
                try
                {
                    frm.Show();
                    // With the WinCE40 platform set, COM1 is the only client port listed.
                    Assert.Equal(new object[] { "COM1" }, Field<ComboBox>(frm, "cboClientPort").Items.Cast<object>().ToArray());
                    Assert.Contains("Logger.dll Version :1.0.0.0", Field<ListBox>(frm, "lstAbout").Items.Cast<string>());

                    Field<ComboBox>(frm, "cboComport").SelectedItem = "COM1";
                    Field<ComboBox>(frm, "cboBaudrate").SelectedIndex = 4;     // 9600
                    Field<TextBox>(frm, "txtSendCmd").Text = "$01M";
                    Click(frm, "btnAdd_Click");
                    Field<TextBox>(frm, "txtSendCmd").Text = "$09M";           // no module at 09
                    Click(frm, "btnAdd_Click");
                    Field<CheckBox>(frm, "ckLogToFile").Checked = true;

                    Timer stop = new Timer();
                    stop.Interval = 1500;
                    // The stop timer must be started before btnStart_Click, because that call does
                    // not return until the tick clicks Stop.
                    stop.Tick += (s, e) => { stop.Stop(); Click(frm, "btnStop_Click"); };
                    stop.Start();
                    Click(frm, "btnStart_Click");                               // returns when Stop ends the loop

                    // Each logged row carries the port, command and reply, and a pattern that gets
                    // no reply is logged as Timeout Error.
                    string log = File.ReadAllText(Directory.GetFiles(dir, "Logger_*.csv").Single());
                    Assert.Contains(",COM1,$01M,!0187017,", log);
                    Assert.Contains(",COM1,$09M,Timeout Error,", log);
                }
                finally
                {
                    frm.Close();
                    Utility.OSPlatform = os;
                    // The container is cleared again so the module added here does not reach other
                    // tests.
                    IOAPI.InterfaceContainer.Clear();
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void PatternThatIsNotDconIsListedButNotPolled()
        {
            using (new Sim(Profile))
            {
                Utility.sOption = new SearchComportOption();
                IOAPI.InterfaceContainer.Clear();
                string dir = FileUtil.GetAppPath() + "log_report/";
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
                short os = Utility.OSPlatform;
                Utility.OSPlatform = Utility.Platform.WinCE40;
                frm_Logger frm = new frm_Logger();
                try
                {
                    frm.Show();
                    Field<ComboBox>(frm, "cboComport").SelectedItem = "COM1";
                    Field<ComboBox>(frm, "cboBaudrate").SelectedIndex = 4;     // 9600
                    Field<TextBox>(frm, "txtSendCmd").Text = "$01M";
                    Field<ComboBox>(frm, "cboProtocol").SelectedIndex = 1;      // Modbus RTU
                    Field<CheckBox>(frm, "ckFileName").Checked = false;        // its own file, never opened
                    Field<TextBox>(frm, "txtFileName").Text = "rtu";
                    Click(frm, "btnAdd_Click");
                    Field<ComboBox>(frm, "cboProtocol").SelectedIndex = 0;
                    Field<CheckBox>(frm, "ckFileName").Checked = true;
                    Click(frm, "btnAdd_Click");
                    // Selecting the first pattern loads its settings back into the controls, which
                    // shows it was stored as Modbus RTU.
                    Field<ListBox>(frm, "lstCmd").SelectedIndex = 0;
                    Assert.Equal("Modbus RTU", Field<ComboBox>(frm, "cboProtocol").Text);
                    Field<CheckBox>(frm, "ckLogToFile").Checked = true;

                    Timer stop = new Timer();
                    stop.Interval = 600;
                    stop.Tick += (s, e) => { stop.Stop(); Click(frm, "btnStop_Click"); };
                    stop.Start();
                    Click(frm, "btnStart_Click");

                    ListView lv = Field<ListView>(frm, "LV");
                    // Only the DCON pattern is polled, so the view holds exactly one row, with the
                    // reply in its third column.
                    Assert.Equal("!0187017", lv.Items.Cast<ListViewItem>().Single().SubItems[2].Text);
                    Assert.Contains(",COM1,$01M,!0187017,", File.ReadAllText(Directory.GetFiles(dir, "Logger_*.csv").Single()));
                }
                finally
                {
                    frm.Close();
                    Utility.OSPlatform = os;
                    if (Directory.Exists(dir)) Directory.Delete(dir, true);
                }
            }
        }

        [Fact]
        public void SlotPatternPollsTheChosenSlot()
        {
            // A unique temp folder holds the backplane description and the slot file named by the
            // two environment variables.
            string dir = Path.Combine(Path.GetTempPath(), "logger-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // The backplane file describes 8 slots, with an 87017 in slot 3.
            File.WriteAllText(Path.Combine(dir, "backplane.txt"), "slots 8\nslot 3 87K 87017\n");
            Environment.SetEnvironmentVariable("DCON_BACKPLANE", Path.Combine(dir, "backplane.txt"));
            Environment.SetEnvironmentVariable("DCON_SLOT_FILE", Path.Combine(dir, "slot"));
            short os = Utility.OSPlatform;
            Utility.OSPlatform = Utility.Platform.WinCE50_Arm;     // backplane COM1, slots from 1
            // The profile is rewritten so that the module answers at address 0 in slot 3 and port
            // 1 is marked as the backplane port.
            using (new Sim(Profile.Replace(@"{""ports""", @"{""backplane_port"": 1, ""ports""").Replace(@"""address"": 1,", @"""address"": 0, ""slot"": 3,")))
            using (frm_Logger frm = new frm_Logger())
            {
                try
                {
                    Utility.sOption = new SearchComportOption();
                    frm.Show();
                    Field<ComboBox>(frm, "cboComport").SelectedItem = "COM1";
                    Field<ComboBox>(frm, "cboSlotList").SelectedItem = "Slot3";
                    Field<ComboBox>(frm, "cboBaudrate").SelectedIndex = 4;     // 9600
                    // $00M uses address 0, the module's address in slot 3.
                    Field<TextBox>(frm, "txtSendCmd").Text = "$00M";
                    Click(frm, "btnAdd_Click");

                    Timer stop = new Timer();
                    stop.Interval = 600;
                    stop.Tick += (s, e) => { stop.Stop(); Click(frm, "btnStop_Click"); };
                    stop.Start();
                    Click(frm, "btnStart_Click");

                    Assert.Equal("!0087017", Field<ListView>(frm, "LV").Items[0].SubItems[2].Text);
                }
                finally
                {
                    Utility.OSPlatform = os;
                    // backPlanePort is static on frm_Logger, so it is reset to 0 here or the next
                    // Logger test would inherit it.
                    typeof(frm_Logger).GetField("backPlanePort", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, (short)0);
                    Environment.SetEnvironmentVariable("DCON_BACKPLANE", null);
                    Environment.SetEnvironmentVariable("DCON_SLOT_FILE", null);
                    Directory.Delete(dir, true);
                }
            }
        }
    }
}
