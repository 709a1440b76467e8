using System;
using System.Collections;
using System.Windows.Forms;

namespace LANNOTRA
{
	public partial class frmRU
	{
        /// <summary>
        /// Applies the texts of the unit's language file (saved by SaveUILanguage) to the controls
        /// by name: the form's own controls and those one level down in the tab pages.
        /// </summary>
        private void LoadUILanguage()
        {
            string language = Utility.UseLanguage == string.Empty ? "English" : Utility.UseLanguage;
            Hashtable texts = Document.LoadUILanguage(gIO.module.ID, language);
            foreach (Control c in this.Controls)
            {
                if (texts.ContainsKey(c.Name) && !(c is TextBox)) c.Text = (string)texts[c.Name];
                if (!(c is TabControl)) continue;
                foreach (TabPage tp in ((TabControl)c).TabPages)
                {
                    if (texts.ContainsKey(tp.Name)) tp.Text = (string)texts[tp.Name];
                    foreach (Control cc in tp.Controls)
                        if (texts.ContainsKey(cc.Name) && !(cc is TextBox || cc is ComboBox || cc is ListBox)) cc.Text = (string)texts[cc.Name];
                }
            }
        }
	}
}
