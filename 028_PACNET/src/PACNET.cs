using System;
using System.Runtime.InteropServices;

namespace PACNET
{
    #region System Information declare
    /// <summary>
    /// Provides access to the native PAC library
    /// </summary>
    public class SysInfo
    {
        [DllImport("PACSDK.dll")]
        public static extern bool pac_BackwardCompatible();

        [DllImport("PACSDK.dll")]
        public static extern void pac_ChangeSlot(byte slotNo);

        [DllImport("PACSDK.dll")]
        public static extern void pac_EnableLED(int pin, bool bFlag);

        [DllImport("PACSDK.dll")]
        public static extern void pac_GetCPUVersion(byte[] cpu_version);

        [DllImport("PACSDK.dll")]
        public static extern void pac_GetEbootVersion(byte[] eboot_version);

        [DllImport("PACSDK.dll")]
        public static extern void pac_GetMacAddress(byte LAN, byte[] MacAddr);

        [DllImport("PACSDK.dll")]
        public static extern int pac_GetModuleName(byte slot, byte[] strName);

        [DllImport("PACSDK.dll")]
        public static extern int pac_GetModuleType(int slot);

        [DllImport("PACSDK.dll")]
        public static extern void pac_GetOSVersion(byte[] os_version);

        [DllImport("PACSDK.dll")]
        public static extern int pac_GetRotaryID();

        [DllImport("PACSDK.dll")]
        public static extern int pac_GetSerialNumber(byte[] SerialNumber);

        [DllImport("PACSDK.dll")]
        public static extern int pac_GetSDKVersion(byte[] sdk_version);

        [DllImport("PACSDK.dll")]
        public static extern void pac_Reboot();

        [DllImport("PACSDK.dll")]
        public static extern bool pac_CheckSDKVersion(uint version);

        [DllImport("PACSDK.dll")]
        public static extern bool pac_ModuleExists(IntPtr hPort, byte slot);

        [DllImport("PACSDK.dll")]
        public static extern int pac_GetModuleVersion(int slot, byte[] strName);

        /// <summary>
        /// Module type codes compared against values from pac_GetModuleType.
        /// </summary>
        public const int PAC_PARALLEL = 128;
        public const int PAC_PARALLEL_RW = 129;
        public const int PAC_SCAN = 64;

        public const int PAC_DI32 = 227;
        public const int PAC_32BIT = 32;
        public const int PAC_DO32 = 224;
        public const int PAC_DI16DO16 = 226;
        public const int PAC_DI16 = 195;
        public const int PAC_DO16 = 192;
        public const int PAC_DI8DO8 = 194;

        public const int PAC_8K = 8000;

        /// <summary>
        /// The export's name differs from the managed name, so the entry point is given explicitly.
        /// </summary>
        [DllImport("PACSDK.dll", EntryPoint = "_pac_get_CPUtype")]
        public static extern int pac_get_CPUtype();
        [DllImport("PACSDK.dll")]
        public static extern int pac_GetCPUTempureture();
        /// <summary>
        /// Possible return values of pac_get_CPUtype.
        /// </summary>
        public const int LX800 = 1;
        public const int ATOM = 2;

        #region System Information

        /// <summary>
        /// Get the CPU Version
        /// </summary>
        /// <returns>c# string for CPU Version</returns>
        public static string pac_GetCPUVersion()
        {
            // The native call writes into this caller-owned buffer and is given no length, so the
            // buffer must be at least as large as the longest text the library writes.
            byte[] cpu = new byte[128];                                     // allocate buffer

            pac_GetCPUVersion(cpu);                                  // get CPU Version
            string CPUVersion = StrConvert.WideString(cpu);                 // convert C++ BSTR to C# string

            return CPUVersion;                                              // return CPU Version
        }

        /// <summary>
        /// Get the Eboot version
        /// </summary>  
        /// <returns>c# string for Eboot version</returns>
        public static string pac_GetEbootVersion()
        {
            // 32 bytes holds 16 UTF-16 characters; the formatting below reads up to offset 7.
            byte[] Eboot = new byte[32];                                    // allocate buffer

            pac_GetEbootVersion(Eboot);                              // get eboot version

            string strVersion = StrConvert.WideString(Eboot);               // convert C++ BSTR to C# string

            // The Eboot text is read as wide characters with a character of padding before each
            // digit, so digits sit at odd offsets 1, 3, 5. The minor part spans offsets 6 and 7; a
            // leading '0' at offset 6 is dropped, so "07" becomes "7" while "12" stays "12".
            string svMinor = strVersion.Substring(6, 1);                    // convert minor woring to string
            if (svMinor == "0")
            {                                          // if value is with '0', reduce one char
                svMinor = strVersion.Substring(7, 1);
            }
            else
            {                                                               // if not, get the original value
                svMinor = strVersion.Substring(6, 2);
            }

            // Builds major.minor.build.revision from the digits at offsets 1, 3 and 5 plus the
            // minor part; a string shorter than 8 characters throws ArgumentOutOfRangeException.
            return strVersion.Substring(1, 1) + "." + strVersion.Substring(3, 1) + "." + strVersion.Substring(5, 1) + "." + svMinor;                                  // retrun version in string
        }

        /// <summary>
        /// Get the MAC address of the indicated port
        /// </summary>
        /// <param name="LAN">LAN Number</param>
        /// <returns>c# string for MAC address </returns>
        public static string pac_GetMacAddress(byte LAN)
        {
            // 32 bytes is enough for the 12 hex characters of a MAC address in UTF-16.
            byte[] Mac = new byte[32];                                      // allocate buffer

            pac_GetMacAddress(LAN, Mac);                             // get MAC address
            string strMac = StrConvert.WideString(Mac);                     // convert C++ BSTR to C# string

            // Windows CE MAC address format: xxxxxxxxxxxx
            if (System.Environment.OSVersion.Version.Major == 5)
            {                                      // Windows CE 5.0
                // Only on OS major version 5 is the raw 12-character MAC split into pairs, e.g.
                // "001122334455" becomes "00-11-22-33-44-55"; fewer than 12 characters throws. On
                // other versions the native text is returned unchanged.
                strMac = strMac.Substring(0, 2) + "-" +                        // combine all characters with '-'
                   strMac.Substring(2, 2) + "-" +
                   strMac.Substring(4, 2) + "-" +
                   strMac.Substring(6, 2) + "-" +
                   strMac.Substring(8, 2) + "-" +
                   strMac.Substring(10, 2);
            }

            return strMac;                                                  // return result
        }

        /// <summary>
        /// Get the module name
        /// </summary>
        /// <param name="slot"> Slot Number</param>
        /// <param name="strName"> String for module name</param>
        /// <returns>Integer for result</returns>
        public static int pac_GetModuleName(byte slot, ref string strName)
        {
            // Holds the native result code, passed through to the caller unchanged so failures can
            // be checked against ErrCode.
            int revalue;
            byte[] ModuleName = new byte[128];                              // allocate buffer

            revalue = pac_GetModuleName(slot, ModuleName);             // get module name

            // The name is converted even when the native call fails, so on failure strName
            // reflects whatever the buffer holds, likely empty.
            strName = StrConvert.WideString(ModuleName);                    // convert C++ BSTR to C# string

            return revalue;
        }

        /// <summary>
        /// Get the module name
        /// </summary>
        /// <param name="slot">Slot Number</param>
        /// <returns>c# string for module name</returns>
        public static string pac_GetModuleName(byte slot)
        {
            byte[] ModuleName = new byte[128];                              // allocate buffer

            // The native result code is discarded; a failed call cannot be told apart from an
            // empty name.
            pac_GetModuleName(slot, ModuleName);                     // get module name

            return StrConvert.WideString(ModuleName);                       // convert C++ BSTR to C# string
        }

        /// <summary>
        /// Get the OS version.
        /// </summary>
        /// <returns>c# string for OS version</returns>
        public static string pac_GetOSVersion()
        {
            byte[] os_version = new byte[32];                               // allocate buffer

            pac_GetOSVersion(os_version);                            // get os version
            string strOSVer = StrConvert.WideString(os_version);            // convert C++ BSTR to C# string

            // Windows CE OS version format: *.*.*.*
            if (System.Environment.OSVersion.Version.Major == 5)
            {                                      // Windows CE 5.0
                // On OS major version 5 the digits at odd offsets 1, 3, 5 and 7 are joined with
                // dots, so the native string needs at least 8 characters or Substring throws.
                strOSVer = strOSVer.Substring(1, 1) + "." +                    // combine all characters with '.'
                   strOSVer.Substring(3, 1) + "." +
                   strOSVer.Substring(5, 1) + "." +
                   strOSVer.Substring(7, 1);
            }

            return strOSVer;                                                // return os version
        }

        /// <summary>
        /// Get the serial number of the controller.
        /// </summary>
        /// <returns>c# string for serial number of the controller</returns>
        public static string pac_GetSerialNumber()
        {
            // 32 bytes holds 16 UTF-16 characters, exactly the number the formatting below
            // consumes.
            byte[] sn = new byte[32];                                       // allocate buffer

            pac_GetSerialNumber(sn);                                  // get serial number
            string strSN = StrConvert.WideString(sn);                       // convert C++ BSTR to C# string

            // Always splits the first 16 characters into eight dash-separated pairs; the native
            // return code is ignored, and a serial shorter than 16 characters throws
            // ArgumentOutOfRangeException.
            return strSN.Substring(0, 2) + "-" +                              // combine all characters with '-'
                   strSN.Substring(2, 2) + "-" +
                   strSN.Substring(4, 2) + "-" +
                   strSN.Substring(6, 2) + "-" +
                   strSN.Substring(8, 2) + "-" +
                   strSN.Substring(10, 2) + "-" +
                   strSN.Substring(12, 2) + "-" +
                   strSN.Substring(14, 2);
        }

        /// <summary>
        /// Get the PACNET version which controller is using
        /// </summary>
        /// <returns>c# string of PACNET version</returns>
        public static string pac_GetPacNetVersion()
        {
            // Reports this managed assembly's version, not the native library's.
            string strVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();   // get PACNET version

            return strVersion;                                              // return PACNET version
        }

        /// <summary>
        /// Get the PACSDK version which controller is using
        /// </summary>
        /// <returns>c# string of PACSDK version</returns>
        public static string pac_GetPacSDKVersion()
        {
            byte[] cStrSDKVer = new byte[32];                               // allocate buffer

            // The returned int is ignored; only the buffer text is used.
            pac_GetSDKVersion(cStrSDKVer);                           // get sdk version
            string strVersion = StrConvert.WideString(cStrSDKVer);          // conver C++ BSTR to C# string

            return strVersion;                                              // retrun sdk version in string
        }
        #endregion
    }
    #endregion

    #region Return Code declare
    /// <summary>
    /// All return codes for pacnet class
    /// </summary>
    public enum ErrCode
    {
        /// <summary>
        /// Codes are grouped by subsystem in the upper 16 bits, e.g. 0x0001xxxx system, 0x0001_1xxx
        /// memory, 0x0001_4xxx UART; the low bits number the error within the group.
        /// </summary>
        PAC_ERR_SUCCESS = (0x00000000),
        
        PAC_ERR_UNKNOWN = (0x00000001),

        // System
        PAC_ERR_SLOT_REGISTERED = (0x00010001),
        PAC_ERR_SLOT_NOT_REGISTERED = (0x00010002),
        PAC_ERR_UNKNOWN_MODULE = (0x00010003),
        PAC_ERR_INVALID_MAC = (0x00010004),
        PAC_ERR_INVALID_COMPORT_NUMBER = (0x00010005),
        PAC_ERR_FUNCTION_NOT_SUPPORT = (0x00010006),
        PAC_ERR_MODULE_UNEXISTS = (0x00010007),
        PAC_ERR_INVALID_SLOT_NUMBER = (0x00010008),

        // Memory
        PAC_ERR_EEP_INVALID_ADDRESS = (0x00011001),
        PAC_ERR_SRAM_INVALID_ADDRESS = (0x00011002),
        PAC_ERR_MEMORY_INVALID_TYPE = (0x00011003),
        PAC_ERR_NVRAM_INVALID_ADDRESS = (0x00011004),
        PAC_ERR_EEP_WRITE_PROTECT = (0x00011005),
        PAC_ERR_EEP_WRITE_FAIL = (0x00011006),
        PAC_ERR_EEP_READ_FAIL = (0x00011007),

        // WDT
        PAC_ERR_WDT_INVALID_VALUE = (0x00012001),
        PAC_ERR_WDT_UNEXIST = (0x00012002),
        PAC_ERR_WDT_BASE_NOT_SET = (0x00012003),

        // INTR
        PAC_ERR_INTR_CREATE_EVENT_FAILURE = (0x00013001),

        // UART

        PAC_ERR_UART_CHECKSUM = (0x00014001),
        PAC_ERR_UART_READ_TIMEOUT = (0x00014002),
        PAC_ERR_UART_RESPONSE = (0x00014003),
        PAC_ERR_UART_UNDER_INPUT_RANGE = (0x00014004),
        PAC_ERR_UART_EXCEED_INPUT_RANGE = (0x00014005),
        PAC_ERR_UART_OPEN_FAILED = (0x00014006),
        PAC_ERR_UART_GET_COMM_STATUS_ERROR = (0x00014007),
        PAC_ERR_UART_INVALID_VALUE = (0x00014008),
        PAC_ERR_UART_INTERNAL_BUFFER_OVERFLOW = (0x00014009),

        // IO
        PAC_ERR_IO_NOT_SUPPORT = (0x00015001),
        PAC_ERR_IO_ID = (0x00015002),
        PAC_ERR_IO_SLOT = (0x00015003),
        PAC_ERR_IO_CHANNEL = (0x00015004),
        PAC_ERR_IO_GAIN = (0x00015005),
        PAC_ERR_IO_INT_MODE = (0x00015006),
        PAC_ERR_IO_VALUE_OUT_OF_RANGE = (0x00015007),
        PAC_ERR_IO_CHANNEL_OUT_OF_RANGE = (0x00015008),
        /// <summary>
        /// The IO group skips 0x00015009, so values are not contiguous; don't assume sequential
        /// numbering when mapping codes.
        /// </summary>
        PAC_ERR_IO_DO_CANNOT_OVERWRITE = (0x00015010),
        PAC_ERR_IO_AO_CANNOT_OVERWRITE = (0x00015011),

        // BSap Timer
        PAC_ERR_BPTIMER_REGISTERED = (0x00016001),
        PAC_ERR_BPTIMER_NOT_REGISTERED = (0x00016002),
    }
    #endregion

    /// <summary>
    /// Callbacks passed to native code must stay referenced by managed code while native code may
    /// call them, or the garbage collector can free the delegate.
    /// </summary>
    public delegate int PAC_CALLBACK_FUNC();

}
