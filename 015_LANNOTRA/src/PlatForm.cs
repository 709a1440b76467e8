using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.IO;

namespace LANNOTRA
{
    public enum OSType
    { 
        PC=0, 
        CE5=1, 
        CE6=2, 
        XPE=3
    };

    public static class Platform
    {
        const int OSID = (int)OSType.CE6;

        const string lib = "CE6_PlatFormBase.dll";
        /// <summary>
        /// Call winapi function QueryPerformanceCounter.
        /// </summary>
        /// <param name="count">If the function fails, the return value is zero</param>
        /// <returns>Return non-zero if successful; return zero otherwise, call GetLastError for extended error information.</returns>
        [DllImport(lib)]
        static extern int QueryCounter(ref long count);
        /// <summary>
        /// Call winapi function QueryPerformanceFrequency
        /// </summary>
        /// <param name="frequency">If the function fails, the value is zero</param>
        /// <returns>Return non-zero if successful; return zero otherwise, call GetLastError for extended error information.</returns>
        [DllImport(lib)]
        static extern int QueryFrequency(ref long frequency);
        [DllImport(lib)]
        static extern short ChangeSlot(byte slot);
        [DllImport(lib)]
        static extern int GetMCUSlotCount();

        #region APIs for XCP firmware: Address:0x10000 - 0x15FFF Subroutine



        /**
        *Execute 16-bits DIO of I87K on the assigned slot will read Digital Output status.
        *'slot' is I-87K DIO Slot number
        *Return: 32 bit output statuses.
        **/
        [DllImport(lib)]
        public static extern UInt32 i8KReadDO(Int16 slot);

        /**
        * Execute 16-bits DIO of I87K on the assigned slot will read Digital Input status.
        * slot is I-87K DIO Slot number
        * Return 32 bit input statuses.
        **/
        [DllImport(lib)]
        public static extern UInt32 i8KDI(Int16 slot, Int16 diCh);

        /**
        *This covert Float to Hex.
        *Return float Hex number.
        **/
        [DllImport(lib)]
        public static extern UInt32 FloatToHex(Single fVal);

        /// <summary>
        /// Execute 16-bits digital output of I87K on the assigned slot, 
        /// by writing this function ACtivePin will less than On pin;
        /// by reading this function ActivePin will equal On pin
        /// </summary>
        /// <param name="slot"></param>
        /// <param name="doCh">Current version is ignore</param>
        /// <param name="lVal"></param>
        [DllImport(lib)]
        public static extern void i8KWriteDO(Int16 slot, Int16 doCh, UInt32 lVal);
        #endregion 
        public static String ChangeToSlot(byte slot)
        {
            short _Return = ChangeSlot(slot);
            switch (_Return)
            {
                case -1:
                    return String.Empty;
                case 112:
                    return "8017H";
                case 124:
                    return "8017C";
                case 125:
                    return "8017D";
            }
            if (_Return > 8000)
                return _Return.ToString();
            else
                return String.Empty;
        }

        public static String GetVersion()
        {
                Assembly en = Assembly.GetExecutingAssembly();
                AssemblyName namever = en.GetName();

                return namever.Version.ToString();
        }

        public static String GetAppPath()
        {
            string path = new Uri(System.Reflection.Assembly.GetExecutingAssembly().GetName().CodeBase).LocalPath;
            return System.IO.Path.GetDirectoryName(path);
        }
       
        public static int GetPlatForm()
        {
            return OSID;
        }

        public static int GetSlotCount()
        {
            return GetMCUSlotCount();
        }
        /// <summary>
        /// Call winapi function QueryPerformanceCounter.
        /// </summary>
        /// <param name="count">If the function fails, the return value is zero</param>
        /// <returns>Return non-zero if successful; return zero otherwise, call GetLastError for extended error information.</returns>
        public static int QueryPerformanceCounter(ref Int64 count)
        {
           return QueryCounter(ref count);
        }
        /// <summary>
        /// Call winapi function QueryPerformanceFrequency
        /// </summary>
        /// <param name="frequency">If the function fails, the value is zero</param>
        /// <returns>Return non-zero if successful; return zero otherwise, call GetLastError for extended error information.</returns>
        public static int QueryPerformanceFrequency(ref Int64 frequency)
        {
            return QueryFrequency(ref frequency);
        }
  }
}
