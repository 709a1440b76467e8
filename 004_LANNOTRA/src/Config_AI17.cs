/*
 * Holds the configuration of one analog input module reached through a CIO handle and runs that
 * module's I/O commands, including analog reads, channel masks, alarms, digital I/O, power-on/safe
 * values and watchdogs. Most settings come in pairs: property setters write a pending "tmp" field,
 * getters return the confirmed "use" field, and UpdateModuleConfig (or UpdateWDTTimeoutStatus for
 * the watchdog) sends the pending values and copies them into the confirmed fields. The
 * constructor fixes OffLineFlag. When it is set, no commands go out: values come from a saved
 * AutoConfigStruct or from defaults, and methods either update the cached fields directly or
 * return zeros. The constructor and the single-ended mode methods also rewrite gIO.module.aiCh,
 * and AICh, the alarm loops and the bit unpacking all read that value. Errors come back as short
 * codes, and many methods send exceptions to EventCenter.Raise instead of throwing them.
 */
namespace LANNOTRA{
	using System;
	using System.Reflection;
	using System.Collections;	//Arraylist

	/// <summary>
	/// Each instance is bound to one CIO for its lifetime. OffLineFlag is set once in the
	/// constructor and decides, in every method that checks it, whether a command is sent or a
	/// cached value is used.
	/// </summary>
	public class Config_AI17 {		
		/// <summary>
		/// Shared I/O handle. It supplies the module ID, channel counts, slot and port, and is
		/// passed to every protocol call.
		/// </summary>
		private CIO		gIO;
		/// <summary>
		/// Per-channel type codes, read and written only for IDs containing "17Z" or "17D" or equal
		/// to "7002" or "2002". The constructor sizes it at 20, 16 or 8 entries, or at AICh for
		/// 7002/2002, and leaves it unallocated in the "7012" branch.
		/// </summary>
		private byte[] useChTypeCode;
		/// <summary>
		/// One byte per DO channel, each expected to be 0 or 1. SetPowerOnSafeValue packs these
		/// into a mask and GetPowerOnSafeConfig unpacks a mask back into them; safeBit works the
		/// same way.
		/// </summary>
		public  byte[] powerOnBit;
		public  byte[] safeBit;
		/// <summary>
		/// alarmHiLimit/alarmLoLimit hold limits the module has accepted. tmpHiLimit/tmpLoLimit
		/// hold the values UpdateAlarmConfig will send. All four are allocated only for
		/// "7002"/"2002" IDs.
		/// </summary>
		public  float[] alarmHiLimit;
		public  float[] alarmLoLimit;
		public  float[] tmpHiLimit;
		public  float[] tmpLoLimit;
		/// <summary>
		/// Filled once in the constructor from the executing assembly and Protocol.GetVersion.
		/// </summary>
		public  string assemName = string.Empty;
		public  string assemVer  = string.Empty;
		public  string protoVer  = string.Empty;
		/// <summary>
		/// Saved command strings for this slot. They are copied in only when offline and when the
		/// saved ConfigID equals the module ID.
		/// </summary>
		private AutoConfigStruct offlineConfig = new AutoConfigStruct();
		private byte useNetAddress		    = 1;		// active use network address
		private byte useTypeCode			= 8;		// active use type code

		private byte useBaudrate		    = 10;		// active use baud rate index in baudrate table
		private byte useChecksum		    = 0;		// active use checksum
		private byte useDataFormat		    = 0;		// active use modbus data format
		/// <summary>
		/// useFastMode, useInputFilter, useChecksum and useDataFormat are fields of one packed
		/// byte: bit 5, bit 7, bit 6 and bits 0-1 respectively.
		/// </summary>
		private byte useFastMode		    = 0;
		private byte useInputFilter		    = 0;
		private byte useSingleEndedMode	    = 0;        // 0 : differential mode  1 : single ended mode
        private byte useProtocol = 0;					// active use protocol (Modbus/Dcon)
        private bool useSoftWDT = false;				//active use General Protocol Timeout Watchdog
		/// <summary>
		/// Pending soft-watchdog flag, set through EnableSoftWDT and sent by UpdateModuleConfig.
		/// </summary>
		private bool tmpSoftWDT		  = false;
        private bool parityChanged  = false;
        private byte useParity      = 0;                // use parity index in baudrate table (2005/6/21)
        private byte useDataBit     = 8;                // use data bit in baudrate table (2005/6/21)
        private byte useStopBit     = 1;
        /// <summary>
        /// Returned by ResponseDelayTime. SetDelayTime and GetDelayTime talk to the module without
        /// touching this field.
        /// </summary>
        private float useDelayTime  = 0.0f;
		private byte supportedProtocol = 0;				// Module supports protocol

		/// <summary>
		/// Pending values written by the property setters. UpdateModuleConfig compares each one
		/// with its "use" counterpart to decide which commands to send.
		/// </summary>
		private byte tmpNetAddress			= 1;		
		private byte tmpBaudrate			= 10;		
		private byte tmpChecksum		    = 0;		
        private byte tmpProtocol            = 0;
        private byte tmpParity              = 0;        // tmp parity index in baudrate table (2005/6/21)
        private byte tmpDataBit             = 8;        // tmp data bit in baudrate table (2005/6/21)
        private byte tmpStopBit             = 1;        // tmp stop bit in baudrate table (2005/6/21)
        private float tmpDelayTime          = 0.0f;
		private byte tmpTypeCode			= 8;		
		private byte tmpDataFormat		    = 0;		
		private byte tmpFastMode		    = 0;
		private byte tmpInputFilter		    = 0;
		private byte tmpSingleEndedMode	    = 0;		
		private bool OffLineFlag		    = false;	//particip online state flag
		/// <summary>
		/// Bit mask with one bit per AI channel. The defaults set the low AICh bits, for example
		/// 0x3FF for 10 channels, 0xFF for 8 and 0xF for 4.
		/// </summary>
		private uint useChannelStatus	    = 0;
		private uint tmpChannelStatus	    = 0;		
		private ArrayList		typeCodeList	  = new ArrayList();	//all support type code list
		/// <summary>
		/// wdtTimeout/wdtEnable are confirmed values, and the tmp pair holds pending ones.
		/// wdtChanged is raised by the property setters and cleared only when
		/// UpdateWDTTimeoutStatus succeeds or when GetWDTConfig runs offline.
		/// </summary>
		private short			wdtTimeout		  = 255;
		private short			wdtEnable		  = 0;
		private short			tmpWDTTimeout	  = 255;
		private short			tmpWDTEnable	  = 0;
		private bool			wdtChanged		  = false;

		/// <summary>
		/// Alarm mode, module-wide limits, alarm type code and DO bit states shared by the alarm,
		/// status and WriteDO methods.
		/// </summary>
		public  DO_AlarmMap doAlarmMap;			
		/// <summary>
		/// Last packed power-on and safe masks. They are updated after a successful write or read,
		/// and GetPowerOnSafeConfig uses them as its source when offline.
		/// </summary>
		private ushort powerONValue   = 0;
		private ushort safeValue      = 0; 

		/// <summary>
		/// Copies port settings from io, sizes the per-channel arrays by module ID, and then fills
		/// the configuration from one of three places: the saved offline config, offline defaults,
		/// or online defaults that GetConfig is expected to replace. An exception here, such as a
		/// malformed saved string, is reported through EventCenter and leaves the remaining fields
		/// at their initializers.
		/// </summary>
		public Config_AI17(CIO io, bool ifOffline) {										

			Assembly assem  = Assembly.GetExecutingAssembly();
			AssemblyName assemName = assem.GetName();
			this.assemName = assemName.Name;
			this.assemVer  = assemName.Version.ToString();
			this.protoVer  = Protocol.GetVersion();

			try {
				// Address and protocol are mirrored into their tmp fields so that no change is
				// pending at start. Baud, parity, data bit and stop bit set only the "use" fields
				// here.
				this.useProtocol = (byte) io.useProtocol;
				this.tmpProtocol = this.useProtocol;
				this.useNetAddress = (byte) io.netAddress;
				this.tmpNetAddress = this.useNetAddress;
				this.useBaudrate = (byte) io.useBaudrate;
				this.useParity = (byte) io.useParity;
				this.useDataBit = (byte) io.useDataBit;
				this.useStopBit = (byte) io.useStopBit;

				// gIO must be assigned before the ID checks below, because AICh and DOCh read
				// through it.
				gIO = io;
				OffLineFlag = ifOffline;
				// "7012" is matched as a substring and tested first, so any ID containing it gets
				// two-element DO arrays. "7002"/"2002" need an exact match.
				if (gIO.module.ID.IndexOf("7012") >= 0)  {
					doAlarmMap.doBit = new byte[2];
					this.powerOnBit = new byte[2];
					this.safeBit = new byte[2];
				}
				else if (gIO.module.ID == "7002" || gIO.module.ID == "2002"){		
					// Sized from the module's current aiCh/doCh. The online defaults below then
					// set aiCh to 4 for these IDs.
					this.tmpLoLimit = new float[this.AICh];
					this.tmpHiLimit = new float[this.AICh];
					this.alarmHiLimit = new float[this.AICh];
					this.alarmLoLimit = new float[this.AICh];
					this.useChTypeCode = new byte[this.AICh];
					doAlarmMap.doBit   = new byte[this.DOCh];
					this.powerOnBit = new byte[this.DOCh];
					this.safeBit    = new byte[this.DOCh];
				} else {
					// Sized for the larger single-ended channel count (20 or 16), so either mode's
					// channels fit. Any other ID gets 8 entries.
					if (gIO.module.ID.IndexOf("17Z") >= 0) this.useChTypeCode = new byte[20];
					else if (gIO.module.ID.IndexOf("17D") >= 0) this.useChTypeCode = new byte[16];
				    else this.useChTypeCode = new byte[8];
				}

				if (OffLineFlag) {
					// The saved entry is used only if it exists for this slot and belongs to the
					// same module ID. Otherwise the defaults branch below runs.
					if (Document.configArr[(int)gIO.slotLocate] != null && Document.configArr[(int)gIO.slotLocate].ConfigID == gIO.module.ID) {
						offlineConfig = Document.configArr[(int)gIO.slotLocate];
						if (gIO.module.ID.IndexOf("17Z") >= 0 || gIO.module.ID.IndexOf("17D") >= 0) {
							this.useTypeCode = 0x0;
							this.tmpTypeCode = this.useTypeCode;
							// Character 3 of ConfigCmd[1], parsed as one hex digit, gives the
							// single-ended mode. 0 means differential.
							this.useSingleEndedMode = Convert.ToByte(offlineConfig.ConfigCmd[1].Substring(3, 1), 16);			

							// Differential: 10 or 8 channels. The mask comes from 4 hex digits of
							// ConfigCmd[2] starting at index 3, and channel i's type code from
							// characters 6-7 of ConfigCmd[3+i]. With 10 channels, ConfigCmd[3]
							// through ConfigCmd[12] are read.
							if (this.useSingleEndedMode == 0) {
								if (gIO.module.ID.IndexOf("17Z") >= 0) gIO.module.aiCh = 10;
								else gIO.module.aiCh = 8;
								this.useChannelStatus = Convert.ToUInt32(offlineConfig.ConfigCmd[2].Substring(3, 4), 16);
								this.tmpChannelStatus = this.useChannelStatus;

								string offlineCmd;
								for (short i = 0; i < gIO.module.aiCh; i++ ) {
									offlineCmd = offlineConfig.ConfigCmd[3+i];
									this.useChTypeCode[i] = Convert.ToByte(offlineCmd.Substring(6, 2), 16);
								}
							} else {
								// Single-ended: 20 or 16 channels. The mask is 6 hex digits, and
								// each type code sits one character later, at offset 7.
								if (gIO.module.ID.IndexOf("17Z") >= 0) gIO.module.aiCh = 20;
								else gIO.module.aiCh = 16;
								this.useChannelStatus = Convert.ToUInt32(offlineConfig.ConfigCmd[2].Substring(3, 6), 16);
								this.tmpChannelStatus = this.useChannelStatus;

								string offlineCmd;
								for (short i = 0; i < gIO.module.aiCh; i++ ) {
									offlineCmd = offlineConfig.ConfigCmd[3+i];
									this.useChTypeCode[i] = Convert.ToByte(offlineCmd.Substring(7, 2), 16);
								}
							}
						} else {
							// IDs containing "002" keep the default type code and mask. Other IDs
							// take the module type code from characters 4-5 of ConfigCmd[0] and
							// the mask from characters 3-4 of ConfigCmd[1].
							if (gIO.module.ID.IndexOf("002") < 0) {
								this.useTypeCode = Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(4, 2), 16);
								this.tmpTypeCode = this.useTypeCode;

								this.useChannelStatus = Convert.ToUInt32(offlineConfig.ConfigCmd[1].Substring(3, 2), 16);
								this.tmpChannelStatus = this.useChannelStatus;
							}
						}

						byte tmpFF = 0x0;
						// Characters 8-9 of ConfigCmd[0] form the packed byte. For example "A2" is
						// 0xA2, which decodes to filter 1, checksum 0, fast mode 1 and data format
						// 2.
						tmpFF = Convert.ToByte(offlineConfig.ConfigCmd[0].Substring(8, 2), 16);
						this.useChecksum = (byte) ((tmpFF & 0x40) >> 6);
						this.tmpChecksum = this.useChecksum;
						this.useDataFormat = (byte) (tmpFF & 0x03);
						this.tmpDataFormat = this.useDataFormat;
						this.useFastMode = (byte) ((tmpFF & 0x20) >> 5);
						this.tmpFastMode = this.useFastMode;
						this.useInputFilter = (byte) ((tmpFF & 0x80) >> 7);
						this.tmpInputFilter = this.useInputFilter;

					} else {
						// With tmpFF fixed at 0, all four flags decode to 0. The same decoding
						// steps as the saved path are kept.
						byte tmpFF = 0x0;
						this.useChecksum = (byte) ((tmpFF & 0x40) >> 6);
						this.tmpChecksum = this.useChecksum;
						this.useDataFormat = (byte) (tmpFF & 0x03);
						this.tmpDataFormat = this.useDataFormat;
						this.useFastMode = (byte) ((tmpFF & 0x20) >> 5);
						this.tmpFastMode = this.useFastMode;
						this.useInputFilter = (byte) ((tmpFF & 0x80) >> 7);
						this.tmpInputFilter = this.useInputFilter;

						// Offline with no matching save: differential mode, all channels set in
						// the mask, and type code 8 on each channel.
						if (gIO.module.ID.IndexOf("17Z") >= 0 || gIO.module.ID.IndexOf("17D") >= 0) {
							this.useSingleEndedMode = 0x0;

							if (gIO.module.ID.IndexOf("17Z") >= 0) {
								gIO.module.aiCh = 10;
								this.useChannelStatus = 0x3FF;
							} else {
								gIO.module.aiCh = 8;
								this.useChannelStatus = 0xFF;
							}
							this.useTypeCode = 0x0;
							this.tmpTypeCode = this.useTypeCode;

							for (int i = 0; i < gIO.module.aiCh; i++) {
								this.useChTypeCode[i] = 8;
							}
						} else {
							// The type code is chosen by ID substring in the order "C", then "ML"
							// or "E5", then "A5", else 8. The first match wins, so an ID
							// containing both "C" and "E5" gets 0xD.
							this.useChannelStatus = 0xFF;
							if (gIO.module.ID.IndexOf("C") >= 0) {
								this.useTypeCode = 0xD;
								this.tmpTypeCode = this.useTypeCode;
							} else if ( gIO.module.ID.IndexOf("ML") >= 0 || gIO.module.ID.IndexOf("E5") >= 0 ) {
								this.useTypeCode = 0x1B;
								this.tmpTypeCode = this.useTypeCode;
							} else if ( gIO.module.ID.IndexOf("A5") >= 0 ) {
								this.useTypeCode = 0x1B;
								this.tmpTypeCode = this.useTypeCode;
							}
							else {
								this.useTypeCode = 0x8;
								this.tmpTypeCode = this.useTypeCode;
							}
						}
						// Mirrored so that no channel-status change is pending.
						this.tmpChannelStatus = this.useChannelStatus;
					}
				} else {
					// Online defaults: the same zeroed flags. GetConfig is what reads the module's
					// real values.
					byte tmpFF = 0x0;
					this.useChecksum = (byte) ((tmpFF & 0x40) >> 6);
					this.tmpChecksum = this.useChecksum;
					this.useDataFormat = (byte) (tmpFF & 0x03);
					this.tmpDataFormat = this.useDataFormat;
					this.useFastMode = (byte) ((tmpFF & 0x20) >> 5);
					this.tmpFastMode = this.useFastMode;
					this.useInputFilter = (byte) ((tmpFF & 0x80) >> 7);
					this.tmpInputFilter = this.useInputFilter;

					if (gIO.module.ID.IndexOf("17Z") >= 0) {
						this.useSingleEndedMode = 0x0;
						gIO.module.aiCh = 10;
						this.useChannelStatus = 0x3FF;
						this.useTypeCode = 0x0;
						this.tmpTypeCode = this.useTypeCode;
						for (int i = 0; i < gIO.module.aiCh; i++) {
							this.useChTypeCode[i] = 8;
						}
					} else if (gIO.module.ID.IndexOf("17D") >= 0) {
						this.useSingleEndedMode = 0x0;
						gIO.module.aiCh = 8;
						this.useChannelStatus = 0xFF;
						this.useTypeCode = 0x0;
						this.tmpTypeCode = this.useTypeCode;
						for (int i = 0; i < gIO.module.aiCh; i++) {
							this.useChTypeCode[i] = 8;
						}
					}
					else if (gIO.module.ID == "7002" || gIO.module.ID == "2002") {
						this.useSingleEndedMode = 0x0;
						gIO.module.aiCh = 4;
						this.useChannelStatus = 0xF;
						this.useTypeCode = 0x0;
						this.tmpTypeCode = this.useTypeCode;
						for (int i = 0; i < gIO.module.aiCh; i++) {
							this.useChTypeCode[i] = 8;
						}
					} else {
						this.useChannelStatus = 0xFF;
						if (gIO.module.ID.IndexOf("C") >= 0) {
							this.useTypeCode = 0xD;
							this.tmpTypeCode = this.useTypeCode;
						} else if ( gIO.module.ID.IndexOf("ML") >= 0 || gIO.module.ID.IndexOf("E5") >= 0 ) {
							this.useTypeCode = 0x1B;
							this.tmpTypeCode = this.useTypeCode;
						} else if ( gIO.module.ID.IndexOf("A5") >= 0 ) {
							this.useTypeCode = 0x1B;
							this.tmpTypeCode = this.useTypeCode;
						}
						else {
							this.useTypeCode = 0x8;
							this.tmpTypeCode = this.useTypeCode;
						}
					}
					this.tmpChannelStatus = this.useChannelStatus;
				}
			} catch (Exception err) {
				// Reports the failure and returns normally, so the object is still built with
				// whatever fields were set before the exception.
				EventCenter.Raise(err.Message, "Init Lib Failed");
			}
		}

		/// <summary>
		/// Online, reads the mask from the module and caches it only on success. Offline, returns
		/// the cached mask. In both cases the value in channelStatus is unpacked into AICh entries
		/// of bitArr, so bitArr needs at least AICh slots. After a failed read, the unpacked value
		/// is whatever channelStatus held.
		/// </summary>
		public short GetChannelStatus(ref uint channelStatus, byte[] bitArr) {
			short iErrCode = Var.ERR_NoError;

			CmdDebug cmdRecord = new CmdDebug("GetChannelStatus");
			try {
				if (!OffLineFlag) {
					iErrCode = Protocol.GetChannelStatus(gIO, ref cmdRecord, ref channelStatus);
					if (iErrCode == Var.ERR_NoError) {
						this.useChannelStatus = channelStatus;
					}
				} else {
					channelStatus = this.useChannelStatus;
				}

				Protocol.toBinary((uint)channelStatus, gIO.module.aiCh, bitArr);
			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at GetChannelStatus");
			}
			return iErrCode;
		}

		/// <summary>
		/// The cached mask changes only after the module accepts the new one, or directly when
		/// offline. tmpChannelStatus is not touched.
		/// </summary>
		public short SetChannelStatus(uint channelStatus) {
			short iErrCode	= Var.ERR_NoError;

			CmdDebug cmdRecord = new CmdDebug("SetChannelStatus");
			try {
				if (!OffLineFlag) {
					iErrCode = Protocol.SetChannelStatus(gIO, ref cmdRecord, (uint) channelStatus);
					if (iErrCode == Var.ERR_NoError) {
						this.useChannelStatus = channelStatus;
					}
				} else {
					this.useChannelStatus  = channelStatus;
				}
			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at SetChannelStatus");
			}
			return iErrCode;
		}

		/// <summary>
		/// 17D/17Z modules pass the per-channel type code, so chIndex must be within useChTypeCode.
		/// Other modules pass the single module type code. The data format tells the protocol how
		/// to read the reply. Unlike most methods here, exceptions are not caught. Offline, both
		/// outputs are zero.
		/// </summary>
		public short ReadAI(short chIndex, ref float aiFVal, ref short aiHVal) {
			short iErrCode = Var.ERR_NoError;

			CmdDebug cmdRecord = new CmdDebug("ReadAI");
			if (!OffLineFlag) {
				if (gIO.module.ID.IndexOf("17D") >= 0 || gIO.module.ID.IndexOf("17Z") >= 0) {
					iErrCode = AIProtocol.ReadAI(gIO, ref cmdRecord, chIndex, this.useDataFormat, (short) useChTypeCode[chIndex], ref aiFVal, ref aiHVal);
				} else {
					iErrCode = AIProtocol.ReadAI(gIO, ref cmdRecord, chIndex, this.useDataFormat, this.useTypeCode, ref aiFVal, ref aiHVal);
				}
			} else {
				aiHVal = 0;
				aiFVal = 0;
			}
			return iErrCode;
		}

		public void UpdateAutoConfigCmd() {

			try {

			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at UpdateAutoConfigCmd");
			}
		}

		/// <summary>
		/// Online only; offline leaves the fields as the constructor set them. Protocol 0 uses one
		/// query that returns type code, baud byte and packed byte. Other protocols use separate
		/// queries.
		/// </summary>
		public void GetConfig() {
			short iErrCode;
			byte typeCode = 0, tmpBaudrate = 0, tmpTmpFF = 0;
			string moduleID = String.Empty;

			try {
				if (!OffLineFlag) {
					if (useProtocol == 0) {
						CmdDebug cmdRecord = new CmdDebug("GetModuleConfig");
						iErrCode = Protocol.GetModuleConfig(gIO, ref cmdRecord, ref typeCode, ref tmpBaudrate, ref tmpTmpFF);
						if (iErrCode == Var.ERR_NoError) {
							byte parityStrType = 0;
							this.useTypeCode = typeCode;
							this.tmpTypeCode = typeCode;
							// The low 6 bits are the baud index. The top 2 bits choose parity and
							// stop bit as follows: 0 gives parity 0 with stop 1, 1 gives parity 0
							// with stop 2, 2 gives parity 2 with stop 1, and 3 gives parity 1 with
							// stop 1. For example 0x8A gives baud index 10, code 2, parity 2 and
							// stop 1.
							this.useBaudrate = (byte) (tmpBaudrate & 0x3F);
							this.tmpBaudrate = this.useBaudrate;
							parityStrType = (byte) ((tmpBaudrate & 0xC0) >> 6);
							switch(parityStrType) {
								case 0:
									this.useParity   = 0;
									this.tmpParity   = 0;
									this.useStopBit  = 1;
									this.tmpStopBit  = 1;
									break;

								case 1:
									this.useParity   = 0;
									this.tmpParity   = 0;
									this.useStopBit  = 2;
									this.tmpStopBit  = 2;
									break;

								case 2:
									this.useParity   = 2;
									this.tmpParity   = 2;
									this.useStopBit  = 1;
									this.tmpStopBit  = 1;
									break;

								case 3:
									this.useParity   = 1;
									this.tmpParity   = 1;
									this.useStopBit  = 1;
									this.tmpStopBit  = 1;
									break;
							}

							// Same packed-byte decoding as the constructor.
							this.useChecksum   = (byte) ((tmpTmpFF & 0x40) >> 6);
							this.tmpChecksum   = this.useChecksum;
							this.useDataFormat = (byte) (tmpTmpFF & 0x03);
							this.tmpDataFormat = this.useDataFormat;
							this.useFastMode   = (byte) ((tmpTmpFF & 0x20) >> 5);
							this.tmpFastMode   = this.useFastMode;
							this.useInputFilter = (byte) ((tmpTmpFF & 0x80) >> 7);
							this.tmpInputFilter = this.useInputFilter;
						}
					} else {
						// The module type code is fetched only for IDs matching none of the four
						// excluded substrings. The result is written by ref straight into
						// useTypeCode.
						if ((ID.IndexOf("17Z") < 0) && (ID.IndexOf("87017D") < 0) && (ID.IndexOf("2017") < 0) && ID.IndexOf("002") < 0) {
							CmdDebug cmdRecord = new CmdDebug("GetModuleTypeCode");
							Protocol.GetModuleTypeCode(gIO, ref cmdRecord, ref this.useTypeCode);
							this.tmpTypeCode = this.useTypeCode;
						}

						// Because && binds tighter than ||, this reads as (Firmware >= 45577 and
						// ID contains "17") or ID contains "002". A reply of 0 is stored as data
						// format 2, and any other reply as 0.
						if (Firmware >= 45577 && ID.IndexOf("17") >= 0|| ID.IndexOf("002") >= 0) {
							byte tmpDFormat = 0;
							CmdDebug cmdRecord = new CmdDebug("GetModbusDataFormat");
							Protocol.GetModbusDataFormat(gIO, ref cmdRecord, ref tmpDFormat);
							if (tmpDFormat == 0) {
								this.useDataFormat = 2;//General: engineer = 2
								this.tmpDataFormat = this.useDataFormat;
							} else {
								this.useDataFormat = 0;//Modbus: Hex = 0
								this.tmpDataFormat = this.useDataFormat;
							}
						}

						CmdDebug cmdRecord1 = new CmdDebug("GetModuleFF");
						// Fills the "use" fields by ref, then mirrors them into the pending
						// fields.
						Protocol.GetModuleFF(gIO, ref cmdRecord1, ref this.useInputFilter, ref this.useFastMode);
						this.tmpInputFilter	= this.useInputFilter;
						this.tmpFastMode	= this.useFastMode;
					}
					// Get General Protocol Timeout Watchdog Setting
					if (Firmware >=49412 && ID.IndexOf("7017") >=0) {
						short tmpFlag = 0;
						CmdDebug cmdRecord = new CmdDebug("GetCmdReceiveTimeoutStatus");
						iErrCode = AIProtocol.GetSoftWDT(gIO, ref cmdRecord, ref tmpFlag);
						if (tmpFlag == 1) {
							this.useSoftWDT = true;
							this.tmpSoftWDT = true;
						} else {
							this.useSoftWDT = false;
							this.tmpSoftWDT = false;
						}

					}
				}
			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at GetConfig");
			}
		}

		/// <summary>
		/// For any ID outside the per-channel set, returns -1 without sending. Online, the cached
		/// code changes only when the module returns 0. Offline, it is cached directly.
		/// </summary>
		public short SetChTypeCode(short chIndex, byte typeCode) {
			short iErrCode = -1;
			string moduleID = gIO.module.ID;
			try {
				if (moduleID.IndexOf("17Z") >= 0 || gIO.module.ID.IndexOf("17D") >= 0 || moduleID == "7002" || moduleID == "2002") {
					CmdDebug cmdRecord = new CmdDebug("SetChTypeCode_" + chIndex.ToString() );
					if (!OffLineFlag) {
						iErrCode = Protocol.SetChTypeCode(gIO, ref cmdRecord, chIndex, typeCode);
						if (iErrCode == 0 ) this.useChTypeCode[chIndex] = typeCode;
					} else {
						this.useChTypeCode[chIndex] = typeCode;
					}
				}
			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at SetChTypeCode");
			}
			return iErrCode;
		}

		/// <summary>
		/// Same ID gate as SetChTypeCode. Online replies refresh the cache on success. Offline
		/// returns the cached code. Other IDs get -1 and typeCode is left unchanged.
		/// </summary>
		public short GetChTypeCode(short chIndex, ref byte typeCode) {
			short iErrCode = -1;
			string moduleID = gIO.module.ID;
			try {
				if (moduleID.IndexOf("17Z") >= 0 || moduleID.IndexOf("17D") >= 0 || moduleID == "7002" || moduleID == "2002") {
					CmdDebug cmdRecord = new CmdDebug("GetChTypeCode_" + chIndex.ToString() );
					if (!OffLineFlag) {
						iErrCode = Protocol.GetChTypeCode(gIO, ref cmdRecord, chIndex, ref typeCode);
						if (iErrCode == 0 ) this.useChTypeCode[chIndex] = typeCode;
					} else {
						typeCode = this.useChTypeCode[chIndex];
					}
				}
			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at GetChTypeCode");
			}
			return iErrCode;
		}

		/// <summary>
		/// Offline reports status 0 with no error.
		/// </summary>
		public short GetDSubStatus(ref byte status) {
			short iErrCode = Var.ERR_NoError;
			CmdDebug cmdRecord = new CmdDebug("GetDSubStatus");
			if (!OffLineFlag) {
				iErrCode = Protocol.GetDSubConnector(gIO, ref cmdRecord, ref status);
			} else {
				status = 0;
			}
			return iErrCode;
		}

		/// <summary>
		/// Acts only on IDs containing "17Z" and returns -1 for the rest. Channel count is
		/// recomputed from the cached mode afterwards: 10 for differential, 20 for single-ended. If
		/// the module rejects the change, aiCh follows the previous mode.
		/// </summary>
		public short SetSingleMode(byte ifSingleMode) {
			short iErrCode = -1;
			string moduleID = gIO.module.ID;
			try {
				if ( moduleID.IndexOf("17Z") >= 0) {
					CmdDebug cmdRecord = new CmdDebug("SetSingleMode");
					if (!OffLineFlag) {
						iErrCode = AIProtocol.Set17ZSingleEnded(gIO, ref cmdRecord, ifSingleMode);
						if (iErrCode == 0 ) this.useSingleEndedMode  = ifSingleMode;
					} else this.useSingleEndedMode = ifSingleMode;

					if (this.useSingleEndedMode == 0) {
						if (moduleID.IndexOf("17Z") >= 0) gIO.module.aiCh = 10;
						else gIO.module.aiCh = 8;
					} else {
						if (moduleID.IndexOf("17Z") >= 0) gIO.module.aiCh = 20;
						else gIO.module.aiCh = 16;
					}
				}
			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at SetSingleMode");
			}
			return iErrCode;
		}

		/// <summary>
		/// Sent regardless of OffLineFlag. The result is not stored in useDelayTime.
		/// </summary>
		public short SetDelayTime(short delayT) {
			short iErrCode = -1;
			CmdDebug cmdRecord = new CmdDebug("SetDelayTime");
			iErrCode = Protocol.SetResponseDelayTime(gIO, ref cmdRecord, delayT);
			return iErrCode;
		}

		public short GetDelayTime(ref short delayT) {
			short iErrCode = -1;
			CmdDebug cmdRecord = new CmdDebug("GetDelayTime");
			iErrCode = Protocol.GetResponseDelayTime(gIO, ref cmdRecord, ref delayT);
			return iErrCode;
		}

		/// <summary>
		/// For "17Z"/"17D" IDs, reports the mode and resets aiCh from it: 10 or 8 when
		/// differential, 20 or 16 when single-ended. Other IDs return -1 and keep aiCh.
		/// </summary>
		public short GetSingleMode(ref byte ifSingleMode) {
			short iErrCode = -1;
			string moduleID = gIO.module.ID;
			if (moduleID.IndexOf("17Z") >= 0 || moduleID.IndexOf("17D") >= 0 ) {
				CmdDebug cmdRecord = new CmdDebug("GetSingleMode");
				if (!OffLineFlag) {
					iErrCode = AIProtocol.Get17ZSingleEnded(gIO, ref cmdRecord, ref ifSingleMode);
					if (iErrCode == 0 ) this.useSingleEndedMode  = ifSingleMode;
				}else ifSingleMode = this.useSingleEndedMode;

				if (this.useSingleEndedMode == 0) {
					if (moduleID.IndexOf("17Z") >= 0) gIO.module.aiCh = 10;
					else gIO.module.aiCh = 8;
				} else {
					if (moduleID.IndexOf("17Z") >= 0) gIO.module.aiCh = 20;
					else gIO.module.aiCh = 16;
				}
			}
			return iErrCode;
		}
		/// <summary>
		/// Applies pending settings. Protocol 0 sends one combined config command and then an
		/// optional protocol switch. Other protocols send separate commands. Offline, the pending
		/// values are simply copied. Possible returns: 13 when the combined command fails, -1 after
		/// an address probe failure or a successful protocol switch, otherwise the last non-zero
		/// code from the separate commands or 0.
		/// </summary>
		public short UpdateModuleConfig() {
			bool ifConfigChanged = false;
			CmdDebug cmdRecord;
			byte tmpBaudrate = 0;
			short iErrCode = Var.ERR_NoError;
			string strMsg;
            short tmpExceptionCode = Var.ERR_NoError;
			short updateErrCode = Var.ERR_NoError;

			try {
				if (!OffLineFlag) {
					if (useProtocol == 0) {
						cmdRecord = new CmdDebug("SetModuleConfig");
						// The packed byte is format + fastMode*32 + checksum*64 + filter*128. For
						// example format 2, fast 1, checksum 0 and filter 1 give 162 (0xA2), the
						// inverse of the constructor decode.
						byte curTmpFF  = (byte) (this.useDataFormat + (this.useFastMode << 5) + (this.useChecksum << 6) + (this.useInputFilter << 7));
						byte primTmpFF = (byte) (this.tmpDataFormat + (this.tmpFastMode << 5) + (this.tmpChecksum << 6) + (this.tmpInputFilter << 7));
						// The local tmpBaudrate holds the 2-bit parity/stop code and shadows the
						// field this.tmpBaudrate. Stop 2 maps to 1, and parity 0, 1 and 2 map to
						// 0, 3 and 2, mirroring GetConfig.
						if (this.tmpStopBit == 2) tmpBaudrate = 0x01;
						else {
							switch(this.tmpParity) {
								case 0:
									tmpBaudrate = 0x00;
									break;

								case 1:
									tmpBaudrate = 0x03;
									break;

								case 2:
									tmpBaudrate = 0x02;
									break;
							}
						}
						// cmdType ends as 1 whenever a baud, checksum or parity change is pending,
						// else 0 when only address, type code or packed byte differ.
						if (curTmpFF != primTmpFF || this.tmpNetAddress != this.useNetAddress || this.tmpTypeCode != this.useTypeCode) {
							cmdRecord.cmdType = 0x00;
							ifConfigChanged = true;
						}
						if ( this.tmpBaudrate != this.useBaudrate || this.tmpChecksum != this.useChecksum || this.tmpParity != this.useParity ) {
							cmdRecord.cmdType = 0x01;
							ifConfigChanged = true;
						}
						if (ifConfigChanged) {
							// The baud byte is index + code*64. For example index 10 with parity 2
							// gives 10 + 128 = 0x8A.
							iErrCode = Protocol.SetModuleConfig(gIO, ref cmdRecord, this.tmpNetAddress, this.tmpTypeCode, (byte) (this.tmpBaudrate+(tmpBaudrate<<6)), primTmpFF);
							if (iErrCode != Var.ERR_NoError) {
								// Returning here skips the protocol switch and the soft-watchdog
								// step.
								return 13;
							}
							// When the current address is 0, the module is probed by name first.
							// If the probe fails, the address is reported as 0, a config event is
							// raised and the method returns -1 without updating the "use" fields.
							// Both branches copy the same five fields; baud, checksum and parity
							// "use" fields are left as they were.
							if (this.useNetAddress == 0x0) {
								string moduleID  = String.Empty;
								tmpExceptionCode = Protocol.GetModuleName(gIO, ref moduleID);
								if (tmpExceptionCode != Var.ERR_NoError) {
									EventCenter.UpdateAddress(0);
									strMsg = System.DateTime.Now.ToString() + " :: " + cmdRecord.cmdName + "Cmd=" + cmdRecord.cmd + "; Rec=" + cmdRecord.rec;
									// ErrorCodeStr is indexed by the error code, so the code must
									// fall within that table.
									EventCenter.ConfigEvent(5, strMsg, "Error Code=" + tmpExceptionCode + " (" + Var.ErrorCodeStr[tmpExceptionCode] + ")");
									return -1;
								}
								this.useNetAddress  = this.tmpNetAddress;
								this.useTypeCode    = this.tmpTypeCode;
								this.useDataFormat  = this.tmpDataFormat;
								this.useFastMode    = this.tmpFastMode;
								this.useInputFilter = this.tmpInputFilter;
							} else {
								this.useNetAddress  = this.tmpNetAddress;
								this.useTypeCode    = this.tmpTypeCode;
								this.useDataFormat  = this.tmpDataFormat;
								this.useFastMode    = this.tmpFastMode;
								this.useInputFilter = this.tmpInputFilter;
							}
						}
						if (this.tmpProtocol != this.useProtocol) {
							cmdRecord = new CmdDebug("SetModuleProtocol");
							cmdRecord.cmdType = 1;
							iErrCode = Protocol.SetModuleProtocol(gIO, ref cmdRecord, this.tmpProtocol);
							if (iErrCode == Var.ERR_NoError) {
								this.useProtocol = this.tmpProtocol;
								// Returns -1 right after a successful protocol switch, which skips
								// the soft-watchdog step.
								return -1;
							}
						}
					} else {
						// One command carries baud, parity and protocol together. A failure is
						// recorded, but the remaining steps still run, so the last failing code is
						// the one returned.
						if (this.tmpBaudrate != this.useBaudrate || this.tmpProtocol != this.useProtocol || this.tmpParity != this.useParity) ifConfigChanged = true;
						if (ifConfigChanged) {
							cmdRecord = new CmdDebug("SetCommunicationPara");
							iErrCode = Protocol.SetCommunicationPara(gIO, ref cmdRecord, this.tmpBaudrate, tmpParity, this.tmpProtocol);
							if (iErrCode != Var.ERR_NoError) updateErrCode = iErrCode;
						}

						if (this.tmpNetAddress != this.useNetAddress) {
							cmdRecord = new CmdDebug("SetModbusAddress");
							iErrCode = Protocol.SetModbusAddress(gIO, ref cmdRecord, this.tmpNetAddress);
							if (iErrCode == Var.ERR_NoError) this.useNetAddress = this.tmpNetAddress;
							else updateErrCode = iErrCode;
						}

						if (this.tmpFastMode != this.useFastMode || this.tmpInputFilter != this.useInputFilter) {
							cmdRecord = new CmdDebug("SetModuleFF");
							// Only fast mode and input filter go in this byte. Its result is not
							// checked and the "use" fields are not updated.
							byte tmpFF = (byte) ((this.tmpFastMode << 5) + (this.tmpInputFilter << 7));
							Protocol.SetModuleFF(gIO, ref cmdRecord, tmpFF);
						}

						if (this.tmpDataFormat != this.useDataFormat) { //GeneralProtocol
							cmdRecord = new CmdDebug("SetModbusDataFormat");
							iErrCode = Protocol.SetModbusDataFormat(gIO, ref cmdRecord, this.tmpDataFormat);
							if (iErrCode != Var.ERR_NoError) updateErrCode = iErrCode;
						}

					}
					// Set General Protocol Timeout Watchdog Setting
					if (Firmware >= 49412 && ID.IndexOf("7017") >=0) {
						cmdRecord = new CmdDebug("EnableCheckCmdReceiveTimeout");
						if (tmpSoftWDT) iErrCode = AIProtocol.SetSoftWDT(gIO, ref cmdRecord, 1);
						else iErrCode = AIProtocol.SetSoftWDT(gIO, ref cmdRecord, 0);
						if ( iErrCode == Var.ERR_NoError) this.useSoftWDT = this.tmpSoftWDT;
					}
				} else {
					// Offline copies the same five pending fields as the online path. Baud,
					// parity, checksum and protocol keep their confirmed values.
					byte curTmpFF  = (byte) (this.tmpDataFormat + (this.tmpFastMode << 5) + (this.tmpChecksum << 6) + (this.tmpInputFilter << 7));
					this.useNetAddress  = this.tmpNetAddress;
					this.useTypeCode    = this.tmpTypeCode;
					this.useDataFormat  = this.tmpDataFormat;
					this.useFastMode    = this.tmpFastMode;
					this.useInputFilter = this.tmpInputFilter;
				}
			} catch (Exception err) {
				EventCenter.Raise(err.Message, "Exception at UpdateModuleConfig");
			}
			return updateErrCode;
		}

		/// <summary>
		/// The LED methods do nothing offline and return no error.
		/// </summary>
		public short SetLEDMode(short mode, short ledFormat) {
			short iErrCode = Var.ERR_NoError;
			CmdDebug cmdRecord = new CmdDebug("SetLEDMode");
			if (!OffLineFlag) {
				iErrCode = AIProtocol.SetLEDMode(gIO, ref cmdRecord, mode, ledFormat);
			}
			return iErrCode;
		}

		public short GetLEDMode(ref short mode, ref short ledFormat) {
			short iErrCode = Var.ERR_NoError;
			CmdDebug cmdRecord = new CmdDebug("GetLEDMode");
			if (!OffLineFlag) {
				iErrCode = AIProtocol.GetLEDMode(gIO, ref cmdRecord, ref mode, ref ledFormat);
			}
			return iErrCode;
		}

		public short SetLEDData(string data) {
			short iErrCode = Var.ERR_NoError;
			CmdDebug cmdRecord = new CmdDebug("SetLEDData");
			if (!OffLineFlag) {
				iErrCode = AIProtocol.SetLEDData(gIO, ref cmdRecord, data);
			}
			return iErrCode;
		}

		/// <summary>
		/// Passes -1 as the channel index, as ClearDICnt() does. ReadDICnt(int) passes the caller's
		/// index instead.
		/// </summary>
		public short ReadCnt(ref uint cnt) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("ReadDICnt");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ReadDICnt(gIO, ref cmdRecord, -1, ref cnt);
			}
			return iErrCode;
		}
		public short ClearDICnt() {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("ClearDICnt");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ClearDICnt(gIO, ref cmdRecord, -1);
			}
			return iErrCode;
		}

		/// <summary>
		/// Offline, returns 0 and zeroes the first DICh entries of bitArr, so bitArr needs at least
		/// DICh slots.
		/// </summary>
		public short ReadDI(ref uint diVal, byte[] bitArr) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("ReadDI");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ReadDI(gIO, ref cmdRecord, ref diVal, bitArr);
			} else {
				diVal = 0;
				for (int i = 0; i < gIO.module.diCh; i++ )
					bitArr[i]  = 0;
			}
			return iErrCode;
		}

		/// <summary>
		/// Latch selector 1 reads the high latch. ReadDILoLatch passes 0.
		/// </summary>
		public short ReadDIHiLatch(ref uint hiLatchVal, byte[] bitArr) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("DIHiLatch");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ReadDILatch(gIO, ref cmdRecord, 1, ref hiLatchVal, bitArr);
			} else {
				hiLatchVal = 0;
				for (int i = 0; i < gIO.module.diCh; i++ )
					bitArr[i]  = 0;
			}
			return iErrCode;
		}

		public short ReadDILoLatch(ref uint loLatchVal, byte[] bitArr) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("DILoLatch");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ReadDILatch(gIO, ref cmdRecord, 0, ref loLatchVal, bitArr);
			} else {
				loLatchVal = 0;
				for (int i = 0; i < gIO.module.diCh; i++ )
					bitArr[i]  = 0;
			}
			return iErrCode;
		}

		public short ReadDICnt(int chIndex, ref uint diCnt) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("ReadDICnt");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ReadDICnt(gIO, ref cmdRecord, chIndex, ref diCnt);
			} else {
				diCnt = 0;
			}
			return iErrCode;
		}

		public short ClearDICnt(int chIndex) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("ClearDICnt");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ClearDICnt(gIO, ref cmdRecord, chIndex);
			}
			return iErrCode;
		}

		public short ClearDILatch() {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("ClearDILatch");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ClearDILatch(gIO, ref cmdRecord);
			}
			return iErrCode;
		}

		/// <summary>
		/// Packs the bit arrays into masks with bit i taken from entry i. For example powerOnBit
		/// {1,0,1} gives 1 + 0 + 4 = 5. Entries are expected to be 0 or 1, and both arrays must
		/// hold at least DOCh items. The cache changes after success or directly when offline.
		/// </summary>
		public short SetPowerOnSafeValue() {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("SetPower_Safe_AI");
			ushort setPOVal = 0;
			ushort setSAVal = 0;
			for (int i = 0; i < DOCh ; i++) {
				setPOVal += (ushort) (powerOnBit[i] << i);
			}
			for (int i = 0; i < DOCh; i++) {
				setSAVal += (ushort) (safeBit[i] << i);
			}
			if (!OffLineFlag) {
				iErrCode = AIProtocol.SetPower_Safe_AI(gIO, ref cmdRecord, setPOVal, setSAVal);
				if (iErrCode == Var.ERR_NoError) {
					this.powerONValue = setPOVal;
					this.safeValue = setSAVal;
				}
			} else {
				this.powerONValue = setPOVal;
				this.safeValue = setSAVal;
			}
			return iErrCode;
		}

		/// <summary>
		/// Online, caches po/sa whatever the error code. Offline, returns the cache. Both masks are
		/// then unpacked into powerOnBit/safeBit over doCh bits.
		/// </summary>
		public short GetPowerOnSafeConfig(ref ushort po, ref ushort sa) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("GetPower_Safe_AI");
			if (!OffLineFlag) {
				iErrCode = AIProtocol.GetPower_Safe_AI(gIO, ref cmdRecord, ref po, ref sa);
				this.powerONValue = po;
				this.safeValue    = sa;
			} else {
				po = this.powerONValue;
				sa = this.safeValue;
			}
			Protocol.toBinary((uint) po, gIO.module.doCh, this.powerOnBit);
			Protocol.toBinary((uint) sa, gIO.module.doCh, this.safeBit);
			return iErrCode;
		}

		/// <summary>
		/// alarmMode 0 disables alarms. Modes 1 and 2 pick "M" or "L" from alarmStr, so the mode
		/// must be 0 to 2. IDs containing "7012" set one module-wide pair of limits (channel -1).
		/// Other IDs set each channel's pending limits and confirm each one on success. Only the
		/// last command's code is returned, and offline returns -1.
		/// </summary>
		public short UpdateAlarmConfig() {
			string[] alarmStr = {"D","M","L"};
			short iErrCode    = -1;
			CmdDebug cmdRecord = new CmdDebug("");

			if (!OffLineFlag) {
				if (doAlarmMap.alarmMode == 0) {
					cmdRecord = new CmdDebug("DisableAI_Alarm");
					iErrCode  = AIProtocol.DisableAI_Alarm(gIO, ref cmdRecord, 0, -1);
				} else {
					cmdRecord = new CmdDebug("EnableSimpleAI_Alarm");
					iErrCode  = AIProtocol.EnableSimpleAI_Alarm(gIO, ref cmdRecord, alarmStr[doAlarmMap.alarmMode]);
					if (ID.IndexOf("7012") >= 0) {
						cmdRecord = new CmdDebug("Set_Low_AlarmLimit");
						iErrCode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdRecord, -1, doAlarmMap.aiTypeCode, 0, doAlarmMap.loAlarmLimit);
						cmdRecord = new CmdDebug("Set_High_AlarmLimit");
						iErrCode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdRecord, -1, doAlarmMap.aiTypeCode, 1, doAlarmMap.hiAlarmLimit);
					} else {
						for (short i = 0; i < this.AICh; i++) {
							cmdRecord = new CmdDebug("Set_Low_AlarmLimit");
							iErrCode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdRecord, i, useChTypeCode[i], 0, this.tmpLoLimit[i]);
							if (iErrCode == Var.ERR_NoError ) this.alarmLoLimit[i] = this.tmpLoLimit[i];
							cmdRecord = new CmdDebug("Set_High_AlarmLimit");
							iErrCode = AIProtocol.SetSimpleAI_AlarmLimit(gIO, ref cmdRecord, i, useChTypeCode[i], 1, this.tmpHiLimit[i]);
							if (iErrCode == Var.ERR_NoError ) this.alarmHiLimit[i] = this.tmpHiLimit[i];
						}
					}
				}
			}
			return iErrCode;
		}

		/// <summary>
		/// On success, refreshes doAlarmMap; any non-zero mode marks isAlarmDO. The ushort cast
		/// keeps the 16-bit pattern, so doVal -1 unpacks as 0xFFFF. doBit needs DOCh slots and
		/// diBit needs DICh slots.
		/// </summary>
		public short GetAlarmDIOStatus(ref short alarmMode, ref short doVal, byte[] doBit, ref short diVal, byte[] diBit) {
			short iErrCode    = Var.ERR_NoError;
			CmdDebug cmdRecord = new CmdDebug("GetAlarmStatus_DIO");
			if (!OffLineFlag) {
				iErrCode = AIProtocol.GetSimpleAI_AlarmStatus_DIO(gIO, ref cmdRecord, ref alarmMode, ref doVal, ref diVal);
				if (iErrCode == Var.ERR_NoError) {
					doAlarmMap.alarmMode = alarmMode;
					if (alarmMode != 0) doAlarmMap.isAlarmDO = true;
					else doAlarmMap.isAlarmDO = false;
					doAlarmMap.diStatus  = diVal;
					Protocol.toBinary((uint)((ushort)doVal), this.DOCh, doAlarmMap.doBit);
					Protocol.toBinary((uint)((ushort)doVal), this.DOCh, doBit);
					Protocol.toBinary((uint)((ushort)diVal), this.DICh, diBit);
				}
			}
			return iErrCode;
		}

		/// <summary>
		/// Online only. The protocol fills i_HH, i_LL and both bit arrays for all channels (-1).
		/// Offline leaves the arguments as passed.
		/// </summary>
		public void getDOAlarmON(ref short i_HH, ref short i_LL, byte[] hiBit, byte[] loBit) {
			short chIndex = 0;
			short chValue = 0;
			short iErrCode = Var.ERR_NoError;
			CmdDebug cmdRecord = new CmdDebug("GetAIAlarmON_HiLo");
			if (!OffLineFlag) {
				iErrCode = AIProtocol.GetAIAlarmON_HiLo(gIO, ref cmdRecord, -1, ref i_HH, ref i_LL, hiBit, loBit);
			}
		}

		/// <summary>
		/// "7002"/"2002" read per-channel limits into alarmLoLimit/alarmHiLimit. Other IDs read one
		/// module-wide pair into doAlarmMap. Each value is stored only on success. The returned
		/// code is the last read's, and offline returns 0.
		/// </summary>
		public short GetAlarmConfig() {
			short iErrCode      = 0;
			float tmpLoLimit    = 0.0f;
			float tmpHiLimit    = 0.0f;
			CmdDebug cmdRecord = new CmdDebug("");
			if ((ID == "7002" || ID == "2002") && !OffLineFlag) {
				for (short i = 0; i < this.AICh; i++) {
					cmdRecord = new CmdDebug("Get_Low_AlarmLimit_" + i.ToString());
					iErrCode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdRecord, i, 0, ref tmpLoLimit);
					if (iErrCode == Var.ERR_NoError) {
						alarmLoLimit[i] = tmpLoLimit;
					}
					cmdRecord = new CmdDebug("Get_High_AlarmLimit_" + i.ToString());
					iErrCode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdRecord, i, 1, ref tmpHiLimit);
					if (iErrCode == Var.ERR_NoError) {
						alarmHiLimit[i] = tmpHiLimit;
					}
				}
			} else {
				if (!OffLineFlag) {
					cmdRecord = new CmdDebug("Get_Low_AlarmLimit");
					iErrCode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdRecord, -1, 0, ref tmpLoLimit);
					if (iErrCode == Var.ERR_NoError) {
						doAlarmMap.loAlarmLimit = tmpLoLimit;
					}
					cmdRecord = new CmdDebug("Get_High_AlarmLimit");
					iErrCode = AIProtocol.GetSimpleAI_AlarmLimit(gIO, ref cmdRecord, -1, 1, ref tmpHiLimit);
					if (iErrCode == Var.ERR_NoError) {
						doAlarmMap.hiAlarmLimit = tmpHiLimit;
					}
				}
			}
			return iErrCode;
		}

		/// <summary>
		/// Clears the low latch and then the high latch on all channels. Only the high-latch code
		/// is returned.
		/// </summary>
		public short ClearAlarmLatch() {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("");
			if (!OffLineFlag) {
				cmdRecord = new CmdDebug("Clear_Low_AlarmLatch");
				iErrCode = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdRecord, 0, -1);
				cmdRecord = new CmdDebug("Clear_High_AlarmLatch");
				iErrCode = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdRecord, 1, -1);
			}
			return iErrCode;
		}

		/// <summary>
		/// hilo 0 clears the low latch. Any other value clears the high latch.
		/// </summary>
		public short ClearAlarmLatch(short chIndex, short hilo) {
			short iErrCode = 0;
			CmdDebug cmdRecord = new CmdDebug("");
			if (!OffLineFlag) {
				if (hilo == 0) {
					cmdRecord = new CmdDebug("Clear_Low_AlarmLatch_" + chIndex.ToString());
					iErrCode = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdRecord, 0, chIndex);
				} else {
					cmdRecord = new CmdDebug("Clear_High_AlarmLatch_" + chIndex.ToString());
					iErrCode = AIProtocol.ClearAI_AlarmLatch(gIO, ref cmdRecord, 1, chIndex);
				}
			}
			return iErrCode;
		}

		/// <summary>
		/// The bit is cached before sending, and only its low bit is kept, even if the send fails.
		/// A non-zero confirmed protocol writes the single channel. Protocol 0 packs every cached
		/// DO bit into one mask and writes it with index -1. For example bits {1,1,0} give 3.
		/// doIndex must be within doBit.
		/// </summary>
		public short WriteDO(short doIndex, short status) {
			short iErrCode = Var.ERR_NoError;
			CmdDebug cmdRecord = new CmdDebug("");
			if (!OffLineFlag) {
				cmdRecord = new CmdDebug("WriteDO");
				doAlarmMap.doBit[doIndex] = (byte)(status & 0x01);
				if (CProtocol > 0) iErrCode = AIProtocol.SetAI_DOOutput(gIO, ref cmdRecord, doIndex, status);
				else {
					short doVal = 0;
					for (int i = 0; i < this.DOCh ; i++){
						doVal += (short) (doAlarmMap.doBit[i] << i);
					}
					iErrCode = AIProtocol.SetAI_DOOutput(gIO, ref cmdRecord, -1, doVal);
				}
			}
			return iErrCode;
		}

		/// <summary>
		/// The getter returns the confirmed timeout. The setter stores a pending timeout and always
		/// marks a change, even for the same value.
		/// </summary>
		public short WDTTimeout {
			get {
				return wdtTimeout;
			}
			set {
				tmpWDTTimeout = value;
				wdtChanged    = true;
			}
		}

		/// <summary>
		/// The setter marks a change only when the pending enable state differs from the confirmed
		/// one. It never clears the flag.
		/// </summary>
		public bool WDTEnabled {
			get {
				if (wdtEnable == 1) return true;
				return false;
			}
			set {
				if (value) tmpWDTEnable = 1;
				else tmpWDTEnable = 0;
				if (tmpWDTEnable != wdtEnable) wdtChanged = true;
			}
		}

		/// <summary>
		/// Sends only when a change is marked, and always sends both pending values. After a
		/// failure the flag stays set, so the next call retries.
		/// </summary>
		public short UpdateWDTTimeoutStatus() {
			short iErrCode     = Var.ERR_NoError;
			string hexVal       = string.Empty;
			CmdDebug cmdRecord;
			if (wdtChanged) {
				cmdRecord = new CmdDebug("SetWDTTimeoutStatus");
				if (!OffLineFlag) {
					iErrCode = DIOProtocol.SetWDTTimer(gIO, ref cmdRecord, this.tmpWDTTimeout, this.tmpWDTEnable);
					if (iErrCode == Var.ERR_NoError) {
						wdtTimeout = tmpWDTTimeout;
						wdtEnable  = tmpWDTEnable;
						wdtChanged = false;
					}
				} else {
					wdtTimeout = tmpWDTTimeout;
					wdtEnable  = tmpWDTEnable;
					wdtChanged = false;
				}
			}
			return iErrCode;
		}

		/// <summary>
		/// Online, the confirmed values come from the module and the pending ones stay untouched.
		/// Offline, the pending values become confirmed and the change flag is cleared.
		/// </summary>
		public void GetWDTConfig() {
			short iErrCode      = Var.ERR_NoError;
			short tmpWdtTimeout = 0;
			short tmpWdtEnable  = 0;
			string hexVal = string.Empty;
			CmdDebug cmdRecord = new CmdDebug("GetWDTConfig");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.GetWDTTimer(gIO, ref cmdRecord, ref tmpWdtTimeout, ref tmpWdtEnable);
				if (iErrCode == Var.ERR_NoError) {
					hexVal = cmdRecord.rec.Substring(1);
					wdtTimeout = tmpWdtTimeout;
					wdtEnable  = tmpWdtEnable;
				}
			} else {
				wdtTimeout  = tmpWDTTimeout;
				wdtEnable   = tmpWDTEnable;
				wdtChanged  = false;
			}
		}

		/// <summary>
		/// Returns false when offline or when the protocol leaves the flag unset.
		/// </summary>
		public bool WDTStatus() {
			short iErrCode     = Var.ERR_NoError;
			bool wdtStatus  = false;
			string hexVal      = string.Empty;
			CmdDebug cmdRecord = new CmdDebug("GetWDTStatus");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.GetWDTStatus(gIO, ref cmdRecord, ref wdtStatus);
				if (iErrCode == Var.ERR_NoError) {
					hexVal = cmdRecord.rec.Substring(1);
				}
			}
			return wdtStatus;
		}

		public void ResetWDT() {
			short iErrCode     = Var.ERR_NoError;
			string hexVal      = string.Empty;
			CmdDebug cmdRecord = new CmdDebug("ResetWDT");
			if (!OffLineFlag) {
				iErrCode = DIOProtocol.ResetWDT(gIO, ref cmdRecord);
				if (iErrCode == Var.ERR_NoError) {
					hexVal = cmdRecord.rec.Substring(1);
				}
			}
		}

		/// <summary>
		/// Sent only online and only under protocol 0.
		/// </summary>
		public void HostOK() {
			short iErrCode     = Var.ERR_NoError;
			string hexVal      = string.Empty;
			CmdDebug cmdRecord = new CmdDebug("HostOK");
			if (!OffLineFlag) {
				if (useProtocol == 0) {
					iErrCode = DIOProtocol.HostOK(gIO, ref cmdRecord);
				}
			}
		}

		/// <summary>
		/// Converted through Utility.ToFirmware on each read. GetConfig, UpdateModuleConfig and
		/// EnableSoftWDT compare it against fixed thresholds.
		/// </summary>
		public int Firmware {
			get {
				return Utility.ToFirmware(gIO.module.Firmware);
			}
		}

		/// <summary>
		/// Every ID test in this class reads this value or gIO.module.ID directly. Most are
		/// substring tests, and 7002/2002 are exact matches.
		/// </summary>
		public string ID {
			get {
				return gIO.module.ID;
			}
		}

		/// <summary>
		/// Live value. It changes when the constructor or the single-ended mode methods rewrite
		/// gIO.module.aiCh.
		/// </summary>
		public short AICh {
			get {
				return gIO.module.aiCh;
			}
		}

		public short DOCh {
			get {
				return gIO.module.doCh;
			}
		}

		public short DICh {
			get {
				return gIO.module.diCh;
			}
		}

		public short CommunicationInterface {
			get {
				return gIO.useInterface;
			}
		}

		public short Comport {
			get {
				return gIO.usePort;
			}
		}

		/// <summary>
		/// Like the properties that follow, the getter returns the confirmed value and the setter
		/// changes only the pending one, which UpdateModuleConfig applies.
		/// </summary>
		public byte CProtocol {
			get {
				return this.useProtocol;
			}
			set {
				this.tmpProtocol = value;
			}
		}

		public short SupportProtocol {
			get {
				return gIO.supportedProtocol;
			}
		}

		public byte Parity {
			get {
				return this.useParity;
			}
			set {
				this.tmpParity = value;
			}
		}

		/// <summary>
		/// Reads gIO.useDataBit directly, not useDataBit, and has no setter.
		/// </summary>
		public byte DataBit {
			get {
				return (byte) gIO.useDataBit;
			}
		}

		public byte StopBit {
			get {
				return this.useStopBit;
			}
			set {
				this.tmpStopBit = value;
			}
		}

		public byte Address {
			get {
				return this.useNetAddress;
			}
			set {
				this.tmpNetAddress = value;
			}
		}

		public byte TypeCode {
			get {
				return this.useTypeCode;
			}
			set {
				this.tmpTypeCode = value;
			}
		}

		public byte BaudRate {
			get {
				return this.useBaudrate;
			}
			set {
				this.tmpBaudrate = value;
			}
		}

		/// <summary>
		/// Maps between bool and the 0/1 checksum bit used in the packed byte.
		/// </summary>
		public bool Checksum {
			get {
				if (this.useChecksum == 1) return true;
				return false;
			}
			set {
				if (value) this.tmpChecksum = 1;
				else this.tmpChecksum = 0;
			}
		}

		public byte InputFilter {
			get {
				return this.useInputFilter;
			}
			set {
				this.tmpInputFilter = value;
			}
		}

		public byte FastMode {
			get {
				return this.useFastMode;
			}
			set {
				this.tmpFastMode = value;
			}
		}

		public byte DataFormat {
			get {
				return this.useDataFormat;
			}
			set {
				this.tmpDataFormat = value;
			}
		}

		/// <summary>
		/// Mode changes take effect through SetSingleMode, which writes useSingleEndedMode
		/// directly.
		/// </summary>
		public byte SingleEnded {
			get {
				return this.useSingleEndedMode;
			}
			set {
				this.tmpSingleEndedMode = value;
			}
		}

		public short SlotLocate {
			get {
				return gIO.slotLocate;
			}
		}

		public float ResponseDelayTime {
			get {
				return this.useDelayTime;
			}
			set {
				this.tmpDelayTime = value;
			}
		}

		/// <summary>
		/// The getter reports false for firmware below 49412, whatever is stored. The setter's
		/// value is sent by UpdateModuleConfig only for qualifying 7017 modules.
		/// </summary>
		public bool EnableSoftWDT {
			get {
				if (Firmware >= 49412 )
					return this.useSoftWDT;
				return false;
			}
			set {
				this.tmpSoftWDT = value;
			}
		}
		

	}
}
