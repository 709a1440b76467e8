using System;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// The form of an 8172 module in a backplane slot: its ID, slot and description from its module
	/// INI entry, and what the platform library reports for that slot and its DI and DO state.
	/// </summary>
	public class frmFRNet : frmSlotModule
	{
		public frmFRNet(CIO io) : base(io)
		{
			AddRow("DI", String.Format("{0:X4}", Platform.i8KDI(gIO.slotLocate, gIO.module.diCh)));
			AddRow("DO", String.Format("{0:X4}", Platform.i8KReadDO(gIO.slotLocate)));
		}

		// A label and its value on a new row above the Exit button, which moves down with the form.
		private void AddRow(string name, string value)
		{
			int top = btnExit.Top - 8;
			Label lb = new Label();
			lb.Location = new System.Drawing.Point(12, top);
			lb.Name = "lb" + name;
			lb.Size = new System.Drawing.Size(110, 20);
			lb.Text = name;
			Label txt = new Label();
			txt.Location = new System.Drawing.Point(128, top);
			txt.Name = "txt" + name;
			txt.Size = new System.Drawing.Size(260, 20);
			txt.Text = value;
			this.Controls.Add(lb);
			this.Controls.Add(txt);
			btnExit.Top += 28;
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, this.ClientSize.Height + 28);
		}
	}
}
