/*
 * Shows the UI_AI17 dialog modally for io's module, passing the offline flag through, then
 * disposes it once it closes.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class AI17 : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                UI_AI17 dlg = new UI_AI17(io, ifOffline);
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    dlg.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                }

                dlg.Dispose();
            }
            catch (System.Exception err)
            {
                // Any exception from building or showing the dialog is reported with the module ID
                // instead of being rethrown.
                EventCenter.Raise(err.Message, io.module.ID + "Load Form Failed");
            }
        }
    }
}
