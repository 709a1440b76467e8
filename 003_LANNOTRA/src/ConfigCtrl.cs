/*
 * Shows and edits one device's communication settings: protocol, address, baud rate, parity,
 * checksum and response delay. It reads and writes the module through Protocol calls on the shared
 * CIO object. The constructor stores the CIO and the support flags and sets the address range.
 * LoadUI then fills the combo boxes, and ShowInitCommUI selects entries from the CIO's values and
 * records those starting indexes. GetConfig reads the format bits into ffBit and the CIO;
 * UpdateModuleConfig compares the combo boxes and ffBit with the recorded indexes and the CIO's
 * TT, FF and address to decide which writes to send.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;


namespace LANNOTRA
{
    /// <summary>
    /// A control that keeps its settings in the private fields below and in the CIO it is given.
    /// ffBit and the four recorded indexes carry state from the reading methods to
    /// UpdateModuleConfig.
    /// </summary>
    public class ConfigCtrl : UserControl
    {
        /// <summary>
        /// Combo box selections recorded by ShowInitCommUI. UpdateModuleConfig compares the current
        /// selections against them to set its change flags, so they must be recorded before any
        /// user edit.
        /// </summary>
        private int parityIndex   = 0;
        private int protocolIndex = 0;
        private int checksumIndex = 0;
        private int baudrateIndex = 0;
        /// <summary>
        /// Device state shared with the rest of the program. Protocol, address, baud, parity, TT
        /// and FF are read from it here, and TT, FF and netAddress are written back after
        /// successful commands.
        /// </summary>
        private CIO gIO;

        // CAN open common different
        private byte useNetAddress     = 0x01;                 // default address: 1
        private byte useTypeCode       = 0x40;                 // default: AI only
        private byte useBaudrate       = 0x0a;                 // default: 9600
        private byte useChecksum       = 0x0;                  // not support
        private byte useFF             = 0;                    // default FF. Depends on case:  01000000
        /// <summary>
        /// One byte per bit of the format byte, with index i holding bit i (LSB first). Only
        /// indexes 0 to 7 are packed back into a byte, and SetFFBit never writes index 8. Bit 1 is
        /// the data format, bit 5 the filter, bit 6 the checksum and bit 7 fast mode.
        /// </summary>
        private byte[] ffBit           = new byte[9];          // ffBit[5] : filter, ffBit[7]: fast
        private byte useProtocol       = 0;                    // modbus/RTU or CAN open
        private byte TypeCode          = 0;

        // CAN open add case
        private byte useParity         = 0;                // for SIO/wireless only
        private byte useDataBit        = 8;                // CAN open only:  7 or 8
        private byte useStopBit        = 1;                // CAN open only: 1 or 2, not implemented
        private byte supportedProtocol = 0;                // 0: CAN open only, 1: Modbus RTU only, 3: both

        // Modbus/Serial Common Setting
        private float  useDelayTime     = 0;
        /// <summary>
        /// Set from the constructor arguments. They decide which controls stay enabled and which
        /// optional commands GetConfig and UpdateModuleConfig send.
        /// </summary>
        private bool SupportDelayTime   = false;
        private bool SupportParity      = false;
        private bool SupportModbusEngineer = false;
        private bool SupportTypeCode       = false;
        private bool activated             = false;

        /// <summary>
        /// Name and version of the executing assembly, and the value of Protocol.GetVersion(),
        /// filled in by the constructor.
        /// </summary>
        public string assemName            = string.Empty;
        public string assemVer             = string.Empty;
        public string protoVer             = string.Empty;

        /// <summary>
        /// When true, SetDelayTime and GetDelayTime send nothing to the device.
        /// </summary>
        private bool OffLineFlag = false;                  // discard it : to indicate the newly Active device might has different parameters need to restore
        private AutoConfigStruct offlineConfig = new AutoConfigStruct();

        /// <summary>
        /// InitializeComponent has to run first, because every later step touches the controls it
        /// creates.
        /// </summary>
        public ConfigCtrl(CIO io, bool ifOffline, bool parityFlag, bool delayFlag, bool modFlag, bool hasTypeCode)
        {
            Assembly a = Assembly.GetExecutingAssembly();             // This dll assembly
            AssemblyName an = a.GetName();

            assemName = an.Name;
            assemVer = an.Version.ToString();
            protoVer = Protocol.GetVersion();

            InitializeComponent();

            gIO = io;
            OffLineFlag = ifOffline;

            activated = false;
            useProtocol = (byte)gIO.useProtocol;
            SupportParity  = parityFlag;
            SupportDelayTime = delayFlag;
            SupportModbusEngineer = modFlag;
            SupportTypeCode = hasTypeCode;
            // A protocol value below 1 allows addresses 0 to 255 and keeps checksum selectable.
            // Any other protocol narrows the range to 1 to 247 and disables checksum.
            if (gIO.useProtocol < 1)
            {
                txtAddress.Maximum = 0xff;
                txtAddress.Minimum = 0;
            }
            else
            {
                txtAddress.Maximum = 247;
                txtAddress.Minimum = 1;
                cboChecksum.Enabled = false;
            }
            useNetAddress = (byte)io.netAddress;

            // LoadUI must come before ShowInitCommUI, because the SelectedIndex values set there
            // index into the items LoadUI adds.
            LoadUI();
            ShowInitCommUI();
        }

        /// <summary>
        /// Clears activated and then disposes the control, so it must not be used after this call.
        /// </summary>
        public void Release()
        {

            activated = false;
            this.Dispose();
        }

        /// <summary>
        /// Reads the module's configuration into tt, ff, the CIO and ffBit. err is overwritten by
        /// each command, so the returned code is the one from the last command issued in the branch
        /// taken. An exception is reported through EventCenter, and whatever err held at that point
        /// is returned.
        /// </summary>
        public short GetConfig(ref byte tt, ref byte ff)
        {
            short err = 0;
            byte byteBaudrate = 0x0;
            string recStr = string.Empty;
            try
            {
                if (useProtocol == 0)
                {
                    CmdDebug cmd = new CmdDebug("GetModuleConfig");
                    // A single command returns the type code, the baud byte and the format byte
                    // together.
                    err = Protocol.GetModuleConfig(gIO, ref cmd, ref tt, ref byteBaudrate, ref ff);
                    if (err == 0)
                    {
                        byte useParity = 0x0;
                        useTypeCode = tt;
                        // The baud byte packs the rate code in bits 0 to 5 and parity in bits 6
                        // and 7. For example, 0x8A gives rate 0x0A and parity 2.
                        useBaudrate = (byte)(byteBaudrate & 0x3f);
                        useParity = (byte)((byteBaudrate & 0xc0) >> 6);

                        // ffBit is refreshed from the module's ff, so a later UpdateModuleConfig
                        // packs from the module's own bits.
                        Protocol.toBinary((uint)ff, 8, ffBit);

                        useFF = ff;

                        gIO.TT = tt;
                        gIO.FF = ff;
                    }
                }
                else
                {
                    ////********* Modbus: For I-7018z
                    for (int i = 0; i < 8; i++)
                        ffBit[i] = 0;
                    byte fastmode = 0, filter = 0, moduleFormat = 0, temperatureUnit = 0;

                    // Only modules with analog input channels are asked for filter and fast mode,
                    // which are stored as bits 5 and 7.
                    if (gIO.module.aiCh > 0)
                    {
                        CmdDebug cmd = new CmdDebug("GetFilterFastMode");
                        err = Protocol.GetModuleFF(gIO, ref cmd, ref filter, ref fastmode);
                        if (err == 0)
                        {
                            ffBit[5] = filter;
                            ffBit[7] = fastmode;
                        }
                    }

                    // cmd 0x5b
                    if (SupportModbusEngineer)
                    {
                        CmdDebug cmd = new CmdDebug("GetModbusDataFormat");
                        err = Protocol.GetModbusDataFormat(gIO, ref cmd, ref moduleFormat);
                        if (err == 0)
                        {
                            // Format 0 sets bit 1 and any other format clears it. Bit 0 is cleared
                            // in both cases.
                            if (moduleFormat == 0)   // 2scomplement
                            {
                                ffBit[0] = 0;
                                ffBit[1] = 1;
                            }
                            else   // from LSB=0: ffBit[0]->Format  ffBit[1]->Engr_APL
                            {
                                ffBit[0] = 0;
                                ffBit[1] = 0;
                            }
                        }
                    }
                    else
                    {
                        // Without the data format command, the bits default to the format 0
                        // layout.
                        ffBit[0] = 0;
                        ffBit[1] = 1;
                    }

                    // Packs ffBit LSB first. For example, bits 1 and 5 set give 0x02 + 0x20 =
                    // 0x22.
                    ff = 0;
                    for (int i = 0; i < 8; i++)
                        ff += (byte)(ffBit[i] << i);

                    gIO.FF = ff;
                    // TT stays 0 unless a type code read succeeds below.
                    gIO.TT = 0;

                    if (SupportTypeCode)
                    {
                        CmdDebug cmd = new CmdDebug("GetModuleTypeCode");
                        err = Protocol.GetModuleTypeCode(gIO, ref cmd, ref tt);
                        if (err == 0)
                            gIO.TT = tt;
                    }
                }

                // Refreshes the delay text box. Its error code does not change err.
                GetDelayTime();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetConfig");
            }
            return err;
        }

        private void LoadUI()
        {
            try
            {
                // A value of -1 or 0 adds one protocol entry, 1 adds two, and 3 adds three. Any
                // other value leaves the list empty, and ShowInitCommUI's selection then throws
                // and is reported.
                short supportProtocol = gIO.supportedProtocol;

                // protocol
                if ((supportProtocol == -1) || (supportProtocol == 0))
                    cboProtocol.Items.Add(Var.protocolStr[0]);
                else if (supportProtocol == 1)
                {
                    cboProtocol.Items.Add(Var.protocolStr[0]);
                    cboProtocol.Items.Add(Var.protocolStr[1]);
                }
                else if (supportProtocol == 3)
                {
                    cboProtocol.Items.Add(Var.protocolStr[0]);
                    cboProtocol.Items.Add(Var.protocolStr[1]);
                    cboProtocol.Items.Add(Var.protocolStr[2]);
                }

                if (!SupportDelayTime)
                    this.txtDelayTime.Enabled = false;

                if (!SupportParity)
                    this.cboParity.Enabled = false;

                // baud rate
                for (int i = 10; i >= 3; i--)
                    cboBaudrate.Items.Add(Var.BaudRateSelection[i].ToString());

                cboChecksum.Items.Add(Var.checksumStr[0]);
                cboChecksum.Items.Add(Var.checksumStr[1]);

                for (int i = 0; i < 4; i++)
                {
                    // The order of these four entries (index 0 to 3) is the order the parity
                    // switch in UpdateModuleConfig decodes.
                    cboParity.Items.Add(Var.parityS[i] + "-" + Var.parityString[i]);
                }

                // DCON Slot-Based I/O Module
                if (SlotLocate != -1)
                {
                    cboProtocol.Enabled = false;
                    cboBaudrate.Enabled = false;
                    cboParity.Enabled = false;
                    cboChecksum.Enabled = false;
                    txtAddress.Value = 0;
                    txtAddress.Enabled = false;
                    txtDelayTime.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Load Communication UI failed ");
            }

        }

        /// <summary>
        /// Indexes 8 and above are ignored, and a negative index throws.
        /// </summary>
        public void SetFFBit(int index, byte Val)
        {
            if (index < 8)
                ffBit[index] = Val;
        }

        /// <summary>
        /// Reads without a range check. Index 8 returns the unused ninth element, and anything
        /// higher throws.
        /// </summary>
        public byte GetFFBit(int index)
        {
            return ffBit[index];
        }

        /// <summary>
        /// Selects combo entries from the CIO's values and records each index right after it is
        /// set. If a selection throws, the later indexes keep their earlier values and the error is
        /// reported.
        /// </summary>
        private void ShowInitCommUI()
        {
            try
            {

                txtAddress.Value = gIO.netAddress;

                // Protocol value 3 is shown as entry 2. Any other value is used directly as the
                // index.
                if (gIO.useProtocol == 3)
                    cboProtocol.SelectedIndex = 2;
                else
                    cboProtocol.SelectedIndex = gIO.useProtocol;

                protocolIndex = cboProtocol.SelectedIndex;

                //***For IP without seriall Communication, To accelerate the initial speed, we no need to read from module
                cboBaudrate.SelectedIndex = 10 - gIO.useBaudrate;
                baudrateIndex = cboBaudrate.SelectedIndex;

                // Setting this index raises cboChecksum_SelectedIndexChanged, which copies the
                // checksum into ffBit[6].
                cboChecksum.SelectedIndex = gIO.useChecksum;
                checksumIndex = cboChecksum.SelectedIndex;

                // Parity 0 with one stop bit gives entry 0, and parity 0 with any other stop bit
                // gives entry 1. Parity 2 gives entry 2 and parity 1 gives entry 3. Any other
                // parity value falls back to entry 0.
                if (gIO.useParity == 0)
                {
                    if (gIO.useStopBit == 1)
                        cboParity.SelectedIndex = 0;
                    else
                        cboParity.SelectedIndex = 1;
                }
                else
                {
                    if (gIO.useParity == 2)
                    {
                        cboParity.SelectedIndex = 2;
                    }
                    else if (gIO.useParity == 1)
                    {
                        cboParity.SelectedIndex = 3;
                    }
                    else
                    {
                        cboParity.SelectedIndex = 0;
                    }
                }

                parityIndex = cboParity.SelectedIndex;

            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "ShowCommunicationUI failed ");
            }
        }

        /// <summary>
        /// Compares the UI and ffBit with the recorded indexes and the CIO, then sends only the
        /// needed commands. It returns 0 on success and after an exception. It returns 13 when a
        /// CANopen-branch config write fails, and -1 when Flag is left set, which the later comment
        /// ties to a module reset.
        /// </summary>
        public short UpdateModuleConfig(byte tt)
        {
            bool Flag = false;
            bool ConfigFlag = false;                    // configuration needs to be sent to the module
            bool ProtocolFlag = false;
            bool ChecksumFlag = false;
            bool ParityFlag = false;
            bool BaudrateFlag = false;
            bool ProChangeFlag = false;                 // protocol change need to re-auto config

            CmdDebug cmd;
            byte parity = 0;
            byte protocol = 0;

            short err = 0;
            short err1 = 0;
            byte device_address = (byte)txtAddress.Value;
            // Reverses the reversed baud list. For example, index 4 gives code 0x0a - 4 = 6.
            byte byteBaudrate = (byte)(0x0a - cboBaudrate.SelectedIndex);
            byte ff = 0;
            ff = 0;
            // Bit 6 is set from the checksum selection before packing, so ff always carries the
            // current checksum choice.
            SetFFBit(6, (byte)cboChecksum.SelectedIndex);

            for (int i = 0; i < 8; i++)
                ff += (byte)(ffBit[i] << i);              // old version use b4-b0, for 7565-29, use b5-b0

            // Inform Modbus config change, delayTime and temperatureUnit will need this flag
            if (cboBaudrate.SelectedIndex != baudrateIndex)
                BaudrateFlag = true;

            if (cboChecksum.SelectedIndex != checksumIndex)
                ChecksumFlag = true;

            if (cboParity.SelectedIndex != parityIndex)
                ParityFlag = true;

            if (cboProtocol.SelectedIndex != protocolIndex)
            {
                ProtocolFlag = true;
                ProChangeFlag = true;
            }

            short delayTime;
            // The delay is sent only when the text parses as a short. SetDelayTime itself does
            // nothing when the delay is unsupported or the control is offline.
            if (short.TryParse(txtDelayTime.Text, out delayTime))
                SetDelayTime(delayTime);

            // Decodes the four parity entries added by LoadUI into a parity and stop bit pair.
            switch (cboParity.SelectedIndex)
            {
                case 0:
                    useParity = 0;          // none
                    useStopBit = 1;
                    break;
                case 1:
                    useParity = 0;          // none
                    useStopBit = 2;
                    break;
                case 2:
                    useParity = 2;          // even
                    useStopBit = 1;
                    break;
                case 3:
                    useParity = 1;          // odd
                    useStopBit = 1;
                    break;
            }
            // Reserved for I-87000 series if you want to set parity / stop bit
            if (useStopBit == 2)
                parity = 1;				//01：兩個Stop Bit - 無同位檢查
            else
            {
                switch (useParity)
                {
                    case 0:
                        parity = 0;			// none
                        break;
                    case 1:
                        parity = 3;			// odd
                        break;
                    case 2:
                        parity = 2;			// even
                        break;
                }
            }

            // protocol
            if (ProtocolFlag) // gIO.Communication 就是protocol
            {
                // Entry 2 maps back to protocol value 3, mirroring ShowInitCommUI. When the
                // protocol did not change, protocol stays 0.
                if (cboProtocol.SelectedIndex == 2)
                    protocol = 0x03;
                else
                    protocol = (byte)cboProtocol.SelectedIndex;
            }
            //------------------------------------------------------------
            // CAN open common:  
            // 1. device address (value in the module: address is 1, but CIO assign 1->0x00, which is passed into
            //   this function)
            //
            try
            {
#region Area-1: Read: Can Open or Modbus

                // This branch sends one combined config command and then an optional protocol
                // command. The else branch sends separate Modbus commands.
                if (useProtocol == 0)
                {
                    cmd = new CmdDebug("SetModuleConfig");

#region : Device_Address or baud rate changed, Both send to module
                    // cmdType 0 means no serial parameter changed, so a write is needed only if
                    // ff, the type code or the address differs from the CIO. cmdType 1 always
                    // writes, because baud, parity or checksum changed.
                    if (!ParityFlag && !BaudrateFlag && !ChecksumFlag)
                    {
                        cmd.cmdType = 0;
                        if ((gIO.FF != ff) || gIO.TT != tt || gIO.netAddress != device_address)
                            ConfigFlag = true;
                    }
                    else
                    {
                        ConfigFlag = true;
                        cmd.cmdType = 1;
                    }

                    if (ConfigFlag)
                    {
                        // Parity goes into bits 6 and 7 of the baud byte. For example, code 0x0A
                        // with even parity (2) gives 0x8A.
                        err = Protocol.SetModuleConfig(gIO, ref cmd, device_address, tt, (byte)(byteBaudrate + (parity << 6)), ff);
                        if (err != 0)
                            return 13;

                        // if do not change the baud rate of device, it return good answer
                        if (cmd.cmdType == 0)
                        {
                            // HEX: To update the address on UI && dialog message
                            if (gIO.isOffline == false)
                            {
                                // 0->To change the address of an online device.
                                if ((gIO.netAddress == 0) && (device_address != 0))
                                {
                                    Flag = true;
                                }
#region Check the resource in Module ID to update module ID. Some device, address change might not change the module ID                                            
                                string recStr1 = string.Empty;
                                // The module name is read back after the write. On success the
                                // module ID is refreshed and Flag is cleared. On failure the row
                                // address is updated and the command trace is logged with Flag
                                // set.
                                err1 = Protocol.GetModuleName(gIO, ref recStr1);
                                if (err1 == 0)
                                {
                                    gIO.module.ID = recStr1;
                                    Flag = false;
                                }
                                else
                                {

#region: Error case                           

                                    // Err=4, CAN has no respone with this request (but this is not an error if module addres is changed: the list row gets the new address)                    
                                    EventCenter.UpdateAddress(device_address);
                                    EventCenter.ConfigEvent(5, DateTime.Now.ToString() + " :: " + cmd.cmdName + "Cmd=" + cmd.cmd + 
                                        "; Rec=" + cmd.rec, "Error Code=" + err.ToString() + " (" + Var.ErrorCodeStr[err] + ")");
                                    Flag = true;
#endregion
                                }
#endregion
                            }

                            // TT and FF are recorded only after a cmdType 0 write.
                            gIO.TT = tt;
                            gIO.FF = ff;
                        }
                        else
                        {
                            Flag = true;
                        }
                    }
#endregion

#region: Protocol-Change: After Update the address of device
                    // Sent after the config write, so any new address is already in effect. Flag
                    // ends up true whether this command succeeds or fails.
                    if (ProChangeFlag)
                    {
                        cmd = new CmdDebug("SetModuleProtocol");
                        cmd.cmdType = 1;
                        err = Protocol.SetModuleProtocol(gIO, ref cmd, protocol);
                        if (err == 0)
                        {
                            Flag = true;
                        }
                        else
                        {
                            EventCenter.UpdateAddress(0);
                            EventCenter.ConfigEvent(5, DateTime.Now.ToString() + " :: " + cmd.cmdName + "Cmd=" + cmd.cmd + 
                                "; Rec=" + cmd.rec, "Error Code=" + err.ToString() + " (" + Var.ErrorCodeStr[err] + ")");
                            Flag = true;
                        }
                    }
#endregion                   
                }
#endregion

#region Area-2: Update Modbus/Modbus-TCP & Other Commands
                else  // Modbus
                {

                    // 7018Z TypeCode
                    if (SupportTypeCode)
                    {
                        // The type code is written only when it differs from the CIO, and the CIO
                        // is updated only on success.
                        if (tt != gIO.TT)
                        {
                            cmd = new CmdDebug("SetModuleType");
                            err = Protocol.SetModuleTypeCode(gIO, ref cmd, tt);
                            if (err == 0)
                            {

                                gIO.TT = tt;
                                Flag = false;
                            }

                        }
                    }

                    // Update Filter Level & Fast Mode
                    if (gIO.module.aiCh > 0)                // == Analog Input
                    {
                        // The mode byte has fast mode in bit 7 and filter in bit 5. For example,
                        // both set give 0x80 + 0x20 = 0xA0.
                        byte mode = (byte)((ffBit[7] << 7) + (ffBit[5] << 5));
                        cmd = new CmdDebug("SetFilterFastMode");
                        err = Protocol.SetModuleFF(gIO, ref cmd, mode);
                        if (err == 0)
                        {

                            Flag = false;
                        }
                    }

                    // Support Modbus Data Format: Engr & 2's
                    if (SupportModbusEngineer)
                    {
                        cmd = new CmdDebug("SetModbusDataFormat");
                        // The inverse of GetConfig: bit 1 = 0 sends format 1 and bit 1 = 1 sends
                        // format 0. Any other value sends nothing, and err keeps its previous
                        // value.
                        if (ffBit[1] == 0) err = Protocol.SetModbusDataFormat(gIO, ref cmd, 1);
                        if (ffBit[1] == 1) err = Protocol.SetModbusDataFormat(gIO, ref cmd, 0);
                        if (err == 0)
                        {
                            Flag = false;
                        }
                    }

                    // C3 address
                    if (device_address != gIO.netAddress)
                    {
                        cmd = new CmdDebug("SetModbusAddress");
                        err = Protocol.SetModbusAddress(gIO, ref cmd, device_address);
                        if (err == 0)
                        {
                            gIO.netAddress = device_address;
                            Flag = false;
                        }
                    }

#region Modbus configuration
                    // Check Modbus configuraion change, need reset module
                    if (ParityFlag || BaudrateFlag || ProtocolFlag)
                        ConfigFlag = true;

                    if (ConfigFlag)  // Need send command One-by-one here
                    {
                        cmd = new CmdDebug("SetCommunicationPara");
                        // Baud, parity and protocol go out in one command. Flag is set on both
                        // success and failure.
                        err = Protocol.SetCommunicationPara(gIO, ref cmd, byteBaudrate, parity, (byte)protocol);
                        if (err == 0)
                        {
                            Flag = true;
                        }
                        else
                        {
                            EventCenter.UpdateAddress(0);
                            EventCenter.ConfigEvent(5, DateTime.Now.ToString() + " :: " + cmd.cmdName + "Cmd=" + cmd.cmd + 
                                "; Rec=" + cmd.rec, "Error Code=" + err.ToString() + " (" + Var.ErrorCodeStr[err] + ")");
                            Flag = true;
                        }
                    }
#endregion
                    
                }
#endregion

                // Flag means any configuration is failed
                if (Flag)
                {
                    return -1;  // CommCtrl: protocol change but do not reset, not an current error, 
                    // but need to reset the module w/o yellow warning on screen
                }

                // 0x3B is fist version of auto configuraion                                   
                ff = 0;
                for (int i = 0; i < 8; i++)
                    ff += (byte)(ffBit[i] << i);

                gIO.FF = ff;
                return 0;
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UpdateModuleConfig");
                return 0;
            }

        }

        /// <summary>
        /// Returns 0 when the delay is unsupported and -1 when offline. Otherwise it returns the
        /// device's result and reads the value back into the text box.
        /// </summary>
        public short SetDelayTime(short delayT)
        {
            short err2 = -1;
            
            if (!this.SupportDelayTime)
                return 0;

            CmdDebug cmd = new CmdDebug("SetDelayTime");

            if (!OffLineFlag)
            {
                err2 = Protocol.SetResponseDelayTime(gIO, ref cmd, delayT);
                GetDelayTime();
            }

            return err2;
        }

        /// <summary>
        /// Returns 0 when the delay is unsupported and -1 when offline. The text box changes only
        /// when the read succeeds.
        /// </summary>
        private short GetDelayTime()
        {
            // For modbus only:
            short delayTime = 0;
            short err2 = -1;

            if (!this.SupportDelayTime)
                return 0;

            CmdDebug cmd = new CmdDebug("GetDelayTime");

            if (!OffLineFlag)
            {
                err2 = Protocol.GetResponseDelayTime(gIO, ref cmd, ref delayTime);
                if (err2 == 0)
                    txtDelayTime.Text = delayTime.ToString();
            }

            return err2;
        }



        /// <summary>
        /// Values read straight from the CIO, with no caching.
        /// </summary>
        public short CommunicationInterface
        {
            get { return gIO.useInterface; }
        }

        public short Comport
        {
            get { return gIO.usePort; }
        }

        /// <summary>
        /// Collects name and text pairs and saves them under the module ID for "English". It walks
        /// top-level controls, tab pages and each tab page's direct children, and nothing deeper.
        /// Combo boxes, text boxes and list boxes are skipped, and NumericUpDown is skipped only
        /// inside tab pages. Tab pages are saved even with empty text, while other controls with
        /// empty text are left out.
        /// </summary>
        public void SaveUILanguage(Control.ControlCollection parentControls)
        {
            string strName = string.Empty;
            string strText = string.Empty;
            ArrayList nameList = new ArrayList();
            ArrayList textList = new ArrayList();
            string strLanguage = string.Empty;

            try
            {
                for (int i = 0; i < parentControls.Count; i++)
                {
                    Control myControl = parentControls[i];
                    if (myControl is ComboBox)
                    {
                        continue;
                    }
                    else if (myControl is TextBox)
                    {
                        continue;
                    }
                    else if (myControl is TabControl)
                    {

                        TabControl tabC = (TabControl)myControl;

                        for (int count = 0; count < tabC.TabPages.Count; count++)
                        {

                            strName = tabC.TabPages[count].Name;
                            strText = tabC.TabPages[count].Text;

                            nameList.Add(strName);
                            textList.Add(strText);

                            foreach (Control child in tabC.TabPages[count].Controls)
                            {
                                if (child is ComboBox)
                                {
                                    continue;
                                }
                                else if (child is TextBox ||
                                    child is NumericUpDown ||
                                    child is ListBox)
                                {
                                    continue;
                                }

                                strName = child.Name.ToString();
                                strText = child.Text;

                                if ((strText != "") && (strText != null))
                                {
                                    nameList.Add(strName);
                                    textList.Add(strText);
                                }

                            } /* end foreach */
                        }   /* end for */
                    }
                    else if (myControl is ListBox)
                    {
                        continue;
                    }
                    else
                    {
                        strName = myControl.Name.ToString();
                        strText = myControl.Text;

                        if ((strText != "") && (strText != null))
                        {
                            nameList.Add(strName);
                            textList.Add(strText);
                        }
                    }

                }   /* end for 1 */

                Document.SaveUILanguage(gIO.module.ID, "English", nameList, textList, false);
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at SaveUILanguage");
            }
        }

        /// <summary>
        /// Applies the module's language file to the controls SaveUILanguage saves: each control,
        /// tab page and tab page child whose name the file holds gets the file's text.
        /// </summary>
        public void LoadUILanguage(Control.ControlCollection parentControls)
        {
            try
            {
                // Entries are keyed by control name. A control whose name is missing keeps its
                // current text, and any failure is reported without stopping the program.
                Hashtable texts = Document.LoadUILanguage(gIO.module.ID, "English");
                foreach (Control myControl in parentControls)
                {
                    if (myControl is ComboBox || myControl is TextBox || myControl is ListBox)
                        continue;
                    if (myControl is TabControl)
                    {
                        foreach (TabPage page in ((TabControl)myControl).TabPages)
                        {
                            if (texts.ContainsKey(page.Name)) page.Text = (string)texts[page.Name];
                            foreach (Control child in page.Controls)
                            {
                                if (child is ComboBox || child is TextBox || child is NumericUpDown || child is ListBox)
                                    continue;
                                if (texts.ContainsKey(child.Name)) child.Text = (string)texts[child.Name];
                            }
                        }
                    }
                    else if (texts.ContainsKey(myControl.Name))
                        myControl.Text = (string)texts[myControl.Name];
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at LoadUILanguage");
            }
        }




        /// <summary>
        /// -1 means the device is not slot-based. LoadUI locks the communication controls for any
        /// other value.
        /// </summary>
        public short SlotLocate
        {
            get { return gIO.slotLocate; }
        }

        /// <summary>
        /// Keeps ffBit[6] in step with the checksum selection, including during ShowInitCommUI.
        /// </summary>
        private void cboChecksum_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFFBit(6, (byte)cboChecksum.SelectedIndex);
        }

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes the components container when one exists, then lets the base class dispose the
        /// child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Define UI Components
        private System.Windows.Forms.NumericUpDown txtAddress;
        private System.Windows.Forms.Label lbHex;
        private System.Windows.Forms.Label lbDelayTime;
        private System.Windows.Forms.TextBox txtDelayTime;
        private System.Windows.Forms.Label lbParity;
        private System.Windows.Forms.Label lbChecksum;
        private System.Windows.Forms.Label lbBaudrate;
        private System.Windows.Forms.Label lbProtocol;
        private System.Windows.Forms.Label lbAddress;
        private ComboBox cboChecksum;
        private ComboBox cboParity;
        private ComboBox cboProtocol;
        private ComboBox cboBaudrate;
        #endregion

        /// <summary>
        /// Creates and lays out the child controls. The address box starts at 0 to 255 with value
        /// 1, and the constructor narrows that range afterwards for protocols above 0.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtAddress = new System.Windows.Forms.NumericUpDown();
            this.lbHex = new System.Windows.Forms.Label();
            this.lbDelayTime = new System.Windows.Forms.Label();
            this.txtDelayTime = new System.Windows.Forms.TextBox();
            this.lbParity = new System.Windows.Forms.Label();
            this.lbChecksum = new System.Windows.Forms.Label();
            this.lbBaudrate = new System.Windows.Forms.Label();
            this.lbProtocol = new System.Windows.Forms.Label();
            this.lbAddress = new System.Windows.Forms.Label();
            this.cboChecksum = new System.Windows.Forms.ComboBox();
            this.cboParity = new System.Windows.Forms.ComboBox();
            this.cboProtocol = new System.Windows.Forms.ComboBox();
            this.cboBaudrate = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            //
            // txtAddress
            //
            this.txtAddress.Location = new System.Drawing.Point(120, 37);
            this.txtAddress.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.Size = new System.Drawing.Size(79, 24);
            this.txtAddress.TabIndex = 102;
            this.txtAddress.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            //
            // lbHex
            //
            this.lbHex.Location = new System.Drawing.Point(205, 40);
            this.lbHex.Name = "lbHex";
            this.lbHex.Size = new System.Drawing.Size(50, 17);
            this.lbHex.Text = "01H";
            this.lbHex.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            //
            // lbDelayTime
            //
            this.lbDelayTime.Location = new System.Drawing.Point(13, 256);
            this.lbDelayTime.Name = "lbDelayTime";
            this.lbDelayTime.Size = new System.Drawing.Size(102, 20);
            this.lbDelayTime.Text = "Response Delay";
            //
            // txtDelayTime
            //
            this.txtDelayTime.Location = new System.Drawing.Point(121, 253);
            this.txtDelayTime.Name = "txtDelayTime";
            this.txtDelayTime.Size = new System.Drawing.Size(53, 23);
            this.txtDelayTime.TabIndex = 100;
            this.txtDelayTime.Text = "0";
            //
            // lbParity
            //
            this.lbParity.Location = new System.Drawing.Point(13, 93);
            this.lbParity.Name = "lbParity";
            this.lbParity.Size = new System.Drawing.Size(42, 19);
            this.lbParity.Text = "Parity";
            //
            // lbChecksum
            //
            this.lbChecksum.Location = new System.Drawing.Point(11, 119);
            this.lbChecksum.Name = "lbChecksum";
            this.lbChecksum.Size = new System.Drawing.Size(67, 16);
            this.lbChecksum.Text = "Checksum";
            //
            // lbBaudrate
            //
            this.lbBaudrate.Location = new System.Drawing.Point(13, 67);
            this.lbBaudrate.Name = "lbBaudrate";
            this.lbBaudrate.Size = new System.Drawing.Size(67, 21);
            this.lbBaudrate.Text = "Baud Rate";
            //
            // lbProtocol
            //
            this.lbProtocol.Location = new System.Drawing.Point(13, 12);
            this.lbProtocol.Name = "lbProtocol";
            this.lbProtocol.Size = new System.Drawing.Size(66, 22);
            this.lbProtocol.Text = "Protocol";
            //
            // lbAddress
            //
            this.lbAddress.Location = new System.Drawing.Point(12, 39);
            this.lbAddress.Name = "lbAddress";
            this.lbAddress.Size = new System.Drawing.Size(65, 17);
            this.lbAddress.Text = "Address";
            //
            // cboChecksum
            //
            this.cboChecksum.Location = new System.Drawing.Point(120, 114);
            this.cboChecksum.Name = "cboChecksum";
            this.cboChecksum.Size = new System.Drawing.Size(124, 23);
            this.cboChecksum.TabIndex = 99;
            this.cboChecksum.SelectedIndexChanged += new System.EventHandler(this.cboChecksum_SelectedIndexChanged);
            //
            // cboParity
            //
            this.cboParity.Location = new System.Drawing.Point(120, 89);
            this.cboParity.Name = "cboParity";
            this.cboParity.Size = new System.Drawing.Size(124, 23);
            this.cboParity.TabIndex = 98;
            //
            // cboProtocol
            //
            this.cboProtocol.Location = new System.Drawing.Point(120, 11);
            this.cboProtocol.Name = "cboProtocol";
            this.cboProtocol.Size = new System.Drawing.Size(124, 23);
            this.cboProtocol.TabIndex = 97;
            //
            // cboBaudrate
            //
            this.cboBaudrate.Location = new System.Drawing.Point(120, 63);
            this.cboBaudrate.Name = "cboBaudrate";
            this.cboBaudrate.Size = new System.Drawing.Size(124, 23);
            this.cboBaudrate.TabIndex = 96;
            //
            // ConfigCtrl
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.txtAddress);
            this.Controls.Add(this.lbHex);
            this.Controls.Add(this.lbDelayTime);
            this.Controls.Add(this.txtDelayTime);
            this.Controls.Add(this.lbParity);
            this.Controls.Add(this.lbChecksum);
            this.Controls.Add(this.lbBaudrate);
            this.Controls.Add(this.lbProtocol);
            this.Controls.Add(this.lbAddress);
            this.Controls.Add(this.cboChecksum);
            this.Controls.Add(this.cboParity);
            this.Controls.Add(this.cboProtocol);
            this.Controls.Add(this.cboBaudrate);
            this.Name = "ConfigCtrl";
            this.Size = new System.Drawing.Size(289, 294);
            this.ResumeLayout(false);

        }
    
    }
}
