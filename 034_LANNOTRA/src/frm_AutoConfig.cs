/*
 * Shows a per-slot auto-configuration dialog. On load it asks each slot over a serial port for its
 * module name; the user then picks an INI file, previews its comments and starts loading it
 * through Document. Results arrive through static EventCenter events subscribed in the constructor
 * and removed on Closed. Slot results fill the per-slot label rows, while graded messages go to
 * the status bar, message boxes and the event log list. The chosen file name lives in a static
 * field, so every instance shares it and later save and log steps reuse it.
 */
namespace LANNOTRA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;
    using Microsoft.WindowsCE.Forms;

    public class frm_AutoConfig : Form
    {
        /// <summary>
        /// True between the Activated event and Closing or Exit; OnConfigEvent and
        /// OnExceptionMessage ignore every message while it is false.
        /// </summary>
        private bool activated = false;
        private Button btnCancel;
        private Button btnClear;
        private Button btnExit;
        private Button btnLoadConfig;
        private Button btnOK;
        private Button btnSaveEvent;
        private CheckBox ckLogOption;
        /// <summary>
        /// Bare file name of the chosen INI file, with the folder stripped in btnLoadConfig_Click.
        /// Because it is static it outlives one dialog, and it stays empty until a file is chosen.
        /// </summary>
        private static string configFile = string.Empty;
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        private static string[] CmdStatusStr = new string[6];
        private Label[] lbConfigID;
        private Label lbConfigIO;
        private Label lbConfigStatus;
        private Label[] lbScanIO;
        private Label lbScaned;
        private Label lbSlot;
        private Label[] lbSlotIndex;
        private Label[] lbSlotStatus;
        private ListBox lstAbout;
        private ListBox lstComment;
        private ListBox lstEvent;
        private InputPanel inputPanel1;
        private OpenFileDialog opDlg;
        private SaveFileDialog svDlg;
        private StatusBar statusBar;
        public string protoVer = string.Empty;
        private short[] slotConfigStatus;
        private int slotCount = 0;
        /// <summary>
        /// Indexed directly by AutoConfigStruct.SlotStatus. Only entries 0 to 11 are filled, so
        /// codes 12 to 19 format with an empty description.
        /// </summary>
        private static string[] SlotStatusStr = new string[20];
        private TabControl tabAutoConfig;
        private TabPage tbAbout;
        private TabPage tbAutoConfig;
        private TabPage tbEvent;

        public frm_AutoConfig()
        {
            SlotStatusStr[0] = "OK";
            SlotStatusStr[1] = "Module scanned in empty slot";
            SlotStatusStr[2] = "Commands not compiable";
            SlotStatusStr[3] = "Configuration failed";
            SlotStatusStr[4] = "Configuration command wrong format";
            SlotStatusStr[5] = "Read configuration failed";
            SlotStatusStr[6] = "Can not find module";
            SlotStatusStr[7] = "Incorrect module name";
            SlotStatusStr[8] = "Internal INIT* pin failed";
            SlotStatusStr[9] = "Module address over 255 (FFh)";
            SlotStatusStr[10] = "Command count different";
            SlotStatusStr[11] = "Set response delay time failed";
            CmdStatusStr[0] = "OK";
            CmdStatusStr[1] = "Failed";
            CmdStatusStr[2] = "No response";
            CmdStatusStr[3] = "Not executed";
            CmdStatusStr[4] = "Not supported";
            CmdStatusStr[5] = "Checksum error";
            // These static events keep a reference to this form until the removals in
            // frm_AutoConfig_Closed run.
            EventCenter.AutoConfigEvent += new EventCenter.AutoConfigEventHandler(this.OnAutoConfigResult);
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(this.OnExceptionMessage);
            // Order matters here. InitializeComponent must precede InitUI, which adds rows to the
            // first tab page and reads btnLoadConfig.Top. slotCount must also be set first, since
            // InitUI sizes every per-slot array from it.
            this.InitializeComponent();
            this.slotCount = Platform.GetSlotCount();
            this.InitUI();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.ShowComment(false);
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            this.lstEvent.Items.Clear();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.activated = false;
            base.Close();
        }

        private void btnLoadConfig_Click(object sender, EventArgs e)
        {
            // Clears every slot row before the file dialog opens, so rows stay blank even if it is
            // cancelled.
            int index = 0;
            while (index < Platform.GetSlotCount())
            {
                this.slotConfigStatus[index] = -1;
                this.lbConfigID[index].Text = "";
                this.lbSlotStatus[index].Text = "-";
                index++;
            }
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = "INI Files (*.ini)|*.INI";
            dialog.InitialDirectory = FileUtil.GetAppPath() + @"Auto_Config\";
            string dir = FileUtil.GetAppPath() + @"Auto_Config\";
            FileUtil.MKDir(dir);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Keeps only the last path segment, splitting on both separators:
                // \Storage\Auto_Config\line.ini becomes line.ini.
                string[] strArray = dialog.FileName.Split(new char[] { '\\', '/' });
                configFile = strArray[strArray.Length - 1];
                // Enters preview mode; loading starts only when OK is pressed.
                this.ShowComment(true);
            }
            dialog.Dispose();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.ShowComment(false);
            Thread.Sleep(20);
            // Nothing here updates slot rows; they change only when OnAutoConfigResult is raised.
            // A false return shows an error naming the file.
            if (Document.LoadAutoConfigCmd(configFile))
            {
            }
            else
            {
                MessageBox.Show("Can not find " + configFile, "Error");
            }
        }

        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            Document.SaveSlotAutoConfigCmd(configFile);
        }

        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                // Each line is logged separately under configFile. The first exception ends the
                // loop, leaving earlier lines written and the status bar unchanged.
                for (int i = 0; i < this.lstEvent.Items.Count; i++)
                {
                    Document.TLog(configFile, this.lstEvent.Items[i].ToString());
                }
                this.statusBar.Text = "Save Event Log OK";
            }
            catch (Exception exception)
            {
                EventCenter.Raise(exception.Message, "Exception at SaveEventMessage");
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void frm_AutoConfig_Activated(object sender, EventArgs e)
        {
            this.activated = true;
        }

        private void frm_AutoConfig_Closed(object sender, EventArgs e)
        {
            // A new delegate still removes the earlier one, because delegates compare equal by
            // target and method. Without these removals the static events would keep calling this
            // closed form.
            EventCenter.AutoConfigEvent -= new EventCenter.AutoConfigEventHandler(this.OnAutoConfigResult);
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(this.OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(this.OnExceptionMessage);
        }

        private void frm_AutoConfig_Closing(object sender, CancelEventArgs e)
        {
            this.activated = false;
        }

        private void frm_AutoConfig_Load(object sender, EventArgs e)
        {
            byte portNum;
            CmdDebug cmd;
            short outcheckSumSt;
            string outStr;
            short outChkLen;
            short result;
            CIO io;
            // OSPlatform 1 gives port 0, 2 and 3 give port 1, and any other value leaves port 0.
            short dstPort = 0;
            if (Utility.OSPlatform == 1)
            {
                dstPort = 0;
            }
            else if (Utility.OSPlatform == 2)
            {
                dstPort = 1;
            }
            else if (Utility.OSPlatform == 3)
            {
                dstPort = 1;
            }
            // The scan runs only when the open returns 0. The port is closed and LoadVer runs
            // whether or not it opened.
            if (IOAPI.uart_Open(dstPort, 0x1c200, 8, 0, 1) == 0)
            {
                for (portNum = 0; portNum < Platform.GetSlotCount(); portNum = (byte) (portNum + 1))
                {
                    try
                    {
                        cmd = new CmdDebug("GetModuleName");
                        outcheckSumSt = 0;
                        outStr = string.Empty;
                        outChkLen = 0;
                        result = 0;
                        io = new CIO();
                        io.useBaudrate = 10;
                        io.useDataBit = 8;
                        io.useParity = 0;
                        io.useStopBit = 1;
                        io.netAddress = 0;
                        io.retry = 1;
                        io.useTimeout = 100;
                        io.slotLocate = portNum;
                        cmd.cmdType = 100;
                        io.usePort = dstPort;
                        Platform.ChangeToSlot(portNum);
                        result = IOAPI.doDCONCmd(io, cmd, ref outcheckSumSt, "$00M", ref outStr, ref outChkLen);
                        if (result == 0)
                        {
                            // Drops the first three characters of the reply. A nonzero result
                            // leaves the "Empty" text set in InitUI, and a reply shorter than
                            // three characters throws into the catch below.
                            this.lbScanIO[portNum].Text = outStr.Substring(3);
                        }
                        continue;
                    }
                    catch (Exception)
                    {
                        // An exception on one slot resets the port by closing and reopening it,
                        // then the scan moves on to the next slot.
                        IOAPI.uart_Close(dstPort);
                        IOAPI.uart_Open(dstPort, 0x1c200, 8, 0, 1);
                        continue;
                    }
                }
            }
            IOAPI.uart_Close(dstPort);
            this.LoadVer();
        }

        private void InitializeComponent()
        {
            ComponentResourceManager manager = new ComponentResourceManager(typeof(frm_AutoConfig));
            this.opDlg = new OpenFileDialog();
            this.svDlg = new SaveFileDialog();
            this.statusBar = new StatusBar();
            this.btnExit = new Button();
            this.tabAutoConfig = new TabControl();
            this.tbAutoConfig = new TabPage();
            this.btnLoadConfig = new Button();
            this.lbScaned = new Label();
            this.lbConfigStatus = new Label();
            this.lbSlot = new Label();
            this.lbConfigIO = new Label();
            this.btnCancel = new Button();
            this.btnOK = new Button();
            this.lstComment = new ListBox();
            this.tbEvent = new TabPage();
            this.ckLogOption = new CheckBox();
            this.lstEvent = new ListBox();
            this.btnSaveEvent = new Button();
            this.btnClear = new Button();
            this.tbAbout = new TabPage();
            this.lstAbout = new ListBox();
            this.inputPanel1 = new InputPanel();
            this.tabAutoConfig.SuspendLayout();
            this.tbAutoConfig.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            base.SuspendLayout();
            this.opDlg.FileName = "Cmd_Config";
            this.opDlg.Filter = "*.txt | *.csv";
            this.svDlg.FileName = "Cmd_Config";
            this.svDlg.Filter = "*.txt | *.csv";
            this.statusBar.Location = new Point(0, 0x17e);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new Size(0x26e, 0x18);
            this.btnExit.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnExit.Location = new Point(7, 0x156);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new Size(0x68, 0x22);
            this.btnExit.TabIndex = 0x16;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new EventHandler(this.btnExit_Click);
            this.tabAutoConfig.Controls.Add(this.tbAutoConfig);
            this.tabAutoConfig.Controls.Add(this.tbEvent);
            this.tabAutoConfig.Controls.Add(this.tbAbout);
            this.tabAutoConfig.Location = new Point(3, 3);
            this.tabAutoConfig.Name = "tabAutoConfig";
            this.tabAutoConfig.SelectedIndex = 0;
            this.tabAutoConfig.Size = new Size(0x26b, 0x14d);
            this.tabAutoConfig.TabIndex = 0x1f;
            this.tbAutoConfig.Controls.Add(this.btnLoadConfig);
            this.tbAutoConfig.Controls.Add(this.lbScaned);
            this.tbAutoConfig.Controls.Add(this.lbConfigStatus);
            this.tbAutoConfig.Controls.Add(this.lbSlot);
            this.tbAutoConfig.Controls.Add(this.lbConfigIO);
            this.tbAutoConfig.Controls.Add(this.btnCancel);
            this.tbAutoConfig.Controls.Add(this.btnOK);
            this.tbAutoConfig.Controls.Add(this.lstComment);
            this.tbAutoConfig.Location = new Point(4, 0x19);
            this.tbAutoConfig.Name = "tbAutoConfig";
            this.tbAutoConfig.Size = new Size(0x263, 0x130);
            this.tbAutoConfig.Text = "Auto Configuration";
            this.btnLoadConfig.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnLoadConfig.Location = new Point(7, 0x107);
            this.btnLoadConfig.Name = "btnLoadConfig";
            this.btnLoadConfig.Size = new Size(0xb2, 0x22);
            this.btnLoadConfig.TabIndex = 0x25;
            this.btnLoadConfig.Text = "Load Configuration";
            this.btnLoadConfig.Click += new EventHandler(this.btnLoadConfig_Click);
            this.lbScaned.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbScaned.Location = new Point(0x1ec, 10);
            this.lbScaned.Name = "lbScaned";
            this.lbScaned.Size = new Size(0x69, 0x15);
            this.lbScaned.Text = "Scaned I/O";
            this.lbConfigStatus.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbConfigStatus.Location = new Point(0xce, 10);
            this.lbConfigStatus.Name = "lbConfigStatus";
            this.lbConfigStatus.Size = new Size(0xe4, 0x15);
            this.lbConfigStatus.Text = " Configured Status";
            this.lbConfigStatus.TextAlign = ContentAlignment.TopCenter;
            this.lbSlot.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbSlot.Location = new Point(0x93, 10);
            this.lbSlot.Name = "lbSlot";
            this.lbSlot.Size = new Size(0x2c, 0x15);
            this.lbSlot.Text = "Slot";
            this.lbConfigIO.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.lbConfigIO.Location = new Point(7, 10);
            this.lbConfigIO.Name = "lbConfigIO";
            this.lbConfigIO.Size = new Size(0x85, 0x15);
            this.lbConfigIO.Text = "Configured I/O";
            this.btnCancel.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnCancel.Location = new Point(0x7f, 0x107);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(0x66, 0x23);
            this.btnCancel.TabIndex = 0x1c;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Visible = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.btnOK.Font = new Font("Tahoma", 12f, FontStyle.Bold);
            this.btnOK.Location = new Point(7, 0x107);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(0x66, 0x23);
            this.btnOK.TabIndex = 0x1b;
            this.btnOK.Text = "OK";
            this.btnOK.Visible = false;
            this.btnOK.Click += new EventHandler(this.btnOK_Click);
            this.lstComment.Font = new Font("Tahoma", 14f, FontStyle.Regular);
            this.lstComment.Location = new Point(1, 7);
            this.lstComment.Name = "lstComment";
            this.lstComment.Size = new Size(0x260, 0xd1);
            this.lstComment.TabIndex = 0x1a;
            this.lstComment.Visible = false;
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new Point(4, 0x19);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new Size(0x263, 0x130);
            this.tbEvent.Text = "Event Log";
            this.ckLogOption.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.ckLogOption.Location = new Point(0xea, 270);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new Size(0xa5, 0x1f);
            this.ckLogOption.TabIndex = 0x74;
            this.ckLogOption.Text = "Log All Commands";
            this.lstEvent.Location = new Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new Size(0x25d, 0xf2);
            this.lstEvent.TabIndex = 0x72;
            this.btnSaveEvent.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.btnSaveEvent.Location = new Point(3, 270);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new Size(180, 0x1f);
            this.btnSaveEvent.TabIndex = 0x73;
            this.btnSaveEvent.Text = @"Save To path\Log\";
            this.btnSaveEvent.Click += new EventHandler(this.btnSaveEvent_Click);
            this.btnClear.Font = new Font("Tahoma", 12f, FontStyle.Regular);
            this.btnClear.Location = new Point(0x1bd, 270);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new Size(0x66, 0x1f);
            this.btnClear.TabIndex = 0x71;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new EventHandler(this.btnClear_Click);
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new Point(4, 0x19);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new Size(0x263, 0x130);
            this.tbAbout.Text = "About";
            this.lstAbout.Location = new Point(3, 15);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new Size(0x25d, 0x112);
            this.lstAbout.TabIndex = 1;
            this.AutoScaleDimensions = new SizeF(96f, 96f);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new Size(0x26e, 0x196);
            this.Controls.Add(this.tabAutoConfig);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.Icon = (Icon) manager.GetObject("$this.Icon");
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            base.Name = "frm_AutoConfig";
            this.Text = "Auto Configuration";
            base.Load += new EventHandler(this.frm_AutoConfig_Load);
            base.Closed += new EventHandler(this.frm_AutoConfig_Closed);
            base.Activated += new EventHandler(this.frm_AutoConfig_Activated);
            base.Closing += new CancelEventHandler(this.frm_AutoConfig_Closing);
            this.tabAutoConfig.ResumeLayout(false);
            this.tbAutoConfig.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            base.ResumeLayout(false);
        }

        private void InitUI()
        {
            int control_height = 0x19;
            int tx_height = 0x23;
            // The four label arrays are parallel and indexed by slot. The loop calls
            // Platform.GetSlotCount() again, so that must equal slotCount.
            this.slotConfigStatus = new short[this.slotCount];
            this.lbConfigID = new Label[this.slotCount];
            this.lbSlotIndex = new Label[this.slotCount];
            this.lbSlotStatus = new Label[this.slotCount];
            this.lbScanIO = new Label[this.slotCount];
            for (int i = 0; i < Platform.GetSlotCount(); i++)
            {
                this.lbConfigID[i] = new Label();
                this.lbConfigID[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.lbConfigID[i].Width = 70;
                this.lbConfigID[i].Height = control_height;
                this.lbConfigID[i].Name = "IOList" + i.ToString();
                // Rows start at y = 40 and step 35 pixels, so slot 2 sits at y = 110, in columns x
                // = 10, 130, 190 and 500.
                this.lbConfigID[i].Location = new Point(10, 40 + (i * tx_height));
                this.tabAutoConfig.TabPages[0].Controls.Add(this.lbConfigID[i]);
                this.lbSlotIndex[i] = new Label();
                this.lbSlotIndex[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.lbSlotIndex[i].Width = 0x37;
                this.lbSlotIndex[i].Height = control_height;
                this.lbSlotIndex[i].Name = "SlotIndex" + i.ToString();
                this.lbSlotIndex[i].Text = "Slot:" + i.ToString();
                this.lbSlotIndex[i].Location = new Point(130, 40 + (i * tx_height));
                this.tabAutoConfig.TabPages[0].Controls.Add(this.lbSlotIndex[i]);
                this.lbSlotStatus[i] = new Label();
                this.lbSlotStatus[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.lbSlotStatus[i].Width = 280;
                this.lbSlotStatus[i].Height = control_height;
                this.lbSlotStatus[i].TextAlign = ContentAlignment.TopCenter;
                this.lbSlotStatus[i].Name = "SlotStatus" + i.ToString();
                this.lbSlotStatus[i].Text = "-";
                this.lbSlotStatus[i].ForeColor = Color.White;
                this.lbSlotStatus[i].BackColor = Color.DarkGreen;
                this.lbSlotStatus[i].Location = new Point(190, 40 + (i * tx_height));
                this.tabAutoConfig.TabPages[0].Controls.Add(this.lbSlotStatus[i]);
                this.lbScanIO[i] = new Label();
                this.lbScanIO[i].Font = new Font("Tahoma", 12f, this.Font.Style);
                this.lbScanIO[i].Width = 80;
                this.lbScanIO[i].Height = control_height;
                this.lbScanIO[i].BackColor = Color.Aqua;
                this.lbScanIO[i].Name = "ScanIO" + i.ToString();
                this.lbScanIO[i].Text = "Empty";
                this.lbScanIO[i].ForeColor = Color.Black;
                this.lbScanIO[i].BackColor = Color.White;
                this.lbScanIO[i].Location = new Point(500, 40 + (i * tx_height));
                this.tabAutoConfig.TabPages[0].Controls.Add(this.lbScanIO[i]);
            }
            // Fits the preview above the buttons: 263 - 30 gives a height of 233.
            this.lstComment.Height = this.btnLoadConfig.Top - 30;
        }

        /// <summary>
        /// Fills the About tab with this assembly's name and version plus versions reported by
        /// three helper libraries; it runs at the end of the Load handler, after the slot scan.
        /// </summary>
        private void LoadVer()
        {
            Assembly clr = Assembly.GetExecutingAssembly();
            AssemblyName name = clr.GetName();
            this.assemName = name.Name;
            this.assemVer = name.Version.ToString();
            this.lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
            this.lstAbout.Items.Add("CommuIO.dll Version :" + IOAPI.GetVersion());
            this.lstAbout.Items.Add("Platform.dll Version :" + Platform.GetVersion());
            this.lstAbout.Items.Add("Utility.dll Version :" + Utility.GetVersion());
        }

        /// <summary>
        /// A null struct is ignored. The slot number indexes the label arrays directly, and any
        /// failure, such as an out-of-range slot or status code, goes to the console and can leave
        /// the row partly updated.
        /// </summary>
        private void OnAutoConfigResult(short slot, AutoConfigStruct configStruct)
        {
            try
            {
                if (configStruct != null)
                {
                    this.lbScanIO[slot].Text = configStruct.ScanedID;
                    // The configured ID is shown only when the struct carries at least one
                    // command.
                    if (configStruct.ConfigCmd.Count > 0)
                    {
                        this.lbConfigID[slot].Text = configStruct.ConfigID;
                    }
                    // Example: SlotStatus 3 shows "[03h] Configuration failed".
                    this.lbSlotStatus[slot].Text = string.Format("[{0:X2}h] {1}", configStruct.SlotStatus, SlotStatusStr[configStruct.SlotStatus]);
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("exception 444" + exception.Message);
            }
        }

        /// <summary>
        /// Grades 0 and 4 set the status bar and log only when Log All Commands is checked. Grades
        /// 1 and 5 show a box and always log, and grade 3 always logs and shows
        /// Var.communicationConfigError. Other grades are ignored.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (this.activated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (this.ckLogOption.Checked)
                        {
                            this.lstEvent.Items.Add(title + "==>" + message);
                        }
                        this.statusBar.Text = title + "==>" + message;
                        break;

                    case 1:
                        MessageBox.Show(message, title);
                        this.lstEvent.Items.Add(title + "==>" + message);
                        break;

                    // Uses the message as the box caption, then closes this form.
                    case 2:
                        if (this.ckLogOption.Checked)
                        {
                            this.lstEvent.Items.Add(title + "==>" + message);
                        }
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        base.Close();
                        break;

                    case 3:
                        this.lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;

                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        this.lstEvent.Items.Add(title + "==>" + message);
                        break;

                    default:
                        break;
                }
                // Pumps pending UI messages so updates appear while events keep arriving.
                Application.DoEvents();
            }
        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (this.activated)
            {
                // exceptionSource is the box text and msg its caption.
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Toggles between preview mode (comment list with OK and Cancel) and the column headers
        /// with the Load button. Comments are reloaded from configFile on every call, including
        /// when hiding.
        /// </summary>
        private void ShowComment(bool s)
        {
            this.lstComment.DataSource = Document.LoadConfigComments(configFile);
            this.btnOK.Visible = s;
            this.btnCancel.Visible = s;
            this.lstComment.Visible = s;
            this.btnLoadConfig.Visible = !s;
            this.lbConfigIO.Visible = !s;
            this.lbSlot.Visible = !s;
            this.lbConfigStatus.Visible = !s;
            this.lbScaned.Visible = !s;
        }
    }
}
