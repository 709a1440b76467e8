/*
 * A WinForms control that shows one row per analog input channel, each with a text box holding
 * that channel's CJC offset and a stacked pair of +/- buttons. The constructor builds the rows
 * from the module's channel count, then reads every channel's current offset into its box through
 * AIProtocol.GetCJCOffset. A button click parses the box, steps the value by one increment, writes
 * it with SetChCJCOffset, and on success reads it back so the box shows what the device stored.
 * UpdateCHCJCEnable turns the buttons on or off by channel type code.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class ChCJCCtrl : UserControl
    {
        private IContainer components = null;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        private CIO gIO;
        private Button[] upCJC;
        private Button[] downCJC;
        private TextBox[] txtCHCJC;
        private bool OffLineFlag = false;
        bool actived = false;

        public ChCJCCtrl(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName aName = asm.GetName();
            assemName = aName.Name;
            assemVer = aName.Version.ToString();

            InitializeComponent();
            // gIO must be set before InitUI, which reads gIO.module.aiCh when sizing the control.
            gIO = io;
            OffLineFlag = ifOffline;
            // The rows must exist before the read loop below, because GetChCJCOffset writes into
            // txtCHCJC.
            InitUI(gIO.module.aiCh);
            for (short i = 0; i < gIO.module.aiCh; i++)
                GetChCJCOffset(i);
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
            this.SuspendLayout();
            // 
            // ChCJCCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "ChCJCCtrl";
            this.Size = new System.Drawing.Size(546, 301);
            this.ResumeLayout(false);

        }

        void InitUI(int aiCh)
        {
            try
            {
                int lineSpace = 30;
                int left = 20;
                int top = 10;
                upCJC = new Button[aiCh];
                downCJC = new Button[aiCh];
                txtCHCJC = new TextBox[aiCh];

                // Modules with 10 or 20 channels use a tighter 27 px row pitch; all other counts
                // use 30 px.
                if (aiCh == 10 || aiCh == 20)
                    lineSpace = 27;
                else
                    lineSpace = 30;
                for (int i = 0; i < aiCh; i++)
                {
                    left = 20;

                    txtCHCJC[i] = new TextBox();
                    txtCHCJC[i].Width = 40;
                    txtCHCJC[i].Height = 25;
                    txtCHCJC[i].Name = "CJC" + i.ToString();
                    txtCHCJC[i].Text = "+00.00";
                    // Rows stack downward by index: with 30 px spacing, row 3 sits at y = 10 + 3 *
                    // 30 = 100.
                    txtCHCJC[i].Location = new Point(left, top + i * lineSpace);
                    this.Controls.Add(txtCHCJC[i]);

                    // The buttons start 5 px right of the 40 px box, at x = 65. The up button is
                    // aligned with the row top, and the down button sits 12 px lower so the pair
                    // spans the box height.
                    left = left + txtCHCJC[i].Width + 5;
                    upCJC[i] = new Button();
                    upCJC[i].Width = 25;
                    upCJC[i].Height = 12;
                    upCJC[i].Name = "CP" + i.ToString();
                    // The channel index stored in Tag is how the shared click handlers find their
                    // row.
                    upCJC[i].Tag = i;
                    upCJC[i].Text = "+";
                    upCJC[i].Location = new Point(left, top + i * lineSpace);
                    this.Controls.Add(upCJC[i]);
                    upCJC[i].Click += new EventHandler(upEvent);

                    downCJC[i] = new Button();
                    downCJC[i].Width = 25;
                    downCJC[i].Height = 12;
                    downCJC[i].Name = "CN" + i.ToString();
                    downCJC[i].Text = "-";
                    downCJC[i].Tag = i;
                    downCJC[i].Location = new Point(left, top + 12 + i * lineSpace);
                    this.Controls.Add(downCJC[i]);
                    downCJC[i].Click += new EventHandler(dwonEvent);
                }
                // The control is sized to end just past the last down button. If aiCh is zero,
                // index -1 throws, and the catch reports the exception through EventCenter.
                this.Height = downCJC[gIO.module.aiCh - 1].Top + downCJC[gIO.module.aiCh - 1].Height + 10;
                this.Width = downCJC[gIO.module.aiCh - 1].Left + downCJC[gIO.module.aiCh - 1].Width + 5;
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "InitAI failed ");
            }
        }

        private void upEvent(object sender, EventArgs e)
        {
			short ret = 0;
            float offset = 0f;

            // Tag holds a boxed int, so it is turned into a short through its string form.
            short chIndex = Int16.Parse(((Button)sender).Tag.ToString());
            if (!float.TryParse(txtCHCJC[chIndex].Text, out offset))
                return;
            // The math works in hundredths. The step is 5 (0.05) for IDs containing "19" and 10
            // (0.10) otherwise.
            offset *= 100;
            if (ID.IndexOf("19") >= 0)
                offset += 5;
            else
                offset += 10;

            // A bias away from zero is added before SetChCJCOffset truncates the value. For
            // example, with ID "19", 1.20 becomes 125, then 1.255, and is sent as (short)(125.55)
            // = 125.
            if (offset >= 0)
                ret = SetChCJCOffset(chIndex, offset / 100 + (ID.IndexOf("19") >= 0 ? 0.005f : 0.05f));
            else
                ret = SetChCJCOffset(chIndex, offset / 100 - (ID.IndexOf("19") >= 0 ? 0.005f : 0.05f));

            // The value is read back only after a successful write, so the box shows the device's
            // value rather than the computed one.
            if (ret == 0)
                ret = GetChCJCOffset(chIndex);
        }

        private void dwonEvent(object sender, EventArgs e)
        {
            float offset = 0;
            short ret = 0;

            short chIndex = Int16.Parse(((Button)sender).Tag.ToString());
            if (!float.TryParse(txtCHCJC[chIndex].Text, out offset))
                return;
            offset *= 100;
            if (ID.IndexOf("19") >= 0)
                offset -= 5;
            else
                offset -= 10;

            // This is the same rounding as upEvent. For example, with ID "19", -1.20 becomes -115,
            // then -1.155, and is sent as (short)(-115.45) = -115.
            if (offset >= 0)
                ret = SetChCJCOffset(chIndex, offset / 100 + (ID.IndexOf("19") >= 0 ? 0.005f : 0.05f));
            else
                ret = SetChCJCOffset(chIndex, offset / 100 - (ID.IndexOf("19") >= 0 ? 0.005f : 0.05f));

            if (ret == 0)
                ret = GetChCJCOffset(chIndex);
        }

        /// <summary>
        /// The offset is scaled to tenths when the ID contains "18" (checked first) or to
        /// hundredths when it contains "19". If the ID contains neither, nothing is sent and 0 is
        /// returned.
        /// </summary>
        public short SetChCJCOffset(short chIndex, float cjcOffset)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("SetChCJC");
            String idStr = gIO.module.ID;
            if (idStr.IndexOf("18") >= 0)
                ret = AIProtocol.SetCJCOffset(gIO, ref cmdDebug, chIndex, (short)(cjcOffset * 10));
            else if (idStr.IndexOf("19") >= 0)
                ret = AIProtocol.SetCJCOffset(gIO, ref cmdDebug, chIndex, (short)(cjcOffset * 100 + 0.05));

            return ret;
        }

        public void UpdateCHCJCEnable(bool isMultiType, byte[] channelType)
        {
            if (isMultiType)
            {
                // In multi-type mode each channel is judged by its own code, so channelType needs
                // at least AICh entries. Codes 14 through 25 inclusive enable the buttons.
                for (int i = 0; i < AICh; i++)
                {
                    if (channelType[i] >= 14 && channelType[i] <= 25)
                    {
                        upCJC[i].Enabled = true;
                        downCJC[i].Enabled = true;
                    }
                    else
                    {
                        upCJC[i].Enabled = false;
                        downCJC[i].Enabled = false;
                    }
                }
            }
            else
            {
                for (int i = 0; i < AICh; i++)
                {
                    // Without multi-type, the first entry's code decides the state of every
                    // channel.
                    if (channelType[0] >= 14 && channelType[0] <= 25)
                    {
                        upCJC[i].Enabled = true;
                        downCJC[i].Enabled = true;
                    }
                    else
                    {
                        upCJC[i].Enabled = false;
                        downCJC[i].Enabled = false;
                    }
                }
            }
        }

        public short GetChCJCOffset(short chIndex)
        {
            short ret = 0;
            float value = 0;
            String idStr = gIO.module.ID;
            CmdDebug cmdDebug = new CmdDebug("GetChCJC");
            try
            {
                // If this call throws, ret is still 0, so callers see success while the box keeps
                // its old text.
                ret = AIProtocol.GetCJCOffset(gIO, ref cmdDebug, chIndex, ref value);
                if (ret == 0)
                    txtCHCJC[chIndex].Text = String.Format("{0:0.00}", value);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChCJCOffset");
            }
            return ret;
        }

        #region public properties

        public int Firmware
        {
            get { return Utility.ToFirmware(gIO.module.Firmware); }
        }

        public string ID
        {
            get { return gIO.module.ID; }
        }

        public short AICh
        {
            // This narrows aiCh to short for the loops in UpdateCHCJCEnable.
            get { return (short)gIO.module.aiCh; }
        }

        #endregion
    }
}
