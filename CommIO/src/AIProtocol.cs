using System;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        public static short ReadAI(CIO io, ref CmdDebug cmd, short chIndex, short dataFormat, short typeCode, ref float aiFVal, ref short aiHVal)
        {
            throw new NotImplementedException();
        }

        public static short SetSampleConfig_AI(CIO io, ref CmdDebug cmd, short sampleIndex)
        {
            throw new NotImplementedException();
        }

        public static short GetSampleConfig_AI(CIO io, ref CmdDebug cmd, ref short sampleIndex)
        {
            throw new NotImplementedException();
        }

        public static short GetSampleConfig_AI(CIO io, ref CmdDebug cmd, ref byte sampleIndex)
        {
            throw new NotImplementedException();
        }

        public static short Set7016ChannelSelect(CIO io, ref CmdDebug cmd, short chIndex)
        {
            throw new NotImplementedException();
        }

        public static short Get7016ChannelSelect(CIO io, ref CmdDebug cmd, ref short chIndex)
        {
            throw new NotImplementedException();
        }

        public static short Set7016DualChannel(CIO io, ref CmdDebug cmd)
        {
            throw new NotImplementedException();
        }

        public static short Set17ZSingleEnded(CIO io, ref CmdDebug cmd, byte singleEnded)
        {
            throw new NotImplementedException();
        }

        public static short Get17ZSingleEnded(CIO io, ref CmdDebug cmd, ref byte singleEnded)
        {
            throw new NotImplementedException();
        }

        public static short SetSoftWDT(CIO io, ref CmdDebug cmd, short enable)
        {
            throw new NotImplementedException();
        }

        public static short GetSoftWDT(CIO io, ref CmdDebug cmd, ref short enable)
        {
            throw new NotImplementedException();
        }

        public static short SetLEDMode(CIO io, ref CmdDebug cmd, short mode, short ledFormat)
        {
            throw new NotImplementedException();
        }

        public static short GetLEDMode(CIO io, ref CmdDebug cmd, ref short mode, ref short ledFormat)
        {
            throw new NotImplementedException();
        }

        public static short SetLEDData(CIO io, ref CmdDebug cmd, string data)
        {
            throw new NotImplementedException();
        }

        public static short SetDisplayFormat(CIO io, ref CmdDebug cmd, string format)
        {
            throw new NotImplementedException();
        }

        public static short GetDisplayFormat(CIO io, ref CmdDebug cmd, ref short format)
        {
            throw new NotImplementedException();
        }

        public static short SetPower_Safe_AI(CIO io, ref CmdDebug cmd, ushort powerOn, ushort safe)
        {
            throw new NotImplementedException();
        }

        public static short GetPower_Safe_AI(CIO io, ref CmdDebug cmd, ref ushort powerOn, ref ushort safe)
        {
            throw new NotImplementedException();
        }

        public static short SetAI_DOOutput(CIO io, ref CmdDebug cmd, short doIndex, short value)
        {
            throw new NotImplementedException();
        }

        public static short GetMulti_AI_DOStatus(CIO io, ref CmdDebug cmd, ref short doValue, byte[] doBit)
        {
            throw new NotImplementedException();
        }

        public static short DisableAI_Alarm(CIO io, ref CmdDebug cmd, short hilo, short chIndex)
        {
            throw new NotImplementedException();
        }

        public static short EnableSimpleAI_Alarm(CIO io, ref CmdDebug cmd, string mode)
        {
            throw new NotImplementedException();
        }

        public static short SetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short chIndex, short typeCode, short hilo, float limit)
        {
            throw new NotImplementedException();
        }

        public static short GetSimpleAI_AlarmLimit(CIO io, ref CmdDebug cmd, short chIndex, short hilo, ref float limit)
        {
            throw new NotImplementedException();
        }

        public static short GetSimpleAI_AlarmStatus_DIO(CIO io, ref CmdDebug cmd, ref short alarmMode, ref short doValue, ref short diValue)
        {
            throw new NotImplementedException();
        }

        public static short ClearAI_AlarmLatch(CIO io, ref CmdDebug cmd, short hilo, short chIndex)
        {
            throw new NotImplementedException();
        }

        public static short SetMultiAI_ChAlarmSetting_HiLo(CIO io, ref CmdDebug cmd, short hilo, float limit, short chIndex, string mode, short doCh, short typeCode)
        {
            throw new NotImplementedException();
        }

        public static short GetMultiAI_ChAlarmSetting_HiLo(CIO io, ref CmdDebug cmd, short hilo, short chIndex, ref float limit, ref short mode, ref short doCh)
        {
            throw new NotImplementedException();
        }

        public static short GetAIAlarmDOCh_HiLo(CIO io, ref CmdDebug cmd, short doIndex, ref short hiValue, ref short loValue, byte[] hiCh, byte[] loCh)
        {
            throw new NotImplementedException();
        }

        public static short GetAIAlarmON_HiLo(CIO io, ref CmdDebug cmd, short doIndex, ref short hiValue, ref short loValue, byte[] hiCh, byte[] loCh)
        {
            throw new NotImplementedException();
        }

        public static short SetCJCStatus(CIO io, ref CmdDebug cmd, short status)
        {
            throw new NotImplementedException();
        }

        public static short GetCJCStatus(CIO io, ref CmdDebug cmd, ref short status)
        {
            throw new NotImplementedException();
        }

        public static short GetCJCTemp(CIO io, ref CmdDebug cmd, ref float temperature)
        {
            throw new NotImplementedException();
        }

        public static short SetCJCOffset(CIO io, ref CmdDebug cmd, short chIndex, short offset)
        {
            throw new NotImplementedException();
        }

        public static short GetCJCOffset(CIO io, ref CmdDebug cmd, short chIndex, ref float offset)
        {
            throw new NotImplementedException();
        }

        public static short SetTemperatureOffset(CIO io, ref CmdDebug cmd, short chIndex, short offset)
        {
            throw new NotImplementedException();
        }

        public static short GetTemperatureOffset(CIO io, ref CmdDebug cmd, short chIndex, ref float offset)
        {
            throw new NotImplementedException();
        }

        public static short SetUserDefineTypeCode(CIO io, ref CmdDebug cmd, byte typeCode, string hexA, string hexB, string hexC)
        {
            throw new NotImplementedException();
        }
    }
}
