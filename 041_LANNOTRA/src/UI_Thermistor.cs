/*
 * Shows a thermistor module's analog channels in a list view and edits each channel's low and high
 * alarm through one Config_Thermistor object. Load reads the configuration and alarm settings,
 * builds one row per channel, and then starts a 500 ms timer that refreshes only the temperature
 * column. Selecting a row copies that channel's alarms into the editors. Set Alarm writes the
 * edited values into cfg's alarm arrays, sends them with UpdateAIAlarm, then rereads the settings
 * and rebuilds the rows. The activated flag, set at the end of Load and cleared on closing, gates
 * the timer and both EventCenter handlers.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// The screen of the Thermistor plug-in: each channel's temperature and type code, and its
	/// low and high alarm (mode, limit, alarm DO), all through Config_Thermistor.
	/// </summary>
	public class UI_Thermistor : Form
	{
		#region Fields and init

		/// <summary>
		/// Static, so every UI_Thermistor shares it, and a new instance replaces it for all of
		/// them.
		/// </summary>
		private static CIO gIO;
		private Config_Thermistor cfg;
		public string assemName = string.Empty;
		public string assemVer = string.Empty;

		private bool activated = false;
		private bool OfflineFlag = false;
		/// <summary>
		/// Each mode combo's index maps straight to this array in both directions, in ShowAlarm and
		/// btnSetAlarm_Click, so reordering the array changes what each stored mode means.
		/// </summary>
		private static readonly string[] alarmModes = { "D", "M", "L" };

		private System.Windows.Forms.TabControl tabThermistor;
		private System.Windows.Forms.TabPage tbAI;
		private System.Windows.Forms.ListView lvAI;
		private System.Windows.Forms.ColumnHeader chChannel;
		private System.Windows.Forms.ColumnHeader chValue;
		private System.Windows.Forms.ColumnHeader chTypeCode;
		private System.Windows.Forms.ColumnHeader chLoAlarm;
		private System.Windows.Forms.ColumnHeader chHiAlarm;
		private System.Windows.Forms.Label lbLoAlarm;
		private System.Windows.Forms.ComboBox cboLoMode;
		private System.Windows.Forms.TextBox txtLoLimit;
		private System.Windows.Forms.ComboBox cboLoDO;
		private System.Windows.Forms.Label lbHiAlarm;
		private System.Windows.Forms.ComboBox cboHiMode;
		private System.Windows.Forms.TextBox txtHiLimit;
		private System.Windows.Forms.ComboBox cboHiDO;
		private System.Windows.Forms.Button btnSetAlarm;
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

		public UI_Thermistor(CIO io, bool ifOffline)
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

			// cfg must exist before the DO combos are filled, because their length comes from
			// cfg.DOCh.
			cfg = new Config_Thermistor(gIO, OfflineFlag);
			foreach (string mode in alarmModes)
			{
				cboLoMode.Items.Add(mode);
				cboHiMode.Items.Add(mode);
			}
			// "-" sits at index 0, so a combo index is the DO channel plus one; for example "DO 2"
			// is at index 3.
			cboLoDO.Items.Add("-");
			cboHiDO.Items.Add("-");
			for (int i = 0; i < cfg.DOCh; i++)
			{
				cboLoDO.Items.Add("DO " + i.ToString());
				cboHiDO.Items.Add("DO " + i.ToString());
			}
		}

		private void UI_Thermistor_Load(object sender, EventArgs e)
		{
			try
			{
				lstAbout.Items.Add(cfg.assemName + ".dll Version :" + cfg.assemVer);
				lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
				lstAbout.Items.Add("Protocol.dll Version :" + cfg.protoVer);

				uint channelStatus = 0;
				cfg.GetConfig();
				cfg.GetChannelStatus(ref channelStatus, new byte[cfg.AICh]);
				// LoadChannels reads the alarm arrays, so it runs after GetAlarmConfig.
				cfg.GetAlarmConfig();
				LoadChannels();
			}
			catch (Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at FormLoad");
			}
			// The firmware value is shown as four uppercase hex digits.
			this.Text = cfg.ID + " Firmware[" + String.Format("{0:X4}", cfg.Firmware) + "]";
			activated = true;
			tmrMonitor.Enabled = true;
		}

		/// <summary>One row per channel: type code and alarm settings; temperatures follow from the monitor.</summary>
		private void LoadChannels()
		{
			// The selected row, or row 0, is remembered across the rebuild and reselected if it
			// still exists; reselecting raises SelectedIndexChanged, which refreshes the alarm
			// editors.
			int selected = lvAI.SelectedIndices.Count > 0 ? lvAI.SelectedIndices[0] : 0;
			lvAI.Items.Clear();
			for (short i = 0; i < cfg.AICh; i++)
			{
				byte t = 0;
				cfg.GetChTypeCode(i, ref t);
				ListViewItem item = new ListViewItem("AI " + i.ToString());
				// The temperature cell starts empty and is filled by UpdateAI.
				item.SubItems.Add(string.Empty);
				item.SubItems.Add("[" + Utility.Hex(t, 2) + "] " + Var.gsRangeCode[t]);
				item.SubItems.Add(AlarmText(cfg.loAlarmStruct[i]));
				item.SubItems.Add(AlarmText(cfg.hiAlarmStruct[i]));
				lvAI.Items.Add(item);
			}
			if (selected < lvAI.Items.Count) lvAI.Items[selected].Selected = true;
		}

		private static string AlarmText(AI_AlarmStruc alarm)
		{
			// For example, mode "M" with limit 30 gives "M 30" when alarmDOCh is -1, and "M 30
			// DO1" when it is 1.
			string text = alarm.alarmMode + " " + alarm.alarmLimit.ToString();
			if (alarm.alarmDOCh >= 0) text += " DO" + alarm.alarmDOCh.ToString();
			return text;
		}

		/// <summary>Reads every channel's temperature once.</summary>
		private void UpdateAI()
		{
			// Bounded by the row count rather than cfg.AICh, so it covers exactly the rows
			// LoadChannels built.
			for (short i = 0; i < lvAI.Items.Count; i++)
			{
				float f = 0;
				short h = 0;
				short err = cfg.ReadAI(i, ref f, ref h);
				// When err is 0, DataFormat 2 shows the raw value h through Utility.Hex and any
				// other format shows f to two decimals; a nonzero err shows its code and its
				// Var.ErrorCodeStr entry.
				lvAI.Items[i].SubItems[1].Text = err == 0
					? (cfg.DataFormat == 2 ? Utility.Hex(h, 4) : f.ToString("0.00"))
					: "Error " + err.ToString() + " (" + Var.ErrorCodeStr[err] + ")";
			}
		}

		private void tmrMonitor_Tick(object sender, EventArgs e)
		{
			// The timer is stopped during the tick so that reads cannot overlap; it is re-armed
			// only if the tick succeeds and the form is still activated.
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

		private void UI_Thermistor_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			tmrMonitor.Enabled = false;
			activated = false;
			EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
		}

		#endregion

		#region Actions of Controls

		private void lvAI_SelectedIndexChanged(object sender, EventArgs e)
		{
			// With no selection the editors keep their previous values.
			if (lvAI.SelectedIndices.Count == 0) return;
			int ch = lvAI.SelectedIndices[0];
			ShowAlarm(cfg.loAlarmStruct[ch], cboLoMode, txtLoLimit, cboLoDO);
			ShowAlarm(cfg.hiAlarmStruct[ch], cboHiMode, txtHiLimit, cboHiDO);
		}

		private static void ShowAlarm(AI_AlarmStruc alarm, ComboBox mode, TextBox limit, ComboBox doCh)
		{
			// An unknown mode gives IndexOf -1, which Math.Max turns into 0. A DO channel of -1
			// selects "-", 1 selects "DO 1" at index 2, and a channel beyond the list also falls
			// back to "-".
			mode.SelectedIndex = Math.Max(Array.IndexOf(alarmModes, alarm.alarmMode), 0);
			limit.Text = alarm.alarmLimit.ToString();
			doCh.SelectedIndex = alarm.alarmDOCh + 1 < doCh.Items.Count ? alarm.alarmDOCh + 1 : 0;
		}

		private void btnSetAlarm_Click(object sender, EventArgs e)
		{
			if (lvAI.SelectedIndices.Count == 0) return;
			int ch = lvAI.SelectedIndices[0];
			try
			{
				cfg.loAlarmStruct[ch].alarmMode = alarmModes[cboLoMode.SelectedIndex];
				// A limit that Convert.ToSingle cannot parse stops here with a status message, and
				// nothing is sent to the module.
				cfg.loAlarmStruct[ch].alarmLimit = Convert.ToSingle(txtLoLimit.Text);
				// Subtracting one undoes the "-" offset, so "-" gives -1 and "DO 0" gives 0.
				cfg.loAlarmStruct[ch].alarmDOCh = (short)(cboLoDO.SelectedIndex - 1);
				cfg.hiAlarmStruct[ch].alarmMode = alarmModes[cboHiMode.SelectedIndex];
				cfg.hiAlarmStruct[ch].alarmLimit = Convert.ToSingle(txtHiLimit.Text);
				cfg.hiAlarmStruct[ch].alarmDOCh = (short)(cboHiDO.SelectedIndex - 1);
			}
			catch (FormatException)
			{
				statusBar.Text = "Alarm limit is not a number";
				return;
			}
			// On an error the code goes to the status bar, but the reread and rebuild still run,
			// so the rows show what cfg reads back.
			short err = cfg.UpdateAIAlarm();
			if (err != 0) statusBar.Text = "SetAlarm ==> Error Code=" + err.ToString();
			cfg.GetAlarmConfig();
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

		/// <summary>
		/// Grade 0 is logged only when "Log every command" is checked, and every other grade is
		/// always logged; the status bar shows the latest event either way.
		/// </summary>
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
			this.tabThermistor = new System.Windows.Forms.TabControl();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.lvAI = new System.Windows.Forms.ListView();
			this.chChannel = new System.Windows.Forms.ColumnHeader();
			this.chValue = new System.Windows.Forms.ColumnHeader();
			this.chTypeCode = new System.Windows.Forms.ColumnHeader();
			this.chLoAlarm = new System.Windows.Forms.ColumnHeader();
			this.chHiAlarm = new System.Windows.Forms.ColumnHeader();
			this.lbLoAlarm = new System.Windows.Forms.Label();
			this.cboLoMode = new System.Windows.Forms.ComboBox();
			this.txtLoLimit = new System.Windows.Forms.TextBox();
			this.cboLoDO = new System.Windows.Forms.ComboBox();
			this.lbHiAlarm = new System.Windows.Forms.Label();
			this.cboHiMode = new System.Windows.Forms.ComboBox();
			this.txtHiLimit = new System.Windows.Forms.TextBox();
			this.cboHiDO = new System.Windows.Forms.ComboBox();
			this.btnSetAlarm = new System.Windows.Forms.Button();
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
			// tabThermistor
			// 
			this.tabThermistor.Controls.Add(this.tbAI);
			this.tabThermistor.Controls.Add(this.tbEvent);
			this.tabThermistor.Controls.Add(this.tbAbout);
			this.tabThermistor.Location = new System.Drawing.Point(2, 2);
			this.tabThermistor.Name = "tabThermistor";
			this.tabThermistor.SelectedIndex = 0;
			this.tabThermistor.Size = new System.Drawing.Size(620, 330);
			// 
			// tbAI
			// 
			this.tbAI.Controls.Add(this.lvAI);
			this.tbAI.Controls.Add(this.lbLoAlarm);
			this.tbAI.Controls.Add(this.cboLoMode);
			this.tbAI.Controls.Add(this.txtLoLimit);
			this.tbAI.Controls.Add(this.cboLoDO);
			this.tbAI.Controls.Add(this.lbHiAlarm);
			this.tbAI.Controls.Add(this.cboHiMode);
			this.tbAI.Controls.Add(this.txtHiLimit);
			this.tbAI.Controls.Add(this.cboHiDO);
			this.tbAI.Controls.Add(this.btnSetAlarm);
			this.tbAI.Name = "tbAI";
			this.tbAI.Text = "AI / Alarm";
			// 
			// lvAI
			// 
			this.lvAI.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.chChannel, this.chValue, this.chTypeCode, this.chLoAlarm, this.chHiAlarm });
			this.lvAI.FullRowSelect = true;
			this.lvAI.HideSelection = false;
			this.lvAI.MultiSelect = false;
			this.lvAI.Location = new System.Drawing.Point(8, 8);
			this.lvAI.Name = "lvAI";
			this.lvAI.Size = new System.Drawing.Size(596, 220);
			this.lvAI.View = System.Windows.Forms.View.Details;
			this.lvAI.SelectedIndexChanged += new System.EventHandler(this.lvAI_SelectedIndexChanged);
			this.chChannel.Text = "Channel";
			this.chChannel.Width = 60;
			this.chValue.Text = "Temperature";
			this.chValue.Width = 90;
			this.chTypeCode.Text = "Type Code";
			this.chTypeCode.Width = 220;
			this.chLoAlarm.Text = "Low Alarm";
			this.chLoAlarm.Width = 105;
			this.chHiAlarm.Text = "High Alarm";
			this.chHiAlarm.Width = 105;
			// 
			// alarm editors
			// 
			this.lbLoAlarm.Location = new System.Drawing.Point(8, 240);
			this.lbLoAlarm.Name = "lbLoAlarm";
			this.lbLoAlarm.Size = new System.Drawing.Size(80, 18);
			this.lbLoAlarm.Text = "Low Alarm";
			this.cboLoMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLoMode.Location = new System.Drawing.Point(90, 236);
			this.cboLoMode.Name = "cboLoMode";
			this.cboLoMode.Size = new System.Drawing.Size(50, 23);
			this.txtLoLimit.Location = new System.Drawing.Point(146, 236);
			this.txtLoLimit.Name = "txtLoLimit";
			this.txtLoLimit.Size = new System.Drawing.Size(80, 23);
			this.cboLoDO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboLoDO.Location = new System.Drawing.Point(232, 236);
			this.cboLoDO.Name = "cboLoDO";
			this.cboLoDO.Size = new System.Drawing.Size(70, 23);
			this.lbHiAlarm.Location = new System.Drawing.Point(8, 270);
			this.lbHiAlarm.Name = "lbHiAlarm";
			this.lbHiAlarm.Size = new System.Drawing.Size(80, 18);
			this.lbHiAlarm.Text = "High Alarm";
			this.cboHiMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHiMode.Location = new System.Drawing.Point(90, 266);
			this.cboHiMode.Name = "cboHiMode";
			this.cboHiMode.Size = new System.Drawing.Size(50, 23);
			this.txtHiLimit.Location = new System.Drawing.Point(146, 266);
			this.txtHiLimit.Name = "txtHiLimit";
			this.txtHiLimit.Size = new System.Drawing.Size(80, 23);
			this.cboHiDO.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboHiDO.Location = new System.Drawing.Point(232, 266);
			this.cboHiDO.Name = "cboHiDO";
			this.cboHiDO.Size = new System.Drawing.Size(70, 23);
			this.btnSetAlarm.Location = new System.Drawing.Point(320, 264);
			this.btnSetAlarm.Name = "btnSetAlarm";
			this.btnSetAlarm.Size = new System.Drawing.Size(100, 26);
			this.btnSetAlarm.Text = "Set Alarm";
			this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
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
			// UI_Thermistor
			// 
			this.ClientSize = new System.Drawing.Size(626, 390);
			this.Controls.Add(this.tabThermistor);
			this.Controls.Add(this.btnExit);
			this.Controls.Add(this.statusBar);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "UI_Thermistor";
			this.Text = "UI_Thermistor";
			this.Load += new System.EventHandler(this.UI_Thermistor_Load);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.UI_Thermistor_Closing);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
