using Microsoft.Win32;

namespace LANNOTRA
{ 
	public static class AutoConfig
	{ 
		public static short BackPlaneComport = 0; // storage COM port for Com I/O module (picture 73)
		//
		// SLOT State
		//
		public readonly static short SLOTOK = 0;				// operating normally
		public readonly static short SLOTEMPTY = 1;				// the slot is empty
		public readonly static short SLOTFIRM = 2;				// FRAM checksum error
		public readonly static short SLOTCMDERR = 3;			// command set error
		public readonly static short SLOTCMDFORMATERR = 4;		// format error
		public readonly static short SLOTCMDFAIL = 5;			// command execution fail
		public readonly static short SLOTLOSTIO = 6;			// module lost (picture23)
		public readonly static short SLOTWRONGID = 7;			// module id error
		public readonly static short SLOTINITFAIL = 8;			// module initialization fail
		public readonly static short SLOTADDRESSERR = 9;		// module address error
		public readonly static short SLOTCMDCNTERR = 10;		// module command count error
		//
		// Auto-configuration state
		//
		public readonly static short AUTODISABLE = 128;		// auto-configuration is disabled (default value)
		public readonly static short AUTOINITFAIL = 129;		// auto-configuration fails
		//
		//  CMD_State
		//
		public readonly static short CMDOK = 0;				// command execution OK
		public readonly static short CMDFAILED = 1;			// command execution fails
		public readonly static short CMDNORESPONSE = 2;		// No response command
		public readonly static short CMDNOEXECUTE = 3;		// no execution command
		public readonly static short CMDNOTSUPPORT = 4;		// Not Supported command
		public readonly static short CMDCHECKSUMERROR = 5; // checksum error
	}
}
