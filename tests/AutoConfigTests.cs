/*
 * Runs Document.LoadAutoConfigCmd on an INI file against a backplane whose slot layout is written
 * to a temp file and whose slot modules a Sim serves. It then checks each slot's status, each
 * command's result and a saved copy of the file. The platform layer finds the backplane and the
 * selected slot through DCON_BACKPLANE and DCON_SLOT_FILE, and Document finds files through its
 * static autoConfigPath, so the test sets all three before loading. It clears the variables and
 * deletes the folder afterwards. Events raised during the load are gathered in a list.
 */
using System;
using System.Collections.Generic;
using System.IO;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>Auto config (Document.LoadAutoConfigCmd, as 034 applies a file) on the backplane stand-ins.</summary>
    public class AutoConfigTests
    {
        /// <summary>
        /// Three modules answer at address 0 on port 1, one in each of slots 0 to 2, all at 115200.
        /// </summary>
        const string Profile = @"{""backplane_port"": 1, ""ports"": {""1"": [
            {""address"": 0, ""slot"": 0, ""id"": ""87017"", ""firmware"": ""A1.0"", ""baud"": 115200, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false},
            {""address"": 0, ""slot"": 1, ""id"": ""87055"", ""firmware"": ""A1.0"", ""baud"": 115200, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false},
            {""address"": 0, ""slot"": 2, ""id"": ""87055"", ""firmware"": ""A1.0"", ""baud"": 115200, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false}]}}";

        // slot 0 gets type 08; slot 1 holds another module than the file names; slot 2's second
        // command ($00Z) is refused by its module.
        const string File1 = "[SYSTEM]\nUNIT = 4\n[COMMENTS]\nDescription=test\n[Slot0 Comments]\nType Code=> [&08h]\n" +
            "[Slot0]\nID=87017\nTOTAL=1\nC00=2500080A0021F\n[Slot1]\nID=87017\nTOTAL=1\nC00=2500080A0021F\n" +
            "[Slot2]\nID=87055\nTOTAL=2\nC00=2500400A0021F\nC01=24Z21F\n";

        [Fact]
        public void AppliedFileConfiguresSlotsAndIsSavedBack()
        {
            // A fresh folder for each run. The trailing slash lets dir plus a file name form the
            // paths used below.
            string dir = Path.Combine(Path.GetTempPath(), "autocfg-" + Guid.NewGuid().ToString("N")) + "/";
            Directory.CreateDirectory(dir);
            // The backplane has four slots but the Sim serves only three, so slot 3 is empty.
            File.WriteAllText(dir + "backplane.txt", "slots 4\nslot 0 87K 87017\nslot 1 87K 87055\nslot 2 87K 87055\n");
            Environment.SetEnvironmentVariable("DCON_BACKPLANE", dir + "backplane.txt");
            Environment.SetEnvironmentVariable("DCON_SLOT_FILE", dir + "slot");
            File.WriteAllText(dir + "t.ini", File1);
            Document.autoConfigPath = dir;
            Utility.OSPlatform = 2;
            List<string> events = new List<string>();
            // Config events are recorded as their text and message, and slot events as "slot"
            // followed by the slot number.
            EventCenter.ConfigEventHandler onEvent = (g, t, m) => events.Add(t + " " + m);
            EventCenter.AutoConfigEventHandler onSlot = (s, c) => events.Add("slot " + s);
            EventCenter.doConfigEvent += onEvent;
            EventCenter.AutoConfigEvent += onSlot;
            try
            {
                using (new Sim(Profile))
                {
                    Assert.True(Document.LoadAutoConfigCmd("t.ini"));
                    Assert.Equal(AutoConfig.SLOTOK, Document.configArr[0].SlotStatus);
                    // Slot 1 holds a different module from the one the file names, so its single
                    // command is not run and the ID found in the slot is kept.
                    Assert.Equal(AutoConfig.SLOTWRONGID, Document.configArr[1].SlotStatus);
                    Assert.Equal("87055", Document.configArr[1].ScanedID);
                    Assert.Equal(new List<short> { AutoConfig.CMDNOEXECUTE }, Document.configArr[1].CmdExecuteStatus);
                    // Slot 2 runs its first command, the module refuses the second, and the slot
                    // is marked as a command failure.
                    Assert.Equal(AutoConfig.SLOTCMDFAIL, Document.configArr[2].SlotStatus);
                    Assert.Equal(new List<short> { AutoConfig.CMDOK, AutoConfig.CMDFAILED }, Document.configArr[2].CmdExecuteStatus);
                    // Slot 3 has no section in the file and ends up OK, and an event is raised for
                    // it too.
                    Assert.Equal(AutoConfig.SLOTOK, Document.configArr[3].SlotStatus);
                    Assert.Contains("slot 3", events);

                    // the module in slot 0 now holds type 08
                    CIO io = new CIO();
                    io.usePort = 1;
                    io.useTimeout = 300;
                    Assert.Equal(0, IOAPI.uart_Open(1, 115200, 8, 0, 1));
                    // Every module here answers at address 0, so slot 0 must be selected before
                    // the command is sent to reach the right one.
                    Platform.ChangeToSlot(0);
                    string body = null;
                    CmdDebug cmd = null;
                    Assert.Equal(0, Protocol.DconBody(io, ref cmd, "$002", ref body));
                    Assert.Equal("08", body.Substring(0, 2));
                }

                // The slots' commands are written to a new file, which is then read back as the
                // lines shown to the user. Those lines include the comment and command lines but
                // not the [SYSTEM] section.
                Document.SaveSlotAutoConfigCmd("saved.ini");
                List<string> shown = Document.LoadConfigComments("saved.ini");
                Assert.Contains("Type Code=> [&08h]", shown);
                Assert.Contains("C01=24Z21F", shown);
                Assert.DoesNotContain("[SYSTEM]", shown);
            }
            finally
            {
                EventCenter.doConfigEvent -= onEvent;
                EventCenter.AutoConfigEvent -= onSlot;
                // The variables are cleared so that later tests do not pick up this backplane.
                Environment.SetEnvironmentVariable("DCON_BACKPLANE", null);
                Environment.SetEnvironmentVariable("DCON_SLOT_FILE", null);
                Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void MissingFileIsNotLoaded()
        {
            Document.autoConfigPath = Path.GetTempPath() + "/";
            // A name containing a fresh GUID cannot exist, so the load returns false rather than
            // throwing. An empty name gives no comment lines.
            Assert.False(Document.LoadAutoConfigCmd("no-such-" + Guid.NewGuid().ToString("N") + ".ini"));
            Assert.Empty(Document.LoadConfigComments(""));
        }

        [Fact]
        public void AutoConfigWindowIsBuiltWithItsResources()
        {
            // toolbar button 4 builds this form; a missing form resource makes it fail silently
            using (frm_AutoConfig frm = new frm_AutoConfig())
                Assert.NotNull(frm.Icon);
        }
    }
}
