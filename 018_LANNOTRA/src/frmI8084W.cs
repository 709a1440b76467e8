namespace LANNOTRA
{
	/// <summary>
	/// The form of an 8084W module in a backplane slot: its ID, slot and description from its module
	/// INI entry, and what the platform library reports for that slot.
	/// </summary>
	public class frmI8084W : frmSlotModule
	{
		public frmI8084W(CIO io) : base(io)
		{
		}
	}
}
