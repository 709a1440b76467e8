using System;
using System.Collections;
using System.Reflection;

namespace LANNOTRA
{
	/// <summary>
	/// This class defines a module configuration.
	/// </summary>
	public class Config_AO
	{
		/// <summary>
		/// Defines a CIO object. The information is set by Device class initialization.
		/// </summary>
		CIO gIO;			// The CIO object is set by the Device class
		AutoConfigStruct	offlineConfig = new AutoConfigStruct();

		#region variable define
		/// <summary>
		/// Returns the name of this assembly
		/// </summary>
		public string		assemName = string.Empty;
		/// <summary>
		/// Returns the version of this assembly
		/// </summary>
		public string		assemVer = string.Empty;
		/// <summary>
		/// Returns the version of protocol lib using.
		/// </summary>
		public string		protoVer	= string.Empty;

		// name para
		/// <summary>
		/// Represents the "Power-on Value" of each Analog Output channel, set while user calls SetPowerOnValue().
		/// </summary>
		private float[]		usePowerON;
		/// <summary>
		/// Represents the "Safe Value" of each Analog Output channel, set while user calls SetSafeValue().
		/// </summary>
		private float[]		useSafeValue;
		private float[]		ao_Output;
		public byte[]		useChTypeCode;
		public byte[]		useChSlewRate;
		// save as memory
		private float[]		tmpPowerON;
		private float[]		tmpSafeValue;

		// module configuration
		private byte		useNetAddress	= 1;
		private byte		useTypeCode		= 0x33;
		private byte		useBaudrate		= 0x0A;
		private byte		useChecksum		= 0;
		private byte		useDataFormat	= 0;
		private byte		useSlewRate		= 0;
		private byte		useProtocol		= 0;
		private bool		parityChanged	= false;
		private byte		useParity		= 0;
		private byte		useDataBit		= 8;
		private byte		useStopBit		= 1;
		private float		useDelayTime	= 0;
		private byte		supportedProtocol = 0;

		// ai
		public	byte[]		useAIChTypeCode;
		private byte[]		chEnableBit;
		public	AI_AlarmStruc[] loAlarmStruct;
		public	AI_AlarmStruc[] hiAlarmStruct;
		public	DO_AlarmMap[] doAlarmMap;

		// save as memory
		private byte		tmpNetAddress	= 1;
		private byte		tmpBaudrate		= 0x0A;
		private byte		tmpChecksum		= 0;
		private byte		tmpProtocol		= 0;
		private byte		tmpParity		= 0;
		private byte		tmpDataBit		= 8;
		private byte		tmpStopBit		= 1;
		private float		tmpDelayTime	= 0;   // wait time in ms
		private byte		tmpTypeCode		= 0x08;
		private byte		tmpDataFormat	= 0;   // Engineering
		private byte		tmpSlewRate		= 0;

		public byte[]		powerOnBit;
		public byte[]		safeBit;

		bool				OffLineFlag = false;
		ArrayList			configList = new ArrayList();
		ArrayList			descrList = new ArrayList();
		private ArrayList	writeList = new ArrayList();
		ArrayList			typeCodeList = new ArrayList();

		// ai
		ushort				powerONValue = 0;
		ushort				safeValue = 0;
		uint				doValue = 0;

		private uint		useChannelStatus = 0;
		private uint		tmpChannelStatus = 0;

		private short		wdtTimeout		= 0xFF;
		private short		wdtEnable		= 0;
		private short		tmpWDTTimeout	= 0xFF;
		private short		tmpWDTEnable	= 0;
		private bool		wdtChanged		= false;
		#endregion

		#region initialization
		public Config_AO(CIO io, bool ifOffline)
		{
			// Get the version and save as a string
			Assembly assem	= Assembly.GetExecutingAssembly();
			AssemblyName en = assem.GetName();
			assemName		= en.Name;
			assemVer		= en.Version.ToString();
			protoVer		= Protocol.GetVersion();

			try
			{
				// default value
				this.useProtocol	= (byte)io.useProtocol;
				this.tmpProtocol	= this.useProtocol;
				
				this.useNetAddress  = (byte)io.netAddress;
				this.useBaudrate    = (byte)io.useBaudrate;
				this.useParity      = (byte)io.useParity;
				this.useDataBit     = (byte)io.useDataBit;
				this.useStopBit     = (byte)io.useStopBit;
				this.tmpNetAddress  = this.useNetAddress;
				this.tmpBaudrate    = this.useBaudrate;
				this.tmpParity      = this.useParity;
				this.tmpDataBit     = this.useDataBit;
				this.tmpStopBit     = this.useStopBit;

				gIO							= io;
				ao_Output					= new float[gIO.module.aoCh];
				usePowerON					= new float[gIO.module.aoCh];
				useSafeValue				= new float[gIO.module.aoCh];
				tmpPowerON					= new float[gIO.module.aoCh];
				tmpSafeValue				= new float[gIO.module.aoCh];
				useChTypeCode				= new byte[gIO.module.aoCh];
				useChSlewRate				= new byte[gIO.module.aoCh];
				useAIChTypeCode				= new byte[io.module.aiCh];
				chEnableBit					= new byte[io.module.aiCh];
				this.loAlarmStruct			= new AI_AlarmStruc[io.module.aiCh];
				this.hiAlarmStruct			= new AI_AlarmStruc[io.module.aiCh];
				this.doAlarmMap				= new DO_AlarmMap[io.module.doCh];

				for(int i=0; i<io.module.doCh; i++)
				{
					doAlarmMap[i].isAlarmDO		= false;
					doAlarmMap[i].status		= 0;
					doAlarmMap[i].hiAlarmAICh	= new byte[io.module.aiCh];
					doAlarmMap[i].loAlarmAICh	= new byte[io.module.aiCh];
					doAlarmMap[i].hiONAICh		= new byte[io.module.aiCh];
					doAlarmMap[i].loONAICh		= new byte[io.module.aiCh];

					for(int j=0; j<io.module.aiCh; j++)
					{
						doAlarmMap[i].hiAlarmAICh[j] = 0;
						doAlarmMap[i].loAlarmAICh[j] = 0;
						doAlarmMap[i].hiONAICh[j] = 0;
						doAlarmMap[i].loONAICh[j] = 0;
					}
				}

				this.powerOnBit		= new byte[io.module.doCh];
				this.safeBit		= new byte[io.module.doCh];

				// User set offline mode or not
				OffLineFlag			= ifOffline;
				if(OffLineFlag) // offline mode
				{
					if(Document.configArr[gIO.slotLocate] != null && Document.configArr[gIO.slotLocate].ConfigID == gIO.module.ID)
					{
						offlineConfig = Document.configArr[gIO.slotLocate];

						if(gIO.module.ID.IndexOf("28")>=0) // I-7028
						{
							this.useTypeCode		= 0x3F;
							this.tmpTypeCode		= this.useTypeCode;
							byte cfg0				= Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(8, 2), 16);
							this.useChecksum		= (byte)((cfg0 & 0x40)>>6);
							this.tmpChecksum		= this.useChecksum;
							this.useSlewRate		= 0;
							this.tmpSlewRate		= this.useSlewRate;
							this.useDataFormat		= (byte)(cfg0 & 0x03);
							this.tmpDataFormat		= this.useDataFormat;

							for(int i=0; i<gIO.module.aoCh; i++)
							{
								// write_AOTypeSlew
								useChTypeCode[i]	= Convert.ToByte(offlineConfig.ConfigCmd[i*7+1].Substring(4, 1));
								useChSlewRate[i]	= Convert.ToByte(offlineConfig.ConfigCmd[i*7+1].Substring(5, 1));

								// AO_SetAOSafeValue   
								useSafeValue[i]		= Convert.ToSingle(offlineConfig.ConfigCmd[i*7+2].Substring(5, 7));

								// AO_SetAO_PowerOnValue
								usePowerON[i]		= Convert.ToSingle(offlineConfig.ConfigCmd[i*7+5].Substring(3, 7));
								ao_Output[i]		= usePowerON[i];
							}
							this.wdtTimeout			= Convert.ToInt16(offlineConfig.ConfigCmd[57].Substring(4, 2), 16);
							this.tmpWDTTimeout		= this.wdtTimeout;
							this.wdtEnable			= Convert.ToInt16(offlineConfig.ConfigCmd[57].Substring(3, 1), 16);
							this.tmpWDTEnable		= this.wdtEnable;
						}
						else
						{	// non I-7028
							this.useTypeCode		= Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(4, 2), 16);
							this.tmpTypeCode		= this.useTypeCode;
							byte cfg0				= Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(8, 2), 16);
							this.useChecksum		= (byte)((cfg0 & 0x40)>>6);
							this.tmpChecksum		= this.useChecksum;
							this.useSlewRate		= (byte)((cfg0 & 0x3C)>>2);
							this.tmpSlewRate		= this.useSlewRate;
							this.useDataFormat		= (byte)(cfg0 & 0x03);
							this.tmpDataFormat		= this.useDataFormat;

							for(int i=0; i<gIO.module.aoCh; i++)
							{
								// AO_SetAOSafeValue   
								useSafeValue[i]		= Convert.ToSingle(offlineConfig.ConfigCmd[i*10+4].Substring(3, 7));

								// AO_SetAO_PowerOnValue
								usePowerON[i]		= Convert.ToSingle(offlineConfig.ConfigCmd[i*10+8].Substring(3, 7));
								ao_Output[i]		= usePowerON[i];
							}
							this.wdtTimeout			= Convert.ToInt16(offlineConfig.ConfigCmd[41].Substring(4, 2), 16);
							this.tmpWDTTimeout		= this.wdtTimeout;
							this.wdtEnable			= Convert.ToInt16(offlineConfig.ConfigCmd[41].Substring(3, 1), 16);
							this.tmpWDTEnable		= this.wdtEnable;
						}
					}
					else
					{
						if(gIO.module.ID.IndexOf("28")>=0) // I-7028
						{
							this.useTypeCode		= 0x3F;
							this.tmpTypeCode		= this.useTypeCode;
							byte cfg0				= 0;
							this.useChecksum		= (byte)((cfg0 & 0x40)>>6);
							this.tmpChecksum		= this.useChecksum;
							this.useSlewRate		= 0;
							this.tmpSlewRate		= this.useSlewRate;
							this.useDataFormat		= (byte)(cfg0 & 0x03);
							this.tmpDataFormat		= this.useDataFormat;

							for(int i=0; i<gIO.module.aoCh; i++)
							{
								// write_AOTypeSlew
								useChTypeCode[i]	= 0;
								useChSlewRate[i]	= 0;

								// AO_SetAOSafeValue   
								useSafeValue[i]		= 0;

								// AO_SetAO_PowerOnValue
								usePowerON[i]		= 0;
								ao_Output[i]		= 0;
							}
							this.wdtTimeout			= 0xFF;
							this.tmpWDTTimeout		= this.wdtTimeout;
							this.wdtEnable			= 0;
							this.tmpWDTEnable		= this.wdtEnable;
						}
						else
						{	// non I-7028
							this.useTypeCode		= 0x30;
							this.tmpTypeCode		= this.useTypeCode;
							byte cfg0				= 0;
							this.useChecksum		= (byte)((cfg0 & 0x40)>>6);
							this.tmpChecksum		= this.useChecksum;
							this.useSlewRate		= (byte)((cfg0 & 0x3C)>>2);
							this.tmpSlewRate		= this.useSlewRate;
							this.useDataFormat		= (byte)(cfg0 & 0x03);
							this.tmpDataFormat		= this.useDataFormat;

							for(int i=0; i<gIO.module.aoCh; i++)
							{
								// AO_SetAOSafeValue   
								useSafeValue[i]		= 0;

								// AO_SetAO_PowerOnValue
								usePowerON[i]		= 0;
								ao_Output[i]		= usePowerON[i];
							}
							this.wdtTimeout			= 0xFF;
							this.tmpWDTTimeout		= this.wdtTimeout;
							this.wdtEnable			= 0;
							this.tmpWDTEnable		= this.wdtEnable;
						}
					}
				}
				else // online mode, default value
				{
					if(gIO.module.ID.IndexOf("28")>=0) // I-7028
					{
						this.useTypeCode		= 0x3F;
						this.tmpTypeCode		= this.useTypeCode;
						byte cfg0				= 0;
						this.useChecksum		= (byte)((cfg0 & 0x40)>>6);
						this.tmpChecksum		= this.useChecksum;
						this.useSlewRate		= 0;
						this.tmpSlewRate		= this.useSlewRate;
						this.useDataFormat		= (byte)(cfg0 & 0x03);
						this.tmpDataFormat		= this.useDataFormat;

						for(int i=0; i<gIO.module.aoCh; i++)
						{
							// write_AOTypeSlew
							useChTypeCode[i]	= 0;
							useChSlewRate[i]	= 0;

							// AO_SetAOSafeValue   
							useSafeValue[i]		= 0;

							// AO_SetAO_PowerOnValue
							usePowerON[i]		= 0;
							ao_Output[i]		= 0;
						}
						this.wdtTimeout			= 0xFF;
						this.tmpWDTTimeout		= this.wdtTimeout;
						this.wdtEnable			= 0;
						this.tmpWDTEnable		= this.wdtEnable;
					}
					else
					{	// non I-7028
						this.useTypeCode		= 0x30;
						this.tmpTypeCode		= this.useTypeCode;
						byte cfg0				= 0;
						this.useChecksum		= (byte)((cfg0 & 0x40)>>6);
						this.tmpChecksum		= this.useChecksum;
						this.useSlewRate		= (byte)((cfg0 & 0x3C)>>2);
						this.tmpSlewRate		= this.useSlewRate;
						this.useDataFormat		= (byte)(cfg0 & 0x03);
						this.tmpDataFormat		= this.useDataFormat;

						for(int i=0; i<gIO.module.aoCh; i++)
						{
							// AO_SetAOSafeValue   
							useSafeValue[i]		= 0;

							// AO_SetAO_PowerOnValue
							usePowerON[i]		= 0;
							ao_Output[i]		= usePowerON[i];
						}
						this.wdtTimeout			= 0xFF;
						this.tmpWDTTimeout		= this.wdtTimeout;
						this.wdtEnable			= 0;
						this.tmpWDTEnable		= this.wdtEnable;
					}
				}

				string ID = io.module.ID;
				if(ID.IndexOf("28C")>=0) // 7028
				{
					// A. 25 solt0 idx checksum baud
					writeList.Add("25013F0A0021F");
					// B. write_EngSafeValue
					writeList.Add("24900021F");						
					writeList.Add("7E6S0+00.00021P");		// eg. Safe Value
					writeList.Add("7E7021R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("230+00.0003EF");
					// C. write_EngPowerOnValue
					writeList.Add("244021F");	
					writeList.Add("24F21W");	
					writeList.Add("24910021F");						
					writeList.Add("7E6S1+00.00021P");		// eg. Stated Value
					writeList.Add("7E7121R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("231+00.0003EF");
					// D. write_EngPowerOnValue
					writeList.Add("244121F");	
					writeList.Add("24F21W");
					writeList.Add("24920021F");						
					writeList.Add("7E6S2+00.00021P");		// eg. Power-on Value
					writeList.Add("7E7221R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("232+00.0003EF");
					// E. write_EngPowerOnValue
					writeList.Add("244221F");	
					writeList.Add("24F21W");	
					writeList.Add("24930021F");						
					writeList.Add("7E6S2+00.00021P");		// eg. Stated Value
					writeList.Add("7E7031R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("233+00.0003EF");
					// F. write_EngPowerOnValue
					writeList.Add("244321F");	
					writeList.Add("24F21W");	
					writeList.Add("24940021F");						
					writeList.Add("7E6S4+00.00021P");		// eg. Power-on Value
					writeList.Add("7E7421R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("234+00.0003EF");
					// G. write_EngPowerOnValue
					writeList.Add("244421F");	
					writeList.Add("24F21W");	
					writeList.Add("24950021F");						
					writeList.Add("7E6S5+00.00021P");		// eg. Power-on Value
					writeList.Add("7E7521R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("235+00.0003EF");
					// H. write_EngPowerOnValue
					writeList.Add("244521F");	
					writeList.Add("24F21W");	
					writeList.Add("24960021F");						
					writeList.Add("7E6S6+00.00021P");		// eg. Safe Value
					writeList.Add("7E7621R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("236+00.0003EF");
					// I. write_EngPowerOnValue
					writeList.Add("244621F");	
					writeList.Add("24F21W");	
					writeList.Add("24970021F");						
					writeList.Add("7E6S7+00.00021P");		// eg. Safe Value
					writeList.Add("7E7721R");						
					writeList.Add("23+00.0003EF");
					writeList.Add("237+00.0003EF");				
					// J. write_EngPowerOnValue
					writeList.Add("244721F");	
					writeList.Add("24F21W");	
					// K. write_WDT_timeout
					writeList.Add("7E30FF21F");	
					// write_CheckSrcumStatus
					writeList.Add("7E121F");	
				}
				else
				{
					if(ID.IndexOf("24")>=0) // 7024
					{
						// A. 25 xx xx xx xx
						writeList.Add("2501330A0021F");

						// B. write_ProductChannelNum
						writeList.Add("7E4021R");						
						writeList.Add("23+00.0003EF");
						// C. write_ModuleUniqueID
						writeList.Add("7E6S0+00.00021P");		// eg. Safe Value
						writeList.Add("230+00.0003EF");
						// D. write_ProductChannelNum
						writeList.Add("7E5021F");						
						writeList.Add("247021R");						
						writeList.Add("23+00.0003EF");
						writeList.Add("230+00.0003EF");
						// E. read_AOSafeValue
						writeList.Add("244021F");	
						writeList.Add("24F21W");	
						// F. write_ProductChannelNum
						writeList.Add("7E4121R");						
						writeList.Add("23+00.0003EF");
						// G. write_ModuleUniqueID
						writeList.Add("7E6S1+00.00021P");		// eg. Stated Value
						writeList.Add("231+00.0003EF");
						// H. write_ProductChannelNum
						writeList.Add("7E5121F");						
						writeList.Add("247121R");						
						writeList.Add("23+00.0003EF");
						writeList.Add("231+00.0003EF");
						// I. read_AOSafeValue
						writeList.Add("244121F");	
						writeList.Add("24F21W");	
						// J. write_ProductChannelNum
						writeList.Add("7E4221R");						
						writeList.Add("23+00.0003EF");
						// K. write_ModuleUniqueID
						writeList.Add("7E6S2+00.00021P");		// eg. Power-on Value
						writeList.Add("232+00.0003EF");
						// L. write_ProductChannelNum
						writeList.Add("7E5221F");						
						writeList.Add("247221R");						
						writeList.Add("23+00.0003EF");
						writeList.Add("232+00.0003EF");
						// M. read_AOSafeValue
						writeList.Add("244221F");	
						writeList.Add("24F21W");	
						// N. write_ProductChannelNum
						writeList.Add("7E4321R");						
						writeList.Add("23+00.0003EF");
						// O. write_ModuleUniqueID
						writeList.Add("7E6S3+00.00021P");		// eg. Power-on Value
						writeList.Add("233+00.0003EF");						
						// P. write_ProductChannelNum
						writeList.Add("7E5321F");						
						writeList.Add("247321R");						
						writeList.Add("23+00.0003EF");
						writeList.Add("233+00.0003EF");
						// Q. read_AOSafeValue
						writeList.Add("244321F");	
						writeList.Add("24F21W");	
						// R. write_WDT_timeout
						writeList.Add("7E30FF21F");	
						// S. write_CheckSrcumStatus
						writeList.Add("7E121F");
					}
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "Init Lib Failed");
			}

		}
		#endregion

		#region Property get set
		/// <summary>
		/// Set the response delay time of the I/O modules. 
		/// This setting only valid for the I-7000, M-7000 and DL series I/O modules 
		/// when it communicates by Modbus/RTU or Modbus/ASCII protocol.
		/// </summary>
		public short SetDelayTime(short delayT)
		{
			short			status	= -1;
			CmdDebug	gDebug	= new CmdDebug("SetDelayTime");

			status			= Protocol.SetResponseDelayTime(gIO, ref gDebug, delayT);
			return status;
		}

		public short GetDelayTime(ref short delayT)
		{
			short			status	= -1;
			CmdDebug	gDebug	= new CmdDebug("GetDelayTime");

			status			= Protocol.GetResponseDelayTime(gIO, ref gDebug,ref delayT);
			return status;
		}

		/// <summary>
		/// Write the value being calculated to Analog Output module then 
		/// the output value would be converted and output as selected range (or type code).
		/// </summary>
		/// <param name="chIndex">The channel index of the Analog Output module.</param>
		/// <param name="aoFVal">The value in float format being calculated, set and output.</param>
		/// <returns>The function returns the 0 (no error) or -1 (error occurred).</returns>
		/// <example>
		/// usConfig		cfg;
		///	short			st;
		///	double			dbVal;
		/// // After open module session and get model name and firmware version, 
		/// // user can call WriteAO Method to output a value of the Analog Output module.
		///	dbVal			= 5.25;
		///	st				= cfg.WriteAO(Convert.ToInt16(gIO.chIdx), dbVal);
		/// </example>
		public short WriteAO(short chIndex, float aoFVal)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("WriteAOFloat_" + chIndex.ToString());

			if(!this.OffLineFlag)
			{
				if(this.DataFormat == 0) // engineering value
				{
					if(this.CProtocol<1)
						status = AOProtocol.Write_AO(gIO, ref gDebug, chIndex, (short)useDataFormat, aoFVal, 0);
					else
					{
						// WinPAC and ViewPAC
						if(this.ID.IndexOf("22")>=0 )
							status = AOProtocol.Write_AO(gIO, ref gDebug, chIndex, (short)useDataFormat
								, 0, FloatToEngineering(this.useChTypeCode[chIndex], aoFVal));
						else
							status = AOProtocol.Write_AO(gIO, ref gDebug, chIndex, (short)useDataFormat
								, 0, FloatToEngineering(this.useTypeCode, aoFVal));
					}
				}
				else if(DataFormat == 1)	// %
				{
					if((this.ID.IndexOf("22")>=0 )||(this.ID.IndexOf("28")>=0 )||(this.ID.IndexOf("26")>=0 ))
					{
						status = AOProtocol.Write_AO(gIO, ref gDebug, chIndex, (short)useDataFormat
							, ToAOPercent(this.useChTypeCode[chIndex], aoFVal), 0);
					}
					else
					{
						status = AOProtocol.Write_AO(gIO, ref gDebug, chIndex, (short)useDataFormat
							, ToAOPercent(this.useTypeCode, aoFVal), 0);
					}
				}
				else // hex value
				{
					if((this.ID.IndexOf("22")>=0 )||(this.ID.IndexOf("28")>=0 )||(this.ID.IndexOf("26")>=0 ))
					{
						status = AOProtocol.Write_AO(gIO, ref gDebug, chIndex, (short)useDataFormat
							, aoFVal, ToAOHex(this.useChTypeCode[chIndex], aoFVal));
					}
					else
					{
						status = AOProtocol.Write_AO(gIO, ref gDebug, chIndex, (short)useDataFormat
							, aoFVal, ToAOHex(this.useTypeCode, aoFVal));
					}
				}
			}
			ao_Output[chIndex]	= aoFVal;
			return status;
		}

		public short GetWiring(ref uint wiring, byte[] bitArr)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("GetWiring");

			if(!OffLineFlag)
			{
				status = AOProtocol.GetChWiringStatus(gIO, ref gDebug, ref wiring, bitArr);
			}
			else
			{
				// wiring always is OK, when offline
				wiring = 0;
				Protocol.toBinary(wiring,gIO.module.aoCh, bitArr);
			}
			return status;
		}

		public short SetPowerOnValue(short chIndex)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("SetAOPowerOnValue_" + chIndex.ToString());

			// 1. Temp save Power-on Value
			if(chIndex<0) usePowerON[0]	= ao_Output[0];
			else usePowerON[chIndex]	= ao_Output[chIndex];
			
			if(SlotLocate>=0 && chIndex>=0 && writeList.Count>0)
			{
				if(gIO.module.ID.IndexOf("28C")>=0)
				{
					writeList[4+chIndex*7] = string.Format("23+{0:00.000}3EF", usePowerON[chIndex]);		// eg.24  After Value		
					writeList[5+chIndex*7] = string.Format("23{0}+{1:00.000}3EF", chIndex, usePowerON[chIndex]);	// eg.24  After Value		
				}
				else
				{	
					if(ao_Output[chIndex] >= 0)
					{
						writeList[7+chIndex*10] = string.Format("23+{0:00.000}3EF", usePowerON[chIndex]);		// eg.24  After Value		
						writeList[8+chIndex*10] = string.Format("23{0}+{1:00.000}3EF", chIndex, usePowerON[chIndex]);	// eg.24  After Value	
					}
					else
					{
						writeList[7+chIndex*10] = string.Format("23{0:00.000}3EF", usePowerON[chIndex]);		// eg.24  After Value		
						writeList[8+chIndex*10] = string.Format("23{0}{1:00.000}3EF", chIndex, usePowerON[chIndex]);	// eg.24  After Value		
					}
				}
			}
		
			// 2. Write Power-on Value
			if(!OffLineFlag)
			{
				status = AOProtocol.SetPowerOn_AO(gIO, ref gDebug, (short)useDataFormat, chIndex);
			}
			return status;
		}

		public short GetPowerOnValue(short chIndex, ref float powerOnFVal, ref int powerOnLVal)
		{
			short status = 0;
			powerOnLVal = 0;
			CmdDebug gDebug = new CmdDebug("GetAOPowerOnValue_" + chIndex.ToString());

			if(!OffLineFlag)
			{
				try
				{
					status = AOProtocol.GetPowerOn_AO(gIO, ref gDebug, (short)useDataFormat, chIndex, ref powerOnFVal, ref powerOnLVal);
				}
				catch(Exception)
				{
					// It's no need to catch this exception, the controller may not support this cmd
				}
			}
			else 
			{
				powerOnFVal = this.usePowerON[chIndex];
			}

			if(SlotLocate>=0 && writeList.Count>0)
			{
				if(gIO.module.ID.IndexOf("28C")>=0)
				{
					try
					{
						if(OffLineFlag)
						{
							writeList[4+chIndex*7] = string.Format("23+{0:00.000}3EF", usePowerON[chIndex]);		// eg.24  After Value		
							writeList[5+chIndex*7] = string.Format("23{0}+{1:00.000}3EF", chIndex, usePowerON[chIndex]);	// eg.24  After Value		
						}
					}
					catch(Exception)
					{
					}
				}
				else
				{	
					if(usePowerON[chIndex] >= 0)
					{
						writeList[7+chIndex*10] = string.Format("23+{0:00.000}3EF", usePowerON[chIndex]);		// eg.24  After Value		
						writeList[8+chIndex*10] = string.Format("23{0}+{1:00.000}3EF", chIndex, usePowerON[chIndex]);	// eg.24  After Value	
					}
					else
					{
						writeList[7+chIndex*10] = string.Format("23{0:00.000}3EF", usePowerON[chIndex]);		// eg.24  After Value		
						writeList[8+chIndex*10] = string.Format("23{0}{1:00.000}3EF", chIndex, usePowerON[chIndex]);	// eg.24  After Value		
					}
						
				}
			}

			return status;
		}



		public short SetSafeValue(short chIndex)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("SetAOSafeValue_" + chIndex.ToString());

			// 1. Temp save Safe Value
			if(chIndex<0) useSafeValue[0]	= ao_Output[0];
			else useSafeValue[chIndex]		= ao_Output[chIndex];
			
			if(SlotLocate>=0 && chIndex>=0 && writeList.Count>0)
			{
				if(gIO.module.ID.IndexOf("28C")>=0)
				{
					writeList[2+chIndex*7] = string.Format("7E6S{0}+{1:00.000}21P", chIndex, useSafeValue[chIndex]);	// eg.24  After Value		
				}
				else
				{	
					if(ao_Output[chIndex] >= 0)
					{
						writeList[2+chIndex*10] = string.Format("23+{0:00.000}3EF", useSafeValue[chIndex]);			// eg.24  After Value		
						writeList[3+chIndex*10] = string.Format("7E6S{0}+{1:00.000}21P", chIndex, useSafeValue[chIndex]);		// eg.24  After Value		
						writeList[4+chIndex*10] = string.Format("23{0}+{1:00.000}3EF", chIndex, useSafeValue[chIndex]);	// eg.24  After Value		
					}
					else
					{
						writeList[2+chIndex*10] = string.Format("23{0:00.000}3EF", useSafeValue[chIndex]);			// eg.24  After Value		
						writeList[3+chIndex*10] = string.Format("7E6S{0}{1:00.000}21P", chIndex, useSafeValue[chIndex]);		// eg.24  After Value		
						writeList[4+chIndex*10] = string.Format("23{0}{1:00.000}3EF", chIndex, useSafeValue[chIndex]);	// eg.24  After Value			
					}
				}
			}
			
			// 2. Write Safe Value
			if(!OffLineFlag)
			{
				status = AOProtocol.SetSafeValue_AO(gIO, ref gDebug, (short)useDataFormat, chIndex);
			}
			return status;
		}

		public short GetSafeValue(short chIndex, ref float safeFVal, ref int safeLVal)
		{
			short status = 0;
			safeLVal = 0;
			CmdDebug gDebug = new CmdDebug("GetAOSafeValue_" + chIndex.ToString());

			if(!OffLineFlag)
			{
				// Get SafeValue Value
				status		= AOProtocol.GetSafeValue_AO(gIO, ref gDebug, (short)useDataFormat, chIndex, ref safeFVal, ref safeLVal);
			}
			else
			{
				safeFVal = this.useSafeValue[chIndex];
			}


			if(SlotLocate>=0 && writeList.Count>0)
			{
				if(gIO.module.ID.IndexOf("28C")>=0)
				{
					writeList[2+chIndex*7] = string.Format("7E6S{0}+{1:00.000}21P", chIndex, useSafeValue[chIndex]);
				}
				else
				{	
					if(useSafeValue[chIndex] >= 0)
					{
						writeList[2+chIndex*10] = string.Format("23+{0:00.000}3EF", useSafeValue[chIndex]);			// eg.24  After Value		
						writeList[3+chIndex*10] = string.Format("7E6S{0}+{1:00.000}21P", chIndex, useSafeValue[chIndex]);		// eg.24  After Value		
						writeList[4+chIndex*10] = string.Format("23{0}+{1:00.000}3EF", chIndex, useSafeValue[chIndex]);	// eg.24  After Value		
					}
					else
					{
						writeList[2+chIndex*10] = string.Format("23{0:00.000}3EF", useSafeValue[chIndex]);			// eg.24  After Value		
						writeList[3+chIndex*10] = string.Format("7E6S{0}{1:00.000}21P", chIndex, useSafeValue[chIndex]);		// eg.24  After Value		
						writeList[4+chIndex*10] = string.Format("23{0}{1:00.000}3EF", chIndex, useSafeValue[chIndex]);	// eg.24  After Value		
					}
				
				}
			}
			return status;
		}

		/// <summary>
		/// Read AO (Analog Output) channel's output value.
		/// This method can reads the Analog Output module analog output value. 
		/// </summary>
		/// <param name="chIndex">The channel index of the Analog Output module.</param>
		/// <param name="aoFVal">The returned the Analog Output output value.</param>
		/// <param name="aoHVal">The returned the Analog Output hex format output value.</param>
		/// <returns>The function returns the 0 (no error) or -1 (error occurred).</returns>
		/// <example>
		/// usConfig			cfg;
		///	short				st;
		///	float				aoFVal;
		///	int					aoHVal;
		/// // After open module session and get model name and firmware version, 
		/// // user can call ReadAO Method to manual read AO channel's output value.
		/// st							= cfg.ReadAO(Convert.ToInt16(gIO.chIdx), ref aoFVal, ref aoHVal);
		/// </example>
		public short ReadAO(short chIndex, ref float aoFVal, ref int aoHVal)
		{
			short status2 = 0;
			aoHVal = 0;
			CmdDebug gDebug2 = new CmdDebug("ReadAO_" + chIndex.ToString());

			if(!OffLineFlag)
			{
				status2 = AOProtocol.Read_AO(gIO, ref gDebug2, chIndex, (short)useDataFormat, ref aoFVal, ref aoHVal);

				if(useDataFormat == 2)
				{
					if((this.ID.IndexOf("22")>=0 )||(this.ID.IndexOf("28")>=0 )||(this.ID.IndexOf("26")>=0 ))
						// NOTE: 
						// To handle 5V0, 10V0, 20mA0 and 20mA1... different range output could got only one range response. 
						// eg. AOTypeCode(2)=2, used 5V0; but the response command shows range code to AOTypeCod(0)=0.
						// To avoid incorrect calculation on AO and WinPAC 8000, and follow their
						// characteristic that only one range type code value could response individually, 
						// we change the Float value calculation use range code separately. As well as valid
						// to model name 7021.
						aoFVal						= ToAOFloat(this.useChTypeCode[chIndex], (short)aoHVal);
					else
						aoFVal						= ToAOFloat(this.useTypeCode, (short)aoHVal);
				}
			}
			else // in OfflineMode
			{
				aoFVal = ao_Output[chIndex];
			}
			return status2;
		}

		/// <summary>
		/// Read the last AO (Analog Output) channel's output data.
		/// If the I/O module with a special command could not output the value of the Analog Output module at a given instant, 
		/// the Device object could issues a "read AO" command to get the output value of this module. In this case, the specified property is set False.
		/// </summary>
		/// <param name="chIndex">The channel index of the Analog Output module.</param>
		/// <param name="aoFVal">The last output data value of AO channel.</param>
		/// <param name="aoHVal">The last output data hex format value of AO channel.</param>
		/// <returns>The function returns the 0 (no error) or -1 (error occurred).</returns>
		/// <example>
		/// usConfig			cfg;
		///	short				st;
		///	float				aoFVal;
		///	int					aoHVal;
		/// // To get last AO data of the Analog Output modules after Analog Output
		/// // module set Safe-value, Power-on Value or writing.
		/// st							= cfg.ReadLastAO(Convert.ToInt16(gIO.chIdx), ref aoFVal, ref aoHVal);
		/// </example>
		public short ReadLastAO(short chIndex, ref float aoFVal, ref int aoHVal)
		{
			short status2 = 0;
			aoHVal = 0;
			CmdDebug gDebug2 = new CmdDebug("ReadLastAO_" + chIndex.ToString());

			if(!OffLineFlag)
			{
				status2 = AOProtocol.Read_LastAO(gIO, ref gDebug2, chIndex, (short)useDataFormat, ref aoFVal, ref aoHVal);
				if(useDataFormat == 2)
				{
					if((this.ID.IndexOf("22")>=0 )||(this.ID.IndexOf("28")>=0) )
						// NOTE: 
						// To handle 5V0, 10V0, 20mA0 and 20mA1... different range output could got only one range response. 
						// eg. AOTypeCode(2)=2, used 5V0; but the response command shows range code to AOTypeCod(0)=0.
						// To avoid incorrect calculation on AO and WinPAC 8000, and follow their
						// characteristic that only one range type code value could response individually, 
						// we change the Float value calculation use range code separately. As well as valid
						// to model name 7021.
						aoFVal						= ToAOFloat(this.useChTypeCode[chIndex], (short)aoHVal);
					else if(ID == "87026")
						aoFVal						= ToAOFloat(this.useChTypeCode[chIndex], (ushort)aoHVal);
					else
						aoFVal						= ToAOFloat(this.useTypeCode, (short)aoHVal);
				}
			}
			else
			{
				aoFVal						= ao_Output[chIndex];
			}
			return status2;
		}

		/// <summary>
		/// Set the range type code and slew rate of a single AO channel.
		/// Only valid for modules with per-channel configuration.
		/// </summary>
		public short SetChTypeSlew(short chIndex, byte typeCode, byte slewRate)
		{
			short status = -1;
			string ID = gIO.module.ID;

			if((ID.IndexOf("28C")>=0)||(ID.IndexOf("22")>=0)||(ID.IndexOf("26")>=0))
			{
				CmdDebug gDebug = new CmdDebug("SetChTypeSlew_" + chIndex.ToString());
				if(!OffLineFlag)
				{
					status = AOProtocol.SetAOTypeSlew(gIO, ref gDebug, chIndex, typeCode, slewRate);
					if(status == 0)
					{
						this.useChTypeCode[chIndex] = typeCode;
						this.useChSlewRate[chIndex] = slewRate;
					}
				}
				else
				{
					this.useChTypeCode[chIndex] = typeCode;
					this.useChSlewRate[chIndex] = slewRate;
				}

				if(SlotLocate>=0 && ID.IndexOf("28C")>=0)
					writeList[1+chIndex*7] = string.Format("249{0:X1}{1:X1}{2:X1}21F", chIndex, typeCode, slewRate);
			}
			return status;
		}

		/// <summary>
		/// Get the range type code and slew rate of a single AO channel.
		/// Only valid for modules with per-channel configuration.
		/// </summary>
		public short GetChTypeSlew(short chIndex, ref byte typeCode, ref byte slewRate)
		{
			short status = -1;
			string ID = gIO.module.ID;

			try
			{
				if((ID.IndexOf("28C")>=0)||(ID.IndexOf("22")>=0)||(ID.IndexOf("26")>=0))
				{
					CmdDebug gDebug = new CmdDebug("GetChTypeSlew_" + chIndex.ToString());
					if(!OffLineFlag)
					{
						status = AOProtocol.GetAOTypeSlew(gIO, ref gDebug, chIndex, ref typeCode, ref slewRate);
						if(status == 0)
						{
							this.useChTypeCode[chIndex] = typeCode;
							this.useChSlewRate[chIndex] = slewRate;
						}
					}
					else
					{
						typeCode = this.useChTypeCode[chIndex];
						slewRate = this.useChSlewRate[chIndex];
					}
				}

				if(SlotLocate>=0 && ID.IndexOf("28C")>=0)
					writeList[1+chIndex*7] = string.Format("249{0:X1}{1:X1}{2:X1}21F", chIndex, typeCode, slewRate);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "Exception at GetChTypeSlew");
			}
			return status;
		}
		#endregion

		#region public property get set
		public int Firmware 
		{ 
			get{ return Utility.ToFirmware(gIO.module.Firmware); }
		}

		/// <summary>
		/// Returns the model name of the I/O module on a specified COM port.
		/// Returns an empty string if no I/O module on the specified port.
		/// </summary>
		public string ID
		{
			get{ return gIO.module.ID; }
		}
		/// <summary>
		/// Returns the number of analog output channels of the specified I/O module.
		/// </summary>
		public short AOCh
		{
			get{ return gIO.module.aoCh; }
		}
		/// <summary>
		/// Returns the number of analog input channels of the specified I/O module.
		/// </summary>
		public short AICh
		{
			get{ return gIO.module.aiCh; }
		}
		/// <summary>
		/// Returns the number of digital output channels of the specified I/O module.
		/// </summary>
		public short DOCh
		{
			get{ return gIO.module.doCh; }
		}
		/// <summary>
		/// Returns the number of digital input channels of the specified I/O module.
		/// </summary>
		public short DICh
		{
			get{ return gIO.module.diCh; }
		}
		/// <summary>
		/// Returns the COM interface used for communication with the specified I/O module.
		/// </summary>
		public short CommunicationInterface
		{
			get{ return gIO.useInterface; }
		}
		/// <summary>
		/// Returns the index of the serial port used for communication with the specified I/O module.
		/// </summary>
		public short Comport
		{
			get{ return gIO.usePort; }
		}
		/// <summary>
		/// Get the parity checking method of the COM port used for communication with the specified 
		/// I/O module to none, odd, or even check.
		/// </summary>
		public byte Parity
		{
			get{ return useParity; }
			set{ tmpParity = value; }
		}
		/// <summary>
		/// Get the data bit of the COM port used for communication with the specified I/O module to 
		/// 7 or 8 bits. 
		/// </summary>
		public byte DataBit
		{
			get{ return (byte)gIO.useDataBit; }
		}
		/// <summary>
		/// Get the stop bit of the COM port used for communication with the specified I/O module to 
		/// 1 or 2 bits. On a PC/AT-compatible computer, one bit is usually used.
		/// </summary>
		public byte StopBit
		{
			get{ return useStopBit; }
			set{ tmpStopBit = value; }
		}
		/// <summary>
		/// Get or set the network device number of an I/O module.
		/// </summary>
		public byte	Address
		{
			get {return this.useNetAddress;}
			set {this.tmpNetAddress = value;}
		}
		/// <summary>
		/// Get the range type code of an I/O module.
		/// </summary>
		public byte TypeCode
		{
			get {return this.useTypeCode;}
			set {this.tmpTypeCode= value;}
		}
		/// <summary>
		/// Get or set the baud rate of the COM port used for communication with the specified 
		/// I/O module to one of various baud rates.
		/// </summary>
		public byte BaudRate
		{
			get {return this.useBaudrate;}
			set {this.tmpBaudrate = value;}
		}
		/// <summary>
		/// Get or set the checksum status of an I/O module.
		/// </summary>
		public bool Checksum
		{
			get {if(this.useChecksum == 1) return true; else return false;}
			set {if(value) this.tmpChecksum = 1;	else this.tmpChecksum = 0;}
		}
		/// <summary>
		/// Get or set the Slew Rate of an I/O module.
		/// </summary>
		public byte SlewRate
		{
			get {return this.useSlewRate;}
			set {this.tmpSlewRate= value;}
		}
		/// <summary>
		/// Get or set the data format of an I/O module.
		/// </summary>
		public byte DataFormat
		{
			get {return this.useDataFormat;}
			set {this.tmpDataFormat= value;}
		}
		/// <summary>
		/// Returns the communication protocol used for communication with the specified I/O module.
		/// </summary>
		public	byte CProtocol
		{
			get{ return useProtocol; }
			set{ tmpProtocol = value; }
		}
		/// <summary>
		/// Returns the supported communication protocols of hardware. 
		/// </summary>
		public	short SupportProtocol
		{
			get{ return gIO.supportedProtocol; }
		}
		/// <summary>
		/// Returns the I/O module position in I-87K or DevCon PLC. If the I/O module is in rack number 2 and 
		/// is in the slot number 4, the specified property is returned as 2004.
		/// </summary>
		public short SlotLocate
		{
			get{ return gIO.slotLocate; }
		}
		/// <summary>
		/// Get or set the response delay time in milliseconds of an I/O module.
		/// </summary>
		public float ResponseDelayTime
		{
			get {return this.useDelayTime;}
			set {this.tmpDelayTime= value;}
		}
		/// <summary>
		/// Get or set the watch-dog timeout value. 
		/// Unit of Watchdog timeout is equal to 0.1 second. 
		/// The Watchdog timeout is from 0.3 second to 25.5 second.
		/// </summary>
		public short WDTTimeout
		{
			get {return this.wdtTimeout;}
			set {this.tmpWDTTimeout = value; wdtChanged = true;}
		}
		/// <summary>
		/// Get or set the watch-dog status.
		/// </summary>
		public bool WDTEnabled
		{
			get {if(this.wdtEnable == 1) return true; else return false;}
			set {if(value) this.tmpWDTEnable = 1;	else this.tmpWDTEnable = 0; if(this.tmpWDTEnable != this.wdtEnable) this.wdtChanged = true;}
		}
		#endregion
		// DIO
		#region public method dio
		public bool WDTStatus()
		{
			
			short			status		= 0;
			bool			WDT_Bit		= false;

			string			returnStr	= string.Empty;
			CmdDebug	gDebug		= new CmdDebug("GetWDTStatus");

			if(!OffLineFlag)
			{
				status = DIOProtocol.GetWDTStatus(gIO, ref gDebug, ref WDT_Bit);
				if(status == 0)
				{
					returnStr = gDebug.rec.Substring(1);
				}
			}
			
			return WDT_Bit;
		}

		public void GetWDTConfig()
		{
			
			short			status		= 0;
			short			timeout		= 0;
			short			enable		= 0;

			string			returnStr	= string.Empty;
			CmdDebug	gDebug		= new CmdDebug("GetWDTConfig");

			if(!OffLineFlag)
			{
				status = DIOProtocol.GetWDTTimer(gIO, ref gDebug, ref timeout, ref enable);
				if(status == 0)
				{
					returnStr = gDebug.rec.Substring(1);
					wdtTimeout = timeout;
					wdtEnable = enable;
				}
			}
		}

		public short UpdateWDTTimeoutStatus()
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("SetWDTTimeoutStatus");

			// save to memory
			if(this.wdtChanged)
			{
				if(!OffLineFlag)
				{
					status		= DIOProtocol.SetWDTTimer(gIO, ref gDebug
						, this.tmpWDTTimeout, this.tmpWDTEnable);
					if(status == 0)
					{
						wdtTimeout		= tmpWDTTimeout;
						wdtEnable		= tmpWDTEnable;
						wdtChanged		= false;
					}
				}
				else // offline mode
				{
					wdtTimeout = tmpWDTTimeout;
					wdtEnable = tmpWDTEnable;
					wdtChanged = false;
				}
			}
			return status;
		}

		public void ResetWDT()
		{
			
			short			status		= 0;

			string			returnStr	= string.Empty;
			CmdDebug	gDebug		= new CmdDebug("ResetWDT");

			if(!OffLineFlag)
			{
				status = DIOProtocol.ResetWDT(gIO, ref gDebug);
				if(status == 0)
				{
					returnStr = gDebug.rec.Substring(1);
				}
			}
		}

		public void HostOK()
		{
			
			short			status		= 0;

			string			returnStr	= string.Empty;
			CmdDebug	gDebug		= new CmdDebug("HostOK");

			if(!OffLineFlag)
			{
				if(useProtocol == 0)
				{
					status = DIOProtocol.HostOK(gIO, ref gDebug);
				}
			}
		}
		#endregion

		#region public method
		/// <summary>
		/// Convert the hex value to float value.
		/// </summary>
		/// <param name="typeCode">The range type code of the Analog Output modules.</param>
		/// <param name="rawData">The value to convert.</param>
		/// <returns>The function returns the float format of conversion result.</returns>
		/// <example>
		/// usConfig		cfg;
		///	short			st;
		///	double			dbVal;
		///	float			aoFVal;
		///	int				aoHVal;
		/// // To convert the converting results. In this example, the range type is code 48 (0 - 20 mAmp)
		/// //and the raw data is 3278.
		/// st							= cfg.ReadAO(Convert.ToInt16(gIO.chIdx), ref aoFVal, ref aoHVal);
		/// dbVal						= Convert.ToDouble(cfg.ToAOFloat(Globals.AOInfo.range, aoHVal));
		/// </example>
		public float ToAOFloat(short typeCode, int rawData)
		{
			float fVal			= 0;
			switch(typeCode)
			{
				case Common.AO_0to20:	// 0..20mA
					if((this.ID.IndexOf("28C")>=0)||(this.ID.IndexOf("22")>=0) )   // 7028/WP-8022-CE7
						aoHexToFloat(rawData, 0, 4095, 0, 20, ref fVal);
					else if(this.ID == "87026") // v->c
						aoHexToFloat(rawData, 0, 65535, 0, 20, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 0, 20, ref fVal);
					break;
				case Common.AO_4to20:	// 4..20mA
					if((this.ID.IndexOf("28C")>=0)||(this.ID.IndexOf("22")>=0) )   // 7028/WP-8x37-CE7
						aoHexToFloat(rawData, 0, 4095, 4, 20, ref fVal);
					else if(this.ID == "87026") // v->c
						aoHexToFloat(rawData, 0, 65535, 4, 20, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 4, 20, ref fVal);
					break;
				case Common.AO_0to10:	// 0..10V
					if((this.ID.IndexOf("28C")>=0)||(this.ID.IndexOf("22")>=0) )   // 7028/WP-8022-8037-CE7
						aoHexToFloat(rawData, 0, 4095, 0, 10, ref fVal);
					else if(this.ID == "87026") // v->c
						aoHexToFloat(rawData, 0, 65535, 0, 10, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 0, 10, ref fVal);
					break;
				case Common.AO_0to5:    // 0..5V
					if((this.ID.IndexOf("28C")>=0)||(this.ID.IndexOf("22")>=0) )   // 7028/WP-8022-CE7
						aoHexToFloat(rawData, 0, 4095, 0, 5, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 0, 5, ref fVal);
					break;
				case Common.AO_0to20_0:	// 0..20mA
					if(this.ID.IndexOf("7021")>=0 )
						aoHexToFloat(rawData, 0, 4095, 0, 20, ref fVal);
					else if(this.ID == "87026P") // V->C
						aoHexToFloat(rawData, 0, 65535, 0, 20, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 0, 20, ref fVal);
					break;
				case Common.AO_4to20_0:	// 4..20mA
					if(this.ID.IndexOf("7021")>=0 )
						aoHexToFloat(rawData, 0, 4095, 4, 20, ref fVal);
					else if(this.ID == "87026P") // V->C
						aoHexToFloat(rawData, 0, 65535, 4, 20, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 4, 20, ref fVal);
					break;
				case Common.AO_0to10_0:
					if(this.ID.IndexOf("7021")>=0 )
						aoHexToFloat(rawData, 0, 4095, 0, 10, ref fVal);
					else if(this.ID == "87026P") // V->C
						aoHexToFloat(rawData, 0, 65535, 0, 10, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 0, 10, ref fVal);
					break;
				case Common.AO_10to10_0:
					if(this.ID == "87026P") // V->C
						aoHexToFloat(rawData, -32768, 32767, -10, 10, ref fVal);
					else
						aoHexToFloat(rawData, -16384, 16383, -10, 10, ref fVal);
					break;
				case Common.AO_0to5_0:
					if(this.ID == "87026P") // V->C
						aoHexToFloat(rawData, 0, 65535, 0, 5, ref fVal);
					else
						aoHexToFloat(rawData, 0, 16383, 0, 5, ref fVal);
					break;
				case Common.AO_5to5_0:
					if(this.ID == "87026P") // V->C
						aoHexToFloat(rawData, -32768, 32767, -5, 5, ref fVal);
					else
						aoHexToFloat(rawData, -16384, 16383, -5, 5, ref fVal);
					break;
				case Common.AO_D_A:    // 3 Reserved for DA function
					break;
			}

			return fVal;
		}
		/// <summary>
		/// Analog output hex to float
		/// </summary>
		/// <param name="rawData"></param>
		/// <param name="refBegin"></param>
		/// <param name="refEnd"></param>
		/// <param name="targetBegin"></param>
		/// <param name="targetEnd"></param>
		/// <param name="ResultData"></param>
		private void aoHexToFloat(int rawData, int refBegin, int refEnd, float targetBegin, float targetEnd, ref float ResultData)
		{
			ResultData = targetEnd - (targetEnd - targetBegin) * ((float)(refEnd - rawData)/(float)(refEnd - refBegin));
		}

		/// <summary>
		/// Converts the float format value to hex string.
		/// </summary>
		/// <param name="typeCode">The range type code of the Analog Output modules.</param>
		/// <param name="rawData">The value to convert.</param>
		/// <returns>The function returns the integer hexadecimal string represents converting result 
		/// of the input value.</returns>
		public int ToAOHex(short typeCode, float rawData)
		{
			int aoHex = 0;
			switch(typeCode)
			{
				case Common.AO_0to20:	// 0..20mA
					if((this.ID.IndexOf("22")>=0 )||(this.ID.IndexOf("28")>=0 ))   // 7022/7028
						aoFloatToHex(rawData, 0, 20, 0, 4095, ref aoHex);
					else if(this.ID == "87026") // v->c
						aoFloatToHex(rawData, 0, 20, 0, 65535, ref aoHex);
					else
						aoFloatToHex(rawData, 0, 20, 0, 16383, ref aoHex);
					break;
				case Common.AO_4to20:	// 4..20mA
					if((this.ID.IndexOf("22")>=0 )||(this.ID.IndexOf("28")>=0 ))   // 7022/7028
						aoFloatToHex(rawData, 4, 20, 0, 4095, ref aoHex);
					else if(this.ID == "87026") // v->c
						aoFloatToHex(rawData, 4, 20, 0, 65535, ref aoHex);
					else
						aoFloatToHex(rawData, 4, 20, 0, 16383, ref aoHex);
					break;
				case Common.AO_0to10:	// 0..10V
					if((this.ID.IndexOf("22")>=0 )||(this.ID.IndexOf("28")>=0 ))   // 7022/7028
						aoFloatToHex(rawData, 0, 10, 0, 4095, ref aoHex);
					else if(this.ID == "87026") // v->c
						aoFloatToHex(rawData, 0, 10, 0, 65535, ref aoHex);
					else
						aoFloatToHex(rawData, 0, 10, 0, 16383, ref aoHex);
					break;
				case Common.AO_0to5:    // 0..5V
					if((this.ID.IndexOf("28C")>=0)||(this.ID.IndexOf("22")>=0) )   // 7028/WP-8022-CE7
						aoFloatToHex(rawData, 0, 5, 0, 4095, ref aoHex);
					else
						aoFloatToHex(rawData, 0, 5, 0, 16383, ref aoHex);
					break;
				case Common.AO_0to20_0:	// 0..20mA
					if(this.ID.IndexOf("7021")>=0 )
						aoFloatToHex(rawData, 0, 20, 0, 4095, ref aoHex);
					else if(this.ID == "87026P") // V->C
						aoFloatToHex(rawData, 0, 20, 0, 65535, ref aoHex);
					else
						aoFloatToHex(rawData, 0, 20, 0, 16383, ref aoHex);
					break;
				case Common.AO_4to20_0:	// 4..20mA
					if(this.ID.IndexOf("7021")>=0 )
						aoFloatToHex(rawData, 4, 20, 0, 4095, ref aoHex);
					else if(this.ID == "87026P") // V->C
						aoFloatToHex(rawData, 4, 20, 0, 65535, ref aoHex);
					else
						aoFloatToHex(rawData, 4, 20, 0, 16383, ref aoHex);
					break;
				case Common.AO_0to10_0:
					if(this.ID.IndexOf("7021")>=0 )
						aoFloatToHex(rawData, 0, 10, 0, 4095, ref aoHex);
					else if(this.ID == "87026P") // V->C
						aoFloatToHex(rawData, 0, 10, 0, 65535, ref aoHex);
					else
						aoFloatToHex(rawData, 0, 10, 0, 16383, ref aoHex);
					break;
				case Common.AO_10to10_0:
					if(this.ID == "87026P") // V->C
						aoFloatToHex(rawData, -10, 10, -32768, 32767, ref aoHex);
					else
						aoFloatToHex(rawData, -10, 10, -16384, 16383, ref aoHex);
					break;
				case Common.AO_0to5_0:
					if(this.ID == "87026P") // V->C
						aoFloatToHex(rawData, 0, 5, 0, 65535, ref aoHex);
					else
						aoFloatToHex(rawData, 0, 5, 0, 16383, ref aoHex);
					break;
				case Common.AO_5to5_0:
					if(this.ID == "87026P") // V->C
						aoFloatToHex(rawData, -5, 5, -32768, 32767, ref aoHex);
					else
						aoFloatToHex(rawData, -5, 5, -16384, 16383, ref aoHex);
					break;
				case Common.AO_D_A:    // 3 Reserved for DA function
					break;
			}
			return aoHex;
		}

		/// <summary>
		/// Analog output float to hex
		/// </summary>
		/// <param name="rawData"></param>
		/// <param name="refBegin"></param>
		/// <param name="refEnd"></param>
		/// <param name="targetBegin"></param>
		/// <param name="targetEnd"></param>
		/// <param name="ResultData"></param>
		private void aoFloatToHex(float rawData, float refBegin, float refEnd, int targetBegin, int targetEnd, ref int ResultData)
		{
			ResultData = (int)(targetEnd - (targetEnd - targetBegin) * ((refEnd - rawData)/(refEnd - refBegin)));
		}

		/// <summary>
		/// Converts the float format value to percent form.
		/// Together with written value, the returned value is used for the Device class
		/// that could provides different AO output format otherwise.
		/// Only the modules that do not support more than 1 analog output datetype could access
		/// this method as the Device class of corresponding modules provide read and write private
		/// method for override.
		/// </summary>
		/// <param name="typeCode">The range type code of the Analog Output modules.</param>
		/// <param name="rawData">The value to convert.</param>
		/// <returns>The function returns the value with percent format of the input value.</returns>
		/// <example>
		///	short			st;
		/// // Write Analog Output with percent value
		/// st							= cfg.WriteAO(0, cfg.ToAOPercent(cfg.TypeCode, 45.96F));
		/// </example>
		public float ToAOPercent(short typeCode, float rawData)
		{
			float fVal = 0;
			switch(typeCode)
			{
				case Common.AO_0to20:	// 0..20mA
					fVal = (rawData - 0)/20 * 100;
					break;
				case Common.AO_4to20:	// 4..20mA
					fVal = (rawData - 4)/16 * 100;
					break;
				case Common.AO_0to10:	// 0..10V
					fVal = (rawData - 0)/10 * 100;
					break;
				case Common.AO_0to20_0:	// 0..20mA
					fVal = (rawData - 0)/20 * 100;
					break;
				case Common.AO_4to20_0:	// 4..20mA
					fVal = (rawData - 4)/16 * 100;
					break;
				case Common.AO_0to10_0:	
					fVal = (rawData - 0)/10 * 100;
					break;
				case Common.AO_10to10_0:
					fVal = rawData/10 * 100;
					break;
				case Common.AO_0to5_0:	
					fVal = (rawData - 0)/5 * 100;
					break;
				case Common.AO_5to5_0:
					fVal = rawData/5 * 100;
					break;
			}
			return fVal;
		}
		/// <summary>
		/// Converts the percent format value to float form.
		/// Together with toAOPercent(), the converting result value is made for the Device class
		/// that could provides different do output format otherwise.
		/// Only the modules that do not support more than 1 analog output datetype could access
		/// by properties as the Device class of corresponding modules provide read and write private
		/// method for override.
		/// </summary>
		/// <param name="typeCode">The range type code of the Analog Output modules.</param>
		/// <param name="rawData">The value to convert.</param>
		/// <returns>The function returns the float value of the input value.</returns>
		/// <example>
		/// usConfig			cfg;
		/// // 2397 = 21.42/0.00893
		///	cfg.TypeCode				= 0x30;  
		///	cfg.CProtocol				= 1;    
		///	cfg.DataFormat				= 1;           
		///	cfg.WriteAO(0, -11.23F);
		/// </example>
		public float PercentToAO(short typeCode, float rawData)
		{
			float fVal = 0;
			switch(typeCode)
			{
				case Common.AO_0to20:	// 0..20mA
					fVal = rawData/100 * 20;
					break;
				case Common.AO_4to20:	// 4..20mA
					fVal = rawData/100 * 16 + 4;
					break;
				case Common.AO_0to10:	// 0..10V
					fVal = rawData/100 * 10;
					break;
				case Common.AO_0to20_0:	// 0..20mA
					fVal = rawData/100 * 20;
					break;
				case Common.AO_4to20_0:	// 4..20mA
					fVal = rawData/100 * 16 + 4;
					break;
				case Common.AO_0to10_0:	
					fVal = rawData/100 * 10;
					break;
				case Common.AO_10to10_0:	
					fVal = rawData/100 * 10;
					break;
				case Common.AO_0to5_0:	
					fVal = rawData/100 * 5;
					break;
				case Common.AO_5to5_0:
					fVal = rawData/100 * 5;
					break;
			}
			return fVal;
		}
		/// <summary>
		/// Converts the float format value to engineering form.
		/// Together with toAOPercent() and PercentToAO(), the converting result of the two methods is made 
		/// for the Device class that could provides different do output format otherwise.
		/// Only the modules that do not support more than 1 analog output datetype could access
		/// by properties as the Device class of corresponding modules provide read and write private
		/// method for override.
		/// </summary>
		/// <param name="typeCode">The range type code of the Analog Output modules.</param>
		/// <param name="rawData">The value to convert.</param>
		/// <returns>The function returns the integer engineering value of the input value.</returns>
		public int FloatToEngineering(short typeCode, float rawData)
		{
			float fVal = 0;
			switch(typeCode)
			{
				case Common.AO_0to20:
					fVal = rawData * 1000;
					break;
				case Common.AO_4to20:	// 4..20mA
					fVal = rawData * 1000;
					break;
				case Common.AO_0to10:	// 0..10V
					fVal = rawData * 1000;
					break;
				case Common.AO_0to20_0:	// 0..20mA
					fVal = rawData * 1000;
					break;
				case Common.AO_4to20_0:	// 4..20mA
					fVal = rawData * 1000;
					break;
				case Common.AO_0to10_0:	
					fVal = rawData * 1000;
					break;
				case Common.AO_10to10_0:
					fVal = rawData * 1000;
					break;
				case Common.AO_0to5_0:	
					fVal = rawData * 1000;
					break;
				case Common.AO_5to5_0:
					fVal = rawData * 1000;
					break;
			}
			return (int)fVal;
		}
		/// <summary>
		/// Converts the engineering value to float form.
		/// Together with toAOPercent() and PercentToAO(), the converting result of the two methods is made 
		/// for the Device class that could provides different do output format otherwise.
		/// Only the modules that do not support more than 1 analog output datetype could access
		/// by properties as the Device class of corresponding modules provide read and write private
		/// method for override.
		/// </summary>
		/// <param name="typeCode">The range type code of the Analog Output modules.</param>
		/// <param name="rawData">The value to convert.</param>
		/// <returns></returns>
		/// <example>
		/// usConfig			cfg;
		/// // 2397 = 21.42/0.00893
		///	cfg.TypeCode				= 0x30;  
		///	cfg.CProtocol				= 2;    
		///	cfg.DataFormat				= 0;           
		///	cfg.WriteAO(0, cfg.EngineeringToAOFloat(cfg.TypeCode, 2397));
		/// </example>
		public float EngineeringToAOFloat(short typeCode, float rawData)
		{
			float fVal = 0;
			switch(typeCode)
			{
				case Common.AO_0to20:	// 0..20mA
					fVal = rawData/1000;
					break;
				case Common.AO_4to20:	// 4..20mA
					fVal = rawData/1000;
					break;
				case Common.AO_0to10:	// 0..10V
					fVal = rawData/1000;
					break;
				case Common.AO_0to20_0:	// 0..20mA
					fVal = rawData/1000;
					break;
				case Common.AO_4to20_0:	// 4..20mA
					fVal = rawData/1000;
					break;
				case Common.AO_0to10_0:	
					fVal = rawData/1000;
					break;
				case Common.AO_10to10_0:	
					fVal = rawData/1000;
					break;
				case Common.AO_0to5_0:	
					fVal = rawData/1000;
					break;
				case Common.AO_5to5_0:
					fVal = rawData/1000;
					break;
			}
			return fVal;
		}
		#endregion

		#region public method offline saveAs
		/// <summary>
		/// Update the Config array of the offline saveAs mode.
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
				byte cfg0		= (byte)(this.useDataFormat + (this.useSlewRate<<2) + (this.useChecksum<<6));
				descrList.Add(string.Format("Address({0:X2}) Baudrate({1}) Checksum({2})"
					, gIO.netAddress
					, Var.BaudRateSelection[gIO.useBaudrate]
					, Var.checksumStr[gIO.useChecksum]
					));

				if(gIO.module.ID.IndexOf("28C")>=0) // I-7028
				{
					for(int i=0; i<gIO.module.aoCh; i++)
					{
						if(this.useSlewRate < 50)
							descrList.Add(string.Format("CH_{0} TypeCode({1:02X}) SlewRate({2})"
								, i
								, Var.gsRangeCode[this.useChTypeCode[i]]
								, Var.gsSlewRate_Voltage[this.useChSlewRate[i]]
								));
						else
							descrList.Add(string.Format("CH_{0} TypeCode({1:02X}) SlewRate({2})"
								, i
								, Var.gsRangeCode[this.useChTypeCode[i]]
								, Var.gsSlewRate_Current[this.useChSlewRate[i]]
								));

						configList.Add("CH_"+i.ToString()+"SET_SAFE_VALUE");
						descrList.Add(string.Format("{0:F}"
							, this.useSafeValue[i]
							));

						configList.Add("CH_"+i.ToString()+"SET_POWER_ON_VALUE");
						descrList.Add(string.Format("{0:F}"
							, this.usePowerON[i]
							));

					}
				}
				else // 7026/7022/7021
				{
					configList.Add("MODULE_CONFIG");
					if(this.useSlewRate < 50)
						descrList.Add(string.Format("TypeCode({0:02X}) SlewRate({1})"
							, Var.gsRangeCode[this.useTypeCode]
							, Var.gsSlewRate_Voltage[this.useSlewRate]
							));
					else
						descrList.Add(string.Format("TypeCode({0:02X}) SlewRate({1})"
							, Var.gsRangeCode[this.useTypeCode]
							, Var.gsSlewRate_Current[this.useSlewRate]
							));


					for(int i=0; i<gIO.module.aoCh; i++)
					{
						configList.Add("CH_"+i.ToString()+" SET_SAFE_VALUE");
						descrList.Add(string.Format("{0:F}"
							, this.useSafeValue[i]
							));

						configList.Add("CH_"+i.ToString()+"SET_POWER_ON_VALUE");
						descrList.Add(string.Format("{0:F}"
							, this.usePowerON[i]
							));
					}							
				}

				configList.Add("SET_WDT_STATUS_TIMER");
				descrList.Add(
					string.Format("WDT Enable{0} WDT Timeout {1} sec"
					, this.WDTEnabled.ToString()
					, ((this.wdtTimeout / 10F).ToString()))
					);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "Exception at UpdateAutoConfigCmd");
			}
		}
		#endregion public method offline saveAs

		#region public method (io)
		/// <summary>
		/// Get the configuration parameters of the selected module.
		/// This method may read the current network device number, check for baudrate, communication protocol,
		/// slew rate, etc. The first high byte of returned value of this method 
		/// contains parameter information that denotes data format and checksum status.
		/// </summary>
		public void GetConfig()
		{
			short               status	= 0;

			byte				typeCode	= 0;
			byte				baudRate	= 0;
			byte				modeStatus	= 0;
			string				modName		= string.Empty;
			
			try
			{
				if(!OffLineFlag)
				{
					if(this.useProtocol == 0)
					{
						// 1. Read Module Configuration
						CmdDebug	gDebug		= new CmdDebug("GetModuleConfig");
						status = Protocol.GetModuleConfig(gIO, ref gDebug, ref typeCode, ref baudRate, ref modeStatus);
						if(status == 0)
						{
							byte parityCode = 0;
							this.useTypeCode		= typeCode;
							this.tmpTypeCode		= typeCode;
							this.useBaudrate		= (byte)(baudRate & 0x3F);
							this.tmpBaudrate		= this.useBaudrate;
							parityCode				= (byte)((baudRate & 0xC0) >> 6);
							switch(parityCode)
							{
								case 0:	// 00: No parity 1 Stop bit
									this.useParity		= 0;
									this.tmpParity		= 0;
									this.useStopBit		= 1;
									this.tmpStopBit		= 1;
									break;
								case 1:	// 01: No parity 2 Stop bits
									this.useParity		= 0;
									this.tmpParity		= 0;
									this.useStopBit		= 2;
									this.tmpStopBit		= 2;
									break;
								case 2:	// 10: Even parity
									this.useParity		= 2;
									this.tmpParity		= 2;
									this.useStopBit		= 1;
									this.tmpStopBit		= 1;
									break;
								case 3:	// 11: Odd parity
									this.useParity		= 1;
									this.tmpParity		= 1;
									this.useStopBit		= 1;
									this.tmpStopBit		= 1;
									break;
							}
							this.useChecksum		= (byte)((modeStatus & 0x40)>>6);
							this.tmpChecksum		= this.useChecksum;
							this.useDataFormat		= (byte)(modeStatus & 0x03);
							this.tmpDataFormat		= this.useDataFormat;
							this.useSlewRate		= (byte)((modeStatus & 0x3C)>>2);
							this.tmpSlewRate		= this.useSlewRate;
						}
					}
					else
					{
						// 1. Get Range
						if(ID.IndexOf("24")>=0)
						{
							CmdDebug	gDebug		= new CmdDebug("GetModuleTypeCode");
							Protocol.GetModuleTypeCode(gIO, ref gDebug, ref useTypeCode);
							this.tmpTypeCode = this.useTypeCode;
						}
						else
						{
							this.tmpTypeCode = 0x3F;
							this.useTypeCode = 0x3F;
						}

						// 2. Read Data type
						if((Firmware >= 45314 && ID.IndexOf("22")>=0) 
							|| (Firmware >= 41224 && ID.IndexOf("24")>=0))
						{
							byte dataFormat		= 0;
							CmdDebug	gDebug		= new CmdDebug("GetModbusDataFormat");
							Protocol.GetModbusDataFormat(gIO, ref gDebug, ref dataFormat);
							if(dataFormat == 0)
							{
								this.useDataFormat		= 2;
								this.tmpDataFormat		= this.useDataFormat;
							}
							else
							{	// Support but response heximal '01'
								this.useDataFormat		= 0;
								this.tmpDataFormat		= this.useDataFormat;
							}
						}
						else // Not support
						{
							this.useDataFormat		= 2;
							this.tmpDataFormat		= this.useDataFormat;
						}
					}
				}
				else
				{
					if(this.gIO.slotLocate >= 0 && this.writeList.Count > 0)
						this.writeList[0] = string.Format(
							"25{0:X2}{1:X2}{2:X2}{3:X2}21F"
							, this.gIO.slotLocate + 0x02
							, this.useTypeCode
							, this.useBaudrate
							, modeStatus);
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "Exception at GetConfig");
			}
		}

		/// <summary>
		/// Set the configuration parameters of the specified module.
		/// This method may update the control options of the specified module. These setting include communication format and network 
		/// address of the I/O module. DL-305 I/O modules cannot support this method. The first high byte of returned value contains the mode
		/// setting. The second low byte contains value of Baud Rate.
		/// </summary>
		/// <returns></returns>
		public short UpdateModuleConfig()
		{
			short		status		= 0;

			byte		bCfg0		= 0;
			byte		dCfg0		= 0;
			bool		flag		= false;
			CmdDebug	gDebug		= null;

			byte		cfgParity	= 0;

			try
			{
				if(!OffLineFlag)
				{
					if(useProtocol == 0) //protocol 0 default
					{
						gDebug = new CmdDebug("SetModuleConfig");
						bCfg0	= (byte)(this.tmpDataFormat + (this.tmpSlewRate<<2) + (this.tmpChecksum<<6));

						// Current mode byte, compared with the new one to detect changes
						dCfg0	= (byte)(this.useDataFormat + (this.useSlewRate<<2) + (this.useChecksum<<6));

						if(this.tmpStopBit == 2) cfgParity = 1;
						else
						{
							switch(this.tmpParity)
							{
								case 0:	// No parity
									cfgParity = 0;
									break;
								case 1:	// Odd parity
									cfgParity = 3;
									break;
								case 2:	// Even parity
									cfgParity = 2;
									break;
							}
						}
                        
						if((dCfg0 != bCfg0)||(this.tmpNetAddress != this.useNetAddress)||(this.tmpTypeCode != this.useTypeCode))
						{
							gDebug.cmdType = 0;	// write flash
							flag = true;
						}

						if((this.tmpBaudrate != this.useBaudrate) || (this.tmpChecksum != this.useChecksum) || (this.tmpParity != this.useParity))
						{
							gDebug.cmdType = 1;	// no write flash
							flag = true;
						}

						if(flag)
						{
							status = Protocol.SetModuleConfig(gIO, ref gDebug, this.tmpNetAddress, this.tmpTypeCode
								, (byte)(this.tmpBaudrate + (cfgParity<<6)), bCfg0);
							if(status != 0)
							{
								return 13;
							}

							if(this.useNetAddress == 0)
							{
								string modName = string.Empty;
								short nameStatus = Protocol.GetModuleName(gIO, ref modName);
								if(nameStatus == 0)
								{
									gIO.module.ID = modName;
								}
								else
								{
									EventCenter.UpdateAddress((byte)0);
									EventCenter.ConfigEvent(5
										, DateTime.Now.ToString() + " :: " + gDebug.cmdName + "Cmd=" + gDebug.cmd + "; Rec=" + gDebug.rec
										, "Error Code=" + nameStatus.ToString() + " (" + Var.ErrorCodeStr[nameStatus] + ")");
									return -1;
								}
							}

                            this.useNetAddress = this.tmpNetAddress;
                            this.useTypeCode = this.tmpTypeCode;
                            this.useDataFormat = this.tmpDataFormat;
                            this.useSlewRate = this.tmpSlewRate;
						}

						if(this.tmpProtocol != this.useProtocol)
						{
							gDebug = new CmdDebug("SetModuleProtocol");
							gDebug.cmdType = 1;	// no write flash
							status = Protocol.SetModuleProtocol(gIO, ref gDebug, this.tmpProtocol);
							if(status == 0)
								this.useProtocol = this.tmpProtocol;
						}
					}
					else // protocol 1 (net module)
					{
						if(this.tmpBaudrate != this.useBaudrate || this.tmpProtocol != this.useProtocol || this.tmpParity != this.useParity)
							flag = true;
                        
						if(flag)
						{
							gDebug = new CmdDebug("SetCommunicationPara");
							Protocol.SetCommunicationPara(gIO, ref gDebug, this.tmpBaudrate, this.tmpParity, this.tmpProtocol);
						}

						if(this.tmpNetAddress != this.useNetAddress)
						{
							gDebug = new CmdDebug("SetModbusAddress");
							status = Protocol.SetModbusAddress(gIO, ref gDebug, this.tmpNetAddress);
							if(status == 0)
								this.useNetAddress = this.tmpNetAddress;
						}

						if((this.tmpSlewRate != this.useSlewRate) || (this.tmpTypeCode != this.useTypeCode))
						{
							gDebug = new CmdDebug("SetAOTypeSlew");
							status = AOProtocol.SetAOTypeSlew(gIO, ref gDebug, -1, this.tmpTypeCode, this.tmpSlewRate);
							if(status == 0)
							{
								this.useTypeCode = this.tmpTypeCode;
								this.useSlewRate = this.tmpSlewRate;
							}
						}

						if((Firmware >= 45314 && ID.IndexOf("22")>=0) 
							|| (Firmware >= 41224 && ID.IndexOf("24")>=0))
						{
							if(this.tmpDataFormat != this.useDataFormat )
							{
								byte type = 0;
								if(this.tmpDataFormat == 2) type = 0;
								else type = 1;
								gDebug = new CmdDebug("SetModbusDataFormat");
								status = Protocol.SetModbusDataFormat(gIO, ref gDebug, type);
								if(status == 0)
								{
									this.useDataFormat = this.tmpDataFormat;
								}
							}
						}
					}
				}
				else
				{
					bCfg0	= (byte)(this.tmpDataFormat + (this.tmpSlewRate<<2) + (this.tmpChecksum<<6));
					this.useBaudrate = this.tmpBaudrate;
					this.useChecksum = this.tmpChecksum;
					this.useNetAddress = this.tmpNetAddress;
					this.useTypeCode = this.tmpTypeCode;
					this.useDataFormat = this.tmpDataFormat;
					this.useSlewRate = this.tmpSlewRate;
				}

				if(this.gIO.slotLocate >= 0 && this.writeList.Count > 0)
				{
					this.writeList[0] = string.Format(
						"25{0:X2}{1:X2}{2:X2}{3:X2}21F"
						, this.gIO.slotLocate + 0x02
						, this.useTypeCode
						, this.useBaudrate
						, bCfg0);
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "Exception at UpdateModuleConfig");
			}

			return 0;
		}

		/// <summary>
		/// Set power-on/safe value configuration of specified I/O modules.
		/// </summary>
		public short SetPowerOnSafeValue()
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("SetPower_Safe_AI");

			ushort powerOn = 0;
			ushort safe = 0;
			for(int bitIdx=0; bitIdx<this.DOCh; bitIdx++)
				powerOn += (ushort)(this.powerOnBit[bitIdx]<<bitIdx);

			for(int bitIdx=0; bitIdx<this.DOCh; bitIdx++)
				safe += (ushort)(this.safeBit[bitIdx]<<bitIdx);

			if(!OffLineFlag)
			{
				status = AIProtocol.SetPower_Safe_AI(gIO, ref gDebug, powerOn, safe);
				if(status == 0)
				{
					this.powerONValue	= powerOn;
					this.safeValue		= safe;
				}
			}
			else // offline mode
			{
				this.powerONValue	= powerOn;
				this.safeValue		= safe;
			}

			return status;
		}

		/// <summary>
		/// Get the power on safe configuration of the specified M-7000/I-7000 I/O modules.
		/// This method is used to read the DO power-on value and DO safe value configuration from a selected module.
		/// </summary>
		/// <param name="po">The Power-on Value of specified I/O modules.</param>
		/// <param name="sa">The Safe Value of specified I/O modules.</param>
		/// <returns></returns>
		public short GetPowerOnSafeConfig(ref UInt16 po, ref UInt16 sa)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("GetPower_Safe_AI");

			if(!OffLineFlag)
			{
				status = AIProtocol.GetPower_Safe_AI(gIO, ref gDebug, ref po, ref sa);
				this.powerONValue	= po;
				this.safeValue		= sa;
			}
			else // offline mode
			{
				po = this.powerONValue;
				sa = this.safeValue;
			}

			Protocol.toBinary((uint)po, this.gIO.module.doCh, this.powerOnBit);
			Protocol.toBinary((uint)sa, this.gIO.module.doCh, this.safeBit);
			return status;
		}

		public short DOReadBack()
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("ReadDO");
			short doStatus = 0;
			byte[] doStr = new byte[DOCh];

			int bitIdx = 0;
			if(!OffLineFlag)
			{
				status = AIProtocol.GetMulti_AI_DOStatus(gIO, ref gDebug, ref doStatus, doStr);
				if(status == 0)
					this.doValue = (ushort)doStatus;
			}
			else // offline mode
			{
				Protocol.toBinary(this.doValue, DOCh, doStr);
			}

			for(bitIdx=0; bitIdx<DOCh; bitIdx++)
				doAlarmMap[bitIdx].status = doStr[bitIdx];
			return status;
		}

		public short UpdateOutputDO()
		{
			short status = 0;
			short doStatus = 0;
			for(int bitIdx=0; bitIdx<DOCh; bitIdx++)
				if(!doAlarmMap[bitIdx].isAlarmDO)
					doStatus += (short)(doAlarmMap[bitIdx].status << bitIdx);
	
			CmdDebug gDebug = new CmdDebug("UpdateOutputDO");
			if(!OffLineFlag)
				if(this.CProtocol == 0)
					status = AIProtocol.SetAI_DOOutput(gIO, ref gDebug, -1, doStatus);
			this.doValue = (ushort)doStatus;
			return status;
		}

		public short ReadAI(short chIndex, ref float aiFVal, ref short aiHVal)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("ReadAI_"+chIndex.ToString());

			if(!OffLineFlag)
			{
				if(this.chEnableBit[chIndex] == 1)
					status = AIProtocol.ReadAI(gIO, ref gDebug, chIndex, (short)useDataFormat
						, (short)useTypeCode, ref aiFVal, ref aiHVal);
				else
				{
					status = 0; aiFVal = 0.0F; aiHVal = 0;
				}
			}
			else
			{
				aiHVal = 0;
				aiFVal = 0;
			}
			return status;
		}

		public short UpdateAIAlarm()
		{
			string[] loHi = {"Low_Alarm", "High_Alarm"};
			short status = 0;
			CmdDebug gDebug;
			for(short chIdx=0; chIdx<AICh; chIdx++)
			{
				if(loAlarmStruct[chIdx].alarmMode == "D"	)
				{
					gDebug = new CmdDebug("DisableAI_" + loHi[0]);
					status = AIProtocol.DisableAI_Alarm(gIO, ref gDebug, 0, chIdx);
				}
				else
				{
					gDebug = new CmdDebug("EnableAI_" + loHi[0]);
					if(CProtocol > 0)
						status = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(gIO, ref gDebug, 0
							, loAlarmStruct[chIdx].alarmLimit*100
							, chIdx, loAlarmStruct[chIdx].alarmMode
							, loAlarmStruct[chIdx].alarmDOCh
							, (short)useAIChTypeCode[chIdx]);
					else
						status = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(gIO, ref gDebug, 0
							, loAlarmStruct[chIdx].alarmLimit
							, chIdx, loAlarmStruct[chIdx].alarmMode
							, loAlarmStruct[chIdx].alarmDOCh
							, (short)useAIChTypeCode[chIdx]);
				}

				if(hiAlarmStruct[chIdx].alarmMode == "D")
				{
					gDebug = new CmdDebug("DisableAI_" + loHi[1]);
					status = AIProtocol.DisableAI_Alarm(gIO, ref gDebug, 1, chIdx);
				}
				else
				{
					gDebug = new CmdDebug("EnableAI_" + loHi[1]);
					if(CProtocol > 0)
						status = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(gIO, ref gDebug, 1
							, hiAlarmStruct[chIdx].alarmLimit*100
							, chIdx, hiAlarmStruct[chIdx].alarmMode
							, hiAlarmStruct[chIdx].alarmDOCh
							, (short)useAIChTypeCode[chIdx]);
					else
						status = AIProtocol.SetMultiAI_ChAlarmSetting_HiLo(gIO, ref gDebug, 1
							, hiAlarmStruct[chIdx].alarmLimit
							, chIdx, hiAlarmStruct[chIdx].alarmMode
							, hiAlarmStruct[chIdx].alarmDOCh
							, (short)useAIChTypeCode[chIdx]);
				}
			}
			return status;
		}


		public short SetChannelStatus(uint channelStatus)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("SetChannelStatus");

			if(!OffLineFlag)
			{
				status	= Protocol.SetChannelStatus(gIO, ref gDebug, channelStatus);
				if(status == 0)
				{
					this.useChannelStatus	= channelStatus;
				}
			}
			else
			{
				this.useChannelStatus = channelStatus;
			}
			return status;
		}

		/// <summary>
		/// Get the channel status of the specified M-7000 and I-7000 module.
		/// This method may read the current enable channels about the specified module.
		/// </summary>
		/// <param name="channelStatus"></param>
		/// <param name="bitArr"></param>
		/// <returns></returns>
		public short GetChannelStatus(ref uint channelStatus, byte[] bitArr)
		{
			short status = 0;
			CmdDebug gDebug = new CmdDebug("GetChannelStatus");

			try
			{
				if(!OffLineFlag)
				{
					status		= Protocol.GetChannelStatus(gIO, ref gDebug, ref channelStatus);
					if(status == 0)
					{
						this.useChannelStatus = channelStatus;
					}
				}
				else
				{
					channelStatus = this.useChannelStatus;
				}

				Protocol.toBinary(channelStatus, gIO.module.aiCh, bitArr);
				bitArr.CopyTo(this.chEnableBit, 0);
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "Exception at GetChannelStatus");
			}
			return status;
		}

		/// <summary>
		/// Get the alarm configuration of the specified module.
		/// This method may read the current high and low alarm characteristic of the specified AI channel 
		/// of the M-7000/I-7000 modules.
		/// </summary>
		/// <returns></returns>
		public short GetAlarmConfig()
		{
			short status = 0;
			short chIdx = 0;
			string[] alarmMode = {"D", "M", "L"};
			CmdDebug gDebug = new CmdDebug("DILoLatch");

			float alarmLimit = 0;
			short alarmState = 0;
			short alarmDOCh = -1;

			// HiAlarm
			for(chIdx=0; chIdx<this.AICh; chIdx++)
			{
				gDebug = new CmdDebug("AI_Hi_Alarm_Ch_"+chIdx.ToString());
				status		= AIProtocol.GetMultiAI_ChAlarmSetting_HiLo(gIO, ref gDebug, 1, chIdx
					, ref alarmLimit, ref alarmState, ref alarmDOCh);

				this.hiAlarmStruct[chIdx].alarmMode		= alarmMode[alarmState];
				if(this.CProtocol > 0)
					this.hiAlarmStruct[chIdx].alarmLimit	= alarmLimit/100;
				else
					this.hiAlarmStruct[chIdx].alarmLimit	= alarmLimit;
				this.hiAlarmStruct[chIdx].alarmDOCh		= alarmDOCh;
			}

			// LoAlarm
			for(chIdx=0; chIdx<this.AICh; chIdx++)
			{
				gDebug = new CmdDebug("AI_Lo_Alarm_Ch_"+chIdx.ToString());
				status		= AIProtocol.GetMultiAI_ChAlarmSetting_HiLo(gIO, ref gDebug, 0, chIdx
					, ref alarmLimit, ref alarmState, ref alarmDOCh);

				this.loAlarmStruct[chIdx].alarmMode		= alarmMode[alarmState];
				if(this.CProtocol > 0)
					this.loAlarmStruct[chIdx].alarmLimit	= alarmLimit/100;
				else
					this.loAlarmStruct[chIdx].alarmLimit	= alarmLimit;
				this.loAlarmStruct[chIdx].alarmDOCh		= alarmDOCh;
			}

			return status;
		}

		public void getDOMapChannel()
		{
			short chIdx = 0;
			short instance = 0;
			short hiByte = 0;
			short loByte = 0;

			byte[] hiChMap = new byte[this.AICh];
			byte[] loChMap = new byte[this.AICh];
			short ret = 0;

			CmdDebug gDebug = new CmdDebug("GetAIAlarmDOCh_HiLo");

			if(!OffLineFlag)
			{
				for(instance=0; instance<this.DOCh; instance++)
				{
					ret		= AIProtocol.GetAIAlarmDOCh_HiLo(gIO, ref gDebug, instance
						, ref hiByte, ref loByte, hiChMap, loChMap);

					if(ret == 0)
					{
						if((hiByte | loByte) == 0)
						{
							this.doAlarmMap[instance].isAlarmDO = false;
						}
						else
						{
							this.doAlarmMap[instance].isAlarmDO = true;
							for(chIdx=0; chIdx<this.AICh; chIdx++)
							{
								this.doAlarmMap[instance].hiAlarmAICh[chIdx]	= hiChMap[chIdx];
								this.doAlarmMap[instance].loAlarmAICh[chIdx]	= loChMap[chIdx];
							}
						}
					}
				}
			}
		}

		public void getDOAlarmON()
		{
			short chIdx = 0;
			short instance = 0;
			short hiByte = 0;
			short loByte = 0;

			byte[] hiON = new byte[this.AICh];
			byte[] loON = new byte[this.AICh];
			short ret = 0;
			CmdDebug gDebug = new CmdDebug("GetAIAlarmON_HiLo");

			if(!OffLineFlag)
			{
				for(instance=0; instance<this.DOCh; instance++)
				{
					ret		= AIProtocol.GetAIAlarmON_HiLo(gIO, ref gDebug, instance
						, ref hiByte, ref loByte, hiON, loON);

					if(ret == 0)
					{
						for(chIdx=0; chIdx<this.AICh; chIdx++)
						{
							this.doAlarmMap[instance].hiONAICh[chIdx]	= hiON[chIdx];
							this.doAlarmMap[instance].loONAICh[chIdx]	= loON[chIdx];
						}
					}
				}
			}
		}

		public short ClearAlarmLatch(short chIndex, short hilo)
		{
			short status = 0;
			string[] loHi = {"Low", "High"};
			CmdDebug gDebug = new CmdDebug("Clear"+loHi[hilo]+"AlarmLatch");
			if(!OffLineFlag)
			{
				status = AIProtocol.ClearAI_AlarmLatch(gIO, ref gDebug, hilo, chIndex);
			}
			return status;
		}

		public short SetChTypeCode(short chIndex, byte typeCode)
		{
			short status = -1;
			string ID = gIO.module.ID;
			CmdDebug gDebug = new CmdDebug("SetChTypeCode_"+chIndex.ToString());

			if(!OffLineFlag)
			{
				status = Protocol.SetChTypeCode(gIO, ref gDebug, chIndex, typeCode);
				if(status == 0)
					this.useAIChTypeCode[chIndex] = typeCode;
			}
			else
			{
				this.useAIChTypeCode[chIndex] = typeCode;
			}
			return status;
		}

		public short GetChTypeCode(short chIndex, ref byte typeCode)
		{
			short status = -1;
			string ID = gIO.module.ID;

			try
			{
				CmdDebug gDebug = new CmdDebug("GetChTypeCode_"+chIndex.ToString());
				if(!OffLineFlag)
				{
					status		= Protocol.GetChTypeCode(gIO, ref gDebug, chIndex, ref typeCode);
					if(status == 0)
						this.useAIChTypeCode[chIndex] = typeCode;
				}
				else
				{
					typeCode = this.useAIChTypeCode[chIndex];
				}
			}
			catch(Exception e)
			{
				EventCenter.Raise(e.Message, "Exception at GetChTypeCode");
			}
			return status;
		}

		/// <summary>
		/// DI reads DIO module's all digital input channels in a data word.
		/// This method reads DIO module's all digital input channels in a data word. 
		/// </summary>
		/// <param name="diVal"></param>
		/// <param name="bitArr"></param>
		/// <returns></returns>
		public short ReadDI(ref uint diVal, byte[] bitArr)
		{

			short		status		= 0;

			CmdDebug	gDebug		= new CmdDebug("ReadDI");
			if(!OffLineFlag)
			{
				status = DIOProtocol.ReadDI(gIO, ref gDebug, ref diVal, bitArr);
			}
			else
			{
				diVal = 0;
				for(int i=0; i<gIO.module.diCh; i++) bitArr[i] = 0;
			}

			return status;
		}
		
		/// <summary>
		/// Read the DSUB-9 connector status of a specified I/O module.
		/// </summary>
		/// <param name="status"></param>
		/// <returns></returns>
		public short ReadDSubConnector(ref byte status)
		{
			short		retStatus	= 0;
			CmdDebug	gDebug		= new CmdDebug("ReadDSubConnector");

			if(!OffLineFlag)
			{
				retStatus = Protocol.GetDSubConnector(gIO, ref gDebug, ref status);
			}
			
			return retStatus;
		}

		/// <summary>
		/// This method is used to read the Hi-latch Status for all channels in a digital input module.
		/// </summary>
		/// <param name="hiLatchVal"></param>
		/// <param name="bitArr"></param>
		/// <returns></returns>
		public short ReadDIHiLatch(ref uint hiLatchVal, byte[] bitArr)
		{
			short		status		= 0;

			CmdDebug	gDebug		= new CmdDebug("DIHiLatch");

			if(!OffLineFlag)
			{
				status = DIOProtocol.ReadDILatch(gIO, ref gDebug, 1, ref hiLatchVal, bitArr);
			}
			else
			{
				hiLatchVal = 0;
				for(int i=0; i<gIO.module.diCh; i++) bitArr[i] = 0;
			}
			return status;
		}

		/// <summary>
		/// This method is used to read the Lo-latch Status for all channels in a digital input module.
		/// </summary>
		/// <param name="loLatchVal"></param>
		/// <param name="bitArr"></param>
		/// <returns></returns>
		public short ReadDILoLatch(ref uint loLatchVal, byte[] bitArr)
		{
			short	status		= 0;

			CmdDebug	gDebug		= new CmdDebug("DILoLatch");
			if(!OffLineFlag)
			{
				status = DIOProtocol.ReadDILatch(gIO, ref gDebug, 0, ref loLatchVal, bitArr);
			}
			else
			{
				loLatchVal = 0;
				for(int i=0; i<gIO.module.diCh; i++) bitArr[i] = 0;
			}

			return status;
		}

		/// <summary>
		/// This method reads DIO modules digital input channel's counter status.
		/// </summary>
		/// <param name="chIndex"></param>
		/// <param name="diCnt"></param>
		/// <returns></returns>
		public short ReadDICnt(int chIndex, ref uint diCnt)
		{
			short		status		= 0;

			CmdDebug	gDebug		= new CmdDebug("ReadDICnt");
			if(!OffLineFlag)
			{
				status = DIOProtocol.ReadDICnt(gIO, ref gDebug, chIndex, ref diCnt);
			}
			else
			{
				diCnt = 0;
			}

			return status;
		}

		/// <summary>
		/// This method clears DIO module's digital input channel's counter status.
		/// </summary>
		/// <param name="chIndex"></param>
		/// <returns></returns>
		public short ClearDICnt(int chIndex)
		{
			short status = 0;

			CmdDebug gDebug = new CmdDebug("ClearDICnt");
			if(!OffLineFlag)
			{
				status = DIOProtocol.ClearDICnt(gIO, ref gDebug, chIndex);
			}

			return status;
		}

		/// <summary>
		/// This method clears DIO module's digital input latch status.
		/// </summary>
		/// <returns></returns>
		public short ClearDILatch()
		{
			short	status		= 0;

			CmdDebug	gDebug		= new CmdDebug("ClearDILatch");
			if(!OffLineFlag)
			{
				status = DIOProtocol.ClearDILatch(gIO, ref gDebug);
			}

			return status;
		}
		#endregion
	}
}
