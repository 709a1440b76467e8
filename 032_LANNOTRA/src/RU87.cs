/*
 * Runs the RU plug-in: shows frmRU modally for the module, then disposes it, and reports any
 * exception through EventCenter.
 */
using System;

using System.Windows.Forms;

namespace LANNOTRA
{
    public class RU87 : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                // The offline flag goes straight to the form.
                frmRU RUForm = new frmRU(io, ifOffline);
                RUForm.ShowDialog();
                RUForm.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, io.module.ID + "Load Form Failed");
            }
        }
    }

}
