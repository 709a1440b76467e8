/*
 * Builds and runs a configuration and monitoring window for an analog input module reached through
 * a shared CIO object. The constructor calls ConfigID, which reads the module's ID string and
 * Firmware value to pick the data formats, parity and delay support, and a list of channel type
 * codes, then creates the child controls and places them on the Configuration, AI and Host WDT
 * tabs. On load the form writes out and reapplies its English UI texts and copies the current
 * settings into the combo boxes. On first activation it enters RunMonitor, a polling loop on the
 * UI thread that ends when runFlag is cleared by Exit, closing, a grade-2 config event or a failed
 * Set. EventCenter messages are shown only while the activated flag is set.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANNOTRA
{
	public partial class UI_Thermo : System.Windows.Forms.Form
    {
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Label lbFilter;
        private System.Windows.Forms.ComboBox cboInputFilter;
        private System.Windows.Forms.Label lbTypeCode;
        private System.Windows.Forms.ComboBox cboTypeCode;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabControl tabAIThermo;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lbDataFormat;
        private System.Windows.Forms.ComboBox cboDataFormat;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.TabPage tbWDT;
        /// <summary>
        /// Hidden by the designer. ConfigID shows it, with lbDSub, only for the exact ID "87018P"
        /// under the TCP protocol, and GetDSubStatus writes the connector state into it.
        /// </summary>
        private System.Windows.Forms.TextBox txtDSub;
        private System.Windows.Forms.Label lbDSub;

        /// <summary>
        /// Static, so every instance of this form shares the CIO last passed to a constructor or to
        /// LoadConfig.
        /// </summary>
        private static CIO gIO;
        /// <summary>
        /// Child controls that ConfigID creates according to the module; any that are not built for
        /// the detected module stay null.
        /// </summary>
        private ConfigCtrl ioConfig;
        private AICtrl ai;
        /// <summary>
        /// Created by ConfigTypeWDT only when ifWdt is true; in the 7011 branch it is added to
        /// TabPages[2].
        /// </summary>
        private WDTCtrl wdt;
        private DICtrl di;
        private DICntCtrl diCnt;
        /// <summary>
        /// aiAlarm and doAlarm are created only in the 7011 branch, and RunMonitor polls them under
        /// hasWDT.
        /// </summary>
        private aiAlarmCtrl aiAlarm;
        private DOAlarmCtrl doAlarm;
        private LEDCtrl led;
        private mCJCCtrl moduleCJC;
        private TemperOffsetCtrl temper;
        private ChCJCCtrl chCJC;

        /// <summary>
        /// Standard designer disposal: components is disposed only on an explicit dispose and only
        /// when it has been set.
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
        /// Designer layout with five tab pages in tabAIThermo, in the order Configuration, AI, Host
        /// WDT, Event Log, About. ConfigID relies on this order when it indexes TabPages[0], [1]
        /// and [2] and removes index 2. The method also wires the combo, button and form
        /// Load/Activated/Closing handlers.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_Thermo));
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.txtDSub = new System.Windows.Forms.TextBox();
			this.lbDSub = new System.Windows.Forms.Label();
			this.lbDataFormat = new System.Windows.Forms.Label();
			this.cboDataFormat = new System.Windows.Forms.ComboBox();
			this.lbFilter = new System.Windows.Forms.Label();
			this.cboInputFilter = new System.Windows.Forms.ComboBox();
			this.lbTypeCode = new System.Windows.Forms.Label();
			this.cboTypeCode = new System.Windows.Forms.ComboBox();
			this.btnSetting = new System.Windows.Forms.Button();
			this.tabAIThermo = new System.Windows.Forms.TabControl();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.tbWDT = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tbConfiguration.SuspendLayout();
			this.tabAIThermo.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.txtDSub);
			this.tbConfiguration.Controls.Add(this.lbDSub);
			this.tbConfiguration.Controls.Add(this.lbDataFormat);
			this.tbConfiguration.Controls.Add(this.cboDataFormat);
			this.tbConfiguration.Controls.Add(this.lbFilter);
			this.tbConfiguration.Controls.Add(this.cboInputFilter);
			this.tbConfiguration.Controls.Add(this.lbTypeCode);
			this.tbConfiguration.Controls.Add(this.cboTypeCode);
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(611, 295);
			this.tbConfiguration.Text = "Configuration";
			// 
			// txtDSub
			// 
			this.txtDSub.Location = new System.Drawing.Point(116, 269);
			this.txtDSub.Name = "txtDSub";
			this.txtDSub.Size = new System.Drawing.Size(155, 23);
			this.txtDSub.TabIndex = 114;
			this.txtDSub.Text = "0";
			this.txtDSub.Visible = false;
			// 
			// lbDSub
			// 
			this.lbDSub.Location = new System.Drawing.Point(10, 269);
			this.lbDSub.Name = "lbDSub";
			this.lbDSub.Size = new System.Drawing.Size(109, 19);
			this.lbDSub.Text = "DSub Connector";
			this.lbDSub.Visible = false;
			// 
			// lbDataFormat
			// 
			this.lbDataFormat.Location = new System.Drawing.Point(10, 154);
			this.lbDataFormat.Name = "lbDataFormat";
			this.lbDataFormat.Size = new System.Drawing.Size(90, 16);
			this.lbDataFormat.Text = "Data Format";
			// 
			// cboDataFormat
			// 
			this.cboDataFormat.Location = new System.Drawing.Point(119, 149);
			this.cboDataFormat.Name = "cboDataFormat";
			this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
			this.cboDataFormat.TabIndex = 78;
			this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
			// 
			// lbFilter
			// 
			this.lbFilter.Location = new System.Drawing.Point(12, 179);
			this.lbFilter.Name = "lbFilter";
			this.lbFilter.Size = new System.Drawing.Size(67, 16);
			this.lbFilter.Text = "60/50 Hz";
			// 
			// cboInputFilter
			// 
			this.cboInputFilter.Location = new System.Drawing.Point(119, 174);
			this.cboInputFilter.Name = "cboInputFilter";
			this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
			this.cboInputFilter.TabIndex = 72;
			this.cboInputFilter.SelectedIndexChanged += new System.EventHandler(this.cboInputFilter_SelectedIndexChanged);
			// 
			// lbTypeCode
			// 
			this.lbTypeCode.Location = new System.Drawing.Point(10, 206);
			this.lbTypeCode.Name = "lbTypeCode";
			this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
			this.lbTypeCode.Text = "Type Code";
			// 
			// cboTypeCode
			// 
			this.cboTypeCode.Location = new System.Drawing.Point(119, 201);
			this.cboTypeCode.Name = "cboTypeCode";
			this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
			this.cboTypeCode.TabIndex = 69;
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(371, 242);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(111, 24);
			this.btnSetting.TabIndex = 60;
			this.btnSetting.Text = "Set";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// tabAIThermo
			// 
			this.tabAIThermo.Controls.Add(this.tbConfiguration);
			this.tabAIThermo.Controls.Add(this.tbAI);
			this.tabAIThermo.Controls.Add(this.tbWDT);
			this.tabAIThermo.Controls.Add(this.tbEvent);
			this.tabAIThermo.Controls.Add(this.tbAbout);
			this.tabAIThermo.Location = new System.Drawing.Point(3, 0);
			this.tabAIThermo.Name = "tabAIThermo";
			this.tabAIThermo.SelectedIndex = 0;
			this.tabAIThermo.Size = new System.Drawing.Size(619, 336);
			this.tabAIThermo.TabIndex = 53;
			// 
			// tbAI
			// 
			this.tbAI.Location = new System.Drawing.Point(4, 25);
			this.tbAI.Name = "tbAI";
			this.tbAI.Size = new System.Drawing.Size(611, 307);
			this.tbAI.Text = "AI";
			// 
			// tbWDT
			// 
			this.tbWDT.Location = new System.Drawing.Point(4, 25);
			this.tbWDT.Name = "tbWDT";
			this.tbWDT.Size = new System.Drawing.Size(611, 295);
			this.tbWDT.Text = "Host WDT";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(611, 295);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(321, 272);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 112;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(9, 267);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
			this.btnSaveEvent.TabIndex = 111;
			this.btnSaveEvent.Text = "Save To path\\Log\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(615, 258);
			this.lstEvent.TabIndex = 109;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(201, 268);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 23);
			this.btnClear.TabIndex = 107;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(611, 295);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(7, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(608, 274);
			this.lstAbout.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(3, 342);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 52;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 368);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(625, 24);
			// 
			// UI_Thermo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(625, 392);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.tabAIThermo);
			this.Controls.Add(this.btnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UI_Thermo";
			this.Text = "frm18";
			this.Load += new System.EventHandler(this.frm18_Load);
			this.Activated += new System.EventHandler(this.frm18_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frm18_Closing);
			this.tbConfiguration.ResumeLayout(false);
			this.tabAIThermo.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Filled by ioConfig.GetConfig during form load.
        /// </summary>
        private byte useTT = (byte)0;
        private byte useFF = (byte)0;
        /// <summary>
        /// Set in ConfigID; on each pass RunMonitor reads these to decide which children to poll.
        /// </summary>
        private bool hasDI = false;
        private bool hasWDT = false;
        private bool hasCnt = false;
        /// <summary>
        /// True for IDs containing "18Z" or "19" and for "87018P", where each channel carries its
        /// own code; then cboTypeCode is hidden and btnSetting_Click sends tt = 0.
        /// </summary>
        private bool multiTypeCode = false;
        /// <summary>
        /// Recomputed on every RunMonitor pass and passed to moduleCJC.UpdateCJCTemper.
        /// </summary>
        private bool hasCJC = false;
        private Int16 useDataFormat = 0;

        /// <summary>
        /// Filled in the constructor from the executing assembly and listed on the About page.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// frmActivated stops RunMonitor from being entered again on later Activated events;
        /// activated gates event display and the combo handlers. Both are set on first activation
        /// and cleared on closing.
        /// </summary>
        private bool frmActivated = false;
        private bool activated = false;
        /// <summary>
        /// Loop condition of RunMonitor; clearing it from any handler ends the loop after the
        /// current pass.
        /// </summary>
        private bool runFlag = false;
        private bool OfflineFlag = false;

        /// <summary>
        /// Codes in use. For single-type modules ConfigID sets it to length 1 holding gIO.TT; every
        /// monitor pass then replaces it with what ai.UpdateAI returns.
        /// </summary>
        private byte[] useChannelTypeCode = new byte[256];
        /// <summary>
        /// Codes the AI control may offer; ConfigID replaces this 256-byte default with an array
        /// sized exactly for the detected module.
        /// </summary>
        private byte[] supportChannelTypeCode = new byte[256];

        /// <summary>
        /// Capability flags worked out in ConfigID before ConfigCtrl is constructed, because they
        /// are handed to its constructor.
        /// </summary>
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = false;
        /// <summary>
        /// Defaults to true; only the TCP path for IDs containing "19" can clear it, which hides
        /// the filter combo and its label.
        /// </summary>
        private bool hasFilter = true;
        private bool hasDSub = false;

        /// <summary>
        /// Records the assembly name and version, stores io in the static gIO, builds the designer
        /// controls, subscribes to EventCenter and runs ConfigID. A failure is reported through
        /// EventCenter.Raise instead of being thrown.
        /// </summary>
        public UI_Thermo(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly execAssem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = execAssem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();
            gIO = io;
            activated = false;
            frmActivated = false;
            InitializeComponent();
            // Subscribed before ConfigID runs; while activated is false, both handlers discard
            // what they receive.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            try
            {
                // Must be set before ConfigID, which passes OfflineFlag to every child control it
                // constructs.
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        //顯示InitionEvent送出的Exception
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Nothing is shown before the first activation or after closing.
            if (activated)
                MessageBox.Show(exceptionSource, msg);
        }

        //顯示ConfigEvent送出的資訊        
        private void OnConfigEvent(int grade, string title, string message)
        {
            if (activated)
            {
                // Grades 0 and 4 are handled alike: status bar text, and a log line only when Log
                // All Commands is checked. Grades 1, 3 and 5 always log and show a box; grade 2
                // also stops the monitor loop and closes the form. Any other grade is ignored.
                switch (grade)
                {
                    case 0:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 4:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 5://For Init Confi fail report
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;

                }
                // Pumps pending window messages so the new list line, status text or dialog result
                // appears at once.
                Application.DoEvents();
            }
        }

        //依sModture的ID以委派顯示配製     
        private void ConfigID()
        {
            // Decides everything module-specific from the ID substring and the numeric Firmware
            // value: data-format choices, filter and DSub visibility, the WDT tab, parity and
            // delay flags, the type-code list and which child controls go on which tab.
            try
            {
                hasDSub = false;
                string sID = gIO.module.ID;
                int i;
                // With useProtocol below 1, all three formats are listed in order, so the combo
                // index equals the two low format bits. Otherwise only Modbus choices are listed,
                // formatString[2] first, and LoadConfig and cboDataFormat_SelectedIndexChanged map
                // that order back.
                if (gIO.useProtocol < 1) // TCP Protocol: Engineer & Modbus , Other: Engineer
                {
                    for (i = 0; i < 3; i++) cboDataFormat.Items.Add(Var.formatString[i]);
                }
                else // TCP Protocol //Engineer & Modbus 
                {
                    supportModbusEngineer = false;
                    // IndexOf matches substrings, so any ID containing "18Z" qualifies, while
                    // hasDSub needs the exact ID "87018P".
                    if ((sID.IndexOf("18Z") >= 0) || (sID.IndexOf("87018P") >= 0)) // 18Z 與 87018P  支援 Modbus Engineer
                    {
                        supportModbusEngineer = true;
                        cboDataFormat.Items.Add(Var.formatString[2]);
                        cboDataFormat.Items.Add(Var.formatString[0]);
                        if (sID == "87018P") hasDSub = true;
                    }
                    else if (sID.IndexOf("19") >= 0)
                    {
                        // Below this threshold only formatString[2] is added, giving a one-item
                        // list.
                        if (Firmware >= 0xB300) // V4.0 之後支援 Modbus Engineer
                        {
                            supportModbusEngineer = true;
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);
                        }
                        else // V3.7 之前為 Engineer
                            cboDataFormat.Items.Add(Var.formatString[2]);
                        // Only this TCP branch for "19" IDs changes hasFilter; every other path
                        // keeps the true default.
                        if (Firmware >= 0xB207) // V3.7 之後支援 Filter
                            hasFilter = true;
                        else
                            hasFilter = false;
                    }
                    else
                    {
                        if (Firmware >= 0xB301) // V4.0 之後支援 Modbus Engineer
                        {
                            supportModbusEngineer = true;
                            cboDataFormat.Items.Add(Var.formatString[2]);
                            cboDataFormat.Items.Add(Var.formatString[0]);
                        }
                        else // V3.7 之前為 Engineer
                            cboDataFormat.Items.Add(Var.formatString[2]);
                    }
                }
                // Input Filter: 50 Hz or 60 Hz
                cboInputFilter.Items.Add("60Hz");
                // Index 0 is 60Hz and index 1 is 50Hz. This matches bit 7 of gIO.FF as LoadConfig
                // reads it and as cboInputFilter_SelectedIndexChanged writes it.
                cboInputFilter.Items.Add("50Hz");
                cboInputFilter.Visible = hasFilter;
                lbFilter.Visible = hasFilter;
                txtDSub.Visible = hasDSub;
                lbDSub.Visible = hasDSub;

                #region WDT Tab
                // For non-7011 IDs, removing index 2 drops the Host WDT page, so Event Log and
                // About move to indices 2 and 3; only the 7011 branch later uses TabPages[2].
                if (sID.IndexOf("7011") < 0)
                {
                    tabAIThermo.TabPages.RemoveAt(2);
                }
                #endregion

                #region Supoort Parity
                // These flags must be final before ConfigCtrl is constructed below. For IDs
                // containing "18", which includes 18Z, parity starts at 0xB209 in either branch
                // and delay at 0xB306. For "19", delay starts at 0xB305 and parity at 0xB301.
                if (sID.IndexOf("7011") >= 0) // 7011
                {
                    supportDelay = false;
                    if (Firmware >= 0xB107)
                        supportParity = true;
                }
                else if (ID.IndexOf("18") >= 0)
                {
                    if (Firmware >= 0xB306)
                        supportDelay = true;
                    if ((ID.IndexOf("18Z") >= 0) && (Firmware >= 0xB209)) // 7018Z
                    {
                        supportParity = true;
                    }
                    else if (Firmware >= 0xB209) // 7018
                    {
                        supportParity = true;
                    }
                }
                else if (ID.IndexOf("19") >= 0)
                {
                    if (Firmware >= 0xB305)
                        supportDelay = true;
                    if (Firmware >= 0xB301)
                        supportParity = true;
                }
                #endregion

                #region support type code and module object
                // set the supportChannelTypeCode 
                if ((sID.IndexOf("18Z") >= 0) || (sID.IndexOf("19") >= 0) || (sID == "87018P")) // multi-types code
                {

                    // Multi-type modules get no module-wide code (supportModuleTypeCode false),
                    // and ConfigTypeWDT hides cboTypeCode.
                    supportModuleTypeCode = false;
                    ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAIThermo.TabPages[0].Controls.Add(ioConfig);

                    multiTypeCode = true;
                    hasWDT = false;
                    // hasWDT is false here, so no WDTCtrl is built and RunMonitor skips the WDT
                    // and alarm polls.
                    ConfigTypeWDT(multiTypeCode, hasWDT); //=>set the wdt

                    // Any ID containing "18", including 87018P, takes this layout; the other
                    // multi-type IDs are the "19" ones.
                    if (ID.IndexOf("18") >= 0)
                    {
                        // Firmware 0 also takes the newer list. Codes 0..7 fill slots 0..7 and
                        // codes 14..26 fill slots 8..20 (i - 6): 21 entries, with 8..13 left out.
                        if ((Firmware >= 0xB305) || (Firmware == 0)) // set of 18 V3.1 //將TC 0b~0eh 去掉, 到26 之間的TC 類型 為 0b到1b
                        {
                            supportChannelTypeCode = new byte[21];
                            for (i = 0; i <= 7; i++)
                            {
                                supportChannelTypeCode[i] = (byte)i;
                            }
                            for (i = 14; i <= 26; i++)
                            {
                                supportChannelTypeCode[i - 6] = (byte)i;
                            }
                        }
                        else // set of 18 V3.0 //將TC 0b~0eh 去掉to 26 之間的TC 類型 為 0b到19
                        {
                            // Older list: codes 0..6 go to slots 0..6 and codes 14..25 to slots
                            // 7..18 (i - 7), 19 entries.
                            supportChannelTypeCode = new byte[19];
                            for (i = 0; i <= 6; i++)
                            {
                                supportChannelTypeCode[i] = (byte)i;
                            }
                            for (i = 14; i <= 25; i++)
                            {
                                supportChannelTypeCode[i - 7] = (byte)i;
                            }
                        }

                        ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode);
                        tabAIThermo.TabPages[1].Controls.Add(ai);
                        // chCJC sits at ai's right edge, overlapping it by 10 pixels, and
                        // moduleCJC goes directly under ai.
                        ai.Top = 0;

                        chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                        tabAIThermo.TabPages[1].Controls.Add(chCJC);
                        chCJC.Location = new Point((ai.Left + ai.Width) - 10, ai.Top);

                        moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                        tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                        moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height);
                    }
                    else //19
                    {
                        // The newer "19" list holds every code 0..26 in its own slot, 27 entries;
                        // Firmware 0 lands here too.
                        if ((Firmware >= 0xB207) || (Firmware == 0)) // set of 19 V3.0 //將TC 0b~0eh 去掉, 到25 之間的TC 類型 為 0b到1b
                        {
                            supportChannelTypeCode = new byte[27];
                            for (i = 0; i <= 26; i++)
                            {
                                supportChannelTypeCode[i] = (byte)i;
                            }
                        }
                        else // set of 19 V2.0
                        {
                            // The older list leaves out code 7: codes 0..6 go to slots 0..6 and
                            // codes 8..25 to slots 7..24 (i - 1), 25 entries.
                            supportChannelTypeCode = new byte[25];
                            for (i = 0; i <= 6; i++)
                            {
                                supportChannelTypeCode[i] = (byte)i;
                            }
                            for (i = 8; i <= 25; i++)
                            {
                                supportChannelTypeCode[i - 1] = (byte)i;
                            }
                        }

                        ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode);
                        tabAIThermo.TabPages[1].Controls.Add(ai);

                        chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                        tabAIThermo.TabPages[1].Controls.Add(chCJC);
                        chCJC.Location = new Point((ai.Left + ai.Width) - 10, ai.Top);

                        // Only the "19" layout adds TemperOffsetCtrl, to the right of chCJC;
                        // RunMonitor updates it when the ID contains "19".
                        temper = new TemperOffsetCtrl(gIO, OfflineFlag);
                        tabAIThermo.TabPages[1].Controls.Add(temper);
                        temper.Location = new Point(chCJC.Left + chCJC.Width, ai.Top);

                        moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                        tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                        moduleCJC.Location = new Point(ai.Left, ai.Top + ai.Height);
                    }

                }
                else // single type code
                {
                    // Single-type modules use one module-wide code. useChannelTypeCode[0] holds
                    // it, starting from gIO.TT, and it is chosen through cboTypeCode, whose items
                    // are built below in the same order as supportChannelTypeCode.
                    supportModuleTypeCode = true;
                    ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                    tabAIThermo.TabPages[0].Controls.Add(ioConfig);

                    multiTypeCode = false;
                    useChannelTypeCode = new byte[1];
                    useChannelTypeCode[0] = (byte)gIO.TT;

                    if (sID.IndexOf("7011") >= 0)
                    {
                        hasWDT = true;
                        ConfigTypeWDT(multiTypeCode, hasWDT); //=>set the wdt

                        if (Firmware >= 0xB107) supportParity = true;

                        if (sID.IndexOf("7011P") >= 0) // set delay list
                        {
                            // 7011P list: codes 0..6 in slots 0..6 and codes 14..24 in slots
                            // 7..17, 18 entries. Each combo item is "[" + Utility.Hex(i, 2) + "] "
                            // + the range name, and btnSetting_Click and LoadConfig parse that
                            // form back.
                            supportChannelTypeCode = new byte[18];
                            for (i = 0; i <= 6; i++)
                            {
                                supportChannelTypeCode[i] = (byte)i;
                                cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                            }
                            for (i = 14; i <= 24; i++)
                            {
                                supportChannelTypeCode[i - 7] = (byte)i;
                                cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                            }
                        }
                        else
                        {
                            // The plain 7011 list stops at code 22: slots 7..15, 16 entries.
                            supportChannelTypeCode = new byte[16];
                            for (i = 0; i <= 6; i++)
                            {
                                supportChannelTypeCode[i] = (byte)i;
                                cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                            }
                            for (i = 14; i <= 22; i++)
                            {
                                supportChannelTypeCode[i - 7] = (byte)i;
                                cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                            }
                        }

                        ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode);
                        tabAIThermo.TabPages[1].Controls.Add(ai);

                        // The 7011 layout stacks its children: aiAlarm right of ai at the top,
                        // doAlarm under aiAlarm, di under doAlarm and diCnt to the right of di.
                        aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag, useChannelTypeCode);
                        aiAlarm.Location = new Point(ai.Left + ai.Width, 0);
                        tabAIThermo.TabPages[1].Controls.Add(aiAlarm);

                        doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, 0x0001);
                        doAlarm.Location = new Point(ai.Left, aiAlarm.Top + aiAlarm.Height);
                        tabAIThermo.TabPages[1].Controls.Add(doAlarm);

                        hasDI = true; // 7011
                        di = new DICtrl(gIO, OfflineFlag);
                        di.Location = new Point(ai.Left, doAlarm.Height + doAlarm.Top);
                        tabAIThermo.TabPages[1].Controls.Add(di);

                        hasCnt = true;  //7011 & 7011P
                        diCnt = new DICntCtrl(gIO, OfflineFlag, false);
                        tabAIThermo.TabPages[1].Controls.Add(diCnt);
                        diCnt.Location = new Point(di.Left + di.Width + 10, di.Top);

                        // This call builds a fresh WDTCtrl into wdt, and that instance is the one
                        // placed on the Host WDT page, still at index 2 for 7011.
                        ConfigTypeWDT(false, true); //7011
                        tabAIThermo.TabPages[2].Controls.Add(wdt);
                        // Any "D" in the ID adds the LED control under di and puts moduleCJC under
                        // the LED; otherwise moduleCJC goes under diCnt.
                        if (sID.IndexOf("D") >= 0) // 7011D
                        {
                            led = new LEDCtrl(gIO, OfflineFlag);
                            tabAIThermo.TabPages[1].Controls.Add(led);
                            led.Location = new Point(di.Left, di.Top + di.Height);

                            moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                            tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                            moduleCJC.Location = new Point(led.Left, led.Top + led.Height);
                        }
                        else // 7011
                        {
                            moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                            tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                            moduleCJC.Location = new Point(diCnt.Left, diCnt.Top + diCnt.Height);
                        }

                    }
                    else
                    {
                        hasWDT = false;
                        ConfigTypeWDT(multiTypeCode, hasWDT); //=>set the wdt
						 
                        // Firmware 0 takes the newer lists. For 7018P: codes 0..7, then 14..24 in
                        // slots 8..18 (i - 6), then 26 in slot 19, 20 entries. For other IDs:
                        // codes 0..7, 14..22 in slots 8..16, then 26 in slot 17, 18 entries.
                        if ((Firmware >= 0xB305) || (Firmware == 0))
                        {
                            if (sID == "7018P")
                            {
                                supportChannelTypeCode = new byte[20]; //18 P多增加0eh & 1ah
                                for (i = 0; i <= 7; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (i = 14; i <= 24; i++)
                                {
                                    supportChannelTypeCode[i - 6] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                supportChannelTypeCode[19] = 26;
                                cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                            }
                            else
                            {
                                supportChannelTypeCode = new byte[18]; //17+Jtype8c
                                for (i = 0; i <= 7; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (i = 14; i <= 22; i++)
                                {
                                    supportChannelTypeCode[i - 6] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                supportChannelTypeCode[17] = 26;
                                cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
                            }
                        }
                        else
                        {
                            // Older lists put code 14 at slot 7 and hold neither 7 nor 26: 18
                            // entries up to 24 for 7018P, 16 entries up to 22 for the rest.
                            if (sID == "7018P")
                            {
                                supportChannelTypeCode = new byte[18]; //18 P多增加0eh & 1ah
                                for (i = 0; i <= 6; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (i = 14; i <= 24; i++)
                                {
                                    supportChannelTypeCode[i - 7] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                            }
                            else
                            {
                                supportChannelTypeCode = new byte[16];
                                for (i = 0; i <= 6; i++)
                                {
                                    supportChannelTypeCode[i] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                                for (i = 14; i <= 22; i++)
                                {
                                    supportChannelTypeCode[i - 7] = (byte)i;
                                    cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
                                }
                            }
                        }
                        ai = new AICtrl(gIO, OfflineFlag, multiTypeCode, supportChannelTypeCode);
                        tabAIThermo.TabPages[1].Controls.Add(ai);
                        // Here chCJC exists only from 0xB202 upward or when offline; for IDs
                        // containing "18", RunMonitor applies the same firmware test before
                        // touching it.
                        if ((Firmware >= 0xB202) || (OfflineFlag))
                        {
                            chCJC = new ChCJCCtrl(gIO, OfflineFlag);
                            tabAIThermo.TabPages[1].Controls.Add(chCJC);
                            chCJC.Location = new Point((ai.Left + ai.Width) - 10, ai.Top);
                        }
                        moduleCJC = new mCJCCtrl(gIO, OfflineFlag);
                        tabAIThermo.TabPages[1].Controls.Add(moduleCJC);
                        // This layout leaves a 10-pixel gap below ai.
                        moduleCJC.Location = new Point(ai.Left, (ai.Top + ai.Height) + 10);
                    }
                }
                #endregion
            }
            catch (Exception ex)
            {
                // A failure part-way leaves the later controls unbuilt; it is only reported.
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }
        }

        // 當 使用者選取不同的 Type Code 時,確認是否需要 WDT
        private void ConfigTypeWDT(bool multitype, bool ifWdt) // 增加 multiple type
        {
            // Overwrites multiTypeCode and hasWDT with the arguments; every call with ifWdt true
            // replaces wdt with a new WDTCtrl.
            multiTypeCode = multitype;
            hasWDT = ifWdt;
            if (multiTypeCode)
            {
                cboTypeCode.Visible = false;
                lbTypeCode.Visible = false;
            }
            if (hasWDT)
            {
                wdt = new WDTCtrl(gIO, OfflineFlag);
            }
        }

        //依iRunStep的狀態來顯示tag18的內容及透過IO子常式來更新資料
        private void RunMonitor()
        {
            // Runs on the UI thread, called from frm18_Activated. Application.DoEvents at the end
            // of each pass keeps the window responsive and lets the button and close handlers
            // clear runFlag. An exception escapes to frm18_Activated, which stops the loop.
            while (runFlag)
            {
                // hasWDT is true only in the 7011 branch, which is also where doAlarm and aiAlarm
                // are created; aiAlarm gets the codes from the previous pass.
                if (hasWDT)
                {
                    wdt.UpdateWDT();
                    doAlarm.UpdateAlarmDO();
                    aiAlarm.UpdateUseTypeCode(useChannelTypeCode);

                }
                // The array returned here feeds the CJC checks below and the next pass's alarm
                // update.
                useChannelTypeCode = ai.UpdateAI();

                // Any channel code in 14..25 sets hasCJC. For example, codes {0x05, 0x11} give
                // true since 0x11 = 17, while {0x00, 0x1A} give false since 0x1A = 26 is out of
                // range.
                if (multiTypeCode)
                {
                    hasCJC = false;
                    for (int j = 0; j < useChannelTypeCode.Length; j++)
                        if ((useChannelTypeCode[j] >= 14) && (useChannelTypeCode[j] <= 25))
                            hasCJC = true;
                }
                else
                {
                    // Single-type modules check only slot 0.
                    if ((useChannelTypeCode[0] >= 14) && (useChannelTypeCode[0] <= 25))
                        hasCJC = true;
                    else
                        hasCJC = false;
                }
                // chCJC is updated for "19" IDs, for "18" IDs from 0xB202 upward, or when offline.
                if ((((ID.IndexOf("18") >= 0) && (Firmware >= 0xB202)) || ID.IndexOf("19") >= 0) || OfflineFlag)
                {
                    chCJC.UpdateCHCJCEnable(multiTypeCode, useChannelTypeCode);
                }
                moduleCJC.UpdateCJCTemper(hasCJC);

                if (ID.IndexOf("19") >= 0) temper.UpdateCHTemperEnable(multiTypeCode, useChannelTypeCode);
                // Pauses 5 ms on each pass.
                System.Threading.Thread.Sleep(5);

                if (hasDI) // 7011, support AA15H,DA4DH,DA4CH
                {
                    Int16 iStartChannel = 0; ;
                    Int16 iChCnt = 0;
                    Int16 iType = 0;

                    di.UpdateAlarmDIO(ref iStartChannel, ref iChCnt, ref iType);
                    // hasCnt is set only in the 7011 branch, together with hasDI.
                    if (hasCnt) // 7011 & 7011P, support di cnt
                        diCnt.UpdateCnt();
                }
                if (hasDSub)
                {
                    // Only the 87018P TCP path sets hasDSub, so only that module polls the DSub
                    // state, on each pass.
                    GetDSubStatus();
                }
                Application.DoEvents();
            }
        }
        /// <summary>
        /// Asks the module through Protocol.GetDSubConnector and returns its result code. txtDSub
        /// changes only when the code is 0: status 1 shows disconnected and any other status shows
        /// connected. A non-zero code leaves the text as it was.
        /// </summary>
        public Int16 GetDSubStatus()
        {
            byte status = 0;
            Int16 ret = -1;
            CmdDebug cmdDebug = new CmdDebug("GetDSubStatus");
            ret = Protocol.GetDSubConnector(gIO, ref cmdDebug, ref status);
            if (ret == 0)
            {
                if (status == 1)
                    txtDSub.Text = "Daughter board disconnected";
                else
                    txtDSub.Text = "Daughter board connected";
            }
            return ret;
        }
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // Clearing runFlag before Close lets RunMonitor end its loop once control returns to
            // it.
            runFlag = false;
            this.Close();
        }

        /// <summary>
        /// ConfigID creates ioConfig and ai for every module but wdt only with hasWDT, so only the
        /// WDT line is conditional. If ConfigID failed early, this throws and frm18_Load catches
        /// it.
        /// </summary>
        private void LoadVer()
        {
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(ai.assemName + ".dll Version :" + ai.assemVer);
            if (hasWDT) lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }

        /// <summary>
        /// The order is: versions; then the current English texts are written out and read back;
        /// then ioConfig fills useTT and useFF and does the same for the controls; then LoadConfig
        /// sets the combos. All of this runs before activation, so the combo handlers ignore the
        /// selections LoadConfig makes here.
        /// </summary>
        private void frm18_Load(object sender, System.EventArgs e)
        {
            try
            {
                LoadVer();
                SaveUILanguage();
                LoadUILanguage();
                ioConfig.GetConfig(ref useTT, ref useFF);
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);
                LoadConfig(gIO);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            // Runs even after a load failure. For example, ID "7018" with Firmware 0xB305 gives
            // the title "7018Firmware[B305]".
            this.Text = ID + "Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }

        private void frm18_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removing a new delegate for the same method and target detaches the one added in the
            // constructor.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Ends RunMonitor's loop; clearing activated discards any event that arrives later.
            runFlag = false;
            activated = false;
            frmActivated = false;
        }

        private void frm18_Activated(object sender, System.EventArgs e)
        {
            // Only the first Activated event starts the monitor. Later ones, including those
            // raised while DoEvents runs inside the loop, return at once because frmActivated
            // stays true. This handler does not return until the loop ends.
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    RunMonitor();
                }
                catch (Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }

        /// <summary>
        /// For single-type modules, the two characters after "[" in the selected item are parsed as
        /// hex: "[0E] ..." gives 14, which becomes the code in use. Multi-type modules send tt = 0.
        /// A non-zero result from UpdateModuleConfig stops the monitor and closes the form; zero
        /// reloads the combos from gIO. With no selection, Items[-1] throws and the error goes to
        /// EventCenter.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                byte tt = 0;
                Int16 ret = 0;
                string s;
                if (!multiTypeCode)
                {
                    s = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];
                    tt = Convert.ToByte(s.Substring(1, 2), 16);
                    useChannelTypeCode[0] = tt;
                }
                ret = ioConfig.UpdateModuleConfig(tt);
                if (ret != 0) // modify data
                {
                    runFlag = false;
                    this.Close();
                }
                else
                    LoadConfig(gIO);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Show type code error");
            }
        }

        /// <summary>
        /// Maps bits of gIO.FF onto the combos. On TCP, low bits of 0 choose index 1 and any other
        /// value chooses index 0, following the formatString[2], [0] order from ConfigID; otherwise
        /// the index is FF &amp; 0x03. Bit 7 picks the filter. For example, FF = 0x81 gives format
        /// index 1 on the non-TCP path, index 0 on TCP, and filter index 1 (50Hz).
        /// </summary>
        private void LoadConfig(CIO io)
        {
            bool booResults = false;
            gIO = io;
            int i;
            string s;
            if (gIO.useProtocol >= 1) // TCP Protocol
            {
                if (((gIO.FF) & 0x03) == 0)
                    cboDataFormat.SelectedIndex = 1; // Modbus Engineering Units
                else
                    cboDataFormat.SelectedIndex = 0; // Modbus Hex Format
            }
            else
                cboDataFormat.SelectedIndex = gIO.FF & 0x03;
            useDataFormat = (Int16)((gIO.FF) & 0x03);
            cboInputFilter.SelectedIndex = ((gIO.FF) & 0x80) >> 7;  // Bit7
            // Selects each item whose parsed hex code equals gIO.TT. With no match the previous
            // selection stays and an error box names the module and the code in hex, such as
            // "1Bh".
            if (!multiTypeCode)
            {
                for (i = 0; i < cboTypeCode.Items.Count; i++)
                {
                    s = (string)cboTypeCode.Items[i];
                    if (Convert.ToByte(s.Substring(1, 2), 16) == gIO.TT)
                    {
                        useChannelTypeCode[0] = (byte)gIO.TT;
                        cboTypeCode.SelectedIndex = i;
                        booResults = true;
                    }
                }
                if (!booResults)
                    MessageBox.Show(gIO.module.ID + "has not type " + string.Format("{0:X2}h", gIO.TT), "Error");
            }
            else
            {
                //don't specify type code
            }
        }

        /// <summary>
        /// Writes each event line through Document.TLog under the module ID, in list order; the
        /// list is not cleared afterwards.
        /// </summary>
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                int i;
                for (i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            // Clears only the on-screen list; lines already saved stay as they are.
            lstEvent.Items.Clear();
        }

        /// <summary>
        /// Reads gIO on each use and converts it through Utility.ToFirmware, so the value follows
        /// gIO if LoadConfig replaces it.
        /// </summary>
        public int Firmware
        {
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }
        public string ID
        {
            get { return gIO.module.ID; }
        }
        public Int16 AICh
        {
            get { return gIO.module.aiCh; }

        }
        public Int16 DOCh
        {
            get { return gIO.module.doCh; }
        }
        public Int16 DICh
        {
            get { return gIO.module.diCh; }
        }

        /// <summary>Applies the module's language file to this form's controls and tab pages by name.</summary>
        private void LoadUILanguage()
        {
            try
            {
                Hashtable texts = Document.LoadUILanguage(this.ID, "English");
                foreach (Control control in this.Controls)
                {
                    // Skips TextBox and ListBox at the top level, and top-level ComboBox in the
                    // branch below. Inside tab pages it also skips NumericUpDown, matching what
                    // SaveUILanguage records.
                    if (control is TextBox || control is ListBox)
                        continue;
                    // Only one level inside each page is visited, so this method leaves controls
                    // nested in the child user controls alone.
                    if (control is TabControl)
                    {
                        foreach (TabPage page in ((TabControl)control).TabPages)
                        {
                            // A key missing from the table keeps the control's current text.
                            if (texts.ContainsKey(page.Name)) page.Text = (string)texts[page.Name];
                            foreach (Control child in page.Controls)
                            {
                                if (child is ComboBox || child is TextBox || child is NumericUpDown || child is ListBox)
                                    continue;
                                if (texts.ContainsKey(child.Name)) child.Text = (string)texts[child.Name];
                            }
                        }
                    }
                    else if (!(control is ComboBox) && texts.ContainsKey(control.Name))
                        control.Text = (string)texts[control.Name];
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }

        /// <summary>
        /// Gathers name/text pairs into two parallel lists, where index i of one matches index i of
        /// the other, and hands them to Document.SaveUILanguage for the English file. Tab pages are
        /// always recorded; other controls are recorded only when their text is non-empty.
        /// </summary>
        private void SaveUILanguage()
        {
            string keys = string.Empty;
            string text = string.Empty;
            ArrayList tabkeys = new ArrayList();
            ArrayList tabtexts = new ArrayList();

            try
            {
                //-------從畫面裡一層層檢查
                foreach (Control control in this.Controls)
                {
                    // A top-level ComboBox falls into this empty branch, so it is neither recorded
                    // nor searched.
                    if (control is ComboBox)
                    {

                    }
                    else if (control is TextBox)
                    {
                        continue;
                    }
                    else if (control is TabControl)
                    {
                        //-------偵測出是Tab頁
                        TabControl TC = (TabControl)control;
                        for (int i = 0; i < TC.TabPages.Count; i++)
                        {
                            keys = TC.TabPages[i].Name;
                            text = TC.TabPages[i].Text;
                            tabkeys.Add(keys);
                            tabtexts.Add(text);
                            foreach (Control childcontrol in TC.TabPages[i].Controls)
                            {
                                if (childcontrol is ComboBox)
                                {
                                    continue;
                                }
                                if (childcontrol is TextBox)
                                {
                                    continue;
                                }
                                if (childcontrol is NumericUpDown)
                                {
                                    continue;
                                }
                                if (childcontrol is ListBox)
                                {
                                    continue;
                                }

                                keys = childcontrol.Name.ToString();
                                text = childcontrol.Text;
                                if ((text != string.Empty) && (text != null))
                                {
                                    tabkeys.Add(keys);
                                    tabtexts.Add(text);
                                }
                            }
                        }
                    }
                    else if (control is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        keys = control.Name.ToString();
                        text = control.Text;
                        if ((text != string.Empty) && (text != null))
                        {
                            tabkeys.Add(keys);
                            tabtexts.Add(text);
                        }
                    }
                }

                Document.SaveUILanguage(this.ID, "English", tabkeys, tabtexts, false);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Ignored until first activation. On TCP, index 0 maps to format 0x02 and index 1 to
            // 0x00, and any other index leaves 0x00. Otherwise the index is the format itself, and
            // a value outside 0..2 matches no case and changes nothing. The format is written as
            // FF bits 0 and 1; for example, 0x02 clears bit 0 and sets bit 1.
            if ((frmActivated) && (activated))
            {
                byte iUIDataFormat = 0;
                if (gIO.useProtocol > 0) // 0 : 12 bytes Protocol, Other: TCP Protocol
                {
                    switch (cboDataFormat.SelectedIndex)
                    {
                        case 0:
                            iUIDataFormat = 0x02;
                            break;
                        case 1:
                            iUIDataFormat = 0x00;
                            break;
                    }
                }
                else
                {
                    iUIDataFormat = (byte)cboDataFormat.SelectedIndex;
                }
                switch (iUIDataFormat) //check the items that can be modified
                {
                    case 0x00:
                        ioConfig.SetFFBit(0, 0);
                        ioConfig.SetFFBit(1, 0);
                        break;
                    case 0x01:
                        ioConfig.SetFFBit(0, 1);
                        ioConfig.SetFFBit(1, 0);
                        break;
                    case 0x02:
                        ioConfig.SetFFBit(0, 0);
                        ioConfig.SetFFBit(1, 1);
                        break;
                }
            }
        }

        private void cboInputFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            byte i;
            // Ignored before activation. Afterwards the index goes straight to FF bit 7: 0 (60Hz)
            // clears the bit and 1 (50Hz) sets it.
            if ((frmActivated) && (activated))
            {
                i = (byte)(cboInputFilter.SelectedIndex);
                ioConfig.SetFFBit(7, i);
            }
        }
    }
}
