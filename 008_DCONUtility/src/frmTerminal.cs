/*
 * Implements a Windows CE terminal form that sends one typed command over a serial port and shows
 * the reply, as a DCON text command or as a Modbus command typed as hex bytes. Load fills the
 * port, protocol, baud, checksum and format lists and checks whether the chosen port matches the
 * platform's port name; if so, serial settings are locked and commands go to a slot at address 0.
 * Send copies the combo choices into the shared io object, opens the port, runs IOAPI.doDCONCmd or
 * doModbusCmd and closes the port. EventCenter messages reach the form only while activated is
 * true, which Activated sets and Closing clears.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Threading;
using System.Runtime.InteropServices;

using LANNOTRA;


namespace DCON_Utility
{
	/// <summary>
	/// Summary description for frmTerminal.
	/// </summary>
	public class frmTerminal : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnClrCmd;
		private System.Windows.Forms.Label lbRec;
		private System.Windows.Forms.Label lbCmd;
		private System.Windows.Forms.TextBox txtRec;
		private System.Windows.Forms.ComboBox cboDefault;
		private System.Windows.Forms.Label lbSlot;
		private System.Windows.Forms.Button btnSendCmd;
		private System.Windows.Forms.ListBox lstCmd;
		private System.Windows.Forms.TextBox txtCmd;
		private System.Windows.Forms.Label lbTimeout;
		private System.Windows.Forms.Label lbParity;
		private System.Windows.Forms.Label lbChecksum;
		private System.Windows.Forms.Label lbBaudrate;
		private System.Windows.Forms.Label lbProtocol;
		private System.Windows.Forms.ComboBox cboChecksum;
		private System.Windows.Forms.ComboBox cboParity;
		private System.Windows.Forms.ComboBox cboProtocol;
		private System.Windows.Forms.ComboBox cboBaudrate;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnClrRec;
		private System.Windows.Forms.Label lbTimeUnit;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.ComboBox cboComport;
		private System.Windows.Forms.Label lbTest;
		private System.Windows.Forms.ComboBox cboTimeout;
		private System.Windows.Forms.ComboBox cboSlot;
		private Microsoft.WindowsCE.Forms.InputPanel inputPanel1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Passed to every command call; the Modbus path also stores the command text in its cmd.
		/// </summary>
		private CmdDebug p = new CmdDebug("");
		/// <summary>
		/// Shared command settings (interface, protocol, baud table index, framing, address, slot)
		/// filled by Send and by the port and quick-select handlers.
		/// </summary>
		private CIO io = new CIO();

		/// <summary>
		/// Receives the DCON reply text by ref from doDCONCmd.
		/// </summary>
		string recStr = string.Empty;
		/// <summary>
		/// Added to a zero-based cboSlot index to get the slot passed to Platform.ChangeToSlot: 0
		/// when OSPlatform is 1, 1 when it is 2 or 3, so index 0 becomes slot 1 there.
		/// </summary>
		byte slotOffset = 0;

		/// <summary>
		/// Gates event display and the port handler, so the port selection made during Load does
		/// not rerun the port setup.
		/// </summary>
		bool activated = false;

		/// <summary>
		/// Port number parsed from a "COMn" name, e.g. "COM3" gives 3; used for both uart_Open and
		/// uart_Close.
		/// </summary>
		short port = 1;
		/// <summary>
		/// Filled by ref by the command calls; readCnt is the number of reply bytes the Modbus path
		/// converts back to text.
		/// </summary>
		short readCnt, wT;
		short miniAA = 0, maxAA = 255;
		short useTimeout = 200;
		/// <summary>
		/// True when the selected port matches the platform's port name; Send then addresses a slot
		/// instead of reading the address from the command text.
		/// </summary>
		bool needChangeToSlot = false;

		public frmTerminal()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// Both events are static, so Dispose removes these handlers; removal with a new
			// delegate works because delegates compare equal by target and method.
			EventCenter.doConfigEvent+=new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent+=new EventCenter.ExceptionHandler(OnExceptionMessage);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				EventCenter.doConfigEvent-=new EventCenter.ConfigEventHandler(OnConfigEvent);
				EventCenter.ExceptionEvent-=new EventCenter.ExceptionHandler(OnExceptionMessage);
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTerminal));
			this.label1 = new System.Windows.Forms.Label();
			this.btnClrCmd = new System.Windows.Forms.Button();
			this.lbRec = new System.Windows.Forms.Label();
			this.lbCmd = new System.Windows.Forms.Label();
			this.txtRec = new System.Windows.Forms.TextBox();
			this.cboDefault = new System.Windows.Forms.ComboBox();
			this.lbSlot = new System.Windows.Forms.Label();
			this.btnSendCmd = new System.Windows.Forms.Button();
			this.lstCmd = new System.Windows.Forms.ListBox();
			this.txtCmd = new System.Windows.Forms.TextBox();
			this.lbTimeout = new System.Windows.Forms.Label();
			this.lbParity = new System.Windows.Forms.Label();
			this.lbChecksum = new System.Windows.Forms.Label();
			this.lbBaudrate = new System.Windows.Forms.Label();
			this.lbProtocol = new System.Windows.Forms.Label();
			this.cboChecksum = new System.Windows.Forms.ComboBox();
			this.cboParity = new System.Windows.Forms.ComboBox();
			this.cboProtocol = new System.Windows.Forms.ComboBox();
			this.cboBaudrate = new System.Windows.Forms.ComboBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnClrRec = new System.Windows.Forms.Button();
			this.lbTimeUnit = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cboComport = new System.Windows.Forms.ComboBox();
			this.lbTest = new System.Windows.Forms.Label();
			this.cboTimeout = new System.Windows.Forms.ComboBox();
			this.cboSlot = new System.Windows.Forms.ComboBox();
			this.inputPanel1 = new Microsoft.WindowsCE.Forms.InputPanel();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.label1.Location = new System.Drawing.Point(22, 380);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(101, 18);
			this.label1.Text = "Quick Select ";
			// 
			// btnClrCmd
			// 
			this.btnClrCmd.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btnClrCmd.Location = new System.Drawing.Point(3, 402);
			this.btnClrCmd.Name = "btnClrCmd";
			this.btnClrCmd.Size = new System.Drawing.Size(157, 28);
			this.btnClrCmd.TabIndex = 166;
			this.btnClrCmd.Text = "Clear command list";
			this.btnClrCmd.Click += new System.EventHandler(this.btnClrCmd_Click);
			// 
			// lbRec
			// 
			this.lbRec.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.lbRec.Location = new System.Drawing.Point(5, 171);
			this.lbRec.Name = "lbRec";
			this.lbRec.Size = new System.Drawing.Size(91, 18);
			this.lbRec.Text = "Response";
			// 
			// lbCmd
			// 
			this.lbCmd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.lbCmd.Location = new System.Drawing.Point(5, 146);
			this.lbCmd.Name = "lbCmd";
			this.lbCmd.Size = new System.Drawing.Size(91, 18);
			this.lbCmd.Text = "Command";
			// 
			// txtRec
			// 
			this.txtRec.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.txtRec.Location = new System.Drawing.Point(130, 171);
			this.txtRec.Name = "txtRec";
			this.txtRec.Size = new System.Drawing.Size(483, 24);
			this.txtRec.TabIndex = 165;
			// 
			// cboDefault
			// 
			this.cboDefault.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboDefault.Items.Add("Read Module Name");
			this.cboDefault.Items.Add("Read Module Firmware");
			this.cboDefault.Location = new System.Drawing.Point(302, 116);
			this.cboDefault.Name = "cboDefault";
			this.cboDefault.Size = new System.Drawing.Size(182, 26);
			this.cboDefault.TabIndex = 164;
			this.cboDefault.SelectedIndexChanged += new System.EventHandler(this.cboDefault_SelectedIndexChanged);
			// 
			// lbSlot
			// 
			this.lbSlot.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbSlot.Location = new System.Drawing.Point(305, 39);
			this.lbSlot.Name = "lbSlot";
			this.lbSlot.Size = new System.Drawing.Size(41, 17);
			this.lbSlot.Text = "Slot";
			// 
			// btnSendCmd
			// 
			this.btnSendCmd.Font = new System.Drawing.Font("Arial", 14F, System.Drawing.FontStyle.Bold);
			this.btnSendCmd.Location = new System.Drawing.Point(524, 74);
			this.btnSendCmd.Name = "btnSendCmd";
			this.btnSendCmd.Size = new System.Drawing.Size(80, 68);
			this.btnSendCmd.TabIndex = 162;
			this.btnSendCmd.Text = "Send";
			this.btnSendCmd.Click += new System.EventHandler(this.btnSendCmd_Click);
			// 
			// lstCmd
			// 
			this.lstCmd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.lstCmd.Location = new System.Drawing.Point(3, 198);
			this.lstCmd.Name = "lstCmd";
			this.lstCmd.Size = new System.Drawing.Size(157, 182);
			this.lstCmd.TabIndex = 161;
			this.lstCmd.SelectedIndexChanged += new System.EventHandler(this.lstCmd_SelectedIndexChanged);
			// 
			// txtCmd
			// 
			this.txtCmd.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.txtCmd.Location = new System.Drawing.Point(130, 146);
			this.txtCmd.Name = "txtCmd";
			this.txtCmd.Size = new System.Drawing.Size(483, 24);
			this.txtCmd.TabIndex = 160;
			this.txtCmd.GotFocus += new System.EventHandler(this.txtCmd_GotFocus);
			// 
			// lbTimeout
			// 
			this.lbTimeout.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbTimeout.Location = new System.Drawing.Point(302, 8);
			this.lbTimeout.Name = "lbTimeout";
			this.lbTimeout.Size = new System.Drawing.Size(70, 18);
			this.lbTimeout.Text = "Timeout";
			// 
			// lbParity
			// 
			this.lbParity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbParity.Location = new System.Drawing.Point(5, 118);
			this.lbParity.Name = "lbParity";
			this.lbParity.Size = new System.Drawing.Size(66, 19);
			this.lbParity.Text = "Format";
			// 
			// lbChecksum
			// 
			this.lbChecksum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbChecksum.Location = new System.Drawing.Point(5, 90);
			this.lbChecksum.Name = "lbChecksum";
			this.lbChecksum.Size = new System.Drawing.Size(91, 23);
			this.lbChecksum.Text = "Checksum";
			// 
			// lbBaudrate
			// 
			this.lbBaudrate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbBaudrate.Location = new System.Drawing.Point(5, 62);
			this.lbBaudrate.Name = "lbBaudrate";
			this.lbBaudrate.Size = new System.Drawing.Size(91, 21);
			this.lbBaudrate.Text = "Baud Rate";
			// 
			// lbProtocol
			// 
			this.lbProtocol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbProtocol.Location = new System.Drawing.Point(6, 35);
			this.lbProtocol.Name = "lbProtocol";
			this.lbProtocol.Size = new System.Drawing.Size(75, 25);
			this.lbProtocol.Text = "Protocol";
			// 
			// cboChecksum
			// 
			this.cboChecksum.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboChecksum.Location = new System.Drawing.Point(102, 88);
			this.cboChecksum.Name = "cboChecksum";
			this.cboChecksum.Size = new System.Drawing.Size(185, 26);
			this.cboChecksum.TabIndex = 158;
			// 
			// cboParity
			// 
			this.cboParity.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboParity.Location = new System.Drawing.Point(102, 116);
			this.cboParity.Name = "cboParity";
			this.cboParity.Size = new System.Drawing.Size(185, 26);
			this.cboParity.TabIndex = 157;
			// 
			// cboProtocol
			// 
			this.cboProtocol.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboProtocol.Location = new System.Drawing.Point(102, 31);
			this.cboProtocol.Name = "cboProtocol";
			this.cboProtocol.Size = new System.Drawing.Size(185, 26);
			this.cboProtocol.TabIndex = 156;
			this.cboProtocol.SelectedIndexChanged += new System.EventHandler(this.cboProtocol_SelectedIndexChanged);
			// 
			// cboBaudrate
			// 
			this.cboBaudrate.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboBaudrate.Location = new System.Drawing.Point(102, 60);
			this.cboBaudrate.Name = "cboBaudrate";
			this.cboBaudrate.Size = new System.Drawing.Size(185, 26);
			this.cboBaudrate.TabIndex = 155;
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btnSaveEvent.Location = new System.Drawing.Point(350, 404);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(263, 26);
			this.btnSaveEvent.TabIndex = 154;
			this.btnSaveEvent.Text = "Save results to path\\logger_report\\";
			this.btnSaveEvent.Click += new System.EventHandler(this.btnSaveEvent_Click);
			// 
			// lstEvent
			// 
			this.lstEvent.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Regular);
			this.lstEvent.Location = new System.Drawing.Point(166, 198);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(447, 200);
			this.lstEvent.TabIndex = 153;
			// 
			// btnClrRec
			// 
			this.btnClrRec.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.btnClrRec.Location = new System.Drawing.Point(166, 402);
			this.btnClrRec.Name = "btnClrRec";
			this.btnClrRec.Size = new System.Drawing.Size(178, 28);
			this.btnClrRec.TabIndex = 152;
			this.btnClrRec.Text = "Clear received result";
			this.btnClrRec.Click += new System.EventHandler(this.btnClrRec_Click);
			// 
			// lbTimeUnit
			// 
			this.lbTimeUnit.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbTimeUnit.Location = new System.Drawing.Point(473, 9);
			this.lbTimeUnit.Name = "lbTimeUnit";
			this.lbTimeUnit.Size = new System.Drawing.Size(29, 17);
			this.lbTimeUnit.Text = "ms";
			// 
			// label2
			// 
			this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.label2.Location = new System.Drawing.Point(5, 8);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(91, 21);
			this.label2.Text = "COM Port";
			// 
			// cboComport
			// 
			this.cboComport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.cboComport.Location = new System.Drawing.Point(102, 2);
			this.cboComport.Name = "cboComport";
			this.cboComport.Size = new System.Drawing.Size(185, 26);
			this.cboComport.TabIndex = 178;
			this.cboComport.SelectedIndexChanged += new System.EventHandler(this.cboComport_SelectedIndexChanged);
			// 
			// lbTest
			// 
			this.lbTest.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
			this.lbTest.Location = new System.Drawing.Point(334, 90);
			this.lbTest.Name = "lbTest";
			this.lbTest.Size = new System.Drawing.Size(96, 22);
			this.lbTest.Text = "Module Test";
			// 
			// cboTimeout
			// 
			this.cboTimeout.Items.Add("100");
			this.cboTimeout.Items.Add("200");
			this.cboTimeout.Items.Add("300");
			this.cboTimeout.Items.Add("500");
			this.cboTimeout.Items.Add("1000");
			this.cboTimeout.Items.Add("1500");
			this.cboTimeout.Items.Add("2000");
			this.cboTimeout.Items.Add("5000");
			this.cboTimeout.Location = new System.Drawing.Point(378, 8);
			this.cboTimeout.Name = "cboTimeout";
			this.cboTimeout.Size = new System.Drawing.Size(89, 23);
			this.cboTimeout.TabIndex = 190;
			// 
			// cboSlot
			// 
			this.cboSlot.Items.Add("100");
			this.cboSlot.Items.Add("200");
			this.cboSlot.Items.Add("300");
			this.cboSlot.Items.Add("500");
			this.cboSlot.Items.Add("1000");
			this.cboSlot.Items.Add("1500");
			this.cboSlot.Items.Add("2000");
			this.cboSlot.Items.Add("5000");
			this.cboSlot.Location = new System.Drawing.Point(378, 37);
			this.cboSlot.Name = "cboSlot";
			this.cboSlot.Size = new System.Drawing.Size(89, 23);
			this.cboSlot.TabIndex = 191;
			this.cboSlot.SelectedIndexChanged += new System.EventHandler(this.cboSlot_SelectedIndexChanged);
			// 
			// inputPanel1
			// 
			this.inputPanel1.Enabled = true;
			this.inputPanel1.EnabledChanged += new System.EventHandler(this.inputPanel1_EnabledChanged);
			// 
			// frmTerminal
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(616, 433);
			this.Controls.Add(this.cboSlot);
			this.Controls.Add(this.cboTimeout);
			this.Controls.Add(this.lbTest);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.cboComport);
			this.Controls.Add(this.lbTimeUnit);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.btnClrCmd);
			this.Controls.Add(this.lbRec);
			this.Controls.Add(this.lbCmd);
			this.Controls.Add(this.txtRec);
			this.Controls.Add(this.cboDefault);
			this.Controls.Add(this.lbSlot);
			this.Controls.Add(this.btnSendCmd);
			this.Controls.Add(this.lstCmd);
			this.Controls.Add(this.txtCmd);
			this.Controls.Add(this.lbTimeout);
			this.Controls.Add(this.lbParity);
			this.Controls.Add(this.lbChecksum);
			this.Controls.Add(this.lbBaudrate);
			this.Controls.Add(this.lbProtocol);
			this.Controls.Add(this.cboChecksum);
			this.Controls.Add(this.cboParity);
			this.Controls.Add(this.cboProtocol);
			this.Controls.Add(this.cboBaudrate);
			this.Controls.Add(this.btnSaveEvent);
			this.Controls.Add(this.lstEvent);
			this.Controls.Add(this.btnClrRec);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmTerminal";
			this.Text = "frmTerminal";
			this.Load += new System.EventHandler(this.frmTerminal_Load);
			this.Activated += new System.EventHandler(this.frmTerminal_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmTerminal_Closing);
			this.ResumeLayout(false);

		}
		#endregion

		private void frmTerminal_Load(object sender, System.EventArgs e)
		{
			SearchComportOption sop = Utility.sOption;

			port = sop.portNumber;
			useTimeout = sop.useTimeout;

			// Index 0 is the "100" ms entry.
			cboTimeout.SelectedIndex = 0;

			// Order matters: Send maps index 0 to protocol 0, index 1 to 1 and index 2 to 3.
			cboProtocol.Items.Add(Var.protocolStr[0]);
			cboProtocol.Items.Add(Var.protocolStr[1]);
			cboProtocol.Items.Add(Var.protocolStr[2]);

			io.netAddress = 1;

			int index = 0, select = -1;
			string sPort;

			sPort = "COM" + sop.portNumber;

			// Preselects the listed port whose name equals "COM" plus the saved number.
			foreach (string s in IOAPI.GetPortNames())
			{
				cboComport.Items.Add(s);
				if (s == sPort)
					select = index;
				index++;
			}


			// With no match, the first listed port is used and its number parsed from after "COM";
			// with an empty list select stays -1 and nothing is selected.
			if (select == -1 && cboComport.Items.Count > 0)
			{
				cboComport.SelectedIndex = 0;
				sPort = (string)cboComport.Items[0];
				port = Convert.ToInt16(sPort.Substring(3));
			}
			else
				cboComport.SelectedIndex = select;

			// Filled in reverse, so combo index i holds table entry 10 - i (index 0 is entry 10,
			// index 7 is entry 3); Send relies on this.
			for(int i=10;i>=3;i--)
				cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());

			cboChecksum.Items.Add(Var.checksumStr[0]);
			cboChecksum.Items.Add(Var.checksumStr[1]);

			// Four format entries; Send maps them to 8N1, 8N2, 8 bits with parity 2 and 8 bits
			// with parity 1.
			for(int i=0;i<4;i++)
				cboParity.Items.Add(Var.parityS[i] + "-" + Var.parityString[i]);

			cboProtocol.SelectedIndex = 0;
			cboBaudrate.SelectedIndex = 0;
			cboChecksum.SelectedIndex = 0;
			cboParity.SelectedIndex = 0;

			cboDefault.SelectedIndex = 0;

			string sRemoteCom = string.Empty;

            // For OSPlatform values above 3 sRemoteCom stays empty, so no port matches below.
            if (Utility.OSPlatform == 1)
            {
				slotOffset = 0;
				sRemoteCom = "COM0";
            }
            else if (Utility.OSPlatform == 2)
            {
				sRemoteCom = "COM1";
				slotOffset = 1;
            }
			else if(Utility.OSPlatform == 3)
			{
				sRemoteCom = "COM1";
				slotOffset = 1;
			}

			// Matching port: address 0, serial settings locked, one slot entry per
			// Platform.GetSlotCount labelled with the offset, and default command "$00M".
			if (Utility.OSPlatform > 0 && sPort == sRemoteCom)
			{
				io.netAddress = 0;

				lbSlot.Text = "Slot";

				cboParity.Enabled = false;
				cboBaudrate.Enabled = false;
				cboChecksum.Enabled = false;
				cboProtocol.Enabled = false;

				cboSlot.Items.Clear();

			for (int i = 0; i < Platform.GetSlotCount(); i++)
                    cboSlot.Items.Add("Slot " + (i + slotOffset).ToString());

				cboSlot.SelectedIndex = 0;
				cboSlot.Enabled = true;

				needChangeToSlot = true;

				txtCmd.Text = "$00M";
			}
            else
			{
				// Any other port: address 1, settings editable, slot list cleared of selection and
				// disabled.
				io.netAddress = 1;

				cboParity.Enabled = true;
				cboBaudrate.Enabled = true;
				cboChecksum.Enabled = true;
				cboProtocol.Enabled = true;

				cboSlot.SelectedIndex = -1;
				cboSlot.Enabled = false;

				needChangeToSlot = false;
				txtCmd.Text = "$01M";
			}
		}


		private void OnExceptionMessage(string exceptionSource,string msg)
		{

			if(activated==true)
			{
				// MessageBox.Show takes text then caption, so the source is the text and msg the
				// caption.
				MessageBox.Show(exceptionSource,msg);
			}
		}

		private void OnConfigEvent(int grade,string title,string message)
		{

			if(activated==true)
			{

				// Grades 0, 4 and 1 all append "title==>message"; other grades are ignored.
				switch(grade)
				{
					case 0:
					case 4:
						lstEvent.Items.Add(title+	"==>" + message);
						break;

					case 1:
						lstEvent.Items.Add(title+	"==>" + message);
						break;

				}
				// Lets the list repaint while a long operation is still running on the UI thread.
				Application.DoEvents();
			}
		}


		private void btnSendCmd_Click(object sender, System.EventArgs e)
		{
			// Hides the soft input panel that txtCmd_GotFocus shows.
			inputPanel1.Enabled = false;
			if(txtCmd.Text == string.Empty) return;

			short err = -1;


			io.useInterface = 0;

			io.useTimeout = Convert.ToInt16(cboTimeout.Text);
			io.useProtocol = 0;

			if (cboProtocol.SelectedIndex == 0)
				io.useProtocol = 0;
			else if (cboProtocol.SelectedIndex == 1)
				io.useProtocol = 1;
			else
				io.useProtocol = 3;

			// Checksum index used as is: 0 or 1.
			io.useChecksum = (short)cboChecksum.SelectedIndex;

			// Reverses the baud list order; io.useBaudrate stores the table index, not the rate.
			int baudrate = Var.BaudRateSelection[10 - cboBaudrate.SelectedIndex];
			io.useBaudrate = 10 - cboBaudrate.SelectedIndex;

			if (cboParity.SelectedIndex == 0)
			{
				io.useDataBit = 8;
                io.useParity = 0;
                io.useStopBit = 1;
			}
			else if (cboParity.SelectedIndex == 1)
			{
                io.useDataBit = 8;
                io.useParity = 0;
                io.useStopBit = 2;
			}
			else if (cboParity.SelectedIndex == 2)
			{
				io.useDataBit = 8;
                io.useParity = 2;
                io.useStopBit = 1;
			}
			else if (cboParity.SelectedIndex == 3)
			{
                io.useDataBit = 8;
                io.useParity = 1;
                io.useStopBit = 1;
			}



			// Added to history before the port opens, so failed sends are also listed.
			lstCmd.Items.Add(txtCmd.Text);
			io.usePort = port;

			// A non-zero return skips sending and leaves txtRec unchanged; the port is still
			// closed at the end.
			if(IOAPI.uart_Open(port, baudrate, (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit)==0)
			{
				string sDebug = "port={0},baud={1},data={2},parity={3},stop={4},timeout ={5},checksum={6}";
				string.Format(sDebug,port,baudrate,(byte)io.useDataBit,(byte)io.useParity,(byte)io.useStopBit,io.useTimeout,io.useChecksum);

				if (cboProtocol.SelectedIndex == 0)
				{
                    try
                    {	
						// Slot mode uses address 0 and slot index plus offset; otherwise the two
						// hex characters after the first one give the address, e.g. "$1AM" gives
						// 26, and text shorter than three characters throws into the catch.
						if(needChangeToSlot)
						{
							io.netAddress = 0;
							io.slotLocate = (byte)(cboSlot.SelectedIndex + slotOffset);
						}
						else
						{
						io.slotLocate=-1;
						io.netAddress = Convert.ToByte(txtCmd.Text.Substring(1, 2), 16);
						}

                    }
                    catch (Exception x)
                    {
						EventCenter.Raise("Command String Format Error", x.Message);
                        IOAPI.uart_Close(port);
                        return;
                    }

					// slotLocate -1 (non-slot mode) skips switching slots.
					if(io.slotLocate>=0)
						Platform.ChangeToSlot((byte)io.slotLocate);


					err = IOAPI.doDCONCmd(io, p, ref readCnt, txtCmd.Text, ref recStr, ref wT);


					// Codes 0 and 12 show the reply text; any other code indexes Var.ErrorCodeStr.
					if (err == 0 || err == 12)
							txtRec.Text = recStr;
					else
						txtRec.Text = Var.ErrorCodeStr[err];
						
				}
				else
				{
                    byte[] aryCmd;

					try
					{
						// The first parsed byte is taken as the Modbus address.
						aryCmd = Modbus.ModbusStrToByte(txtCmd.Text);

						p.cmd = txtCmd.Text;

					}
					catch (Exception x)
					{
						EventCenter.Raise("Command String Format Error", x.Message);
						IOAPI.uart_Close(port);
						return;
					}

					// Reply buffer; readCnt bytes of it are converted back to text.
					byte[] rec = new byte[1024];

					io.netAddress = aryCmd[0];

					err = IOAPI.doModbusCmd(io, p,(short)aryCmd.Length, aryCmd, ref readCnt, rec, ref wT);


					// Codes 0 and 13 show the reply bytes; others show the error string.
					if (err == 0 || err == 13)
                        txtRec.Text = Modbus.ModbusByteToStr(rec, readCnt);
                    else
                        txtRec.Text = Var.ErrorCodeStr[err];
						
				}
			}
			IOAPI.uart_Close(port);
		}

		private void cboDefault_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            try
            {
				if(needChangeToSlot)
				{
					io.netAddress = 0;
				}
				else
				{
				io.netAddress = 1;
				}
					
            }
            catch (Exception x)
            {
				EventCenter.Raise("Command String Format Error", x.Message);
                return;
            }

            // Builds the quick command from the address, e.g. address 1 gives "$01M" or "01 46
            // 00", and "$01F" or "01 46 20".
            switch (cboDefault.SelectedIndex)
			{
				case 0:
                    if (cboProtocol.SelectedIndex == 0)
                        txtCmd.Text = string.Format("${0:X2}M", io.netAddress);
                    else
                        txtCmd.Text = string.Format("{0:X2} 46 00", io.netAddress);
					break;

				case 1:
                    if (cboProtocol.SelectedIndex == 0)
                        txtCmd.Text = string.Format("${0:X2}F", io.netAddress);
                    else
                        txtCmd.Text = string.Format("{0:X2} 46 20", io.netAddress);
					break;
			}
		}

		private void cboDefault_Click(object sender, System.EventArgs e)
		{
		}

		private void btnClrCmd_Click(object sender, System.EventArgs e)
		{
			lstCmd.Items.Clear();
		}

		private void btnClrRec_Click(object sender, System.EventArgs e)
		{
			lstEvent.Items.Clear();
		}

		private void btnSaveEvent_Click(object sender, System.EventArgs e)
		{

			try
			{
				for(int i=0;i<lstEvent.Items.Count;i++)
				{
					Document.TLog("Command_Line_Result",lstEvent.Items[i].ToString());
				}
			}
			catch(Exception x)
			{

				EventCenter.Raise(x.Message, "Exception at Command Line Result");

			}
		}

		/// <summary>
		/// The checksum choice applies only to protocol index 0.
		/// </summary>
		private void cboProtocol_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if (cboProtocol.SelectedIndex == 0)
			{
				cboChecksum.Enabled = true;
			}
			else
			{
				cboChecksum.Enabled = false;
			}
						
		}

		/// <summary>
		/// cboSlot is disabled before the activated check, so during Load this handler only
		/// disables it and Load re-enables it afterwards when needed.
		/// </summary>
		private void cboComport_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int slot = 0;
			cboSlot.Enabled = false;
			if (activated == true)
			{
				string sPort = (string)cboComport.Items[cboComport.SelectedIndex];
				port = Convert.ToInt16(sPort.Substring(3));

				// Resets every serial choice to its first entry before the port check.
				cboProtocol.SelectedIndex = 0;
				cboParity.SelectedIndex = 0;
				cboBaudrate.SelectedIndex = 0;
				cboChecksum.SelectedIndex = 0;

				string sRemoteCom = string.Empty;

				if (Utility.OSPlatform == 1)
				{
					slotOffset = 0;
					sRemoteCom = "COM0";
				}
				else if (Utility.OSPlatform == 2)
				{
					sRemoteCom = "COM1";
					slotOffset = 1;
				}
				else if(Utility.OSPlatform == 3)
				{
					sRemoteCom = "COM1";
					slotOffset = 1;
				}

				// Repeats Load's platform port check for the newly chosen port.
				if (Utility.OSPlatform > 0 && (string)cboComport.Items[cboComport.SelectedIndex] == sRemoteCom)
				{
					io.netAddress = 0;

					lbSlot.Text = "Slot";
					cboSlot.Enabled = true;

					cboSlot.Items.Clear();

					slot = Platform.GetSlotCount();

				for (int i = 0; i < slot; i++)
					cboSlot.Items.Add("Slot " + (i + slotOffset).ToString());

					cboSlot.SelectedIndex = 0;

					cboParity.Enabled = false;
					cboBaudrate.Enabled = false;
					cboChecksum.Enabled = false;
					cboProtocol.Enabled = false;

					txtCmd.Text = "$00M";
					needChangeToSlot = true;
				}
				else
				{
					// slotLocate -1 makes Send skip Platform.ChangeToSlot.
					cboSlot.SelectedIndex = -1;
					io.netAddress = 1;
					io.slotLocate=-1;
					cboParity.Enabled = true;
					cboBaudrate.Enabled = true;
					cboChecksum.Enabled = true;
					cboProtocol.Enabled = true;

					if (cboProtocol.SelectedIndex == 0)
						txtCmd.Text = "$01M";
					else
						txtCmd.Text = "01 46 00";

					needChangeToSlot = false;
				}
			}
		}

		private void lstCmd_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// SelectedIndex is -1 after the list is cleared.
			if (lstCmd.SelectedIndex < 0) return;
			txtCmd.Text = lstCmd.Items[lstCmd.SelectedIndex].ToString();
		}

		private void frmTerminal_Activated(object sender, System.EventArgs e)
		{
			activated=true;
		}

		private void frmTerminal_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Cleared first so events raised while closing are no longer shown.
			activated = false;
			IOAPI.uart_Close(port);
		}

		private void cboSlot_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index is -1 when the slot list is cleared or deselected for a non-platform port.
			if (cboSlot.SelectedIndex < 0) return;
			Platform.ChangeToSlot((byte)(cboSlot.SelectedIndex+ slotOffset));
		}

		private void inputPanel1_EnabledChanged(object sender, System.EventArgs e)
		{
		
		}

		private void txtCmd_GotFocus(object sender, System.EventArgs e)
		{
			// Shows the soft input panel for typing; Send hides it again.
			inputPanel1.Enabled = true;
		}

	}
}
