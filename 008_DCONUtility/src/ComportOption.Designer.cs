namespace DCON_Utility
{
    partial class ComportOption
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ComportOption));
            this.tabOption = new System.Windows.Forms.TabControl();
            this.tbBaud = new System.Windows.Forms.TabPage();
            this.baud3 = new System.Windows.Forms.CheckBox();
            this.baud4 = new System.Windows.Forms.CheckBox();
            this.baud5 = new System.Windows.Forms.CheckBox();
            this.baud6 = new System.Windows.Forms.CheckBox();
            this.baud7 = new System.Windows.Forms.CheckBox();
            this.baud8 = new System.Windows.Forms.CheckBox();
            this.baud9 = new System.Windows.Forms.CheckBox();
            this.baud10 = new System.Windows.Forms.CheckBox();
            this.tbProtocol = new System.Windows.Forms.TabPage();
            this.ascii = new System.Windows.Forms.CheckBox();
            this.rtu = new System.Windows.Forms.CheckBox();
            this.dcon = new System.Windows.Forms.CheckBox();
            this.tbChecksum = new System.Windows.Forms.TabPage();
            this.check1 = new System.Windows.Forms.CheckBox();
            this.check0 = new System.Windows.Forms.CheckBox();
            this.tbParity = new System.Windows.Forms.TabPage();
            this.o81 = new System.Windows.Forms.RadioButton();
            this.e81 = new System.Windows.Forms.RadioButton();
            this.n82 = new System.Windows.Forms.RadioButton();
            this.n81 = new System.Windows.Forms.RadioButton();
            this.tbRTS = new System.Windows.Forms.TabPage();
            this.rts0 = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.cboComport = new System.Windows.Forms.ComboBox();
            this.txtTimeout = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabOption.SuspendLayout();
            this.tbBaud.SuspendLayout();
            this.tbProtocol.SuspendLayout();
            this.tbChecksum.SuspendLayout();
            this.tbParity.SuspendLayout();
            this.tbRTS.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabOption
            // 
            this.tabOption.Controls.Add(this.tbBaud);
            this.tabOption.Controls.Add(this.tbProtocol);
            this.tabOption.Controls.Add(this.tbChecksum);
            this.tabOption.Controls.Add(this.tbParity);
            this.tabOption.Controls.Add(this.tbRTS);
            this.tabOption.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.tabOption.Location = new System.Drawing.Point(5, 64);
            this.tabOption.Name = "tabOption";
            this.tabOption.SelectedIndex = 0;
            this.tabOption.Size = new System.Drawing.Size(495, 142);
            this.tabOption.TabIndex = 0;
            // 
            // tbBaud
            // 
            this.tbBaud.Controls.Add(this.baud3);
            this.tbBaud.Controls.Add(this.baud4);
            this.tbBaud.Controls.Add(this.baud5);
            this.tbBaud.Controls.Add(this.baud6);
            this.tbBaud.Controls.Add(this.baud7);
            this.tbBaud.Controls.Add(this.baud8);
            this.tbBaud.Controls.Add(this.baud9);
            this.tbBaud.Controls.Add(this.baud10);
            this.tbBaud.Location = new System.Drawing.Point(4, 28);
            this.tbBaud.Name = "tbBaud";
            this.tbBaud.Size = new System.Drawing.Size(487, 110);
            this.tbBaud.Text = "Baud Rate";
            // 
            // baud3
            // 
            this.baud3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud3.Location = new System.Drawing.Point(310, 38);
            this.baud3.Name = "baud3";
            this.baud3.Size = new System.Drawing.Size(76, 16);
            this.baud3.TabIndex = 34;
            this.baud3.Text = "1200";
            // 
            // baud4
            // 
            this.baud4.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud4.Location = new System.Drawing.Point(217, 38);
            this.baud4.Name = "baud4";
            this.baud4.Size = new System.Drawing.Size(78, 16);
            this.baud4.TabIndex = 33;
            this.baud4.Text = "2400";
            // 
            // baud5
            // 
            this.baud5.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud5.Location = new System.Drawing.Point(120, 38);
            this.baud5.Name = "baud5";
            this.baud5.Size = new System.Drawing.Size(86, 16);
            this.baud5.TabIndex = 32;
            this.baud5.Text = "4800";
            // 
            // baud6
            // 
            this.baud6.Checked = true;
            this.baud6.CheckState = System.Windows.Forms.CheckState.Checked;
            this.baud6.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud6.Location = new System.Drawing.Point(25, 38);
            this.baud6.Name = "baud6";
            this.baud6.Size = new System.Drawing.Size(89, 16);
            this.baud6.TabIndex = 31;
            this.baud6.Text = "9600";
            // 
            // baud7
            // 
            this.baud7.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud7.Location = new System.Drawing.Point(310, 16);
            this.baud7.Name = "baud7";
            this.baud7.Size = new System.Drawing.Size(89, 16);
            this.baud7.TabIndex = 30;
            this.baud7.Text = "19200";
            // 
            // baud8
            // 
            this.baud8.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud8.Location = new System.Drawing.Point(217, 16);
            this.baud8.Name = "baud8";
            this.baud8.Size = new System.Drawing.Size(78, 16);
            this.baud8.TabIndex = 29;
            this.baud8.Text = "38400";
            // 
            // baud9
            // 
            this.baud9.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud9.Location = new System.Drawing.Point(120, 16);
            this.baud9.Name = "baud9";
            this.baud9.Size = new System.Drawing.Size(86, 16);
            this.baud9.TabIndex = 28;
            this.baud9.Text = "57600";
            // 
            // baud10
            // 
            this.baud10.Checked = true;
            this.baud10.CheckState = System.Windows.Forms.CheckState.Checked;
            this.baud10.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.baud10.Location = new System.Drawing.Point(25, 16);
            this.baud10.Name = "baud10";
            this.baud10.Size = new System.Drawing.Size(89, 16);
            this.baud10.TabIndex = 27;
            this.baud10.Text = "115200";
            // 
            // tbProtocol
            // 
            this.tbProtocol.Controls.Add(this.ascii);
            this.tbProtocol.Controls.Add(this.rtu);
            this.tbProtocol.Controls.Add(this.dcon);
            this.tbProtocol.Location = new System.Drawing.Point(4, 28);
            this.tbProtocol.Name = "tbProtocol";
            this.tbProtocol.Size = new System.Drawing.Size(487, 110);
            this.tbProtocol.Text = "Protocol";
            // 
            // ascii
            // 
            this.ascii.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.ascii.Location = new System.Drawing.Point(299, 28);
            this.ascii.Name = "ascii";
            this.ascii.Size = new System.Drawing.Size(144, 16);
            this.ascii.TabIndex = 9;
            this.ascii.Text = "Modbus ASCII";
            // 
            // rtu
            // 
            this.rtu.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rtu.Location = new System.Drawing.Point(148, 28);
            this.rtu.Name = "rtu";
            this.rtu.Size = new System.Drawing.Size(132, 16);
            this.rtu.TabIndex = 8;
            this.rtu.Text = "Modbus RTU";
            // 
            // dcon
            // 
            this.dcon.Checked = true;
            this.dcon.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dcon.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.dcon.Location = new System.Drawing.Point(41, 28);
            this.dcon.Name = "dcon";
            this.dcon.Size = new System.Drawing.Size(87, 16);
            this.dcon.TabIndex = 7;
            this.dcon.Text = "DCON";
            // 
            // tbChecksum
            // 
            this.tbChecksum.Controls.Add(this.check1);
            this.tbChecksum.Controls.Add(this.check0);
            this.tbChecksum.Location = new System.Drawing.Point(4, 28);
            this.tbChecksum.Name = "tbChecksum";
            this.tbChecksum.Size = new System.Drawing.Size(487, 110);
            this.tbChecksum.Text = "Checksum";
            // 
            // check1
            // 
            this.check1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.check1.Location = new System.Drawing.Point(266, 33);
            this.check1.Name = "check1";
            this.check1.Size = new System.Drawing.Size(180, 16);
            this.check1.TabIndex = 6;
            this.check1.Text = "Checksum Enabled";
            // 
            // check0
            // 
            this.check0.Checked = true;
            this.check0.CheckState = System.Windows.Forms.CheckState.Checked;
            this.check0.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.check0.Location = new System.Drawing.Point(39, 33);
            this.check0.Name = "check0";
            this.check0.Size = new System.Drawing.Size(175, 16);
            this.check0.TabIndex = 5;
            this.check0.Text = "Checksum Disabled";
            // 
            // tbParity
            // 
            this.tbParity.Controls.Add(this.o81);
            this.tbParity.Controls.Add(this.e81);
            this.tbParity.Controls.Add(this.n82);
            this.tbParity.Controls.Add(this.n81);
            this.tbParity.Location = new System.Drawing.Point(4, 28);
            this.tbParity.Name = "tbParity";
            this.tbParity.Size = new System.Drawing.Size(487, 110);
            this.tbParity.Text = "Format";
            // 
            // o81
            // 
            this.o81.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.o81.Location = new System.Drawing.Point(348, 26);
            this.o81.Name = "o81";
            this.o81.Size = new System.Drawing.Size(75, 16);
            this.o81.TabIndex = 20;
            this.o81.TabStop = false;
            this.o81.Text = "O,8,1";
            // 
            // e81
            // 
            this.e81.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.e81.Location = new System.Drawing.Point(249, 26);
            this.e81.Name = "e81";
            this.e81.Size = new System.Drawing.Size(64, 16);
            this.e81.TabIndex = 19;
            this.e81.TabStop = false;
            this.e81.Text = "E,8,1";
            // 
            // n82
            // 
            this.n82.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.n82.Location = new System.Drawing.Point(151, 26);
            this.n82.Name = "n82";
            this.n82.Size = new System.Drawing.Size(72, 16);
            this.n82.TabIndex = 18;
            this.n82.TabStop = false;
            this.n82.Text = "N,8,2";
            // 
            // n81
            // 
            this.n81.Checked = true;
            this.n81.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.n81.Location = new System.Drawing.Point(33, 26);
            this.n81.Name = "n81";
            this.n81.Size = new System.Drawing.Size(78, 16);
            this.n81.TabIndex = 17;
            this.n81.TabStop = false;
            this.n81.Text = "N,8,1";
            // 
            // tbRTS
            // 
            this.tbRTS.Controls.Add(this.rts0);
            this.tbRTS.Location = new System.Drawing.Point(4, 28);
            this.tbRTS.Name = "tbRTS";
            this.tbRTS.Size = new System.Drawing.Size(487, 110);
            this.tbRTS.Text = "RTS for RS-485 ";
            // 
            // rts0
            // 
            this.rts0.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.rts0.Location = new System.Drawing.Point(125, 39);
            this.rts0.Name = "rts0";
            this.rts0.Size = new System.Drawing.Size(188, 16);
            this.rts0.TabIndex = 5;
            this.rts0.Text = "RTS_Control_Toggle";
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnCancel.Location = new System.Drawing.Point(134, 212);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(73, 33);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.btnOK.Location = new System.Drawing.Point(24, 212);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 33);
            this.btnOK.TabIndex = 9;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label3.Location = new System.Drawing.Point(248, -2);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 21);
            this.label3.Text = " Timeout";
            // 
            // label2
            // 
            this.label2.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label2.Location = new System.Drawing.Point(24, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 21);
            this.label2.Text = "COM Port";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboComport
            // 
            this.cboComport.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.cboComport.Location = new System.Drawing.Point(5, 22);
            this.cboComport.Name = "cboComport";
            this.cboComport.Size = new System.Drawing.Size(200, 26);
            this.cboComport.TabIndex = 18;
            // 
            // txtTimeout
            // 
            this.txtTimeout.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtTimeout.Location = new System.Drawing.Point(248, 22);
            this.txtTimeout.Name = "txtTimeout";
            this.txtTimeout.Size = new System.Drawing.Size(79, 26);
            this.txtTimeout.TabIndex = 16;
            this.txtTimeout.Text = "200";
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.label1.Location = new System.Drawing.Point(333, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 19);
            this.label1.Text = "ms";
            // 
            // ComportOption
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(509, 259);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboComport);
            this.Controls.Add(this.txtTimeout);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.tabOption);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ComportOption";
            this.Text = "COM Port Option";
            this.Load += new System.EventHandler(this.ComportOption_Load);
            this.tabOption.ResumeLayout(false);
            this.tbBaud.ResumeLayout(false);
            this.tbProtocol.ResumeLayout(false);
            this.tbChecksum.ResumeLayout(false);
            this.tbParity.ResumeLayout(false);
            this.tbRTS.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tabOption;
        private System.Windows.Forms.TabPage tbBaud;
        private System.Windows.Forms.TabPage tbChecksum;
        private System.Windows.Forms.TabPage tbProtocol;
        private System.Windows.Forms.TabPage tbParity;
        private System.Windows.Forms.TabPage tbRTS;
        private System.Windows.Forms.CheckBox baud3;
        private System.Windows.Forms.CheckBox baud4;
        private System.Windows.Forms.CheckBox baud5;
        private System.Windows.Forms.CheckBox baud6;
        private System.Windows.Forms.CheckBox baud7;
        private System.Windows.Forms.CheckBox baud8;
        private System.Windows.Forms.CheckBox baud9;
        private System.Windows.Forms.CheckBox baud10;
        private System.Windows.Forms.CheckBox ascii;
        private System.Windows.Forms.CheckBox rtu;
        private System.Windows.Forms.CheckBox dcon;
        private System.Windows.Forms.CheckBox check1;
        private System.Windows.Forms.CheckBox check0;
        private System.Windows.Forms.CheckBox rts0;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cboComport;
        private System.Windows.Forms.TextBox txtTimeout;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton o81;
        private System.Windows.Forms.RadioButton e81;
        private System.Windows.Forms.RadioButton n82;
        private System.Windows.Forms.RadioButton n81;
    }
}
