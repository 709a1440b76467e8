/*
 * Provides a WinForms window that configures and monitors an eight-channel counter/frequency
 * module through a shared CIO connection. The constructor reads this assembly's identity, hooks
 * the static EventCenter events and builds a ConfigCtrl on the Configuration tab. Load then reads
 * into byte arrays and controls the module's data format, each channel's type code and the
 * per-channel bit masks: enable, XOR, high-speed frequency, stop on overflow, low-pass filter and
 * battery backup. The first Activated event starts RunMonitor, a polling loop on the UI thread
 * that refreshes input states and counter values until runFlag is cleared by Exit, Closing, a
 * grade 2 config event or a failed module update. Each setter handler gets its channel from the
 * sender's Tag, writes the whole mask or value and re-reads the module on success, while the
 * activated flag keeps the readers' own control changes from being written back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;

namespace LANNOTRA
{
	/// <summary>
	/// Channel rows use index 0-7, and even/odd neighbours labelled with the same number (CH:A0 and
	/// CH:B0, CH:A1 and CH:B1, and so on) form a pair that the paired counter modes configure
	/// together.
	/// </summary>
	public class ModuleForm : System.Windows.Forms.Form
	{
      
        /// <summary>
        /// Filled in the constructor from the executing assembly and shown on the About tab by
        /// LoadVer next to the ConfigCtrl and protocol versions.
        /// </summary>
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
		/// <summary>
		/// ifOffline is stored in OfflineFlag before ConfigID runs, because ConfigID passes it to
		/// ConfigCtrl; InitializeComponent must come before ConfigID because ConfigID adds its
		/// control to tab84's first page.
		/// </summary>
		public ModuleForm(CIO io,bool ifOffline)
		{
            // GetExecutingAssembly returns the assembly holding this form's code, so the name and
            // version describe this form's own DLL.
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName myAssemblyName = myAssembly.GetName();
            assemName = myAssemblyName.Name;
            assemVer = myAssemblyName.Version.ToString();

            // gIO is static, so constructing another ModuleForm replaces the connection that every
            // instance reads through.
            gIO = io;
            // Both flags start false, so no handler sends commands and no config event is shown
            // until Load and the first Activated event have run.
            activated = false;
            frmActivated = false;           
			InitializeComponent();                     
            // These static subscriptions keep the form reachable from EventCenter until
            // ModuleForm_Closing removes them; removal works with newly created delegates because
            // delegates compare equal by target and method.
            LANNOTRA.EventCenter.doConfigEvent += new LANNOTRA.EventCenter.ConfigEventHandler(OnConfigEvent);
            LANNOTRA.EventCenter.ExceptionEvent += new LANNOTRA.EventCenter.ExceptionHandler(OnExceptionMessage);
                       
			// ConfigID reports its own failures instead of throwing, so the form is still built;
			// ioConfig then stays null and the first use of it in Load fails inside Load's catch.
			try
			{
                OfflineFlag = ifOffline;
                ConfigID();
			}
			catch ( Exception ex )
			{
				EventCenter.Raise( ex.Message , "Init UI failed " );
			}
		}
		/// <summary>
		/// 사용된 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only the designer components are released here when disposing is true; base.Dispose
			// runs in both cases.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}


		/// <summary>
		/// The designer fields below repeat one group per channel with suffix 0-7. Handlers recover
		/// the channel from each control's Tag string, and methods build local eight-element arrays
		/// in suffix order to index them.
		/// </summary>
		private System.Windows.Forms.TabControl tab84;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.TabPage tbCntVal;
		private System.Windows.Forms.TabPage tbXORLPF;
		private System.Windows.Forms.TabPage tbPrsetMax;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
        private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Label lbOVF1;
        private System.Windows.Forms.Label lbValue;
        private System.Windows.Forms.ComboBox cboChMode1;
        private System.Windows.Forms.Button btnClr1;
        private System.Windows.Forms.TextBox txtVal1;
        private System.Windows.Forms.CheckBox ckCh1;
		private System.Windows.Forms.Label lbOVF0;
        private System.Windows.Forms.Label lbCntMode;
        private System.Windows.Forms.ComboBox cboChMode0;
        private System.Windows.Forms.Button btnClr0;
        private System.Windows.Forms.TextBox txtVal0;
        private System.Windows.Forms.CheckBox ckCh0;
        private System.Windows.Forms.Label lbOVF2;
		private System.Windows.Forms.Label lbOverflow;
        private System.Windows.Forms.ComboBox cboChMode2;
        private System.Windows.Forms.Button btnClr2;
        private System.Windows.Forms.TextBox txtVal2;
        private System.Windows.Forms.CheckBox ckCh2;
        private System.Windows.Forms.Label lbOVF7;
        private System.Windows.Forms.ComboBox cboChMode7;
        private System.Windows.Forms.Button btnClr7;
        private System.Windows.Forms.TextBox txtVal7;
        private System.Windows.Forms.CheckBox ckCh7;
		private System.Windows.Forms.Label lbOVF6;
        private System.Windows.Forms.ComboBox cboChMode6;
        private System.Windows.Forms.Button btnClr6;
        private System.Windows.Forms.TextBox txtVal6;
        private System.Windows.Forms.CheckBox ckCh6;
		private System.Windows.Forms.Label lbOVF5;
        private System.Windows.Forms.ComboBox cboChMode5;
        private System.Windows.Forms.Button btnClr5;
        private System.Windows.Forms.TextBox txtVal5;
        private System.Windows.Forms.CheckBox ckCh5;
		private System.Windows.Forms.Label lbOVF4;
        private System.Windows.Forms.ComboBox cboChMode4;
        private System.Windows.Forms.Button btnClr4;
        private System.Windows.Forms.TextBox txtVal4;
        private System.Windows.Forms.CheckBox ckCh4;
		private System.Windows.Forms.Label lbOVF3;
        private System.Windows.Forms.ComboBox cboChMode3;
        private System.Windows.Forms.Button btnClr3;
        private System.Windows.Forms.TextBox txtVal3;
        private System.Windows.Forms.CheckBox ckCh3;
		private System.Windows.Forms.Label lbX5;
		private System.Windows.Forms.Label lbLU5;
        private System.Windows.Forms.TextBox txtLPF5;
        private System.Windows.Forms.CheckBox ckLPF5;
		private System.Windows.Forms.CheckBox ckXOR5;
		private System.Windows.Forms.Label lbX4;
		private System.Windows.Forms.Label lbLU4;
        private System.Windows.Forms.TextBox txtLPF4;
        private System.Windows.Forms.CheckBox ckLPF4;
		private System.Windows.Forms.CheckBox ckXOR4;
		private System.Windows.Forms.Label lbX3;
		private System.Windows.Forms.Label lbLU3;
        private System.Windows.Forms.TextBox txtLPF3;
        private System.Windows.Forms.CheckBox ckLPF3;
		private System.Windows.Forms.CheckBox ckXOR3;
		private System.Windows.Forms.Label lbX2;
		private System.Windows.Forms.Label lbLU2;
        private System.Windows.Forms.TextBox txtLPF2;
        private System.Windows.Forms.CheckBox ckLPF2;
		private System.Windows.Forms.CheckBox ckXOR2;
		private System.Windows.Forms.Label lbX1;
		private System.Windows.Forms.Label lbLU1;
        private System.Windows.Forms.TextBox txtLPF1;
        private System.Windows.Forms.CheckBox ckLPF1;
		private System.Windows.Forms.CheckBox ckXOR1;
		private System.Windows.Forms.Label lbX0;
		private System.Windows.Forms.Label lbLU0;
        private System.Windows.Forms.TextBox txtLPF0;
        private System.Windows.Forms.CheckBox ckLPF0;
		private System.Windows.Forms.CheckBox ckXOR0;

        private System.Windows.Forms.Label lbX6;
        private System.Windows.Forms.Label lbLU6;
        private System.Windows.Forms.TextBox txtLPF6;
        private System.Windows.Forms.CheckBox ckLPF6;
        private System.Windows.Forms.CheckBox ckXOR6;
        private System.Windows.Forms.Label lbX7;
        private System.Windows.Forms.Label lbLU7;
        private System.Windows.Forms.TextBox txtLPF7;
        private System.Windows.Forms.CheckBox ckLPF7;
        private System.Windows.Forms.CheckBox ckXOR7;
		private System.Windows.Forms.CheckBox ckStopOnOV7;
        private System.Windows.Forms.TextBox txtMax7;
        private System.Windows.Forms.TextBox txtPreset7;
		private System.Windows.Forms.CheckBox ckStopOnOV6;
        private System.Windows.Forms.TextBox txtMax6;
        private System.Windows.Forms.TextBox txtPreset6;
		private System.Windows.Forms.CheckBox ckStopOnOV5;
        private System.Windows.Forms.TextBox txtMax5;
        private System.Windows.Forms.TextBox txtPreset5;
		private System.Windows.Forms.CheckBox ckStopOnOV4;
        private System.Windows.Forms.TextBox txtMax4;
        private System.Windows.Forms.TextBox txtPreset4;
		private System.Windows.Forms.CheckBox ckStopOnOV3;
        private System.Windows.Forms.TextBox txtMax3;
        private System.Windows.Forms.TextBox txtPreset3;
		private System.Windows.Forms.CheckBox ckStopOnOV2;
        private System.Windows.Forms.TextBox txtMax2;
        private System.Windows.Forms.TextBox txtPreset2;
		private System.Windows.Forms.CheckBox ckStopOnOV1;
        private System.Windows.Forms.TextBox txtMax1;
        private System.Windows.Forms.TextBox txtPreset1;
		private System.Windows.Forms.CheckBox ckStopOnOV0;
        private System.Windows.Forms.TextBox txtMax0;
        private System.Windows.Forms.TextBox txtPreset0;
		private System.Windows.Forms.Label lbMax;
		private System.Windows.Forms.Label lbPreset;
        private System.Windows.Forms.Label lbPM7;
        private System.Windows.Forms.Label lbPM6;
        private System.Windows.Forms.Label lbPM5;
        private System.Windows.Forms.Label lbPM4;
        private System.Windows.Forms.Label lbPM3;
        private System.Windows.Forms.Label lbPM2;
        private System.Windows.Forms.Label lbPM1;
        private System.Windows.Forms.Label lbPM0;
		private System.Windows.Forms.Label lbFreqFormat;
        private System.Windows.Forms.ComboBox cboDataFormat;
        private System.Windows.Forms.Button btnLPF7;
        private System.Windows.Forms.Button btnLPF6;
        private System.Windows.Forms.Button btnLPF5;
        private System.Windows.Forms.Button btnLPF4;
        private System.Windows.Forms.Button btnLPF3;
        private System.Windows.Forms.Button btnLPF2;
        private System.Windows.Forms.Button btnLPF1;
        private System.Windows.Forms.Button btnLPF0;
        private System.Windows.Forms.Button btnPresetMax7;
        private System.Windows.Forms.Button btnPresetMax6;
        private System.Windows.Forms.Button btnPresetMax5;
        private System.Windows.Forms.Button btnPresetMax4;
        private System.Windows.Forms.Button btnPresetMax3;
        private System.Windows.Forms.Button btnPresetMax2;
        private System.Windows.Forms.Button btnPresetMax1;
        private System.Windows.Forms.Button btnPresetMax0;
        private System.Windows.Forms.TextBox txtFreqTimeout;
		private System.Windows.Forms.Label lbFreqTimeout;
        private System.Windows.Forms.Button btnFreqTimeout;
        private System.Windows.Forms.Label lbFUTimeout;
        private System.Windows.Forms.Label lbDI7;
		private System.Windows.Forms.Label lbDI6;
		private System.Windows.Forms.Label lbDI5;
		private System.Windows.Forms.Label lbDI4;
		private System.Windows.Forms.Label lbDI3;
		private System.Windows.Forms.Label lbDI2;
		private System.Windows.Forms.Label lbDI1;
        private System.Windows.Forms.Label lbDI0;
		private System.Windows.Forms.ComboBox cboFreqMode0;
        private System.Windows.Forms.ComboBox cboFreqMode7;
		private System.Windows.Forms.ComboBox cboFreqMode6;
		private System.Windows.Forms.ComboBox cboFreqMode5;
		private System.Windows.Forms.ComboBox cboFreqMode4;
		private System.Windows.Forms.ComboBox cboFreqMode3;
		private System.Windows.Forms.ComboBox cboFreqMode2;
		private System.Windows.Forms.ComboBox cboFreqMode1;
		private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label lbDILPF7;
		private System.Windows.Forms.Label lbDILPF6;
		private System.Windows.Forms.Label lbDILPF5;
		private System.Windows.Forms.Label lbDILPF4;
		private System.Windows.Forms.Label lbDILPF3;
		private System.Windows.Forms.Label lbDILPF2;
		private System.Windows.Forms.Label lbDILPF1;
        private System.Windows.Forms.Label lbDILPF0;
        private System.Windows.Forms.Label lbDIXORLPF;
        private System.Windows.Forms.Label lbDIXOR;
        private System.Windows.Forms.Button btnSetting;
        private System.Windows.Forms.CheckBox ckEnBBackup7;
        private System.Windows.Forms.CheckBox ckEnBBackup6;
        private System.Windows.Forms.CheckBox ckEnBBackup5;
        private System.Windows.Forms.CheckBox ckEnBBackup4;
        private System.Windows.Forms.CheckBox ckEnBBackup3;
        private System.Windows.Forms.CheckBox ckEnBBackup2;
        private System.Windows.Forms.CheckBox ckEnBBackup1;
        private System.Windows.Forms.CheckBox ckEnBBackup0;
        /// <summary>
        /// Created in ConfigID and placed on the Configuration tab; it supplies the module's TT/FF
        /// values, the UI language load and save, the FF bit updates and the version strings used
        /// by LoadVer.
        /// </summary>
        private ConfigCtrl ioConfig;
        /// <summary>
        /// Connection used by every protocol call in this form; LoadConfig reassigns it to its
        /// argument.
        /// </summary>
        private static CIO gIO;

		/// <summary>
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
       

		#region Windows Form 디자이너에서 생성한 코드
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다.
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ModuleForm));
            this.tab84 = new System.Windows.Forms.TabControl();
            this.tbConfiguration = new System.Windows.Forms.TabPage();
            this.btnSetting = new System.Windows.Forms.Button();
            this.lbFreqFormat = new System.Windows.Forms.Label();
            this.cboDataFormat = new System.Windows.Forms.ComboBox();
            this.tbCntVal = new System.Windows.Forms.TabPage();
            this.lbDIXORLPF = new System.Windows.Forms.Label();
            this.lbDIXOR = new System.Windows.Forms.Label();
            this.lbDILPF7 = new System.Windows.Forms.Label();
            this.lbDILPF6 = new System.Windows.Forms.Label();
            this.lbDILPF5 = new System.Windows.Forms.Label();
            this.lbDILPF4 = new System.Windows.Forms.Label();
            this.lbDILPF3 = new System.Windows.Forms.Label();
            this.lbDILPF2 = new System.Windows.Forms.Label();
            this.lbDILPF1 = new System.Windows.Forms.Label();
            this.lbDILPF0 = new System.Windows.Forms.Label();
            this.cboFreqMode7 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode6 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode5 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode4 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode3 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode2 = new System.Windows.Forms.ComboBox();
            this.cboFreqMode1 = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cboFreqMode0 = new System.Windows.Forms.ComboBox();
            this.lbDI7 = new System.Windows.Forms.Label();
            this.lbDI6 = new System.Windows.Forms.Label();
            this.lbDI5 = new System.Windows.Forms.Label();
            this.lbDI4 = new System.Windows.Forms.Label();
            this.lbDI3 = new System.Windows.Forms.Label();
            this.lbDI2 = new System.Windows.Forms.Label();
            this.lbDI1 = new System.Windows.Forms.Label();
            this.lbDI0 = new System.Windows.Forms.Label();
            this.lbFUTimeout = new System.Windows.Forms.Label();
            this.txtFreqTimeout = new System.Windows.Forms.TextBox();
            this.lbFreqTimeout = new System.Windows.Forms.Label();
            this.btnFreqTimeout = new System.Windows.Forms.Button();
            this.lbOVF7 = new System.Windows.Forms.Label();
            this.cboChMode7 = new System.Windows.Forms.ComboBox();
            this.btnClr7 = new System.Windows.Forms.Button();
            this.txtVal7 = new System.Windows.Forms.TextBox();
            this.ckCh7 = new System.Windows.Forms.CheckBox();
            this.lbOVF6 = new System.Windows.Forms.Label();
            this.cboChMode6 = new System.Windows.Forms.ComboBox();
            this.btnClr6 = new System.Windows.Forms.Button();
            this.txtVal6 = new System.Windows.Forms.TextBox();
            this.ckCh6 = new System.Windows.Forms.CheckBox();
            this.lbOVF5 = new System.Windows.Forms.Label();
            this.cboChMode5 = new System.Windows.Forms.ComboBox();
            this.btnClr5 = new System.Windows.Forms.Button();
            this.txtVal5 = new System.Windows.Forms.TextBox();
            this.ckCh5 = new System.Windows.Forms.CheckBox();
            this.lbOVF4 = new System.Windows.Forms.Label();
            this.cboChMode4 = new System.Windows.Forms.ComboBox();
            this.btnClr4 = new System.Windows.Forms.Button();
            this.txtVal4 = new System.Windows.Forms.TextBox();
            this.ckCh4 = new System.Windows.Forms.CheckBox();
            this.lbOVF3 = new System.Windows.Forms.Label();
            this.cboChMode3 = new System.Windows.Forms.ComboBox();
            this.btnClr3 = new System.Windows.Forms.Button();
            this.txtVal3 = new System.Windows.Forms.TextBox();
            this.ckCh3 = new System.Windows.Forms.CheckBox();
            this.lbOVF2 = new System.Windows.Forms.Label();
            this.lbOverflow = new System.Windows.Forms.Label();
            this.cboChMode2 = new System.Windows.Forms.ComboBox();
            this.btnClr2 = new System.Windows.Forms.Button();
            this.txtVal2 = new System.Windows.Forms.TextBox();
            this.ckCh2 = new System.Windows.Forms.CheckBox();
            this.lbOVF1 = new System.Windows.Forms.Label();
            this.lbValue = new System.Windows.Forms.Label();
            this.cboChMode1 = new System.Windows.Forms.ComboBox();
            this.btnClr1 = new System.Windows.Forms.Button();
            this.txtVal1 = new System.Windows.Forms.TextBox();
            this.ckCh1 = new System.Windows.Forms.CheckBox();
            this.lbOVF0 = new System.Windows.Forms.Label();
            this.lbCntMode = new System.Windows.Forms.Label();
            this.cboChMode0 = new System.Windows.Forms.ComboBox();
            this.btnClr0 = new System.Windows.Forms.Button();
            this.txtVal0 = new System.Windows.Forms.TextBox();
            this.ckCh0 = new System.Windows.Forms.CheckBox();
            this.tbPrsetMax = new System.Windows.Forms.TabPage();
            this.ckEnBBackup7 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup6 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup5 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup4 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup3 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup2 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup1 = new System.Windows.Forms.CheckBox();
            this.ckEnBBackup0 = new System.Windows.Forms.CheckBox();
            this.btnPresetMax7 = new System.Windows.Forms.Button();
            this.btnPresetMax6 = new System.Windows.Forms.Button();
            this.btnPresetMax5 = new System.Windows.Forms.Button();
            this.btnPresetMax4 = new System.Windows.Forms.Button();
            this.btnPresetMax3 = new System.Windows.Forms.Button();
            this.btnPresetMax2 = new System.Windows.Forms.Button();
            this.btnPresetMax1 = new System.Windows.Forms.Button();
            this.btnPresetMax0 = new System.Windows.Forms.Button();
            this.lbPM7 = new System.Windows.Forms.Label();
            this.lbPM6 = new System.Windows.Forms.Label();
            this.lbPM5 = new System.Windows.Forms.Label();
            this.lbPM4 = new System.Windows.Forms.Label();
            this.lbPM3 = new System.Windows.Forms.Label();
            this.lbPM2 = new System.Windows.Forms.Label();
            this.lbPM1 = new System.Windows.Forms.Label();
            this.lbPM0 = new System.Windows.Forms.Label();
            this.ckStopOnOV7 = new System.Windows.Forms.CheckBox();
            this.txtMax7 = new System.Windows.Forms.TextBox();
            this.txtPreset7 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV6 = new System.Windows.Forms.CheckBox();
            this.txtMax6 = new System.Windows.Forms.TextBox();
            this.txtPreset6 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV5 = new System.Windows.Forms.CheckBox();
            this.txtMax5 = new System.Windows.Forms.TextBox();
            this.txtPreset5 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV4 = new System.Windows.Forms.CheckBox();
            this.txtMax4 = new System.Windows.Forms.TextBox();
            this.txtPreset4 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV3 = new System.Windows.Forms.CheckBox();
            this.txtMax3 = new System.Windows.Forms.TextBox();
            this.txtPreset3 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV2 = new System.Windows.Forms.CheckBox();
            this.txtMax2 = new System.Windows.Forms.TextBox();
            this.txtPreset2 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV1 = new System.Windows.Forms.CheckBox();
            this.txtMax1 = new System.Windows.Forms.TextBox();
            this.txtPreset1 = new System.Windows.Forms.TextBox();
            this.ckStopOnOV0 = new System.Windows.Forms.CheckBox();
            this.txtMax0 = new System.Windows.Forms.TextBox();
            this.txtPreset0 = new System.Windows.Forms.TextBox();
            this.lbMax = new System.Windows.Forms.Label();
            this.lbPreset = new System.Windows.Forms.Label();
            this.tbXORLPF = new System.Windows.Forms.TabPage();
            this.btnLPF7 = new System.Windows.Forms.Button();
            this.btnLPF6 = new System.Windows.Forms.Button();
            this.btnLPF5 = new System.Windows.Forms.Button();
            this.btnLPF4 = new System.Windows.Forms.Button();
            this.btnLPF3 = new System.Windows.Forms.Button();
            this.btnLPF2 = new System.Windows.Forms.Button();
            this.btnLPF1 = new System.Windows.Forms.Button();
            this.btnLPF0 = new System.Windows.Forms.Button();
            this.lbX7 = new System.Windows.Forms.Label();
            this.lbLU7 = new System.Windows.Forms.Label();
            this.txtLPF7 = new System.Windows.Forms.TextBox();
            this.ckLPF7 = new System.Windows.Forms.CheckBox();
            this.ckXOR7 = new System.Windows.Forms.CheckBox();
            this.lbX6 = new System.Windows.Forms.Label();
            this.lbLU6 = new System.Windows.Forms.Label();
            this.txtLPF6 = new System.Windows.Forms.TextBox();
            this.ckLPF6 = new System.Windows.Forms.CheckBox();
            this.ckXOR6 = new System.Windows.Forms.CheckBox();
            this.lbX5 = new System.Windows.Forms.Label();
            this.lbLU5 = new System.Windows.Forms.Label();
            this.txtLPF5 = new System.Windows.Forms.TextBox();
            this.ckLPF5 = new System.Windows.Forms.CheckBox();
            this.ckXOR5 = new System.Windows.Forms.CheckBox();
            this.lbX4 = new System.Windows.Forms.Label();
            this.lbLU4 = new System.Windows.Forms.Label();
            this.txtLPF4 = new System.Windows.Forms.TextBox();
            this.ckLPF4 = new System.Windows.Forms.CheckBox();
            this.ckXOR4 = new System.Windows.Forms.CheckBox();
            this.lbX3 = new System.Windows.Forms.Label();
            this.lbLU3 = new System.Windows.Forms.Label();
            this.txtLPF3 = new System.Windows.Forms.TextBox();
            this.ckLPF3 = new System.Windows.Forms.CheckBox();
            this.ckXOR3 = new System.Windows.Forms.CheckBox();
            this.lbX2 = new System.Windows.Forms.Label();
            this.lbLU2 = new System.Windows.Forms.Label();
            this.txtLPF2 = new System.Windows.Forms.TextBox();
            this.ckLPF2 = new System.Windows.Forms.CheckBox();
            this.ckXOR2 = new System.Windows.Forms.CheckBox();
            this.lbX1 = new System.Windows.Forms.Label();
            this.lbLU1 = new System.Windows.Forms.Label();
            this.txtLPF1 = new System.Windows.Forms.TextBox();
            this.ckLPF1 = new System.Windows.Forms.CheckBox();
            this.ckXOR1 = new System.Windows.Forms.CheckBox();
            this.lbX0 = new System.Windows.Forms.Label();
            this.lbLU0 = new System.Windows.Forms.Label();
            this.txtLPF0 = new System.Windows.Forms.TextBox();
            this.ckLPF0 = new System.Windows.Forms.CheckBox();
            this.ckXOR0 = new System.Windows.Forms.CheckBox();
            this.tbEvent = new System.Windows.Forms.TabPage();
            this.ckLogOption = new System.Windows.Forms.CheckBox();
            this.btnSaveEvent = new System.Windows.Forms.Button();
            this.lstEvent = new System.Windows.Forms.ListBox();
            this.btnClear = new System.Windows.Forms.Button();
            this.tbAbout = new System.Windows.Forms.TabPage();
            this.lstAbout = new System.Windows.Forms.ListBox();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.btnExit = new System.Windows.Forms.Button();
            this.tab84.SuspendLayout();
            this.tbConfiguration.SuspendLayout();
            this.tbCntVal.SuspendLayout();
            this.tbPrsetMax.SuspendLayout();
            this.tbXORLPF.SuspendLayout();
            this.tbEvent.SuspendLayout();
            this.tbAbout.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab84
            // 
            this.tab84.Controls.Add(this.tbConfiguration);
            this.tab84.Controls.Add(this.tbCntVal);
            this.tab84.Controls.Add(this.tbPrsetMax);
            this.tab84.Controls.Add(this.tbXORLPF);
            this.tab84.Controls.Add(this.tbEvent);
            this.tab84.Controls.Add(this.tbAbout);
            this.tab84.Location = new System.Drawing.Point(3, 3);
            this.tab84.Name = "tab84";
            this.tab84.SelectedIndex = 0;
            this.tab84.Size = new System.Drawing.Size(617, 329);
            this.tab84.TabIndex = 0;
            // 
            // tbConfiguration
            // 
            this.tbConfiguration.Controls.Add(this.btnSetting);
            this.tbConfiguration.Controls.Add(this.lbFreqFormat);
            this.tbConfiguration.Controls.Add(this.cboDataFormat);
            this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
            this.tbConfiguration.Name = "tbConfiguration";
            this.tbConfiguration.Size = new System.Drawing.Size(609, 300);
            this.tbConfiguration.Text = "Configuration";
            // 
            // btnSetting
            // 
            this.btnSetting.Location = new System.Drawing.Point(396, 261);
            this.btnSetting.Name = "btnSetting";
            this.btnSetting.Size = new System.Drawing.Size(111, 24);
            this.btnSetting.TabIndex = 61;
            this.btnSetting.Text = "Set";
            this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
            // 
            // lbFreqFormat
            // 
            this.lbFreqFormat.Location = new System.Drawing.Point(3, 141);
            this.lbFreqFormat.Name = "lbFreqFormat";
            this.lbFreqFormat.Size = new System.Drawing.Size(116, 20);
            this.lbFreqFormat.Text = "Frequency Format";
            // 
            // cboDataFormat
            // 
            this.cboDataFormat.Items.Add("Engineering");
            this.cboDataFormat.Items.Add("Hex Format");
            this.cboDataFormat.Location = new System.Drawing.Point(119, 138);
            this.cboDataFormat.Name = "cboDataFormat";
            this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
            this.cboDataFormat.TabIndex = 0;
            this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
            // 
            // tbCntVal
            // 
            this.tbCntVal.Controls.Add(this.lbDIXORLPF);
            this.tbCntVal.Controls.Add(this.lbDIXOR);
            this.tbCntVal.Controls.Add(this.lbDILPF7);
            this.tbCntVal.Controls.Add(this.lbDILPF6);
            this.tbCntVal.Controls.Add(this.lbDILPF5);
            this.tbCntVal.Controls.Add(this.lbDILPF4);
            this.tbCntVal.Controls.Add(this.lbDILPF3);
            this.tbCntVal.Controls.Add(this.lbDILPF2);
            this.tbCntVal.Controls.Add(this.lbDILPF1);
            this.tbCntVal.Controls.Add(this.lbDILPF0);
            this.tbCntVal.Controls.Add(this.cboFreqMode7);
            this.tbCntVal.Controls.Add(this.cboFreqMode6);
            this.tbCntVal.Controls.Add(this.cboFreqMode5);
            this.tbCntVal.Controls.Add(this.cboFreqMode4);
            this.tbCntVal.Controls.Add(this.cboFreqMode3);
            this.tbCntVal.Controls.Add(this.cboFreqMode2);
            this.tbCntVal.Controls.Add(this.cboFreqMode1);
            this.tbCntVal.Controls.Add(this.label7);
            this.tbCntVal.Controls.Add(this.cboFreqMode0);
            this.tbCntVal.Controls.Add(this.lbDI7);
            this.tbCntVal.Controls.Add(this.lbDI6);
            this.tbCntVal.Controls.Add(this.lbDI5);
            this.tbCntVal.Controls.Add(this.lbDI4);
            this.tbCntVal.Controls.Add(this.lbDI3);
            this.tbCntVal.Controls.Add(this.lbDI2);
            this.tbCntVal.Controls.Add(this.lbDI1);
            this.tbCntVal.Controls.Add(this.lbDI0);
            this.tbCntVal.Controls.Add(this.lbFUTimeout);
            this.tbCntVal.Controls.Add(this.txtFreqTimeout);
            this.tbCntVal.Controls.Add(this.lbFreqTimeout);
            this.tbCntVal.Controls.Add(this.btnFreqTimeout);
            this.tbCntVal.Controls.Add(this.lbOVF7);
            this.tbCntVal.Controls.Add(this.cboChMode7);
            this.tbCntVal.Controls.Add(this.btnClr7);
            this.tbCntVal.Controls.Add(this.txtVal7);
            this.tbCntVal.Controls.Add(this.ckCh7);
            this.tbCntVal.Controls.Add(this.lbOVF6);
            this.tbCntVal.Controls.Add(this.cboChMode6);
            this.tbCntVal.Controls.Add(this.btnClr6);
            this.tbCntVal.Controls.Add(this.txtVal6);
            this.tbCntVal.Controls.Add(this.ckCh6);
            this.tbCntVal.Controls.Add(this.lbOVF5);
            this.tbCntVal.Controls.Add(this.cboChMode5);
            this.tbCntVal.Controls.Add(this.btnClr5);
            this.tbCntVal.Controls.Add(this.txtVal5);
            this.tbCntVal.Controls.Add(this.ckCh5);
            this.tbCntVal.Controls.Add(this.lbOVF4);
            this.tbCntVal.Controls.Add(this.cboChMode4);
            this.tbCntVal.Controls.Add(this.btnClr4);
            this.tbCntVal.Controls.Add(this.txtVal4);
            this.tbCntVal.Controls.Add(this.ckCh4);
            this.tbCntVal.Controls.Add(this.lbOVF3);
            this.tbCntVal.Controls.Add(this.cboChMode3);
            this.tbCntVal.Controls.Add(this.btnClr3);
            this.tbCntVal.Controls.Add(this.txtVal3);
            this.tbCntVal.Controls.Add(this.ckCh3);
            this.tbCntVal.Controls.Add(this.lbOVF2);
            this.tbCntVal.Controls.Add(this.lbOverflow);
            this.tbCntVal.Controls.Add(this.cboChMode2);
            this.tbCntVal.Controls.Add(this.btnClr2);
            this.tbCntVal.Controls.Add(this.txtVal2);
            this.tbCntVal.Controls.Add(this.ckCh2);
            this.tbCntVal.Controls.Add(this.lbOVF1);
            this.tbCntVal.Controls.Add(this.lbValue);
            this.tbCntVal.Controls.Add(this.cboChMode1);
            this.tbCntVal.Controls.Add(this.btnClr1);
            this.tbCntVal.Controls.Add(this.txtVal1);
            this.tbCntVal.Controls.Add(this.ckCh1);
            this.tbCntVal.Controls.Add(this.lbOVF0);
            this.tbCntVal.Controls.Add(this.lbCntMode);
            this.tbCntVal.Controls.Add(this.cboChMode0);
            this.tbCntVal.Controls.Add(this.btnClr0);
            this.tbCntVal.Controls.Add(this.txtVal0);
            this.tbCntVal.Controls.Add(this.ckCh0);
            this.tbCntVal.Location = new System.Drawing.Point(4, 25);
            this.tbCntVal.Name = "tbCntVal";
            this.tbCntVal.Size = new System.Drawing.Size(609, 300);
            this.tbCntVal.Text = "Counter Value";
            // 
            // lbDIXORLPF
            // 
            this.lbDIXORLPF.Location = new System.Drawing.Point(541, 9);
            this.lbDIXORLPF.Name = "lbDIXORLPF";
            this.lbDIXORLPF.Size = new System.Drawing.Size(52, 18);
            this.lbDIXORLPF.Text = "DI+LPF";
            // 
            // lbDIXOR
            // 
            this.lbDIXOR.Location = new System.Drawing.Point(469, 9);
            this.lbDIXOR.Name = "lbDIXOR";
            this.lbDIXOR.Size = new System.Drawing.Size(64, 18);
            this.lbDIXOR.Text = "DI+XOR";
            // 
            // lbDILPF7
            // 
            this.lbDILPF7.BackColor = System.Drawing.Color.White;
            this.lbDILPF7.Location = new System.Drawing.Point(542, 240);
            this.lbDILPF7.Name = "lbDILPF7";
            this.lbDILPF7.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF7.Text = "0";
            // 
            // lbDILPF6
            // 
            this.lbDILPF6.BackColor = System.Drawing.Color.White;
            this.lbDILPF6.Location = new System.Drawing.Point(542, 210);
            this.lbDILPF6.Name = "lbDILPF6";
            this.lbDILPF6.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF6.Text = "0";
            // 
            // lbDILPF5
            // 
            this.lbDILPF5.BackColor = System.Drawing.Color.White;
            this.lbDILPF5.Location = new System.Drawing.Point(541, 180);
            this.lbDILPF5.Name = "lbDILPF5";
            this.lbDILPF5.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF5.Text = "0";
            // 
            // lbDILPF4
            // 
            this.lbDILPF4.BackColor = System.Drawing.Color.White;
            this.lbDILPF4.Location = new System.Drawing.Point(541, 150);
            this.lbDILPF4.Name = "lbDILPF4";
            this.lbDILPF4.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF4.Text = "0";
            // 
            // lbDILPF3
            // 
            this.lbDILPF3.BackColor = System.Drawing.Color.White;
            this.lbDILPF3.Location = new System.Drawing.Point(541, 120);
            this.lbDILPF3.Name = "lbDILPF3";
            this.lbDILPF3.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF3.Text = "0";
            // 
            // lbDILPF2
            // 
            this.lbDILPF2.BackColor = System.Drawing.Color.White;
            this.lbDILPF2.Location = new System.Drawing.Point(541, 90);
            this.lbDILPF2.Name = "lbDILPF2";
            this.lbDILPF2.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF2.Text = "0";
            // 
            // lbDILPF1
            // 
            this.lbDILPF1.BackColor = System.Drawing.Color.White;
            this.lbDILPF1.Location = new System.Drawing.Point(541, 60);
            this.lbDILPF1.Name = "lbDILPF1";
            this.lbDILPF1.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF1.Text = "0";
            // 
            // lbDILPF0
            // 
            this.lbDILPF0.BackColor = System.Drawing.Color.White;
            this.lbDILPF0.Location = new System.Drawing.Point(541, 30);
            this.lbDILPF0.Name = "lbDILPF0";
            this.lbDILPF0.Size = new System.Drawing.Size(37, 20);
            this.lbDILPF0.Text = "0";
            // 
            // cboFreqMode7
            // 
            this.cboFreqMode7.Items.Add("Normal");
            this.cboFreqMode7.Items.Add("High Speed");
            this.cboFreqMode7.Location = new System.Drawing.Point(376, 240);
            this.cboFreqMode7.Name = "cboFreqMode7";
            this.cboFreqMode7.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode7.TabIndex = 115;
            this.cboFreqMode7.Tag = "7";
            this.cboFreqMode7.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode6
            // 
            this.cboFreqMode6.Items.Add("Normal");
            this.cboFreqMode6.Items.Add("High Speed");
            this.cboFreqMode6.Location = new System.Drawing.Point(375, 210);
            this.cboFreqMode6.Name = "cboFreqMode6";
            this.cboFreqMode6.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode6.TabIndex = 114;
            this.cboFreqMode6.Tag = "6";
            this.cboFreqMode6.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode5
            // 
            this.cboFreqMode5.Items.Add("Normal");
            this.cboFreqMode5.Items.Add("High Speed");
            this.cboFreqMode5.Location = new System.Drawing.Point(375, 180);
            this.cboFreqMode5.Name = "cboFreqMode5";
            this.cboFreqMode5.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode5.TabIndex = 113;
            this.cboFreqMode5.Tag = "5";
            this.cboFreqMode5.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode4
            // 
            this.cboFreqMode4.Items.Add("Normal");
            this.cboFreqMode4.Items.Add("High Speed");
            this.cboFreqMode4.Location = new System.Drawing.Point(375, 150);
            this.cboFreqMode4.Name = "cboFreqMode4";
            this.cboFreqMode4.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode4.TabIndex = 112;
            this.cboFreqMode4.Tag = "4";
            this.cboFreqMode4.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode3
            // 
            this.cboFreqMode3.Items.Add("Normal");
            this.cboFreqMode3.Items.Add("High Speed");
            this.cboFreqMode3.Location = new System.Drawing.Point(375, 120);
            this.cboFreqMode3.Name = "cboFreqMode3";
            this.cboFreqMode3.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode3.TabIndex = 111;
            this.cboFreqMode3.Tag = "3";
            this.cboFreqMode3.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode2
            // 
            this.cboFreqMode2.Items.Add("Normal");
            this.cboFreqMode2.Items.Add("High Speed");
            this.cboFreqMode2.Location = new System.Drawing.Point(375, 90);
            this.cboFreqMode2.Name = "cboFreqMode2";
            this.cboFreqMode2.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode2.TabIndex = 110;
            this.cboFreqMode2.Tag = "2";
            this.cboFreqMode2.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // cboFreqMode1
            // 
            this.cboFreqMode1.Items.Add("Normal");
            this.cboFreqMode1.Items.Add("High Speed");
            this.cboFreqMode1.Location = new System.Drawing.Point(375, 60);
            this.cboFreqMode1.Name = "cboFreqMode1";
            this.cboFreqMode1.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode1.TabIndex = 109;
            this.cboFreqMode1.Tag = "1";
            this.cboFreqMode1.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // label7
            // 
            this.label7.Location = new System.Drawing.Point(376, 6);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(70, 16);
            this.label7.Text = "Frequency";
            // 
            // cboFreqMode0
            // 
            this.cboFreqMode0.Items.Add("Normal");
            this.cboFreqMode0.Items.Add("High Speed");
            this.cboFreqMode0.Location = new System.Drawing.Point(375, 30);
            this.cboFreqMode0.Name = "cboFreqMode0";
            this.cboFreqMode0.Size = new System.Drawing.Size(91, 23);
            this.cboFreqMode0.TabIndex = 107;
            this.cboFreqMode0.Tag = "0";
            this.cboFreqMode0.SelectedIndexChanged += new System.EventHandler(this.EnableHiFreq);
            // 
            // lbDI7
            // 
            this.lbDI7.BackColor = System.Drawing.Color.White;
            this.lbDI7.Location = new System.Drawing.Point(477, 240);
            this.lbDI7.Name = "lbDI7";
            this.lbDI7.Size = new System.Drawing.Size(37, 20);
            this.lbDI7.Text = "0";
            // 
            // lbDI6
            // 
            this.lbDI6.BackColor = System.Drawing.Color.White;
            this.lbDI6.Location = new System.Drawing.Point(477, 210);
            this.lbDI6.Name = "lbDI6";
            this.lbDI6.Size = new System.Drawing.Size(37, 20);
            this.lbDI6.Text = "0";
            // 
            // lbDI5
            // 
            this.lbDI5.BackColor = System.Drawing.Color.White;
            this.lbDI5.Location = new System.Drawing.Point(476, 180);
            this.lbDI5.Name = "lbDI5";
            this.lbDI5.Size = new System.Drawing.Size(37, 20);
            this.lbDI5.Text = "0";
            // 
            // lbDI4
            // 
            this.lbDI4.BackColor = System.Drawing.Color.White;
            this.lbDI4.Location = new System.Drawing.Point(476, 150);
            this.lbDI4.Name = "lbDI4";
            this.lbDI4.Size = new System.Drawing.Size(37, 20);
            this.lbDI4.Text = "0";
            // 
            // lbDI3
            // 
            this.lbDI3.BackColor = System.Drawing.Color.White;
            this.lbDI3.Location = new System.Drawing.Point(476, 120);
            this.lbDI3.Name = "lbDI3";
            this.lbDI3.Size = new System.Drawing.Size(37, 20);
            this.lbDI3.Text = "0";
            // 
            // lbDI2
            // 
            this.lbDI2.BackColor = System.Drawing.Color.White;
            this.lbDI2.Location = new System.Drawing.Point(476, 90);
            this.lbDI2.Name = "lbDI2";
            this.lbDI2.Size = new System.Drawing.Size(37, 20);
            this.lbDI2.Text = "0";
            // 
            // lbDI1
            // 
            this.lbDI1.BackColor = System.Drawing.Color.White;
            this.lbDI1.Location = new System.Drawing.Point(476, 60);
            this.lbDI1.Name = "lbDI1";
            this.lbDI1.Size = new System.Drawing.Size(37, 20);
            this.lbDI1.Text = "0";
            // 
            // lbDI0
            // 
            this.lbDI0.BackColor = System.Drawing.Color.White;
            this.lbDI0.Location = new System.Drawing.Point(476, 30);
            this.lbDI0.Name = "lbDI0";
            this.lbDI0.Size = new System.Drawing.Size(37, 20);
            this.lbDI0.Text = "0";
            // 
            // lbFUTimeout
            // 
            this.lbFUTimeout.Location = new System.Drawing.Point(291, 275);
            this.lbFUTimeout.Name = "lbFUTimeout";
            this.lbFUTimeout.Size = new System.Drawing.Size(86, 20);
            this.lbFUTimeout.Text = "Unit (100ms)";
            // 
            // txtFreqTimeout
            // 
            this.txtFreqTimeout.Location = new System.Drawing.Point(197, 272);
            this.txtFreqTimeout.Name = "txtFreqTimeout";
            this.txtFreqTimeout.Size = new System.Drawing.Size(85, 23);
            this.txtFreqTimeout.TabIndex = 85;
            // 
            // lbFreqTimeout
            // 
            this.lbFreqTimeout.Location = new System.Drawing.Point(62, 275);
            this.lbFreqTimeout.Name = "lbFreqTimeout";
            this.lbFreqTimeout.Size = new System.Drawing.Size(131, 20);
            this.lbFreqTimeout.Text = "Frequency Timeout";
            // 
            // btnFreqTimeout
            // 
            this.btnFreqTimeout.Location = new System.Drawing.Point(383, 272);
            this.btnFreqTimeout.Name = "btnFreqTimeout";
            this.btnFreqTimeout.Size = new System.Drawing.Size(150, 23);
            this.btnFreqTimeout.TabIndex = 82;
            this.btnFreqTimeout.Tag = "0";
            this.btnFreqTimeout.Text = "Set Frequency Timeout";
            this.btnFreqTimeout.Click += new System.EventHandler(this.SetFreqTimeout);
            // 
            // lbOVF7
            // 
            this.lbOVF7.BackColor = System.Drawing.Color.White;
            this.lbOVF7.Location = new System.Drawing.Point(290, 240);
            this.lbOVF7.Name = "lbOVF7";
            this.lbOVF7.Size = new System.Drawing.Size(24, 20);
            this.lbOVF7.Text = "0";
            // 
            // cboChMode7
            // 
            this.cboChMode7.Items.Add("[50] Up Counter");
            this.cboChMode7.Items.Add("[51] Frequency");
            this.cboChMode7.Items.Add("[54] Up/Down Counter");
            this.cboChMode7.Items.Add("[55] Pulse Direction");
            this.cboChMode7.Items.Add("[56] AB Phase");
            this.cboChMode7.Location = new System.Drawing.Point(74, 240);
            this.cboChMode7.Name = "cboChMode7";
            this.cboChMode7.Size = new System.Drawing.Size(120, 23);
            this.cboChMode7.TabIndex = 63;
            this.cboChMode7.Tag = "7";
            this.cboChMode7.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr7
            // 
            this.btnClr7.Location = new System.Drawing.Point(320, 240);
            this.btnClr7.Name = "btnClr7";
            this.btnClr7.Size = new System.Drawing.Size(50, 23);
            this.btnClr7.TabIndex = 62;
            this.btnClr7.Tag = "7";
            this.btnClr7.Text = "Clear";
            this.btnClr7.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal7
            // 
            this.txtVal7.Location = new System.Drawing.Point(198, 240);
            this.txtVal7.Name = "txtVal7";
            this.txtVal7.Size = new System.Drawing.Size(85, 23);
            this.txtVal7.TabIndex = 61;
            this.txtVal7.Tag = "7";
            this.txtVal7.Text = "0";
            // 
            // ckCh7
            // 
            this.ckCh7.Location = new System.Drawing.Point(3, 240);
            this.ckCh7.Name = "ckCh7";
            this.ckCh7.Size = new System.Drawing.Size(71, 27);
            this.ckCh7.TabIndex = 60;
            this.ckCh7.Tag = "7";
            this.ckCh7.Text = "CH:B3";
            this.ckCh7.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF6
            // 
            this.lbOVF6.BackColor = System.Drawing.Color.White;
            this.lbOVF6.Location = new System.Drawing.Point(290, 210);
            this.lbOVF6.Name = "lbOVF6";
            this.lbOVF6.Size = new System.Drawing.Size(24, 20);
            this.lbOVF6.Text = "0";
            // 
            // cboChMode6
            // 
            this.cboChMode6.Items.Add("[50] Up Counter");
            this.cboChMode6.Items.Add("[51] Frequency");
            this.cboChMode6.Items.Add("[54] Up/Down Counter");
            this.cboChMode6.Items.Add("[55] Pulse Direction");
            this.cboChMode6.Items.Add("[56] AB Phase");
            this.cboChMode6.Location = new System.Drawing.Point(74, 210);
            this.cboChMode6.Name = "cboChMode6";
            this.cboChMode6.Size = new System.Drawing.Size(120, 23);
            this.cboChMode6.TabIndex = 55;
            this.cboChMode6.Tag = "6";
            this.cboChMode6.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr6
            // 
            this.btnClr6.Location = new System.Drawing.Point(320, 210);
            this.btnClr6.Name = "btnClr6";
            this.btnClr6.Size = new System.Drawing.Size(50, 23);
            this.btnClr6.TabIndex = 54;
            this.btnClr6.Tag = "6";
            this.btnClr6.Text = "Clear";
            this.btnClr6.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal6
            // 
            this.txtVal6.Location = new System.Drawing.Point(198, 210);
            this.txtVal6.Name = "txtVal6";
            this.txtVal6.Size = new System.Drawing.Size(85, 23);
            this.txtVal6.TabIndex = 53;
            this.txtVal6.Text = "0";
            // 
            // ckCh6
            // 
            this.ckCh6.Location = new System.Drawing.Point(3, 210);
            this.ckCh6.Name = "ckCh6";
            this.ckCh6.Size = new System.Drawing.Size(71, 27);
            this.ckCh6.TabIndex = 52;
            this.ckCh6.Tag = "6";
            this.ckCh6.Text = "CH:A3";
            this.ckCh6.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF5
            // 
            this.lbOVF5.BackColor = System.Drawing.Color.White;
            this.lbOVF5.Location = new System.Drawing.Point(289, 180);
            this.lbOVF5.Name = "lbOVF5";
            this.lbOVF5.Size = new System.Drawing.Size(24, 20);
            this.lbOVF5.Text = "0";
            // 
            // cboChMode5
            // 
            this.cboChMode5.Items.Add("[50] Up Counter");
            this.cboChMode5.Items.Add("[51] Frequency");
            this.cboChMode5.Items.Add("[54] Up/Down Counter");
            this.cboChMode5.Items.Add("[55] Pulse Direction");
            this.cboChMode5.Items.Add("[56] AB Phase");
            this.cboChMode5.Location = new System.Drawing.Point(73, 180);
            this.cboChMode5.Name = "cboChMode5";
            this.cboChMode5.Size = new System.Drawing.Size(120, 23);
            this.cboChMode5.TabIndex = 47;
            this.cboChMode5.Tag = "5";
            this.cboChMode5.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr5
            // 
            this.btnClr5.Location = new System.Drawing.Point(319, 180);
            this.btnClr5.Name = "btnClr5";
            this.btnClr5.Size = new System.Drawing.Size(50, 23);
            this.btnClr5.TabIndex = 46;
            this.btnClr5.Tag = "5";
            this.btnClr5.Text = "Clear";
            this.btnClr5.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal5
            // 
            this.txtVal5.Location = new System.Drawing.Point(197, 180);
            this.txtVal5.Name = "txtVal5";
            this.txtVal5.Size = new System.Drawing.Size(85, 23);
            this.txtVal5.TabIndex = 45;
            this.txtVal5.Text = "0";
            // 
            // ckCh5
            // 
            this.ckCh5.Location = new System.Drawing.Point(2, 180);
            this.ckCh5.Name = "ckCh5";
            this.ckCh5.Size = new System.Drawing.Size(72, 27);
            this.ckCh5.TabIndex = 44;
            this.ckCh5.Tag = "5";
            this.ckCh5.Text = "CH:B2";
            this.ckCh5.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF4
            // 
            this.lbOVF4.BackColor = System.Drawing.Color.White;
            this.lbOVF4.Location = new System.Drawing.Point(289, 150);
            this.lbOVF4.Name = "lbOVF4";
            this.lbOVF4.Size = new System.Drawing.Size(24, 20);
            this.lbOVF4.Text = "0";
            // 
            // cboChMode4
            // 
            this.cboChMode4.Items.Add("[50] Up Counter");
            this.cboChMode4.Items.Add("[51] Frequency");
            this.cboChMode4.Items.Add("[54] Up/Down Counter");
            this.cboChMode4.Items.Add("[55] Pulse Direction");
            this.cboChMode4.Items.Add("[56] AB Phase");
            this.cboChMode4.Location = new System.Drawing.Point(73, 150);
            this.cboChMode4.Name = "cboChMode4";
            this.cboChMode4.Size = new System.Drawing.Size(120, 23);
            this.cboChMode4.TabIndex = 39;
            this.cboChMode4.Tag = "4";
            this.cboChMode4.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr4
            // 
            this.btnClr4.Location = new System.Drawing.Point(319, 150);
            this.btnClr4.Name = "btnClr4";
            this.btnClr4.Size = new System.Drawing.Size(50, 23);
            this.btnClr4.TabIndex = 38;
            this.btnClr4.Tag = "4";
            this.btnClr4.Text = "Clear";
            this.btnClr4.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal4
            // 
            this.txtVal4.Location = new System.Drawing.Point(197, 150);
            this.txtVal4.Name = "txtVal4";
            this.txtVal4.Size = new System.Drawing.Size(85, 23);
            this.txtVal4.TabIndex = 37;
            this.txtVal4.Text = "0";
            // 
            // ckCh4
            // 
            this.ckCh4.Location = new System.Drawing.Point(2, 150);
            this.ckCh4.Name = "ckCh4";
            this.ckCh4.Size = new System.Drawing.Size(72, 27);
            this.ckCh4.TabIndex = 36;
            this.ckCh4.Tag = "4";
            this.ckCh4.Text = "CH:A2";
            this.ckCh4.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF3
            // 
            this.lbOVF3.BackColor = System.Drawing.Color.White;
            this.lbOVF3.Location = new System.Drawing.Point(289, 120);
            this.lbOVF3.Name = "lbOVF3";
            this.lbOVF3.Size = new System.Drawing.Size(24, 20);
            this.lbOVF3.Text = "0";
            // 
            // cboChMode3
            // 
            this.cboChMode3.Items.Add("[50] Up Counter");
            this.cboChMode3.Items.Add("[51] Frequency");
            this.cboChMode3.Items.Add("[54] Up/Down Counter");
            this.cboChMode3.Items.Add("[55] Pulse Direction");
            this.cboChMode3.Items.Add("[56] AB Phase");
            this.cboChMode3.Location = new System.Drawing.Point(73, 120);
            this.cboChMode3.Name = "cboChMode3";
            this.cboChMode3.Size = new System.Drawing.Size(120, 23);
            this.cboChMode3.TabIndex = 31;
            this.cboChMode3.Tag = "3";
            this.cboChMode3.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr3
            // 
            this.btnClr3.Location = new System.Drawing.Point(319, 120);
            this.btnClr3.Name = "btnClr3";
            this.btnClr3.Size = new System.Drawing.Size(50, 23);
            this.btnClr3.TabIndex = 30;
            this.btnClr3.Tag = "3";
            this.btnClr3.Text = "Clear";
            this.btnClr3.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal3
            // 
            this.txtVal3.Location = new System.Drawing.Point(197, 120);
            this.txtVal3.Name = "txtVal3";
            this.txtVal3.Size = new System.Drawing.Size(85, 23);
            this.txtVal3.TabIndex = 29;
            this.txtVal3.Text = "0";
            // 
            // ckCh3
            // 
            this.ckCh3.Location = new System.Drawing.Point(2, 120);
            this.ckCh3.Name = "ckCh3";
            this.ckCh3.Size = new System.Drawing.Size(72, 27);
            this.ckCh3.TabIndex = 28;
            this.ckCh3.Tag = "3";
            this.ckCh3.Text = "CH:B1";
            this.ckCh3.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF2
            // 
            this.lbOVF2.BackColor = System.Drawing.Color.White;
            this.lbOVF2.Location = new System.Drawing.Point(289, 90);
            this.lbOVF2.Name = "lbOVF2";
            this.lbOVF2.Size = new System.Drawing.Size(24, 20);
            this.lbOVF2.Text = "0";
            // 
            // lbOverflow
            // 
            this.lbOverflow.Location = new System.Drawing.Point(265, 9);
            this.lbOverflow.Name = "lbOverflow";
            this.lbOverflow.Size = new System.Drawing.Size(64, 13);
            this.lbOverflow.Text = "Overflow";
            // 
            // cboChMode2
            // 
            this.cboChMode2.Items.Add("[50] Up Counter");
            this.cboChMode2.Items.Add("[51] Frequency");
            this.cboChMode2.Items.Add("[54] Up/Down Counter");
            this.cboChMode2.Items.Add("[55] Pulse Direction");
            this.cboChMode2.Items.Add("[56] AB Phase");
            this.cboChMode2.Location = new System.Drawing.Point(73, 90);
            this.cboChMode2.Name = "cboChMode2";
            this.cboChMode2.Size = new System.Drawing.Size(120, 23);
            this.cboChMode2.TabIndex = 23;
            this.cboChMode2.Tag = "2";
            this.cboChMode2.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr2
            // 
            this.btnClr2.Location = new System.Drawing.Point(319, 90);
            this.btnClr2.Name = "btnClr2";
            this.btnClr2.Size = new System.Drawing.Size(50, 23);
            this.btnClr2.TabIndex = 22;
            this.btnClr2.Tag = "2";
            this.btnClr2.Text = "Clear";
            this.btnClr2.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal2
            // 
            this.txtVal2.Location = new System.Drawing.Point(197, 90);
            this.txtVal2.Name = "txtVal2";
            this.txtVal2.Size = new System.Drawing.Size(85, 23);
            this.txtVal2.TabIndex = 21;
            this.txtVal2.Text = "0";
            // 
            // ckCh2
            // 
            this.ckCh2.Location = new System.Drawing.Point(2, 90);
            this.ckCh2.Name = "ckCh2";
            this.ckCh2.Size = new System.Drawing.Size(72, 27);
            this.ckCh2.TabIndex = 20;
            this.ckCh2.Tag = "2";
            this.ckCh2.Text = "CH:A1";
            this.ckCh2.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF1
            // 
            this.lbOVF1.BackColor = System.Drawing.Color.White;
            this.lbOVF1.Location = new System.Drawing.Point(289, 60);
            this.lbOVF1.Name = "lbOVF1";
            this.lbOVF1.Size = new System.Drawing.Size(24, 20);
            this.lbOVF1.Text = "0";
            // 
            // lbValue
            // 
            this.lbValue.Location = new System.Drawing.Point(212, 9);
            this.lbValue.Name = "lbValue";
            this.lbValue.Size = new System.Drawing.Size(56, 13);
            this.lbValue.Text = " Value";
            // 
            // cboChMode1
            // 
            this.cboChMode1.Items.Add("[50] Up Counter");
            this.cboChMode1.Items.Add("[51] Frequency");
            this.cboChMode1.Items.Add("[54] Up/Down Counter");
            this.cboChMode1.Items.Add("[55] Pulse Direction");
            this.cboChMode1.Items.Add("[56] AB Phase");
            this.cboChMode1.Location = new System.Drawing.Point(73, 60);
            this.cboChMode1.Name = "cboChMode1";
            this.cboChMode1.Size = new System.Drawing.Size(120, 23);
            this.cboChMode1.TabIndex = 15;
            this.cboChMode1.Tag = "1";
            this.cboChMode1.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr1
            // 
            this.btnClr1.Location = new System.Drawing.Point(319, 60);
            this.btnClr1.Name = "btnClr1";
            this.btnClr1.Size = new System.Drawing.Size(50, 23);
            this.btnClr1.TabIndex = 14;
            this.btnClr1.Tag = "1";
            this.btnClr1.Text = "Clear";
            this.btnClr1.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal1
            // 
            this.txtVal1.Location = new System.Drawing.Point(197, 60);
            this.txtVal1.Name = "txtVal1";
            this.txtVal1.Size = new System.Drawing.Size(85, 23);
            this.txtVal1.TabIndex = 13;
            this.txtVal1.Text = "0";
            // 
            // ckCh1
            // 
            this.ckCh1.Location = new System.Drawing.Point(2, 60);
            this.ckCh1.Name = "ckCh1";
            this.ckCh1.Size = new System.Drawing.Size(72, 27);
            this.ckCh1.TabIndex = 12;
            this.ckCh1.Tag = "1";
            this.ckCh1.Text = "CH:B0";
            this.ckCh1.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // lbOVF0
            // 
            this.lbOVF0.BackColor = System.Drawing.Color.White;
            this.lbOVF0.Location = new System.Drawing.Point(289, 30);
            this.lbOVF0.Name = "lbOVF0";
            this.lbOVF0.Size = new System.Drawing.Size(24, 20);
            this.lbOVF0.Text = "0";
            // 
            // lbCntMode
            // 
            this.lbCntMode.Location = new System.Drawing.Point(85, 9);
            this.lbCntMode.Name = "lbCntMode";
            this.lbCntMode.Size = new System.Drawing.Size(95, 13);
            this.lbCntMode.Text = "Counter Mode";
            // 
            // cboChMode0
            // 
            this.cboChMode0.Items.Add("[50] Up Counter");
            this.cboChMode0.Items.Add("[51] Frequency");
            this.cboChMode0.Items.Add("[54] Up/Down Counter");
            this.cboChMode0.Items.Add("[55] Pulse Direction");
            this.cboChMode0.Items.Add("[56] AB Phase");
            this.cboChMode0.Location = new System.Drawing.Point(73, 30);
            this.cboChMode0.Name = "cboChMode0";
            this.cboChMode0.Size = new System.Drawing.Size(120, 23);
            this.cboChMode0.TabIndex = 8;
            this.cboChMode0.Tag = "0";
            this.cboChMode0.SelectedIndexChanged += new System.EventHandler(this.SetChCntMode);
            // 
            // btnClr0
            // 
            this.btnClr0.Location = new System.Drawing.Point(319, 30);
            this.btnClr0.Name = "btnClr0";
            this.btnClr0.Size = new System.Drawing.Size(50, 23);
            this.btnClr0.TabIndex = 7;
            this.btnClr0.Tag = "0";
            this.btnClr0.Text = "Clear";
            this.btnClr0.Click += new System.EventHandler(this.ClearCnt);
            // 
            // txtVal0
            // 
            this.txtVal0.Location = new System.Drawing.Point(197, 30);
            this.txtVal0.Name = "txtVal0";
            this.txtVal0.Size = new System.Drawing.Size(85, 23);
            this.txtVal0.TabIndex = 6;
            this.txtVal0.Text = "0";
            // 
            // ckCh0
            // 
            this.ckCh0.Location = new System.Drawing.Point(2, 30);
            this.ckCh0.Name = "ckCh0";
            this.ckCh0.Size = new System.Drawing.Size(72, 27);
            this.ckCh0.TabIndex = 4;
            this.ckCh0.Tag = "0";
            this.ckCh0.Text = "CH:A0";
            this.ckCh0.CheckStateChanged += new System.EventHandler(this.SetCntEnStatus);
            // 
            // tbPrsetMax
            // 
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup7);
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup6);
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup5);
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup4);
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup3);
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup2);
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup1);
            this.tbPrsetMax.Controls.Add(this.ckEnBBackup0);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax7);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax6);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax5);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax4);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax3);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax2);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax1);
            this.tbPrsetMax.Controls.Add(this.btnPresetMax0);
            this.tbPrsetMax.Controls.Add(this.lbPM7);
            this.tbPrsetMax.Controls.Add(this.lbPM6);
            this.tbPrsetMax.Controls.Add(this.lbPM5);
            this.tbPrsetMax.Controls.Add(this.lbPM4);
            this.tbPrsetMax.Controls.Add(this.lbPM3);
            this.tbPrsetMax.Controls.Add(this.lbPM2);
            this.tbPrsetMax.Controls.Add(this.lbPM1);
            this.tbPrsetMax.Controls.Add(this.lbPM0);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV7);
            this.tbPrsetMax.Controls.Add(this.txtMax7);
            this.tbPrsetMax.Controls.Add(this.txtPreset7);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV6);
            this.tbPrsetMax.Controls.Add(this.txtMax6);
            this.tbPrsetMax.Controls.Add(this.txtPreset6);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV5);
            this.tbPrsetMax.Controls.Add(this.txtMax5);
            this.tbPrsetMax.Controls.Add(this.txtPreset5);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV4);
            this.tbPrsetMax.Controls.Add(this.txtMax4);
            this.tbPrsetMax.Controls.Add(this.txtPreset4);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV3);
            this.tbPrsetMax.Controls.Add(this.txtMax3);
            this.tbPrsetMax.Controls.Add(this.txtPreset3);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV2);
            this.tbPrsetMax.Controls.Add(this.txtMax2);
            this.tbPrsetMax.Controls.Add(this.txtPreset2);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV1);
            this.tbPrsetMax.Controls.Add(this.txtMax1);
            this.tbPrsetMax.Controls.Add(this.txtPreset1);
            this.tbPrsetMax.Controls.Add(this.ckStopOnOV0);
            this.tbPrsetMax.Controls.Add(this.txtMax0);
            this.tbPrsetMax.Controls.Add(this.txtPreset0);
            this.tbPrsetMax.Controls.Add(this.lbMax);
            this.tbPrsetMax.Controls.Add(this.lbPreset);
            this.tbPrsetMax.Location = new System.Drawing.Point(4, 25);
            this.tbPrsetMax.Name = "tbPrsetMax";
            this.tbPrsetMax.Size = new System.Drawing.Size(609, 300);
            this.tbPrsetMax.Text = "Counter Settings";
            // 
            // ckEnBBackup7
            // 
            this.ckEnBBackup7.Location = new System.Drawing.Point(466, 240);
            this.ckEnBBackup7.Name = "ckEnBBackup7";
            this.ckEnBBackup7.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup7.TabIndex = 88;
            this.ckEnBBackup7.Tag = "7";
            this.ckEnBBackup7.Text = "Battery Backup";
            this.ckEnBBackup7.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // ckEnBBackup6
            // 
            this.ckEnBBackup6.Location = new System.Drawing.Point(466, 210);
            this.ckEnBBackup6.Name = "ckEnBBackup6";
            this.ckEnBBackup6.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup6.TabIndex = 87;
            this.ckEnBBackup6.Tag = "6";
            this.ckEnBBackup6.Text = "Battery Backup";
            this.ckEnBBackup6.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // ckEnBBackup5
            // 
            this.ckEnBBackup5.Location = new System.Drawing.Point(466, 180);
            this.ckEnBBackup5.Name = "ckEnBBackup5";
            this.ckEnBBackup5.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup5.TabIndex = 86;
            this.ckEnBBackup5.Tag = "5";
            this.ckEnBBackup5.Text = "Battery Backup";
            this.ckEnBBackup5.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // ckEnBBackup4
            // 
            this.ckEnBBackup4.Location = new System.Drawing.Point(466, 150);
            this.ckEnBBackup4.Name = "ckEnBBackup4";
            this.ckEnBBackup4.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup4.TabIndex = 85;
            this.ckEnBBackup4.Tag = "4";
            this.ckEnBBackup4.Text = "Battery Backup";
            this.ckEnBBackup4.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // ckEnBBackup3
            // 
            this.ckEnBBackup3.Location = new System.Drawing.Point(466, 120);
            this.ckEnBBackup3.Name = "ckEnBBackup3";
            this.ckEnBBackup3.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup3.TabIndex = 84;
            this.ckEnBBackup3.Tag = "3";
            this.ckEnBBackup3.Text = "Battery Backup";
            this.ckEnBBackup3.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // ckEnBBackup2
            // 
            this.ckEnBBackup2.Location = new System.Drawing.Point(466, 90);
            this.ckEnBBackup2.Name = "ckEnBBackup2";
            this.ckEnBBackup2.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup2.TabIndex = 83;
            this.ckEnBBackup2.Tag = "2";
            this.ckEnBBackup2.Text = "Battery Backup";
            this.ckEnBBackup2.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // ckEnBBackup1
            // 
            this.ckEnBBackup1.Location = new System.Drawing.Point(466, 60);
            this.ckEnBBackup1.Name = "ckEnBBackup1";
            this.ckEnBBackup1.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup1.TabIndex = 82;
            this.ckEnBBackup1.Tag = "1";
            this.ckEnBBackup1.Text = "Battery Backup";
            this.ckEnBBackup1.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // ckEnBBackup0
            // 
            this.ckEnBBackup0.Location = new System.Drawing.Point(466, 30);
            this.ckEnBBackup0.Name = "ckEnBBackup0";
            this.ckEnBBackup0.Size = new System.Drawing.Size(120, 19);
            this.ckEnBBackup0.TabIndex = 81;
            this.ckEnBBackup0.Tag = "0";
            this.ckEnBBackup0.Text = "Battery Backup";
            this.ckEnBBackup0.Click += new System.EventHandler(this.EnableBatteryBackup);
            // 
            // btnPresetMax7
            // 
            this.btnPresetMax7.Location = new System.Drawing.Point(249, 240);
            this.btnPresetMax7.Name = "btnPresetMax7";
            this.btnPresetMax7.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax7.TabIndex = 70;
            this.btnPresetMax7.Tag = "7";
            this.btnPresetMax7.Text = "Set";
            this.btnPresetMax7.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax6
            // 
            this.btnPresetMax6.Location = new System.Drawing.Point(249, 210);
            this.btnPresetMax6.Name = "btnPresetMax6";
            this.btnPresetMax6.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax6.TabIndex = 69;
            this.btnPresetMax6.Tag = "6";
            this.btnPresetMax6.Text = "Set";
            this.btnPresetMax6.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax5
            // 
            this.btnPresetMax5.Location = new System.Drawing.Point(248, 180);
            this.btnPresetMax5.Name = "btnPresetMax5";
            this.btnPresetMax5.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax5.TabIndex = 68;
            this.btnPresetMax5.Tag = "5";
            this.btnPresetMax5.Text = "Set";
            this.btnPresetMax5.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax4
            // 
            this.btnPresetMax4.Location = new System.Drawing.Point(248, 150);
            this.btnPresetMax4.Name = "btnPresetMax4";
            this.btnPresetMax4.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax4.TabIndex = 67;
            this.btnPresetMax4.Tag = "4";
            this.btnPresetMax4.Text = "Set";
            this.btnPresetMax4.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax3
            // 
            this.btnPresetMax3.Location = new System.Drawing.Point(248, 120);
            this.btnPresetMax3.Name = "btnPresetMax3";
            this.btnPresetMax3.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax3.TabIndex = 66;
            this.btnPresetMax3.Tag = "3";
            this.btnPresetMax3.Text = "Set";
            this.btnPresetMax3.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax2
            // 
            this.btnPresetMax2.Location = new System.Drawing.Point(248, 90);
            this.btnPresetMax2.Name = "btnPresetMax2";
            this.btnPresetMax2.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax2.TabIndex = 65;
            this.btnPresetMax2.Tag = "2";
            this.btnPresetMax2.Text = "Set";
            this.btnPresetMax2.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax1
            // 
            this.btnPresetMax1.Location = new System.Drawing.Point(248, 60);
            this.btnPresetMax1.Name = "btnPresetMax1";
            this.btnPresetMax1.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax1.TabIndex = 64;
            this.btnPresetMax1.Tag = "1";
            this.btnPresetMax1.Text = "Set";
            this.btnPresetMax1.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // btnPresetMax0
            // 
            this.btnPresetMax0.Location = new System.Drawing.Point(248, 30);
            this.btnPresetMax0.Name = "btnPresetMax0";
            this.btnPresetMax0.Size = new System.Drawing.Size(40, 23);
            this.btnPresetMax0.TabIndex = 63;
            this.btnPresetMax0.Tag = "0";
            this.btnPresetMax0.Text = "Set";
            this.btnPresetMax0.Click += new System.EventHandler(this.SetChPresetMax);
            // 
            // lbPM7
            // 
            this.lbPM7.Location = new System.Drawing.Point(6, 240);
            this.lbPM7.Name = "lbPM7";
            this.lbPM7.Size = new System.Drawing.Size(47, 20);
            this.lbPM7.Text = "CH:B3";
            // 
            // lbPM6
            // 
            this.lbPM6.Location = new System.Drawing.Point(6, 210);
            this.lbPM6.Name = "lbPM6";
            this.lbPM6.Size = new System.Drawing.Size(47, 20);
            this.lbPM6.Text = "CH:A3";
            // 
            // lbPM5
            // 
            this.lbPM5.Location = new System.Drawing.Point(6, 180);
            this.lbPM5.Name = "lbPM5";
            this.lbPM5.Size = new System.Drawing.Size(47, 20);
            this.lbPM5.Text = "CH:B2";
            // 
            // lbPM4
            // 
            this.lbPM4.Location = new System.Drawing.Point(6, 150);
            this.lbPM4.Name = "lbPM4";
            this.lbPM4.Size = new System.Drawing.Size(47, 20);
            this.lbPM4.Text = "CH:A2";
            // 
            // lbPM3
            // 
            this.lbPM3.Location = new System.Drawing.Point(6, 120);
            this.lbPM3.Name = "lbPM3";
            this.lbPM3.Size = new System.Drawing.Size(47, 20);
            this.lbPM3.Text = "CH:B1";
            // 
            // lbPM2
            // 
            this.lbPM2.Location = new System.Drawing.Point(6, 90);
            this.lbPM2.Name = "lbPM2";
            this.lbPM2.Size = new System.Drawing.Size(47, 20);
            this.lbPM2.Text = "CH:A1";
            // 
            // lbPM1
            // 
            this.lbPM1.Location = new System.Drawing.Point(6, 60);
            this.lbPM1.Name = "lbPM1";
            this.lbPM1.Size = new System.Drawing.Size(47, 20);
            this.lbPM1.Text = "CH:B0";
            // 
            // lbPM0
            // 
            this.lbPM0.Location = new System.Drawing.Point(6, 30);
            this.lbPM0.Name = "lbPM0";
            this.lbPM0.Size = new System.Drawing.Size(47, 20);
            this.lbPM0.Text = "CH:A0";
            // 
            // ckStopOnOV7
            // 
            this.ckStopOnOV7.Location = new System.Drawing.Point(315, 240);
            this.ckStopOnOV7.Name = "ckStopOnOV7";
            this.ckStopOnOV7.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV7.TabIndex = 49;
            this.ckStopOnOV7.Tag = "7";
            this.ckStopOnOV7.Text = "Stop When Overflow";
            this.ckStopOnOV7.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax7
            // 
            this.txtMax7.Location = new System.Drawing.Point(153, 240);
            this.txtMax7.Name = "txtMax7";
            this.txtMax7.Size = new System.Drawing.Size(90, 23);
            this.txtMax7.TabIndex = 48;
            // 
            // txtPreset7
            // 
            this.txtPreset7.Location = new System.Drawing.Point(57, 240);
            this.txtPreset7.Name = "txtPreset7";
            this.txtPreset7.Size = new System.Drawing.Size(90, 23);
            this.txtPreset7.TabIndex = 47;
            // 
            // ckStopOnOV6
            // 
            this.ckStopOnOV6.Location = new System.Drawing.Point(315, 210);
            this.ckStopOnOV6.Name = "ckStopOnOV6";
            this.ckStopOnOV6.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV6.TabIndex = 46;
            this.ckStopOnOV6.Tag = "6";
            this.ckStopOnOV6.Text = "Stop When Overflow";
            this.ckStopOnOV6.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax6
            // 
            this.txtMax6.Location = new System.Drawing.Point(153, 210);
            this.txtMax6.Name = "txtMax6";
            this.txtMax6.Size = new System.Drawing.Size(90, 23);
            this.txtMax6.TabIndex = 45;
            // 
            // txtPreset6
            // 
            this.txtPreset6.Location = new System.Drawing.Point(57, 210);
            this.txtPreset6.Name = "txtPreset6";
            this.txtPreset6.Size = new System.Drawing.Size(90, 23);
            this.txtPreset6.TabIndex = 44;
            // 
            // ckStopOnOV5
            // 
            this.ckStopOnOV5.Location = new System.Drawing.Point(315, 180);
            this.ckStopOnOV5.Name = "ckStopOnOV5";
            this.ckStopOnOV5.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV5.TabIndex = 43;
            this.ckStopOnOV5.Tag = "5";
            this.ckStopOnOV5.Text = "Stop When Overflow";
            this.ckStopOnOV5.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax5
            // 
            this.txtMax5.Location = new System.Drawing.Point(153, 180);
            this.txtMax5.Name = "txtMax5";
            this.txtMax5.Size = new System.Drawing.Size(90, 23);
            this.txtMax5.TabIndex = 42;
            // 
            // txtPreset5
            // 
            this.txtPreset5.Location = new System.Drawing.Point(57, 180);
            this.txtPreset5.Name = "txtPreset5";
            this.txtPreset5.Size = new System.Drawing.Size(90, 23);
            this.txtPreset5.TabIndex = 41;
            // 
            // ckStopOnOV4
            // 
            this.ckStopOnOV4.Location = new System.Drawing.Point(315, 150);
            this.ckStopOnOV4.Name = "ckStopOnOV4";
            this.ckStopOnOV4.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV4.TabIndex = 40;
            this.ckStopOnOV4.Tag = "4";
            this.ckStopOnOV4.Text = "Stop When Overflow";
            this.ckStopOnOV4.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax4
            // 
            this.txtMax4.Location = new System.Drawing.Point(153, 150);
            this.txtMax4.Name = "txtMax4";
            this.txtMax4.Size = new System.Drawing.Size(90, 23);
            this.txtMax4.TabIndex = 39;
            // 
            // txtPreset4
            // 
            this.txtPreset4.Location = new System.Drawing.Point(57, 150);
            this.txtPreset4.Name = "txtPreset4";
            this.txtPreset4.Size = new System.Drawing.Size(90, 23);
            this.txtPreset4.TabIndex = 38;
            // 
            // ckStopOnOV3
            // 
            this.ckStopOnOV3.Location = new System.Drawing.Point(315, 120);
            this.ckStopOnOV3.Name = "ckStopOnOV3";
            this.ckStopOnOV3.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV3.TabIndex = 37;
            this.ckStopOnOV3.Tag = "3";
            this.ckStopOnOV3.Text = "Stop When Overflow";
            this.ckStopOnOV3.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax3
            // 
            this.txtMax3.Location = new System.Drawing.Point(153, 120);
            this.txtMax3.Name = "txtMax3";
            this.txtMax3.Size = new System.Drawing.Size(90, 23);
            this.txtMax3.TabIndex = 36;
            // 
            // txtPreset3
            // 
            this.txtPreset3.Location = new System.Drawing.Point(57, 120);
            this.txtPreset3.Name = "txtPreset3";
            this.txtPreset3.Size = new System.Drawing.Size(90, 23);
            this.txtPreset3.TabIndex = 35;
            // 
            // ckStopOnOV2
            // 
            this.ckStopOnOV2.Location = new System.Drawing.Point(315, 90);
            this.ckStopOnOV2.Name = "ckStopOnOV2";
            this.ckStopOnOV2.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV2.TabIndex = 34;
            this.ckStopOnOV2.Tag = "2";
            this.ckStopOnOV2.Text = "Stop When Overflow";
            this.ckStopOnOV2.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax2
            // 
            this.txtMax2.Location = new System.Drawing.Point(153, 90);
            this.txtMax2.Name = "txtMax2";
            this.txtMax2.Size = new System.Drawing.Size(90, 23);
            this.txtMax2.TabIndex = 33;
            // 
            // txtPreset2
            // 
            this.txtPreset2.Location = new System.Drawing.Point(57, 90);
            this.txtPreset2.Name = "txtPreset2";
            this.txtPreset2.Size = new System.Drawing.Size(90, 23);
            this.txtPreset2.TabIndex = 32;
            // 
            // ckStopOnOV1
            // 
            this.ckStopOnOV1.Location = new System.Drawing.Point(315, 60);
            this.ckStopOnOV1.Name = "ckStopOnOV1";
            this.ckStopOnOV1.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV1.TabIndex = 31;
            this.ckStopOnOV1.Tag = "1";
            this.ckStopOnOV1.Text = "Stop When Overflow";
            this.ckStopOnOV1.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax1
            // 
            this.txtMax1.Location = new System.Drawing.Point(153, 60);
            this.txtMax1.Name = "txtMax1";
            this.txtMax1.Size = new System.Drawing.Size(90, 23);
            this.txtMax1.TabIndex = 30;
            // 
            // txtPreset1
            // 
            this.txtPreset1.Location = new System.Drawing.Point(57, 60);
            this.txtPreset1.Name = "txtPreset1";
            this.txtPreset1.Size = new System.Drawing.Size(90, 23);
            this.txtPreset1.TabIndex = 29;
            // 
            // ckStopOnOV0
            // 
            this.ckStopOnOV0.Location = new System.Drawing.Point(315, 30);
            this.ckStopOnOV0.Name = "ckStopOnOV0";
            this.ckStopOnOV0.Size = new System.Drawing.Size(155, 19);
            this.ckStopOnOV0.TabIndex = 26;
            this.ckStopOnOV0.Tag = "0";
            this.ckStopOnOV0.Text = "Stop When Overflow";
            this.ckStopOnOV0.CheckStateChanged += new System.EventHandler(this.SetStopOnOvFlow);
            // 
            // txtMax0
            // 
            this.txtMax0.Location = new System.Drawing.Point(153, 30);
            this.txtMax0.Name = "txtMax0";
            this.txtMax0.Size = new System.Drawing.Size(90, 23);
            this.txtMax0.TabIndex = 25;
            // 
            // txtPreset0
            // 
            this.txtPreset0.Location = new System.Drawing.Point(57, 30);
            this.txtPreset0.Name = "txtPreset0";
            this.txtPreset0.Size = new System.Drawing.Size(90, 23);
            this.txtPreset0.TabIndex = 24;
            // 
            // lbMax
            // 
            this.lbMax.Location = new System.Drawing.Point(153, 8);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(79, 19);
            this.lbMax.Text = "Max. Value";
            // 
            // lbPreset
            // 
            this.lbPreset.Location = new System.Drawing.Point(57, 8);
            this.lbPreset.Name = "lbPreset";
            this.lbPreset.Size = new System.Drawing.Size(81, 19);
            this.lbPreset.Text = "Preset Value";
            // 
            // tbXORLPF
            // 
            this.tbXORLPF.Controls.Add(this.btnLPF7);
            this.tbXORLPF.Controls.Add(this.btnLPF6);
            this.tbXORLPF.Controls.Add(this.btnLPF5);
            this.tbXORLPF.Controls.Add(this.btnLPF4);
            this.tbXORLPF.Controls.Add(this.btnLPF3);
            this.tbXORLPF.Controls.Add(this.btnLPF2);
            this.tbXORLPF.Controls.Add(this.btnLPF1);
            this.tbXORLPF.Controls.Add(this.btnLPF0);
            this.tbXORLPF.Controls.Add(this.lbX7);
            this.tbXORLPF.Controls.Add(this.lbLU7);
            this.tbXORLPF.Controls.Add(this.txtLPF7);
            this.tbXORLPF.Controls.Add(this.ckLPF7);
            this.tbXORLPF.Controls.Add(this.ckXOR7);
            this.tbXORLPF.Controls.Add(this.lbX6);
            this.tbXORLPF.Controls.Add(this.lbLU6);
            this.tbXORLPF.Controls.Add(this.txtLPF6);
            this.tbXORLPF.Controls.Add(this.ckLPF6);
            this.tbXORLPF.Controls.Add(this.ckXOR6);
            this.tbXORLPF.Controls.Add(this.lbX5);
            this.tbXORLPF.Controls.Add(this.lbLU5);
            this.tbXORLPF.Controls.Add(this.txtLPF5);
            this.tbXORLPF.Controls.Add(this.ckLPF5);
            this.tbXORLPF.Controls.Add(this.ckXOR5);
            this.tbXORLPF.Controls.Add(this.lbX4);
            this.tbXORLPF.Controls.Add(this.lbLU4);
            this.tbXORLPF.Controls.Add(this.txtLPF4);
            this.tbXORLPF.Controls.Add(this.ckLPF4);
            this.tbXORLPF.Controls.Add(this.ckXOR4);
            this.tbXORLPF.Controls.Add(this.lbX3);
            this.tbXORLPF.Controls.Add(this.lbLU3);
            this.tbXORLPF.Controls.Add(this.txtLPF3);
            this.tbXORLPF.Controls.Add(this.ckLPF3);
            this.tbXORLPF.Controls.Add(this.ckXOR3);
            this.tbXORLPF.Controls.Add(this.lbX2);
            this.tbXORLPF.Controls.Add(this.lbLU2);
            this.tbXORLPF.Controls.Add(this.txtLPF2);
            this.tbXORLPF.Controls.Add(this.ckLPF2);
            this.tbXORLPF.Controls.Add(this.ckXOR2);
            this.tbXORLPF.Controls.Add(this.lbX1);
            this.tbXORLPF.Controls.Add(this.lbLU1);
            this.tbXORLPF.Controls.Add(this.txtLPF1);
            this.tbXORLPF.Controls.Add(this.ckLPF1);
            this.tbXORLPF.Controls.Add(this.ckXOR1);
            this.tbXORLPF.Controls.Add(this.lbX0);
            this.tbXORLPF.Controls.Add(this.lbLU0);
            this.tbXORLPF.Controls.Add(this.txtLPF0);
            this.tbXORLPF.Controls.Add(this.ckLPF0);
            this.tbXORLPF.Controls.Add(this.ckXOR0);
            this.tbXORLPF.Location = new System.Drawing.Point(4, 25);
            this.tbXORLPF.Name = "tbXORLPF";
            this.tbXORLPF.Size = new System.Drawing.Size(609, 300);
            this.tbXORLPF.Text = "XOR/Low Pass Filter";
            // 
            // btnLPF7
            // 
            this.btnLPF7.Location = new System.Drawing.Point(459, 240);
            this.btnLPF7.Name = "btnLPF7";
            this.btnLPF7.Size = new System.Drawing.Size(130, 23);
            this.btnLPF7.TabIndex = 87;
            this.btnLPF7.Tag = "7";
            this.btnLPF7.Text = "Set Low Pass Filter";
            this.btnLPF7.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF6
            // 
            this.btnLPF6.Location = new System.Drawing.Point(459, 210);
            this.btnLPF6.Name = "btnLPF6";
            this.btnLPF6.Size = new System.Drawing.Size(130, 23);
            this.btnLPF6.TabIndex = 86;
            this.btnLPF6.Tag = "6";
            this.btnLPF6.Text = "Set Low Pass Filter";
            this.btnLPF6.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF5
            // 
            this.btnLPF5.Location = new System.Drawing.Point(458, 180);
            this.btnLPF5.Name = "btnLPF5";
            this.btnLPF5.Size = new System.Drawing.Size(130, 23);
            this.btnLPF5.TabIndex = 85;
            this.btnLPF5.Tag = "5";
            this.btnLPF5.Text = "Set Low Pass Filter";
            this.btnLPF5.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF4
            // 
            this.btnLPF4.Location = new System.Drawing.Point(458, 150);
            this.btnLPF4.Name = "btnLPF4";
            this.btnLPF4.Size = new System.Drawing.Size(130, 23);
            this.btnLPF4.TabIndex = 84;
            this.btnLPF4.Tag = "4";
            this.btnLPF4.Text = "Set Low Pass Filter";
            this.btnLPF4.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF3
            // 
            this.btnLPF3.Location = new System.Drawing.Point(458, 120);
            this.btnLPF3.Name = "btnLPF3";
            this.btnLPF3.Size = new System.Drawing.Size(130, 23);
            this.btnLPF3.TabIndex = 83;
            this.btnLPF3.Tag = "3";
            this.btnLPF3.Text = "Set Low Pass Filter";
            this.btnLPF3.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF2
            // 
            this.btnLPF2.Location = new System.Drawing.Point(458, 90);
            this.btnLPF2.Name = "btnLPF2";
            this.btnLPF2.Size = new System.Drawing.Size(130, 23);
            this.btnLPF2.TabIndex = 82;
            this.btnLPF2.Tag = "2";
            this.btnLPF2.Text = "Set Low Pass Filter";
            this.btnLPF2.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF1
            // 
            this.btnLPF1.Location = new System.Drawing.Point(458, 60);
            this.btnLPF1.Name = "btnLPF1";
            this.btnLPF1.Size = new System.Drawing.Size(130, 23);
            this.btnLPF1.TabIndex = 81;
            this.btnLPF1.Tag = "1";
            this.btnLPF1.Text = "Set Low Pass Filter";
            this.btnLPF1.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // btnLPF0
            // 
            this.btnLPF0.Location = new System.Drawing.Point(458, 30);
            this.btnLPF0.Name = "btnLPF0";
            this.btnLPF0.Size = new System.Drawing.Size(130, 23);
            this.btnLPF0.TabIndex = 80;
            this.btnLPF0.Tag = "0";
            this.btnLPF0.Text = "Set Low Pass Filter";
            this.btnLPF0.Click += new System.EventHandler(this.SetFilterTime);
            // 
            // lbX7
            // 
            this.lbX7.Location = new System.Drawing.Point(12, 240);
            this.lbX7.Name = "lbX7";
            this.lbX7.Size = new System.Drawing.Size(47, 20);
            this.lbX7.Text = "CH:B3";
            // 
            // lbLU7
            // 
            this.lbLU7.Location = new System.Drawing.Point(390, 240);
            this.lbLU7.Name = "lbLU7";
            this.lbLU7.Size = new System.Drawing.Size(63, 19);
            this.lbLU7.Text = "Unit:(us)";
            // 
            // txtLPF7
            // 
            this.txtLPF7.Location = new System.Drawing.Point(307, 240);
            this.txtLPF7.Name = "txtLPF7";
            this.txtLPF7.Size = new System.Drawing.Size(70, 23);
            this.txtLPF7.TabIndex = 65;
            this.txtLPF7.Text = "1";
            // 
            // ckLPF7
            // 
            this.ckLPF7.Location = new System.Drawing.Point(133, 240);
            this.ckLPF7.Name = "ckLPF7";
            this.ckLPF7.Size = new System.Drawing.Size(168, 19);
            this.ckLPF7.TabIndex = 64;
            this.ckLPF7.Tag = "7";
            this.ckLPF7.Text = "Enable Low Pass Filter";
            this.ckLPF7.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR7
            // 
            this.ckXOR7.Location = new System.Drawing.Point(68, 240);
            this.ckXOR7.Name = "ckXOR7";
            this.ckXOR7.Size = new System.Drawing.Size(54, 19);
            this.ckXOR7.TabIndex = 63;
            this.ckXOR7.Tag = "7";
            this.ckXOR7.Text = "XOR";
            this.ckXOR7.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX6
            // 
            this.lbX6.Location = new System.Drawing.Point(12, 210);
            this.lbX6.Name = "lbX6";
            this.lbX6.Size = new System.Drawing.Size(47, 20);
            this.lbX6.Text = "CH:A3";
            // 
            // lbLU6
            // 
            this.lbLU6.Location = new System.Drawing.Point(390, 210);
            this.lbLU6.Name = "lbLU6";
            this.lbLU6.Size = new System.Drawing.Size(63, 19);
            this.lbLU6.Text = "Unit:(us)";
            // 
            // txtLPF6
            // 
            this.txtLPF6.Location = new System.Drawing.Point(307, 210);
            this.txtLPF6.Name = "txtLPF6";
            this.txtLPF6.Size = new System.Drawing.Size(70, 23);
            this.txtLPF6.TabIndex = 58;
            this.txtLPF6.Text = "1";
            // 
            // ckLPF6
            // 
            this.ckLPF6.Location = new System.Drawing.Point(133, 210);
            this.ckLPF6.Name = "ckLPF6";
            this.ckLPF6.Size = new System.Drawing.Size(168, 19);
            this.ckLPF6.TabIndex = 57;
            this.ckLPF6.Tag = "6";
            this.ckLPF6.Text = "Enable Low Pass Filter";
            this.ckLPF6.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR6
            // 
            this.ckXOR6.Location = new System.Drawing.Point(68, 210);
            this.ckXOR6.Name = "ckXOR6";
            this.ckXOR6.Size = new System.Drawing.Size(54, 19);
            this.ckXOR6.TabIndex = 56;
            this.ckXOR6.Tag = "6";
            this.ckXOR6.Text = "XOR";
            this.ckXOR6.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX5
            // 
            this.lbX5.Location = new System.Drawing.Point(12, 180);
            this.lbX5.Name = "lbX5";
            this.lbX5.Size = new System.Drawing.Size(47, 20);
            this.lbX5.Text = "CH:B2";
            // 
            // lbLU5
            // 
            this.lbLU5.Location = new System.Drawing.Point(390, 180);
            this.lbLU5.Name = "lbLU5";
            this.lbLU5.Size = new System.Drawing.Size(62, 19);
            this.lbLU5.Text = "Unit:(us)";
            // 
            // txtLPF5
            // 
            this.txtLPF5.Location = new System.Drawing.Point(307, 180);
            this.txtLPF5.Name = "txtLPF5";
            this.txtLPF5.Size = new System.Drawing.Size(70, 23);
            this.txtLPF5.TabIndex = 51;
            this.txtLPF5.Text = "1";
            // 
            // ckLPF5
            // 
            this.ckLPF5.Location = new System.Drawing.Point(133, 180);
            this.ckLPF5.Name = "ckLPF5";
            this.ckLPF5.Size = new System.Drawing.Size(168, 19);
            this.ckLPF5.TabIndex = 50;
            this.ckLPF5.Tag = "5";
            this.ckLPF5.Text = "Enable Low Pass Filter";
            this.ckLPF5.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR5
            // 
            this.ckXOR5.Location = new System.Drawing.Point(68, 180);
            this.ckXOR5.Name = "ckXOR5";
            this.ckXOR5.Size = new System.Drawing.Size(54, 19);
            this.ckXOR5.TabIndex = 49;
            this.ckXOR5.Tag = "5";
            this.ckXOR5.Text = "XOR";
            this.ckXOR5.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX4
            // 
            this.lbX4.Location = new System.Drawing.Point(12, 150);
            this.lbX4.Name = "lbX4";
            this.lbX4.Size = new System.Drawing.Size(47, 20);
            this.lbX4.Text = "CH:A2";
            // 
            // lbLU4
            // 
            this.lbLU4.Location = new System.Drawing.Point(390, 150);
            this.lbLU4.Name = "lbLU4";
            this.lbLU4.Size = new System.Drawing.Size(62, 19);
            this.lbLU4.Text = "Unit:(us)";
            // 
            // txtLPF4
            // 
            this.txtLPF4.Location = new System.Drawing.Point(307, 150);
            this.txtLPF4.Name = "txtLPF4";
            this.txtLPF4.Size = new System.Drawing.Size(70, 23);
            this.txtLPF4.TabIndex = 44;
            this.txtLPF4.Text = "1";
            // 
            // ckLPF4
            // 
            this.ckLPF4.Location = new System.Drawing.Point(133, 150);
            this.ckLPF4.Name = "ckLPF4";
            this.ckLPF4.Size = new System.Drawing.Size(168, 19);
            this.ckLPF4.TabIndex = 43;
            this.ckLPF4.Tag = "4";
            this.ckLPF4.Text = "Enable Low Pass Filter";
            this.ckLPF4.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR4
            // 
            this.ckXOR4.Location = new System.Drawing.Point(68, 150);
            this.ckXOR4.Name = "ckXOR4";
            this.ckXOR4.Size = new System.Drawing.Size(54, 19);
            this.ckXOR4.TabIndex = 42;
            this.ckXOR4.Tag = "4";
            this.ckXOR4.Text = "XOR";
            this.ckXOR4.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX3
            // 
            this.lbX3.Location = new System.Drawing.Point(12, 120);
            this.lbX3.Name = "lbX3";
            this.lbX3.Size = new System.Drawing.Size(47, 20);
            this.lbX3.Text = "CH:B1";
            // 
            // lbLU3
            // 
            this.lbLU3.Location = new System.Drawing.Point(390, 120);
            this.lbLU3.Name = "lbLU3";
            this.lbLU3.Size = new System.Drawing.Size(62, 19);
            this.lbLU3.Text = "Unit:(us)";
            // 
            // txtLPF3
            // 
            this.txtLPF3.Location = new System.Drawing.Point(307, 120);
            this.txtLPF3.Name = "txtLPF3";
            this.txtLPF3.Size = new System.Drawing.Size(70, 23);
            this.txtLPF3.TabIndex = 37;
            this.txtLPF3.Text = "1";
            // 
            // ckLPF3
            // 
            this.ckLPF3.Location = new System.Drawing.Point(133, 120);
            this.ckLPF3.Name = "ckLPF3";
            this.ckLPF3.Size = new System.Drawing.Size(168, 19);
            this.ckLPF3.TabIndex = 36;
            this.ckLPF3.Tag = "3";
            this.ckLPF3.Text = "Enable Low Pass Filter";
            this.ckLPF3.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR3
            // 
            this.ckXOR3.Location = new System.Drawing.Point(68, 120);
            this.ckXOR3.Name = "ckXOR3";
            this.ckXOR3.Size = new System.Drawing.Size(54, 19);
            this.ckXOR3.TabIndex = 35;
            this.ckXOR3.Tag = "3";
            this.ckXOR3.Text = "XOR";
            this.ckXOR3.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX2
            // 
            this.lbX2.Location = new System.Drawing.Point(12, 90);
            this.lbX2.Name = "lbX2";
            this.lbX2.Size = new System.Drawing.Size(47, 20);
            this.lbX2.Text = "CH:A1";
            // 
            // lbLU2
            // 
            this.lbLU2.Location = new System.Drawing.Point(390, 90);
            this.lbLU2.Name = "lbLU2";
            this.lbLU2.Size = new System.Drawing.Size(62, 19);
            this.lbLU2.Text = "Unit:(us)";
            // 
            // txtLPF2
            // 
            this.txtLPF2.Location = new System.Drawing.Point(307, 90);
            this.txtLPF2.Name = "txtLPF2";
            this.txtLPF2.Size = new System.Drawing.Size(70, 23);
            this.txtLPF2.TabIndex = 30;
            this.txtLPF2.Text = "1";
            // 
            // ckLPF2
            // 
            this.ckLPF2.Location = new System.Drawing.Point(133, 90);
            this.ckLPF2.Name = "ckLPF2";
            this.ckLPF2.Size = new System.Drawing.Size(168, 19);
            this.ckLPF2.TabIndex = 29;
            this.ckLPF2.Tag = "2";
            this.ckLPF2.Text = "Enable Low Pass Filter";
            this.ckLPF2.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR2
            // 
            this.ckXOR2.Location = new System.Drawing.Point(68, 90);
            this.ckXOR2.Name = "ckXOR2";
            this.ckXOR2.Size = new System.Drawing.Size(54, 19);
            this.ckXOR2.TabIndex = 28;
            this.ckXOR2.Tag = "2";
            this.ckXOR2.Text = "XOR";
            this.ckXOR2.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX1
            // 
            this.lbX1.Location = new System.Drawing.Point(12, 60);
            this.lbX1.Name = "lbX1";
            this.lbX1.Size = new System.Drawing.Size(47, 20);
            this.lbX1.Text = "CH:B0";
            // 
            // lbLU1
            // 
            this.lbLU1.Location = new System.Drawing.Point(390, 60);
            this.lbLU1.Name = "lbLU1";
            this.lbLU1.Size = new System.Drawing.Size(62, 19);
            this.lbLU1.Text = "Unit:(us)";
            // 
            // txtLPF1
            // 
            this.txtLPF1.Location = new System.Drawing.Point(307, 60);
            this.txtLPF1.Name = "txtLPF1";
            this.txtLPF1.Size = new System.Drawing.Size(70, 23);
            this.txtLPF1.TabIndex = 23;
            this.txtLPF1.Text = "1";
            // 
            // ckLPF1
            // 
            this.ckLPF1.Location = new System.Drawing.Point(133, 60);
            this.ckLPF1.Name = "ckLPF1";
            this.ckLPF1.Size = new System.Drawing.Size(168, 19);
            this.ckLPF1.TabIndex = 22;
            this.ckLPF1.Tag = "1";
            this.ckLPF1.Text = "Enable Low Pass Filter";
            this.ckLPF1.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR1
            // 
            this.ckXOR1.Location = new System.Drawing.Point(68, 60);
            this.ckXOR1.Name = "ckXOR1";
            this.ckXOR1.Size = new System.Drawing.Size(54, 19);
            this.ckXOR1.TabIndex = 21;
            this.ckXOR1.Tag = "1";
            this.ckXOR1.Text = "XOR";
            this.ckXOR1.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // lbX0
            // 
            this.lbX0.Location = new System.Drawing.Point(10, 30);
            this.lbX0.Name = "lbX0";
            this.lbX0.Size = new System.Drawing.Size(47, 20);
            this.lbX0.Text = "CH:A0";
            // 
            // lbLU0
            // 
            this.lbLU0.Location = new System.Drawing.Point(389, 30);
            this.lbLU0.Name = "lbLU0";
            this.lbLU0.Size = new System.Drawing.Size(63, 19);
            this.lbLU0.Text = "Unit:(us)";
            // 
            // txtLPF0
            // 
            this.txtLPF0.Location = new System.Drawing.Point(306, 30);
            this.txtLPF0.Name = "txtLPF0";
            this.txtLPF0.Size = new System.Drawing.Size(70, 23);
            this.txtLPF0.TabIndex = 16;
            this.txtLPF0.Text = "1";
            // 
            // ckLPF0
            // 
            this.ckLPF0.Location = new System.Drawing.Point(132, 30);
            this.ckLPF0.Name = "ckLPF0";
            this.ckLPF0.Size = new System.Drawing.Size(168, 19);
            this.ckLPF0.TabIndex = 15;
            this.ckLPF0.Tag = "0";
            this.ckLPF0.Text = "Enable Low Pass Filter";
            this.ckLPF0.CheckStateChanged += new System.EventHandler(this.EnableLowPassFilter);
            // 
            // ckXOR0
            // 
            this.ckXOR0.Location = new System.Drawing.Point(67, 30);
            this.ckXOR0.Name = "ckXOR0";
            this.ckXOR0.Size = new System.Drawing.Size(55, 19);
            this.ckXOR0.TabIndex = 14;
            this.ckXOR0.Tag = "0";
            this.ckXOR0.Text = "XOR";
            this.ckXOR0.CheckStateChanged += new System.EventHandler(this.SetXOR);
            // 
            // tbEvent
            // 
            this.tbEvent.Controls.Add(this.ckLogOption);
            this.tbEvent.Controls.Add(this.btnSaveEvent);
            this.tbEvent.Controls.Add(this.lstEvent);
            this.tbEvent.Controls.Add(this.btnClear);
            this.tbEvent.Location = new System.Drawing.Point(4, 25);
            this.tbEvent.Name = "tbEvent";
            this.tbEvent.Size = new System.Drawing.Size(609, 300);
            this.tbEvent.Text = "Event Log";
            // 
            // ckLogOption
            // 
            this.ckLogOption.Location = new System.Drawing.Point(420, 275);
            this.ckLogOption.Name = "ckLogOption";
            this.ckLogOption.Size = new System.Drawing.Size(147, 15);
            this.ckLogOption.TabIndex = 126;
            this.ckLogOption.Text = "Log All Commands";
            // 
            // btnSaveEvent
            // 
            this.btnSaveEvent.Location = new System.Drawing.Point(3, 267);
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
            this.lstEvent.Size = new System.Drawing.Size(603, 258);
            this.lstEvent.TabIndex = 124;
            // 
            // btnClear
            // 
            this.btnClear.Location = new System.Drawing.Point(252, 267);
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
            this.tbAbout.Size = new System.Drawing.Size(609, 300);
            this.tbAbout.Text = "About";
            // 
            // lstAbout
            // 
            this.lstAbout.Location = new System.Drawing.Point(0, 0);
            this.lstAbout.Name = "lstAbout";
            this.lstAbout.Size = new System.Drawing.Size(597, 290);
            this.lstAbout.TabIndex = 1;
            // 
            // statusBar
            // 
            this.statusBar.Location = new System.Drawing.Point(0, 367);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(626, 24);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(10, 338);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(126, 24);
            this.btnExit.TabIndex = 129;
            this.btnExit.Text = "Exit";
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // ModuleForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(626, 391);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.tab84);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModuleForm";
            this.Text = "I-87084W Counter/Frequency";
            this.Load += new System.EventHandler(this.ModuleForm_Load);
            this.Activated += new System.EventHandler(this.ModuleForm_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.ModuleForm_Closing);
            this.tab84.ResumeLayout(false);
            this.tbConfiguration.ResumeLayout(false);
            this.tbCntVal.ResumeLayout(false);
            this.tbPrsetMax.ResumeLayout(false);
            this.tbXORLPF.ResumeLayout(false);
            this.tbEvent.ResumeLayout(false);
            this.tbAbout.ResumeLayout(false);
            this.ResumeLayout(false);

        }
		#endregion


        #region Define Variable

        #region ---current port operation---
        /// <summary>
        /// Set on the first Activated event and cleared on Closing; it keeps RunMonitor from
        /// starting a second time and gates OnConfigEvent and the data format handler.
        /// </summary>
        private bool frmActivated = false;
        /// <summary>
        /// Gate for the control-change handlers, which send nothing while it is false. Each Get*
        /// reader clears it while it sets checkbox and combo states, so those programmatic changes
        /// do not trigger writes, and sets it true again when its read succeeded.
        /// </summary>
        private bool activated = false;
        /// <summary>
        /// Loop condition for RunMonitor; Exit, Closing, a grade 2 config event, a failed
        /// UpdateModuleConfig in btnSetting_Click or an exception from the loop clear it.
        /// </summary>
        private bool runFlag = false;
        /// <summary>
        /// Only ReadCF, ClearCnt, ReadCnt and ClearDICnt check this flag; the other protocol calls
        /// in this form are sent whatever its value.
        /// </summary>
        private bool OfflineFlag = false;
        private bool multiTypeCode = false;
        #endregion ---current port operation---


        #region ---for Communication infomation---

        /// <summary>
        /// 0 when the two low FF bits of the connection are 0 (Engineering), 2 otherwise; ReadCF
        /// reads frequency channels as floats only while this is 0.
        /// </summary>
        private short useDataFormat = 0;
        /// <summary>
        /// useTT and useFF are filled by ioConfig.GetConfig in ConfigID.
        /// </summary>
        private byte useTT = 0;
        private byte useFF = 0;
        /// <summary>
        /// Type code per channel as last read by GetChannelConfig; 80, 81, 84, 85 and 86 match the
        /// combo entries [50], [51], [54], [55] and [56]. ReArrangeUI, ReadCF, SetChCntMode and
        /// SetCntEnStatus choose their behaviour from it.
        /// </summary>
        private byte[] useChTypeCode = new byte[8];
        /// <summary>
        /// Each array here mirrors one module bit mask with one 0/1 byte per channel. A setter
        /// changes one entry and packs entries 0..CFCh-1 into a mask with entry i at bit i; a
        /// reader unpacks the module's value back into the array.
        /// </summary>
        private byte[] StopOnOvf = new byte[8];
        private byte[] XORBit = new byte[8];
        private byte[] LPFBit = new byte[8];
        private byte[] HiFreqBit = new byte[8];
        private byte[] CntEnBit = new byte[8];
        private byte[] BatteryBackup = new byte[8];
        private byte[] useChannelTypeCode = new byte[256];
        private byte[] supportChannelTypeCode = new byte[256];

        /// <summary>
        /// All four are false here and are passed unchanged to the ConfigCtrl constructor.
        /// </summary>
        private bool supportParity = false;
        private bool supportDelay = false;
        private bool supportModbusEngineer = false;
        private bool supportModuleTypeCode = false;


        #endregion ---for Communication infomation---
        #endregion



		// Functions / Subroutines ----

        #region Initialization  Function

        //-----------------------------------------
        // Config I/O Function
        //-----------------------------------------

        private void ConfigID()
        {
            int typeCode = 10;
            try
            {
                string moduleId = gIO.module.ID;      
                typeCode = Firmware;
                // ConfigCtrl receives the connection, the offline flag and the four support flags;
                // adding it to TabPages[0] puts it on the Configuration tab beside the data format
                // combo.
                ioConfig = new ConfigCtrl(gIO, OfflineFlag, supportParity, supportDelay, supportModbusEngineer, supportModuleTypeCode);
                tab84.TabPages[0].Controls.Add(ioConfig);
                // GetConfig returns the module's TT and FF values through the ref arguments.
                ioConfig.GetConfig(ref useTT, ref useFF);
            }
            catch (System.Exception ex)
            {
                // Any failure, including one while reading the module ID or firmware, is reported
                // rather than thrown; if it happens before the assignment above, ioConfig remains
                // null.
                EventCenter.Raise(ex.Message, "ConfigID failed ");
            }           
        }

        #endregion

        #region ---local test---

        /// <summary>
        /// Shows EventCenter exceptions in a message box only while activated is true, so nothing
        /// is shown after Exit or Closing. The source string is passed as the box text and msg as
        /// its caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Routes config events by grade. Grades 0 and 4 go to the status bar, and to the event
        /// list when Log All Commands is checked; 1 and 5 show a message box and are always logged;
        /// 2 logs when checked, shows the connection info text, stops the monitor and closes the
        /// form; 3 logs and shows the config error text. Other grades only pump messages.
        /// </summary>
        private void OnConfigEvent(int grade, string title, string message)
        {
            // Events raised before the first Activated event or after Closing are ignored.
            if (!frmActivated) { return; }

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
                    // Clearing runFlag before Close lets RunMonitor leave its loop at its next
                    // check.
                    runFlag = false;
                    Close();
                    break;
                case 3:
                    lstEvent.Items.Add(title + "==>" + message);
                    MessageBox.Show(Var.communicationConfigError, message);
                    break;
                // Grade 5 shows the fixed initial-config hint with the event's title as caption,
                // then logs the message.
                case 5:
                    MessageBox.Show(Var.possibleInitConfigInfo, title);
                    lstEvent.Items.Add(title + "==>" + message);
                    break;
            }

            // DoEvents lets the status bar and list repaint at once, even when this handler runs
            // while RunMonitor holds the UI thread.
            System.Windows.Forms.Application.DoEvents();
        }
        #endregion

        #region ==64-73==
        /// <summary>
        /// Reads ioConfig, so it needs ConfigID to have created it; Load calls it first inside its
        /// try, where a null ioConfig is caught and reported.
        /// </summary>
        private void LoadVer()
        {            
            lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
            lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
            lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
        }

        /// <summary>
        /// Clearing both flags stops RunMonitor and the control handlers before Close raises
        /// Closing.
        /// </summary>
        private void btnExit_Click(object sender, System.EventArgs e)
        {
            runFlag = false;
            activated = false;
            Close();
        }

        #endregion ==64-73==        

        /// <summary>
        /// Returns status 0 without contacting the module when offline, leaving cnt as passed in;
        /// otherwise it returns the protocol status of the read.
        /// </summary>
        private short ReadCnt(ref uint cnt, short chIndex)
        {
            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadDICnt_" + chIndex.ToString());
            if (!OfflineFlag)
            {
                stu = DIOProtocol.ReadDICnt(gIO, ref cmdDebug, chIndex, ref cnt);
            }
            return stu;
        }

        /// <summary>
        /// Like ReadCnt, offline mode returns 0 and sends nothing.
        /// </summary>
        private short ClearDICnt(short chIndex)
        {
            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("ClearDICnt_" + chIndex.ToString());
            if (!OfflineFlag)
            {                
                stu = DIOProtocol.ClearDICnt(gIO, ref cmdDebug, chIndex);
            }
            return stu;
        }
        #region Module Info

        /// <summary>
        /// Converts the module's firmware value with Utility.ToFirmware; Load prints it in the
        /// title as four hex digits, so 261 would show as 0105.
        /// </summary>
        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        /// <summary>
        /// Module ID used in the window title, in ActivatedEvent and as the log key in
        /// btnSaveEvent_Click.
        /// </summary>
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
        public short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        /// <summary>
        /// Number of counter channels; every per-channel loop runs 0..CFCh-1 over arrays and
        /// control sets of eight, so it must not exceed 8.
        /// </summary>
        public short CFCh
        {
            get
            {
                return gIO.module.cfCh;
            }
        }
        public short CommunicationInterface
        {
            get
            {
                return gIO.useInterface;
            }
        }

        public short Comport
        {
            get
            {
                return gIO.usePort;
            }
        }


        /// <summary>
        /// Polls the module until runFlag is false: input states through ReadDI, then counters and
        /// overflow flags through ReadCF, with 2, 5 and 3 ms sleeps, so at least 10 ms per pass
        /// plus I/O time. It runs on the UI thread from ModuleForm_Activated, so that handler does
        /// not return while polling; the DoEvents in each pass processes clicks, including Exit and
        /// Closing, which clear runFlag.
        /// </summary>
        private void RunMonitor()
        {
            while(runFlag)
            {
                System.Threading.Thread.Sleep(2);
                                
                //readDI LPF
                ReadDI();
                System.Threading.Thread.Sleep(5);

                //readCounter()
                ReadCF();
                System.Threading.Thread.Sleep(3);
                    
                System.Windows.Forms.Application.DoEvents();
            }
        }
        #endregion


        #region new CF functions 20140721

        /// <summary>
        /// Refreshes every channel's value box and overflow label. Returns the status of the
        /// overflow read, the last call made, so a failed channel read alone is not reflected in
        /// the result.
        /// </summary>
        private short ReadCF()
        {
            System.Windows.Forms.TextBox[] txtVal = new System.Windows.Forms.TextBox[8] { txtVal0, txtVal1, txtVal2, txtVal3, txtVal4, txtVal5, txtVal6, txtVal7 };
            System.Windows.Forms.Label[] lbOVF = new System.Windows.Forms.Label[8] { lbOVF0, lbOVF1, lbOVF2, lbOVF3, lbOVF4, lbOVF5, lbOVF6, lbOVF7 };
            float freq = 0;
            int imValue = 0;
            short i = 0;
            short ovf = 0;
            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadCounter");
            if (!OfflineFlag)
            {
                for (i = 0; i < CFCh; i++)
                {
                    // A frequency channel (81) in Engineering format is read as a float; every
                    // other case uses the integer read. The display switch below tests type 81 and
                    // useDataFormat 0 the same way, so the two must change together.
                    if (useChTypeCode[i] == 81 && useDataFormat == 0)
                        stu = CFProtocol.FloatFreq_CF(gIO, ref cmdDebug, i, ref freq);
                    else
                        stu = CFProtocol.GetCounter_Freq_CF(gIO, ref cmdDebug, (short)i, 2, ref imValue);
                    switch (useChTypeCode[i])
                    {
                        case 80:
                            // Casting to uint shows a value with bit 31 set as a large positive
                            // count, for example -1 as 4294967295; the paired modes fall to the
                            // default case and are shown signed.
                            txtVal[i].Text = ((uint)imValue).ToString();
                            break;
                        case 81:
                            if (useDataFormat == 0)
                                txtVal[i].Text = freq.ToString();
                            else
                                txtVal[i].Text = ((uint)imValue).ToString();
                            break;
                        default:
                            txtVal[i].Text = imValue.ToString();
                            break;
                    }
                }
                // One read returns the overflow flags of all channels as a mask, which toBinary
                // spreads into temp with one entry per channel.
                stu = CFProtocol.Get_CF_Overflow(gIO, ref cmdDebug, 0, 2, ref ovf);
                byte[] temp = new byte[8];
                Protocol.toBinary((uint)ovf, 8, temp);
                for (i = 0; i < CFCh; i++)
                {
                    // A set flag turns the channel's label red and a clear one restores white; the
                    // label text shows the flag value.
                    if (temp[i] > 0)
                    {
                        lbOVF[i].BackColor = System.Drawing.Color.Red;
                    }
                    else
                    {
                        lbOVF[i].BackColor = System.Drawing.Color.White;
                    }
                    lbOVF[i].Text = temp[i].ToString();
                }
            }
            return stu;
        }

        #endregion 20140721

        /// <summary>
        /// Clears only the displayed event list.
        /// </summary>
        private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}

        /// <summary>
        /// Writes each listed event, in list order, through Document.TLog under this module's ID. A
        /// failure stops at that line and is reported, so the lines before it have already been
        /// written.
        /// </summary>
        private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			
			try
			{
				for (int i=0;i<lstEvent.Items.Count;i++)
				{
					LANNOTRA.Document.TLog(ID, lstEvent.Items[i].ToString());
				}
			}
			catch (System.Exception ex)
			{
				LANNOTRA.EventCenter.Raise(ex.Message, "Exception at SaveEventMessage");
			}
		}


        #region Form's Events
        /// <summary>
        /// Fills the form from the module in a fixed order: versions, UI language, data format,
        /// each channel's type (which through ReArrangeUI also loads its preset, max and filter
        /// time), then the enable, XOR, frequency timeout, high-speed, stop-on-overflow, filter and
        /// battery-backup states.
        /// </summary>
        private void ModuleForm_Load(object sender, System.EventArgs e)
        {
            try
            {   
                // Cleared so SetChCntMode sends nothing while GetChannelConfig selects combo
                // entries; the first Get* reader that succeeds sets it true again.
                activated = false;
                LoadVer();
                ioConfig.SaveUILanguage(this.Controls);
                ioConfig.LoadUILanguage(this.Controls);
                // LoadConfig sets cboDataFormat's index; its handler sends nothing here because
                // frmActivated is still false.
                LoadConfig(gIO);
                for (int i = 0; i < CFCh; i++ )
                {
                    GetChannelConfig((short)i);
                }
                GetCntEnableStatus();
                GetXOR();
                GetFreqTimeout();
                GetHiFreqMode();
                GetStopOnOverflow();
                GetFilterEnStatus();
                GetBatteryBackup();
                System.Threading.Thread.Sleep(100);                
            }
            catch (System.Exception ex)
            {
                LANNOTRA.EventCenter.Raise(ex.Message, "Exception at FormLoad");
            }
            // Runs after the catch, so the title and ActivatedEvent happen even when a read in the
            // try failed.
            Text = ID + "Firmware[" + string.Format("{0:X4}", this.Firmware) + "]";
            EventCenter.ActivatedEvent(ID);
        }

        /// <summary>
        /// Removes the static EventCenter handlers added in the constructor and clears all three
        /// flags, so RunMonitor leaves its loop and late events or control changes are ignored.
        /// </summary>
        private void ModuleForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {            
            EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
            EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
            runFlag = false;            
            activated = false;
            frmActivated = false;   
        }

        /// <summary>
        /// Only the first activation starts the monitor; later activations find frmActivated true
        /// and return. RunMonitor blocks here until runFlag is cleared, and an exception from it
        /// stops polling and is reported.
        /// </summary>
        private void ModuleForm_Activated(object sender, System.EventArgs e)
        {
            if (!frmActivated)
            {
                frmActivated = true;                    
                
                runFlag = true;
                activated = true;

                try
                {
                    RunMonitor();
                }
                catch (System.Exception ex)
                {
                    runFlag = false;
                    EventCenter.Raise(ex.Message, "Run Monitor Error");
                }
            }
        }
        #endregion

        #region program logic
        /// <summary>
        /// Engineering (index 0) clears both low FF bits through ioConfig and Hex Format (index 1)
        /// sets bit 1 only, the same pair LoadConfig uses. It acts only after the first Activated
        /// event while activated is true, so LoadConfig's index change during Load sends nothing.
        /// </summary>
        private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (frmActivated && activated)
            {
                switch (cboDataFormat.SelectedIndex)
                {
                    case 0:
                        ioConfig.SetFFBit(0, 0);
                        ioConfig.SetFFBit(1, 0);
                        break;
                    case 1:
                        ioConfig.SetFFBit(0, 0);
                        ioConfig.SetFFBit(1, 1);
                        break;
                    case 2:
                        ioConfig.SetFFBit(0, 1);
                        ioConfig.SetFFBit(1, 1);
                        break;
                }
            }
        }

        /// <summary>
        /// Changes a channel's counter mode. Codes 84, 85 and 86 cover both channels of an even/odd
        /// pair, so moving into, out of or between them writes both codes; a change between 80 and
        /// 81 writes only this channel, and choosing the current mode writes nothing.
        /// </summary>
        private void SetChCntMode(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short chIndex = 0;
                System.Windows.Forms.ComboBox[] cboChMode = new System.Windows.Forms.ComboBox[8] { cboChMode0, cboChMode1, cboChMode2, cboChMode3, cboChMode4, cboChMode5, cboChMode6, cboChMode7 };
                // The Tag string holds the channel number 0-7 set in InitializeComponent.
                chIndex = short.Parse(((System.Windows.Forms.ComboBox)sender).Tag.ToString());
                short selectedIndex = (short)cboChMode[chIndex].SelectedIndex;
                byte currentType = useChTypeCode[chIndex];
                short stu = 0;
                CmdDebug cmdDebug = new CmdDebug("SetChCounterMode");
                switch (selectedIndex)
                {
                    case 0:
                        switch (currentType)
                        {
                            case 80://Counter[50]
                                break;
                            case 81://Frequency[51]
                                stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 80);
                                break;
                            case 84://UpDown[54]
                            case 85://PulseDirection[55]
                            case 86://ABPhase[56]
                                // An even index has its partner at chIndex+1 and an odd index at
                                // chIndex-1. For example, channel 3 (CH:B1) in AB Phase switched
                                // to Up Counter writes 80 to channels 2 and 3.
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 80);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 80);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 80);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 80);
                                }
                                break;
                        }
                        break;
                    case 1:
                        switch (currentType)
                        {
                            case 80://Counter[50]
                                stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 81);
                                break;
                            case 81://Frequency[51]
                                break;
                            case 84://UpDown[54]
                            case 85://PulseDirection[55]
                            case 86://ABPhase[56]
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 81);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 81);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 81);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 81);
                                }
                                break;
                        }
                        break;
                    case 2:
                        switch (currentType)
                        {
                            case 80://Counter[50]
                            case 81://Frequency[51]
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 84);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 84);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 84);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 84);
                                }
                                break;
                            case 84://UpDown[54]
                                break;
                            case 85://PulseDirection[55]
                            case 86://ABPhase[56]
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 84);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 84);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 84);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 84);
                                }
                                break;
                        }
                        break;
                    case 3:
                        switch (currentType)
                        {
                            case 80://Counter[50]
                            case 81://Frequency[51]
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 85);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 85);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 85);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 85);
                                }
                                break;
                            case 85://PulseDirection[55]
                                break;
                            case 84://UpDown[54]
                            case 86://ABPhase[56]
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 85);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 85);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 85);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 85);
                                }
                                break;
                        }
                        break;
                    case 4:
                        switch (currentType)
                        {
                            case 80://Counter[50]
                            case 81://Frequency[51]
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 86);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 86);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 86);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 86);
                                }
                                break;
                            case 86://ABPhase[56]
                                break;
                            case 84://UpDown[54]
                            case 85://PulseDirection[55]
                                if ((chIndex % 2) == 0)
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 86);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex + 1), 86);
                                }
                                else
                                {
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, (short)(chIndex - 1), 86);
                                    stu = Protocol.SetChTypeCode(gIO, ref cmdDebug, chIndex, 86);
                                }
                                break;
                        }
                        break;
                }
                // stu holds only the status of the last write. On 0 both channels of the pair are
                // re-read, since a paired change also alters the partner. GetChannelConfig stores
                // the new code before it sets the partner's combo, so the SelectedIndexChanged
                // this raises re-enters here with a matching mode and writes nothing.
                if (stu == 0)
                {
                    if ((chIndex % 2) == 0)
                    {
                        GetChannelConfig(chIndex);
                        GetChannelConfig((short)(chIndex+1));
                    }
                    else
                    {
                        GetChannelConfig((short)(chIndex-1));
                        GetChannelConfig(chIndex);
                    }                    
                }
            }
        }

        /// <summary>
        /// Reads one channel's type code into useChTypeCode, selects the matching combo entry (80
        /// to 0, 81 to 1, 84 to 2, 85 to 3, 86 to 4) and calls ReArrangeUI. The read status is not
        /// checked; a code other than these five leaves the combo as it was, and ReArrangeUI then
        /// changes nothing.
        /// </summary>
        private void GetChannelConfig(short chIndex)
        {
            byte ChType = 0;
            short stu = 0;
            System.Windows.Forms.ComboBox[] cboChMode = new System.Windows.Forms.ComboBox[8]{cboChMode0,cboChMode1,cboChMode2,cboChMode3,cboChMode4,cboChMode5,cboChMode6,cboChMode7};
            CmdDebug cmdDebug = new CmdDebug("GetChCounterMode");
            stu = Protocol.GetChTypeCode(gIO, ref cmdDebug, chIndex, ref ChType);
            useChTypeCode[chIndex] = ChType;
            switch (ChType)
            {
                case 80://Counter[50]
                    cboChMode[chIndex].SelectedIndex = 0;
                    break;
                case 81://Frequency[51]
                    cboChMode[chIndex].SelectedIndex = 1;
                    break;
                case 84://UpDown[54]
                    cboChMode[chIndex].SelectedIndex = 2;
                    break;
                case 85://PulseDirection[55]
                    cboChMode[chIndex].SelectedIndex = 3;
                    break;
                case 86://ABPhase[56]
                    cboChMode[chIndex].SelectedIndex = 4;
                    break;
            }
            ReArrangeUI(chIndex);

        }

        /// <summary>
        /// Enables the controls that apply to the channel's type and reloads their values from the
        /// module. Up Counter (80) uses preset, max, filter, enable, stop-on-overflow and clear;
        /// Frequency (81) disables all of them, shows "none" in the text boxes and enables only the
        /// high-speed combo; the paired modes keep preset, filter, enable and clear but show "none"
        /// for max and disable stop-on-overflow.
        /// </summary>
        private void ReArrangeUI(short chIndex)
        {
            System.Windows.Forms.TextBox[] txtPreset = new System.Windows.Forms.TextBox[8]{ txtPreset0, txtPreset1, txtPreset2, txtPreset3, txtPreset4, txtPreset5, txtPreset6, txtPreset7 };
            System.Windows.Forms.TextBox[] txtMax = new System.Windows.Forms.TextBox[8]{ txtMax0, txtMax1, txtMax2, txtMax3, txtMax4, txtMax5, txtMax6, txtMax7 };
            System.Windows.Forms.TextBox[] txtLPF = new System.Windows.Forms.TextBox[8]{ txtLPF0, txtLPF1, txtLPF2, txtLPF3, txtLPF4, txtLPF5, txtLPF6, txtLPF7 };
            System.Windows.Forms.CheckBox[] ckEnBBackup = new System.Windows.Forms.CheckBox[8]{ ckEnBBackup0, ckEnBBackup1, ckEnBBackup2, ckEnBBackup3, ckEnBBackup4, ckEnBBackup5, ckEnBBackup6, ckEnBBackup7 };
            System.Windows.Forms.CheckBox[] ckCh = new System.Windows.Forms.CheckBox[8]{ ckCh0, ckCh1, ckCh2, ckCh3, ckCh4, ckCh5, ckCh6, ckCh7 };
            System.Windows.Forms.CheckBox[] ckStopOnOV = new System.Windows.Forms.CheckBox[8]{ ckStopOnOV0, ckStopOnOV1, ckStopOnOV2, ckStopOnOV3, ckStopOnOV4, ckStopOnOV5, ckStopOnOV6, ckStopOnOV7 };
            System.Windows.Forms.CheckBox[] ckLPF = new System.Windows.Forms.CheckBox[8]{ ckLPF0, ckLPF1, ckLPF2, ckLPF3, ckLPF4, ckLPF5, ckLPF6, ckLPF7 };
            System.Windows.Forms.Button[] btnLPF = new System.Windows.Forms.Button[8]{ btnLPF0, btnLPF1, btnLPF2, btnLPF3, btnLPF4, btnLPF5, btnLPF6, btnLPF7 };
            System.Windows.Forms.Button[] btnClr = new System.Windows.Forms.Button[8]{ btnClr0, btnClr1, btnClr2, btnClr3, btnClr4, btnClr5, btnClr6, btnClr7 };
            System.Windows.Forms.Button[] btnPresetMax = new System.Windows.Forms.Button[8]{ btnPresetMax0, btnPresetMax1, btnPresetMax2, btnPresetMax3, btnPresetMax4, btnPresetMax5, btnPresetMax6, btnPresetMax7 };
            System.Windows.Forms.ComboBox[] cboFreqMode = new System.Windows.Forms.ComboBox[8]{ cboFreqMode0, cboFreqMode1, cboFreqMode2, cboFreqMode3, cboFreqMode4, cboFreqMode5, cboFreqMode6, cboFreqMode7 };

            switch (useChTypeCode[chIndex])
            {
                case 80://Counter[50]
                    {
                        txtPreset[chIndex].Enabled = true;
                        txtMax[chIndex].Enabled = true;
                        btnPresetMax[chIndex].Enabled = true;
                        GetChPresetMax(chIndex);

                        ckLPF[chIndex].Enabled = true;
                        txtLPF[chIndex].Enabled = true;
                        btnLPF[chIndex].Enabled = true;
                        GetFilterTime(chIndex);

                        ckCh[chIndex].Enabled = true;
                        ckStopOnOV[chIndex].Enabled = true;
                        btnClr[chIndex].Enabled = true;

                        // The high-speed frequency combo applies only in Frequency mode, which
                        // enables it below.
                        cboFreqMode[chIndex].Enabled = false;
                    }
                    break;
                case 81://Frequency[51]
                    {
                        txtPreset[chIndex].Enabled = false;
                        txtPreset[chIndex].Text = "none";
                        txtMax[chIndex].Enabled = false;
                        txtMax[chIndex].Text = "none";
                        btnPresetMax[chIndex].Enabled = false;

                        ckLPF[chIndex].Enabled = false;
                        btnLPF[chIndex].Enabled = false;
                        txtLPF[chIndex].Enabled = false;
                        txtLPF[chIndex].Text = "none";

                        ckCh[chIndex].Enabled = false;
                        ckStopOnOV[chIndex].Enabled = false;
                        btnClr[chIndex].Enabled = false;

                        cboFreqMode[chIndex].Enabled = true;
                    }
                    break;
                case 84://UpDown[54]
                case 85://PulseDirection[55]
                case 86://ABPhase[56]
                    {
                        txtPreset[chIndex].Enabled = true;
                        GetChPresetMax(chIndex);
                        txtMax[chIndex].Enabled = false;
                        txtMax[chIndex].Text = "none";
                        btnPresetMax[chIndex].Enabled = true;

                        ckLPF[chIndex].Enabled = true;
                        txtLPF[chIndex].Enabled = true;
                        btnLPF[chIndex].Enabled = true;
                        GetFilterTime(chIndex);

                        ckCh[chIndex].Enabled = true;
                        ckStopOnOV[chIndex].Enabled = false;
                        btnClr[chIndex].Enabled = true;

                        cboFreqMode[chIndex].Enabled = false;
                    
                    }                    
                    break;
            }
        }

        /// <summary>
        /// Reads preset and max separately; each box is updated only when its own read returns 0,
        /// so a failed read leaves the earlier text.
        /// </summary>
        private void GetChPresetMax(short chIndex)
        {
            System.Windows.Forms.TextBox[] txtPreset = new System.Windows.Forms.TextBox[8] { txtPreset0, txtPreset1, txtPreset2, txtPreset3, txtPreset4, txtPreset5, txtPreset6, txtPreset7 };
            System.Windows.Forms.TextBox[] txtMax = new System.Windows.Forms.TextBox[8] { txtMax0, txtMax1, txtMax2, txtMax3, txtMax4, txtMax5, txtMax6, txtMax7 };
            short stu = 0;
            uint pressetValue = 0, MaxValue = 0;
            CmdDebug cmdDebug = new CmdDebug("GetChPreset_" + chIndex.ToString());
            stu = CFProtocol.GetPresetCounterValue_CF(gIO, ref cmdDebug, chIndex, ref pressetValue);
            if (stu == 0)
            {
                txtPreset[chIndex].Text = pressetValue.ToString();
            }
            cmdDebug = new CmdDebug("GetChMax_" + chIndex.ToString());
            stu = CFProtocol.GetMaxCounter_CF(gIO, ref cmdDebug, chIndex, ref MaxValue);
            if (stu == 0)
            {
                txtMax[chIndex].Text = MaxValue.ToString();
            }
        }

        /// <summary>
        /// Writes the preset, then the max only when its box is enabled, which after ReArrangeUI
        /// means Up Counter mode. Convert.ToUInt32 throws on empty, non-numeric, negative or too
        /// large text such as "none", and this handler does not catch it. Only the status of the
        /// last write decides whether both boxes are re-read.
        /// </summary>
        private void SetChPresetMax(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox[] txtPreset = new System.Windows.Forms.TextBox[8] { txtPreset0, txtPreset1, txtPreset2, txtPreset3, txtPreset4, txtPreset5, txtPreset6, txtPreset7 };
            System.Windows.Forms.TextBox[] txtMax = new System.Windows.Forms.TextBox[8] { txtMax0, txtMax1, txtMax2, txtMax3, txtMax4, txtMax5, txtMax6, txtMax7 };
            short chIndex = 0, stu = 0;
            CmdDebug cmdDebug;
            chIndex = short.Parse(((System.Windows.Forms.Button)sender).Tag.ToString());
            stu = 0;
            cmdDebug = new CmdDebug("SetChPreset_" + chIndex.ToString());
            stu = CFProtocol.SetPresetCounterValue_CF(gIO, ref cmdDebug, chIndex, Convert.ToUInt32(txtPreset[chIndex].Text));
            if (txtMax[chIndex].Enabled)
            {
                cmdDebug = new CmdDebug("SetChMax_" + chIndex.ToString());
                stu = CFProtocol.SetMaxCounter_CF(gIO, ref cmdDebug, chIndex, Convert.ToUInt32(txtMax[chIndex].Text));
            }
            if (stu == 0)
                GetChPresetMax(chIndex);
        }

        /// <summary>
        /// Stop-on-overflow for one channel: updates its entry, packs all channels into one mask
        /// and writes it; channels 0 and 2 checked give 1 + 4 = 5. A successful write is followed
        /// by GetStopOnOverflow so the boxes show what the module holds.
        /// </summary>
        private void SetStopOnOvFlow(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short chIndex;
                System.Windows.Forms.CheckBox curCheckBox;
                chIndex = short.Parse(((System.Windows.Forms.CheckBox)sender).Tag.ToString());
                curCheckBox = (System.Windows.Forms.CheckBox)sender;
                if (curCheckBox.Checked)
                    StopOnOvf[chIndex] = 1;
                else
                    StopOnOvf[chIndex] = 0;
                // With at most eight channels the packed value is at most 255, so adding into a
                // short cannot overflow; the other mask setters rely on the same bound.
                short setValue = 0;
                for (int i = 0; i < CFCh; i++)
                {
                    setValue += (short)(StopOnOvf[i] << i);
                }
                short stu = 0;
                CmdDebug cmdDebug = new CmdDebug("SetStopOnOverflow");
                stu = CFProtocol.SetStopCntOnOvflow_CF(gIO, ref cmdDebug, setValue);
                if (stu == 0)
                    GetStopOnOverflow();
            }                        
        }


        /// <summary>
        /// Unpacks the module's mask into StopOnOvf and the checkboxes with activated cleared, so
        /// setting Checked does not call SetStopOnOvFlow back; a failed read changes nothing and
        /// leaves activated as it was.
        /// </summary>
        private void GetStopOnOverflow()
        {
            short stu = 0;
            short rdValue = 0;
            System.Windows.Forms.CheckBox[] ckStopOnOV = new System.Windows.Forms.CheckBox[8] { ckStopOnOV0, ckStopOnOV1, ckStopOnOV2, ckStopOnOV3, ckStopOnOV4, ckStopOnOV5, ckStopOnOV6, ckStopOnOV7 };
            CmdDebug cmdDebug = new CmdDebug("GetStopOnOverflow");
            stu = CFProtocol.GetStopCntOnOvflow_CF(gIO, ref cmdDebug, ref rdValue);
            if (stu == 0)
            {
                // Casting through UInt16 keeps a negative short from sign-extending: -128 becomes
                // 65408 instead of 4294967168, so only the 16 mask bits reach toBinary.
                Protocol.toBinary((uint)(UInt16)rdValue, CFCh, StopOnOvf);
                activated = false;
                for (int i = 0; i < CFCh; i++)
                {
                    if (StopOnOvf[i] == 1)
                        ckStopOnOV[i].Checked = true;
                    else
                        ckStopOnOV[i].Checked = false;
                }
                activated = true;
            }
        }

        /// <summary>
        /// Counter enable for one channel. For Up Counter only the clicked channel's bit changes;
        /// for the paired modes both channels of the pair take the new value; for Frequency the
        /// switch sets nothing. The whole mask is written with channel argument -1 and re-read on
        /// success.
        /// </summary>
        private void SetCntEnStatus(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short chIndex;
                System.Windows.Forms.CheckBox curCheckBox;
                chIndex = short.Parse(((System.Windows.Forms.CheckBox)sender).Tag.ToString());
                curCheckBox = (System.Windows.Forms.CheckBox)sender;
                byte Bitval = 0;
                if (curCheckBox.Checked)
                    Bitval = 1;
                else
                    Bitval = 0;
                switch (useChTypeCode[chIndex])
                {
                    case 80://Counter[50]
                        CntEnBit[chIndex] = Bitval;
                        break;
                    case 84://UpDown[54]
                    case 85://PulseDirection[55]
                    case 86://ABPhase[56]
                        switch(chIndex)
                        {
                            case 0:
                            case 2:
                            case 4:
                            case 6:
                                CntEnBit[chIndex] = Bitval;
                                CntEnBit[chIndex+1] = Bitval;
                                break;
                            case 1:
                            case 3:
                            case 5:
                            case 7:
                                CntEnBit[chIndex-1] = Bitval;
                                CntEnBit[chIndex] = Bitval;
                                break;
                        }
                        break;
                }
                // Runs for every type, so the clicked channel's bit always follows its checkbox,
                // including for Frequency (81), which the switch above skips.
                if (curCheckBox.Checked)
                {
                    CntEnBit[chIndex] = 1;
                }
                else
                    CntEnBit[chIndex] = 0;
                short setValue = 0;
                for (int i = 0; i < CFCh; i++)
                {
                    setValue += (short)(CntEnBit[i] << i);
                }
                short stu = 0;
                CmdDebug cmdDebug = new CmdDebug("SetCounterEnable");
                stu = CFProtocol.SetCounterStatus_CF(gIO, ref cmdDebug, -1, setValue);
                if (stu == 0)
                    GetCntEnableStatus();
            }
        }

        /// <summary>
        /// Same unpack pattern as GetStopOnOverflow, reading with channel argument -1 as
        /// SetCntEnStatus writes with it.
        /// </summary>
        private void GetCntEnableStatus()
        {
            short stu = 0;
            short rdValue = 0;
            System.Windows.Forms.CheckBox[] ckCh = new System.Windows.Forms.CheckBox[8]{ ckCh0, ckCh1, ckCh2, ckCh3, ckCh4, ckCh5, ckCh6, ckCh7 };
            CmdDebug cmdDebug = new CmdDebug("GetCounterEnableStatus");
            stu = CFProtocol.GetCounterStatus_CF(gIO, ref cmdDebug, -1, ref rdValue);
            if (stu == 0)
            {
                Protocol.toBinary((uint)(UInt16)rdValue, CFCh, CntEnBit);
                activated = false;
                for (int i = 0; i < CFCh; i++)
                {
                    if (CntEnBit[i] == 1)
                        ckCh[i].Checked = true;
                    else
                        ckCh[i].Checked = false;
                }
                activated = true;
            }
        }

        /// <summary>
        /// XOR bit for one channel, using the same pack, write and re-read steps as
        /// SetStopOnOvFlow.
        /// </summary>
        private void SetXOR(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short chIndex;
                System.Windows.Forms.CheckBox curCheckBox;
                chIndex = short.Parse(((System.Windows.Forms.CheckBox)sender).Tag.ToString());
                curCheckBox = (System.Windows.Forms.CheckBox)sender;
                if (curCheckBox.Checked)
                    XORBit[chIndex] = 1;
                else
                    XORBit[chIndex] = 0;
                short setValue = 0;
                for (int i = 0; i < CFCh; i++)
                {
                    setValue += (short)(XORBit[i] << i);
                }
                short stu = 0;
                CmdDebug cmdDebug = new CmdDebug("SetXOR");
                stu = CFProtocol.SetXOR_CF(gIO, ref cmdDebug, setValue);
                if (stu == 0)
                    GetXOR();
            }
        }

        /// <summary>
        /// Unpacks the XOR mask into XORBit and the checkboxes while activated is cleared, so
        /// SetXOR does not fire a write.
        /// </summary>
        private void GetXOR()
        {
            short stu = 0;
            short rdValue = 0;
            System.Windows.Forms.CheckBox[] ckXOR = new System.Windows.Forms.CheckBox[8] { ckXOR0, ckXOR1, ckXOR2, ckXOR3, ckXOR4, ckXOR5, ckXOR6, ckXOR7 };
            CmdDebug cmdDebug = new CmdDebug("GetXOR");
            stu = CFProtocol.GetXOR_CF(gIO, ref cmdDebug, ref rdValue);
            if (stu == 0)
            {
                Protocol.toBinary((uint)(UInt16)rdValue, CFCh, XORBit);
                activated = false;
                for (int i = 0; i < CFCh; i++)
                {
                    if (XORBit[i] == 1)
                        ckXOR[i].Checked = true;
                    else
                        ckXOR[i].Checked = false;
                }
                activated = true;
            }
        }

        /// <summary>
        /// The combo's index (0 Normal, 1 High Speed) is stored as the channel's bit directly, then
        /// packed, written and re-read as in the other mask setters.
        /// </summary>
        private void EnableHiFreq(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short chIndex;
                System.Windows.Forms.ComboBox curComboBox;
                chIndex = short.Parse(((System.Windows.Forms.ComboBox)sender).Tag.ToString());
                curComboBox = (System.Windows.Forms.ComboBox)sender;
                HiFreqBit[chIndex] = (byte)curComboBox.SelectedIndex;
                short setValue = 0;
                for (int i = 0; i < CFCh; i++)
                {
                    setValue += (short)(HiFreqBit[i] << i);
                }
                short stu = 0;
                CmdDebug cmdDebug = new CmdDebug("SetHiSpeedFreq");
                stu = CFProtocol.SetFreqMode_CF(gIO, ref cmdDebug, setValue);
                if (stu == 0)
                    GetHiFreqMode();
            }
        }

        /// <summary>
        /// Selects each combo entry from its bit while activated is cleared, so EnableHiFreq does
        /// not write it back.
        /// </summary>
        private void GetHiFreqMode()
        {
            short stu = 0;
            short rdValue = 0;
            System.Windows.Forms.ComboBox[] cboFreqMode = new System.Windows.Forms.ComboBox[8] { cboFreqMode0, cboFreqMode1, cboFreqMode2, cboFreqMode3, cboFreqMode4, cboFreqMode5, cboFreqMode6, cboFreqMode7 };
            CmdDebug cmdDebug = new CmdDebug("GetHiSpeedFreq");
            stu = CFProtocol.GetFreqMode_CF(gIO, ref cmdDebug, ref rdValue);
            if (stu == 0)
            {
                Protocol.toBinary((uint)(UInt16)rdValue, CFCh, HiFreqBit);
                activated = false;
                for (int i = 0; i < CFCh; i++)
                {
                    cboFreqMode[i].SelectedIndex = HiFreqBit[i];
                }
                activated = true;
            }
        }

        /// <summary>
        /// Turns the low-pass filter bit on or off for one channel; the filter time itself is sent
        /// separately by SetFilterTime.
        /// </summary>
        private void EnableLowPassFilter(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short chIndex;
                System.Windows.Forms.CheckBox curCheckBox;
                chIndex = short.Parse(((System.Windows.Forms.CheckBox)sender).Tag.ToString());
                curCheckBox = (System.Windows.Forms.CheckBox)sender;
                if (curCheckBox.Checked)
                    LPFBit[chIndex] = 1;
                else
                    LPFBit[chIndex] = 0;
                short setValue = 0;
                for (int i = 0; i < CFCh; i++)
                {
                    setValue += (short)(LPFBit[i] << i);
                }
                short stu = 0;
                CmdDebug cmdDebug=new CmdDebug("EnableLowPassFilter");
                stu = CFProtocol.SetFilterStatus_CF(gIO, ref cmdDebug, setValue);
                if (stu == 0)
                    GetFilterEnStatus();
            }
        }

        /// <summary>
        /// Unpacks the filter mask into LPFBit and the checkboxes with handlers suppressed, as the
        /// other readers do.
        /// </summary>
        private void GetFilterEnStatus()
        {
            short stu = 0;
            short rdValue = 0;
            System.Windows.Forms.CheckBox[] ckLPF = new System.Windows.Forms.CheckBox[8] { ckLPF0, ckLPF1, ckLPF2, ckLPF3, ckLPF4, ckLPF5, ckLPF6, ckLPF7 };
            CmdDebug cmdDebug = new CmdDebug("GetFilterEnableStatus");
            stu = CFProtocol.GetFilterStatus_CF(gIO, ref cmdDebug, ref rdValue);
            if (stu == 0)
            {
                Protocol.toBinary((uint)(UInt16)rdValue, CFCh, LPFBit);
                activated = false;
                for (int i = 0; i < CFCh; i++)
                {
                    if (LPFBit[i] == 1)
                        ckLPF[i].Checked = true;
                    else
                        ckLPF[i].Checked = false;
                }
                activated = true;
            }
        }

        /// <summary>
        /// Parses the channel's filter time and clamps it to 0..65535 before sending: "70000" sends
        /// 65535 and "-5" sends 0. Convert.ToInt64 throws on empty or non-numeric text, which this
        /// handler does not catch. The box is refreshed from the module only when the write returns
        /// 0.
        /// </summary>
        private void SetFilterTime(object sender, System.EventArgs e)
        {
            System.Windows.Forms.TextBox[] txtLPF = new System.Windows.Forms.TextBox[8] { txtLPF0, txtLPF1, txtLPF2, txtLPF3, txtLPF4, txtLPF5, txtLPF6, txtLPF7 };
            short chIndex = 0;
            short stu = 0;
            CmdDebug cmdDebug;
            chIndex = short.Parse(((System.Windows.Forms.Button)sender).Tag.ToString());
            stu = 0;
            cmdDebug = new CmdDebug("SetChFilterTime_" + chIndex.ToString());
            int sendValue=0;
            long inValue = Convert.ToInt64(txtLPF[chIndex].Text);
            if (inValue > 65535)
                sendValue = 65535;
            else if (inValue < 0)
                sendValue = 0;
            else
                sendValue = (int)inValue;
            stu = CFProtocol.SetLowPassFilter_CF(gIO, ref cmdDebug,chIndex, sendValue);
            if (stu == 0)
            {
                GetFilterTime(chIndex);
            }
        }

        /// <summary>
        /// Leaves the box text unchanged when the read fails.
        /// </summary>
        private void GetFilterTime(short chIndex)
        {
            System.Windows.Forms.TextBox[] txtLPF = new System.Windows.Forms.TextBox[8] { txtLPF0, txtLPF1, txtLPF2, txtLPF3, txtLPF4, txtLPF5, txtLPF6, txtLPF7 };
            int filterValue = 0;
            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("GetChFilterTime_" + chIndex.ToString());
            stu = CFProtocol.GetLowPassFilter_CF(gIO, ref cmdDebug, chIndex, ref filterValue);
            if (stu == 0)
                txtLPF[chIndex].Text = filterValue.ToString();
        }

        /// <summary>
        /// Same parse and clamp as SetFilterTime but limited to 0..255, so 300 sends 255; the label
        /// gives the unit as 100 ms. The timeout is one module-wide value, not per channel.
        /// </summary>
        private void SetFreqTimeout(object sender, System.EventArgs e)
        {
            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("SetFreqTimeout");
            short sendValue = 0;
            long inValue = Convert.ToInt64(txtFreqTimeout.Text);
            if (inValue > 255)
                sendValue = 255;
            else if (inValue < 0)
                sendValue = 0;
            else
                sendValue = (short)inValue;
            stu = CFProtocol.SetFreqTimeout_CF(gIO, ref cmdDebug, sendValue);
            if (stu == 0)
            {
                GetFreqTimeout();
            }
        }

        /// <summary>
        /// Updates the timeout box only when the read returns 0.
        /// </summary>
        private void GetFreqTimeout()
        {
            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("GetFreqTimeout");
            short rdValue = 0;
            stu = CFProtocol.GetFreqTimeout_CF(gIO, ref cmdDebug, ref rdValue);
            if (stu == 0)
                txtFreqTimeout.Text = rdValue.ToString();
        }

        /// <summary>
        /// Clears one channel's counter unless offline; the status is not checked, and the new
        /// value appears on RunMonitor's next ReadCF.
        /// </summary>
        private void ClearCnt(object sender, System.EventArgs e)
        {
            short Ch = 0;
            Ch = short.Parse(((System.Windows.Forms.Button)sender).Tag.ToString());

            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("ClearCnt");

            if (!OfflineFlag)
            {
                stu = CFProtocol.ClearCounter_CF(gIO, ref cmdDebug, Ch);
            }
        }

        /// <summary>
        /// Reads the inputs after XOR and after the low-pass filter for all channels in one call
        /// and shows one value per channel in each column; a failed read leaves the labels as they
        /// were. The local arrays are sized by CFCh.
        /// </summary>
        private void ReadDI()
        {
            System.Windows.Forms.Label[] lbDI = new System.Windows.Forms.Label[8] { lbDI0, lbDI1, lbDI2, lbDI3, lbDI4, lbDI5, lbDI6, lbDI7 };
            System.Windows.Forms.Label[] lbDILPF = new System.Windows.Forms.Label[8] { lbDILPF0, lbDILPF1, lbDILPF2, lbDILPF3, lbDILPF4, lbDILPF5, lbDILPF6, lbDILPF7 };
            uint DImodeX = 0, DILPFmodeX = 0;
            byte[] DIXOR = new byte[CFCh];
            byte[] DILPF = new byte[CFCh];
            short stu = 0;
            CmdDebug cmdDebug = new CmdDebug("GetDI_XOR_LPF");
            stu = CFProtocol.ReadDI_XOR_LPF(gIO, ref cmdDebug, ref DImodeX, ref DILPFmodeX, DIXOR, DILPF);
            if (stu == 0)
            {
                for (int i = 0; i < CFCh; i++)
                {
                    lbDI[i].Text = DIXOR[i].ToString();
                    lbDILPF[i].Text = DILPF[i].ToString();
                }
            }
        }
        #endregion program logic

        /// <summary>
        /// Sends ioConfig's configuration through UpdateModuleConfig with mask 0. A nonzero status
        /// stops monitoring and closes the form; on success LoadConfig re-reads the data format,
        /// and with handlers active its index change can call the data format handler.
        /// </summary>
        private void btnSetting_Click(object sender, System.EventArgs e)
        {
            try
            {
                byte msk = 0;
                short stu = 0;
                msk = 0x00;
                stu = ioConfig.UpdateModuleConfig(msk);
                if (stu != 0)
                {
                    runFlag = false;
                    Close();
                }
                else
                {
                    LoadConfig(gIO);
                }
            }
            catch (System.Exception ex)
            {
                LANNOTRA.EventCenter.Raise(ex.Message, "Show type code error");
            }
        }

        /// <summary>
        /// Sets the data format from the two low FF bits: 0 selects Engineering and useDataFormat
        /// 0, any other value selects Hex Format and useDataFormat 2. When both bits are set (3),
        /// ioConfig's bits are first changed to the Hex Format pair and sent to the module, so the
        /// module ends with bit 0 clear and bit 1 set.
        /// </summary>
        private void LoadConfig(CIO io)
        {
            short stu = 0;
            // Also replaces the static gIO with the argument.
            gIO = io;
            if ((gIO.FF & 0x3) == 0)
            {
                useDataFormat = 0;
                cboDataFormat.SelectedIndex = (gIO.FF & 0x3);
            }                
            else
            {
                if ((gIO.FF & 0x3) == 3)
                {
                    ioConfig.SetFFBit(0, 0);
                    ioConfig.SetFFBit(1, 1);
                    stu = ioConfig.UpdateModuleConfig(0x00);
                }
                cboDataFormat.SelectedIndex = 1;
                useDataFormat = 2;
            }
        }

        #region Battery Backup
        /// <summary>
        /// Battery backup bit for one channel; this checkbox uses Click rather than
        /// CheckStateChanged, and follows the same pack, write and re-read steps.
        /// </summary>
        private void EnableBatteryBackup(object sender, System.EventArgs e)
        {
            if (activated)
            {
                short chIndex;
                System.Windows.Forms.CheckBox curCheckBox;
                chIndex = short.Parse(((System.Windows.Forms.CheckBox)sender).Tag.ToString());
                curCheckBox = (System.Windows.Forms.CheckBox)sender;
                if (curCheckBox.Checked)
                    BatteryBackup[chIndex] = 1;
                else
                    BatteryBackup[chIndex] = 0;
                short setValue = 0;
                for (int i = 0; i < CFCh; i++)
                {
                    setValue += (short)(BatteryBackup[i] << i);
                }
                short stu = 0;
                CmdDebug cmdDebug = new CmdDebug("EnableBatteryBackup");
                stu = CFProtocol.EnableBatteryBackup_CF(gIO, ref cmdDebug, setValue);
                if (stu == 0)
                    GetBatteryBackup();
            }
        }

        /// <summary>
        /// rdValue is an int here; the UInt16 cast keeps only its low 16 bits before unpacking into
        /// BatteryBackup.
        /// </summary>
        private void GetBatteryBackup()
        {
            short stu = 0;
            int rdValue = 0;
            System.Windows.Forms.CheckBox[] ckEnBBackup = new System.Windows.Forms.CheckBox[8] { ckEnBBackup0, ckEnBBackup1, ckEnBBackup2, ckEnBBackup3, ckEnBBackup4, ckEnBBackup5, ckEnBBackup6, ckEnBBackup7 };
            CmdDebug cmdDebug = new CmdDebug("GetBatteryBackup");
            stu = CFProtocol.GetBatteryBackup_CF(gIO, ref cmdDebug, ref rdValue);
            if (stu == 0)
            {
                Protocol.toBinary((uint)(UInt16)rdValue, CFCh, BatteryBackup);
                activated = false;
                for (int i = 0; i < CFCh; i++)
                {
                    if (BatteryBackup[i] == 1)
                        ckEnBBackup[i].Checked = true;
                    else
                        ckEnBBackup[i].Checked = false;
                }
                activated = true;
            }
        }
        #endregion Battery Backup
    }
}
