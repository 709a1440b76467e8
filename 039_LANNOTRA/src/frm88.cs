/*
 * Builds a tabbed dialog around one CIO module. The constructor always adds a settings control,
 * then adds DI, DI counter and watchdog controls depending on the module's DI channel count and
 * the protocol value, and removes any tab it leaves empty. Load lists the component versions,
 * reads the configuration into useTT and useFF, and starts a 500 ms timer that polls whichever
 * optional controls exist. EventCenter config and exception events are subscribed in the
 * constructor and unsubscribed on closing. The activated flag keeps the handlers and the timer
 * quiet before Load finishes and after closing begins.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// The screen of the PWM plug-in: the module's settings (ConfigCtrl), its digital inputs
	/// (DICtrl), their counters (DICntCtrl) and the host watchdog (WDTCtrl, DCON only).
	/// </summary>
	public class frm88 : Form
	{
		#region Fields and init

		/// <summary>
		/// Static, so every frm88 shares it, and constructing another frm88 replaces it for all of
		/// them.
		/// </summary>
		private static CIO gIO;
		private ConfigCtrl ioConfig;
		private DICtrl di;
		private DICntCtrl diCnt;
		private WDTCtrl wdt;
		public string assemName = string.Empty;
		public string assemVer = string.Empty;

		/// <summary>
		/// Set true at the end of Load and false in Closing; the timer and both EventCenter
		/// handlers test it.
		/// </summary>
		private bool activated = false;
		private bool OfflineFlag = false;
		/// <summary>
		/// These record which optional controls were built, so that Load and the timer call only
		/// those.
		/// </summary>
		private bool hasDI = false;
		private bool hasWDT = false;
		/// <summary>
		/// ioConfig.GetConfig fills both by ref; useTT is later passed back to UpdateModuleConfig
		/// by the Setting button.
		/// </summary>
		private byte useTT = 0;
		private byte useFF = 0;

		private System.Windows.Forms.TabControl tabPWM;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.TabPage tbDI;
		private System.Windows.Forms.TabPage tbDICnt;
		private System.Windows.Forms.TabPage tbWDT;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.Timer tmrMonitor;
		private System.ComponentModel.IContainer components = null;

		#endregion

		#region Operations

		public frm88(CIO io, bool ifOffline)
		{
			System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName an = assem.GetName();
			assemName = an.Name;
			assemVer = an.Version.ToString();

			gIO = io;
			OfflineFlag = ifOffline;
			InitializeComponent();
			// Closing removes these handlers again; a form left subscribed to these EventCenter
			// events would stay reachable and keep being called.
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
			try
			{
				ioConfig = new ConfigCtrl(gIO, OfflineFlag, false, false, false, false);
				tbConfiguration.Controls.Add(ioConfig);

				// The DI and DI counter tabs are filled only when the module reports at least one
				// DI channel; otherwise both tabs are removed.
				if (gIO.module.diCh > 0)
				{
					hasDI = true;
					di = new DICtrl(gIO, OfflineFlag);
					tbDI.Controls.Add(di);
					diCnt = new DICntCtrl(gIO, OfflineFlag, false);
					tbDICnt.Controls.Add(diCnt);
				}
				else
				{
					tabPWM.Controls.Remove(tbDI);
					tabPWM.Controls.Remove(tbDICnt);
				}

				// Only a useProtocol below 1 (for example 0) gets a watchdog tab; 1 or more
				// removes it.
				if (gIO.useProtocol < 1)
				{
					hasWDT = true;
					wdt = new WDTCtrl(gIO, OfflineFlag);
					tbWDT.Controls.Add(wdt);
				}
				else
					tabPWM.Controls.Remove(tbWDT);
			}
			catch (Exception e)
			{
				// The failure is passed to EventCenter.Raise rather than thrown, so the form still
				// opens with whatever was built before it.
				EventCenter.Raise(e.Message, "Init UI failed ");
			}
		}

		private void frm88_Load(object sender, EventArgs e)
		{
			try
			{
				lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
				if (hasDI)
				{
					lstAbout.Items.Add(di.assemName + ".dll Version :" + di.assemVer);
					lstAbout.Items.Add(diCnt.assemName + ".dll Version :" + diCnt.assemVer);
				}
				if (hasWDT) lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
				lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
				lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);

				ioConfig.GetConfig(ref useTT, ref useFF);
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at FormLoad");
			}
			// Outside the try, so the title is set even if loading failed; the firmware value is
			// formatted as four uppercase hex digits, for example 0x1A2 as 01A2.
			this.Text = gIO.module.ID + " Firmware[" + String.Format("{0:X4}", Utility.ToFirmware(gIO.module.Firmware)) + "]";
			// activated is set before the timer starts, so the first tick re-arms it.
			activated = true;
			tmrMonitor.Enabled = true;
		}

		private void tmrMonitor_Tick(object sender, EventArgs e)
		{
			// The timer is stopped during the tick so that a slow update cannot overlap the next
			// tick.
			tmrMonitor.Enabled = false;
			try
			{
				if (hasDI)
				{
					di.UpdateDI();
					diCnt.UpdateCnt();
				}
				if (hasWDT) wdt.UpdateWDT();
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Run Monitor Error");
				// Returning here leaves the timer off, and nothing in this form turns it back on.
				return;
			}
			// Re-armed only while activated, so a close that happens during the tick ends polling.
			tmrMonitor.Enabled = activated;
		}

		private void frm88_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			tmrMonitor.Enabled = false;
			activated = false;
			// A new delegate instance still removes the handler, because delegates compare equal
			// by target and method.
			EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
		}

		#endregion

		#region Actions of Controls

		private void btnSetting_Click(object sender, EventArgs e)
		{
			// A nonzero result closes the form; zero rereads the configuration so that useTT and
			// useFF match the module.
			short ret = ioConfig.UpdateModuleConfig(useTT);
			if (ret != 0)
			{
				Close();
				return;
			}
			ioConfig.GetConfig(ref useTT, ref useFF);
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		private void btnSaveEvent_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < lstEvent.Items.Count; i++)
				Document.TLog(gIO.module.ID, lstEvent.Items[i].ToString());
		}

		private void btnExit_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void OnExceptionMessage(string exceptionSource, string msg)
		{
			if (activated)
				MessageBox.Show(exceptionSource, msg);
		}

		/// <summary>
		/// Grade 2 logs the event, shows a box and closes the form. Grades 3 and 5 log it and show
		/// a box. Any other grade sets the status bar, and it is logged unless the grade is 0 and
		/// "Log every command" is unchecked.
		/// </summary>
		private void OnConfigEvent(int grade, string title, string message)
		{
			if (!activated) return;
			switch (grade)
			{
				case 2:
					lstEvent.Items.Add(title + "==>" + message);
					MessageBox.Show(Var.communicationConfigInfo, message);
					Close();
					break;
				case 3:
					lstEvent.Items.Add(title + "==>" + message);
					MessageBox.Show(Var.communicationConfigError, message);
					break;
				case 5:
					lstEvent.Items.Add(title + "==>" + message);
					MessageBox.Show(Var.possibleInitConfigInfo, title);
					break;
				default:
					if (ckLogOption.Checked || grade != 0)
						lstEvent.Items.Add(title + "==>" + message);
					statusBar.Text = title + "==>" + message;
					break;
			}
		}

		#endregion

		#region Windows Form Designer generated code

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// It creates every tab, including the optional ones, so it must run before the constructor
		/// removes tabs.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabPWM = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.btnSetting = new System.Windows.Forms.Button();
			this.tbDI = new System.Windows.Forms.TabPage();
			this.tbDICnt = new System.Windows.Forms.TabPage();
			this.tbWDT = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.tmrMonitor = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// tabPWM
			// 
			this.tabPWM.Controls.Add(this.tbConfiguration);
			this.tabPWM.Controls.Add(this.tbDI);
			this.tabPWM.Controls.Add(this.tbDICnt);
			this.tabPWM.Controls.Add(this.tbWDT);
			this.tabPWM.Controls.Add(this.tbEvent);
			this.tabPWM.Controls.Add(this.tbAbout);
			this.tabPWM.Location = new System.Drawing.Point(2, 2);
			this.tabPWM.Name = "tabPWM";
			this.tabPWM.SelectedIndex = 0;
			this.tabPWM.Size = new System.Drawing.Size(620, 330);
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Text = "Configuration";
			this.btnSetting.Location = new System.Drawing.Point(500, 266);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(100, 26);
			this.btnSetting.Text = "Setting";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// tbDI / tbDICnt / tbWDT
			// 
			this.tbDI.Name = "tbDI";
			this.tbDI.Text = "DI";
			this.tbDICnt.Name = "tbDICnt";
			this.tbDICnt.Text = "DI Counter";
			this.tbWDT.Name = "tbWDT";
			this.tbWDT.Text = "WDT";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Text = "Event";
			this.lstEvent.Location = new System.Drawing.Point(8, 8);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(596, 250);
			this.ckLogOption.Location = new System.Drawing.Point(8, 268);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(200, 22);
			this.ckLogOption.Text = "Log every command";
			this.btnSaveEvent.Location = new System.Drawing.Point(390, 266);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(100, 26);
			this.btnSaveEvent.Text = "Save";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			this.btnClear.Location = new System.Drawing.Point(500, 266);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(100, 26);
			this.btnClear.Text = "Clear";
			this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Text = "About";
			this.lstAbout.Location = new System.Drawing.Point(8, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(596, 280);
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(522, 336);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(100, 26);
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 368);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(626, 22);
			// 
			// tmrMonitor
			// 
			this.tmrMonitor.Interval = 500;
			this.tmrMonitor.Tick += new System.EventHandler(this.tmrMonitor_Tick);
			// 
			// frm88
			// 
			this.ClientSize = new System.Drawing.Size(626, 390);
			this.Controls.Add(this.tabPWM);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frm88";
			this.Text = "frm88";
			this.Load += new System.EventHandler(this.frm88_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frm88_Closing);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
