/*
 * Backplane search and the 8K slot-module forms, against the platform stand-in
 * (out/libCE6_PlatFormBase.so, slot profile in DCON_BACKPLANE, selected slot in DCON_SLOT_FILE) and
 * the module stand-in for the 87K module in a slot (tests/Sim.cs).
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DCON_Utility;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>
    /// Each slot test writes its own backplane profile with Backplane, then builds the main window
    /// or a slot form against it.
    /// </summary>
    public class BackplaneTests
    {
        // The 87K module answers at address 0 on the backplane port (COM1 on this platform, 115200) while slot 4 is selected.
        const string Modules = @"{""backplane_port"": 1, ""ports"": {""1"": [
            {""address"": 0, ""id"": ""87017"", ""firmware"": ""A1.00"", ""baud"": 115200, ""format"": ""N81"",
             ""protocol"": ""DCON"", ""checksum"": false, ""slot"": 4}]}}";

        /// <summary>
        /// Writes the slot profile to a fresh temp folder and points the platform layer at it
        /// through two environment variables. Every test that uses slots calls it first, so the
        /// variables point at that test's profile.
        /// </summary>
        static string Backplane(string profile)
        {
            string dir = Path.Combine(Path.GetTempPath(), "backplane-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "backplane.txt"), profile);
            Environment.SetEnvironmentVariable("DCON_BACKPLANE", Path.Combine(dir, "backplane.txt"));
            Environment.SetEnvironmentVariable("DCON_SLOT_FILE", Path.Combine(dir, "slot"));
            return dir;
        }

        static T Field<T>(object o, string name)
        {
            // Unlike UI.Field, this looks only at the object's own type and its non-public fields.
            // A missing name throws NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, null);
        }

        [Fact]
        public void BackplaneSearchListsEachSlotModuleOnce()
        {
            // Four of the eight slots are filled. Slot 4 holds the module the Sim serves, and the
            // other three are 8K entries with no Sim module.
            Backplane("slots 8\nslot 1 8K 8017H 112\nslot 2 8K 8084 8084\nslot 4 87K 87017\nslot 8 8K 8172 8172\n");
            using (new Sim(Modules))
            using (frmMain main = UI.QuietMain())
            {
                Utility.sOption.portNumber = 1;
                // With port 1 chosen, the search options fill the address range 1 to 9 for this
                // backplane.
                Call(main, "ShowSearchOption");
                Assert.Equal("1", Field<TextBox>(main, "txtStart").Text);
                Assert.Equal("9", Field<TextBox>(main, "txtEnd").Text);

                Call(main, "StartSearch");

                ListView list = Field<ListView>(main, "lstV");
                string[] rows = new string[list.Items.Count];
                for (int i = 0; i < rows.Length; i++)
                {
                    ListViewItem it = list.Items[i];
                    // Each row is built from the ID, the slot column and the last column, which
                    // holds the source tag and the description.
                    rows[i] = it.Text + " " + it.SubItems[1].Text + " " + it.SubItems[it.SubItems.Count - 1].Text;
                }
                // One row per filled slot, in slot order. The slot 4 module's description is read
                // from its own INI.
                Assert.Equal(new[] {
                    "8017H Slot1 [8KIO]8-ch 16-bit high-speed analog input",
                    "8084 Slot2 [8KIO]8-ch counter/frequency input",
                    "87017 Slot4 [DCON]" + ModuleDescr("87017"),
                    "8172 Slot8 [8KIO]2-port FRnet communication module" }, rows);
                // The rate and data format of the slot 4 module, as the search found them at
                // 115200.
                Assert.Equal("115200 N,8,1", list.Items[2].SubItems[2].Text + " " + list.Items[2].SubItems[4].Text);
                ProgressBar bar = Field<ProgressBar>(main, "pBar");
                // The progress bar is full when the search ends.
                Assert.Equal(bar.Maximum, bar.Value);
            }
        }

        static string ModuleDescr(string id)
        {
            // Reads the description from the module's INI, so the test expects what the program
            // itself loads.
            CIO io = new CIO();
            Document.LoadModuleINI(id, ref io);
            return io.module.ioDescr;
        }

        [Fact]
        public void SlotModuleFormShowsIdSlotAndDescription()
        {
            Backplane("slots 8\nslot 1 8K 8017H 112\n");
            CIO io = new CIO();
            io.module.ID = "8017H";
            io.slotLocate = 1;
            Assert.True(Document.LoadModuleINI(io.module.ID, ref io));
            using (frmI8017H form = new frmI8017H(io))
            {
                Assert.Equal("8017H", form.Controls["txtID"].Text);
                Assert.Equal("1", form.Controls["txtSlot"].Text);
                Assert.Equal("8-ch 16-bit high-speed analog input", form.Controls["txtDescr"].Text);
                Assert.Equal("8017H", form.Controls["txtModule"].Text);
            }
        }

        [Fact]
        public void FRNetFormShowsItsSlotsDIAndDO()
        {
            Backplane("slots 8\nslot 7 8K 8172 8172 di=00A5\n");
            // The DO value is written through the platform layer before the form is built. The DI
            // value 00A5 comes from the profile line.
            Platform.i8KWriteDO(7, 16, 0x0003);
            CIO io = new CIO();
            io.module.ID = "8172";
            io.slotLocate = 7;
            Document.LoadModuleINI(io.module.ID, ref io);
            using (frmFRNet form = new frmFRNet(io))
            {
                Assert.Equal("00A5", form.Controls["txtDI"].Text);
                Assert.Equal("0003", form.Controls["txtDO"].Text);
            }
        }

        [Fact]
        public void HiResTimerCountsWithThePlatformCounter()
        {
            HiResTimer timer = new HiResTimer();
            long start = timer.Value;
            System.Threading.Thread.Sleep(20);
            // Elapsed ticks times 1000 divided by the frequency gives milliseconds, so 20 ms of
            // sleep should read between 15 and 1000.
            Assert.InRange((timer.Value - start) * 1000 / timer.Frequency, 15, 1000);
            // The platform counter runs at a rate other than 1000 ticks per second.
            Assert.NotEqual(1000, timer.Frequency);
        }
    }
}
