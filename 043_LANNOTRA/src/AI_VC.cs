/*
 * Opens the frmAI_VC dialog modally for the module in io, disposes it when it closes, and reports
 * any exception through EventCenter instead of letting it propagate.
 */
using System;

using System.Windows.Forms;

namespace LANNOTRA
{
    public class AI_VC : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmAI_VC AIForm = new frmAI_VC(io, ifOffline);
                if (AIForm.ShowDialog() == DialogResult.OK)
                {
                    AIForm.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }
                // A form shown with ShowDialog is not disposed when it closes, so it is disposed
                // explicitly here.
                AIForm.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, io.module.ID + "Load Form Failed");
            }
        }
    }

}
