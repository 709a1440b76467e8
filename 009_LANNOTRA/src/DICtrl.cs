/*
 * Shows the digital-input (DI) state of an I/O module as a row or grid of coloured channel labels
 * on a WinForms user control. The constructor builds the designer labels first and then creates
 * one label per channel, sized from gIO.module.diCh. UpdateDI and UpdateAlarmDIO each fetch an
 * input word through a protocol call, print it as hex and recolour every channel label through
 * SetCorlor. When OffLineFlag is set, neither update contacts the device.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace LANNOTRA
{
    public class DICtrl : UserControl
    {
        CIO gIO;
        Color offColor;
        Color onColor;
        Color offForeColor;
        Color onForeColor;
        /// <summary>
        /// One label per DI channel, indexed by channel number; the update methods index it up to
        /// gIO.module.diCh - 1.
        /// </summary>
        Label[] lbDI;
        private Label lbReadDI;
        private Label lbDIValue;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        bool OffLineFlag = false;
        private System.ComponentModel.IContainer components = null;

        public DICtrl(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly MyAssembly;
            System.Reflection.AssemblyName MyAssemblyName;
            MyAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            MyAssemblyName = MyAssembly.GetName();
            assemName = MyAssemblyName.Name;
            assemVer = MyAssemblyName.Version.ToString();
            gIO = io;
            OffLineFlag = ifOffline;

            lbDI = new Label[gIO.module.diCh];
            onColor = Color.Lime;
            onForeColor = Color.DimGray;
            offColor = Color.FromArgb(0x00, 0x40, 0x00);
            offForeColor = Color.LightGray;

            // Must run before InitDI, which places the channel labels relative to lbReadDI and
            // lbDIValue.
            InitializeComponent();
            lbDIValue.Visible = false;
            InitDI(gIO.module.diCh);

        }

        private void InitDI(int diCh)
        {

            try
            {
                int diW = 50;
                int diGapW = 15;
                int diH = 18;
                int diGapH = 25;
                int areaYGap = 50;

                // For a single channel, the label sits right of the title: 20 + 95 + 10 = 125.
                lbDI = new Label[diCh];

                if (diCh == 1)
                {
                    const int ch = 0;
                    lbDI[ch] = new Label();
                    lbDI[ch].Width = diW;
                    lbDI[ch].Height = diH;
                    lbDI[ch].Name = "DI_" + ch.ToString();
                    lbDI[ch].Text = "CH:" + String.Format("{0:D2}", ch);
                    lbDI[ch].ForeColor = Color.White;
                    lbDI[ch].BackColor = offColor;
                    lbDI[ch].Location = new Point(lbReadDI.Left + lbReadDI.Width + 10, lbDIValue.Top);
                    this.Controls.Add(lbDI[ch]);
                    this.Height = lbDI[ch].Top + lbDI[ch].Height + 10;
                    this.Width = lbDI[ch].Left + lbDI[ch].Width + 5;

                }
                else
                {
                    for (int ch = 0; ch < diCh; ch++)
                    {

                        lbDI[ch] = new Label();
                        lbDI[ch].Width = diW;
                        lbDI[ch].Height = diH;
                        lbDI[ch].Name = "DI_" + ch.ToString();
                        lbDI[ch].Text = "CH:" + String.Format("{0:D2}", ch);
                        lbDI[ch].ForeColor = Color.White;
                        lbDI[ch].BackColor = offColor;

                        // Above 8 channels the labels form an 8-column grid below the title, e.g.
                        // channel 10 lands at column 2 and row 1: x = 20 + 2 * 65 = 150, y = 10 +
                        // 30 + 25 = 65.
                        if (diCh > 8)
                            lbDI[ch].Location = new Point(20 + (ch % 8) * (lbDI[ch].Width + diGapW),
                                               lbDIValue.Top + 30 + (ch / 8) * diGapH);

                        else
                            lbDI[ch].Location = new Point(lbReadDI.Left + lbReadDI.Width + (ch % 8) * (lbDI[ch].Width + diGapW),
                                           lbDIValue.Top);
                        this.Controls.Add(lbDI[ch]);
                    }
                    // The control is resized to fit the last label; with zero channels the index
                    // diCh - 1 throws and the exception's message is passed to EventCenter.Raise.
                    this.Height = lbDI[diCh - 1].Top + lbDI[diCh - 1].Height + 10;
                    // In grid mode the first row is the widest, so label 7 sets the width: 20 + 7
                    // * 65 + 50 + 5 = 530.
                    if (diCh > 8)
                        this.Width = lbDI[7].Left + lbDI[7].Width + 5;
                    else
                        this.Width = lbDI[diCh - 1].Left + lbDI[diCh - 1].Width + 5;
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitDI failed ");
            }
        }

        /// <summary>
        /// Returns the protocol status, 0 on success; in offline mode it returns 0 and leaves the
        /// labels unchanged.
        /// </summary>
        public short UpdateDI()
        {
            short retVal = 0;
            uint diVal = 0;
            byte[] diStatus = new byte[gIO.module.diCh];
            CmdDebug cd = new CmdDebug("ReadDI");
            if (!OffLineFlag)
            {
                retVal = DIOProtocol.ReadDI(gIO, ref cd, ref diVal, diStatus);
                // A non-zero status returns before any label changes, so the display keeps its
                // last good state.
                if (retVal != 0)
                    return retVal;

                // Hex width follows the channel count: up to 8 gives 2 digits, 9 to 16 gives 4,
                // above 16 gives 8, e.g. 12 channels with value 5 shows "0005h".
                if (gIO.module.diCh <= 8)
                    lbDIValue.Text = String.Format("{0:X2}h", diVal);
                else if (gIO.module.diCh > 8 && gIO.module.diCh <= 16)
                    lbDIValue.Text = String.Format("{0:X4}h", diVal);
                else if (gIO.module.diCh > 16)
                    lbDIValue.Text = String.Format("{0:X8}h", diVal);

                for (int ch = 0; ch < gIO.module.diCh; ch++)
                {
                    SetCorlor(lbDI[ch], diStatus[ch]);
                }
            }
            else //** OFFLINE FLAG **//
            {
                diVal = 0;
                for (int ch = 0; ch < gIO.module.diCh; ch++)
                {
                    diStatus[ch] = 0;
                }
            }

            return retVal;
        }

        /// <summary>
        /// Fills alarmMode, doVal and diVal from the device and refreshes the DI display; offline,
        /// the ref arguments are left untouched and 0 is returned.
        /// </summary>
        public short UpdateAlarmDIO(ref short alarmMode, ref short doVal, ref short diVal)
        {

            byte[] doStatus = new byte[gIO.module.doCh];
            byte[] diStatus = new byte[gIO.module.diCh];
            short retVal = 0;
            CmdDebug cd = new CmdDebug("GetAlarmStatus_DIO");
            if (!OffLineFlag)
            {
                retVal = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cd, ref alarmMode, ref doVal, ref diVal);

                // The DI labels change only when the protocol call returns 0.
                if (retVal == 0)
                {
                    /********** For DI Status Display **********************/
                    Protocol.toBinary((uint)(ushort)diVal, gIO.module.diCh, diStatus);
                    if (gIO.module.diCh <= 8)
                        lbDIValue.Text = String.Format("{0:X2}h", diVal);
                    else if (gIO.module.diCh > 8 && gIO.module.diCh <= 16)
                        lbDIValue.Text = String.Format("{0:X4}h", diVal);
                    else if (gIO.module.diCh > 16)
                        lbDIValue.Text = String.Format("{0:X8}h", diVal);

                    for (int ch = 0; ch < gIO.module.diCh; ch++)
                    {
                        // diStatus holds one byte per channel, which SetCorlor reads as on or off.
                        SetCorlor(lbDI[ch], diStatus[ch]);
                    }
                }
            }
            return retVal;
        }

        /// <summary>
        /// Only a value of exactly 1 counts as on; every other byte shows the off colours.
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
            this.lbReadDI = new System.Windows.Forms.Label();
            this.lbDIValue = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lbReadDI
            // 
            this.lbReadDI.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbReadDI.Location = new System.Drawing.Point(20, 10);
            this.lbReadDI.Name = "lbReadDI";
            this.lbReadDI.Size = new System.Drawing.Size(95, 20);
            this.lbReadDI.Text = "DI Status";
            // 
            // lbDIValue
            // 
            this.lbDIValue.BackColor = System.Drawing.Color.DimGray;
            this.lbDIValue.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDIValue.ForeColor = System.Drawing.Color.White;
            this.lbDIValue.Location = new System.Drawing.Point(121, 10);
            this.lbDIValue.Name = "lbDIValue";
            this.lbDIValue.Size = new System.Drawing.Size(61, 20);
            this.lbDIValue.Text = "0";
            this.lbDIValue.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // DICtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbReadDI);
            this.Controls.Add(this.lbDIValue);
            this.Name = "DICtrl";
            this.Size = new System.Drawing.Size(557, 263);
            this.ResumeLayout(false);
        }
    }
}
