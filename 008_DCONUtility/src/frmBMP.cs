/*
 * Splash form that fills its borderless window with a stretched picture and closes itself as soon
 * as it loses activation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using LANNOTRA;

namespace DCON_Utility
{
    public partial class frmBMP : Form
    {
        private Image theImage;

        public frmBMP()
        {
            InitializeComponent();
        }

        private void frmBMP_Load(object sender, EventArgs e)
        {
        }

        private void Startup_Deactivate(object sender, EventArgs e)
        {
            this.Close();
        }


    }
}
