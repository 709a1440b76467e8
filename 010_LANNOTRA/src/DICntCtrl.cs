/*
 * Shows a module's counters in rows and lets each one be cleared. The constructor records the
 * assembly name and version and keeps the CIO. It then builds the heading and calls InitCnt, which
 * adds a channel label, a value label and a Clear button for each counter. The number of counters
 * and the channel sent with each command both depend on the module's AI count: a module with AI
 * channels gets a single row addressed as -1, and any other module gets one row per DI channel.
 * The owner calls UpdateCnt to read the counters. Offline, neither reading nor clearing sends
 * anything.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Shows the module's DI counters and clears them. A DIO module counts on each DI channel
    /// (#AAN); a module with AI channels has one event counter (channel -1, $AAE).
    /// </summary>
    public class DICntCtrl : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Filled in by the constructor with the executing assembly's simple name; assemVer gets
        /// its version string.
        /// </summary>
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;

        private bool
            OffLineFlag = false; // set True when you want to draw controls on offline

        // The third argument every caller passes (false); the control does not use it.
        public DICntCtrl(CIO io, bool ifOffline, bool reserved)
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName1 = assem.GetName();
            assemName = assemName1.Name;
            assemVer = assemName1.Version.ToString();

            gIO = io;
            OffLineFlag = ifOffline;
            InitializeComponent();
            // InitCnt has to run after InitializeComponent, because the rows are placed relative
            // to the lbDICnt heading created there.
            InitCnt();
        }

        /// <summary>
        /// Number of counter rows: a module with any AI channel gets one event counter, and any
        /// other module gets one row per DI channel, so aiCh 0 with diCh 16 gives 16 rows.
        /// </summary>
        private int CntCh
        {
            get { return gIO.module.aiCh > 0 ? 1 : (int)gIO.module.diCh; }
        }

        /// <summary>
        /// Maps a row to the channel sent with read and clear commands: -1 (the event counter) on
        /// an AI module, otherwise the row number itself.
        /// </summary>
        private int ChIndex(int i)
        {
            return gIO.module.aiCh > 0 ? -1 : i;
        }

        private void InitCnt()
        {
            try
            {
                const int LABEL_WIDTH = 50;
                const int VALUE_WIDTH = 80;
                const int ROW_HEIGHT = 26;

                int cntCh = CntCh;
                lbCh = new Label[cntCh];
                lbCnt = new Label[cntCh];
                btnClr = new Button[cntCh];

                for (int ch = 0; ch < cntCh; ch++)
                {
                    // Rows fill columns of 8 below the heading, so channel 10 goes in column 1
                    // (left + 220, which is 50 + 80 + 90) and row 2 (top + 52).
                    int top = lbDICnt.Top + lbDICnt.Height + 10 + (ch % 8) * ROW_HEIGHT;
                    int left = lbDICnt.Left + (ch / 8) * (LABEL_WIDTH + VALUE_WIDTH + 90);

                    lbCh[ch] = new Label();
                    lbCh[ch].Width = LABEL_WIDTH;
                    lbCh[ch].Height = 18;
                    lbCh[ch].Name = "DICnt_Ch" + ch;
                    // "Event" labels the single AI event counter; DI rows read CH:00, CH:01 and so
                    // on.
                    lbCh[ch].Text = cntCh == 1 && ChIndex(ch) < 0 ? "Event" : "CH:" + String.Format("{0:D2}", ch);
                    lbCh[ch].Location = new Point(left, top + 3);
                    this.Controls.Add(lbCh[ch]);

                    lbCnt[ch] = new Label();
                    lbCnt[ch].Width = VALUE_WIDTH;
                    lbCnt[ch].Height = 18;
                    lbCnt[ch].Name = "DICnt_Value" + ch;
                    lbCnt[ch].Text = "0";
                    lbCnt[ch].TextAlign = ContentAlignment.MiddleRight;
                    lbCnt[ch].ForeColor = Color.Lime;
                    lbCnt[ch].BackColor = Color.FromArgb(0, 64, 0);
                    lbCnt[ch].Location = new Point(lbCh[ch].Left + LABEL_WIDTH + 5, top + 3);
                    this.Controls.Add(lbCnt[ch]);

                    btnClr[ch] = new Button();
                    btnClr[ch].Width = 60;
                    btnClr[ch].Height = 22;
                    btnClr[ch].Name = "btnClrCnt" + ch;
                    btnClr[ch].Text = "Clear";
                    // The Tag holds the row index, so the shared click handler knows which value
                    // label and channel to use.
                    btnClr[ch].Tag = ch;
                    btnClr[ch].Location = new Point(lbCnt[ch].Left + VALUE_WIDTH + 10, top);
                    btnClr[ch].Click += new EventHandler(btnClr_Click);
                    this.Controls.Add(btnClr[ch]);
                }

                if (cntCh > 0)
                {
                    // The height stops at the button of the eighth row however many columns there
                    // are; the width follows the last button, which sits in the rightmost column.
                    this.Height = btnClr[Math.Min(cntCh, 8) - 1].Top + btnClr[0].Height + 10;
                    this.Width = btnClr[cntCh - 1].Left + btnClr[cntCh - 1].Width + 10;
                }
            }
            catch (Exception exc)
            {
                // A failure while building the rows is reported through EventCenter, and the
                // control keeps whatever rows were already added.
                EventCenter.Raise(exc.Message, "InitCnt failed ");
            }
        }

        private void btnClr_Click(object sender, EventArgs e)
        {
            int ch = (int)((Button)sender).Tag;
            CmdDebug debugCmd = new CmdDebug("ClearDICnt");
            // Offline the click does nothing; online the label is set to 0 only when ClearDICnt
            // returns 0, so a failed clear leaves the old count showing.
            if (OffLineFlag == false)
            {
                if (DIOProtocol.ClearDICnt(gIO, ref debugCmd, ChIndex(ch)) == 0) // send command
                    lbCnt[ch].Text = "0";
            }
        }

        /// <summary>
        /// Each counter is read with its own command, and a row whose read does not return 0 keeps
        /// its previous text.
        /// </summary>
        public void UpdateCnt()
        {
            if (OffLineFlag) return;
            for (int ch = 0; ch < CntCh; ch++)
            {
                uint cnt = 0;
                CmdDebug dbgCmd = new CmdDebug("ReadDICnt");
                if (DIOProtocol.ReadDICnt(gIO, ref dbgCmd, ChIndex(ch), ref cnt) == 0)
                    lbCnt[ch].Text = cnt.ToString();
            }
        }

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
            this.lbDICnt = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.lbDICnt.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDICnt.Location = new System.Drawing.Point(20, 10);
            this.lbDICnt.Name = "lbDICnt";
            this.lbDICnt.Size = new System.Drawing.Size(120, 19);
            this.lbDICnt.Text = "DI Counter";

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbDICnt);
            this.Name = "DICntCtrl";
            this.Size = new System.Drawing.Size(300, 60);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbDICnt;
        private CIO gIO;
        private Label[] lbCh;
        private Label[] lbCnt;
        private Button[] btnClr;
    }
}
