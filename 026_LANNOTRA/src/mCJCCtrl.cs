/*
 * Drives a compensation panel for one temperature-input module through the AIProtocol calls on the
 * CIO passed in. At construction it reads the module's compensation on/off state and offset into
 * the checkbox and offset box. The checkbox and the +/- buttons write to the module, and each
 * successful write is followed by a re-read, so the controls show what the module reports.
 * UpdateCJCTemper is called from outside to refresh the junction temperature, or to disable the
 * controls when there is no compensation.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using System.Reflection;

namespace LANNOTRA
{
	/// <summary>
	/// mCJCCtrl 的摘要描述。
	/// </summary>
	public class mCJCCtrl : System.Windows.Forms.UserControl
	{
        /// <summary>
        /// Stays false until the constructor's first reads finish, so setting Checked from
        /// GetCJCStatus there does not send a SetCJCStatus back to the module.
        /// </summary>
        private bool activated = false;
        private CIO gIO;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        private bool OffLineFlag = false;

		/// <summary> 
		/// 設計工具所必需的變數。
		/// </summary>
        private Label lbModuleCJC;
        private CheckBox ckCJCEnable;
        private Button btnUp;
        private Button btnDown;
        private TextBox mtxtCJC;
        private Label lbTemper;
        private TextBox txtCJCTemper;
		private System.ComponentModel.IContainer components = null;

		public mCJCCtrl(CIO io, bool ifOffline)
		{
            Assembly assembly = Assembly.GetExecutingAssembly();
            AssemblyName thisAssemblyName = assembly.GetName();
            assemName = thisAssemblyName.Name;
            assemVer = thisAssemblyName.Version.ToString();

            gIO = io;
            OffLineFlag = ifOffline;

			//
			// Windows Form 設計工具支援的必要項
			//
			InitializeComponent();

            // Both reads write into the controls, so they must come after InitializeComponent.
            GetCJCStatus();
            GetModuleCJC();

            activated = true;
		}

     
        /// <summary>
        /// Checked maps to status 1 and unchecked to 0; the return code is not used here.
        /// </summary>
        private void ckCJCEnable_CheckStateChanged(object sender, System.EventArgs e)
        {
           if(activated)
            {
               if (ckCJCEnable.Checked)
                   SetCJCStatus(1);
               else
                   SetCJCStatus(0);
            }
        }

        /// <summary>
        /// After a successful write, the module is read back into the checkbox; on a failure the
        /// checkbox keeps the user's new state.
        /// </summary>
        private short SetCJCStatus(short status)
        {
            short rtnCode = 0;

            CmdDebug dbg = new CmdDebug("SetCJCStatus");
            rtnCode = AIProtocol.SetCJCStatus(gIO, ref dbg, status);
            if (rtnCode == 0)
            {
                //refresh cjc check board.......
                GetCJCStatus();
            }

            return rtnCode;
        }

        /// <summary>
        /// The false branch only disables the checkbox and buttons; the temperature text keeps its
        /// last value.
        /// </summary>
        public void UpdateCJCTemper(bool hasCjc)
        {
            float cjcTemper = 0.0f;
            if (hasCjc)
            {
                ckCJCEnable.Enabled = true;
                btnDown.Enabled = true;
                btnUp.Enabled = true;
                short rtnCode = 0;
                CmdDebug dbg = new CmdDebug("Read CJC Temperature");
                rtnCode = AIProtocol.GetCJCTemp(gIO, ref dbg, ref cjcTemper);
                if (rtnCode == 0)
                    txtCJCTemper.Text = string.Format("{0:0.000}", cjcTemper);
                else
                    txtCJCTemper.Text = "Error";
            }
            else
            {                
                ckCJCEnable.Enabled = false;
                btnDown.Enabled = false;
                btnUp.Enabled = false;
            }
        }

        /// <summary>
        /// Status 1 checks the box and any other value unchecks it; a non-zero return code leaves
        /// the box unchanged.
        /// </summary>
        private short GetCJCStatus()
        {
            short rtnCode = 0;
                        
            short status = 0;

            CmdDebug dbg = new CmdDebug("GetCJCStatus");

            try
            {
                rtnCode = AIProtocol.GetCJCStatus(gIO, ref dbg, ref status);

                if (rtnCode == 0)
                {
                    if (status == 1)
                        ckCJCEnable.Checked = true;
                    else
                        ckCJCEnable.Checked = false;
                }
            }//try
            catch (Exception e)
            {
                // Exceptions are reported through EventCenter rather than thrown to the caller, so
                // the constructor still completes.
                EventCenter.Raise(e.Message, "Exception at GetCJCStatus");
            }

            return rtnCode;
        }

        private void btnUp_Click(object sender, System.EventArgs e)
        {
            short rtnCode = 0;
            float cjcOffset = 0;
            // The shown offset is scaled by 100 and stepped by 5 in those units, e.g. "01.25"
            // gives 125, then 130 is sent.
            try
            {
                cjcOffset = Convert.ToSingle(mtxtCJC.Text)*100;
            }
            catch (FormatException)
            {
                return;
            }

            cjcOffset += (float)5.0;
            rtnCode = SetModuleCJC(cjcOffset);

        }

        private void btnDown_Click(object sender, System.EventArgs e)
        {
            short rtnCode = 0;
            float cjcOffset = 0;
            try
            {
                cjcOffset = Convert.ToSingle(mtxtCJC.Text)*100;
            }
            catch (FormatException)
            {
                return;
            }

            cjcOffset -= (float)5.0;
            rtnCode = SetModuleCJC(cjcOffset);
        }

        private short SetModuleCJC(float cjcOffset)
        {
            short rtnCode = 0;
            CmdDebug dbg = new CmdDebug("SetModuleCJC");
            // The (short) cast drops the fraction toward zero, e.g. 129.99 becomes 129.
            rtnCode = AIProtocol.SetCJCOffset(gIO, ref dbg, (short)(-1), (short)cjcOffset);

            if (rtnCode == 0)
                GetModuleCJC();

            return rtnCode;
        }

        private short GetModuleCJC()
        {
            short rtnCode = 0;
            float cjcOffset = 0.0f;

            CmdDebug dbg = new CmdDebug("GetModuleCJC");

            try
            {
                rtnCode = AIProtocol.GetCJCOffset(gIO, ref dbg, (short)(-1), ref cjcOffset);
                // At least two integer digits and exactly two decimals, e.g. 1.3 shows as "01.30".
                if (rtnCode == 0)
                    mtxtCJC.Text = string.Format("{0:00.00}", cjcOffset);
            }//try
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Exception at GetModuleCJC");
            }

            return rtnCode;
        }


		#region 元件設計工具產生的程式碼
		/// <summary> 
		/// 佈告欄支援所必須的方法 - 請勿使用程式碼編輯器修改
		/// 這個方法的內容。
		/// </summary>
		private void InitializeComponent()
		{
            this.lbModuleCJC = new System.Windows.Forms.Label();
            this.ckCJCEnable = new System.Windows.Forms.CheckBox();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.mtxtCJC = new System.Windows.Forms.TextBox();
            this.lbTemper = new System.Windows.Forms.Label();
            this.txtCJCTemper = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // lbModuleCJC
            // 
            this.lbModuleCJC.Location = new System.Drawing.Point(145, 8);
            this.lbModuleCJC.Name = "lbModuleCJC";
            this.lbModuleCJC.Size = new System.Drawing.Size(118, 20);
            this.lbModuleCJC.Text = "Module CJC Offset";
            // 
            // ckCJCEnable
            // 
            this.ckCJCEnable.Location = new System.Drawing.Point(3, 4);
            this.ckCJCEnable.Name = "ckCJCEnable";
            this.ckCJCEnable.Size = new System.Drawing.Size(146, 24);
            this.ckCJCEnable.TabIndex = 93;
            this.ckCJCEnable.Text = "Enable/Disable CJC";
            this.ckCJCEnable.CheckStateChanged += new System.EventHandler(this.ckCJCEnable_CheckStateChanged);
            // 
            // btnUp
            // 
            this.btnUp.Location = new System.Drawing.Point(314, 4);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(30, 12);
            this.btnUp.TabIndex = 94;
            this.btnUp.Text = "+";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.Location = new System.Drawing.Point(314, 16);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(30, 12);
            this.btnDown.TabIndex = 95;
            this.btnDown.Text = "-";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // mtxtCJC
            // 
            this.mtxtCJC.Location = new System.Drawing.Point(262, 5);
            this.mtxtCJC.Name = "mtxtCJC";
            this.mtxtCJC.Size = new System.Drawing.Size(52, 23);
            this.mtxtCJC.TabIndex = 96;
            // 
            // lbTemper
            // 
            this.lbTemper.Location = new System.Drawing.Point(348, 7);
            this.lbTemper.Name = "lbTemper";
            this.lbTemper.Size = new System.Drawing.Size(83, 21);
            this.lbTemper.Text = "Temperature";
            // 
            // txtCJCTemper
            // 
            this.txtCJCTemper.Location = new System.Drawing.Point(428, 4);
            this.txtCJCTemper.Name = "txtCJCTemper";
            this.txtCJCTemper.Size = new System.Drawing.Size(72, 23);
            this.txtCJCTemper.TabIndex = 98;
            // 
            // mCJCCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtCJCTemper);
            this.Controls.Add(this.lbTemper);
            this.Controls.Add(this.mtxtCJC);
            this.Controls.Add(this.btnDown);
            this.Controls.Add(this.btnUp);
            this.Controls.Add(this.lbModuleCJC);
            this.Controls.Add(this.ckCJCEnable);
            this.Name = "mCJCCtrl";
            this.Size = new System.Drawing.Size(507, 31);
            this.ResumeLayout(false);

		} 
		#endregion

        /// <summary>
        /// Disposes the designer container only when called from Dispose(), not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
	}
}
