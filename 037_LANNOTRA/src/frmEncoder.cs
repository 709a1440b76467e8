/*
 * A Windows Forms window for a three-channel encoder counter module. It is built around a shared
 * CIO handle and a ConfigCtrl placed on the first tab. On load it reads each channel's preset and
 * mode. The first Activated event then starts a polling loop on the UI thread. That loop refreshes
 * the counters and index flags and calls Application.DoEvents, so every button, checkbox and combo
 * handler runs nested inside it. Mode changes are packed from the per-channel bitMode table, sent
 * through CFProtocol, then read back so the controls match the module. Device and configuration
 * events arrive through EventCenter and go to the status bar, message boxes and the event list.
 */
namespace LANNOTRA
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// The form stays inside RunMonitor from its first activation until runFlag is cleared by Exit,
    /// closing the window, a grade 2 configuration event or a failed module update.
    /// </summary>
    public class frmEncoder : System.Windows.Forms.Form
    {
        #region variable

        /// <summary>
        /// Created in ConfigID and used by Load, LoadVer and btnSetting_Click, so a failure in
        /// ConfigID leaves it null for them.
        /// </summary>
        private ConfigCtrl ioConfig;
        /// <summary>
        /// Static, so every frmEncoder instance shares the handle last passed to a constructor.
        /// </summary>
        private static CIO gIO;

        private string assemName = string.Empty;
        private string assemVer = string.Empty;

        /// <summary>
        /// Latches the first activation so re-entrant Activated events raised during DoEvents do
        /// not start a second monitor loop; it also gates OnConfigEvent.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Gates the user handlers and exception boxes. GetMode clears it while writing controls,
        /// so the SelectedIndexChanged events it causes do not send the mode back to the module.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Loop condition for RunMonitor; clearing it lets the Activated handler return.
        /// </summary>
        private bool runFlag = false;
        private bool OfflineFlag = false;
        /// <summary>
        /// These four flags are never changed in this class, so ConfigCtrl always receives them as
        /// false.
        /// </summary>
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = false;

        private System.Windows.Forms.StatusBar statusBar;

        /// <summary>
        /// Filled by ioConfig.GetConfig during Load.
        /// </summary>
        private byte useTT = 0;
        private byte useFF = 0;
        /// <summary>
        /// Indexed [channel, bit]: bits 0 and 1 hold the counting mode, bit 2 holds XOR and bit 3
        /// holds battery backup, matching the order used by SetMode and GetMode.
        /// </summary>
        private byte[,] bitMode = new byte[3, 4];
        private byte[] XORBit = new byte[8];

        #region generated variable

        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.TabControl tabEncoder;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.TabPage tbEncoder;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.CheckBox ckEnBBackup0;
        private System.Windows.Forms.ComboBox cboEncoderMode0;
        private System.Windows.Forms.TextBox txtPreset0;
        private System.Windows.Forms.Button btnSetPreset0;
        private System.Windows.Forms.CheckBox ckXOR0;
        private System.Windows.Forms.Label lbEncoder0;
        private System.Windows.Forms.Label lbZ0;
        private System.Windows.Forms.Button btnReset0;
        private System.Windows.Forms.Label lbZCh0;
        private System.Windows.Forms.Label lbPreset0;
        private System.Windows.Forms.Label lbPreset2;
        private System.Windows.Forms.Label lbEncoder2;
        private System.Windows.Forms.Label lbZ2;
        private System.Windows.Forms.Button btnReset2;
        private System.Windows.Forms.Label lbZCh2;
        private System.Windows.Forms.CheckBox ckXOR2;
        private System.Windows.Forms.CheckBox ckEnBBackup2;
        private System.Windows.Forms.ComboBox cboEncoderMode2;
        private System.Windows.Forms.TextBox txtPreset2;
        private System.Windows.Forms.Button btnSetPreset2;
        private System.Windows.Forms.Label lbPreset1;
        private System.Windows.Forms.Label lbEncoder1;
        private System.Windows.Forms.Label lbZ1;
        private System.Windows.Forms.Button btnReset1;
        private System.Windows.Forms.Label lbZCh1;
        private System.Windows.Forms.CheckBox ckXOR1;
        private System.Windows.Forms.CheckBox ckEnBBackup1;
        private System.Windows.Forms.ComboBox cboEncoderMode1;
        private System.Windows.Forms.TextBox txtPreset1;
        private System.Windows.Forms.Button btnSetPreset1;
        private System.Windows.Forms.Label lbSyncOption;
        private System.Windows.Forms.ComboBox cboSyncOption;
        private System.Windows.Forms.Button btnLatchSyncVal;
        private System.Windows.Forms.TextBox txtEncoder2;
        private System.Windows.Forms.TextBox txtEncoder1;
        private System.Windows.Forms.TextBox txtEncoder0;

        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox comboBox3;
        private System.Windows.Forms.Button button7;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button button8;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.CheckBox checkBox6;
        private System.Windows.Forms.CheckBox checkBox7;
        private System.Windows.Forms.ComboBox comboBox4;
        private System.Windows.Forms.TextBox textBox4;
        private System.Windows.Forms.Button button9;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Button button10;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.CheckBox checkBox8;
        private System.Windows.Forms.CheckBox checkBox9;
        private System.Windows.Forms.ComboBox comboBox5;
        private System.Windows.Forms.TextBox textBox5;
        private System.Windows.Forms.Button button11;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Button button12;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.CheckBox checkBox10;
        private System.Windows.Forms.CheckBox checkBox11;
        private System.Windows.Forms.ComboBox comboBox6;
        private System.Windows.Forms.TextBox textBox6;
        private System.Windows.Forms.Button button13;

        #endregion
        #endregion

        #region initial

        public frmEncoder(CIO io, bool ifOffline)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName aName = assem.GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            // The IO handle must be stored before InitializeComponent and ConfigID, because
            // ConfigID reads gIO.module.
            gIO = io;
            activated = false;
            InitializeComponent();

            // Subscribed before ConfigID so events raised while the config control is built can
            // reach this form; OnConfigEvent still ignores them until the first activation.
            LANNOTRA.EventCenter.doConfigEvent += new LANNOTRA.EventCenter.ConfigEventHandler(OnConfigEvent);
            LANNOTRA.EventCenter.ExceptionEvent += new LANNOTRA.EventCenter.ExceptionHandler(OnExceptionMessage);
            try
            {
                OfflineFlag = ifOffline;
                ConfigID();
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init UI failed ");
            }
        }

        /// <summary>
        /// Converts the module's raw firmware field through Utility.ToFirmware; Load shows the
        /// result as four hex digits, so 0x0105 appears as "0105".
        /// </summary>
        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }
        public string ID
        {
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
        /// <summary>
        /// Upper bound for every per-channel loop; the control arrays in ReadEncoder, GetMode and
        /// the preset methods hold three entries, so a value above 3 would index past them.
        /// </summary>
        public short CFCh
        {
            get
            {
                return gIO.module.cfCh;
            }
        }
        #endregion

        #region DLL Event
        private void ConfigID()
        {
            try
            {
                string id = gIO.module.ID;
                // The ConfigCtrl is docked into TabPages[0], the Configuration tab, next to
                // btnSetting.
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                this.tabEncoder.TabPages[0].Controls.Add(ioConfig);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }
        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                // The box is shown only after activation and before Exit, so exceptions raised
                // during construction or load are not shown here.
                System.Windows.Forms.MessageBox.Show(exceptionSource, msg);
            }
        }

        private void OnConfigEvent(int grade, string title, string message)
        {
            if (frmActivated)
            {
                // Grades 0 and 4 only log when "Log All Commands" is checked and then update the
                // status bar; grades 1, 3 and 5 always log and show a box; grade 2 stops the
                // monitor and closes the form; any other grade is ignored.
                switch (grade)
                {
                    case 0:
                    case 4:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        statusBar.Text = title + "==>" + message;
                        break;
                    case 1:
                        System.Windows.Forms.MessageBox.Show(message, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                    case 2:
                        if (ckLogOption.Checked)
                            lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.communicationConfigInfo, message);
                        // Clearing runFlag before Close lets the RunMonitor loop that is running
                        // further up the call stack exit.
                        runFlag = false;
                        this.Close();
                        break;
                    case 3:
                        lstEvent.Items.Add(title + "==>" + message);
                        System.Windows.Forms.MessageBox.Show(Var.communicationConfigError, message);
                        break;
                    case 5:
                        System.Windows.Forms.MessageBox.Show(Var.possibleInitConfigInfo, title);
                        lstEvent.Items.Add(title + "==>" + message);
                        break;
                }
                // Pumps messages so the status bar and list repaint even when the event is raised
                // from inside a long command.
                System.Windows.Forms.Application.DoEvents();
            }
        }

        private void LoadVer()
        {
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }
        #endregion

        #region button
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                byte setType = 83;
                short ret = 0;
                // A nonzero return from UpdateModuleConfig ends monitoring and closes the window,
                // as a grade 2 event does.
                ret = ioConfig.UpdateModuleConfig(setType);
                if (ret != 0)
                {
                    runFlag = false;
                    Close();
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Show type code error");
            }
        }

        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each list line is passed to Document.TLog separately under the module ID; the
                // list itself is kept, so saving twice writes the same lines again.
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
        #endregion

        #region FormEvent
        private void frmEncoder_Load(object sender, System.EventArgs e)
        {
            try
            {
                // Kept false during load so handlers fired by control setup do not send commands.
                // Each successful GetMode below sets it back to true.
                activated = false;
                LoadVer();
                // Saves the current control texts before loading the language texts; the order is
                // kept as ConfigCtrl receives it.
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);

                ioConfig.GetConfig(ref useTT, ref useFF);

                // Fills each channel's preset box and mode controls from the module before
                // monitoring starts.
                for (short i = 0; i < CFCh; i++)
                {
                    GetChPreset(i);
                    GetMode(i);
                }
                // Index 0 selects normal counter reads in ReadEncoder. This assignment does not
                // send anything to the module.
                cboSyncOption.SelectedIndex = 0;
                Thread.Sleep(100);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            // Runs even when the try block failed, so the title and ActivatedEvent are always set
            // once loading ends.
            this.Text = ID + "Firmware[" + string.Format("{0:X4}", Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }

        private void frmEncoder_Activated(object sender, System.EventArgs e)
        {
            // Activated fires again each time the window regains focus, including during DoEvents
            // inside RunMonitor; only the first one starts the loop.
            if (!frmActivated)
            {
                frmActivated = true;
                runFlag = true;
                activated = true;
                try
                {
                    // Does not return until runFlag becomes false.
                    RunMonitor();
                }
                catch (System.Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message + frmActivated.ToString(), "Run Monitor Error frmActivated " + frmActivated.ToString());
                }
            }
        }

        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            activated = false;
            Close();
        }

        private void frmEncoder_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!e.Cancel)
            {
                runFlag = false;
                activated = false;
            }
        }
        #endregion

        #region Monitor Thread
        /// <summary>
        /// Each pass reads every channel's counter, waits 3 ms, then calls GetMode(3) to repaint
        /// the index flags. DoEvents at the end of the pass is the only point where clicks and
        /// other handlers run.
        /// </summary>
        private void RunMonitor()
        {
            while (runFlag)
            {
                for (short ch = 0; ch < CFCh; ch++)
                {
                    ReadEncoder(ch);
                }
                Thread.Sleep(3);
                GetMode(3);
                Application.DoEvents();
            }
        }

        #region Encoder
        private void ReadEncoder(short chIndex)
        {
            TextBox[] txtEncoder = { txtEncoder0, txtEncoder1, txtEncoder2 };
            int Encoder = 0;
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadCounter");

            // SelectedIndex 0, or -1 with nothing selected, reads the live counter. Index 1 reads
            // the value last latched by btnLatchSyncVal_Click.
            if (cboSyncOption.SelectedIndex < 1)
                ret = CFProtocol.GetCounter_Freq_CF(gIO, ref cmdDebug, chIndex, 0x2, ref Encoder);
            else
                ret = CFProtocol.GetSync_Encode(gIO, ref cmdDebug, chIndex, ref Encoder);
            
            // The box is written on every pass whatever ret holds; Encoder starts at 0 for each
            // call.
            txtEncoder[chIndex].Text = Encoder.ToString();
        }
        #endregion

        #region setMode
        private void SetXOR(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short Index = 0;
                CheckBox ckSel;

                // The Tag set in InitializeComponent ("0" to "2") gives the channel index. Click
                // fires after the checkbox has toggled, so Checked is already the new state.
                Index = Int16.Parse(((CheckBox)sender).Tag.ToString());
                ckSel = ((CheckBox)sender);
                if (ckSel.Checked)
                    bitMode[Index, 2] = 1;
                else
                    bitMode[Index, 2] = 0;

                // Sends the whole packed mode byte, so the other three bits of this channel are
                // sent again unchanged.
                SetMode(Index);

            }
        }

        private void SetBatteryBackup(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short Index = 0;
                CheckBox ckSel;

                Index = Int16.Parse(((CheckBox)sender).Tag.ToString());
                ckSel = ((CheckBox)sender);
                if (ckSel.Checked)
                    bitMode[Index, 3] = 1;
                else
                    bitMode[Index, 3] = 0;

                SetMode(Index);

            }
        }

        /// <summary>
        /// Mapped bit by bit: Stop gives bits 0,0, CW/CCW gives 1,0, Pulse/Dir gives 0,1 and A/B
        /// Phase gives 1,1. Any other index leaves the bits as they were but still sends the mode.
        /// </summary>
        private void SetEncodeMode(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short Index = 0;
                ComboBox cSel;

                Index = Int16.Parse(((ComboBox)sender).Tag.ToString());
                cSel = ((ComboBox)sender);
                switch (cSel.SelectedIndex)
                {
                    case 0:
                        bitMode[Index, 0] = 0;
                        bitMode[Index, 1] = 0;
                        break;
                    case 1:
                        bitMode[Index, 0] = 1;
                        bitMode[Index, 1] = 0;
                        break;
                    case 2:
                        bitMode[Index, 0] = 0;
                        bitMode[Index, 1] = 1;
                        break;
                    case 3:
                        bitMode[Index, 0] = 1;
                        bitMode[Index, 1] = 1;
                        break;
                    default:
                        break;
                }
                SetMode(Index);
            }
        }

        /// <summary>
        /// Packs bitMode[Index, 0..3] into one byte, bit i from column i. For example A/B Phase
        /// (1,1) with XOR on and battery off gives 1 + 2 + 4 + 0 = 7. On success the mode is read
        /// back so the controls show what the module accepted.
        /// </summary>
        private void SetMode(short Index)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("SetEncoderMode");
            byte Mode = 0;
            for (int i = 0; i < 4; i++)
            {
                Mode += (byte)((bitMode[Index, i]) << i);
            }
            ret = CFProtocol.SetEncoderMode_CF(gIO, ref cmdDebug, Index, Mode);

            if (ret == 0)
                GetMode(Index);
        }
        #endregion

        #region getMode
        /// <summary>
        /// Index 0 to 2 reads one channel's mode into bitMode and its controls. Index 3 is used by
        /// RunMonitor to read the index flags of all channels, and for it cmdDebug.cmdType is set
        /// to -1 instead of 0.
        /// </summary>
        private void GetMode(short Index)
        {
            short ret = 0;
            short cmdType = 0;
            byte[] mode = new byte[4];
            byte[] zFlag = new byte[4];
            CheckBox[] ckXOR = { ckXOR0, ckXOR1, ckXOR2 };
            ComboBox[] cboEncoderMode = { cboEncoderMode0, cboEncoderMode1, cboEncoderMode2 };
            CheckBox[] ckEnBattery = { ckEnBBackup0, ckEnBBackup1, ckEnBBackup2 };
            Label[] lbZFlag = { lbZ0, lbZ1, lbZ2 };
            CmdDebug cmdDebug = new CmdDebug("GetEncoderMode_CF");

            if (Index == 3)
                cmdDebug.cmdType = -1;
            else
                cmdDebug.cmdType = 0;

            ret = CFProtocol.GetEncoderMode_CF(gIO, ref cmdDebug, Index, mode, zFlag);
            if (ret == 0)
            {
                // Suppresses SetEncodeMode while SelectedIndex is written below; without it each
                // read would send the mode straight back to the module.
                activated = false;
                if (Index == 3)
                {
                    // A zFlag of 1 paints the channel's marker red; any other value paints it
                    // white.
                    for (int Ch = 0; Ch < CFCh; Ch++)
                    {
                        if (zFlag[Ch] == 1)
                            lbZFlag[Ch].BackColor = Color.Red;
                        else
                            lbZFlag[Ch].BackColor = Color.White;
                    }
                }
                else
                {
                    for (int i = 0; i < 4; i++)
                    {
                        bitMode[Index, i] = mode[i];
                    }
                    if (mode[3] == 1)
                        ckEnBattery[Index].Checked = true;
                    else
                        ckEnBattery[Index].Checked = false;
                    
                    if (mode[2] == 1)
                        ckXOR[Index].Checked = true;
                    else
                        ckXOR[Index].Checked = false;

                    // Rebuilds the combo index from bits 0 and 1, the reverse of SetEncodeMode:
                    // mode[0]=0 and mode[1]=1 give 0 + 1*2 = 2, Pulse/Dir.
                    int i0 = (int)mode[0] + (int)mode[1] * 2;
                    cboEncoderMode[Index].SelectedIndex = i0;                    
                }
                // Set again only when the read succeeded; if it fails, activated keeps its earlier
                // value.
                activated = true;
            }
        }
        #endregion

        #region Channel Preset
        private void GetChPreset(short chIndex)
        {
            TextBox[] txtPreset = { txtPreset0, txtPreset1, txtPreset2 };
            short ret = 0;
            uint preset = 0;
            uint sync_ctrl = 0;
            CmdDebug cmdDebug = new CmdDebug("GetChPreset_" + chIndex.ToString());

            ret = CFProtocol.GetPresetCounterValue_CF(gIO, ref cmdDebug, chIndex, ref preset);
            if (ret == 0)
            {
                // The box is left unchanged when the read fails.
                txtPreset[chIndex].Text = preset.ToString();
            }
        }

        private void SetChPreset(object sender, System.EventArgs e)
        {
            TextBox[] txtPreset = { txtPreset0, txtPreset1, txtPreset2 };
            short Index = 0, ret = 0;
            CmdDebug cmdDebug;
            Index = Int16.Parse(((Button)sender).Tag.ToString());
            cmdDebug = new CmdDebug("SetChPreset_" + Index.ToString());
            // The box text must parse as an unsigned 32-bit number from 0 to 4294967295; empty,
            // negative or non-numeric text makes Convert.ToUInt32 throw before anything is sent.
            try
            {
                ret = CFProtocol.SetPresetCounterValue_CF(gIO, ref cmdDebug, Index, System.Convert.ToUInt32(txtPreset[Index].Text));
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SetChPreset");
            }
        }
        #endregion

        private void btnLatchSyncVal_Click(object sender, System.EventArgs e)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("Synchroize Encoder");
            // Latches the synchronous values that ReadEncoder shows when "Synchronous Encoder
            // Value" is selected.
            ret = CFProtocol.SetSync(gIO, ref cmdDebug);
        }
        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                LANNOTRA.EventCenter.doConfigEvent -= new LANNOTRA.EventCenter.ConfigEventHandler(OnConfigEvent);
                LANNOTRA.EventCenter.ExceptionEvent -= new LANNOTRA.EventCenter.ExceptionHandler(OnExceptionMessage);
            }
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out the controls. The channel Tags "0" to "2" link each control to its
        /// channel index. XOR and battery backup handle Click, which fires only on user toggles,
        /// while the mode combos handle SelectedIndexChanged, which also fires when code sets the
        /// index. The Load, Activated and FormClosing handlers are wired here as well.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LANNOTRA.frmEncoder));
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.tabEncoder = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.btnSetting = new System.Windows.Forms.Button();
            this.tbEncoder = new System.Windows.Forms.TabPage();
            this.txtEncoder2 = new System.Windows.Forms.TextBox();
            this.txtEncoder1 = new System.Windows.Forms.TextBox();
            this.txtEncoder0 = new System.Windows.Forms.TextBox();
            this.lbSyncOption = new System.Windows.Forms.Label();
            this.cboSyncOption = new System.Windows.Forms.ComboBox();
            this.btnLatchSyncVal = new System.Windows.Forms.Button();
            this.lbPreset2 = new System.Windows.Forms.Label();
            this.lbEncoder2 = new System.Windows.Forms.Label();
            this.lbZ2 = new System.Windows.Forms.Label();
            this.btnReset2 = new System.Windows.Forms.Button();
            this.lbZCh2 = new System.Windows.Forms.Label();
            this.ckXOR2 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup2 = new System.Windows.Forms.CheckBox();
            this.cboEncoderMode2 = new System.Windows.Forms.ComboBox();
            this.txtPreset2 = new System.Windows.Forms.TextBox();
            this.btnSetPreset2 = new System.Windows.Forms.Button();
            this.lbPreset1 = new System.Windows.Forms.Label();
            this.lbEncoder1 = new System.Windows.Forms.Label();
            this.lbZ1 = new System.Windows.Forms.Label();
            this.btnReset1 = new System.Windows.Forms.Button();
            this.lbZCh1 = new System.Windows.Forms.Label();
            this.ckXOR1 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup1 = new System.Windows.Forms.CheckBox();
            this.cboEncoderMode1 = new System.Windows.Forms.ComboBox();
            this.txtPreset1 = new System.Windows.Forms.TextBox();
            this.btnSetPreset1 = new System.Windows.Forms.Button();
            this.lbPreset0 = new System.Windows.Forms.Label();
            this.lbEncoder0 = new System.Windows.Forms.Label();
            this.lbZ0 = new System.Windows.Forms.Label();
            this.btnReset0 = new System.Windows.Forms.Button();
            this.lbZCh0 = new System.Windows.Forms.Label();
            this.ckXOR0 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup0 = new System.Windows.Forms.CheckBox();
            this.cboEncoderMode0 = new System.Windows.Forms.ComboBox();
            this.txtPreset0 = new System.Windows.Forms.TextBox();
            this.btnSetPreset0 = new System.Windows.Forms.Button();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.label2 = new System.Windows.Forms.Label();
            this.comboBox3 = new System.Windows.Forms.ComboBox();
            this.button7 = new System.Windows.Forms.Button();
            this.label4 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.button8 = new System.Windows.Forms.Button();
            this.label11 = new System.Windows.Forms.Label();
            this.checkBox6 = new System.Windows.Forms.CheckBox();
            this.checkBox7 = new System.Windows.Forms.CheckBox();
            this.comboBox4 = new System.Windows.Forms.ComboBox();
            this.textBox4 = new System.Windows.Forms.TextBox();
            this.button9 = new System.Windows.Forms.Button();
            this.label14 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.button10 = new System.Windows.Forms.Button();
            this.label17 = new System.Windows.Forms.Label();
            this.checkBox8 = new System.Windows.Forms.CheckBox();
            this.checkBox9 = new System.Windows.Forms.CheckBox();
            this.comboBox5 = new System.Windows.Forms.ComboBox();
            this.textBox5 = new System.Windows.Forms.TextBox();
            this.button11 = new System.Windows.Forms.Button();
            this.label18 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.button12 = new System.Windows.Forms.Button();
            this.label21 = new System.Windows.Forms.Label();
            this.checkBox10 = new System.Windows.Forms.CheckBox();
            this.checkBox11 = new System.Windows.Forms.CheckBox();
            this.comboBox6 = new System.Windows.Forms.ComboBox();
            this.textBox6 = new System.Windows.Forms.TextBox();
            this.button13 = new System.Windows.Forms.Button();
            this.tabEncoder.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbEncoder.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 358);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(610, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(10, 329);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 24);
            this.btnExit.TabIndex = 132;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // tabEncoder
            // 
            this.tabEncoder.Controls.Add(this.tbConfiguration);
            this.tabEncoder.Controls.Add(this.tbEncoder);
            this.tabEncoder.Controls.Add(this.tbEvent);
            this.tabEncoder.Controls.Add(this.tbAbout);
            this.tabEncoder.Location = new System.Drawing.Point(3, 2);
            this.tabEncoder.Name = "tabEncoder";
            this.tabEncoder.SelectedIndex = 0;
            this.tabEncoder.Size = new System.Drawing.Size(603, 321);
            this.tabEncoder.TabIndex = 130;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(595, 292);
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
            // tbEncoder
            // 
            this.tbEncoder.Controls.Add(this.txtEncoder2);
            this.tbEncoder.Controls.Add(this.txtEncoder1);
            this.tbEncoder.Controls.Add(this.txtEncoder0);
            this.tbEncoder.Controls.Add(this.lbSyncOption);
            this.tbEncoder.Controls.Add(this.cboSyncOption);
            this.tbEncoder.Controls.Add(this.btnLatchSyncVal);
            this.tbEncoder.Controls.Add(this.lbPreset2);
            this.tbEncoder.Controls.Add(this.lbEncoder2);
            this.tbEncoder.Controls.Add(this.lbZ2);
            this.tbEncoder.Controls.Add(this.btnReset2);
            this.tbEncoder.Controls.Add(this.lbZCh2);
            this.tbEncoder.Controls.Add(this.ckXOR2);
            this.tbEncoder.Controls.Add(this.ckEnBBackup2);
            this.tbEncoder.Controls.Add(this.cboEncoderMode2);
            this.tbEncoder.Controls.Add(this.txtPreset2);
            this.tbEncoder.Controls.Add(this.btnSetPreset2);
            this.tbEncoder.Controls.Add(this.lbPreset1);
            this.tbEncoder.Controls.Add(this.lbEncoder1);
            this.tbEncoder.Controls.Add(this.lbZ1);
            this.tbEncoder.Controls.Add(this.btnReset1);
            this.tbEncoder.Controls.Add(this.lbZCh1);
            this.tbEncoder.Controls.Add(this.ckXOR1);
            this.tbEncoder.Controls.Add(this.ckEnBBackup1);
            this.tbEncoder.Controls.Add(this.cboEncoderMode1);
            this.tbEncoder.Controls.Add(this.txtPreset1);
            this.tbEncoder.Controls.Add(this.btnSetPreset1);
            this.tbEncoder.Controls.Add(this.lbPreset0);
            this.tbEncoder.Controls.Add(this.lbEncoder0);
            this.tbEncoder.Controls.Add(this.lbZ0);
            this.tbEncoder.Controls.Add(this.btnReset0);
            this.tbEncoder.Controls.Add(this.lbZCh0);
            this.tbEncoder.Controls.Add(this.ckXOR0);
            this.tbEncoder.Controls.Add(this.ckEnBBackup0);
            this.tbEncoder.Controls.Add(this.cboEncoderMode0);
            this.tbEncoder.Controls.Add(this.txtPreset0);
            this.tbEncoder.Controls.Add(this.btnSetPreset0);
            this.tbEncoder.Location = new System.Drawing.Point(4, 25);
            this.tbEncoder.Name = "tbEncoder";
            this.tbEncoder.Size = new System.Drawing.Size(595, 292);
            this.tbEncoder.Text = "Encoder";
            // 
            // txtEncoder2
            // 
            this.txtEncoder2.Location = new System.Drawing.Point(101, 159);
            this.txtEncoder2.Name = "txtEncoder2";
            this.txtEncoder2.Size = new System.Drawing.Size(106, 23);
            this.txtEncoder2.TabIndex = 55;
            // 
            // txtEncoder1
            // 
            this.txtEncoder1.Location = new System.Drawing.Point(101, 86);
            this.txtEncoder1.Name = "txtEncoder1";
            this.txtEncoder1.Size = new System.Drawing.Size(106, 23);
            this.txtEncoder1.TabIndex = 54;
            // 
            // txtEncoder0
            // 
            this.txtEncoder0.Location = new System.Drawing.Point(101, 14);
            this.txtEncoder0.Name = "txtEncoder0";
            this.txtEncoder0.Size = new System.Drawing.Size(106, 23);
            this.txtEncoder0.TabIndex = 53;
            // 
            // lbSyncOption
            // 
            this.lbSyncOption.Location = new System.Drawing.Point(14, 243);
            this.lbSyncOption.Name = "lbSyncOption";
            this.lbSyncOption.Size = new System.Drawing.Size(139, 23);
            this.lbSyncOption.Text = "Read Encoder Option\r\n";
            // 
            // cboSyncOption
            // 
            this.cboSyncOption.Items.Add("Normal Encoder Value");
            this.cboSyncOption.Items.Add("Synchronous Encoder Value");
            this.cboSyncOption.Location = new System.Drawing.Point(159, 243);
            this.cboSyncOption.Name = "cboSyncOption";
            this.cboSyncOption.Size = new System.Drawing.Size(189, 23);
            this.cboSyncOption.TabIndex = 51;
            // 
            // btnLatchSyncVal
            // 
            this.btnLatchSyncVal.Location = new System.Drawing.Point(370, 235);
            this.btnLatchSyncVal.Name = "btnLatchSyncVal";
            this.btnLatchSyncVal.Size = new System.Drawing.Size(222, 31);
            this.btnLatchSyncVal.TabIndex = 50;
            this.btnLatchSyncVal.Text = "Latch Synchronous Encoder Value";
            this.btnLatchSyncVal.Click += new System.EventHandler(this.btnLatchSyncVal_Click);
            // 
            // lbPreset2
            // 
            this.lbPreset2.Location = new System.Drawing.Point(14, 193);
            this.lbPreset2.Name = "lbPreset2";
            this.lbPreset2.Size = new System.Drawing.Size(81, 22);
            this.lbPreset2.Text = "Preset Value";
            // 
            // lbEncoder2
            // 
            this.lbEncoder2.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbEncoder2.Location = new System.Drawing.Point(14, 161);
            this.lbEncoder2.Name = "lbEncoder2";
            this.lbEncoder2.Size = new System.Drawing.Size(81, 22);
            this.lbEncoder2.Text = "Encoder 2";
            // 
            // lbZ2
            // 
            this.lbZ2.BackColor = System.Drawing.Color.Red;
            this.lbZ2.Location = new System.Drawing.Point(253, 158);
            this.lbZ2.Name = "lbZ2";
            this.lbZ2.Size = new System.Drawing.Size(24, 22);
            // 
            // btnReset2
            // 
            this.btnReset2.Location = new System.Drawing.Point(297, 157);
            this.btnReset2.Name = "btnReset2";
            this.btnReset2.Size = new System.Drawing.Size(57, 25);
            this.btnReset2.TabIndex = 44;
            this.btnReset2.Tag = "2";
            this.btnReset2.Text = "Reset";
            // 
            // lbZCh2
            // 
            this.lbZCh2.Location = new System.Drawing.Point(216, 160);
            this.lbZCh2.Name = "lbZCh2";
            this.lbZCh2.Size = new System.Drawing.Size(35, 22);
            this.lbZCh2.Text = "Z 2";
            // 
            // ckXOR2
            // 
            this.ckXOR2.Location = new System.Drawing.Point(479, 160);
            this.ckXOR2.Name = "ckXOR2";
            this.ckXOR2.Size = new System.Drawing.Size(67, 18);
            this.ckXOR2.TabIndex = 43;
            this.ckXOR2.Tag = "2";
            this.ckXOR2.Text = "XOR";
            this.ckXOR2.Click += new System.EventHandler(this.SetXOR);
            // 
            // ckEnBBackup2
            // 
            this.ckEnBBackup2.Location = new System.Drawing.Point(297, 197);
            this.ckEnBBackup2.Name = "ckEnBBackup2";
            this.ckEnBBackup2.Size = new System.Drawing.Size(120, 18);
            this.ckEnBBackup2.TabIndex = 42;
            this.ckEnBBackup2.Tag = "2";
            this.ckEnBBackup2.Text = "Battery Backup";
            this.ckEnBBackup2.Click += new System.EventHandler(this.SetBatteryBackup);
            // 
            // cboEncoderMode2
            // 
            this.cboEncoderMode2.Items.Add("Stop");
            this.cboEncoderMode2.Items.Add("CW/CCW");
            this.cboEncoderMode2.Items.Add("Pulse/Dir");
            this.cboEncoderMode2.Items.Add("A/B Phase");
            this.cboEncoderMode2.Location = new System.Drawing.Point(370, 157);
            this.cboEncoderMode2.Name = "cboEncoderMode2";
            this.cboEncoderMode2.Size = new System.Drawing.Size(91, 23);
            this.cboEncoderMode2.TabIndex = 41;
            this.cboEncoderMode2.Tag = "2";
            this.cboEncoderMode2.SelectedIndexChanged += new System.EventHandler(this.SetEncodeMode);
            // 
            // txtPreset2
            // 
            this.txtPreset2.Location = new System.Drawing.Point(101, 192);
            this.txtPreset2.Name = "txtPreset2";
            this.txtPreset2.Size = new System.Drawing.Size(106, 23);
            this.txtPreset2.TabIndex = 40;
            // 
            // btnSetPreset2
            // 
            this.btnSetPreset2.Location = new System.Drawing.Point(216, 190);
            this.btnSetPreset2.Name = "btnSetPreset2";
            this.btnSetPreset2.Size = new System.Drawing.Size(61, 25);
            this.btnSetPreset2.TabIndex = 39;
            this.btnSetPreset2.Tag = "2";
            this.btnSetPreset2.Text = "Set";
            this.btnSetPreset2.Click += new System.EventHandler(this.SetChPreset);
            // 
            // lbPreset1
            // 
            this.lbPreset1.Location = new System.Drawing.Point(14, 120);
            this.lbPreset1.Name = "lbPreset1";
            this.lbPreset1.Size = new System.Drawing.Size(81, 22);
            this.lbPreset1.Text = "Preset Value";
            // 
            // lbEncoder1
            // 
            this.lbEncoder1.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbEncoder1.Location = new System.Drawing.Point(14, 88);
            this.lbEncoder1.Name = "lbEncoder1";
            this.lbEncoder1.Size = new System.Drawing.Size(81, 22);
            this.lbEncoder1.Text = "Encoder 1";
            // 
            // lbZ1
            // 
            this.lbZ1.BackColor = System.Drawing.Color.Red;
            this.lbZ1.Location = new System.Drawing.Point(253, 85);
            this.lbZ1.Name = "lbZ1";
            this.lbZ1.Size = new System.Drawing.Size(24, 22);
            // 
            // btnReset1
            // 
            this.btnReset1.Location = new System.Drawing.Point(297, 84);
            this.btnReset1.Name = "btnReset1";
            this.btnReset1.Size = new System.Drawing.Size(57, 25);
            this.btnReset1.TabIndex = 28;
            this.btnReset1.Tag = "1";
            this.btnReset1.Text = "Reset";
            // 
            // lbZCh1
            // 
            this.lbZCh1.Location = new System.Drawing.Point(216, 87);
            this.lbZCh1.Name = "lbZCh1";
            this.lbZCh1.Size = new System.Drawing.Size(35, 22);
            this.lbZCh1.Text = "Z 1";
            // 
            // ckXOR1
            // 
            this.ckXOR1.Location = new System.Drawing.Point(479, 87);
            this.ckXOR1.Name = "ckXOR1";
            this.ckXOR1.Size = new System.Drawing.Size(67, 18);
            this.ckXOR1.TabIndex = 27;
            this.ckXOR1.Tag = "1";
            this.ckXOR1.Text = "XOR";
            this.ckXOR1.Click += new System.EventHandler(this.SetXOR);
            // 
            // ckEnBBackup1
            // 
            this.ckEnBBackup1.Location = new System.Drawing.Point(297, 124);
            this.ckEnBBackup1.Name = "ckEnBBackup1";
            this.ckEnBBackup1.Size = new System.Drawing.Size(120, 18);
            this.ckEnBBackup1.TabIndex = 26;
            this.ckEnBBackup1.Tag = "1";
            this.ckEnBBackup1.Text = "Battery Backup";
            this.ckEnBBackup1.Click += new System.EventHandler(this.SetBatteryBackup);
            // 
            // cboEncoderMode1
            // 
            this.cboEncoderMode1.Items.Add("Stop");
            this.cboEncoderMode1.Items.Add("CW/CCW");
            this.cboEncoderMode1.Items.Add("Pulse/Dir");
            this.cboEncoderMode1.Items.Add("A/B Phase");
            this.cboEncoderMode1.Location = new System.Drawing.Point(370, 84);
            this.cboEncoderMode1.Name = "cboEncoderMode1";
            this.cboEncoderMode1.Size = new System.Drawing.Size(91, 23);
            this.cboEncoderMode1.TabIndex = 25;
            this.cboEncoderMode1.Tag = "1";
            this.cboEncoderMode1.SelectedIndexChanged += new System.EventHandler(this.SetEncodeMode);
            // 
            // txtPreset1
            // 
            this.txtPreset1.Location = new System.Drawing.Point(101, 119);
            this.txtPreset1.Name = "txtPreset1";
            this.txtPreset1.Size = new System.Drawing.Size(106, 23);
            this.txtPreset1.TabIndex = 24;
            // 
            // btnSetPreset1
            // 
            this.btnSetPreset1.Location = new System.Drawing.Point(216, 117);
            this.btnSetPreset1.Name = "btnSetPreset1";
            this.btnSetPreset1.Size = new System.Drawing.Size(61, 25);
            this.btnSetPreset1.TabIndex = 23;
            this.btnSetPreset1.Tag = "1";
            this.btnSetPreset1.Text = "Set";
            this.btnSetPreset1.Click += new System.EventHandler(this.SetChPreset);
            // 
            // lbPreset0
            // 
            this.lbPreset0.Location = new System.Drawing.Point(14, 48);
            this.lbPreset0.Name = "lbPreset0";
            this.lbPreset0.Size = new System.Drawing.Size(81, 22);
            this.lbPreset0.Text = "Preset Value";
            // 
            // lbEncoder0
            // 
            this.lbEncoder0.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.lbEncoder0.Location = new System.Drawing.Point(14, 16);
            this.lbEncoder0.Name = "lbEncoder0";
            this.lbEncoder0.Size = new System.Drawing.Size(81, 22);
            this.lbEncoder0.Text = "Encoder 0";
            // 
            // lbZ0
            // 
            this.lbZ0.BackColor = System.Drawing.Color.Red;
            this.lbZ0.Location = new System.Drawing.Point(253, 15);
            this.lbZ0.Name = "lbZ0";
            this.lbZ0.Size = new System.Drawing.Size(24, 22);
            // 
            // btnReset0
            // 
            this.btnReset0.Location = new System.Drawing.Point(297, 12);
            this.btnReset0.Name = "btnReset0";
            this.btnReset0.Size = new System.Drawing.Size(57, 25);
            this.btnReset0.TabIndex = 11;
            this.btnReset0.Tag = "0";
            this.btnReset0.Text = "Reset";
            // 
            // lbZCh0
            // 
            this.lbZCh0.Location = new System.Drawing.Point(216, 15);
            this.lbZCh0.Name = "lbZCh0";
            this.lbZCh0.Size = new System.Drawing.Size(35, 22);
            this.lbZCh0.Text = "Z 0";
            // 
            // ckXOR0
            // 
            this.ckXOR0.Location = new System.Drawing.Point(479, 15);
            this.ckXOR0.Name = "ckXOR0";
            this.ckXOR0.Size = new System.Drawing.Size(67, 18);
            this.ckXOR0.TabIndex = 7;
            this.ckXOR0.Tag = "0";
            this.ckXOR0.Text = "XOR";
            this.ckXOR0.Click += new System.EventHandler(this.SetXOR);
            // 
            // ckEnBBackup0
            // 
            this.ckEnBBackup0.Location = new System.Drawing.Point(297, 52);
            this.ckEnBBackup0.Name = "ckEnBBackup0";
            this.ckEnBBackup0.Size = new System.Drawing.Size(120, 18);
            this.ckEnBBackup0.TabIndex = 4;
            this.ckEnBBackup0.Tag = "0";
            this.ckEnBBackup0.Text = "Battery Backup";
            this.ckEnBBackup0.Click += new System.EventHandler(this.SetBatteryBackup);
            // 
            // cboEncoderMode0
            // 
            this.cboEncoderMode0.Items.Add("Stop");
            this.cboEncoderMode0.Items.Add("CW/CCW");
            this.cboEncoderMode0.Items.Add("Pulse/Dir");
            this.cboEncoderMode0.Items.Add("A/B Phase");
            this.cboEncoderMode0.Location = new System.Drawing.Point(370, 12);
            this.cboEncoderMode0.Name = "cboEncoderMode0";
            this.cboEncoderMode0.Size = new System.Drawing.Size(91, 23);
            this.cboEncoderMode0.TabIndex = 2;
            this.cboEncoderMode0.Tag = "0";
            this.cboEncoderMode0.SelectedIndexChanged += new System.EventHandler(this.SetEncodeMode);
            // 
            // txtPreset0
            // 
            this.txtPreset0.Location = new System.Drawing.Point(101, 47);
            this.txtPreset0.Name = "txtPreset0";
            this.txtPreset0.Size = new System.Drawing.Size(106, 23);
            this.txtPreset0.TabIndex = 1;
            // 
            // btnSetPreset0
            // 
            this.btnSetPreset0.Location = new System.Drawing.Point(216, 45);
            this.btnSetPreset0.Name = "btnSetPreset0";
            this.btnSetPreset0.Size = new System.Drawing.Size(61, 25);
            this.btnSetPreset0.TabIndex = 0;
            this.btnSetPreset0.Tag = "0";
            this.btnSetPreset0.Text = "Set";
            this.btnSetPreset0.Click += new System.EventHandler(this.SetChPreset);
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(595, 292);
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
            this.tbAbout.Size = new System.Drawing.Size(595, 292);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(0, 0);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(591, 290);
            this.lstAbout.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(14, 243);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(193, 23);
            this.label2.Text = "Encoder Synchronous Option\r\n";
            // 
            // comboBox3
            // 
            this.comboBox3.Items.Add("Normal Encoder");
            this.comboBox3.Items.Add("Synchronous Encoder");
            this.comboBox3.Location = new System.Drawing.Point(211, 243);
            this.comboBox3.Name = "comboBox3";
            this.comboBox3.Size = new System.Drawing.Size(137, 23);
            this.comboBox3.TabIndex = 51;
            // 
            // button7
            // 
            this.button7.Location = new System.Drawing.Point(370, 235);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(222, 31);
            this.button7.TabIndex = 50;
            this.button7.Text = "Latch Synchronous Encoder Value";
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(14, 193);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(81, 22);
            this.label4.Text = "Preset Value";
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label6.Location = new System.Drawing.Point(14, 161);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(81, 22);
            this.label6.Text = "Encoder 2";
            // 
            // label9
            // 
            this.label9.BackColor = System.Drawing.Color.Red;
            this.label9.Location = new System.Drawing.Point(253, 158);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 22);
            // 
            // button8
            // 
            this.button8.Location = new System.Drawing.Point(297, 157);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(57, 25);
            this.button8.TabIndex = 44;
            this.button8.Text = "Reset";
            // 
            // label11
            // 
            this.label11.Location = new System.Drawing.Point(216, 160);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(35, 22);
            this.label11.Text = "Z 2";
            // 
            // checkBox6
            // 
            this.checkBox6.Location = new System.Drawing.Point(479, 160);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Size = new System.Drawing.Size(67, 18);
            this.checkBox6.TabIndex = 43;
            this.checkBox6.Text = "XOR";
            // 
            // checkBox7
            // 
            this.checkBox7.Location = new System.Drawing.Point(297, 197);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Size = new System.Drawing.Size(120, 18);
            this.checkBox7.TabIndex = 42;
            this.checkBox7.Text = "Battery Backup";
            // 
            // comboBox4
            // 
            this.comboBox4.Items.Add("Stop");
            this.comboBox4.Items.Add("CW/CCW");
            this.comboBox4.Items.Add("Pulse/Dir");
            this.comboBox4.Items.Add("A/B Phase");
            this.comboBox4.Location = new System.Drawing.Point(370, 157);
            this.comboBox4.Name = "comboBox4";
            this.comboBox4.Size = new System.Drawing.Size(91, 23);
            this.comboBox4.TabIndex = 41;
            // 
            // textBox4
            // 
            this.textBox4.Location = new System.Drawing.Point(101, 192);
            this.textBox4.Name = "textBox4";
            this.textBox4.Size = new System.Drawing.Size(106, 23);
            this.textBox4.TabIndex = 40;
            // 
            // button9
            // 
            this.button9.Location = new System.Drawing.Point(216, 190);
            this.button9.Name = "button9";
            this.button9.Size = new System.Drawing.Size(61, 25);
            this.button9.TabIndex = 39;
            this.button9.Text = "Set";
            // 
            // label14
            // 
            this.label14.Location = new System.Drawing.Point(14, 120);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(81, 22);
            this.label14.Text = "Preset Value";
            // 
            // label15
            // 
            this.label15.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label15.Location = new System.Drawing.Point(14, 88);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(81, 22);
            this.label15.Text = "Encoder 1";
            // 
            // label16
            // 
            this.label16.BackColor = System.Drawing.Color.Red;
            this.label16.Location = new System.Drawing.Point(253, 85);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(24, 22);
            // 
            // button10
            // 
            this.button10.Location = new System.Drawing.Point(297, 84);
            this.button10.Name = "button10";
            this.button10.Size = new System.Drawing.Size(57, 25);
            this.button10.TabIndex = 28;
            this.button10.Text = "Reset";
            // 
            // label17
            // 
            this.label17.Location = new System.Drawing.Point(216, 87);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(35, 22);
            this.label17.Text = "Z 1";
            // 
            // checkBox8
            // 
            this.checkBox8.Location = new System.Drawing.Point(479, 87);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Size = new System.Drawing.Size(67, 18);
            this.checkBox8.TabIndex = 27;
            this.checkBox8.Text = "XOR";
            // 
            // checkBox9
            // 
            this.checkBox9.Location = new System.Drawing.Point(297, 124);
            this.checkBox9.Name = "checkBox9";
            this.checkBox9.Size = new System.Drawing.Size(120, 18);
            this.checkBox9.TabIndex = 26;
            this.checkBox9.Text = "Battery Backup";
            // 
            // comboBox5
            // 
            this.comboBox5.Items.Add("Stop");
            this.comboBox5.Items.Add("CW/CCW");
            this.comboBox5.Items.Add("Pulse/Dir");
            this.comboBox5.Items.Add("A/B Phase");
            this.comboBox5.Location = new System.Drawing.Point(370, 84);
            this.comboBox5.Name = "comboBox5";
            this.comboBox5.Size = new System.Drawing.Size(91, 23);
            this.comboBox5.TabIndex = 25;
            // 
            // textBox5
            // 
            this.textBox5.Location = new System.Drawing.Point(101, 119);
            this.textBox5.Name = "textBox5";
            this.textBox5.Size = new System.Drawing.Size(106, 23);
            this.textBox5.TabIndex = 24;
            // 
            // button11
            // 
            this.button11.Location = new System.Drawing.Point(216, 117);
            this.button11.Name = "button11";
            this.button11.Size = new System.Drawing.Size(61, 25);
            this.button11.TabIndex = 23;
            this.button11.Text = "Set";
            // 
            // label18
            // 
            this.label18.Location = new System.Drawing.Point(14, 48);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(81, 22);
            this.label18.Text = "Preset Value";
            // 
            // label19
            // 
            this.label19.Font = new System.Drawing.Font("Tahoma", 10F, System.Drawing.FontStyle.Bold);
            this.label19.Location = new System.Drawing.Point(14, 16);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(81, 22);
            this.label19.Text = "Encoder 0";
            // 
            // label20
            // 
            this.label20.BackColor = System.Drawing.Color.Red;
            this.label20.Location = new System.Drawing.Point(253, 15);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(24, 22);
            // 
            // button12
            // 
            this.button12.Location = new System.Drawing.Point(297, 12);
            this.button12.Name = "button12";
            this.button12.Size = new System.Drawing.Size(57, 25);
            this.button12.TabIndex = 11;
            this.button12.Text = "Reset";
            // 
            // label21
            // 
            this.label21.Location = new System.Drawing.Point(216, 15);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(35, 22);
            this.label21.Text = "Z 0";
            // 
            // checkBox10
            // 
            this.checkBox10.Location = new System.Drawing.Point(479, 15);
            this.checkBox10.Name = "checkBox10";
            this.checkBox10.Size = new System.Drawing.Size(67, 18);
            this.checkBox10.TabIndex = 7;
            this.checkBox10.Text = "XOR";
            // 
            // checkBox11
            // 
            this.checkBox11.Location = new System.Drawing.Point(297, 52);
            this.checkBox11.Name = "checkBox11";
            this.checkBox11.Size = new System.Drawing.Size(120, 18);
            this.checkBox11.TabIndex = 4;
            this.checkBox11.Text = "Battery Backup";
            // 
            // comboBox6
            // 
            this.comboBox6.Items.Add("Stop");
            this.comboBox6.Items.Add("CW/CCW");
            this.comboBox6.Items.Add("Pulse/Dir");
            this.comboBox6.Items.Add("A/B Phase");
            this.comboBox6.Location = new System.Drawing.Point(370, 12);
            this.comboBox6.Name = "comboBox6";
            this.comboBox6.Size = new System.Drawing.Size(91, 23);
            this.comboBox6.TabIndex = 2;
            // 
            // textBox6
            // 
            this.textBox6.Location = new System.Drawing.Point(101, 47);
            this.textBox6.Name = "textBox6";
            this.textBox6.Size = new System.Drawing.Size(106, 23);
            this.textBox6.TabIndex = 1;
            // 
            // button13
            // 
            this.button13.Location = new System.Drawing.Point(216, 45);
            this.button13.Name = "button13";
            this.button13.Size = new System.Drawing.Size(61, 25);
            this.button13.TabIndex = 0;
            this.button13.Text = "Set";
            // 
            // frmEncoder
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(610, 382);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabEncoder);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "frmEncoder";
            this.Text = "UI_Encoder";
            this.Load += new System.EventHandler(this.frmEncoder_Load);
            this.Activated += new System.EventHandler(this.frmEncoder_Activated);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmEncoder_FormClosing);
            this.tabEncoder.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbEncoder.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion	

    }
}
