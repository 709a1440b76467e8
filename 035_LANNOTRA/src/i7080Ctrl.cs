/*
 * Shows up to two counter/frequency channels of a module and edits their preset and maximum
 * counter values through CFProtocol. The host calls UpdateTT to choose counter or frequency mode,
 * LoadCntConfig to read presets and maximums, and ReadCnt to refresh the values; in offline mode
 * none of them talks to the module. The Clear and Set buttons each share one handler that finds
 * its channel from the button's Tag.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace LANNOTRA
{
    /// <summary>
    /// The counter tab of the counter/frequency screen: each channel's counter (or frequency)
    /// value, Clear, and its preset and maximum counter values, set and read back through CFProtocol.
    /// </summary>
    public class i7080Ctrl : UserControl
    {
        private CIO gIO;
        private Label lbValue0;
        private Label lbValue1;
        private TextBox txtValue0;
        private TextBox txtValue1;
        private Button btnClear0;
        private Button btnClear1;
        private Label lbPreset;
        private Label lbMax;
        private TextBox txtPreset0;
        private TextBox txtPreset1;
        private TextBox txtMax0;
        private TextBox txtMax1;
        private Button btnSet0;
        private Button btnSet1;

        /// <summary>
        /// Static, so the last mode passed to UpdateTT is shared by all instances.
        /// </summary>
        private static short useTT = -1;

        public String assemName = String.Empty;
        public String assemVer = String.Empty;

        private bool OffLineFlag = false;
        private bool activated = false;

        private System.ComponentModel.IContainer components = null;
        public i7080Ctrl(CIO io, bool ifOffline)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            this.gIO = io;
            this.OffLineFlag = ifOffline;
            InitializeComponent();
        }

        public void Release()
        {
            // Cleared before disposing so the control is marked inactive.
            activated = false;
            this.Dispose();
        }

        //讀取預設值與最大值
        public void LoadCntConfig()
        {
            activated = false;
            // Only two rows of controls exist, so channels past 1 are never read, even when cfCh
            // is larger; activated stays false during the reads.
            for (Int16 i = 0; i < gIO.module.cfCh && i < 2; i++)
            {
                GetPresetMax(i);
            }
            activated = true;
        }

        public void UpdateTT(Byte tt)
        {
            Label[] lbValue = { lbValue0, lbValue1 };
            Button[] btnClear = { btnClear0, btnClear1 };
            TextBox[] txtPreset = { txtPreset0, txtPreset1 };
            TextBox[] txtMax = { txtMax0, txtMax1 };
            Button[] btnSet = { btnSet0, btnSet1 };

            // Any code but 0x51 means counter mode; with 0x51 the labels read Frequency and the
            // clear, preset, maximum and set controls are disabled. Both rows change even if the
            // module has only one channel.
            bool counter = (tt != 0x51);
            for (int i = 0; i < 2; i++)
            {
                lbValue[i].Text = (counter ? "Counter " : "Frequency(Hz) ") + i.ToString();
                btnClear[i].Enabled = counter;
                txtPreset[i].Enabled = counter;
                txtMax[i].Enabled = counter;
                btnSet[i].Enabled = counter;
            }
            useTT = tt;
        }

        //讀取計數值
        public void ReadCnt()
        {
            TextBox[] txtValue = { txtValue0, txtValue1 };
            Int16 retV = 0;
            Int32 value = 0;
            CmdDebug debugPt;

            if (OffLineFlag)
                return;

            for (Int16 i = 0; i < gIO.module.cfCh && i < 2; i++)
            {
                debugPt = new CmdDebug("ReadCounter_" + i.ToString());
                // The count comes back as Int32 and is shown unsigned, so -1 displays as
                // 4294967295; a failed read leaves the previous text in place.
                retV = CFProtocol.GetCounter_Freq_CF(gIO, ref debugPt, i, 2, ref value);
                if (retV == 0)
                    txtValue[i].Text = ((UInt32)value).ToString();
            }
        }

        private void GetPresetMax(Int16 ch)
        {
            TextBox[] txtPreset = { txtPreset0, txtPreset1 };
            TextBox[] txtMax = { txtMax0, txtMax1 };
            Int16 retV = 0;
            UInt32 value = 0;
            CmdDebug debugPt;

            if (OffLineFlag)
                return;

            debugPt = new CmdDebug("GetPreset_" + ch.ToString());
            retV = CFProtocol.GetPresetCounterValue_CF(gIO, ref debugPt, ch, ref value);
            // Each box changes only on a successful read, so a failure keeps its old text.
            if (retV == 0)
                txtPreset[ch].Text = value.ToString();

            debugPt = new CmdDebug("GetMaxCounter_" + ch.ToString());
            retV = CFProtocol.GetMaxCounter_CF(gIO, ref debugPt, ch, ref value);
            if (retV == 0)
                txtMax[ch].Text = value.ToString();
        }

        //清除計數
        private void btnClear_Click(object sender, EventArgs e)
        {
            Int16 retV = 0;
            // Tag is "0" or "1", set in InitializeComponent, and serves as the channel index.
            Int16 ch = Int16.Parse(((Button)sender).Tag.ToString());
            CmdDebug debugPt = new CmdDebug("ClearCounter_" + ch.ToString());
            if (!OffLineFlag)
                retV = CFProtocol.ClearCounter_CF(gIO, ref debugPt, ch);
        }

        //設定預設值與最大值
        private void btnSet_Click(object sender, EventArgs e)
        {
            TextBox[] txtPreset = { txtPreset0, txtPreset1 };
            TextBox[] txtMax = { txtMax0, txtMax1 };
            Int16 retV = 0;
            Int16 ch = Int16.Parse(((Button)sender).Tag.ToString());
            CmdDebug debugPt;

            if (OffLineFlag)
                return;

            UInt32 preset, max;
            // Both fields must parse as UInt32 before anything is sent; otherwise the click does
            // nothing.
            if (!UInt32.TryParse(txtPreset[ch].Text, out preset) || !UInt32.TryParse(txtMax[ch].Text, out max))
                return;

            // The preset is sent first, then the maximum.
            debugPt = new CmdDebug("SetPreset_" + ch.ToString());
            retV = CFProtocol.SetPresetCounterValue_CF(gIO, ref debugPt, ch, preset);
            debugPt = new CmdDebug("SetMaxCounter_" + ch.ToString());
            retV = CFProtocol.SetMaxCounter_CF(gIO, ref debugPt, ch, max);

            // Reads both values back so the boxes show what the module now holds.
            GetPresetMax(ch);
        }

        #region 元件設計工具產生的程式碼

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The value boxes are read-only, and each Clear and Set button carries its channel number
        /// in Tag for the shared click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbValue0 = new System.Windows.Forms.Label();
            this.lbValue1 = new System.Windows.Forms.Label();
            this.txtValue0 = new System.Windows.Forms.TextBox();
            this.txtValue1 = new System.Windows.Forms.TextBox();
            this.btnClear0 = new System.Windows.Forms.Button();
            this.btnClear1 = new System.Windows.Forms.Button();
            this.lbPreset = new System.Windows.Forms.Label();
            this.lbMax = new System.Windows.Forms.Label();
            this.txtPreset0 = new System.Windows.Forms.TextBox();
            this.txtPreset1 = new System.Windows.Forms.TextBox();
            this.txtMax0 = new System.Windows.Forms.TextBox();
            this.txtMax1 = new System.Windows.Forms.TextBox();
            this.btnSet0 = new System.Windows.Forms.Button();
            this.btnSet1 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbValue0
            // 
            this.lbValue0.Location = new System.Drawing.Point(10, 40);
            this.lbValue0.Name = "lbValue0";
            this.lbValue0.Size = new System.Drawing.Size(120, 20);
            this.lbValue0.Text = "Counter 0";
            // 
            // lbValue1
            // 
            this.lbValue1.Location = new System.Drawing.Point(10, 80);
            this.lbValue1.Name = "lbValue1";
            this.lbValue1.Size = new System.Drawing.Size(120, 20);
            this.lbValue1.Text = "Counter 1";
            // 
            // txtValue0
            // 
            this.txtValue0.Location = new System.Drawing.Point(135, 37);
            this.txtValue0.Name = "txtValue0";
            this.txtValue0.ReadOnly = true;
            this.txtValue0.Size = new System.Drawing.Size(110, 23);
            this.txtValue0.TabIndex = 0;
            // 
            // txtValue1
            // 
            this.txtValue1.Location = new System.Drawing.Point(135, 77);
            this.txtValue1.Name = "txtValue1";
            this.txtValue1.ReadOnly = true;
            this.txtValue1.Size = new System.Drawing.Size(110, 23);
            this.txtValue1.TabIndex = 1;
            // 
            // btnClear0
            // 
            this.btnClear0.Location = new System.Drawing.Point(250, 37);
            this.btnClear0.Name = "btnClear0";
            this.btnClear0.Size = new System.Drawing.Size(60, 23);
            this.btnClear0.TabIndex = 2;
            this.btnClear0.Tag = "0";
            this.btnClear0.Text = "Clear";
            this.btnClear0.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // btnClear1
            // 
            this.btnClear1.Location = new System.Drawing.Point(250, 77);
            this.btnClear1.Name = "btnClear1";
            this.btnClear1.Size = new System.Drawing.Size(60, 23);
            this.btnClear1.TabIndex = 3;
            this.btnClear1.Tag = "1";
            this.btnClear1.Text = "Clear";
            this.btnClear1.Click += new System.EventHandler(this.btnClear_Click);
            // 
            // lbPreset
            // 
            this.lbPreset.Location = new System.Drawing.Point(320, 10);
            this.lbPreset.Name = "lbPreset";
            this.lbPreset.Size = new System.Drawing.Size(100, 20);
            this.lbPreset.Text = "Preset Value";
            // 
            // lbMax
            // 
            this.lbMax.Location = new System.Drawing.Point(425, 10);
            this.lbMax.Name = "lbMax";
            this.lbMax.Size = new System.Drawing.Size(100, 20);
            this.lbMax.Text = "Max Counter";
            // 
            // txtPreset0
            // 
            this.txtPreset0.Location = new System.Drawing.Point(320, 37);
            this.txtPreset0.Name = "txtPreset0";
            this.txtPreset0.Size = new System.Drawing.Size(100, 23);
            this.txtPreset0.TabIndex = 4;
            // 
            // txtPreset1
            // 
            this.txtPreset1.Location = new System.Drawing.Point(320, 77);
            this.txtPreset1.Name = "txtPreset1";
            this.txtPreset1.Size = new System.Drawing.Size(100, 23);
            this.txtPreset1.TabIndex = 5;
            // 
            // txtMax0
            // 
            this.txtMax0.Location = new System.Drawing.Point(425, 37);
            this.txtMax0.Name = "txtMax0";
            this.txtMax0.Size = new System.Drawing.Size(100, 23);
            this.txtMax0.TabIndex = 6;
            // 
            // txtMax1
            // 
            this.txtMax1.Location = new System.Drawing.Point(425, 77);
            this.txtMax1.Name = "txtMax1";
            this.txtMax1.Size = new System.Drawing.Size(100, 23);
            this.txtMax1.TabIndex = 7;
            // 
            // btnSet0
            // 
            this.btnSet0.Location = new System.Drawing.Point(530, 37);
            this.btnSet0.Name = "btnSet0";
            this.btnSet0.Size = new System.Drawing.Size(60, 23);
            this.btnSet0.TabIndex = 8;
            this.btnSet0.Tag = "0";
            this.btnSet0.Text = "Set";
            this.btnSet0.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // btnSet1
            // 
            this.btnSet1.Location = new System.Drawing.Point(530, 77);
            this.btnSet1.Name = "btnSet1";
            this.btnSet1.Size = new System.Drawing.Size(60, 23);
            this.btnSet1.TabIndex = 9;
            this.btnSet1.Tag = "1";
            this.btnSet1.Text = "Set";
            this.btnSet1.Click += new System.EventHandler(this.btnSet_Click);
            // 
            // i7080Ctrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.btnSet1);
            this.Controls.Add(this.btnSet0);
            this.Controls.Add(this.txtMax1);
            this.Controls.Add(this.txtMax0);
            this.Controls.Add(this.txtPreset1);
            this.Controls.Add(this.txtPreset0);
            this.Controls.Add(this.lbMax);
            this.Controls.Add(this.lbPreset);
            this.Controls.Add(this.btnClear1);
            this.Controls.Add(this.btnClear0);
            this.Controls.Add(this.txtValue1);
            this.Controls.Add(this.txtValue0);
            this.Controls.Add(this.lbValue1);
            this.Controls.Add(this.lbValue0);
            this.Name = "i7080Ctrl";
            this.Size = new System.Drawing.Size(640, 250);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
