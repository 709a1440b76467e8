/*
 * Keeps one analog input module's settings in step with a live module through the protocol
 * helpers, or only in memory when the instance is offline. Most settings come in pairs: a
 * committed "use" value that getters return, and a staged "tmp" value that setters write. An
 * Update method later sends the staged value and, on success or when offline, copies it over the
 * committed one. Every set or get also rewrites a fixed slot of an ordered command list built in
 * the constructor, so the list always mirrors the current values for saving. Channel and output
 * counts come from the shared CIO object, and ReadAI only returns readings after GetChannelStatus
 * has filled the per-channel enable bits.
 */
using System;
using System.Collections;
using System.Reflection;

namespace LANNOTRA
{
	/// <summary>
	/// Each instance is bound to the CIO and the offline flag given to the constructor. Nothing
	/// else assigns OffLineFlag, so switching between live and offline work needs a new instance.
	/// </summary>
	public class Config_Thermistor
	{
		/// <summary>
		/// Supplies the channel counts, slot, module ID and firmware, and is passed to every
		/// protocol call.
		/// </summary>
		private CIO gIO;
		public string assemName = string.Empty;
		public string assemVer = string.Empty;
		public string protoVer = string.Empty;
		/// <summary>
		/// Replaced only when the settings document holds an entry for this slot whose ConfigID
		/// equals the module ID.
		/// </summary>
		private AutoConfigStruct offlineConfig = new AutoConfigStruct();

		//[module config paramter]
		private byte useNetAddress = (byte)1;
		/// <summary>
		/// Sent back unchanged by SetModuleConfig and written into slot 0 of the write list. Only
		/// GetConfig refreshes it from the module.
		/// </summary>
		private byte useTypeCode = (byte)0;
		private byte useBaudrate = (byte)10; // default baudrate
		private byte useChecksum = (byte)0;
		private byte useDataFormat = (byte)0;
		private byte useProtocol = (byte)0;
		private bool parityChanged = false;
		private byte useParity = (byte)0;
		private byte useDataBit = (byte)8;
		private byte useStopBit = (byte)1;
		private float useDelayTime = (float)0x00;
		private byte supportedProtocol = (byte)0;

		/// <summary>
		/// Staged values written by the property setters. UpdateModuleConfig compares them with the
		/// matching committed values to decide which commands to send.
		/// </summary>
		private byte tmpNetAddress = (byte)1;
		private byte tmpBaudrate = (byte)10; // default baudrate
		private byte tmpChecksum = (byte)0;
		private byte tmpProtocol = (byte)0;
		private byte tmpParity = (byte)0;
		private byte tmpDataBit = (byte)8;
		private byte tmpStopBit = (byte)1;
		private float tmpDelayTime = (float)0x00;
		private byte tmpDataFormat = (byte)0;
		//[protocol status]
		private bool OffLineFlag = false;
		/// <summary>
		/// Channel enable mask. GetChannelStatus expands it into one byte per channel, and offline
		/// defaults set it to 0xFF.
		/// </summary>
		private uint useChannelStatus = 0x00,tmpChannelStatus = 0x00;
		/// <summary>
		/// Both arrays are sized to the module's AI channel count in the constructor and indexed by
		/// channel number.
		/// </summary>
		private byte[] useChTypeCode, tmpChTypeCode;
		private float[] useChTempOffset, tmpChTempOffset;
		/// <summary>
		/// Filled only by GetChannelStatus. ReadAI skips any channel whose entry is not 1, so
		/// before that call every live read returns zero.
		/// </summary>
		private byte[] chEnableBit;
		/// <summary>
		/// Parallel lists: entry n of descrList describes entry n of configList.
		/// UpdateAutoConfigCmd appends to both and nothing clears them.
		/// </summary>
		private ArrayList configList = new ArrayList();
		private ArrayList descrList  = new ArrayList();
		/// <summary>
		/// Slot layout: 0 module config, 1 channel enable, 2–9 input ranges, 10–17 offsets, 18–25
		/// low alarms, 26–33 high alarms, 34–35 latch commands, 36–59 user type codes, 60 watchdog,
		/// 61 fixed, 62 response delay. Methods overwrite slots by these fixed indexes, so adding
		/// or reordering Add calls in the constructor shifts every index.
		/// </summary>
		private ArrayList writeList = new ArrayList();
		private ArrayList typeCodeList = new ArrayList();

		//[alarm config paramter]
		public AI_AlarmStruc[] loAlarmStruct, hiAlarmStruct;
		/// <summary>
		/// One entry per digital output; each entry holds per-AI-channel flag arrays for high and
		/// low alarm mapping and on-state.
		/// </summary>
		public DO_AlarmMap[] doAlarmMap;

		/// <summary>
		/// One 0/1 byte per output. SetPowerOnSafeValue packs them into powerONValue and safeValue,
		/// and GetPowerOnSafeConfig unpacks them back.
		/// </summary>
		public byte[] powerOnBit, safeBit;
		private ushort powerONValue = (ushort)0x00;
		private ushort safeValue = (ushort)0x00;
		/// <summary>
		/// Last known output word. When offline, DOReadBack expands this value instead of asking
		/// the module.
		/// </summary>
		private uint doValue = (uint)0x00;
		//[wdt parameter]
		private short wdtTimeout = (short)0xff; //secs
		private short wdtEnable = (short)0x00;
		private short tmpWDTTimeout = (short)0xff; //secs
		private short tmpWDTEnable = (short)0x00;
		private bool wdtChanged = false;

		/// <summary>
		/// Copies communication settings from io and sizes every per-channel and per-output array.
		/// When offline, it loads channel settings from the stored configuration or falls back to
		/// defaults, then builds the write list. Any exception is reported through EventCenter and
		/// swallowed, so a failure part way leaves later arrays or list slots unbuilt, and later
		/// methods that index them will throw.
		/// </summary>
		public Config_Thermistor(CIO io, bool ifOffline)
		{
			// Get assembly version and protocol version
			Assembly assem = Assembly.GetExecutingAssembly();
			AssemblyName assemName = assem.GetName();
			this.assemName = assemName.Name;
			this.assemVer = assemName.Version.ToString();
			this.protoVer = Protocol.GetVersion();
			
			try
			{
				useProtocol = (byte)io.useProtocol;
				// The staged protocol starts equal to the committed one, so UpdateModuleConfig
				// sees no protocol change until CProtocol is set.
				tmpProtocol = useProtocol;
				useNetAddress = (byte)io.netAddress;
				tmpNetAddress = useNetAddress;
				useBaudrate = (byte)io.useBaudrate;
				useParity = (byte)io.useParity;
				useDataBit = (byte)io.useDataBit;
				useStopBit = (byte)io.useStopBit;
				gIO = io;
				OffLineFlag = ifOffline;
				string id = io.module.ID;

				this.useChTypeCode = new byte[io.module.aiCh];
				this.tmpChTypeCode = new byte[io.module.aiCh];
				this.useChTempOffset = new float[io.module.aiCh];
				this.tmpChTempOffset = new float[io.module.aiCh];
				this.chEnableBit = new byte[io.module.aiCh];
				// Alarm Information
				loAlarmStruct = new AI_AlarmStruc[io.module.aiCh];
				hiAlarmStruct = new AI_AlarmStruc[io.module.aiCh];
				doAlarmMap = new DO_AlarmMap[io.module.doCh];
				for (int i=0; i<io.module.doCh; i++)
				{
					doAlarmMap[i].isAlarmDO = false;
					doAlarmMap[i].status = 0;
					doAlarmMap[i].hiAlarmAICh = new byte[io.module.aiCh];
					doAlarmMap[i].loAlarmAICh = new byte[io.module.aiCh];
					doAlarmMap[i].hiONAICh = new byte[io.module.aiCh];
					doAlarmMap[i].loONAICh = new byte[io.module.aiCh];
					for (int j=0; j<io.module.aiCh; j++)
					{
						doAlarmMap[i].hiAlarmAICh[j] = (byte)0x00;
						doAlarmMap[i].loAlarmAICh[j] = (byte)0x00;
						doAlarmMap[i].hiONAICh[j] = (byte)0x00;
						doAlarmMap[i].loONAICh[j] = (byte)0x00;
					}
				}

				powerOnBit = new byte[io.module.doCh];
				safeBit = new byte[io.module.doCh];

				// try to read module configuration and update GUI
				if (OffLineFlag)
				{
					// Stored commands are used only when this slot has an entry and its ConfigID
					// matches the module; otherwise the defaults in the else branch apply.
					if ((Document.configArr[gIO.slotLocate] != null) && (Document.configArr[gIO.slotLocate].ConfigID == gIO.module.ID))		        
					{
						// use configuration String in setting file
						offlineConfig = Document.configArr[gIO.slotLocate];
						useTypeCode = (byte)0;

						//Get from 0x5B cmd
						byte tmp5B = System.Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(8,2),16);

						// The module byte is two hex digits at offset 8 of the first stored
						// command. Bit 6 is the checksum and the low two bits are the data format,
						// e.g. "42" gives checksum 1 and format 2.
						useChecksum = (byte)((tmp5B & 0x40) >> 6);
						tmpChecksum = useChecksum;
						useDataFormat = (byte)(tmp5B & 0x03);
						tmpDataFormat = useDataFormat;
						
						//Get from 0x5D cmd
						useChannelStatus = System.Convert.ToUInt32(offlineConfig.ConfigCmd[1].Substring(3,2),16);
						// The enable mask was read from two hex digits at offset 3 of the second
						// stored command. Each staged copy is set equal to its committed value so
						// that nothing reads as changed.
						tmpChannelStatus = useChannelStatus;

						int i;

						//Get from 0x72 cmd
						for(i = 0 ; i < gIO.module.aiCh ; i++)
						{
							//Get Temperature Offset
							string strTemp = offlineConfig.ConfigCmd[20 + i];
							// Offsets are stored as tenths in one unsigned hex byte at offset 7 of
							// commands 20 onward, e.g. "0F" is 15, giving 1.5. An unsigned byte
							// limits stored offsets to 0 to 25.5. Input range codes come from
							// offset 6 of commands 12 onward.
							useChTempOffset[i] = (float) System.Convert.ToByte(strTemp.Substring(7,2),16) / 10;
							tmpChTempOffset[i] = useChTempOffset[i];

							//Get Input Range
							string strRange = offlineConfig.ConfigCmd[12 + i];
							useChTypeCode[i] = System.Convert.ToByte(strRange.Substring(6,2),16);
							tmpChTypeCode[i] = useChTypeCode[i];	    
						}
					}
					else
					{
						//Set default value
						//Get from 0x5B cmd
						byte tmp5B = (byte)0;

						// Defaults: a zero byte yields checksum off and format 0, the mask 0xFF
						// enables the first eight channels, and every channel gets range code 5
						// with offset 0.
						useChecksum = (byte)((tmp5B & 0x40) >> 6);
						tmpChecksum = useChecksum;
						useDataFormat = (byte)(tmp5B & 0x03);
						tmpDataFormat = useDataFormat;
						
						//Get from 0x5D cmd
						useChannelStatus = (uint)0xff;
						tmpChannelStatus = useChannelStatus;


						//Get from 0x7646cmd
						useTypeCode = (byte)0x00;

						int i;

						//Get from 0x72 cmd
						for(i = 0 ; i < gIO.module.aiCh ; i++)
						{
							//Get Temperature Offset
							useChTempOffset[i] = (float) 0;
							tmpChTempOffset[i] = useChTempOffset[i];

							//Get Input Range
							useChTypeCode[i] = (byte)0x05;
							tmpChTypeCode[i] = useChTypeCode[i];	    
						}	
					}
				}
				// build command list for the file
				writeList.Add("2501000A" + "00" + "21" + "F");/* Command : Set Module Configuration*/ //"2501000A0021F"
				writeList.Add("24" + "5F" + "F" + "21" + "F");/* Command : Set Channel Enabled Status */	
				// AI Range
				writeList.Add("24" + "7C0" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */
				writeList.Add("24" + "7C1" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */
				writeList.Add("24" + "7C2" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */
				writeList.Add("24" + "7C3" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */
				writeList.Add("24" + "7C4" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */
				writeList.Add("24" + "7C5" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */
				writeList.Add("24" + "7C6" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */
				writeList.Add("24" + "7C7" + "R" + "6" + "021"  + "F");/* Command: Set Individual channel input range */

				// AI Temperature Offset
				writeList.Add("40A2" + "C0" + "T" + "0" + "021"  + "F");/* Command : Set Temperatur Offset For Each Channel*/
				writeList.Add("40A2" + "C1" + "T" + "0" + "021"  + "F");
				writeList.Add("40A2" + "C2" + "T" + "0" + "021"  + "F");
				writeList.Add("40A2" + "C3" + "T" + "0" + "021"  + "F");
				writeList.Add("40A2" + "C4" + "T" + "0" + "021"  + "F");
				writeList.Add("40A2" + "C5" + "T" + "0" + "021"  + "F");
				writeList.Add("40A2" + "C6" + "T" + "0" + "021"  + "F");
				writeList.Add("40A2" + "C7" + "T" + "0" + "021"  + "F");

				// Alarm Setting
				// Low Alarm
				writeList.Add("40DL" + "C" + "0" + "21"  + "F");
				writeList.Add("40DL" + "C" + "1" + "21"  + "F");
				writeList.Add("40DL" + "C" + "2" + "21"  + "F");
				writeList.Add("40DL" + "C" + "3" + "21"  + "F");
				writeList.Add("40DL" + "C" + "4" + "21"  + "F");
				writeList.Add("40DL" + "C" + "5" + "21"  + "F");
				writeList.Add("40DL" + "C" + "6" + "21"  + "F");
				writeList.Add("40DL" + "C" + "7" + "21"  + "F");
				// Hi Alarm
				writeList.Add("40DH" + "C" + "0" + "21"  + "F");
				writeList.Add("40DH" + "C" + "1" + "21"  + "F");
				writeList.Add("40DH" + "C" + "2" + "21"  + "F");
				writeList.Add("40DH" + "C" + "3" + "21"  + "F");
				writeList.Add("40DH" + "C" + "4" + "21"  + "F");
				writeList.Add("40DH" + "C" + "5" + "21"  + "F");
				writeList.Add("40DH" + "C" + "6" + "21"  + "F");
				writeList.Add("40DH" + "C" + "7" + "21"  + "F");

				// Alarm Latch
				writeList.Add("7E" + "5" + "00" + "0021" + "F");

				// Clear  Alarm Latch
				writeList.Add("7E" + "D" + "C" + "21" + "F");

				// User Define TypeCode
				writeList.Add("40" + "SA" + "T" + "70C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "70C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "70C3428615B"  + "21"  + "F");
				
				writeList.Add("40" + "SA" + "T" + "71C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "71C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "71C3428615B"  + "21"  + "F");

				writeList.Add("40" + "SA" + "T" + "72C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "72C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "72C3428615B"  + "21"  + "F");

				writeList.Add("40" + "SA" + "T" + "73C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "73C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "73C3428615B"  + "21"  + "F");

				writeList.Add("40" + "SA" + "T" + "74C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "74C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "74C3428615B"  + "21"  + "F");

				writeList.Add("40" + "SA" + "T" + "75C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "75C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "75C3428615B"  + "21"  + "F");

				writeList.Add("40" + "SA" + "T" + "76C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "76C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "76C3428615B"  + "21"  + "F");

				writeList.Add("40" + "SA" + "T" + "77C3A86F00B"  + "21"  + "F");
				writeList.Add("40" + "SB" + "T" + "77C397AB12C"  + "21"  + "F");
				writeList.Add("40" + "SC" + "T" + "77C3428615B"  + "21"  + "F");

				// WDT
				writeList.Add("7E3" + "0" + "FF" + "21" + "F");
				// Slot 60 above is rewritten by the watchdog methods, while this entry at slot 61
				// is never rewritten by the class.
				writeList.Add("7E1" + "2" + "1F");
				
				// Response Delay Time
				writeList.Add("7ER" + "D" + "00" + "21" + "F");

			}
			catch(Exception e)
			{
				// The error is reported but not rethrown, so the caller still receives an
				// instance.
				EventCenter.Raise(e.Message,"Init Lib Failed");
			}

		}

		/* Function:	SetDisplayFormat
		 * PreCondition: None
		 * PostCondition: set setting value to INI file
		*/
		public short SetDisplayFormat(string format)
		{
			// When live, the format is sent to the module. Slot 35 is rewritten whether or not the
			// send succeeds, e.g. format "F" gives "7EDF21F", which GetDisplayFormat reads back
			// offline.
			short err = 0;
			CmdDebug cmdx = new CmdDebug("SetDisplayFormat");
			if(!OffLineFlag)
			{	
				err = LANNOTRA.AIProtocol.SetDisplayFormat(gIO,ref cmdx,format);
			}
			writeList[35] = String.Format("7ED{0}21F", format);
			return err;
		}

		/// <summary>
		/// Offline, character 3 of slot 35 decides the result: "F" gives 1 and anything else gives
		/// 0, so the constructor's initial entry reads as 0.
		/// </summary>
		public short GetDisplayFormat(ref short format)
		{
			short err = 0;
			CmdDebug cmdx = new CmdDebug("GetDisplayFormat");
			if(!OffLineFlag)
			{	
				err = LANNOTRA.AIProtocol.GetDisplayFormat(gIO,ref cmdx,ref format);
			}
			else
			{
				string cmd = (string) writeList[35];
				if (cmd.Substring(3,1) == "F") 
					format = 1;
				else    
					format = 0;
			}
			return err;
		}

		/// <summary>
		/// Bit i of each word comes from entry i of the per-output array, e.g. powerOnBit {1,0,1}
		/// gives 1 + 4 = 5. Live, the words are committed only when the send succeeds; offline they
		/// are always committed.
		/// </summary>
		public short SetPowerOnSafeValue()
		{
			short err = 0;
			CmdDebug cmdx = new CmdDebug("SetPower_Safe_AI");
			ushort po = (ushort)0x00;
			ushort sa = (ushort)0x00;
			for (int i=0; i<DOCh; i++)
				po += (ushort)(powerOnBit[i]<<i);

			for (int i=0; i<DOCh; i++)
				sa += (ushort)(safeBit[i]<<i);

			if(!OffLineFlag)
			{	
				err = LANNOTRA.AIProtocol.SetPower_Safe_AI(gIO,ref cmdx,po,sa);
				if (err == 0)
				{
					powerONValue = po;
					safeValue = sa;
				}
			}
			else
			{
				powerONValue = po;
				safeValue = sa;
			}
			return err;
		}

		/// <summary>
		/// Live, the returned words are stored even when the call reports an error. Either way they
		/// are then unpacked into the per-output bit arrays.
		/// </summary>
		public short GetPowerOnSafeConfig(ref ushort po, ref ushort sa)
		{
			short err = 0;
			CmdDebug cmdx = new CmdDebug("GetPower_Safe_AI");
			if(!OffLineFlag)
			{	
				err = LANNOTRA.AIProtocol.GetPower_Safe_AI(gIO,ref cmdx,ref po,ref sa);	
				powerONValue = po;
				safeValue = sa;	
			}
			else
			{
				po=powerONValue;
				sa=safeValue;		
			}
			Protocol.toBinary(po,gIO.module.doCh,powerOnBit);
			Protocol.toBinary(sa,gIO.module.doCh,safeBit);
			return err;
		}

		/// <summary>
		/// Only acts live; nothing is stored in fields or the write list, so an offline call does
		/// nothing and returns 0.
		/// </summary>
		public short SetUserDefineTypeCode(short typeCode, string HexA, string HexB, string HexC)
		{
			short err = 0;
			CmdDebug cmdx = new CmdDebug("GetPower_Safe_AI");
			if(!OffLineFlag)
			{	
				err = LANNOTRA.AIProtocol.SetUserDefineTypeCode(gIO,ref cmdx,(byte)typeCode,HexA,HexB,HexC);
			}
			return err;	      
		}

		/// <summary>
		/// For each channel, the low alarm is handled first and then the high one. Mode "D"
		/// disables the alarm; any other mode sends the limit, multiplied by 100 when CProtocol is
		/// above 0, e.g. 25.5 becomes 2550. The module is called even when offline. Each call
		/// overwrites err, so only the last call's result is returned.
		/// </summary>
		public short UpdateAIAlarm()
		{
			string[] cmdName = {"Low_Alarm","High_Alarm"};
			short err = 0;
			CmdDebug cmdx;
			for (short i=0; i<AICh; i++)
			{
				//lo alaram
				if (loAlarmStruct[i].alarmMode == "D")
				{
					cmdx = new CmdDebug("DisableAI_"+cmdName[0]);
					err = LANNOTRA.AIProtocol.DisableAI_Alarm(gIO, ref cmdx, (short)0/*low alarm*/, i);                     

				}
				else
				{
					cmdx = new CmdDebug("EnableAI_"+cmdName[0]);
					if (CProtocol > 0)
						err = LANNOTRA.AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(
							gIO, ref cmdx, (short)0/*low alarm*/
							,(float)(loAlarmStruct[i].alarmLimit*100)
							, i, loAlarmStruct[i].alarmMode, loAlarmStruct[i].alarmDOCh,
							(short)useChTypeCode[i]);
					else
						err = LANNOTRA.AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(
							gIO, ref cmdx, (short)0/*low alarm*/
							,(float)(loAlarmStruct[i].alarmLimit)
							, i, loAlarmStruct[i].alarmMode, loAlarmStruct[i].alarmDOCh,
							(short)useChTypeCode[i]);
				}

				//hi alarm
				if (hiAlarmStruct[i].alarmMode == "D")
				{
					cmdx = new CmdDebug("DisableAI_"+cmdName[1]);
					err = LANNOTRA.AIProtocol.DisableAI_Alarm(gIO, ref cmdx, (short)1/*high alarm*/, i);
				}
				else
				{
					cmdx = new CmdDebug("EnableAI_"+cmdName[1]);
					if (CProtocol > 0)
						err = LANNOTRA.AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(
							gIO, ref cmdx, (short)1/*hi alarm*/
							,(float)(hiAlarmStruct[i].alarmLimit*100)
							, i, hiAlarmStruct[i].alarmMode, hiAlarmStruct[i].alarmDOCh,
							(short)useChTypeCode[i]);
					else
						err = LANNOTRA.AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(
							gIO, ref cmdx, (short)1/*hi alarm*/,
							(float)(hiAlarmStruct[i].alarmLimit)
							, i, hiAlarmStruct[i].alarmMode, hiAlarmStruct[i].alarmDOCh,
							(short)useChTypeCode[i]);
				}

			}
			return err;
		}


		/// <summary>
		/// Reads high alarms for all channels, then low ones. A returned mode index of 0, 1 or 2
		/// maps to "D", "M" or "L", and any other index throws. Limits are divided by 100 when
		/// CProtocol is above 0, e.g. 2550 becomes 25.5. The module is queried even when offline,
		/// and only the last error is returned.
		/// </summary>
		public short GetAlarmConfig()
		{
			short err = 0;
	 
			short i = 0;
			string[] alarmMode = {"D","M","L"};
			CmdDebug cmdx = new CmdDebug("DILoLatch");
			float ci = (float) 0.0;
			short individual = 0;
			short dolevel = -1;


			//hi alarm
			for (i=0; i<AICh; i++)
			{
				cmdx = new CmdDebug("AI_Hi_Alarm_Ch_"+i.ToString());
				err = LANNOTRA.AIProtocol.GetMultiAI_ChAlarmSetting_HiLo(gIO, ref cmdx, (short)1/*hi alarm*/, 
					i, ref ci, ref individual, ref dolevel);

				hiAlarmStruct[i].alarmMode = alarmMode[individual];
				if (CProtocol > 0) 
					hiAlarmStruct[i].alarmLimit = ((float)(ci)/100.0F);
				else
					hiAlarmStruct[i].alarmLimit = ci;
				hiAlarmStruct[i].alarmDOCh = dolevel;
			}

			//lo alarm
			for (i=0; i<AICh; i++)
			{
				cmdx = new CmdDebug("AI_Lo_Alarm_Ch_"+i.ToString());
				err = LANNOTRA.AIProtocol.GetMultiAI_ChAlarmSetting_HiLo(gIO, ref cmdx, (short)0/*low alarm*/, 
					i, ref ci, ref individual, ref dolevel);
				loAlarmStruct[i].alarmMode = alarmMode[individual];
				if (CProtocol > 0) 
					loAlarmStruct[i].alarmLimit = ((float)(ci)/100.0F);
				else
					loAlarmStruct[i].alarmLimit = ci;
				loAlarmStruct[i].alarmDOCh = dolevel;
			}     

			return err;
		}

		/// <summary>
		/// Live only. For each output, a successful query whose lh and err are both zero marks the
		/// output as not used for alarms; any other successful reply marks it as an alarm output
		/// and copies the per-channel high and low flags. A failed query leaves that output's entry
		/// unchanged.
		/// </summary>
		public void getDOMapChannel()
		{
			short i = 0, j = 0, lh=0, err = 0;
			byte[] hidig = new byte[AICh];
			byte[] lodig = new byte[AICh]; 
			short dobuf = 0;
			CmdDebug cmdx = new CmdDebug("GetAIAlarmDOCh_HiLo");
			if (!OffLineFlag)
			{	   				
				for (i=0; i<DOCh; i++)
				{
					dobuf = AIProtocol.GetAIAlarmDOCh_HiLo(gIO,ref cmdx,i,ref lh,ref err,hidig,lodig); 
					if (dobuf == 0)
					{
						//is not alarm usage
						if ((lh == 0) && (err == 0))
							doAlarmMap[i].isAlarmDO = false;
						else
						{
							doAlarmMap[i].isAlarmDO = true;
							for (j=0; j<AICh; j++)
							{
								doAlarmMap[i].hiAlarmAICh[j] = hidig[j];
								doAlarmMap[i].loAlarmAICh[j] = lodig[j]; 
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Live only. For each output whose query succeeds, copies the per-channel high and low
		/// on-state flags; failed queries leave the previous flags.
		/// </summary>
		public void getDOAlarmON()
		{
			short i = 0, j = 0, lh=0, err = 0;
			byte[] hidig = new byte[AICh];
			byte[] lodig = new byte[AICh]; 
			short dobuf = 0;
			CmdDebug cmdx = new CmdDebug("GetAIAlarmON_HiLo");
			if (!OffLineFlag)
			{	   				
				for (i=0; i<DOCh; i++)
				{
					dobuf = AIProtocol.GetAIAlarmON_HiLo(gIO,ref cmdx,i,ref lh,ref err,hidig,lodig); 
					if (dobuf == 0)
					{
						for (j=0; j<AICh; j++)
						{
							doAlarmMap[i].hiONAICh[j] = hidig[j];
							doAlarmMap[i].loONAICh[j] = lodig[j]; 
						}
					}
				}
			}
		}


		/// <summary>
		/// hilo selects the name, 0 for low and 1 for high; any other value throws while the name
		/// is built. Live only.
		/// </summary>
		public short ClearAlarmLatch(short chIndex, short hilo)
		{
			short err = 0;
			string[] hiLoS = {"Low", "High"};
			CmdDebug cmdx = new CmdDebug("Clear"+hiLoS[hilo]+"AlarmLatch");
			if(!OffLineFlag)
			{	
				err = LANNOTRA.AIProtocol.ClearAI_AlarmLatch(gIO,ref cmdx,hilo,chIndex);
			}
			return err;	    
		}



		// commands of DIO module
		public short WDTTimeout 
		{ 
			// The getter returns the committed timeout. The setter stages a value and always flags
			// a change, even when the value is the same.
			get 
			{return wdtTimeout;} 
			set 
			{tmpWDTTimeout = value;wdtChanged=true;} 
		}

		/// <summary>
		/// The setter flags a change only when the staged state differs from the committed one, and
		/// it never clears the flag.
		/// </summary>
		public bool WDTEnabled 
		{ 
			get 
			{			
				if (wdtEnable == 1)
					return true;

				return false;
			} 
			set 
			{
				if (value)
					tmpWDTEnable = (short)1;
				else               
					tmpWDTEnable = (short)0;
				if (tmpWDTEnable != wdtEnable) wdtChanged=true;
			}
		}

		/// <summary>
		/// Does nothing unless a change was staged. Live, values are committed only on success, so
		/// the flag stays set for a retry. Slot 60 is then rebuilt from the committed values, e.g.
		/// enabled with timeout 10 gives "7E310A21F".
		/// </summary>
		public short UpdateWDTTimeoutStatus()
		{     
			short err = 0;
			CmdDebug cmdx;
			string tmpS;

			if (wdtChanged)
			{
				cmdx = new CmdDebug("SetWDTTimeoutStatus");              
				tmpS = (string) writeList[60];
				if (!OffLineFlag)
				{
					err = DIOProtocol.SetWDTTimer(gIO, ref cmdx, tmpWDTTimeout, tmpWDTEnable);

					if (err == 0)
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
				writeList[60] = String.Format("7E3{0}{1:X2}21F", wdtEnable, wdtTimeout);
			}
			return err;
		}


		/// <summary>
		/// Live, a successful read updates only the committed values and leaves the staged ones as
		/// they were. Offline, the staged values become committed and slot 60 is rebuilt from them.
		/// </summary>
		public void GetWDTConfig()
		{			
			short err = 0, timer = 0, enable = 0;           
			string rec = string.Empty;
			CmdDebug cmdx = new CmdDebug("GetWDTConfig");

			if (!OffLineFlag)
			{	                
				err = DIOProtocol.GetWDTTimer(gIO, ref cmdx, ref timer, ref enable);
				if (err == 0)
				{
					rec = cmdx.rec.Substring(1);                    
					wdtTimeout = timer;
					wdtEnable = enable;
				}
			}
			else
			{
				wdtTimeout = tmpWDTTimeout;
				wdtEnable = tmpWDTEnable;
				wdtChanged = false;
				writeList[60] = String.Format("7E3{0}{1:X2}21F", wdtEnable, wdtTimeout);
			}
		}
    
		/// <summary>
		/// Offline, always returns false without contacting the module.
		/// </summary>
		public bool WDTStatus()
		{
			short err = 0;
			bool bWDTStatus = false;
			string rec = string.Empty;
			CmdDebug cmdx = new CmdDebug("GetWDTStatus");

			if (!OffLineFlag)
			{	                
				err = DIOProtocol.GetWDTStatus(gIO, ref cmdx, ref bWDTStatus);
				if (err == 0)
				{
					rec = cmdx.rec.Substring(1);
				}
			}
			return bWDTStatus;
		}

		public void ResetWDT()
		{
			short err = 0;            
			string rec = string.Empty;
			CmdDebug cmdx = new CmdDebug("ResetWDT");

			if (!OffLineFlag)
			{	                
				err = DIOProtocol.ResetWDT(gIO, ref cmdx);
				if (err == 0)
				{
					rec = cmdx.rec.Substring(1);
				}
			}
		}

		/// <summary>
		/// Sends only when live and the committed protocol is 0.
		/// </summary>
		public void HostOK()
		{
			short err = 0;            
			string rec = string.Empty;
			CmdDebug cmdx = new CmdDebug("HostOK");

			if (!OffLineFlag)
			{	                                
				if (useProtocol == (byte)0)
					err = DIOProtocol.HostOK(gIO, ref cmdx);
			}                     
		}

		/// <summary>
		/// err starts at -1, so an offline call returns -1 even though slot 62 is updated, e.g. 5
		/// gives "7ERD0521F".
		/// </summary>
		public short SetDelayTime(short delayT)
		{
			short err = -1;
			CmdDebug cmdx = new CmdDebug("SetDelayTime");
			if (!OffLineFlag)
			{	                                
				err = Protocol.SetResponseDelayTime(gIO,ref cmdx,delayT);
			}                   
			writeList[62] = String.Format("7ERD{0:X2}21F",delayT);          
			return err;
		}

		/// <summary>
		/// Offline, characters 4–5 of slot 62 are parsed as hex, e.g. "7ERD0521F" gives 5 and the
		/// constructor's entry gives 0. The offline return value stays -1.
		/// </summary>
		public short GetDelayTime(ref short delayT)
		{
			short err = -1;
			CmdDebug cmdx = new CmdDebug("GetDelayTime");
			if (!OffLineFlag)
			{	                                
				err = Protocol.GetResponseDelayTime(gIO,ref cmdx,ref delayT);
			}    
			else
			{
				string cmd = (string) writeList[62];
				delayT = System.Convert.ToInt16(cmd.Substring(4,2),16);
			}
			return err;
		}

		/// <summary>
		/// Slot 1 is built from the committed mask, e.g. 0xFF gives "245FF21F". After a failed live
		/// send, it still shows the previous mask.
		/// </summary>
		public short SetChannelStatus(uint channelStatus)
		{
			short err = 0;
			CmdDebug	cmdx = new CmdDebug("SetChannelStatus");
			if (!OffLineFlag)
			{	                                
				err = Protocol.SetChannelStatus(gIO,ref cmdx,channelStatus);
				if (err == 0)
				{
					this.useChannelStatus = channelStatus;
				}
			}   
			else
				useChannelStatus = channelStatus;
			writeList[1] = String.Format("245{0:X2}21F", useChannelStatus);
			return err;
		}

		/// <summary>
		/// After the mask is obtained, it is expanded into bitArr and copied into chEnableBit,
		/// which ReadAI relies on. A bitArr longer than chEnableBit makes CopyTo throw, and the
		/// exception is reported and swallowed.
		/// </summary>
		public short GetChannelStatus(ref uint channelStatus, byte[] bitArr)
		{
			short	err = 0;
			CmdDebug	cmdx = new CmdDebug("GetChannelStatus");
			try
			{
				if (!OffLineFlag)
				{                                
					err = Protocol.GetChannelStatus(gIO,ref cmdx,ref channelStatus);
					if (err == 0)
					{
						useChannelStatus = channelStatus;
					}
				}   
				else                
					channelStatus = useChannelStatus;
				writeList[1] = String.Format("245{0:X2}21F", useChannelStatus);
				Protocol.toBinary(channelStatus,this.gIO.module.aiCh,bitArr);
				bitArr.CopyTo(this.chEnableBit,0);              
			}	      
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at GetChannelStatus");
			}
			return err;			
		}

		/// <summary>
		/// Both the module and slot 10 + chIndex take the offset in tenths, truncated by the cast,
		/// e.g. 1.57 becomes 15. Channel 3 with 1.5 gives "40A2C3T0F21F".
		/// </summary>
		public short SetChTempOffset(short chIndex, float tempOffset)
		{
			short err = 0;
			CmdDebug cmdx = new CmdDebug("SetChTempOffset");
			string ID = this.gIO.module.ID;
			float tmpVal;
			if (!OffLineFlag)
			{	 
				tmpVal = tempOffset*10;
				err = AIProtocol.SetTemperatureOffset(this.gIO,ref cmdx,
					(short) chIndex, (short)(tmpVal));               
				if (err == 0)
				    this.useChTempOffset[chIndex] = tempOffset;    
			}
			else
				useChTempOffset[chIndex] = tempOffset;
			writeList[10+chIndex] =  String.Format("40A2C{0:X1}T{1:X2}21F", chIndex, (short)(tempOffset*10));
			return err;
		}

		/// <summary>
		/// Live, the committed offset changes only on success. The slot is rebuilt from whatever
		/// value tempOffset holds after the call.
		/// </summary>
		public short GetChTempOffset(short chIndex, ref float tempOffset)
		{
			short err = 0;		    
			string ID = this.gIO.module.ID;
			CmdDebug cmdx = new CmdDebug("GetChTempOffset");
			try
			{
				if (!OffLineFlag)
				{	
					err = AIProtocol.GetTemperatureOffset(this.gIO,ref cmdx, 
						chIndex,ref tempOffset);                      

					if (err == 0)
						this.useChTempOffset[chIndex] = tempOffset;					
				}
				else				
					tempOffset = useChTempOffset[chIndex];
				writeList[10+chIndex] =  String.Format("40A2C{0:X1}T{1:X2}21F", chIndex, (short)(tempOffset*10));
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at GetChTempOffset");
			}
			return err;
		}


		/// <summary>
		/// err starts at -1, so an offline call returns -1 although the code is stored. Slot 2 +
		/// chIndex is rewritten, e.g. channel 2 with code 0x05 gives "247C2R0521F".
		/// </summary>
		public short SetChTypeCode(short chIndex, byte typeCode)
		{
			short err = -1;
			string ID = this.gIO.module.ID;
			CmdDebug cmdx = new CmdDebug("SetChTypeCode_"+chIndex.ToString());
			if (!OffLineFlag)
			{	 
				err = Protocol.SetChTypeCode(this.gIO,ref cmdx,(short)chIndex, typeCode);                
				if (err == 0)
				    this.useChTypeCode[chIndex] = typeCode;
			}
			else
				useChTypeCode[chIndex] = typeCode;
			writeList[2+chIndex] = String.Format("247C{0:X1}R{1:X2}21F", chIndex, typeCode);
			return err;
		}

		/// <summary>
		/// Same slot rule as SetChTypeCode. Offline, the committed code is returned with err still
		/// -1.
		/// </summary>
		public short GetChTypeCode(short chIndex,ref byte typeCode)
		{
			short err = -1;
			string ID = this.gIO.module.ID;	 
			try
			{	
				CmdDebug cmdx = new CmdDebug("GetChTypeCode_"+chIndex.ToString());
				if (!OffLineFlag)
				{
					err = Protocol.GetChTypeCode(this.gIO,ref cmdx,(short)chIndex, ref typeCode);                

					if (err == 0)
						this.useChTypeCode[chIndex] = typeCode;
				}
				else				
					typeCode = useChTypeCode[chIndex];
				writeList[2+chIndex] = String.Format("247C{0:X1}R{1:X2}21F", chIndex, typeCode);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at GetChTypeCode");
			}
			return err;
		}


		/// <summary>
		/// Live, the output word and per-output bits come from the module; offline, the bits are
		/// expanded from doValue. Statuses are copied for every output either way, so a failed live
		/// read writes the zeros of the freshly created array.
		/// </summary>
		public short DOReadBack()
		{
			short err = 0;
			short u1 = 0;
			byte[] digital = new byte[DOCh];
			CmdDebug cmdx = new CmdDebug("ReadDO");
	        	if (!OffLineFlag)
			{
				err = AIProtocol.GetMulti_AI_DOStatus(this.gIO,ref cmdx,ref u1,digital);
				if (err == 0)               
					this.doValue = (ushort)u1;               				
			}
			else                        
				Protocol.toBinary((ushort) doValue, DOCh, digital);
			for (int i=0; i<DOCh; i++)
				this.doAlarmMap[i].status = digital[i];

			return err;
		}

		/// <summary>
		/// Packs the statuses of outputs not used for alarms, e.g. DO0 = 1 and DO2 = 1 give 1 + 4 =
		/// 5, while alarm outputs add 0. The word is sent only when live with protocol 0, but
		/// doValue is updated regardless, so a later offline readback shows it.
		/// </summary>
		public short UpdateOutputDO()
		{
			short err = 0;
			short u2 = 0;
			for (int i=0; i<DOCh; i++)
			{
				if (!doAlarmMap[i].isAlarmDO)
				    u2 += (short)(doAlarmMap[i].status<<i);
			}
			
			CmdDebug cmdx = new CmdDebug("UpdateOutputDO");					
			if (!OffLineFlag)
			{                        				
				if (this.CProtocol == 0)
					err = AIProtocol.SetAI_DOOutput(this.gIO,ref cmdx,(short)(-1),(short)u2);

			}
			this.doValue = (ushort)u2;
			return err;
		}


						         
        // commands of AI module
		public short ReadAI(short chIndex, ref float aiFVal, ref short aiHVal)
		{
			// A live read happens only when the channel's enable byte is 1 and uses the committed
			// data format and range code. Disabled channels and offline calls return zero values
			// with err 0.
			short err = 0;
			CmdDebug cmdx = new CmdDebug("ReadAI_"+chIndex.ToString());
			if (!OffLineFlag)
			{	
				if(chEnableBit[chIndex] == (byte)1)
				    err = AIProtocol.ReadAI(gIO, ref cmdx, chIndex, (short)useDataFormat, (short)useChTypeCode[chIndex], ref aiFVal, ref aiHVal);
				else 				
				{
					err = 0;
					aiFVal = 0.0f;
					aiHVal = 0;
				}
			}
			else
			{
				aiHVal = 0;
				aiFVal = (float)0.0;
			}
			return err;
		}

		/// <summary>
		/// Appends ID, firmware, communication, module config, the hex enable mask, and each
		/// channel's range and offset as name–description pairs. A second call appends duplicates.
		/// Each committed range code must be a valid index into Var.gsRangeCode.
		/// </summary>
		public void UpdateAutoConfigCmd()
		{
			try
			{
				this.configList.Add("ID");
				this.descrList.Add(gIO.module.ID);
				
				this.configList.Add("Firmware");
				this.descrList.Add(gIO.module.Firmware);
				
				
				this.configList.Add("MODULE_COMMUNICATION");
				this.descrList.Add(String.Format("Address({0:X2}) Baudrate({1}) Checksum({2})",this.gIO.netAddress, Var.BaudRateSelection[this.gIO.useBaudrate],Var.checksumStr[this.gIO.useChecksum]));
				
				this.configList.Add("MODULE_CONFIG");
				this.descrList.Add(String.Format("DataFormat({0}) )",Var.formatString[this.useDataFormat]));
				this.configList.Add("CHANNEL_ENABLE_STATUS");
				this.descrList.Add(String.Format("{0:X}h",this.useChannelStatus));

				string ID = this.gIO.module.ID;				
				for (int i=0; i<this.gIO.module.aiCh; i++)
				{
					this.configList.Add("CH" + String.Format("{0:X1}",i) + "_INPUT_RANGE");
					this.descrList.Add(Var.gsRangeCode[this.useChTypeCode[i]]);
				}
				for (int i=0; i<this.gIO.module.aiCh; i++)
				{
					this.configList.Add("CH" + String.Format("{0:X1}",i) + "_TEMPERATURE_OFFSET");
					this.descrList.Add(this.useChTempOffset[i].ToString());
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at UpdateAutoConfigCmd");
			}		      

		}

		/* Function:	GetConfig
		 * PreCondition: None
		 * PostCondition: update this_class and GUI according to module ini file
		*/
		public void GetConfig()
		{
			// Live with protocol 0: the low 6 bits of bufB are the baud code and its top two bits
			// select parity and stop bits, while bit 6 of bufC is the checksum and its low two
			// bits are the data format. For example, bufB 0x8A gives baud 10, even parity and 1
			// stop bit. Committed and staged values are both set, so nothing reads as changed
			// afterwards.
			short err = 0;
			byte typeCode = 0;
			byte bufB = 0;
			byte bufC = 0;
			string ID=String.Empty;
			try
			{
				if (!OffLineFlag)
				{                                
					// Read Format 
					if (this.useProtocol  == (byte)0)
					{
						CmdDebug cmdx = new CmdDebug("GetModuleConfig");
						err = Protocol.GetModuleConfig(gIO,ref cmdx,ref typeCode, ref bufB, ref bufC);                

						if (err == 0)
						{	
							byte tmpVal=0;
							// Update Type Code
							this.useTypeCode = typeCode;							
							//Update Stop Bit, Parity, Baudrate
							this.useBaudrate = (byte)(bufB&(byte)0x3F);
							this.tmpBaudrate = this.useBaudrate;

							// The codes here are the inverse of the bufB encoding in
							// UpdateModuleConfig: 0 none/1, 1 none/2, 2 even/1, 3 odd/1.
							tmpVal = (byte)((bufB&(byte)0xC0)>>6);

							switch(tmpVal)
							{
								case 0:		// No Parity, 1 Stop Bit
									this.useParity = (byte)0;
									this.tmpParity = (byte)0;
									this.useStopBit = (byte)1;
									this.tmpStopBit = (byte)1;
									break;
								case 1:		// No Parity, 2 Stop Bit
									this.useParity = (byte)0;
									this.tmpParity = (byte)0;
									this.useStopBit = (byte)2;
									this.tmpStopBit = (byte)2;
									break;
								case 2:		// EVEN Parity, 1 Stop Bit
									this.useParity = (byte)2;
									this.tmpParity = (byte)2;
									this.useStopBit = (byte)1;
									this.tmpStopBit = (byte)1;
									break;
								case 3:		// ODD Parity, 1 Stop Bit
									this.useParity = (byte)1;
									this.tmpParity = (byte)1;
									this.useStopBit = (byte)1;
									this.tmpStopBit = (byte)1;
									break;								
							}
							//Update Data Format, Checksum
							this.useChecksum = (byte)((bufC&(byte)0x40)>>6);
							this.tmpChecksum = this.useChecksum;
							this.useDataFormat = (byte)(bufC&(byte)0x03);
							this.tmpDataFormat = this.useDataFormat;
						}
					}
					else
					{               	
						byte buf = 0;
						CmdDebug cmdx = new CmdDebug("GetModbusDataFormat");
						// The return value is not checked. If buf stays 0, the data format becomes
						// 2; any other value gives format 0.
						Protocol.GetModbusDataFormat(gIO,ref cmdx,ref buf);
						if (buf == 0)
						{
						   this.useDataFormat = (byte) 2;
						   this.tmpDataFormat = this.useDataFormat;
						}
						else
						{
							this.useDataFormat =(byte) 0;
							this.tmpDataFormat = this.useDataFormat;
						}              
					}

				}
				else
				{
					// Create OFFLINE Module
					if (this.gIO.slotLocate >= 0)
					    this.writeList[0] = String.Format("25{0:X2}{1:X2}0A{2:X2}21F", gIO.slotLocate+2, this.useTypeCode, bufC);
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at GetConfig");
			}

		}


		/* Function:	UpdateAlarmConfig
		 * PreCondition: None
		 * PostCondition: alarm related commands issued
		*/
		public bool UpdateAlarmConfig()
		{	
			// Always returns false and issues no commands.
			bool isChanged = false;
			return isChanged;
		}

		/// <summary>
		/// Sends staged communication settings to the module, or commits them directly when
		/// offline, then rebuilds slot 0. Returns 13 when the protocol-0 config send fails and -1
		/// when the address-0 check fails; otherwise it returns 0, including when other sends fail
		/// or an exception is swallowed.
		/// </summary>
		public short UpdateModuleConfig()
		{
			bool isChanged = false;
			CmdDebug	cmdx;
			byte bufB = (byte) 0;
			short err = 0;
			byte bufC_C = (byte) 0;
			try
			{
				if (!OffLineFlag)
				{
					if (this.useProtocol == (byte)0)
					{
						cmdx = new CmdDebug("SetModuleConfig");
						byte bufC = (byte)((this.useDataFormat) + (this.useChecksum<<6));
						bufC_C = (byte)((this.tmpDataFormat) + (this.tmpChecksum<<6));
		      
                        // Two stop bits encode as 1 regardless of parity; otherwise parity 0, 1, 2
                        // encode as 0, 3, 2, matching the codes GetConfig decodes.
                        if (this.tmpStopBit == 2)
                            bufB = (byte)1;
                        else
                        {
                            switch(this.tmpParity)
                            {
                                case 0: // no parity
                                    bufB = (byte)0;
                                    break;
                                case 1: // ODD
                                    bufB = (byte)3;
                                    break;
                                case 2: // EVEN
                                    bufB = (byte)2;
                                    break;
                            }                       
                        }
						

						// communication param checking
						if ((bufC != bufC_C) || 
							(this.tmpNetAddress != this.useNetAddress))
						{
							// Format, checksum or address changes set cmdType 0. The baud,
							// checksum and parity check below runs afterwards and sets 1,
							// overriding it.
							cmdx.cmdType = 0;
							isChanged = true;
						}
		           
						if ((this.tmpBaudrate != this.useBaudrate)||
							(this.tmpChecksum != this.useChecksum)||
                            (this.tmpParity != this.useParity))
						{
							cmdx.cmdType = 1;
							isChanged = true;
						}
		          
						if (isChanged)
						{                               
							// The baud code sits in the low 6 bits and the parity/stop code in the
							// top two, e.g. baud 10 with even parity gives 10 + (2 << 6) = 138 =
							// 0x8A.
							err = Protocol.SetModuleConfig(gIO,ref cmdx, this.tmpNetAddress, this.useTypeCode,
								(byte)(this.tmpBaudrate + (bufB<<6)),
								bufC_C);
		                    				                      
							if (err != 0)
							{
								// Returns before any committed value or slot 0 is touched.
								return 13;
							}

							// When the committed address is 0, the module name is read to confirm
							// the module still answers. On failure, address 0 and the command
							// details are reported and -1 is returned.
							if (this.useNetAddress == 0)
							{						            
								string moduleName=string.Empty;								 
								err = Protocol.GetModuleName(gIO, ref moduleName);				                    
								if (err != 0)
								{                                                                        
									EventCenter.UpdateAddress(0);
									EventCenter.ConfigEvent(5,DateTime.Now.ToString() + " :: " 
										+ cmdx.cmdName + "Cmd=" + cmdx.cmd + "; Rec=" + cmdx.rec
										,"Error Code=" + err.ToString() + " (" + Var.ErrorCodeStr[err] + ")");
									return -1;
								}
																
								// Only the address and data format are committed here; the
								// committed baud rate, parity and checksum keep their earlier
								// values.
								this.useNetAddress = this.tmpNetAddress;
								this.useDataFormat = this.tmpDataFormat;								       															
							}
							else
							{
								this.useNetAddress = this.tmpNetAddress;
								this.useDataFormat = this.tmpDataFormat;
							}
						}
		            
						// A protocol change is sent as its own command after the config command,
						// and the committed protocol changes only on success.
						if (this.tmpProtocol != this.useProtocol)
						{
							cmdx = new CmdDebug("SetModuleProtocol");
							cmdx.cmdType = 1;
							err = Protocol.SetModuleProtocol(gIO, ref cmdx, this.tmpProtocol);							

							if (err == 0)
							    this.useProtocol = this.tmpProtocol;
						}

					}
					else
					{
						// Checking Modbus Protocol Data
						if ((this.tmpBaudrate != this.useBaudrate)||
							(this.tmpProtocol != this.useProtocol)||                          
							(this.tmpParity != this.useParity))
							isChanged = true;
		           	
						if (isChanged)
						{   
							cmdx = new CmdDebug("SetCommunicationPara");
							err = Protocol.SetCommunicationPara(gIO,ref cmdx,this.tmpBaudrate,this.tmpParity, this.tmpProtocol);
						}

						//Checking Module Address
						if ((this.tmpNetAddress != this.useNetAddress))
						{
							cmdx = new CmdDebug("SetModbusAddress");
							err = Protocol.SetModbusAddress(gIO,ref cmdx,this.tmpNetAddress);
							if (err == 0)
							    this.useNetAddress = this.tmpNetAddress;
						}
					
						//Checking Event Data Type
						if (this.tmpDataFormat != this.useDataFormat)
						{
							cmdx = new CmdDebug("SetModbusDataFormat");
							err = Protocol.SetModbusDataFormat(gIO,ref cmdx,this.tmpDataFormat);
						}
					}
				}
				else // OFFLINE
				{
					// Offline, the staged format and checksum byte is computed for slot 0 and the
					// address and format are committed without any command.
					bufC_C = (byte)((this.tmpDataFormat) + (this.tmpChecksum<<6));
					this.useNetAddress = this.tmpNetAddress;
					this.useDataFormat = this.tmpDataFormat;
				}
	            
				// Slot 0 gets slot + 2, the type code, the committed baud rate and the staged
				// format/checksum byte, e.g. slot 0, type 0, baud 10, format 0 with checksum 1
				// gives "2502000A4021F".
				if (gIO.slotLocate >= 0)
				this.writeList[0] = String.Format("25{0:X2}{1:X2}{2:X2}{3:X2}21F", gIO.slotLocate+2, this.useTypeCode, this.useBaudrate , bufC_C);

			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message,"Exception at UpdateModuleConfig");
			}
			
			return 0;
		}

        public int Firmware
		{
			get {
				// Converts the module's firmware string through Utility.ToFirmware on every read.
				return Utility.ToFirmware(this.gIO.module.Firmware);
			}
		}

        public string ID
		{
			get {
				return this.gIO.module.ID;
			}
		}
		public short AICh
		{
			get 
			{
				return this.gIO.module.aiCh;
			}
		}
		public short DOCh
		{
			get
			{
				return this.gIO.module.doCh;
			}
		}
		public short CommunicationInterface
		{
			get
			{
				return this.gIO.useInterface;
			}
		}

		public short Comport
		{
			get
			{				
				return this.gIO.usePort;
			}
		}

		/// <summary>
		/// This and the following paired properties read committed values and write staged ones;
		/// UpdateModuleConfig sends and commits them.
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
		public byte DataBit
		{
			get
			{
				// Reads the data bits from the CIO object, not from useDataBit.
				return (byte)this.gIO.useDataBit;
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
					tmpChecksum = (byte)1;
				else
					tmpChecksum = (byte)0;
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

		/// <summary>
		/// The getter returns the committed protocol, which decides the protocol-0 paths and the
		/// ×100 alarm scaling. The setter takes effect only after UpdateModuleConfig.
		/// </summary>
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
		
		public short SupportProtocol
		{
			get
			{
				return this.gIO.supportedProtocol;
			}
		}

		public short SlotLocate
		{
			get
			{
				return this.gIO.slotLocate;
			}
		}

		/// <summary>
		/// The setter stages tmpDelayTime; SetDelayTime and GetDelayTime neither read nor write
		/// these fields.
		/// </summary>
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
