/*
 * Builds a Windows Forms control for reading and writing analog-input alarm settings on a module
 * reached through a CIO object. The constructor sizes the limit arrays from the module ID. InitUI
 * then lays out a high/low text box pair per channel and one alarm-mode combo box, and
 * GetAlarmDIOStatus and GetAlarmConfig fill them from the device. Pressing Set Alarm checks the
 * inputs, sends the mode and then the limits through AIProtocol, and rereads both so the screen
 * shows what the device holds.
 */
namespace LANNOTRA
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Reflection;

	public class aiAlarmCtrl : System.Windows.Forms.UserControl {
		/// <summary>
		/// Shared I/O object; the ID, AICh and every AIProtocol call go through it.
		/// </summary>
		private CIO gIO;
		System.Windows.Forms.TextBox[] txtHLimit;
		System.Windows.Forms.TextBox[] txtLLimit;
		System.Windows.Forms.ComboBox[]	cboAlarmMode;
		public float[] alarmHiLimit;
		public float[] alarmLoLimit;

		public string assemName = string.Empty;
		public string assemVer = string.Empty;
		public string protoVer = string.Empty;

		bool OffLineFlag = false;

		private System.Windows.Forms.Label lbAlarmMode;
		private System.Windows.Forms.Label lbLowAlarm;
		private System.Windows.Forms.Label lbHighAlarm;
		private System.Windows.Forms.Button btnSetAlarm;
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// One entry per channel, used as the type argument in limit writes and, when scaling, as
		/// an index into Var.gMEnginSize.
		/// </summary>
		byte[] channelTypeCode;

		public aiAlarmCtrl(CIO io, bool ifOffline, byte[] chTypeCode) {
			//取得所屬class名稱&組件版本
			Assembly myAssembly = Assembly.GetExecutingAssembly();
			AssemblyName myAssemblyName = myAssembly.GetName();

			this.assemName = myAssemblyName.Name;
			this.assemVer = myAssemblyName.Version.ToString();

			InitializeComponent();
			gIO = io;
			OffLineFlag = ifOffline;
			channelTypeCode = chTypeCode;

			// This local ID shadows the ID property inside the constructor and holds a
			// four-character model code: "87016" gives characters 1 to 4, "7016", while an ID not
			// starting with "87" keeps its first four characters.
			string ID, strID = string.Empty;
			if (this.ID.Substring(0, 2) == "87") {
				strID = this.ID.Substring(1, 4);
			}
			else {
				strID = this.ID.Substring(0, 4);
			}

			ID = strID;
			// 7002 and 2002 get one limit pair per AI channel, while 7011, 7012, 7014 and 7016
			// share a single pair; each case has exactly one mode combo box.
			switch (ID) 
			{
				case "7002" :
				case "2002" :
					txtHLimit	= new System.Windows.Forms.TextBox[AICh];
					txtLLimit	= new System.Windows.Forms.TextBox[AICh];
					alarmHiLimit = new float[AICh];
					alarmLoLimit = new float[AICh];
					cboAlarmMode = new System.Windows.Forms.ComboBox[1];
					break;
				case "7011" :
				case "7012" :
				case "7014" :
				case "7016" :
					txtHLimit	= new System.Windows.Forms.TextBox[1];
					txtLLimit	= new System.Windows.Forms.TextBox[1];
					alarmHiLimit = new float[1];
					alarmLoLimit = new float[1];
					cboAlarmMode = new System.Windows.Forms.ComboBox[1];
					break;
			}
			// InitUI must create the text boxes and combo box before the two reads below write
			// into them.
			InitUI();
			GetAlarmDIOStatus();
			GetAlarmConfig();
		}

		private void InitUI() {

			// Rows start 5 pixels below the header labels and are x pixels apart, so with x = 30
			// channel 2 sits at y + 60.
			int y = this.lbHighAlarm.Top + this.lbHighAlarm.Height + 5;
			int x = 35;
			int row = (AICh/2);
			int col = 20;

			if (AICh <= 10) row = AICh;
			else row = AICh / 2;

			if (AICh == 10 || AICh == 20) x = 30;
			else x = 30;

			// Each channel's high box goes under lbHighAlarm and its low box under lbLowAlarm, on
			// the same row.
			for (int i=0; i < AICh; i++) {
				//high limit
				col = this.lbHighAlarm.Left;
				txtHLimit[i] = new TextBox();
				txtHLimit[i].Width = this.lbHighAlarm.Width;
				txtHLimit[i].Height = 22;
				txtHLimit[i].Name = "txtHiLimit" + i.ToString();
				txtHLimit[i].Text = "0";
				txtHLimit[i].ForeColor = Color.Black;
				txtHLimit[i].BackColor = Color.White;
				txtHLimit[i].Location = new Point(col, y + (i)*x);
				this.Controls.Add(txtHLimit[i]);

				//low limit
				col = this.lbLowAlarm.Left;
				txtLLimit[i] = new TextBox();
				txtLLimit[i].Width = this.lbLowAlarm.Width;
				txtLLimit[i].Height = 22;
				txtLLimit[i].Name = "txtLoLimit" + i.ToString();
				txtLLimit[i].Text = "0";
				txtLLimit[i].ForeColor = Color.Black;
				txtLLimit[i].BackColor = Color.White;
				txtLLimit[i].Location = new Point(col, y + (i)*x);
				this.Controls.Add(txtLLimit[i]);
			}

			//alarm mode
			cboAlarmMode[0] = new ComboBox();
			cboAlarmMode[0].Width = this.lbAlarmMode.Width-5;

			this.Controls.Add(cboAlarmMode[0]);

			// For 7002 and 2002 the mode label, combo box and button stack beside the low-limit
			// column on rows 1, 2 and 3, so these use txtLLimit[3]; other modules place them in
			// one row.
			if (ID == "7002" || ID == "2002") {
				this.lbAlarmMode.Location = new Point(txtLLimit[1].Left + txtLLimit[1].Width + 5, txtLLimit[1].Top);
				this.cboAlarmMode[0].Location = new Point(lbAlarmMode.Left+5, txtLLimit[2].Top);
				this.btnSetAlarm.Location = new Point(lbAlarmMode.Left, txtLLimit[3].Top);
			}
			else {
				this.lbAlarmMode.Location = new Point(lbLowAlarm.Left + lbLowAlarm.Width + 5, lbLowAlarm.Top);
				this.cboAlarmMode[0].Location = new Point(txtLLimit[0].Left + txtLLimit[0].Width + 5, txtLLimit[0].Top);
				this.btnSetAlarm.Location = new Point(cboAlarmMode[0].Left + cboAlarmMode[0].Width + 5, cboAlarmMode[0].Top);

			}

			// Item order is a contract: indexes 0, 1 and 2 map to "D", "M" and "L" in
			// btnSetAlarm_Click and to the Mode value read back in GetAlarmDIOStatus.
			cboAlarmMode[0].Items.Add("Disable");
			cboAlarmMode[0].Items.Add("Momentary");
			cboAlarmMode[0].Items.Add("Latch");

			// The control is sized to just enclose the Set Alarm button.
			this.Width = this.btnSetAlarm.Left + this.btnSetAlarm.Width + 5;
			this.Height = this.btnSetAlarm.Top + btnSetAlarm.Height + 10;

		}

		public string		ID		{ get {return gIO.module.ID;	} }
		public short		DOCh	{ get {return gIO.module.doCh;	} }
		public short		DICh	{ get {return gIO.module.diCh;	} }
		/// <summary>
		/// 87016 and 7016 report one AI channel here whatever the module's aiCh is, matching their
		/// single limit pair.
		/// </summary>
		public short		AICh	{ get {
			if (ID == "87016" || ID == "7016")
				return 1;
				else
				return gIO.module.aiCh;
		} }

		/// <summary>
		/// The new codes take effect at the next Set Alarm press; nothing is reread.
		/// </summary>
		public void UpdateUseTypeCode(byte[] chType) {
			channelTypeCode = chType;
		}
		
		//button click event
		#region button action click
		
		private void btnSetAlarm_Click(object sender, System.EventArgs e)
		{
			float HLimit = 0f, LLimit = 0f;
			short mode = 0, rcode = -1;
			string[] Mode = {"D", "M", "L"};

			CmdDebug db = new CmdDebug("");

			// With nothing selected the index is -1 and no command is sent.
			mode = (short)cboAlarmMode[0].SelectedIndex;
			if (mode < 0)
				return;

			float chk;
			// Every high and low box must parse as a float before any command goes out; one bad
			// entry stops the whole write without a message.
			for (int j = 0; j < txtHLimit.Length; j++)
				if (!float.TryParse(txtHLimit[j].Text, out chk) || !float.TryParse(txtLLimit[j].Text, out chk))
					return;


			// Mode 0 disables the alarm; otherwise Mode[mode] sends "M" for momentary or "L" for
			// latch.
			if (mode == 0) {
				db = new CmdDebug("DisableAI_Alarm");
				rcode = AIProtocol.DisableAI_Alarm(gIO, ref db, 0, -1);
			} else {
				db = new CmdDebug("EnableSimpleAI_Alarm");
				rcode = AIProtocol.EnableSimpleAI_Alarm(gIO, ref db, Mode[mode]);
			}

			if (ID == "7002" || ID == "2002") {

				for (short i=0; i < AICh; i++) {
					// When useProtocol is above zero, each typed limit is multiplied by the factor
					// for that channel's type code; with a factor of 1000, an entry of 2.5 is sent
					// as 2500.
					if (gIO.useProtocol > 0) {
						HLimit = Convert.ToSingle(txtHLimit[i].Text) * Var.gMEnginSize[channelTypeCode[i]];
						LLimit = Convert.ToSingle(txtLLimit[i].Text) * Var.gMEnginSize[channelTypeCode[i]];
					}
					else {
						HLimit = Convert.ToSingle(txtHLimit[i].Text);
						LLimit = Convert.ToSingle(txtLLimit[i].Text);
					}

					db = new CmdDebug("Set_Low_AlarmLimit");
					// The fourth argument picks the limit: 1 writes the high limit and 0 the low,
					// the same codes GetSimpleAI_AlarmLimit reads with.
					rcode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref db, i, channelTypeCode[i], 1, HLimit);

					rcode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref db, i, channelTypeCode[i], 0, LLimit);
				}
			} else {
				HLimit = Convert.ToSingle(txtHLimit[0].Text);
				LLimit = Convert.ToSingle(txtLLimit[0].Text);

				db = new CmdDebug("Set_Low_AlarmLimit");
				// Single-pair modules use channel -1, the first type code and no scaling, writing
				// low before high.
				rcode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref db, -1, channelTypeCode[0], 0, LLimit);

				db = new CmdDebug("Set_High_AlarmLimit");
				rcode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref db, -1, channelTypeCode[0], 1, HLimit);
			}

			// Rereading replaces the boxes with the device's values, so a write the device did not
			// keep shows up at once.
			GetAlarmDIOStatus();
			GetAlarmConfig();
		}
		
		#endregion
		//end of button click event

		//get/display value
		#region get/display value

		public short GetAlarmConfig() {

			// A failed read leaves its box unchanged, and only the last read's code is returned.
			short rcode = 0;
			float Data1 = 0f, Data2 = 0f;
			CmdDebug db = new CmdDebug("");

			if (ID == "7002" || ID == "2002") {
				for (short i=0; i < AICh; i++) {
					db = new CmdDebug("Get_Low_AlarmLimit_" + i);
					rcode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref db, i, 0, ref Data1);
					if (rcode == 0) txtLLimit[i].Text = Data1.ToString();

					db = new CmdDebug("Get_High_AlarmLimit_" + i);
					rcode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref db, i, 1, ref Data2);
					if (rcode == 0) txtHLimit[i].Text = Data2.ToString();
				}
			} else {

				db = new CmdDebug("Get_Low_AlarmLimit");
				rcode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref db, -1, 0, ref Data1);
				if (rcode == 0) txtLLimit[0].Text = Data1.ToString();

				db = new CmdDebug("Get_High_AlarmLimit");
				rcode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref db, -1, 1, ref Data2);
				if (rcode == 0) txtHLimit[0].Text = Data2.ToString();

			}

			return rcode;

		}

		/// <summary>
		/// The mode read back becomes the combo index directly, so it has to lie in 0 to 2.
		/// </summary>
		public short GetAlarmDIOStatus() {
			short	rcode		= 0;
			short	Mode		= 0;
			short	HLedStatus	= 0;
			short	LLedStatus	= 0;

			CmdDebug db = new CmdDebug("GetAlarmStatus_DIO");

			rcode = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref db, ref Mode, ref HLedStatus, ref LLedStatus);
			if (rcode == 0)
				cboAlarmMode[0].SelectedIndex = Mode;

			return rcode;
		}
		
		#endregion
		//end of get/display value region
		protected override void Dispose( bool disposing ) {
			// Disposes designer components only on an explicit Dispose, not from the finalizer.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// 設計工具支援所需的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
			this.lbAlarmMode = new System.Windows.Forms.Label();
			this.lbLowAlarm = new System.Windows.Forms.Label();
			this.lbHighAlarm = new System.Windows.Forms.Label();
			this.btnSetAlarm = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lbAlarmMode
			// 
			this.lbAlarmMode.Location = new System.Drawing.Point(252, 10);
			this.lbAlarmMode.Name = "lbAlarmMode";
			this.lbAlarmMode.Size = new System.Drawing.Size(83, 20);
			this.lbAlarmMode.Text = "Alarm Mode";
			this.lbAlarmMode.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbLowAlarm
			// 
			this.lbLowAlarm.Location = new System.Drawing.Point(135, 10);
			this.lbLowAlarm.Name = "lbLowAlarm";
			this.lbLowAlarm.Size = new System.Drawing.Size(104, 20);
			this.lbLowAlarm.Text = "Low Alarm Limit";
			this.lbLowAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// lbHighAlarm
			// 
			this.lbHighAlarm.Location = new System.Drawing.Point(20, 10);
			this.lbHighAlarm.Name = "lbHighAlarm";
			this.lbHighAlarm.Size = new System.Drawing.Size(108, 20);
			this.lbHighAlarm.Text = "High Alarm Limit";
			this.lbHighAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// btnSetAlarm
			// 
			this.btnSetAlarm.Location = new System.Drawing.Point(265, 106);
			this.btnSetAlarm.Name = "btnSetAlarm";
			this.btnSetAlarm.Size = new System.Drawing.Size(79, 23);
			this.btnSetAlarm.TabIndex = 66;
			this.btnSetAlarm.Text = "Set Alarm";
			this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
			// 
			// aiAlarmCtrl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.Controls.Add(this.lbAlarmMode);
			this.Controls.Add(this.lbLowAlarm);
			this.Controls.Add(this.lbHighAlarm);
			this.Controls.Add(this.btnSetAlarm);
			this.Name = "aiAlarmCtrl";
			this.Size = new System.Drawing.Size(358, 141);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
