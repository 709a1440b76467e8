/*
 * Builds a dialog that configures and monitors one I/O module held in a CIO object. It picks its
 * pages, child controls and supported type codes from the module ID, the firmware value and the
 * protocol. The constructor records capability flags and calls ConfigID, which fills the combo
 * boxes, creates the controls each model needs and removes unused tab pages. On Load the form
 * copies the module's FF and TT settings into the combo boxes; on first activation it enters
 * RunMonitor, a loop on the UI thread that polls the child controls and pumps messages until
 * runFlag is cleared. Combo, button and checkbox handlers write settings back through ConfigCtrl
 * or the protocol classes, and events from EventCenter are logged, shown or close the form
 * according to their grade.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// Summary description for frmAI_VC.
	/// </summary>
	public class frmAI_VC : Form
	{
		#region Fields and init

		/// <summary>
		/// Static, so every instance of this form shares it, and each constructor or LoadConfig
		/// call replaces it; all the properties below read through it.
		/// </summary>
		private static CIO gIO;
		/// <summary>
		/// Child controls are created in ConfigID only for the models that need them and stay null
		/// otherwise; the hasWDT, hasDI, hasDILatch and hasCnt flags gate their use in RunMonitor
		/// and LoadVer.
		/// </summary>
		private ConfigCtrl ioConfig;
		private AICtrl ai;
		private WDTCtrl wdt;
		private DICtrl di;
		private DILatchCtrl diLatch;
		private DICntCtrl diCnt;
		private aiAlarmCtrl aiAlarm;
		private DOAlarmCtrl doAlarm;
		private LEDCtrl led;

		/// <summary>
		/// Both are filled by reference in ioConfig.GetConfig during Load.
		/// </summary>
		private byte useTT = 0;
		private byte useFF = 0;
		private bool hasDI = false;
		private bool hasDILatch = false;
		private bool hasWDT = false;
		private bool hasCnt = false;
		/// <summary>
		/// When true, cboTypeCode is hidden, and LoadConfig and btnSetting_Click skip the
		/// module-wide type code.
		/// </summary>
		private bool multiTypeCode = false;
		/// <summary>
		/// Holds the low two bits of the module's FF value as last read by LoadConfig.
		/// </summary>
		private short useDataFormat = 0;
		private System.Windows.Forms.Label lbSingleEnd;
		public string assemName = string.Empty;
		public string assemVer = string.Empty;

		/// <summary>
		/// Set on the first Activated event so that RunMonitor starts only once; later activations,
		/// including those pumped by Application.DoEvents inside the loop, do nothing.
		/// OnConfigEvent and the combo handlers also check it.
		/// </summary>
		private bool frmActivated = false;
		/// <summary>
		/// Together with frmActivated, keeps the combo handlers from writing to the module while
		/// LoadConfig sets their selections during Load; it also gates OnExceptionMessage.
		/// </summary>
		private bool activated = false;
		/// <summary>
		/// Loop condition of RunMonitor, cleared by Exit, by closing, by a nonzero setting result,
		/// by a grade 0x02 event or by an exception from the loop.
		/// </summary>
		private bool runFlag = false;
		/// <summary>
		/// Passed to every child control; it also decides whether single-ended mode is read from
		/// the module or derived from isSingleEnded.
		/// </summary>
		private bool OfflineFlag = false;

		/// <summary>
		/// Replaced with a model-sized array in ConfigID; for single-type modules only slot 0 is
		/// written here, and RunMonitor overwrites the array with ai.UpdateAI's result on every
		/// pass.
		/// </summary>
		private byte[] useChannelTypeCode = new byte[256];	// Using channel type code
		/// <summary>
		/// Replaced per model in ConfigID and GetSingleMode; its length is the number of codes
		/// offered.
		/// </summary>
		private byte[] supportChannelTypeCode = new byte[256];	// supported channel type code
		private bool supportParity = false;			// for config
		private bool supportDelay = false;			// for config
		private bool supportModbusEngineer = false;	// for config
		private bool supportModuleTypeCode = false;	// for config
		/// <summary>
		/// Set only for 7017D or 87017D while online, and makes RunMonitor poll the connector
		/// status on every pass.
		/// </summary>
		private bool hasDSub = false;
		private bool isSingleEnded = false;
		//--------------------------VS Designer Generated code-----------------------------------

		private System.Windows.Forms.StatusBar statusBar;
		private System.Windows.Forms.CheckBox ckSingleEnded;
		private System.Windows.Forms.TabControl tabAI;
		private System.Windows.Forms.TabPage tbConfiguration;
		private System.Windows.Forms.CheckBox ckSoftWDT;
		private System.Windows.Forms.Label lbDataFormat;
		private System.Windows.Forms.ComboBox cboDataFormat;
		private System.Windows.Forms.Label lbFastMode;
		private System.Windows.Forms.ComboBox cboFastMode;
		private System.Windows.Forms.Label lbFilter;
		private System.Windows.Forms.ComboBox cboInputFilter;
		private System.Windows.Forms.Label lbTypeCode;
		private System.Windows.Forms.ComboBox cboTypeCode;
		private System.Windows.Forms.TabPage tbAI;
		private System.Windows.Forms.TabPage tabAlarm;
		private System.Windows.Forms.TabPage tabWDT;
		private System.Windows.Forms.TabPage tbDI;
		private System.Windows.Forms.TabPage tbEvent;
		private System.Windows.Forms.CheckBox ckLogOption;
		private System.Windows.Forms.ListBox lstEvent;
		private System.Windows.Forms.Button btnSaveEvent;
		private System.Windows.Forms.Button btnClear;
		private System.Windows.Forms.TabPage tbAbout;
		private System.Windows.Forms.ListBox lstAbout;
		private System.Windows.Forms.Button btnExit;
		private System.Windows.Forms.Button btnSetting;

		/// <summary>
		///  Designer Support
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		#endregion


		#region Operations

		/// <summary>
		/// Function Name : frmAI_VC()
		/// Function Code : 
		/// Description   : 
		/// This function is called to initialise the UI
		/// Parameter     : 
		/// CIO io				(IN) : CIO object
		/// bool ifOffline		(IN) : if service offline
		/// Return Value  : none
		/// </summary>
		public frmAI_VC(
			CIO io,
			bool ifOffline)
		{
			// Get Assembly Name and Ver
			System.Reflection.Assembly assem = System.Reflection.Assembly.GetExecutingAssembly();
			System.Reflection.AssemblyName an = assem.GetName();
			assemName = an.Name;
			assemVer = an.Version.ToString();

			// Must be assigned before Firmware or ID is read, since both dereference gIO.
			gIO = io;

			// An ID of 7002 or 2002 enables parity and delay whatever its firmware; other modules
			// need the firmware value to reach each threshold.
			int ifm = Firmware;
			string id = gIO.module.ID;
			// 7002/2002 parity
			if((ifm >= 0xb206) || id == "7002" || id == "2002")
			{
				supportParity = true;
			}
			// 7002/2002 delay
			if((ifm >= 0xb301) || id == "7002" || id == "2002")
			{
				supportDelay = true;
			}
			// For protocol 0 and an ID containing "17", firmware exactly 0xc104 turns delay
			// support back off, even though it passes the 0xb301 test above.
			if(gIO.useProtocol < 1 && id.IndexOf("17") >= 0)
			{
				if(ifm == 0xc104)
					supportDelay = false;
			}
			activated = false;
			frmActivated = false;
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Add any constructor code after InitializeComponent call
			//
			EventCenter.doConfigEvent += new EventCenter.ConfigEventHandler(OnConfigEvent);
			// Both subscriptions are removed in frmAI_VC_Closing.
			EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
			try
			{
				OfflineFlag = ifOffline;
				ConfigID();
			}
			catch(Exception ex)
			{
				// This is raised while activated is still false, so this form's own
				// OnExceptionMessage shows no box for it.
				EventCenter.Raise(ex.Message, "Init UI failed ");
			}
		}

		/// <summary>
		/// Function Name : ConfigID()
		/// Function Code : 
		/// Description   : 
		/// This function is called to initialize the UI according to the module's Id attribute
		/// Parameter     : 
		/// none   
		/// Return Value  : none
		/// </summary>
		private void ConfigID()
		{
			int i;
			byte c;

			// Protocol 0 lists the first three format strings so that the combo index equals the
			// FF format bits; under Modbus index 2 comes first, so combo index 0 means 2's
			// complement, matching the handler and LoadConfig.
			if(gIO.useProtocol == 0)
			{
				for(i = 0; i < 3; i++) cboDataFormat.Items.Add(Var.formatString[i]);
			}
			else
			{
				// 45577 equals 0xb209; Modbus modules below it, other than the listed IDs, get
				// only the 2's complement entry.
				if(Firmware >= 45577 || ID == "7002" || ID == "2002" || ID == "7017HL")
				{
					supportModbusEngineer = true;
					cboDataFormat.Items.Add(Var.formatString[2]);
					cboDataFormat.Items.Add(Var.formatString[0]);
				}
				else
				{
					cboDataFormat.Items.Add(Var.formatString[2]);
				}
			}

			{
				// Index 0 (60Hz) and index 1 (50Hz) are written straight into FF bit 7 by
				// cboInputFilter_SelectedIndexChanged.
				cboInputFilter.Items.Add("60Hz");
				cboInputFilter.Items.Add("50Hz");
			}
			cboFastMode.Items.Add("Normal Mode");
			cboFastMode.Items.Add("Fast Mode");
			// Fast mode (FF bit 5) is selectable only when the ID contains F, R, A5, 87017 or 002,
			// or is 7017HL; otherwise the combo stays visible but disabled.
			if(ID.IndexOf("F") >= 0 || ID.IndexOf("R") >= 0 || ID.IndexOf("A5") >= 0 ||
				ID.IndexOf("87017") >= 0 || ID.IndexOf("002") >= 0 || ID == "7017HL")
			{
				cboFastMode.Enabled = true;
			}
			else
			{
				cboFastMode.Enabled = false;
			}
			// These four models keep per-channel type codes and can switch between single-ended
			// and differential input; the D models also show the connector status when online.
			if (ID == "7017D" || ID == "87017D" || ID == "87017Z" || ID == "7017Z")
			{
				supportModuleTypeCode = false;
				if (!OfflineFlag)
				{
					if (ID.IndexOf("D") >= 0)
					{
						hasDSub = true;
						lbDSub.Visible = true;
						txtDSub.Visible = true;
					}
				}
				ckSingleEnded.Visible = true;
				lbSingleEnd.Visible = true;
				// Online, only 7017Z and 7017D let the user toggle the mode; the 87017 models
				// allow it only offline.
				if(ID == "7017Z" || ID == "7017D")
					ckSingleEnded.Enabled = true;
				else
				{
					if (OfflineFlag)
						ckSingleEnded.Enabled = true;
					else
						ckSingleEnded.Enabled = false;
				}
				// Online, the mode is first inferred from the channel count and then confirmed by
				// GetSingleMode; offline, isSingleEnded keeps its value and GetSingleMode derives
				// aiCh from it.
				if(!OfflineFlag)
				{
					if((gIO.module.aiCh == 20) || (gIO.module.aiCh == 16))
					{
						isSingleEnded = true;
					}
					else
					{
						isSingleEnded = false;
					}
				}
				// Must run before AICtrl is created so that supportChannelTypeCode and aiCh match
				// the current mode.
				GetSingleMode();

				ioConfig = new ConfigCtrl(
					gIO,
					OfflineFlag,
					supportParity,
					supportDelay,
					supportModbusEngineer,
					supportModuleTypeCode);
				tabAI.TabPages[0].Controls.Add(ioConfig);
				ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode);
				tabAI.TabPages[1].Controls.Add(ai);
				ConfigTypeWDT(true, false);
				// Each removal shifts the later pages down, so removing index 2 three times drops
				// DIO/Alarm, Host WDT and DI, leaving Configuration, AI, Event Log and About.
				tabAI.TabPages.RemoveAt((int)2);
				tabAI.TabPages.RemoveAt((int)2);
				tabAI.TabPages.RemoveAt((int)2);
				// Sized after GetSingleMode, so AICh is already the mode-adjusted channel count.
				useChannelTypeCode = new byte[AICh];
				UpdateSingleEndedUI();
			}
			else
			{
				if (ID == "7017HL")
				{
					supportModuleTypeCode = false;

					// 7017HL offers codes 0 through 7 in slots 0 to 7 and 0x1a in slot 8.
					supportChannelTypeCode = new byte[9];
					for (c = 0; c < 8; c++) supportChannelTypeCode[c] = c;
					supportChannelTypeCode[8] = 0x1a;

					ioConfig = new ConfigCtrl(
						gIO,
						OfflineFlag,
						supportParity,
						supportDelay,
						supportModbusEngineer,
						supportModuleTypeCode);
					tabAI.TabPages[0].Controls.Add(ioConfig);
					ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode);
					tabAI.TabPages[1].Controls.Add(ai);
					ConfigTypeWDT(true, false);
					tabAI.TabPages.RemoveAt((int)2);
					tabAI.TabPages.RemoveAt((int)2);
					tabAI.TabPages.RemoveAt((int)2);
					useChannelTypeCode = new byte[AICh];
				}
				else if(ID == "7002" || ID == "2002")
				{
					supportModuleTypeCode = false;

					supportChannelTypeCode = new byte[8];
					// Codes 7 through 13 fill slots 0 to 6, and 0x1a fills slot 7.
					for(c = 7; c <= 13; c++) supportChannelTypeCode[c-7] = c;
					supportChannelTypeCode[7] = 0x1a;
					ioConfig = new ConfigCtrl(
						gIO,
						OfflineFlag,
						supportParity,
						supportDelay,
						supportModbusEngineer,
						supportModuleTypeCode);
					tabAI.TabPages[0].Controls.Add(ioConfig);
					ai = new AICtrl(gIO, OfflineFlag, true, supportChannelTypeCode);
					tabAI.TabPages[1].Controls.Add(ai);
					tabAI.TabPages[1].Text = "AI/DO Alarm";
					// After this removal, index 2 is Host WDT and index 3 is DI; ConfigTypeWDT
					// must run before wdt is added because it creates that control.
					tabAI.TabPages.RemoveAt((int)2);
					ConfigTypeWDT(true, true);
					tabAI.TabPages[2].Controls.Add(wdt);
						
					hasDI = true;
					di = new DICtrl(gIO, OfflineFlag);
					tabAI.TabPages[3].Controls.Add(di);
					di.Location = new System.Drawing.Point(20, 20);
					hasDILatch = true;
					diLatch = new DILatchCtrl(gIO, OfflineFlag);
					tabAI.TabPages[3].Controls.Add(diLatch);
					// The DI, latch and counter controls are stacked down the DI page with
					// 30-pixel gaps.
					diLatch.Location = new System.Drawing.Point(di.Left, di.Top + di.Height + 30);
					hasCnt = true;
					diCnt = new DICntCtrl(gIO, OfflineFlag, false);
					tabAI.TabPages[3].Controls.Add(diCnt);
					diCnt.Location = new System.Drawing.Point(diLatch.Left, diLatch.Top + diLatch.Height + 30);
					// At this point useChannelTypeCode is still the initial 256-entry array;
					// RunMonitor hands aiAlarm the array from ai.UpdateAI on each pass.
					aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag, useChannelTypeCode);
					aiAlarm.Location = new System.Drawing.Point(ai.Left + ai.Width - 10, ai.Top);   
					tabAI.TabPages[1].Controls.Add(aiAlarm);
					// The AI control moves down 20 pixels after aiAlarm takes its old top, and
					// doAlarm is then placed under it.
					ai.Top = ai.Top + 20;
					doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, DOCh);
					doAlarm.Location = new System.Drawing.Point(ai.Left, ai.Top + ai.Height);   
					tabAI.TabPages[1].Controls.Add(doAlarm);
				}
				else if(ID.IndexOf("7012") >= 0)
				{
					// 7012 models use one module-wide type code from 8 to 13, and the AI, alarm,
					// DI, counter and LED controls all share the AI page.
					supportModuleTypeCode = true;

					supportChannelTypeCode = new byte[6];
					for(c = 8; c <= 13; c++) supportChannelTypeCode[c-8] = c;

					ioConfig = new ConfigCtrl(
						gIO,
						OfflineFlag,
						supportParity,
						supportDelay,
						supportModbusEngineer,
						supportModuleTypeCode);
					tabAI.TabPages[0].Controls.Add(ioConfig);
					ai = new AICtrl(gIO, OfflineFlag, false, supportChannelTypeCode);
					ai.Top = ai.Top + 20;	// for 7012 display seperated
					tabAI.TabPages[1].Controls.Add(ai);
					useChannelTypeCode = new byte[1];
					// Slot 0 starts at code 8 until LoadConfig reads the module's actual type.
					useChannelTypeCode[0] = 8;
					aiAlarm = new aiAlarmCtrl(gIO, OfflineFlag, useChannelTypeCode);
					aiAlarm.Location = new System.Drawing.Point(ai.Left + ai.Width, 0);   
					tabAI.TabPages[1].Controls.Add(aiAlarm);
					doAlarm = new DOAlarmCtrl(gIO, OfflineFlag, 1);
					doAlarm.Location = new System.Drawing.Point(ai.Left, aiAlarm.Top + aiAlarm.Height);   
					tabAI.TabPages[1].Controls.Add(doAlarm);

					hasDI = true;
					di = new DICtrl(gIO, OfflineFlag);
					di.Location = new System.Drawing.Point(ai.Left, doAlarm.Height + doAlarm.Top);
					tabAI.TabPages[1].Controls.Add(di);
					hasDILatch = false;
					hasCnt = true;
					diCnt = new DICntCtrl(gIO, OfflineFlag, false);
					tabAI.TabPages[1].Controls.Add(diCnt);
					diCnt.Location = new System.Drawing.Point(di.Left+di.Width+10, di.Top);
					led = new LEDCtrl(gIO, OfflineFlag);
					led.Location = new System.Drawing.Point(di.Left, di.Top + di.Height + 10);   
					tabAI.TabPages[1].Controls.Add(led);
					tabAI.TabPages.RemoveAt((int)2);	// Remove DIO/Alarm
					// After the first removal the pages are Configuration, AI, Host WDT, DI, Event
					// Log and About, so this drops DI and leaves Host WDT at index 2.
					tabAI.TabPages.RemoveAt((int)3);	// Remove DI Page
					ConfigTypeWDT(false, true);
					tabAI.TabPages[2].Controls.Add(wdt);	// add back WDT to WDT page
					for(i = 8; i <= 13; i++)
					{
						cboTypeCode.Items.Add("[" + Utility.Hex(i, 2) + "] " + Var.gsRangeCode[i]);
					}
				}
				else
				{
					// The remaining models use one module-wide type code whose list depends on
					// letters in the ID and on the firmware; a Firmware of 0 takes the same path
					// as the newer firmware.
					supportModuleTypeCode = true;

					if(ID.IndexOf("C") >= 0)
					{
						if((Firmware >= 0xb202) || (Firmware == 0))
						{
							supportChannelTypeCode = new byte[3];	// 87019CL/87019CLDS
							supportChannelTypeCode[0] = 7;
							supportChannelTypeCode[1] = 13;
							supportChannelTypeCode[2] = 26;
							cboTypeCode.Items.Add("[" + Utility.Hex(7, 2) + "] " + Var.gsRangeCode[7]);
							cboTypeCode.Items.Add("[" + Utility.Hex(13, 2) + "] " + Var.gsRangeCode[13]);
							cboTypeCode.Items.Add("[" + Utility.Hex(26, 2) + "] " + Var.gsRangeCode[26]);
						}
						else
						{
							supportChannelTypeCode = new byte[1];	// 87019CLV1
							supportChannelTypeCode[0] = 13;
							cboTypeCode.Items.Add("[" + Utility.Hex(13, 2) + "] " + Var.gsRangeCode[13]);
						}
					}
					else
					{
						// IDs with ML or E5 offer two codes, 8 and 27 on newer firmware and 27 and
						// 28 otherwise.
						if(ID.IndexOf("ML") >= 0 || ID.IndexOf("E5") >= 0)
						{
							if((Firmware >= 0xb108) || (Firmware == 0))
							{
								supportChannelTypeCode = new byte[2];	// 87019RMLCR2 and 87019RMLVR2
								supportChannelTypeCode[0] = 8;
								supportChannelTypeCode[1] = 27;
								cboTypeCode.Items.Add("[" + Utility.Hex(8, 2) + "] " + Var.gsRangeCode[8]);	// -20~20mA
								cboTypeCode.Items.Add("[" + Utility.Hex(27, 2) + "] " + Var.gsRangeCode[27]);	// RTD 3 wire RTD(pt 100)
							}
							else
							{
								supportChannelTypeCode = new byte[2];	// 87019RMLCR and 87019RMLVR
								supportChannelTypeCode[0] = 27;
								supportChannelTypeCode[1] = 28;
								for (c = 27; c <= 28; c++)
								{
									cboTypeCode.Items.Add("[" + Utility.Hex(c, 2) + "] " + Var.gsRangeCode[c]);
								}
							}
						}
						else
						{
							if(ID.IndexOf("A5") >= 0)
							{
								supportChannelTypeCode = new byte[2];	// 87019RMLVRA5
								supportChannelTypeCode[0] = 27;
								supportChannelTypeCode[1] = 28;
								for(c = 27; c <= 28; c++)
								{
									cboTypeCode.Items.Add("[" + Utility.Hex(c, 2) + "] " + Var.gsRangeCode[c]);
								}
							}
							else
							{
								// Otherwise newer firmware offers 7 through 13 plus 0x1a, and
								// older firmware offers 8 through 13.
								if((Firmware >= 0xb202) || (Firmware == 0))
								{
									supportChannelTypeCode = new byte[8];	// 87019R/87019RDS /87019RL/87019RLDS
									for(c = 7; c <= 13; c++) supportChannelTypeCode[c-7] = c;
									supportChannelTypeCode[7] = 0x1a;
									for(c = 7; c <= 13; c++)
									{
										cboTypeCode.Items.Add("[" + Utility.Hex(c, 2) + "] " + Var.gsRangeCode[c]);
									}
									cboTypeCode.Items.Add("[" + Utility.Hex(0x1a, 2) + "] " + Var.gsRangeCode[0x1a]);
								}
								else
								{
									supportChannelTypeCode = new byte[6];	// 87019RI5V /87019RS/87019RSDS /87019RLV1
									for(c = 8; c <= 13; c++) supportChannelTypeCode[c-8] = c;
									for(c = 8; c <= 13; c++)
									{
										cboTypeCode.Items.Add("[" + Utility.Hex(c, 2) + "] " + Var.gsRangeCode[c]);
									}
								}
							}
						}
					}
					ioConfig = new ConfigCtrl(
						gIO,
						OfflineFlag,
						supportParity,
						supportDelay,
						supportModbusEngineer,
						supportModuleTypeCode);
					tabAI.TabPages[0].Controls.Add(ioConfig);
					ai = new AICtrl(gIO, OfflineFlag, false, supportChannelTypeCode);
					// The AI control goes beside the configuration panel because the AI page is
					// removed below.
					tabAI.TabPages[0].Controls.Add(ai);	// just for 87019R and 87019C usage
					ai.Location = new System.Drawing.Point(ioConfig.Left + ioConfig.Width + 20, ioConfig.Top);
					ConfigTypeWDT(false, false);
					tabAI.TabPages.RemoveAt((int)2);	// Remove DIO/Alarm
					tabAI.TabPages.RemoveAt((int)2);	// Remove Host WDT Page
					tabAI.TabPages.RemoveAt((int)2);	// Remove DI Page
					// Removing index 2 three times and then index 1 leaves only Configuration,
					// Event Log and About.
					tabAI.TabPages.RemoveAt((int)1);	// Remove AI Page
					useChannelTypeCode = new byte[AICh];
					btnSetting.Left = ioConfig.Left + 30;
				}
			}
		}

		/// <summary>
		/// Function Name : Firmware
		/// Function Code : 
		/// Description   : 
		/// Return firmware version
		/// Parameter     : 
		/// none   
		/// Return Value  : int value : firmware version
		/// </summary>
		public int Firmware
		{
			get
			{
				// Recomputed on every read from the module's stored firmware value.
				return (Utility.ToFirmware(gIO.module.Firmware));
			}
		}


		/// <summary>
		/// Function Name : ID
		/// Function Code : 
		/// Description   : 
		/// Return ID
		/// Parameter     : 
		/// none   
		/// Return Value  : string value : ID
		/// </summary>
		public string ID
		{
			get
			{
				return gIO.module.ID;
			}
		}

		/// <summary>
		/// Function Name : DOCh
		/// Function Code : 
		/// Description   : 
		/// Return module DO count
		/// Parameter     : 
		/// none   
		/// Return Value  : short value : module DO count
		/// </summary>
		public short DOCh
		{
			get
			{
				return gIO.module.doCh;
			}
		}

		/// <summary>
		/// Function Name : DICh
		/// Function Code : 
		/// Description   : 
		/// Return module DI count
		/// Parameter     : 
		/// none   
		/// Return Value  : short value : module DI count
		/// </summary>
		public short DICh
		{
			get
			{
				return gIO.module.diCh;
			}
		}

		/// <summary>
		/// Function Name : AICh
		/// Function Code : 
		/// Description   : 
		/// Return module AI count
		/// Parameter     : 
		/// none   
		/// Return Value  : short value : module AI count
		/// </summary>
		public short AICh
		{
			get
			{
				return gIO.module.aiCh;
			}
		}

			/// <summary>
		/// Function Name : CommunicationInterface
		/// Function Code : 
		/// Description   : 
		/// Return module CommunicationInterface
		/// Parameter     : 
		/// none   
		/// Return Value  : short value : module CommunicationInterface
		/// </summary>
		public short CommunicationInterface
		{
			get
			{
				return gIO.useInterface;
			}
		}

		/// <summary>
		/// Function Name : comport
		/// Function Code : 
		/// Description   : 
		/// Return module comport
		/// Parameter     : 
		/// none   
		/// Return Value  : short value : module comport
		/// </summary>
		public short Comport
		{
			get
			{
				return gIO.usePort;
			}
		}

		/// <summary>
		/// Function Name : frmAI_VC_Load()
		/// Function Code : 
		/// Description   : 
		/// This function is called when the UI was loaded
		/// Parameter     : 
		/// none   
		/// Return Value  : none
		/// </summary>
		private void frmAI_VC_Load(object sender, EventArgs e)
		{
			try
			{
				activated = false;

				LoadVer();

				// Runs before the 7017HL relabeling below, so those labels end up with the texts
				// set there.
				ioConfig.SaveUILanguage(this.Controls);
				ioConfig.LoadUILanguage(this.Controls);  

				GetSingleMode();

				// On 7017HL the two combos choose modes for channel groups: cboFastMode (FF bit 5)
				// covers channels 0 to 3 and cboInputFilter (FF bit 7) covers 4 to 7.
				if(ID == "7017HL")
				{
					lbFilter.Text = "Mode CH:4~7";
					cboInputFilter.Items.Clear();
					cboInputFilter.Items.Add("Normal Mode");
					cboInputFilter.Items.Add("Fast Mode");
					lbFastMode.Text = "Mode Ch:0~3";
				}

                ioConfig.GetConfig(ref useTT, ref useFF);
				// Setting the combo indices here raises their SelectedIndexChanged handlers, which
				// return at once because activated and frmActivated are still false.
				LoadConfig(gIO);
				System.Threading.Thread.Sleep(100);
			}
			catch(Exception ex)
			{
				EventCenter.Raise(ex.Message, "Exception at FormLoad");
			}
		    // Runs even if loading failed; for example, ID 7017Z with firmware 0xB301 gives the
		    // title "7017ZFirmware[B301]".
		    this.Text = ID + "Firmware[" + String.Format("{0:X4}", Firmware) + "]";

            EventCenter.ActivatedEvent(ID);
		}

		/// <summary>
		/// Function Name : LoadVer()
		/// Function Code : 
		/// Description   : 
		/// This function is called to show the DLL and OCX version
		/// Parameter     : 
		/// none   
		/// Return Value  : none
		/// </summary>
		private void LoadVer()
		{
			lstAbout.Items.Add(ioConfig.assemName + ".dll Version :" + ioConfig.assemVer);
			lstAbout.Items.Add(ai.assemName + ".dll Version :" + ai.assemVer);
			// wdt exists only when ConfigTypeWDT was called with ifWdt true, which also sets
			// hasWDT.
			if(hasWDT) lstAbout.Items.Add(wdt.assemName + ".dll Version :" + wdt.assemVer);
			lstAbout.Items.Add(assemName + ".dll Version :" + assemVer);
			lstAbout.Items.Add("Protocol.dll Version :" + ioConfig.protoVer);
		}

		/// <summary>
		/// Function Name : ConfigTypeWDT()
		/// Function Code : 
		/// Description   : 
		/// This function is called to set the type code mode and create the WDT control
		/// Parameter     : 
		/// bool multitype  (IN)  :  if need set type code for each channel 
		/// bool ifWdt (IN)       :  if need to Config WDT
		/// Return Value  : none
		/// </summary>	
		private void ConfigTypeWDT(bool multitype, bool ifWdt)
		{
			multiTypeCode = multitype;
			hasWDT = ifWdt;
			// Per-channel modules hide the module-wide type code controls.
			if (multitype)
			{
				cboTypeCode.Visible = false;
				lbTypeCode.Visible = false;
			}
			if (ifWdt)
			{
				wdt = new WDTCtrl(gIO, OfflineFlag);
			}
		}

		/// <summary>
		/// Function Name : frmAI_VC_Closing()
		/// Function Code : 
		/// Description   : 
		/// This function is called when the UI is closing
		/// and then stops the monitor loop
		/// Parameter     : 
		/// none   
		/// Return Value  : none
		/// </summary>
		private void frmAI_VC_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Removing a new delegate works because delegate equality compares the target and the
			// method.
			EventCenter.doConfigEvent -= new EventCenter.ConfigEventHandler(OnConfigEvent);
			EventCenter.ExceptionEvent -= new EventCenter.ExceptionHandler(OnExceptionMessage);
			// Lets the RunMonitor loop end at its next check, so the Activated handler can finally
			// return.
			runFlag = false;
			activated = false;
			frmActivated = false;
		}

		/// <summary>
		/// Function Name : frmAI_VC_Activated()
		/// Function Code : 
		/// Description   : 
		/// This function is called when the UI was activated
		/// and then start to call RunMonitor() 
		/// Parameter     : 
		/// none   
		/// Return Value  : none
		/// </summary>	
		private void frmAI_VC_Activated(object sender, EventArgs e)
		{
			if(!frmActivated)
			{
				frmActivated = true;
				runFlag = true;
				activated = true;
				try
				{
					// RunMonitor does not return until runFlag is cleared, so this call stays on
					// the stack while the form is open, with Application.DoEvents handling other
					// UI messages meanwhile.
					RunMonitor();
				}
				catch(Exception ex)
				{
					runFlag = false;
					EventCenter.Raise(ex.Message, "Run Monitor Error");
				}
			}
		}

		/// <summary>
		/// Function Name : RunMonitor()
		/// Function Code : 
		/// Description   : 
		/// Update the UI according to the current modules'operating status
		/// Parameter     : 
		/// none   
		/// Return Value  : none
		/// </summary>	
		private void RunMonitor()
		{
			short ret = 0;
			byte singleEnd;

			int i = 0;
			float f = 0f;
			short c = 0;
			long l = 0L;
			ushort u0 = 0;
			ushort u1 = 0;
			while(runFlag)
			{
				// hasWDT is set only in the 7002/2002 and 7012 branches, and both of those also
				// create doAlarm and aiAlarm.
				if(hasWDT)
				{
					wdt.UpdateWDT();
					doAlarm.UpdateAlarmDO();
					aiAlarm.UpdateUseTypeCode(useChannelTypeCode);
				}
				// The returned array replaces the field and reaches aiAlarm on the next pass.
				useChannelTypeCode = ai.UpdateAI();
				System.Threading.Thread.Sleep(5);
				if(hasDI)
				{
					short disrc = 0;
					short difall = 0;
					short direc = 0;
					di.UpdateAlarmDIO(ref disrc, ref difall, ref direc);
					if(hasDILatch) diLatch.UpdateDILatch();
					if(hasCnt) diCnt.UpdateCnt();
				}
				if(hasDSub)
				{
					GetDSubStatus();
				}

				// Pumps queued messages so clicks, closing and repaints are handled while this
				// loop holds the UI thread.
				Application.DoEvents();
			}
		}
		#endregion

		#region Actions of Controls
		private void cboInputFilter_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!frmActivated || !activated)
			{
				return;
			}
			// Index 0 (60Hz) or 1 (50Hz) becomes bit 7 of FF, the same bit LoadConfig reads back
			// with FF & 128.
			byte ff = (byte)cboInputFilter.SelectedIndex;
			ioConfig.SetFFBit(7, ff);
		}

		private void cboFastMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(!frmActivated || !activated)
			{
				return;
			}
			byte ff = (byte)cboFastMode.SelectedIndex;
			ioConfig.SetFFBit(5, ff);
		}

		private void cboDataFormat_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			byte format;

			if(!frmActivated || !activated)
			{
				return;
			}

			format = 0;
			// Under Modbus, index 0 maps to format 2 and index 1 to format 0; under protocol 0 the
			// index is the format itself.
			if(gIO.useProtocol > 0)	//Modbus
			{
				switch(cboDataFormat.SelectedIndex)
				{
					case 0:	// 2's complement
						format = 2;
						break;
					case 1:	// Engineering
						format = 0;
						break;
				}
			}
			else
			{
				format = (byte)cboDataFormat.SelectedIndex;
			}

			// Formats 0 and 1 become bit 0 with bit 1 cleared, and format 2 sets bit 1 and clears
			// bit 0, giving low bits 00, 01 or 10; for example, Modbus index 0 gives format 2 and
			// bits 10.
			switch(format)
			{
				case 0: // ENGINEERING UNITS
				case 1: // PERCENT OF FSR
					ioConfig.SetFFBit(0, format);
					ioConfig.SetFFBit(1, 0);
					break;
				case 2:
					ioConfig.SetFFBit(0, 0);
					ioConfig.SetFFBit(1, 1);
					break;
			}
		}

		#endregion


		#region ReadBack Config
		/// <summary>
		/// Function Name : LoadConfig()
		/// Function Code : 
		/// Description   : 
		/// to show some configuration when UI was loaded
		/// Parameter     : 
		/// none
		/// Return Value  : none
		/// </summary>	
		private void LoadConfig(CIO io)
		{
			bool havetype = false;
			gIO = io;

			// Under Modbus any nonzero low bits select index 0 and 00 selects index 1; for
			// example, FF 0x82 has low bits 2, so index 0, fast mode (0x82 & 32) >> 5 = 0 and
			// filter (0x82 & 128) >> 7 = 1 (50Hz).
			if(gIO.useProtocol >= 1)	//Modbus
			{
				if((gIO.FF & 3) == 0)
					cboDataFormat.SelectedIndex = 1;
				else
					cboDataFormat.SelectedIndex = 0;
			}
			else
			{
				// Under protocol 0 the low two bits are the index directly.
				cboDataFormat.SelectedIndex = gIO.FF & 3;
			}
			useDataFormat = (short)(gIO.FF & 3);
			cboFastMode.SelectedIndex = (gIO.FF & 32) >> 5;
			cboInputFilter.SelectedIndex = (gIO.FF & 128) >> 7;
			if(!multiTypeCode)
			{
				for(int i = 0; i < cboTypeCode.Items.Count; i++)
				{
					string str = (string)(cboTypeCode.Items[i]);
					// Each entry starts "[XX]", and the two characters after the bracket are
					// parsed as hex and compared with TT; for example, "[1A] ..." parses to 26.
					if(Convert.ToByte(str.Substring(1, 2), 16) == gIO.TT)
					{
						useChannelTypeCode[0] = (byte)gIO.TT;
						cboTypeCode.SelectedIndex = i;
						havetype = true;
					}
				}
				// With no match, no entry is selected and the message gives TT as two hex digits
				// followed by h.
				if(!havetype)
					MessageBox.Show(gIO.module.ID + "has not type " + String.Format("{0:X2}h", gIO.TT), "Error");
			}
		}

		#endregion

		#region Actions - Exit and Configuration
		private void btnSetting_Click(object sender, System.EventArgs e)
		{
			byte tt = 0;
			short ff = 0;

			// For per-channel modules tt stays 0 when passed to UpdateModuleConfig.
			if(!multiTypeCode)
			{
				if(cboTypeCode.SelectedIndex < 0)
					return;
				string str = (string)(cboTypeCode.Items[cboTypeCode.SelectedIndex]);
				tt = Convert.ToByte(str.Substring(1, 2), 16);
				useChannelTypeCode[0] = tt;
			}
			ff = ioConfig.UpdateModuleConfig(tt);

			// A nonzero result stops the monitor loop and closes the form; zero reloads the
			// combos, and selections that change now pass the handlers' guard and write back.
			if(ff != 0)
			{
				runFlag = false;
				Close();
			}
			else
			{
				LoadConfig(gIO);
			}
		}

		private void btnExit_Click(object sender, System.EventArgs e)
		{
			runFlag = false;
			Close();
		}


		/// <summary>
		/// Function Name : GetSingleMode()
		/// Function Code : 
		/// Description   : 
		/// get singleend or differential mode
		/// Parameter     : 
		/// 
		/// Return Value  : short value : command result
		/// </summary>
		public short GetSingleMode()
		{
			// Returns -1 for other models and offline; online it returns the result of the
			// protocol call.
			short ret = -1;
			byte single_end = 0;
			string id = gIO.module.ID;
			if (id.IndexOf("17Z") >= 0 || id.IndexOf("17D") >= 0)
			{
				if (OfflineFlag)
				{
					// Offline, differential mode gives 10 channels for 17Z (8 otherwise) and codes
					// 7 to 13 plus 0x1a; single-ended gives 20 (16) channels and codes 8 to 13.
					if(!isSingleEnded) 
					{
						if(id.IndexOf("17Z") >= 0) gIO.module.aiCh = 10;
						else gIO.module.aiCh = 8;
						supportChannelTypeCode = new byte[8];
						for (byte c = 7; c <= 13; c++) supportChannelTypeCode[c-7] = c;
						supportChannelTypeCode[7] = 0x1a;
						lbSingleEnd.Text = "Differential";
					}
					else 
					{
						if(id.IndexOf("17Z") >= 0) gIO.module.aiCh = 20;
						else gIO.module.aiCh = 16;
						supportChannelTypeCode = new byte[6];
						for (byte c = 8; c <= 13; c++) supportChannelTypeCode[c-8] = c;
						lbSingleEnd.Text = "Single-Ended";
					}
					// Setting Checked can raise CheckStateChanged, which calls SetSingleMode only
					// after frmActivated is set.
					ckSingleEnded.Checked = isSingleEnded;
				}
				else
				{
					CmdDebug rid = new CmdDebug("GetSingleMode");
					ret = AIProtocol.Get17ZSingleEnded(gIO, ref rid, ref single_end);
					if (ret == 0)
					{
						// A reply of 0 means differential, and any other value means single-ended.
						if (single_end == 0x0)
						{
							isSingleEnded = false;
							if(id.IndexOf("17Z") >= 0) gIO.module.aiCh = 10;
							else gIO.module.aiCh = 8;
							supportChannelTypeCode = new byte[8];
							for (byte c = 7; c <= 13; c++) supportChannelTypeCode[c-7] = c;
							supportChannelTypeCode[7] = 0x1a;
							lbSingleEnd.Text = "Differential";
						}
						else
						{
							isSingleEnded = true;
							if(id.IndexOf("17Z") >= 0) gIO.module.aiCh = 20;
							else gIO.module.aiCh = 16;
							supportChannelTypeCode = new byte[6];
							for (byte c = 8; c <= 13; c++) supportChannelTypeCode[c-8] = c;
							lbSingleEnd.Text = "Single-Ended";
						}
						ckSingleEnded.Checked = isSingleEnded;
					}
				}
			}
			return ret;
		}

		public short GetDSubStatus()
		{
			byte stat = 0;
			short ret = 0;
			CmdDebug id = new CmdDebug("GetDSubStatus");
			ret = Protocol.GetDSubConnector(gIO, ref id, ref stat);
			// On a failed read the text keeps its previous value.
			if (ret == 0)
			{
				// Status 1 shows disconnected, and any other value shows connected.
				if (stat == 1) txtDSub.Text = "Daughter board disconnected";
				else txtDSub.Text = "Daughter board connected";
			}
			return ret;
		}
		/// <summary>
		/// Function Name : SetSingleMode()
		/// Function Code : 
		/// Description   : 
		/// set singleend or differential mode
		/// Parameter     : 
		///  
		/// Return Value  : short value : command result
		/// </summary>
		public short SetSingleMode()
		{
			short ret = -1;
			// Maps single_end 0 or 1 to false or true.
			bool[] m = { false, true};
			byte single_end = 0;
			string id = gIO.module.ID;
			try
			{
				if (id.IndexOf("17Z") >= 0 || id.IndexOf("17D") >= 0)
				{
					CmdDebug rid = new CmdDebug("SetSingleMode");
					if (ckSingleEnded.Checked)
						single_end = 0x1;
					else
						single_end = 0x0;
					// Offline, the mode is written to the offline configuration and counted as
					// success without talking to the module.
					if(OfflineFlag)
					{
						isSingleEnded = m[single_end];
						OffLineIO.ChangeSingle_DifferentConfigCmd(gIO, isSingleEnded);
						ret = 0;
					}
					else
					{
						ret = AIProtocol.Set17ZSingleEnded(gIO, ref rid, single_end);
					}
					if (ret == 0)
					{
						// GetSingleMode rereads the mode online, or rederives aiCh and the code
						// list offline, before the AI control is refreshed with them.
						GetSingleMode();
						UpdateSingleEndedUI();
					}
				}
			}
			catch(Exception e)
			{
				// The exception is not rethrown, so ret stays -1 if it happened before a result
				// was assigned.
				EventCenter.Raise(e.Message, "Exception at SetSingleMode");
			}
			return ret;
		}
		/// <summary>
		/// Function Name : UpdateSingleEndedUI()
		/// Function Code : 
		/// Description   : 
		/// update singleend or differential mode UI
		/// Parameter     : 
		/// 
		/// Return Value  : none
		/// </summary>
		private void UpdateSingleEndedUI()
		{
			ai.UpdateUI(isSingleEnded, supportChannelTypeCode);
		}

		private void ckSingleEnded_CheckStateChanged(object sender, System.EventArgs e)
		{
			// Ignored until first activation, so checkbox changes made during construction and
			// Load are not written to the module.
			if (frmActivated)
				SetSingleMode();
			return;
		}
		private System.Windows.Forms.Label lbDSub;
		private System.Windows.Forms.TextBox txtDSub;
		#endregion

		#region OnConfigEvent
		/// <summary>
		/// Function Name : OnExceptionMessage()
		/// Function Code : 
		/// Description   : 
		/// Shows an exception message while the UI is active
		/// Parameter     : 
		/// String exceptionSource  (IN)  :  source of the exception
		/// String msg              (IN)  :  caption of the message box
		/// Return Value  : none
		/// </summary>
		private void OnExceptionMessage(String exceptionSource, String msg)
		{
			// Message boxes appear only while the form is active, so errors raised during
			// construction or after closing show nothing here.
			if(activated)
			{
				MessageBox.Show(exceptionSource, msg);
			}
		}

		private void OnConfigEvent(int grade, string title, string message)
		{
			// Events before the first activation are ignored.
			if(!frmActivated)
			{
				return; //for offline reload
			}
			switch(grade)
			{
				// Grades 0x00 and 0x04 update the status bar and are logged only when Log All
				// Commands is checked; other unlisted grades are ignored.
				case 0x00:
				case 0x04:
					if(ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
					statusBar.Text = title + "==>" + message;
					break;
				case 0x01:
					MessageBox.Show(message, title);
					lstEvent.Items.Add(title + "==>" + message);
					break;
				// Grade 0x02 stops the monitor loop and closes the form after showing the
				// communication message.
				case 0x02:
					if(ckLogOption.Checked) lstEvent.Items.Add(title + "==>" + message);
					MessageBox.Show(Var.communicationConfigInfo, message);
					runFlag = false;
					Close();
					break;
				case 0x03:
					lstEvent.Items.Add(title + "==>" + message);
					MessageBox.Show(Var.communicationConfigError, message);
					break;
				case 0x05:
					MessageBox.Show(Var.possibleInitConfigInfo, title);
					lstEvent.Items.Add(title + "==>" + message);
					break;
			}
			// Lets the UI repaint the log and status bar even when the event comes from inside the
			// monitor loop.
			Application.DoEvents();
		}
		#endregion

		#region Designer

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// base.Dispose also disposes the form's child controls, including those added to the
			// tab pages in ConfigID.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbSingleEnd = new System.Windows.Forms.Label();
			this.statusBar = new System.Windows.Forms.StatusBar();
			this.ckSingleEnded = new System.Windows.Forms.CheckBox();
			this.tabAI = new System.Windows.Forms.TabControl();
			this.tbConfiguration = new System.Windows.Forms.TabPage();
			this.txtDSub = new System.Windows.Forms.TextBox();
			this.lbDSub = new System.Windows.Forms.Label();
			this.btnSetting = new System.Windows.Forms.Button();
			this.ckSoftWDT = new System.Windows.Forms.CheckBox();
			this.lbDataFormat = new System.Windows.Forms.Label();
			this.cboDataFormat = new System.Windows.Forms.ComboBox();
			this.lbFastMode = new System.Windows.Forms.Label();
			this.cboFastMode = new System.Windows.Forms.ComboBox();
			this.lbFilter = new System.Windows.Forms.Label();
			this.cboInputFilter = new System.Windows.Forms.ComboBox();
			this.lbTypeCode = new System.Windows.Forms.Label();
			this.cboTypeCode = new System.Windows.Forms.ComboBox();
			this.tbAI = new System.Windows.Forms.TabPage();
			this.tabAlarm = new System.Windows.Forms.TabPage();
			this.tabWDT = new System.Windows.Forms.TabPage();
			this.tbDI = new System.Windows.Forms.TabPage();
			this.tbEvent = new System.Windows.Forms.TabPage();
			this.ckLogOption = new System.Windows.Forms.CheckBox();
			this.lstEvent = new System.Windows.Forms.ListBox();
			this.btnSaveEvent = new System.Windows.Forms.Button();
			this.btnClear = new System.Windows.Forms.Button();
			this.tbAbout = new System.Windows.Forms.TabPage();
			this.lstAbout = new System.Windows.Forms.ListBox();
			this.btnExit = new System.Windows.Forms.Button();
			this.tabAI.SuspendLayout();
			this.tbConfiguration.SuspendLayout();
			this.tbEvent.SuspendLayout();
			this.tbAbout.SuspendLayout();
			this.SuspendLayout();
			// 
			// lbSingleEnd
			// 
			this.lbSingleEnd.Location = new System.Drawing.Point(245, 387);
			this.lbSingleEnd.Name = "lbSingleEnd";
			this.lbSingleEnd.Size = new System.Drawing.Size(108, 20);
			this.lbSingleEnd.Text = "SingleEnd";
			this.lbSingleEnd.Visible = false;
			// 
			// statusBar
			// 
			this.statusBar.Location = new System.Drawing.Point(0, 431);
			this.statusBar.Name = "statusBar";
			this.statusBar.Size = new System.Drawing.Size(651, 24);
			// 
			// ckSingleEnded
			// 
			this.ckSingleEnded.Location = new System.Drawing.Point(83, 386);
			this.ckSingleEnded.Name = "ckSingleEnded";
			this.ckSingleEnded.Size = new System.Drawing.Size(138, 22);
			this.ckSingleEnded.TabIndex = 57;
			this.ckSingleEnded.Text = "Enable SingleEnded";
			this.ckSingleEnded.Visible = false;
			this.ckSingleEnded.CheckStateChanged += new System.EventHandler(this.ckSingleEnded_CheckStateChanged);
			// 
			// tabAI
			// 
			this.tabAI.Controls.Add(this.tbConfiguration);
			this.tabAI.Controls.Add(this.tbAI);
			this.tabAI.Controls.Add(this.tabAlarm);
			this.tabAI.Controls.Add(this.tabWDT);
			this.tabAI.Controls.Add(this.tbDI);
			this.tabAI.Controls.Add(this.tbEvent);
			this.tabAI.Controls.Add(this.tbAbout);
			this.tabAI.Location = new System.Drawing.Point(1, 3);
			this.tabAI.Name = "tabAI";
			this.tabAI.SelectedIndex = 0;
			this.tabAI.Size = new System.Drawing.Size(647, 376);
			this.tabAI.TabIndex = 56;
			// 
			// tbConfiguration
			// 
			this.tbConfiguration.Controls.Add(this.txtDSub);
			this.tbConfiguration.Controls.Add(this.lbDSub);
			this.tbConfiguration.Controls.Add(this.btnSetting);
			this.tbConfiguration.Controls.Add(this.ckSoftWDT);
			this.tbConfiguration.Controls.Add(this.lbDataFormat);
			this.tbConfiguration.Controls.Add(this.cboDataFormat);
			this.tbConfiguration.Controls.Add(this.lbFastMode);
			this.tbConfiguration.Controls.Add(this.cboFastMode);
			this.tbConfiguration.Controls.Add(this.lbFilter);
			this.tbConfiguration.Controls.Add(this.cboInputFilter);
			this.tbConfiguration.Controls.Add(this.lbTypeCode);
			this.tbConfiguration.Controls.Add(this.cboTypeCode);
			this.tbConfiguration.Location = new System.Drawing.Point(4, 25);
			this.tbConfiguration.Name = "tbConfiguration";
			this.tbConfiguration.Size = new System.Drawing.Size(639, 347);
			this.tbConfiguration.Text = "Configuration";
			// 
			// txtDSub
			// 
			this.txtDSub.Location = new System.Drawing.Point(114, 313);
			this.txtDSub.Name = "txtDSub";
			this.txtDSub.Size = new System.Drawing.Size(155, 23);
			this.txtDSub.TabIndex = 112;
			this.txtDSub.Text = "0";
			this.txtDSub.Visible = false;
			// 
			// lbDSub
			// 
			this.lbDSub.Location = new System.Drawing.Point(8, 313);
			this.lbDSub.Name = "lbDSub";
			this.lbDSub.Size = new System.Drawing.Size(109, 19);
			this.lbDSub.Text = "DSub Connector";
			this.lbDSub.Visible = false;
			// 
			// btnSetting
			// 
			this.btnSetting.Location = new System.Drawing.Point(322, 288);
			this.btnSetting.Name = "btnSetting";
			this.btnSetting.Size = new System.Drawing.Size(76, 24);
			this.btnSetting.TabIndex = 106;
			this.btnSetting.Text = "Set";
			this.btnSetting.Click += new System.EventHandler(this.btnSetting_Click);
			// 
			// ckSoftWDT
			// 
			this.ckSoftWDT.Location = new System.Drawing.Point(7, 288);
			this.ckSoftWDT.Name = "ckSoftWDT";
			this.ckSoftWDT.Size = new System.Drawing.Size(292, 22);
			this.ckSoftWDT.TabIndex = 101;
			this.ckSoftWDT.Text = "Enable Check Command Received Timeout";
			this.ckSoftWDT.Visible = false;
			// 
			// lbDataFormat
			// 
			this.lbDataFormat.Location = new System.Drawing.Point(8, 149);
			this.lbDataFormat.Name = "lbDataFormat";
			this.lbDataFormat.Size = new System.Drawing.Size(90, 16);
			this.lbDataFormat.Text = "Data Format";
			// 
			// cboDataFormat
			// 
			this.cboDataFormat.Location = new System.Drawing.Point(117, 144);
			this.cboDataFormat.Name = "cboDataFormat";
			this.cboDataFormat.Size = new System.Drawing.Size(124, 23);
			this.cboDataFormat.TabIndex = 78;
			this.cboDataFormat.SelectedIndexChanged += new System.EventHandler(this.cboDataFormat_SelectedIndexChanged);
			// 
			// lbFastMode
			// 
			this.lbFastMode.Location = new System.Drawing.Point(7, 173);
			this.lbFastMode.Name = "lbFastMode";
			this.lbFastMode.Size = new System.Drawing.Size(110, 16);
			this.lbFastMode.Text = "Fast Mode";
			// 
			// cboFastMode
			// 
			this.cboFastMode.Location = new System.Drawing.Point(116, 168);
			this.cboFastMode.Name = "cboFastMode";
			this.cboFastMode.Size = new System.Drawing.Size(124, 23);
			this.cboFastMode.TabIndex = 75;
			this.cboFastMode.SelectedIndexChanged += new System.EventHandler(this.cboFastMode_SelectedIndexChanged);
			// 
			// lbFilter
			// 
			this.lbFilter.Location = new System.Drawing.Point(7, 198);
			this.lbFilter.Name = "lbFilter";
			this.lbFilter.Size = new System.Drawing.Size(110, 16);
			this.lbFilter.Text = "60/50 Hz";
			// 
			// cboInputFilter
			// 
			this.cboInputFilter.Location = new System.Drawing.Point(116, 193);
			this.cboInputFilter.Name = "cboInputFilter";
			this.cboInputFilter.Size = new System.Drawing.Size(124, 23);
			this.cboInputFilter.TabIndex = 72;
			this.cboInputFilter.SelectedIndexChanged += new System.EventHandler(this.cboInputFilter_SelectedIndexChanged);
			// 
			// lbTypeCode
			// 
			this.lbTypeCode.Location = new System.Drawing.Point(7, 224);
			this.lbTypeCode.Name = "lbTypeCode";
			this.lbTypeCode.Size = new System.Drawing.Size(76, 16);
			this.lbTypeCode.Text = "Type Code";
			// 
			// cboTypeCode
			// 
			this.cboTypeCode.Location = new System.Drawing.Point(116, 219);
			this.cboTypeCode.Name = "cboTypeCode";
			this.cboTypeCode.Size = new System.Drawing.Size(124, 23);
			this.cboTypeCode.TabIndex = 69;
			// 
			// tbAI
			// 
			this.tbAI.Location = new System.Drawing.Point(4, 25);
			this.tbAI.Name = "tbAI";
			this.tbAI.Size = new System.Drawing.Size(639, 347);
			this.tbAI.Text = "AI";
			// 
			// tabAlarm
			// 
			this.tabAlarm.Location = new System.Drawing.Point(4, 25);
			this.tabAlarm.Name = "tabAlarm";
			this.tabAlarm.Size = new System.Drawing.Size(639, 347);
			this.tabAlarm.Text = "DIO/Alarm";
			// 
			// tabWDT
			// 
			this.tabWDT.Location = new System.Drawing.Point(4, 25);
			this.tabWDT.Name = "tabWDT";
			this.tabWDT.Size = new System.Drawing.Size(639, 347);
			this.tabWDT.Text = "Host WDT";
			// 
			// tbDI
			// 
			this.tbDI.Location = new System.Drawing.Point(4, 25);
			this.tbDI.Name = "tbDI";
			this.tbDI.Size = new System.Drawing.Size(639, 347);
			this.tbDI.Text = "DI";
			// 
			// tbEvent
			// 
			this.tbEvent.Controls.Add(this.ckLogOption);
			this.tbEvent.Controls.Add(this.lstEvent);
			this.tbEvent.Controls.Add(this.btnSaveEvent);
			this.tbEvent.Controls.Add(this.btnClear);
			this.tbEvent.Location = new System.Drawing.Point(4, 25);
			this.tbEvent.Name = "tbEvent";
			this.tbEvent.Size = new System.Drawing.Size(639, 347);
			this.tbEvent.Text = "Event Log";
			// 
			// ckLogOption
			// 
			this.ckLogOption.Location = new System.Drawing.Point(315, 283);
			this.ckLogOption.Name = "ckLogOption";
			this.ckLogOption.Size = new System.Drawing.Size(147, 15);
			this.ckLogOption.TabIndex = 110;
			this.ckLogOption.Text = "Log All Commands";
			// 
			// lstEvent
			// 
			this.lstEvent.Location = new System.Drawing.Point(3, 3);
			this.lstEvent.Name = "lstEvent";
			this.lstEvent.Size = new System.Drawing.Size(633, 274);
			this.lstEvent.TabIndex = 109;
			// 
			// btnSaveEvent
			// 
			this.btnSaveEvent.Location = new System.Drawing.Point(3, 281);
			this.btnSaveEvent.Name = "btnSaveEvent";
			this.btnSaveEvent.Size = new System.Drawing.Size(177, 23);
			this.btnSaveEvent.TabIndex = 108;
			this.btnSaveEvent.Text = "Save to path\\log_report\\";
			// 
			// btnClear
			// 
			this.btnClear.Location = new System.Drawing.Point(198, 280);
			this.btnClear.Name = "btnClear";
			this.btnClear.Size = new System.Drawing.Size(102, 23);
			this.btnClear.TabIndex = 107;
			this.btnClear.Text = "Clear";
			// 
			// tbAbout
			// 
			this.tbAbout.Controls.Add(this.lstAbout);
			this.tbAbout.Location = new System.Drawing.Point(4, 25);
			this.tbAbout.Name = "tbAbout";
			this.tbAbout.Size = new System.Drawing.Size(639, 347);
			this.tbAbout.Text = "About";
			// 
			// lstAbout
			// 
			this.lstAbout.Location = new System.Drawing.Point(8, 8);
			this.lstAbout.Name = "lstAbout";
			this.lstAbout.Size = new System.Drawing.Size(621, 290);
			this.lstAbout.TabIndex = 0;
			// 
			// btnExit
			// 
			this.btnExit.Location = new System.Drawing.Point(3, 384);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(74, 24);
			this.btnExit.TabIndex = 55;
			this.btnExit.Text = "Exit";
			this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
			// 
			// frmAI_VC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(651, 455);
			this.Controls.Add(this.lbSingleEnd);
			this.Controls.Add(this.statusBar);
			this.Controls.Add(this.ckSingleEnded);
			this.Controls.Add(this.tabAI);
			this.Controls.Add(this.btnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmAI_VC";
			this.Text = "frmAI_VC";
			this.Load += new System.EventHandler(this.frmAI_VC_Load);
			this.Activated += new System.EventHandler(this.frmAI_VC_Activated);
			this.Closing += new System.ComponentModel.CancelEventHandler(this.frmAI_VC_Closing);
			this.tabAI.ResumeLayout(false);
			this.tbConfiguration.ResumeLayout(false);
			this.tbEvent.ResumeLayout(false);
			this.tbAbout.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion Designer
	}
}
