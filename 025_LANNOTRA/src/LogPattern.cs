/*
 * Holds one logging session's state as a mutable value type: the communication object, timing
 * ticks, save and comparison settings, and timeout and error counters. Because it is a struct, a
 * copy gets its own counters and ticks, so changes made to a copy must be written back to the
 * stored instance.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace LANNOTRA
{
    public struct LogPattern
    {
        public CIO io;		//need to open a communication with PLC.
        public long preTicks;	//Timer starter.
        public long timespan;	//Because preTicks will continuelly changed after we updated preTicks
        //If I want to calculate the total timeSpan, I need this. 
        public short saveMode;		//1=find new values, 0=object values;
        public short saveInterval;	//Polling gap
        public bool ifDefaultName;	//0: save as user's defined file name; 1: save as The System's DateTime
        public string fileName;		//File save as this.
        public string comparedStr;	//Saving mode only effect if this field is not empty.
        //If compareMode is 1, this field will be a part of send command, each string will be translated in HEX first.
        //All translated Bytes will be used in ModBus-RTU TEST.
        public short compareMode;	//If 1, it defined the value I need to saved. 
        //If 0, sendback string will be compared in ASC() format.
        public CmdDebug cmdPtn;		//drawing Debug/Test pattern.
        public Log useLog;		//A log Obj for acting.
        public UInt32 sendLoopCnt;	//the last Counts of scanning.
        public short errType;		//0reset, 1time is running!!, 2time Out, 3Error;
        /// <summary>
        /// Counts timeouts as an unsigned 32-bit value, so in the default unchecked context it
        /// wraps to zero after 4294967295.
        /// </summary>
        public UInt32 timeoutCnt;
        /// <summary>
        /// Counts errors separately from timeouts, with the same unsigned wraparound.
        /// </summary>
        public UInt32 errorCnt;
        public string fileStamp;

    }


}
