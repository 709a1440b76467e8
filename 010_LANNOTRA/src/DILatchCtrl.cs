/*
 * Shows a high-latch and a low-latch indicator for each digital input channel of an IO module,
 * plus a button that clears the latches. The constructor stores the module object and the offline
 * flag, creates the fixed heading labels and button, and then builds and places one label per
 * channel in each latch row, sized from gIO.module.diCh. Outside code calls UpdateDILatch to read
 * both latch states through DIOProtocol and recolor the labels. In offline mode no device command
 * is sent, so the labels keep the dark green they were created with.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class DILatchCtrl : System.Windows.Forms.UserControl
    {
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;

        /// <summary>
        /// When true, the clear button and both latch reads skip every DIOProtocol call, so the
        /// control can be drawn with no device attached.
        /// </summary>
        private bool
            OffLineFlag = false; // set True when you want to draw controls on offline

        public DILatchCtrl(CIO io, bool ifOffline)
        {
            gIO = io;
            OffLineFlag = ifOffline;
            lbHiLatch = new Label[(int) gIO.module.diCh];

            // These four colors are applied only by SetCorlor: lime with gray text for a latched
            // channel, dark green with light text for one that is not.
            onColor = Color.Lime;
            onForeColor = Color.DimGray;
            offColor = Color.FromArgb(0, 64, 0);
            offForeColor = Color.LightGray;
            // InitializeComponent must run before InitDI, because InitDI places the channel labels
            // relative to lbHiLatchDI, lbLoLatchDI and btnClrLatch, which it creates.
            InitializeComponent();
            InitDI((int) gIO.module.diCh);
        }

        private void InitDI(int diCh)
        {
            try
            {
                // LABEL_HEIGHT is 18, but labels are drawn 3 shorter (15). LATCH_V_SPACE is 28,
                // and the grid uses 28 - 5 = 23 as its row step. Columns step by 50 + 15 = 65.
                const int LABEL_WIDTH = 50;
                const int LABEL_V_SPACE = 15;
                const int LABEL_HEIGHT = 15 + 3;
                const int LATCH_V_SPACE = LABEL_HEIGHT + 10;
                const int LATCH_H_SPACE = LABEL_WIDTH;

                lbHiLatch = new Label[diCh];
                lbLoLatch = new Label[diCh];

                int di = 0;
                // With one channel the two rows become two columns. The high label goes under its
                // heading at (20, 39). The low heading moves to x = 20 + 95 + 5 = 120, and the
                // button to x = 225, both at top 10. This gives a control of 347 by 64.
                if (diCh == 1)
                {
                    lbHiLatch[di] = new Label();
                    lbHiLatch[di].Width = LABEL_WIDTH;
                    lbHiLatch[di].Height = LABEL_HEIGHT - 3;
                    lbHiLatch[di].Name = "DIH_Latch" + di;
                    lbHiLatch[di].Text = "CH:" + String.Format("{0:D2}", di);
                    lbHiLatch[di].ForeColor = Color.White;
                    lbHiLatch[di].BackColor = Color.DarkGreen;
                    lbHiLatch[di].Location
                        = new Point(lbHiLatchDI.Left, lbHiLatchDI.Top + lbHiLatchDI.Height + 10);
                    this.Controls.Add(lbHiLatch[di]);

                    lbLoLatchDI.Left = lbHiLatchDI.Left + lbHiLatchDI.Width + 5;
                    lbLoLatchDI.Top = lbHiLatchDI.Top;

                    lbLoLatch[di] = new Label();
                    lbLoLatch[di].Width = LABEL_WIDTH;
                    lbLoLatch[di].Height = LABEL_HEIGHT - 3;
                    lbLoLatch[di].Name = "DIL_Latch" + di;
                    lbLoLatch[di].Text = "CH:" + String.Format("{0:D2}", di);
                    lbLoLatch[di].ForeColor = Color.White;
                    lbLoLatch[di].BackColor = Color.DarkGreen;
                    lbLoLatch[di].Location
                        = new Point(lbLoLatchDI.Left, lbHiLatch[di].Top);
                    this.Controls.Add(lbLoLatch[di]);

                    btnClrLatch.Left = lbLoLatchDI.Left + lbLoLatchDI.Width + 10;
                    btnClrLatch.Top = lbLoLatchDI.Top;

                    this.Height = lbLoLatch[di].Top + lbLoLatch[di].Height + 10;
                    this.Width = btnClrLatch.Left + btnClrLatch.Width + 5;
                }
                else
                {
                    for (di = 0; di < diCh; di++)
                    {
                        lbHiLatch[di] = new Label();
                        lbHiLatch[di].Width = LABEL_WIDTH;
                        lbHiLatch[di].Height = LABEL_HEIGHT - 3;
                        lbHiLatch[di].Name = "DIH_Latch" + di;
                        lbHiLatch[di].Text = "CH:" + String.Format("{0:D2}", di);

                        lbHiLatch[di].ForeColor = Color.White;
                        lbHiLatch[di].BackColor = Color.DarkGreen;

                        // Above 8 channels the labels form a grid 8 wide starting at x = 20, with
                        // the first row 30 below the heading. For example, channel 10 falls in
                        // column 2 and row 1, giving (150, 63) under a heading at top 10.
                        if (diCh > 8)
                        {
                            lbHiLatch[di].Location
                                = new Point(20 + (di % 8) * (lbHiLatch[di].Width + LABEL_V_SPACE),
                                    lbHiLatchDI.Top + 30 + (di / 8) * (LATCH_V_SPACE - 5));
                        }
                        else
                        {
                            // With 2 to 8 channels the labels form one row beside the heading: x =
                            // 20 + 95 + di * 65, at the heading's top.
                            lbHiLatch[di].Location
                                = new Point(lbHiLatchDI.Left + lbHiLatchDI.Width + (di % 8) * (lbHiLatch[di].Width
                                                                                               + LABEL_V_SPACE),
                                    lbHiLatchDI.Top);
                        }
                        this.Controls.Add(lbHiLatch[di]);
                    }

                    lbLoLatchDI.Left = lbHiLatchDI.Left;
                    // The low heading is placed 20 below the last high label, so its position
                    // depends on how many grid rows the high section took.
                    lbLoLatchDI.Top = lbHiLatch[diCh - 1].Top + lbHiLatch[diCh - 1].Height + 20;

                    for (di = 0; di < diCh; di++)
                    {
                        lbLoLatch[di] = new Label();
                        lbLoLatch[di].Width = LABEL_WIDTH;
                        lbLoLatch[di].Height = LABEL_HEIGHT - 3;
                        lbLoLatch[di].Name = "DIL_Latch" + di;
                        lbLoLatch[di].Text = "CH:" + String.Format("{0:D2}", di);

                        lbLoLatch[di].ForeColor = Color.White;
                        lbLoLatch[di].BackColor = Color.DarkGreen;

                        if (diCh > 8)
                        {
                            lbLoLatch[di].Location
                                = new Point(20 + (di % 8) * (lbLoLatch[di].Width + LABEL_V_SPACE),
                                    lbLoLatchDI.Top + 30 + (di / 8) * (LATCH_V_SPACE - 5));
                        }
                        else
                        {
                            lbLoLatch[di].Location
                                = new Point(lbHiLatchDI.Left + lbHiLatchDI.Width + (di % 8) * (lbLoLatch[di].Width
                                                                                               + LABEL_V_SPACE),
                                    lbLoLatchDI.Top);
                        }

                        this.Controls.Add(lbLoLatch[di]);
                    }

                    // The button goes 20 below the last low label, and the control height follows
                    // from it.
                    btnClrLatch.Left = lbHiLatchDI.Left;
                    btnClrLatch.Top = lbLoLatch[diCh - 1].Top + lbLoLatch[diCh - 1].Height + 20;

                    this.Height = btnClrLatch.Top + btnClrLatch.Height + 10;
                    // With more than 8 channels, channel 7 ends the full first row, the widest
                    // one, so it sets the width. Otherwise the last channel does, with a 20
                    // margin.
                    if (diCh > 8)
                        this.Width = lbLoLatch[7].Left + lbLoLatch[7].Width + 5;
                    else
                        this.Width = lbLoLatch[diCh - 1].Left + lbLoLatch[diCh - 1].Width + 20;
                }
            }
            catch (Exception exc)
            {
                // Failures are reported through EventCenter and not rethrown, so the control may
                // stay partly laid out.
                EventCenter.Raise(exc.Message, "InitDI failed ");
            }
        }

        /// <summary>
        /// The labels are not refreshed here. Cleared states only show after the next
        /// UpdateDILatch.
        /// </summary>
        private void btnClrLatch_Click(object sender, EventArgs e)
        {
            CmdDebug debugCmd = new CmdDebug("ClearDILatch");
            if (OffLineFlag == false)
                DIOProtocol.ClearDILatch(gIO, ref debugCmd); // send command
        }

        /// <summary>
        /// Reads the high latch first, then the low latch. Both return codes are dropped, so the
        /// caller cannot tell whether either read failed.
        /// </summary>
        public void UpdateDILatch()
        {
            this.ReadDIHiLatch();
            this.ReadDILoLatch();
        }

        private short ReadDIHiLatch()
        {
            short retCode = 0;

            uint status = 0;
            byte[] diLatch = new byte[gIO.module.diCh];
            CmdDebug dbgCmdHiLatch = new CmdDebug("DIHiLatch");

            if (OffLineFlag == false)
            {
                // The third argument 1 selects the high latch, while ReadDILoLatch passes 0.
                // diLatch holds one byte per channel. Labels change only when retCode is 0. On any
                // other code they keep their previous colors, and the status output goes unused.
                retCode = DIOProtocol.ReadDILatch(gIO, ref dbgCmdHiLatch, 1, ref status, diLatch);

                if (retCode == 0)
                    for (int i = 0; i < gIO.module.diCh; i++)
                        SetCorlor(lbHiLatch[i], diLatch[i]);
            }

            return retCode;
        }

        private short ReadDILoLatch()
        {
            // ReadDILatch fills this value, but it is not read afterwards.
            uint lostTimes = 0;
            byte[] diLatch = new byte[gIO.module.diCh];

            short retCode = 0;

            CmdDebug dbgCmdLoLatch = new CmdDebug("DILoLatch");
            if (OffLineFlag == false)
            {
                retCode = DIOProtocol.ReadDILatch(gIO, ref dbgCmdLoLatch, 0, ref lostTimes, diLatch);

                if (retCode == 0)
                    for (int i = 0; i < gIO.module.diCh; i++)
                        SetCorlor(lbLoLatch[i], diLatch[i]);
            }

            return retCode;
        }

        /// <summary>
        /// Only a byte of exactly 1 shows as latched. Every other value, including 0, 2 or 255,
        /// shows as off.
        /// </summary>
        private void SetCorlor(Label di, byte on)
        {
            if (on == 1)
            {
                di.BackColor = onColor;
                di.ForeColor = onForeColor;
            }
            else
            {
                di.BackColor = offColor;
                di.ForeColor = offForeColor;
            }
        }

        /// <summary>
        /// Releases the designer container, if one was created, before the base control disposes
        /// its child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The heading positions, button position and 561 by 291 size set here are starting values.
        /// InitDI then moves lbLoLatchDI and btnClrLatch and resizes the control to fit the channel
        /// count.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbLoLatchDI = new System.Windows.Forms.Label();
            this.lbHiLatchDI = new System.Windows.Forms.Label();
            this.btnClrLatch = new System.Windows.Forms.Button();
            this.SuspendLayout();

            this.lbLoLatchDI.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbLoLatchDI.Location = new System.Drawing.Point(20, 166);
            this.lbLoLatchDI.Name = "lbLoLatchDI";
            this.lbLoLatchDI.Size = new System.Drawing.Size(95, 19);
            this.lbLoLatchDI.Text = "Low Latch";

            this.lbHiLatchDI.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbHiLatchDI.Location = new System.Drawing.Point(20, 10);
            this.lbHiLatchDI.Name = "lbHiLatchDI";
            this.lbHiLatchDI.Size = new System.Drawing.Size(95, 19);
            this.lbHiLatchDI.Text = "High Latch";

            this.btnClrLatch.Location = new System.Drawing.Point(20, 247);
            this.btnClrLatch.Name = "btnClrLatch";
            this.btnClrLatch.Size = new System.Drawing.Size(117, 24);
            this.btnClrLatch.TabIndex = 111;
            this.btnClrLatch.Text = "Clear DI Latch";
            this.btnClrLatch.Click += new System.EventHandler(this.btnClrLatch_Click);

            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbLoLatchDI);
            this.Controls.Add(this.lbHiLatchDI);
            this.Controls.Add(this.btnClrLatch);
            this.Name = "DILatchCtrl";
            this.Size = new System.Drawing.Size(561, 291);
            this.ResumeLayout(false);
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lbLoLatchDI;
        private System.Windows.Forms.Label lbHiLatchDI;
        private System.Windows.Forms.Button btnClrLatch;
        private CIO gIO;
        private Color offColor;
        private Color onColor;
        private Color offForeColor;
        private Color onForeColor;
        /// <summary>
        /// These arrays are indexed by channel number, from 0 to diCh - 1, and both read methods
        /// assume every entry was created by InitDI.
        /// </summary>
        private Label[] lbHiLatch;
        private Label[] lbLoLatch;
    }
}
