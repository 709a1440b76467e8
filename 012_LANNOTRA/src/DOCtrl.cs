/*
 * A user control that shows one checkbox per digital output channel of the module behind a CIO
 * object, and reads and writes those outputs through DIOProtocol. The constructor builds the
 * checkbox grid from the channel count. Each UpdateDO call then loads the live outputs, the
 * power-on values or the safe values into the boxes, depending on which radio button is checked. A
 * checkbox click in live mode writes that channel, and the two buttons store the current doBit
 * pattern as the power-on or safe value. doBit is the shared per-channel state: live reads replace
 * it, and clicks and the two buttons consume it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class DOCtrl : UserControl
    {
        /// <summary>
        /// Filled from the executing assembly's name and version in the constructor.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        private bool OffLineFlag = false;
        /// <summary>
        /// Output bit mask used in place of hardware, where bit i is channel i. InitDO seeds it
        /// from the power-on value, and UpdateDO reads it when OffLineFlag is set.
        /// </summary>
        private uint OffLineDO = 0;

        public DOCtrl(CIO io, bool ifOffline)
        {
            //for get assembly version & name
            System.Reflection.Assembly asse = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName asseName = asse.GetName();
            assemName = asseName.Name;
            assemVer = asseName.Version.ToString();

            InitializeComponent();

            //init DO 
            onColor = Color.Red;
            onForeColor = Color.DimGray;
            offColor = Color.FromArgb(64, 0, 0);
            offForeColor = Color.LightGray;

            // gIO must be assigned before the arrays are sized, because DOCh reads the channel
            // count through gIO.module.
            gIO = io;
            OffLineFlag = ifOffline;
            btnDO = new CheckBox[DOCh];
            doBit = new byte[DOCh];
            InitDO();
        }
        #region Private constants and variables
        private IContainer components = null;
        private Label lbDOStatus;
        private RadioButton rdo_SA;
        private RadioButton rdo_PO;
        private RadioButton rdo_DO;
        private Button btnSafeValue;
        private Button btnPowerOn;
        #endregion
        #region Class Variables
        private CIO gIO;
        private CheckBox[] btnDO;
        private byte[] doBit;
        Color offColor;
        Color onColor;
        Color offForeColor;
        Color onForeColor;
        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
    
        #region Windows Form Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbDOStatus = new System.Windows.Forms.Label();
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbDOStatus
            // 
            this.lbDOStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDOStatus.Location = new System.Drawing.Point(15, 17);
            this.lbDOStatus.Name = "lbDOStatus";
            this.lbDOStatus.Size = new System.Drawing.Size(93, 23);
            this.lbDOStatus.Text = "DO Status";
            // 
            // rdo_SA
            // 
            this.rdo_SA.Location = new System.Drawing.Point(130, 201);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 80;
            this.rdo_SA.Text = "Read Safe Value";
            // 
            // rdo_PO
            // 
            this.rdo_PO.Location = new System.Drawing.Point(132, 183);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 79;
            this.rdo_PO.Text = "Read Power ON Value";
            // 
            // rdo_DO
            // 
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(132, 162);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 78;
            this.rdo_DO.Text = "Read DO";
            // 
            // btnSafeValue
            // 
            this.btnSafeValue.Location = new System.Drawing.Point(15, 198);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSafeValue.TabIndex = 77;
            this.btnSafeValue.Text = "Set Safe Value";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSafeValue_Click);
            // 
            // btnPowerOn
            // 
            this.btnPowerOn.Location = new System.Drawing.Point(15, 162);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnPowerOn.TabIndex = 76;
            this.btnPowerOn.Text = "Set Power On";
            this.btnPowerOn.Click += new System.EventHandler(this.btnPowerOn_Click);
            // 
            // DOCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbDOStatus);
            this.Controls.Add(this.rdo_SA);
            this.Controls.Add(this.rdo_PO);
            this.Controls.Add(this.rdo_DO);
            this.Controls.Add(this.btnSafeValue);
            this.Controls.Add(this.btnPowerOn);
            this.Name = "DOCtrl";
            this.Size = new System.Drawing.Size(546, 245);
            this.ResumeLayout(false);

        }
        #endregion 

        #region Private methods
        
        /// <summary>
        /// Builds one checkbox per channel, then places the buttons, radio buttons and the
        /// control's own size relative to the last checkbox row.
        /// </summary>
        private void InitDO()
        {
            try
            {
                int initX = 20;
                int initW = 45;
                int initSpace = 15;
                int initH = 22;
                int initDO = 28;

                btnDO = new CheckBox[DOCh];
                for (int i = 0; i < DOCh; i++)
                {
                    btnDO[i] = new CheckBox();
                    btnDO[i].Width = initW;
                    btnDO[i].Height = initH;
                    btnDO[i].Name = "DO" + i.ToString();
                    btnDO[i].Text = ((int)i).ToString();
                    btnDO[i].Tag = i;
                    btnDO[i].ForeColor = Color.Black;
                    // Eight boxes per row, 60 pixels apart, with rows 30 pixels apart below the
                    // label. For example, i = 10 lands at x = 20 + 2*60 = 140 and y = 30 + 17 + 30
                    // = 77, since the label's top is 17.
                    btnDO[i].Location = new Point(initX + (i % 8) * (btnDO[i].Width + initSpace), 30 + lbDOStatus.Top + (i / 8) * 30);
                    btnDO[i].Click += new EventHandler(DOButtonHandler);
                    this.Controls.Add(btnDO[i]);
                }
                // The buttons sit 60 pixels below the last row, so the layout grows with the
                // channel count.
                btnPowerOn.Location = new Point(btnDO[0].Left, btnDO[DOCh - 1].Top + 60);
                btnSafeValue.Location = new Point(btnDO[0].Left, btnPowerOn.Top + 40);
                rdo_DO.Location = new Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                rdo_PO.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 25);
                rdo_SA.Location = new Point(rdo_DO.Left, btnPowerOn.Top + 50);

                //set groupbox & form's width & height
                this.Height = rdo_SA.Top + rdo_SA.Height + 10;
                // With 16 channels, the last box's left is 20 + 7*60 = 440, so the width is 440 +
                // 45 + 10 = 495.
                this.Width = btnDO[DOCh - 1].Left + btnDO[DOCh - 1].Width + 10;

                // In offline mode, the simulated outputs start from the module's stored power-on
                // pattern.
                if (OffLineFlag)
                {
                    short err = 0;
                    uint powerOnStatus = 0, DISafeStatus = 0;
                    byte[] bPO = new byte[DOCh];
                    CmdDebug cmd1 = new CmdDebug("GetDOPowerON");
                    err = DIOProtocol.GetDOPowerON(gIO, ref cmd1, ref powerOnStatus, bPO);
                    OffLineDO = powerOnStatus;
                }
            }
            catch (Exception exp)
            {
                // Failures are reported through EventCenter.Raise and do not propagate out of the
                // constructor.
                EventCenter.Raise(exp.Message, "Init DO failed ");
            }
        }
        private void DOButtonHandler(object sender, EventArgs e)
        {
            short IsSuccess = 0, err = 0;
            CmdDebug cmd1 = new CmdDebug("");

            // Only live mode writes. In the power-on or safe views a click just toggles the box,
            // and the next successful read overwrites it.
            if (rdo_DO.Checked)
            {
                short ch = 0;
                cmd1.ModuleName = gIO.module.ID;
                cmd1.DIOType = IODeviceType.DO.ToString();
                cmd1.DIOCh = -1;
                cmd1.IsShowMsg = gIO.ShowMessage;
                cmd1.CommunicationType = "NONE";
                cmd1 = new CmdDebug("DO_" + ((CheckBox)sender).Tag.ToString());
                uint channels = 0;
                // Tag holds the channel index set in InitDO, so it selects both the checkbox and
                // its doBit slot.
                ch = short.Parse(((CheckBox)sender).Tag.ToString());
                if (btnDO[ch].Checked)
                    doBit[ch] = 1;
                else
                    doBit[ch] = 0;
                // Depending on useProtocol, the code either writes the single bit or rebuilds and
                // writes the whole mask.
                if (gIO.useProtocol > 0)
                    err = DIOProtocol.WriteDOBit(gIO, ref cmd1, ch, doBit[ch]);
                else
                {
                    // Packs doBit into a mask with channel i at bit i. For example, doBit {1,0,1}
                    // gives 1 + 4 = 5.
                    for (int i = 0; i < DOCh; i++)
                        channels += (uint)(doBit[i] << i);
                    // When offline, the mask only updates OffLineDO, which UpdateDO later reads
                    // back.
                    if (!gIO.isOffline)
                        err = DIOProtocol.WriteDO(gIO, ref cmd1, channels);
                    else                                //offline test
                        OffLineDO = channels;
                }
            }
        }

        /// <summary>
        /// Refreshes the checkboxes from whichever source the radio buttons select. The two set
        /// buttons stay enabled only in live mode, so the power-on or safe values cannot be
        /// rewritten while they are being shown.
        /// </summary>
        public void UpdateDO()
        {
            short err = 0;
            uint DOStatus = 0, DISafeStatus = 0, powerOnStatus = 0;
            CmdDebug cmd1 = new CmdDebug("GetPower_Safe_AI");
            byte[] bDO = new byte[DOCh];
            byte[] bSA = new byte[DOCh];
            if (rdo_DO.Checked)
            {
                btnPowerOn.Enabled = true;
                btnSafeValue.Enabled = true;
                uint Channels = 0;
                byte[] bChannels = new byte[gIO.module.doCh];
                cmd1 = new CmdDebug("ReadDO");
                if (OffLineFlag)
                {
                    Channels = OffLineDO;
                    // Expands the stored mask into per-channel bytes, so the offline path feeds
                    // the same loop as a hardware read.
                    Protocol.toBinary(Channels, DOCh, bChannels);
                    err = 0;
                }
                else
                {
                    err = DIOProtocol.ReadDO(gIO, ref cmd1, ref Channels, bChannels);
                }
                // A nonzero err leaves both doBit and the checkboxes unchanged.
                if (err == 0)
                {
                    // doBit now refers to the array just read, so later clicks edit this array and
                    // the set buttons pack it.
                    doBit = bChannels;
                    for (int i = 0; i < DOCh; i++)
                    {
                        if (bChannels[i] == 1)
                            btnDO[i].Checked = true;
                        else
                            btnDO[i].Checked = false;
                    }
                }
            }

            if (rdo_PO.Checked)                  //读取power on value
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                UpdatePO();
            }
            else if (rdo_SA.Checked)             //读取safevalue
            {
                btnSafeValue.Enabled = false;
                btnPowerOn.Enabled = false;

                cmd1 = new CmdDebug("GetDOSafeValue");
                err = DIOProtocol.GetDOSafeValue(gIO, ref cmd1, ref DISafeStatus, bSA);
                // Safe values change only the displayed boxes, and doBit keeps the last live read.
                if (err == 0)
                {
                    for (int i = 0; i < DOCh; i++)            // 读取数据并改变button风格
                    {
                        if (bSA[i] == 1)
                            btnDO[i].Checked = true;
                        else
                            btnDO[i].Checked = false;
                    }
                }
            }
        }

        /// <summary>
        /// Reads the stored power-on pattern into the checkboxes without touching doBit.
        /// </summary>
        private void UpdatePO()
        {
            short err = 0;
            uint DOStatus = 0, DISafeStatus = 0, powerOnStatus = 0;
            byte[] bPO = new byte[DOCh];

            CmdDebug cmd1 = new CmdDebug("GetDOPowerON");
            err = DIOProtocol.GetDOPowerON(gIO, ref cmd1, ref powerOnStatus, bPO);

            if (err == 0)
            {
                for (int i = 0; i < DOCh; i++)
                {
                    if (bPO[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// The channel count comes from the module on every access, so it is only valid while gIO
        /// and its module are set.
        /// </summary>
        private short DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        /// <summary>
        /// Packs doBit the same way as the click handler and stores the result as the module's
        /// power-on output value.
        /// </summary>
        private void btnPowerOn_Click(object sender, EventArgs e)
        {
            int i = 0;
            short err = 0;
            CmdDebug cmd1 = new CmdDebug("SetDO_PowerON");
            uint channels = 0;
            for (i = 0; i < DOCh; i++)
                channels += (uint)(doBit[i] << i);
            err = DIOProtocol.SetDOPowerON(gIO, ref cmd1, channels);
            if (err == 0)
            { }
        }

        /// <summary>
        /// Packs doBit into a channel mask and stores it as the module's safe output value.
        /// </summary>
        private void btnSafeValue_Click(object sender, EventArgs e)
        {
            int i = 0;
            short err = 0;
            CmdDebug cmd1 = new CmdDebug("SetDO_SafeValue");
            uint channels = 0;
            for (i = 0; i < DOCh; i++)
                channels += (uint)(doBit[i] << i);
            err = DIOProtocol.SetSafeValue(gIO, ref cmd1, channels);
            if (err == 0)
            { }
        }
    }

}
