/*
 * Modal window for one I/O module, with tabs for configuration, GPS readings, digital output,
 * watchdog, an event log and version information. The constructor builds the controls, subscribes
 * to EventCenter and lets ConfigID embed a ConfigCtrl, DOCtrl and WDTCtrl into their tab pages.
 * The first Activated event starts RunMonitor, a loop on the UI thread that refreshes the
 * watchdog, reads GPS data and refreshes the outputs. Between passes it pumps messages, until
 * runFlag is cleared by Exit, Closing, a grade-2 config event or a failed Set. When the offline
 * flag is set, the form's own protocol reads are skipped.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using LANNOTRA;

namespace LANNOTRA
{
    public class frmGPS : Form
    {
        #region Global variable
        /// <summary>
        /// Filled from the executing assembly in the constructor and shown in the About list by
        /// LoadVer.
        /// </summary>
        string assemName = string.Empty;
        string assemVer = string.Empty;

        /// <summary>
        /// All three stay null until ConfigID creates them; LoadVer, RunMonitor and
        /// btnSetting_Click use them without a null check.
        /// </summary>
        WDTCtrl wdt = null;
        ConfigCtrl ioConfig = null;
        DOCtrl doCtl = null;

        /// <summary>
        /// frmActivated is set on the first activation, so the monitor loop starts only once; it
        /// also gates OnConfigEvent. activated gates OnExceptionMessage, and runFlag keeps
        /// RunMonitor looping.
        /// </summary>
        private bool frmActivated = false;
        private bool activated = false;
        private bool runFlag = false;
        private bool OfflineFlag = false;

        /// <summary>
        /// Static, so every instance shares it and each new form overwrites the value the previous
        /// one set.
        /// </summary>
        static CIO gIO = null;

        private System.ComponentModel.IContainer components = null;

        public frmGPS(CIO io, bool ifOffline)
        {
            Assembly myAssembly = Assembly.GetExecutingAssembly();
            AssemblyName aName = myAssembly.GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            gIO = io;
            activated = false;
            InitializeComponent();

            // Both subscriptions are removed in frmGPS_Closing; C# delegate equality lets a fresh
            // delegate for the same method and target unsubscribe the original.
            EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            try
            {
                OfflineFlag = ifOffline;
                // Must run after InitializeComponent, because ConfigID adds controls to tabGPS
                // pages that InitializeComponent creates.
                ConfigID();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }
        #endregion
        #region Create DrawCtl & Config ID
        /// <summary>
        /// Passed by ref to Protocol.Get_GPS_Data on each read, so whatever that call writes
        /// carries over to the next read.
        /// </summary>
        string fltd = string.Empty;
        string flng = string.Empty;

        private void ConfigID()
        {
            try
            {
                string stationID = gIO.module.ID;
                int moduleFirmware = Firmware;

                //配置
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                // Page indices follow the insertion order in InitializeComponent: 0 is
                // Configuration, 2 is DO, 3 is WDT. The support flags passed above are still false
                // here, since field initializers run before the constructor body.
                this.tabGPS.TabPages[0].Controls.Add(ioConfig);

                //DO
                doCtl = new DOCtrl(gIO, OfflineFlag);
                this.tabGPS.TabPages[2].Controls.Add(doCtl);
                doCtl.Width = doCtl.Width + 250;

                //WDT
                wdt = new WDTCtrl(gIO, OfflineFlag);
                this.tabGPS.TabPages[3].Controls.Add(wdt);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }
        }
        #endregion

        void OnExceptionMessage(string exceptionSource, string msg)
        {
            // MessageBox.Show takes the text first and the caption second, so exceptionSource
            // becomes the body and msg the title.
            if (activated){
                MessageBox.Show(exceptionSource, msg);
            }
        }

        void OnConfigEvent(int grade, string title, string message)
        {
            if (frmActivated)
            {
                // Grades 0 and 4 log only when "Log All Commands" is checked and update the status
                // bar. Grade 1 shows a box and always logs. Grade 2 stops the monitor loop and
                // closes the form. Grades 3 and 5 log and show a box; any other grade does
                // nothing.
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigInfo, message);
                        runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5:
                        //This should be information to clarify possible fault of config
                        MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                // Lets the list, status bar and box results repaint, since this handler can be
                // reached from inside the RunMonitor loop.
                Application.DoEvents();//perform waiting operations 
            }
        }

        #region load File Version
        void LoadVer()
        {
            // Throws if ConfigID failed and left ioConfig or wdt null; frmGPS_Load catches it.
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
            lstAbout.Items.Add(this.assemName + ".dll Version :" + this.assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }

        #endregion

        #region Button event

       

        

       

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            activated = false;
            this.Close();
        }
        #endregion
        #region Source Code

        /// <summary>
        /// When offline it returns 0 and leaves cnt unchanged; otherwise it returns the DIOProtocol
        /// status code.
        /// </summary>
        short ReadCnt(ref UInt32 cnt, short chIndex)
        {
            short ret = 0;
            LANNOTRA.CmdDebug ccmd = new LANNOTRA.CmdDebug("ReadDICnt_" + chIndex);
            if (!OfflineFlag)
            {
                ret = DIOProtocol.ReadDICnt(gIO, ref ccmd, chIndex, ref cnt); 
            }
            return ret;
        }

        short ClearDICnt(short chIndex)
        {
            short ret = 0;
            LANNOTRA.CmdDebug ccmd = new LANNOTRA.CmdDebug("ClearDICnt_"+ chIndex);
            if (!OfflineFlag)
            {
                ret = DIOProtocol.ClearDICnt(gIO, ref ccmd, chIndex);           
            }
            return ret;
        }

        public int Firmware
        {
            //Firmware
            get
            {
                // Converted by Utility.ToFirmware; frmGPS_Load shows this value in hexadecimal in
                // the window title.
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        public string ID
        {
            //module name
            get
            {
                return gIO.module.ID;
            }
        }

        public short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        public short DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }

        public short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        #region monitor
        /// <summary>
        /// Runs on the UI thread inside the Activated handler and returns only when runFlag turns
        /// false. That can happen only through handlers dispatched by DoEvents. Each pass sleeps
        /// about 5 ms plus the protocol time.
        /// </summary>
        private void RunMonitor()
        {
            short rtdIdx = 0;
            byte opstate = 0;
            int diFilter = 0;
            float adCount = 0.0f;
            short scaleIndex = 0;
            long scale = 0;
            UInt32 cnt = 0;
            UInt32 upCnt = 0;
            UInt32 rstCnt = 0;
            while (runFlag)
            {
                wdt.UpdateWDT();
                System.Threading.Thread.Sleep(2);

                ReadGPS();
                System.Threading.Thread.Sleep(3);
                doCtl.UpdateDO();

                System.Windows.Forms.Application.DoEvents();
            }
        }

        long gpsUpdateTime = 0;

        /// <summary>
        /// Returns 0 without touching the display when offline; a nonzero status leaves the
        /// previous values on screen.
        /// </summary>
        private short ReadGPS()
        {
            string uTC = string.Empty;
            string latitude = string.Empty;
            string longitude = string.Empty;
            string positionFix = string.Empty;
            short settlite = 0;
            short ret = 0;
            CmdDebug gpsCmd = new CmdDebug("ReadGPS");

            if (!OfflineFlag)
            {
                ret = Protocol.Get_GPS_Data(gIO, ref gpsCmd, ref uTC, ref latitude, ref fltd, ref longitude, ref flng, ref positionFix, ref settlite);

                if (ret == 0)
                {
                    txtUTC.Text = uTC;
                    txtLatitude.Text = latitude;
                    txtLongitude.Text = longitude;
                    txtPosition.Text = positionFix;
                    txtSettlite.Text = settlite.ToString();

                    // ProgressBar.Value throws outside Minimum..Maximum (0..12 here), so the count
                    // is clamped: 15 shows as 12 and -1 as 0.
                    prgSettlite.Value = Math.Max(prgSettlite.Minimum, Math.Min((int)settlite, prgSettlite.Maximum));
                }
            }

            return ret;
        }
        #endregion

        #endregion

        #region Source Code

        #region Initial Form

        bool supportParity = false;
        bool supportDelay = false;
        bool supportModbusEngineer = false;
        bool supportModuleTypeCode = false;

        /// <summary>
        /// Saves and then reloads the UI language on the form's controls, and reads useTT and useFF
        /// through GetConfig.
        /// </summary>
        private void frmGPS_Load(object sender, System.EventArgs e)
        {
            try
            {
                activated = false;
                LoadVer();
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);
                ioConfig.GetConfig(ref useTT, ref useFF);

                System.Threading.Thread.Sleep(100);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            // With Firmware 291 the format "{0:X4}" gives "0123", so the title becomes the ID
            // followed by "Firmware[0123]".
            this.Text = ID + "Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }

        /// <summary>
        /// Clearing runFlag ends RunMonitor on its next check, and unsubscribing stops EventCenter
        /// from reaching this closing form.
        /// </summary>
        private void frmGPS_Closing(object sender, CancelEventArgs e)
        {
            runFlag = false;
            activated = false;

            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
        }

        /// <summary>
        /// The frmActivated guard matters because DoEvents inside RunMonitor can raise Activated
        /// again while this call is still running.
        /// </summary>
        private void frmGPS_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;

                try
                {
                    // Blocks here for the life of the loop; an exception stops monitoring but
                    // leaves the form open.
                    RunMonitor();
                }
                catch (System.Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message + frmActivated.ToString(), "Run Monitor Error frmActivated " + frmActivated.ToString());
                }
            }
        }

        #endregion

        /// <summary>
        /// Sends opcode 64 through ConfigCtrl; any nonzero status stops the loop and closes the
        /// form.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                byte opcode = 64;
                short ret = 0;
                ret = ioConfig.UpdateModuleConfig(opcode);
                if (ret != 0)
                {
                    runFlag = false;
                    this.Close();
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Show type code error");
            }
        }
        #endregion

        /// <summary>
        /// Filled by ioConfig.GetConfig during load.
        /// </summary>
        byte useTT = 0;
        byte useFF = 0;

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        /// <summary>
        /// Writes each event line as its own TLog call under the module ID; an empty list writes
        /// nothing.
        /// </summary>
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }

        #region Windows 窗体设计器生成的代码

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Tab pages are added in the order ConfigID relies on. prgSettlite gets Maximum 12, which
        /// sets the clamp in ReadGPS. ckReadGPS is created hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGPS));
            this.tabGPS = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbGPS = new System.Windows.Forms.TabPage();
            this.ckReadGPS = new System.Windows.Forms.CheckBox();
            this.txtSettlite = new System.Windows.Forms.TextBox();
            this.lbDetected = new System.Windows.Forms.Label();
            this.prgSettlite = new System.Windows.Forms.ProgressBar();
            this.txtPosition = new System.Windows.Forms.TextBox();
            this.lbPosition = new System.Windows.Forms.Label();
            this.txtLongitude = new System.Windows.Forms.TextBox();
            this.lbLongitude = new System.Windows.Forms.Label();
            this.txtLatitude = new System.Windows.Forms.TextBox();
            this.lbLatitude = new System.Windows.Forms.Label();
            this.txtUTC = new System.Windows.Forms.TextBox();
            this.lbUTC = new System.Windows.Forms.Label();
            this.tbDO = new System.Windows.Forms.TabPage();
            this.tbWDT = new System.Windows.Forms.TabPage();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabGPS.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbGPS.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();

            this.tabGPS.Controls.Add(this.tbConfiguration);
            this.tabGPS.Controls.Add(this.tbGPS);
            this.tabGPS.Controls.Add(this.tbDO);
            this.tabGPS.Controls.Add(this.tbWDT);
            this.tabGPS.Controls.Add(this.tbEvent);
            this.tabGPS.Controls.Add(this.tbAbout);
            this.tabGPS.Location = new System.Drawing.Point(3, 3);
            this.tabGPS.Name = "tabGPS";
            this.tabGPS.SelectedIndex = 0;
            this.tabGPS.Size = new System.Drawing.Size(602, 321);
            this.tabGPS.TabIndex = 0;
            //
            // tbConfiguration
            //
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(594, 292);
            this.tbConfiguration.Text = "Configuration";
            //
            // btnSetting
            //
            this.btnSetting.Location = new System.Drawing.Point(367, 256);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(113, 33);
            this.btnSetting.TabIndex = 119;
            this.btnSetting.Text = "Set";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            //
            // tbGPS
            //
            this.tbGPS.Controls.Add(this.ckReadGPS);
            this.tbGPS.Controls.Add(this.txtSettlite);
            this.tbGPS.Controls.Add(this.lbDetected);
            this.tbGPS.Controls.Add(this.prgSettlite);
            this.tbGPS.Controls.Add(this.txtPosition);
            this.tbGPS.Controls.Add(this.lbPosition);
            this.tbGPS.Controls.Add(this.txtLongitude);
            this.tbGPS.Controls.Add(this.lbLongitude);
            this.tbGPS.Controls.Add(this.txtLatitude);
            this.tbGPS.Controls.Add(this.lbLatitude);
            this.tbGPS.Controls.Add(this.txtUTC);
            this.tbGPS.Controls.Add(this.lbUTC);
            this.tbGPS.Location = new System.Drawing.Point(4, 25);
            this.tbGPS.Name = "tbGPS";
            this.tbGPS.Size = new System.Drawing.Size(594, 292);
            this.tbGPS.Text = "GPS";
            //
            // ckReadGPS
            //
            this.ckReadGPS.Location = new System.Drawing.Point(331, 167);
            this.ckReadGPS.Name = "ckReadGPS";
            this.ckReadGPS.Size = new System.Drawing.Size(175, 25);
            this.ckReadGPS.TabIndex = 23;
            this.ckReadGPS.Text = "Receive GPS Data";
            this.ckReadGPS.Visible = false;
            //
            // txtSettlite
            //
            this.txtSettlite.Location = new System.Drawing.Point(190, 170);
            this.txtSettlite.Name = "txtSettlite";
            this.txtSettlite.Size = new System.Drawing.Size(81, 23);
            this.txtSettlite.TabIndex = 16;
            this.txtSettlite.Text = "0";
            //
            // lbDetected
            //
            this.lbDetected.Location = new System.Drawing.Point(14, 172);
            this.lbDetected.Name = "lbDetected";
            this.lbDetected.Size = new System.Drawing.Size(165, 21);
            this.lbDetected.Text = "Detected Settlites Counts";
            //
            // prgSettlite
            //
            this.prgSettlite.Location = new System.Drawing.Point(14, 199);
            this.prgSettlite.Maximum = 12;
            this.prgSettlite.Name = "prgSettlite";
            this.prgSettlite.Size = new System.Drawing.Size(515, 63);
            this.prgSettlite.Value = 5;
            //
            // txtPosition
            //
            this.txtPosition.Location = new System.Drawing.Point(144, 104);
            this.txtPosition.Name = "txtPosition";
            this.txtPosition.Size = new System.Drawing.Size(94, 23);
            this.txtPosition.TabIndex = 9;
            this.txtPosition.Text = "0";
            //
            // lbPosition
            //
            this.lbPosition.Location = new System.Drawing.Point(14, 104);
            this.lbPosition.Name = "lbPosition";
            this.lbPosition.Size = new System.Drawing.Size(139, 22);
            this.lbPosition.Text = "Position Fix Indicator";
            //
            // txtLongitude
            //
            this.txtLongitude.Location = new System.Drawing.Point(144, 75);
            this.txtLongitude.Name = "txtLongitude";
            this.txtLongitude.Size = new System.Drawing.Size(94, 23);
            this.txtLongitude.TabIndex = 6;
            //
            // lbLongitude
            //
            this.lbLongitude.Location = new System.Drawing.Point(14, 75);
            this.lbLongitude.Name = "lbLongitude";
            this.lbLongitude.Size = new System.Drawing.Size(73, 22);
            this.lbLongitude.Text = "Longitude";
            //
            // txtLatitude
            //
            this.txtLatitude.Location = new System.Drawing.Point(144, 46);
            this.txtLatitude.Name = "txtLatitude";
            this.txtLatitude.Size = new System.Drawing.Size(94, 23);
            this.txtLatitude.TabIndex = 3;
            //
            // lbLatitude
            //
            this.lbLatitude.Location = new System.Drawing.Point(14, 46);
            this.lbLatitude.Name = "lbLatitude";
            this.lbLatitude.Size = new System.Drawing.Size(55, 22);
            this.lbLatitude.Text = "Latitude";
            //
            // txtUTC
            //
            this.txtUTC.Location = new System.Drawing.Point(144, 17);
            this.txtUTC.Name = "txtUTC";
            this.txtUTC.Size = new System.Drawing.Size(94, 23);
            this.txtUTC.TabIndex = 1;
            //
            // lbUTC
            //
            this.lbUTC.Location = new System.Drawing.Point(14, 17);
            this.lbUTC.Name = "lbUTC";
            this.lbUTC.Size = new System.Drawing.Size(73, 22);
            this.lbUTC.Text = "UTC Time";
            //
            // tbDO
            //
            this.tbDO.Location = new System.Drawing.Point(4, 25);
            this.tbDO.Name = "tbDO";
            this.tbDO.Size = new System.Drawing.Size(594, 292);
            this.tbDO.Text = "DO";
            //
            // tbWDT
            //
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(594, 292);
            this.tbWDT.Text = "WDT";
            //
            // tbEvent
            //
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(594, 292);
            this.tbEvent.Text = "Event Log";
            //
            // ckLogOption
            //
            this.ckLogOption.Location = new System.Drawing.Point(399, 252);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 126;
            this.ckLogOption.Text = "Log All Commands";
            //
            // btnSaveEvent
            //
            this.btnSaveEvent.Location = new System.Drawing.Point(17, 251);
            this.btnSaveEvent.Name = "btnSaveEvent";
            this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
            this.btnSaveEvent.TabIndex = 125;
            this.btnSaveEvent.Text = "Save to path\\log_report\\";
            this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
            //
            // lstEvent
            //
            this.lstEvent.Location = new System.Drawing.Point(3, 3);
            this.lstEvent.Name = "lstEvent";
            this.lstEvent.Size = new System.Drawing.Size(588, 242);
            this.lstEvent.TabIndex = 124;
            //
            // btnClear
            //
            this.btnClear.Location = new System.Drawing.Point(278, 252);
            this.btnClear.Name = "btnClear";
            this.btnClear.Size = new System.Drawing.Size(102, 23);
            this.btnClear.TabIndex = 123;
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            //
            // tbAbout
            //
            this.tbAbout.Controls.Add(this.lstAbout);
            this.tbAbout.Location = new System.Drawing.Point(4, 25);
            this.tbAbout.Name = "tbAbout";
            this.tbAbout.Size = new System.Drawing.Size(594, 292);
            this.tbAbout.Text = "About";
            //
            // lstAbout
            //
            this.lstAbout.Location = new System.Drawing.Point(0, 0);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(591, 290);
            this.lstAbout.TabIndex = 1;
            //
            // statusBar
            //
            this.statusBar.Location = new System.Drawing.Point(0, 361);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(608, 24);
            //
            // btnExit
            //
            this.btnExit.Location = new System.Drawing.Point(10, 330);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 24);
            this.btnExit.TabIndex = 129;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            //
            // frmGPS
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(608, 385);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabGPS);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGPS";
            this.Text = "GPS Module";
            this.Load += new System.EventHandler(this.frmGPS_Load);
            this.Activated += new System.EventHandler(this.frmGPS_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmGPS_Closing);
            this.tabGPS.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbGPS.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        private System.Windows.Forms.TabControl tabGPS;

        private System.Windows.Forms.TabPage tbConfiguration;
        
        private System.Windows.Forms.TabPage tbGPS;
        private System.Windows.Forms.TabPage tbDO;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.TabPage tbWDT;
        
        /// <summary>
        /// Its checked state decides whether grade 0, 2 and 4 config events are added to lstEvent.
        /// </summary>
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        
        private System.Windows.Forms.Button btnExit;
        
        private System.Windows.Forms.TextBox txtPosition;
        private System.Windows.Forms.Label lbPosition;
        private System.Windows.Forms.TextBox txtLongitude;
        private System.Windows.Forms.Label lbLongitude;
        private System.Windows.Forms.TextBox txtLatitude;
        private System.Windows.Forms.Label lbLatitude;
        private System.Windows.Forms.TextBox txtUTC;
        private System.Windows.Forms.Label lbUTC;
        private System.Windows.Forms.TextBox txtSettlite;
        private System.Windows.Forms.Label lbDetected;
        private System.Windows.Forms.ProgressBar prgSettlite;

        private System.Windows.Forms.CheckBox ckReadGPS;
        private System.Windows.Forms.Button btnSetting;
        #endregion
    }
}
