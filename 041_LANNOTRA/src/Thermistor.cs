using System;
using System.Drawing.Imaging;
using System.Windows.Forms;

// Use the LANNOTRA.IOModule library.




namespace LANNOTRA
{
    #region Plugin Interface

    /// <summary>
    /// Plugin entry. 
    /// </summary>
    public class Thermistor : IPlugin
    {
        /// <summary>
        /// Plugin entry. 
        /// </summary>
        /// <param name="io">CIO instance which is I/O kernel.</param>
        /// <param name="ifOffline">
        /// true: the I/O module is offline.
        /// false: the I/O module is online.
        /// </param>
        public void Execute(CIO io, bool ifOffline)
        {
            try
            {
                using (UI_Thermistor frm = new UI_Thermistor(io, ifOffline))
                {
                    if (frm.ShowDialog() == DialogResult.OK)
                    {
                        //Show Module ID and Firmware Version on Title Bar.
                        frm.Text = io.module.ID + "====[" + io.module.Firmware + "]";
                    }
                }
            }
            catch (Exception exp)
            {
                EventCenter.Raise(io.module.ID + "Load Form Failed", exp.Message);
            }
        }
    }
    #endregion
}
