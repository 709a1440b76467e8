/*
 * Edits one shared description: the dialog opens with the last accepted text, and OK copies the
 * box's text back into the static field, where other forms read it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// Asks for the description written into a saved configuration file (frmRU reads Description).
    /// </summary>
	public class frmDes : System.Windows.Forms.Form
	{
		/// <summary>
		/// Static, so the value outlives each dialog instance and links this form to its reader;
		/// Cancel leaves it as it was.
		/// </summary>
		public static string Description = string.Empty;
		private TextBox txtDes;
		private Button btnOK;
		private Button btnCancel;

		public frmDes()
		{
			this.txtDes = new TextBox();
			this.btnOK = new Button();
			this.btnCancel = new Button();
			this.txtDes.Location = new Point(12, 12);
			this.txtDes.Name = "txtDes";
			this.txtDes.Size = new Size(300, 23);
			this.txtDes.Text = Description;
			this.btnOK.Location = new Point(156, 44);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new Size(75, 26);
			this.btnOK.Text = "OK";
			// With DialogResult set, a click closes the modal dialog after btnOK_Click has copied
			// the text, and ShowDialog returns OK.
			this.btnOK.DialogResult = DialogResult.OK;
			this.btnOK.Click += new EventHandler(this.btnOK_Click);
			this.btnCancel.Location = new Point(237, 44);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new Size(75, 26);
			this.btnCancel.Text = "Cancel";
			this.btnCancel.DialogResult = DialogResult.Cancel;
			// Enter triggers OK, including its Click handler, and Escape triggers Cancel.
			this.AcceptButton = this.btnOK;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new Size(324, 80);
			this.Controls.Add(this.txtDes);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnCancel);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmDes";
			this.Text = "Description";
		}

		private void btnOK_Click(object sender, EventArgs e)
		{
			Description = txtDes.Text;
		}
	}
}
