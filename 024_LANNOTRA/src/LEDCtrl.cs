/*
 * A WinForms user control for choosing a module's LED operating mode and, depending on the module,
 * writing LED data or choosing the data format; each choice is sent through AIProtocol calls on
 * the shared CIO. The constructor records assembly details, builds the controls, then InitUI fills
 * the mode list from module ID, protocol and firmware, reads the current mode from the module, and
 * sets activated. The selection handlers turn a combo index into a protocol mode number, send it,
 * then call GetLEDMode so the combos and button follow what the module reports. In offline mode no
 * protocol call is made and each helper returns 0.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Reflection;


namespace LANNOTRA
{
    public class LEDCtrl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.ComboBox cboLEDMode;
        private System.Windows.Forms.Label lbLEDMode;
        private System.Windows.Forms.Label lbLEDData;
        private System.Windows.Forms.TextBox txtLED;
        private System.Windows.Forms.Button btnLEDWrite;
        private System.Windows.Forms.Label lbLEDFormat;
        private System.Windows.Forms.ComboBox cboLedFormat;

        private System.ComponentModel.IContainer components = null;

        private CIO gIO;
        /// <summary>
        /// Stays false until InitUI has finished, so the SelectedIndex changes GetLEDMode makes
        /// during setup do not run the handlers and send modes back to the module.
        /// </summary>
        private bool activated = false;

        /// <summary>
        /// Filled from the executing assembly's name and version in the constructor.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;

        /// <summary>
        /// When true, the Set/Get helpers skip AIProtocol entirely; GetLEDMode then leaves the
        /// combo selections and button state as they are.
        /// </summary>
        private bool OffLineFlag = false;

        public LEDCtrl(CIO io, bool ifOffline)
        {
            Assembly a = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName assnameInfo = a.GetName();
            this.assemName = assnameInfo.Name;
            this.assemVer = assnameInfo.Version.ToString();

            this.gIO = io;
            this.OffLineFlag = ifOffline;


            InitializeComponent();


            // Must follow InitializeComponent, since it adds items to and moves the controls
            // created there.
            InitUI();
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.cboLEDMode = new System.Windows.Forms.ComboBox();
            this.lbLEDMode = new System.Windows.Forms.Label();
            this.lbLEDData = new System.Windows.Forms.Label();
            this.txtLED = new System.Windows.Forms.TextBox();
            this.btnLEDWrite = new System.Windows.Forms.Button();
            this.lbLEDFormat = new System.Windows.Forms.Label();
            this.cboLedFormat = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();

            //cboLEDMode
            this.cboLEDMode.Location = new System.Drawing.Point(16, 33);
            this.cboLEDMode.Name = "cboLEDMode";
            this.cboLEDMode.Size = new System.Drawing.Size(112, 23);
            this.cboLEDMode.TabIndex = 0;
            this.cboLEDMode.SelectedIndexChanged += new System.EventHandler(this.cboLEDMode_SelectedIndexChanged);

            //lbLEDMode
            this.lbLEDMode.Location = new System.Drawing.Point(20, 10);
            this.lbLEDMode.Name = "lbLEDMode";
            this.lbLEDMode.Size = new System.Drawing.Size(112, 18);
            this.lbLEDMode.Text = "LED Operation";

            //lbLEDData
            this.lbLEDData.Location = new System.Drawing.Point(138, 10);
            this.lbLEDData.Name = "lbLEDData";
            this.lbLEDData.Size = new System.Drawing.Size(75, 18);
            this.lbLEDData.Text = "LED Data";

            //txtLED
            this.txtLED.Location = new System.Drawing.Point(134, 33);
            this.txtLED.Name = "txtLED";
            this.txtLED.Size = new System.Drawing.Size(99, 23);
            this.txtLED.TabIndex = 4;
            this.txtLED.Text = "+1.2345";

            //btnLEDWrite
            this.btnLEDWrite.Location = new System.Drawing.Point(249, 32);
            this.btnLEDWrite.Name = "btnLEDWrite";
            this.btnLEDWrite.Size = new System.Drawing.Size(108, 23);
            this.btnLEDWrite.TabIndex = 5;
            this.btnLEDWrite.Text = "Write LED Data";
            this.btnLEDWrite.Click += new System.EventHandler(this.btnLEDWrite_Click);

            //lbLEDFormat
            this.lbLEDFormat.Location = new System.Drawing.Point(372, 10);
            this.lbLEDFormat.Name = "lbLEDFormat";
            this.lbLEDFormat.Size = new System.Drawing.Size(79, 18);
            this.lbLEDFormat.Text = "Data Format";

            //cboLedFormat
            this.cboLedFormat.Items.Add("Engineering");
            this.cboLedFormat.Items.Add("Percent");
            this.cboLedFormat.Items.Add("2's Complement");
            this.cboLedFormat.Items.Add("Ohms");
            this.cboLedFormat.Location = new System.Drawing.Point(363, 32);
            this.cboLedFormat.Name = "cboLedFormat";
            this.cboLedFormat.Size = new System.Drawing.Size(122, 23);
            this.cboLedFormat.TabIndex = 9;
            this.cboLedFormat.SelectedIndexChanged += new System.EventHandler(this.cboLedFormat_SelectedIndexChanged);
            // 
            // LEDCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;

            this.Controls.Add(this.lbLEDFormat);
            this.Controls.Add(this.cboLedFormat);
            this.Controls.Add(this.btnLEDWrite);
            this.Controls.Add(this.txtLED);
            this.Controls.Add(this.lbLEDData);
            this.Controls.Add(this.lbLEDMode);
            this.Controls.Add(this.cboLEDMode);
            this.Name = "LEDCtrl";
            this.Size = new System.Drawing.Size(488, 65);
            this.ResumeLayout(false);

        }
        #endregion



        #region INIT
       
        private void InitUI()
        {
            int Lleft=0; int Bleft=0; int Fleft=0;
            // Only an exact "7033D" ID gets the per-channel list. With useProtocol > 0 and
            // firmware at least 0xB201 the list has four items, index 3 being "3 Channel in turn";
            // without the protocol, "Host Control" sits at index 3 instead.
            if (this.ID == "7033D")
            {
                if (gIO.useProtocol > 0)
                {
                    if (this.Firmware >= 0xB201)
                    {
                        this.cboLEDMode.Items.Add("CH:0");
                        this.cboLEDMode.Items.Add("CH:1");
                        this.cboLEDMode.Items.Add("CH:2");
                        this.cboLEDMode.Items.Add("3 Channel in turn");
                    }
                    else
                    {
                        this.cboLEDMode.Items.Add("CH:0");
                        this.cboLEDMode.Items.Add("CH:1");
                        this.cboLEDMode.Items.Add("CH:2");
                    }
                }
                else
                {
                    if (this.Firmware >= 0xB201)
                    {
                        this.cboLEDMode.Items.Add("CH:0");
                        this.cboLEDMode.Items.Add("CH:1");
                        this.cboLEDMode.Items.Add("CH:2");
                        this.cboLEDMode.Items.Add("Host Control");
                        this.cboLEDMode.Items.Add("3 Channel in turn");
                    }
                    else
                    {
                        this.cboLEDMode.Items.Add("CH:0");
                        this.cboLEDMode.Items.Add("CH:1");
                        this.cboLEDMode.Items.Add("CH:2");
                        this.cboLEDMode.Items.Add("Host Control");
                    }
                }
                

                // With the protocol, the data text box and write button are hidden and the format
                // label and combo move left into the data label's column.
                if (gIO.useProtocol > 0)
                {
                    Lleft = this.lbLEDData.Left;
                    Bleft = this.btnLEDWrite.Left;
                    Fleft = this.lbLEDFormat.Left;

                    this.lbLEDFormat.Left = lbLEDData.Left;
                    this.cboLedFormat.Left = lbLEDData.Left;

                    this.lbLEDData.Visible = false;
                    this.txtLED.Visible = false;
                    this.btnLEDWrite.Visible = false;
                }
                else
                {
                    this.lbLEDFormat.Visible = false;
                    this.cboLedFormat.Visible = false;

                    // Shrinks the control to end just after the write button, 249 + 108 + 5 = 362
                    // at design size, cutting off the format controls.
                    this.Width = this.btnLEDWrite.Left + this.btnLEDWrite.Width + 5;
                }
            }
            else
            {
                this.cboLEDMode.Items.Add("Module Control");
                this.cboLEDMode.Items.Add("Host Control");
                this.Width = this.btnLEDWrite.Left + this.btnLEDWrite.Width + 5;
            }

            GetLEDMode();

            // Disables the control when the ID has no "D" (IndexOf gives -1) or starts with it
            // (0); for "7033D" IndexOf gives 4, so it stays enabled.
            if (gIO.module.ID.IndexOf("D") < 1)
                this.Enabled = false;

            // Set only after the first GetLEDMode, so later user selections reach the module.
            activated = true;
        }

        #endregion



        #region Function
        private short SetLEDMode(short mode, short ledFormat)
        {
            short ret = 0;


            CmdDebug dm = new CmdDebug("SetLEDMode");
            if (OffLineFlag == false)
            {
                ret = AIProtocol.SetLEDMode(gIO, ref dm, mode, ledFormat);
            }
            return ret;
        }

        /// <summary>
        /// Reads mode and format from the module and maps them onto the combos. For IDs containing
        /// "7033" with the protocol, device mode 4 shows as index 3 and the format index is the
        /// format value. Without the protocol the index equals the mode, and writing is allowed
        /// only in mode 3. Other modules report 1-based modes: mode 1 shows index 0 with writing
        /// disabled, mode 2 shows index 1 with writing enabled.
        /// </summary>
        private short GetLEDMode()
        {
            short mode = 0;
            short ledFormat = 0;

            short ret = 0;

            CmdDebug dm = new CmdDebug("GetLEDMode");
            if (OffLineFlag == false)
            {
                ret = AIProtocol.GetLEDMode(gIO, ref dm, ref mode,ref ledFormat);

                if (ID.IndexOf("7033") >= 0)
                {
                    if (gIO.useProtocol > 0)
                    {
                        cboLedFormat.SelectedIndex = ledFormat;
                        if (mode == 4)
                            cboLEDMode.SelectedIndex = 3;
                        else
                            cboLEDMode.SelectedIndex = mode;
                    }
                    else
                    {
                        cboLEDMode.SelectedIndex = mode;
                        if (mode == 3)
                            btnLEDWrite.Enabled = true;
                        else
                            btnLEDWrite.Enabled = false;
                    }
                }
                else
                {
                    cboLEDMode.SelectedIndex = mode - 1;
                    if (mode == 1)
                        btnLEDWrite.Enabled = false;
                    else
                        btnLEDWrite.Enabled = true;
                }
            }
            return ret;
        }

        /// <summary>
        /// Passes the text box content to AIProtocol as typed, with no parsing here.
        /// </summary>
        private short SetLEDData(string data)
        {
            short ret = 0;

            CmdDebug dm = new CmdDebug("SetLEDData");
            if (OffLineFlag == false)
            {
                ret = AIProtocol.SetLEDData(gIO, ref dm, data);
            }
            return ret;
        }
        #endregion



        #region Event Call Back
        private void cboLEDMode_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (activated == true)
            {
                if (ID.IndexOf("7033") >= 0)
                {
                    if (gIO.useProtocol > 0)
                    {
                        short ledFormat = (short)this.cboLedFormat.SelectedIndex;
                        short mode = 0;
                        // Inverse of the GetLEDMode mapping: index 3 becomes protocol mode 4, for
                        // example "3 Channel in turn" on newer firmware.
                        if (this.cboLEDMode.SelectedIndex == 3)
                            mode = 4;
                        else
                            mode = (short)this.cboLEDMode.SelectedIndex;

                        SetLEDMode(mode, ledFormat);
                    }
                    else
                        SetLEDMode((short)this.cboLEDMode.SelectedIndex, 0);
                }
                else
                {
                    // Non-7033 modules use 1-based modes, so index 0 "Module Control" is sent as
                    // 1.
                    SetLEDMode((short)(cboLEDMode.SelectedIndex + 1), 0);
                }

                // Reads back so the selection and write button match the mode the module actually
                // accepted.
                GetLEDMode();
            }
        }

        private void btnLEDWrite_Click(object sender, System.EventArgs e)
        {
            SetLEDData(txtLED.Text);
        }

        /// <summary>
        /// Converts the module's firmware value with Utility.ToFirmware into the integer that
        /// InitUI compares with 0xB201.
        /// </summary>
        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        /// <summary>
        /// Read from gIO.module on each access, so it always reflects the current module.
        /// </summary>
        public string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }
        #endregion

        /// <summary>
        /// Sends the current mode again with the newly chosen format, using the same index 3 to
        /// mode 4 mapping, then reads it back.
        /// </summary>
        private void cboLedFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (activated == true)
            {
                short ledFormat = (short)this.cboLedFormat.SelectedIndex;
                short mode = 0;
                if (this.cboLEDMode.SelectedIndex == 3)
                    mode = 4;
                else
                    mode = (short)this.cboLEDMode.SelectedIndex;

                SetLEDMode(mode, ledFormat);                
                GetLEDMode();
            }
        }

    }
}
