using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// The screen of the AI17 plug-in: channel readings and type codes, and the module settings,
	/// all through Config_AI17.
	/// </summary>
	public class UI_AI17 : Form
	{
		#region Fields and init

		private static CIO gIO;
		private Config_AI17 cfg;
		public string assemName = string.Empty;
		public string assemVer = string.Empty;

		private bool activated = false;
		private bool OfflineFlag = false;
		private bool multiTypeCode = false;	// one type code per channel (17Z, 17D, 7002)
		private static readonly byte[] typeCodes = { 0x07, 0x08, 0x09, 0x0A, 0x0B, 0x0C, 0x0D, 0x1A, 0x1B, 0x1C };

		private System.Windows.Forms.TabControl tabAI;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.Label lbAddress;
		private System.Windows.Forms.NumericUpDown txtAddress;
		private System.Windows.Forms.Label lbBaudrate;
		private System.Windows.Forms.ComboBox cboBaudrate;
		private System.Windows.Forms.Label lbChecksum;
		private System.Windows.Forms.ComboBox cboChecksum;
		private System.Windows.Forms.Label lbTypeCode;
		private System.Windows.Forms.ComboBox cboTypeCode;
		private System.Windows.Forms.Label lbDataFormat;
		private System.Windows.Forms.ComboBox cboDataFormat;
		private System.Windows.Forms.Label lbFilter;
		private System.Windows.Forms.ComboBox cboInputFilter;
		private System.Windows.Forms.Label lbFastMode;
		private System.Windows.Forms.ComboBox cboFastMode;
		private System.Windows.Forms.Button btnSetting;
		private System.Windows.Forms.TabPage tbAI;
		private System.Windows.Forms.ListView lvAI;
		private System.Windows.Forms.ColumnHeader chChannel;
		private System.Windows.Forms.ColumnHeader chValue;
		private System.Windows.Forms.ColumnHeader chTypeCode;
		private System.Windows.Forms.Label lbChType;
		private System.Windows.Forms.ComboBox cboChType;
		private System.Windows.Forms.Button btnSetType;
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

		public UI_AI17(CIO io, bool ifOffline)
		{
			System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName an = assem.GetName();
			assemName = an.Name;
			assemVer = an.Version.ToString();

			gIO = io;
			OfflineFlag = ifOffline;
			InitializeComponent();
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);

			cfg = new Config_AI17(gIO, OfflineFlag);
			string id = gIO.module.ID;
			multiTypeCode = id.IndexOf("17Z") >= 0 || id.IndexOf("17D") >= 0 || id == "7002" || id == "2002";

			for (int i = 10; i >= 3; i--)
				cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());
			cboChecksum.Items.Add(Var.checksumStr[0]);
			cboChecksum.Items.Add(Var.checksumStr[1]);
			for (int i = 0; i < 3; i++) cboDataFormat.Items.Add(Var.formatString[i]);
			cboInputFilter.Items.Add("60Hz");
			cboInputFilter.Items.Add("50Hz");
			cboFastMode.Items.Add("Normal Mode");
			cboFastMode.Items.Add("Fast Mode");
			foreach (byte t in typeCodes)
			{
				string s = "[" + Utility.Hex(t, 2) + "] " + Var.gsRangeCode[t];
				cboTypeCode.Items.Add(s);
				cboChType.Items.Add(s);
			}
			if (multiTypeCode)
			{
				lbTypeCode.Visible = false;
				cboTypeCode.Visible = false;
			}
		}

		private void UI_AI17_Load(object sender, EventArgs e)
		{
			try
			{
				lstAbout.Items.Add(cfg.assemName + ".dll Version :" + cfg.assemVer);
				lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
				lstAbout.Items.Add("Protocol.dll Version :" + cfg.protoVer);

				cfg.GetConfig();
				if (gIO.module.ID.IndexOf("17Z") >= 0 || gIO.module.ID.IndexOf("17D") >= 0)
				{
					byte single = 0;
					cfg.GetSingleMode(ref single);
				}
				LoadConfig();
				LoadChannels();
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at FormLoad");
			}
			this.Text = cfg.ID + " Firmware[" + String.Format("{0:X4}", cfg.Firmware) + "]";
			activated = true;
			tmrMonitor.Enabled = true;
		}

		/// <summary>Shows the module settings that Config_AI17 holds.</summary>
		private void LoadConfig()
		{
			txtAddress.Value = cfg.Address;
			if (cfg.BaudRate >= 3 && cfg.BaudRate <= 10) cboBaudrate.SelectedIndex = 10 - cfg.BaudRate;
			cboChecksum.SelectedIndex = cfg.Checksum ? 1 : 0;
			cboDataFormat.SelectedIndex = cfg.DataFormat < 3 ? cfg.DataFormat : 0;
			cboInputFilter.SelectedIndex = cfg.InputFilter & 1;
			cboFastMode.SelectedIndex = cfg.FastMode & 1;
			cboTypeCode.SelectedIndex = Array.IndexOf(typeCodes, cfg.TypeCode);
		}

		/// <summary>One row per channel with its type code; readings follow from the monitor.</summary>
		private void LoadChannels()
		{
			lvAI.Items.Clear();
			for (short i = 0; i < cfg.AICh; i++)
			{
				ListViewItem item = new ListViewItem("AI " + i.ToString());
				item.SubItems.Add(string.Empty);
				item.SubItems.Add(TypeText(ChannelType(i)));
				lvAI.Items.Add(item);
			}
			if (lvAI.Items.Count > 0) lvAI.Items[0].Selected = true;
		}

		private byte ChannelType(short chIndex)
		{
			byte t = cfg.TypeCode;
			if (multiTypeCode) cfg.GetChTypeCode(chIndex, ref t);
			return t;
		}

		private static string TypeText(byte t)
		{
			return "[" + Utility.Hex(t, 2) + "] " + Var.gsRangeCode[t];
		}

		/// <summary>Reads every channel once.</summary>
		private void UpdateAI()
		{
			for (short i = 0; i < lvAI.Items.Count; i++)
			{
				float f = 0;
				short h = 0;
				short err = cfg.ReadAI(i, ref f, ref h);
				lvAI.Items[i].SubItems[1].Text = err == 0
					? (cfg.DataFormat == 2 ? Utility.Hex(h, 4) : f.ToString("0.000"))
					: "Error " + err.ToString() + " (" + Var.ErrorCodeStr[err] + ")";
			}
		}

		private void tmrMonitor_Tick(object sender, EventArgs e)
		{
			tmrMonitor.Enabled = false;
			try
			{
				UpdateAI();
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Run Monitor Error");
				return;
			}
			tmrMonitor.Enabled = activated;
		}

		private void UI_AI17_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			tmrMonitor.Enabled = false;
			activated = false;
			EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
		}

		#endregion

		#region Actions of Controls

		private void btnSetType_Click(object sender, EventArgs e)
		{
			if (lvAI.SelectedIndices.Count == 0 || cboChType.SelectedIndex < 0) return;
			short ch = (short)lvAI.SelectedIndices[0];
			byte t = typeCodes[cboChType.SelectedIndex];
			short err;
			if (multiTypeCode)
				err = cfg.SetChTypeCode(ch, t);
			else
			{
				cfg.TypeCode = t;
				err = cfg.UpdateModuleConfig();
				cfg.GetConfig();
				LoadConfig();
			}
			if (err != 0) statusBar.Text = "SetTypeCode ==> Error Code=" + err.ToString();
			LoadChannels();
			lvAI.Items[ch].Selected = true;
		}

		private void btnSetting_Click(object sender, EventArgs e)
		{
			byte address = (byte)txtAddress.Value;
			byte baud = (byte)(10 - cboBaudrate.SelectedIndex);
			bool checksum = cboChecksum.SelectedIndex == 1;
			bool commChanged = baud != cfg.BaudRate || checksum != cfg.Checksum;

			cfg.Address = address;
			cfg.BaudRate = baud;
			cfg.Checksum = checksum;
			cfg.DataFormat = (byte)cboDataFormat.SelectedIndex;
			cfg.InputFilter = (byte)cboInputFilter.SelectedIndex;
			cfg.FastMode = (byte)cboFastMode.SelectedIndex;
			if (!multiTypeCode && cboTypeCode.SelectedIndex >= 0) cfg.TypeCode = typeCodes[cboTypeCode.SelectedIndex];

			short err = cfg.UpdateModuleConfig();
			if (err != 0)
			{
				statusBar.Text = "SetModuleConfig ==> Error Code=" + err.ToString();
				return;
			}
			if (cfg.Address != gIO.netAddress)
			{
				gIO.netAddress = cfg.Address;
				EventCenter.UpdateAddress(cfg.Address);
			}
			if (commChanged && !OfflineFlag)
			{
				// The module takes a new baud rate or checksum only after it restarts.
				MessageBox.Show(Var.communicationConfigInfo, "Setting");
				Close();
				return;
			}
			cfg.GetConfig();
			LoadConfig();
			LoadChannels();
		}

		private void btnClear_Click(object sender, EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		private void btnSaveEvent_Click(object sender, EventArgs e)
		{
			for (int i = 0; i < lstEvent.Items.Count; i++)
				Document.TLog(cfg.ID, lstEvent.Items[i].ToString());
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

		private void OnConfigEvent(int grade, string title, string message)
		{
			if (!activated) return;
			if (ckLogOption.Checked || grade != 0)
				lstEvent.Items.Add(title + "==>" + message);
			statusBar.Text = title + "==>" + message;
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

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.tabAI = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.lbAddress = new System.Windows.Forms.Label();
			this.txtAddress = new System.Windows.Forms.NumericUpDown();
			this.lbBaudrate = new System.Windows.Forms.Label();
			this.cboBaudrate = new System.Windows.Forms.ComboBox();
			this.lbChecksum = new System.Windows.Forms.Label();
			this.cboChecksum = new System.Windows.Forms.ComboBox();
			this.lbTypeCode = new System.Windows.Forms.Label();
			this.cboTypeCode = new System.Windows.Forms.ComboBox();
			this.lbDataFormat = new System.Windows.Forms.Label();
			this.cboDataFormat = new System.Windows.Forms.ComboBox();
			this.lbFilter = new System.Windows.Forms.Label();
			this.cboInputFilter = new System.Windows.Forms.ComboBox();
			this.lbFastMode = new System.Windows.Forms.Label();
			this.cboFastMode = new System.Windows.Forms.ComboBox();
			this.btnSetting = new System.Windows.Forms.Button();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.lvAI = new System.Windows.Forms.ListView();
			this.chChannel = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.chTypeCode = new System.Windows.Forms.ColumnHeader();
			this.lbChType = new System.Windows.Forms.Label();
			this.cboChType = new System.Windows.Forms.ComboBox();
			this.btnSetType = new System.Windows.Forms.Button();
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
			// tabAI
			// 
			this.tabAI.Controls.Add(this.tbAI);
			this.tabAI.Controls.Add(this.tbConfiguration);
			this.tabAI.Controls.Add(this.tbEvent);
			this.tabAI.Controls.Add(this.tbAbout);
			this.tabAI.Location = new System.Drawing.Point(2, 2);
			this.tabAI.Name = "tabAI";
			this.tabAI.SelectedIndex = 0;
			this.tabAI.Size = new System.Drawing.Size(620, 330);
			// 
			// tbAI
			// 
			this.tbAI.Controls.Add(this.lvAI);
			this.tbAI.Controls.Add(this.lbChType);
			this.tbAI.Controls.Add(this.cboChType);
			this.tbAI.Controls.Add(this.btnSetType);
			this.tbAI.Name = "tbAI";
			this.tbAI.Text = "AI";
			// 
			// lvAI
			// 
			this.lvAI.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chChannel, this.chValue, this.chTypeCode });
			this.lvAI.FullRowSelect = true;
			this.lvAI.HideSelection = false;
			this.lvAI.MultiSelect = false;
			this.lvAI.Location = new System.Drawing.Point(8, 8);
			this.lvAI.Name = "lvAI";
			this.lvAI.Size = new System.Drawing.Size(420, 285);
			this.lvAI.View = System.Windows.Forms.View.Details;
			this.chChannel.Text = "Channel";
			this.chChannel.Width = 70;
			this.chValue.Text = "Value";
			this.chValue.Width = 130;
			this.chTypeCode.Text = "Type Code";
			this.chTypeCode.Width = 200;
			// 
			// lbChType / cboChType / btnSetType
			// 
			this.lbChType.Location = new System.Drawing.Point(440, 8);
			this.lbChType.Name = "lbChType";
			this.lbChType.Size = new System.Drawing.Size(160, 18);
			this.lbChType.Text = "Type Code";
			this.cboChType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChType.Location = new System.Drawing.Point(440, 30);
			this.cboChType.Name = "cboChType";
			this.cboChType.Size = new System.Drawing.Size(165, 23);
			this.btnSetType.Location = new System.Drawing.Point(440, 62);
			this.btnSetType.Name = "btnSetType";
			this.btnSetType.Size = new System.Drawing.Size(100, 26);
			this.btnSetType.Text = "Set";
			this.btnSetType.Click += new System.EventHandler(this.btnSetType_Click);
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.lbAddress);
			this.tbConfiguration.Controls.Add(this.txtAddress);
			this.tbConfiguration.Controls.Add(this.lbBaudrate);
			this.tbConfiguration.Controls.Add(this.cboBaudrate);
			this.tbConfiguration.Controls.Add(this.lbChecksum);
			this.tbConfiguration.Controls.Add(this.cboChecksum);
			this.tbConfiguration.Controls.Add(this.lbTypeCode);
			this.tbConfiguration.Controls.Add(this.cboTypeCode);
			this.tbConfiguration.Controls.Add(this.lbDataFormat);
			this.tbConfiguration.Controls.Add(this.cboDataFormat);
			this.tbConfiguration.Controls.Add(this.lbFilter);
			this.tbConfiguration.Controls.Add(this.cboInputFilter);
			this.tbConfiguration.Controls.Add(this.lbFastMode);
			this.tbConfiguration.Controls.Add(this.cboFastMode);
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Text = "Configuration";
			this.lbAddress.Location = new System.Drawing.Point(10, 14);
			this.lbAddress.Name = "lbAddress";
			this.lbAddress.Size = new System.Drawing.Size(100, 18);
			this.lbAddress.Text = "Address";
			this.txtAddress.Location = new System.Drawing.Point(120, 10);
			this.txtAddress.Maximum = 255;
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(124, 23);
			this.lbBaudrate.Location = new System.Drawing.Point(10, 44);
			this.lbBaudrate.Name = "lbBaudrate";
			this.lbBaudrate.Size = new System.Drawing.Size(100, 18);
			this.lbBaudrate.Text = "Baud Rate";
			this.cboBaudrate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboBaudrate.Location = new System.Drawing.Point(120, 40);
			this.cboBaudrate.Name = "cboBaudrate";
			this.cboBaudrate.Size = new System.Drawing.Size(124, 23);
			this.lbChecksum.Location = new System.Drawing.Point(10, 74);
			this.lbChecksum.Name = "lbChecksum";
			this.lbChecksum.Size = new System.Drawing.Size(100, 18);
			this.lbChecksum.Text = "Checksum";
			this.cboChecksum.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboChecksum.Location = new System.Drawing.Point(120, 70);
			this.cboChecksum.Name = "cboChecksum";
			this.cboChecksum.Size = new System.Drawing.Size(124, 23);
			this.lbTypeCode.Location = new System.Drawing.Point(10, 104);
			this.lbTypeCode.Name = "lbTypeCode";
			this.lbTypeCode.Size = new System.Drawing.Size(100, 18);
			this.lbTypeCode.Text = "Type Code";
			this.cboTypeCode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboTypeCode.Location = new System.Drawing.Point(120, 100);
			this.cboTypeCode.Name = "cboTypeCode";
			this.cboTypeCode.Size = new System.Drawing.Size(180, 23);
			this.lbDataFormat.Location = new System.Drawing.Point(10, 134);
			this.lbDataFormat.Name = "lbDataFormat";
			this.lbDataFormat.Size = new System.Drawing.Size(100, 18);
			this.lbDataFormat.Text = "Data Format";
			this.cboDataFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboDataFormat.Location = new System.Drawing.Point(120, 130);
			this.cboDataFormat.Name = "cboDataFormat";
			this.cboDataFormat.Size = new System.Drawing.Size(180, 23);
			this.lbFilter.Location = new System.Drawing.Point(10, 164);
			this.lbFilter.Name = "lbFilter";
			this.lbFilter.Size = new System.Drawing.Size(100, 18);
			this.lbFilter.Text = "60/50 Hz";
			this.cboInputFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboInputFilter.Location = new System.Drawing.Point(120, 160);
			this.cboInputFilter.Name = "cboInputFilter";
			this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
			this.lbFastMode.Location = new System.Drawing.Point(10, 194);
			this.lbFastMode.Name = "lbFastMode";
			this.lbFastMode.Size = new System.Drawing.Size(100, 18);
			this.lbFastMode.Text = "Fast Mode";
			this.cboFastMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboFastMode.Location = new System.Drawing.Point(120, 190);
			this.cboFastMode.Name = "cboFastMode";
			this.cboFastMode.Size = new System.Drawing.Size(124, 23);
			this.btnSetting.Location = new System.Drawing.Point(120, 230);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(100, 26);
			this.btnSetting.Text = "Setting";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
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
			// UI_AI17
			// 
			this.ClientSize = new System.Drawing.Size(626, 390);
			this.Controls.Add(this.tabAI);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "UI_AI17";
			this.Text = "UI_AI17";
			this.Load += new System.EventHandler(this.UI_AI17_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_AI17_Closing);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
