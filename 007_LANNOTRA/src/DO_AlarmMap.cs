/*
 * Plain fields for alarm limits, mode, channel byte arrays and status, with no methods or checks.
 */
using LANNOTRA;

namespace LANNOTRA
{
    public struct DO_AlarmMap
    {
        public short alarmMode;
        public float hiAlarmLimit;
        public float loAlarmLimit;
        public bool isAlarmDO;
        /// <summary>
        /// Array fields start null, and copying the struct shares these arrays rather than
        /// duplicating them.
        /// </summary>
        public byte[] doBit;
        public short aiTypeCode;
        public short diStatus;
        public uint diCnt;
        public byte[] hiAlarmAICh;
        public byte[] loAlarmAICh;
        public byte[] hiONAICh;
        public byte[] loONAICh;
        public short status; //  0: Normal,  1: Alarm.
    }
}
