/*
 * Builds a Windows Forms panel showing one reading label per analog input channel of the module in
 * gIO. Depending on the module ID string and channel count, it also adds enable check boxes,
 * per-channel type-code combo boxes and a sample-rate or channel-mode combo. The constructor calls
 * InitAI to create and place the controls, then, in multi type-code mode, fills each channel combo
 * and reads its code from the device. User edits go to the device through Protocol and AIProtocol
 * calls, and each successful write is followed by a read back that resets the controls. The
 * actived flag keeps guarded handlers from sending writes while the code itself changes controls.
 * UpdateAI is the polling entry point that reads enabled channels and formats their values.
 */
namespace LANNOTRA
{
    using LANNOTRA;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Reflection;
    using System.Windows.Forms;

    public class AICtrl : UserControl
    {
        /// <summary>
        /// Device connection whose module record (ID, channel counts, firmware) drives the layout
        /// and which every protocol call is sent through.
        /// </summary>
        private CIO gIO;
        private bool OffLineFlag = false;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        private bool ifMultiTypeCode = false;
        /// <summary>
        /// False until the constructor finishes, and cleared by GetChannelStatus while it sets
        /// check boxes. The status, channel-select and sample-rate handlers test it, so code-driven
        /// control changes do not send writes to the device.
        /// </summary>
        private bool actived = false;
        /// <summary>
        /// Per-channel type code as last read from the device by GetChTypeCode. UpdateAI uses it
        /// for reading and returns this same array in multi type-code mode.
        /// </summary>
        public byte[] channelTypeCode;
        /// <summary>
        /// One byte per channel: 1 means UpdateAI reads and shows that channel, and any other value
        /// blanks its label. GetChannelStatus fills it from the device mask, and GetChSelectMode
        /// fills it for the two-channel 7016 layout.
        /// </summary>
        private byte[] channelEnableBit;
        public string protoVer = string.Empty;
        private uint channelStatus = 0;
        /// <summary>
        /// Channel-select mode as read by GetChSelectMode: 0 selects channel 0, 1 selects channel 1
        /// and 2 selects both. Change7016ChSel and UpdateAI branch on it.
        /// </summary>
        private short chMode = 0;
        private CheckBox[] chSelected;
        private IContainer components = null;
        private Label[] lbAI;
        private Label[] lbCH;
        private RadioButton[] rdoCh;
        public ComboBox[] cboChType;
        public byte[] supportChannelTypeCode;
        private Label lbSampleRate;
        private ComboBox cboSampleRate;

        /// <summary>
        /// Version info comes from the executing assembly. InitAI must run after
        /// InitializeComponent because it changes lbSampleRate and cboSampleRate, and after gIO is
        /// set because it reads the module. actived is set last, so guarded handlers fired during
        /// setup send nothing.
        /// </summary>
        public AICtrl(CIO io, bool ifOffline, bool ifMulti, byte[] supportChTypeCode)
        {
            Assembly executingAssembly = Assembly.GetExecutingAssembly();
            AssemblyName name = executingAssembly.GetName();
            this.assemName = name.Name;
            this.assemVer = name.Version.ToString();
            this.InitializeComponent();
            this.gIO = io;
            this.OffLineFlag = ifOffline;
            this.ifMultiTypeCode = ifMulti;
            this.InitAI(this.gIO.module.aiCh);
            this.supportChannelTypeCode = supportChTypeCode;
            if (ifMulti)
            {
                // Combos must be filled before GetChTypeCode runs, because GetChTypeCode selects
                // the item whose hex prefix matches the code read from the device.
                this.InitChTypeCode(supportChTypeCode);
                for (short i = 0; i < this.gIO.module.aiCh; i = (short)(i + 1))
                {
                    this.GetChTypeCode(i);
                }
            }
            this.actived = true;
        }

        /// <summary>
        /// Each item text starts with the code as two hex digits in brackets, followed by the
        /// Var.gsRangeCode entry for that code. OnCHTypeCodeChanged and GetChTypeCode parse those
        /// two digits back with Substring(1, 2), so the prefix format has to stay the same. For
        /// example, code 0x0D gives an item starting "[0D] ".
        /// </summary>
        private void InitChTypeCode(byte[] supportTypeCode)
        {
            for (int i = 0; i < this.gIO.module.aiCh; i++)
            {
                this.cboChType[i].Items.Clear();
                for (int j = 0; j < supportTypeCode.Length; j++)
                {
                    this.cboChType[i].Items.Add("[" + Utility.Hex(supportTypeCode[j], 2) + "] " + Var.gsRangeCode[supportTypeCode[j]]);
                }
            }
        }

        /// <summary>
        /// num is the horizontal step between columns, num4 the top margin, num5 the row height and
        /// num6 the number of rows per column. A control at channel j goes to column j / num6 and
        /// row j % num6.
        /// </summary>
        private void InitAI(int aiCh)
        {
            int num = 310;
            int width = 40;
            int num3 = 15;
            int num4 = 10;
            int num5 = 35;
            int num6 = aiCh / 2;
            int x = 20;
            // Any ID containing "16" shows the sample-rate combo. For two-channel 7016 modules the
            // same combo is later relabelled and used as the channel-select mode.
            if (this.gIO.module.ID.IndexOf("16") >= 0)
            {
                this.lbSampleRate.Visible = true;
                this.cboSampleRate.Visible = true;
                if (this.ID == "87016")
                {
                    this.GetAISampleRate();
                }
            }
            // IDs containing 17Z or 17D get a fixed control count of 20 or 16, whatever aiCh was
            // passed in. Later loops that use gIO.module.aiCh may cover a different count.
            if (this.gIO.module.ID.IndexOf("17Z") >= 0)
            {
                aiCh = 20;
            }
            else if (this.gIO.module.ID.IndexOf("17D") >= 0)
            {
                aiCh = 0x10;
            }
            // Type-code combo width: 190 when the ID contains "15" or "05", otherwise 110.
            if ((this.gIO.module.ID.IndexOf("15") >= 0) || (this.gIO.module.ID.IndexOf("05") >= 0))
            {
                width = 190;
            }
            else
            {
                width = 110;
            }
            if (this.ifMultiTypeCode)
            {
                this.cboChType = new ComboBox[aiCh];
                this.channelTypeCode = new byte[aiCh];
            }
            // Over 10 channels the controls split into two columns with half the channels in each;
            // otherwise they form one column. For example, 16 channels give 8 rows, so channel 9
            // lands in column 1, row 1.
            if (aiCh > 10)
            {
                num6 = aiCh / 2;
            }
            else
            {
                num6 = aiCh;
            }
            // Row height is 27 for 10 or 20 channels and 30 otherwise. For example, with 20
            // channels, num6 is 10, and channel 12 is placed at y = 10 + 2 * 27 = 64 in the second
            // column.
            if ((aiCh == 10) || (aiCh == 20))
            {
                num5 = 0x1b;
            }
            else
            {
                num5 = 30;
            }
            // The four 7016 variants get exactly two radio buttons and labels and no check boxes.
            // GetChSelectMode runs after channelEnableBit is allocated because it writes both of
            // its entries.
            if (((this.gIO.module.ID == "7016") || (this.gIO.module.ID == "7016D")) || ((this.gIO.module.ID == "7016P") || (this.gIO.module.ID == "7016PD")))
            {
                this.channelEnableBit = new byte[2];
                this.GetChSelectMode();
                this.rdoCh = new RadioButton[2];
                this.lbAI = new Label[2];
                this.lbCH = new Label[2];
                this.rdoCh[0] = new RadioButton();
                this.rdoCh[1] = new RadioButton();
                this.lbCH[0] = new Label();
                this.lbCH[1] = new Label();
                this.lbAI[0] = new Label();
                this.lbAI[1] = new Label();
            }
            else
            {
                this.channelEnableBit = new byte[aiCh];
                this.rdoCh = new RadioButton[aiCh];
                this.lbCH = new Label[aiCh];
                this.lbAI = new Label[aiCh];
                this.chSelected = new CheckBox[aiCh];
                for (int i = 0; i < aiCh; i++)
                {
                    this.chSelected[i] = new CheckBox();
                    this.lbCH[i] = new Label();
                    this.lbAI[i] = new Label();
                    this.rdoCh[i] = new RadioButton();
                    if (this.ifMultiTypeCode)
                    {
                        this.cboChType[i] = new ComboBox();
                    }
                }
            }
            // Each channel gets a leading control first. That is a plain label for 1 or 3
            // channels, a radio button plus label or a check box for 2 channels, and a check box
            // for more than 3. The value label and optional type combo then follow, with x
            // advancing past each control.
            for (int j = 0; j < aiCh; j++)
            {
                if (aiCh <= 3)
                {
                    if (aiCh == 1)
                    {
                        this.channelEnableBit[j] = 1;
                        x = 20;
                        this.lbCH[j].Width = 60;
                        this.lbCH[j].Height = 20;
                        this.lbCH[j].Name = "AI_CH" + j.ToString();
                        this.lbCH[j].Text = string.Format("CH:{0:D2}", j);
                        this.lbCH[j].Location = new Point(x + ((j / num6) * num), num4 + ((j % num6) * num5));
                        base.Controls.Add(this.lbCH[j]);
                        x += this.lbCH[j].Width + 5;
                    }
                    else if (aiCh == 2)
                    {
                        // Two-channel 7016 layout other than 87016: the sample-rate label and
                        // combo are relabelled as the channel-select mode. The dual entry is added
                        // only when Firmware is at least 0xb103, so index 1 exists only then.
                        if ((this.gIO.module.ID.IndexOf("7016") >= 0) && (this.gIO.module.ID != "87016"))
                        {
                            x = 20;
                            this.lbSampleRate.Text = "Channel Selected Mode";
                            this.lbSampleRate.Width = 0x80;
                            this.lbSampleRate.Location = new Point(10, 10);
                            this.cboSampleRate.Location = new Point(10 + this.lbSampleRate.Left + this.lbSampleRate.Width, 10);
                            this.cboSampleRate.Items.Clear();
                            this.cboSampleRate.Items.Add("Single Channel");
                            if (this.Firmware >= 0xb103)
                            {
                                this.cboSampleRate.Items.Add("2-Channel (By  Switch)");
                            }
                            // Sets the radio buttons and combo from chMode. The combo change this
                            // causes reaches cboSampleRate_SelectedIndexChanged, which does
                            // nothing while actived is still false.
                            this.Change7016ChSel(this.chMode);
                            x = 20;
                            this.rdoCh[j].Width = 60;
                            this.rdoCh[j].Height = 20;
                            this.rdoCh[j].Name = "RDO_" + j.ToString();
                            this.rdoCh[j].Text = string.Format("CH:{0:D2}", j);
                            this.rdoCh[j].CheckedChanged += new EventHandler(this.OnCHSelectChanged);
                            this.rdoCh[j].Location = new Point(10, 50 + ((j % num6) * num5));
                            base.Controls.Add(this.rdoCh[j]);
                            x += this.rdoCh[j].Width + 5;
                            this.lbCH[j].Width = 60;
                            this.lbCH[j].Height = 20;
                            this.lbCH[j].Name = "AI_CH" + j.ToString();
                            this.lbCH[j].Text = string.Format("CH:{0:D2}", j);
                            // The label shares the radio button's position; Change7016ChSel shows
                            // one or the other depending on whether both channels are on.
                            this.lbCH[j].Location = this.rdoCh[j].Location;
                            base.Controls.Add(this.lbCH[j]);
                            x += this.lbCH[j].Width + 5;
                        }
                        else if (this.gIO.module.ID == "87016")
                        {
                            x = 20;
                            this.chSelected[j].Width = 60;
                            this.chSelected[j].Height = 0x19;
                            this.chSelected[j].Name = "Sel_CH" + j.ToString();
                            this.chSelected[j].Text = string.Format("CH:{0:D2}", j);
                            this.chSelected[j].Location = new Point(10, 50 + ((j % num6) * num5));
                            base.Controls.Add(this.chSelected[j]);
                            this.chSelected[j].CheckStateChanged += new EventHandler(this.OnCHStatusChanged);
                            x += this.chSelected[j].Width + 5;
                        }
                    }
                    else
                    {
                        this.channelEnableBit[j] = 1;
                        x = 20;
                        this.lbCH[j].Width = 60;
                        this.lbCH[j].Height = 20;
                        this.lbCH[j].Name = "AI_CH" + j.ToString();
                        this.lbCH[j].Text = string.Format("CH:{0:D2}", j);
                        this.lbCH[j].Location = new Point(x + ((j / num6) * num), num4 + ((j % num6) * num5));
                        base.Controls.Add(this.lbCH[j]);
                        x += this.lbCH[j].Width + 5;
                    }
                }
                else
                {
                    x = 20;
                    this.chSelected[j].Width = 60;
                    this.chSelected[j].Height = 0x19;
                    this.chSelected[j].Name = "Sel_CH" + j.ToString();
                    this.chSelected[j].Text = string.Format("CH:{0:D2}", j);
                    this.chSelected[j].Location = new Point(x + ((j / num6) * num), num4 + ((j % num6) * num5));
                    base.Controls.Add(this.chSelected[j]);
                    this.chSelected[j].CheckStateChanged += new EventHandler(this.OnCHStatusChanged);
                    x += this.chSelected[j].Width + 5;
                }
                this.lbAI[j].Width = 120;
                this.lbAI[j].Height = 0x16;
                this.lbAI[j].Name = "AI" + j.ToString();
                this.lbAI[j].Text = "CH:" + j.ToString();
                this.lbAI[j].ForeColor = Color.Black;
                this.lbAI[j].BackColor = Color.White;
                // For one channel the value sits under the channel label. For two channels it sits
                // to the right of the check box or radio button. Otherwise it takes the next x
                // position in the channel's row and column.
                if (aiCh == 1)
                {
                    this.lbAI[j].Location = new Point(this.lbCH[j].Left + ((j / num6) * num), this.lbCH[j].Top + this.lbCH[j].Height + 5);
                }
                else if (aiCh == 2)
                {
                    if (this.ID == "87016")
                    {
                        this.lbAI[j].Location = new Point(this.chSelected[j].Left + this.chSelected[j].Width + 10, this.chSelected[j].Top);
                    }
                    else
                    {
                        this.lbAI[j].Location = new Point(this.rdoCh[j].Left + this.rdoCh[j].Width + 10, this.lbCH[j].Top);
                    }
                }
                else
                {
                    this.lbAI[j].Location = new Point(x + ((j / num6) * num), num4 + ((j % num6) * num5));
                }
                base.Controls.Add(this.lbAI[j]);
                // The combo's Tag holds the channel index, which OnCHTypeCodeChanged uses to find
                // the channel.
                if (this.ifMultiTypeCode)
                {
                    x += this.lbAI[j].Width + 5;
                    this.cboChType[j].Width = width;
                    this.cboChType[j].Height = 0x19;
                    this.cboChType[j].Name = "TY" + j.ToString();
                    this.cboChType[j].Tag = j;
                    this.cboChType[j].Location = new Point(x + ((j / num6) * num), this.lbAI[j].Top);
                    base.Controls.Add(this.cboChType[j]);
                    this.cboChType[j].SelectedIndexChanged += new EventHandler(this.OnCHTypeCodeChanged);
                }
            }
            // Check box states are loaded from the device only where check boxes were created:
            // more than 3 channels, or the 87016.
            if ((aiCh > 3) || (this.ID == "87016"))
            {
                this.GetChannelStatus();
            }
            // The panel is sized to fit the last channel's value label, or its type combo in multi
            // type-code mode, plus a margin.
            if (!this.ifMultiTypeCode)
            {
                base.Width = this.lbAI[aiCh - 1].Left + this.lbAI[aiCh - 1].Width + 5;
                base.Height = this.lbAI[aiCh - 1].Top + this.lbAI[aiCh - 1].Height + 10;
            }
            else
            {
                base.Width = this.cboChType[aiCh - 1].Left + this.cboChType[aiCh - 1].Width;
                base.Height = this.cboChType[aiCh - 1].Top + this.cboChType[aiCh - 1].Height + 10;
            }
        }

        /// <summary>
        /// Builds a mask with bit i set for each checked channel. For example, channels 0 and 2
        /// checked give 1 + 4 = 5. It sends the mask and then reloads the boxes from the device, so
        /// they show what the module accepted.
        /// </summary>
        private void OnCHStatusChanged(object sender, EventArgs e)
        {
            short num = 0;
            uint channelStatus = 0;
            if (this.actived)
            {
                for (int i = 0; i < this.gIO.module.aiCh; i++)
                {
                    if (this.chSelected[i].Checked)
                    {
                        channelStatus += (uint)(((int)1) << i);
                    }
                }
                num = this.SetChannelStatus(channelStatus);
                this.GetChannelStatus();
            }
        }

        private void OnCHSelectChanged(object sender, EventArgs e)
        {
            short num = 0;
            // The channel number is the single character after "RDO_" in the button name, so this
            // parse only covers channels 0 to 9.
            if (((RadioButton)sender).Name.Substring(0, 3) == "RDO")
            {
                if (this.actived)
                {
                    short ch = Convert.ToInt16(((RadioButton)sender).Name.Substring(4, 1));
                    CmdDebug cmd = new CmdDebug("Set7016ChannelSelect");
                    // After a successful select, GetChSelectMode updates chMode and
                    // channelEnableBit, so UpdateAI reads the newly chosen channel.
                    num = LANNOTRA.AIProtocol.Set7016ChannelSelect(this.gIO, ref cmd, ch);
                    if (num == 0)
                    {
                        this.GetChSelectMode();
                    }
                }
            }
        }

        /// <summary>
        /// Returns the protocol status, or 0 if an exception was caught before the call returned.
        /// The device mask is split into one byte per channel, and the code reads p[i] == 1 as
        /// channel i enabled.
        /// </summary>
        private short GetChannelStatus()
        {
            short num = 0;
            uint num3 = 0;
            bool wasActived = this.actived;
            byte[] p = new byte[this.gIO.module.aiCh];
            CmdDebug cmd = new CmdDebug("GetChannelStatus");
            try
            {
                num = LANNOTRA.Protocol.GetChannelStatus(this.gIO, ref cmd, ref num3);
                if (num == 0)
                {
                    LANNOTRA.Protocol.toBinary(num3, this.gIO.module.aiCh, p);
                    // actived is cleared while Checked is set, so OnCHStatusChanged does not write
                    // the mask back. It is restored afterwards to its value on entry, even after
                    // an exception.
                    this.actived = false;
                    for (short i = 0; i < this.gIO.module.aiCh; i = (short)(i + 1))
                    {
                        this.channelEnableBit[i] = p[i];
                        if (p[i] == 1)
                        {
                            this.chSelected[i].Checked = true;
                        }
                        else
                        {
                            this.chSelected[i].Checked = false;
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                EventCenter.Raise(exception.Message, "Exception at GetChannelStatus");
            }
            this.actived = wasActived;
            return num;
        }

        /// <summary>
        /// On success the check boxes are reloaded from the device. Exceptions are reported through
        /// EventCenter, and the returned status is then whatever was set before the throw.
        /// </summary>
        private short SetChannelStatus(uint channelStatus)
        {
            short num = 0;
            CmdDebug cmd = new CmdDebug("SetChannelStatus");
            try
            {
                num = LANNOTRA.Protocol.SetChannelStatus(this.gIO, ref cmd, channelStatus);
                if (num == 0)
                {
                    this.GetChannelStatus();
                }
            }
            catch (Exception exception)
            {
                EventCenter.Raise(exception.Message, "Exception at SetChannelStatus");
            }
            return num;
        }

        /// <summary>
        /// Takes the channel from the combo's Tag and the code from the two hex digits after "[" in
        /// the selected text. For example, "[08] ..." gives 8. There is no actived check, so this
        /// also runs when GetChTypeCode selects an item, sending the code just read.
        /// </summary>
        private void OnCHTypeCodeChanged(object sender, EventArgs e)
        {
            short ch = short.Parse(((ComboBox)sender).Tag.ToString());
            short num2 = 0;
            byte typeCode = Convert.ToByte(this.cboChType[ch].Text.Substring(1, 2), 0x10);
            try
            {
                CmdDebug cmd = new CmdDebug("SetChTypeCode_" + ch.ToString());
                num2 = LANNOTRA.Protocol.SetChTypeCode(this.gIO, ref cmd, ch, typeCode);
                if (num2 == 0)
                {
                    this.GetChTypeCode(ch);
                }
            }
            catch (Exception exception)
            {
                EventCenter.Raise(exception.Message, "Exception at SetChTypeCode");
            }
        }

        /// <summary>
        /// Refills the combos with a new supported code list, reloads enable states and rereads
        /// every channel's code. Channels at or above enabledCount are enabled only in single-ended
        /// mode. For example, with aiCh 10 on a 17Z module, differential mode disables channels 10
        /// to 19, while single-ended mode enables channels 5 to 19.
        /// </summary>
        public void UpdateUI(bool isSingleEnded, byte[] supportTypeCode)
        {
            short enabledCount = 0;
            short totalCount = 0;
            if (this.ifMultiTypeCode)
            {
                this.InitChTypeCode(supportTypeCode);
            }
            this.GetChannelStatus();
            if (this.gIO.module.ID.IndexOf("17Z") >= 0)
            {
                totalCount = 20;
            }
            else
            {
                totalCount = 0x10;
            }
            if (isSingleEnded)
            {
                enabledCount = (short)(this.gIO.module.aiCh / 2);
            }
            else
            {
                enabledCount = this.gIO.module.aiCh;
            }
            for (short i = 0; i < totalCount; i = (short)(i + 1))
            {
                this.GetChTypeCode(i);
                if (i >= enabledCount)
                {
                    this.chSelected[i].Enabled = isSingleEnded;
                    this.cboChType[i].Enabled = isSingleEnded;
                }
            }
        }

        /// <summary>
        /// Returns -1 if an exception occurred before the device answered. On success it caches the
        /// code and selects the combo item whose hex prefix equals it. For example, a read of 0x08
        /// with items "[07]..." and "[08]..." selects index 1. A code with no matching item shows
        /// an error box and leaves the selection unchanged.
        /// </summary>
        private short GetChTypeCode(short chIndex)
        {
            short num = -1;
            bool flag = false;
            byte num3 = 0;
            try
            {
                string str;
                CmdDebug cmd = new CmdDebug("GetChTypeCode_" + chIndex.ToString());
                num = LANNOTRA.Protocol.GetChTypeCode(this.gIO, ref cmd, chIndex, ref num3);
                if (num == 0)
                {
                    this.channelTypeCode[chIndex] = num3;
                    for (int i = 0; i < this.cboChType[chIndex].Items.Count; i++)
                    {
                        str = (string)this.cboChType[chIndex].Items[i];
                        if (Convert.ToByte(str.Substring(1, 2), 0x10) == num3)
                        {
                            this.cboChType[chIndex].SelectedIndex = i;
                            flag = true;
                        }
                    }
                    if (!flag)
                    {
                        MessageBox.Show(this.gIO.module.ID + "has not channel type " + string.Format("{0:X2}h", num3), "Error");
                    }
                }
            }
            catch (Exception exception)
            {
                EventCenter.Raise(exception.Message, "Exception at GetChTypeCode");
            }
            return num;
        }

        /// <summary>
        /// For IDs containing 87016 the combo index is sent as the sample configuration and then
        /// read back. Otherwise index 0 selects channel 0 and index 1 turns on both channels. The
        /// mode is then reread and, if that read succeeds, the radio buttons and combo are set
        /// again from it.
        /// </summary>
        private void cboSampleRate_SelectedIndexChanged(object sender, EventArgs e)
        {
            short num = -1;
            string iD = this.gIO.module.ID;
            if (this.actived)
            {
                if (iD.IndexOf("87016") >= 0)
                {
                    CmdDebug cmd = new CmdDebug("SetSampleRate");
                    num = LANNOTRA.AIProtocol.SetSampleConfig_AI(this.gIO, ref cmd, (byte)this.cboSampleRate.SelectedIndex);
                    this.GetAISampleRate();
                }
                else
                {
                    CmdDebug debug2 = new CmdDebug("Set7016ChannelSelect");
                    if (this.cboSampleRate.SelectedIndex == 0)
                    {
                        this.chMode = 0;
                        num = LANNOTRA.AIProtocol.Set7016ChannelSelect(this.gIO, ref debug2, 0);
                    }
                    else
                    {
                        this.chMode = 2;
                        debug2 = new CmdDebug("Set7016DualChannel");
                        num = LANNOTRA.AIProtocol.Set7016DualChannel(this.gIO, ref debug2);
                    }
                    num = this.GetChSelectMode();
                    if (num == 0)
                    {
                        this.Change7016ChSel(this.chMode);
                    }
                }
            }
        }

        /// <summary>
        /// Modes 0, 1 and 2 set channelEnableBit to {1,0}, {0,1} and {1,1}. Any other value, or a
        /// failed read, leaves channelEnableBit unchanged, although chMode still takes any value
        /// returned with status 0.
        /// </summary>
        private short GetChSelectMode()
        {
            short num = 0;
            short num2 = 0;
            CmdDebug cmd = new CmdDebug("Get7016ChannelSelect");
            num = LANNOTRA.AIProtocol.Get7016ChannelSelect(this.gIO, ref cmd, ref num2);
            if (num == 0)
            {
                this.chMode = num2;
                switch (num2)
                {
                    case 0:
                        this.channelEnableBit[0] = 1;
                        this.channelEnableBit[1] = 0;
                        break;

                    case 1:
                        this.channelEnableBit[0] = 0;
                        this.channelEnableBit[1] = 1;
                        break;

                    case 2:
                        this.channelEnableBit[0] = 1;
                        this.channelEnableBit[1] = 1;
                        break;
                }
            }
            return num;
        }

        /// <summary>
        /// Modes 0 and 1 show the radio buttons, check the chosen one and select combo index 0.
        /// Mode 2 shows the plain labels and selects index 1, which exists only when the dual entry
        /// was added. Other values change nothing.
        /// </summary>
        private void Change7016ChSel(int mode)
        {
            switch (mode)
            {
                case 0:
                    this.lbCH[0].Visible = false;
                    this.lbCH[1].Visible = false;
                    this.rdoCh[0].Visible = true;
                    this.rdoCh[1].Visible = true;
                    this.rdoCh[0].Checked = true;
                    this.cboSampleRate.SelectedIndex = 0;
                    break;

                case 1:
                    this.lbCH[0].Visible = false;
                    this.lbCH[1].Visible = false;
                    this.rdoCh[0].Visible = true;
                    this.rdoCh[1].Visible = true;
                    this.rdoCh[1].Checked = true;
                    this.cboSampleRate.SelectedIndex = 0;
                    break;

                case 2:
                    this.lbCH[0].Visible = true;
                    this.lbCH[1].Visible = true;
                    this.rdoCh[0].Visible = false;
                    this.rdoCh[1].Visible = false;
                    this.cboSampleRate.SelectedIndex = 1;
                    break;
            }
        }

        /// <summary>
        /// Only IDs containing 87016 are read. The returned configuration byte is used directly as
        /// the combo index, so it must be 0 or 1 to match the two items set in InitializeComponent.
        /// </summary>
        private void GetAISampleRate()
        {
            short num = -1;
            byte sampleConfig = 0;
            string iD = this.gIO.module.ID;
            try
            {
                if (iD.IndexOf("87016") >= 0)
                {
                    CmdDebug cmd = new CmdDebug("GetSampleRate");
                    num = LANNOTRA.AIProtocol.GetSampleConfig_AI(this.gIO, ref cmd, ref sampleConfig);
                    if (num == 0)
                    {
                        this.cboSampleRate.SelectedIndex = sampleConfig;
                    }
                }
            }
            catch (Exception exception)
            {
                EventCenter.Raise(exception.Message, "Exception at Set Sample Rate");
            }
        }

        /// <summary>
        /// Reads every enabled channel and writes its formatted value to lbAI. Channels whose
        /// enable byte is not 1 are blanked. A failed read other than under or over range leaves
        /// the label's previous text.
        /// </summary>
        public byte[] UpdateAI()
        {
            short num2 = 0;
            CmdDebug cmd = new CmdDebug("ReadAI");
            float aiResult = 0f;
            short intAIValue = 0;
            byte[] numArray;
            if (this.ifMultiTypeCode)
            {
                numArray = new byte[this.gIO.module.aiCh];
            }
            else
            {
                numArray = new byte[1];
            }
            // The low two bits of gIO.FF select the display style: 2 shows the raw value as four
            // hex digits followed by the converted value in brackets.
            byte unitOption = (byte)(this.gIO.FF & 3);
            // In multi type-code mode the returned array is channelTypeCode itself, so callers see
            // later updates to it. Otherwise it is a one-element array holding (byte)gIO.TT.
            if (this.ifMultiTypeCode)
            {
                numArray = this.channelTypeCode;
            }
            else
            {
                numArray[0] = (byte)this.gIO.TT;
            }
            for (short i = 0; i < this.gIO.module.aiCh; i = (short)(i + 1))
            {
                byte typeCode = (byte)this.gIO.TT;
                if (this.ifMultiTypeCode)
                {
                    typeCode = this.channelTypeCode[i];
                }
                if (this.channelEnableBit[i] != 1)
                {
                    lbAI[i].Text = "";
                }
                if (this.channelEnableBit[i] == 1)
                {
                    // A 7016 variant other than 87016, not in dual mode and with useProtocol 0, is
                    // read with channel -1 instead of its index.
                    if (((ID.IndexOf("7016") >= 0) && (ID != "87016") && (chMode != 2)) && (this.gIO.useProtocol == 0))
                    {
                        num2 = LANNOTRA.AIProtocol.ReadAI(this.gIO, ref cmd, -1, unitOption, typeCode, ref aiResult, ref intAIValue);
                    }
                    else
                    {
                        num2 = LANNOTRA.AIProtocol.ReadAI(this.gIO, ref cmd, i, unitOption, typeCode, ref aiResult, ref intAIValue);
                    }
                    if (num2 == 0)
                    {
                        // Type codes 4, 5, 9 and 10 use three integer and three decimal digits,
                        // and the rest use two and four. For example, 1.5 becomes "+01.5000", or
                        // "+001.500" for code 4. Non-negative values get an explicit "+", while
                        // negative ones carry the sign from formatting.
                        if (unitOption == 2)
                        {
                            if (aiResult < 0f)
                            {
                                if ((((typeCode != 4) && (typeCode != 5)) && (typeCode != 9)) && (typeCode != 10))
                                {
                                    lbAI[i].Text = string.Format("{0:X4}", intAIValue) + " [" + string.Format("{0:00.0000}", aiResult) + "]";
                                }
                                else
                                {
                                    lbAI[i].Text = string.Format("{0:X4}", intAIValue) + " [" + string.Format("{0:000.000}", aiResult) + "]";
                                }
                            }
                            else if ((((typeCode != 4) && (typeCode != 5)) && (typeCode != 9)) && (typeCode != 10))
                            {
                                lbAI[i].Text = string.Format("{0:X4}", intAIValue) + " [+" + string.Format("{0:00.0000}", aiResult) + "]";
                            }
                            else
                            {
                                lbAI[i].Text = string.Format("{0:X4}", intAIValue) + " [+" + string.Format("{0:000.000}", aiResult) + "]";
                            }
                        }
                        else if (aiResult < 0f)
                        {
                            // With useProtocol 1 or more, the value is shown as a five-digit
                            // number and, in brackets, divided by the Var.gMEnginSize entry for
                            // its type code.
                            if (this.gIO.useProtocol >= 1)
                            {
                                if ((((typeCode != 4) && (typeCode != 5)) && (typeCode != 9)) && (typeCode != 10))
                                {
                                    lbAI[i].Text = string.Format("{0:00000} [{1:00.0000}]", aiResult, (float)(aiResult / Var.gMEnginSize[typeCode]));
                                }
                                else
                                {
                                    lbAI[i].Text = string.Format("{0:00000} [{1:000.000}]", aiResult, (float)(aiResult / Var.gMEnginSize[typeCode]));
                                }
                            }
                            else if ((((typeCode != 4) && (typeCode != 5)) && (typeCode != 9)) && (typeCode != 10))
                            {
                                lbAI[i].Text = string.Format("{0:00.0000}", aiResult);
                            }
                            else
                            {
                                lbAI[i].Text = string.Format("{0:000.000}", aiResult);
                            }
                        }
                        else if (this.gIO.useProtocol >= 1)
                        {
                            if ((((typeCode != 4) && (typeCode != 5)) && (typeCode != 9)) && (typeCode != 10))
                            {
                                lbAI[i].Text = string.Format("{0:00000} [+{1:00.0000}]", aiResult, (float)(aiResult / Var.gMEnginSize[typeCode]));
                            }
                            else
                            {
                                lbAI[i].Text = string.Format("{0:00000} [+{1:000.000}]", aiResult, (float)(aiResult / Var.gMEnginSize[typeCode]));
                            }
                        }
                        else if ((((typeCode != 4) && (typeCode != 5)) && (typeCode != 9)) && (typeCode != 10))
                        {
                            lbAI[i].Text = string.Format("+{0:00.0000}", aiResult);
                        }
                        else
                        {
                            lbAI[i].Text = string.Format("+{0:000.000}", aiResult);
                        }
                    }
                    else if (num2 == 0x13)
                    {
                        if (unitOption == 2)
                        {
                            lbAI[i].Text = string.Format("{0:X4}", intAIValue) + " [UnderRange]";
                        }
                        else
                        {
                            lbAI[i].Text = aiResult + " [UnderRange]";
                        }
                    }
                    else if (num2 == 20)
                    {
                        if (unitOption == 2)
                        {
                            lbAI[i].Text = string.Format("{0:X4}", intAIValue) + " [ExceedRange]";
                        }
                        else
                        {
                            lbAI[i].Text = aiResult + " [ExceedRange]";
                        }
                    }
                }
            }
            return numArray;
        }

        /// <summary>
        /// Converts the module's firmware field through Utility.ToFirmware into an integer; InitAI
        /// compares it against 0xb103.
        /// </summary>
        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(this.gIO.module.Firmware);
            }
        }

        public string ID
        {
            get
            {
                return this.gIO.module.ID;
            }
        }

        public short DOCh
        {
            get
            {
                return this.gIO.module.doCh;
            }
        }

        public short DICh
        {
            get
            {
                return this.gIO.module.diCh;
            }
        }

        public short AICh
        {
            get
            {
                return this.gIO.module.aiCh;
            }
        }

        /// <summary>
        /// Disposes the designer container only on an explicit dispose, then lets the base class
        /// release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

       
        /// <summary>
        /// The sample-rate combo starts with "2Hz" and "10Hz", whose indexes 0 and 1 are the values
        /// sent and read for the 87016. Both controls stay hidden unless InitAI finds "16" in the
        /// module ID.
        /// </summary>
        private void InitializeComponent()
        {
            this.lbSampleRate = new System.Windows.Forms.Label();
            this.cboSampleRate = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // lbSampleRate
            // 
            this.lbSampleRate.Location = new System.Drawing.Point(16, 12);
            this.lbSampleRate.Name = "lbSampleRate";
            this.lbSampleRate.Size = new System.Drawing.Size(88, 16);
            this.lbSampleRate.Text = "Sample Rate";
            this.lbSampleRate.Visible = false;
            // 
            // cboSampleRate
            // 
            this.cboSampleRate.Items.Add("2Hz");
            this.cboSampleRate.Items.Add("10Hz");
            this.cboSampleRate.Location = new System.Drawing.Point(123, 5);
            this.cboSampleRate.Name = "cboSampleRate";
            this.cboSampleRate.Size = new System.Drawing.Size(158, 23);
            this.cboSampleRate.TabIndex = 95;
            this.cboSampleRate.Visible = false;
            this.cboSampleRate.SelectedIndexChanged += new System.EventHandler(this.cboSampleRate_SelectedIndexChanged);
            // 
            // AICtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbSampleRate);
            this.Controls.Add(this.cboSampleRate);
            this.Name = "AICtrl";
            this.Size = new System.Drawing.Size(599, 315);
            this.ResumeLayout(false);

        }
    }
}
