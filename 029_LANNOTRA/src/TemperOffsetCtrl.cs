/*
 * Shows a temperature-offset editor with one text box and a "+"/"-" button pair for each analog
 * input channel, and reads and writes each channel's offset on the device through AIProtocol calls
 * on gIO. The constructor builds the rows from gIO.module.aiCh and then reads every channel's
 * offset into its text box. The button handlers find their channel from the button name, change
 * the shown value by one step in tenths, write it, and read it back so the box shows the device's
 * value. UpdateCHTemperEnable turns the buttons on or off from channel type codes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Temperoffset Dialog: Set CH Temperure
    /// </summary>
    public class TemperOffsetCtrl : UserControl
    {

        /*
         *  Public Variable
         */
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        /*
		 *  User Widgets Declaration
		 */

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The three arrays are sized in InitUI and share indexes, so index i in each belongs to
        /// channel i.
        /// </summary>
        private Button[] upTemp;
        private Button[] downTemp;
        private TextBox[] txtCHTemp;

        /*
         *  Variables Declaration:
         */

        private bool OffLineFlag = false;
        /// <summary>
        /// Supplies the channel count and is passed to every protocol call; it must be set before
        /// InitUI, which reads gIO.module.aiCh.
        /// </summary>
        private CIO gIO;
        private bool actived = false;


        /// <summary>
        ///  Init TemperOffsetCtrl
        /// </summary>
        public TemperOffsetCtrl(CIO io, bool ifOffline)
        {
            // Fills the public assemName and assemVer fields from the executing assembly.
            System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName assemName = assem.GetName();

            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            // Runs before InitUI, whose size calculation replaces the 125x394 size set here.
            this.InitializeComponent();

            gIO = io;
            OffLineFlag = ifOffline;
            this.InitUI(gIO.module.aiCh);
            // A read that returns a non-zero error leaves that box at its initial "+00.00".
            for (short i = 0; i < gIO.module.aiCh; i++)
                GetChTempOffset(i);
        }

        /// <summary>
        /// When isMultiType is set, channelType needs at least aiCh entries, one per channel;
        /// otherwise only channelType[0] is read and it governs every channel.
        /// </summary>
        public void UpdateCHTemperEnable(bool isMultiType, byte[] channelType)
        {
            int i = 0;

            if (isMultiType)
            {
                for (i = 0; i < gIO.module.aiCh; i++)
                {
                    // Type codes 14 through 25 inclusive enable the buttons, so code 14 enables
                    // them and code 26 disables them.
                    if (channelType[i] <= 25 && channelType[i] >= 14)
                    {
                        upTemp[i].Enabled = true;
                        downTemp[i].Enabled = true;
                    }
                    else
                    {
                        upTemp[i].Enabled = false;
                        downTemp[i].Enabled = false;
                    }
                }
            }
            else
            {
                for (i = 0; i < gIO.module.aiCh; i++)
                {
                    if (channelType[0] <= 25 && channelType[0] >= 14)
                    {
                        upTemp[i].Enabled = true;
                        downTemp[i].Enabled = true;
                    }
                    else
                    {
                        upTemp[i].Enabled = false;
                        downTemp[i].Enabled = false;
                    }
                }
            }

        }
        /// <summary>
        /// Clean up any resources being used.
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
        /// Initialization UI:
        /// </summary>
        private void InitUI(int aiCh)
        {
            try
            {
                int x = 30, y = 5, deltaH = 10;
                upTemp = new Button[aiCh];
                downTemp = new Button[aiCh];
                txtCHTemp = new TextBox[aiCh];

                // The row pitch is 27 pixels for 10 or 20 channels and 30 otherwise.
                x = (aiCh == 10 || aiCh == 20) ? 27 : 30;
                for (int i = 0; i < aiCh; i++)
                {
                    y = 20;
                    txtCHTemp[i] = new TextBox();
                    txtCHTemp[i].Width = 40;
                    txtCHTemp[i].Height = 25;
                    txtCHTemp[i].Name = "TEM" + i.ToString();
                    txtCHTemp[i].Text = "+00.00";
                    // Here y is the horizontal coordinate and x the vertical pitch; with pitch 30,
                    // channel 2's top is 10 + 2 * 30 = 70.
                    txtCHTemp[i].Location = new Point(y, deltaH + (i * x));
                    this.Controls.Add(txtCHTemp[i]);

                    // The buttons start 5 pixels right of the text box, at 20 + 40 + 5 = 65.
                    y = y + txtCHTemp[i].Width + 5;
                    upTemp[i] = new Button();
                    upTemp[i].Width = 25;
                    upTemp[i].Height = 12;
                    upTemp[i].Name = "TP" + i.ToString();
                    upTemp[i].Text = "+";
                    upTemp[i].Location = new Point(y, deltaH + (i * x));
                    this.Controls.Add(upTemp[i]);
                    upTemp[i].Click += new System.EventHandler(upEvent);

                    downTemp[i] = new Button();
                    downTemp[i].Width = 25;
                    downTemp[i].Height = 12;
                    downTemp[i].Name = "TN" + i.ToString();
                    downTemp[i].Text = "-";
                    // The minus button sits 12 pixels below the plus button, so both 12-pixel
                    // buttons fit beside one text box.
                    downTemp[i].Location = new Point(y, deltaH + 12 + (i * x));
                    this.Controls.Add(downTemp[i]);
                    downTemp[i].Click += new System.EventHandler(dwonEvent);
                }

                // The control is sized to end 10 pixels below and 5 pixels right of the last minus
                // button; with zero channels, index -1 throws and the catch reports it.
                this.Height = downTemp[gIO.module.aiCh - 1].Top + downTemp[gIO.module.aiCh - 1].Height + 10;
                this.Width = downTemp[gIO.module.aiCh - 1].Left + downTemp[gIO.module.aiCh - 1].Width + 5;


            }
            catch (System.Exception exp)
            {
                EventCenter.Raise(exp.Message, "InitAI failed ");
            }
        }

        /// <summary>
        /// Event of "+" widgets
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void upEvent(object sender, System.EventArgs e)
        {
            short err = 0;
            float tempChOffset;
            short tempshowCH = 0;
            if (((Button)sender).Name.Substring(0, 2) == "TP")
            {
                // The channel index comes from the name suffix, so "TP12" selects channel 12.
                tempshowCH = System.Convert.ToInt16(((Button)sender).Name.Substring(2));
                // Text that does not parse stops the handler before any device call.
                if (!float.TryParse(txtCHTemp[tempshowCH].Text, out tempChOffset))
                    return;
                // The shown value is scaled to tenths and stepped by one, so "01.50" becomes 15
                // and then 16.
                tempChOffset *= 10;
                tempChOffset += 1;
                if (tempChOffset < 0)
                    err = this.SetChTempOffset(tempshowCH, tempChOffset);
                else
                    err = this.SetChTempOffset(tempshowCH, tempChOffset);

                // The read-back overwrites the write's error code and refreshes the text box when
                // it succeeds.
                err = this.GetChTempOffset(tempshowCH);
            }
        }
        /// <summary>
        /// Event of "-" widgets:
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dwonEvent(object sender, System.EventArgs e)
        {

            float tempChOffset = 0;
            short err = 0;
            short tempshowCH = 0;
            if (((Button)sender).Name.Substring(0, 2) == "TN")
            {
                tempshowCH = System.Convert.ToInt16(((Button)sender).Name.Substring(2));
                if (!float.TryParse(txtCHTemp[tempshowCH].Text, out tempChOffset))
                    return;
                // The minus step mirrors the plus step, so "01.50" becomes 15 and then 14.
                tempChOffset *= 10;
                tempChOffset -= 1;
                if (tempChOffset < 0)
                    err = this.SetChTempOffset(tempshowCH, tempChOffset);
                else
                    err = this.SetChTempOffset(tempshowCH, tempChOffset);
                err = this.GetChTempOffset(tempshowCH);
            }
        }

        /// <summary>
        /// Sets DPI scaling and a starting size; InitUI replaces the size later.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Name = "UserControl1";
            this.Size = new System.Drawing.Size(125, 394);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Update the temper offset of the channel chIndex
        /// </summary>
        /// <param name="chIndex">the index of channel need to be changed</param>
        /// <param name="tempOffset">the temper need to be updated </param>
        /// <returns>**</returns>
        public short SetChTempOffset(short chIndex, float tempOffset)
        {
            short err = 0;

            CmdDebug debug = new CmdDebug("SetChTempOffset");

            float tempCHOffset = tempOffset;

            // The cast to short truncates toward zero, so 16.5 is sent as 16 and -3.7 as -3.
            err = AIProtocol.SetTemperatureOffset(gIO, ref debug, chIndex, (short)tempCHOffset);

            return err;
        }

        /// <summary>
        /// Update the CHOffset Textbox of the channel chIndex
        /// </summary>
        /// <returns>**</returns>
        public short GetChTempOffset(short chIndex)
        {
            short err = 0;

            float chTempOffset = 0.0f;
            CmdDebug debug = new CmdDebug("GetChTempOffset");

            try
            {
                // The offset comes back through the ref argument, and the box is updated only when
                // err is 0.
                err = AIProtocol.GetTemperatureOffset(gIO, ref debug, chIndex, ref chTempOffset);

                if (err == 0)
                {
                    // The format gives two integer digits and two decimals, so 1.6 shows as
                    // "01.60" and -0.3 as "-00.30", without the plus sign of the initial text.
                    txtCHTemp[chIndex].Text = String.Format("{0:00.00}", chTempOffset);
                }

            }
            catch (System.Exception exp)
            {
                // If the protocol call throws, err keeps its starting value of 0, and that value
                // is what the method returns.
                EventCenter.Raise(exp.Message, "Exception at GetChTempOffset");
            }

            return err;
        }


    }
}
