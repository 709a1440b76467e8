/*
 * Plugin entry point that shows the GPS module window as a modal dialog, disposes it once the
 * dialog closes, and reports any failure to create or show it through EventCenter.
 */
using System;
using System.Windows.Forms;
using LANNOTRA;

namespace LANNOTRA 
{
    public class GPS : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmGPS formGps = new frmGPS(io, ifOffline);

                if (formGps.ShowDialog() == DialogResult.OK)
                {
                }

                formGps.Dispose();
            }
            catch (Exception ex)
            {
                // The module ID and the text are joined with no separator, so the raised title
                // reads as the ID followed directly by "Load Form Failed".
                EventCenter.Raise(io.module.ID + "Load Form Failed", ex.Message);
            }
        }
    }
}
