/*
 * Bundles one alarm setting: mode text, float limit and short channel.
 */
namespace LANNOTRA
{
	public struct AI_AlarmStruc
	{
		public string alarmMode;
    public float  alarmLimit;
		public short  alarmDOCh;
	}
}
