/*
 * Runs a dialog for setting up and watching a counter/frequency I/O module held in a shared CIO
 * object. The constructor fills the gate-time and type-code lists and places four child controls
 * on the first four tab pages. Load reads the module configuration, selects the matching entries
 * and shows or hides the frequency-mode note. The first Activated event starts a polling loop on
 * the UI thread that reads counters and alarm status until runFlag is cleared by Exit, Closing, a
 * failed Set or a grade 2 config event. CounterFreq is the plugin entry that shows the form
 * modally.
 */
using System;
using System.Drawing;
using System.Threading;
using System.ComponentModel;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
	/// <summary>
	/// Summary description for UI_CounterFreq.
	/// </summary>
    public class UI_CntFreq : System.Windows.Forms.Form
    {
        #region ==========  Variable  ==========

        private System.Windows.Forms.TabControl tabCF;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Label lbCntMode;
        private System.Windows.Forms.ComboBox cboTypeCode;
        private System.Windows.Forms.TabPage tbCF;
        private System.Windows.Forms.TabPage tabDO;
        private System.Windows.Forms.TabPage tbEvent;

        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.StatusBar statusBar;

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboGateTime;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.PictureBox picFreq;
        private System.Windows.Forms.Label lbFreqDisable;
        private System.Windows.Forms.Button btnSetting;
        private WDTCtrl wdt;

        /// <summary>
        /// Built in ConfigID. Its UpdateModuleConfig, GetConfig, SetFFBit and language calls carry
        /// every configuration read and write this form makes.
        /// </summary>
        private ConfigCtrl ioConfig;
        private i7080Ctrl i7080;
        private i7080Alarm alarmConfig;

        // Global class variable
        static private CIO gIO;

        /// <summary>
        /// Stays null here, so Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        // Assembly Version
        public string assemName = string.Empty;
        public string assemVer = string.Empty;

        /// <summary>
        /// Set by the first Activated event so that the monitor loop starts only once. It also
        /// gates OnConfigEvent and gate-time writes.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Kept false during Load so that selecting the gate time there does not write back to the
        /// module. While it is false, exception messages are dropped.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Loop condition of RunMonitor. Handlers run through DoEvents inside the loop can clear
        /// it, which ends polling at the next check.
        /// </summary>
        private bool runFlag = false;
        private bool OfflineFlag = false;
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        /// <summary>
        /// Passed to ConfigCtrl unchanged. Only parity and delay support depend on firmware in
        /// ConfigID.
        /// </summary>
        private bool supportModuleTypeCode = true;

        // Counter/Frequency
        private byte useTT = 0;
        /// <summary>
        /// Filled by reference through ioConfig.GetConfig in Load. The rest of the form reads
        /// gIO.TT and gIO.FF.
        /// </summary>
        private byte useFF = 0;

        #endregion
    
        #region ==========  Constructor  ==========

        /// <summary>
        /// Constructor
        /// </summary>
        public UI_CntFreq(CIO io, bool ifOffline)
        {
            // Get Assembly Name and version
            Assembly currentAssem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = currentAssem.GetName();

            this.assemName = assemName.Name;
            this.assemVer  = assemName.Version.ToString();

            // gIO is static, so this assignment replaces the module object for every instance of
            // the form.
            gIO = io;

            activated = false;
            frmActivated = false;

            // Must run before ConfigID, which fills the combo boxes and adds controls to the tab
            // pages created here.
            InitializeComponent();

            // These are static event subscriptions. UI_CntFreq_Closing removes them; until then
            // EventCenter keeps this form referenced.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);

            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

            try
            {
                // Verify user operation is ONLINE/OFFLINE mode
                OfflineFlag = ifOffline;

                // Verify Hardware
                ConfigID();
            }
            catch (Exception exc)
            {
                EventCenter.Raise(exc.Message, "Init UI failed ");
            }
        }

        #endregion

        #region ==========  Property  ==========

        /// <summary>
        /// Firmware version
        /// </summary>
        public int Firmware {
            // Compared against fixed thresholds in ConfigID and shown as four hex digits in the
            // title.
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }

        /// <summary>
        /// Module ID
        /// </summary>
        public string ID {
            get { return gIO.module.ID; }
        }

        /// <summary>
        /// DO channel
        /// </summary>
        public short DOCh {
            get { return gIO.module.doCh; }
        }

        /// <summary>
        /// Counter channel
        /// </summary>
        public short CFCh {
            get { return gIO.module.cfCh; }
        }

        /// <summary>
        /// Return communication interface
        /// </summary>
        public short CommunicationInterface {
            get { return gIO.useInterface; }
        }

        public short Comport {
            get { return gIO.usePort; }
        }

        public short SupportProtocol {
            get { return gIO.supportedProtocol; }
        }

        public short SlotLocate {
            get { return gIO.slotLocate; }
        }
        #endregion

        #region ==========  General Method  ==========

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_CntFreq));
			this.tabCF = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.btnSetting = new System.Windows.Forms.Button();
			this.lbFreqDisable = new System.Windows.Forms.Label();
			this.picFreq = new System.Windows.Forms.PictureBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cboGateTime = new System.Windows.Forms.ComboBox();
			this.lbCntMode = new System.Windows.Forms.Label();
			this.cboTypeCode = new System.Windows.Forms.ComboBox();
			this.tbCF = new System.Windows.Forms.TabPage();
			this.tabDO = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tabCF.SuspendLayout();
			this.tbConfiguration.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabCF
			// 
			this.tabCF.Controls.Add(this.tbConfiguration);
			this.tabCF.Controls.Add(this.tbCF);
			this.tabCF.Controls.Add(this.tabDO);
			this.tabCF.Controls.Add(this.tbEvent);
			this.tabCF.Controls.Add(this.tbAbout);
			this.tabCF.Location = new System.Drawing.Point(3, 3);
			this.tabCF.Name = "tabCF";
			this.tabCF.SelectedIndex = 0;
			this.tabCF.Size = new System.Drawing.Size(671, 316);
			this.tabCF.TabIndex = 126;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Controls.Add(this.lbFreqDisable);
			this.tbConfiguration.Controls.Add(this.picFreq);
			this.tbConfiguration.Controls.Add(this.label1);
			this.tbConfiguration.Controls.Add(this.cboGateTime);
			this.tbConfiguration.Controls.Add(this.lbCntMode);
			this.tbConfiguration.Controls.Add(this.cboTypeCode);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(663, 287);
			this.tbConfiguration.Text = "Configuration";
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(330, 246);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(113, 33);
			this.btnSetting.TabIndex = 118;
			this.btnSetting.Text = "Set";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// lbFreqDisable
			// 
			this.lbFreqDisable.Location = new System.Drawing.Point(252, 11);
			this.lbFreqDisable.Name = "lbFreqDisable";
			this.lbFreqDisable.Size = new System.Drawing.Size(411, 16);
			this.lbFreqDisable.Text = "Frequency Mode Disabled Items ";
			// 
			// picFreq
			// 
			this.picFreq.Image = ((System.Drawing.Image)(resources.GetObject("picFreq.Image")));
			this.picFreq.Location = new System.Drawing.Point(249, 30);
			this.picFreq.Name = "picFreq";
			this.picFreq.Size = new System.Drawing.Size(395, 210);
			this.picFreq.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(10, 173);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(104, 16);
			this.label1.Text = "Freq. GateTime";
			// 
			// cboGateTime
			// 
			this.cboGateTime.Location = new System.Drawing.Point(119, 164);
			this.cboGateTime.Name = "cboGateTime";
			this.cboGateTime.Size = new System.Drawing.Size(124, 23);
			this.cboGateTime.TabIndex = 116;
			this.cboGateTime.SelectedIndexChanged += new System.EventHandler(this.cboGateTime_SelectedIndexChanged);
			// 
			// lbCntMode
			// 
			this.lbCntMode.Location = new System.Drawing.Point(10, 148);
			this.lbCntMode.Name = "lbCntMode";
			this.lbCntMode.Size = new System.Drawing.Size(90, 16);
			this.lbCntMode.Text = "Mode Select";
			// 
			// cboTypeCode
			// 
			this.cboTypeCode.Location = new System.Drawing.Point(119, 139);
			this.cboTypeCode.Name = "cboTypeCode";
			this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
			this.cboTypeCode.TabIndex = 78;
			// 
			// tbCF
			// 
			this.tbCF.Location = new System.Drawing.Point(4, 25);
			this.tbCF.Name = "tbCF";
			this.tbCF.Size = new System.Drawing.Size(663, 287);
			this.tbCF.Text = "Counter/Frequency";
			// 
			// tabDO
			// 
			this.tabDO.Location = new System.Drawing.Point(4, 25);
			this.tabDO.Name = "tabDO";
			this.tabDO.Size = new System.Drawing.Size(663, 287);
			this.tabDO.Text = "DO/Alarm/LED";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(663, 287);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(350, 237);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 122;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 234);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
			this.btnSaveEvent.TabIndex = 121;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(657, 226);
			this.lstEvent.TabIndex = 120;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(221, 234);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 23);
			this.btnClear.TabIndex = 119;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(663, 287);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(11, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(649, 274);
			this.lstAbout.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(7, 325);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(126, 24);
			this.btnExit.TabIndex = 127;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 369);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(678, 24);
			// 
			// UI_CntFreq
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(678, 393);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.tabCF);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "UI_CntFreq";
			this.Text = "UI_CntFreq";
			this.Load += new System.EventHandler(this.UI_CntFreq_Load);
			this.Activated += new System.EventHandler(this.UI_CntFreq_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_CntFreq_Closing);
			this.tabCF.ResumeLayout(false);
			this.tbConfiguration.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion

        #region ==========  Private Method  ==========

        /// <summary>
        /// Config ID
        /// </summary>
        /// 
        private void ConfigID()
        {
            try
            {
                string id = gIO.module.ID;

                cboGateTime.Items.Add("0.1 Second");
                cboGateTime.Items.Add("1.0 Second");

                // Each entry has the form "[" + two hex digits + "] " + name. btnSetting_Click and
                // LoadConfig read Substring(1, 2) as hex, so 0x50 shows as "[50] ..." and parses
                // back to 0x50. Changing this format breaks both parsers.
                cboTypeCode.Items.Add("[" + Utility.Hex(0x50, 2) + "] " + Var.gsRangeCode[80]);
                cboTypeCode.Items.Add("[" + Utility.Hex(0x51, 2) + "] " + Var.gsRangeCode[81]);

                // Only module IDs containing "B" get the third type code, 0x52.
                if (ID.IndexOf("B") >= 0)
                    cboTypeCode.Items.Add("[" + Utility.Hex(0x52, 2) + "] " + Var.gsRangeCode[82]);

                // Both support flags are passed to the ConfigCtrl constructor below, so they must
                // be set before it is built.
                if (Firmware >= 41476)
                    supportDelay = true; 

                if (Firmware >= 41475)
                    supportParity = true;

                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                // The page indices follow the order in which the pages were added to tabCF in
                // InitializeComponent. Reordering the tabs moves these controls to other pages.
                tabCF.TabPages[0].Controls.Add(ioConfig);

                i7080 = new i7080Ctrl(gIO, OfflineFlag);
                tabCF.TabPages[1].Controls.Add(i7080);
                i7080.Location = new System.Drawing.Point(10, 20);

                alarmConfig = new i7080Alarm(gIO, OfflineFlag);
                tabCF.TabPages[2].Controls.Add(alarmConfig);

                wdt = new WDTCtrl(gIO, OfflineFlag);
                tabCF.TabPages[3].Controls.Add(wdt);
            }
            catch (Exception exc)
            {
                EventCenter.Raise(exc.Message, "ConfigID failed ");
            }
        }

        /// <summary>
        /// Module configuration to set/recover
        /// </summary>
        ///
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                byte setTT = 0;
                short status = 0;
                // If nothing is selected, SelectedIndex is -1 and the indexer throws. The catch
                // below then reports it.
                string szTT = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];

                setTT = Convert.ToByte(szTT.Substring(1, 2), 16);

                // Update Non-Label
                status = ioConfig.UpdateModuleConfig(setTT);

                // A nonzero status clears runFlag before closing, so the monitor loop stops. A
                // zero status reloads the form from gIO.
                if (status != 0)
                {
                    runFlag = false;
                    this.Close();
                    return;
                }
                else
                {
                    LoadConfig(gIO);
                }
            }
            catch (Exception exc)
            {
                EventCenter.Raise(exc.Message, "Show type code error");
            }
        }

        private void LoadConfig(CIO io)
        {
            bool findType = false;

            // Replaces the shared gIO. The next line uses bit 2 of FF as the gate-time index: FF
            // 0x04 gives 1 ("1.0 Second") and 0x00 gives 0 ("0.1 Second"). That selection raises
            // cboGateTime_SelectedIndexChanged, which writes back only when both activation flags
            // are set.
            gIO = io;

            // Gate time
            cboGateTime.SelectedIndex = (gIO.FF & 0x04) >> 2;

            // Type
            for (int i = 0; i < cboTypeCode.Items.Count; i++)
            { 
                string szTT = (string)cboTypeCode.Items[i];

                // The loop does not break, so findType only records whether any entry matched the
                // module's TT.
                if (Convert.ToByte(szTT.Substring(1, 2), 16) == gIO.TT)
                {
                    cboTypeCode.SelectedIndex = i;
                    findType = true;
                }
            }

            // Update TT for revise items
            i7080.UpdateTT((byte)gIO.TT);
            // The child controls get the current TT so they can adjust their items to the type.
            alarmConfig.UpdateTT((byte)gIO.TT);

            // Only type 0x51 shows the note and picture of items that frequency mode disables.
            if (gIO.TT == 0x51)
            {
                lbFreqDisable.Visible = true;
                picFreq.Visible = true;
            }
            else
            {
                lbFreqDisable.Visible = false;
                picFreq.Visible = false;
            }

            // Shown when no entry matches. For example, TT 0x52 on a module whose ID has no "B"
            // has no entry.
            if (!findType)
                MessageBox.Show(gIO.module.ID + "has not type " + String.Format("{0:X2}h", gIO.TT), "Error");
        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Exception messages are shown only between activation and Exit or Closing. At other
            // times they are dropped.
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        private void OnConfigEvent(int grade, string title, string message)
        {
            // Grades 0 and 4 update the status bar and log only when "Log All Commands" is
            // checked. Grades 1, 3 and 5 always log and show a box. Grade 2 shows a box and closes
            // the form. Other grades and events before activation are ignored.
            if (frmActivated)
            {
                switch (grade)
                {
                    case 0:
                    case 4:
                        if(ckLogOption.Checked)
                           lstEvent.Items.Add(title + "==>" + message);

                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if(ckLogOption.Checked)
                          lstEvent.Items.Add(title + "==>" + message);

                        MessageBox.Show(Var.communicationConfigInfo, message);
                        runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);

                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }

                // Pumps pending messages so the list, status bar and any queued input are
                // processed immediately.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// Loading module version
        /// </summary>
        private void LoadVer()
        {
            // Relies on the four child controls built in ConfigID. If they are missing, this
            // throws and the Load catch reports it.
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(i7080.assemName + ".dll Version :" + i7080.assemVer);
            lstAbout.Items.Add(alarmConfig.assemName + ".dll Version :" + alarmConfig.assemVer);
            lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
            lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }

        /// <summary>
        /// Exit
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            this.runFlag = false;
            this.activated = false;
            this.Close();
        }

        private void UI_CntFreq_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Keeps gate-time selection during loading from writing FF back to the module.
                this.activated = false;

                LoadVer();

                // Initialize language
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);

                // Load configuration
                ioConfig.GetConfig(ref useTT, ref useFF);
                // GetConfig refreshes the configuration first, and LoadConfig then selects entries
                // from gIO. The block that follows repeats that work and picks the type by offset
                // from 0x50, so TT 0x51 gives index 1. That holds only because the entries are
                // added in ascending order from 0x50.
                LoadConfig(gIO);

#region ==== Counter/Frequency ====
                // Load Counter Setting
                i7080.LoadCntConfig();

                // Load Mode
                cboGateTime.SelectedIndex = (gIO.FF & 0x04) >> 2;

                // Module
                if (gIO.TT - 0x50 >= 0 && gIO.TT - 0x50 < cboTypeCode.Items.Count)
                    cboTypeCode.SelectedIndex = gIO.TT - 0x50;

                // Update TT for revise items
                i7080.UpdateTT((byte)gIO.TT);
                alarmConfig.UpdateTT((byte)gIO.TT);

                if (gIO.TT == 0x51)
                {
                    lbFreqDisable.Visible = true;
                    picFreq.Visible = true;
                }
                else
                {
                    lbFreqDisable.Visible = false;
                    picFreq.Visible = false;
                }
#endregion

                // Blocks the UI thread for 100 ms before the title is set.
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception exc)
            {
                EventCenter.Raise(exc.Message, "Exception at FormLoad");
            }

            // Runs outside the try, so the title and activation notice are set even when loading
            // failed. Reading ID and Firmware can still throw here.
            this.Text = ID + "Firmware[" + String.Format("{0:X4}", Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }

        private void UI_CntFreq_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removing a newly built delegate works because delegate equality compares target and
            // method, so the subscriptions from the constructor are removed.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);

            // Clearing runFlag ends the monitor loop at its next check, before the child controls
            // are released.
            runFlag = false;
            this.activated = false;

            i7080.Release();
            alarmConfig.Release();

            frmActivated = false;

        }

        private void UI_CntFreq_Activated(object sender, System.EventArgs e)
        {
            // Activated fires on every focus gain, so the flag lets only the first one start
            // polling. RunMonitor does not return until runFlag is cleared, so this handler stays
            // on the stack. Other events run through DoEvents inside the loop.
            if (!frmActivated)
            {
                frmActivated = true;
                this.runFlag = true;
                this.activated = true;

                try
                {
                    this.RunMonitor();
                }
                catch (Exception exc)
                {
                    // Any exception from polling stops the loop and is reported. A later Activated
                    // does not restart it, because frmActivated stays true.
                    this.runFlag = false;
                    EventCenter.Raise(exc.Message, "Run Monitor Error");
                }

            }
        }

        private void RunMonitor()
        {
            // Each pass reads the counters, waits 2 ms, reads alarm status, waits 3 ms and pumps
            // messages. A pass therefore takes at least 5 ms plus I/O time.
            while (this.runFlag)
            {
                i7080.ReadCnt();
                Thread.Sleep(2);      // For I7080A has different Di rand co-response time, need to wait
                alarmConfig.GetAlarmStatus();
                Thread.Sleep(3);

                Application.DoEvents();
            }
        }

        /// <summary>
        /// Setting Counter gate time
        /// </summary>
        private void cboGateTime_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Writes only after activation, so selections made by Load or LoadConfig are not sent
            // back. The index becomes the value of FF bit 2, the same bit LoadConfig reads: index
            // 1 sets it, index 0 clears it.
            if (frmActivated && activated)
            {
                byte cntGateTime = (byte)cboGateTime.SelectedIndex;
                ioConfig.SetFFBit(2, cntGateTime);
            }
        }

        /////////////////////////////////////////////////
        // ----------------  EventLog  --------------- //

        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each list line goes to Document.TLog under the module ID. The list is left
                // unchanged, so saving twice logs the lines twice.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(gIO.module.ID, lstEvent.Items[i].ToString());
                }
            }
            catch (Exception exc)
            {
                EventCenter.Raise(exc.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        #endregion
    }

    /// <summary>
    /// Factory Class of UI_CounterFreq
    /// </summary>
    public class CounterFreq : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                // ShowDialog blocks until the form closes, so the monitor loop runs inside this
                // modal call.
                UI_CntFreq ui = new UI_CntFreq(io, ifOffline);

                if (ui.ShowDialog() == DialogResult.OK)
                {
                    // The title is set only when the dialog returns OK, after it has closed.
                    ui.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                ui.Dispose();
            }
            catch (Exception exc)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exc.Message);
            }
        }
    } 
}
