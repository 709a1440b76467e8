/*
 * Plugin entry point that opens a modal form for the given I/O slot and reports failures through
 * EventCenter.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;


namespace LANNOTRA
{
    public class I8014W : IPlugin
    {

        #region Public Methods

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmI8014W frm = new frmI8014W(io);
                if (frm.ShowDialog() == DialogResult.OK)
                {
                    frm.Text = io.module.ID + "" + "====Slot[" + io.slotLocate + "]";
                }
                frm.Dispose();
            }
            catch (Exception e2)
            {
                // Exceptions from building or showing the form are reported under the module ID
                // rather than passed to the caller.
                EventCenter.Raise(io.module.ID + " Load Form Failed", e2.Message);
            }
        }

        #endregion

    }
}
