/*
 * Shows the logging form modally and disposes of it afterwards; the dialog result is ignored, and
 * any failure is raised as an event.
 */
using System;
using System.Windows.Forms;

namespace LANNOTRA
{
    public class Logger : IPlugin
    {

        #region IPlugin 成员

        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frm_Logger fr = new frm_Logger();
                if (fr.ShowDialog() == DialogResult.OK)
                {
                }
                fr.Dispose();
            }
            catch (Exception ee)
            {
                // The event name is the module ID with the failure text appended directly, with no
                // separator between them.
                EventCenter.Raise(io.module.ID + "Load Form Failed", ee.Message);

            }
        }

        #endregion
    }

}
