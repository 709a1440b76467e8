/*
 * A WinForms control that shows a module's digital outputs and AI alarm state and changes them
 * through `AIProtocol` calls on the shared `CIO` object. The constructor sizes the per-channel
 * arrays from the module's DO count. `InitDO` then builds the checkboxes, alarm labels and
 * clear-latch buttons in one of two layouts: a single-alarm layout when `alarmDOCnt` is 1 or the
 * module ID contains "7016", and a grid otherwise. The public `UpdateAlarmDO` reads either the
 * live DO/alarm status or the stored power-on/safe words, depending on which radio button is
 * checked, and refreshes the controls. `doBit` holds the output states last read or clicked; the
 * two Set buttons copy it into `powerOnBit` or `safeBit` and write both words together. When
 * offline, status reads reuse `doBit` and latch clears send nothing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;

namespace LANNOTRA
{
    public class DOAlarmCtrl : UserControl
    {
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// Filled in the constructor from the executing assembly's name and version.
        /// </summary>
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;

        /// <summary>
        /// When true, `GetAlarmDIOStatus` builds the status from `doBit` instead of asking the
        /// device, and both `ClearAlarmLatch` overloads return 0 without sending anything.
        /// </summary>
        private bool OffLineFlag = false;
        /// <summary>
        /// Cached power-on and safe words, with bit i standing for DO channel i; updated only after
        /// a successful write or read.
        /// </summary>
        private UInt16 powerONValue = 0;
        private UInt16 safeValue = 0;
        /// <summary>
        /// Written by the alarm status read; a value above 0 switches `GetAlarmDIOStatus` to alarm
        /// display and disables manual DO checkboxes.
        /// </summary>
        public Int16 alarmMode = 0;
        /// <summary>
        /// Number of high/low alarm label pairs; a value of 1 selects the single-alarm layout, as
        /// does a "7016" module ID.
        /// </summary>
        private Int16 alarmDOCnt = 0;

        private System.Windows.Forms.RadioButton rdo_SA;
        private System.Windows.Forms.RadioButton rdo_PO;
        private System.Windows.Forms.RadioButton rdo_DO;
        private System.Windows.Forms.Button btnSafeValue;
        private System.Windows.Forms.Button btnPowerOn;
        private System.Windows.Forms.Label lbDOStatus;
        private System.Windows.Forms.Label lbAlarmStatus;

        /// <summary>
        /// Device connection and module description; `ID`, `DOCh`, `DICh` and `AICh` read through
        /// it on every access.
        /// </summary>
        private CIO gIO;

        /// <summary>
        /// One checkbox per DO channel; each `Tag` holds the channel index, which the click handler
        /// parses back.
        /// </summary>
        private CheckBox[] btnDO;
        private Label[] ckHiAlarmDO;
        private Label[] ckLoAlarmDO;
        /// <summary>
        /// One byte per DO channel, 0 or 1, where the index is the bit position used when packing
        /// words.
        /// </summary>
        private byte[] doBit;
        public byte[] powerOnBit;
        public byte[] safeBit;

        /// <summary>
        /// In the grid layout, slots 0..DOCh-1 are high-latch clears and DOCh..2*DOCh-1 are
        /// low-latch clears, with `Tag` equal to the slot; the single layout has one button.
        /// </summary>
        private Button[] btnClearLatch;

        public DOAlarmCtrl(CIO io, bool ifOffline, Int16 alarmDOCh)
        {
            // Takes the name and version of the assembly this control runs in.
            Assembly asm = Assembly.GetExecutingAssembly();
            AssemblyName asmName = asm.GetName();
            assemName = asmName.Name;
            assemVer = asmName.Version.ToString();

            // Must run before `InitDO`, because `InitDO` places the new controls relative to the
            // labels, buttons and radio buttons created here.
            InitializeComponent();

            // `DOCh` reads `gIO.module.doCh`, so `gIO` has to be assigned before the arrays below
            // are sized.
            gIO = io;
            OffLineFlag = ifOffline;
            alarmDOCnt = alarmDOCh;

            btnDO = new System.Windows.Forms.CheckBox[DOCh];
            // The alarm label arrays are sized by the caller's alarm count, not by `DOCh`.
            ckHiAlarmDO = new Label[alarmDOCh];
            ckLoAlarmDO = new Label[alarmDOCh];
            doBit = new byte[DOCh];
            powerOnBit = new byte[DOCh];
            safeBit = new byte[DOCh];

            //initial the DO of this control
            InitDO();
        }

        /// <summary>
        /// Disposes the designer component container when disposing; the child controls are
        /// released through the base class.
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
        /// Designer-style layout; `InitDO` later moves the Set buttons and radio buttons, and
        /// `rdo_DO` starts checked, so the control begins in live-read mode.
        /// </summary>
        private void InitializeComponent()
        {
            this.rdo_SA = new System.Windows.Forms.RadioButton();
            this.rdo_PO = new System.Windows.Forms.RadioButton();
            this.rdo_DO = new System.Windows.Forms.RadioButton();
            this.btnSafeValue = new System.Windows.Forms.Button();
            this.btnPowerOn = new System.Windows.Forms.Button();
            this.lbDOStatus = new System.Windows.Forms.Label();
            this.lbAlarmStatus = new System.Windows.Forms.Label();
            this.SuspendLayout();

            this.rdo_SA.Location = new System.Drawing.Point(359, 50);
            this.rdo_SA.Name = "rdo_SA";
            this.rdo_SA.Size = new System.Drawing.Size(165, 23);
            this.rdo_SA.TabIndex = 74;
            this.rdo_SA.Text = "Read Safe Value";
            this.rdo_PO.Location = new System.Drawing.Point(361, 32);
            this.rdo_PO.Name = "rdo_PO";
            this.rdo_PO.Size = new System.Drawing.Size(165, 19);
            this.rdo_PO.TabIndex = 73;
            this.rdo_PO.Text = "Read Power ON Value";
            this.rdo_DO.Checked = true;
            this.rdo_DO.Location = new System.Drawing.Point(361, 11);
            this.rdo_DO.Name = "rdo_DO";
            this.rdo_DO.Size = new System.Drawing.Size(84, 20);
            this.rdo_DO.TabIndex = 72;
            this.rdo_DO.Text = "Read DO";

            this.btnSafeValue.Location = new System.Drawing.Point(244, 47);
            this.btnSafeValue.Name = "btnSafeValue";
            this.btnSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSafeValue.TabIndex = 71;
            this.btnSafeValue.Text = "Set Safe Value";
            this.btnSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
            this.btnPowerOn.Location = new System.Drawing.Point(244, 11);
            this.btnPowerOn.Name = "btnPowerOn";
            this.btnPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnPowerOn.TabIndex = 70;
            this.btnPowerOn.Text = "Set Power On";
            this.btnPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);

            this.lbDOStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbDOStatus.Location = new System.Drawing.Point(15, 11);
            this.lbDOStatus.Name = "lbDOStatus";
            this.lbDOStatus.Size = new System.Drawing.Size(93, 23);
            this.lbDOStatus.Text = "DO Status";
            this.lbAlarmStatus.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold);
            this.lbAlarmStatus.Location = new System.Drawing.Point(15, 63);
            this.lbAlarmStatus.Name = "lbAlarmStatus";
            this.lbAlarmStatus.Size = new System.Drawing.Size(109, 23);
            this.lbAlarmStatus.Text = "Alarm Status";
                        
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);            
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbAlarmStatus);
            this.Controls.Add(this.lbDOStatus);
            this.Controls.Add(this.rdo_SA);
            this.Controls.Add(this.rdo_PO);
            this.Controls.Add(this.rdo_DO);
            this.Controls.Add(this.btnSafeValue);
            this.Controls.Add(this.btnPowerOn);
            this.Name = "DOAlarmCtrl";
            this.Size = new System.Drawing.Size(539, 212);            
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Builds the per-channel controls at run time and resizes the control to fit; the chosen
        /// layout must match the checks made later in `GetAlarmDIOStatus`.
        /// </summary>
        private void InitDO()
        {
            //Status: DO
            //	ch0		ch1		ch2		ch3
            //ch0	    ch1	    ch2		ch3
            //alarm DO: 
            //	ch0	LoClear
            //		HiClear

            try
            {
                // Pixel sizes shared by the grid layout: each column step is width + gap = 60.
                Int32 padLeft = 20;
                Int32 width = 45;
                Int32 gap = 15;
                Int32 height = 18;
                Int32 TABLE_CLEARLATCH_WIDHT = 28;

                // Single-alarm layout: the checkboxes are stacked vertically 25 px apart under the
                // DO label, so channel 2 sits at y = 11 + 75 = 86.
                if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                {
                    btnClearLatch = new Button[1];
                    for (int ch = 0; ch < DOCh; ch++)
                    {
                        btnDO[ch] = new System.Windows.Forms.CheckBox();
                        btnDO[ch].Width = width;
                        btnDO[ch].Height = height;
                        btnDO[ch].Name = "DO:" + ch.ToString();
                        btnDO[ch].Text = ch.ToString();
                        btnDO[ch].Tag = ch;
                        btnDO[ch].ForeColor = Color.Black;
                        btnDO[ch].Location = new Point(lbDOStatus.Left + 10, lbDOStatus.Top + 25 * (1 + ch));
                        btnDO[ch].Click += new System.EventHandler(DOButtonHandler);
                        this.Controls.Add(btnDO[ch]);
                    }
                }
                else
                {
                    // Room for a high and a low clear button per channel, although this layout
                    // creates the buttons for only `alarmDOCnt` channels.
                    btnClearLatch = new Button[DOCh * 2];
                    for (int ch = 0; ch < DOCh; ch++)
                    {
                        btnDO[ch] = new System.Windows.Forms.CheckBox();
                        btnDO[ch].Width = width;
                        btnDO[ch].Height = height;
                        btnDO[ch].Name = "DO" + ch.ToString();
                        btnDO[ch].Text = ch.ToString();
                        btnDO[ch].Tag = ch;
                        btnDO[ch].ForeColor = Color.Black;
                        // Columns advance by 60 px from x = 20, so channel 3 is at x = 20 + 3*60 =
                        // 200; all checkboxes share one row.
                        btnDO[ch].Location = new Point(padLeft + ch % 8 * (btnDO[ch].Width + gap), lbDOStatus.Top + 25);
                        btnDO[ch].Click += new System.EventHandler(DOButtonHandler);
                        this.Controls.Add(btnDO[ch]);
                    }
                }

                // Single-alarm layout: one H/L label pair and one clear button beside the DO
                // column, with the Set buttons and radio buttons moved further right.
                if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                {
                    Int32 i = 0;

                    // Places the alarm label to the right of the DO label: x = 15 + 93 + 5 = 113.
                    lbAlarmStatus.Location = new Point(lbDOStatus.Left + lbDOStatus.Width + 5, lbDOStatus.Top);
                    ckHiAlarmDO[i] = new System.Windows.Forms.Label();
                    ckHiAlarmDO[i].Width = 20;
                    ckHiAlarmDO[i].Height = height;
                    ckHiAlarmDO[i].Name = "HiDO" + i.ToString();
                    ckHiAlarmDO[i].Text = "H:";
                    ckHiAlarmDO[i].Tag = i;
                    ckHiAlarmDO[i].ForeColor = Color.Black;
                    ckHiAlarmDO[i].Location = new Point(lbAlarmStatus.Left, lbAlarmStatus.Top + 25);
                    this.Controls.Add(ckHiAlarmDO[i]);

                    ckLoAlarmDO[i] = new System.Windows.Forms.Label();
                    ckLoAlarmDO[i].Width = 20;
                    ckLoAlarmDO[i].Height = height;
                    ckLoAlarmDO[i].Name = "LoDO" + i.ToString();
                    ckLoAlarmDO[i].Text = "L:";
                    ckLoAlarmDO[i].Tag = i;
                    ckLoAlarmDO[i].ForeColor = Color.Black;
                    ckLoAlarmDO[i].Location = new Point(lbAlarmStatus.Left, lbAlarmStatus.Top + 50);
                    this.Controls.Add(ckLoAlarmDO[i]);

                    // The one clear button keeps `Tag` 0; its handler ignores the tag when the
                    // module has fewer than 3 AI channels.
                    btnClearLatch[0] = new Button();
                    btnClearLatch[0].Width = width + 30;
                    btnClearLatch[0].Height = height;
                    btnClearLatch[0].Name = "CLath" + i.ToString();
                    btnClearLatch[0].Text = "Clear Latch";
                    btnClearLatch[0].Tag = 0;
                    btnClearLatch[0].Location = new Point(ckLoAlarmDO[i].Left + ckLoAlarmDO[i].Width + 5, lbAlarmStatus.Top + 50);
                    btnClearLatch[0].Click += new System.EventHandler(ClearCHAlarmLatchHandler);
                    this.Controls.Add(btnClearLatch[0]);

                    // With the default label sizes, the Set Power On button lands at x = 113 + 109
                    // + 35 = 257.
                    btnPowerOn.Location = new System.Drawing.Point(lbAlarmStatus.Left + lbAlarmStatus.Width + 35, lbAlarmStatus.Top);
                    btnSafeValue.Location = new System.Drawing.Point(btnPowerOn.Left, btnPowerOn.Top + 40);
                    rdo_DO.Location = new System.Drawing.Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                    rdo_PO.Location = new System.Drawing.Point(rdo_DO.Left, btnPowerOn.Top + 25);
                    rdo_SA.Location = new System.Drawing.Point(rdo_DO.Left, btnPowerOn.Top + 50);

                    // Height and width are derived from the last radio buttons placed, so the
                    // control wraps the moved controls.
                    this.Height = rdo_SA.Top + rdo_SA.Height + 5; 
                    this.Width = rdo_PO.Left + rdo_PO.Width;
                }
                else
                {
                    // The alarm block starts three checkbox widths past the left edge of the last
                    // DO checkbox; with 4 channels that is 200 + 135 = 335.
                    padLeft = btnDO[DOCh - 1].Left + btnDO[DOCh - 1].Width * 3;

                    lbAlarmStatus.Location = new Point(padLeft, lbDOStatus.Top);
                    // Each alarm channel gets a column of high label, high clear, low label and
                    // low clear, in that order top to bottom. It indexes `btnDO[i]` and
                    // `btnClearLatch[i + DOCh]`, so `alarmDOCnt` must not exceed `DOCh`.
                    for (Int32 i = 0; i < alarmDOCnt; i++)
                    {
                        ckHiAlarmDO[i] = new System.Windows.Forms.Label();
                        ckHiAlarmDO[i].Width = width;
                        ckHiAlarmDO[i].Height = height;
                        ckHiAlarmDO[i].Name = "HiDO" + i.ToString();
                        ckHiAlarmDO[i].Text = "H:" + i.ToString();
                        ckHiAlarmDO[i].Tag = i;
                        ckHiAlarmDO[i].ForeColor = Color.Black;
                        ckHiAlarmDO[i].Location = new Point(padLeft + i % 8 * (btnDO[i].Width + gap), lbAlarmStatus.Top + 30);
                        this.Controls.Add(ckHiAlarmDO[i]);

                        btnClearLatch[i] = new Button();
                        btnClearLatch[i].Width = width;
                        btnClearLatch[i].Height = height + 5;
                        btnClearLatch[i].Name = "CLath" + i.ToString();
                        btnClearLatch[i].Text = "Clear Latch";
                        btnClearLatch[i].Tag = i;
                        btnClearLatch[i].ForeColor = Color.Black;
                        btnClearLatch[i].Location = new Point(padLeft + i % 8 * (btnDO[0].Width + gap), ckHiAlarmDO[i].Top + 30);
                        btnClearLatch[i].Click += new System.EventHandler(ClearCHAlarmLatchHandler);
                        this.Controls.Add(btnClearLatch[i]);

                        ckLoAlarmDO[i] = new System.Windows.Forms.Label();
                        ckLoAlarmDO[i].Width = width;
                        ckLoAlarmDO[i].Height = height;
                        ckLoAlarmDO[i].Name = "LoDO" + i.ToString();
                        ckLoAlarmDO[i].Text = "L:" + i.ToString();
                        ckLoAlarmDO[i].Tag = i;
                        ckLoAlarmDO[i].ForeColor = Color.Black;
                        ckLoAlarmDO[i].Location = new Point(padLeft + i % 8 * (btnDO[0].Width + gap), btnClearLatch[i].Top + 40);
                        this.Controls.Add(ckLoAlarmDO[i]);

                        // The `Tag` of i + DOCh lets `ClearCHAlarmLatchHandler` tell a low-latch
                        // clear apart from a high-latch clear for the same channel.
                        btnClearLatch[i + DOCh] = new Button();
                        btnClearLatch[i + DOCh].Width = width;
                        btnClearLatch[i + DOCh].Height = height + 5;
                        btnClearLatch[i + DOCh].Name = "CLath" + i.ToString();
                        btnClearLatch[i + DOCh].Text = "Clear Latch";
                        btnClearLatch[i + DOCh].Tag = i + DOCh;
                        btnClearLatch[i + DOCh].ForeColor = Color.Black;
                        btnClearLatch[i + DOCh].Location = new Point(padLeft + i % 8 * (btnDO[0].Width + gap), ckLoAlarmDO[i].Top + 30);
                        btnClearLatch[i + DOCh].Click += new System.EventHandler(ClearCHAlarmLatchHandler);
                        this.Controls.Add(btnClearLatch[i + DOCh]);
                    }

                    // The Set buttons go under the DO row, and the radio buttons go to their
                    // right.
                    btnPowerOn.Location = new Point(btnDO[0].Left + 10, btnDO[0].Top + 40);
                    btnSafeValue.Location = new System.Drawing.Point(btnDO[0].Left + 10, btnPowerOn.Top + 40);
                    rdo_DO.Location = new System.Drawing.Point(btnPowerOn.Left + btnPowerOn.Width + 5, btnPowerOn.Top);
                    rdo_PO.Location = new System.Drawing.Point(rdo_DO.Left, btnPowerOn.Top + 25);
                    rdo_SA.Location = new System.Drawing.Point(rdo_DO.Left, btnPowerOn.Top + 50);

                    // Sizes the control from the last low-clear slot, which is filled only when
                    // `alarmDOCnt` equals `DOCh`.
                    this.Height = btnClearLatch[DOCh * 2 - 1].Top + btnClearLatch[0].Height + 10; ;
                    this.Width = btnClearLatch[DOCh * 2 - 1].Left + btnClearLatch[DOCh * 2 - 1].Width + 10;
                }
            }
            catch (Exception ex)
            {
                // Any exception during layout is reported through `EventCenter`, and the control
                // keeps whatever was built before the throw.
                EventCenter.Raise(ex.Message, "Init DO failed ");
            }

        }

        /// <summary>
        /// Acts only in Read DO mode: it records the clicked checkbox in `doBit` and then writes
        /// the output to the device.
        /// </summary>
        private void DOButtonHandler(object sender, System.EventArgs e)
        {
            Int16 ch = 0, rtn = 0;
            CmdDebug dbgCmd = new CmdDebug("");
            dbgCmd = new CmdDebug("AI_DOOutput");

            if (rdo_DO.Checked == true)
            {
                Int16 doBinary = 0;

                ch = 0;

                // The checkbox `Tag` was set to its channel index in `InitDO`.
                ch = Int16.Parse(((CheckBox)sender).Tag.ToString());

                if (btnDO[ch].Checked == true)
                    doBit[ch] = 1;
                else
                    doBit[ch] = 0;

                // With a protocol in use, only the clicked channel is written. Otherwise every
                // channel is packed into one mask and sent with channel -1; for example, `doBit`
                // {1,0,1,0} gives 1 + 4 = 5.
                if (gIO.useProtocol > 0)
                    rtn = AIProtocol.SetAI_DOOutput(gIO, ref dbgCmd, ch, doBit[ch]);
                else
                {
                    for (int i = 0; i < DOCh; i++)
                        doBinary += (Int16)(doBit[i] << i);

                    rtn = AIProtocol.SetAI_DOOutput(gIO, ref dbgCmd, -1, doBinary);
                }
            }

        }

        //-----------------------------------------------------------
        public void UpdateAlarmDO()
        {
            // In Read DO mode the Set buttons are enabled and live status is read. In either
            // stored-value mode they are disabled, while the checkboxes show stored bits but
            // `doBit` still holds the last live states.
            if (rdo_DO.Checked == true)
            {
                btnPowerOn.Enabled = true;
                btnSafeValue.Enabled = true;
                GetAlarmDIOStatus();
            }
            else if (rdo_PO.Checked == true || rdo_SA.Checked == true)
            {
                btnPowerOn.Enabled = false;
                btnSafeValue.Enabled = false;
                GetPowerOnSafeConfig();
            }

        }

        //----------UI Event--------------------
        private void ClearCHAlarmLatchHandler(object sender, System.EventArgs e)
        {
            // `hilo` is declared but unused; clears pass 1 for high and 0 for low.
            Int16 rtn = 0, ch = 0, hilo = 0;

            // Modules with fewer than 3 AI channels clear both the high and low latches of all
            // channels (-1), whichever button was pressed.
            if (AICh < 3)
            {
                rtn = ClearAlarmLatch(-1, 1);
                rtn = ClearAlarmLatch(-1, 0);
            }
            else
            {
                // A `Tag` below `DOCh` clears that channel's high latch; otherwise it clears the
                // low latch of channel `Tag` - `DOCh`, so with `DOCh` 4, `Tag` 6 clears the low
                // latch of channel 2.
                ch = Int16.Parse(((Button)sender).Tag.ToString());

                if (ch < DOCh)
                    rtn = ClearAlarmLatch(ch, 1);
                else
                    rtn = ClearAlarmLatch((Int16)(ch - DOCh), 0);
            }
        }

        /// <summary>
        /// `hilo` 0 clears the low latch and any other value clears the high latch; a `chIndex` of
        /// -1 is what callers pass for all channels. Offline it returns 0 without sending.
        /// </summary>
        public Int16 ClearAlarmLatch(Int16 chIndex, Int16 hilo)
        {
            Int16 rtn = 0;
            CmdDebug dbgCmd = new CmdDebug("");

            if (OffLineFlag == false)
            {
                //1. Get command
                if (hilo == 0)
                {
                    dbgCmd = new CmdDebug("Clear_Low_AlarmLatch_" + chIndex.ToString());
                    rtn = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, 0, chIndex);

                }
                else
                {
                    dbgCmd = new CmdDebug("Clear_High_AlarmLatch_" + chIndex.ToString());
                    rtn = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, 1, chIndex);
                }
            }

            return rtn;
        }

        /// <summary>
        /// Clears the low latches and then the high latches of all channels; `rtn` is overwritten,
        /// so the result reflects only the high clear.
        /// </summary>
        public Int16 ClearAlarmLatch()
        {
            Int16 rtn = 0;
            CmdDebug dbgCmd = new CmdDebug("");

            if (OffLineFlag == false)
            {
                //1. Get command
                dbgCmd = new CmdDebug("Clear_Low_AlarmLatch");
                rtn = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, 0, -1);

                dbgCmd = new CmdDebug("Clear_High_AlarmLatch");
                rtn = AIProtocol.ClearAI_AlarmLatch(gIO, ref dbgCmd, 1, -1);
            }

            return rtn;
        }

        //------------------------------------------------------------
        //----------Get Status-------------------
        private Int16 GetAlarmDIOStatus()
        {
            // Reads the DI/DO alarm status and `alarmMode`, unpacks the DI word into `doBit`, then
            // sets the checkbox and alarm-label state for the current mode and layout.
            CmdDebug dbgCmd = new CmdDebug("GetAlarmStatus_DIO");
            Int16 rtn = 0;
            Int16 diBinary = 0, doBinary = 0;

            // Offline, `doBit` is packed into `diBinary`, so the unpack below restores the same
            // bits and the display reflects the last clicks.
            if (OffLineFlag == true)
            {
                for (int i = 0; i < DOCh; i++)
                    diBinary += (Int16)(doBit[i] << i);

                rtn = 0;
            }
            else
            {
                rtn = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref dbgCmd, ref alarmMode, ref diBinary, ref doBinary);
            }

            if (rtn == 0)
            {
                // The DI word, not `doBinary`, is what fills `doBit`; the code below reads `doBit`
                // as one 0/1 entry per channel.
                Protocol.toBinary((UInt32)diBinary, DOCh, doBit);

                // In alarm mode the outputs follow the alarms, so manual DO checkboxes are
                // disabled.
                if (alarmMode > 0)
                {
                    // Single layout: outputs 0 and 1 are shown on the low and high alarm labels in
                    // red or white, which requires at least two DO channels.
                    if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                    {
                        btnClearLatch[0].Enabled = true;

                        btnDO[0].Enabled = false;
                        btnDO[1].Enabled = false;
                        btnDO[0].Checked = false;
                        btnDO[1].Checked = false;

                        if (doBit[0] == 1)
                            ckLoAlarmDO[0].BackColor = Color.Red;
                        else
                            ckLoAlarmDO[0].BackColor = Color.White;

                        if (doBit[1] == 1)
                            ckHiAlarmDO[0].BackColor = Color.Red;
                        else
                            ckHiAlarmDO[0].BackColor = Color.White;
                    }
                    else
                    {
                        // Grid layout: the checkboxes stay disabled but mirror `doBit`, then
                        // `getDOAlarmON` colours each channel's alarm labels.
                        for (int i = 0; i < DOCh; i++)
                        {
                            btnDO[i].Enabled = false;
                            btnDO[i].Checked = false;

                            if (doBit[i] == 1)
                                btnDO[i].Checked = true;
                            else
                                btnDO[i].Checked = false;
                        }

                        getDOAlarmON();
                    }
                }
                else
                {
                    // Outside alarm mode the checkboxes are enabled and mirror `doBit`; in the
                    // single layout the alarm widgets are greyed and the clear button disabled.
                    if (alarmDOCnt == 1 || ID.IndexOf("7016") >= 0)
                    {
                        for (int i = 0; i < DOCh; i++)
                        {
                            btnDO[i].Enabled = true;
                            btnDO[i].Enabled = true;

                            if (doBit[i] == 1)
                                btnDO[i].Checked = true;
                            else
                                btnDO[i].Checked = false;
                        }

                        //Because 7016 don't support AI alarm functions, so we want to draw these controllers in gray color.
                        ckHiAlarmDO[0].BackColor = Color.Gray;
                        ckLoAlarmDO[0].BackColor = Color.Gray;
                        btnClearLatch[0].Enabled = false;
                    }
                    else
                    {
                        // Grid layout: alarm labels are disabled per channel, which indexes
                        // `ckHiAlarmDO[i]` up to `DOCh` and so needs `alarmDOCnt` to be at least
                        // `DOCh`.
                        for (int i = 0; i < DOCh; i++)
                        {
                            btnDO[i].Enabled = true;
                            btnDO[i].Enabled = true;

                            ckHiAlarmDO[i].Enabled = false;
                            ckLoAlarmDO[i].Enabled = false;

                            if (doBit[i] == 1)
                                btnDO[i].Checked = true;
                            else
                                btnDO[i].Checked = false;
                        }
                    }

                }
            }

            // A non-zero result skips all updates, leaving the controls as they were.
            return rtn;
        }

        /// <summary>
        /// Reads the high and low alarm flags for all channels (-1) and paints each label red for 1
        /// and white otherwise; on a failed read no label changes.
        /// </summary>
        private void getDOAlarmON()
        {
            Int16 rtn = 0;
            CmdDebug dbgCmd = new CmdDebug("GetAIAlarmON_HiLo");
            Int16 HiPoint = 0, LoPoint = 0;

            // The flag arrays hold one entry per alarm label pair, matching the loop below.
            Byte[] HiAlarm = new byte[alarmDOCnt]; ;
            Byte[] LoAlarm = new byte[alarmDOCnt];
            rtn = 0;

            rtn = AIProtocol.GetAIAlarmON_HiLo(gIO, ref dbgCmd, -1, ref HiPoint, ref LoPoint, HiAlarm, LoAlarm);

            if (rtn == 0)
            {
                for (int i = 0; i < alarmDOCnt; i++)
                {
                    ckHiAlarmDO[i].Enabled = true;
                    ckLoAlarmDO[i].Enabled = true;

                    if (HiAlarm[i] == 1)
                        ckHiAlarmDO[i].BackColor = Color.Red;
                    else
                        ckHiAlarmDO[i].BackColor = Color.White;

                    if (LoAlarm[i] == 1)
                        ckLoAlarmDO[i].BackColor = Color.Red;
                    else
                        ckLoAlarmDO[i].BackColor = Color.White;
                }
            }
        }
        //--------------------------------------------
        private Int16 SetPowerOnSafeValue()
        {
            // Packs `powerOnBit` and `safeBit` into 16-bit words with channel i at bit i, so
            // `powerOnBit` {0,1,1} gives 2 + 4 = 6. Both words always go out in one call.
            CmdDebug dbgCmd = new CmdDebug("SetPower_Safe_AI");
            Int16 rtn = 0;
            UInt16 powWordData =0, safeWordData=0;

            for (int i = 0; i < DOCh; i++)
                powWordData += (UInt16)(powerOnBit[i] << i);

            for (int i = 0; i < DOCh; i++)
                safeWordData += (UInt16)(safeBit[i] << i);

            rtn = AIProtocol.SetPower_Safe_AI(gIO, ref dbgCmd, powWordData, safeWordData);

            // The cached words change only when the device accepted the write.
            if (rtn == 0)
            {
                powerONValue = powWordData;
                safeValue = safeWordData;
            }

            return rtn;
        }

        /// <summary>
        /// Reads both stored words, caches them, unpacks them into `powerOnBit` and `safeBit`, and
        /// shows whichever set the selected radio button names. A failed read returns at once and
        /// leaves the arrays untouched.
        /// </summary>
        private Int16 GetPowerOnSafeConfig()
        {
            UInt16 powWordData = 0, safeWordData = 0;
            CmdDebug dbgCmd = new CmdDebug("GetPower_Safe_AI");
            Int16 rtn = 0;

            rtn = AIProtocol.GetPower_Safe_AI(gIO, ref dbgCmd, ref powWordData, ref safeWordData);
            if (rtn != 0)
                return rtn;

            powerONValue = powWordData;
            safeValue = safeWordData;

            // Unpacks with `gIO.module.doCh`, the same count that `DOCh` returns.
            Protocol.toBinary(powWordData, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(safeWordData, gIO.module.doCh, safeBit);

            for (int i = 0; i < DOCh; i++)
            {
                if (rdo_PO.Checked == true)
                {
                    if (powerOnBit[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
                else if (rdo_SA.Checked == true)
                {
                    if (safeBit[i] == 1)
                        btnDO[i].Checked = true;
                    else
                        btnDO[i].Checked = false;
                }
            }

            return rtn;
        }

        /// <summary>
        /// The module ID string; `InitDO` and `GetAlarmDIOStatus` test it for "7016" to pick the
        /// single-alarm layout.
        /// </summary>
        private string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }

        /// <summary>
        /// DO channel count, read from the module each time; it sizes the arrays and bounds every
        /// per-channel loop.
        /// </summary>
        private Int16 DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        private Int16 DICh
        {
            get
            {
                return gIO.module.diCh;
            }
        }

        /// <summary>
        /// AI channel count; below 3 it makes every clear button clear all latches.
        /// </summary>
        private Int16 AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }

        /// <summary>
        /// Copies the current `doBit` into `powerOnBit` and writes. The safe word sent alongside is
        /// whatever `safeBit` holds, which is zeros until it has been read or set.
        /// </summary>
        private void btnSetPowerOn_Click(object sender, EventArgs e)
        {
            Int32 i = 0;
            for (i = 0; i < DOCh; i++)
            {
                powerOnBit[i] = doBit[i];
            }

            SetPowerOnSafeValue();
        }

        /// <summary>
        /// Copies the current `doBit` into `safeBit` and writes; the power-on word sent with it
        /// comes from `powerOnBit` as it stands.
        /// </summary>
        private void btnSetSafeValue_Click(object sender, EventArgs e)
        {
            int i = 0;
            for (i = 0; i < DOCh; i++)
            {
                safeBit[i] = doBit[i];
            }

            SetPowerOnSafeValue();
        }
    }
}
