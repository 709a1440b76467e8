/*
 * Shared enums for configuration outcomes, module and interface kinds, protocol, error severity
 * and numbered error codes, plus AO range constants.
 */
namespace LANNOTRA 
{
  public enum ConfigGrade
  {
    /// <summary>
    /// Only pollingOK is pinned to -1; the rest count up from zero, so normalConfigOK is 0 and
    /// possibleInitConfig is 5.
    /// </summary>
    pollingOK = -1,
    normalConfigOK,
    normalConfigError,
    communicationConfigOK,
    communicationConfigError,
    pollingError,
    possibleInitConfig
  }
	public enum ModuleType
	{     
    i8K = 1,
    normalIO = -1
	}

	public enum InterfaceType : short
	{
    /// <summary>
    /// ClientInterface's constructor keeps the serial port for values below 1 (COMPORT) and the TCP
    /// client otherwise.
    /// </summary>
    COMPORT = 0,
    TCP = 1
	}
  public enum PROTO_ID
  {
    P_7000 = 0
  }
  public enum IODeviceType
  {
    DO
  }
  public enum ErrorGrade
  {
    NoError = 0,
    Warnning = 1,
    Critical = 2
  }
	/// <summary>
	/// Codes are explicit and skip 14 and 16, so casting those ints gives an unnamed ErrorCode
	/// value.
	/// </summary>
	public enum ErrorCode : int
	{
		NoError	  				= 0,
		FunctionError  			= 1,
		PortError		    		= 2,
		BaudRateError	  		= 3,
		DataError		    		= 4,
		StopError		    		= 5,
		ParityError				  = 6,
		CheckSumError		  	= 7,
		ComPortNotOpen			= 8,
		SendThreadCreateError= 9,
		SendCmdError   			= 10,
		ReadComStatusError	= 11,
		ResultStrCheckError	= 12,
		CmdError 					  = 13,
		TimeOut						  = 15,
		ModuleIdError		  	= 17,
		AdChannelError			= 18,
		UnderInputRange			= 19,
		ExceedInputRange 		= 20,
		InvalidateCounterNo = 21,
		InvalidateCounterValue = 22,
		InvalidateGateMode  = 23,
		InvalidateChannelNo = 24
	}

	/// <summary>AO range type codes: per-channel codes (one hex digit) and module codes 0x30.. (the _0 set).</summary>
	public static class Common
	{
		public const short AO_0to20 = 0, AO_4to20 = 1, AO_0to10 = 2, AO_D_A = 3, AO_0to5 = 4;
		public const short AO_0to20_0 = 0x30, AO_4to20_0 = 0x31, AO_0to10_0 = 0x32, AO_10to10_0 = 0x33, AO_0to5_0 = 0x34, AO_5to5_0 = 0x35;
	}
}
