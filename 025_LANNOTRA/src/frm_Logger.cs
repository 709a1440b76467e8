/*
 * Runs a serial-port test logger form. On the Edit Command tab the user builds a list of
 * LogPattern entries, each holding port settings, a command, the expected reply, a compare mode
 * and file options. Entries can be typed by hand, prefilled from modules found in
 * IOAPI.InterfaceContainer, or read from a comma-separated config file. Start opens each pattern's
 * UART, then runMonitor loops on the UI thread. The loop sends each DCON command once its time
 * span has passed, compares the reply, updates one ListView row per pattern and appends CSV rows
 * to hour-stamped files. Stop, Pause, Close and config events reach the loop only through
 * Application.DoEvents, and all of them work on shared static fields such as runFlag and
 * loggerList.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
namespace LANNOTRA
{
    /// <summary>
    /// All list, counter and run state is held in static fields, so it is shared by every instance
    /// of the form. The constructor and Load reset the lists, so opening the form again starts with
    /// no patterns. loggerList index i always matches lstCmd item i, because Add, Remove, Modify
    /// and Load change both together.
    /// </summary>
    public class frm_Logger : Form
    {
        #region variable
        /// <summary>
        /// Holds the COM number treated as the slotted backplane. The COM combo handlers recompute
        /// it from the platform: 0 on WinCE 4.0 and 1 on WinCE 5.0 ARM or x86. btnAdd_Click and
        /// btnModify_Click compare a pattern's usePort with it to decide whether slotLocate comes
        /// from the slot list or is set to -1.
        /// </summary>
        private static short backPlanePort = 0;
        /// <summary>
        /// Holds the patterns that runMonitor sends, in the order shown in lstCmd.
        /// </summary>
        private static List<LogPattern> loggerList;
        /// <summary>
        /// Counts passes over the whole pattern list while the run is not paused.
        /// </summary>
        private static uint totalLoopCnt = 0;
        private static uint errCnt = 0;
        /// <summary>
        /// runMonitor's while loop polls this flag. It is set by btnStart_Click and cleared by
        /// Stop, by Close and by a grade-2 config event.
        /// </summary>
        private static bool runFlag = false;
        private static Thread comThread;
        /// <summary>
        /// Set only at the end of frm_Logger_Load. Both EventCenter handlers show nothing while it
        /// is false.
        /// </summary>
        private static bool activated = false;
        /// <summary>
        /// Holds the shared Logger_&lt;stamp&gt;.csv file used by every pattern with the default
        /// name. runMonitor replaces it each time the hour stamp changes.
        /// </summary>
        private static Log defaultLg;
        /// <summary>
        /// configFile and configPath name the file that btnModify_Click rewrites automatically.
        /// configPath stays empty until a Save, or a Load that reads at least one data row, so no
        /// automatic save happens before that.
        /// </summary>
        private static string configFile = "cmd_config.txt";
        private static string configPath = string.Empty;

        /// <summary>
        /// Indexed by CIO.useBaudrate, which takes values 3 to 10. cboBaudrate lists rates from
        /// fastest to slowest, so the code uses useBaudrate = 10 - SelectedIndex. For example, item
        /// 4 ("9600") stores 6, and baud[6] is 9600.
        /// </summary>
        private static int[] baud = { 0, 0, 0, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200 };
        /// <summary>
        /// Follows the same order as cboTimeout's items, so a combo index maps straight to
        /// milliseconds. Lookups by value fall back to index 0 (100 ms) when no entry matches.
        /// </summary>
        private static int[] timeoutArr = { 100, 200, 300, 500, 1000, 1500, 3000, 10000, 30000 };
        /// <summary>
        /// Follows the same order as cboSpan's items. The selected value is the least time
        /// runMonitor waits between two sends of the same pattern.
        /// </summary>
        private static int[] spanArr = { 100, 200, 300, 500, 1000, 1500, 3000, 10000, 30000 };

        /// <summary>
        /// Holds the modules shown in lstID, in the same order, so lstID.SelectedIndex indexes
        /// straight into this list.
        /// </summary>
        private static List<CIO> portIOList;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        #endregion variable
        #region create
        /// <summary>
        /// Subscribes to EventCenter's events before the controls are built. Events raised before
        /// Load completes are ignored because activated is still false.
        /// </summary>
        public frm_Logger()
        {
            loggerList = new List<LogPattern>();
            portIOList = new List<CIO>();

            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

            InitializeComponent();
        }

        #endregion
        #region EventTrigger

        /// <summary>
        /// Shows exceptionSource as the message text and msg as the caption, but only once the form
        /// has finished loading.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }
        /// <summary>
        /// Reacts to configuration events by grade, and only after the form has loaded.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                // Grades 0, 1, 4 and any unlisted value show nothing. Grade 2 shows an info box,
                // ends a running monitor loop and closes the form. Grade 3 shows an error box, and
                // grade 5 shows the title under the possible-init text.
                switch (grade)
                {
                    case 0:
                    case 4:
                        {
                            break;
                        }
                    case 1:
                        {
                            break;
                        }
                    case 2:
                        {
                            MessageBox.Show(Var.communicationConfigInfo, message);
                            // runFlag is cleared before Close so that a runMonitor loop on the
                            // call stack leaves on its next check instead of sending to a closing
                            // form.
                            runFlag = false;
                            Close();
                            break;
                        }
                    case 3:
                        {
                            MessageBox.Show(Var.communicationConfigError, message);
                            break;
                        }
                    case 5:
                        {
                            MessageBox.Show(Var.possibleInitConfigInfo, title);
                            break;
                        }
                }

                // Pumps pending window messages before the handler returns, whatever the grade.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        /// <summary>
        /// Fills the client-port list and the COM list, selects default combo entries, and only
        /// then sets activated. The order means config or exception events raised during setup show
        /// no message boxes.
        /// </summary>
        private void frm_Logger_Load(object sender, EventArgs e)
        {
            // Empties lists left in the static fields by an earlier form instance. Any exception
            // here is ignored.
            try
            {
                if (loggerList != null)
                    loggerList.Clear();
                if (portIOList != null)
                    portIOList.Clear();
            }
            catch (Exception)
            { }

            SearchComportOption ssOption = Utility.sOption;

            // Utility.sOption.portNumber chooses which client port starts selected. If no client's
            // portIndex matches it, preSelectClient stays 0 and the first client is used.
            int preSelectPort = ssOption.portNumber;
            int preSelectClient = 0;
            int clientIndex = 0;

            if (IOAPI.InterfaceContainer.Count > 0)
            {
                foreach (ClientInterface pClient in IOAPI.InterfaceContainer)
                {
                    cboClientPort.Items.Add(pClient._IOPort.PortName);

                    if (preSelectPort == pClient.portIndex)
                        preSelectClient = clientIndex;

                    clientIndex++;
                }
                // Setting SelectedIndex raises cboClientPort_SelectedIndexChanged when the index
                // changes. That handler already refreshes the slot list and the module list, and
                // the next line loads the module list once more for the same index.
                cboClientPort.SelectedIndex = preSelectClient;
                LoadClientIOList(preSelectClient);
            }

            // cboComport lists every serial port there is (as IOAPI maps COM names to devices),
            // independent of the client interfaces above.
            foreach (string s in IOAPI.GetPortNames())
            {
                cboComport.Items.Add(s);
            }

            // Sets the defaults: first COM port, DCON, N,8,1, 115200, checksum off, Full Match,
            // Overwrite, 200 ms timeout and span, 1 hour interval and the default file name.
            if (cboComport.Items.Count > 0)
                cboComport.SelectedIndex = 0;
            cboProtocol.SelectedIndex = 0;
            cboFormat.SelectedIndex = 0;
            cboBaudrate.SelectedIndex = 0;
            cboChecksum.SelectedIndex = 0;
            cboCmpMode.SelectedIndex = 0;
            cboFileMode.SelectedIndex = 0;
            cboTimeout.SelectedIndex = 1;
            cboSpan.SelectedIndex = 1;
            cboFileInterval.SelectedIndex = 0;
            ckFileName.Checked = true;
            // File mode starts disabled because the default name is checked, matching the rule in
            // ckFileName_CheckStateChanged.
            cboFileMode.Enabled = false;

            activated = true;
            btnStop.Enabled = false;

            LoadVer();
        }

        /// <summary>
        /// Writes this assembly's name and version, plus the versions reported by IOAPI, Platform
        /// and Utility, to the About tab. It also keeps the name and version in the public fields.
        /// </summary>
        private void LoadVer()
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName asmName = asm.GetName();
            assemName = asmName.Name;

            assemVer = asmName.Version.ToString();

            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("CommuIO.dll Version :" + LANNOTRA.IOAPI.GetVersion());
            lstAbout.Items.Add("Platform.dll Version :" + LANNOTRA.Platform.GetVersion());
            lstAbout.Items.Add("Utility.dll Version :" + LANNOTRA.Utility.GetVersion());

        }
        /// <summary>
        /// Rebuilds lstID and portIOList together for one client interface. Each accepted module is
        /// added to both in the same step, which keeps their indexes aligned for
        /// lstID_SelectedIndexChanged.
        /// </summary>
        private void LoadClientIO(Int32 index)
        {
            lstID.Items.Clear();
            portIOList = new List<CIO>();

            ClientInterface Client = IOAPI.InterfaceContainer[index];
            foreach (CIO io in Client)
            {

                // A module without a slot (slotLocate < 0) is listed only when its useProtocol is
                // 0.
                if (io.slotLocate < 0)
                {
                    if (io.useProtocol == 0)
                    {
                        portIOList.Add(io);
                        lstID.Items.Add("Address[" + io.netAddress + "]," + io.module.ID);
                    }
                }
                else
                {
                    // Slot modules are listed unless their module ID starts with "80".
                    // Substring(0, 2) needs the ID to have at least two characters.
                    if (io.module.ID.Substring(0, 2) != "80")
                    {
                        portIOList.Add(io);
                        lstID.Items.Add("Slot[" + io.slotLocate + "]," + io.module.ID);
                    }
                }

            }
        }

        /// <summary>
        /// Builds a new LogPattern from the current editor controls and appends it to loggerList
        /// and lstCmd. It is named Cmd&lt;count&gt;, so with three patterns already present the new
        /// one becomes Cmd3.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            LogPattern ptn;
            ptn = new LogPattern();

            ptn.io = new CIO();

            // The port number is the text after "COM"; for example, "COM2" gives 2.
            ptn.io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));
            // Stores the baud code, so item 0 ("115200") stores 10 and item 7 ("1200") stores 3.
            ptn.io.useBaudrate = (Int16)(10 - cboBaudrate.SelectedIndex);
            ptn.io.useChecksum = (Int16)cboChecksum.SelectedIndex;

            // Only a pattern on the backplane port gets a slot: the number of the selected slot
            // item (index 2 is Slot2 on WinCE 4.0, Slot3 on WinCE 5.0), with address 0. Any other
            // port gets slotLocate -1, which runMonitor and the editor treat as "no slot".
            if (ptn.io.usePort == backPlanePort)
            {
                ptn.io.slotLocate = (Int16)(cboSlotList.SelectedIndex + (Utility.OSPlatform == Utility.Platform.WinCE40 ? 0 : 1));
                ptn.io.netAddress = 0;
            }
            else
            {
                ptn.io.slotLocate = -1;
            }

            // Protocol combo index 0 or 1 is stored as it is. Any higher index is stored as 3, the
            // code that SaveCmdConfig writes as "ASCII".
            if (cboProtocol.SelectedIndex > 1)
                ptn.io.useProtocol = 3;
            else
                ptn.io.useProtocol = (Int16)cboProtocol.SelectedIndex;

            // Format index 0 to 3 means N,8,1, N,8,2, E,8,1 and O,8,1, so parity code 2 is even
            // and 1 is odd. Any other index leaves the frame fields unset.
            if (cboFormat.SelectedIndex == 0)
            {
                ptn.io.useDataBit = 8;
                ptn.io.useParity = 0;
                ptn.io.useStopBit = 1;
            }
            else if (cboFormat.SelectedIndex == 1)
            {
                ptn.io.useDataBit = 8;
                ptn.io.useParity = 0;
                ptn.io.useStopBit = 2;

            }
            else if (cboFormat.SelectedIndex == 2)
            {
                ptn.io.useDataBit = 8;
                ptn.io.useParity = 2;
                ptn.io.useStopBit = 1;
            }
            else if (cboFormat.SelectedIndex == 3)
            {
                ptn.io.useDataBit = 8;
                ptn.io.useParity = 1;
                ptn.io.useStopBit = 1;
            }
            // The Int16 cast holds for every timeoutArr entry, since the largest is 30000.
            ptn.io.useTimeout = (Int16)timeoutArr[cboTimeout.SelectedIndex];

            // The span is never shorter than the timeout. If the chosen span index is not above
            // the timeout index, the span combo is moved up to it. For example, a 500 ms timeout
            // (index 3) with a 200 ms span (index 1) stores and shows a 500 ms span.
            if (cboSpan.SelectedIndex <= cboTimeout.SelectedIndex)
            {
                cboSpan.SelectedIndex = cboTimeout.SelectedIndex;
                ptn.timespan = spanArr[cboTimeout.SelectedIndex];
            }
            else
            {
                ptn.timespan = spanArr[cboSpan.SelectedIndex];
            }


            // The name uses the list count before the add, so it equals the new pattern's index.
            ptn.cmdPtn = new CmdDebug("Cmd" + loggerList.Count);
            ptn.cmdPtn.cmd = txtSendCmd.Text;
            lstCmd.Items.Add(ptn.cmdPtn.cmdName + "==>" + ptn.cmdPtn.cmd);

            ptn.comparedStr = txtCmpResponse.Text;
            ptn.compareMode = (Int16)cboCmpMode.SelectedIndex;
            ptn.saveMode = (Int16)cboFileMode.SelectedIndex;


            // Maps the interval combo to hours (1, 6, 12, 24, 48, 72) and "Endless" to -1. The
            // value is stored with the pattern and written to the config file.
            switch (cboFileInterval.SelectedIndex)
            {
                case 0:
                    ptn.saveInterval = 1;
                    break;
                case 1:
                    ptn.saveInterval = 6;
                    break;
                case 2:
                    ptn.saveInterval = 12;
                    break;
                case 3:
                    ptn.saveInterval = 24;
                    break;
                case 4:
                    ptn.saveInterval = 48;
                    break;
                case 5:
                    ptn.saveInterval = 72;
                    break;
                case 6:
                    ptn.saveInterval = -1;
                    break;
            }

            ptn.ifDefaultName = ckFileName.Checked;

            // A default-name pattern writes to the shared Logger_<stamp>.csv file. A custom name
            // gets its own Log for <name>.csv here, and runMonitor replaces that with a stamped
            // file when logging starts.
            if (ckFileName.Checked)
                ptn.fileName = "Logger";
            else
            {
                ptn.fileName = txtFileName.Text;
                ptn.useLog = new Log(FileUtil.GetAppPath() + "log_report\\",
                                    ptn.fileName + ".csv");
            }


            loggerList.Add(ptn);


        }

        /// <summary>
        /// Removes the selected pattern, then renames every remaining one to Cmd&lt;index&gt; so
        /// names stay equal to list positions. For example, removing Cmd1 from Cmd0 to Cmd2 turns
        /// the old Cmd2 into Cmd1. Only the command text is carried into the new CmdDebug.
        /// </summary>
        private void btnRemove_Click(object sender, EventArgs e)
        {
            int index = lstCmd.SelectedIndex;

            if (index != -1)
            {
                loggerList.RemoveAt(index);
                lstCmd.Items.Clear();

                for (int i = 0; i < loggerList.Count; i++)
                {
                    LogPattern ptn = loggerList[i];

                    CmdDebug cmdPtn = ptn.cmdPtn;
                    ptn.cmdPtn = new CmdDebug("Cmd" + i);

                    ptn.cmdPtn.cmd = cmdPtn.cmd;

                    lstCmd.Items.Add(ptn.cmdPtn.cmdName + "==>" + ptn.cmdPtn.cmd);
                }


            }
        }
        /// <summary>
        /// Copies the selected pattern back into the editor controls, the reverse of btnAdd_Click,
        /// and enables Modify for that entry.
        /// </summary>
        private void lstCmd_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = lstCmd.SelectedIndex;
            if (index != -1)
            {
                LogPattern ptn = loggerList[index];

                int selIndex = -1;
                // Selects the COM item whose text equals "COM" plus usePort.
                foreach (string i in cboComport.Items)
                {
                    selIndex++;
                    if (("COM" + ptn.io.usePort) == i)
                        cboComport.SelectedIndex = selIndex;
                }

                if (selIndex == -1)
                    MessageBox.Show("Can not find COM" + ptn.io.usePort, "Error");

                // Protocol
                if (ptn.io.useProtocol == 0)
                    cboProtocol.SelectedIndex = 0;
                else if (ptn.io.useProtocol == 1)
                    cboProtocol.SelectedIndex = 1;
                else if (ptn.io.useProtocol == 3)
                    cboProtocol.SelectedIndex = 2;
                else
                    MessageBox.Show("Unknow Protocol " + ptn.io.useProtocol, "Error");


                // Format
                if (ptn.io.useStopBit == 2)
                    cboFormat.SelectedIndex = 1;
                else
                {
                    // A stop-bit value of 2 is checked first, so any two-stop-bit pattern shows as
                    // N,8,2 whatever its parity. Otherwise parity 2 shows E,8,1, parity 1 shows
                    // O,8,1, and anything else shows N,8,1.
                    if (ptn.io.useParity == 2)
                        cboFormat.SelectedIndex = 2;
                    else if (ptn.io.useParity == 1)
                        cboFormat.SelectedIndex = 3;
                    else
                        cboFormat.SelectedIndex = 0;

                }
                cboChecksum.SelectedIndex = ptn.io.useChecksum;
                // Reverses the baud mapping, so useBaudrate 6 selects item 4 ("9600").
                cboBaudrate.SelectedIndex = 10 - ptn.io.useBaudrate;

                // On WinCE 4.0 the slot list starts at Slot0, so the index equals slotLocate. On
                // WinCE 5.0 it starts at Slot1, so slotLocate 1 selects index 0.
                if (ptn.io.slotLocate == -1)
                {
                    cboSlotList.Enabled = false;
                    cboSlotList.SelectedIndex = -1;
                }
                else
                {
                    cboSlotList.Enabled = true;

                    if (Utility.OSPlatform == Utility.Platform.WinCE40)
                    {
                        cboSlotList.SelectedIndex = ptn.io.slotLocate;
                    }
                    else if (Utility.OSPlatform == Utility.Platform.WinCE50_Arm || Utility.OSPlatform == Utility.Platform.WinCE50_X86)
                    {
                        cboSlotList.SelectedIndex = ptn.io.slotLocate - 1;
                    }
                }

                bool ValueMatch = false;

                // Finds the timeout by value. A value not in timeoutArr falls back to the first
                // entry, 100 ms.
                for (int i = 0; i < timeoutArr.Length; i++)
                {
                    if (ptn.io.useTimeout == timeoutArr[i])
                    {
                        ValueMatch = true;
                        cboTimeout.SelectedIndex = i;
                    }
                }
                if (!ValueMatch)
                    cboTimeout.SelectedIndex = 0;

                ValueMatch = false;
                // Finds the span the same way, with unknown values shown as 100 ms.
                for (int i = 0; i < spanArr.Length; i++)
                {
                    if (ptn.timespan == spanArr[i])
                    {
                        ValueMatch = true;
                        cboSpan.SelectedIndex = i;
                    }
                }
                if (!ValueMatch)
                    cboSpan.SelectedIndex = 0;


                txtSendCmd.Text = ptn.cmdPtn.cmd;
                txtCmpResponse.Text = ptn.comparedStr;

                cboFileMode.SelectedIndex = ptn.saveMode;

                // Any interval other than the six known hour counts, including -1, shows as
                // Endless.
                if (ptn.saveInterval == 1)
                    cboFileInterval.SelectedIndex = 0;
                else if (ptn.saveInterval == 6)
                    cboFileInterval.SelectedIndex = 1;
                else if (ptn.saveInterval == 12)
                    cboFileInterval.SelectedIndex = 2;
                else if (ptn.saveInterval == 24)
                    cboFileInterval.SelectedIndex = 3;
                else if (ptn.saveInterval == 48)
                    cboFileInterval.SelectedIndex = 4;
                else if (ptn.saveInterval == 72)
                    cboFileInterval.SelectedIndex = 5;
                else
                    cboFileInterval.SelectedIndex = 6;

                // A pattern whose file name is the literal "Logger" is shown with the default-name
                // box checked and the name box disabled.
                if (ptn.fileName == "Logger")
                {
                    ckFileName.Checked = true;
                    txtFileName.Enabled = false;
                }
                else
                {
                    txtFileName.Text = ptn.fileName;
                    ckFileName.Checked = false;
                }

                btnModify.Enabled = true;
            }
        }
        /// <summary>
        /// Default naming always overwrites, so the mode is forced to Overwrite and locked.
        /// Unchecking the box enables both the custom name and the mode choice.
        /// </summary>
        private void ckFileName_CheckStateChanged(object sender, EventArgs e)
        {

            if (ckFileName.Checked)
            {
                cboFileMode.SelectedIndex = 0;
                cboFileMode.Enabled = false;
                txtFileName.Enabled = false;
            }
            else
            {
                cboFileMode.Enabled = true;
                txtFileName.Enabled = true;
            }
        }
        /// <summary>
        /// Opens the UART for every pattern, then runs runMonitor on the UI thread. This handler
        /// does not return until the loop ends; Stop, Pause and Close reach the loop through its
        /// DoEvents call.
        /// </summary>
        private void btnStart_Click(object sender, EventArgs e)
        {
            Int16 returnCode = 0;
            bool errFlag = false;

            // Locks the logging options for the run, because runMonitor reads them on every send.
            // btnStop_Click enables them again.
            ckErrorOnly.Enabled = false;
            ckLogToFile.Enabled = false;

            if (loggerList.Count > 0)
            {
                LogPattern ptn;
                foreach (LogPattern p in loggerList)
                {
                    ptn = p;

                    try
                    {
                        // Opens the port once per pattern, with that pattern's settings, even when
                        // several patterns share a port. runMonitor sets baud and frame format
                        // again before each send.
                        returnCode = IOAPI.uart_Open(ptn.io.usePort,
                            baud[ptn.io.useBaudrate],
                            (byte)ptn.io.useDataBit,
                            (byte)ptn.io.useParity,
                            (byte)ptn.io.useStopBit);

                        sbar.Text = "Open COM Port " + ptn.io.usePort + " OK";

                    }
                    catch (System.IO.IOException ex)
                    {
                        // An IOException marks the start as failed, but the loop goes on, so every
                        // pattern's port is still tried.
                        MessageBox.Show("Open COM Port error code =" + returnCode + " ;" + ex.Message, "Error");
                        errFlag = true;

                    }

                }

                // After any failure, every pattern's port is closed and the run is not started.
                if (errFlag)
                {
                    foreach (LogPattern p in loggerList)
                    {
                        ptn = p;
                        IOAPI.uart_Close(ptn.io.usePort);
                        sbar.Text = "Open COM Port " + ptn.io.usePort + " Failed and Closed";
                    }
                    return;
                }
            }


            // Resets the run counters and the ListView before each run. runMonitor also zeroes
            // each pattern's own counters.
            totalLoopCnt = 0;
            errCnt = 0;
            runFlag = true;
            btnStart.Enabled = false;
            btnStop.Enabled = true;
            LV.Items.Clear();

            runMonitor();

        }
        /// <summary>
        /// Each pass of the outer loop visits every pattern. A pattern is sent only when its span
        /// has elapsed since its previous send, so patterns with short spans are sent on more
        /// passes than those with long ones.
        /// </summary>
        private void runMonitor()
        {

            Int64 startTicks = 0;
            Int16 returns = 0;
            Int16 errcode = 0;
            string recStr = string.Empty;
            bool ckFlag = false;
            bool ckStartTicks = false;
            // CSV header for the report files. Each reportString below is built in the same column
            // order, with every value followed by a comma.
            string titleString = "Time,CmdIndex,COM,Command,Response,ComparedStr,Interval,CompareMode,Result,SendCnt,ComparedErrorCnt,TimeoutCnt";


            // The file stamp is month_day_hour.csv with no zero padding; for example, 5 March at
            // 14:xx gives "3_5_14.csv". A change in this string is what starts a new file each
            // hour.
            string patternStamp = DateTime.Now.Month + "_" +
                     DateTime.Now.Day + "_" +
                     DateTime.Now.Hour + ".csv";

            string saveDir = FileUtil.GetAppPath() + "log_report\\";

            // The default file for the starting hour is deleted before it is opened, so a restart
            // within the same hour replaces it. OpenAppend writes the header first.
            if (ckLogToFile.Checked)
            {
                string fileName = "Logger_" + patternStamp;
                FileUtil.DeleteFile(saveDir + fileName);

                defaultLg = new Log(saveDir, fileName);
                defaultLg.OpenAppend(titleString);
            }



            // HiResTimer supplies the tick values used for all span timing in the loop.
            HiResTimer timer = new HiResTimer();

            string[] pattern = new string[6];
            LogPattern useLogPtn;

            // Zeroes each pattern's counters and file stamp before the loop. Each pattern is read,
            // changed and stored back at its index, the same pattern the loop body uses.
            for (int i = 0; i < loggerList.Count; i++)
            {
                useLogPtn = loggerList[i];
                useLogPtn.errorCnt = 0;
                useLogPtn.sendLoopCnt = 0;
                useLogPtn.timeoutCnt = 0;
                useLogPtn.fileStamp = "";
                loggerList[i] = useLogPtn;
            }

            // Exits only when runFlag is cleared by Stop, Close or a grade-2 config event, all of
            // which run inside the DoEvents call at the end of each pass.
            while (runFlag)
            {
                // While Pause is checked nothing is sent and totalLoopCnt does not grow; the loop
                // only keeps pumping messages.
                if (!ckPause.Checked)
                {
                    for (int i = 0; i < loggerList.Count; i++)
                    {
                        Int16 timeoutFlag = 0;
                        // newStamp is recomputed for every pattern. The logging code compares it
                        // with the open file's stamp to detect a change of hour.
                        string newStamp = DateTime.Now.Month + "_" +
                                        DateTime.Now.Day + "_" +
                                        DateTime.Now.Hour + ".csv";


                        // Builds the row time stamp, such as "3_5_14:7:9:42" for 14:07:09.042,
                        // with no zero padding.
                        string dateString = DateTime.Now.Month + "_" +
                                            DateTime.Now.Day + "_" +
                                            DateTime.Now.Hour + ":" +
                                            DateTime.Now.Minute + ":" +
                                            DateTime.Now.Second + ":" +
                                            DateTime.Now.Millisecond;

                        string reportString = string.Empty;

                        pattern = new string[6];
                        useLogPtn = loggerList[i];

                        // startTicks is taken once, on the first pattern of the first pass.
                        if (!ckStartTicks)
                        {
                            startTicks = timer.Value;
                            ckStartTicks = true;
                        }

                        reportString += dateString + ",";

                        reportString += i + ",";

                        // Before a pattern's first send, preTicks holds the ticks elapsed since
                        // the start. After each send it holds the timer value at that send.
                        if (useLogPtn.sendLoopCnt == 0)
                        {
                            useLogPtn.preTicks = (int)(timer.Value - startTicks);
                        }
                        // Sends a pattern only when more than timespan ms (ticks turned into ms
                        // by the timer's frequency) have passed since preTicks. Otherwise the
                        // pattern is skipped for this pass and the partial report is dropped.
                        if ((timer.Value - useLogPtn.preTicks) * 1000 / timer.Frequency > useLogPtn.timespan)
                        {
                            useLogPtn.preTicks = timer.Value;
                            // Sets baud rate and frame format again before every send, because
                            // patterns sharing a port may use different settings.
                            IOAPI.uart_ChangeBaudrate(useLogPtn.io.usePort, baud[useLogPtn.io.useBaudrate]);
                            pattern[0] = "COM" + useLogPtn.io.usePort;

                            reportString += pattern[0] + ",";

                            IOAPI.uart_ChangeFormat(useLogPtn.io.usePort, (byte)useLogPtn.io.useDataBit,
                                (byte)useLogPtn.io.useParity, (byte)useLogPtn.io.useStopBit);

                            // Only DCON patterns (protocol 0) are sent, compared, shown and
                            // counted. Other patterns pass the time check without any further
                            // action.
                            if (useLogPtn.io.useProtocol == 0)
                            {
                                pattern[1] = useLogPtn.cmdPtn.cmd;
                                reportString += pattern[1] + ",";

                                pattern[3] = useLogPtn.comparedStr;

                                useLogPtn.errType = 0;
                                // errType 0 means pass, 1 a compare mismatch and 2 a timeout; Log
                                // Error Only writes rows whose errType is not 0. A pattern with a
                                // slot first switches the backplane to that slot, and every send
                                // is preceded by a 2 ms sleep.
                                if (useLogPtn.io.slotLocate >= 0)
                                {
                                    LANNOTRA.Platform.ChangeToSlot((byte)useLogPtn.io.slotLocate);
                                }
                                System.Threading.Thread.Sleep(2);
                                // Sends the command and fills recStr with the reply. A return
                                // value of 15 is handled as a timeout, and anything else as a
                                // reply to compare.
                                timeoutFlag =
                                    IOAPI.doDCONCmd(useLogPtn.io, useLogPtn.cmdPtn, ref returns,
                                                    useLogPtn.cmdPtn.cmd, ref recStr, ref errcode);

                                if (timeoutFlag != 15)//timeout
                                {
                                    pattern[2] = recStr;

                                    reportString += pattern[2] + ",";

                                    reportString += pattern[3] + ",";

                                    // Mode 0 passes only on exact equality with the expected text.
                                    // A mismatch sets errType 1 and adds to errorCnt.
                                    if (useLogPtn.compareMode == 0)
                                    {
                                        if (recStr == useLogPtn.comparedStr)
                                            ckFlag = true;
                                        else
                                        {
                                            useLogPtn.errType = 1;
                                            useLogPtn.errorCnt += 1;
                                            ckFlag = false;
                                        }
                                    }
                                    else if (useLogPtn.compareMode == 1)
                                    {
                                        // Mode 1 compares lengths only, so with an expected
                                        // "!017060" any seven-character reply passes.
                                        if (recStr.Length == useLogPtn.comparedStr.Length)
                                            ckFlag = true;
                                        else
                                        {
                                            useLogPtn.errType = 1;
                                            useLogPtn.errorCnt += 1;
                                            ckFlag = false;
                                        }
                                    }
                                    else
                                    {
                                        // Mode 2 passes when the expected text occurs anywhere in
                                        // the reply.
                                        if (recStr.IndexOf(useLogPtn.comparedStr) >= 0)
                                            ckFlag = true;
                                        else
                                        {
                                            useLogPtn.errType = 1;
                                            useLogPtn.errorCnt += 1;
                                            ckFlag = false;
                                        }
                                    }

                                }
                                else
                                {
                                    // A timeout sets errType 2 and adds to timeoutCnt rather than
                                    // errorCnt. The Response column gets "Timeout Error".
                                    useLogPtn.errType = 2;
                                    useLogPtn.timeoutCnt += 1;
                                    pattern[2] = "Timeout Error";
                                    reportString += "Timeout Error" + ",";

                                    reportString += pattern[3] + ",";

                                    ckFlag = false;
                                }
                                

                                // The Interval column holds the pattern's span value.
                                pattern[4] = useLogPtn.timespan.ToString();
                                reportString += pattern[4] + ",";

                                // These CSV labels describe the compare mode. They are not the
                                // labels SaveCmdConfig writes to the config file.
                                if (useLogPtn.compareMode == 0)
                                    reportString += "Full Match" + ",";
                                else if (useLogPtn.compareMode == 1)
                                    reportString += "String Length Match" + ",";
                                else
                                    reportString += "Partial Match" + ",";

                                // The Result column is "True" or "False", from bool.ToString.
                                pattern[5] = ckFlag.ToString();
                                reportString += pattern[5] + ",";

                                // On a pattern's first send the ListView row is created with all
                                // nine columns. The counters written are those before this send is
                                // added, so a pattern's first row shows SendCnt 0.
                                if (useLogPtn.sendLoopCnt == 0)
                                {
                                    ListViewItem Lvitem = new ListViewItem();
                                    Lvitem.Text = pattern[0];
                                    Lvitem.Name = i.ToString();
                                    LV.Items.Add(Lvitem);
                                    ListViewItem.ListViewSubItem storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = pattern[1];
                                    // The row is named by the pattern index i, since patterns
                                    // that are not DCON get no row.
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = pattern[2];
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = pattern[3];
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = pattern[4];
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = pattern[5];
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = useLogPtn.sendLoopCnt.ToString();
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    reportString += useLogPtn.sendLoopCnt.ToString() + ",";
                                    storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = useLogPtn.errorCnt.ToString();
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    reportString += useLogPtn.errorCnt.ToString() + ",";
                                    storeItem = new ListViewItem.ListViewSubItem();
                                    storeItem.Text = useLogPtn.timeoutCnt.ToString();
                                    LV.Items[i.ToString()].SubItems.Add(storeItem);
                                    reportString += useLogPtn.timeoutCnt.ToString() + ",";


                                    // A custom-name pattern opens its own report file on its first
                                    // send.
                                    if (ckLogToFile.Checked)
                                    {
                                        if (!useLogPtn.ifDefaultName)
                                        {
                                            // Uses the run's starting stamp, so the name "Test"
                                            // gives "Test3_5_14.csv".
                                            useLogPtn.fileStamp = patternStamp;

                                            // In Overwrite mode (0) the file is deleted first;
                                            // Append mode keeps earlier rows and adds a new header
                                            // line.
                                            if (useLogPtn.saveMode == 0)
                                                FileUtil.DeleteFile(saveDir + useLogPtn.fileName + useLogPtn.fileStamp);

                                            useLogPtn.useLog = new Log(saveDir,
                                                            useLogPtn.fileName + useLogPtn.fileStamp);

                                            useLogPtn.useLog.OpenAppend(titleString);
                                        }
                                    }

                                }
                                else
                                {
                                    // Later sends update only the columns that change: response
                                    // (2), span (4), result (5) and the three counters (6 to 8).
                                    // COM, command and expected text stay as set on the first
                                    // send.
                                    LV.Items[i.ToString()].SubItems[2].Text = pattern[2];
                                    LV.Items[i.ToString()].SubItems[4].Text = pattern[4];
                                    LV.Items[i.ToString()].SubItems[5].Text = pattern[5];
                                    LV.Items[i.ToString()].SubItems[6].Text = useLogPtn.sendLoopCnt.ToString();
                                    reportString += useLogPtn.sendLoopCnt.ToString() + ",";
                                    LV.Items[i.ToString()].SubItems[7].Text = useLogPtn.errorCnt.ToString();
                                    reportString += useLogPtn.errorCnt.ToString() + ",";
                                    LV.Items[i.ToString()].SubItems[8].Text = useLogPtn.timeoutCnt.ToString();
                                    reportString += useLogPtn.timeoutCnt.ToString() + ",";
                                }


                                // Each report row goes to the shared default file or to the
                                // pattern's own file.
                                if (ckLogToFile.Checked)
                                {

                                    if (useLogPtn.ifDefaultName)
                                    {
                                        // When the hour stamp changes, the shared default file is
                                        // closed and Logger_<newStamp> is opened with a fresh
                                        // header. patternStamp then moves on, so the rollover
                                        // happens once per hour for all default-name patterns
                                        // together.
                                        if (patternStamp != newStamp)
                                        {
                                            defaultLg.CloseAppend();

                                            string newfileName = "Logger_" + newStamp;

                                            defaultLg = new Log(saveDir, newfileName);
                                            defaultLg.OpenAppend(titleString);

                                            patternStamp = newStamp;
                                        }

                                        // With Log Error Only checked, only rows with errType 1 or
                                        // 2 are written.
                                        if (ckErrorOnly.Checked)
                                        {
                                            if (useLogPtn.errType != 0)
                                                defaultLg.Append(reportString, true);
                                        }
                                        else
                                        {
                                            defaultLg.Append(reportString, true);
                                        }
                                    }
                                    else
                                    {
                                        // Each custom-name pattern tracks its own stamp. It rolls
                                        // over only when the hour changes, opening fileName plus
                                        // the new stamp; this path never deletes a file first.
                                        if (useLogPtn.fileStamp != newStamp)
                                        {
                                            useLogPtn.fileStamp = newStamp;

                                            useLogPtn.useLog.CloseAppend();



                                            useLogPtn.useLog = new Log(saveDir,
                                                              useLogPtn.fileName + useLogPtn.fileStamp);

                                            useLogPtn.useLog.OpenAppend(titleString);
                                        }

                                        if (ckErrorOnly.Checked)
                                        {
                                            if (useLogPtn.errType != 0)
                                                useLogPtn.useLog.Append(reportString, true);
                                        }
                                        else
                                        {
                                            useLogPtn.useLog.Append(reportString, true);
                                        }
                                    }
                                }

                                // sendLoopCnt grows after the report is built, so it counts
                                // completed sends. It also serves as the first-send test above.
                                useLogPtn.sendLoopCnt += 1;

                                // Stores the updated pattern back at index i, so its counters,
                                // preTicks and file stamp carry into the next pass.
                                loggerList[i] = useLogPtn;

                            }
                        }
                    }
                    // Counts one full pass over the pattern list.
                    totalLoopCnt++;
                }

                // DoEvents runs on every pass, paused or not. Without it Stop, Pause and Close
                // could never be handled, because the loop holds the UI thread.
                System.Windows.Forms.Application.DoEvents();

            }

            // After the loop, the code waits one second, then closes each custom-name file that
            // a send opened and finally the shared default file.
            if (ckLogToFile.Checked)
            {
                System.Threading.Thread.Sleep(1000);
                for (int i = 0; i < loggerList.Count; i++)
                {
                    useLogPtn = loggerList[i];
                    if (!useLogPtn.ifDefaultName && useLogPtn.sendLoopCnt > 0)
                        useLogPtn.useLog.CloseAppend();
                }
                defaultLg.CloseAppend();
            }
        }
        /// <summary>
        /// Clears runFlag and closes all pattern ports at once. runMonitor, which is below this
        /// handler on the call stack through DoEvents, sees the flag after this handler returns and
        /// leaves its loop at the end of the current pass.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            runFlag = false;
            ckErrorOnly.Enabled = true;
            ckLogToFile.Enabled = true;
            btnStart.Enabled = true;
            btnStop.Enabled = false;



            foreach (LogPattern p in loggerList)
            {
                IOAPI.uart_Close(p.io.usePort);
                sbar.Text = "Stop Data Logger COM Port " + p.io.usePort + " Closed";
            }
        }
        /// <summary>
        /// Ends a running loop and closes every pattern's port as the form closes.
        /// </summary>
        private void frm_Logger_Closing(object sender, CancelEventArgs e)
        {
            runFlag = false;
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            foreach (LogPattern p in loggerList)
            {
                IOAPI.uart_Close(p.io.usePort);
            }
        }
        /// <summary>
        /// Creates the cmd_config folder if needed, asks for a file, and splits the chosen path at
        /// backslashes into folder and file name. For example, "\dir\a.txt" gives folder "\dir\"
        /// with its trailing backslash and file "a.txt".
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            string fileName = string.Empty;
            string path = FileUtil.GetAppPath() + "cmd_config\\";
            FileUtil.MKDir(path);

            SaveFileDialog svDlg = new SaveFileDialog();

            svDlg.InitialDirectory = path;

            if (svDlg.ShowDialog() == DialogResult.OK)
            {
                string[] folders = svDlg.FileName.Split('\\');
                fileName = folders[folders.Length - 1];
                path = string.Empty;

                for (int i = 0; i < folders.Length - 1; i++)
                    path = path + folders[i] + "\\";

                // The folder and file name are remembered so that btnModify_Click can rewrite the
                // same file later.
                SaveCmdConfig(path, fileName);
                configPath = path;
                configFile = fileName;

            }

        }

        /// <summary>
        /// Writes a header and one comma-separated row per pattern, in list order, replacing the
        /// file. btnLoad_Click reads the 16 columns back by position, so the column order here and
        /// there must change together, and field text is written without quoting.
        /// </summary>
        private void SaveCmdConfig(string path, string fileName)
        {
            string titleString = "COM," +
                                 "Protocol," +
                                 "Baudrate," +
                                 "DataFormat," +
                                 "Checksum," +
                                 "Address," +
                                 "Slot," +
                                 "Timeout(ms)," +
                                 "Timespan(ms)," +
                                 "SendCmd," +
                                 "ComparedStr," +
                                 "ComparedMode," +
                                 "UseDefaultName," +
                                 "FileName," +
                                 "SaveMode,"+
                                 "SaveInterval(hr)";

            List<string> strList = new List<string>();

            for (int i = 0; i < loggerList.Count; i++)
            {
                // The address is written as unpadded hex, so 10 gives "A", and btnLoad_Click reads
                // it back with base 16.
                LogPattern ptn = loggerList[i];

                string connectString = string.Empty;
                //COM
                connectString += "COM" + ptn.io.usePort + ",";

                // Protocol codes 0, 1 and 3 are written as DCON, RTU and ASCII.
                if (ptn.io.useProtocol == 0)
                    connectString += "DCON,";
                else if (ptn.io.useProtocol == 1)
                    connectString += "RTU,";
                else if (ptn.io.useProtocol == 3)
                    connectString += "ASCII,";

                // Baudrate
                connectString += baud[ptn.io.useBaudrate] + ",";

                // Format
                if (ptn.io.useStopBit == 2)
                    connectString += "N82,";
                else
                {
                    // The frame is written as the N81, N82, E81 or O81 codes that btnLoad_Click
                    // parses, with two stop bits checked before parity.
                    if (ptn.io.useParity == 2)
                        connectString += "E81,";
                    else if (ptn.io.useParity == 1)
                        connectString += "O81,";
                    else
                        connectString += "N81,";
                }
                //Checksum
                connectString += ptn.io.useChecksum + ",";
                // Address
                connectString += ptn.io.netAddress.ToString("X") + ",";
                // Slot
                connectString += ptn.io.slotLocate.ToString() + ",";
                // Timeout
                connectString += ptn.io.useTimeout.ToString() + ",";
                // Timespan
                connectString += ptn.timespan.ToString() + ",";
                //cmd
                connectString += ptn.cmdPtn.cmd + ",";
                //compared string
                connectString += ptn.comparedStr + ",";
                //Compared mode
                if (ptn.compareMode == 0)
                    connectString += "Full Match,";
                else if (ptn.compareMode == 1)
                    connectString += "Length Match,";
                else
                    connectString += "Partial Match,";

                //fileName
                connectString += ptn.ifDefaultName.ToString() + ",";
                // Writes the file name, then save mode 0 as "Overwrite" and any other value as
                // "Append". The interval is written as hours, or -1 for Endless.
                connectString += ptn.fileName.ToString() + ",";
                //save mode
                if (ptn.saveMode == 0)
                    connectString += "Overwrite,";
                else
                    connectString += "Append,";

                //save interval
                connectString += ptn.saveInterval + ",";


                strList.Add(connectString);
            }

            // OpenOverwrite writes the header, then Overwrite writes all the rows.
            Log wLog = new Log(path, fileName);
            wLog.OpenOverwrite(titleString);
            wLog.Overwrite(strList);

        }


        /// <summary>
        /// Rebuilds the pattern list from the chosen config file, one pattern per data row.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            OpenFileDialog opDlg = new OpenFileDialog();
            opDlg.InitialDirectory = FileUtil.GetAppPath() + "cmd_config\\";

            string path = FileUtil.GetAppPath() + "cmd_config\\";
            FileUtil.MKDir(path);

            if (opDlg.ShowDialog() == DialogResult.OK)
            {
                string[] folders = opDlg.FileName.Split('\\');
                configFile = folders[folders.Length - 1];
                path = string.Empty;
                for (int i = 0; i < folders.Length - 1; i++)
                    path = path + folders[i] + "\\";

                Log rLog = new Log(path, configFile);


                // Row 0 is the header. At least one data row (Count > 1) must be present before
                // the pattern list and lstCmd are cleared and rebuilt.
                List<string> strList = rLog.ReadAll(-1, ',', 0, true);
                int key = 0;
                if (strList.Count > 1)
                {
                    loggerList = new List<LogPattern>();
                    lstCmd.Items.Clear();

                    foreach (string readStr in strList)
                    {
                        // key counts rows including the header, so the data row at key gets the
                        // name Cmd<key - 1>, starting at Cmd0.
                        if (key > 0)
                        {
                            // Columns are read by position, matching SaveCmdConfig. The Convert
                            // and Parse calls below throw on a missing or malformed field.
                            string[] connectStrArr = readStr.Split(',');


                            LogPattern p = new LogPattern();

                            // The port number is the text after "COM". Protocol text other than
                            // DCON, RTU or ASCII assigns no protocol code. Baud text maps back to
                            // codes 3 to 10, and any other text becomes 6 (9600).
                            p.io = new CIO();

                            // COM
                            p.io.usePort = Convert.ToInt16(connectStrArr[0].Substring(3));

                            // Protocol
                            if (connectStrArr[1] == "DCON")
                                p.io.useProtocol = 0;
                            else if (connectStrArr[1] == "RTU")
                                p.io.useProtocol = 1;
                            else if (connectStrArr[1] == "ASCII")
                                p.io.useProtocol = 3;

                            // Baudrate
                            if (connectStrArr[2] == "115200")
                                p.io.useBaudrate = 10;
                            else if (connectStrArr[2] == "57600")
                                p.io.useBaudrate = 9;
                            else if (connectStrArr[2] == "38400")
                                p.io.useBaudrate = 8;
                            else if (connectStrArr[2] == "19200")
                                p.io.useBaudrate = 7;
                            else if (connectStrArr[2] == "9600")
                                p.io.useBaudrate = 6;
                            else if (connectStrArr[2] == "4800")
                                p.io.useBaudrate = 5;
                            else if (connectStrArr[2] == "2400")
                                p.io.useBaudrate = 4;
                            else if (connectStrArr[2] == "1200")
                                p.io.useBaudrate = 3;
                            else
                                p.io.useBaudrate = 6;

                            // Data Format
                            p.io.useDataBit = 8;


                            // Data bits are always 8, and an unknown format code falls back to
                            // N81.
                            if (connectStrArr[3] == "N81")
                            {
                                p.io.useParity = 0;
                                p.io.useStopBit = 1;
                            }
                            else if (connectStrArr[3] == "N82")
                            {
                                p.io.useParity = 0;
                                p.io.useStopBit = 2;
                            }
                            else if (connectStrArr[3] == "E81")
                            {
                                p.io.useParity = 2;
                                p.io.useStopBit = 1;
                            }
                            else if (connectStrArr[3] == "O81")
                            {
                                p.io.useParity = 1;
                                p.io.useStopBit = 1;
                            }
                            else
                            {
                                p.io.useParity = 0;
                                p.io.useStopBit = 1;
                            }
                            // Checksum
                            p.io.useChecksum = System.Convert.ToInt16(connectStrArr[4]);

                            // Address
                            p.io.netAddress = Convert.ToInt16(connectStrArr[5], 16);

                            // Slot
                            p.io.slotLocate = Int16.Parse(connectStrArr[6]);

                            // Timeout
                            p.io.useTimeout = Int16.Parse(connectStrArr[7]);

                            // Timespan
                            p.timespan = Int32.Parse(connectStrArr[8]);

                            // command
                            p.cmdPtn = new CmdDebug("Cmd" + (key - 1));
                            // The command text goes into a fresh CmdDebug and into lstCmd. The
                            // compare mode then maps "Full Match" to 0, "Length Match" to 1 and
                            // any other text to 2.
                            p.cmdPtn.cmd = connectStrArr[9];
                            lstCmd.Items.Add(p.cmdPtn.cmdName + "==>" + p.cmdPtn.cmd);

                            // Compared string
                            p.comparedStr = connectStrArr[10];

                            // Compared mode
                            if (connectStrArr[11] == "Full Match")
                                p.compareMode = 0;
                            else if (connectStrArr[11] == "Length Match")
                                p.compareMode = 1;
                            else
                                p.compareMode = 2;
                            // Column 12 must parse as a bool, matching the "True" or "False" text
                            // that SaveCmdConfig writes.
                            p.ifDefaultName = Convert.ToBoolean(connectStrArr[12]);
                            p.fileName = connectStrArr[13];

                            // Any text other than "Overwrite" means Append (1).
                            if (connectStrArr[14] == "Overwrite")
                                p.saveMode = 0;
                            else
                                p.saveMode = 1;

                            // The interval is read back as hours, with -1 meaning Endless.
                            p.saveInterval = Convert.ToInt16(connectStrArr[15]);

                            loggerList.Add(p);

                        }
                        key++;
                    }
                    // Selecting the first entry fills the editor through
                    // lstCmd_SelectedIndexChanged.
                    lstCmd.SelectedIndex = 0;
                    // configPath is set only after a load with data rows, which enables the
                    // automatic save on Modify.
                    configPath = path;
                }
            }
        }
        #endregion
        #region IO
        /// <summary>
        /// Recomputes backPlanePort for the platform, and on other platforms keeps the previous
        /// value. It loads the slot list when the chosen client is that port, and reloads the
        /// module list for the selection.
        /// </summary>
        private void cboClientPort_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Utility.OSPlatform == Utility.Platform.WinCE40)
                backPlanePort = 0;
            else if (Utility.OSPlatform == Utility.Platform.WinCE50_Arm || Utility.OSPlatform == Utility.Platform.WinCE50_X86)
                backPlanePort = 1;

            if (cboClientPort.Text == "COM" + backPlanePort)
            {
                LoadSlotList();
            }
            else
            {
                cboSlotList.Enabled = false;
            }

            if (cboClientPort.SelectedIndex != -1)
            {
                LoadClientIOList(cboClientPort.SelectedIndex);
            }
        }

        /// <summary>
        /// Does nothing when no client interfaces exist, so LoadClientIO never indexes an empty
        /// container.
        /// </summary>
        private void LoadClientIOList(Int32 clientIndex)
        {
            if (IOAPI.InterfaceContainer.Count > 0)
            {
                LoadClientIO(clientIndex);
            }
        }

        /// <summary>
        /// Fills the editor from the chosen module. Any exception, such as an index that is out of
        /// step with portIOList, is written to the console instead of being shown.
        /// </summary>
        private void lstID_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (lstID.SelectedIndex != -1)
            {
                try
                {
                    CIO io = portIOList[lstID.SelectedIndex];
                    UpdateFunction(io);
                }
                catch (Exception ex)
                {
                    Console.WriteLine(ex.Message +
                          "  ioCnt ={0}, index ={1}", portIOList.Count, lstID.SelectedIndex);
                }
            }
        }

        /// <summary>
        /// Prefills the editor from a discovered module. For DCON it builds a "$AAM" query and
        /// expects a reply of "!AA" plus the module ID, with a checksum appended when that is
        /// enabled.
        /// </summary>
        private void UpdateFunction(CIO io)
        {

            int portIndex = 0;
            //get COM index
            foreach (string item in cboComport.Items)
            {
                // Stops at the first COM item that matches usePort. If none matches, the COM
                // selection is left unchanged.
                if (System.Convert.ToInt16(item.Substring(3)) == io.usePort)
                {
                    cboComport.SelectedIndex = portIndex;
                    break;
                }
                portIndex++;
            }

            // Protocol
            if (io.useProtocol == 0)
                cboProtocol.SelectedIndex = 0;
            else if (io.useProtocol == 1)
                cboProtocol.SelectedIndex = 1;
            else if (io.useProtocol == 3)
                cboProtocol.SelectedIndex = 2;
            else
                MessageBox.Show("Unknow Protocol " + io.useProtocol, "Error");

            // Format
            if (io.useStopBit == 2)
                cboFormat.SelectedIndex = 1;
            else
            {
                if (io.useParity == 2)
                    cboFormat.SelectedIndex = 2;
                else if (io.useParity == 1)
                    cboFormat.SelectedIndex = 3;
                else
                    cboFormat.SelectedIndex = 0;

            }

            // The checksum choice applies only to DCON, so it is disabled for any other protocol.
            if (io.useProtocol > 0)
            {
                cboChecksum.Enabled = false;
            }
            else
            {
                cboChecksum.Enabled = true;
                cboChecksum.SelectedIndex = io.useChecksum;
            }

            cboBaudrate.SelectedIndex = 10 - io.useBaudrate;


            bool isFind = false;
            for (int i = 0; i < timeoutArr.Length; i++)
            {
                if (io.useTimeout == timeoutArr[i])
                {
                    isFind = true;
                    cboTimeout.SelectedIndex = i;
                }
            }
            if (!isFind)
                cboTimeout.SelectedIndex = 0;

            // Formats the address as two uppercase hex digits, so 1 gives "01" and 26 gives "1A".
            string AddressHexStr = string.Format("{0:X2}", io.netAddress);

            if (io.slotLocate == -1)
            {
                cboSlotList.Enabled = false;
            }
            else
            {
                if (Utility.OSPlatform == Utility.Platform.WinCE40)
                {
                    cboSlotList.SelectedIndex = io.slotLocate;
                }
                else if (Utility.OSPlatform == Utility.Platform.WinCE50_Arm || Utility.OSPlatform == Utility.Platform.WinCE50_X86)
                {
                    cboSlotList.SelectedIndex = io.slotLocate - 1;
                }
            }

            // For address 1 the send command becomes "$01M".
            if (io.useProtocol == 0)
                txtSendCmd.Text = "$" + AddressHexStr + "M";


            Byte checkSum;
            Byte[] buffer;

            // compared string
            if (io.useProtocol == 0)
            {
                string recStr = "!" + AddressHexStr + io.module.ID;
                buffer = IOAPI.Str2AscArr(recStr);

                // The checksum is the low byte of the sum of the reply's ASCII codes, appended as
                // two hex digits. For "!017060" the sum is 335, whose low byte 79 gives
                // "!0170604F".
                if (io.useChecksum == 1)
                {
                    checkSum = 0;
                    for (int i = 0; i < buffer.Length; i++)
                    {
                        checkSum += buffer[i];
                    }
                    checkSum &= 0xFF;
                    txtCmpResponse.Text = string.Format("{0}{1:X2}", recStr, checkSum);
                }
                else
                {
                    txtCmpResponse.Text = string.Format("{0}", recStr);
                }
            }
        }

        /// <summary>
        /// Offers slot selection only when the editor's COM port is the backplane port. For any
        /// other port the slot list is disabled and cleared.
        /// </summary>
        private void cboComport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (Utility.OSPlatform == Utility.Platform.WinCE40)
                backPlanePort = 0;
            else if (Utility.OSPlatform == Utility.Platform.WinCE50_Arm || Utility.OSPlatform == Utility.Platform.WinCE50_X86)
                backPlanePort = 1;

            if (cboComport.Text == "COM" + backPlanePort)
            {
                LoadSlotList();
            }
            else
            {
                cboSlotList.Enabled = false;
                cboSlotList.SelectedIndex = -1;
            }

        }

        /// <summary>
        /// Replaces the slot items with the platform's numbering, where n is
        /// Platform.GetSlotCount(). WinCE 4.0 lists Slot0 to Slot(n-1), and WinCE 5.0 lists Slot1
        /// to Slotn, so n = 8 gives Slot1 to Slot8. On other platforms the list stays empty.
        /// </summary>
        private void LoadSlotList()
        {
            cboSlotList.Enabled = true;
            int slotCount = 0;
            cboSlotList.Items.Clear();

            if (Utility.OSPlatform == Utility.Platform.WinCE40)
            {
                slotCount = (byte)Platform.GetSlotCount();

                for (int i = 0; i < slotCount; i++)
                {
                    cboSlotList.Items.Add("Slot" + i);
                }
            }
            else if (Utility.OSPlatform == Utility.Platform.WinCE50_Arm || Utility.OSPlatform == Utility.Platform.WinCE50_X86)
            {
                slotCount = (byte)(Platform.GetSlotCount() + 1);

                for (int i = 1; i < slotCount; i++)
                {
                    cboSlotList.Items.Add("Slot" + i);
                }
            }

        }

        #endregion
        #region other
        private void ckPause_CheckStateChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Overwrites the selected pattern with the editor values, using the same mapping and span
        /// rule as btnAdd_Click but keeping the name Cmd&lt;index&gt;. It then rewrites the last
        /// saved or loaded config file, if there is one.
        /// </summary>
        private void btnModify_Click(object sender, EventArgs e)
        {
            int index = lstCmd.SelectedIndex;
            if (index != -1)
            {
                LogPattern ptn = loggerList[index];

                ptn.io.usePort = Convert.ToInt16(cboComport.Text.Substring(3));
                ptn.io.useBaudrate = (Int16)(10 - cboBaudrate.SelectedIndex);
                ptn.io.useChecksum = (Int16)cboChecksum.SelectedIndex;


                if (ptn.io.usePort == backPlanePort)
                {
                    ptn.io.slotLocate = (Int16)(cboSlotList.SelectedIndex + (Utility.OSPlatform == Utility.Platform.WinCE40 ? 0 : 1));
                    ptn.io.netAddress = 0;
                }
                else
                {
                    ptn.io.slotLocate = -1;
                }

                if (cboProtocol.SelectedIndex > 1)
                    ptn.io.useProtocol = 3;
                else
                    ptn.io.useProtocol = (Int16)cboProtocol.SelectedIndex;

                if (cboFormat.SelectedIndex == 0)
                {
                    ptn.io.useDataBit = 8;
                    ptn.io.useParity = 0;
                    ptn.io.useStopBit = 1;
                }
                else if (cboFormat.SelectedIndex == 1)
                {
                    ptn.io.useDataBit = 8;
                    ptn.io.useParity = 0;
                    ptn.io.useStopBit = 2;

                }
                else if (cboFormat.SelectedIndex == 2)
                {
                    ptn.io.useDataBit = 8;
                    ptn.io.useParity = 2;
                    ptn.io.useStopBit = 1;
                }
                else if (cboFormat.SelectedIndex == 3)
                {
                    ptn.io.useDataBit = 8;
                    ptn.io.useParity = 1;
                    ptn.io.useStopBit = 1;
                }

                ptn.io.useTimeout = (Int16)timeoutArr[cboTimeout.SelectedIndex];
                if (cboSpan.SelectedIndex <= cboTimeout.SelectedIndex)
                {
                    cboSpan.SelectedIndex = cboTimeout.SelectedIndex;
                    ptn.timespan = spanArr[cboTimeout.SelectedIndex];
                }
                else
                {
                    ptn.timespan = spanArr[cboSpan.SelectedIndex];
                }


                // Replaces the list text in place, so positions and names of other patterns stay
                // unchanged.
                ptn.cmdPtn = new CmdDebug("Cmd" + index);
                ptn.cmdPtn.cmd = txtSendCmd.Text;
                lstCmd.Items[index] = ptn.cmdPtn.cmdName + "==>" + ptn.cmdPtn.cmd;

                ptn.comparedStr = txtCmpResponse.Text;
                ptn.compareMode = (Int16)cboCmpMode.SelectedIndex;
                ptn.saveMode = (Int16)cboFileMode.SelectedIndex;


                switch (cboFileInterval.SelectedIndex)
                {
                    case 0:
                        ptn.saveInterval = 1;
                        break;
                    case 1:
                        ptn.saveInterval = 6;
                        break;
                    case 2:
                        ptn.saveInterval = 12;
                        break;
                    case 3:
                        ptn.saveInterval = 24;
                        break;
                    case 4:
                        ptn.saveInterval = 48;
                        break;
                    case 5:
                        ptn.saveInterval = 72;
                        break;
                    case 6:
                        ptn.saveInterval = -1;
                        break;
                }

                ptn.ifDefaultName = ckFileName.Checked;

                if (ckFileName.Checked)
                    ptn.fileName = "Logger";
                else
                {
                    ptn.fileName = txtFileName.Text;
                    ptn.useLog = new Log(FileUtil.GetAppPath() + "log_report\\",
                                        ptn.fileName + ".csv");
                }

                loggerList[index] = ptn;

            }
            // The config file is rewritten whenever a path is known, even when no pattern was
            // selected.
            if (configPath != string.Empty)
            {
                SaveCmdConfig(configPath, configFile);
            }
            // Modify stays disabled until another entry is selected in lstCmd.
            btnModify.Enabled = false;
        }

        /// <summary>
        /// Shows the soft input panel when one of the text boxes gets focus. Focusing the edit page
        /// hides it again.
        /// </summary>
        private void ShowKeyBoard(object sender, EventArgs e)
        {
            inputPanel1.Enabled = true;
        }

        private void tbEditPage_GotFocus(object sender, EventArgs e)
        {
            inputPanel1.Enabled = false;
        }

        #endregion
        #region designer
        private IContainer components = null;

        private TabControl tabControl1;
        private TabPage tbEditPage;
        private TabPage tbLgger;
        private CheckBox ckLogToFile;
        private CheckBox ckErrorOnly;
        private Button btnStop;
        private Button btnStart;
        /// <summary>
        /// The column order fixes the subitem indexes that runMonitor updates: 0 COM, 1 command, 2
        /// response, 3 compared text, 4 span, 5 result, 6 sent, 7 errors, 8 timeouts.
        /// </summary>
        private ListView LV;
        private ColumnHeader clmCOM;
        private ColumnHeader clmCmd;
        private ColumnHeader clmRec;
        private ColumnHeader clmCmpStr;
        private ColumnHeader clmSpan;
        private ColumnHeader clmResult;
        private ListBox lstCmd;
        private Button btnRemove;
        private Button btnAdd;
        private Button btnSave;
        private Button btnLoad;
        private OpenFileDialog opDlg;
        private SaveFileDialog svDlg;
        private ColumnHeader clmSendCnt;
        private ColumnHeader clmTimeout;
        private Label label3;
        private ComboBox cboCmpMode;
        private Label lbFileInterval;
        private ComboBox cboFileInterval;
        private CheckBox ckFileName;
        private TextBox txtFileName;
        private Label lbFileMode;
        private ComboBox cboFileMode;
        private Label lbCmp;
        private Label lbSendCmd;
        private Label lbTimeout;
        private Label lbSpan;
        private Label lbFormat;
        private Label lbChecksum;
        private Label lbBaudrate;
        private Label lbProtocol;
        private Label lbComport;
        private TextBox txtCmpResponse;
        private TextBox txtSendCmd;
        private ComboBox cboChecksum;
        private ComboBox cboFormat;
        private ComboBox cboBaudrate;
        private ComboBox cboProtocol;
        private ComboBox cboComport;
        private ComboBox cboClientPort;
        private Label lbSelectCom;
        private ListBox lstID;
        private ColumnHeader clmErrorCnt;
        private Label lbAA;
        private TabPage tbAbout;
        private ListBox lstAbout;
        private CheckBox ckPause;
        private StatusBar sbar;
        private Button btnModify;
        private ComboBox cboSlotList;
        private ComboBox cboTimeout;
        private ComboBox cboSpan;
        private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;

        /// <summary>
        /// Disposes the designer's component container, if any, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the edit, logger and about tabs and the status bar. The combo item order here
        /// must match the index mappings in code: baud from 115200 down, format N81, N82, E81, O81,
        /// timeout and span in timeoutArr and spanArr order, and intervals from 1 Hr to Endless.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl1 = new TabControl();
            tbEditPage = new TabPage();
            cboSpan = new ComboBox();
            cboTimeout = new ComboBox();
            cboSlotList = new ComboBox();
            btnModify = new Button();
            lbAA = new Label();
            label3 = new Label();
            cboCmpMode = new ComboBox();
            lbFileInterval = new Label();
            cboFileInterval = new ComboBox();
            ckFileName = new CheckBox();
            txtFileName = new TextBox();
            lbFileMode = new Label();
            cboFileMode = new ComboBox();
            lbCmp = new Label();
            lbSendCmd = new Label();
            lbTimeout = new Label();
            lbSpan = new Label();
            lbFormat = new Label();
            lbChecksum = new Label();
            lbBaudrate = new Label();
            lbProtocol = new Label();
            lbComport = new Label();
            txtCmpResponse = new TextBox();
            txtSendCmd = new TextBox();
            cboChecksum = new ComboBox();
            cboFormat = new ComboBox();
            cboBaudrate = new ComboBox();
            cboProtocol = new ComboBox();
            cboComport = new ComboBox();
            cboClientPort = new ComboBox();
            lbSelectCom = new Label();
            lstID = new ListBox();
            btnSave = new Button();
            btnLoad = new Button();
            btnRemove = new Button();
            btnAdd = new Button();
            lstCmd = new ListBox();
            tbLgger = new TabPage();
            ckPause = new CheckBox();
            ckLogToFile = new CheckBox();
            ckErrorOnly = new CheckBox();
            btnStop = new Button();
            btnStart = new Button();
            LV = new ListView();
            clmCOM = new ColumnHeader();
            clmCmd = new ColumnHeader();
            clmRec = new ColumnHeader();
            clmCmpStr = new ColumnHeader();
            clmSpan = new ColumnHeader();
            clmResult = new ColumnHeader();
            clmSendCnt = new ColumnHeader();
            clmErrorCnt = new ColumnHeader();
            clmTimeout = new ColumnHeader();
            tbAbout = new TabPage();
            lstAbout = new ListBox();
            opDlg = new OpenFileDialog();
            svDlg = new SaveFileDialog();
            sbar = new StatusBar();
            inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
            tabControl1.SuspendLayout();
            tbEditPage.SuspendLayout();
            tbLgger.SuspendLayout();
            tbAbout.SuspendLayout();
            SuspendLayout();
            //
            // tabControl1
            //
            tabControl1.Controls.Add(tbEditPage);
            tabControl1.Controls.Add(tbLgger);
            tabControl1.Controls.Add(tbAbout);
            tabControl1.Location = new Point(3, 1);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new Size(647, 400);
            tabControl1.TabIndex = 0;
            //
            // tbEditPage
            //
            tbEditPage.Controls.Add(cboSpan);
            tbEditPage.Controls.Add(cboTimeout);
            tbEditPage.Controls.Add(cboSlotList);
            tbEditPage.Controls.Add(btnModify);
            tbEditPage.Controls.Add(lbAA);
            tbEditPage.Controls.Add(label3);
            tbEditPage.Controls.Add(cboCmpMode);
            tbEditPage.Controls.Add(lbFileInterval);
            tbEditPage.Controls.Add(cboFileInterval);
            tbEditPage.Controls.Add(ckFileName);
            tbEditPage.Controls.Add(txtFileName);
            tbEditPage.Controls.Add(lbFileMode);
            tbEditPage.Controls.Add(cboFileMode);
            tbEditPage.Controls.Add(lbCmp);
            tbEditPage.Controls.Add(lbSendCmd);
            tbEditPage.Controls.Add(lbTimeout);
            tbEditPage.Controls.Add(lbSpan);
            tbEditPage.Controls.Add(lbFormat);
            tbEditPage.Controls.Add(lbChecksum);
            tbEditPage.Controls.Add(lbBaudrate);
            tbEditPage.Controls.Add(lbProtocol);
            tbEditPage.Controls.Add(lbComport);
            tbEditPage.Controls.Add(txtCmpResponse);
            tbEditPage.Controls.Add(txtSendCmd);
            tbEditPage.Controls.Add(cboChecksum);
            tbEditPage.Controls.Add(cboFormat);
            tbEditPage.Controls.Add(cboBaudrate);
            tbEditPage.Controls.Add(cboProtocol);
            tbEditPage.Controls.Add(cboComport);
            tbEditPage.Controls.Add(cboClientPort);
            tbEditPage.Controls.Add(lbSelectCom);
            tbEditPage.Controls.Add(lstID);
            tbEditPage.Controls.Add(btnSave);
            tbEditPage.Controls.Add(btnLoad);
            tbEditPage.Controls.Add(btnRemove);
            tbEditPage.Controls.Add(btnAdd);
            tbEditPage.Controls.Add(lstCmd);
            tbEditPage.Location = new Point(4, 25);
            tbEditPage.Name = "tbEditPage";
            tbEditPage.Size = new Size(639, 371);
            tbEditPage.Text = "Edit Command";
            tbEditPage.GotFocus += new EventHandler(tbEditPage_GotFocus);
            //
            // cboSpan
            //
            cboSpan.Items.Add("100(ms)");
            cboSpan.Items.Add("200(ms)");
            cboSpan.Items.Add("300(ms)");
            cboSpan.Items.Add("500(ms)");
            cboSpan.Items.Add("1000(ms)");
            cboSpan.Items.Add("1500(ms)");
            cboSpan.Items.Add("3000(ms)");
            cboSpan.Items.Add("10000(ms)");
            cboSpan.Items.Add("30000(ms)");
            cboSpan.Location = new Point(254, 185);
            cboSpan.Name = "cboSpan";
            cboSpan.Size = new Size(109, 23);
            cboSpan.TabIndex = 157;
            //
            // cboTimeout
            //
            cboTimeout.Items.Add("100(ms)");
            cboTimeout.Items.Add("200(ms)");
            cboTimeout.Items.Add("300(ms)");
            cboTimeout.Items.Add("500(ms)");
            cboTimeout.Items.Add("1000(ms)");
            cboTimeout.Items.Add("1500(ms)");
            cboTimeout.Items.Add("3000(ms)");
            cboTimeout.Items.Add("10000(ms)");
            cboTimeout.Items.Add("30000(ms)");
            cboTimeout.Location = new Point(254, 160);
            cboTimeout.Name = "cboTimeout";
            cboTimeout.Size = new Size(109, 23);
            cboTimeout.TabIndex = 156;
            //
            // cboSlotList
            //
            cboSlotList.Items.Add("Disable");
            cboSlotList.Items.Add("Enable");
            cboSlotList.Location = new Point(254, 134);
            cboSlotList.Name = "cboSlotList";
            cboSlotList.Size = new Size(109, 23);
            cboSlotList.TabIndex = 155;
            //
            // btnModify
            //
            btnModify.Enabled = false;
            btnModify.Location = new Point(387, 122);
            btnModify.Name = "btnModify";
            btnModify.Size = new Size(79, 34);
            btnModify.TabIndex = 154;
            btnModify.Text = "Modify";
            btnModify.Click += new EventHandler(btnModify_Click);
            //
            // lbAA
            //
            lbAA.Location = new Point(119, 134);
            lbAA.Name = "lbAA";
            lbAA.Size = new Size(90, 23);
            lbAA.Text = "Slot Index";
            //
            // label3
            //
            label3.Location = new Point(119, 265);
            label3.Name = "label3";
            label3.Size = new Size(117, 20);
            label3.Text = "Compare Mode";
            //
            // cboCmpMode
            //
            cboCmpMode.Items.Add("Full Match");
            cboCmpMode.Items.Add("String Length");
            cboCmpMode.Items.Add("Partial Match");
            cboCmpMode.Location = new Point(254, 262);
            cboCmpMode.Name = "cboCmpMode";
            cboCmpMode.Size = new Size(109, 23);
            cboCmpMode.TabIndex = 126;
            //
            // lbFileInterval
            //
            lbFileInterval.Location = new Point(119, 346);
            lbFileInterval.Name = "lbFileInterval";
            lbFileInterval.Size = new Size(129, 20);
            lbFileInterval.Text = "Change File Interval";
            //
            // cboFileInterval
            //
            cboFileInterval.Items.Add("1 Hr");
            cboFileInterval.Items.Add("6 Hr");
            cboFileInterval.Items.Add("12 Hr");
            cboFileInterval.Items.Add("24 Hr");
            cboFileInterval.Items.Add("48 Hr");
            cboFileInterval.Items.Add("72 Hr");
            cboFileInterval.Items.Add("Endless");
            cboFileInterval.Location = new Point(254, 343);
            cboFileInterval.Name = "cboFileInterval";
            cboFileInterval.Size = new Size(109, 23);
            cboFileInterval.TabIndex = 125;
            //
            // ckFileName
            //
            ckFileName.Checked = true;
            ckFileName.CheckState = CheckState.Checked;
            ckFileName.Location = new Point(111, 291);
            ckFileName.Name = "ckFileName";
            ckFileName.Size = new Size(139, 17);
            ckFileName.TabIndex = 124;
            ckFileName.Text = "Use Default Name";
            ckFileName.CheckStateChanged += new EventHandler(ckFileName_CheckStateChanged);
            //
            // txtFileName
            //
            txtFileName.Location = new Point(254, 290);
            txtFileName.Name = "txtFileName";
            txtFileName.Size = new Size(228, 23);
            txtFileName.TabIndex = 123;
            txtFileName.Text = " Default(Logger_mm_dd_hh.csv style)";
            txtFileName.GotFocus += new EventHandler(ShowKeyBoard);
            //
            // lbFileMode
            //
            lbFileMode.Location = new Point(119, 319);
            lbFileMode.Name = "lbFileMode";
            lbFileMode.Size = new Size(117, 20);
            lbFileMode.Text = "Saved File Mode";
            //
            // cboFileMode
            //
            cboFileMode.Items.Add("Overwrite");
            cboFileMode.Items.Add("Append");
            cboFileMode.Location = new Point(254, 316);
            cboFileMode.Name = "cboFileMode";
            cboFileMode.Size = new Size(109, 23);
            cboFileMode.TabIndex = 122;
            //
            // lbCmp
            //
            lbCmp.Location = new Point(119, 237);
            lbCmp.Name = "lbCmp";
            lbCmp.Size = new Size(131, 23);
            lbCmp.Text = "Compared Response";
            //
            // lbSendCmd
            //
            lbSendCmd.Location = new Point(119, 212);
            lbSendCmd.Name = "lbSendCmd";
            lbSendCmd.Size = new Size(107, 23);
            lbSendCmd.Text = "Send Command";
            //
            // lbTimeout
            //
            lbTimeout.Location = new Point(119, 159);
            lbTimeout.Name = "lbTimeout";
            lbTimeout.Size = new Size(90, 23);
            lbTimeout.Text = "Timeout (ms)";
            //
            // lbSpan
            //
            lbSpan.Location = new Point(119, 185);
            lbSpan.Name = "lbSpan";
            lbSpan.Size = new Size(107, 23);
            lbSpan.Text = "Time Span (ms)";
            //
            // lbFormat
            //
            lbFormat.Location = new Point(119, 82);
            lbFormat.Name = "lbFormat";
            lbFormat.Size = new Size(90, 23);
            lbFormat.Text = "Data Format";
            //
            // lbChecksum
            //
            lbChecksum.Location = new Point(119, 108);
            lbChecksum.Name = "lbChecksum";
            lbChecksum.Size = new Size(90, 23);
            lbChecksum.Text = "Checksum";
            //
            // lbBaudrate
            //
            lbBaudrate.Location = new Point(119, 56);
            lbBaudrate.Name = "lbBaudrate";
            lbBaudrate.Size = new Size(90, 23);
            lbBaudrate.Text = "Baud Rate";
            //
            // lbProtocol
            //
            lbProtocol.Location = new Point(119, 30);
            lbProtocol.Name = "lbProtocol";
            lbProtocol.Size = new Size(90, 23);
            lbProtocol.Text = "Protocol";
            //
            // lbComport
            //
            lbComport.Location = new Point(119, 5);
            lbComport.Name = "lbComport";
            lbComport.Size = new Size(90, 23);
            lbComport.Text = "COM Port";
            //
            // txtCmpResponse
            //
            txtCmpResponse.Location = new Point(254, 236);
            txtCmpResponse.Name = "txtCmpResponse";
            txtCmpResponse.Size = new Size(228, 23);
            txtCmpResponse.TabIndex = 120;
            txtCmpResponse.Text = "!017060";
            txtCmpResponse.GotFocus += new EventHandler(ShowKeyBoard);
            //
            // txtSendCmd
            //
            txtSendCmd.Location = new Point(254, 210);
            txtSendCmd.Name = "txtSendCmd";
            txtSendCmd.Size = new Size(228, 23);
            txtSendCmd.TabIndex = 119;
            txtSendCmd.Text = "$01M";
            txtSendCmd.GotFocus += new EventHandler(ShowKeyBoard);
            //
            // cboChecksum
            //
            cboChecksum.Items.Add("Disable");
            cboChecksum.Items.Add("Enable");
            cboChecksum.Location = new Point(254, 108);
            cboChecksum.Name = "cboChecksum";
            cboChecksum.Size = new Size(109, 23);
            cboChecksum.TabIndex = 117;
            //
            // cboFormat
            //
            cboFormat.Items.Add("N,8,1");
            cboFormat.Items.Add("N,8,2");
            cboFormat.Items.Add("E,8,1");
            cboFormat.Items.Add("O,8,1");
            cboFormat.Location = new Point(254, 82);
            cboFormat.Name = "cboFormat";
            cboFormat.Size = new Size(109, 23);
            cboFormat.TabIndex = 116;
            //
            // cboBaudrate
            //
            cboBaudrate.Items.Add("115200");
            cboBaudrate.Items.Add("57600");
            cboBaudrate.Items.Add("38400");
            cboBaudrate.Items.Add("19200");
            cboBaudrate.Items.Add("9600");
            cboBaudrate.Items.Add("4800");
            cboBaudrate.Items.Add("2400");
            cboBaudrate.Items.Add("1200");
            cboBaudrate.Location = new Point(254, 56);
            cboBaudrate.Name = "cboBaudrate";
            cboBaudrate.Size = new Size(109, 23);
            cboBaudrate.TabIndex = 115;
            //
            // cboProtocol
            //
            cboProtocol.Items.Add("DCON");
            cboProtocol.Items.Add("Modbus RTU");
            cboProtocol.Items.Add("Modbus ASCII");
            cboProtocol.Location = new Point(254, 30);
            cboProtocol.Name = "cboProtocol";
            cboProtocol.Size = new Size(109, 23);
            cboProtocol.TabIndex = 114;
            //
            // cboComport
            //
            cboComport.Location = new Point(254, 5);
            cboComport.Name = "cboComport";
            cboComport.Size = new Size(109, 23);
            cboComport.TabIndex = 113;
            cboComport.SelectedIndexChanged += new EventHandler(cboComport_SelectedIndexChanged);
            //
            // cboClientPort
            //
            cboClientPort.Location = new Point(6, 25);
            cboClientPort.Name = "cboClientPort";
            cboClientPort.Size = new Size(99, 23);
            cboClientPort.TabIndex = 99;
            cboClientPort.SelectedIndexChanged += new EventHandler(cboClientPort_SelectedIndexChanged);
            //
            // lbSelectCom
            //
            lbSelectCom.Location = new Point(6, 2);
            lbSelectCom.Name = "lbSelectCom";
            lbSelectCom.Size = new Size(96, 20);
            lbSelectCom.Text = "COM Port";
            //
            // lstID
            //
            lstID.Location = new Point(9, 54);
            lstID.Name = "lstID";
            lstID.Size = new Size(96, 306);
            lstID.TabIndex = 98;
            lstID.SelectedIndexChanged += new EventHandler(lstID_SelectedIndexChanged);
            //
            // btnSave
            //
            btnSave.Location = new Point(387, 159);
            btnSave.Name = "btnSave";
            btnSave.Size = new Size(79, 34);
            btnSave.TabIndex = 57;
            btnSave.Text = "Save ";
            btnSave.Click += new EventHandler(btnSave_Click);
            //
            // btnLoad
            //
            btnLoad.Location = new Point(387, 5);
            btnLoad.Name = "btnLoad";
            btnLoad.Size = new Size(79, 34);
            btnLoad.TabIndex = 56;
            btnLoad.Text = "Load ";
            btnLoad.Click += new EventHandler(btnLoad_Click);
            //
            // btnRemove
            //
            btnRemove.Location = new Point(387, 42);
            btnRemove.Name = "btnRemove";
            btnRemove.Size = new Size(79, 34);
            btnRemove.TabIndex = 23;
            btnRemove.Text = "Remove";
            btnRemove.Click += new EventHandler(btnRemove_Click);
            //
            // btnAdd
            //
            btnAdd.Location = new Point(387, 82);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new Size(79, 34);
            btnAdd.TabIndex = 22;
            btnAdd.Text = "Add >>";
            btnAdd.Click += new EventHandler(btnAdd_Click);
            //
            // lstCmd
            //
            lstCmd.Location = new Point(488, 2);
            lstCmd.Name = "lstCmd";
            lstCmd.Size = new Size(138, 354);
            lstCmd.TabIndex = 14;
            lstCmd.SelectedIndexChanged += new EventHandler(lstCmd_SelectedIndexChanged);
            //
            // tbLgger
            //
            tbLgger.Controls.Add(ckPause);
            tbLgger.Controls.Add(ckLogToFile);
            tbLgger.Controls.Add(ckErrorOnly);
            tbLgger.Controls.Add(btnStop);
            tbLgger.Controls.Add(btnStart);
            tbLgger.Controls.Add(LV);
            tbLgger.Location = new Point(4, 25);
            tbLgger.Name = "tbLgger";
            tbLgger.Size = new Size(639, 371);
            tbLgger.Text = "Data Logger";
            //
            // ckPause
            //
            ckPause.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            ckPause.Location = new Point(204, 10);
            ckPause.Name = "ckPause";
            ckPause.Size = new Size(93, 23);
            ckPause.TabIndex = 21;
            ckPause.Text = "Pause";
            ckPause.CheckStateChanged += new EventHandler(ckPause_CheckStateChanged);
            //
            // ckLogToFile
            //
            ckLogToFile.Checked = true;
            ckLogToFile.CheckState = CheckState.Checked;
            ckLogToFile.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            ckLogToFile.Location = new Point(303, 10);
            ckLogToFile.Name = "ckLogToFile";
            ckLogToFile.Size = new Size(114, 23);
            ckLogToFile.TabIndex = 20;
            ckLogToFile.Text = "Log To File";
            //
            // ckErrorOnly
            //
            ckErrorOnly.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            ckErrorOnly.Location = new Point(434, 10);
            ckErrorOnly.Name = "ckErrorOnly";
            ckErrorOnly.Size = new Size(134, 23);
            ckErrorOnly.TabIndex = 19;
            ckErrorOnly.Text = "Log Error Only";
            //
            // btnStop
            //
            btnStop.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            btnStop.Location = new Point(101, 7);
            btnStop.Name = "btnStop";
            btnStop.Size = new Size(79, 26);
            btnStop.TabIndex = 17;
            btnStop.Text = "Stop";
            btnStop.Click += new EventHandler(btnStop_Click);
            //
            // btnStart
            //
            btnStart.Font = new Font("Tahoma", 12F, FontStyle.Regular);
            btnStart.Location = new Point(3, 7);
            btnStart.Name = "btnStart";
            btnStart.Size = new Size(79, 26);
            btnStart.TabIndex = 16;
            btnStart.Text = "Start";
            btnStart.Click += new EventHandler(btnStart_Click);
            //
            // LV
            //
            LV.Columns.Add(clmCOM);
            LV.Columns.Add(clmCmd);
            LV.Columns.Add(clmRec);
            LV.Columns.Add(clmCmpStr);
            LV.Columns.Add(clmSpan);
            LV.Columns.Add(clmResult);
            LV.Columns.Add(clmSendCnt);
            LV.Columns.Add(clmErrorCnt);
            LV.Columns.Add(clmTimeout);
            LV.Location = new Point(0, 40);
            LV.Name = "LV";
            LV.Size = new Size(636, 328);
            LV.TabIndex = 14;
            LV.View = View.Details;
            //
            // columns
            //
            clmCOM.Text = "COM";
            clmCOM.Width = 40;
            clmCmd.Text = "Command";
            clmCmd.Width = 70;
            clmRec.Text = "Response";
            clmRec.Width = 90;
            clmCmpStr.Text = "Compared String";
            clmCmpStr.Width = 90;
            clmSpan.Text = "Span(ms)";
            clmSpan.Width = 50;
            clmResult.Text = "Result";
            clmResult.Width = 50;
            clmSendCnt.Text = "Sent Count";
            clmSendCnt.Width = 80;
            clmErrorCnt.Text = "Error Count";
            clmErrorCnt.Width = 80;
            clmTimeout.Text = "Timeout Count";
            clmTimeout.Width = 80;
            //
            // tbAbout
            //
            tbAbout.Controls.Add(lstAbout);
            tbAbout.Location = new Point(4, 25);
            tbAbout.Name = "tbAbout";
            tbAbout.Size = new Size(639, 371);
            tbAbout.Text = "About";
            //
            // lstAbout
            //
            lstAbout.Location = new Point(3, 3);
            lstAbout.Name = "lstAbout";
            lstAbout.Size = new Size(636, 370);
            lstAbout.TabIndex = 1;
            //
            // opDlg
            //
            opDlg.FileName = "Cmd_Config";
            opDlg.Filter = "*.txt | *.csv";
            //
            // svDlg
            //
            svDlg.FileName = "Cmd_Config";
            svDlg.Filter = "*.txt | *.csv";
            //
            // sbar
            //
            sbar.Location = new Point(0, 402);
            sbar.Name = "sbar";
            sbar.Size = new Size(652, 24);
            //
            // frm_Logger
            //
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            AutoScroll = true;
            ClientSize = new Size(652, 426);
            Controls.Add(sbar);
            Controls.Add(tabControl1);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frm_Logger";
            Text = "UI_Logger";
            Load += new EventHandler(frm_Logger_Load);
            Closing += new CancelEventHandler(frm_Logger_Closing);
            tabControl1.ResumeLayout(false);
            tbEditPage.ResumeLayout(false);
            tbLgger.ResumeLayout(false);
            tbAbout.ResumeLayout(false);
            ResumeLayout(false);
        }
        #endregion
    }

}
