/*
 * Shows a slot module's details. The constructor keeps the CIO and builds the labels, then fills
 * them from the module's ID, slot and description and from the text Platform.ChangeToSlot returns
 * for that slot. Loading the form raises EventCenter.ActivatedEvent with the ID, and Exit, the
 * accept button, closes the form with OK.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
	/// <summary>
	/// The form of an 8K module in a backplane slot (8017H, 8084W, 8014W): its ID, slot and description from its module
	/// INI entry, and what the platform library reports for that slot.
	/// </summary>
	public class frmSlotModule : Form
	{
		protected CIO gIO;
		private System.Windows.Forms.Label lbID;
		private System.Windows.Forms.Label txtID;
		private System.Windows.Forms.Label lbSlot;
		private System.Windows.Forms.Label txtSlot;
		private System.Windows.Forms.Label lbDescr;
		private System.Windows.Forms.Label txtDescr;
		private System.Windows.Forms.Label lbModule;
		private System.Windows.Forms.Label txtModule;
		protected System.Windows.Forms.Button btnExit;

		public frmSlotModule(CIO io)
		{
			gIO = io;
			InitializeComponent();

			this.Text = gIO.module.ID + "====Slot[" + gIO.slotLocate + "]";
			txtID.Text = gIO.module.ID;
			txtSlot.Text = gIO.slotLocate.ToString();
			txtDescr.Text = gIO.module.ioDescr;
			// ApplyAutoConfig makes this same call before it addresses a slot.
			txtModule.Text = Platform.ChangeToSlot((byte)gIO.slotLocate);
		}

		private void frmSlotModule_Load(object sender, EventArgs e)
		{
			EventCenter.ActivatedEvent(gIO.module.ID);
		}

		private void InitializeComponent()
		{
			this.lbID = new System.Windows.Forms.Label();
			this.txtID = new System.Windows.Forms.Label();
			this.lbSlot = new System.Windows.Forms.Label();
			this.txtSlot = new System.Windows.Forms.Label();
			this.lbDescr = new System.Windows.Forms.Label();
			this.txtDescr = new System.Windows.Forms.Label();
			this.lbModule = new System.Windows.Forms.Label();
			this.txtModule = new System.Windows.Forms.Label();
			this.btnExit = new System.Windows.Forms.Button();
			this.SuspendLayout();
			//
			// lbID
			//
			this.lbID.Location = new System.Drawing.Point(12, 12);
			this.lbID.Name = "lbID";
			this.lbID.Size = new System.Drawing.Size(110, 20);
			this.lbID.Text = "ID";
			//
			// txtID
			//
			this.txtID.Location = new System.Drawing.Point(128, 12);
			this.txtID.Name = "txtID";
			this.txtID.Size = new System.Drawing.Size(260, 20);
			//
			// lbSlot
			//
			this.lbSlot.Location = new System.Drawing.Point(12, 40);
			this.lbSlot.Name = "lbSlot";
			this.lbSlot.Size = new System.Drawing.Size(110, 20);
			this.lbSlot.Text = "Slot";
			//
			// txtSlot
			//
			this.txtSlot.Location = new System.Drawing.Point(128, 40);
			this.txtSlot.Name = "txtSlot";
			this.txtSlot.Size = new System.Drawing.Size(260, 20);
			//
			// lbDescr
			//
			this.lbDescr.Location = new System.Drawing.Point(12, 68);
			this.lbDescr.Name = "lbDescr";
			this.lbDescr.Size = new System.Drawing.Size(110, 20);
			this.lbDescr.Text = "Description";
			//
			// txtDescr
			//
			this.txtDescr.Location = new System.Drawing.Point(128, 68);
			this.txtDescr.Name = "txtDescr";
			this.txtDescr.Size = new System.Drawing.Size(260, 20);
			//
			// lbModule
			//
			this.lbModule.Location = new System.Drawing.Point(12, 96);
			this.lbModule.Name = "lbModule";
			this.lbModule.Size = new System.Drawing.Size(110, 20);
			this.lbModule.Text = "Module in slot";
			//
			// txtModule
			//
			this.txtModule.Location = new System.Drawing.Point(128, 96);
			this.txtModule.Name = "txtModule";
			this.txtModule.Size = new System.Drawing.Size(260, 20);
			//
			// btnExit
			//
			this.btnExit.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnExit.Location = new System.Drawing.Point(308, 132);
			this.btnExit.Name = "btnExit";
			this.btnExit.Size = new System.Drawing.Size(80, 26);
			this.btnExit.Text = "Exit";
			//
			// frmSlotModule
			//
			this.AcceptButton = this.btnExit;
			this.ClientSize = new System.Drawing.Size(400, 170);
			this.Controls.Add(this.lbID);
			this.Controls.Add(this.txtID);
			this.Controls.Add(this.lbSlot);
			this.Controls.Add(this.txtSlot);
			this.Controls.Add(this.lbDescr);
			this.Controls.Add(this.txtDescr);
			this.Controls.Add(this.lbModule);
			this.Controls.Add(this.txtModule);
			this.Controls.Add(this.btnExit);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "frmSlotModule";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Load += new System.EventHandler(this.frmSlotModule_Load);
			this.ResumeLayout(false);
		}
	}
}
