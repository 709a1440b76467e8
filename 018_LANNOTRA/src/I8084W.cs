/*
 * Shows a modal frmI8084W form for the given CIO and then disposes of it.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class I8084W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI8084W dlg = new frmI8084W(io);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }
                dlg.Dispose();
            }
            catch (Exception e)
            {
                // Errors while building or showing the form are reported under the module ID and
                // do not reach the caller.
                EventCenter.Raise(io.module.ID + " Load Form Failed", e.Message);
            }
        }
    }
}
