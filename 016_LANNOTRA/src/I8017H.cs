/*
 * Shows a modal frmI8017H dialog for the given CIO entry when the plugin runs, and reports any
 * failure to create or show the form through EventCenter instead of throwing.
 */
using System;

namespace LANNOTRA
{
    public class I8017H : IPlugin
    {
        #region IPlugin 成员

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI8017H f8017H = new frmI8017H(io);
                if (f8017H.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    f8017H.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                f8017H.Dispose();
            }
            catch (Exception err)
            {
                // The event title is prefixed with the module ID so the failing module can be
                // identified.
                EventCenter.Raise(io.module.ID + " Load Form Failed", err.Message);
            }
        }

        #endregion
    }
}
