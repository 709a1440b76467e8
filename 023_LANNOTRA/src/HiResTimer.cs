namespace LANNOTRA
{
	using System;
	using System.Windows.Forms;

	/// <summary>
	/// Summary description for HiResTimer.
	/// </summary>
	public class HiResTimer
	{
		static        bool isPerfCounterSupported = false;
        public HiResTimer()
		{		
			// Query the high-resolution timer only if it is supported.
			// A returned frequency of 1000 typically indicates that it is not
			// supported and is emulated by the OS using the same value that is
			// returned by Environment.TickCount.
			// A return value of 0 indicates that the performance counter is not supported.
			frequency = 1000;
			Int32 r = Platform.QueryPerformanceFrequency( ref frequency);
			if(r != 0 && frequency != 1000)
			{
				// The performance counter is supported.
				isPerfCounterSupported = true;
			}
			else
			{
				// The performance counter is not supported. Use
				// Environment.TickCount instead.
				frequency = 1000;
			}
		}
		public long frequency;
		public long Frequency
		{
			get{ return frequency; } 
		}

		public long Value
		{
			get
			{
				long tick = 0;
				// If the performance counter is supported, use it, else
				// use the value returned by Environment.TickCount.
				if(isPerfCounterSupported)
				{
					Platform.QueryPerformanceCounter(ref tick);
					return tick;
				}
				else
				{
                    return Environment.TickCount;
				}
			}
		}
	}
	
}
