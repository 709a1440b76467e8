namespace LANNOTRA 
{
  public enum ConfigGrade
  {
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

}
