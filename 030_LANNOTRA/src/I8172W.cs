/*
 * Opens a modal frmFRNet for the given CIO, retitles it with module ID and slot when it returns
 * OK, then disposes it.
 */
using System;
using System.Windows.Forms;


namespace LANNOTRA
{
    public class I8172W : IPlugin
    {
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                Console.WriteLine("Inside Execute(): " + DateTime.Now.ToString());

                frmFRNet fr = new frmFRNet(io);

                if (fr.ShowDialog() == DialogResult.OK)
                {
                    fr.Text = io.module.ID + "====Slot[" + io.slotLocate + "]";
                }

                fr.Dispose();
            }
            catch (Exception ex)
            {
                // Errors from building or showing the form are reported here rather than rethrown,
                // so Execute returns normally.
                EventCenter.Raise(io.module.ID + " Load Form Failed", ex.Message);
            }
        }
    }
}
