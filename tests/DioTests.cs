/*
 * Checks the DIO screen and its parts against the 7055 at address 1 and a 7050 at address 4 on
 * port 1. xUnit builds a new DioTests for every test, so each test gets a fresh Sim, a CIO preset
 * for the 7055 and its own event subscriptions. The Sim comes from the field initializer, which
 * runs before the constructor opens the port. Dispose removes the subscriptions, then closes the
 * port and the Sim. Errors raised through EventCenter.ExceptionEvent land in raised, which serves
 * as the message of key asserts so a failed load shows why.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    // The DIO screen (036) opened as frmMain opens it, its controls, and Config_DIO (022), against
    // a 7055 (8 DI, 8 DO) in the module stand-in.
    public class DioTests : IDisposable
    {
        /// <summary>
        /// di 165 is 0xA5 (bits 0, 2, 5 and 7 on), do 3 turns on DO 0 and DO 1, and counter 0
        /// starts at 7. The tests below check these exact values.
        /// </summary>
        const string Profile = "{\"ports\": {\"1\": [{\"address\": 1, \"id\": \"7055\", \"firmware\": \"A2.0\", \"baud\": 9600,"
            + " \"format\": \"N81\", \"protocol\": \"DCON\", \"checksum\": false, \"di\": 165, \"do\": 3, \"counters\": [7, 0, 0, 0, 0, 0, 0, 0]},"
            + " {\"address\": 4, \"id\": \"7050\", \"firmware\": \"B200\", \"baud\": 9600, \"format\": \"N81\", \"protocol\": \"ASCII\", \"checksum\": false}]}}";

        Sim sim = new Sim(Profile);
        CIO io = new CIO();
        string raised;

        public DioTests()
        {
            IOAPI.uart_Open(1, 9600, 8, 0, 1);
            io.usePort = 1;
            io.netAddress = 1;
            io.useTimeout = 300;
            io.useBaudrate = 6;     // 9600, as a search sets it
            io.useDataBit = 8;
            io.useStopBit = 1;
            io.module.ID = "7055";
            io.module.Firmware = "A2.0";
            io.module.moduleType = -1;
            io.slotLocate = -1;
            // The EventCenter events are static, so these handlers are removed in Dispose;
            // otherwise they would keep this instance alive and fire across later tests.
            EventCenter.ExceptionEvent += OnRaise;
            EventCenter.FormActivatedEvent += OnActivated;
        }

        public void Dispose()
        {
            EventCenter.ExceptionEvent -= OnRaise;
            EventCenter.FormActivatedEvent -= OnActivated;
            IOAPI.uart_Close(1);
            sim.Dispose();
        }

        void OnRaise(string source, string msg) { raised = source + " " + msg; }
        /// <summary>
        /// Keeps a subscriber on FormActivatedEvent while a screen is open.
        /// </summary>
        void OnActivated(string id) { }

        /// <summary>
        /// Searches the whole control tree and returns null when no control has the name.
        /// </summary>
        static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true).FirstOrDefault();
        }

        static string IOLibDll(string name)
        {
            return Platform.GetAppPath() + @"\system\ioLib\" + name + ".dll";
        }

        /// <summary>
        /// Reads the DO byte straight through the protocol, independent of any screen, so tests can
        /// check what actually reached the module.
        /// </summary>
        uint ReadDO()
        {
            uint v = 0;
            CmdDebug cmd = new CmdDebug("ReadDO");
            Assert.Equal(0, DIOProtocol.ReadDO(io, ref cmd, ref v, new byte[8]));
            return v;
        }

        [Fact]
        public void DioScreenFromTheListShowsLiveStateAndSetsADO()
        {
            Assert.True(Document.LoadModuleINI(io.module.ID, ref io));
            Assert.Equal("DIO", io.module.moduleDLL);
            bool[] doShown = null;
            Color di0 = Color.Empty, di1 = Color.Empty, di2 = Color.Empty;
            string cnt0 = null;
            int ticks = 0;
            // The timer drives the screen while LoadIO runs it. The asserts after LoadIO need
            // doShown set, which works only because LoadIO returns after the tick handler closes
            // the form.
            Timer t = new Timer { Interval = 300 };
            t.Tick += (s, e) =>
            {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(x => x.GetType().Name == "UI_DIO");
                // Ticks are counted only once the form exists, and the first two are skipped to
                // give the screen time to read the module. The third tick samples the screen and
                // clicks DO5; the fourth logs, saves and closes.
                if (f == null || ++ticks < 3) return;
                if (ticks == 3)
                {
                    doShown = Enumerable.Range(0, 8).Select(i => ((CheckBox)Find(f, "DO" + i)).Checked).ToArray();
                    di0 = Find(f, "DI_0").BackColor; di1 = Find(f, "DI_1").BackColor; di2 = Find(f, "DI_2").BackColor;
                    cnt0 = Find(f, "DICnt_Value0").Text;
                    CheckBox do5 = (CheckBox)Find(f, "DO5");
                    // OnClick is protected on Control, so it is reached by reflection. Virtual
                    // dispatch runs CheckBox's override, which toggles the box as a mouse click
                    // would.
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                        .Invoke(do5, new object[] { EventArgs.Empty });
                    return;
                }
                t.Stop();
                ((ListBox)Find(f, "lstEvent")).Items.Add("DO5==>On");
                UI.Click(f, "btnSaveEvent_Click");
                f.Close();
            };
            // Any old log is deleted so the final assert reads only what this run saved.
            string log = FileUtil.GetAppPath() + "log_report/7055.log";
            if (System.IO.File.Exists(log)) System.IO.File.Delete(log);
            t.Start();
            Assert.True(Utility.LoadIO(IOLibDll(io.module.moduleDLL), io, false), raised);
            t.Dispose();

            Assert.True(doShown != null && doShown[0], raised);
            // DO 0 and DO 1 on matches the profile's do value of 3.
            Assert.Equal(new[] { true, true, false, false, false, false, false, false }, doShown);
            // DI 0 and DI 2 are both set in 0xA5 while DI 1 is clear, so the first and third
            // colours match and the second differs.
            Assert.Equal(di0, di2);
            Assert.NotEqual(di0, di1);
            Assert.Equal("7", cnt0);
            // 0x23 is the initial 0x03 plus bit 5 from the DO5 click.
            Assert.Equal(0x23u, ReadDO());
            Assert.EndsWith("\tDO5==>On", System.IO.File.ReadAllText(log).TrimEnd());   // "Save to path\log_report\"
        }

        [Fact]
        public void ConfigDioReadsDIAndWritesDO()
        {
            Document.LoadModuleINI(io.module.ID, ref io);
            Config_DIO cfg = new Config_DIO(io, false);
            uint di = 0;
            byte[] bits = new byte[8];
            Assert.Equal(0, cfg.ReadDI(ref di, bits));
            // bits holds one byte per input, lowest first: 0xA5 is 1010 0101, which gives {1, 0,
            // 1, 0, 0, 1, 0, 1}.
            Assert.Equal(0xA5u, di);
            Assert.Equal(new byte[] { 1, 0, 1, 0, 0, 1, 0, 1 }, bits);
            // 0x81 turns on DO 0 and DO 7, and ReadDO confirms that the module holds it.
            Assert.Equal(0, cfg.WriteDO(0x81u));
            Assert.Equal(0x81u, ReadDO());
            Assert.Equal(12, cfg.WriteDO((short)9, (short)1));   // the module has no DO 9: it refuses
        }

        [Fact]
        public void DICounterIsReadAndCleared()
        {
            Document.LoadModuleINI(io.module.ID, ref io);
            DICntCtrl c = new DICntCtrl(io, false, false);
            c.UpdateCnt();
            Assert.Equal("7", Find(c, "DICnt_Value0").Text);
            ((Button)Find(c, "btnClrCnt0")).PerformClick();
            c.UpdateCnt();
            Assert.Equal("0", Find(c, "DICnt_Value0").Text);
        }

        [Fact]
        public void AddressSetOnTheConfigurationPartGoesToTheListRow()
        {
            Document.LoadModuleINI(io.module.ID, ref io);
            ConfigCtrl cfg = new ConfigCtrl(io, false, true, false, false, false);
            byte listed = 0;
            // The handler plays the list row: it records the new address and moves io to it, so
            // later reads reach the module at 5.
            EventCenter.ChangeAddressHandler onAddress = aa => { listed = aa; io.netAddress = aa; };
            EventCenter.ConfigEventHandler onConfig = (grade, title, msg) => { };
            EventCenter.updateAddressEvent += onAddress;
            EventCenter.doConfigEvent += onConfig;
            try
            {
                ((NumericUpDown)Find(cfg, "txtAddress")).Value = 5;
                Assert.Equal(-1, cfg.UpdateModuleConfig(0x40));   // the old address no longer answers
            }
            finally
            {
                EventCenter.updateAddressEvent -= onAddress;
                EventCenter.doConfigEvent -= onConfig;
            }
            Assert.Equal(5, listed);
            Assert.Equal(3u, ReadDO());                          // the module answers at the new address
        }

        [Fact]
        public void ModbusAsciiModuleFoundBySearchShowsItsProtocol()
        {
            CIO found = null;
            EventCenter.IOFoundEventHandler onFound = x => found = x;
            EventCenter.SearchingProgressHandler onProgress = x => { };
            SearchComportOption o = new SearchComportOption();
            // The search covers only address 4, with ASCII only and baud code 6, so the 7050 is
            // the only module it can find.
            o.portNumber = 1; o.startAddress = 4; o.endAddress = 4; o.useTimeout = 200;
            o.useDCON = false; o.useASCII = true;
            o.baudrate.Clear(); o.baudrate.Add(6);
            Var.Init();
            Utility.sOption = o;
            EventCenter.FindIOEvent += onFound;
            EventCenter.SearchingEvent += onProgress;
            try { Assert.True(Utility.OpenCom(1)); Utility.SearchComport(); }
            finally
            {
                EventCenter.FindIOEvent -= onFound;
                EventCenter.SearchingEvent -= onProgress;
            }
            // useProtocol 3 is the code that the configuration part shows as Modbus ASCII.
            Assert.Equal(3, found.useProtocol);
            ConfigCtrl cfg = new ConfigCtrl(found, false, false, false, false, false);
            // raised must still be null, because building the configuration part for the found
            // module reports no error.
            Assert.Null(raised);
            Assert.Equal("Modbus ASCII", Find(cfg, "cboProtocol").Text);
            using (Form screen = (Form)Activator.CreateInstance(System.Reflection.Assembly.LoadFrom(IOLibDll("DIO")).GetType("LANNOTRA.UI_DIO"), found, false))
                Assert.True(UI.Field<bool>(UI.Field<ConfigCtrl>(screen, "ioConfig"), "SupportParity"));   // this 7050's firmware takes a parity setting
        }

        [Fact]
        public void ModuleWithoutIniEntryLoadsNoScreen()
        {
            // There is no INI entry for 7099, so LoadIO must fail and report through
            // ExceptionEvent, which fills raised.
            io.module.ID = "7099";
            Assert.False(Document.LoadModuleINI(io.module.ID, ref io));
            Assert.False(Utility.LoadIO(IOLibDll(io.module.moduleDLL), io, false));
            Assert.NotNull(raised);
        }

        [Fact]
        public void NoModuleAtTheAddressTimesOut()
        {
            // Address 5 has no module in Profile, so ReadDI gets no reply.
            io.netAddress = 5;
            uint di = 0;
            CmdDebug cmd = new CmdDebug("ReadDI");
            Assert.Equal((short)ErrorCode.TimeOut, DIOProtocol.ReadDI(io, ref cmd, ref di, new byte[8]));
        }
    }
}
