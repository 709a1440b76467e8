/*
 * Wraps one analog-input module reached through a CIO object and keeps two copies of most
 * settings: "use" fields hold values read from or confirmed by the module, and "tmp" fields hold
 * pending values staged by the property setters. UpdateModuleConfig sends the staged values and
 * copies them into the "use" fields. When the object is online, methods call Protocol or
 * AIProtocol and update the cached value only when the call returns 0. When it is offline, they
 * read and write only the cached values, which the constructor seeds from Document.configArr.
 * Offline (and, for some calls, online) they also rebuild command strings in writeList, addressed
 * by fixed indexes. Call GetConfig before staging changes so that the "use" and "tmp" values start
 * out equal, and for the IDs "87013", "87015" and "87015P" call GetChannelStatus before ReadAI.
 */
using System;
using System.Collections.Generic;

namespace LANNOTRA
{
    public class Config_RTD
    {
        /// <summary>
        /// Filled in the constructor from the executing assembly's name and version and from
        /// Protocol.GetVersion.
        /// </summary>
        public string assemName = String.Empty;
        public string assemVer = String.Empty;
        public string protoVer = String.Empty;
        private const int MODULE_PROTOCOL = 3;
        private const int MODULE_CONFIG = 0;
        private const int CHANNEL_ENABLE_STATUS = 1;
        private const int MODBUS_ADDRESS = 7;

        private const int GETMODULE_PROTOCOL = 3;
        private const int GETMODULE_CONFIG = 0;
        private const int GETCHANNEL_ENABLE_STATUS = 1;

        /// <summary>
        /// Connection and module description shared by every method; ID, channel count, slot and
        /// port all come from here.
        /// </summary>
        private CIO gIO;
        /// <summary>
        /// Saved configuration for this slot, replaced in the constructor only when
        /// Document.configArr holds an entry whose ConfigID matches the module ID.
        /// </summary>
        private AutoConfigStruct offlineConfig = new AutoConfigStruct();
        /// <summary>
        /// Committed values; the public getters return these, and methods that talk to the module
        /// update them only when a call reports success.
        /// </summary>
        private byte useNetAddress = 1;
        private byte useTypeCode = 0x20;
        private byte useBaudrate = 0x0A;
        private byte useChecksum = 0x00;
        private byte useDataFormat = 0x00;
        private byte useInputFilter = 0x00;
        private byte useProtocol = 0;
        private bool parityChanged = false;
        private byte useParity = 0;
        private byte useDataBit = 8;
        private byte useStopBit = 1;
        private float useDelayTime = 0.0F;
        private byte[] useChTypeCode;
        private float[] useChTempOffset;
        /// <summary>
        /// Per-channel arrays are sized to module.aiCh in the constructor; any chIndex passed to
        /// the channel methods must fall in 0..aiCh-1, or array access throws
        /// IndexOutOfRangeException.
        /// </summary>
        private byte supportedProtocol = 0;

        /// <summary>
        /// Staged values written by the property setters and by GetConfig; UpdateModuleConfig
        /// compares them with the matching "use" fields to decide which commands to send.
        /// </summary>
        private byte tmpNetAddress = 1;
        private byte tmpBaudrate = 0x0A;
        private byte tmpChecksum = 0x00;
        private byte tmpProtocol = 0;
        private byte tmpParity = 0;
        private byte tmpDataBit = 8;
        private byte tmpStopBit = 1;
        private float tmpDelayTime = 0.0F;

        private byte tmpTypeCode = 0x20;
        private byte tmpDataFormat = 0x00;
        private byte tmpInputFilter = 0x00;
        private byte[] tmpChTypeCode;
        private float[] tmpChTempOffset;
        /// <summary>
        /// One byte per channel; ReadAI queries a channel only when its byte is 0x01. It is filled
        /// by GetChannelStatus, or set to all 0x01 by the constructor for IDs other than "87013",
        /// "87015" and "87015P".
        /// </summary>
        private byte[] chEnableBit;

        /// <summary>
        /// Chooses between talking to the module and working only on cached values plus writeList;
        /// fixed at construction.
        /// </summary>
        private bool OffLineFlag = false;

        /// <summary>
        /// Bit mask of enabled channels, one bit per channel, written as two hex digits into
        /// writeList[1].
        /// </summary>
        private uint useChannelStatus = 0x0;
        private uint tmpChannelStatus = 0x0;

        /// <summary>
        /// configList and descrList grow in step: each name added to configList is followed by its
        /// description in descrList, so equal indexes pair up.
        /// </summary>
        private System.Collections.ArrayList configList = new System.Collections.ArrayList();
        private System.Collections.ArrayList descrList = new System.Collections.ArrayList();
        /// <summary>
        /// Command strings kept for the offline document; index 0 is module communication, 1 is
        /// channel status, 2 to 8 are channel type codes and 9 to 15 are temperature offsets,
        /// matching the order the constructor adds them for the "87015" IDs.
        /// </summary>
        private System.Collections.ArrayList writeList = new System.Collections.ArrayList();
        private System.Collections.ArrayList typeCodeList = new System.Collections.ArrayList();

        /// <summary>
        /// Copies the connection values from io, sizes the per-channel arrays, seeds the cached
        /// settings when offline, and fills writeList by module ID. Any exception, such as a
        /// ConfigCmd string that is too short, is reported through EventCenter.Raise, and the
        /// fields not yet set keep their initializer values.
        /// </summary>
        public Config_RTD(CIO io, bool ifOffline)
        {
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName mAssemblyName = executingAssembly.GetName();
            assemName = mAssemblyName.Name;
            assemVer = mAssemblyName.Version.ToString();
            protoVer = Protocol.GetVersion();
            try
            {
                // The byte casts keep only the low 8 bits of each io value.
                useProtocol = (byte)io.useProtocol;
                tmpProtocol = useProtocol;
                useNetAddress = (byte)io.netAddress;
                tmpNetAddress = useNetAddress;
                useBaudrate = (byte)io.useBaudrate;
                useParity = (byte)io.useParity;
                useDataBit = (byte)io.useDataBit;
                useStopBit = (byte)io.useStopBit;
                gIO = io;

                OffLineFlag = ifOffline;
                string moduleID = io.module.ID;

                useChTypeCode = new byte[io.module.aiCh];
                tmpChTypeCode = new byte[io.module.aiCh];
                useChTempOffset = new float[io.module.aiCh];
                tmpChTempOffset = new float[io.module.aiCh];
                chEnableBit = new byte[io.module.aiCh];

                if (OffLineFlag)
                {
                    // A saved entry is reused only when it exists and belongs to the same module
                    // ID; otherwise the defaults in the else branch apply.
                    if ((Document.configArr[gIO.slotLocate] != null) && (Document.configArr[gIO.slotLocate].ConfigID == gIO.module.ID))
                    { // Doc Exists
                        offlineConfig = Document.configArr[gIO.slotLocate];
                        // Fixed character positions inside the saved command strings are parsed as
                        // two-digit hex; a string shorter than the position throws and ends the
                        // constructor through the catch.
                        useTypeCode = Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(4, 2), 16);
                        tmpTypeCode = useTypeCode;
                        // The config byte packs three fields: bit 7 is the input filter, bit 6 is
                        // the checksum and bits 0-1 are the data format. For example, 0xC2 gives
                        // filter 1, checksum 1 and format 2.
                        byte cfgData = Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(8, 2), 16);
                        useChecksum = (byte)((cfgData & 0x40) >> 6);
                        tmpChecksum = useChecksum;
                        useDataFormat = (byte)(cfgData & 0x3);
                        tmpDataFormat = useDataFormat;
                        useInputFilter = (byte)((cfgData & 0x80) >> 7);
                        tmpInputFilter = useInputFilter;
                        useChannelStatus = Convert.ToUInt32(offlineConfig.ConfigCmd[1].Substring(3, 2), 16);
                        tmpChannelStatus = useChannelStatus;

                        // Any ID containing "15" passes, which also covers "15P"; only these
                        // modules have per-channel type codes and offsets.
                        if ((moduleID.IndexOf("15P") >= 0) || (moduleID.IndexOf("15") >= 0))
                        {
                            for (int i = 0; i < gIO.module.aiCh; i++)
                            {
                                // Saved entries 12+i hold the type codes and 20+i hold the
                                // offsets. An offset stored as hex "0F" reads back as 15 / 10.0 =
                                // 1.5; because it is parsed as a byte, restored offsets lie
                                // between 0 and 25.5.
                                string typeInfo = offlineConfig.ConfigCmd[12 + i];
                                useChTypeCode[i] = Convert.ToByte(typeInfo.Substring(6, 2), 16);
                                tmpChTypeCode[i] = useChTypeCode[i];
                                string offsetInfo = offlineConfig.ConfigCmd[20 + i];
                                useChTempOffset[i] = Convert.ToByte(offsetInfo.Substring(7, 2), 16) / 10.0f;
                                tmpChTempOffset[i] = useChTempOffset[i];
                            }
                        }
                    }
                    else
                    { // Doc does not exists
                        // Without a saved entry, checksum, data format and input filter all come
                        // out 0 from an all-clear config byte.
                        byte cfgData = 0x00;
                        useChecksum = (byte)((cfgData & 0x40) >> 6);
                        tmpChecksum = useChecksum;
                        useDataFormat = (byte)(cfgData & 0x3);
                        tmpDataFormat = useDataFormat;
                        useInputFilter = (byte)((cfgData & 0x80) >> 7);
                        tmpInputFilter = useInputFilter;
                        // The default enables all channels for 8- or 4-channel modules; other
                        // channel counts keep the mask at 0.
                        if (gIO.module.aiCh == 8) useChannelStatus = 0xFF;
                        else if (gIO.module.aiCh == 4) useChannelStatus = 0x0F;
                        tmpChannelStatus = useChannelStatus;

                        if ((moduleID.IndexOf("15P") >= 0) || (moduleID.IndexOf("15") >= 0))
                        {
                            // "15" modules default to module type code 0x00 with every channel at
                            // type code 0x05 and a zero offset; other modules use 0x20.
                            useTypeCode = 0x00;
                            tmpTypeCode = useTypeCode;
                            for (int i = 0; i < gIO.module.aiCh; i++)
                            {
                                useChTypeCode[i] = 0x05;
                                tmpChTypeCode[i] = useChTypeCode[i];
                            }
                            for (int i = 0; i < gIO.module.aiCh; i++)
                            {
                                useChTempOffset[i] = 0.0f;
                                tmpChTempOffset[i] = useChTempOffset[i];
                            }
                        }
                        else
                        {
                            useTypeCode = 0x20;
                            tmpTypeCode = useTypeCode;
                        }
                    }
                }
                //initial offline doc
                if (moduleID == "87013")
                {
                    // For this ID writeList holds only indexes 0 and 1, the module communication
                    // and channel status entries.
                    writeList.Add("2501200A0021F"); // module communication
                    writeList.Add("2450F21F"); // channel status 

                }
                else if ((moduleID == "87015")||(moduleID == "87015P"))
                {
                    writeList.Add("2501000A0021F"); // module communication
                    writeList.Add("2457F21F"); // channel status 
                    // Seven type-code entries at indexes 2-8 and seven offset entries at indexes
                    // 9-15 follow, so channel n's entries sit at 2+n and 9+n, as SetChTypeCode and
                    // SetChTempOffset expect.
                    writeList.Add("247C0R2021F"); // ch0 type code -> PT100
                    writeList.Add("247C1R2021F");
                    writeList.Add("247C2R2021F");
                    writeList.Add("247C3R2021F");
                    writeList.Add("247C4R2021F");
                    writeList.Add("247C5R2021F");
                    writeList.Add("247C6R2021F");
                    writeList.Add("40A2C0T0021F"); // ch0 temp offset ->0
                    writeList.Add("40A2C1T0021F");
                    writeList.Add("40A2C2T0021F");
                    writeList.Add("40A2C3T0021F");
                    writeList.Add("40A2C4T0021F");
                    writeList.Add("40A2C5T0021F");
                    writeList.Add("40A2C6T0021F");
                }
                else
                {
                    // For all other IDs every channel is marked readable, so ReadAI works without
                    // a prior GetChannelStatus; for the three IDs above, chEnableBit stays all
                    // zero until GetChannelStatus fills it.
                    for (int i = 0; i < io.module.aiCh; i++)
                        chEnableBit[i] = 0x01;
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Init Lib Failed");
            }
        }
        /// <summary>
        /// Goes to the module whatever the offline flag is and returns Protocol's result unchanged;
        /// no cached field is touched.
        /// </summary>
        public short SetDelayTime(short delayT)
        {
            short retValue = (short)-1;
            CmdDebug mCommandDebug = new CmdDebug("SetDelayTime");
            retValue = Protocol.SetResponseDelayTime(gIO, ref mCommandDebug, (short)delayT);
            return retValue;
        }
        public short GetDelayTime(ref short delayT)
        {
            short retValue = (short)-1;
            CmdDebug mCommandDebug = new CmdDebug("GetDelayTime");
            retValue = Protocol.GetResponseDelayTime(gIO, ref mCommandDebug, ref delayT);
            return retValue;
        }
        /// <summary>
        /// Online, the mask is cached only when Protocol reports 0; offline, it is cached directly
        /// and 0 is returned.
        /// </summary>
        public short SetChannelStatus(uint channelStatus)
        {
            short retValue = 0;
            CmdDebug mCommandDebug = new CmdDebug("SetChannelStatus");
            if (!OffLineFlag)
            {
                retValue = Protocol.SetChannelStatus(gIO, ref mCommandDebug, channelStatus);
                if (retValue == 0)
                    useChannelStatus = channelStatus;
            }
            else
                useChannelStatus = channelStatus;

            // Rewrites the channel-status command from the cached mask; a mask of 0x7F gives "245"
            // + "7F" + "21F" = "2457F21F".
            if ((gIO.slotLocate >= 0) && (OffLineFlag))
                writeList[1] = string.Format("245{0:X2}21F", useChannelStatus);
            
            return retValue;
        }
        /// <summary>
        /// Returns the mask through channelStatus, from the module when online or from the cache
        /// when offline, and expands it into bitArr and chEnableBit.
        /// </summary>
        public short GetChannelStatus(ref uint channelStatus, byte[] bitArr)
        {
            short retValue = 0;
            CmdDebug mCommandDebug = new CmdDebug("GetChannelStatus");
            try
            {
                if (!OffLineFlag)
                {
                    retValue = Protocol.GetChannelStatus(gIO, ref mCommandDebug, ref channelStatus);
                    if (retValue == 0)
                        useChannelStatus = channelStatus;
                }
                else
                    channelStatus = useChannelStatus;

                if ((gIO.slotLocate >= 0) && (OffLineFlag))
                    writeList[1] = string.Format("245{0:X2}21F", useChannelStatus);


                // Protocol.toBinary gets the mask, the channel count and bitArr; bitArr is then
                // copied into chEnableBit, which ReadAI checks per channel.
                Protocol.toBinary(channelStatus, gIO.module.aiCh, bitArr);
                // Array.CopyTo throws if bitArr is longer than the channel count; the catch below
                // reports it and retValue is still returned.
                bitArr.CopyTo(chEnableBit, 0);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChannelStatus");
            }
            return retValue;
        }
        /// <summary>
        /// The module takes the offset in tenths as a short, so the float is scaled by 10 and
        /// truncated toward zero: 1.25 becomes 12.5 and then 12.
        /// </summary>
        public short SetChTempOffset(short chIndex, float tempOffset)
        {
            short retValue = 0;
            CmdDebug mCommandDebug = new CmdDebug("SetChTempOffset");

            string moduleID = gIO.module.ID;

            float tmpVal;
           
            if (!OffLineFlag)
            {
                tmpVal = tempOffset * 10;
                retValue = AIProtocol.SetTemperatureOffset(gIO, ref mCommandDebug, chIndex, (short)tmpVal);
                if (retValue == 0)
                    useChTempOffset[chIndex] = tempOffset;
            }
            else
                useChTempOffset[chIndex] = tempOffset;

            // Channel n's offset entry sits at 9+n. Channel 2 with offset 1.5 gives "40A2C" + "2"
            // + "T" + "0F" + "21F".
            if ((gIO.slotLocate >= 0) && (OffLineFlag))
                writeList[9 + chIndex] = string.Format("40A2C{0:X1}T{1:X2}21F", chIndex, (short)(tempOffset*10));

            return retValue;
        }
        /// <summary>
        /// Online, reads the offset from the module and caches it on success; offline, returns the
        /// cached offset. Either way the offline document entry is rewritten from the returned
        /// value.
        /// </summary>
        public short GetChTempOffset(short chIndex, ref float tempOffset)
        {
            short retValue = 0;
            string moduleID = gIO.module.ID;
            CmdDebug mCommandDebug = new CmdDebug("GetChTempOffset");
            try
            {
                if (!OffLineFlag)
                {
                    retValue = AIProtocol.GetTemperatureOffset(gIO, ref mCommandDebug, chIndex, ref tempOffset);
                    if (retValue == 0)
                        useChTempOffset[chIndex] = tempOffset;
                }
                else
                    tempOffset = useChTempOffset[chIndex];

                if ((gIO.slotLocate >= 0) && (OffLineFlag))
                    writeList[9 + chIndex] = string.Format("40A2C{0:X1}T{1:X2}21F", chIndex, (short)(tempOffset * 10));

            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChTempOffset");
            }
            return retValue;
        }
        /// <summary>
        /// Returns -1 without any action for IDs not containing "15". Otherwise it caches the code
        /// on success online, or directly offline.
        /// </summary>
        public short SetChTypeCode(short chIndex, byte typeCode)
        {
            short retValue = -1;
            string moduleID = gIO.module.ID;
            if ((moduleID.IndexOf("15") >= 0) || (moduleID.IndexOf("15P") >= 0))
            {
                var mCommandDebug = new CmdDebug("SetChTypeCode_" + chIndex.ToString());
                if (!OffLineFlag)
                {
                    retValue = Protocol.SetChTypeCode(gIO, ref mCommandDebug, chIndex, typeCode);
                    if (retValue == 0)
                        useChTypeCode[chIndex] = typeCode;
                }
                else
                    useChTypeCode[chIndex] = typeCode;

                // Channel n's type-code entry sits at 2+n. Channel 0 with code 0x20 gives
                // "247C0R2021F", the same as the seeded default.
                if ((gIO.slotLocate >= 0) && (OffLineFlag))
                    writeList[2 + chIndex] = string.Format("247C{0:X1}R{1:X2}21F", chIndex, typeCode);
            }
            return retValue;
        }
        /// <summary>
        /// For IDs without "15", typeCode is left as passed in and -1 is returned. For "15" IDs it
        /// comes from the module (cached on success) or from the cache.
        /// </summary>
        public short GetChTypeCode(short chIndex, ref byte typeCode)
        {
            short retValue = -1;
            string moduleID = gIO.module.ID;
            try
            {
                if ((moduleID.IndexOf("15") >= 0) || (moduleID.IndexOf("15P") >= 0))
                {
                    var mCommandDebug = new CmdDebug("GetChTypeCode_" + chIndex.ToString());
                    if (!OffLineFlag)
                    {
                        retValue = Protocol.GetChTypeCode(gIO, ref mCommandDebug, chIndex, ref typeCode);
                        if (retValue == 0)
                            useChTypeCode[chIndex] = typeCode;
                    }
                    else
                        typeCode = useChTypeCode[chIndex];
                }
                if ((gIO.slotLocate >= 0) && (OffLineFlag))
                    writeList[2 + chIndex] = string.Format("247C{0:X1}R{1:X2}21F", chIndex, typeCode);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetChTypeCode");
            }
            return retValue;
        }

        /// <summary>
        /// Reads one channel using the cached data format and that channel's cached type code.
        /// Channels whose chEnableBit is not 0x01, and every channel when offline, return 0 with
        /// both outputs zeroed.
        /// </summary>
        public short ReadAI(short chIndex, ref float aiFVal, ref short aiHVal)
        {
            short retValue = 0;
            var mCommandDebug = new CmdDebug("ReadAI_" + chIndex.ToString());
            if (!OffLineFlag)
            {
                if (chEnableBit[chIndex] == 0x01)
                    retValue = AIProtocol.ReadAI(gIO, ref mCommandDebug, chIndex, useDataFormat, useChTypeCode[chIndex], ref aiFVal, ref aiHVal);
                else
                {
                    retValue = 0;
                    aiFVal = 0.0F;
                    aiHVal = 0;
                }
            }
            else
            {
                aiHVal = 0;
                aiFVal = 0.0F;
            }
            return retValue;
        }
        /// <summary>
        /// Like the other LED and sample methods below, this only calls AIProtocol when online;
        /// offline it returns 0 and leaves any ref arguments unchanged.
        /// </summary>
        public short SetLEDMode(short mode, short ledFormat)
        {
            short retValue = 0;
            var mCommandDebug = new CmdDebug("SetLEDMode");
            if (!OffLineFlag)
            {
                retValue = AIProtocol.SetLEDMode(gIO, ref mCommandDebug, mode, ledFormat);
            }
            return retValue;
        }
        public short GetLEDMode(ref short mode, ref short ledFormat)
        {
            short retValue = 0;
            var mCommandDebug = new CmdDebug("GetLEDMode");
            if (!OffLineFlag)
            {
                retValue = AIProtocol.GetLEDMode(gIO, ref mCommandDebug, ref mode, ref ledFormat);
            }
            return retValue;
        }
        public short SetLEDData(string data)
        {
            short retValue = 0;
            var mCommandDebug = new CmdDebug("SetLEDData");
            if (!OffLineFlag)
            {
                retValue = AIProtocol.SetLEDData(gIO, ref mCommandDebug, data);
            }
            return retValue;
        }
        public short GetSampleConfig(ref short sampleIndex)
        {
            short retValue = 0;
            var mCommandDebug = new CmdDebug("GetSampleConfig");
            if (!OffLineFlag)
            {
                retValue = AIProtocol.GetSampleConfig_AI(gIO, ref mCommandDebug, ref sampleIndex);
            }
            return retValue;
        }
        public short SetSampleConfig(short sampleIndex)
        {
            short retValue = 0;
            var mCommandDebug = new CmdDebug("SetSampleConfig");
            if (!OffLineFlag)
            {
                retValue = AIProtocol.SetSampleConfig_AI(gIO, ref mCommandDebug, sampleIndex);
            }
            return retValue;
        }
        /// <summary>
        /// Appends name/description pairs for the module's current settings to configList and
        /// descrList. Nothing clears the lists, so each call adds another full set.
        /// </summary>
        public void UpdateAutoConfigCmd()
        {
            try
            {
                configList.Add("ID"); descrList.Add(gIO.module.ID);
                configList.Add("Firmware"); descrList.Add(gIO.module.Firmware);
                configList.Add("MODULE_COMMUNICATION");
                byte cfgData = (byte)(((byte)(tmpDataFormat)) + (((byte)(tmpChecksum)) << 6) + (((byte)(tmpInputFilter)) << 7));
                // Address, baud rate and checksum are taken from gIO, not from the cached fields,
                // and each code is used as an index into a Var lookup table. A code beyond a
                // table's length throws and is reported by the catch.
                descrList.Add(String.Format("Address({0:X2}) Baudrate({1}) Checksum({2})", gIO.netAddress, Var.BaudRateSelection[gIO.useBaudrate], (string)Var.checksumStr[(byte)gIO.useChecksum]));
                configList.Add("MODULE_CONFIG"); descrList.Add(String.Format("TypeCode({0:02X}) InputFilter({1})", Var.gsRangeCode[(byte)useTypeCode], (string)Var.filterStr[(byte)useInputFilter]));
                configList.Add("CHANNEL_ENABLE_STATUS"); descrList.Add(string.Format("{0:X}h", useChannelStatus));
                string moduleID = gIO.module.ID;
                // Adds two entries per channel for "15" modules: the range text looked up from the
                // channel's type code and the offset as a float string.
                if ((moduleID.IndexOf("15P") >= 0) || (moduleID.IndexOf("15") >= 0))
                {
                    for (int i = 0; i < gIO.module.aiCh; i++)
                    {
                        configList.Add("CH" + string.Format("{0:X1}", i) + "_INPUT_RANGE"); descrList.Add((string)Var.gsRangeCode[(byte)useChTypeCode[i]]);
                        configList.Add("CH" + string.Format("{0:X1}", i) + "_TEMPERATURE_OFFSET"); descrList.Add(useChTempOffset[i].ToString());
                    }
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UpdateAutoConfigCmd");
            }
        }
        /// <summary>
        /// Online, it reads the current configuration into the cached fields, with separate paths
        /// for ASCII (useProtocol 0) and any other protocol value. Offline, it only rebuilds
        /// writeList[0] from the staged values.
        /// </summary>
        public void GetConfig()// basic
        {
            short retValue = 0;
            byte patCmd = 0x00;
            byte cfgData = 0x00;
            byte chData = 0x00;
            string moduleFW = String.Empty;
            try
            {
                CmdDebug mCommandDebug;

                if (!OffLineFlag)
                {
                    if (useProtocol == 0)  // ASCII mode
                    {
                        mCommandDebug = new CmdDebug("GetModuleConfig");
                        // On success, patCmd is the type code, cfgData carries the baud code and
                        // framing, and chData carries the checksum, format and filter bits.
                        retValue = Protocol.GetModuleConfig(gIO, ref mCommandDebug, ref patCmd, ref cfgData, ref chData);
                        if (retValue == 0)
                        {
                            byte comPara = 0x00;
                            useTypeCode = patCmd;
                            // The low six bits are the baud code and the top two bits select the
                            // framing. For example, cfgData 0x8A gives baud 0x0A and framing code
                            // 2, which is parity 2 with 1 stop bit.
                            useBaudrate = (byte)(cfgData & 0x3f);
                            comPara = (byte)((cfgData & 0xc0) >> 6);
                            //13 = 03; 8: 0; 7:2; 6:1
                            switch (comPara)
                            {
                                case 0x00:
                                    useParity = 0; tmpParity = 0; useStopBit = 1; tmpStopBit = 1;
                                    break;
                                case 0x01:
                                    useParity = 0; tmpParity = 0; useStopBit = 2; tmpStopBit = 2;
                                    break;
                                case 0x02:
                                    useParity = 2; tmpParity = 2; useStopBit = 1; tmpStopBit = 1;
                                    break;
                                case 0x03:
                                    useParity = 1; tmpParity = 1; useStopBit = 1; tmpStopBit = 1;
                                    break;
                            }
                            // Type code and baud rate are copied into both "use" and "tmp".
                            // Checksum, data format and input filter are decoded from chData into
                            // the "tmp" fields only.
                            tmpTypeCode = patCmd;
                            tmpBaudrate = useBaudrate;
                            tmpChecksum = (byte)((chData & 0x40) >> 6);
                            tmpDataFormat = (byte)(chData & 0x3);
                            tmpInputFilter = (byte)((chData & 0x80) >> 7);
                        }
                    }
                    else
                    {
                        //use modbus mode
                        if (Firmware >= 45570)
                        {
                            byte dataFormat = 0;
                            mCommandDebug = new CmdDebug("GetModbusDataFormat");
                            // The return value is not checked. A reported 0 maps to data format 2
                            // and anything else maps to format 0.
                            Protocol.GetModbusDataFormat(gIO, ref mCommandDebug, ref dataFormat);
                            if (dataFormat == 0)
                            {
                                useDataFormat = 2;
                                tmpDataFormat = useDataFormat;
                            }
                            else
                            {
                                useDataFormat = 0;
                                tmpDataFormat = useDataFormat;
                            }
                        }
                        if (Firmware >= 45312)
                        {
                            byte tmpdata = 0x00;
                            mCommandDebug = new CmdDebug("GetModuleFF");
                            // Both the committed and staged input filter end up equal to the value
                            // the module reports.
                            Protocol.GetModuleFF(gIO, ref mCommandDebug, ref useInputFilter, ref tmpdata);
                            tmpInputFilter = useInputFilter;
                        }
                    }
                }
                else
                {//offline configuration
                    //2561500A0021F
                    chData = (byte)(tmpDataFormat + (tmpChecksum << 6) + (tmpInputFilter << 7));
                    if ((gIO.slotLocate >= 0) && (OffLineFlag))
                        writeList[0] = string.Format("25{0:X2}{1:X2}0A{2:X2}21F", gIO.slotLocate + 2, useTypeCode, chData);
                }
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at GetConfig");
            }
        }
        /// <summary>
        /// Sends the staged settings that differ from the committed ones, then commits them.
        /// Offline, it commits the address, type code, format and filter directly. Finally, when
        /// slotLocate is not negative, it rewrites writeList[0]. It returns 13 if SetModuleConfig
        /// fails, -1 if the address-0 check fails, and 0 on every other path, including a caught
        /// exception.
        /// </summary>
        public short UpdateModuleConfig()//basic
        {
            bool flag = false;
            CmdDebug mCommandDebug;
            byte wParity = 0x00;
            short retValue = 0x00;
            short retWriteflash = 0x00;
            byte usecfgData = 0x00;
            byte tmpcfgData = 0x00;
            try
            {
                if (!OffLineFlag)
                {
                    if (useProtocol == 0)
                    {
                        mCommandDebug = new CmdDebug("SetModuleConfig");
                        // Packing example: format 2, checksum 1 and filter 0 give 2 + (1 << 6) =
                        // 0x42.
                        usecfgData = (byte)(((byte)(useDataFormat)) + (((byte)(useChecksum)) << 6) + (((byte)(useInputFilter)) << 7));
                        tmpcfgData = (byte)(((byte)(tmpDataFormat)) + (((byte)(tmpChecksum)) << 6) + (((byte)(tmpInputFilter)) << 7));
                        // byte 8->2, 7->1, 6->0, 13->3
                        if (tmpStopBit == 2)
                            wParity = 0x01;
                        else
                        {
                            switch (tmpParity)
                            {
                                case 0:
                                    wParity = 0x00;
                                    break;
                                case 1:
                                    wParity = 0x03;
                                    break;
                                case 2:
                                    wParity = 0x02;
                                    break;
                            }
                        }
                        // cmdType 0 is used when only the address, type code or config byte
                        // changed; if baud rate, checksum or parity also changed, the next test
                        // overrides it with 1.
                        if ((usecfgData != tmpcfgData) || (tmpNetAddress != useNetAddress) || (tmpTypeCode != useTypeCode))
                        {
                            mCommandDebug.cmdType = 0x00;
                            flag = true;
                        }
                        if ((tmpBaudrate != useBaudrate) || (tmpChecksum != useChecksum) || (tmpParity != useParity))
                        {
                            mCommandDebug.cmdType = 0x01;
                            flag = true;
                        }

                        if (flag == true)
                        {
                            // Baud code and framing share one byte: baud 0x0A with parity 1 gives
                            // 0x0A + (3 << 6) = 0xCA.
                            retValue = Protocol.SetModuleConfig(gIO, ref mCommandDebug, tmpNetAddress, tmpTypeCode, (byte)(tmpBaudrate + (wParity << 6)), tmpcfgData);
                            if (retValue != 0)
                                return 13;
                            // At address 0, the module is probed with GetModuleName after the
                            // change. On failure, the address is reported as 0 through
                            // EventCenter, a config event carrying the last command and the error
                            // text is raised, and -1 is returned before anything is committed.
                            if (useNetAddress == 0)
                            {
                                string moduleName = string.Empty;
                                retWriteflash = Protocol.GetModuleName(gIO, ref moduleName);
                                if (retWriteflash == 0)
                                {
                                }
                                else
                                {
                                    EventCenter.UpdateAddress(0x00);
                                    EventCenter.ConfigEvent(5, DateTime.Now + " :: " + mCommandDebug.cmdName + "Cmd=" + mCommandDebug.cmd + "; Rec=" + mCommandDebug.rec, "Error Code=" + retWriteflash + " (" + Var.ErrorCodeStr[retWriteflash] + ")");
                                    return -1;
                                }
                                // Only address, type code, data format and input filter are
                                // committed here; useBaudrate, useChecksum, useParity and
                                // useStopBit keep their earlier values.
                                useNetAddress = tmpNetAddress;
                                useTypeCode = tmpTypeCode;
                                useDataFormat = tmpDataFormat;
                                useInputFilter = tmpInputFilter;
                            }
                            else
                            {
                                useNetAddress = tmpNetAddress;
                                useTypeCode = tmpTypeCode;
                                useDataFormat = tmpDataFormat;
                                useInputFilter = tmpInputFilter;
                            }
                        }
                        // The protocol is switched in a separate command and committed only on
                        // success.
                        if (tmpProtocol != useProtocol)
                        {
                            mCommandDebug = new CmdDebug("SetModuleProtocol");
                            mCommandDebug.cmdType = 0x01;
                            retWriteflash = Protocol.SetModuleProtocol(gIO, ref mCommandDebug, tmpProtocol);
                            if (retWriteflash == 0)
                                useProtocol = tmpProtocol;
                        }
                    }
                    else
                    {
                        // Non-ASCII path: baud rate, parity and protocol go together in one
                        // SetCommunicationPara call whose result is not checked and commits
                        // nothing.
                        if ((tmpBaudrate != useBaudrate) || (tmpProtocol != useProtocol) || (tmpParity != useParity))
                            flag = true;
                        if (flag == true)
                        {
                            mCommandDebug = new CmdDebug("SetCommunicationPara");
                            Protocol.SetCommunicationPara(gIO, ref mCommandDebug, tmpBaudrate, tmpParity, tmpProtocol);

                        }
                        if (tmpNetAddress != useNetAddress)
                        {
                            mCommandDebug = new CmdDebug("SetModbusAddress");
                            // Of the calls in this branch, only the address change updates a
                            // committed field, and only on success.
                            retValue = Protocol.SetModbusAddress(gIO, ref mCommandDebug, tmpNetAddress);
                            if (retValue == 0)
                                useNetAddress = tmpNetAddress;
                        }
                        if (tmpInputFilter != useInputFilter)
                        {
                            mCommandDebug = new CmdDebug("SetModuleFF");
                            // The filter is sent in bit 7 of the byte, so filter 1 is sent as
                            // 0x80.
                            tmpcfgData = (byte)(tmpInputFilter << 7);
                            Protocol.SetModuleFF(gIO, ref mCommandDebug, tmpcfgData);
                        }
                        if (tmpDataFormat != useDataFormat)
                        {
                            mCommandDebug = new CmdDebug("SetModbusDataFormat");
                            Protocol.SetModbusDataFormat(gIO, ref mCommandDebug, tmpDataFormat);
                        }
                    }
                }
                else
                {   //offline configuration
                    // Offline, the four staged fields are committed without contacting the module,
                    // and tmpcfgData feeds the writeList[0] string below.
                    tmpcfgData = (byte)(((byte)(tmpDataFormat)) + (((byte)(tmpChecksum)) << 6) + (((byte)(tmpInputFilter)) << 7));
                    useNetAddress = tmpNetAddress;
                    useTypeCode = tmpTypeCode;
                    useDataFormat = tmpDataFormat;
                    useInputFilter = tmpInputFilter;
                }
                // Rebuilt online as well as offline. It uses the committed type code and baud rate
                // with the last packed config byte, for example slot 0, 0x20, 0x0A, 0x42 giving
                // "2502200A4221F".
                if ((gIO.slotLocate >= 0))
                    writeList[0] = string.Format("25{0:X2}{1:X2}{2:X2}{3:X2}21F", gIO.slotLocate + 2, useTypeCode, useBaudrate, tmpcfgData);
            }
            catch (System.Exception ex)
            {
                EventCenter.Raise(ex.Message, "Exception at UpdateModuleConfig");
            }
            return 0;
        }
        /// <summary>
        /// Converts the module's firmware text through Utility.ToFirmware into the integer that
        /// GetConfig compares against its thresholds.
        /// </summary>
        public int Firmware
        {
            get
            {
                return Utility.ToFirmware(gIO.module.Firmware);
            }
        }
        public string ID
        {
            get
            {
                return gIO.module.ID;
            }
        }
        public short AICh
        {
            get
            {
                return gIO.module.aiCh;
            }
        }
        public short CommunicationInterface
        {
            get
            {
                return gIO.useInterface;
            }
        }
        public short Comport
        {
            get
            {
                return gIO.usePort;
            }
        }
        public short SupportProtocol
        {
            get
            {
                return gIO.supportedProtocol;
            }
        }
        /// <summary>
        /// The getter returns the committed value and the setter stages the pending one, so a read
        /// after a write shows the old value until something commits it; of the properties below,
        /// only Address, TypeCode, DataFormat, InputFilter and CProtocol are committed by
        /// UpdateModuleConfig.
        /// </summary>
        public byte Parity
        {
            get
            {
                return useParity;
            }
            set
            {
                tmpParity = value;
            }
        }
        /// <summary>
        /// Read straight from gIO rather than from useDataBit, and has no setter.
        /// </summary>
        public byte DataBit
        {
            get
            {
                return (byte)gIO.useDataBit;
            }
        }
        public byte StopBit
        {
            get
            {
                return useStopBit;
            }
            set
            {
                tmpStopBit = value;
            }
        }
        public byte Address
        {
            get
            {
                return useNetAddress;
            }
            set
            {
                tmpNetAddress = value;
            }
        }
        public byte TypeCode
        {
            get
            {
                return useTypeCode;
            }
            set
            {
                tmpTypeCode = value;
            }
        }
        public byte BaudRate
        {
            get
            {
                return useBaudrate;
            }
            set
            {
                tmpBaudrate = value;
            }
        }
        /// <summary>
        /// Maps the 0/1 checksum byte to a bool: any committed value other than 1 reads as false,
        /// and setting true stages 1.
        /// </summary>
        public bool Checksum
        {
            get
            {
                if (useChecksum == 1)
                    return true;
                else
                    return false;
            }
            set
            {
                if (value)
                    tmpChecksum = 1;
                else
                    tmpChecksum = 0;
            }
        }
        public byte InputFilter
        {
            get
            {
                return useInputFilter;
            }
            set
            {
                tmpInputFilter = value;
            }
        }
        public byte DataFormat
        {
            get
            {
                return useDataFormat;
            }
            set
            {
                tmpDataFormat = value;
            }
        }
        public byte CProtocol
        {
            get
            {
                return useProtocol;
            }
            set
            {
                tmpProtocol = value;
            }
        }
        public short SlotLocate
        {
            get
            {
                return gIO.slotLocate;
            }
        }
        public float ResponseDelayTime
        {
            get
            {
                return useDelayTime;
            }
            set
            {
                tmpDelayTime = value;
            }
        }
    }
}
