/*
 * Shows the auto-configuration dialog modally and disposes it after it closes, reporting any
 * failure through EventCenter under the module ID.
 */
namespace LANNOTRA
{
    using System;
    using System.Windows.Forms;

    public class Auto_Config : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                frm_AutoConfig configFrm = new frm_AutoConfig();
                if (configFrm.ShowDialog() == DialogResult.OK)
                {
                }
                configFrm.Dispose();
            }
            catch (Exception exception)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exception.Message);
            }
        }
    }
}
