/*
 * Provides a Windows Forms window that configures and monitors a strain-gauge analog-input module
 * through the shared CIO object. The constructor calls ConfigID, which adapts the layout to the
 * module ID and embeds the AI, config, alarm, DI, counter, LED and watchdog user controls. The
 * Load handler then reads the device's data format, filter, type code, linear mapping, excitation
 * output and bridge settings into the controls. The first Activated event starts RunMonitor, a
 * polling loop on the UI thread that pumps messages with Application.DoEvents until runFlag is
 * cleared by Exit, Closing, a failed Set or a grade-2 config event. The activated and frmActivated
 * flags stop control handlers from writing back to the device while the code itself is filling
 * those controls.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;
using LANNOTRA;


namespace LANNOTRA
{	
	/// <summary>
	/// One window serves two layouts: modules whose ID contains "87016" get per-channel type codes
	/// and bridge selectors, and all others get a single module-wide type code and one channel of
	/// linear mapping.
	/// </summary>
	public class frmStrain_Gauge:Form
	{
		public string assemName = string.Empty;   		//組件名稱		
		public string assemVer  = string.Empty;  		//組件版本編號

		/// <summary>
		/// Feeds the watchdog on each pass of RunMonitor and reports its assembly version in
		/// LoadVer.
		/// </summary>
		WDTCtrl  wdt;					//*_WDT ucd 
		/// <summary>
		/// Reads and writes the module's FF and TT settings, handles UI language and supplies the
		/// protocol version; the data format, filter and Set handlers all go through it.
		/// </summary>
		ConfigCtrl ioConfig;			//ConfigCtrl ucd
        /// <summary>
        /// Its UpdateAI result replaces useChannelTypeCode on every monitor pass, and its
        /// channelTypeCode array gives the per-channel type code on 87016 modules.
        /// </summary>
        AICtrl ai;
        aiAlarmCtrl aiAlm;
        DOAlarmCtrl doAlm;
        DICtrl di;
        DICntCtrl diCnt;
        LEDCtrl led;
		
		/// <summary>
		/// Becomes true on the first Activated event, so the data format, filter and type code
		/// handlers ignore the SelectedIndex changes that LoadConfig makes during Load.
		/// </summary>
		private bool frmActivated = false;               //是否已加載該 Form		
		/// <summary>
		/// Acts as a re-entrancy guard: GetLinearEnable and GetBridgeStatus clear it while they set
		/// the check box and bridge combos, so their change handlers do not send the value straight
		/// back.
		/// </summary>
		private	bool activated = false; 	                //此組件是否啟動		
		/// <summary>
		/// The RunMonitor loop keeps running while this is true; every path that closes the form
		/// clears it first.
		/// </summary>
		private bool runFlag = false;                       //開始執行 Access Hardware		
		private bool OfflineFlag = false;                   //此板卡是否為 Offline 板卡
		

        /// <summary>
        /// Holds one entry per bridge channel, used as that channel's combo index (0 Full Bridge, 1
        /// Half Bridge).
        /// </summary>
        private byte[] bridgeBit = new byte[2];
        /// <summary>
        /// Index 0 is set from the selected or loaded type code, and the whole array is replaced by
        /// ai.UpdateAI on each monitor pass.
        /// </summary>
        private byte[] useChannelTypeCode = new byte[256];
        /// <summary>
        /// Replaced by a seven-element array holding 0..6 on 87016 modules; otherwise the
        /// 256-element zero array is what AICtrl and aiAlarmCtrl receive.
        /// </summary>
        private byte[] supportChannelTypeCode = new byte[256];
        /// <summary>
        /// Created only in the 87016 branch of ConfigID, with two entries named "CH0" and "CH1" so
        /// OnBridgeChanged can recover the channel from the name.
        /// </summary>
        private ComboBox[] cboBridge;
        private Byte[] enableChBit;
        /// <summary>
        /// True for 87016 modules; it decides whether btnSetting_Click and LoadConfig use the
        /// single type-code combo.
        /// </summary>
        private bool multiTypeCode = false;
        private Int16 chMode = 0;
        private Int16 useDataFormat = 0;
        private Int16[] useChTypeCode = new Int16[2];
        private Boolean pressed = false;

        private bool enableLinearMap = false;
        /// <summary>
        /// Indexed [channel, type code] and filled by UpdateLinearMap only for the current type
        /// code of each channel, so only channels 0..1 and codes 0..9 fit.
        /// </summary>
        private float[,] rangeL = new float[2, 10];
        private float[,] rangeH = new float[2, 10];
        /// <summary>
        /// Static, so every instance of this form shares one CIO; both the constructor and
        /// LoadConfig overwrite it.
        /// </summary>
        private static CIO gIO;
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = false;
        /// <summary>
        /// Filled from the module by ioConfig.GetConfig during Load and overwritten by the
        /// type-code combo; on non-87016 modules UpdateLinearMap picks ranges by this value.
        /// </summary>
        private byte useTT = 0;
        private byte useFF = 0;

        private System.Windows.Forms.TabControl tabAI;
        private System.Windows.Forms.TabPage tbConfiguration;
        private System.Windows.Forms.TabPage tbAI;
        private System.Windows.Forms.TabPage tbLinear;
        private System.Windows.Forms.TabPage tbAlarm;
        private System.Windows.Forms.TabPage tbEvent;
        private System.Windows.Forms.TabPage tbAbout;
        private System.Windows.Forms.Label lbDataFormat;
        private System.Windows.Forms.ComboBox cboDataFormat;
        private System.Windows.Forms.Label lbFilter;
        private System.Windows.Forms.ComboBox cboInputFilter;
        private System.Windows.Forms.Label lbTypeCode;
        private System.Windows.Forms.ComboBox cboTypeCode;
        private System.Windows.Forms.TextBox txtSourceLow0;
        private System.Windows.Forms.TextBox txtSourceHigh0;
        private System.Windows.Forms.TextBox txtTargetLow0;
        private System.Windows.Forms.TextBox txtTargetHigh0;
        private System.Windows.Forms.Label lbTgtHigh0;
        private System.Windows.Forms.Label lbTgtLow0;
        private System.Windows.Forms.Label lbSrcHigh0;
        private System.Windows.Forms.Label lbSrcLow0;
        private System.Windows.Forms.TabPage tbExcitation;
        private System.Windows.Forms.Button btnConfigLinear;
        private System.Windows.Forms.CheckBox ckLinearMap;
        private System.Windows.Forms.Button btnAOPowerOn;
        private System.Windows.Forms.TextBox txtVO;
        private System.Windows.Forms.Label lbExcitation;
        private System.Windows.Forms.TabPage tbWDT;
        private System.Windows.Forms.Label lbUnit;
        private System.Windows.Forms.CheckBox ckLogOption;
        private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
        private System.Windows.Forms.Button btnClear;
        private System.Windows.Forms.ListBox lstAbout;
        private System.Windows.Forms.StatusBar statusBar;
        private System.Windows.Forms.Button btnExit;
        private System.Windows.Forms.Label lbLinearCh1;
        private System.Windows.Forms.TextBox txtSourceLow1;
        private System.Windows.Forms.TextBox txtSourceHigh1;
        private System.Windows.Forms.TextBox txtTargetLow1;
        private System.Windows.Forms.TextBox txtTargetHigh1;
        private System.Windows.Forms.Label lbTgtHigh1;
        private System.Windows.Forms.Label lbTgtLow1;
        private System.Windows.Forms.Label lbSrcHigh1;
        private System.Windows.Forms.Label lbSrcLow1;
        private System.Windows.Forms.Label lbLinearCh0;
        private System.Windows.Forms.Button btnWriteAO;
        private System.Windows.Forms.Button btnSetting;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The order matters: InitializeComponent must create the designer controls before ConfigID
        /// moves, hides and fills them, and the event subscriptions made here are removed in
        /// frmStrain_Gauge_Closing.
        /// </summary>
        public frmStrain_Gauge(CIO io, bool ifOffline)
		{
			//
			// Required for Windows Form Designer support
			//
			Assembly assem =Assembly.GetExecutingAssembly();
			// The assembly name and version are shown on the About tab by LoadVer.
			System.Reflection.AssemblyName assemName = assem.GetName();
			this.assemName= assemName.Name;
			this.assemVer = assemName.Version.ToString();	//org: Version

			gIO	 = io;	
			activated    = false;
			frmActivated = false;
			
			//
			InitializeComponent();

			// From here on, OnConfigEvent and OnExceptionMessage receive events, but each one
			// checks the form's flags before it acts.
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent+= new EventCenter.ExceptionHandler(OnExceptionMessage);

			// ConfigID catches its own exceptions, so this catch only sees failures that escape
			// from that call.
			try
			{ 
				OfflineFlag = ifOffline;
				//配置相關 ID
				ConfigID();    
			}
			catch(Exception e ) 
			{   
				EventCenter.Raise(e.Message,"Init UI failed "); //Debug message
			}
		}

		//配置相關 ID
		private void ConfigID()
		{
			int X = 10;
		
			try
			{
				string sft = gIO.module.ID;
				int fw = Firmware;
				// Matching uses IndexOf, so any ID that contains "87016" takes this branch; the
				// filter and data-format controls move up into the slots left by the hidden
				// type-code row.
				if(gIO.module.ID.IndexOf("87016") >=0)
				{
					multiTypeCode = true;
					supportModuleTypeCode=false;
					lbFilter.Location = lbDataFormat.Location;
					cboInputFilter.Location = cboDataFormat.Location;
					lbDataFormat.Location = lbTypeCode.Location;
					cboDataFormat.Location = cboTypeCode.Location;
					lbTypeCode.Visible = false;
					cboTypeCode.Visible = false;
					supportParity = true;
					supportDelay = true;
					enableChBit = new Byte[2];
					cboBridge = new ComboBox[2];
					// The arrays have two slots, so this loop depends on AICh being at most 2;
					// each combo is placed on the AI tab at a fixed spot beside the AI control.
					for (int i = 0; i < AICh; i++)
					{
						cboBridge[i] = new ComboBox();
						cboBridge[i].Name = "CH" + i.ToString();
						cboBridge[i].Items.Add("Full Bridge");
						cboBridge[i].Items.Add("Half Bridge");
						// This runs again on each pass, but the result is always the same seven
						// codes 0..6.
						supportChannelTypeCode = new byte[7];
						for (int j = 0; j <= 6; j++)
							supportChannelTypeCode[j] = (byte)j;
						cboBridge[i].SelectedIndexChanged += new EventHandler(OnBridgeChanged);
						tbAI.Controls.Add(cboBridge[i]);
					}
					cboBridge[0].Left = 340;
					cboBridge[0].Top = 50;
					cboBridge[0].Width = 140;
					cboBridge[1].Left = 340;
					cboBridge[1].Top = 80;
					cboBridge[1].Width = 140;
				}
				else
				{
					multiTypeCode = false;
					supportModuleTypeCode = true;
					// Only channel 0 of linear mapping is shown for these modules, so the second
					// channel's controls are hidden.
					lbLinearCh1.Visible = false;
					lbSrcLow1.Visible = false;
					lbSrcHigh1.Visible = false;
					lbTgtLow1.Visible = false;
					lbTgtHigh1.Visible = false;
					txtSourceLow1.Visible = false;
					txtSourceHigh1.Visible = false;
					txtTargetLow1.Visible = false;
					txtTargetHigh1.Visible = false;
					// The type-code items look like "[03] <range name>"; btnSetting_Click and
					// LoadConfig parse the two hex digits back out with Substring(1, 2).
					for (int i = 0; i <= 6; i++)
						cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
					// Firmware comes from the module's firmware string through Utility.ToFirmware;
					// for example, 0xB106 enables parity but not the response delay, while 0xB107
					// or later enables both.
					if (Firmware >= 0xB107)
						supportDelay = true;
					else
						supportDelay = false;
					if (Firmware >= 0xB106)
						supportParity = true;
					else
						supportParity = false;
				}
				//AI				
				ai = new AICtrl(gIO,OfflineFlag, multiTypeCode, supportChannelTypeCode);
				tbAI.Controls.Add(ai);
                ai.Width += 250;
				// Config
				ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                //
                aiAlm = new aiAlarmCtrl(gIO, OfflineFlag, supportChannelTypeCode);
                tbAlarm.Controls.Add(aiAlm);
                //DO Alarm Controller
                doAlm = new DOAlarmCtrl(gIO, OfflineFlag, 2);
                tbAlarm.Controls.Add(doAlm);
                // The alarm-tab controls are stacked vertically, each placed at the bottom edge of
                // the one above it.
                doAlm.Top = aiAlm.Top + aiAlm.Height;
                //DI/O Ctrl
                di = new DICtrl(gIO, OfflineFlag);
                tbAlarm.Controls.Add(di);
                di.Top = doAlm.Top + doAlm.Height;
                //DI Couter
                diCnt = new DICntCtrl(gIO, OfflineFlag, false);
                tbAlarm.Controls.Add(diCnt);
                diCnt.Top = di.Top + di.Height;

                // LED
                if (ID.IndexOf("D") >= 0)
                {
                    led = new LEDCtrl(gIO, OfflineFlag);
                    // Tab page 1 is the AI tab in the designer order (Configuration, AI,
                    // Excitation, Linear Mapping, DI0/Alarm, WDT, Event Log, About), so the LED
                    // control sits 20 pixels below the AI control.
                    tabAI.TabPages[1].Controls.Add(led);
                    led.Location = new Point(ai.Left, ai.Top + ai.Height + 20);
                }
                tabAI.TabPages[0].Controls.Add(ioConfig);
                //WDT
                wdt = new WDTCtrl(gIO, OfflineFlag);
                // Tab page 5 is the WDT tab.
                tabAI.TabPages[5].Controls.Add(wdt);			
			}
			catch(Exception e ) 
			{   
				EventCenter.Raise(e.Message,"ConfigID failed "); //Debug message
			}
		}	
		//////////////////////////////////////////////////////////////////////////////////
		//Function: Form Activated
		//////////////////////////////////////////////////////////////////////////////////
        private void frmStrain_Gauge_Load(object sender, EventArgs e)
        {
            // Any exception stops the remaining reads in order, but the title and the
            // ActivatedEvent below still run.
            try
            {
                activated = false;
                LoadVer();
                // The current control texts are saved before the language file is applied; the
                // calls are made in that order on the form's whole control tree.
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);
                // This must come before LoadConfig and GetLinearConfig, because useTT chooses the
                // ranges that UpdateLinearMap computes.
                ioConfig.GetConfig(ref useTT, ref useFF);
                LoadConfig(gIO);
                GetLinearEnable();
                GetLinearConfig();
                showExcitation();
                // This runs last and leaves activated true, so the handlers stay silent during
                // every earlier step of Load.
                GetBridgeStatus();
                lbUnit.Text = "0 ~ 10 V";
                System.Threading.Thread.Sleep(100);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            // The title shows the ID followed by the firmware as four hex digits, for example
            // "...Firmware[B107]".
            this.Text = ID + "Firmware[" + String.Format("{0:X4}", Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }
        /// <summary>
        /// Runs on the UI thread inside the Activated handler; Application.DoEvents at the end of
        /// each pass keeps the window responsive, and clearing runFlag from any handler ends the
        /// loop after the current pass.
        /// </summary>
        private void RunMonitor()
        {
            Int16 state = 0;
            byte data = 0x00;
            int ret = 0;
            float resu = 0;
            short[] di_ary = new short[2];
            Int64[] diCNT_ary = new Int64[2];
            UInt32 doData = 0;
            UInt16 diFilter = 0;
            UInt16 diMode = 0;


            while (runFlag)
            {
                wdt.UpdateWDT();
                System.Threading.Thread.Sleep(2);
                // Both branches perform the same polling calls.
                if (ID.IndexOf("87016") >= 0)
                {
                    useChannelTypeCode = ai.UpdateAI();
                    short[] mode_ary = new short[2];
                    short[] value_ary = new short[4];
                    short[] status_ary  = new short[2];
                    // Fresh arrays are created on each pass and only their first elements are
                    // passed by reference, so the DI values that come back are thrown away here.
                    di.UpdateAlarmDIO(ref mode_ary[0], ref value_ary[0], ref status_ary[0]);
                    doAlm.UpdateAlarmDO();
                }
                else
                {
                    useChannelTypeCode = ai.UpdateAI();
                    short[] mode_ary = new short[2];
                    short[] value_ary = new short[4];
                    short[] status_ary = new short[2];
                    di.UpdateAlarmDIO(ref mode_ary[0], ref value_ary[0], ref status_ary[0]);
                    doAlm.UpdateAlarmDO();
                }
                System.Threading.Thread.Sleep(3);
                Application.DoEvents();
            }
        }
        /// <summary>
        /// A failed read leaves the check box and enableLinearMap unchanged, and the Set Linear
        /// Mapping button is enabled only when mapping is on.
        /// </summary>
        private void GetLinearEnable()
        {
            activated = false;
            CmdDebug cd = new CmdDebug("GetLinearMode");
            //Get Status
            short retE = 0;
            short status = 0;
            retE = AIProtocol.GetLinearModeStatus(gIO, ref cd, ref status);
            if (retE == 0)
            {
                // Any status other than 1 counts as disabled.
                if (status == 1)
                {
                    ckLinearMap.Checked = true;
                    enableLinearMap = true;
                }
                else
                {
                    enableLinearMap = false;
                    ckLinearMap.Checked = false;
                }
            }
            btnConfigLinear.Enabled = enableLinearMap;
            activated = true;
        }
        /// <summary>
        /// Each channel's source and target range is read into its own text boxes; a channel whose
        /// read fails keeps its previous text.
        /// </summary>
        private void GetLinearConfig()
        {
            float sourceLowValue = 0;
            float sourceHighValue = 0;
            float targetLowValue = 0;
            float targetHighValue = 0;
            CmdDebug cd;
            Int16 ret = 0;
            for (short channel = 0; channel < AICh; channel++)
            {
                cd = new CmdDebug("GetLinearConfig_" + channel.ToString());
                ret = AIProtocol.GetLinearMapConfig(gIO, ref cd,
                      channel, ref sourceLowValue, ref sourceHighValue, ref targetLowValue, ref targetHighValue);
                if (ret == 0)
                {
                    if (channel == 0)
                    {
                        // Protocol 0 uses the fixed format "000.000", so 1.5 shows as "001.500"
                        // and -1.5 as "-001.500"; other protocols use the default float text.
                        if (gIO.useProtocol == 0)
                        {
                            txtSourceLow0.Text = String.Format("{0:000.000}", sourceLowValue);
                            txtSourceHigh0.Text = String.Format("{0:000.000}", sourceHighValue);
                            txtTargetLow0.Text = String.Format("{0:000.000}", targetLowValue);
                            txtTargetHigh0.Text = String.Format("{0:000.000}", targetHighValue);
                        }
                        else
                        {
                            txtSourceLow0.Text = sourceLowValue.ToString();
                            txtSourceHigh0.Text = sourceHighValue.ToString();
                            txtTargetLow0.Text = targetLowValue.ToString();
                            txtTargetHigh0.Text = targetHighValue.ToString();
                        }
                    }
                    else
                    {
                        // Every channel other than 0 writes to the second set of boxes.
                        if (gIO.useProtocol == 0)
                        {
                            txtSourceLow1.Text = String.Format("{0:000.000}", sourceLowValue);
                            txtSourceHigh1.Text = String.Format("{0:000.000}", sourceHighValue);
                            txtTargetLow1.Text = String.Format("{0:000.000}", targetLowValue);
                            txtTargetHigh1.Text = String.Format("{0:000.000}", targetHighValue);
                        }
                        else
                        {
                            txtSourceLow1.Text = sourceLowValue.ToString();
                            txtSourceHigh1.Text = sourceHighValue.ToString();
                            txtTargetLow1.Text = targetLowValue.ToString();
                            txtTargetHigh1.Text = targetHighValue.ToString();
                        }
                    }
                }
            }
            // This refreshes the allowed ranges and the channel labels after the values are
            // loaded.
            UpdateLinearMap();
        }
        private void GetBridgeStatus()
        {
            Int16 ret = 0;
            CmdDebug cd = new CmdDebug("SetBridge");
            Int16 value = 0;
            activated = false;
            ret = AIProtocol.GetAI_Bridge(gIO, ref cd, ref value);
            if (ret == 0)
            {
                // The bridge word is split into two entries of bridgeBit, which become the
                // selected indexes of the CH0 and CH1 combos.
                Protocol.toBinary((uint)(UInt16)value, 2, bridgeBit);
                cboBridge[0].SelectedIndex = (int)bridgeBit[0];
                cboBridge[1].SelectedIndex = (int)bridgeBit[1];
            }
            activated = true;                        									
        }
        private void OnBridgeChanged(object sender, EventArgs e)
        {
            // Parses the channel from the combo name, so "CH1" gives 1.
            Int16 ch = Convert.ToInt16(((ComboBox)sender).Name.Substring(2));
            Int16 ret = 0;
            uint value = 0;
            // This skips the change events caused by GetBridgeStatus itself, because activated is
            // false while it sets the combos.
            if (activated)
            {
                byte useBridge = 0;
                bridgeBit[ch] = (Byte)(cboBridge[ch].SelectedIndex);
                // Both channels are packed into one value with CH0 as bit 0 and CH1 as bit 1; for
                // example, CH0 Half (1) and CH1 Full (0) give 1, and both Half give 3.
                useBridge = (byte)(bridgeBit[0] + bridgeBit[1] * 2);
                CmdDebug cd = new CmdDebug("SetBridge_" + ch.ToString());
                ret = AIProtocol.SetAI_Bridge(gIO, ref cd, useBridge);
                // After a successful write, the combos are re-read from the module so they show
                // the device's actual state.
                if (ret == 0)
                    GetBridgeStatus();
            }

        }		
        private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (frmActivated && activated)
            {
                Byte value = (Byte)cboDataFormat.SelectedIndex;
                // The index is mapped to the two low FF bits: Engineering (0) gives 00, Percent
                // (1) gives 01 and 2's Complement (2) gives 10.
                switch (value)
                {
                    case 0:
                    case 1:
                        ioConfig.SetFFBit(0, value);
                        ioConfig.SetFFBit(1, (Byte)0);
    
                        break;
                    case 2:
                        ioConfig.SetFFBit(0, (Byte)0);
                        ioConfig.SetFFBit(1, (Byte)1);
                        break;
                }
            }
        }
        private void cboInputFilter_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (frmActivated && activated)
            {
                Byte value = (Byte)cboInputFilter.SelectedIndex;
                // The filter choice goes to FF bit 7: 60Hz is 0 and 50Hz is 1, the same bit
                // LoadConfig reads back.
                ioConfig.SetFFBit(7, value);
            }
        }        
        private void cboTypeCode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // This is an exact string comparison, unlike the IndexOf checks elsewhere.
            if (ID != "87016")
            {
                if (frmActivated && activated)
                {
                    // The combo holds codes 0..6 in order, so the index equals the type code.
                    byte value = (Byte)cboTypeCode.SelectedIndex;
                    useTT = value;
                }
            }
        }
        private void ckLinearMap_CheckStateChanged(object sender, System.EventArgs e)
        {
            // The activated check prevents a loop, since GetLinearEnable sets Checked itself while
            // activated is false; if the write fails, the box keeps the user's state.
            if (activated)
            {
                short state = 0;
                short value = 0;
                CmdDebug cd = new CmdDebug("SetLinearModeStatus");
                if (ckLinearMap.Checked == true)
                    state = AIProtocol.SetLinearModeStatus(gIO, ref cd, (Byte)1);
                else
                    state = AIProtocol.SetLinearModeStatus(gIO, ref cd, (Byte)0);
                if (state == 0)
                    GetLinearEnable();
            }
        }
        private void btnConfigLinear_Click(object sender, System.EventArgs e)
        {
            Int16 state = 0;
            Int16 typecode = 0;
            CmdDebug cd = new CmdDebug("SetLinearModeStatus");
            
            // Nothing is sent unless mapping is enabled, and UpdateLinearMap runs first so rangeL
            // and rangeH hold the current limits.
            if (ckLinearMap.Checked == true)
            {
                UpdateLinearMap();
                for (short ch = 0; ch < AICh; ch++)
                {

                    if (ID.IndexOf("87016") >= 0)
                        typecode = ai.channelTypeCode[ch];
                    else
                        typecode = gIO.TT;
                    if (ch == 0)
                    {
                        // A box that does not parse as a float ends the whole click, so later
                        // channels are not written either.
                        if (!IsSingle(txtSourceLow0, txtSourceHigh0, txtTargetLow0, txtTargetHigh0))
                            return;
                        // A reversed source range is swapped; for example, low "5" and high "-5"
                        // become low "-5" and high "5".
                        if(Convert.ToSingle(txtSourceLow0.Text) > Convert.ToSingle(txtSourceHigh0.Text))
                        {
                           String tmp = txtSourceLow0.Text;
                           txtSourceLow0.Text = txtSourceHigh0.Text;
                           txtSourceHigh0.Text = tmp;    
                        }
                        // The source values are clamped to the type code's range; with protocol 0
                        // and type 0 the range is [-15, 15], so a high of "20" becomes "15".
                        // Target values are sent as typed.
                        if (Convert.ToSingle(txtSourceLow0.Text) < rangeL[ch, typecode])
                            txtSourceLow0.Text = rangeL[ch, typecode].ToString();
                        if (Convert.ToSingle(txtSourceHigh0.Text) > rangeH[ch, typecode])
                            txtSourceHigh0.Text = rangeH[ch, typecode].ToString();
                        cd = new CmdDebug("SetLinearMapConfig_" + ch.ToString());
                        state = AIProtocol.SetLinearMapConfig(gIO, ref cd, typecode, ch,
                            Convert.ToSingle(txtSourceLow0.Text),
                            Convert.ToSingle(txtSourceHigh0.Text),
                            Convert.ToSingle(txtTargetLow0.Text),
                            Convert.ToSingle(txtTargetHigh0.Text));
                    }
                    else
                    {
                        if (!IsSingle(txtSourceLow1, txtSourceHigh1, txtTargetLow1, txtTargetHigh1))
                            return;
                        if (Convert.ToSingle(txtSourceLow1.Text) > Convert.ToSingle(txtSourceHigh1.Text))
                        {
                            String tmp = txtSourceLow1.Text;
                            txtSourceLow1.Text = txtSourceHigh1.Text;
                            txtSourceHigh1.Text = tmp;
                        }
                        if (Convert.ToSingle(txtSourceLow1.Text) < rangeL[ch, typecode])
                            txtSourceLow1.Text = rangeL[ch, typecode].ToString();
                        if (Convert.ToSingle(txtSourceHigh1.Text) > rangeH[ch, typecode])
                            txtSourceHigh1.Text = rangeH[ch, typecode].ToString();
                        cd = new CmdDebug("SetLinearMapConfig_" + ch.ToString());
                        state = AIProtocol.SetLinearMapConfig(gIO, ref cd, typecode, ch,
                            Convert.ToSingle(txtSourceLow1.Text),
                            Convert.ToSingle(txtSourceHigh1.Text),
                            Convert.ToSingle(txtTargetLow1.Text),
                            Convert.ToSingle(txtTargetHigh1.Text));
                    }
                    
                }
            }
        }
        /// <summary>
        /// Returns true only if every box parses as a float, and also returns true when no boxes
        /// are given.
        /// </summary>
        private bool IsSingle(params TextBox[] boxes)
        {
            float tmp;
            foreach (TextBox box in boxes)
                if (!float.TryParse(box.Text, out tmp))
                    return false;
            return true;
        }
        /// <summary>
        /// Sets the source-range limits and the label text for each channel from its type code; a
        /// code outside 0..6 leaves both unchanged.
        /// </summary>
        private void UpdateLinearMap()
        {
            short value = 0;
            for (short ch = 0; ch < AICh; ch++)
            {
                if (ID.IndexOf("87016") >= 0)
                    value = ai.channelTypeCode[ch];
                else
                    value = useTT;
                // Protocol 0 uses engineering ranges in mV, V or mA, and any other protocol uses
                // the integer ranges below with no unit.
                if (gIO.useProtocol < 1)
                {
                    switch (value)
                    {
                        case 0:
                            rangeL[ch, value] = -15.0f;
                            rangeH[ch, value] = 15.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-15.0, 15.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-15.0, 15.0] mV";
                            break;
                        case 1:
                            rangeL[ch, value] = -50.0f;
                            rangeH[ch, value] = 50.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-50.0, 50.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-50.0, 50.0] mV";
                            break;
                        case 2:
                            rangeL[ch, value] = -100.0f;
                            rangeH[ch, value] = 100.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-100.0, 100.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-100.0, 100.0] mV";
                            break;
                        case 3:
                            rangeL[ch, value] = -500.0f;
                            rangeH[ch, value] = 500.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-500.0, 500.0] mV";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-500.0, 500.0] mV";
                            break;
                        case 4:
                            rangeL[ch, value] = -1.0f;
                            rangeH[ch, value] = 1.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-1.0, 1.0] V";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-1.0, 1.0] V";
                            break;
                        case 5:
                            rangeL[ch, value] = -2.5f;
                            rangeH[ch, value] = 2.5f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-2.5, 2.5] V";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-2.5, 2.5] V";
                            break;
                        case 6:
                            rangeL[ch, value] = -20.0f;
                            rangeH[ch, value] = 20.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-20.0, 20.0] mA";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-20.0, 20.0] mA";
                            break;
                    }
                }
                else
                {
                    switch (value)
                    {
                        case 0:
                            rangeL[ch, value] = -15000.0f;
                            rangeH[ch, value] = 15000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-15000, 15000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-15000, 15000] ";
                            break;
                        case 1:
                            rangeL[ch, value] = -5000.0f;
                            rangeH[ch, value] = 5000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-5000, 5000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-5000, 5000] ";
                            break;
                        case 2:
                            rangeL[ch, value] = -10000.0f;
                            rangeH[ch, value] = 10000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-10000, 10000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-10000, 10000] ";
                            break;
                        case 3:
                            rangeL[ch, value] = -5000.0f;
                            rangeH[ch, value] = 5000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-5000, 5000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-5000, 5000] ";
                            break;
                        case 4:
                            rangeL[ch, value] = -10000.0f;
                            rangeH[ch, value] = 10000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-10000, 10000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-10000, 10000] ";
                            break;
                        case 5:
                            rangeL[ch, value] = -25000.0f;
                            rangeH[ch, value] = 25000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-25000, 25000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-25000, 25000] ";
                            break;
                        case 6:
                            rangeL[ch, value] = -20000.0f;
                            rangeH[ch, value] = 20000.0f;
                            if (ch == 0)
                                lbLinearCh0.Text = "[a,b] must between [-20000, 20000] ";
                            else
                                lbLinearCh1.Text = "[a,b] must between [-20000, 20000] ";
                            break;
                    }
                }
            }
        }
        /// <summary>
        /// Sends the typed excitation value as the output's power-on value; text that is not a
        /// number sends nothing, and the returned status is not checked.
        /// </summary>
        private void btnAOPowerOn_Click(object sender, System.EventArgs e)
        {
            Int16 ret = 0;
            CmdDebug cd = new CmdDebug("SetExcitationAOAsPowerOn");
            Int16 retChannel = 0;
            if (!IsSingle(txtVO))
                return;
            float VO = Convert.ToSingle(txtVO.Text);
            ret = AOProtocol.SetPowerOn_AO(gIO, ref cd, -1, 0, retChannel, VO);
        }
        private void showExcitation()
        {
            int retInt = 0;
            float value = 0;
            Int16 ret = 0;
            CmdDebug cd = new CmdDebug("Read Excitation AO");
            // On success the reading is shown as "00.000", so 5 appears as "05.000"; on failure
            // the box keeps its text.
            ret = AOProtocol.Read_AO(gIO, ref cd, -1, 0, ref value, ref retInt);
            if (ret == 0)
            {
                txtVO.Text = String.Format("{0:00.000}", value);
            }
        }

        private void btnWriteAO_Click(object sender, System.EventArgs e)
        {
            if (!IsSingle(txtVO))
                return;
            float writeValue = Convert.ToSingle(txtVO.Text);
            Int16 ret = 0;
            CmdDebug cd = new CmdDebug("Write Excitation AO");
            ret = AOProtocol.Write_AO(gIO, ref cd, -1, 0, writeValue, 0);
            // The value is read back after writing, so the box shows what the module reports
            // instead of what was typed.
            showExcitation();
        }
        private void btnClear_Click(object sender, System.EventArgs e)
        {
            lstEvent.Items.Clear();
        }

        private void btnSaveEvent_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Each event-log line is passed to Document.TLog together with the module ID; if
                // one call throws, the rest of the lines are skipped.
                for (int i = 0; i < lstEvent.Items.Count; i++)
                {
                    Document.TLog(ID, lstEvent.Items[i].ToString());
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
            }
        }       
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            byte ttValue = 0;
            Int16 ret = 0;
            // On 87016 modules ttValue stays 0; otherwise it is parsed from the selected item, so
            // "[05] ..." gives 5, and nothing happens when no item is selected.
            if (multiTypeCode == false)
            {
                if (cboTypeCode.SelectedIndex < 0)
                    return;
                string x = (string)cboTypeCode.Items[cboTypeCode.SelectedIndex];
                ttValue = Convert.ToByte(x.Substring(1, 2), 16);
                useChannelTypeCode[0] = ttValue;
            }
            ret = ioConfig.UpdateModuleConfig(ttValue);
            // A non-zero result stops the monitor loop and closes the window; success reloads the
            // controls from gIO.
            if (ret != 0)
            {
                runFlag = false;
                Close();
            }
            else
                LoadConfig(gIO);
        }
        /// <summary>
        /// Runs while frmActivated is false during Load, so setting SelectedIndex here does not
        /// send FF bits back through the combo handlers.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            bool findType = false;
            gIO = io;
            // Protocol 0 uses the two low FF bits directly as the combo index; other protocols
            // select index 1 when those bits are 0 and index 0 otherwise.
            if (gIO.useProtocol < 1)
            {
                cboDataFormat.SelectedIndex = (gIO.FF & 3);
            }
            else
            {
                if ((gIO.FF & 3) == 0)
                    cboDataFormat.SelectedIndex = 1;
                else
                    cboDataFormat.SelectedIndex = 0;
            }
            useDataFormat = (short)(gIO.FF & 3);
            // Bit 7 of FF selects the filter; for example, FF = 0x81 gives filter index 1 and,
            // under protocol 0, data format index 1.
            cboInputFilter.SelectedIndex = ((gIO.FF & 128) >> 7);
            if (multiTypeCode == false)
            {
                // Each item's hex code is compared with gIO.TT; if none matches, the selection is
                // left as it was and a message is shown.
                for (int i = 0; i < cboTypeCode.Items.Count; ++i)
                {
                    string x = (string)cboTypeCode.Items[i];
                    if (Convert.ToByte(x.Substring(1, 2), 16) == gIO.TT)
                    {
                        useChannelTypeCode[0] = (Byte)(gIO.TT);
                        cboTypeCode.SelectedIndex = i;
                        findType = true;
                    }
                }
                //檢查是否真能抓到符合的Type Code
                if (!findType)
                    MessageBox.Show(gIO.module.ID + "has not type " + String.Format("{0:X2}h", gIO.TT), "Error");
            }
        }

        /// <summary>
        /// Converts the module's firmware field with Utility.ToFirmware into a number that ConfigID
        /// compares with 0xB106 and 0xB107.
        /// </summary>
        public int Firmware
        {
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }
        public string ID
        {
            get { return gIO.module.ID; }
        }
        public Int16 DOCh
        {
            get { return gIO.module.doCh; }
        }
        public Int16 DICh
        {
            get { return gIO.module.diCh; }
        }
        public Int16 AICh
        {
            get { return gIO.module.aiCh; }
        }
        private void frmStrain_Gauge_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Removing a newly created delegate works because delegates compare equal by target
            // and method, so this undoes the subscriptions made in the constructor.
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            // Clearing runFlag lets RunMonitor leave its loop after the current pass.
            runFlag = false;
            activated = false;
            frmActivated = false;
        }
        private void frmStrain_Gauge_Activated(object sender, System.EventArgs e)
        {
            // The guard makes RunMonitor start only once; the DoEvents calls inside the loop can
            // raise Activated again, and those calls return at once.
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
                    // An exception from any polled control ends monitoring for the life of the
                    // window.
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }

        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            // Messages are shown only while activated is true, with exceptionSource as the box
            // text and msg as its caption.
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        private void OnConfigEvent(int grade, string title, string message)
        //message use event handle
        {
            if (frmActivated)
            {
                // Grades 0 and 4 log only when "Log All Commands" is checked but always update the
                // status bar; grades 1, 3 and 5 always log and show a box; grade 2 shows a box,
                // stops monitoring and closes the form; any other grade is ignored.
                switch (grade)
                {
                    case 0:
                    case 4:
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
                        Close();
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
                // This lets the list box and status bar repaint when an event arrives during a
                // long device call.
                Application.DoEvents();
            }
        }        
        private void LoadVer()
        {
            // Depends on ConfigID having created ioConfig and wdt; otherwise this throws inside
            // the Load handler's try block.
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            // runFlag is cleared before Close so the monitor loop ends, and activated is cleared
            // so later exception events show no message box.
            runFlag = false;
            activated = false;
            Close();
        }
        protected override void Dispose( bool disposing )
        {
            // Only designer components are disposed here; the user controls added in ConfigID are
            // children of the tab pages.
            if( disposing && (components != null) )
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmStrain_Gauge));
            this.tabAI = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lbDataFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.lbFilter = new System.Windows.Forms.Label();
            this.cboInputFilter = new System.Windows.Forms.ComboBox();
            this.lbTypeCode = new System.Windows.Forms.Label();
            this.cboTypeCode = new System.Windows.Forms.ComboBox();
            this.tbAI = new System.Windows.Forms.TabPage();
            this.tbLinear = new System.Windows.Forms.TabPage();
            this.lbLinearCh1 = new System.Windows.Forms.Label();
            this.txtSourceLow1 = new System.Windows.Forms.TextBox();
            this.txtSourceHigh1 = new System.Windows.Forms.TextBox();
            this.txtTargetLow1 = new System.Windows.Forms.TextBox();
            this.txtTargetHigh1 = new System.Windows.Forms.TextBox();
            this.lbTgtHigh1 = new System.Windows.Forms.Label();
            this.lbTgtLow1 = new System.Windows.Forms.Label();
            this.lbSrcHigh1 = new System.Windows.Forms.Label();
            this.lbSrcLow1 = new System.Windows.Forms.Label();
            this.lbLinearCh0 = new System.Windows.Forms.Label();
            this.btnConfigLinear = new System.Windows.Forms.Button();
            this.ckLinearMap = new System.Windows.Forms.CheckBox();
            this.txtSourceLow0 = new System.Windows.Forms.TextBox();
            this.txtSourceHigh0 = new System.Windows.Forms.TextBox();
            this.txtTargetLow0 = new System.Windows.Forms.TextBox();
            this.txtTargetHigh0 = new System.Windows.Forms.TextBox();
            this.lbTgtHigh0 = new System.Windows.Forms.Label();
            this.lbTgtLow0 = new System.Windows.Forms.Label();
            this.lbSrcHigh0 = new System.Windows.Forms.Label();
            this.lbSrcLow0 = new System.Windows.Forms.Label();
            this.tbExcitation = new System.Windows.Forms.TabPage();
            this.btnWriteAO = new System.Windows.Forms.Button();
            this.lbUnit = new System.Windows.Forms.Label();
            this.btnAOPowerOn = new System.Windows.Forms.Button();
            this.txtVO = new System.Windows.Forms.TextBox();
            this.lbExcitation = new System.Windows.Forms.Label();
            this.tbAlarm = new System.Windows.Forms.TabPage();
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
            this.tabAI.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbLinear.SuspendLayout();
            this.tbExcitation.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabAI
            // 
            this.tabAI.Controls.Add(this.tbConfiguration);
            this.tabAI.Controls.Add(this.tbAI);
            this.tabAI.Controls.Add(this.tbExcitation);
            this.tabAI.Controls.Add(this.tbLinear);
            this.tabAI.Controls.Add(this.tbAlarm);
            this.tabAI.Controls.Add(this.tbWDT);
            this.tabAI.Controls.Add(this.tbEvent);
            this.tabAI.Controls.Add(this.tbAbout);
            this.tabAI.Location = new System.Drawing.Point(3, 3);
            this.tabAI.Name = "tabAI";
            this.tabAI.SelectedIndex = 0;
            this.tabAI.Size = new System.Drawing.Size(557, 313);
            this.tabAI.TabIndex = 0;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Controls.Add(this.lbDataFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Controls.Add(this.lbFilter);
            this.tbConfiguration.Controls.Add(this.cboInputFilter);
            this.tbConfiguration.Controls.Add(this.lbTypeCode);
            this.tbConfiguration.Controls.Add(this.cboTypeCode);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(549, 284);
            this.tbConfiguration.Text = "Configuration";
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(363, 232);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(113, 33);
            this.btnSetting.TabIndex = 120;
            this.btnSetting.Text = "Set";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lbDataFormat
            // 
            this.lbDataFormat.Location = new System.Drawing.Point(11, 169);
            this.lbDataFormat.Name = "lbDataFormat";
            this.lbDataFormat.Size = new System.Drawing.Size(90, 16);
            this.lbDataFormat.Text = "Data Format";
            // 
            // cboDataFormat
            // 
            this.cboDataFormat.Items.Add("Engineering");
            this.cboDataFormat.Items.Add("Percent");
            this.cboDataFormat.Items.Add("2\'s Complement");
            this.cboDataFormat.Location = new System.Drawing.Point(120, 164);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 84;
            this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
            // 
            // lbFilter
            // 
            this.lbFilter.Location = new System.Drawing.Point(13, 197);
            this.lbFilter.Name = "lbFilter";
            this.lbFilter.Size = new System.Drawing.Size(101, 18);
            this.lbFilter.Text = "Filter (60/50Hz)";
            // 
            // cboInputFilter
            // 
            this.cboInputFilter.Items.Add("60Hz");
            this.cboInputFilter.Items.Add("50Hz");
            this.cboInputFilter.Location = new System.Drawing.Point(120, 192);
            this.cboInputFilter.Name = "cboInputFilter";
            this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
            this.cboInputFilter.TabIndex = 83;
            this.cboInputFilter.SelectedIndexChanged += new System.EventHandler(this.cboInputFilter_SelectedIndexChanged);
            // 
            // lbTypeCode
            // 
            this.lbTypeCode.Location = new System.Drawing.Point(11, 141);
            this.lbTypeCode.Name = "lbTypeCode";
            this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
            this.lbTypeCode.Text = "Type Code";
            // 
            // cboTypeCode
            // 
            this.cboTypeCode.Location = new System.Drawing.Point(120, 136);
            this.cboTypeCode.Name = "cboTypeCode";
            this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
            this.cboTypeCode.TabIndex = 82;
            this.cboTypeCode.SelectedIndexChanged += new System.EventHandler(this.cboTypeCode_SelectedIndexChanged);
            // 
            // tbAI
            // 
            this.tbAI.Location = new System.Drawing.Point(4, 25);
            this.tbAI.Name = "tbAI";
            this.tbAI.Size = new System.Drawing.Size(549, 284);
            this.tbAI.Text = "AI";
            // 
            // tbLinear
            // 
            this.tbLinear.Controls.Add(this.lbLinearCh1);
            this.tbLinear.Controls.Add(this.txtSourceLow1);
            this.tbLinear.Controls.Add(this.txtSourceHigh1);
            this.tbLinear.Controls.Add(this.txtTargetLow1);
            this.tbLinear.Controls.Add(this.txtTargetHigh1);
            this.tbLinear.Controls.Add(this.lbTgtHigh1);
            this.tbLinear.Controls.Add(this.lbTgtLow1);
            this.tbLinear.Controls.Add(this.lbSrcHigh1);
            this.tbLinear.Controls.Add(this.lbSrcLow1);
            this.tbLinear.Controls.Add(this.lbLinearCh0);
            this.tbLinear.Controls.Add(this.btnConfigLinear);
            this.tbLinear.Controls.Add(this.ckLinearMap);
            this.tbLinear.Controls.Add(this.txtSourceLow0);
            this.tbLinear.Controls.Add(this.txtSourceHigh0);
            this.tbLinear.Controls.Add(this.txtTargetLow0);
            this.tbLinear.Controls.Add(this.txtTargetHigh0);
            this.tbLinear.Controls.Add(this.lbTgtHigh0);
            this.tbLinear.Controls.Add(this.lbTgtLow0);
            this.tbLinear.Controls.Add(this.lbSrcHigh0);
            this.tbLinear.Controls.Add(this.lbSrcLow0);
            this.tbLinear.Location = new System.Drawing.Point(4, 25);
            this.tbLinear.Name = "tbLinear";
            this.tbLinear.Size = new System.Drawing.Size(549, 284);
            this.tbLinear.Text = "Linear Mapping";
            // 
            // lbLinearCh1
            // 
            this.lbLinearCh1.Location = new System.Drawing.Point(8, 152);
            this.lbLinearCh1.Name = "lbLinearCh1";
            this.lbLinearCh1.Size = new System.Drawing.Size(487, 20);
            this.lbLinearCh1.Text = "CH:1";
            // 
            // txtSourceLow1
            // 
            this.txtSourceLow1.Location = new System.Drawing.Point(159, 173);
            this.txtSourceLow1.Name = "txtSourceLow1";
            this.txtSourceLow1.Size = new System.Drawing.Size(85, 23);
            this.txtSourceLow1.TabIndex = 26;
            // 
            // txtSourceHigh1
            // 
            this.txtSourceHigh1.Location = new System.Drawing.Point(159, 197);
            this.txtSourceHigh1.Name = "txtSourceHigh1";
            this.txtSourceHigh1.Size = new System.Drawing.Size(85, 23);
            this.txtSourceHigh1.TabIndex = 25;
            // 
            // txtTargetLow1
            // 
            this.txtTargetLow1.Location = new System.Drawing.Point(410, 173);
            this.txtTargetLow1.Name = "txtTargetLow1";
            this.txtTargetLow1.Size = new System.Drawing.Size(87, 23);
            this.txtTargetLow1.TabIndex = 24;
            // 
            // txtTargetHigh1
            // 
            this.txtTargetHigh1.Location = new System.Drawing.Point(411, 197);
            this.txtTargetHigh1.Name = "txtTargetHigh1";
            this.txtTargetHigh1.Size = new System.Drawing.Size(87, 23);
            this.txtTargetHigh1.TabIndex = 23;
            // 
            // lbTgtHigh1
            // 
            this.lbTgtHigh1.Location = new System.Drawing.Point(257, 199);
            this.lbTgtHigh1.Name = "lbTgtHigh1";
            this.lbTgtHigh1.Size = new System.Drawing.Size(148, 21);
            this.lbTgtHigh1.Text = "Target  High Value (d):";
            // 
            // lbTgtLow1
            // 
            this.lbTgtLow1.Location = new System.Drawing.Point(258, 176);
            this.lbTgtLow1.Name = "lbTgtLow1";
            this.lbTgtLow1.Size = new System.Drawing.Size(141, 21);
            this.lbTgtLow1.Text = "Target  Low Value (c):";
            // 
            // lbSrcHigh1
            // 
            this.lbSrcHigh1.Location = new System.Drawing.Point(6, 199);
            this.lbSrcHigh1.Name = "lbSrcHigh1";
            this.lbSrcHigh1.Size = new System.Drawing.Size(147, 21);
            this.lbSrcHigh1.Text = "Source High Value (b):";
            // 
            // lbSrcLow1
            // 
            this.lbSrcLow1.Location = new System.Drawing.Point(8, 176);
            this.lbSrcLow1.Name = "lbSrcLow1";
            this.lbSrcLow1.Size = new System.Drawing.Size(141, 21);
            this.lbSrcLow1.Text = "Source Low Value (a):";
            // 
            // lbLinearCh0
            // 
            this.lbLinearCh0.Location = new System.Drawing.Point(8, 60);
            this.lbLinearCh0.Name = "lbLinearCh0";
            this.lbLinearCh0.Size = new System.Drawing.Size(487, 20);
            this.lbLinearCh0.Text = "CH:0";
            // 
            // btnConfigLinear
            // 
            this.btnConfigLinear.Location = new System.Drawing.Point(6, 239);
            this.btnConfigLinear.Name = "btnConfigLinear";
            this.btnConfigLinear.Size = new System.Drawing.Size(129, 30);
            this.btnConfigLinear.TabIndex = 12;
            this.btnConfigLinear.Text = "Set Linear Mapping";
            this.btnConfigLinear.Click += new System.EventHandler(this.btnConfigLinear_Click);
            // 
            // ckLinearMap
            // 
            this.ckLinearMap.Location = new System.Drawing.Point(4, 25);
            this.ckLinearMap.Name = "ckLinearMap";
            this.ckLinearMap.Size = new System.Drawing.Size(169, 23);
            this.ckLinearMap.TabIndex = 11;
            this.ckLinearMap.Text = "Enable Linear Mapping";
            this.ckLinearMap.CheckStateChanged += new System.EventHandler(this.ckLinearMap_CheckStateChanged);
            // 
            // txtSourceLow0
            // 
            this.txtSourceLow0.Location = new System.Drawing.Point(157, 81);
            this.txtSourceLow0.Name = "txtSourceLow0";
            this.txtSourceLow0.Size = new System.Drawing.Size(85, 23);
            this.txtSourceLow0.TabIndex = 10;
            // 
            // txtSourceHigh0
            // 
            this.txtSourceHigh0.Location = new System.Drawing.Point(157, 105);
            this.txtSourceHigh0.Name = "txtSourceHigh0";
            this.txtSourceHigh0.Size = new System.Drawing.Size(85, 23);
            this.txtSourceHigh0.TabIndex = 9;
            // 
            // txtTargetLow0
            // 
            this.txtTargetLow0.Location = new System.Drawing.Point(408, 83);
            this.txtTargetLow0.Name = "txtTargetLow0";
            this.txtTargetLow0.Size = new System.Drawing.Size(87, 23);
            this.txtTargetLow0.TabIndex = 8;
            // 
            // txtTargetHigh0
            // 
            this.txtTargetHigh0.Location = new System.Drawing.Point(408, 107);
            this.txtTargetHigh0.Name = "txtTargetHigh0";
            this.txtTargetHigh0.Size = new System.Drawing.Size(87, 23);
            this.txtTargetHigh0.TabIndex = 7;
            // 
            // lbTgtHigh0
            // 
            this.lbTgtHigh0.Location = new System.Drawing.Point(255, 107);
            this.lbTgtHigh0.Name = "lbTgtHigh0";
            this.lbTgtHigh0.Size = new System.Drawing.Size(148, 21);
            this.lbTgtHigh0.Text = "Target  High Value (d):";
            // 
            // lbTgtLow0
            // 
            this.lbTgtLow0.Location = new System.Drawing.Point(256, 83);
            this.lbTgtLow0.Name = "lbTgtLow0";
            this.lbTgtLow0.Size = new System.Drawing.Size(141, 21);
            this.lbTgtLow0.Text = "Target  Low Value (c):";
            // 
            // lbSrcHigh0
            // 
            this.lbSrcHigh0.Location = new System.Drawing.Point(4, 107);
            this.lbSrcHigh0.Name = "lbSrcHigh0";
            this.lbSrcHigh0.Size = new System.Drawing.Size(147, 21);
            this.lbSrcHigh0.Text = "Source High Value (b):";
            // 
            // lbSrcLow0
            // 
            this.lbSrcLow0.Location = new System.Drawing.Point(6, 83);
            this.lbSrcLow0.Name = "lbSrcLow0";
            this.lbSrcLow0.Size = new System.Drawing.Size(141, 21);
            this.lbSrcLow0.Text = "Source Low Value (a):";
            // 
            // tbExcitation
            // 
            this.tbExcitation.Controls.Add(this.btnWriteAO);
            this.tbExcitation.Controls.Add(this.lbUnit);
            this.tbExcitation.Controls.Add(this.btnAOPowerOn);
            this.tbExcitation.Controls.Add(this.txtVO);
            this.tbExcitation.Controls.Add(this.lbExcitation);
            this.tbExcitation.Location = new System.Drawing.Point(4, 25);
            this.tbExcitation.Name = "tbExcitation";
            this.tbExcitation.Size = new System.Drawing.Size(549, 284);
            this.tbExcitation.Text = "Excitation";
            // 
            // btnWriteAO
            // 
            this.btnWriteAO.Location = new System.Drawing.Point(408, 36);
            this.btnWriteAO.Name = "btnWriteAO";
            this.btnWriteAO.Size = new System.Drawing.Size(122, 22);
            this.btnWriteAO.TabIndex = 5;
            this.btnWriteAO.Text = "Write AO";
            this.btnWriteAO.Click += new System.EventHandler(this.btnWriteAO_Click);
            // 
            // lbUnit
            // 
            this.lbUnit.Location = new System.Drawing.Point(319, 36);
            this.lbUnit.Name = "lbUnit";
            this.lbUnit.Size = new System.Drawing.Size(65, 19);
            this.lbUnit.Text = "0 ~ 10 V";
            // 
            // btnAOPowerOn
            // 
            this.btnAOPowerOn.Location = new System.Drawing.Point(31, 85);
            this.btnAOPowerOn.Name = "btnAOPowerOn";
            this.btnAOPowerOn.Size = new System.Drawing.Size(156, 26);
            this.btnAOPowerOn.TabIndex = 3;
            this.btnAOPowerOn.Text = "Set As Power On Value";
            this.btnAOPowerOn.Click += new System.EventHandler(this.btnAOPowerOn_Click);
            // 
            // txtVO
            // 
            this.txtVO.Location = new System.Drawing.Point(196, 32);
            this.txtVO.Name = "txtVO";
            this.txtVO.Size = new System.Drawing.Size(117, 23);
            this.txtVO.TabIndex = 2;
            // 
            // lbExcitation
            // 
            this.lbExcitation.Location = new System.Drawing.Point(31, 32);
            this.lbExcitation.Name = "lbExcitation";
            this.lbExcitation.Size = new System.Drawing.Size(159, 23);
            this.lbExcitation.Text = "Excitation Voltage Output";
            // 
            // tbAlarm
            // 
            this.tbAlarm.Location = new System.Drawing.Point(4, 25);
            this.tbAlarm.Name = "tbAlarm";
            this.tbAlarm.Size = new System.Drawing.Size(549, 284);
            this.tbAlarm.Text = "DI0/Alarm";
            // 
            // tbWDT
            // 
            this.tbWDT.Location = new System.Drawing.Point(4, 25);
            this.tbWDT.Name = "tbWDT";
            this.tbWDT.Size = new System.Drawing.Size(549, 284);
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
            this.tbEvent.Size = new System.Drawing.Size(549, 284);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(385, 219);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 126;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 218);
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
            this.lstEvent.Size = new System.Drawing.Size(543, 210);
            this.lstEvent.TabIndex = 124;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(264, 219);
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
            this.tbAbout.Size = new System.Drawing.Size(549, 284);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(0, 0);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(546, 242);
            this.lstAbout.TabIndex = 1;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 352);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(563, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(7, 322);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 24);
            this.btnExit.TabIndex = 129;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // frmStrain_Gauge
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(563, 376);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tabAI);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmStrain_Gauge";
            this.Text = "frmStrain_Gauge";
            this.Load += new System.EventHandler(this.frmStrain_Gauge_Load);
            this.Activated += new System.EventHandler(this.frmStrain_Gauge_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmStrain_Gauge_Closing);
            this.tabAI.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbLinear.ResumeLayout(false);
            this.tbExcitation.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
	}
}
