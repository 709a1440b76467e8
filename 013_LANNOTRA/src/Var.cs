/*
 * Holds the program's shared lookup tables: static arrays of display text and numbers, each
 * indexed by a device code such as a range code, error code, baud index or protocol number.
 * Var.Init writes into every table in one pass and must run before any of them is read, since the
 * arrays start out full of null or 0. The range tables gsRangeCode, gMEnginSize, gCaliTypeCode,
 * gCaliZero and gCaliSpan all share one byte index. TypeCodeTable wraps such a byte so that its
 * ToString returns the range name. AutoConfigStruct is a separate container for one
 * configuration's IDs, command lists and statuses.
 */
using System;

namespace LANNOTRA {
	/// <summary>
	/// Wraps one range code. A byte can only hold 0 to 255, which matches the 256 entries of
	/// gsRangeCode, so ToString can never index outside the array.
	/// </summary>
	public class TypeCodeTable{
		/// <summary>
		/// Public and mutable, so callers can change the code after construction and ToString
		/// follows the new value.
		/// </summary>
		public byte _type;
		public TypeCodeTable(byte type){
			this._type = type;
		}
		/// <summary>
		/// Reads the name at call time rather than caching it. Code 14 gives "T/C J-type". Code
		/// 200, which Init never sets, gives null, and every code gives null if Init has not run
		/// yet.
		/// </summary>
		public override string ToString(){
			return Var.gsRangeCode[_type];
		}
	}
	/// <summary>
	/// readonly only fixes which array each field points to; Init and any other caller can still
	/// overwrite individual entries.
	/// </summary>
	public static class Var {
		/// <summary>
		/// Success value; index 0 of ErrorCodeStr reads "NoError" to match it.
		/// </summary>
		public const short ERR_NoError = 0;
		/// <summary>
		/// Index 0 is "FALSE" and 1 is "TRUE", so a bool converted to 0 or 1 picks its text.
		/// </summary>
		public static readonly string[] BooleanStr = new string[2];
		/// <summary>
		/// Indexed by error code. Init fills 0 to 15 and 17 to 25, so 16 and every code above 25
		/// read null.
		/// </summary>
		public static readonly string[] ErrorCodeStr = new string[256];
		/// <summary>
		/// Init fills only indexes 0 to 10; slots 11 to 14 keep the default 0.
		/// </summary>
		public static readonly int[] BaudRateSelection = new int[15]; // 0 or 300 or 600 or 1200 or 2400 or 4800 or 9600 or 19200 or 38400 or 57600 or 115200

		/// <summary>
		/// Slew rate labels for codes 0 to 15. Index 0 reads "immediate" and each later step
		/// doubles the rate: 1 is 0.0625 V/sec, 5 is 1.000 V/sec and 15 is 1024.0 V/sec.
		/// </summary>
		public static readonly string[] gsSlewRate_Voltage = new string[16];

		/// <summary>
		/// Same 0 to 15 layout as the voltage table, but every step is twice the voltage figure in
		/// mA/sec: index 1 is 0.125 mA/sec and 15 is 2048.0 mA/sec.
		/// </summary>
		public static readonly string[] gsSlewRate_Current = new string[16];

		/// <summary>
		/// Range name per range code. The tables that follow use the same index, so one code
		/// selects one row across all of them.
		/// </summary>
		public static readonly string[] gsRangeCode = new string[256];
		public static readonly string[] gCaliZero = new string[256];
		public static readonly string[] gCaliSpan = new string[256];

		/// <summary>
		/// Integer per range code, set only by Init to 10, 100, 1000 or 10000. Codes that Init
		/// skips read 0, for example 29 to 31 and 48 to 53.
		/// </summary>
		public static readonly int[] gMEnginSize = new int[256];
		/// <summary>
		/// Calibration type per range code. A code that Init never sets reads 0, which is also the
		/// real type of code 0, so this array alone cannot tell the two apart. gCaliZero is null
		/// for such a code. Several codes share a type: codes 7 and 26 both use 6, like code 6.
		/// </summary>
		public static readonly int[] gCaliTypeCode = new int[256];

		/// <summary>
		/// Alternate calibration rows, filled by Init only for the thermocouple codes 14 to 25.
		/// Every other index reads 0 or null.
		/// </summary>
		public static readonly int[] gCaliTypeCode_19_0 = new int[256];
		public static readonly string[] gCaliZero_19_0 = new string[256];
		public static readonly string[] gCaliSpan_19_0 = new string[256];

		/// <summary>
		/// Second alternate set, filled for the same codes 14 to 25. It equals the _19_0 set in
		/// every row except those whose type is 16.
		/// </summary>
		public static readonly int[] gCaliTypeCode_19_1 = new int[256];
		public static readonly string[] gCaliZero_19_1 = new string[256];
		public static readonly string[] gCaliSpan_19_1 = new string[256];

		/// <summary>
		/// Index 0 is "Disable" and 1 is "Enable".
		/// </summary>
		public static readonly string[] checksumStr = new string[2];
		/// <summary>
		/// Index 0 is "Normal Mode" and 1 is "Fast Mode".
		/// </summary>
		public static readonly string[] fastModeStr = new string[2];
		/// <summary>
		/// Index 0 is "60Hz" and 1 is "50Hz".
		/// </summary>
		public static readonly string[] filterStr = new string[2];
		/// <summary>
		/// Three alarm settings: 0 disabled, 1 momentary and 2 latch.
		/// </summary>
		public static readonly string[] alarmString = new string[3];
		/// <summary>
		/// Gate mode text for codes 0 to 2, where 2 turns the gate off.
		/// </summary>
		public static readonly string[] cfGateModeStr = new string[3];
		/// <summary>
		/// Counter type text for codes 0 to 2. The same three names also appear as range codes 80
		/// to 82 until Init rewrites those.
		/// </summary>
		public static readonly string[] cfTypeStr = new string[3];
		public static readonly string[] cfGateStr = new string[2];
		/// <summary>
		/// Data format text for codes 0 to 3, from engineering units to Ohms.
		/// </summary>
		public static readonly string[] formatString = new string[4];
		/// <summary>
		/// Index follows the protocol number: 0 DCON, 1 Modbus RTU and 2 Modbus ASCII.
		/// </summary>
		public static readonly string[] protocolStr = new string[3];
		/// <summary>
		/// Shares its index with parityString. There, 0 and 1 both read "None Parity"; here they
		/// differ only in stop bits, N,8,1 against N,8,2.
		/// </summary>
		public static readonly string[] parityS = new string[4];
		public static readonly string[] parityString = new string[4];
		/// <summary>
		/// Ten slots, of which Init fills 0 to 3; the rest read null.
		/// </summary>
		public static readonly string[] platformString = new string[10];
		/// <summary>
		/// Index 0 is "Differential" and 1 is "SingleEnded".
		/// </summary>
		public static readonly string[] sinleEndedString = new string[2];

		/// <summary>
		/// The three communication messages get their values at declaration, not in Init, so they
		/// can be read even before Init runs.
		/// </summary>
		public static readonly string communicationConfigError = "Setting Need Init* Connect to GND:Please connect INIT* to GND,  Or adjust the Dip Switch to INIT* side.  Then Click 'Setting' button again !";
		public static readonly string communicationConfigInfo = "Setting Communication Parameters OK:\nSetting Baud Rate, Checksum or Protocol OK!! Please do following steps\n  Step1. Disconnect INIT* Pin from GND Pin.\n            or adjust the Dip Switch to Normal side.(DCON necessary only)\n  Step2. Power off then Power on the module.\n  Step3. Search the module again.";
		public static readonly string possibleInitConfigInfo = "Setting Communication Parameters OK:\nINIT* pin may be shorted\n  Step1. Disconnect INIT* Pin from GND Pin.\n            or adjust the Dip Switch to Normal side.(DCON necessary only)\n  Step2. Power off then Power on the module.\n  Step3. Search the module again.";

		/// <summary>
		/// Maps a baud rate to its index in BaudRateSelection, so
		/// BaudRateSelection[GetBaudIndex(r)] equals r for the eight rates from 1200 to 115200. For
		/// example, 9600 gives 6. Any other value, such as 0 or 14400, leaves j at its starting 10,
		/// the 115200 slot.
		/// </summary>
		public static byte GetBaudIndex(int baudrate){
			byte j = 10; // start from 115200
			switch(baudrate){
				case 115200:
					j = 10;
					break;
				case 57600:
					j = 9;
					break;
				case 38400:
					j = 8;
					break;
				case 19200:
					j = 7;
					break;
				case 9600:
					j = 6;
					break;
				case 4800:
					j = 5;
					break;
				case 2400:
					j = 4;
					break;
				case 1200:
					j = 3;
					break;
				default: break;
			}
			return j;
		}

		/// <summary>
		/// Fills the tables by direct index writes and allocates nothing, so calling it again just
		/// rewrites the same values. Entries are written in groups by code range. Where a code is
		/// written twice, as 80 to 82 are, the later write wins.
		/// </summary>
		public static void Init(){
			BooleanStr[0] = "FALSE";
			BooleanStr[1] = "TRUE";

			// Only four platforms are named; indexes 4 to 9 stay null.
			platformString[0] = "PC";
			platformString[1] = "WinPAC CE5";
			platformString[2] = "XPAC CE6";
			platformString[3] = "XPAC XPE";

			ErrorCodeStr[0] = "NoError";
			ErrorCodeStr[1] = "FunctionError";
			ErrorCodeStr[2] = "PortError";
			ErrorCodeStr[3] = "BaudRateError";
			ErrorCodeStr[4] = "DataError";
			ErrorCodeStr[5] = "StopError";
			ErrorCodeStr[6] = "ParityError";
			ErrorCodeStr[7] = "CheckSumError";
			ErrorCodeStr[8] = "ComPortNotOpen";
			ErrorCodeStr[9] = "SendThreadCreateError";
			ErrorCodeStr[10] = "SendCmdError";
			ErrorCodeStr[11] = "ReadComStatusError";
			ErrorCodeStr[12] = "ResultStrCheckError";
			ErrorCodeStr[13] = "Wrong Command";
			ErrorCodeStr[14] = "Wrong Protocol";
			ErrorCodeStr[15] = "TimeOut";
			ErrorCodeStr[17] = "ModuleIdError";
			ErrorCodeStr[18] = "AdChannelError";
			ErrorCodeStr[19] = "UnderInputRange";
			ErrorCodeStr[20] = "ExceedInputRange";

			ErrorCodeStr[21] = "InvalidateCounterNo";
			ErrorCodeStr[22] = "InvalidateCounterValue";
			ErrorCodeStr[23] = "InvalidateGateMode";
			ErrorCodeStr[24] = "InvalidateChannelNo";
			// Codes 24 and 25 carry the same text.
			ErrorCodeStr[25] = "InvalidateChannelNo";

			BaudRateSelection [0] = 0;
			BaudRateSelection [1] = 300;
			BaudRateSelection [2] = 600;
			BaudRateSelection [3] = 1200;
			BaudRateSelection [4] = 2400;
			BaudRateSelection [5] = 4800;
			BaudRateSelection [6] = 9600;
			BaudRateSelection [7] = 19200;
			BaudRateSelection [8] = 38400;
			BaudRateSelection [9] = 57600;
			BaudRateSelection [10] = 115200;

			// Text for the checksum flag: 0 off, 1 on.
			checksumStr[0] = "Disable";
			checksumStr[1] = "Enable";

			alarmString[0] = "Disable";
			alarmString[1] = "Monemtary";
			alarmString[2] = "Latch";

			cfGateModeStr[0] = "Low Active";
			cfGateModeStr[1] = "High Active";
			cfGateModeStr[2] = "Gate Disable";

			cfTypeStr[0] = "Counter";
			cfTypeStr[1] = "Frequency";
			cfTypeStr[2] = "Counter with battery backup";

			// Gate time text: index 0 is 0.1 second and 1 is 1.0 second.
			cfGateStr[0] = "0.1 Second";
			cfGateStr[1] = "1.0 Second";

			formatString[0] = "Engineering Format";
			formatString[1] = "Percent Format";
			formatString[2] = "2's Complement Format";
			formatString[3] = "Ohms";

			// Index 1 reads "None Parity" like index 0; parityS shows what separates them.
			parityString[0] = "None Parity";
			parityString[1] = "None Parity";
			parityString[2] = "Even Parity";
			parityString[3] = "Odd Parity";

			parityS[0] = "N,8,1";
			parityS[1] = "N,8,2";
			parityS[2] = "E,8,1";
			parityS[3] = "O,8,1";

			protocolStr[0] = "DCON";
			protocolStr[1] = "Modbus RTU";
			protocolStr[2] = "Modbus ASCII";

			fastModeStr[0] = "Normal Mode";
			fastModeStr[1] = "Fast Mode";

			filterStr[0] = "60Hz";
			filterStr[1] = "50Hz";

			sinleEndedString[0] = "Differential";
			sinleEndedString[1] = "SingleEnded";

			gsSlewRate_Voltage[0] = "immediate";
			gsSlewRate_Voltage[1] = "0.0625 V/sec";
			gsSlewRate_Voltage[2] = "0.125 V/sec";
			gsSlewRate_Voltage[3] = "0.250 V/sec";
			gsSlewRate_Voltage[4] = "0.500 V/sec";
			gsSlewRate_Voltage[5] = "1.000 V/sec";
			gsSlewRate_Voltage[6] = "2.000 V/sec";
			gsSlewRate_Voltage[7] = "4.000 V/sec";
			gsSlewRate_Voltage[8] = "8.000 V/sec";
			gsSlewRate_Voltage[9] = "16.00 V/sec";
			gsSlewRate_Voltage[10] = "32.00 V/sec";
			gsSlewRate_Voltage[11] = "64.00 V/sec";
			gsSlewRate_Voltage[12] = "128.0 V/sec";
			gsSlewRate_Voltage[13] = "256.0 V/sec";
			gsSlewRate_Voltage[14] = "512.0 V/sec";
			gsSlewRate_Voltage[15] = "1024.0 V/sec";

			gsSlewRate_Current[0] = "immediate";
			gsSlewRate_Current[1] = " 0.125 mA/sec";
			gsSlewRate_Current[2] = " 0.250 mA/sec";
			gsSlewRate_Current[3] = " 0.500 mA/sec";
			gsSlewRate_Current[4] = " 1.000 mA/sec";
			gsSlewRate_Current[5] = " 2.000 mA/sec";
			gsSlewRate_Current[6] = " 4.000 mA/sec";
			gsSlewRate_Current[7] = " 8.000 mA/sec";
			gsSlewRate_Current[8] = "16.000 mA/sec";
			gsSlewRate_Current[9] = "32.000 mA/sec";
			gsSlewRate_Current[10] = "64.000 mA/sec";
			gsSlewRate_Current[11] = "128.00 mA/sec";
			gsSlewRate_Current[12] = "256.00 mA/sec";
			gsSlewRate_Current[13] = "512.00 mA/sec";
			gsSlewRate_Current[14] = "1024.0 mA/sec";
			gsSlewRate_Current[15] = "2048.0 mA/sec";

			// ---------- gsRangeCode ------------//


			gsRangeCode[0] = "+/- 15 mV";
			// Each range block writes one code into the name, integer, type, zero and span tables.
			// Codes 0 to 13 use their own code as the type, except code 7.
			gMEnginSize[0] = 1000;
			gCaliTypeCode[0] = 0;
			gCaliZero[0] = "0 mV" ;
			gCaliSpan[0] = "+ 15 mV" ;

			gsRangeCode[1] = "+/- 50 mV";
			gMEnginSize[1] = 100;
			gCaliTypeCode[1] = 1;
			gCaliZero[1] = "0 mV" ;
			gCaliSpan[1] = "+ 50 mV" ;

			gsRangeCode[2] = "+/- 100 mV";
			gMEnginSize[2] = 100;
			gCaliTypeCode[2] = 2;
			gCaliZero[2] = "0 mV" ;
			gCaliSpan[2] = "+ 100 mV" ;

			gsRangeCode[3] = "+/- 500 mV";
			gMEnginSize[3] = 10;
			gCaliTypeCode[3] = 3;
			gCaliZero[3] = "0 mV" ;
			gCaliSpan[3] = "+ 500 mV" ;

			gsRangeCode[4] = "+/- 1.0 V";
			gMEnginSize[4] = 10000;
			gCaliTypeCode[4] = 4;
			gCaliZero[4] = "0 V" ;
			gCaliSpan[4] = "+ 1.0 V" ;

			gsRangeCode[5] = "+/- 2.5 V";
			gMEnginSize[5] = 10000;
			gCaliTypeCode[5] = 5;
			gCaliZero[5] = "0 V" ;
			gCaliSpan[5] = "+ 2.5 V" ;

			gsRangeCode[6] = "+/- 20 mA";
			gMEnginSize[6] = 1000;
			gCaliTypeCode[6] = 6;
			gCaliZero[6] = "0 mA" ;
			gCaliSpan[6] = "+ 20 mA" ;

			// Code 7 reuses type 6 and the 0 to 20 mA zero and span of code 6.
			gsRangeCode[7] = "+4 to +20mA";
			gMEnginSize[7] = 1000;
			gCaliTypeCode[7] = 6;
			gCaliZero  [7]  = "0 mA" ;
			gCaliSpan  [7]  = "+ 20 mA" ;

			gsRangeCode[8] = "+/- 10 V";
			gMEnginSize[8] = 1000;
			gCaliTypeCode[8] = 8;
			gCaliZero  [8]  = "0 V" ;
			gCaliSpan  [8]  = "+ 10 V" ;

			gsRangeCode[9] = "+/- 5 V";
			gMEnginSize[9] = 1000;
			gCaliTypeCode[9] = 9;
			gCaliZero  [9]  = "0 V" ;
			gCaliSpan  [9]  = "+ 5 V" ;

			gsRangeCode[10] = "+/- 1 V";
			gMEnginSize[10] = 10000;
			gCaliTypeCode[10] = 10;
			gCaliZero  [10]  = "0 V" ;
			gCaliSpan  [10]  = "+ 1 V" ;

			gsRangeCode[11] = "+/- 500 mV";
			gMEnginSize[11] = 10;
			gCaliTypeCode[11] = 11;
			gCaliZero  [11]  = "0 mV" ;
			gCaliSpan  [11]  = "+ 500 mV" ;

			gsRangeCode[12] = "+/- 150 mV";
			gMEnginSize[12] = 100;
			gCaliTypeCode[12] = 12;
			gCaliZero  [12]  = "0 mV" ;
			gCaliSpan  [12]  = "+ 150 mV" ;

			gsRangeCode[13] = "+/- 20 mA";
			gMEnginSize[13] = 1000;
			gCaliTypeCode[13] = 13;
			gCaliZero  [13]  = "0 mA" ;
			gCaliSpan  [13]  = "+ 20 mA" ;

			// Thermocouple codes borrow a millivolt type from codes 0 to 2 and take that code's
			// span. Code 15 (K-type), for example, uses type 2 with "+ 100 mV", the same as code
			// 2, while its _19_0 and _19_1 rows use type 1 with "+ 50 mV".
			gsRangeCode[14] = "T/C J-type";
			gMEnginSize[14] = 10;
			gCaliTypeCode[14] = 1;
			gCaliZero  [14]  = "0 mV" ;
			gCaliSpan  [14]  = "+ 50 mV" ;

			gCaliTypeCode_19_0  [14] = 1;
			gCaliZero_19_0  [14]  = "0 mV" ;
			gCaliSpan_19_0  [14]  = "+ 50 mV" ;

			gCaliTypeCode_19_1  [14] = 1;
			gCaliZero_19_1  [14]  = "0 mV" ;
			gCaliSpan_19_1  [14]  = "+ 50 mV" ;

			gsRangeCode[15] = "T/C K-type";
			gMEnginSize[15] = 10;
			gCaliTypeCode[15] = 2;
			gCaliZero  [15]  = "0 mV" ;
			gCaliSpan  [15]  = "+ 100 mV" ;

			gCaliTypeCode_19_0  [15] = 1;
			gCaliZero_19_0  [15]  = "0 mV" ;
			gCaliSpan_19_0  [15]  = "+ 50 mV" ;

			gCaliTypeCode_19_1  [15] = 1;
			gCaliZero_19_1  [15]  = "0 mV" ;
			gCaliSpan_19_1  [15]  = "+ 50 mV" ;

			gsRangeCode[16] = "T/C T-type";
			gMEnginSize[16] = 10;
			gCaliTypeCode[16] = 1;
			gCaliZero  [16]  = "0 mV" ;
			gCaliSpan  [16]  = "+ 50 mV" ;

			// T-type, like R, S and C types, switches to type 16 in both alternate sets. Its span
			// there is "+ 40 mV" in _19_0 and "+ 35 mV" in _19_1.
			gCaliTypeCode_19_0  [16] = 16;
			gCaliZero_19_0  [16]  = "0 mV" ;
			gCaliSpan_19_0  [16]  = "+ 40 mV" ;

			gCaliTypeCode_19_1  [16] = 16;
			gCaliZero_19_1  [16]  = "0 mV" ;
			gCaliSpan_19_1  [16]  = "+ 35 mV" ;

			gsRangeCode[17] = "T/C E-type";
			gMEnginSize[17] = 10;
			gCaliTypeCode[17] = 2;
			gCaliZero  [17]  = "0 V" ;
			gCaliSpan  [17]  = "+ 100 mV" ;

			gCaliTypeCode_19_0  [17] = 1;
			gCaliZero_19_0  [17]  = "0 V" ;
			gCaliSpan_19_0  [17]  = "+ 50 mV" ;

			gCaliTypeCode_19_1  [17] = 1;
			gCaliZero_19_1  [17]  = "0 V" ;
			gCaliSpan_19_1  [17]  = "+ 50 mV" ;

			gsRangeCode[18] = "T/C R-type";
			gMEnginSize[18] = 10;
			gCaliTypeCode[18] = 1;
			gCaliZero  [18]  = "0 mV" ;
			gCaliSpan  [18]  = "+ 50 mV" ;

			gCaliTypeCode_19_0  [18] = 16;
			gCaliZero_19_0  [18]  = "0 mV" ;
			gCaliSpan_19_0  [18]  = "+ 40 mV" ;

			gCaliTypeCode_19_1  [18] = 16;
			gCaliZero_19_1  [18]  = "0 mV" ;
			gCaliSpan_19_1  [18]  = "+ 35 mV" ;

			gsRangeCode[19] = "T/C S-type";
			gMEnginSize[19] = 10;
			gCaliTypeCode[19] = 1;
			gCaliZero  [19]  = "0 mV" ;
			gCaliSpan  [19]  = "+ 50 mV" ;

			gCaliTypeCode_19_0  [19] = 16;
			gCaliZero_19_0  [19]  = "0 mV" ;
			gCaliSpan_19_0  [19]  = "+ 40 mV" ;

			gCaliTypeCode_19_1  [19] = 16;
			gCaliZero_19_1  [19]  = "0 mV" ;
			gCaliSpan_19_1  [19]  = "+ 35 mV" ;

			// B-type borrows type 0 in all three sets, with the 15 mV span of code 0.
			gsRangeCode[20] = "T/C B-type";
			gMEnginSize[20] = 10;
			gCaliTypeCode[20] = 0;
			gCaliZero  [20]  = "0 mV" ;
			gCaliSpan  [20]  = "+ 15 mV" ;

			gCaliTypeCode_19_0  [20] = 0;
			gCaliZero_19_0  [20]  = "0 mV" ;
			gCaliSpan_19_0  [20]  = "+ 15 mV" ;

			gCaliTypeCode_19_1  [20] = 0;
			gCaliZero_19_1  [20]  = "0 mV" ;
			gCaliSpan_19_1  [20]  = "+ 15 mV" ;

			gsRangeCode[21] = "T/C N-type";
			gMEnginSize[21] = 10;
			gCaliTypeCode[21] = 1;
			gCaliZero  [21]  = "0 mV" ;
			gCaliSpan  [21]  = "+ 50 mV" ;

			gCaliTypeCode_19_0  [21] = 1;
			gCaliZero_19_0  [21]  = "0 mV" ;
			gCaliSpan_19_0  [21]  = "+ 50 mV" ;

			gCaliTypeCode_19_1  [21] = 1;
			gCaliZero_19_1  [21]  = "0 mV" ;
			gCaliSpan_19_1  [21]  = "+ 50 mV" ;

			gsRangeCode[22 ]= "T/C C-type";
			gMEnginSize[22] = 10;
			gCaliTypeCode[22] = 1;
			gCaliZero[22]  = "0 mV" ;
			gCaliSpan[22]  = "+ 50 mV" ;

			gCaliTypeCode_19_0  [22] = 16;
			gCaliZero_19_0[22]  = "0 mV" ;
			gCaliSpan_19_0[22]  = "+ 40 mV" ;

			gCaliTypeCode_19_1  [22] = 16;
			gCaliZero_19_1[22]  = "0 mV" ;
			gCaliSpan_19_1[22]  = "+ 35 mV" ;

			gsRangeCode[23] = "T/C L-type";
			gMEnginSize[23] = 10;
			gCaliTypeCode[23] = 2;
			gCaliZero[23]  = "0 mV" ;
			gCaliSpan[23]  = "+ 100 mV" ;

			gCaliTypeCode_19_0  [23] = 1;
			gCaliZero_19_0[23]  = "0 mV" ;
			gCaliSpan_19_0[23]  = "+ 50 mV" ;

			gCaliTypeCode_19_1  [23] = 1;
			gCaliZero_19_1[23]  = "0 mV" ;
			gCaliSpan_19_1[23]  = "+ 50 mV" ;

			gsRangeCode[24] = "T/C M-type";
			// M-type is the only thermocouple code whose integer is 100 instead of 10.
			gMEnginSize[24] = 100;
			gCaliTypeCode[24] = 0;
			gCaliZero[24]  = "0 mV" ;
			gCaliSpan[24]  = "+ 15 mV" ;
			gCaliTypeCode_19_0  [24] = 0;
			gCaliZero_19_0[24]  = "0 mV" ;
			gCaliSpan_19_0[24]  = "+ 15 mV" ;

			gCaliTypeCode_19_1[24] = 0;
			gCaliZero_19_1[24]  = "0 mV" ;
			gCaliSpan_19_1[24]  = "+ 15 mV" ;

			gsRangeCode[25] = "T/C L2-type";
			gMEnginSize[25] = 10;
			gCaliTypeCode[25] = 2;
			gCaliZero[25]  ="0 mV" ;
			gCaliSpan[25]  ="+ 100 mV" ;

			gCaliTypeCode_19_0[25] = 1;
			gCaliZero_19_0[25]  ="0 mV" ;
			gCaliSpan_19_0[25]  ="+ 50 mV" ;

			gCaliTypeCode_19_1[25] = 1;
			gCaliZero_19_1[25]  ="0 mV" ;
			gCaliSpan_19_1[25]  ="+ 50 mV" ;

			// Code 26 uses type 6 like code 6, but its zero text reads "0 A".
			gsRangeCode[26] = "0 to +20mA";
			gMEnginSize[26] = 1000;
			gCaliTypeCode[26] = 6;
			gCaliZero[26]  ="0 A" ;
			gCaliSpan[26]  ="+ 20 mA" ;

			// Codes 27 and 28 get a name and an integer but no calibration rows; codes 29 to 31
			// get only a name.
			gsRangeCode[27] = "+/- 150 V";
			gMEnginSize[27] = 100;

			gsRangeCode[28] = "+/- 50 V";
			gMEnginSize[28] = 100;

			gsRangeCode[29] = "+/- 125 A";
			gsRangeCode[30] = "+/- 10 V";
			gsRangeCode[31] = "+/- 100 mA";

			// Codes 32 to 47 are resistance ranges. Most use type 32 with a 0 to 375 Ohms zero and
			// span; 42 to 45 use type 1 instead.
			gsRangeCode[32] = "+/- 100 ,PT 100 α=0.00385" ;
			gMEnginSize[32] = 100;
			gCaliTypeCode[32] = 32;
			gCaliZero[32]  ="0 Ohms" ;
			gCaliSpan[32]  ="375 Ohms" ;

			gsRangeCode[33] = "0 ~ +100 ,PT 100 α=0.00385" ;
			gMEnginSize[33] = 100;
			gCaliTypeCode[33] = 32;
			gCaliZero[33]  ="0 Ohms" ;
			gCaliSpan[33]  ="375 Ohms" ;

			gsRangeCode[34] = "0 ~ +200 ,PT 100 α=0.00385" ;
			gMEnginSize[34] = 100;
			gCaliTypeCode[34] = 32;
			gCaliZero[34]  ="0 Ohms" ;
			gCaliSpan[34]  ="375 Ohms" ;

			gsRangeCode[35] = "0 ~ +600 ,PT 100 α=0.00385" ;
			// The 0 ~ +600 ranges get 10 rather than 100, as codes 39, 128 and 129 also do.
			gMEnginSize[35] = 10;
			gCaliTypeCode[35] = 32;
			gCaliZero[35]  ="0 Ohms" ;
			gCaliSpan[35]  ="375 Ohms" ;

			gsRangeCode[36] = "+/- 100 ,PT 100 α=0.003916" ;
			gMEnginSize[36] = 100;
			gCaliTypeCode[36] = 32;
			gCaliZero[36]  ="0 Ohms" ;
			gCaliSpan[36]  ="375 Ohms" ;

			gsRangeCode[37] = "0 ~ +100 ,PT 100 α=0.003916" ;
			gMEnginSize[37] = 100;
			gCaliTypeCode[37] = 32;
			gCaliZero[37]  ="0 Ohms" ;
			gCaliSpan[37]  ="375 Ohms" ;


			gsRangeCode[38] = "0 ~ +200 ,PT 100 α=0.003916" ;
			gMEnginSize[38] = 100;
			gCaliTypeCode[38] = 32;
			gCaliZero[38]  ="0 Ohms" ;
			gCaliSpan[38]  ="375 Ohms" ;

			gsRangeCode[39] = "0 ~ +600 ,PT 100 α=0.003916" ;
			gMEnginSize[39] = 10;
			gCaliTypeCode[39] = 32;
			gCaliZero[39]  ="0 Ohms" ;
			gCaliSpan[39]  ="375 Ohms" ;

			gsRangeCode[40] = "-80 ~ +100 ,Nickel 120" ;
			gMEnginSize[40] = 100;
			gCaliTypeCode[40] = 32;
			gCaliZero[40]  ="0 Ohms" ;
			gCaliSpan[40]  ="375 Ohms" ;

			gsRangeCode[41] = "0 ~ +100 ,Nickel 120" ;
			gMEnginSize[41] = 100;
			gCaliTypeCode[41] = 32;
			gCaliZero[41]  ="0 Ohms" ;
			gCaliSpan[41]  ="375 Ohms" ;

			// Code 42 is the only entry with a 3200 Ohms span.
			gsRangeCode[42] = "-200 ~ +600 ,PT 1000 α=0.00385" ;
			gMEnginSize[42] = 10;
			gCaliTypeCode[42] = 1;
			gCaliZero[42]  ="0 Ohms" ;
			gCaliSpan[42]  ="3200 Ohms" ;

			// Code 43 spans 200 Ohms, while 44 and 45, also type 1, span 375 Ohms.
			gsRangeCode[43] = "-20 ~ 150 ,Cu 100 @ 0°C,α= 0.00421";
			gMEnginSize[43] = 100;
			gCaliTypeCode[43] = 1;
			gCaliZero[43]  ="0 Ohms" ;
			gCaliSpan[43]  ="200 Ohms" ;

			gsRangeCode[44] = "0 ~ 200 ,Cu 100 @ 25°C,α= 0.00427" ;
			gMEnginSize[44] = 100;
			gCaliTypeCode[44] = 1;
			gCaliZero[44]  ="0 Ohms" ;
			gCaliSpan[44]  ="375 Ohms" ;

			gsRangeCode[45] = "-20 ~ 150 ,Cu 1000 @ 0°C,α= 0.00421" ;
			gMEnginSize[45] = 100;
			gCaliTypeCode[45] = 1;
			gCaliZero[45]  ="0 Ohms" ;
			gCaliSpan[45]  ="375 Ohms" ;

			// Codes 46 and 47 go back to type 32 with the 375 Ohms span.
			gsRangeCode[46] = "-200 ~ +200°C ,PT 100 ,α= 0.00385" ;
			gMEnginSize[46] = 100;
			gCaliTypeCode[46] = 32;
			gCaliZero[46]  ="0 Ohms" ;
			gCaliSpan[46]  ="375 Ohms" ;

			gsRangeCode[47] =  "-200 ~ +200°C ,PT 100 ,α= 0.003916";
			gMEnginSize[47] = 100;
			gCaliTypeCode[47] = 32;
			gCaliZero[47]  ="0 Ohms" ;
			gCaliSpan[47]  ="375 Ohms" ;


			// ----------- gsRangeCode[0x50] ~ gsRangeCode[0x52]

			gsRangeCode[80] = "Counter mode";
			// These three names for codes 80 to 82 are replaced near the end of Init, so after
			// Init a reader sees "Up Counter", "Frequency" and "Battery Backup Counter".
			gsRangeCode[81] = "Frequency mode";
			gsRangeCode[82] = "Counter with battery backup";

			// ----------- gsRangeCode[0x60]

			gsRangeCode[96] = "PreCon Type III 10K @ 25°C -30 ~ 240°F";
			// Codes 96 to 108 and 112 to 119 get only a name and the integer 100. Codes 109 to 111
			// stay null.
			gMEnginSize[96] = 100;
			gsRangeCode[97] = "Type u Fenwell -50 ~ +150 °C";
			gMEnginSize[97] = 100;
			gsRangeCode[98] = "Type u Fenwell 0 ~ +150 °C";
			gMEnginSize[98] = 100;
			gsRangeCode[99] = "YSI L Mix 100 @ 25°C -80 ~ 100";
			gMEnginSize[99] = 100;
			gsRangeCode[100] = "YSI L Mix 300 @ 25°C -80 ~ 100";
			gMEnginSize[100] = 100;
			gsRangeCode[101] = "YSI L Mix 1000 @ 25°C -70 ~ 100";
			gMEnginSize[101] = 100;
			gsRangeCode[102] = "YSI B Mix 2252 @ 25°C -50 ~ 150";
			gMEnginSize[102] = 100;
			gsRangeCode[103] = "YSI B Mix 3000 @ 25°C -40 ~ 150";
			gMEnginSize[103] = 100;
			gsRangeCode[104] = "YSI B Mix 5000 @ 25°C -40 ~ 150";
			gMEnginSize[104] = 100;
			gsRangeCode[105] = "YSI B Mix 6000 @ 25°C -30 ~ 150";
			gMEnginSize[105] = 100;
			gsRangeCode[106] = "YSI B Mix 10000 @ 25°C -30 ~ 150";
			gMEnginSize[106] = 100;
			gsRangeCode[107] = "YSI H Mix 10000 @ 25°C -30 ~ 150";
			gMEnginSize[107] = 100;
			gsRangeCode[108] = "YSI H Mix 30000 @ 25°C -10 ~ 200";
			gMEnginSize[108] = 100;
			// The 0x70 to 0x77 labels inside the text equal their decimal indexes 112 to 119.
			gsRangeCode[112] = "0x70 User-defined -50 ~ 150";
			gMEnginSize[112] = 100;
			gsRangeCode[113] = "0x71 User-defined -50 ~ 150";
			gMEnginSize[113] = 100;
			gsRangeCode[114] = "0x72 User-defined -50 ~ 150";
			gMEnginSize[114] = 100;
			gsRangeCode[115] = "0x73 User-defined -50 ~ 150";
			gMEnginSize[115] = 100;
			gsRangeCode[116] = "0x74 User-defined -50 ~ 150";
			gMEnginSize[116] = 100;
			gsRangeCode[117] = "0x75 User-defined -50 ~ 150";
			gMEnginSize[117] = 100;
			gsRangeCode[118] = "0x76 User-defined -50 ~ 150";
			gMEnginSize[118] = 100;
			gsRangeCode[119] = "0x77 User-defined -50 ~ 150";
			gMEnginSize[119] = 100;
			// ------------------ gsRangeCode[0x80] ~ gsRangeCode[0x85]

			gsRangeCode[128] = "-200 ~ +600°C ,PT 100 ,α= 0.00385" ;
			// Codes 128 to 133 continue the resistance group with type 32, except 133.
			gMEnginSize[128] = 10;
			gCaliTypeCode[128] = 32;
			gCaliZero[128]  ="0 Ohms" ;
			gCaliSpan[128]  ="375 Ohms" ;

			gsRangeCode[129] = "-200 ~ +600°C ,PT 100 ,α= 0.003916";
			gMEnginSize[129] = 10;
			gCaliTypeCode[129] = 32;
			gCaliZero[129]  ="0 Ohms" ;
			gCaliSpan[129]  ="375 Ohms" ;

			gsRangeCode[130] = "-50 ~ +150°C ,Cu50 ,α= 0.003916";
			gMEnginSize[130] = 100;
			gCaliTypeCode[130] = 32;
			gCaliZero[130]  ="0 Ohms" ;
			gCaliSpan[130]  ="375 Ohms" ;

			gsRangeCode[131] = "-60 ~ +180°C ,Ni 100" ;
			gMEnginSize[131] = 100;
			gCaliTypeCode[131] = 32;
			gCaliZero[131]  ="0 Ohms" ;
			gCaliSpan[131]  ="375 Ohms" ;

			gsRangeCode[132] = "-80 ~ 150°C,Nickel 120" ;
			gMEnginSize[132] = 100;
			gCaliTypeCode[132] = 32;
			gCaliZero[132]  ="0 Ohms" ;
			gCaliSpan[132]  ="375 Ohms" ;

			// Code 133 is the only entry with type 43, paired with a 200 Ohms span.
			gsRangeCode[133] = "0 ~ 150°C,Cu 100 α= 0.00421";
			gMEnginSize[133] = 100;
			gCaliTypeCode[133] = 43;
			gCaliZero[133]  ="0 Ohms" ;
			gCaliSpan[133]  ="200 Ohms" ;

			// ---------------- gsRangeCode[0x30] ~ gsRangeCode[0x35]

			gsRangeCode[48] = "0 ~ +20 mA";
			// Codes 48 to 53 get only names, so their integer, type and calibration entries stay 0
			// or null.
			gsRangeCode[49] = "+4 ~ +20 mA";
			gsRangeCode[50] = "0 ~ +10 V";
			gsRangeCode[51] = "+/- 10 V";
			gsRangeCode[52] = "0 ~ +5 V";
			gsRangeCode[53] = "+/- 5 V";

			// ---------------- gsRangeCode[0x50] ~ gsRangeCode[0x56]

			gsRangeCode[80] = "Up Counter";
			// This block overwrites 80 to 82 and adds 84 to 86; code 83 stays null.
			gsRangeCode[81] = "Frequency";
			gsRangeCode[82] = "Battery Backup Counter";
			// The leading space is part of the stored name.
			gsRangeCode[84] = " Up/Down Counter";
			gsRangeCode[85] = "Pulse Direction";
			gsRangeCode[86] = "AB Phase";
		}
	}

	/// <summary>
	/// Mutable holder for one configuration entry. Both ID strings start empty, and all seven lists
	/// are created here, so callers can add to them without a null check.
	/// </summary>
	public class AutoConfigStruct {
		public string ConfigID = string.Empty;
		public string ScanedID = string.Empty;
		public System.Collections.Generic.List<string> ConfigCmd = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> DebugCmd = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> DebugRec = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Holds short status values, the same type as Var.ERR_NoError.
		/// </summary>
		public System.Collections.Generic.List<short> CmdExecuteStatus = new System.Collections.Generic.List<short>();
		public System.Collections.Generic.List<string> ConfigDescrName = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> ConfigDescr = new System.Collections.Generic.List<string>();
		public System.Collections.Generic.List<string> CmdType = new System.Collections.Generic.List<string>();
		/// <summary>
		/// Starts at 0 when the object is created.
		/// </summary>
		public short SlotStatus = (short)0;
	}
}
