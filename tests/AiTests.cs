/*
 * Analog-input screen (043 frmAI_VC) and the controls it hosts (AICtrl, aiAlarmCtrl, WDTCtrl,
 * ConfigCtrl) against the module stand-in (stubs/modsim/h_ai.py). The modules are found by the
 * main window's COM search once per class (AiModules), as the program finds them.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;
using DCON_Utility;
using LANNOTRA;
using Xunit;

namespace DCON.Tests
{
    /// <summary>One stand-in and one search on COM3 for every test of a class.</summary>
    public class SearchedModules : IDisposable
    {
        /// <summary>
        /// The fixture lives for the whole class, so this Sim and its modules are shared by every
        /// test in it. A setting one test changes is still there for the next test.
        /// </summary>
        public readonly Sim Sim;
        public readonly frmMain Main;
        /// <summary>
        /// Error messages the screens raise while the class runs, each stored as message, source
        /// and a newline.
        /// </summary>
        public string Raised = "";

        /// <summary>
        /// Starts the Sim, builds the main window without its message box and runs the window's COM
        /// search over addresses 1 to endAddress with the given baud list. The modules it finds are
        /// left in the window's IOList for Open.
        /// </summary>
        public SearchedModules(string profile, short endAddress, params int[] bauds)
        {
            Sim = new Sim(profile);
            Main = UI.QuietMain();
            // The search reads these global options. Here they make it scan port 3 with a 100 ms
            // timeout, DCON only, with both checksum options on.
            Utility.sOption.portNumber = 3;
            Utility.sOption.useTimeout = 100;
            Utility.sOption.noChecksum = true;
            Utility.sOption.needChecksum = true;
            Utility.sOption.useDCON = true;
            Utility.sOption.useRTU = false;
            Utility.sOption.useASCII = false;
            // The list is global, so it is cleared first; otherwise it would keep the entries of
            // an earlier search.
            Utility.sOption.baudrate.Clear();
            foreach (int b in bauds) Utility.sOption.baudrate.Add(b);
            // The address range is given through the window's own text boxes, as a user would type
            // it.
            UI.Field<TextBox>(Main, "txtStart").Text = "1";
            UI.Field<TextBox>(Main, "txtEnd").Text = endAddress.ToString();
            // Invoked by name through reflection. The tests read the list right after the fixture
            // is built, so the search has finished by the time Invoke returns.
            UI.Call(Main, "StartSearch");
            // The search's port is closed here. Open reopens it with a module's own settings when
            // a test asks for that module.
            Utility.CloseCom(3);
            // The screens' errors are collected here instead of the main window's message box.
            EventCenter.ExceptionEvent += delegate (string source, string msg) { Raised += msg + ": " + source + "\n"; };
        }

        /// <summary>The search's entry for the module at an address, with the UART opened at its settings as frmMain does.</summary>
        public CIO Open(int address)
        {
            // Looks up the module by address among the CIO entries the search found. The UART is
            // closed and reopened because modules on the same port can use different rates:
            // address 1 runs at 9600 and address 2 at 19200.
            foreach (CIO io in UI.Field<ArrayList>(Main, "IOList"))
                if (io.netAddress == address)
                {
                    IOAPI.uart_Close(io.usePort);
                    // useBaudrate is an index into Var.BaudRateSelection, which gives the rate the
                    // port is opened at.
                    IOAPI.uart_Open(io.usePort, Var.BaudRateSelection[io.useBaudrate], (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                    return io;
                }
            // An address the search did not find is a setup error. It is reported with an
            // exception rather than by returning a null CIO.
            throw new InvalidOperationException("no module found at " + address);
        }

        /// <summary>
        /// Runs once, after the class's last test. The window is disposed before the Sim it was
        /// talking to.
        /// </summary>
        public void Dispose()
        {
            Main.Dispose();
            Sim.Dispose();
        }
    }

    static class UI
    {
        /// <summary>
        /// Collects the error messages of every window built by QuietMain, as message, source and a
        /// newline. It is static, so it keeps growing across tests.
        /// </summary>
        public static string Raised = "";

        /// <summary>The main window without its error message box, which would stop an unattended run.</summary>
        public static frmMain QuietMain()
        {
            frmMain main = new frmMain();
            // Removes the window's OnExceptionMessage from ExceptionEvent by building an equal
            // delegate. Delegate removal matches on target object and method, so a new delegate
            // for the same window and method unsubscribes the original.
            EventCenter.ExceptionEvent -= (EventCenter.ExceptionHandler)Delegate.CreateDelegate(typeof(EventCenter.ExceptionHandler), main,
                typeof(frmMain).GetMethod("OnExceptionMessage", BindingFlags.NonPublic | BindingFlags.Instance));
            // Errors then go to Raised, where a test can read them.
            EventCenter.ExceptionEvent += delegate (string source, string msg) { Raised += msg + ": " + source + "\n"; };
            return main;
        }

        /// <summary>
        /// Reads an instance field of any visibility by name. It walks up the base types because
        /// GetField does not return private fields declared on a base class. A missing field throws
        /// MissingFieldException naming the object's type.
        /// </summary>
        public static T Field<T>(object o, string name)
        {
            for (Type t = o.GetType(); t != null; t = t.BaseType)
            {
                FieldInfo f = t.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            // GetMethod returns null for an unknown name, so Invoke then throws
            // NullReferenceException. An overloaded name throws AmbiguousMatchException. An
            // exception raised inside the method arrives wrapped in TargetInvocationException.
            return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
        }

        public static void Click(object o, string handler)
        {
            // Runs an event handler directly, with the owner as sender and empty EventArgs, as a
            // click would. The control does not need to be shown.
            Call(o, handler, o, EventArgs.Empty);
        }

        /// <summary>
        /// Depth-first search for the first control of type T under parent. Each child is checked
        /// before the search descends into it. Returns null, not an exception, when no such control
        /// exists.
        /// </summary>
        public static T Find<T>(Control parent) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                if (c is T) return (T)c;
                T inner = Find<T>(c);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>
        /// The screen that frmMain's list opens for a found module: the plug-in class that
        /// Utility.LoadIO creates from the module INI's DLL, namespace and class, and its form
        /// built and loaded as the plug-in's ShowDialog does (Xvfb has no window manager, so the
        /// modal form is never activated; the test runs the monitor's reads itself).
        /// </summary>
        public static T Screen<T>(CIO io) where T : Form
        {
            // The module's DLL is found in system/ioLib under the application path, using the name
            // the module's INI gave the search's CIO.
            Assembly dll = Assembly.LoadFrom(System.IO.Path.Combine(Platform.GetAppPath(), "system", "ioLib", io.module.moduleDLL + ".dll"));
            // Assembly.CreateInstance returns null for a class name it cannot find, so this assert
            // fails when the INI names no IPlugin class in the DLL.
            Assert.IsAssignableFrom<IPlugin>(dll.CreateInstance(io.module.moduleNameSpace + "." + io.module.moduleClass));
            // The form type is taken from the loaded DLL. The cast to T needs that type to be the
            // same type the test was compiled against.
            T form = (T)Activator.CreateInstance(dll.GetType("LANNOTRA." + typeof(T).Name), io, false);
            // Every non-public instance method whose name ends in _Load is invoked as the Load
            // event would invoke it, because the form is never shown and its Load never fires.
            foreach (MethodInfo mi in typeof(T).GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
                if (mi.Name.EndsWith("_Load")) mi.Invoke(form, new object[] { form, EventArgs.Empty });
            return form;
        }

        public static void Closing(Form form)
        {
            // Runs the form's _Closing handlers with a fresh CancelEventArgs, then disposes the
            // form even if a handler set Cancel.
            foreach (MethodInfo mi in form.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance))
                if (mi.Name.EndsWith("_Closing")) mi.Invoke(form, new object[] { form, new System.ComponentModel.CancelEventArgs() });
            form.Dispose();
        }
    }

    /// <summary>
    /// Four modules on port 3. Addresses 1 and 4 run at 9600 without checksum, address 2 at 19200
    /// with checksum, and address 3 also has di and wdt_status entries. The search covers addresses
    /// 1 to 4 with baud list entries 6 and 7.
    /// </summary>
    public class AiModules : SearchedModules
    {
        public AiModules() : base(@"{""ports"": {""3"": [
            {""address"": 1, ""id"": ""87017"", ""firmware"": ""B2.03"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 8, ""ai"": [1.5, -2.25, 3, 0, 0, 0, 0, 0]},
            {""address"": 2, ""id"": ""7017"", ""firmware"": ""B2.03"", ""baud"": 19200, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": true,
             ""type"": 8, ""ai"": [4.25, 0, 0, 0, 0, 0, 0, 0]},
            {""address"": 3, ""id"": ""7002"", ""firmware"": ""B3.01"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 8, ""ai"": [0.75, 0, 0, 0, 0, 0, 0, 0], ""di"": 0, ""wdt_status"": 0},
            {""address"": 4, ""id"": ""87017"", ""firmware"": ""B2.03"", ""baud"": 9600, ""format"": ""N81"", ""protocol"": ""DCON"", ""checksum"": false,
             ""type"": 8, ""ai"": [2, 0, 0, 0, 0, 0, 0, 0]}
        ]}}", 4, 6, 7) { }
    }

    /// <summary>
    /// IClassFixture makes xUnit build one AiModules for all tests in this class and dispose it
    /// after them, so the search runs only once.
    /// </summary>
    public class AiTests : IClassFixture<AiModules>
    {
        private readonly AiModules m;

        public AiTests(AiModules modules) { m = modules; }

        private static string AI(AICtrl ai, int ch)
        {
            return UI.Field<Label[]>(ai, "lbAI")[ch].Text;
        }

        private static void Close(frmAI_VC form)
        {
            UI.Closing(form);
        }

        [Fact]
        public void ScreensOfFoundModulesShowReadingsAndTypeCode()
        {
            // One list row per module found, which is all four modules in the profile.
            Assert.Equal(4, UI.Field<ListView>(m.Main, "lstV").Items.Count);
            frmAI_VC form = UI.Screen<frmAI_VC>(m.Open(1));
            AICtrl ai = UI.Field<AICtrl>(form, "ai");
            ai.UpdateAI();
            // Under type 08 a reading shows a sign, two integer digits and four decimals: 1.5
            // becomes +01.5000 and -2.25 becomes -02.2500.
            Assert.Equal("+01.5000", AI(ai, 0));
            Assert.Equal("-02.2500", AI(ai, 1));
            // The type code box starts with the module's code in brackets, so the profile's type 8
            // appears as [08].
            Assert.StartsWith("[08]", UI.Field<ComboBox>(form, "cboTypeCode").Text);
            UI.Closing(form);

            form = UI.Screen<frmAI_VC>(m.Open(2));          // 19200 baud, checksum on
            ai = UI.Field<AICtrl>(form, "ai");
            ai.UpdateAI();
            // 4.25 reads as +04.2500, which shows that the port reopened at 19200 and the checksum
            // reached this module.
            Assert.Equal("+04.2500", AI(ai, 0));
            UI.Closing(form);
        }

        [Fact]
        public void ChannelTypeCodeChangeShowsTheNewRange()
        {
            frmAI_VC form = new frmAI_VC(m.Open(3), false);
            AICtrl ai = UI.Field<AICtrl>(form, "ai");
            ai.UpdateAI();
            Assert.Equal("+00.7500", AI(ai, 0));
            ai.cboChType[0].SelectedIndex = 3;           // [0A] +/-1 V
            Assert.StartsWith("[0A]", ai.cboChType[0].Text);
            // UpdateAI returns one value per channel; channel 0's value is now the new type code
            // 0x0A.
            Assert.Equal(0x0A, ai.UpdateAI()[0]);
            // The same 0.75 is now formatted with three integer digits and three decimals,
            // +000.750, so the format follows the channel's type code.
            Assert.Equal("+000.750", AI(ai, 0));
            // Restored so that the later tests of the class find the module at type 08 again.
            ai.cboChType[0].SelectedIndex = 1;           // back to [08]
            Close(form);
        }

        [Fact]
        public void AlarmLimitIsReadBack()
        {
            frmAI_VC form = new frmAI_VC(m.Open(3), false);
            aiAlarmCtrl alarm = UI.Field<aiAlarmCtrl>(form, "aiAlarm");
            // The alarm control receives the channel type codes from a fresh read before any
            // limits are set.
            alarm.UpdateUseTypeCode(UI.Field<AICtrl>(form, "ai").UpdateAI());
            // Channel 2 gets a high limit of 5.5 and a low limit of -1.25.
            UI.Field<TextBox[]>(alarm, "txtHLimit")[2].Text = "5.5";
            UI.Field<TextBox[]>(alarm, "txtLLimit")[2].Text = "-1.25";
            UI.Field<ComboBox[]>(alarm, "cboAlarmMode")[0].SelectedIndex = 2;
            UI.Click(alarm, "btnSetAlarm_Click");
            UI.Field<TextBox[]>(alarm, "txtHLimit")[2].Text = "abc";
            UI.Click(alarm, "btnSetAlarm_Click");          // a limit that is no number sends nothing
            // The box is cleared, so the read below has to fill it from the module rather than
            // from what was typed.
            UI.Field<TextBox[]>(alarm, "txtHLimit")[2].Text = "";
            alarm.GetAlarmConfig();
            // Both limits come back in the short form they were typed in, 5.5 and -1.25, so the
            // refused second set did not overwrite them.
            Assert.Equal("5.5", UI.Field<TextBox[]>(alarm, "txtHLimit")[2].Text);
            Assert.Equal("-1.25", UI.Field<TextBox[]>(alarm, "txtLLimit")[2].Text);
            // The mode is reset in the box, so GetAlarmDIOStatus has to set it back to 2 from the
            // module.
            UI.Field<ComboBox[]>(alarm, "cboAlarmMode")[0].SelectedIndex = 0;
            alarm.GetAlarmDIOStatus();
            Assert.Equal(2, UI.Field<ComboBox[]>(alarm, "cboAlarmMode")[0].SelectedIndex);
            Close(form);
        }

        [Fact]
        public void WatchdogIsShownAndSet()
        {
            // Address 3 is the module whose profile entry has watchdog state, starting at 0.
            CIO io = m.Open(3);
            frmAI_VC form = new frmAI_VC(io, false);
            WDTCtrl wdt = UI.Field<WDTCtrl>(form, "wdt");
            // The profile starts this module with wdt_status 0, and UpdateWDT returns false for
            // it.
            Assert.False(wdt.UpdateWDT());
            UI.Field<TextBox>(wdt, "txtWDTTime").Text = "2.5";
            UI.Field<CheckBox>(wdt, "ckWDTEnable").Checked = true;
            UI.Click(wdt, "btnSetWDT_Click");
            // A new WDTCtrl shows the settings without being told to read them, so its boxes hold
            // what the module now stores rather than what was typed into wdt.
            WDTCtrl again = new WDTCtrl(io, false);
            Assert.Equal("2.5", UI.Field<TextBox>(again, "txtWDTTime").Text);
            Assert.True(UI.Field<CheckBox>(again, "ckWDTEnable").Checked);
            UI.Field<TextBox>(wdt, "txtWDTTime").Text = "30";         // over 25.5 s: nothing is sent
            UI.Click(wdt, "btnSetWDT_Click");
            // Still 2.5: the refused 30 s did not reach the module.
            Assert.Equal("2.5", UI.Field<TextBox>(new WDTCtrl(io, false), "txtWDTTime").Text);
            // A time of 0 with the box unchecked is sent next, and a fresh control reads the
            // watchdog back as unchecked.
            UI.Field<TextBox>(wdt, "txtWDTTime").Text = "0";
            UI.Field<CheckBox>(wdt, "ckWDTEnable").Checked = false;
            UI.Click(wdt, "btnSetWDT_Click");
            Assert.False(UI.Field<CheckBox>(new WDTCtrl(io, false), "ckWDTEnable").Checked);
            Close(form);
        }

        [Fact]
        public void ConfigPartChangesAddressBaudAndChecksum()
        {
            // Only this test uses address 4, because it moves the module to address 14 at 19200
            // with checksum and leaves it there.
            CIO io = m.Open(4);
            CmdDebug cmd = new CmdDebug("test");
            string name = string.Empty;
            ConfigCtrl config = new ConfigCtrl(io, false, true, true, false, true);
            UI.Field<NumericUpDown>(config, "txtAddress").Value = 14;
            UI.Field<ComboBox>(config, "cboBaudrate").SelectedIndex = 3;   // 19200
            UI.Field<ComboBox>(config, "cboChecksum").SelectedIndex = 1;
            UI.Field<TextBox>(config, "txtDelayTime").Text = "";          // no delay: the rest still goes out
            config.UpdateModuleConfig((byte)io.TT);

            // The module no longer answers at its old address and rate, so a request through the
            // old CIO times out.
            Assert.Equal((short)ErrorCode.TimeOut, Protocol.GetModuleName(io, ref name));
            // A new CIO describes the moved module: address 14 with checksum on. The port is
            // switched to 19200 rather than reopened.
            CIO moved = new CIO();
            moved.usePort = 3;
            moved.netAddress = 14;
            moved.useTimeout = 100;
            moved.useChecksum = 1;
            IOAPI.uart_ChangeBaudrate(3, 19200);
            // The module answers with its name, which shows that the address, rate and checksum
            // all changed.
            Assert.Equal(0, Protocol.GetModuleName(moved, ref name));
            Assert.Equal("87017", name);
            moved.useChecksum = 0;
            // With checksum off the same request goes unanswered, so the module now needs the
            // checksum.
            Assert.Equal((short)ErrorCode.TimeOut, Protocol.GetModuleName(moved, ref name));
        }

        [Fact]
        public void ChannelTheModuleLacksShowsTheModuleError()
        {
            CIO io = m.Open(1);
            CmdDebug cmd = new CmdDebug("test");
            float v = 0;
            short h = 0;
            // The profile gives address 1 eight channels, and this request names one it lacks. The
            // module replies ?01, which ReadAI turns into ResultStrCheckError.
            Assert.Equal((short)ErrorCode.ResultStrCheckError, AIProtocol.ReadAI(io, ref cmd, 9, 0, 8, ref v, ref h));
            // cmd.rec holds the raw reply after the call.
            Assert.Equal("?01", cmd.rec);

        }

        [Fact]
        public void ModuleThatDoesNotAnswerTimesOut()
        {
            CIO io = m.Open(1);
            CIO none = new CIO();
            none.usePort = io.usePort;
            // No module in the profile uses 0x33, so nothing answers within the 100 ms timeout.
            none.netAddress = 0x33;
            none.useTimeout = 100;
            CmdDebug cmd = new CmdDebug("test");
            float t = 0;
            Assert.Equal((short)ErrorCode.TimeOut, AIProtocol.GetCJCTemp(none, ref cmd, ref t));
        }
    }
}
