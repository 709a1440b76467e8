using LANNOTRA;
using Utility;
using Protocol;

namespace LANNOTRA
{
    public struct DO_AlarmMap
    {
        public short alarmMode;
        public float hiAlarmLimit;
        public float lowAarmLimit;
        public bool isAlarmDO;
        public byte[] doBit;
        public short aiTypeCode;
        public short diStatus;
        public uint diCnt;
    }
}
