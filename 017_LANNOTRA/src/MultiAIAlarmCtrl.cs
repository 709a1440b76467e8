/*
 * Shows and edits the high and low alarm settings for up to eight analog input channels of the
 * module reached through the CIO passed in. The constructor hides the unused rows and then calls
 * ShowAlarmConfig, which reads every channel's settings from the device into loAlarmStruct and
 * hiAlarmStruct, fills the grid from them and hands both arrays to a MultiDOAlarmCtrl. The Setting
 * button goes the other way: it copies the grid into the same arrays, sends them per channel
 * through UpdateAIAlarm, then reads everything back and redraws. UpdateAlarmTypeCode must be
 * called before any alarm is enabled, because UpdateAIAlarm indexes the type code array it stores.
 */
using System;
using System.Windows.Forms;


namespace LANNOTRA
{
    public partial class MultiAIAlarmCtrl : UserControl
    {
        /// <summary>
        /// Connection and module description; AICh, DOCh, ID and Firmware all read it on each
        /// access, so row counts follow whatever module it currently holds.
        /// </summary>
        private CIO gIO;
        private bool activated = false;
        // 20150109
        MultiDOAlarmCtrl alarmDO;
        /// <summary>
        /// One entry per analog channel, indexed by channel number; ShowAlarmConfig fills them from
        /// the device, the Setting button overwrites them from the grid, and UpdateAlarmMap
        /// receives the same arrays.
        /// </summary>
        public AI_AlarmStruc[] loAlarmStruct = null;
        public AI_AlarmStruc[] hiAlarmStruct = null;

        /// <summary>
        /// Filled once in the constructor from the running assembly and the protocol layer; nothing
        /// else in this class reads them.
        /// </summary>
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;


        //20170918 add for update used ai type
        private byte[] useChTypeCode = null;

        //20181113 add for offline
        private Boolean OffLineFlag = false;


        /// <summary>
        /// The order matters: gIO must be set before InitUI because AICh and DOCh read it, and both
        /// alarm arrays and alarmDO must exist before ShowAlarmConfig writes to them and calls
        /// UpdateAlarmMap.
        /// </summary>
        public MultiAIAlarmCtrl(CIO io,Boolean ifOffline)
        {
            System.Reflection.Assembly assem = System.Reflection.Assembly
                .GetExecutingAssembly();
            System.Reflection.AssemblyName an = assem.GetName();
            this.assemName = an.Name;
            this.assemVer = an.Version.ToString();
            this.protoVer = Protocol.GetVersion();

            this.InitializeComponent();
            this.gIO = io;

            //2018.11.13 add if_Offline
            this.OffLineFlag = ifOffline;

            this.InitUI();
            // Sized by the module's channel count, not by the eight rows in the grid.
            this.loAlarmStruct = new AI_AlarmStruc[io.module.aiCh];
            this.hiAlarmStruct = new AI_AlarmStruc[io.module.aiCh];
            //20150109
            this.alarmDO = new MultiDOAlarmCtrl(this.gIO ,OffLineFlag);


            this.activated = false;
            // Reads the current alarm settings from the device during construction, so the grid
            // opens already showing them.
            this.ShowAlarmConfig();
        }
        /// <summary>
        /// Gathers the eight rows of controls into parallel arrays so that index i is channel i in
        /// every array; the same layout is rebuilt in each method that walks the grid.
        /// </summary>
        private void InitUI()
        {
            Label[] lbAlarm = { lbAlarm0, lbAlarm1, lbAlarm2, lbAlarm3, lbAlarm4, lbAlarm5, lbAlarm6, lbAlarm7 };

            ComboBox[] hiAlarm = { cboHiAlarm0, cboHiAlarm1, cboHiAlarm2, cboHiAlarm3, 
										  cboHiAlarm4, cboHiAlarm5, cboHiAlarm6, cboHiAlarm7 };

            TextBox[] hiLimit = { txtHiLimit0, txtHiLimit1, txtHiLimit2, txtHiLimit3, txtHiLimit4, txtHiLimit5, txtHiLimit6, txtHiLimit7 };

            ComboBox[] hiAlarmDO = { cboHiAlarmDO0, cboHiAlarmDO1, cboHiAlarmDO2, cboHiAlarmDO3, 
											  cboHiAlarmDO4, cboHiAlarmDO5, cboHiAlarmDO6, cboHiAlarmDO7 };

            ComboBox[] loAlarm = { cboLoAlarm0, cboLoAlarm1, cboLoAlarm2, cboLoAlarm3, cboLoAlarm4, cboLoAlarm5, cboLoAlarm6, cboLoAlarm7 };

            TextBox[] loLimit = { txtLoLimit0, txtLoLimit1, txtLoLimit2, txtLoLimit3, txtLoLimit4, txtLoLimit5, txtLoLimit6, txtLoLimit7 };


            ComboBox[] loAlarmDO = { cboLoAlarmDO0, cboLoAlarmDO1, cboLoAlarmDO2, cboLoAlarmDO3, 
											  cboLoAlarmDO4, cboLoAlarmDO5, cboLoAlarmDO6, cboLoAlarmDO7 };
            // The designer fills each DO list with 0 to 5; these are replaced with 0 to DOCh-1, so
            // a SelectedIndex equals the DO channel number it shows.
            for (int i = 0; i < this.AICh; i++)
            {
                hiAlarmDO[i].Items.Clear();
                loAlarmDO[i].Items.Clear();

                for (int j = 0; j < this.DOCh; j++)
                {
                    hiAlarmDO[i].Items.Add(j.ToString());
                    loAlarmDO[i].Items.Add(j.ToString());
                }
            }
            // Rows from AICh up to the last of the eight are hidden; with AICh = 4, rows 4 to 7
            // disappear.
            for (int i = this.AICh; i < 8; i++)
            {
                lbAlarm[i].Visible = false;
                hiAlarm[i].Visible = false;
                hiLimit[i].Visible = false;
                hiAlarmDO[i].Visible = false;
                loAlarm[i].Visible = false;
                loLimit[i].Visible = false;
                loAlarmDO[i].Visible = false;
            }
        }

        /// <summary>
        /// The three letters match the order of the type lists (Disable, Momentary, Latch), so
        /// SelectedIndex 0, 1, 2 becomes "D", "M", "L".
        /// </summary>
        private void btnConfigAlarm_Click(object sender, EventArgs e)
        {
            string[] alarmMode = { "D", "M", "L" };

            ComboBox[] hiAlarm = { cboHiAlarm0, cboHiAlarm1, cboHiAlarm2, cboHiAlarm3, 
										  cboHiAlarm4, cboHiAlarm5, cboHiAlarm6, cboHiAlarm7 };

            TextBox[] hiLimit = { txtHiLimit0, txtHiLimit1, txtHiLimit2, txtHiLimit3, txtHiLimit4, txtHiLimit5, txtHiLimit6, txtHiLimit7 };

            ComboBox[] hiAlarmDO = { cboHiAlarmDO0, cboHiAlarmDO1, cboHiAlarmDO2, cboHiAlarmDO3, 
											  cboHiAlarmDO4, cboHiAlarmDO5, cboHiAlarmDO6, cboHiAlarmDO7 };

            ComboBox[] loAlarm = { cboLoAlarm0, cboLoAlarm1, cboLoAlarm2, cboLoAlarm3, cboLoAlarm4, cboLoAlarm5, cboLoAlarm6, cboLoAlarm7 };

            TextBox[] loLimit = { txtLoLimit0, txtLoLimit1, txtLoLimit2, txtLoLimit3, txtLoLimit4, txtLoLimit5, txtLoLimit6, txtLoLimit7 };


            ComboBox[] loAlarmDO = { cboLoAlarmDO0, cboLoAlarmDO1, cboLoAlarmDO2, cboLoAlarmDO3, 
											  cboLoAlarmDO4, cboLoAlarmDO5, cboLoAlarmDO6, cboLoAlarmDO7 };
            float parsedLimit;
            for (short i = 0; i < this.AICh; i++)
            {
                // Both limits of a channel must parse as float before that channel is copied; on
                // the first failure the method returns before UpdateAIAlarm, so nothing is sent,
                // although channels before the failing one already hold their new values in the
                // arrays.
                if (!float.TryParse(loLimit[i].Text, out parsedLimit) || !float.TryParse(hiLimit[i].Text, out parsedLimit))
                    return;
                // The DO list index is stored as the DO channel number, which holds because InitUI
                // fills the list from 0 upward.
                this.loAlarmStruct[i].alarmDOCh = (Int16)loAlarmDO[i].SelectedIndex;
                this.loAlarmStruct[i].alarmLimit = Convert.ToSingle(loLimit[i].Text);
                this.loAlarmStruct[i].alarmMode = alarmMode[loAlarm[i].SelectedIndex];

                this.hiAlarmStruct[i].alarmDOCh = (Int16)hiAlarmDO[i].SelectedIndex;
                this.hiAlarmStruct[i].alarmLimit = Convert.ToSingle(hiLimit[i].Text);
                this.hiAlarmStruct[i].alarmMode = alarmMode[hiAlarm[i].SelectedIndex];

            }

            // Sends first, then ShowAlarmConfig reads the settings back, so the grid shows what
            // the device reports rather than what was typed.
            this.UpdateAIAlarm();
            this.ShowAlarmConfig();

        }

        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(this.gIO.module.Firmware);
            }
        }

        public String ID
        {
            get
            {
                return this.gIO.module.ID;
            }
        }

        public Int16 AICh
        {
            get
            {
                return this.gIO.module.aiCh;
            }
        }
        public Int16 DOCh
        {
            get
            {
                return this.gIO.module.doCh;
            }
        }


        /// <summary>
        /// For each channel the low alarm is handled first and then the high one; the third
        /// argument selects the side, 0 for low and 1 for high. Only the return code of the last
        /// call is kept and returned, and the button handler ignores it.
        /// </summary>
        private Int16 UpdateAIAlarm()
        {
            string[] strAlarm = new string[2];
            strAlarm[0] = "Low_Alarm";
            strAlarm[1] = "High_Alarm";
            Int16 rtnCode = 0;
            CmdDebug cmd;
            for (Int16 ch = 0; ch < this.AICh; ch++)
            {

                /*   Low Alarm    */
                if (loAlarmStruct[ch].alarmMode == "D")
                {
                    cmd = new CmdDebug("DisableAI_" + strAlarm[0]);
                    rtnCode = AIProtocol.DisableAI_Alarm(this.gIO, ref cmd, 0, ch);
                }
                else
                {
                    cmd = new CmdDebug("EnableAI_" + strAlarm[0]);

                    // When useProtocol is above zero the limit is sent scaled by 100, so 12.34
                    // goes out as 1234; GetAlarmConfig divides by 100 on the same condition.
                    // useChTypeCode[ch] must already be set here.
                    if (this.gIO.useProtocol > 0)
                        rtnCode = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(this.gIO, ref cmd, 0, loAlarmStruct[ch].alarmLimit * 100, ch, loAlarmStruct[ch].alarmMode, loAlarmStruct[ch].alarmDOCh, useChTypeCode[ch]);
                    else
                        rtnCode = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(this.gIO, ref cmd, 0, loAlarmStruct[ch].alarmLimit, ch, loAlarmStruct[ch].alarmMode, loAlarmStruct[ch].alarmDOCh, useChTypeCode[ch]);

                }


                /*   Hi  Alarm    */
                if (hiAlarmStruct[ch].alarmMode == "D")
                {
                    cmd = new CmdDebug("DisableAI_" + strAlarm[1]);
                    rtnCode = AIProtocol.DisableAI_Alarm(this.gIO, ref cmd, 1, ch);
                }
                else
                {
                    cmd = new CmdDebug("EnableAI_" + strAlarm[1]);

                    if (this.gIO.useProtocol > 0)
                        rtnCode = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(this.gIO, ref cmd, 1, hiAlarmStruct[ch].alarmLimit * 100, ch, hiAlarmStruct[ch].alarmMode, hiAlarmStruct[ch].alarmDOCh, useChTypeCode[ch]);
                    else
                        rtnCode = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(this.gIO, ref cmd, 1, hiAlarmStruct[ch].alarmLimit, ch, hiAlarmStruct[ch].alarmMode, hiAlarmStruct[ch].alarmDOCh, useChTypeCode[ch]);

                }
            }

            return rtnCode;
        }

        //20170918
        public void UpdateAlarmTypeCode(byte[] chTypeCode)
        {
            // Stores the array itself; UpdateAIAlarm reads it by channel index, so it needs at
            // least AICh entries.
            this.useChTypeCode = chTypeCode;
        }


        /// <summary>
        /// Reads high alarms for all channels first, then low alarms. The returned mode is an index
        /// into modeName, giving "D", "M" or "L", and only the last call's return code is passed
        /// back.
        /// </summary>
        private Int16 GetAlarmConfig()
        {
            Int16 rtnCode = 0;

            string[] modeName = { "D", "M", "L" };
            short ch = 0;
            CmdDebug cmd;

            cmd = new CmdDebug("DILoLatch");
            float tmpLimit = 0;
            Int16 tmpMode = 0;
            Int16 tmpDOCh = -1;

            for (ch = 0; ch < this.AICh; ch++)
            {
                // Resetting before each call gives the defaults (mode "D", limit 0, DO -1) for any
                // value the call leaves unchanged, instead of the previous channel's values.
                tmpLimit = 0; tmpMode = 0; tmpDOCh = -1;
                cmd = new CmdDebug("AI_Hi_Alarm_Ch_" + ch.ToString());
                rtnCode = AIProtocol.GetMultiAI_ChAlarmSetting_HiLo(this.gIO, ref cmd, 1, ch, ref tmpLimit, ref tmpMode, ref tmpDOCh);
                this.hiAlarmStruct[ch].alarmMode = modeName[tmpMode];
                // Undoes the factor of 100 applied when sending: a raw 1234 becomes 12.34.
                if (this.gIO.useProtocol > 0)
                    this.hiAlarmStruct[ch].alarmLimit = tmpLimit / 100;
                else
                    this.hiAlarmStruct[ch].alarmLimit = tmpLimit;

                this.hiAlarmStruct[ch].alarmDOCh = tmpDOCh;
            }


            for (ch = 0; ch < this.AICh; ch++)
            {
                tmpLimit = 0; tmpMode = 0; tmpDOCh = -1;
                cmd = new CmdDebug("AI_Lo_Alarm_Ch_" + ch.ToString());
                rtnCode = AIProtocol.GetMultiAI_ChAlarmSetting_HiLo(this.gIO, ref cmd, 0, ch, ref tmpLimit, ref tmpMode, ref tmpDOCh);
                this.loAlarmStruct[ch].alarmMode = modeName[tmpMode];
                if (this.gIO.useProtocol > 0)
                    this.loAlarmStruct[ch].alarmLimit = tmpLimit / 100;
                else
                    this.loAlarmStruct[ch].alarmLimit = tmpLimit;
                this.loAlarmStruct[ch].alarmDOCh = tmpDOCh;
            }

            return rtnCode;
        }

        /// <summary>
        /// Always reads from the device before drawing, so the grid and both arrays show the
        /// device's current state rather than earlier edits.
        /// </summary>
        private void ShowAlarmConfig()
        {
            GetAlarmConfig();
            string[] alarmMode = { "D", "M", "L" };

            ComboBox[] hiAlarm = { cboHiAlarm0, cboHiAlarm1, cboHiAlarm2, cboHiAlarm3, 
										  cboHiAlarm4, cboHiAlarm5, cboHiAlarm6, cboHiAlarm7 };

            TextBox[] hiLimit = { txtHiLimit0, txtHiLimit1, txtHiLimit2, txtHiLimit3, txtHiLimit4, txtHiLimit5, txtHiLimit6, txtHiLimit7 };

            ComboBox[] hiAlarmDO = { cboHiAlarmDO0, cboHiAlarmDO1, cboHiAlarmDO2, cboHiAlarmDO3, 
											  cboHiAlarmDO4, cboHiAlarmDO5, cboHiAlarmDO6, cboHiAlarmDO7 };

            ComboBox[] loAlarm = { cboLoAlarm0, cboLoAlarm1, cboLoAlarm2, cboLoAlarm3, cboLoAlarm4, cboLoAlarm5, cboLoAlarm6, cboLoAlarm7 };

            TextBox[] loLimit = { txtLoLimit0, txtLoLimit1, txtLoLimit2, txtLoLimit3, txtLoLimit4, txtLoLimit5, txtLoLimit6, txtLoLimit7 };


            ComboBox[] loAlarmDO = { cboLoAlarmDO0, cboLoAlarmDO1, cboLoAlarmDO2, cboLoAlarmDO3, 
											  cboLoAlarmDO4, cboLoAlarmDO5, cboLoAlarmDO6, cboLoAlarmDO7 };
            short ch;
            for (ch = 0; ch < this.AICh; ch++)
            {
                // A DO channel of -1 clears the selection, because -1 is the ComboBox value for no
                // selected item.
                loAlarmDO[ch].SelectedIndex = this.loAlarmStruct[ch].alarmDOCh;
                loLimit[ch].Text = this.loAlarmStruct[ch].alarmLimit.ToString();

                switch (this.loAlarmStruct[ch].alarmMode)
                {
                    case "D":
                        loAlarm[ch].SelectedIndex = 0;
                        break;
                    case "M":
                        loAlarm[ch].SelectedIndex = 1;
                        break;
                    case "L":
                        loAlarm[ch].SelectedIndex = 2;
                        break;
                    // Any mode other than "D", "M" or "L" leaves that combo's current selection as
                    // it is.
                    default:
                        break;
                }

                hiAlarmDO[ch].SelectedIndex = this.hiAlarmStruct[ch].alarmDOCh;
                hiLimit[ch].Text = this.hiAlarmStruct[ch].alarmLimit.ToString();
                switch (this.hiAlarmStruct[ch].alarmMode)
                {
                    case "D":
                        hiAlarm[ch].SelectedIndex = 0;
                        break;
                    case "M":
                        hiAlarm[ch].SelectedIndex = 1;
                        break;
                    case "L":
                        hiAlarm[ch].SelectedIndex = 2;
                        break;
                    default:
                        break;
                }
            }

            // 20150109
            this.alarmDO.UpdateAlarmMap(hiAlarmStruct, loAlarmStruct);
        }


    }
}
