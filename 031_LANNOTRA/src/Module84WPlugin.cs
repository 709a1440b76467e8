/*
 * Shows a modal ModuleForm built from the given io and offline flag, disposes it once closed, and
 * reports any failure through EventCenter.
 */
using System;
namespace LANNOTRA
{
    public class Module84WPlugin : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                ModuleForm UIForm = new ModuleForm(io, ifOffline);
                if (UIForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    
                }
                UIForm.Dispose();
            }
            catch (Exception ex)
            {
                // The event name is the module ID followed directly by "Load Form Failed", with no
                // separator.
                EventCenter.Raise((io.module.ID + "Load Form Failed"), ex.Message);
            }
        }
    }
}
