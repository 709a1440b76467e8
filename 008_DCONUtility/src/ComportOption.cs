/*
 * A dialog that loads the saved search options into its controls when it opens and writes them
 * back only when OK is pressed, while Cancel just closes it. Each baud rate check box sits at the
 * array index equal to its stored baud code, so slots 0 to 2 are null. The shared sOption object
 * is reloaded on open, and after saving on OK. The port list comes from the system, with the
 * backplane port tagged for display.
 */
using System;
using System.Windows.Forms;
using System.IO.Ports;

namespace DCON_Utility
{
    public partial class ComportOption : Form
    {
        public ComportOption()
        {
            InitializeComponent();
        }

        private void ComportOption_Load(object sender,EventArgs e)
        {
            LANNOTRA.Document.LoadSearchOption();
            // Indexing by code lets a stored code pick its box directly, for example code 6 gives
            // baud6.
            CheckBox[] baudRate = {null,null,null,baud3,baud4,baud5,baud6,baud7,baud8,baud9,baud10};
            int i = 0;
            string sBackplanePort = string.Empty;
            // Any platform above zero drops the fifth tab, the RTS page, so rts0 can't be reached
            // there.
            if (LANNOTRA.Utility.OSPlatform > 0)
            {
                tabOption.TabPages.RemoveAt(4);
            }

            // Platform 1 tags COM0 and platforms 2 and 3 tag COM1; for any other platform no port
            // matches the empty name, so none is tagged.
            switch (LANNOTRA.Utility.OSPlatform)
            {
                case 1:
                    sBackplanePort = "COM0";
                    break;
                case 2:
                case 3:
                    sBackplanePort = "COM1";
                    break;
                default:
                    sBackplanePort = string.Empty;
                    break;
            }

            // A stored portNumber of 3 gives "COM3", which is compared with the raw system name
            // before any tag is added.
            string sPort = "COM" + LANNOTRA.Utility.sOption.portNumber.ToString();
            foreach (string port in LANNOTRA.IOAPI.GetPortNames())
            {
                if (port!=string.Empty && port==sBackplanePort)
                {
                    cboComport.Items.Add(port + "[Backplane]");
                }
                else
                {
                    cboComport.Items.Add(port);
                }
                if (port == sPort)
                {
                    cboComport.SelectedIndex = i;
                }
                i += 1;
            }
            // When the stored port isn't listed, the first port is selected.
            if (cboComport.SelectedIndex == -1 && cboComport.Items.Count > 0)
            {
                cboComport.SelectedIndex = 0;
            }

            // This clears the designer's default checks on baud6 and baud10, so only the stored
            // codes end up checked.
            for (int j = 3; j <= 10; j++)
            {
                baudRate[j].Checked = false;
            }
            i = 0;
            while (i < LANNOTRA.Utility.sOption.baudrate.Count)
            {
                int key = System.Convert.ToInt32(LANNOTRA.Utility.sOption.baudrate[i]);
                // Codes below 3 have no box and are skipped.
                if (key >= 3)
                {
                    baudRate[key].Checked = true;
                }
                i += 1;
            }
            check0.Checked = LANNOTRA.Utility.sOption.noChecksum;
            check1.Checked = LANNOTRA.Utility.sOption.needChecksum;
            dcon.Checked = LANNOTRA.Utility.sOption.useDCON;
            rtu.Checked = LANNOTRA.Utility.sOption.useRTU;
            ascii.Checked = LANNOTRA.Utility.sOption.useASCII;
            n81.Checked = LANNOTRA.Utility.sOption.useN81;
            n82.Checked = LANNOTRA.Utility.sOption.useN82;
            e81.Checked = LANNOTRA.Utility.sOption.useEven;
            o81.Checked = LANNOTRA.Utility.sOption.useOdd;
            rts0.Checked = LANNOTRA.Utility.sOption.needRTSToggle;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CheckBox[] baudRate = { null, null, null, baud3, baud4, baud5, baud6, baud7, baud8, baud9, baud10 };
            string sPort = cboComport.SelectedIndex < 0 ? "COM" + LANNOTRA.Utility.sOption.portNumber : (string)(cboComport.Items[cboComport.SelectedIndex]);
            short nPort = -1;
            if (sPort.IndexOf("[Backplane]") >= 0)
            {
                // "COM0[Backplane]" yields "0", because taking one character after "COM" leaves
                // out the tag.
                nPort = System.Convert.ToInt16(sPort.Substring(3, 1));
            }
            else
            {
                // "COM12" yields 12.
                nPort = System.Convert.ToInt16(sPort.Substring(3));
            }

            LANNOTRA.Utility.sOption.portNumber = nPort;
            LANNOTRA.Utility.sOption.baudrate.Clear();
            // Codes are added from highest to lowest, so checking 115200 and 9600 stores [10, 6].
            for (int i = 10; i >= 3; i += -1)
            {
                if (baudRate[i].Checked)
                {
                    LANNOTRA.Utility.sOption.baudrate.Add(Convert.ToInt16(i));
                }
            }
            
            LANNOTRA.Utility.sOption.noChecksum = check0.Checked;
            LANNOTRA.Utility.sOption.needChecksum = check1.Checked;
            LANNOTRA.Utility.sOption.useDCON = dcon.Checked;
            LANNOTRA.Utility.sOption.useRTU = rtu.Checked;
            LANNOTRA.Utility.sOption.useASCII = ascii.Checked;
            LANNOTRA.Utility.sOption.useN81 = n81.Checked;
            LANNOTRA.Utility.sOption.useN82 = n82.Checked;
            LANNOTRA.Utility.sOption.useEven = e81.Checked;
            LANNOTRA.Utility.sOption.useOdd = o81.Checked;
            LANNOTRA.Utility.sOption.needRTSToggle = rts0.Checked;
            // Reloading right after saving sets sOption from the stored copy.
            LANNOTRA.Document.SaveSearchOption();
            LANNOTRA.Document.LoadSearchOption();
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
