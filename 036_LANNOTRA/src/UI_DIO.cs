/*
 * Builds a tabbed dialog for one I/O module. The constructor uses the module ID prefix, firmware
 * value and protocol to pick which features to offer, drops the DO/DI tabs for zero channel
 * counts, and places feature controls on the remaining tabs. The first Activated event runs a
 * polling loop on the UI thread. The loop refreshes each control and pumps messages until runFlag
 * is cleared by Exit, a failed Set, a grade-2 config event or closing. EventCenter messages are
 * shown only while activated is true.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace LANNOTRA
{
	public partial class UI_DIO: Form
	{
		/// <summary>
		/// Each entry is 4294967295 minus the EnableBit entry at the same index, so it has every
		/// bit set except bit i; for example, index 0 is 4294967295 - 1 = 4294967294.
		/// </summary>
		private uint[] DisableBit = new uint[32]{4294967294, 
													4294967293, 4294967291, 4294967287, 4294967279, 4294967263, 4294967231, 4294967167, 4294967039, 4294966783,
													4294966271, 4294965247, 4294963199, 4294959103, 4294950911, 4294934527, 4294901759, 4294836223, 4294705151, 
													4294443007, 4293918719, 4292870143, 4290772991, 4286578687, 4278190079, 4261412863, 4227858431, 4160749567, 
													4026531839, 3758096383, 3221225471, 2147483647};

		/// <summary>
		/// Entry i is the single-bit mask 1 &lt;&lt; i, so index 3 holds 8 and index 31 holds
		/// 2147483648.
		/// </summary>
		private uint[] EnableBit = new uint[32]{1, 
													2, 4, 8, 16, 32, 64, 128, 256, 512, 1024, 
													2048, 4096, 8192, 16384, 32768, 65536, 131072, 262144, 524288, 1048576, 
													2097152, 4194304, 8388608, 16777216, 33554432, 67108864, 134217728, 268435456, 536870912, 1073741824, 
													2147483648};
		/// <summary>
		/// Set once in the constructor. The ID, Firmware, DOCh and DICh properties read the module
		/// through it, so they cannot be used before that assignment.
		/// </summary>
		private CIO gIO=null;

		private ConfigCtrl ioConfig;

		private DOCtrl dotrl=null;
		private WDTCtrl wdt=null;
		private DICtrl di=null;
		private DILatchCtrl diLatch=null;
		private DICntCtrl diCnt=null;
		private byte useTT=0;
		private byte useFF=0;
		private bool hasDO=false;
		private bool hasDI=false;
		private bool hasDILatch=false;
		private bool hasWDT=false;
		private bool hasCnt=false;

		/// <summary>
		/// activated guards against a second start of the monitor loop and gates the event
		/// handlers. runFlag keeps RunMonitor looping until it is cleared.
		/// </summary>
		private bool frmActivated=false;
		private bool activated=false;
		private bool runFlag=false;

		private bool OfflineFlag=false;
		private System.Windows.Forms.TabPage tbDI;
		private System.Windows.Forms.TabControl tabDIO;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.TabPage tbDO;

		private System.Windows.Forms.TabPage tbWDT;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.TabPage tbDILatch;
		private System.Windows.Forms.TabPage tbDICnt;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClear;

		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.Label lbWatchDogStatus;

		public string assemName=string.Empty;
		public string assemVer=string.Empty;
		private bool supportParity=false;
		private bool supportDelay=false;
		private bool supportModbusEngineer=false;
		private bool supportModuleTypeCode=false;
		private System.ComponentModel.IContainer components = null;
		public UI_DIO(CIO io,bool ifOffline)
		{				
			System.Reflection.Assembly CurAssembly = System.Reflection.Assembly.GetExecutingAssembly();
			AssemblyName objAsmName = CurAssembly.GetName();
			assemName = objAsmName.Name;
			assemVer =objAsmName.Version.ToString();

			
			InitializeComponent();
			
			// These static subscriptions outlive the form unless frmDIO_Closing removes them,
			// which it does with new delegates of the same target and method.
			EventCenter.doConfigEvent+=new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent+=new EventCenter.ExceptionHandler(OnExceptionMessage);
			try
			{
				gIO=io;
				OfflineFlag=ifOffline;
			
				// Feature flags come from ordered else-if chains. The first four characters of ID
				// select a branch, and Firmware must reach that branch's threshold. Any prefix not
				// listed leaves the flag false. An ID shorter than four characters makes Substring
				// throw, which skips the rest of this setup and goes to the catch.
				if(gIO.useProtocol>0)
				{
					// With a protocol in use, the watchdog is offered only for the two cases
					// below. The DO check further down applies only when useProtocol is below 1.
					hasWDT=false;
					if(ID.Substring(0,4)=="7052"&&Firmware>=0x150)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7065" && Firmware >= 0x220)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7050" && Firmware >= 0x150)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7051" && Firmware >= 0x111)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7058" && Firmware >= 0x100)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7060" && Firmware >= 0x170)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7067" && Firmware >= 0x170)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7045" && Firmware >= 0x110)
						supportDelay=true; 
					else
						supportDelay=false;
						
					if(ID.Substring(0,4)=="7041" && Firmware >= 0x113)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7045" && Firmware >= 0x110)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7050" && Firmware >= 0x170)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7051" && Firmware >= 0x110)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7052" && Firmware >= 0x170)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7055" && Firmware >= 0x134)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7060" && Firmware >= 0x170)
						supportParity=true; 
					else if(ID.Substring(0,4) =="7065"&&  Firmware >= 0x220)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7067" && Firmware >= 0x170)
						supportParity=true; 
					else
						supportParity=false;
						
     				// A match of "7055" or "ZB" anywhere in the ID, or any "T", is enough here,
     				// unlike the four-character prefix tests above.
     				if(ID.IndexOf("7055")>=0&&Firmware>=0x135)
						hasWDT=true;
					if(ID.IndexOf("ZB")>=0||ID.IndexOf("T")>=0)
						hasWDT=true;
				}
				else
				{
					if(ID.Substring(0,4)=="7041" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7042" && Firmware >= 0xB107)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7043" && Firmware >= 0xB107)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7044" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7045" && Firmware >= 0xB107)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7050" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7051" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7053" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7055" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7058" && Firmware >= 0xA103)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7059" && Firmware >= 0xA130)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7060" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7063" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7065" && Firmware >= 0xB200)
						supportDelay=true; 
					else if(ID.Substring(0,4)=="7061" && Firmware >= 0xB106)
						supportDelay=true; 
					else
						supportDelay=false;

					if(ID.Substring(0,4)=="7041" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7042" && Firmware >= 0xB106)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7043" && Firmware >= 0xB106)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7044" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7045" && Firmware >= 0xB106)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7050" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7051" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7052" && Firmware >= 0xB105)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7053" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7055" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7058" && Firmware >= 0xA102)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7059" && Firmware >= 0xA102)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7060" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7063" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7065" && Firmware >= 0xB109)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7061" && Firmware >= 0xB106)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7066" && Firmware >= 0xB104)
						supportParity=true; 
					else if(ID.Substring(0,4)=="7067" && Firmware >= 0xB104)
						supportParity=true; 
					else
						supportParity=false;
				}

				// supportModbusEngineer and supportModuleTypeCode are passed as their field
				// values, which nothing in this constructor changes from false.
				ioConfig=new ConfigCtrl(io,ifOffline,supportParity,supportDelay,supportModbusEngineer,supportModuleTypeCode);
				tbConfiguration.Controls.Add(ioConfig);
				
				activated=false;
				frmActivated=false;
				// Tabs are removed rather than hidden, so they also drop out of TabPages, which
				// SaveUILanguage walks later.
				if(DOCh==0)
				{
					tabDIO.Controls.Remove(tbDO);
					tabDIO.Controls.Remove(tbWDT);
				}

				if(DICh==0)
				{
					tabDIO.Controls.Remove(tbDI);
					tabDIO.Controls.Remove(tbDILatch);
					tabDIO.Controls.Remove(tbDICnt);
				}

				if(DOCh>0)
				{
					// hasWDT must be settled before InitDO runs, because InitDO creates the
					// watchdog control only when the flag is already true.
					if(gIO.useProtocol<1)
						hasWDT=true;
					InitDO(DOCh);
				}

				if(DICh>0)
					InitDI(DICh);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Init UI failed ");				
			}
		}

		private void OnExceptionMessage(string exceptionSource,string msg)
		{
			// Messages raised before the first activation or after closing are ignored by this
			// form.
			if(activated)
			{
				System.Windows.Forms.MessageBox.Show(exceptionSource,msg);
			}
		}

		/// <summary>
		/// All three DI views are created together, and hasDI is set before any of them. If a
		/// constructor throws, hasDI stays true while later controls stay null, and the catch only
		/// reports it.
		/// </summary>
		void InitDI(int diCh)
		{
			try
			{
				hasDI=true;
				
				di=new DICtrl(gIO,OfflineFlag);
				tbDI.Controls.Add(di);

				diLatch=new DILatchCtrl(gIO,OfflineFlag);
				tbDILatch.Controls.Add(diLatch);

				diCnt=new DICntCtrl(gIO,OfflineFlag,false);
				tbDICnt.Controls.Add(diCnt);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"InitDI failed ");
			}
		}

		void InitDO(int doCh)
		{
			try
			{
				// The watchdog control exists only if hasWDT was true at this point. In the
				// protocol branch, hasWDT can be true while DOCh is zero, and then wdt stays null.
				hasDO=true;
				dotrl=new DOCtrl(gIO,OfflineFlag);
				tbDO.Controls.Add(dotrl);
				if(hasWDT)
				{
					wdt=new WDTCtrl(gIO,OfflineFlag);
					tbWDT.Controls.Add(wdt);
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"InitDO failed ");
			}
		}

		private void OnConfigEvent(int grade,string title,string message)
		{
			if(activated)
			{
				// Grades 0 and 4 go to the status bar and are logged only when ckLogOption is
				// checked. Grades 1, 3 and 5 always log and show a box. Grade 2 shows a box, stops
				// the monitor and closes the form. Other grades do nothing but pump messages.
				switch(grade)
				{
					case 0:  //UI Display Message，lstEvent Store
					case 4:					 
						if(ckLogOption.Checked)
						{
							lstEvent.Items.Add(title+"==>"+message);
						}
						statusBar.Text=title+"==>"+message;
						break;
					case 1:  //Display Message，lstEvent Store
						System.Windows.Forms.MessageBox.Show(message,title);
						lstEvent.Items.Add(title+"==>"+message);

						break;
					case 2: //UI Display error,lstEvent Store,close form
						if(ckLogOption.Checked)
							lstEvent.Items.Add(title+"==>"+message);
						System.Windows.Forms.MessageBox.Show(Var.communicationConfigInfo,message);
						runFlag=false;
						Close();
						break;
					case 3:  //UI Display Info，lstEvent Store error
							lstEvent.Items.Add(title+"==>"+message);
						System.Windows.Forms.MessageBox.Show(Var.communicationConfigError,message);	
						break;
					case 5:
						System.Windows.Forms.MessageBox.Show(Var.possibleInitConfigInfo,title);
						lstEvent.Items.Add(title+"==>"+message);
			
						break;
				}
				// Handlers run on the UI thread while RunMonitor holds it. Pumping here lets the
				// status bar and list repaint right away.
				System.Windows.Forms.Application.DoEvents();
			}
		}
	
		private void SaveUILanguage()
		{
			string ctrlName=string.Empty;
			string ctrlValue=string.Empty;

			ArrayList arrName=new ArrayList();
			ArrayList arrValue=new ArrayList();

			string fileName=string.Empty;


			try
			{
				// Only top-level controls and the direct children of each tab page are visited, so
				// controls inside the hosted feature controls are not collected. Combo boxes, text
				// boxes and list boxes are skipped. Empty texts are dropped, but tab page texts
				// are always recorded.
				foreach(Control ctrl in this.Controls)
				{
					if(ctrl is ComboBox)
					{
						
					}
					else if(ctrl is TextBox)
						continue;
					else if(ctrl is TabControl)
					{
						TabControl tabCtrl=(TabControl)ctrl;

						for(int i=0;i<tabCtrl.TabPages.Count;i++)
						{
							ctrlName=tabCtrl.TabPages[i].Name;
							ctrlValue=tabCtrl.TabPages[i].Text;
							arrName.Add(ctrlName);
							arrValue.Add(ctrlValue);
							
							foreach(Control subCtrl in tabCtrl.TabPages[i].Controls)
							{
								if(subCtrl is ComboBox)
									continue;
								else if(subCtrl is TextBox||subCtrl is ListBox)
									continue;

								ctrlName=subCtrl.Name.ToString();
								ctrlValue=subCtrl.Text;
								if(ctrlValue!=""&&ctrlValue!=null)
								{
									arrName.Add(ctrlName);
									arrValue.Add(ctrlValue);
								}
							}
						}
					}
					else if(ctrl is ListBox)
						continue;
					else
					{
						ctrlName=ctrl.Name.ToString();
						ctrlValue=ctrl.Text;
						
						if(ctrlValue!=""&&ctrlValue!=null)
						{
							arrName.Add(ctrlName);
							arrValue.Add(ctrlValue);
						}
					}
				}
				// Writes the collected names and texts as the "English" set keyed by the module
				// ID. The two lists stay parallel by index.
				Document.SaveUILanguage(ID,"English",(ArrayList)arrName,(ArrayList)arrValue,false);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at SaveUILanguage");
			}
		}

		// Reads the module's language file back and applies its texts to the controls by name.
		private void LoadUILanguage()
		{
			// Depends on ioConfig from the constructor. If construction failed before it was
			// created, this throws, and frmDIO_Load's catch reports the error.
			ioConfig.LoadUILanguage(this.Controls);
		}

		private void frmDIO_Load(object sender, System.EventArgs e)
		{
			try
			{
				LoadVer();
				// Saving runs before loading, so the language file holds this form's current
				// control names before any texts are applied back.
				SaveUILanguage();
				LoadUILanguage();
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"Exception at FormLoad");			
			}
			// Runs even if the try block failed. Firmware is shown as four hex digits, so a value
			// of 0x150 appears as "0150".
			this.Text=ID+"Firmware["+string.Format("{0:X4}",Firmware)+"]";
			
			EventCenter.ActivatedEvent(ID);
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			// Clearing runFlag first lets the RunMonitor loop, which is still on the call stack
			// below this click, exit once control returns to it.
			runFlag=false;
			Close();
		}

		private void frmDIO_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			EventCenter.doConfigEvent-=new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent-=new EventCenter.ExceptionHandler(OnExceptionMessage);
			runFlag=false;
			activated=false;
		}

		private void RunMonitor()
		{
			// Everything runs on the UI thread inside the Activated handler. DoEvents at the end
			// of each pass is what lets clicks, config events and Close get processed. Each setter
			// of runFlag to false ends the loop after the current pass.
			while(runFlag)
			{
				if(hasDI)
				{
					di.UpdateDI();
					System.Threading.Thread.Sleep(2);
					diLatch.UpdateDILatch();
					System.Threading.Thread.Sleep(2);
					diCnt.UpdateCnt();
					System.Threading.Thread.Sleep(2);
				}
				if(hasDO)
					dotrl.UpdateDO();
				System.Threading.Thread.Sleep(2);
				// wdt can be null while hasWDT is true, so both checks are needed before polling
				// it.
				if(hasWDT&&wdt!=null)
					wdt.UpdateWDT();
				System.Threading.Thread.Sleep(2);
				System.Windows.Forms.Application.DoEvents();
			}
		}

		private void frmDIO_Activated(object sender, System.EventArgs e)
		{
			// Activated fires again whenever the window regains focus, including during DoEvents.
			// This guard keeps a second loop from starting. After an exception, activated stays
			// true, so monitoring does not restart.
			if(!activated)
			{
				runFlag=true;
				activated=true;
				try
				{
					RunMonitor();
				}
				catch(Exception ex)
				{
					runFlag=false;
					EventCenter.Raise(ex.Message, "Run Monitor Error");							
				}
			}
		}

		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			short ret=0;

			// UpdateModuleConfig returns 0 to continue. Any nonzero result stops monitoring and
			// closes the dialog.
			ret=ioConfig.UpdateModuleConfig((byte)0x40);
			if(ret!=0)
			{
				runFlag=false;
				Close();
			}
		}

		public int Firmware
		{
			get
			{
				// Converts the module's firmware value into the integer form compared against the
				// hex thresholds in the constructor.
				return Utility.ToFirmware(gIO.module.Firmware);
			}
		}

		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Entries are logged one by one in list order. If a write throws, the earlier
				// entries are already saved, and the status text is not updated.
				for(int i=0;i<lstEvent.Items.Count;i++)
				{
					Document.TLog(ID,lstEvent.Items[i].ToString());
				}

				statusBar.Text="Save Event Log OK";
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message,"Exception at SaveEventMessage");
			}
		}

		private void btnClear_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		private void LoadVer()
		{
			lstAbout.Items.Add(assemName+".dll Version :"+assemVer);
			lstAbout.Items.Add(assemName+".dll Version :"+assemVer);
		}

		public string ID
		{
			get
			{
				// Read live from the module on each access. The constructor, title and language
				// file all key off this value.
				return gIO.module.ID;
			}
		}

		public short DOCh
		{
			get
			{
				// A zero count makes the constructor remove the DO and WDT tabs and skip InitDO.
				return gIO.module.doCh;
			}
		}

		public short DICh
		{
			get
			{
				// A zero count removes all three DI tabs and skips InitDI, so hasDI stays false
				// and RunMonitor never polls the DI controls.
				return gIO.module.diCh;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// components is the designer's container. The hosted feature controls are disposed
				// with the form's control tree through base.Dispose.
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UI_DIO));
			this.tbDI = new System.Windows.Forms.TabPage();
			this.tabDIO = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.btnSetting = new System.Windows.Forms.Button();
			this.tbDO = new System.Windows.Forms.TabPage();
			this.tbWDT = new System.Windows.Forms.TabPage();
			this.tbDILatch = new System.Windows.Forms.TabPage();
			this.tbDICnt = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.lbWatchDogStatus = new System.Windows.Forms.Label();
			this.tabDIO.SuspendLayout();
			this.tbConfiguration.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// tbDI
			// 
			this.tbDI.Location = new System.Drawing.Point(4, 25);
			this.tbDI.Name = "tbDI";
			this.tbDI.Size = new System.Drawing.Size(522, 273);
			this.tbDI.Text = "DI";
			// 
			// tabDIO
			// 
			this.tabDIO.Controls.Add(this.tbConfiguration);
			this.tabDIO.Controls.Add(this.tbDO);
			this.tabDIO.Controls.Add(this.tbWDT);
			this.tabDIO.Controls.Add(this.tbDI);
			this.tabDIO.Controls.Add(this.tbDILatch);
			this.tabDIO.Controls.Add(this.tbDICnt);
			this.tabDIO.Controls.Add(this.tbEvent);
			this.tabDIO.Controls.Add(this.tbAbout);
			this.tabDIO.Location = new System.Drawing.Point(3, 6);
			this.tabDIO.Name = "tabDIO";
			this.tabDIO.SelectedIndex = 0;
			this.tabDIO.Size = new System.Drawing.Size(558, 302);
			this.tabDIO.TabIndex = 48;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(550, 273);
			this.tbConfiguration.Text = "Configuration";
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(318, 230);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(111, 24);
			this.btnSetting.TabIndex = 60;
			this.btnSetting.Text = "Set";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// tbDO
			// 
			this.tbDO.Location = new System.Drawing.Point(4, 25);
			this.tbDO.Name = "tbDO";
			this.tbDO.Size = new System.Drawing.Size(522, 273);
			this.tbDO.Text = "DO";
			// 
			// tbWDT
			// 
			this.tbWDT.Location = new System.Drawing.Point(4, 25);
			this.tbWDT.Name = "tbWDT";
			this.tbWDT.Size = new System.Drawing.Size(522, 273);
			this.tbWDT.Text = "Host WDT";
			// 
			// tbDILatch
			// 
			this.tbDILatch.Location = new System.Drawing.Point(4, 25);
			this.tbDILatch.Name = "tbDILatch";
			this.tbDILatch.Size = new System.Drawing.Size(522, 273);
			this.tbDILatch.Text = "DI Latch";
			// 
			// tbDICnt
			// 
			this.tbDICnt.Location = new System.Drawing.Point(4, 25);
			this.tbDICnt.Name = "tbDICnt";
			this.tbDICnt.Size = new System.Drawing.Size(522, 273);
			this.tbDICnt.Text = "DI Counter";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(522, 273);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(234, 251);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 112;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(512, 242);
			this.lstEvent.TabIndex = 109;
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 251);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
			this.btnSaveEvent.TabIndex = 111;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(413, 251);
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
			this.tbAbout.Size = new System.Drawing.Size(522, 273);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(15, 11);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(488, 242);
			this.lstAbout.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(7, 312);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 47;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 341);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(564, 24);
			// 
			// lbWatchDogStatus
			// 
			this.lbWatchDogStatus.Location = new System.Drawing.Point(87, 312);
			this.lbWatchDogStatus.Name = "lbWatchDogStatus";
			this.lbWatchDogStatus.Size = new System.Drawing.Size(441, 24);
			// 
			// UI_DIO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(564, 365);
			this.Controls.Add(this.lbWatchDogStatus);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.tabDIO);
			this.Controls.Add(this.btnExit);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "UI_DIO";
			this.Text = "frmDIO";
			this.Load += new System.EventHandler(this.frmDIO_Load);
			this.Activated += new System.EventHandler(this.frmDIO_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmDIO_Closing);
			this.tabDIO.ResumeLayout(false);
			this.tbConfiguration.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
