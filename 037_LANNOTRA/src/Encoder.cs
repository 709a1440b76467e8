/*
 * Shows a modal encoder dialog for the given I/O object and offline flag, and reports any failure
 * as an event tagged with the module ID.
 */
using System;
using System.Drawing.Drawing2D;
using System.Text;
using System.Windows.Forms;

// 硬體模組存取模組
using LANNOTRA;


namespace LANNOTRA
{
    public class Encoder : IPlugin
    {
        #region IPlugin 成員

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmEncoder dlg = new frmEncoder(io, ifOffline);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                }
                // Disposed after any result, because a form shown with ShowDialog is not disposed
                // when it closes.
                dlg.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }

        #endregion
    }
}
