/*
 * A WinForms user control that reads and writes a module's alarm mode, per-channel alarm limits,
 * alarm status, two digital outputs and LED display settings through CFProtocol calls on the CIO
 * object, and mirrors the results into its combo boxes, text boxes and check boxes. UpdateTT
 * enables or disables control groups from the module ID and the tt byte and, unless tt is 'Q',
 * loads the alarm configuration through LoadAlarmConfig, getModuleMode, updateAlarmStatus and
 * getAlarmLimitStatus in that order. The activated flag is cleared while code fills the controls,
 * so the SelectedIndexChanged handlers do not send those values back to the module. Static fields
 * hold the tt code, the two output bits and the alarm mode, and every instance of the control
 * shares them. GetAlarmStatus redraws the output check boxes from the alarm state the module
 * reports.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;

namespace LANNOTRA
{
    public class i7080Alarm : UserControl
    {


        /// <summary>
        /// Passed to every CFProtocol call; its module.cfCh sets how many channels are looped over,
        /// and module.ID is searched for "D" to decide whether the LED controls are usable.
        /// </summary>
        private CIO gIO;
        private ComboBox cboCFAlarmMode;
        private Label lbCFAlarm;
        private Label lbAlarm0;
        private ComboBox cboAlarmType0;
        private Label lbAlarm1;
        private ComboBox cboAlarmType1;
        private Button btnSetAlarm;
        private CheckBox ckDO0;
        private CheckBox ckDO1;
        private Panel panel1;
        private Button btnSetLED;
        private TextBox txtLEDData;
        private Label lbLED;
        private ComboBox cboLEDOption;
        private Label lbLedData;
        private TextBox txtAlarmLimit0;
        private TextBox txtAlarmLimit1;
        private Label lbLimit0;
        private Label lbLimit1;

        /// <summary>
        /// Last tt byte accepted by UpdateTT, or -1 before the first successful call; cfDOOutput
        /// compares it with 'Q' to choose plain output toggling.
        /// </summary>
        private static short useTT = -1;
        /// <summary>
        /// Bits for outputs 0 and 1, refilled by GetOutputAlarmState_CF and flipped by cfDOOutput;
        /// they are packed as bit0 + bit1 * 2, so {1, 1} gives 3.
        /// </summary>
        private static Byte[] DOBitArr = new Byte[2];
        /// <summary>
        /// Set only from the mode the module reports in getModuleMode; it decides which items
        /// updateAlarmStatus builds and how alarm status codes are decoded and encoded.
        /// </summary>
        private static Int16 CFAlarmType = 0;//=0 Type 10 (Dual Limit)  ; =1 Type 11 (Alarm Management)


        /// <summary>
        /// Filled in the constructor from the executing assembly's name and version.
        /// </summary>
        public String assemName = String.Empty;
        public String assemVer = String.Empty;

        private bool OffLineFlag = false;
        private AutoConfigStruct offlineConfig = new AutoConfigStruct();
        /// <summary>
        /// Guards the handlers that write to the module: false while code sets control values, true
        /// once loading is finished.
        /// </summary>
        private bool activated = false;

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The local assemName hides the field of the same name, so the fields are written through
        /// this; assembly data is read before InitializeComponent builds the controls.
        /// </summary>
        public i7080Alarm(CIO io, bool ifOffline)
        {
            Assembly assem = Assembly.GetExecutingAssembly();
            AssemblyName assemName = assem.GetName();
            this.assemName = assemName.Name;
            this.assemVer = assemName.Version.ToString();

            this.gIO = io;
            this.OffLineFlag = ifOffline;
            InitializeComponent();
        }

        /// <summary>
        /// Clearing activated first keeps the SelectedIndex assignment in getModuleMode from
        /// running cboCFAlarmMode_SelectedIndexChanged, which would send the mode just read back to
        /// the module.
        /// </summary>
        public void LoadAlarmConfig()
        {
            activated = false;
            getModuleMode();
            activated = true;
        }

        /// <summary>
        /// Clears activated before disposing so that no pending handler writes to the module during
        /// teardown.
        /// </summary>
        public void Release()
        {
            activated = false;
            this.Dispose();
        }


        //設定模式
        private void cboCFAlarmMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs only for a choice made by the user; the selected index (0 or 1) is sent as the
            // new mode.
            if (activated)
            {
                Int16 retV = 0;
                Int16 tempType = (Int16)cboCFAlarmMode.SelectedIndex;

                CmdDebug debugPt = new CmdDebug("SetModuleAlarmMode");
                retV = CFProtocol.SetModuleMode_CF(gIO, ref debugPt, tempType);

                // Reading the mode back makes the module's answer, not the selection, the value of
                // CFAlarmType and of the item lists; if that index is already selected, assigning
                // it raises no further event.
                getModuleMode();
            }

        }

        //取得模式
        private void getModuleMode()
        {

            
            Int16 retV = 0;
            Int16 tempType = 0;
            CmdDebug debugPt = new CmdDebug("GetModuleAlarmMode");
            // Nothing changes unless the call returns 0. CFAlarmType must be set before
            // updateAlarmStatus and getAlarmLimitStatus because both read it, and the item lists
            // must be rebuilt before getAlarmLimitStatus selects indexes in them.
            retV = CFProtocol.GetModuleMode_CF(gIO, ref debugPt, ref tempType);

            if (retV == 0)
            {
                // The combo holds only "Mode 0" and "Mode 1", so the module must report 0 or 1
                // here.
                cboCFAlarmMode.SelectedIndex = tempType;
                CFAlarmType = tempType;
                updateAlarmStatus();
                getAlarmLimitStatus();

            }

        }

       

        /// <summary>
        /// Items.Clear also drops each combo's selection, so the caller must select an index
        /// afterwards, as getAlarmLimitStatus does. In mode 0 each channel gets Disable = 0 and
        /// Enable = 1; otherwise index 0, 1 and 2 are the Disable, Momentary and Latch codes that
        /// btnSetAlarm_Click encodes.
        /// </summary>
        private void updateAlarmStatus()
        {

            cboAlarmType0.Items.Clear();
            cboAlarmType1.Items.Clear();

            if (CFAlarmType == 0)
            {
                cboAlarmType0.Items.Add("Disable");
                cboAlarmType0.Items.Add("Enable");
                cboAlarmType1.Items.Add("Disable");
                cboAlarmType1.Items.Add("Enable");
                lbLimit0.Text = "CH:0 Alarm Limit";
                lbLimit1.Text = "CH:1 Alarm Limit";

                
            }
            else
            {
                cboAlarmType0.Items.Add("Disable");
                cboAlarmType0.Items.Add("Momentary");
                cboAlarmType0.Items.Add("Latch");

                cboAlarmType1.Items.Add("Disable");
                cboAlarmType1.Items.Add("Momentary");
                cboAlarmType1.Items.Add("Latch");

                lbLimit0.Text = "High Alarm Limit";
                lbLimit1.Text = "High-High Alarm Limit";

            }
        }


        /// <summary>
        /// One status read also refills DOBitArr; after it each channel's high limit is read into
        /// its text box. If the status read fails, neither combos nor limits are touched.
        /// </summary>
        private void getAlarmLimitStatus()
        {

            TextBox[] txtAlarmLimit = { txtAlarmLimit0, txtAlarmLimit1 };
            Int16 retV = 0;
            Int16 alarmStatus = 0;
            UInt32 alarmLimit = 0;

            CmdDebug debugPt = new CmdDebug("GetAlarmDOStatus");

            retV = CFProtocol.GetOutputAlarmState_CF(gIO, ref debugPt, CFAlarmType, ref alarmStatus, DOBitArr);

            if (retV == 0)
            {
                // The combo and check box setup does not depend on i and is simply repeated per
                // channel; only the limit read uses i. txtAlarmLimit has two entries, so cfCh must
                // be at most 2.
                for (Int16 i = 0; i < gIO.module.cfCh; i++)
                {
                    if (CFAlarmType == 0)
                    {
                        cboAlarmType1.Visible = true;
                        lbAlarm1.Visible = true;
                        // In mode 0 alarmStatus packs channel enables as bit0 for channel 0 and
                        // bit1 for channel 1; for example 2 selects Disable for channel 0 and
                        // Enable for channel 1, and values other than 0 to 3 leave both selections
                        // unset.
                        switch (alarmStatus)
                        {
                            case 0:
                                cboAlarmType0.SelectedIndex = 0;
                                cboAlarmType1.SelectedIndex = 0;
                                break;
                            case 1:
                                cboAlarmType0.SelectedIndex = 1;
                                cboAlarmType1.SelectedIndex = 0;
                                break;
                            case 2:
                                cboAlarmType0.SelectedIndex = 0;
                                cboAlarmType1.SelectedIndex = 1;
                                break;
                            case 3:
                                cboAlarmType0.SelectedIndex = 1;
                                cboAlarmType1.SelectedIndex = 1;
                                break;
                        }
                    }
                    else//CFAlarmType == 1
                    {

                        cboAlarmType1.Visible = false;
                        lbAlarm1.Visible = false;
                        // In mode 1 the status is used directly as the index, so it must be 0, 1
                        // or 2 to match the three items.
                        cboAlarmType0.SelectedIndex = (Int32)alarmStatus;
                    }

                    // Output 0 can be toggled by hand only while the alarm status is 0.
                    if (alarmStatus == 0)
                    {
                        ckDO0.Enabled = true;
                    }
                    else
                    {
                        ckDO0.Enabled = false;
                    }


                    debugPt = new CmdDebug("GetAlarmLimitStatus");
                    // A failed read leaves the channel's text box showing its previous text.
                    retV = CFProtocol.GetAlarmHiLimit_CF(gIO, ref debugPt, i, ref alarmLimit);
                    if (retV == 0)
                        txtAlarmLimit[i].Text = alarmLimit.ToString();


                }
            }

        }

        /// <summary>
        /// activated stays false for the whole update so that selections set by GetLEDMode and
        /// LoadAlarmConfig are not written back. A module ID containing "D" enables the LED
        /// controls and reads the LED mode; tt equal to 'Q' disables the alarm controls and skips
        /// loading the alarm configuration.
        /// </summary>
        public void UpdateTT(Byte tt)
        {
            try
            {
                activated = false;

                if (gIO.module.ID.IndexOf("D") >= 0)
                {
                    cboLEDOption.Enabled = true;
                    btnSetLED.Enabled = true;
                    GetLEDMode();

                }
                else
                {
                    cboLEDOption.Enabled = false;
                    btnSetLED.Enabled = false;
                }

                if (tt == (Int32)('Q'))
                {
                    cboCFAlarmMode.Enabled = false;
                    cboAlarmType0.Enabled = false;
                    cboAlarmType1.Enabled = false;
                    btnSetAlarm.Enabled = false;

                }
                else
                {
                    cboCFAlarmMode.Enabled = true;
                    cboAlarmType0.Enabled = true;
                    cboAlarmType1.Enabled = true;
                    btnSetAlarm.Enabled = true;
                    // LoadAlarmConfig sets activated to true on its own before the remaining lines
                    // here run.
                    LoadAlarmConfig();
                }

                // useTT changes only when every step above succeeded; an exception leaves the
                // previous value.
                useTT = tt;
                activated = true;
            }
            catch (Exception ex)
            {
                // activated is restored on failure so the handlers keep working after a partial
                // update.
                activated = true;
                System.Console.WriteLine("Exception at OnUpdateIO of i7080Alarm.dll" + ex.Message);
                return;
            }

        }


        //設定輸出 or 手動輸出
        private void cfDOOutput(object sender, EventArgs e)
        {
            Int16 retV = 0;
            // Tag is "0" or "1", giving the output index; it is parsed before the activated check.
            byte tempNum = byte.Parse(((CheckBox)sender).Tag.ToString());
            CmdDebug debugPt;
            if (activated)
            {
                // With tt 'Q' the clicked output is always toggled. Otherwise mode 1 either clears
                // a latched alarm or toggles while the alarm is disabled, and mode 0 toggles only
                // when that channel's alarm is disabled; in other cases nothing is sent.
                if (useTT == (Int32)('Q')) //Mode 0
                {
                    // 1 - bit flips 0 to 1 and 1 to 0, which assumes the stored bit is 0 or 1.
                    DOBitArr[tempNum] = (byte)(1 - DOBitArr[tempNum]);

                    // For example DOBitArr {1, 0} sends 1 and {0, 1} sends 2.
                    byte DOstatus = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                    debugPt = new CmdDebug("Write DO");
                    retV = CFProtocol.SetDOOutput_CF(gIO, ref debugPt, DOstatus);
                }
                else
                {
                    if (CFAlarmType == 1)
                    {
                        // With Latch selected and the output bit on, the click sends a latch clear
                        // instead of toggling, and DOBitArr is left as it is.
                        if (cboAlarmType0.SelectedIndex == 2 && DOBitArr[tempNum] == 1)//LatchAlarm is On !!!
                        {


                            debugPt = new CmdDebug("ClearAlarmLatch");
                            retV = CFProtocol.ClearAlarmLatch_CF(gIO, ref debugPt);

                        }
                        else if (cboAlarmType0.SelectedIndex == 0)
                        {
                          

                            DOBitArr[tempNum] = (byte)(1 - DOBitArr[tempNum]);

                            byte DOstatus = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                            debugPt = new CmdDebug("Write DO");
                            retV = CFProtocol.SetDOOutput_CF(gIO, ref debugPt, DOstatus);
                        }

                    }
                    else
                    {
                        ComboBox[] cboAlarmType = {cboAlarmType0,cboAlarmType1 };
                        // Each check box is tied to its own channel's combo: output 0 to
                        // cboAlarmType0 and output 1 to cboAlarmType1.
                        if (cboAlarmType[tempNum].SelectedIndex == 0)
                        {

                            DOBitArr[tempNum] = (byte)(1 - DOBitArr[tempNum]);

                            byte DOstatus = (byte)(DOBitArr[0] + DOBitArr[1] * 2);
                            debugPt = new CmdDebug("Write DO");
                            retV = CFProtocol.SetDOOutput_CF(gIO, ref debugPt, DOstatus);
                        }


                    }



                    
                }
            }
        }


        /// <summary>
        /// The status read also refills DOBitArr. A check box whose output belongs to an active
        /// alarm is disabled, colored red when its bit is 1 and gray when 0, and labeled as an
        /// alarm; otherwise it stays enabled with a plain output label. Status codes without a case
        /// leave the boxes unchanged.
        /// </summary>
        public void GetAlarmStatus()
        {
            Int16 retV = 0;
            Int16 alarmStatus = 0;
            CmdDebug debugPt = new CmdDebug("GetAlarmDOStatus");
            retV = CFProtocol.GetOutputAlarmState_CF(gIO,ref debugPt, CFAlarmType, ref alarmStatus, DOBitArr);
            
            if (retV == 0)
            {
                if (CFAlarmType == 0)
                {
                    switch (alarmStatus)
                    {
                        case 0:

                            ckDO0.Enabled = true;
                            ckDO1.Enabled = true;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO(0): ON";
                                ckDO0.Checked = true;
                                // lbAlarm0.BackColor serves as the normal background, undoing any
                                // earlier red or gray.
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO(0): OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO(1): ON";
                                ckDO1.Checked =  true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO(1): OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                         
                        // Mode 0 status 1 means only channel 0's alarm is enabled, so only ckDO0
                        // is locked; status 2 locks only ckDO1 and status 3 locks both.
                        case 1:

                            ckDO0.Enabled = false;
                            ckDO1.Enabled = true;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = System.Drawing.Color.Gray;
                            }
                            
                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO 1 ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO 1 OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            break;
                        case 2:
                            ckDO0.Enabled = true;
                            ckDO1.Enabled = false;

                            
                       
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO 0 ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO 0 OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = System.Drawing.Color.Red;

                            }
                            else
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = System.Drawing.Color.Gray;
                            }
                            break;
                         
                        case 3:
                            ckDO0.Enabled = false;
                            ckDO1.Enabled = false;

                            
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = System.Drawing.Color.Gray;

                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 1 Hi-Alarm OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = System.Drawing.Color.Gray;
                            }
                            break;


                    }
                }
                else
                {
                    // In mode 1 both Momentary (1) and Latch (2) lock both outputs: bit 0 shows
                    // the high alarm and bit 1 the high-high alarm.
                    switch (alarmStatus)
                    {
                        case 0:

                            ckDO0.Enabled = true;
                            ckDO1.Enabled = true;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "DO(0): ON";
                                ckDO0.Checked = true;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO0.Text = "DO(0): OFF";
                                ckDO0.Checked = false;
                                ckDO0.BackColor = lbAlarm0.BackColor;
                            }

                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "DO(1): ON";
                                ckDO1.Checked = true;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }
                            else
                            {
                                ckDO1.Text = "DO(1): OFF";
                                ckDO1.Checked = false;
                                ckDO1.BackColor = lbAlarm0.BackColor;
                            }

                            break;

                        case 1:
                        case 2:

                            ckDO0.Enabled = false;
                            ckDO1.Enabled = false;
                            if (DOBitArr[0] == 1)
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm ON";
                                ckDO0.BackColor = System.Drawing.Color.Red;
                                ckDO0.Checked = true;
                            }
                            else
                            {
                                ckDO0.Text = "Ch 0 Hi-Alarm OFF";
                                ckDO0.BackColor = System.Drawing.Color.Gray;
                                ckDO0.Checked = false;
                            }
                            if (DOBitArr[1] == 1)
                            {
                                ckDO1.Text = "Ch 0 Hi-Hi-Alarm ON";
                                ckDO1.BackColor = System.Drawing.Color.Red;
                                ckDO1.Checked = true;
                            }
                            else
                            {
                                ckDO1.Text = "Ch 0 Hi-Hi-Alarm OFF";
                                ckDO1.BackColor = System.Drawing.Color.Gray;
                                ckDO1.Checked = false;
                            }
                            break;

                    }
                }
            }
        }

        //按下設定警報鈕
        private void btnSetAlarm_Click(object sender, EventArgs e)
        {
            // Limits are written channel by channel before the status. If a text box does not
            // parse as UInt32 (for example "" or "-5") the method returns at once: limits already
            // sent stay on the module and the alarm status is not sent.
            Int16 retV = 0;
            Byte DOstatus = 0;
                
            UInt32 alarmLimit = 0;
            Int16 Ch = 0;
            CmdDebug debugPt;
            TextBox[] txtAlarmLimit = { txtAlarmLimit0, txtAlarmLimit1 };

            for (Ch = 0; Ch < gIO.module.cfCh; Ch++)
            {
                if (!UInt32.TryParse(txtAlarmLimit[Ch].Text, out alarmLimit))
                    return;
                debugPt = new CmdDebug("SetAlarmLimit");
                retV = CFProtocol.SetAlarmHiLimit_CF(gIO, ref debugPt, Ch, alarmLimit);
            }

           

            if (CFAlarmType == 0)//Type 10 (Dual Limit)
            {
                // Inverse of the decoding in getAlarmLimitStatus: channel 0 Enable (1) with
                // channel 1 Disable (0) gives 1, both Enable give 3.
                DOstatus = (Byte)(cboAlarmType0.SelectedIndex + cboAlarmType1.SelectedIndex * 2);
            }
            else				 // Type 11 (Alarm Management)
            {

                // Momentary is sent as the character code of 'M', Latch as that of 'L' and Disable
                // as 0; an unselected combo (-1) keeps the initial 0.
                if (cboAlarmType0.SelectedIndex == 1)
                    DOstatus = Convert.ToByte('M');
                else if (cboAlarmType0.SelectedIndex == 2)
                    DOstatus = Convert.ToByte('L');
                else if (cboAlarmType0.SelectedIndex == 0)
                {
                    DOstatus = 0;
                }
            }



             

                debugPt = new CmdDebug("SetAlarmStatus");
                // The mode goes out as a byte next to the status; rebuilding the lists and reading
                // back then shows the state the module reports.
                retV = CFProtocol.SetAlarmStatus_CF(gIO, ref debugPt, (byte)CFAlarmType,DOstatus);

                updateAlarmStatus();
                getAlarmLimitStatus();
               


        }

        /// <summary>
        /// Runs only for user choices; the module's LED mode is read back only when the write
        /// returns 0.
        /// </summary>
        private void cboLEDOption_SelectedIndexChanged(object sender, EventArgs e)
        {
            Int16 retV = 0;
            CmdDebug debugPt;
            if (activated)
            {
                debugPt = new CmdDebug("SetAlarmLimit");
                retV = CFProtocol.SetLEDMode_CF(gIO, ref debugPt, (Int16)cboLEDOption.SelectedIndex);
                if (retV == 0)
                    GetLEDMode();
            }
        }

        /// <summary>
        /// The returned mode is used as an index into the three LED options, so it must be 0, 1 or
        /// 2; on a non-zero return the selection is left alone.
        /// </summary>
        private void GetLEDMode()
        {
            Int16 retV = 0;
            Int16 tempMode = 0;
            CmdDebug debugPt = new CmdDebug("SetAlarmLimit");
            retV = CFProtocol.GetLEDMode_CF(gIO, ref debugPt,ref tempMode);
            if (retV == 0)
                cboLEDOption.SelectedIndex = tempMode;
        }

        /// <summary>
        /// Sends the text box contents exactly as typed; the return value is not shown to the user.
        /// </summary>
        private void btnSetLED_Click(object sender, EventArgs e)
        {
            Int16 retV = 0;

            CmdDebug debugPt = new CmdDebug("Send LED Data");
            retV = CFProtocol.SetLEDData_CF(gIO, ref debugPt, txtLEDData.Text);
        }

        #region 元件設計工具產生的程式碼

        /// <summary> 
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Release reaches this through Dispose(), so disposing is true there.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// 此為 Windows Form 設計工具產生的程式碼。
        /// </summary>
        private void InitializeComponent()
        {
            this.cboCFAlarmMode = new System.Windows.Forms.ComboBox();
            this.lbCFAlarm = new System.Windows.Forms.Label();
            this.lbAlarm0 = new System.Windows.Forms.Label();
            this.cboAlarmType0 = new System.Windows.Forms.ComboBox();
            this.lbAlarm1 = new System.Windows.Forms.Label();
            this.cboAlarmType1 = new System.Windows.Forms.ComboBox();
            this.btnSetAlarm = new System.Windows.Forms.Button();
            this.ckDO0 = new System.Windows.Forms.CheckBox();
            this.ckDO1 = new System.Windows.Forms.CheckBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.lbLedData = new System.Windows.Forms.Label();
            this.btnSetLED = new System.Windows.Forms.Button();
            this.txtLEDData = new System.Windows.Forms.TextBox();
            this.lbLED = new System.Windows.Forms.Label();
            this.cboLEDOption = new System.Windows.Forms.ComboBox();
            this.txtAlarmLimit0 = new System.Windows.Forms.TextBox();
            this.txtAlarmLimit1 = new System.Windows.Forms.TextBox();
            this.lbLimit0 = new System.Windows.Forms.Label();
            this.lbLimit1 = new System.Windows.Forms.Label();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cboCFAlarmMode
            // 
            this.cboCFAlarmMode.Items.Add("Mode 0");
            this.cboCFAlarmMode.Items.Add("Mode 1");
            this.cboCFAlarmMode.Location = new System.Drawing.Point(130, 70);
            this.cboCFAlarmMode.Name = "cboCFAlarmMode";
            this.cboCFAlarmMode.Size = new System.Drawing.Size(119, 23);
            this.cboCFAlarmMode.TabIndex = 0;
            this.cboCFAlarmMode.SelectedIndexChanged += new System.EventHandler(this.cboCFAlarmMode_SelectedIndexChanged);
            // 
            // lbCFAlarm
            // 
            this.lbCFAlarm.Location = new System.Drawing.Point(3, 72);
            this.lbCFAlarm.Name = "lbCFAlarm";
            this.lbCFAlarm.Size = new System.Drawing.Size(121, 21);
            this.lbCFAlarm.Text = "Alarm Mode";
            this.lbCFAlarm.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbAlarm0
            // 
            this.lbAlarm0.Location = new System.Drawing.Point(3, 122);
            this.lbAlarm0.Name = "lbAlarm0";
            this.lbAlarm0.Size = new System.Drawing.Size(121, 21);
            this.lbAlarm0.Text = "Alarm Status";
            this.lbAlarm0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboAlarmType0
            // 
            this.cboAlarmType0.Location = new System.Drawing.Point(130, 120);
            this.cboAlarmType0.Name = "cboAlarmType0";
            this.cboAlarmType0.Size = new System.Drawing.Size(119, 23);
            this.cboAlarmType0.TabIndex = 3;
            // 
            // lbAlarm1
            // 
            this.lbAlarm1.Location = new System.Drawing.Point(0, 185);
            this.lbAlarm1.Name = "lbAlarm1";
            this.lbAlarm1.Size = new System.Drawing.Size(124, 21);
            this.lbAlarm1.Text = "Alarm Status";
            this.lbAlarm1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboAlarmType1
            // 
            this.cboAlarmType1.Location = new System.Drawing.Point(130, 184);
            this.cboAlarmType1.Name = "cboAlarmType1";
            this.cboAlarmType1.Size = new System.Drawing.Size(119, 23);
            this.cboAlarmType1.TabIndex = 6;
            // 
            // btnSetAlarm
            // 
            this.btnSetAlarm.Location = new System.Drawing.Point(130, 251);
            this.btnSetAlarm.Name = "btnSetAlarm";
            this.btnSetAlarm.Size = new System.Drawing.Size(119, 32);
            this.btnSetAlarm.TabIndex = 8;
            this.btnSetAlarm.Text = "Set Alarm";
            this.btnSetAlarm.Click += new System.EventHandler(this.btnSetAlarm_Click);
            // 
            // ckDO0
            // 
            this.ckDO0.Location = new System.Drawing.Point(20, 15);
            this.ckDO0.Name = "ckDO0";
            this.ckDO0.Size = new System.Drawing.Size(170, 32);
            this.ckDO0.TabIndex = 9;
            this.ckDO0.Tag = "0";
            this.ckDO0.Text = "DO 0";
            this.ckDO0.Click += new System.EventHandler(this.cfDOOutput);
            // 
            // ckDO1
            // 
            this.ckDO1.Location = new System.Drawing.Point(194, 15);
            this.ckDO1.Name = "ckDO1";
            this.ckDO1.Size = new System.Drawing.Size(170, 32);
            this.ckDO1.TabIndex = 10;
            this.ckDO1.Tag = "1";
            this.ckDO1.Text = "DO 1";
            this.ckDO1.Click += new System.EventHandler(this.cfDOOutput);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.lbLedData);
            this.panel1.Controls.Add(this.btnSetLED);
            this.panel1.Controls.Add(this.txtLEDData);
            this.panel1.Controls.Add(this.lbLED);
            this.panel1.Controls.Add(this.cboLEDOption);
            this.panel1.Location = new System.Drawing.Point(288, 70);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(269, 213);
            // 
            // lbLedData
            // 
            this.lbLedData.Location = new System.Drawing.Point(33, 90);
            this.lbLedData.Name = "lbLedData";
            this.lbLedData.Size = new System.Drawing.Size(121, 21);
            this.lbLedData.Text = "LED Data";
            this.lbLedData.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // btnSetLED
            // 
            this.btnSetLED.Location = new System.Drawing.Point(33, 154);
            this.btnSetLED.Name = "btnSetLED";
            this.btnSetLED.Size = new System.Drawing.Size(133, 32);
            this.btnSetLED.TabIndex = 9;
            this.btnSetLED.Text = "Write Data To LED";
            this.btnSetLED.Click += new System.EventHandler(this.btnSetLED_Click);
            // 
            // txtLEDData
            // 
            this.txtLEDData.Location = new System.Drawing.Point(33, 116);
            this.txtLEDData.Name = "txtLEDData";
            this.txtLEDData.Size = new System.Drawing.Size(133, 23);
            this.txtLEDData.TabIndex = 3;
            // 
            // lbLED
            // 
            this.lbLED.Location = new System.Drawing.Point(33, 5);
            this.lbLED.Name = "lbLED";
            this.lbLED.Size = new System.Drawing.Size(133, 21);
            this.lbLED.Text = "Select Display Option";
            this.lbLED.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // cboLEDOption
            // 
            this.cboLEDOption.Items.Add("Show CH:0");
            this.cboLEDOption.Items.Add("Show CH:1");
            this.cboLEDOption.Items.Add("Host Control");
            this.cboLEDOption.Location = new System.Drawing.Point(33, 29);
            this.cboLEDOption.Name = "cboLEDOption";
            this.cboLEDOption.Size = new System.Drawing.Size(133, 23);
            this.cboLEDOption.TabIndex = 1;
            this.cboLEDOption.SelectedIndexChanged += new System.EventHandler(this.cboLEDOption_SelectedIndexChanged);
            // 
            // txtAlarmLimit0
            // 
            this.txtAlarmLimit0.Location = new System.Drawing.Point(130, 149);
            this.txtAlarmLimit0.Name = "txtAlarmLimit0";
            this.txtAlarmLimit0.Size = new System.Drawing.Size(119, 23);
            this.txtAlarmLimit0.TabIndex = 12;
            // 
            // txtAlarmLimit1
            // 
            this.txtAlarmLimit1.Location = new System.Drawing.Point(130, 213);
            this.txtAlarmLimit1.Name = "txtAlarmLimit1";
            this.txtAlarmLimit1.Size = new System.Drawing.Size(119, 23);
            this.txtAlarmLimit1.TabIndex = 13;
            // 
            // lbLimit0
            // 
            this.lbLimit0.Location = new System.Drawing.Point(3, 151);
            this.lbLimit0.Name = "lbLimit0";
            this.lbLimit0.Size = new System.Drawing.Size(121, 21);
            this.lbLimit0.Text = "Alarm Limit 0";
            this.lbLimit0.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // lbLimit1
            // 
            this.lbLimit1.Location = new System.Drawing.Point(3, 213);
            this.lbLimit1.Name = "lbLimit1";
            this.lbLimit1.Size = new System.Drawing.Size(121, 21);
            this.lbLimit1.Text = "Alarm Limit 1";
            this.lbLimit1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // i7080Alarm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.lbLimit1);
            this.Controls.Add(this.lbLimit0);
            this.Controls.Add(this.txtAlarmLimit1);
            this.Controls.Add(this.txtAlarmLimit0);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.ckDO1);
            this.Controls.Add(this.ckDO0);
            this.Controls.Add(this.btnSetAlarm);
            this.Controls.Add(this.lbAlarm1);
            this.Controls.Add(this.cboAlarmType1);
            this.Controls.Add(this.lbAlarm0);
            this.Controls.Add(this.cboAlarmType0);
            this.Controls.Add(this.lbCFAlarm);
            this.Controls.Add(this.cboCFAlarmMode);
            this.Name = "i7080Alarm";
            this.Size = new System.Drawing.Size(646, 325);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

    }
}
