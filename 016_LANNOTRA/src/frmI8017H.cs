namespace LANNOTRA
{
	/// <summary>
	/// The form of an 8017H module in a backplane slot: its ID, slot and description from its module
	/// INI entry, and what the platform library reports for that slot.
	/// </summary>
	public class frmI8017H : frmSlotModule
	{
		public frmI8017H(CIO io) : base(io)
		{
		}
	}
}
