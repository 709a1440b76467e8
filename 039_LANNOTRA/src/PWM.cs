/*
 * Shows a modal form built from the given io and offline flag, then disposes it; any exception is
 * reported through EventCenter instead of propagating.
 */
using System;

namespace LANNOTRA
{
    /// <summary>
    /// PWM插件。
    /// </summary>
    public class PWM : IPlugin
    {
        /// <summary>
        /// 执行PWM插件。
        /// </summary>
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frm88 f1 = new frm88(io, ifOffline);
                // An OK result triggers no further action.
                if (f1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                }
                f1.Dispose();
            }
            catch (Exception e)
            {
                // The event name is the module ID followed directly by "Load Form Failed", with no
                // separator.
                EventCenter.Raise(io.module.ID + "Load Form Failed", e.Message);
            }
        }
        
    }

}
