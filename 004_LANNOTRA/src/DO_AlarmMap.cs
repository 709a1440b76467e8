using LANNOTRA;

namespace LANNOTRA
{
    //告警DO-AI對應設定變數
    public struct DO_AlarmMap
    {
        public short alarmMode;     //通道告警模式
        public float hiAlarmLimit;  //通道告警上限
        public float loAlarmLimit;  //通道告警下限
        public bool isAlarmDO;      //是否為告警DO
        public byte[] doBit;        //欲動作的DO位置
        public short aiTypeCode;    //通道類別
        public short diStatus;      //DI狀態
        public uint diCnt;          //DI次數
    }
}
