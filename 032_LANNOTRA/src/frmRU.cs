/*
 * Shows and edits the per-slot module configuration of a remote I/O unit given as a CIO, whose
 * ID's last character sets the slot count. Arrays indexed by slot hold the scanned module, the ID
 * read back from the unit, the wanted ID, an offline CIO and a command list. Load reads each
 * slot's stored ID and commands; first activation starts RunMonitor, a UI-thread polling loop
 * pumping messages with DoEvents, so later clicks run inside it. WriteConfig sends wanted IDs
 * chosen by combo box, scan or INI file and rereads each slot; btnSaveConfig_Click writes an INI
 * that btnLoadConfig_Click reads back.
 */
using System;
using System.Drawing;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;
using System.Reflection;

namespace LANNOTRA
{
    /// <summary>
    /// Remote Unit 87Fn/87Pn configuration utility.
    /// </summary>
	public partial class frmRU : System.Windows.Forms.Form
	{
        /// <summary>
        /// Unit-level connection used for every protocol call and as the template for each slot's
        /// CIO. It is static, so it holds whatever CIO the most recently constructed form received.
        /// </summary>
        private static CIO gIO;
		private Button btnLoadConfig;
		private TabControl tabAutoConfig;
		private TabPage tbAotoConfig;
		private Label lbAutoStatus;
		private Label lbSlotAA;
		private Label lbConfigIO;
		private TabPage tbResult;
		private TabPage tbEvent;
		private CheckBox ckLogOption;
		private Button btnSaveEvent;
		private ListBox lstEvent;
		private Button btnClear;
		private TabPage tbConfig;
		private StatusBar statusBar;
		private Button btnExit;
		/// <summary>
		/// Per-slot controls built by InitUI and indexed by slot. Each button's and combo box's Tag
		/// holds its slot index, so the shared handlers can find their row.
		/// </summary>
		private Button[] btnConfig;
		private ComboBox[] cboConfigID;
		private Label[] lbSlotAdd;
		private Label[] lbSlotStatus;
		private Label[] lbScanIO;
		private Label lbScanned;
		private TabPage tbAbout;
		private ListBox lstAbout;
		private ProgressBar pbConfig;
		private ListBox lstConfigResult;
		private OpenFileDialog openFDlg;
		private Label lbSysReady;
		private Label lbAddress;
		private Label lbBaudrate;
		private Label lbChecksum;
		private Label lbAutoLED;
		private TextBox txtChecksum;
		private TextBox txtBaud;
		private TextBox txtAA;
		private TextBox txtSysRdy;
		private TextBox txtAutoConfig;
		private Timer timer1;
		private Label lbSLED;
		private TabPage tbData;
		private ListBox lstConfigData;
		private Button btnSaveConfig;
		private SaveFileDialog saveDlg;
		private Button btnWriteTo87Pn;
		private Button btnSetScanned;
		/// <summary>
		/// Last module ID GetSlotData saw for each slot, or "Empty" when the reply was shorter than
		/// five characters. The firmware array beside it is filled in the same call.
		/// </summary>
		private string[] currentSlotID;
		private uint[] currentSlotFirmV;
		/// <summary>
		/// ID last read back from the unit by LoadSlotEEPData. WriteConfig compares it with
		/// wantConfigSlotID to decide whether a slot needs its ID and firmware written. A single
		/// space marks a slot with nothing stored.
		/// </summary>
		private string[] configEEPSlotID;
		private uint[] configEEPSlotFirmV;
		/// <summary>
		/// Target ID per slot. A single space means there is nothing to write, and "Empty" means
		/// the user asked to clear the slot. WriteConfig turns "Empty" into a single space before
		/// writing it.
		/// </summary>
		private string[] wantConfigSlotID;
		/// <summary>
		/// Firmware value that WriteConfig writes along with the ID. btnLoadConfig_Click resets
		/// every entry to 0, and no key in the file sets it.
		/// </summary>
		private uint[] wantConfigSlotFirmV;
		/// <summary>
		/// Offline CIO per slot, made by NewSlotIO. Its module ID, INI settings and TT/FF follow
		/// the wanted selection and feed OffLineIO's command generation.
		/// </summary>
		private CIO[] offIO;
		/// <summary>
		/// Last status code GetConfigStatus read for each slot. RunMonitor reads the whole array on
		/// each pass to colour the ready box. A failed read leaves the previous value in place.
		/// </summary>
		private short[] slotConfigStatus;
		private List<string>[] slotTitleList;
		/// <summary>
		/// Command strings per slot, in the order they are sent to the unit. Entry 0 is rewritten
		/// so its first four characters are "25" plus the slot address. btnSaveConfig_Click decodes
		/// the entries by position.
		/// </summary>
		private List<string>[] slotCmdList;
		/// <summary>
		/// Reset time that frmRU_Load reads from the unit before setting it to zero. frmRU_Closing
		/// writes this value back and checks it.
		/// </summary>
		private static short resetTime = 0;
		/// <summary>
		/// Slot-number and LED labels on the system page, also built by InitUI. GetConfigStatus
		/// sets the LED colours on every poll.
		/// </summary>
		private Label[] lbSlotIndex;
		private Label[] lbSlotLED;
		private static string configFile = string.Empty;

        private System.ComponentModel.IContainer components = null;
        private int CPUType = 0;
        /// <summary>
        /// Slot count taken from the last digit of the unit's ID, so an ID ending in "4" gives four
        /// slots. Every per-slot array and control set has this length.
        /// </summary>
        int slotCount = 0;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /// <summary>
        /// Makes frmRU_Activated start monitoring only on the first activation. Cleared on closing.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Gate for OnSelectIOChanged and both EventCenter handlers. It is false during load, so
        /// combo selections made there by LoadSlotEEPData do not rebuild command lists. It is also
        /// false while the description dialog in btnSaveConfig_Click is open.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Loop condition for RunMonitor. Clearing it ends the polling loop at its next check,
        /// after the current pass over the slots.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// Blink phase, toggled by timer1 every 2000 ms. RunMonitor and GetConfigStatus use it to
        /// pick one of two colours.
        /// </summary>
        private bool flashTime = false;
        /// <summary>
        /// Extended response timeout per baud-rate index, used while slot commands are written and
        /// read. The constructor fills 2000 - i * 100, so index 0 gets 2000 and index 10 gets 1000.
        /// gIO.useBaudrate therefore has to be 0 to 10.
        /// </summary>
        private short[] extraTimeout = new short[11];

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
		{
			// Only the designer's components container is disposed here, and only on an explicit
			// Dispose. base.Dispose then releases the window and its child controls.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRU));
			this.btnLoadConfig = new System.Windows.Forms.Button();
			this.tabAutoConfig = new System.Windows.Forms.TabControl();
			this.tbConfig = new System.Windows.Forms.TabPage();
			this.lbSLED = new System.Windows.Forms.Label();
			this.txtSysRdy = new System.Windows.Forms.TextBox();
			this.txtAutoConfig = new System.Windows.Forms.TextBox();
			this.txtChecksum = new System.Windows.Forms.TextBox();
			this.txtBaud = new System.Windows.Forms.TextBox();
			this.txtAA = new System.Windows.Forms.TextBox();
			this.lbAutoLED = new System.Windows.Forms.Label();
			this.lbAddress = new System.Windows.Forms.Label();
			this.lbBaudrate = new System.Windows.Forms.Label();
			this.lbChecksum = new System.Windows.Forms.Label();
			this.lbSysReady = new System.Windows.Forms.Label();
			this.tbAotoConfig = new System.Windows.Forms.TabPage();
			this.lbScanned = new System.Windows.Forms.Label();
			this.lbAutoStatus = new System.Windows.Forms.Label();
			this.lbSlotAA = new System.Windows.Forms.Label();
			this.lbConfigIO = new System.Windows.Forms.Label();
			this.tbData = new System.Windows.Forms.TabPage();
			this.lstConfigData = new System.Windows.Forms.ListBox();
			this.tbResult = new System.Windows.Forms.TabPage();
			this.lstConfigResult = new System.Windows.Forms.ListBox();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.btnExit = new System.Windows.Forms.Button();
			this.pbConfig = new System.Windows.Forms.ProgressBar();
			this.openFDlg = new System.Windows.Forms.OpenFileDialog();
			this.timer1 = new System.Windows.Forms.Timer();
			this.btnSaveConfig = new System.Windows.Forms.Button();
			this.saveDlg = new System.Windows.Forms.SaveFileDialog();
			this.btnSetScanned = new System.Windows.Forms.Button();
			this.btnWriteTo87Pn = new System.Windows.Forms.Button();
			this.tabAutoConfig.SuspendLayout();
			this.tbConfig.SuspendLayout();
			this.tbAotoConfig.SuspendLayout();
			this.tbData.SuspendLayout();
			this.tbResult.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnLoadConfig
			// 
			this.btnLoadConfig.Location = new System.Drawing.Point(303, 361);
			this.btnLoadConfig.Name = "btnLoadConfig";
			this.btnLoadConfig.Size = new System.Drawing.Size(352, 36);
			this.btnLoadConfig.TabIndex = 23;
			this.btnLoadConfig.Text = "Load configuration from file and write to 87PN";
			this.btnLoadConfig.Click += new System.EventHandler(this.btnLoadConfig_Click);
			// 
			// tabAutoConfig
			// 
			this.tabAutoConfig.Controls.Add(this.tbConfig);
			this.tabAutoConfig.Controls.Add(this.tbAotoConfig);
			this.tabAutoConfig.Controls.Add(this.tbData);
			this.tabAutoConfig.Controls.Add(this.tbResult);
			this.tabAutoConfig.Controls.Add(this.tbEvent);
			this.tabAutoConfig.Controls.Add(this.tbAbout);
			this.tabAutoConfig.Font = new System.Drawing.Font("Tahoma", 11F);
			this.tabAutoConfig.Location = new System.Drawing.Point(3, 3);
			this.tabAutoConfig.Name = "tabAutoConfig";
			this.tabAutoConfig.SelectedIndex = 0;
			this.tabAutoConfig.Size = new System.Drawing.Size(684, 353);
			this.tabAutoConfig.TabIndex = 21;
			// 
			// tbConfig
			// 
			this.tbConfig.Controls.Add(this.lbSLED);
			this.tbConfig.Controls.Add(this.txtSysRdy);
			this.tbConfig.Controls.Add(this.txtAutoConfig);
			this.tbConfig.Controls.Add(this.txtChecksum);
			this.tbConfig.Controls.Add(this.txtBaud);
			this.tbConfig.Controls.Add(this.txtAA);
			this.tbConfig.Controls.Add(this.lbAutoLED);
			this.tbConfig.Controls.Add(this.lbAddress);
			this.tbConfig.Controls.Add(this.lbBaudrate);
			this.tbConfig.Controls.Add(this.lbChecksum);
			this.tbConfig.Controls.Add(this.lbSysReady);
			this.tbConfig.Location = new System.Drawing.Point(4, 27);
			this.tbConfig.Name = "tbConfig";
			this.tbConfig.Size = new System.Drawing.Size(676, 309);
			this.tbConfig.Text = "System & LED status";
			// 
			// lbSLED
			// 
			this.lbSLED.Location = new System.Drawing.Point(270, 63);
			this.lbSLED.Name = "lbSLED";
			this.lbSLED.Size = new System.Drawing.Size(132, 20);
			this.lbSLED.Text = "Slot LED Status";
			// 
			// txtSysRdy
			// 
			this.txtSysRdy.BackColor = System.Drawing.Color.DarkSlateGray;
			this.txtSysRdy.Location = new System.Drawing.Point(123, 60);
			this.txtSysRdy.Name = "txtSysRdy";
			this.txtSysRdy.Size = new System.Drawing.Size(27, 23);
			this.txtSysRdy.TabIndex = 17;
			// 
			// txtAutoConfig
			// 
			this.txtAutoConfig.Location = new System.Drawing.Point(123, 126);
			this.txtAutoConfig.Name = "txtAutoConfig";
			this.txtAutoConfig.Size = new System.Drawing.Size(87, 23);
			this.txtAutoConfig.TabIndex = 16;
			// 
			// txtChecksum
			// 
			this.txtChecksum.BackColor = System.Drawing.Color.White;
			this.txtChecksum.Location = new System.Drawing.Point(123, 159);
			this.txtChecksum.Name = "txtChecksum";
			this.txtChecksum.Size = new System.Drawing.Size(87, 23);
			this.txtChecksum.TabIndex = 15;
			// 
			// txtBaud
			// 
			this.txtBaud.Location = new System.Drawing.Point(123, 193);
			this.txtBaud.Name = "txtBaud";
			this.txtBaud.Size = new System.Drawing.Size(87, 23);
			this.txtBaud.TabIndex = 14;
			// 
			// txtAA
			// 
			this.txtAA.Location = new System.Drawing.Point(123, 93);
			this.txtAA.Name = "txtAA";
			this.txtAA.Size = new System.Drawing.Size(87, 23);
			this.txtAA.TabIndex = 13;
			// 
			// lbAutoLED
			// 
			this.lbAutoLED.Location = new System.Drawing.Point(20, 127);
			this.lbAutoLED.Name = "lbAutoLED";
			this.lbAutoLED.Size = new System.Drawing.Size(97, 20);
			this.lbAutoLED.Text = "Auto Config.";
			// 
			// lbAddress
			// 
			this.lbAddress.Location = new System.Drawing.Point(20, 97);
			this.lbAddress.Name = "lbAddress";
			this.lbAddress.Size = new System.Drawing.Size(83, 20);
			this.lbAddress.Text = "Address";
			// 
			// lbBaudrate
			// 
			this.lbBaudrate.Location = new System.Drawing.Point(20, 196);
			this.lbBaudrate.Name = "lbBaudrate";
			this.lbBaudrate.Size = new System.Drawing.Size(83, 20);
			this.lbBaudrate.Text = "Baud rate";
			// 
			// lbChecksum
			// 
			this.lbChecksum.Location = new System.Drawing.Point(20, 160);
			this.lbChecksum.Name = "lbChecksum";
			this.lbChecksum.Size = new System.Drawing.Size(83, 20);
			this.lbChecksum.Text = "Checksum";
			// 
			// lbSysReady
			// 
			this.lbSysReady.Location = new System.Drawing.Point(20, 63);
			this.lbSysReady.Name = "lbSysReady";
			this.lbSysReady.Size = new System.Drawing.Size(68, 20);
			this.lbSysReady.Text = "S.RDY";
			// 
			// tbAotoConfig
			// 
			this.tbAotoConfig.Controls.Add(this.btnWriteTo87Pn);
			this.tbAotoConfig.Controls.Add(this.btnSetScanned);
			this.tbAotoConfig.Controls.Add(this.lbScanned);
			this.tbAotoConfig.Controls.Add(this.lbAutoStatus);
			this.tbAotoConfig.Controls.Add(this.lbSlotAA);
			this.tbAotoConfig.Controls.Add(this.lbConfigIO);
			this.tbAotoConfig.Location = new System.Drawing.Point(4, 27);
			this.tbAotoConfig.Name = "tbAotoConfig";
			this.tbAotoConfig.Size = new System.Drawing.Size(676, 322);
			this.tbAotoConfig.Text = "Auto Configuration";
			// 
			// lbScanned
			// 
			this.lbScanned.Font = new System.Drawing.Font("Tahoma", 11F);
			this.lbScanned.Location = new System.Drawing.Point(573, 9);
			this.lbScanned.Name = "lbScanned";
			this.lbScanned.Size = new System.Drawing.Size(100, 21);
			this.lbScanned.Text = "Scanned I/O";
			// 
			// lbAutoStatus
			// 
			this.lbAutoStatus.Font = new System.Drawing.Font("Tahoma", 11F);
			this.lbAutoStatus.Location = new System.Drawing.Point(215, 9);
			this.lbAutoStatus.Name = "lbAutoStatus";
			this.lbAutoStatus.Size = new System.Drawing.Size(197, 21);
			this.lbAutoStatus.Text = "Slot Configuration Status";
			// 
			// lbSlotAA
			// 
			this.lbSlotAA.Font = new System.Drawing.Font("Tahoma", 11F);
			this.lbSlotAA.Location = new System.Drawing.Point(112, 9);
			this.lbSlotAA.Name = "lbSlotAA";
			this.lbSlotAA.Size = new System.Drawing.Size(87, 21);
			this.lbSlotAA.Text = "Addr.[Hex]";
			// 
			// lbConfigIO
			// 
			this.lbConfigIO.Font = new System.Drawing.Font("Tahoma", 11F);
			this.lbConfigIO.Location = new System.Drawing.Point(8, 9);
			this.lbConfigIO.Name = "lbConfigIO";
			this.lbConfigIO.Size = new System.Drawing.Size(116, 21);
			this.lbConfigIO.Text = "Configued I/O";
			// 
			// tbData
			// 
			this.tbData.Controls.Add(this.lstConfigData);
			this.tbData.Location = new System.Drawing.Point(4, 27);
			this.tbData.Name = "tbData";
			this.tbData.Size = new System.Drawing.Size(676, 309);
			this.tbData.Text = "Configured Data";
			// 
			// lstConfigData
			// 
			this.lstConfigData.Location = new System.Drawing.Point(4, 4);
			this.lstConfigData.Name = "lstConfigData";
			this.lstConfigData.Size = new System.Drawing.Size(634, 306);
			this.lstConfigData.TabIndex = 0;
			// 
			// tbResult
			// 
			this.tbResult.Controls.Add(this.lstConfigResult);
			this.tbResult.Location = new System.Drawing.Point(4, 27);
			this.tbResult.Name = "tbResult";
			this.tbResult.Size = new System.Drawing.Size(676, 309);
			this.tbResult.Text = "Configured Result";
			// 
			// lstConfigResult
			// 
			this.lstConfigResult.Location = new System.Drawing.Point(4, 1);
			this.lstConfigResult.Name = "lstConfigResult";
			this.lstConfigResult.Size = new System.Drawing.Size(631, 306);
			this.lstConfigResult.TabIndex = 1;
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 27);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(676, 309);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(389, 281);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 120;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(7, 273);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(213, 23);
			this.btnSaveEvent.TabIndex = 119;
			this.btnSaveEvent.Text = "Save To path\\Log_Report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(635, 258);
			this.lstEvent.TabIndex = 118;
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(246, 273);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 23);
			this.btnClear.TabIndex = 117;
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 27);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(676, 309);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(3, 3);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(634, 306);
			this.lstAbout.TabIndex = 3;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 418);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(690, 24);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(7, 361);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(75, 36);
			this.btnExit.TabIndex = 56;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// pbConfig
			// 
			this.pbConfig.Location = new System.Drawing.Point(1, 405);
			this.pbConfig.Name = "pbConfig";
			this.pbConfig.Size = new System.Drawing.Size(654, 13);
			// 
			// openFDlg
			// 
			this.openFDlg.FileName = "openFileDialog1";
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// btnSaveConfig
			// 
			this.btnSaveConfig.Location = new System.Drawing.Point(88, 362);
			this.btnSaveConfig.Name = "btnSaveConfig";
			this.btnSaveConfig.Size = new System.Drawing.Size(188, 36);
			this.btnSaveConfig.TabIndex = 57;
			this.btnSaveConfig.Text = "Save configuration";
			this.btnSaveConfig.Click += new System.EventHandler(this.btnSaveConfig_Click);
			// 
			// btnSetScanned
			// 
			this.btnSetScanned.Location = new System.Drawing.Point(3, 293);
			this.btnSetScanned.Name = "btnSetScanned";
			this.btnSetScanned.Size = new System.Drawing.Size(121, 26);
			this.btnSetScanned.TabIndex = 58;
			this.btnSetScanned.Text = "Set As Scanned";
			this.btnSetScanned.Click += new System.EventHandler(this.btnSetScanned_Click);
			// 
			// btnWriteTo87Pn
			// 
			this.btnWriteTo87Pn.Location = new System.Drawing.Point(130, 293);
			this.btnWriteTo87Pn.Name = "btnWriteTo87Pn";
			this.btnWriteTo87Pn.Size = new System.Drawing.Size(120, 26);
			this.btnWriteTo87Pn.TabIndex = 59;
			this.btnWriteTo87Pn.Text = "Write To 87PN";
			this.btnWriteTo87Pn.Click += new System.EventHandler(this.btnWriteTo87Pn_Click);
			// 
			// frmRU
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(690, 442);
			this.Controls.Add(this.btnSaveConfig);
			this.Controls.Add(this.pbConfig);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.btnLoadConfig);
			this.Controls.Add(this.tabAutoConfig);
			this.Font = new System.Drawing.Font("Arial", 11F);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmRU";
			this.Text = "frmRU";
			this.Load += new System.EventHandler(this.frmRU_Load);
			this.Activated += new System.EventHandler(this.frmRU_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmRU_Closing);
			this.tabAutoConfig.ResumeLayout(false);
			this.tbConfig.ResumeLayout(false);
			this.tbAotoConfig.ResumeLayout(false);
			this.tbData.ResumeLayout(false);
			this.tbResult.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

        /// <summary>
        /// The constructor.
        /// </summary>
        public frmRU(CIO io, bool ifOffline)
        {
            // The name and version of the executing assembly are kept for the About list that
            // LoadVer fills.
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemNma = assem.GetName();

            assemName = assemNma.Name;
            assemVer = assemNma.Version.ToString();
            // Both handlers attach to static EventCenter events before any UI exists. They check
            // activated, so nothing is shown before activation. frmRU_Closing detaches them;
            // otherwise the static events would keep referencing this form after it closes.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

            // InitializeComponent has to run before InitUI, which places the new per-slot controls
            // relative to designer labels such as lbAddress and lbSLED.
            InitializeComponent();

            try
            {
                // The table is filled before any slot is read, because WriteConfig and
                // LoadSlotConfigCmd index it by gIO.useBaudrate.
                for (short i = 0; i < extraTimeout.Length; i++)
                    extraTimeout[i] = (short)(2000 - i * 100);

                // The unit CIO is stored first because the title, the slot count and every slot's
                // address and serial settings come from it.
                gIO = io;
                this.Text = gIO.module.ID;
                // Convert.ToInt16 on the last character throws FormatException when that character
                // is not a digit. The catch below then raises "Init UI failed", and the per-slot
                // arrays and controls stay null.
                slotCount = Convert.ToInt16(gIO.module.ID.Substring(gIO.module.ID.Length - 1, 1));
                // Every per-slot array is sized from slotCount here. InitUI and all per-slot loops
                // rely on the arrays having the same length.
                currentSlotFirmV = new uint[slotCount];
                currentSlotID = new string[slotCount];
                configEEPSlotID = new string[slotCount];
                configEEPSlotFirmV = new uint[slotCount];
                wantConfigSlotID = new string[slotCount];
                wantConfigSlotFirmV = new uint[slotCount];
                slotConfigStatus = new short[slotCount];
                slotCmdList = new List<string>[slotCount];

                // Each slot starts with a fresh offline CIO whose address is the unit address plus
                // the slot plus one.
                offIO = new CIO[slotCount];
                for (short i = 0; i < slotCount; i++)
                    offIO[i] = NewSlotIO(i);
                // LoadVer, InitUI and ConfigID run only after the arrays exist. InitUI needs
                // slotCount and gIO.netAddress, and frmRU_Load later selects entries in the combo
                // boxes InitUI creates.
                LoadVer();
                InitUI();
                ConfigID();
            }
            catch (Exception ex)
            {
                // Any failure in this block is raised through EventCenter. This form's handlers
                // ignore it because activated is still false, so the form still opens.
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        
        /// <summary>
        /// The method handles the set as scanned button.
        /// </summary>
        private void btnSetScanned_Click(object sender, EventArgs e)
		{
            // For each slot, the scanned module name in lbScanIO (set by GetSlotData) becomes the
            // wanted selection when the combo box lists it.
            bool found = false;
            for (short i = 0; i < slotCount; i++)
            {
                found = false;
                // Linear, case-sensitive search of the combo items for the scanned text. "Empty"
                // is found only if the item list contains it.
                foreach (string str in cboConfigID[i].Items)
                {
                    if (str == lbScanIO[i].Text)
                    {
                        found = true;
                        break;
                    }
                }
                // A slot whose scanned name is not in the list keeps its current selection, and an
                // error is raised for that slot. Other slots are still processed.
                if (found)
                {
                    cboConfigID[i].Text = lbScanIO[i].Text;

                    string selectID = cboConfigID[i].Text;
                    // Nothing is reloaded when the offline CIO already carries this ID, so
                    // pressing the button twice does no extra work.
                    if (offIO[i].module.ID != selectID)
                    {
                        // This "Empty" path removes the slot from OffLineIO and marks it for
                        // clearing. It leaves offIO and slotCmdList as they were.
                        if (selectID == "Empty")
                        {
                            wantConfigSlotID[i] = "Empty";
                            OffLineIO.RemoveOfflineIO(i);
                        }
                        else
                        {
                            // Order matters here. The ID is set first so that LoadModuleINI loads
                            // that module's settings into the slot CIO. GetOffLineIO then builds
                            // the slot's default commands, and only after that is the list taken
                            // into slotCmdList.
                            offIO[i].module.ID = selectID;
                            bool b = Document.LoadModuleINI(offIO[i].module.ID, ref offIO[i]);
                            OffLineIO.GetOffLineIO(offIO[i]);
                            slotCmdList[i] = OffLineIO.AutoConfigCmd[i];
                            wantConfigSlotID[i] = offIO[i].module.ID;
                        }
                    }
                }
                else EventCenter.Raise("Set As Scanned Error", lbScanIO[i].Text + " is not in the support list");
            }
		}

        /// <summary>
        /// A slot's offline CIO, with the unit's serial settings copied.
        /// </summary>
        private CIO NewSlotIO(short slot)
        {
            // The new CIO is marked offline with module type -1 and firmware "0", so it describes
            // a slot with no module chosen yet.
            CIO io = new CIO();
            io.slotLocate = slot;
            io.isOffline = true;
            io.module.moduleType = -1;
            // Slot modules take consecutive addresses after the unit. A unit at 0x10 gives slot 0
            // the address 0x11 and slot 3 the address 0x14.
            io.netAddress = (short)(gIO.netAddress + slot + 1);
            // Serial settings are copied from the unit, so commands built for the slot carry the
            // same baud rate, parity, data and stop bits, protocol and checksum.
            io.useBaudrate = gIO.useBaudrate;
            io.useParity = gIO.useParity;
            io.useDataBit = gIO.useDataBit;
            io.useStopBit = gIO.useStopBit;
            io.useProtocol = gIO.useProtocol;
            io.useChecksum = gIO.useChecksum;
            io.module.Firmware = "0";
            return io;
        }

        /// <summary>
        /// The method handles combo box selection changed.
        /// </summary>
        private void OnSelectIOChanged(object sender, EventArgs e)
        {
            // Ignored until activation, so selections made while loading rebuild nothing.
            if (activated)
            {
                // InitUI set the Tag to the slot index as a boxed int, hence the conversion.
                short slot = (short)Convert.ToInt16(((ComboBox)sender).Tag);
                string selectID = cboConfigID[slot].Text;

                // Choosing "Empty" clears the slot in OffLineIO and takes the list OffLineIO then
                // holds for that slot. This happens before the offline CIO is replaced.
                if (selectID == "Empty")
                {
                    wantConfigSlotID[slot] = "Empty";
                    OffLineIO.RemoveOfflineIO(slot);
                    slotCmdList[slot] = OffLineIO.AutoConfigCmd[slot];
                    // Choosing "Empty" replaces the offline CIO with a fresh one, as the constructor made it.
                    offIO[slot] = NewSlotIO(slot);
                }
                else
                {
                    // Reselecting the ID the slot already carries does nothing, which also absorbs
                    // repeated change events for the same entry.
                    if (offIO[slot].module.ID != selectID)
                    {
                        // Same sequence as in btnSetScanned_Click: set the ID, load the module
                        // INI, build the default commands, adopt them, then record the wanted ID.
                        offIO[slot].module.ID = selectID;
                        bool b = Document.LoadModuleINI(offIO[slot].module.ID, ref offIO[slot]);
                        OffLineIO.GetOffLineIO(offIO[slot]);
                        slotCmdList[slot] = OffLineIO.AutoConfigCmd[slot];
                        wantConfigSlotID[slot] = offIO[slot].module.ID;
                    }
                }
            }
        }

        /// <summary>
        /// The method handles the configure button.
        /// </summary>
        private void OnConfigureIO(object sender, EventArgs e)
        {
            // Runs without the activated check. The slot comes from the button's Tag. The ID in
            // the same row's combo box is loaded into the offline CIO only when it differs from
            // what the CIO holds.
            short slot = Convert.ToInt16(((Button)sender).Tag);
            string selectID = cboConfigID[slot].Text;
            if (offIO[slot].module.ID != selectID)
            {
                offIO[slot].module.ID = selectID;
                bool b = Document.LoadModuleINI(offIO[slot].module.ID, ref offIO[slot]);
            }

            // The module's library is loaded from the system\ioLib folder under the application
            // path, named by the moduleDLL value the INI supplied. The default commands are
            // rebuilt only after that.
            try
            {
                Utility.LoadIO(Platform.GetAppPath() + "\\system\\ioLib\\" + offIO[slot].module.moduleDLL + ".dll", offIO[slot], true);
                OffLineIO.GetOffLineIO(offIO[slot]);
                slotCmdList[slot] = OffLineIO.AutoConfigCmd[slot];
                // The first command's leading four characters are replaced by "25" and the slot
                // address in two hex digits, so slot 0 gives "2501" and slot 10 gives "250B".
                // Characters from index 4 on are kept. A command shorter than four characters, or
                // an empty list, throws here and is caught below.
                slotCmdList[slot][0] = "25" + string.Format("{0:X2}", slot + 1) + slotCmdList[slot][0].Substring(4);

                // TT is read from characters 4–5 as hex, and FF from characters 8–9 keeping only
                // the low two bits. For example, "51" gives TT 0x51, and "06" gives 6 & 3 = 2.
                // WriteConfig checks TT when deciding how many commands to send.
                offIO[slot].TT = System.Convert.ToByte(slotCmdList[slot][0].Substring(4, 2), 16);
                offIO[slot].FF = (byte)(System.Convert.ToByte(slotCmdList[slot][0].Substring(8, 2), 16) & 3);
                // Recorded last, so a failure in any earlier step leaves the slot's previous
                // target in place.
                wantConfigSlotID[slot] = offIO[slot].module.ID;
            }
            catch (Exception ex)
            {
                // Failures are raised through EventCenter with the module ID in the title.
                EventCenter.Raise(ex.Message, "Load " + offIO[slot].module.ID + "ConfigIO");
            }
        }

        /// <summary>
        /// The method handles the write to 87PN button.
        /// </summary>
        private void btnWriteTo87Pn_Click(object sender, EventArgs e)
		{
            // Writing starts only from this button, and from btnLoadConfig_Click after a file has
            // been parsed.
            WriteConfig();
		}

        /// <summary>
        /// The method writes the wanted slot configuration to 87PN.
        /// </summary>
        private void WriteConfig()
        {
            // tmpStr builds the per-slot result line, and tmpStr1 collects that slot's error
            // lines. An empty tmpStr1 at the end of a pass means the slot succeeded.
            string tmpStr = string.Empty;
            string tmpStr1 = string.Empty;
            bool bDoNextSlot = false;
            bool bDoCMDStep = false;
            short r = 0;
            short s = 0;
            short rtn = 0;
            short timeOut = gIO.useTimeout;
            // aa starts as Yes. A slot whose read-back ID already equals its wanted ID therefore
            // skips the prompt and still has its command list written.
            DialogResult aa = DialogResult.Yes;
            // This method runs on the UI thread. When it is reached from a click that RunMonitor's
            // DoEvents dispatched, that loop is suspended until this returns. wasRunning records
            // whether such a loop exists, so one is started at the end only if none was running.
            bool wasRunning = runFlag;

            try
            {
                // runFlag and the timer are turned off while writing. They are switched back on
                // after the loop, even when an exception was caught.
                runFlag = false;
                timer1.Enabled = false;
                // Both result lists are cleared. LoadSlotConfigCmd appends read-back lines to
                // lstConfigData for each slot that reads back with a valid ID.
                lstConfigData.Items.Clear();
                lstConfigResult.Items.Clear();

                {
                    CmdDebug cmdDebug;
                    // Slots are handled strictly in order. Each pass ends with a two-second pause
                    // and a read-back of that slot.
                    for (short k = 0; k < slotCount; k++)
                    {
                        aa = DialogResult.Yes;
                        bDoCMDStep = false;

                        // Progress is tracked per slot: the bar is reset here and advanced once
                        // for each command sent.
                        pbConfig.Value = 0;
                        tmpStr1 = "";
                        tmpStr = "Slot " + k.ToString() + "  .......";

                        // Writes use 5 retries and the longer per-baud timeout. Both are put back
                        // to 1 retry and the saved timeout at the end of each slot's pass. If an
                        // exception escapes partway, the catch below restores them.
                        gIO.retry = 5;
                        timeOut = gIO.useTimeout;
                        gIO.useTimeout = extraTimeout[gIO.useBaudrate];
                        // A slot is prompted only when its wanted ID differs from the read-back
                        // ID. The empty branch leaves aa as Yes.
                        if (configEEPSlotID[k] == wantConfigSlotID[k])
                        {
                        }
                        else
                        {
                            string msg;
                            // Answering No skips both the ID write and the command write for this
                            // slot. The slot is still reread after the pause.
                            msg = string.Format("Write {0} to 87PN ?", wantConfigSlotID[k]);
                            aa = MessageBox.Show(msg, "Waring at slot " + k.ToString(), MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);

                            if (aa == DialogResult.Yes)
                            {
                                cmdDebug = new CmdDebug("WriteSlotEEPID_" + k.ToString());

                                // Clearing a slot writes a single-space ID, sets the command count
                                // to 0, and pulses the start flag to 1 and back to 0. Because " "
                                // is shorter than five characters, the command step below is
                                // skipped. The single space is also the value LoadSlotEEPData
                                // stores for a one-character reply.
                                if (wantConfigSlotID[k] == "Empty")
                                {
                                    OffLineIO.RemoveOfflineIO(k);
                                    wantConfigSlotID[k] = " ";
                                    r = RU87Protocol.WriteSlotEEPID(gIO, ref cmdDebug, k, wantConfigSlotID[k]);

                                    cmdDebug = new CmdDebug("SetHotSwapSlotCmdCnt_" + k.ToString());
                                    s = RU87Protocol.SetHotSwapSlotCmdCnt(gIO, ref cmdDebug, k, 0);

                                    cmdDebug = new CmdDebug("SetHotSwapSlotCmdFlag" + k.ToString());
                                    r = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmdDebug, k, 1);
                                    r = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmdDebug, k, 0);
                                }
                                else
                                {
                                    // The ID and firmware writes are both attempted, even when the
                                    // ID write fails.
                                    r = RU87Protocol.WriteSlotEEPID(gIO, ref cmdDebug, k, wantConfigSlotID[k]);
                                    if (r != 0)
                                    {
                                        tmpStr1 += "Write module ID to CPU failed at slot " + k.ToString() + "\n";
                                        // bDoCMDStep is cleared at the start of each slot. After
                                        // an ID or firmware write failure, the command list is
                                        // skipped for this slot only.
                                        bDoCMDStep = true;
                                    }

                                    r = RU87Protocol.SetEEPSlotFirm(gIO, ref cmdDebug, k, wantConfigSlotFirmV[k]);
                                    if (r != 0)
                                    {
                                        tmpStr1 += "Write module Firmware to CPU failed at slot " + k.ToString() + "\n";
                                        bDoCMDStep = true;
                                    }
                                }
                            }
                            else
                            {
                                // Declining shows a bare confirmation box. aa is now No, so the
                                // command block below is skipped for this slot.
                                MessageBox.Show("No");
                            }
                        }

                        if (aa == DialogResult.Yes)
                        {
                            // Commands are sent only for IDs of at least five characters. This
                            // excludes the single-space value used for cleared and unset slots.
                            if ((!bDoCMDStep) && (wantConfigSlotID[k].Length >= 5))
                            {
                                // An empty list sends nothing at all: no count of zero and no
                                // start or stop flags.
                                if (slotCmdList[k].Count > 0)
                                {
                                    pbConfig.Maximum = slotCmdList[k].Count;
                                    int i = 0;
                                    cmdDebug = new CmdDebug("SetHotSwapSlotCmdCnt_" + k.ToString());
                                    // One module ID is special-cased. When its TT is 0x51, the
                                    // count written is 4 instead of the list length, and the send
                                    // loop below stops after the fourth command. A 20-entry list
                                    // therefore sends count 4 and commands 0 to 3.
                                    if ((offIO[k].module.ID == "87082") && (offIO[k].TT == 0x51))
                                    {
                                        s = RU87Protocol.SetHotSwapSlotCmdCnt(gIO, ref cmdDebug, k, 4);
                                    }
                                    else
                                    {
                                        s = RU87Protocol.SetHotSwapSlotCmdCnt(gIO, ref cmdDebug, k, (ushort)(slotCmdList[k].Count));
                                    }
                                    // When the count write fails, the start/stop flags are pulsed
                                    // and the slot loop ends. The retry and timeout are put back
                                    // here, and the runFlag/timer restore at the end of the method
                                    // still runs.
                                    if (s != 0)
                                    {
                                        tmpStr1 += "Write command count failed at slot " + k.ToString() + "\n";

                                        cmdDebug = new CmdDebug("SetHotSwapSlotCmdStartFlag_" + k.ToString());
                                        r = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmdDebug, k, 1);

                                        cmdDebug = new CmdDebug("SetHotSwapSlotCmdStopFlag_" + k.ToString());
                                        r = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmdDebug, k, 0);
                                        gIO.retry = 1;
                                        gIO.useTimeout = timeOut;
                                        break;
                                    }

                                    // The order for each slot is count, start flag, each command,
                                    // stop flag. A failed start flag is logged, but the commands
                                    // are still sent.
                                    cmdDebug = new CmdDebug("SetHotSwapSlotCmdStartFlag_" + k.ToString());
                                    r = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmdDebug, k, 1);
                                    if (r != 0)
                                        tmpStr1 += "Start command flag failed at slot " + k.ToString() + "\n";


                                    // Every command is sent with the same 0 argument. A failed
                                    // command is logged by its position, and the loop continues
                                    // with the next one.
                                    foreach (string cmdStr in slotCmdList[k])
                                    {
                                        cmdDebug = new CmdDebug("SetHotSwapSlotCmd_" + k.ToString() + "_" + i.ToString());
                                        rtn = RU87Protocol.SetHotSwapSlotCmd(gIO, ref cmdDebug, k, 0, cmdStr);
                                        if (rtn != 0)
                                        {
                                            tmpStr1 += "Write " + i.ToString() + " command failed at slot " + k.ToString() + "\n";
                                        }
                                        // i is incremented before it drives the progress bar, so
                                        // after the last command the bar reaches its Maximum.
                                        i++;
                                        pbConfig.Value = i;
                                        // This cutoff mirrors the count of 4 written above for the
                                        // same condition.
                                        if ((offIO[k].module.ID == "87082") && (offIO[k].TT == 0x51))
                                        {
                                            if (i == 4)
                                            {
                                                break;
                                            }
                                        }
                                    }

                                    // The stop flag is cleared even when individual commands
                                    // failed.
                                    cmdDebug = new CmdDebug("SetHotSwapSlotCmdStopFlag_" + k.ToString());
                                    r = RU87Protocol.SetHotSwapSlotCmdFlag(gIO, ref cmdDebug, k, 0);
                                    if (r != 0)
                                        tmpStr1 += "Stop command flag failed at slot " + k.ToString() + "\n";
                                }
                            }
                        }

                        // A clean slot adds "Slot k  .......OK". Otherwise the collected error
                        // lines come first, then "Slot k  .......Failed", then the separator line.
                        if (tmpStr1 == string.Empty)
                        {
                            tmpStr += "OK \n";
                            lstConfigResult.Items.Add(tmpStr);
                        }
                        else
                        {	// ERROR MESSAGE
                            tmpStr += "Failed \n";
                            lstConfigResult.Items.Add(tmpStr1);
                            lstConfigResult.Items.Add(tmpStr);
                        }
                        lstConfigResult.Items.Add("*****************************************************\n");

                        // The sleep blocks the UI thread for two seconds per slot without pumping
                        // messages. A pass over eight slots therefore freezes the window for at
                        // least sixteen seconds.
                        System.Threading.Thread.Sleep(2000);
                        // The slot is reread while retry is still 5 and the timeout is still
                        // extended. The combo box, offline CIO and command list then show what the
                        // unit now holds.
                        LoadSlotEEPData(k);
                        // Restored after the reread because LoadSlotConfigCmd sets retry to 1
                        // itself and puts back the timeout it found, which here is the extended
                        // one.
                        gIO.retry = 1;
                        gIO.useTimeout = timeOut;
                    }
                }
            }
            catch (Exception ex)
            {
                // On an exception, retry and timeout are restored and the remaining slots are not
                // processed. The method then falls through to restart monitoring.
                gIO.retry = 1;
                gIO.useTimeout = timeOut;
                EventCenter.Raise(ex.Message, "Exception at WriteConfig");
            }

            runFlag = true;
            timer1.Enabled = true;
            // When no monitoring loop was active, this call starts one. It does not return until
            // runFlag is cleared, for example by Exit or by closing.
            if (!wasRunning)
                RunMonitor();
        }

        /// <summary>
        /// The method loads slot EEPROM data.
        /// </summary>
        private void LoadData()
        {
            // Reads every slot's stored ID and commands in slot order. frmRU_Load calls it once,
            // while activated is still false.
            for (short slot = 0; slot < slotCount; slot++)
            {
                LoadSlotEEPData(slot);
            }
        }

        /// <summary>
        /// The method loads slot EEPROM data.
        /// </summary>
        /// <param name="slot">slot number</param>
        private void LoadSlotEEPData(short slot)
        {
            short rtn = 0;
            CmdDebug cmdDebug = new CmdDebug("GetSlotEEPID_" + slot.ToString());
            string recData = string.Empty;
            // Requests the module ID stored for this slot. A nonzero return leaves every per-slot
            // value untouched.
            rtn = RU87Protocol.GetSlotEEPID(gIO, ref cmdDebug, slot, ref recData);

            if (rtn == 0)
            {
                // The reply length selects the case. More than 8 characters, or 2 to 4, shows the
                // raw command, reply and data in a box and changes nothing. Exactly 1 means
                // nothing is stored. 5 to 8 is treated as a module ID. An empty reply fails both
                // tests and goes to the ID branch.
                if ((recData.Length > 8) || (recData.Length < 5 && recData.Length > 1))
                {
                    MessageBox.Show(cmdDebug.cmd + "  " + cmdDebug.rec + " " + recData, "error");
                }
                else if (recData.Length == 1)
                {
                    // Selects the first combo entry and sets both the read-back and wanted IDs to
                    // a single space, so WriteConfig sees no difference for this slot.
                    cboConfigID[slot].SelectedIndex = 0;
                    configEEPSlotID[slot] = " ";
                    wantConfigSlotID[slot] = " ";
                }
                else
                {	// 5~8
                    // Only IDs found in the combo list are accepted. FindConfigIO both selects the
                    // entry and reports an unsupported ID.
                    if (FindConfigIO(slot, recData))
                    {
                        // Setting both the read-back and wanted ID to the reply means WriteConfig
                        // will not prompt for this slot until the user picks another module.
                        configEEPSlotID[slot] = recData;
                        wantConfigSlotID[slot] = recData;
                        offIO[slot].module.ID = recData;
                        // The offline CIO is reloaded for the stored module before
                        // LoadSlotConfigCmd runs, which starts from the default commands OffLineIO
                        // builds here.
                        bool b = Document.LoadModuleINI(offIO[slot].module.ID, ref offIO[slot]);
                        OffLineIO.GetOffLineIO(offIO[slot]);
                        LoadSlotConfigCmd(slot);
                    }
                }
            }
        }

        /// <summary>
        /// The method finds io.
        /// </summary>
        private bool FindConfigIO(short slot, string name)
        {
            // Exact, case-sensitive search. The first match is selected, which raises
            // SelectedIndexChanged when the index changes; OnSelectIOChanged acts on it only when
            // activated is true.
            bool isFind = false;
            for (int i = 0; i < cboConfigID[slot].Items.Count; i++)
            {
                if ((string)cboConfigID[slot].Items[i] == name)
                {
                    cboConfigID[slot].SelectedIndex = i;
                    isFind = true;
                    break;
                }
            }
            // An unsupported ID is reported in a message box, and the method returns false with
            // the previous selection kept.
            if (!isFind)
                MessageBox.Show(name + " is not supported", "Not support error");
            return isFind;
        }

        /// <summary>
        /// The method loads slot configuration command.
        /// </summary>
        private void LoadSlotConfigCmd(short slot)
        {
            // Set after a failed read so that the next successful read calls Set87PContinous(1)
            // again.
            bool doRestart87P = false;
            short rtn = 0;
            short s = 0;
            ushort rcdCount = 0;
            // Text for the ok code returned with each command. ok must be 0 to 5; any other value
            // indexes past this array and throws IndexOutOfRangeException to the caller's handler.
            string[] rtnStatus =
						{ "OK",
						  "Failed",
						  "No Response",
						  "Not Executed",
						  "Not support",
						  "Checksum error"};
            CmdDebug cmdDebug = new CmdDebug("GetHotSwapSlotCmdCnt_" + slot.ToString());
            short timeOut = 0;
            string line = string.Empty;

            // The number of commands the unit holds for this slot decides how many are read. A
            // failed count read leaves slotCmdList unchanged.
            rtn = RU87Protocol.GetHotSwapSlotCmdCnt(gIO, ref cmdDebug, slot, ref rcdCount);
            if (rtn == 0)
            {
                // The list is rebuilt as a new copy of OffLineIO's default commands for the slot,
                // and the first rcdCount entries are then overwritten with what the unit returns.
                // The defaults must hold at least rcdCount entries: with 10 defaults and a count
                // of 12, storing the 11th read throws ArgumentOutOfRangeException.
                slotCmdList[slot] = new List<string>();
                foreach (string str in OffLineIO.AutoConfigCmd[slot])
                    slotCmdList[slot].Add(str);

                // Commands are numbered from 1 on the unit and stored at i - 1 in the list. A
                // count of 0 skips the loop and keeps the defaults.
                for (ushort i = 1; i <= rcdCount; i++)
                {
                    // Set87PContinous(0) is sent before the first read. It is set to 1 after the
                    // first successful read, and back to 0 after any failed read until a later
                    // read succeeds.
                    if (i == 1)
                    {
                        cmdDebug = new CmdDebug("Set" + slot.ToString() + " 87PContinous as 0 begin");
                        s = RU87Protocol.Set87PContinous(gIO, ref cmdDebug, 0);
                    }
                    string rtnStr = string.Empty;
                    short ok = 0;
                    byte modeCmdRsp = 0;
                    short type = 0;
                    // Each read gets 5 retries and the extended timeout for the current baud
                    // index, both restored at the end of the iteration. The timeout saved is
                    // whatever was in force, which inside WriteConfig is already the extended
                    // value.
                    gIO.retry = 5;
                    timeOut = gIO.useTimeout;
                    gIO.useTimeout = extraTimeout[gIO.useBaudrate];
                    cmdDebug = new CmdDebug("Get" + slot.ToString() + " HotSwapSlotCMD " + i.ToString());
                    rtn = RU87Protocol.GetHotSwapSlotCMD(gIO, ref cmdDebug, slot, (short)i, ref ok, ref rtnStr, ref modeCmdRsp, ref type);
                    if (rtn == 0)
                    {
                        if (i == 1)
                        {
                            cmdDebug = new CmdDebug("Set" + slot.ToString() + " 87PContinous as 1");
                            s = RU87Protocol.Set87PContinous(gIO, ref cmdDebug, 1);
                        }
                        else
                        {
                            if (doRestart87P)
                            {
                                cmdDebug = new CmdDebug("Set" + slot.ToString() + " 87PContinous as 1 again");
                                s = RU87Protocol.Set87PContinous(gIO, ref cmdDebug, 1);
                                doRestart87P = false;
                            }
                        }
                        // For slot 2, command 3 with text X and ok 0, the line reads
                        // "S[2][3]Cmd[X],[OK]". A failed read shows ERROR and NO DATA instead.
                        line = string.Format("S[{0}][{1}]Cmd[{2}],[{3}]", 
                            slot, i, rtnStr, rtnStatus[ok]);
                    }
                    else
                    {
                        cmdDebug = new CmdDebug("Set" + slot.ToString() + " 87PContinous as 0 end");
                        s = RU87Protocol.Set87PContinous(gIO, ref cmdDebug, 0);
                        doRestart87P = true;
                        line = string.Format("S[{0}][{1}]Cmd[{2}],[{3}]", 
                            slot, i, "ERROR", "NO DATA");
                    }

                    // Lines go to lstConfigData, whose tab page frmRU_Load removes from the tab
                    // control.
                    lstConfigData.Items.Add(line);
                    // A failed read stores the empty rtnStr at this position, replacing the
                    // default command.
                    slotCmdList[slot][i-1] = rtnStr;
                    gIO.retry = 1;
                    gIO.useTimeout = timeOut;
                }

                if (slotCmdList[slot].Count>0)
                {
                    // Same first-command rewrite as in OnConfigureIO: "25" and the slot address in
                    // two hex digits, such as "2503" for slot 2. TT and FF are then taken from the
                    // rewritten string.
                    slotCmdList[slot][0] = "25" + string.Format("{0:X2}", slot + 1) + slotCmdList[slot][0].Substring(4);
                    offIO[slot].TT = System.Convert.ToByte(slotCmdList[slot][0].Substring(4, 2), 16);
                    offIO[slot].FF = (byte)(System.Convert.ToByte(slotCmdList[slot][0].Substring(8, 2), 16) & 3);
                    // The merged list is passed to OffLineIO.UpdateConfigCmd together with the
                    // slot's offline CIO.
                    OffLineIO.UpdateConfigCmd(offIO[slot], slotCmdList[slot]);
                }
            }
        }

        /// <summary>
        /// The methods handles the load configuration button.
        /// </summary>
        private void btnLoadConfig_Click(object sender, EventArgs e)
		{
            // GetConfigStatus disables this button when the most recently polled slot reports a
            // status of 0x80 or more. A new dialog replaces the designer one on each click and
            // starts in Document.autoConfigPath.
            openFDlg = new OpenFileDialog();
            openFDlg.InitialDirectory = Document.autoConfigPath;
            openFDlg.Filter = "INI files (*.ini)|*.INI";

            if (openFDlg.ShowDialog() == DialogResult.OK)
            {
                string fileName = openFDlg.FileName;
                int pos = 0;
                bool bFindSection = false;
                bool[] findSlot = new bool[8];
                // The chosen path is split at the last backslash into folder and file name for
                // Log. For example, "dir\cfg.ini" gives the folder "dir\" and the file "cfg.ini".
                string[] sData = fileName.Split('\\');
                string pFile = sData[sData.Length - 1];
                string appPath = fileName.Substring(0, fileName.Length - pFile.Length);

                Log logFile = new Log(appPath, pFile);
                // All lines are read up front, and the parse below walks them once as a small
                // state machine.
                List<string> configData = logFile.ReadAll(-1, ',', 0, false);

                // bFindSection is set by "[SYSTEM]" and cleared by the next line containing UNIT;
                // findSlot marks the slot section being read. Each line goes to the active slot
                // block before it is tested as a header. A header line is therefore seen by the
                // previous slot and ignored, because its key is neither ID nor starts with C.
                foreach (string str in configData)
                {
                    if (bFindSection)
                    {
                        // The UNIT check runs only inside the [SYSTEM] section, and IndexOf
                        // matches UNIT anywhere in the line.
                        if (str.IndexOf("UNIT") >= 0)
                        {
                            bFindSection = false;
                            string[] unitInfo = str.Split('=');
                            // The value after '=' must equal the part of the unit's ID after its
                            // first '-', which is the text btnSaveConfig_Click writes. On a
                            // mismatch the method returns before any slot state is changed.
                            string[] idInfo = gIO.module.ID.Split('-');
                            if (unitInfo[1].Trim() != idInfo[1].TrimStart(' '))
                            {
                                MessageBox.Show("Invalid auto configuration ini file", "File format error");
                                return;
                            }

                            // All targets are reset only after the unit matches: wanted IDs to a
                            // single space, firmware to 0, command lists emptied. Slots missing
                            // from the file therefore end up with nothing to write.
                            for (short i = 0; i < slotCount; i++)
                            {
                                wantConfigSlotID[i] = " ";
                                wantConfigSlotFirmV[i] = 0;
                                if (slotCmdList[i] != null)
                                    slotCmdList[i].Clear();
                                else
                                    slotCmdList[i] = new List<string>();
                            }
                        }
                    }
                    // Inside a slot section, an ID key sets the wanted ID, and any key beginning
                    // with C appends its value to that slot's commands in file order. Other keys,
                    // such as TOTAL and Firmware, are ignored.
                    if (findSlot[0])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            // Values keep trailing spaces because only TrimStart is applied.
                            wantConfigSlotID[0] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[0].Add(strData[1].TrimStart(' '));
                        }
                    }
                    if (findSlot[1])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            wantConfigSlotID[1] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[1].Add(strData[1].TrimStart(' '));
                        }
                    }
                    if (findSlot[2])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            wantConfigSlotID[2] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[2].Add(strData[1].TrimStart(' '));
                        }
                    }
                    if (findSlot[3])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            wantConfigSlotID[3] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[3].Add(strData[1].TrimStart(' '));
                        }
                    }
                    if (findSlot[4])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            wantConfigSlotID[4] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[4].Add(strData[1].TrimStart(' '));
                        }
                    }
                    if (findSlot[5])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            wantConfigSlotID[5] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[5].Add(strData[1].TrimStart(' '));
                        }
                    }
                    if (findSlot[6])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            wantConfigSlotID[6] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[6].Add(strData[1].TrimStart(' '));
                        }
                    }
                    if (findSlot[7])
                    {
                        string[] strData = str.Split('=');
                        if (strData[0].Trim() == "ID")
                        {
                            wantConfigSlotID[7] = strData[1].TrimStart(' ');
                        }
                        else if (strData[0].Substring(0, 1) == "C")
                        {
                            slotCmdList[7].Add(strData[1].TrimStart(' '));
                        }
                    }
                    // Section headers are matched as whole lines, so "[Slot0 Comments]" and the
                    // other comment sections do not switch slots. btnSaveConfig_Click writes every
                    // comment section before the first "[Slot0]". In files it writes, comment keys
                    // that begin with C, such as CHANNEL_ENABLE_STATUS, are therefore not taken as
                    // commands.
                    if (str == "[SYSTEM]")
                    {
                        bFindSection = true;
                    }
                    else if (str == "[Slot0]")
                        findSlot[0] = true;
                    else if (str == "[Slot1]")
                    {
                        // Each slot header ends only the previous slot's section, so sections are
                        // expected in order from [Slot0] to [Slot7]. A header out of order leaves
                        // two flags set, and both slots receive the same lines.
                        findSlot[0] = false;
                        findSlot[1] = true;
                    }
                    else if (str == "[Slot2]")
                    {
                        findSlot[1] = false;
                        findSlot[2] = true;
                    }
                    else if (str == "[Slot3]")
                    {
                        findSlot[2] = false;
                        findSlot[3] = true;
                    }
                    else if (str == "[Slot4]")
                    {
                        findSlot[3] = false;
                        findSlot[4] = true;
                    }
                    else if (str == "[Slot5]")
                    {
                        findSlot[4] = false;
                        findSlot[5] = true;
                    }
                    else if (str == "[Slot6]")
                    {
                        findSlot[5] = false;
                        findSlot[6] = true;
                    }
                    else if (str == "[Slot7]")
                    {
                        findSlot[6] = false;
                        findSlot[7] = true;
                    }
                }

                // After parsing, each slot's offline CIO is loaded for its wanted ID. When the
                // file supplied commands, OffLineIO receives them in place of the defaults.
                // WriteConfig then prompts and writes slot by slot.
                for (pos = 0; pos < slotCount; pos++)
                {
                    offIO[pos].module.ID = wantConfigSlotID[pos];
                    bool b = Document.LoadModuleINI(offIO[pos].module.ID, ref offIO[pos]);
                    OffLineIO.GetOffLineIO(offIO[pos]);
                    if (slotCmdList[pos].Count > 0)
                        OffLineIO.UpdateConfigCmd(offIO[pos], slotCmdList[pos]);
                }

                WriteConfig();
            }
		}

		/// <summary>
		/// Fills the About list with this assembly's name and version and the versions reported by
		/// IOModule, Utility and Protocol.
		/// </summary>
		private void LoadVer()
		{
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("IOModule.dll Version :" + IOModule.GetVersion());
            lstAbout.Items.Add("Utility.dll Version :" + Utility.GetVersion());
            lstAbout.Items.Add("Protocol.dll Version :" + Protocol.GetVersion());
		}

        /// <summary>
        /// Unit firmware as an integer from Utility.ToFirmware. It is compared against 0xA302 to
        /// decide whether the reset-time calls are made, and shown as four hex digits in the title.
        /// </summary>
        public int Firmware
        {
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }

        /// <summary>
        /// Unit ID, used as the window title prefix and passed to EventCenter.ActivatedEvent.
        /// </summary>
        public string ID
        {
            get { return gIO.module.ID; }
        }

		/// <summary>
		/// runFlag and activated are cleared before Close. The RunMonitor loop then ends after its
		/// current pass, and no event boxes appear while the form closes.
		/// </summary>
		private void btnExit_Click(object sender, EventArgs e)
		{
            runFlag = false;
            activated = false;
			this.Close();
		}

		private void frmRU_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			short rtn = 0;
			short OK = 0;

            // Stops the blink timer. This handler never sets e.Cancel, so the close always
            // proceeds.
            timer1.Enabled = false;

			// On firmware 0xA302 or later, the reset time saved in frmRU_Load is written back,
			// then read again and compared. A failed write or a different value is reported, but
			// the form still closes.
			if(Firmware >= 0xA302)
			{
				CmdDebug cmdDebug=new CmdDebug("SetHotSwapIOResetTime");
				rtn = RU87Protocol.SetHotSwapIOResetTime(gIO,ref cmdDebug,resetTime);
				if(rtn != 0)
					MessageBox.Show("Set HotSwap IOResetTime failed","Error");
				else
				{
					cmdDebug=new CmdDebug("GetHotSwapIOResetTime");
					RU87Protocol.GetHotSwapIOResetTime(gIO,ref cmdDebug,ref OK);
					if(resetTime!=OK)
						MessageBox.Show("IOResetTime "+OK.ToString()+"sec is not the same as previous value "+resetTime.ToString()+"sec","Error");
				}
			}

            // Removing with new delegates works because delegates compare equal by target and
            // method. Without this, the static events would keep calling into the closed form.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Clearing runFlag ends the RunMonitor loop at its next check.
            runFlag = false;
            activated = false;
            frmActivated = false;
		}

		private void frmRU_Activated(object sender, System.EventArgs e)
		{
            // The guard matters because RunMonitor does not return while runFlag is true. The
            // first activation starts the loop, and this handler stays on the stack for the form's
            // lifetime; later activations dispatched by DoEvents do nothing.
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
                    // If a poll throws, monitoring stays stopped until WriteConfig, finding it not
                    // running, starts RunMonitor again.
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
		}

		private void frmRU_Load(object sender, System.EventArgs e)
		{
			short rtn=0;

            // activated stays false through load, so the combo selections LoadData makes and any
            // EventCenter messages are ignored. frmRU_Activated sets it afterwards.
            activated = false;

            // Index 2 is tbData, the third page added in InitializeComponent. The "Configured
            // Data" list is still filled but is not shown.
            tabAutoConfig.TabPages.RemoveAt(2);

			try
			{
                // The current control texts are saved as the English set before LoadUILanguage
                // runs.
                SaveUILanguage();
                LoadUILanguage();
                // The title is the unit ID followed directly by the firmware in four hex digits;
                // 0xA302 gives "...Firmware[A302]".
                this.Text = ID + "Firmware[" + string.Format("{0:X4}", Firmware) + "]";
                // The address is shown in decimal and hex, so 10 becomes "10[0Ah]".
                txtAA.Text = string.Format("{0}[{1:X2}h]", gIO.netAddress, gIO.netAddress);

                // useBaudrate is the same index that selects the extended timeout from
                // extraTimeout.
                txtBaud.Text = Var.BaudRateSelection[gIO.useBaudrate].ToString();
                txtChecksum.Text = Var.checksumStr[gIO.useChecksum];

				// resetTime receives the unit's value only when the read succeeds. After a failed
				// read, frmRU_Closing still writes back whatever resetTime held before, which is 0
				// unless an earlier form changed it.
				if(Firmware >= 0xA302)
				{
					//set HotSwapIOResetTime to 0 sec
					CmdDebug cmdDebug=new CmdDebug("GetHotSwapIOResetTime");
					rtn = RU87Protocol.GetHotSwapIOResetTime(gIO,ref cmdDebug,ref resetTime);
					if(rtn != 0)
						MessageBox.Show("Get HotSwap IOResetTime failed","Error");
					else
					{
						// Zero is written only when the current value is not already zero.
						if(resetTime!=0)
						{
							cmdDebug=new CmdDebug("SetHotSwapIOResetTime");
							RU87Protocol.SetHotSwapIOResetTime(gIO,ref cmdDebug,0);
						}
					}
				}

				// Slots are read after the header fields are filled and before the timer starts.
				LoadData();

				// The timer is enabled and then given its 2000 ms interval; each tick flips
				// flashTime.
				timer1.Enabled = true;
				timer1.Interval = 2000;
			}
			catch(Exception ex)
			{
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
			}
            // Raised outside the try, so listeners hear about activation even when loading failed.
            EventCenter.ActivatedEvent(ID);
		}

		/// <summary>
		/// Polling loop on the UI thread. Each pass reads every slot's scanned ID and status,
		/// updates the system-ready box, then calls DoEvents once so clicks, timer ticks and
		/// closing are handled. It returns only when runFlag is false at the top of a pass. Every
		/// protocol call in the pass blocks the window while it waits.
		/// </summary>
		private void RunMonitor()
		{
			short slot;
			short rtn = 0;
			bool ready = true;
			byte start = 0;
			int length = 0;
			float lowV = 0;
			short slotRdy = 0;

			long count = 0;
			uint firm = 0;
			ushort index = 0;
			ushort putIndex = 0;
			while (runFlag)
			{
				// Per slot: the scanned ID and firmware, then the configuration status, with 10 ms
				// of sleeps in total. Eight slots add 80 ms per pass before any reply time.
				for (slot = 0; slot < slotCount; slot++)
				{
					GetSlotData(slot);
					System.Threading.Thread.Sleep(2);
					GetConfigStatus(slot);
					System.Threading.Thread.Sleep(5);
					System.Threading.Thread.Sleep(3);
				}

				// The unit counts as ready when every slot status is 0x00 to 0x02, 0x80 or 0x81.
				// Any status from 0x03 to 0x7F, or above 0x81, makes it not ready; for example,
				// 0x02 is ready, while 0x05 and 0x82 are not.
				ready = true;
				for (slot = 0; slot < slotCount; slot++)
				{
					if ((slotConfigStatus[slot] >= 0x03 && slotConfigStatus[slot] < 0x80) || slotConfigStatus[slot] > 0x81)
						ready = false;
				}
				if (ready)
				{
					txtSysRdy.BackColor = Color.Lime;
					txtSysRdy.ForeColor = Color.Black;
				}
				else
				{
					// When not ready, the box alternates between lime and dark slate gray with
					// each flashTime change. This happens about every two seconds, as DoEvents
					// delivers timer1 ticks.
					if (!flashTime)
					{
						txtSysRdy.BackColor = Color.Lime;
						txtSysRdy.ForeColor = Color.Black;
					}
					else
					{
						txtSysRdy.BackColor = Color.DarkSlateGray;
						txtSysRdy.ForeColor = Color.White;
					}
				}
				
				// This is the only place the message queue is pumped while monitoring, so UI
				// responsiveness depends on how long a pass takes.
				System.Windows.Forms.Application.DoEvents();
			}
		}

		/// <summary>
		/// Reads the module ID the slot currently reports and shows it in lbScanIO. A failed ID
		/// read leaves both the label and currentSlotID unchanged.
		/// </summary>
		private void GetSlotData(short slot)
		{
			short rtn = 0;
			uint firm = 0;

			string resStr = string.Empty;
			CmdDebug cmdDebug = new CmdDebug("GetHotSwapSlotID" + slot.ToString());
			rtn = RU87Protocol.GetHotSwapSlotID(gIO, ref cmdDebug, slot, ref resStr);
			if (rtn == 0)
			{
				// Any reply under five characters, including an empty one, is shown as "Empty".
				// This is the text btnSetScanned_Click looks for in the combo list.
				if (resStr.Length < 5)
				{
					currentSlotID[slot] = "Empty";
					lbScanIO[slot].Text = "Empty";
				}
				else
				{
					currentSlotID[slot] = resStr;
					lbScanIO[slot].Text = resStr;
					cmdDebug = new CmdDebug("GetHotSwapSlotFirm" + slot.ToString());
					// Firmware is read only for an occupied slot. It is stored even when this call
					// returns an error, in which case firm holds whatever the call left in it.
					rtn = RU87Protocol.GetHotSwapSlotFirm(gIO, ref cmdDebug, slot, ref firm);
					currentSlotFirmV[slot] = firm;
				}
			}
		}

		/// <summary>
		/// Reads one slot's status code, records it for RunMonitor and shows it as colour and text.
		/// Every slot also sets the shared Auto Config box and the load button, so the last slot
		/// polled in a pass decides them.
		/// </summary>
		private void GetConfigStatus(short slot)
		{
			short r = 0;
			short status = 0;

			CmdDebug cmdDebug = new CmdDebug("GetHotSwapSlotStatus" + slot.ToString());
			r = RU87Protocol.GetHotSwapSlotStatus(gIO, ref cmdDebug, slot, ref status);
			if (r == 0)
			{
				slotConfigStatus[slot] = status;
				// A status of 0x80 or more shows Disable and disables loading a file; a status
				// below 0x80 shows Enable.
				if (status >= 0x80)
				{
					txtAutoConfig.Text = "Disable";
					btnLoadConfig.Enabled = false;
				}
				else
				{
					txtAutoConfig.Text = "Enable";
					btnLoadConfig.Enabled = true;
				}
				// Colours: 0x01 and 0x02 blink the slot LED red and maroon with a yellow status.
				// 0x00 and 0x80 give a steady maroon LED with a white status. Any other code shows
				// red on both.
				if (status == 0x01 || status == 0x02)
				{
					if (!flashTime)
					{
						lbSlotLED[slot].BackColor = Color.Red;
					}
					else
					{
						lbSlotLED[slot].BackColor = Color.Maroon;
					}
					lbSlotStatus[slot].BackColor = Color.Yellow;
					lbSlotStatus[slot].ForeColor = Color.Black;
				}
				else if (status == 0x00 || status == 0x80)
				{
					lbSlotLED[slot].BackColor = Color.Maroon;
					lbSlotStatus[slot].BackColor = Color.White;
					lbSlotStatus[slot].ForeColor = Color.Black;
				}
				else
				{
					lbSlotLED[slot].BackColor = Color.Red;
					lbSlotStatus[slot].BackColor = Color.Red;
					lbSlotStatus[slot].ForeColor = Color.White;
				}
				// The text is the code in two hex digits followed by its meaning; 0x0A shows "[0A]
				// Command count different". Codes not listed fall to "unknown error code".
				switch (status)
				{
					case 0x00:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] OK";
						break;
					case 0x01:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Module scanned in Empty slot";
						break;
					case 0x02:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Commands not compiable";
						break;
					case 0x03:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Configuration failed";
						break;
					case 0x04:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Configuration command wrong format";
						break;
					case 0x05:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Read configuration failed";
						break;
					case 0x06:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Can not find module";
						break;
					case 0x07:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Incorrect module name";
						break;
					case 0x08:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Internal INIT* pin failed";
						break;
					case 0x09:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Module address over 255 (FFh)";
						break;
					case 0x0A:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Command count different";
						break;
					case 0x0B:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Module response failed";
						break;
					case 0x0C:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Module name invalid";
						break;
					case 0x80:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Auto Config. Disabled and initialize ok";
						break;
					case 0x81:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Auto Config. Disabled and internal INIT* pin failed";
						break;
					case 0x82:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] Auto Config. and module address over 255 (FFh)";
						break;
					default:
						lbSlotStatus[slot].Text = "[" + string.Format("{0:X2}", status) + "] unknown error code";
						break;
				}
			}
			else
			{
				// On a failed read only the text changes; slotConfigStatus and the colours keep
				// their previous values.
				lbSlotStatus[slot].Text = "Time Out  Error";
			}
		}

		/// <summary>
		/// Only flips the blink phase. The colours change the next time RunMonitor or
		/// GetConfigStatus reads it.
		/// </summary>
		private void timer1_Tick(object sender, EventArgs e)
		{
			flashTime = !flashTime;
		}

        /// <summary>
        /// Passes each event-log line, in list order, to Document.TLog under the unit ID. An
        /// exception stops at the failing line and is raised through EventCenter.
        /// </summary>
        private void btnSaveEvent_Click(object sender, EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(gIO.module.ID,lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        private void btnSaveConfig_Click(object sender, EventArgs e)
        {
            // activated is cleared while the description dialog is open, so EventCenter handlers
            // show nothing over it. It is set again afterwards.
            activated = false;
            frmDes frm = new frmDes();
            if (frm.ShowDialog() == DialogResult.OK)
            {
                Console.WriteLine("");
            }
            frm.Dispose();
            activated = true;
            // The description is read from frmDes.Description after the dialog is disposed, which
            // works because it is a static member. Cancelling the dialog does not stop the save.
            string des = frmDes.Description;

            string[] strBufferSum =
						{ "Engineering Format",
						  "",
						  "Hex Format",
						  "Raw Hex Format"};

			short index = 0;
            short value = 0;
            short alarmMode = 0;
            string sFilePath = FileUtil.GetAppPath() + @"Auto_Config\";
			SaveFileDialog saveAs = new SaveFileDialog();
			saveAs.Filter="INI files (*.ini)|*.INI";
			saveAs.InitialDirectory = sFilePath;

            // All file text is built in memory before the save dialog opens. An exception while
            // decoding commands ends the method with nothing written.
            List<string> logData = new List<string>();

            logData.Add("[SYSTEM]");

            // UNIT takes the part of the unit ID after its first '-', which is the text
            // btnLoadConfig_Click compares against. An ID without '-' throws here.
            string[] sModuleInfomation = gIO.module.ID.Split('-');
            logData.Add("UNIT = " + sModuleInfomation[1]);

            logData.Add("[COMMENTS]");
            // Date and time use the current culture's default format.
            logData.Add("Date Time=" + System.DateTime.Now.ToString());

            logData.Add("Description=" + des);

            logData.Add(" ");
            // The first pass writes readable [SlotN Comments] sections for each slot with a real
            // wanted ID, skipping both a single space and "Empty". The second pass below writes
            // the raw commands.
            for (short i = 0; i < slotCount; i++)
            {
                string sID = wantConfigSlotID[i];
                if (sID != " ")
                {
                    if (sID != "Empty")
                    {
                        logData.Add("[Slot" + i.ToString() + " Comments]");
                        logData.Add("ID=" + wantConfigSlotID[i]);
                        logData.Add("Firmware=" + string.Format("{0:X4}h", wantConfigSlotFirmV[i]));
                        uint cFirm = wantConfigSlotFirmV[i];
                        for (int j = 0; j < slotCmdList[i].Count; j++)
                        {
                            string cmdStr = slotCmdList[i][j];
                            // The MODULE_CONFIG header is written once per slot, before the
                            // decoded first command. The address is the unit address plus the slot
                            // plus one in hex, so a unit at 0x01 gives slot 2 "04h".
                            if (j == 0)
                            {
                                logData.Add("MODULE_CONFIG");
                                logData.Add("      Net Address=> " + string.Format("{0:X2}h", gIO.netAddress + i + 1));
                                logData.Add("      Baudrate=> " + Var.BaudRateSelection[(short)gIO.useBaudrate]);
                            }
                            // Decoding goes by module ID and by position j in the command list, so
                            // a list ordered differently from the one OffLineIO builds for that
                            // module would be labelled wrongly. Positions a module's case does not
                            // list add no line, and IDs with no case get only the header.
                            switch (wantConfigSlotID[i])
                            {
                                case "87H17":
                                    #region 87H17
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                // The type code is characters 4–5 as hex, indexing
                                                // Var.gsRangeCode. The format is characters 8–9 as
                                                // hex keeping the low two bits, so "06" gives index
                                                // 2 into Var.formatString.
                                                logData.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(slotCmdList[i][j].Substring(4, 2), 16)]);
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                // Characters 4–5 are hex and printed in decimal, so
                                                // "0A" gives "RESPONSE_DELAY_TIME=10 ms".
                                                logData.Add("RESPONSE_DELAY_TIME=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16)).ToString() + " ms");
                                            }
                                            break;
                                    }
                                    #endregion
                                    break;
                                case "87013":
                                case "87017":
                                case "87017RC":
                                case "87017ML":
                                case "87017R":
                                case "87017A5":
                                case "87017E5":
                                #region 87017 ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                // The channel mask is the two characters at index 3,
                                                // copied without conversion.
                                                logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                    }
                                    #endregion
                                    break;
                                case "87017D":
                                case "87017Z":
                                #region 87017D, 87017Z
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                // The mask width depends on the ID and the command
                                                // length. For the first ID, an 8-character command
                                                // gives two mask digits and any other length gives
                                                // four. For the other ID, a 10-character command
                                                // gives four and any other length gives six.
                                                if (wantConfigSlotID[i]=="87017D")
                                                {
                                                    if (cmdStr.Length==8)
                                                        logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                                    else
                                                        logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 4) + "h");
                                                }
                                                else
                                                {
                                                    if (cmdStr.Length==10)
                                                        logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 4) + "h");
                                                    else
                                                        logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 6) + "h");
                                                }
                                            }
                                            break;
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 13:
                                        case 14:
                                        case 15:
                                        case 16:
                                        case 17:
                                        case 18:
                                        case 19:
                                        case 20:
                                        case 21:
                                            {
                                                // Positions 2 to 21 are channels 0 to 19. The range
                                                // code sits at index 6 in an 11-character command
                                                // and at index 7 otherwise.
                                                if (cmdStr.Length == 11)
                                                    logData.Add("CH" + (j - 2).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                                else
                                                    logData.Add("CH" + (j - 2).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(7, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(7, 2), 16)]);
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87018":
                                case "87018R":
                                #region 87018 ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 2:
                                            {
                                                // CJC enable is one decimal digit at index 3,
                                                // indexing Var.BooleanStr.
                                                logData.Add("CJC_ENABLE_STATUS=" + Var.BooleanStr[(Convert.ToInt16(cmdStr.Substring(3, 1)))]);

                                            }
                                            break;
                                        case 3:
                                            {
                                                // The sign character at index 3 is prepended to
                                                // characters 4–7, read as hex and divided by 100 in
                                                // integer arithmetic, so the fraction is lost. For
                                                // example, "0123" is 291, and 291 / 100 = 2, giving
                                                // "02.00" after the sign.
                                                logData.Add("MODULE_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100));
                                            }
                                            break;
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                            {
                                                // Per-channel offsets divide by 10 instead, so
                                                // "0123" gives 29 and prints "29.00".
                                                logData.Add("CH" + (j - 4).ToString() + "_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 10));
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87019":
                                case "87019P":
                                case "87019R":
                                case "87018P":
                                #region 87019 87019P 87019R 87018P ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 2:
                                            {
                                                logData.Add("CJC_ENABLE_STATUS=" + Var.BooleanStr[(Convert.ToInt16(cmdStr.Substring(3, 1)))]);

                                            }
                                            break;
                                        case 3:
                                            {
                                                logData.Add("MODULE_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100));
                                            }
                                            break;
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                            {
                                                // Within this group only one ID divides the channel
                                                // offsets by 10; the others divide by 100.
                                                if(wantConfigSlotID[i]=="87018P")
                                                    logData.Add("CH" + (j - 4).ToString() + "_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 10));
                                                else
                                                    logData.Add("CH" + (j - 4).ToString() + "_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100));
                                            }
                                            break;
                                        case 12:
                                        case 13:
                                        case 14:
                                        case 15:
                                        case 16:
                                        case 17:
                                        case 18:
                                        case 19:
                                            {
                                                logData.Add("CH" + (j - 12).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                            }
                                            break;
                                        case 20:
                                        case 21:
                                        case 22:
                                        case 23:
                                        case 24:
                                        case 25:
                                        case 26:
                                        case 27:
                                            {
                                                // The two hex characters at index 7 are treated as a
                                                // signed byte: values of 0x80 or more have 0x100
                                                // subtracted, followed by integer division by 10.
                                                // For example, "F6" is 246, minus 256 gives -10,
                                                // which prints "-01.00"; "05" gives 0 and prints
                                                // "00.00".
                                                if (Convert.ToInt16(cmdStr.Substring(7, 2), 16) >= 0x80)
                                                {
                                                    logData.Add("CH" + (j - 20).ToString() + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", (Convert.ToInt16(cmdStr.Substring(7, 2), 16) - 0x0100) / 10));
                                                }
                                                else
                                                {
                                                    logData.Add("CH" + (j - 20).ToString() + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(7, 2), 16) / 10));
                                                }
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87019Z":
                                case "87018Z":
                                #region 87019Z 87018Z ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 4) + "h");
                                            }
                                            break;
                                        case 2:
                                            {
                                                logData.Add("CJC_ENABLE_STATUS=" + Var.BooleanStr[(Convert.ToInt16(cmdStr.Substring(3, 1)))]);

                                            }
                                            break;
                                        case 3:
                                            {
                                                logData.Add("MODULE_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100));
                                            }
                                            break;
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 13:
                                            {
                                                // Here the first ID divides channel offsets by 100,
                                                // and the other divides by 10.
                                                if (wantConfigSlotID[i] == "87019Z")
                                                    logData.Add("CH" + (j - 4).ToString() + "_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 100));
                                                else
                                                    logData.Add("CH" + (j - 4).ToString() + "_CJC_OFFSET=" + cmdStr.Substring(3, 1) + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(4, 4), 16) / 10));
                                            }
                                            break;
                                        case 14:
                                        case 15:
                                        case 16:
                                        case 17:
                                        case 18:
                                        case 19:
                                        case 20:
                                        case 21:
                                        case 22:
                                        case 23:
                                            {
                                                // Positions 14 to 23 are channels 0 to 9, with the
                                                // range code at index 6.
                                                logData.Add("CH" + (j - 14).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                            }
                                            break;
                                        case 24:
                                        case 25:
                                        case 26:
                                        case 27:
                                        case 28:
                                        case 29:
                                        case 30:
                                        case 31:
                                        case 32:
                                        case 33:
                                            {
                                                if (Convert.ToInt16(cmdStr.Substring(7, 2), 16) >= 0x80)
                                                {
                                                    logData.Add("CH" + (j - 24).ToString() + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", (Convert.ToInt16(cmdStr.Substring(7, 2), 16) - 0x0100) / 10));
                                                }
                                                else
                                                {
                                                    logData.Add("CH" + (j - 24).ToString() + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(7, 2), 16) / 10));
                                                }
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87015":
                                case "87015P":
                                #region 87015 87015P ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                            {
                                                logData.Add("CH" + (j - 2).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                            }
                                            break;
                                        case 9:
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 13:
                                        case 14:
                                        case 15:
                                            {
                                                // Unlike the other temperature offsets, this group
                                                // has no sign handling: "F6" gives 246 / 10 = 24 and
                                                // prints "24.00".
                                                logData.Add("CH" + (j - 9).ToString() + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(7, 2), 16) / 10));
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87016":
                                #region 87016 ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 2:
                                        case 3:
                                            {
                                                logData.Add("CH" + (j - 2).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                            }
                                            break;
                                        case 4:
                                            {
                                                // The sample rate is bit 0x10 of characters 3–4 read
                                                // as hex. "10" or "1F" gives 10 Hz, and "0F" gives 2
                                                // Hz.
                                                if ((Convert.ToInt16(cmdStr.Substring(3, 2), 16) & 16) == 16)
                                                    logData.Add("Module Sample Rate=10 Hz");
                                                else
                                                    logData.Add("Module Sample Rate=2 Hz");
                                            }
                                            break;
                                        case 5:
                                            {
                                                // Bridge type comes from characters 4–5 as hex. Bit
                                                // 0 set means channel 0 is half bridge and bit 1 set
                                                // means channel 1 is, so 2 gives channel 0 full and
                                                // channel 1 half. Values above 3 add no line.
                                                value = Convert.ToInt16(cmdStr.Substring(4, 2), 16);
                                                if (value == 0)
                                                    logData.Add("CH:0 Full Bridge  CH:1 Full Bridge");
                                                else if (value == 1)
                                                    logData.Add("CH:0 Half Bridge  CH:1 Full Bridge");
                                                else if (value == 2)
                                                    logData.Add("CH:0 Full Bridge  CH:1 Half Bridge");
                                                else if (value == 3)
                                                    logData.Add("CH:0 Half Bridge  CH:1 Half Bridge");
                                            }
                                            break;
                                        case 6:
                                            {
                                                logData.Add("EXCITATION_AO=" + cmdStr.Substring(3, 7) + " V");
                                            }
                                            break;
                                        case 7:
                                            {
                                                logData.Add("RESPONSE_DELAY_TIME=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16)).ToString() + " ms");
                                            }
                                            break;
                                        case 8:
                                            {
                                                value = Convert.ToInt16(cmdStr.Substring(3, 1), 16);
                                                if (value == 0)
                                                    logData.Add("LINEAR_MAPPING_STATUS=Disable Linear Mapping");
                                                else
                                                    logData.Add("LINEAR_MAPPING_STATUS=Enable Linear Mapping");
                                            }
                                            break;
                                        case 9:
                                            logData.Add("CH0_LO_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 10:
                                            logData.Add("CH0_HI_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 11:
                                            logData.Add("CH0_LO_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 12:
                                            logData.Add("CH0_HI_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 13:
                                            logData.Add("CH1_LO_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 14:
                                            logData.Add("CH1_HI_SOURCE_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 15:
                                            logData.Add("CH1_LO_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 16:
                                            logData.Add("CH1_HI_TARGET_LINEAR_MAP=" + cmdStr.Substring(6, 7));
                                            break;
                                        case 17:
                                            logData.Add("LOW_ALARM_LIMIT=" + cmdStr.Substring(4, 7));
                                            break;
                                        case 18:
                                            logData.Add("HIGH_ALARM_LIMIT=" + cmdStr.Substring(4, 7));
                                            break;
                                        case 19:
                                            {
                                                // Alarm status is recognised only in exact shapes: 7
                                                // characters with DA at index 2, or 8 characters
                                                // with EAM or EAL. Anything else adds no line.
                                                if (cmdStr.Length == 7 && cmdStr.Substring(2, 2) == "DA")
                                                    logData.Add("ALARM_STATUS=Disable");
                                                else if (cmdStr.Length == 8 && cmdStr.Substring(2, 3) == "EAM")
                                                    logData.Add("ALARM_STATUS=Momentary ");
                                                else if (cmdStr.Length == 8 && cmdStr.Substring(2, 3) == "EAL")
                                                    logData.Add("ALARM_STATUS=Latch ");
                                            }
                                            break;
                                        case 20:
                                            {
                                                logData.Add("DO_POWER_ON_SAFE_VALUE=POWER_ON_VALUE [ " + cmdStr.Substring(3, 2) + " ]   SAFE_VALUE [ " + cmdStr.Substring(5, 2) + " ]");
                                            }
                                            break;
                                        case 21:
                                            {
                                                // Watchdog status is the character at index 3. The
                                                // timer is characters 5–6 as hex divided by 10 in
                                                // integers, so "1E" (30) prints "03.0sec". Status
                                                // and timer are joined with no separator.
                                                logData.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", (Convert.ToInt16(cmdStr.Substring(5, 2), 16) / 10)) + "sec");
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87005":
                                #region 87005 ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);

                                            }
                                            break;
                                        case 1:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                            {
                                                logData.Add("CH" + (j - 2).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                            }
                                            break;
                                        case 10:
                                        case 11:
                                        case 12:
                                        case 13:
                                        case 14:
                                        case 15:
                                        case 16:
                                        case 17:
                                            {
                                                if (Convert.ToInt16(cmdStr.Substring(7, 2), 16) >= 0x80)
                                                {
                                                    logData.Add("CH" + (j - 10).ToString() + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", (Convert.ToInt16(cmdStr.Substring(7, 2), 16) - 0x0100) / 10));
                                                }
                                                else
                                                {
                                                    logData.Add("CH" + (j - 10).ToString() + "_TEMPERATURE_OFFSET=" + string.Format("{0:00.00}", Convert.ToInt16(cmdStr.Substring(7, 2), 16) / 10));
                                                }
                                            }
                                            break;
                                        case 18:
                                        case 19:
                                        case 20:
                                        case 21:
                                        case 22:
                                        case 23:
                                        case 24:
                                        case 25:
                                        case 26:
                                        case 27:
                                        case 28:
                                        case 29:
                                        case 30:
                                        case 31:
                                        case 32:
                                        case 33:
                                            {
                                                // Sixteen alarm positions: 18 to 25 are low alarms
                                                // for channels 0 to 7, and 26 to 33 are high alarms.
                                                // A 9-character command means disabled; otherwise
                                                // index 13 holds M or L and index 15 the output DO
                                                // channel. For example, j = 27 is channel 1's high
                                                // alarm.
                                                if (cmdStr.Length == 9)
                                                {
                                                    if (j < (18 + 8))
                                                    {
                                                        logData.Add("CH" + (j - 18).ToString() + "_LOW_ALARM=ALARM MODE [ DISABLE ]");
                                                    }
                                                    else
                                                    {
                                                        logData.Add("CH" + (j - 26).ToString() + "_HIGH_ALARM=ALARM MODE [ DISABLE ]");
                                                    }
                                                }
                                                else if (cmdStr.Substring(13, 1) == "M")
                                                {
                                                    if (j < (18 + 8))
                                                    {
                                                        logData.Add("CH" + (j - 18).ToString() + "_LOW_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ MOMENTARY ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                    else
                                                    {
                                                        logData.Add("CH" + (j - 26).ToString() + "_HIGH_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ MOMENTARY ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                }
                                                else if (cmdStr.Substring(13, 1) == "L")
                                                {
                                                    if (j < (18 + 8))
                                                    {
                                                        logData.Add("CH" + (j - 18).ToString() + "_LOW_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ LATCH ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                    else
                                                    {
                                                        logData.Add("CH" + (j - 26).ToString() + "_HIGH_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ LATCH ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                }
                                            }
                                            break;
                                        // Positions 34, 35, 60 and 62 are decoded; the positions
                                        // between them add nothing.
                                        case 34:
                                            {
                                                logData.Add("DO_POWER_ON_SAFE_VALUE=POWER_ON_VALUE [ " + cmdStr.Substring(3, 2) + " ]   SAFE_VALUE [ " + cmdStr.Substring(5, 2) + " ]");
                                            }
                                            break;
                                        case 35:
                                            {
                                                logData.Add("TEMPERATURE_MODE=[ " + cmdStr.Substring(3, 1) + " ]");
                                            }
                                            break;
                                        case 60:
                                            {
                                                logData.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", (Convert.ToInt16(cmdStr.Substring(5, 2), 16) / 10)) + "sec");
                                            }
                                            break;
                                        case 62:
                                            {
                                                logData.Add("RESPONSE_DELAY_TIME=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16)).ToString() + " ms");
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87026P":
                                #region 87026P ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                                // index keeps the format bits from the first
                                                // command. Later AO value positions use it to take
                                                // four characters when it is 2 and seven otherwise.
                                                // It is a method-level local, so it carries over to
                                                // following slots until another first command sets
                                                // it.
                                                index = (short)(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3);

                                            }
                                            break;
                                        case 1:
                                        case 8:
                                            {
                                                // Two channels with seven commands each, so (j - 1)
                                                // / 7 maps position 1 to channel 0 and position 8 to
                                                // channel 1. The type code is characters 4–5 and the
                                                // slew rate is character 6, both read as hex.
                                                logData.Add("CH" + ((j - 1) / 7).ToString() + "_SET_RANGE_SLEW=Type Code=> [&" + cmdStr.Substring(4, 2) + "]h " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(4, 2), 16)]
                                                        + " Slew Rate=> [" + cmdStr.Substring(6, 1) + "]h " + Var.gsSlewRate_Current[(short)Convert.ToInt16(cmdStr.Substring(6, 1), 16)]);

                                            }
                                            break;
                                        case 2:
                                        case 9:
                                            {
                                                if (index == 2)
                                                {
                                                    logData.Add("CH" + ((j - 2) / 7).ToString() + "_AO_SAFE_VALUE=" + cmdStr.Substring(5, 4));
                                                }
                                                else
                                                {
                                                    logData.Add("CH" + ((j - 2) / 7).ToString() + "_AO_SAFE_VALUE=" + cmdStr.Substring(5, 7));
                                                }
                                            }
                                            break;
                                        case 5:
                                        case 12:
                                            {
                                                if (index == 2)
                                                {
                                                    logData.Add("CH" + ((j - 5) / 7).ToString() + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(5, 4));
                                                }
                                                else
                                                {
                                                    logData.Add("CH" + ((j - 5) / 7).ToString() + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(5, 7));
                                                }
                                            }
                                            break;
                                        case 15:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=&" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 16:
                                        case 17:
                                        case 18:
                                        case 19:
                                        case 20:
                                        case 21:
                                            {
                                                logData.Add("CH" + (j - 16).ToString() + "_INPUT_RANGE=[&" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                            }
                                            break;
                                        case 22:
                                        case 23:
                                        case 24:
                                        case 25:
                                        case 26:
                                        case 27:
                                        case 28:
                                        case 29:
                                        case 30:
                                        case 31:
                                        case 32:
                                        case 33:
                                            {
                                                // Six channels here: positions 22 to 27 are low
                                                // alarms and 28 to 33 are high alarms. Each is
                                                // decoded by length and by the M or L at index 13.
                                                if (cmdStr.Length == 9)
                                                {
                                                    if (j < (22 + 6))
                                                    {
                                                        logData.Add("CH" + (j - 22).ToString() + "_LOW_ALARM=ALARM MODE [ DISABLE ]");
                                                    }
                                                    else
                                                    {
                                                        logData.Add("CH" + (j - 28).ToString() + "_HIGH_ALARM=ALARM MODE [ DISABLE ]");
                                                    }
                                                }
                                                else if (cmdStr.Substring(13, 1) == "M")
                                                {
                                                    if (j < (22 + 6))
                                                    {
                                                        logData.Add("CH" + (j - 22).ToString() + "_LOW_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ MOMENTARY ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                    else
                                                    {
                                                        logData.Add("CH" + (j - 28).ToString() + "_HIGH_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ MOMENTARY ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                }
                                                else if (cmdStr.Substring(13, 1) == "L")
                                                {
                                                    if (j < (22 + 6))
                                                    {
                                                        logData.Add("CH" + (j - 22).ToString() + "_LOW_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ LATCH ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                    else
                                                    {
                                                        logData.Add("CH" + (j - 28).ToString() + "_HIGH_ALARM=LIMIT VALUE [ " + cmdStr.Substring(4, 7) + " ]ALARM MODE [ LATCH ]ALARM OUTPUT DOCH [ " + cmdStr.Substring(15, 1) + "  ]");
                                                    }
                                                }

                                            }
                                            break;
                                        case 34:
                                            {
                                                logData.Add("DO_POWER_ON_SAFE_VALUE=POWER_ON_VALUE [&" + cmdStr.Substring(3, 2) + "h ]   SAFE_VALUE [ &" + cmdStr.Substring(5, 2) + "h ]");
                                            }
                                            break;
                                        case 35:
                                            {
                                                logData.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", (Convert.ToInt16(cmdStr.Substring(5, 2), 16) / 10)) + "sec");
                                            }
                                            break;
                                        case 37:
                                            {
                                                logData.Add("RESPONSE_DELAY_TIME=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16)).ToString() + " ms");
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87028C":
                                #region 87028C ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                                index = (short)(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3);

                                            }
                                            break;
                                        case 1:
                                        case 8:
                                        case 15:
                                        case 22:
                                        case 29:
                                        case 36:
                                        case 43:
                                        case 50:
                                            {
                                                // Eight channels spaced seven positions apart, so
                                                // position 50 is channel 7. Type code and slew rate
                                                // are single hex characters at indexes 4 and 5.
                                                logData.Add("CH" + ((j - 1) / 7).ToString() + "_SET_RANGE_SLEW=Type Code=> [&" + cmdStr.Substring(4, 1) + "]h " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(4, 1), 16)]
                                                        + " Slew Rate=> [" + cmdStr.Substring(5, 1) + "]h " + Var.gsSlewRate_Current[(short)Convert.ToInt16(cmdStr.Substring(5, 1), 16)]);

                                            }
                                            break;
                                        case 2:
                                        case 9:
                                        case 16:
                                        case 23:
                                        case 30:
                                        case 37:
                                        case 44:
                                        case 51:
                                            {
                                                // With format 2 the value is four characters
                                                // prefixed with &; otherwise it is seven characters
                                                // as written.
                                                if (index == 2)
                                                {
                                                    logData.Add("CH" + ((j - 2) / 7).ToString() + "_AO_SAFE_VALUE=&" + cmdStr.Substring(5, 4));
                                                }
                                                else
                                                {
                                                    logData.Add("CH" + ((j - 2) / 7).ToString() + "_AO_SAFE_VALUE=" + cmdStr.Substring(5, 7));
                                                }
                                            }
                                            break;
                                        case 5:
                                        case 12:
                                        case 19:
                                        case 26:
                                        case 33:
                                        case 40:
                                        case 47:
                                        case 54:
                                            {
                                                if (index == 2)
                                                {
                                                    logData.Add("CH" + ((j - 5) / 7).ToString() + "_AO_POWER_ON_VALUE=&" + cmdStr.Substring(5, 4));
                                                }
                                                else
                                                {
                                                    logData.Add("CH" + ((j - 5) / 7).ToString() + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(5, 7));
                                                }
                                            }
                                            break;
                                        case 57:
                                            {
                                                logData.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", (Convert.ToInt16(cmdStr.Substring(5, 2), 16) / 10)) + "sec");
                                            }
                                            break;
                                    }
                                #endregion 
                                    break;

                                case "87024":
                                case "87024D":
                                #region 87024 87024D ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                                logData.Add("      Format=> " + Var.formatString[Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 3]);
                                            }
                                            break;
                                        case 4:
                                        case 14:
                                        case 24:
                                        case 34:
                                            {
                                                // Four channels spaced ten positions apart: safe
                                                // values at 4, 14, 24 and 34, and power-on values at
                                                // 9, 19, 29 and 39. Each value is seven characters
                                                // from index 3.
                                                logData.Add("CH" + ((j - 4) / 10).ToString() + "_AO_SAFE_VALUE=" + cmdStr.Substring(3, 7));
                                            }
                                            break;
                                        case 9:
                                        case 19:
                                        case 29:
                                        case 39:
                                            {
                                                logData.Add("CH" + ((j - 9) / 10).ToString() + "_AO_POWER_ON_VALUE=" + cmdStr.Substring(3, 7));
                                            }
                                            break;
                                        case 41:
                                            {
                                                logData.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", (Convert.ToInt16(cmdStr.Substring(5, 2), 16) / 10)) + "sec");
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87054":
                                case "87042":
                                case "87055":
                                case "87063":
                                case "87041":
                                case "87037":
                                case "87057P":
                                case "87057":
                                case "87061":
                                case "87064":
                                case "87065":
                                case "87066":
                                case "87068":
                                case "87069":
                                case "87211":
                                #region DO modules ---------------
                                    switch (j)
                                    {
                                        case 4:
                                            {
                                                // The value is taken from index 2 and drops the last
                                                // three characters, so a 9-character command yields
                                                // the four characters at indexes 2 to 5.
                                                logData.Add("DO_SAFE_VALUE=&" + cmdStr.Substring(2, cmdStr.Length - 5) + "h");
                                            }
                                            break;
                                        case 9:
                                            {
                                                logData.Add("DO_POWER_ON_VALUE=&" + cmdStr.Substring(2, cmdStr.Length - 5) + "h");
                                            }
                                            break;
                                        case 11:
                                            {
                                                logData.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", (Convert.ToInt16(cmdStr.Substring(5, 2), 16) / 10)) + "sec");
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87082":
                                #region 87082 ---------------
                                    switch (j)
                                    {
                                        case 0:
                                            {
                                                logData.Add("      Type Code=> [&" + cmdStr.Substring(4, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(4, 2), 16)]);
                                                // Gate time is bit 0x04 of characters 8–9 as hex,
                                                // divided by 4 to give index 0 or 1 into
                                                // Var.cfGateStr.
                                                logData.Add("      Freq. Gate Time=> " + Var.cfGateStr[(Convert.ToInt16(cmdStr.Substring(8, 2), 16) & 4) / 4]);

                                            }
                                            break;
                                        case 1:    
                                            {
                                                // Input-mode digits 0 to 3 set each channel isolated
                                                // or non-isolated; any other digit adds no line.
                                                string tmp = cmdStr.Substring(3, 1);
                                                switch(tmp)
                                                {
                                                    case "0":
                                                        logData.Add("INPUT_MODE=CH0:NON-ISOLATED; CH1:NON-ISOLATED");
                                                        break;
                                                    case "1":
                                                        logData.Add("INPUT_MODE=CH0:    ISOLATED; CH1:    ISOLATED");
                                                        break;
                                                    case "2":
                                                        logData.Add("INPUT_MODE=CH0:NON-ISOLATED; CH1:    ISOLATED");
                                                        break;
                                                    case "3":
                                                        logData.Add("INPUT_MODE=CH0:    ISOLATED; CH1:NON-ISOLATED");
                                                        break;
                                                }
                                            }
                                            break;
                                        case 2:    
                                            {
                                                // Trigger levels are read as decimal, not hex, and
                                                // divided by 10 in integers, so "25" prints
                                                // "2.0VOLT".
                                                logData.Add("LOW_TRIGGER_LEVEL=" + string.Format("{0:0.0}", (Convert.ToInt16(cmdStr.Substring(4, 2))) / 10) + "VOLT");
                                            }
                                            break;
                                        case 3:   
                                            {
                                                logData.Add("HIGH_TRIGGER_LEVEL=" + string.Format("{0:0.0}", (Convert.ToInt16(cmdStr.Substring(4, 2))) / 10) + "VOLT");
                                            }
                                            break;
                                        case 4:
                                            {
                                                // Filter and count status digits reuse
                                                // Var.checksumStr as their text table.
                                                logData.Add("FILTER_STATUS=" + Var.checksumStr[Convert.ToInt16(cmdStr.Substring(3,1))]);
                                            }
                                            break;
                                        case 5:
                                            {
                                                logData.Add("LOW_LEVEL_MIN_WIDTH=" + cmdStr.Substring(4, 5) + "us");
                                            }
                                            break;
                                        case 6:
                                            {
                                                logData.Add("HIGH_LEVEL_MIN_WIDTH=" + cmdStr.Substring(4, 5) + "us");
                                            }
                                            break;
                                        case 7:
                                        case 8:
                                            {
                                                logData.Add("CH" + (j - 7).ToString() + " _MAX_COUNTER=" + cmdStr.Substring(4, 8) + "h");
                                            }
                                            break;
                                        case 9:
                                        case 10:
                                            {
                                                logData.Add("CH" + (j - 9).ToString() + "_PRESET_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                            }
                                            break;
                                        case 11:
                                        case 12:
                                            {
                                                logData.Add("CH" + (j - 11).ToString() + "_COUNT_STATUS=" + Var.checksumStr[Convert.ToInt16(cmdStr.Substring(4, 1))]);
                                            }
                                            break;
                                        case 15:
                                            {
                                                logData.Add("GATE_MODE=" + Var.cfGateModeStr[Convert.ToInt16(cmdStr.Substring(3, 1))]);
                                            }
                                            break;
                                        case 16:
                                            {
                                                logData.Add("ALARM_MODE=" + cmdStr.Substring(3, 1));
                                                // alarmMode from position 16 is kept in a
                                                // method-level local and changes how positions 18 to
                                                // 21 are labelled. Mode 0 gives two numbered alarms;
                                                // any other mode gives HI and HI_HI with one shared
                                                // status.
                                                alarmMode = Convert.ToInt16(cmdStr.Substring(3, 1));
                                            }
                                            break;
                                        case 17:
                                            {
                                                string tmp = cmdStr.Substring(5, 1);
                                                switch (tmp)
                                                {
                                                    case "0":
                                                        logData.Add("DO_OUTPUT=DO0: OFF; DO1: OFF");
                                                        break;
                                                    case "1":
                                                        logData.Add("DO_OUTPUT=DO0: ON; DO1: OFF");
                                                        break;
                                                    case "2":
                                                        logData.Add("DO_OUTPUT=DO0: OFF; DO1: ON");
                                                        break;
                                                    case "3":
                                                        logData.Add("DO_OUTPUT=DO0: ON; DO1: ON");
                                                        break;
                                                }
                                            }
                                            break;
                                        case 18:
                                        case 19:
                                            {
                                                if (alarmMode == 0)
                                                {
                                                    logData.Add("ALARM_VALUE_" + (j - 18).ToString() + "=" + cmdStr.Substring(4, 8) + "h");
                                                }
                                                else
                                                {
                                                    if (j == 18)
                                                    {
                                                        logData.Add("HI_ALARM_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                                    }
                                                    else
                                                    {
                                                        logData.Add("HI_HI_ALARM_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                                    }
                                                }
                                            }
                                            break;
                                        case 20:
                                        case 21:
                                            {
                                                // In mode 0, an E at index 2 means enabled and
                                                // anything else means disabled. In other modes D,
                                                // EAM and EAL are recognised, and other text adds no
                                                // line.
                                                if (alarmMode == 0)
                                                {
                                                    if (cmdStr.Substring(2, 1) == "E")
                                                        logData.Add("ALARM_STATUS_" + (j - 20).ToString() + "=ENABLE_ALARM");
                                                    else
                                                        logData.Add("ALARM_STATUS_" + (j - 20).ToString() + "=DISABLE_ALARM");
                                                }
                                                else
                                                {
                                                    if (cmdStr.Substring(2, 1) == "D")
                                                        logData.Add("ALARM_STATUS=DISABLE_ALARM");
                                                    else if (cmdStr.Substring(2, 3) == "EAM")
                                                        logData.Add("ALARM_STATUS=MOMENTARY_ALARM");
                                                    else if (cmdStr.Substring(2, 3) == "EAL")
                                                        logData.Add("ALARM_STATUS=LATCH_ALARM");
                                                }
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87088":
                                #region 87088 ---------------
                                    switch (j)
                                    {
                                        // This module has no decoded first command, so only the
                                        // MODULE_CONFIG header precedes these lines. Positions 19
                                        // to 26 and 76 add nothing.
                                        case 1:
                                            {
                                                logData.Add("CHANNEL_ENABLE_STATUS=" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 2:
                                            {
                                                logData.Add("DIREVERSE=" + cmdStr.Substring(3, 2));

                                            }
                                            break;
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                        case 9:
                                        case 10:
                                            {
                                                logData.Add("CH" + (j - 3).ToString() + "_MAXCOUNT=" + cmdStr.Substring(4, 8) + "h");

                                            }
                                            break;
                                        case 11:
                                        case 12:
                                        case 13:
                                        case 14:
                                        case 15:
                                        case 16:
                                        case 17:
                                        case 18:
                                            {
                                                logData.Add("CH" + (j - 11).ToString() + "_PRESET_VALUE=" + cmdStr.Substring(4, 8) + "h");

                                            }
                                            break;
                                        case 27:
                                        case 28:
                                        case 29:
                                        case 30:
                                        case 31:
                                        case 32:
                                        case 33:
                                        case 34:
                                            {
                                                logData.Add("CH" + (j - 27).ToString() + "_PWM_FREQUENCY=" + cmdStr.Substring(5, 6));
                                            }
                                            break;
                                        case 35:
                                        case 36:
                                        case 37:
                                        case 38:
                                        case 39:
                                        case 40:
                                        case 41:
                                        case 42:
                                            {
                                                logData.Add("CH" + (j - 35).ToString() + "_PWM_DUTY=" + cmdStr.Substring(5, 4));
                                            }
                                            break;
                                        case 43:
                                        case 44:
                                        case 45:
                                        case 46:
                                        case 47:
                                        case 48:
                                        case 49:
                                        case 50:
                                            {
                                                logData.Add("CH" + (j - 43).ToString() + "_PWM_PULSECNT=" + cmdStr.Substring(5, 4));
                                            }
                                            break;
                                        case 51:
                                        case 52:
                                        case 53:
                                        case 54:
                                        case 55:
                                        case 56:
                                        case 57:
                                        case 58:
                                            {
                                                logData.Add("CH" + (j - 51).ToString() + "_PWM_PULSEMODE=" + cmdStr.Substring(5, 1));
                                            }
                                            break;
                                        case 59:
                                        case 60:
                                        case 61:
                                        case 62:
                                        case 63:
                                        case 64:
                                        case 65:
                                        case 66:
                                            {
                                                logData.Add("CH" + (j - 59).ToString() + "_PWM_TRIGSTATE=" + cmdStr.Substring(5, 1));
                                            }
                                            break;
                                        case 67:
                                        case 68:
                                        case 69:
                                        case 70:
                                        case 71:
                                        case 72:
                                        case 73:
                                        case 74:
                                            {
                                                logData.Add("CH" + (j - 67).ToString() + "_PWM_SYNCSTATE=" + cmdStr.Substring(5, 1));
                                            }
                                            break;
                                        case 75:
                                            {
                                                logData.Add("WDT_STATUS=" + cmdStr.Substring(3, 1) + "WDT_TIMER=" + string.Format("{0:00.0}", (Convert.ToInt16(cmdStr.Substring(5, 2), 16) / 10)) + "sec");
                                            }
                                            break;
                                        case 77:
                                            {
                                                logData.Add("RESPONSE_DELAY_TIME=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16)).ToString() + " ms");
                                            }
                                            break;
                                    }
                                #endregion
                                    break;

                                case "87084":
                                #region 87084 ---------------
                                    switch (j)
                                    {
                                        case 1:
                                        case 2:
                                        case 3:
                                        case 4:
                                        case 5:
                                        case 6:
                                        case 7:
                                        case 8:
                                            {
                                                logData.Add("CH" + (j - 1).ToString() + "INPUT_MODE[" + cmdStr.Substring(6, 2) + "h] " + Var.gsRangeCode[(short)Convert.ToInt16(cmdStr.Substring(6, 2), 16)]);
                                            }
                                            break;
                                        case 9:
                                            {
                                                logData.Add("XOR=" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 10:
                                            {
                                                logData.Add("MODULE_LPFSTATUS=" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 11:
                                        case 12:
                                        case 13:
                                        case 14:
                                        case 15:
                                        case 16:
                                        case 17:
                                        case 18:
                                            {
                                                logData.Add("CH" + (j - 11).ToString() + "_LOWPASSFILTERTIME=" + cmdStr.Substring(3, 6));
                                            }
                                            break;
                                        case 19:
                                            {
                                                logData.Add("MODULE_FREQMODE=" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 20:
                                            {
                                                // The frequency timeout is characters 4–5 as hex
                                                // times 100, so "0A" prints "1000ms".
                                                logData.Add("MODULE_FREQTIMEOUT=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16) * 100).ToString() + "ms");
                                            }
                                            break;
                                        case 21:
                                            {
                                                logData.Add("MODULE_STOPONOVERFLOW=" + cmdStr.Substring(4, 2) + "h");
                                            }
                                            break;
                                        case 22:
                                        case 23:
                                        case 24:
                                        case 25:
                                        case 26:
                                        case 27:
                                        case 28:
                                        case 29:
                                            {
                                                logData.Add("CH" + (j - 22).ToString() + "_MAXCOUNT=" + cmdStr.Substring(4, 8));
                                            }
                                            break;
                                        case 30:
                                        case 31:
                                        case 32:
                                        case 33:
                                        case 34:
                                        case 35:
                                        case 36:
                                        case 37:
                                            {
                                                logData.Add("CH" + (j - 30).ToString() + "_PRESET_VALUE=" + cmdStr.Substring(4, 8) + "h");
                                            }
                                            break;
                                        case 38:
                                            {
                                                logData.Add("MODULE_COUNTSTATUS=" + cmdStr.Substring(3, 2) + "h");
                                            }
                                            break;
                                        case 47:
                                            {
                                                logData.Add("MODULE_BATTERY_BACKUP=" + cmdStr.Substring(4, 2) + "h");
                                            }
                                            break;
                                        case 48:
                                            {
                                                logData.Add("RESPONSE_DELAY_TIME=" + (Convert.ToInt16(cmdStr.Substring(4, 2), 16)).ToString() + " ms");
                                            }
                                            break;
                                    }
                                #endregion
                                    break;
                            }
                        }

                    }
                }
            }

            // The second pass writes [SlotN] sections for every slot whose wanted ID is not a
            // single space, including "Empty" slots. These are the sections btnLoadConfig_Click
            // reads back.
            for (short i = 0; i < slotCount; i++)
            {
                string sID = wantConfigSlotID[i];
                if (sID != " ")
                {
                    logData.Add("[Slot" + i.ToString() + "]");
                    logData.Add("ID=" + wantConfigSlotID[i]);
                    // TOTAL is the count in hex without padding, so 20 commands give "TOTAL=14".
                    // The loader ignores it and takes the C lines instead.
                    logData.Add("TOTAL=" + string.Format("{0:X}", slotCmdList[i].Count));
                    for (int j = 0; j < slotCmdList[i].Count; j++)
                    {
                        // Keys are C plus the position in two hex digits (C00, C01 and so on) in
                        // list order, and the loader keeps that order.
                        logData.Add("C" + string.Format("{0:X2}", j) + "=" + slotCmdList[i][j]);
                    }
                }
            }

            // Cancelling the save dialog discards everything built above.
            if (saveAs.ShowDialog() == DialogResult.OK)
            {
                string filename = saveAs.FileName;
                string[] sData = filename.Split('\\');
                string filePath = sData[sData.Length - 1];

                string sFilename;
                // The folder is the full name minus everything after the last backslash, as in
                // btnLoadConfig_Click. The file is overwritten with the collected lines.
                sFilename = saveAs.FileName.Substring(0, saveAs.FileName.Length - filePath.Length);
                Log log = new Log(sFilename, filePath);
                log.OpenOverwrite("");
                log.Overwrite(logData);
            }
        }

		private void ConfigID()
		{
			int pos = 10;
			try
			{
				string name = gIO.module.ID;
                int firmV = Firmware;

				// CPUType is chosen by ID prefix: RU gives 0, USB gives 1, and ET with a
				// seven-character ID gives 2. Otherwise it keeps its current value.
				if(name.Substring(0,2) == "RU")
					CPUType = 0;
				else if(name.Substring(0,3) == "USB")
					CPUType = 1;
				else if(name.Substring(0,2) == "ET" && name.Length == 7)
					CPUType = 2;

			}
			catch(Exception ex)
			{
				// An ID shorter than the prefix being tested throws in Substring and is reported
				// here.
				EventCenter.Raise(ex.Message, "ConfigID failed ");
			}
		}

        /// <summary>
        /// The method handles the exception message event.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Shown only while activated. The first argument is the box text and the second its
            // caption.
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// The method handles the config event message.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            // Nothing is shown or logged unless activated, so events raised during construction,
            // load or the save-description dialog are dropped.
            if (activated)
            {
                switch (grade)
                {
                    // Grades 0 and 4 log only when "Log All Commands" is checked, but always
                    // update the status bar. The status-bar line is not part of the if, despite
                    // its indentation.
                    case 0:
                    case 4:
                        if(ckLogOption.Checked) lstEvent.Items.Add((string)title + "==>" + (string)message);
                            statusBar.Text = (string)title + "==>" + (string)message;
                        break;
                    case 1:
                        // Grade 1 shows a box and always logs, whatever the checkbox says.
                        MessageBox.Show((string)message, (string)title);
                        lstEvent.Items.Add((string)title + "==>" + (string)message);
                        break;
                    case 2:
                        if(ckLogOption.Checked) lstEvent.Items.Add((string)title + "==>" + (string)message);
                        MessageBox.Show(Var.communicationConfigInfo, (string)message);
                        // Grade 2 stops monitoring and closes the form after its box is dismissed.
                        runFlag = false;
                        Close();
                        break;
                    case 3:
                        // Grade 3 always logs and shows Var.communicationConfigError. Grade 5
                        // shows Var.possibleInitConfigInfo and logs. Other grades are ignored.
                        lstEvent.Items.Add((string)title + "==>" + (string)message);
                        MessageBox.Show(Var.communicationConfigError, (string)message);
                        break;
                    case 5:
                        MessageBox.Show(Var.possibleInitConfigInfo, (string)title);
                        lstEvent.Items.Add((string)title + "==>" + (string)message);
                        break;
                    default:
                        break;
                }
                // DoEvents here lets queued window messages, including clicks, run while the code
                // that raised the event is still in progress.
                System.Windows.Forms.Application.DoEvents();
            }
        }

		/// <summary>
		/// Creates one row of controls per slot. The system page gets a slot number and an LED
		/// label; the auto-configuration page gets a module combo box, address, status text,
		/// Configure button and scanned-module label. It must run after the per-slot arrays and
		/// designer controls exist, because positions derive from lbAddress and lbSLED.
		/// </summary>
		private void InitUI()
		{
			int maxX = 40;
			int maxY = 15;
			int boxH = 23;
            int boxInterval = 32;
            int startY = 40;
			
            btnConfig = new Button[slotCount];
			cboConfigID = new ComboBox[slotCount];
            lbSlotIndex = new Label[slotCount];
            lbSlotLED = new Label[slotCount];
            lbSlotAdd = new Label[slotCount];
            lbSlotStatus = new Label[slotCount];
            lbScanIO = new Label[slotCount];
			// Rows on the auto-configuration page sit at y = 40 + 32 * slot, so slot 7 is at 264,
			// above the buttons at 293.
			for (int i = 0; i < slotCount; i++)
			{
				lbSlotIndex[i] = new System.Windows.Forms.Label();
                lbSlotIndex[i].Width = 20;
                lbSlotIndex[i].Height = boxH;
                lbSlotIndex[i].Name = "SIndex" + i.ToString();
                lbSlotIndex[i].Text = i.ToString();
                lbSlotIndex[i].Font = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                // Slot numbers stack from lbAddress.Top every 32 pixels in one column, aligned
                // with the Slot LED Status label.
                lbSlotIndex[i].Top = lbAddress.Top + i * boxInterval;
                lbSlotIndex[i].Left = lbSLED.Left;
                tbConfig.Controls.Add(lbSlotIndex[i]);

                lbSlotLED[i] = new System.Windows.Forms.Label();
                lbSlotLED[i].Width = 20;
                lbSlotLED[i].Height = boxH;
                lbSlotLED[i].Name = "SIndex" + i.ToString();
                lbSlotLED[i].Font = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                // LEDs form columns of four: row i % 4, and column i / 4 spaced 100 pixels. Slot 5
                // therefore sits in row 1, column 1, at lbSLED.Left + 130 and lbAddress.Top + 32.
                lbSlotLED[i].Top = lbAddress.Top + (i % 4) * boxInterval;
                lbSlotLED[i].Left = lbSlotIndex[i].Left + (i/4)*100 + 30;
                tbConfig.Controls.Add(lbSlotLED[i]);

                cboConfigID[i] = new System.Windows.Forms.ComboBox();
                cboConfigID[i].Width = 80;
                cboConfigID[i].Height = boxH;
                cboConfigID[i].Name = "IOList" + i.ToString();
                // The Tag carries the slot index that OnSelectIOChanged reads.
                cboConfigID[i].Tag = i;
                cboConfigID[i].Font = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                cboConfigID[i].Location = new System.Drawing.Point(15, startY + i * boxInterval);
                // Each combo box gets its own call to OffLineIO.Load87KList, which supplies the
                // module IDs the form accepts for that slot.
                List<string> items = OffLineIO.Load87KList();
                foreach (string str in items)
                    cboConfigID[i].Items.Add(str);
                // The change handler is attached after the items are added, so filling the list
                // raises no selection events.
                cboConfigID[i].SelectedIndexChanged += new EventHandler(OnSelectIOChanged);
				tbAotoConfig.Controls.Add(cboConfigID[i]);

				lbSlotAdd[i] = new System.Windows.Forms.Label();
				lbSlotAdd[i].Width = 40;
				lbSlotAdd[i].Height = boxH;
				lbSlotAdd[i].Name = "SlotIndex" + i.ToString();
                // The address label is the unit address plus the slot plus one in two hex digits;
                // unit 0x10, slot 2 gives "13".
                lbSlotAdd[i].Text = string.Format("{0:X2}", i + gIO.netAddress + 1);
				lbSlotAdd[i].BackColor = Color.White;
				lbSlotAdd[i].Font = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
				lbSlotAdd[i].Location = new System.Drawing.Point(120, startY + i * boxInterval);
				tbAotoConfig.Controls.Add(lbSlotAdd[i]);

				lbSlotStatus[i] = new System.Windows.Forms.Label();
				lbSlotStatus[i].Width = 300;
				lbSlotStatus[i].Height = boxH;
				lbSlotStatus[i].Name = "SlotStatus" + i.ToString();
				lbSlotStatus[i].Text = "-";
				lbSlotStatus[i].TextAlign = ContentAlignment.TopCenter;
				lbSlotStatus[i].ForeColor = Color.Black;
				lbSlotStatus[i].BackColor = Color.White;
				lbSlotStatus[i].Font = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
				lbSlotStatus[i].Location = new System.Drawing.Point(180, startY + i * boxInterval);
				tbAotoConfig.Controls.Add(lbSlotStatus[i]);

                btnConfig[i] = new Button();
                btnConfig[i].Width = 80;
                btnConfig[i].Height = boxH;
                btnConfig[i].Text = "Configure";
                btnConfig[i].Name = "Config_" + i.ToString();
                btnConfig[i].Tag = i;
                btnConfig[i].Font = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                btnConfig[i].Location = new System.Drawing.Point(490, startY + i * boxInterval);
                // All Configure buttons share OnConfigureIO, which reads the slot from the Tag.
                btnConfig[i].Click += new EventHandler(OnConfigureIO);
                tbAotoConfig.Controls.Add(btnConfig[i]);

                lbScanIO[i] = new System.Windows.Forms.Label();
                lbScanIO[i].Width = 80;
                lbScanIO[i].Height = boxH;
                lbScanIO[i].BackColor = System.Drawing.Color.Aqua;
                lbScanIO[i].Font = new System.Drawing.Font(FontFamily.GenericSerif, 11, FontStyle.Regular);
                lbScanIO[i].Name = "ScanIO" + i.ToString();
                lbScanIO[i].Text = "Empty";
                lbScanIO[i].ForeColor = Color.Black;
                lbScanIO[i].BackColor = Color.White;
                lbScanIO[i].Location = new System.Drawing.Point(570, startY + i * boxInterval);
                tbAotoConfig.Controls.Add(lbScanIO[i]);
			}
		}

        /// <summary>
        /// Clears only the on-screen event log; nothing saved is touched.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        /// <summary>
        /// Collects name and text pairs for the form's captions and saves them through
        /// Document.SaveUILanguage as the English set for this unit's ID.
        /// </summary>
        private void SaveUILanguage()
        {
            string name = string.Empty;
            string text = string.Empty;
            ArrayList nameList = new ArrayList();
            ArrayList textList = new ArrayList();
            string logStr = string.Empty;

            try
            {
                // Only top-level controls and the direct children of each tab page are visited;
                // controls nested deeper are not.
                foreach (Control c in this.Controls)
                {
                    // Top-level combo boxes land in an empty branch. They are skipped like text
                    // boxes and list boxes, because every branch ends the else-if chain.
                    if (c is ComboBox)
                    {
                    }
                    else if (c is TextBox)
                    {
                        continue;
                    }
                    else if (c is TabControl)
                    {
                        // Every remaining tab page is recorded with its text, even if that text is
                        // empty. The data page removed in frmRU_Load is no longer among them.
                        TabControl tc = (TabControl)c;
                        for (int i = 0; i < tc.TabPages.Count; i++)
                        {
                            name = tc.TabPages[i].Name;
                            text = tc.TabPages[i].Text;
                            nameList.Add(name);
                            textList.Add(text);

                            // Children include the rows InitUI added, so their starting texts are
                            // saved, such as slot numbers, addresses, "-", "Empty" and
                            // "Configure". LED labels have no text and are skipped.
                            foreach (Control cc in tc.TabPages[i].Controls)
                            {
                                if (cc is ComboBox)
                                {
                                    continue;
                                }
                                else if (cc is TextBox)
                                {
                                    continue;
                                }
                                else if (cc is NumericUpDown)
                                {
                                    continue;
                                }
                                else if (cc is ListBox)
                                {
                                    continue;
                                }
                                name = cc.Name.ToString();
                                text = cc.Text;
                                if (text != "" && text != null)
                                {
                                    nameList.Add(name);
                                    textList.Add(text);
                                }

                            }
                        }

                    }
                    else if (c is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        name = c.Name.ToString();
                        text = c.Text;
                        if (text != "" && text != null)
                        {
                            nameList.Add(name);
                            textList.Add(text);
                        }
                    }
                }

                // Called from frmRU_Load before LoadUILanguage, so the saved set reflects the
                // designer and InitUI texts.
                Document.SaveUILanguage(gIO.module.ID, "English", nameList, textList, false);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }
	}
}
