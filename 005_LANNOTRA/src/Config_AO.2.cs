using System.Xml.Serialization;

using LANNOTRA;

namespace LANNOTRA
{
    public struct AI_AlarmStruc
    {
        public string alarmMode;
        public float alarmLimit;
        public short alarmDOCh;
    };

    public struct DO_AlarmMap
    {
        public bool isAlarmDO;
        public byte[] hiAlarmAICh;
        public byte[] loAlarmAICh;
        public byte[] hiONAICh;
        public byte[] loONAICh;
        public short status;
    };


}
