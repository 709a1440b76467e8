/*
 * Shows a module's digital output (DO) channels as a tree, with each DO's analog input (AI) alarm
 * links as child nodes. The constructor sizes the shared alarm arrays from the module's channel
 * counts, adds one node per DO and reads from the device which AI alarms drive which DO.
 * UpdateMultiDOAlarmStatus is the refresh entry point: according to the checked radio button it
 * either reads back DO states and rebuilds labels, icons and alarm children, or reads the power-on
 * or safe-value bitmask. Node text doubles as state, because the click handler and both set
 * buttons parse it, so label formats must stay in step across methods.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;
using System.Reflection;

namespace LANNOTRA
{



    public partial class MultiDOAlarmCtrl : UserControl
    {
        /// <summary>
        /// Device link; every channel count and every protocol call goes through gIO.module and
        /// gIO.
        /// </summary>
        CIO gIO;
        /// <summary>
        /// Static, so every instance shares these arrays and each new control replaces them;
        /// UpdateAlarmMap later points them at the caller's arrays.
        /// </summary>
        public static AI_AlarmStruc[] loAlarmStruct;
        public static AI_AlarmStruc[] hiAlarmStruct;
        /// <summary>
        /// One entry per DO: status is its 0/1 output state, isAlarmDO marks a DO driven by AI
        /// alarms, and the per-AI byte arrays hold the device's mapping flags (getDOMapChannel) and
        /// alarm-ON flags (getDOAlarmON).
        /// </summary>
        public static DO_AlarmMap[] doAlarmMap;

        private TreeNode rootNode;

        private byte[] doBit;
        private byte[] do_Only;

        /// <summary>
        /// Cached 16-bit masks, bit i for DO i; they change only after a successful get or set
        /// call.
        /// </summary>
        private ushort powerONValue = 0;
        private ushort safeValue = 0;

        private byte[] useChTypeCode;

        /// <summary>
        /// One 0/1 byte per DO, filled from the device masks by GetPowerOnSafeConfig or from node
        /// labels by the set buttons, then packed back by SetPowerOnSafeValue.
        /// </summary>
        public byte[] powerOnBit;
        public byte[] safeBit;

        /// <summary>
        /// Last DO output mask; in offline mode UpdateOutputDO stores into it and DOReadBack reads
        /// from it, so it stands in for the device.
        /// </summary>
        private uint doValue = 0;
        private bool activated = false;
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;


        private bool OffLineFlag = false;

        /// <summary>
        /// Order matters: InitializeComponent must run before InitDO, which takes the designer's
        /// root node, and doAlarmMap must exist before getDOMapChannel writes into its per-AI
        /// arrays.
        /// </summary>
        public MultiDOAlarmCtrl(CIO io, bool ifOffline)
        {
            // Records the executing assembly's name and version and the protocol version in public
            // fields.
            Assembly asm = System.Reflection.Assembly.GetExecutingAssembly();
            AssemblyName asmName = asm.GetName();
            assemName = asmName.Name;
            assemVer = asmName.Version.ToString();
            protoVer = Protocol.GetVersion();
            
            
            InitializeComponent();

            this.gIO = io;

            // Sized to the AI count; elements stay default until UpdateAlarmMap supplies real
            // settings.
            loAlarmStruct = new AI_AlarmStruc[io.module.aiCh];
            hiAlarmStruct = new AI_AlarmStruc[io.module.aiCh];

            doAlarmMap = new DO_AlarmMap[io.module.doCh];
            // Elements are set field by field in place, which relies on DO_AlarmMap being a value
            // type whose array slots exist without construction.
            for (int i = 0; i < io.module.doCh; i++)
            {
                doAlarmMap[i].isAlarmDO = false;
                doAlarmMap[i].status = 0;
                doAlarmMap[i].hiAlarmAICh = new byte[io.module.aiCh];
                doAlarmMap[i].loAlarmAICh = new byte[io.module.aiCh];
                doAlarmMap[i].hiONAICh = new byte[io.module.aiCh];
                doAlarmMap[i].loONAICh = new byte[io.module.aiCh];
                for (int j = 0; j < io.module.aiCh; j++)
                {
                    doAlarmMap[i].hiAlarmAICh[j] = 0;
                    doAlarmMap[i].loAlarmAICh[j] = 0;
                    doAlarmMap[i].hiONAICh[j] = 0;
                    doAlarmMap[i].loONAICh[j] = 0;
                }
            }

            powerOnBit = new byte[io.module.doCh];
            safeBit = new byte[io.module.doCh];

            // Both calls talk to the device through the protocol layer, so creating the control
            // already performs I/O.
            InitDO(DOCh);
            getDOMapChannel();

            this.OffLineFlag = ifOffline;
            activated = false;
        }

        /// <summary>
        /// The doCh argument is not read; sizes use the DOCh property, which yields the same module
        /// count. Child index i is DO channel i, which every later rootNode.Nodes[i] access
        /// assumes.
        /// </summary>
        private void InitDO(int doCh)
        {
            doBit = new byte[DOCh];
            do_Only = new byte[DOCh];

            rootNode = doAlarmView.Nodes[0];
            for (int i = 0; i < DOCh; i++)
            {
                rootNode.Nodes.Add("DO " + i.ToString());
            }

        }

        /// <summary>
        /// Packs the bit arrays into masks by adding bit i shifted by i, e.g. powerOnBit {1,0,1}
        /// gives 1 + 0 + 4 = 5; this equals OR only while each entry is 0 or 1, and a ushort holds
        /// DO 0 to 15. Both masks go out in one call, so the side not being edited must already
        /// hold the device's value.
        /// </summary>
        private Int16 SetPowerOnSafeValue()
        {
            Int16 status = 0;
            CmdDebug cmdPrompt = new CmdDebug("SetPower_Safe_AI");
            ushort poserverData = 0;
            ushort safeData = 0;
            for (int i = 0; i < DOCh; i++)
            {
                poserverData = (ushort)(poserverData + (powerOnBit[i] << i));
            }

            for (int i = 0; i < DOCh; i++)
            {
                safeData = (ushort)(safeData + (safeBit[i] << i));
            }

            // The caches are updated only when the device accepts the write (status 0).
            status = AIProtocol.SetPower_Safe_AI(gIO, ref cmdPrompt, poserverData, safeData);
            if (status == 0)
            {
                powerONValue = poserverData;
                safeValue = safeData;
            }
            return status;
        }

        /// <summary>
        /// On failure returns the nonzero status at once and leaves caches and bit arrays
        /// untouched. On success both masks are expanded into powerOnBit and safeBit, which the set
        /// buttons rely on to preserve whichever value they are not changing.
        /// </summary>
        private Int16 GetPowerOnSafeConfig(ref ushort po, ref ushort sa)
        {
            Int16 status = 0;
            CmdDebug cmdPrompt = new CmdDebug("GetPower_Safe_AI");
            status = AIProtocol.GetPower_Safe_AI(gIO, ref cmdPrompt, ref po, ref sa);
            if (status != 0)
                return status;
            powerONValue = po;
            safeValue = sa;
            Protocol.toBinary(po, gIO.module.doCh, powerOnBit);
            Protocol.toBinary(sa, gIO.module.doCh, safeBit);
            return status;
        }

        /// <summary>
        /// ChTypeCode is only stored. The set buttons are enabled only in DO mode because they
        /// derive bits from "Normal DO ON", a label that exists only in that mode.
        /// </summary>
        public void UpdateMultiDOAlarmStatus(byte[] ChTypeCode)
        {
            useChTypeCode = ChTypeCode;

            if (rdoDO.Checked == true)
            {
                btnSetPowerOn.Enabled = true;
                btnSetSafeValue.Enabled = true;

                // Statuses must be refreshed before the labels below are built from them.
                DOReadBack();

                //DI/O Setting.
                for (int i = 0; i < DOCh; i++)
                {
                    // Status above 0 means on (icon 1); otherwise icon 0. Text and icon are
                    // assigned only when they differ, so unchanged nodes are not rewritten each
                    // refresh. The "DO_n ..." format is parsed by doAlarmView_AfterSelect, which
                    // takes the number between index 3 and the first space.
                    if (doAlarmMap[i].status > 0)      //  Click on
                    {
                        if (doAlarmMap[i].isAlarmDO == true)    //  Alarm DO
                        {
                            if (rootNode.Nodes[i].ImageIndex != 1)
                            {
                                rootNode.Nodes[i].ImageIndex = 1;
                            }
                            if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + " Alarm DO ON")
                            {
                                rootNode.Nodes[i].Text = "DO_" + i.ToString() + " Alarm DO ON";
                            }
                        }
                        else    //  Normal DO
                        {
                            if (rootNode.Nodes[i].ImageIndex != 1)
                            {
                                rootNode.Nodes[i].ImageIndex = 1;
                            }
                            if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + " Normal DO ON")
                            {
                                rootNode.Nodes[i].Text = "DO_" + i.ToString() + " Normal DO ON";
                            }
                            
                        }
                    }
                    else
                    {
                        if (doAlarmMap[i].isAlarmDO == true)    //  Alarm DO
                        {
                            if (rootNode.Nodes[i].ImageIndex != 0)
                            {
                                rootNode.Nodes[i].ImageIndex = 0;
                            }
                            if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + " Alarm DO OFF")
                            {
                                rootNode.Nodes[i].Text = "DO_" + i.ToString() + " Alarm DO OFF";
                            }
                            
                        }
                        else //  Normal DO
                        {
                            if (rootNode.Nodes[i].ImageIndex != 0)
                            {
                                rootNode.Nodes[i].ImageIndex = 0;
                            }
                            if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + " Normal DO OFF")
                            {
                                rootNode.Nodes[i].Text = "DO_" + i.ToString() + " Normal DO OFF";
                            }
                            
                        }
                    }

                    
                }

                // ShowAlarmMap builds the children, getDOAlarmON fetches ON flags, and
                // ShowAlarmONCh colours the children, so it must come after both.
                ShowAlarmMap();
                getDOAlarmON();
                ShowAlarmONCh();
            }
            else if (rdoPO.Checked == true)
            {
                btnSetPowerOn.Enabled = false;
                btnSetSafeValue.Enabled = false;
                // Only top-level labels change here; alarm children from DO mode stay in the tree.
                ReadPowerON();
            }
            else if (rdoSA.Checked == true)
            {
                btnSetPowerOn.Enabled = false;
                btnSetSafeValue.Enabled = false;
                ReadSafeValue();
            }
        }

        /// <summary>
        /// Stores the caller's array references, not copies. Both arrays need at least AICh
        /// entries, and every alarmDOCh must be below DOCh or the indexing throws.
        /// </summary>
        public void UpdateAlarmMap(AI_AlarmStruc[] hiAI, AI_AlarmStruc[] loAI)
        {
            hiAlarmStruct = hiAI;
            loAlarmStruct = loAI;

            //  For initialization.
            for (int i = 0; i < DOCh; i++)
            {
                doAlarmMap[i].isAlarmDO = false;
            }

            // Mode "M" or "L" on either limit makes the target DO an alarm DO; any other mode
            // leaves it a normal DO.
            for (int i = 0; i < AICh; i++)
            {
                if (hiAlarmStruct[i].alarmMode == "M" || hiAlarmStruct[i].alarmMode == "L")
                    doAlarmMap[hiAlarmStruct[i].alarmDOCh].isAlarmDO = true;
                if (loAlarmStruct[i].alarmMode == "M" || loAlarmStruct[i].alarmMode == "L")
                    doAlarmMap[loAlarmStruct[i].alarmDOCh].isAlarmDO = true;
            }

            // Re-reads the device mapping so doAlarmMap matches the new settings.
            getDOMapChannel();
        }



        /// <summary>
        /// Keeps each alarm DO's children in step with the device map: one child per AI limit
        /// routed to this DO whose map flag is 1, labelled like "AI_3_High_Alarm(Latch)". An
        /// existing child is renamed in place, an unmapped one removed, and a normal DO loses all
        /// children.
        /// </summary>
        private void ShowAlarmMap()
        {
            string modeStr = string.Empty;

            for (int Ch = 0; Ch < DOCh; Ch++)
            {
                if (doAlarmMap[Ch].isAlarmDO == true)
                {
                    for (int i = 0; i < AICh; i++)
                    {
                        if (hiAlarmStruct[i].alarmDOCh == Ch)    //  Alarm DO Alarm High Ch.
                        {
                            if (hiAlarmStruct[i].alarmMode == "D")
                                modeStr = "Disable";
                            else if (hiAlarmStruct[i].alarmMode == "M")
                                modeStr = "Momentary";
                            else if (hiAlarmStruct[i].alarmMode == "L")
                                modeStr = "Latch";

                            if (doAlarmMap[Ch].hiAlarmAICh[i] == 1) //  AI is high in Alarm Alarm DO.
                            {
                                bool ifExist = false;
                                for (int j = 0; j < rootNode.Nodes[Ch].Nodes.Count; j++)
                                {
                                    // The prefix ends in "(" so "AI_1_" cannot match a child of
                                    // AI_10 or above.
                                    if (rootNode.Nodes[Ch].Nodes[j].Text.StartsWith("AI_" + i.ToString() + "_High_Alarm("))
                                    {
                                        if (rootNode.Nodes[Ch].Nodes[j].Text != ("AI_" + i.ToString() + "_High_Alarm(" + modeStr + ")"))
                                            rootNode.Nodes[Ch].Nodes[j].Text = "AI_" + i.ToString() + "_High_Alarm(" + modeStr + ")";
                                        ifExist = true;
                                        break;
                                    }
                                }

                                if (ifExist == false)
                                {
                                    rootNode.Nodes[Ch].Nodes.Add("AI_" + i.ToString() + "_High_Alarm(" + modeStr + ")");
                                }
                            }
                            else
                            {
                                // Only the first matching child is removed, which is enough while
                                // the add path above keeps at most one per AI and limit.
                                bool ifExist = false;
                                int delIndex = -1;
                                for (int j = 0; j < rootNode.Nodes[Ch].Nodes.Count; j++)
                                {
                                    if (rootNode.Nodes[Ch].Nodes[j].Text.IndexOf("AI_" + i.ToString() + "_High_Alarm") >= 0)
                                    {
                                        ifExist = true;
                                        delIndex = j;
                                        break;
                                    }
                                }
                                if (ifExist == true)
                                    rootNode.Nodes[Ch].Nodes.RemoveAt(delIndex);
                            }

                        }
                        // Not an else: one AI can route both limits to the same DO, giving it a
                        // High and a Low child.
                        if (loAlarmStruct[i].alarmDOCh == Ch)    //  Alarm DO Alarm Low Ch.
                        {

                            if (loAlarmStruct[i].alarmMode == "D")
                                modeStr = "Disable";
                            else if (loAlarmStruct[i].alarmMode == "M")
                                modeStr = "Momentary";
                            else if (loAlarmStruct[i].alarmMode == "L")
                                modeStr = "Latch";

                            if (doAlarmMap[Ch].loAlarmAICh[i] == 1) //  AI is low in Alarm Alarm DO.
                            {
                                bool ifExist = false;
                                for (int j = 0; j < rootNode.Nodes[Ch].Nodes.Count; j++)
                                {
                                    if (rootNode.Nodes[Ch].Nodes[j].Text.StartsWith("AI_" + i.ToString() + "_Low_Alarm("))
                                    {
                                        if (rootNode.Nodes[Ch].Nodes[j].Text != ("AI_" + i.ToString() + "_Low_Alarm(" + modeStr + ")"))
                                            rootNode.Nodes[Ch].Nodes[j].Text = "AI_" + i.ToString() + "_Low_Alarm(" + modeStr + ")";
                                        ifExist = true;
                                        break;
                                    }
                                }

                                if (ifExist == false)
                                {
                                    rootNode.Nodes[Ch].Nodes.Add("AI_" + i.ToString() + "_Low_Alarm(" + modeStr + ")");
                                }
                            }
                            else
                            {
                                bool ifExist = false;
                                int delIndex = -1;
                                for (int j = 0; j < rootNode.Nodes[Ch].Nodes.Count; j++)
                                {
                                    if (rootNode.Nodes[Ch].Nodes[j].Text.IndexOf("AI_" + i.ToString() + "_Low_Alarm") >= 0)
                                    {
                                        ifExist = true;
                                        delIndex = j;
                                        break;
                                    }
                                }
                                if (ifExist == true)
                                    rootNode.Nodes[Ch].Nodes.RemoveAt(delIndex);
                            }

                        }

                    }
                }
                else
                {
                    // A normal DO shows no alarm children.
                    rootNode.Nodes[Ch].Nodes.Clear();
                }
            }
        }

        /// <summary>
        /// Sets icon 1 on children whose alarm is currently on and icon 0 on mapped children that
        /// are off; children with neither flag keep their icon. Only alarm DOs are visited.
        /// </summary>
        private void ShowAlarmONCh()
        {
            for (int doCh = 0; doCh < DOCh; doCh++)
            {
                if (doAlarmMap[doCh].isAlarmDO == true)
                {
                    //  High ON
                    for (int aiCh = 0; aiCh < AICh; aiCh++)
                    {
                        if (doAlarmMap[doCh].hiONAICh[aiCh] == 1)
                        {
                            for (int j = 0; j < rootNode.Nodes[doCh].Nodes.Count; j++)
                            {
                                // The high pass matches on "AI_n" alone, so it sets every child
                                // containing that text; the low pass below uses the full
                                // "_Low_Alarm" name and so has the last word on low children.
                                if (rootNode.Nodes[doCh].Nodes[j].Text.IndexOf("AI_" + aiCh.ToString()) >= 0)
                                {
                                    if (rootNode.Nodes[doCh].Nodes[j].ImageIndex != 1)
                                    {
                                        rootNode.Nodes[doCh].Nodes[j].ImageIndex = 1;
                                    }
                                }
                            }
                        }
                        else if (doAlarmMap[doCh].hiAlarmAICh[aiCh] == 1)
                        {
                            for (int j = 0; j < rootNode.Nodes[doCh].Nodes.Count; j++)
                            {
                                if (rootNode.Nodes[doCh].Nodes[j].Text.IndexOf("AI_" + aiCh.ToString()) >= 0)
                                {
                                    if (rootNode.Nodes[doCh].Nodes[j].ImageIndex != 0)
                                    {
                                        rootNode.Nodes[doCh].Nodes[j].ImageIndex = 0;
                                    }
                                }
                            }
                        }
                    }
                    // Low ON
                    for (int aiCh = 0; aiCh < AICh; aiCh++)
                    {
                        if (doAlarmMap[doCh].loONAICh[aiCh] == 1)
                        {
                            for (int j = 0; j < rootNode.Nodes[doCh].Nodes.Count; j++)
                            {
                                if (rootNode.Nodes[doCh].Nodes[j].Text.IndexOf("AI_" + aiCh.ToString() + "_Low_Alarm") >= 0)
                                {
                                    if (rootNode.Nodes[doCh].Nodes[j].ImageIndex != 1)
                                    {
                                        rootNode.Nodes[doCh].Nodes[j].ImageIndex = 1;
                                    }
                                }
                            }

                        }
                        else if (doAlarmMap[doCh].loAlarmAICh[aiCh] == 1)
                        {
                            for (int j = 0; j < rootNode.Nodes[doCh].Nodes.Count; j++)
                            {
                                if (rootNode.Nodes[doCh].Nodes[j].Text.IndexOf("AI_" + aiCh.ToString() + "_Low_Alarm") >= 0)
                                {
                                    if (rootNode.Nodes[doCh].Nodes[j].ImageIndex != 0)
                                    {
                                        rootNode.Nodes[doCh].Nodes[j].ImageIndex = 0;
                                    }
                                }
                            }
                        }
                    }   // for (int i = 0; i < AICh; i++)
                }   // if (doAlarmMap[doCh].isAlarmDO == true)
            }   // for (int doCh = 0; doCh < DOCh; doCh++)
        }

        /// <summary>
        /// If the read fails the nodes keep their previous labels. Bits set to 1 get icon 2. These
        /// labels contain neither "Normal DO" nor "Latch", so clicking a node in this mode triggers
        /// no device command.
        /// </summary>
        private void ReadPowerON()
        {
            ushort po = 0, sa = 0;
            if (GetPowerOnSafeConfig(ref po, ref sa) != 0)
                return;

            for (int i = 0; i < DOCh; i++)
            {
                if (powerOnBit[i] == 1)
                {
                    if (rootNode.Nodes[i].ImageIndex != 2)
                    {
                        rootNode.Nodes[i].ImageIndex = 2;
                    }
                    if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + "_Power On Value")
                    {
                        rootNode.Nodes[i].Text = "DO_" + i.ToString() + "_Power On Value";
                    }
                }
                else
                {
                    if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + "_Not_Defined")
                    {
                        rootNode.Nodes[i].Text = "DO_" + i.ToString() + "_Not_Defined";
                    }

                    if (rootNode.Nodes[i].ImageIndex != 0)
                    {
                        rootNode.Nodes[i].ImageIndex = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Same scheme as ReadPowerON, driven by safeBit.
        /// </summary>
        private void ReadSafeValue()
        {
            ushort po = 0, sa = 0;
            if (GetPowerOnSafeConfig(ref po, ref sa) != 0)
                return;

            for (int i = 0; i < DOCh; i++)
            {
                if (safeBit[i] == 1)
                {
                    if (rootNode.Nodes[i].ImageIndex != 2)
                    {
                        rootNode.Nodes[i].ImageIndex = 2;
                    }
                    if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + "_Safe Value")
                    {
                        rootNode.Nodes[i].Text = "DO_" + i.ToString() + "_Safe Value";
                    }
                }
                else
                {
                    if (rootNode.Nodes[i].Text != "DO_" + i.ToString() + "_Not_Defined")
                    {
                        rootNode.Nodes[i].Text = "DO_" + i.ToString() + "_Not_Defined";
                    }
                    if (rootNode.Nodes[i].ImageIndex != 0)
                    {
                        rootNode.Nodes[i].ImageIndex = 0;
                    }
                }
            }
        }

        private int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }

        private string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }

        /// <summary>
        /// Read live from gIO.module; arrays sized in the constructor assume these counts stay the
        /// same for the control's lifetime.
        /// </summary>
        private Int16 AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }

        private Int16 DOCh
        {
            get
            {
                return gIO.module.doCh;
            }
        }

        /// <summary>
        /// The read first keeps safeBit at the device's current value, so only the power-on mask
        /// changes. A bit is 1 only for nodes labelled "Normal DO ON"; alarm DOs read "Alarm DO ON"
        /// and always get 0. E.g. labels "DO_0 Normal DO ON", "DO_1 Alarm DO ON", "DO_2 Normal DO
        /// OFF" give {1,0,0}, mask 1.
        /// </summary>
        private void btnSetPowerOn_Click(object sender, EventArgs e)
        {
            ushort po = 0, sa = 0;
            if (GetPowerOnSafeConfig(ref po, ref sa) != 0)
                return;
            for (int i = 0; i < DOCh; i++)
            {
                if (rootNode.Nodes[i].Text.IndexOf("Normal DO ON") >= 0)
                {
                    powerOnBit[i] = 1;
                }
                else
                {
                    powerOnBit[i] = 0;
                }
            }

            SetPowerOnSafeValue();

        }

        /// <summary>
        /// Mirror of btnSetPowerOn_Click: powerOnBit keeps the device's value and only safeBit is
        /// rebuilt from the labels.
        /// </summary>
        private void btnSetSafeValue_Click(object sender, EventArgs e)
        {
            ushort po = 0, sa = 0;
            if (GetPowerOnSafeConfig(ref po, ref sa) != 0)
                return;
            for (int i = 0; i < DOCh; i++)
            {
                if (rootNode.Nodes[i].Text.IndexOf("Normal DO ON") >= 0)
                {
                    safeBit[i] = 1;
                }
                else
                {
                    safeBit[i] = 0;
                }
            }

            SetPowerOnSafeValue();
        }

        /// <summary>
        /// Acts on the clicked node's text. For "DO_12 Normal DO ON" the first space is at 5, so
        /// Substring(3, 2) yields 12. For "AI_3_High_Alarm(Latch)" the '_' after index 3 is at 4,
        /// giving AI 3 and, from "High", limit 1; any other text picks limit 0.
        /// </summary>
        private void doAlarmView_AfterSelect(object sender, TreeViewEventArgs e)
        {
            string checkStr = e.Node.Text;

            int doIndex;
            if (checkStr.IndexOf("Normal DO") >= 0)
            {
                doIndex = Convert.ToInt16(checkStr.Substring(3, checkStr.IndexOf(' ') - 3));
                // An alarm DO never toggles, though UpdateOutputDO still runs. The toggled status
                // lasts until the next DOReadBack replaces it with the device value.
                if (doAlarmMap[doIndex].isAlarmDO == false)     //  Can only click Normal DO.
                    doAlarmMap[doIndex].status = (short)(1 - doAlarmMap[doIndex].status);

                UpdateOutputDO(doIndex);
            }
            else if (checkStr.IndexOf("Latch") >= 0)
            {
                Int16 tempChk = Convert.ToInt16(checkStr.Substring(3, checkStr.IndexOf('_', 3) - 3));
                Int16 hiloChk = 0;
                if (checkStr.IndexOf("High") >= 0)
                    hiloChk = 1;
                else
                    hiloChk = 0;


                MessageBox.Show("Clear " + e.Node.Text, "Information");
                ClearAlarmLatch(tempChk, hiloChk);
            }

            // ExpandAll runs last, so the whole tree ends expanded whatever Toggle did.
            doAlarmView.Nodes[0].Toggle();
            doAlarmView.ExpandAll();
        }

        /// <summary>
        /// Protocol 0 writes the whole mask with channel -1, leaving alarm DO bits at 0: DO0 on,
        /// DO1 alarm, DO2 on gives 1 + 4 = 5. Offline it only stores the mask in doValue. Other
        /// protocols write the single clicked channel and its status, with no offline check.
        /// </summary>
        private Int16 UpdateOutputDO(int doIndex)
        {
            Int16 statusCode = 0;
            Int16 tmpValue = 0;
            for (int i = 0; i < DOCh; i++)
            {
                if (doAlarmMap[i].isAlarmDO == false)
                    tmpValue = (Int16)(tmpValue + (doAlarmMap[i].status << i));
            }

            CmdDebug cmdPrompt = new CmdDebug("UpdateOutputDO");
            if (gIO.useProtocol == 0)
            {
                if (gIO.isOffline == false)
                    statusCode = AIProtocol.SetAI_DOOutput(gIO, ref cmdPrompt, (Int16)(-1), tmpValue);
                else
                {
                    doValue = (ushort)tmpValue;
                }
            }
            else
                statusCode = AIProtocol.SetAI_DOOutput(gIO, ref cmdPrompt, (Int16)doIndex, doAlarmMap[doIndex].status);

            return statusCode;
        }

        /// <summary>
        /// The local doBit hides the field of the same name. The copy into doAlarmMap runs whatever
        /// the status, so statuses take whatever the call left in doBit; doValue is updated only on
        /// success.
        /// </summary>
        private Int16 DOReadBack()
        {
            Int16 status = 0;
            Int16 value = 0;
            byte[] doBit = new byte[DOCh];

            CmdDebug cmdPrompt = new CmdDebug("ReadDO");
            if (gIO.isOffline == false)
            {
                status = AIProtocol.GetMulti_AI_DOStatus(gIO, ref cmdPrompt, ref value, doBit);

                if (status == 0)
                    this.doValue = (ushort)value;
            }
            else
            {
                // Offline mode reads back the mask UpdateOutputDO stored, so toggles appear at the
                // next refresh.
                Protocol.toBinary(doValue, DOCh, doBit);
            }

            for (int i = 0; i < DOCh; i++)
            {
                doAlarmMap[i].status = doBit[i];
            }

            return status;
        }

        /// <summary>
        /// hilo picks "Low" for 0 and "High" for 1 in the debug name, so any other value throws; it
        /// is sent with the AI channel index.
        /// </summary>
        private Int16 ClearAlarmLatch(Int16 chIndex, Int16 hilo)
        {
            Int16 status = 0;
            string[] tmpStr = new string[2] { "Low", "High" };
            CmdDebug cmdPrompt = new CmdDebug("Clear" + tmpStr[hilo] + "AlarmLatch");
            status = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdPrompt, hilo, chIndex);

            return status;
        }

        /// <summary>
        /// Queries the device once per DO and copies its high and low mapping flags; a failed query
        /// leaves that DO's previous flags. The buffers are shared across iterations but copied
        /// after each success.
        /// </summary>
        private void getDOMapChannel()
        {
            Int16 ch = 0;
            Int16 i = 0;
            Int16 reval = 0;
            Int16 doCount = 0;
            Int16 aiCount = 0;
            byte[] hiAlarmDOStatus = new byte[AICh];
            byte[] loAlarmDOStatus = new byte[AICh];

            //  Get DO & Alarm.
            CmdDebug cmdPrompt = new CmdDebug("GetAIAlarmDOCh_HiLo");
            for (i = 0; i < DOCh; i++)
            {
                reval = AIProtocol.GetAIAlarmDOCh_HiLo(gIO, ref cmdPrompt, i, ref doCount, ref aiCount, hiAlarmDOStatus, loAlarmDOStatus);
                if (reval == 0)
                {
                    for (ch = 0; ch < AICh; ch++)
                    {
                        doAlarmMap[i].hiAlarmAICh[ch] = hiAlarmDOStatus[ch];
                        doAlarmMap[i].loAlarmAICh[ch] = loAlarmDOStatus[ch];
                    }
                }
            }
        }

        /// <summary>
        /// Same pattern as getDOMapChannel, filling the alarm-ON flags that ShowAlarmONCh reads.
        /// </summary>
        private void getDOAlarmON()
        {
            Int16 ch = 0;
            Int16 i = 0;
            Int16 reval = 0;
            Int16 doCount = 0;
            Int16 aiCount = 0;
            byte[] hiONDOStatus = new byte[AICh];
            byte[] loONDOStatus = new byte[AICh];

            //  Get DO & Alarm.
            CmdDebug cmdPrompt = new CmdDebug("GetAIAlarmON_HiLo");
            for (i = 0; i < DOCh; i++)
            {
                reval = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmdPrompt, i, ref doCount, ref aiCount, hiONDOStatus, loONDOStatus);
                if (reval == 0)
                {
                    for (ch = 0; ch < AICh; ch++)
                    {
                        doAlarmMap[i].hiONAICh[ch] = hiONDOStatus[ch];
                        doAlarmMap[i].loONAICh[ch] = loONDOStatus[ch];
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the designer's component container before the base control cleanup.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


    }
}
