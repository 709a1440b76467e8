/*
 * Shows the UI_Thermo dialog modally for the given io and offline flag, then disposes it; any
 * exception is passed to EventCenter.Raise, tagged with the module ID.
 */
using System;

using System.Windows.Forms;

namespace LANNOTRA
{
    public class Thermocouple : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                UI_Thermo form = new UI_Thermo(io, ifOffline);
                form.ShowDialog();
                form.Dispose();
            }
            catch (Exception ex)
            {
                EventCenter.Raise(ex.Message, io.module.ID + "Load Form Failed");
            }
        }
    }
}
