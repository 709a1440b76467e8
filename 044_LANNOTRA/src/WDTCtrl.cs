/*
 * A WinForms user control for viewing and changing a device watchdog timer, reached through the
 * CIO handle with DIOProtocol calls. The constructor reads the current timeout and enable flag
 * into the text box and check box. Set WDT first resets the watchdog, then validates the seconds,
 * converts them to tenths and writes the timeout and enable flag. Each UpdateWDT call can send a
 * host OK, then polls the timeout status and raises a warning event when it is set. The wdtEnable
 * field links the set handler to UpdateWDT.
 */
#region using

using System;
using System.Drawing;
using System.Windows.Forms;

using System.Reflection;
#endregion

namespace LANNOTRA
{
    public class WDTCtrl : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Label lbWDTSec;
        private System.Windows.Forms.Button btnResetWDT;
        private System.Windows.Forms.CheckBox ckHostOK;
        private System.Windows.Forms.CheckBox ckWDTEnable;
        private System.Windows.Forms.TextBox txtWDTTime;
        private System.Windows.Forms.Label lbWDT;
        private System.Windows.Forms.Button btnSetWDT;

        private CIO gIO;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent() {
            this.lbWDTSec = new System.Windows.Forms.Label();
            this.btnResetWDT = new System.Windows.Forms.Button();
            this.ckHostOK = new System.Windows.Forms.CheckBox();
            this.ckWDTEnable = new System.Windows.Forms.CheckBox();
            this.txtWDTTime = new System.Windows.Forms.TextBox();
            this.lbWDT = new System.Windows.Forms.Label();
            this.btnSetWDT = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbWDTSec
            // 
            this.lbWDTSec.Location = new System.Drawing.Point(298, 59);
            this.lbWDTSec.Name = "lbWDTSec";
            this.lbWDTSec.Size = new System.Drawing.Size(108, 20);
            this.lbWDTSec.Text = "(0.1 ~ 25.5 sec)";
            // 
            // btnResetWDT
            // 
            this.btnResetWDT.Location = new System.Drawing.Point(92, 168);
            this.btnResetWDT.Name = "btnResetWDT";
            this.btnResetWDT.Size = new System.Drawing.Size(97, 23);
            this.btnResetWDT.TabIndex = 145;
            this.btnResetWDT.Text = "Reset WDT";
            this.btnResetWDT.Click += new System.EventHandler(this.btnResetWDT_Click);
            // 
            // ckHostOK
            // 
            this.ckHostOK.Location = new System.Drawing.Point(92, 130);
            this.ckHostOK.Name = "ckHostOK";
            this.ckHostOK.Size = new System.Drawing.Size(119, 18);
            this.ckHostOK.TabIndex = 144;
            this.ckHostOK.Text = "Send Host OK";
            // 
            // ckWDTEnable
            // 
            this.ckWDTEnable.Location = new System.Drawing.Point(92, 94);
            this.ckWDTEnable.Name = "ckWDTEnable";
            this.ckWDTEnable.Size = new System.Drawing.Size(111, 16);
            this.ckWDTEnable.TabIndex = 143;
            this.ckWDTEnable.Text = "Enable WDT";
            // 
            // txtWDTTime
            // 
            this.txtWDTTime.Location = new System.Drawing.Point(207, 59);
            this.txtWDTTime.Name = "txtWDTTime";
            this.txtWDTTime.Size = new System.Drawing.Size(74, 23);
            this.txtWDTTime.TabIndex = 142;
            this.txtWDTTime.Text = "0";
            // 
            // lbWDT
            // 
            this.lbWDT.Location = new System.Drawing.Point(98, 59);
            this.lbWDT.Name = "lbWDT";
            this.lbWDT.Size = new System.Drawing.Size(103, 20);
            this.lbWDT.Text = "WDT Timeout";
            // 
            // btnSetWDT
            // 
            this.btnSetWDT.Location = new System.Drawing.Point(207, 94);
            this.btnSetWDT.Name = "btnSetWDT";
            this.btnSetWDT.Size = new System.Drawing.Size(74, 20);
            this.btnSetWDT.TabIndex = 141;
            this.btnSetWDT.Text = "Set WDT";
            this.btnSetWDT.Click += new System.EventHandler(this.btnSetWDT_Click);
            // 
            // WDTCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbWDTSec);
            this.Controls.Add(this.btnResetWDT);
            this.Controls.Add(this.ckHostOK);
            this.Controls.Add(this.ckWDTEnable);
            this.Controls.Add(this.txtWDTTime);
            this.Controls.Add(this.lbWDT);
            this.Controls.Add(this.btnSetWDT);
            this.Name = "WDTCtrl";
            this.Size = new System.Drawing.Size(467, 283);
            this.ResumeLayout(false);

        }
        private System.ComponentModel.IContainer components = null;


        /// <summary>
        /// Timeout in tenths of a second as sent to the device, so 255 is 25.5 s.
        /// </summary>
        short wdtTimeout = 255;
        /// <summary>
        /// Set by Set WDT. UpdateWDT clears it on the first timeout, so the config is re-read once
        /// per enable.
        /// </summary>
        short wdtEnable = 0x00;

        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;

        bool OffLineFlag = false;
        AutoConfigStruct offlineConfig = new AutoConfigStruct();

        public WDTCtrl( CIO io, bool ifOffline )
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName1 = assem.GetName();

            assemName = assemName1.Name;
            assemVer = assemName1.Version.ToString();

            // Must run before GetWDTConfig, which writes into txtWDTTime and ckWDTEnable.
            InitializeComponent();
           
            gIO = io;
            OffLineFlag = ifOffline;
            GetWDTConfig();

        }


        private void btnSetWDT_Click(object sender, System.EventArgs e)
        {
           
            short ret = 0;

            CmdDebug tempError = new CmdDebug("ResetWDT");
            // The reset is sent even when the timeout text then fails validation.
            ret = DIOProtocol.ResetWDT(gIO, ref tempError);

            float wdtSec;
            // Bad or out-of-range input returns without sending any timer settings.
            if (!float.TryParse(txtWDTTime.Text, out wdtSec) || wdtSec < 0 || wdtSec > 25.5f)
                return;
            // Seconds to tenths by truncation: 2.5 becomes 25, 0.15 becomes 1.
            wdtTimeout = (short)(wdtSec * 10);
            if (ckWDTEnable.Checked)
                wdtEnable = 1;
            else
                wdtEnable = 0;

            CmdDebug tempError1 = new CmdDebug("SetWDTTimeoutStatus");
            ret = DIOProtocol.SetWDTTimer(gIO, ref tempError1, wdtTimeout, wdtEnable);
        }

        private void GetWDTConfig()
        {
            short ret = 0;
            // Indexed by the enable value read back: 0 unchecks the box and 1 checks it.
            bool[] WDTM = { false, true };
            short timeout = 0, enable = 0;

            CmdDebug tempError = new CmdDebug("GetWDTConfig");
            ret = DIOProtocol.GetWDTTimer(gIO, ref tempError, ref timeout, ref enable);
            // On a nonzero return the controls keep their current values.
            if (ret == 0)
            {
                // Tenths back to seconds with one decimal, so 25 shows as "2.5".
                txtWDTTime.Text = string.Format("{0:0.0}", timeout / 10.0);
                ckWDTEnable.Checked = WDTM[enable];
            }
        }
                
        public bool UpdateWDT()
        {
            short ret;
            bool WDTStatus;

            if (ckHostOK.Checked)
                HostOK();

            ret = 0;
            WDTStatus = false;

            CmdDebug tempError = new CmdDebug("GetWDTStatus");
            ret = DIOProtocol.GetWDTStatus(gIO, ref tempError, ref WDTStatus);
            if (WDTStatus)
            {
                // After a timeout, reload the device's settings into the controls and clear the
                // flag. Later timeouts then only raise the warning.
                if (wdtEnable == 1)
                {
                    GetWDTConfig();
                    wdtEnable = 0;
                }
                EventCenter.ConfigEvent((int)ErrorGrade.Warnning, "Warning", "Host WDT Timeout");

            }
            
            return WDTStatus;
        }

        private void HostOK()
        {
            short ret = 0;
            CmdDebug tmp = new CmdDebug("HostOK");
            // A host OK is sent only under the P_7000 protocol. Otherwise nothing is sent.
            if (gIO.useProtocol == (int)PROTO_ID.P_7000)
            {
                ret = DIOProtocol.HostOK(gIO,ref tmp);
            }
            
        }

        private void btnResetWDT_Click(object sender, EventArgs e)
        {
           
            short ret = 0;

            CmdDebug tempError = new CmdDebug("ResetWDT");
            ret = DIOProtocol.ResetWDT(gIO, ref tempError);
        }
    }
}
