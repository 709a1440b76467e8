/*
 * Opens the strain gauge form as a modal dialog, passing the IO object and offline flag, then
 * disposes it. Any exception is reported through EventCenter rather than rethrown.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    /// <summary>
    /// 静态应变实验
    /// </summary>
    public class StrainGauge : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frmStrain_Gauge fm = new frmStrain_Gauge(io, ifOffline);
                // The dialog result is not used, so Dispose runs the same way whether or not the
                // user confirmed.
                if (fm.ShowDialog() == DialogResult.OK)
                {
                }
                fm.Dispose();
            }
            catch (Exception eInfo)
            {
                // The event name is the module ID with a fixed suffix appended.
                EventCenter.Raise(io.module.ID + "Load Form Failed", eInfo.Message);
            }
        }
    }
}
