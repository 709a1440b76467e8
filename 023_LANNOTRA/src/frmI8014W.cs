namespace LANNOTRA
{
	/// <summary>
	/// The form of an 8014W module in a backplane slot: its ID, slot and description from its module
	/// INI entry, and what the platform library reports for that slot.
	/// </summary>
	public class frmI8014W : frmSlotModule
	{
		public frmI8014W(CIO io) : base(io)
		{
		}
	}
}
