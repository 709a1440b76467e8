/*
 * Wraps one digital I/O module, reached through a CIO, and either forwards each read, write and
 * configuration call to DIOProtocol or Protocol or, when built offline, answers from values cached
 * in this object and seeded from Document.configArr. Communication and watchdog settings are
 * staged: property setters write tmp* fields, getters report use* fields, and the values only move
 * across when UpdateModuleConfig or UpdateWDTTimeoutStatus runs. Next to that state, writeList
 * keeps command strings at fixed indices, rebuilt whenever the safe, power-on, module or watchdog
 * values change. UpdateAutoConfigCmd turns the current values into parallel name and description
 * lists.
 */
using System.Threading;
using System;
using System.Collections;

using LANNOTRA;
namespace LANNOTRA
{
    public class Config_DIO
    {
        const int MODULE_PROTOCOL = 0x03; // Custom Command 0x25<Slot><0><Subslot 0x03>
        const int MODULE_CONFIG = 0x00; // Custom Command 0x25<Slot><0><Subslot 0x00>
        const int SET_SAFE_VALUE = 0x01; // Custom Command 0x25<Slot><0><Subslot 0x01>
        const int SET_POWER_ON_VALUE = 0x02; // Custom Command 0x25<Slot><0><Subslot 0x02>
        const int MODBUS_ADDRESS = 0x07; // Custom Command 0x25<Slot><0><Subslot 0x07>
        const int GETMODULE_PROTOCOL = 0x03; // Custom Command 0x25<Slot><1><Subslot 0x03>
        const int GETMODULE_CONFIG = 0x00; // Custom Command 0x25<Slot><1><Subslot 0x00>
        const int READ_SAFE_VALUE = 0x01; // Custom Command 0x25<Slot><1><Subslot 0x01>
        const int READ_POWER_ON_VALUE = 0x02; // Custom Command 0x25<Slot><1><Subslot 0x02>

        /// <summary>
        /// Connection and module description shared by every protocol call here; set in the
        /// constructor, so a failure before that assignment leaves it null and later calls throw.
        /// </summary>
        CIO gIO;
        byte[] chBitArray;
        /// <summary>
        /// Clear masks: entry i has every bit set except bit i, so ANDing doValue with
        /// DisableBit[3] clears channel 3 only; indices run 0 to 31.
        /// </summary>
        private uint[] DisableBit = {0xFFFFFFFE, 0xFFFFFFFD, 0xFFFFFFFB, 0xFFFFFFF7,
                                        0xFFFFFFEF, 0xFFFFFFDF, 0xFFFFFFBF, 0xFFFFFF7F,
                                        0xFFFFFEFF, 0xFFFFFDFF, 0xFFFFFBFF, 0xFFFFF7FF,
                                        0xFFFFEFFF, 0xFFFFDFFF, 0xFFFFBFFF, 0xFFFF7FFF,
                                        0xFFFEFFFF, 0xFFFDFFFF, 0xFFFBFFFF, 0xFFF7FFFF,
                                        0xFFEFFFFF, 0xFFDFFFFF, 0xFFBFFFFF, 0xFF7FFFFF,
                                        0xFEFFFFFF, 0xFDFFFFFF, 0xFBFFFFFF, 0xF7FFFFFF,
                                        0xEFFFFFFF, 0xDFFFFFFF, 0xBFFFFFFF, 0x7FFFFFFF};
        /// <summary>
        /// Set masks: entry i equals 1 &lt;&lt; i, so ORing doValue with EnableBit[3] sets channel
        /// 3 (0x8); used together with DisableBit by the single-bit WriteDO.
        /// </summary>
        private uint[] EnableBit = {0x00000001, 0x00000002, 0x00000004, 0x00000008, 0x00000010, 0x00000020, 0x00000040, 0x00000080,
                                        0x00000100, 0x00000200, 0x00000400, 0x00000800, 0x00001000, 0x00002000, 0x00004000, 0x00008000,
                                        0x00010000, 0x00020000, 0x00040000, 0x00080000, 0x00100000, 0x00200000, 0x00400000, 0x00800000,
                                        0x01000000, 0x02000000, 0x04000000, 0x08000000, 0x10000000, 0x20000000, 0x40000000, 0x80000000};
        /// <summary>
        /// Offline snapshot of this slot's configuration, replaced in the constructor when
        /// Document.configArr holds an entry for the slot; its ConfigCmd strings are parsed at
        /// fixed offsets.
        /// </summary>
        AutoConfigStruct offlineConfig = new AutoConfigStruct();
        byte useNetAddress = 0x01;
        byte useTypeCode = 0x40;
        byte useBaudrate = 0x0A; // BaudRate Index
        byte useChecksum = 0x00;
        /// <summary>
        /// Committed watchdog timeout in tenths of a second (255 reads back as 25.5 sec in
        /// UpdateAutoConfigCmd); the tmp copy below holds the staged value until
        /// UpdateWDTTimeoutStatus succeeds.
        /// </summary>
        short wdtTimeout = 255;
        short wdtEnable = 0;
        short tmpWDTTimeout = 255;
        short tmpWDTEnable = 0;
        /// <summary>
        /// Set by the WDTTimeout and WDTEnabled setters and cleared once the staged watchdog values
        /// are committed; UpdateWDTTimeoutStatus does nothing while it is false.
        /// </summary>
        bool wdtChanged = false;
        byte useProtocol = 0x00; // 0:Native Address 1:Modbus RTU
        bool parityChanged = false;
        byte useParity = 0x00; // None parity
        byte useDataBit = 8; // Data Bit 8
        byte useStopBit = 1; // Stop Bit 1
        float useDelayTime = 0.0f; // Unit 0.1 mini-sec
        byte supportedProtocol = 0x00; // [0]natvie [1]modbus-rtu [2]Modbus-ascii
        public string assemName = string.Empty;
        public string assemVer = string.Empty;
        public string protoVer = string.Empty;
        bool OffLineFlag = false;
        /// <summary>
        /// Last known DO word: filled by online ReadDO, updated by both WriteDO overloads, and
        /// copied into powerONValue or safeValue by SetPowerOnValue and SetSafeValue.
        /// </summary>
        uint doValue = 0;
        uint powerONValue = 0;
        uint safeValue = 0;
        /// <summary>
        /// Staged communication values written by the property setters; UpdateModuleConfig compares
        /// them with the use* fields to decide which commands to send.
        /// </summary>
        byte tmpTypeCode = (byte)0x40;
        byte tmpNetAddress = (byte)0x01;
        byte tmpBaudrate = (byte)0x0A; // BaudRate Index
        byte tmpChecksum = (byte)0x00;
        byte tmpProtocol = 0;
        byte tmpParity = 0;
        byte tmpDataBit = (byte)8; // Data Bit 8
        byte tmpStopBit = (byte)1; // Stop Bit 1
        float tmpDelayTime = 0.0f; // Unit 0.1 mini-sec
        uint tmpPowerON = 0;
        uint tmpSafeValue = 0;

        /// <summary>
        /// configList and descrList grow in step, one name per description, so index i of each
        /// belongs together.
        /// </summary>
        ArrayList configList = new ArrayList();
        ArrayList descrList = new ArrayList();
        /// <summary>
        /// Command strings at fixed indices: 0 module config, 2 and 4 safe value, 7 and 8 power-on
        /// value, 11 watchdog. Other methods overwrite those slots by index, so the order of the
        /// Add calls below must not change.
        /// </summary>
        ArrayList writeList = new ArrayList();
        ArrayList typeCodeList = new ArrayList();

        public Config_DIO(CIO io, bool ifOffline)
        {
            // Records this assembly's name and version and the protocol library version for
            // callers to display.
            System.Reflection.Assembly Asm = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName asmName = Asm.GetName();
            assemName = asmName.Name;
            assemVer = asmName.Version.ToString();
            protoVer = Protocol.GetVersion();

            try
            {
                // Copies the connection settings from the CIO into both the committed and staged
                // fields, so nothing counts as changed until a setter runs.
                useProtocol = (byte)io.useProtocol;
                tmpProtocol = useProtocol;
                useNetAddress = (byte)io.netAddress;
                tmpNetAddress = useNetAddress;
                useBaudrate = (byte)io.useBaudrate;
                tmpBaudrate = useBaudrate;
                useParity = (byte)io.useParity;
                useDataBit = (byte)io.useDataBit;
                useStopBit = (byte)io.useStopBit;
                gIO = io;
                OffLineFlag = ifOffline;

                if (OffLineFlag)
                {
                    // Offline only: when a saved configuration exists for this slot, the cached
                    // safe, power-on, checksum and watchdog values are parsed from it instead of
                    // read from the device.
                    if (Document.configArr[gIO.slotLocate] != null)
                    {
                        // stride is the number of hex digits for the DO word: 4 channels take 1
                        // digit, 5 to 8 take 2, 9 to 16 take 4, 17 to 32 take 8; any other count
                        // leaves 0 and the Substring calls below return an empty string.
                        int stride = 0;
                        if (gIO.module.doCh == 4) stride = 1; // isdigit format 1
                        else if ((gIO.module.doCh > 4) && (gIO.module.doCh <= 8)) stride = 2;
                        else if ((gIO.module.doCh > 8) && (gIO.module.doCh <= 16)) stride = 4;
                        else if ((gIO.module.doCh > 16) && (gIO.module.doCh <= 32)) stride = 8;
                        offlineConfig = Document.configArr[gIO.slotLocate];
                        // Declared locally, so the tmpChecksum field keeps its initial value; only
                        // useChecksum is set from bit 6 of this byte, e.g. 0x40 gives 1 and 0x00
                        // gives 0.
                        byte tmpChecksum = Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(8, 2), 16);
                        useChecksum = (byte)((tmpChecksum & 0x40) >> 6);
                        // Reads stride hex digits after the first two characters; with 8 channels
                        // and text "xxAB..." this gives 0xAB. The output cache starts equal to the
                        // power-on value.
                        powerONValue = Convert.ToUInt32(offlineConfig.ConfigCmd[8].Substring(2, stride), 16);
                        doValue = powerONValue;
                        safeValue = Convert.ToUInt32(offlineConfig.ConfigCmd[4].Substring(2, stride), 16);
                        // Watchdog timeout is two hex digits at offset 4 and the enable flag one
                        // hex digit at offset 3 of the same command; both are copied to the staged
                        // fields so no change is pending.
                        wdtTimeout = Convert.ToInt16(offlineConfig.ConfigCmd[11].Substring(4, 2), 16);
                        tmpWDTTimeout = wdtTimeout;
                        wdtEnable = Convert.ToInt16(offlineConfig.ConfigCmd[11].Substring(3, 1), 16);
                        tmpWDTEnable = wdtEnable;
                    }
                }

                // A module with no DO channels gets only the module config entry, so indices 2 to
                // 11 do not exist for it and the safe, power-on and watchdog methods would index
                // past the list.
                if (io.module.doCh == 0)
                {
                    // No-DO
                    writeList.Add("2501400A0021F"); // Module Config
                }
                else
                {
                    writeList.Add("2501400A0021F"); // 0 Module Config
                    writeList.Add("7E4S21R"); // 1-1 Set All Cannels Safe
                    writeList.Add("4000003EF"); // 1-2 Set DI Cannels Safe
                    writeList.Add("7E6S0021P"); // 1-3 Set DO Cannels Safe
                    writeList.Add("40003EF"); // 1-4 Set DI Cannels Safe
                    writeList.Add("7E5S21F"); // 1-5 Set All Cannels Safe
                    writeList.Add("7E4P21R"); // 2-1 Set DO Cannels Power-On
                    writeList.Add("4000003EF"); // 2-2 Set DI Cannels Power-On
                    writeList.Add("40003EF"); // 2-3 Set DI Cannels Power-On
                    writeList.Add("7E5P21F"); // 2-4 Set DO Cannels Power-On
                    writeList.Add("24F21W"); // 3 Set Modbus Address
                    writeList.Add("7E30FF21F"); // 4 WDT Default
                    writeList.Add("7E121F"); // 5 Control Register 2

                    // Rewrites the two safe-value entries with safeValue padded to the channel
                    // width: 8 channels and 0x5 give "4005003EF" and "40053EF". For 17 to 32
                    // channels both entries use the shorter layout, and for other counts the
                    // defaults stay.
                    string SetSafeCmd1 = (string)writeList[2];
                    string SetSafeCmd1_2 = (string)writeList[4];
                    if (gIO.module.doCh == 4)
                    {
                        SetSafeCmd1 = string.Format("40{0:X1}003EF", safeValue);
                        SetSafeCmd1_2 = string.Format("40{0:X1}3EF", safeValue);
                    }
                    else if ((gIO.module.doCh > 4) && (gIO.module.doCh <= 8))
                    {
                        SetSafeCmd1 = string.Format("40{0:X2}003EF", safeValue);
                        SetSafeCmd1_2 = string.Format("40{0:X2}3EF", safeValue);
                    }
                    else if ((gIO.module.doCh > 8) && (gIO.module.doCh <= 16))
                    {
                        SetSafeCmd1 = string.Format("40{0:X4}003EF", safeValue);
                        SetSafeCmd1_2 = string.Format("40{0:X4}3EF", safeValue);
                    }
                    else if ((gIO.module.doCh > 16) && (gIO.module.doCh <= 32))
                    {
                        SetSafeCmd1 = string.Format("40{0:X8}3EF", safeValue);
                        SetSafeCmd1_2 = string.Format("40{0:X8}3EF", safeValue);
                    }
                    writeList[2] = SetSafeCmd1;
                    writeList[4] = SetSafeCmd1_2;

                    // Same width rule for the power-on entries at indices 7 and 8, filled from
                    // powerONValue (zero unless loaded offline).
                    string SetPowerOnCmd1 = (string)writeList[7];
                    string SetPowerOnCmd2 = (string)writeList[8];
                    if (gIO.module.doCh == 4)
                    {
                        SetPowerOnCmd1 = string.Format("40{0:X1}003EF", powerONValue);
                        SetPowerOnCmd2 = string.Format("40{0:X1}3EF", powerONValue);
                    }
                    else if ((gIO.module.doCh > 4) && (gIO.module.doCh <= 8))
                    {
                        SetPowerOnCmd1 = string.Format("40{0:X2}003EF", powerONValue);
                        SetPowerOnCmd2 = string.Format("40{0:X2}3EF", powerONValue);
                    }
                    else if ((gIO.module.doCh > 8) && (gIO.module.doCh <= 16))
                    {
                        SetPowerOnCmd1 = string.Format("40{0:X4}003EF", powerONValue);
                        SetPowerOnCmd2 = string.Format("40{0:X4}3EF", powerONValue);
                    }
                    else if ((gIO.module.doCh > 16) && (gIO.module.doCh <= 32))
                    {
                        SetPowerOnCmd1 = string.Format("40{0:X8}3EF", powerONValue);
                        SetPowerOnCmd2 = string.Format("40{0:X8}3EF", powerONValue);
                    }
                    writeList[7] = SetPowerOnCmd1;
                    writeList[8] = SetPowerOnCmd2;
                }
            }
            catch (Exception e)
            {
                // Any exception during setup is reported through EventCenter rather than thrown,
                // so the object is still returned with whatever fields were set before the
                // failure.
                EventCenter.Raise(e.Message, "Init Lib Failed");
            }
        }

        /// <summary>
        /// Online, reads the outputs from the device and refreshes the cached doValue; offline,
        /// returns the cache and expands it into bitArr, one entry per DO channel, so bitArr must
        /// hold at least doCh entries.
        /// </summary>
        public short ReadDO(ref uint doVal, byte[] bitArr)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadDO");
            if (!OffLineFlag )
            {
                ret = DIOProtocol.ReadDO(gIO, ref cmdDebug, ref doVal, bitArr);
                doValue = doVal;
            }
            else
            {
                doVal = doValue;
                Protocol.toBinary(doValue, gIO.module.doCh, bitArr);
            }
            return ret;
        }

        /// <summary>
        /// Writes one output bit. The cached doValue is updated whether or not the device call
        /// succeeds, and chIndex outside 0 to 31 throws from the mask tables.
        /// </summary>
        public short WriteDO(short chIndex, short bitValue)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("WriteDOBit");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.WriteDOBit(gIO, ref cmdDebug, chIndex, bitValue);                
            }
            // bitValue 0 clears the bit and any other value sets it: with doValue 0x0F, chIndex 1
            // and 0 gives 0x0D.
            if (bitValue == 0) doValue &= DisableBit[chIndex];
            else doValue |= EnableBit[chIndex];
            return ret;
        }

        /// <summary>
        /// Writes the whole DO word; offline this only replaces the cache, which later
        /// SetPowerOnValue or SetSafeValue calls copy.
        /// </summary>
        public short WriteDO(uint doVal)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("WriteDO");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.WriteDO(gIO, ref cmdDebug, doVal);
            }
            doValue = doVal;
            return ret;
        }

        /// <summary>
        /// Takes the current DO word as the new power-on value, rebuilds writeList entries 7 and 8
        /// with it, then sends it to the device when online; offline the stored value and list
        /// still change and 0 is returned.
        /// </summary>
        public short SetPowerOnValue()
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("SetPowerOnValue");
            powerONValue = doValue;
            string SetPowerOnCmd1 = (string)writeList[7];
            string SetPowerOnCmd2 = (string)writeList[8];
            if (gIO.module.doCh == 4)
            {
                SetPowerOnCmd1 = string.Format("40{0:X1}003EF", powerONValue);
                SetPowerOnCmd2 = string.Format("40{0:X1}3EF", powerONValue);
            }
            else if ((gIO.module.doCh > 4) && (gIO.module.doCh <= 8))
            {
                SetPowerOnCmd1 = string.Format("40{0:X2}003EF", powerONValue);
                SetPowerOnCmd2 = string.Format("40{0:X2}3EF", powerONValue);
            }
            else if ((gIO.module.doCh > 8) && (gIO.module.doCh <= 16))
            {
                SetPowerOnCmd1 = string.Format("40{0:X4}003EF", powerONValue);
                SetPowerOnCmd2 = string.Format("40{0:X4}3EF", powerONValue);
            }
            else if ((gIO.module.doCh > 16) && (gIO.module.doCh <= 32))
            {
                SetPowerOnCmd1 = string.Format("40{0:X8}3EF", powerONValue);
                SetPowerOnCmd2 = string.Format("40{0:X8}3EF", powerONValue);
            }
            writeList[7] = SetPowerOnCmd1;
            writeList[8] = SetPowerOnCmd2;

            if (!OffLineFlag)
            {
                ret = DIOProtocol.SetDOPowerON(gIO, ref cmdDebug, powerONValue);
            }
            return ret;
        }

        /// <summary>
        /// Online, the value read from the device is handed back but not stored in powerONValue;
        /// offline, the stored value is returned and expanded into bitArr per DO channel.
        /// </summary>
        public short GetPowerOnValue(ref uint powerOn, byte[] bitArr)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("GetPowerOnValue");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.GetDOPowerON(gIO, ref cmdDebug, ref powerOn, bitArr);
                if (powerONValue != powerOn)
                {
                    // Do Nothing
                }
            }
            else
            {
                powerOn = powerONValue;
                Protocol.toBinary(powerONValue, gIO.module.doCh, bitArr);
            }
            return ret;
        }

        /// <summary>
        /// Same pattern as SetPowerOnValue for the safe value: copies doValue, rebuilds writeList
        /// entries 2 and 4, and sends to the device only when online.
        /// </summary>
        public short SetSafeValue()
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("SetSafeValue");
            safeValue = doValue;
            string SetSafeCmd1 = (string)writeList[2];
            string SetSafeCmd2 = (string)writeList[4];
            if (gIO.module.doCh == 4)
            {
                SetSafeCmd1 = string.Format("40{0:X1}003EF", safeValue);
                SetSafeCmd2 = string.Format("40{0:X1}3EF", safeValue);
            }
            else if ((gIO.module.doCh > 4) && (gIO.module.doCh <= 8))
            {
                SetSafeCmd1 = string.Format("40{0:X2}003EF", safeValue);
                SetSafeCmd2 = string.Format("40{0:X2}3EF", safeValue);
            }
            else if ((gIO.module.doCh > 8) && (gIO.module.doCh <= 16))
            {
                SetSafeCmd1 = string.Format("40{0:X4}003EF", safeValue);
                SetSafeCmd2 = string.Format("40{0:X4}3EF", safeValue);
            }
            else if ((gIO.module.doCh > 16) && (gIO.module.doCh <= 32))
            {
                SetSafeCmd1 = string.Format("40{0:X8}3EF", safeValue);
                SetSafeCmd2 = string.Format("40{0:X8}3EF", safeValue);
            }
            writeList[2] = SetSafeCmd1;
            writeList[4] = SetSafeCmd2;

            if (!OffLineFlag)
            {
                ret = DIOProtocol.SetSafeValue(gIO, ref cmdDebug, safeValue);
            }
            return ret;
        }

        /// <summary>
        /// Online, returns the device's safe value without changing the stored one; offline,
        /// returns the stored safeValue and its bit expansion.
        /// </summary>
        public short GetSafeValue(ref uint safeVal, byte[] bitArr)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("GetSafeValue");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.GetDOSafeValue(gIO, ref cmdDebug, ref safeVal, bitArr);
                if (safeValue != safeVal)
                {
                }
            }
            else
            {
                safeVal = safeValue;
                Protocol.toBinary(safeValue, gIO.module.doCh, bitArr);
            }
            return ret;
        }

        /// <summary>
        /// Offline there is no input state, so the value is 0 and the first diCh entries of bitArr
        /// are zeroed; bitArr must be at least diCh long.
        /// </summary>
        public short ReadDI(ref uint diVal, byte[] bitArr)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadDI");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.ReadDI(gIO, ref cmdDebug, ref diVal, bitArr);
            }
            else
            {
                diVal = 0;
                for (int i = 0; i < gIO.module.diCh; i++) bitArr[i] = 0;
            }
            return ret;
        }

        /// <summary>
        /// Passes 1 to ReadDILatch to pick the high latch; ReadDILoLatch below passes 0. Offline
        /// both report all zeros.
        /// </summary>
        public short ReadDIHiLatch(ref uint hiLatchVal, byte[] bitArr)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("DIHiLatch");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.ReadDILatch(gIO, ref cmdDebug, 1, ref hiLatchVal, bitArr);
            }
            else
            {
                hiLatchVal = 0;
                for (int i = 0; i < gIO.module.diCh; i++) bitArr[i] = 0;
            }
            return ret;
        }
        public short ReadDILoLatch(ref uint loLatchVal, byte[] bitArr)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("DILoLatch");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.ReadDILatch(gIO, ref cmdDebug, 0, ref loLatchVal, bitArr);
            }
            else
            {
                loLatchVal = 0;
                for (int i = 0; i < gIO.module.diCh; i++) bitArr[i] = 0;
            }
            return ret;
        }

        /// <summary>
        /// Offline counts are always 0; online the channel index goes straight to the protocol
        /// call.
        /// </summary>
        public short ReadDICnt(int chIndex, ref uint diCnt)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("ReadDICnt");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.ReadDICnt(gIO, ref cmdDebug, chIndex, ref diCnt);
            }
            else
            {
                diCnt = 0;
            }
            return ret;
        }

        /// <summary>
        /// Clearing counters or latches is a no-op offline and returns 0.
        /// </summary>
        public short ClearDICnt(int chIndex)
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("ClearDICnt");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.ClearDICnt(gIO, ref cmdDebug, chIndex);
            }
            return ret;
        }

        public short ClearDILatch()
        {
            short ret = 0;
            CmdDebug cmdDebug = new CmdDebug("ClearDILatch");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.ClearDILatch(gIO, ref cmdDebug);
            }
            return ret;
        }

        /// <summary>
        /// Unlike the other calls, both delay-time methods reach the device even when offline, and
        /// neither updates useDelayTime.
        /// </summary>
        public short SetDelayTime(short delayT)
        {
            short ret = -1;
            CmdDebug cmdDebug = new CmdDebug("SetDelayTime");
            ret = Protocol.SetResponseDelayTime(gIO, ref cmdDebug, delayT);
            return ret;
        }
        public short GetDelayTime(ref short delayT)
        {
            short ret = -1;
            CmdDebug cmdDebug = new CmdDebug("GetDelayTime");
            ret = Protocol.GetResponseDelayTime(gIO, ref cmdDebug, ref delayT);
            return ret;
        }

        /// <summary>
        /// Appends six name/description pairs from the current values. Calling it again appends
        /// another six rather than replacing them, so the lists grow on each call.
        /// </summary>
        public void UpdateAutoConfigCmd()
        {
            try
            {
                configList.Add("ID");
                descrList.Add(gIO.module.ID);

                configList.Add("Firmware");
                descrList.Add(gIO.module.Firmware);

                configList.Add("MODULE_COMMUNICATION");
                // Baud and checksum text are looked up by index, so a useBaudrate or useChecksum
                // outside those tables throws and is reported by the catch below.
                descrList.Add(string.Format("Address({0:X2}) Baudrate({1}) Checksum({2})",
                    gIO.netAddress, Var.BaudRateSelection[gIO.useBaudrate], Var.checksumStr[gIO.useChecksum]));

                configList.Add("SET_SAFE_VALUE");
                descrList.Add(string.Format("{0:X}h", safeValue));

                configList.Add("SET_POWER_ON_VALUE");
                descrList.Add(string.Format("{0:X}h", powerONValue));

                configList.Add("SET_WDT_STATUS_TIMER");
                // Timeout is shown in seconds: 255 tenths becomes 25.5.
                descrList.Add(string.Format("WDT Enable{0} WDT Timeout {1} sec",
                    WDTEnabled.ToString(), (wdtTimeout / 10f).ToString()));
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UpdateAutoConfigCmd");
            }
        }

        /// <summary>
        /// Online and in native protocol, reads type code, baud byte and checksum byte from the
        /// module and splits them into the committed and staged fields; in other protocols it only
        /// sets the type code to 0x40. Offline it rebuilds writeList entry 0 from the cached
        /// values.
        /// </summary>
        public void GetConfig()
        {
            short ret = 0;
            byte GetTypeCode = 0;
            byte GetBaudrate = 0;
            byte GetChecksum = 0;
            string config = string.Empty;
            try
            {
                if (!OffLineFlag)
                {
                    // The CProtocol property on this class hides the enum of the same name, so the
                    // enum is reached through the global:: qualified name.
                    if (useProtocol == (byte)global::LANNOTRA.CProtocol.Native)
                    {
                        CmdDebug cmdDebug = new CmdDebug("GetModuleConfig");
                        ret = Protocol.GetModuleConfig(gIO, ref cmdDebug, ref GetTypeCode, ref GetBaudrate, ref GetChecksum);
                        if (ret == (int)ErrorCode.NoError) 
                        {
                            byte GetParity = 0;
                            useTypeCode = GetTypeCode;
                            // The low six bits of the baud byte are the baud index and the top two
                            // bits the parity/stop code: 0x8A gives index 0x0A and code 2, which
                            // selects even parity and one stop bit.
                            useBaudrate = (byte)(GetBaudrate & 0x3F);
                            tmpBaudrate = useBaudrate;
                            GetParity = (byte)((GetBaudrate & 0xC0) >> 6);
                            switch (GetParity)
                            {
                                case 0:
                                    useParity = 0;
                                    tmpParity = 0;
                                    useStopBit = 1;
                                    tmpStopBit = 1;
                                    break;
                                case 1:
                                    useParity = 0;
                                    tmpParity = 0;
                                    useStopBit = 2;
                                    tmpStopBit = 2;
                                    break;
                                case 2:
                                    useParity = 2;
                                    tmpParity = 2;
                                    useStopBit = 1;
                                    tmpStopBit = 1;
                                    break;
                                case 3:
                                    useParity = 1;
                                    tmpParity = 1;
                                    useStopBit = 1;
                                    tmpStopBit = 1;
                                    break;
                                default:
                                    break;
                            }
                            // Checksum flag is bit 6 of the reply: 0x40 gives 1. Both committed
                            // and staged copies are set so no change is pending.
                            useChecksum = (byte)((GetChecksum & 0x40) >> 6);
                            tmpChecksum = useChecksum;
                        }
                    }
                    else
                    {
                        tmpTypeCode = 0x40;
                        useTypeCode = 0x40;
                    }
                }
                else
                {
                    if (gIO.slotLocate >= 0)
                    {
                        // Entry 0 carries the slot plus 2, type code, baud index and checksum
                        // shifted to bit 6, each as two hex digits: slot 1, 0x40, 0x0A, 1 gives
                        // "2503400A4021F". Parity is not included here.
                        writeList[0] = string.Format("25{0:X2}{1:X2}{2:X2}{3:X2}21F",
                            gIO.slotLocate + 2, tmpTypeCode, useBaudrate, (byte)(useChecksum << 6)); // Module Config
                    }
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetConfig");
            }
        }

        // Electrical Property
        public short WDTTimeout { get { return wdtTimeout; } set { tmpWDTTimeout = value; wdtChanged = true; } }
        public bool WDTEnabled { get
        {
            return wdtEnable == 0x01 ? true : false;
        }
            // Unlike WDTTimeout, the enable setter marks a change only when the staged flag
            // differs from the committed one.
            set { tmpWDTEnable = value ? (short)1 : (short)0; if (tmpWDTEnable != wdtEnable) wdtChanged = true; }
        }
        /// <summary>
        /// Commits staged watchdog values. Online they are kept only if SetWDTTimer succeeds,
        /// otherwise the change stays pending and the error code is returned; offline they are
        /// taken at once. Either way entry 11 is rebuilt from the committed values.
        /// </summary>
        public short UpdateWDTTimeoutStatus()
        {
            short ret = 0;
            if (wdtChanged)
            {
                CmdDebug cmdDebug = new CmdDebug("SetWDTTimeoutStatus");
                string WDTCmd1 = (string)writeList[11];
                if (!OffLineFlag)
                {
                    ret = DIOProtocol.SetWDTTimer(gIO, ref cmdDebug, tmpWDTTimeout, tmpWDTEnable);
                    if (ret == (int)ErrorCode.NoError)
                    {
                        wdtTimeout = tmpWDTTimeout;
                        wdtEnable = tmpWDTEnable;
                        wdtChanged = false;
                    }
                }
                else
                {
                    wdtTimeout = tmpWDTTimeout;
                    wdtEnable = tmpWDTEnable;
                    wdtChanged = false;
                }
                // Enable digit then timeout as two hex digits: enabled with 100 tenths gives
                // "7E316421F". A timeout above 255 yields more than two digits.
                writeList[11] = string.Format("7E3{0}{1:X2}21F", wdtEnable, wdtTimeout);
            }
            return ret;
        }
        /// <summary>
        /// Online, loads the device's watchdog timeout and enable flag into the committed fields on
        /// success without touching the staged ones; offline, commits the staged values and
        /// rebuilds entry 11 as UpdateWDTTimeoutStatus does.
        /// </summary>
        public void GetWDTConfig()
        {
            short ret = 0;
            short GetwdtTimeout = 0;
            short GetwdtEnable = 0;
            string config = string.Empty;
            CmdDebug cmdDebug = new CmdDebug("GetWDTConfig");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.GetWDTTimer(gIO, ref cmdDebug, ref GetwdtTimeout, ref GetwdtEnable);
                if (ret == (int)ErrorCode.NoError)
                {
                    // Drops the first character of the raw reply.
                    config = cmdDebug.rec.Substring(1);
                    wdtTimeout = GetwdtTimeout;
                    wdtEnable = GetwdtEnable;
                }
                else
                {
                }
            }
            else
            {
                wdtTimeout = tmpWDTTimeout;
                wdtEnable = tmpWDTEnable;
                wdtChanged = false;
                writeList[11] = string.Format("7E3{0}{1:X2}21F", wdtEnable, wdtTimeout);
            }
        }
        /// <summary>
        /// Returns the module's watchdog timeout flag as filled by GetWDTStatus; offline it stays
        /// false.
        /// </summary>
        public bool WDTStatus()
        {
            short ret = 0;
            bool wdtTimeOutFlag = false;
            string config = string.Empty;

            CmdDebug cmdDebug = new CmdDebug("GetWDTStatus");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.GetWDTStatus(gIO, ref cmdDebug, ref wdtTimeOutFlag);
                if (ret == (int)ErrorCode.NoError)
                {
                    config = cmdDebug.rec.Substring(1);
                }
                else
                {
                }
            }
            else
            {
            }
            return wdtTimeOutFlag;
        }
        public void ResetWDT()
        {
            short ret = 0;
            string config = string.Empty;
            CmdDebug cmdDebug = new CmdDebug("ResetWDT");
            if (!OffLineFlag)
            {
                ret = DIOProtocol.ResetWDT(gIO, ref cmdDebug);
                if (ret == (int)ErrorCode.NoError)
                {
                    config = cmdDebug.rec.Substring(1);
                }
                else
                {
                }
            }
            else
            {
            }
        }
        /// <summary>
        /// Only sent online and in native protocol; in any other case nothing is sent.
        /// </summary>
        public void HostOK()
        {
            short ret = 0;
            string config = string.Empty;
            CmdDebug cmdDebug = new CmdDebug("HostOK");
            if (!OffLineFlag)
            {
                if (useProtocol == (byte)global::LANNOTRA.CProtocol.Native)
                {
                    ret = DIOProtocol.HostOK(gIO, ref cmdDebug);
                }
            }
        }

        // Communication 
        public short UpdateModuleConfig()
        {
            bool isChanged = false;
            byte CTLRegStop = 0;
            CmdDebug cmdDebug;
            short ret = 0;
            short ret2 = 0;
            byte checkSum = 0;
            try
            {
                if (!OffLineFlag)
                {
                    if (useProtocol == (byte)global::LANNOTRA.CProtocol.Native)
                    {
                        // Both checksum flags are moved to bit 6 so they can be compared and sent
                        // in the module's byte layout.
                        byte useChk = (byte)(useChecksum << 6);
                        checkSum = (byte)(tmpChecksum << 6);
                        // Encodes parity and stop bits as the two-bit code placed above the baud
                        // index, the reverse of the decoding in GetConfig: two stop bits give 1,
                        // none 0, odd 3, even 2.
                        if (tmpStopBit == 2) CTLRegStop = 1;
                        else
                        {
                            switch (tmpParity)
                            {
                                case 0: // None
                                    CTLRegStop = 0;
                                    break;
                                case 1: // Odd
                                    CTLRegStop = 3;
                                    break;
                                case 2: // Even
                                    CTLRegStop = 2;
                                    break;
                            }
                        }
                        cmdDebug = new CmdDebug("SetModuleConfig");
                        // cmdType ends as 1 whenever baud, checksum or parity changed, even if an
                        // address change set it to 0 first.
                        if ((useChk != checkSum) || (tmpNetAddress != useNetAddress))
                        {
                            cmdDebug.cmdType = 0;
                            isChanged = true;
                        }
                        if ((tmpBaudrate != useBaudrate) || (tmpChecksum != useChecksum) || (tmpParity != useParity))
                        {
                            cmdDebug.cmdType = 1;
                            isChanged = true;
                        }
                        if (isChanged)
                        {
                            // Set Module Config
                            ret = Protocol.SetModuleConfig(gIO, ref cmdDebug, tmpNetAddress,
                                tmpTypeCode, (byte)(tmpBaudrate + (byte)(CTLRegStop << 6)), checkSum);
                            // A failed module-config command returns 13 and skips the protocol
                            // switch and writeList update.
                            if(ret != (int)ErrorCode.NoError){
                                return 13;
                            }
                            // Need to change net address
                            if (useNetAddress == 0)
                            {
                                string rec = string.Empty;
                                ret2 = Protocol.GetModuleName(gIO, ref rec);
                                if (ret2 != (int)ErrorCode.NoError)
                                {
                                    EventCenter.UpdateAddress(0x00);
                                    EventCenter.ConfigEvent(5,
                                        DateTime.Now + " :: " + cmdDebug.cmdName + "Cmd=" + cmdDebug.cmd 
                                        + "; Rec=" + cmdDebug.rec, "Error Code=" + ret2 + " (" + Var.ErrorCodeStr[ret2] + ")");
                                    return -1;
                                }
                                // Only the address and type code are copied into the committed
                                // fields here; useBaudrate, useChecksum and useParity keep their
                                // old values until GetConfig reads them again.
                                useNetAddress = tmpNetAddress;
                                useTypeCode = 0x40;
                            }
                            else
                            {
                                useNetAddress = tmpNetAddress;
                                useTypeCode = 0x40;
                            }
                        }
                        // Protocol is changed after the module config and committed only if the
                        // device accepts it.
                        if (tmpProtocol != useProtocol)
                        {
                            cmdDebug = new CmdDebug("SetModuleProtocol");
                            cmdDebug.cmdType = 1;
                            ret = Protocol.SetModuleProtocol(gIO, ref cmdDebug, tmpProtocol);
                            if (ret == (int)ErrorCode.NoError) useProtocol = tmpProtocol;
                        }
                    }
                    else
                    {
                        // Baud, parity and protocol go out together in one call whose result is
                        // not checked and whose values are not copied into the committed fields.
                        if ((tmpBaudrate != useBaudrate) || (tmpProtocol != useProtocol) || (tmpParity != useParity)) isChanged = true;
                        if (isChanged)
                        {
                            cmdDebug = new CmdDebug("SetCommunicationPara");
                            Protocol.SetCommunicationPara(gIO, ref cmdDebug, tmpBaudrate, tmpParity, tmpProtocol);
                        }
                        if (tmpNetAddress != useNetAddress)
                        {
                            // Set Modbus Address
                            cmdDebug = new CmdDebug("SetModbusAddress");
                            // The Modbus address is committed only when the device accepts it.
                            ret = Protocol.SetModbusAddress(gIO, ref cmdDebug, tmpNetAddress);
                            if (ret == (int)ErrorCode.NoError) useNetAddress = tmpNetAddress;
                        }
                    }
                }
                else
                {
                    // Offline, baud and address are committed directly; checksum, parity and
                    // protocol stay as before.
                    checkSum = (byte)(tmpChecksum << 6);
                    useBaudrate = tmpBaudrate;
                    useNetAddress = tmpNetAddress;
                    useTypeCode = 0x40;
                }
                // Entry 0 is rebuilt after every path that did not return early, using the
                // checksum byte computed above.
                if (gIO.slotLocate >= 0)
                {
                    writeList[0] = string.Format("25{0:X2}{1:X2}{2:X2}{3:X2}21F", gIO.slotLocate + 2, useTypeCode, useBaudrate, checkSum); // Module Config
                }
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UpdateModuleConfig");
            }
            // Reaching this line always returns NoError, including after an exception or failed
            // protocol or Modbus-address calls.
            return (int)ErrorCode.NoError;
        }

        // Module Property //
        public int Firmware { get { return Utility.ToFirmware(gIO.module.Firmware); } }
        public string ID { get { return gIO.module.ID; } }
        public short DOCh { get { return gIO.module.doCh; } }
        public short DICh { get { return gIO.module.diCh; } }
        public short CommunicationInterface { get { return gIO.useInterface; } }
        public short Comport { get { return gIO.usePort; } }
        public bool Debug
        {
            get
            {
                // Any positive debug level reads as true; writing stores 1 or 0.
                return gIO.ifDebug > 0 ? true : false;
            }
            set { gIO.ifDebug = (short)(value ? 1 : 0); }
        }
        // communication property
        public byte Parity { get { return useParity; } set { tmpParity = value; } }
        /// <summary>
        /// Reads the data bit count from the CIO, not from useDataBit.
        /// </summary>
        public byte DataBit { get { return (byte)gIO.useDataBit; } }
        public byte StopBit { get { return useStopBit; } set { tmpStopBit = value; } }
        public byte Address { get { return useNetAddress; } set { tmpNetAddress = value; } }
        public byte TypeCode { get { return useTypeCode; } }
        public byte BaudRate { get { return useBaudrate; } set { tmpBaudrate = value; } }
        /// <summary>
        /// True only when the committed flag equals 1; the setter stages 1 or 0.
        /// </summary>
        public bool Checksum
        {
            get
            {
                return useChecksum == 0x01 ? true : false;
            }
            set { tmpChecksum = (byte)(value ? 1 : 0); }
        }
        /// <summary>
        /// The setter stages tmpDelayTime, but the getter reads useDelayTime, which the delay-time
        /// methods above never update.
        /// </summary>
        public float ResponseDelayTime { get { return useDelayTime; } set { tmpDelayTime = value; } }
        /// <summary>
        /// Staged protocol is applied by UpdateModuleConfig: native mode uses SetModuleProtocol,
        /// other modes SetCommunicationPara.
        /// </summary>
        public byte CProtocol { get { return useProtocol; } set { tmpProtocol = value; } }
        public short SupportProtocol { get { return gIO.supportedProtocol; } }
        public short SlotLocate { get { return gIO.slotLocate; } }
    }
}
