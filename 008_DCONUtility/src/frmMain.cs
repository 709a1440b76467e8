/*
 * Main window that searches a serial port or the controller backplane for I/O modules and lists
 * each one found. The search runs in Utility and reports back through EventCenter events handled
 * here: progress events update the status bar and progress bar, and each found module adds a list
 * row and appends its CIO to IOList, so row i and IOList[i] describe the same module. Selecting or
 * activating a row loads that module's settings screen from its DLL. The activated flag decides
 * whether error message boxes appear, and searchFlag makes search events be ignored once a search
 * is stopped.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Reflection;

using LANNOTRA;

namespace DCON_Utility
{
    public partial class frmMain : Form
    {
        /// <summary>
        /// Found modules in the order they were reported; entry i belongs to list row i, which the
        /// selection handlers and OnUpdateAddress rely on. It is cleared together with the list at
        /// the start of every search.
        /// </summary>
        private ArrayList IOList = new ArrayList();
        /// <summary>
        /// Row index of the last selected module; OnUpdateAddress writes the new address into this
        /// entry. It is static, so every instance of the form shares it.
        /// </summary>
        private static int configIndex = 0;
        /// <summary>
        /// Window title, built in the constructor and applied on Load.
        /// </summary>
        private static string VerStr = string.Empty;
        /// <summary>
        /// Cursor captured when the form is built; it is restored after a module load fails and
        /// when a child form reports activation.
        /// </summary>
        private Cursor current = Cursor.Current;

        public frmMain()
        {
            System.Reflection.Assembly myAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Reflection.AssemblyName myAssemblyName = myAssembly.GetName();

            string strAssemblyVersion = myAssemblyName.Version.ToString();

            InitializeComponent();

            // Utility is initialised before the version string reads the platform name and before
            // any EventCenter handler is attached.
            Utility.Init();
            VerStr = "DCON Utility " + Var.platformString[Platform.GetPlatForm()] + " Version " + strAssemblyVersion;

            // These subscriptions route search progress, found modules, address changes, errors
            // and child-form activation back into this form.
            EventCenter.SearchingEvent += new EventCenter.SearchingProgressHandler(OnSearchChagneEvent);
            EventCenter.FindIOEvent += new EventCenter.IOFoundEventHandler(OnSearchEvent);
            EventCenter.updateAddressEvent += new EventCenter.ChangeAddressHandler(OnUpdateAddress);
            EventCenter.ExceptionEvent += new EventCenter.ExceptionHandler(OnExceptionMessage);
            EventCenter.FormActivatedEvent += new EventCenter.FormActivatedHandler(OnFormActivated);
        }

        #region EventCenter service

        /// <summary>
        /// Errors appear only while activated is true; while a child tool is open the flag is false
        /// and the message is dropped. The first argument (the exception message in the Raise calls
        /// in this form) becomes the box text, and the second becomes its caption.
        /// </summary>
        private void OnExceptionMessage(string exceptionSource, string msg)
        {
            if (this.activated)
            {
                MessageBox.Show(exceptionSource, msg);
            }
        }

        /// <summary>
        /// Runs when a child form reports activation. It turns error boxes back on, reloads or
        /// saves the search options, and restores the cursor and status text that a module load
        /// replaced.
        /// </summary>
        private void OnFormActivated(string id)
        {
            this.frmMain_Activated(this, EventArgs.Empty);
            Cursor.Current = this.current;
            statusBar.Text = "";
            Application.DoEvents();
        }

        /// <summary>
        /// Applies an address changed on a module's settings screen to the entry at configIndex,
        /// which is the last selected row, and rewrites that row's Address cell with two-digit hex;
        /// for example aa = 10 gives "10[0Ah]".
        /// </summary>
        private void OnUpdateAddress(byte aa)
        {
            LANNOTRA.CIO io = (CIO)IOList[configIndex];
            io.netAddress = aa;
            lstV.Items[configIndex].SubItems[1].Text = aa.ToString() + string.Format("[{0:X2}h]", aa); ;
        }

        /// <summary>
        /// EventCenter service
        /// </summary>
        /// <param name="io"></param>
        private void OnSearchChagneEvent(LANNOTRA.CIO io)
        {
            // Progress reported after StopSearch is ignored.
            if (this.searchFlag == false)
                return;

            // Chooses the parity label from the search options. The first flag that is set wins
            // (useN81 → 0, useN82 → 1, useEven → 2, useOdd → 3), and with no flag set the index
            // stays 0.
            int index = 0;
            if (Utility.sOption.useN81)
            {
                index = 0;
            }
            else if (Utility.sOption.useN82)
            {
                index = 1;
            }
            else if (Utility.sOption.useEven)
            {
                index = 2;
            }
            else if (Utility.sOption.useOdd)
            {
                index = 3;
            }
            string statusStr = "COM:" + Utility.sOption.portNumber.ToString() + "[" + Var.parityS[index] + "]";

            // A slotLocate of 0 or more marks a backplane module. Progress is then counted against
            // the slots up to the last one (slot count + 1, as the search runs to slot count on a
            // platform that numbers slots from 1) with value slot+1, so slot 3 of 8 fills 4 of 9.
            if (io.slotLocate >= 0)
            {
                this.pBar.Maximum = Platform.GetSlotCount() + 1;
                statusStr += " || Slot:" + io.slotLocate.ToString() + string.Format("[{0:X2}h]",io.slotLocate);
                this.pBar.Value = io.slotLocate+1;
            }
            else
            {
                // For a serial search the value is address+1 out of endAddress+1, so address 0
                // already shows one step and endAddress fills the bar; for example, endAddress 255
                // gives a Maximum of 256.
                this.pBar.Maximum = Utility.sOption.endAddress +1; 
                this.pBar.Value = io.netAddress+1;
                statusStr += " || Address:" + io.netAddress.ToString() + string.Format("[{0:X2}h]", io.netAddress);
            }

            statusStr += " || Baud Rate:" + Var.BaudRateSelection[io.useBaudrate].ToString();
            statusStr += " || Checksum:" + Var.checksumStr[io.useChecksum];

            this.statusBar.Text = statusStr;
            Application.DoEvents();
        }

        /// <summary>
        /// EventCenter service
        /// </summary>
        /// <param name="io"></param>
        private void OnSearchEvent(LANNOTRA.CIO io)
        {
            if (this.searchFlag == false)
                return;
            // The index the new row will have, taken before the row is added, so the sub-items
            // below go onto that row.
            int i = this.lstV.Items.Count;

            ListViewItem newItem = new ListViewItem();
            newItem.Text = io.module.ID;
            this.lstV.Items.Add(newItem);

            ListViewItem.ListViewSubItem subItem = new ListViewItem.ListViewSubItem();
            // A slotLocate of -1 marks a module found on the serial port; any other value is shown
            // as a slot number.
            if (io.slotLocate != -1)
            {
                subItem.Text = string.Format("Slot{0}",io.slotLocate);
            }
            else
            {
                subItem.Text = string.Format("{0}[{1:X}h]", io.netAddress,io.netAddress);
            }
            this.lstV.Items[i].SubItems.Add(subItem);

            // Modules with moduleType 0, for which the selection handlers never open the UART, get
            // dashes for baud rate, checksum and format. Other modules show their own settings,
            // with the baud and checksum indices mapped through the Var tables.
            if (io.module.moduleType == 0)
            {
                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = "-";
                this.lstV.Items[i].SubItems.Add(subItem);

                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = subItem.Text = "-";
                this.lstV.Items[i].SubItems.Add(subItem);

                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = subItem.Text = "-";
                this.lstV.Items[i].SubItems.Add(subItem);
            }
            else
            {
                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text =Var.BaudRateSelection[io.useBaudrate].ToString(); 
                this.lstV.Items[i].SubItems.Add(subItem);

                subItem = new ListViewItem.ListViewSubItem();
                subItem.Text = Var.checksumStr[io.useChecksum];     
                this.lstV.Items[i].SubItems.Add(subItem);

                subItem = new ListViewItem.ListViewSubItem();
                // Builds the Format cell. Parity 0 takes parityS[0] with one stop bit and
                // parityS[1] otherwise. Parity 1 takes index 3 and parity 2 takes index 2, the
                // same indices the status line uses for useOdd and useEven.
                if (io.useParity == 0)
                {
                    if (io.useStopBit == 1)
                    {
                        subItem.Text = Var.parityS[0];
                        this.lstV.Items[i].SubItems.Add(subItem);
                    }
                    else
                    {
                        subItem.Text = Var.parityS[1];                       
                        this.lstV.Items[i].SubItems.Add(subItem);
                    }
                }
                else if (io.useParity == 1)
                {
                    subItem.Text = Var.parityS[3];
                    this.lstV.Items[i].SubItems.Add(subItem);
                }
                else if (io.useParity == 2)
                {
                    subItem.Text = Var.parityS[2];
                    this.lstV.Items[i].SubItems.Add(subItem);
                }
            }

            // The Status column is always left empty.
            subItem = new ListViewItem.ListViewSubItem();
            subItem.Text = "";
            this.lstV.Items[i].SubItems.Add(subItem);


            subItem = new ListViewItem.ListViewSubItem();
            // IDs that begin with 80 or 81 are tagged [8KIO]; all others are tagged with the
            // protocol label for useProtocol (Modbus ASCII, useProtocol 3, is protocolStr[2]).
            if (io.module.ID.Substring(0, 2) == "80" || io.module.ID.Substring(0, 2) == "81")
            {
                subItem.Text = "[8KIO]" + io.module.ioDescr;
            }
            else
            {
                subItem.Text = "[" + Var.protocolStr[io.useProtocol == 3 ? 2 : io.useProtocol] + "]" + io.module.ioDescr;
            }
 
            
            this.lstV.Items[i].SubItems.Add(subItem);

            // The CIO is appended only after its row exists, which keeps the row and IOList
            // indices in step.
            IOList.Add(io);
            // Lets the new row paint while the search keeps running.
            Application.DoEvents();
        }

        #endregion

        #region Form1 functions

        /// <summary>
        /// activated is false while the Logger DLL's UI is loaded, and it is set back to true
        /// afterwards whether or not the load threw.
        /// </summary>
        private void showLogger()
        {
            this.activated = false;
            try
            {
                Utility.LoadDLL(Platform.GetAppPath() + @"\system\ioLib\Logger.dll", "LANNOTRA", "Logger");
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Can not load Logger.dll");
            }
            this.activated = true;
        }

        /// <summary>
        /// The COM options dialog is modal and disposed once it closes; activated is left unchanged
        /// here.
        /// </summary>
        private void showCOMOption()
        {
            try
            {
                ComportOption f = new ComportOption();
                f.ShowDialog();
                f.Dispose();
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Open Comport search option form exception");
            }
        }


        /// <summary>
        /// The command terminal is shown modally with error boxes turned off, and they are turned
        /// back on when it closes.
        /// </summary>
        private void showTool()
        {
            this.activated = false;
            frmTerminal f = new frmTerminal();
            f.ShowDialog();
            f.Dispose();
            this.activated = true;
        }

        /// <summary>
        /// show dll version 
        /// </summary>
        private void showAbout()
        {
            string verInfo = string.Empty;

            verInfo += "PlatForm.dll Version :\t" + Platform.GetVersion() + "\n";
            verInfo += "IOModule.dll Version :\t" + LANNOTRA.IOModule.GetVersion() + "\n";
            verInfo += "CommIO.dll Version :\t" + LANNOTRA.IOAPI.GetVersion() + "\n";
            verInfo += "Utility.dll Version :\t" + Utility.GetVersion();
            MessageBox.Show(verInfo, "Related DLL Version");
        }

        /// <summary>
        /// Loads the configuration UI from its DLL using the same pattern as showLogger: error
        /// boxes are off during the load and back on afterwards.
        /// </summary>
        private void ShowAutoConfig()
        {
            this.activated = false;
            try
            {
                Utility.LoadDLL(Platform.GetAppPath() + @"\system\ioLib\UI_AutoConfig.dll", "LANNOTRA", "Auto_Config");
            }
            catch (Exception e)
            {
                EventCenter.Raise(e.Message, "Can not load UI_AutoConfig.dll");
            }
            this.activated = true;
        }
        #endregion

        #region ToolBar control
        /// <summary>
        /// Every button first stops any running search, which also closes the port. The switch then
        /// uses the button's ImageIndex, which the designer sets to 0–6 in toolbar order.
        /// </summary>
        private void searchBar_ButtonClick(object sender, System.Windows.Forms.ToolBarButtonClickEventArgs e)
        {
            this.StopSearch();
            switch (e.Button.ImageIndex)
            {
                case (0)://ComPortOption button clicked
                    this.showCOMOption();
                    break;

                case (1)://start search button clicked
                    this.StartSearch();
                    break;

                case (2)://stop search button clicked
                    this.StopSearch();
                    break;

                case (3)://Test tool
                    this.showTool();
                    break;

                case (4)://load io configuration 
                    this.ShowAutoConfig();
                    break;

                case (5)://Logger
                    this.showLogger();
                    break;

                case (6)://about
                    this.showAbout();
                    break;


                default:
                    break;
            }
        }
        #endregion

        #region Search  function control

        /// <summary>
        /// Resets progress, turns off searchFlag so that later search events are ignored, and
        /// closes the port remembered in port.
        /// </summary>
        private void StopSearch()
        {
            pBar.Value = 0;
            this.searchFlag = false;
            Utility.CloseCom(port);
        }
        
        /// <summary>
        /// The port number that means "backplane" depends on OSPlatform: 0 on platform 1, 1 on
        /// platforms 2 and 3, and no backplane option on any other platform. A backplane search
        /// clears the results and does not read the address boxes. A serial search stores and saves
        /// the start and end boxes, remembers the port, clears the results, then opens the port and
        /// searches.
        /// </summary>
        private void StartSearch()
        {
            this.searchFlag = true;

            if (Utility.OSPlatform == 1) //CE platform
            {
                if (Utility.sOption.portNumber == 0) //search backplane
                {
                    IOList.Clear();
                    ClearLstV();
                    Utility.SearchBackPlane();
                    return;
                }
                else//search COM port
                {
                    // Both boxes must hold integers within the Int16 range, because
                    // Convert.ToInt16 throws otherwise.
                    Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                    Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                    Document.SaveSearchOption();

                    // Recorded so that StopSearch and the selection handlers close the same port
                    // that was opened here.
                    port = Utility.sOption.portNumber;
                    IOList.Clear();
                    ClearLstV();
                    Utility.OpenCom(port);
                    Utility.SearchComport();
                    return;
                }

            }
            else if (Utility.OSPlatform == 2) //XP 
            {

                if (Utility.sOption.portNumber == 1) //search backplane
                {
                    IOList.Clear();
                    ClearLstV();
                    Utility.SearchBackPlane();
                    return;
                }
                else//search COM port
                {
                    Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                    Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                    Document.SaveSearchOption();

                    port = Utility.sOption.portNumber;
                    IOList.Clear();
                    ClearLstV();
                    Utility.OpenCom(port);
                    Utility.SearchComport();
                    return;
                }
            }
            else if (Utility.OSPlatform == 3) // Linux
            {

                if (Utility.sOption.portNumber == 1) //search backplane
                {
                    IOList.Clear();
                    ClearLstV();
                    Utility.SearchBackPlane();
                    return;
                }
                else//search COM port
                {
                    Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                    Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                    Document.SaveSearchOption();

                    port = Utility.sOption.portNumber;
                    IOList.Clear();
                    ClearLstV();
                    Utility.OpenCom(port);
                    Utility.SearchComport();
                    return;
                }
             }
            else //  others  
            {
                Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                Document.SaveSearchOption();

                port = Utility.sOption.portNumber;
                IOList.Clear();
                ClearLstV();
                Utility.OpenCom(port);
                Utility.SearchComport();
                return;
            }
        }

        private void ClearLstV()
        {
            lstV.Items.Clear();
        }


        /// <summary>
        /// Closes the search port, records the row in configIndex for OnUpdateAddress, and loads
        /// the module's settings screen. If moduleType is not 0, the UART is first opened with the
        /// module's own baud, data bits, parity and stop bits. A backplane module then switches to
        /// its slot. LoadIO runs the module's DLL from ioLib, and the UART is closed once it
        /// returns.
        /// </summary>
        private void lstV_SelectedIndexChanged(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;
            ListView.SelectedIndexCollection indices = list.SelectedIndices;
            // This also fires when the selection is cleared, and an empty selection does nothing.
            if (indices.Count == 0)
                return;

            pBar.Value = 0;
            Utility.CloseCom(port);

            int index = indices[0];
            configIndex = index;

            // Guards against rows that have no matching IOList entry.
            if (index < 0 || index >= IOList.Count)
                return;

            CIO io = (CIO)IOList[index];
            statusBar.Text = "Wait for loading " + io.module.ID + " ...."; 
            // The wait cursor stays until a child form reports activation or the catch block
            // restores it.
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Show();
            Application.DoEvents();

            try
            {
                if (io.module.moduleType != 0)
                    IOAPI.uart_Open(io.usePort, Var.BaudRateSelection[io.useBaudrate], (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                if (io.slotLocate >= 0)
                    Platform.ChangeToSlot((byte)io.slotLocate);

                Utility.LoadIO(Platform.GetAppPath() + @"\system\ioLib\" + io.module.moduleDLL + ".dll", io, false);
                IOAPI.uart_Close(io.usePort);
            }
            catch (Exception e1)
            {
                Cursor.Current = current;
                Utility.CloseCom(port);
                if (io.module.moduleType != 0)
                    IOAPI.uart_Close(io.usePort);
                EventCenter.Raise(e1.Message, "Load " + io.module.ID + " UI Failed ");
            }
        }

        
        /// <summary>
        /// Runs the same load sequence as the selection handler, but does not change configIndex.
        /// </summary>
        private void lstV_ItemActivate(object sender, EventArgs e)
        {
            ListView list = (ListView)sender;
            ListView.SelectedIndexCollection indices = list.SelectedIndices;
            if (indices.Count == 0)
                return;

            Utility.CloseCom(port);
            
            pBar.Value = 0;
            int index = indices[0];
            if (index < 0 || index >= IOList.Count)
                return;

            CIO io = (CIO)IOList[index];
            try
            {
                statusBar.Text = "Wait for loading " + io.module.ID + " ....";
                Cursor.Current = Cursors.WaitCursor;
                Cursor.Show();
                Application.DoEvents();

                if (io.module.moduleType != 0)
                    IOAPI.uart_Open(io.usePort, Var.BaudRateSelection[io.useBaudrate], (byte)io.useDataBit, (byte)io.useParity, (byte)io.useStopBit);
                if (io.slotLocate >= 0)
                    Platform.ChangeToSlot((byte)io.slotLocate);

                Utility.LoadIO(Platform.GetAppPath() + @"\system\ioLib\" + io.module.moduleDLL + ".dll", io, false);
                IOAPI.uart_Close(io.usePort);
            }
            catch (Exception e1)
            {
                Cursor.Current = current;
                Utility.CloseCom(port);
                if (io.module.moduleType != 0)
                    IOAPI.uart_Close(io.usePort);
                EventCenter.Raise(e1.Message, "Load " + io.module.ID + " UI Failed ");
            }
        }

        #endregion
        
        #region Form1 Events
        /// <summary>
        /// Sets the title and loads the search options; any failure is reported through EventCenter
        /// instead of being thrown.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            try
            {
                this.Text = VerStr;
                this.ShowSearchOption();
                this.pBar.Value = 0;
            }
            catch (Exception e1)
            {
                EventCenter.Raise(e1.Message, "Utility load search options");
            }
        }

        /// <summary>
        /// For a backplane search, fills the boxes with the slot range: 0 to slotCount on platform
        /// 1, and 1 to slotCount+1 on platforms 2 and 3, so 8 slots give 0–8 or 1–9. For a serial
        /// search, it reads the boxes into sOption, saves them, and sets port. It runs on load, on
        /// every activation and on child-form activation, so edits in the boxes are saved each
        /// time.
        /// </summary>
        private void ShowSearchOption()
        {
            if (Utility.OSPlatform == 1) //CE platform
            {
                if (Utility.sOption.portNumber == 0) //sbackplane
                {
                    this.txtStart.Text = "0";
                    this.txtEnd.Text = Platform.GetSlotCount().ToString();
                    return;
                }
                else//com port
                {
                    Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                    Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                    Document.SaveSearchOption();

                    port = Utility.sOption.portNumber;
                    return;
                }

            }
            else if (Utility.OSPlatform == 2) //XP platform
            {

                if (Utility.sOption.portNumber == 1) //sbackplane
                {
                    this.txtStart.Text = "1";
                    this.txtEnd.Text = (Platform.GetSlotCount()+1).ToString();
                    return;
                }
                else
                {
                    Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                    Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                    Document.SaveSearchOption();

                    port = Utility.sOption.portNumber;
                    return;
                }
            }
            else if (Utility.OSPlatform == 3) //  Linux platform
            {

                if (Utility.sOption.portNumber == 1) //sbackplane
                {
                    this.txtStart.Text = "1";
                    this.txtEnd.Text = (Platform.GetSlotCount()+1).ToString();
                    return;
                }
                else
                {
                    Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                    Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                    Document.SaveSearchOption();

                    port = Utility.sOption.portNumber;
                    return;
                }
            }
            else // others  
            {
                Utility.sOption.startAddress = Convert.ToInt16(txtStart.Text);
                Utility.sOption.endAddress = Convert.ToInt16(txtEnd.Text);
                Document.SaveSearchOption();

                port = Utility.sOption.portNumber;
                return;
            }
        }

        /// <summary>
        /// Each activation syncs the search options and turns error boxes back on.
        /// </summary>
        private void frmMain_Activated(object sender, EventArgs e)
        {
            try
            {
                this.ShowSearchOption();
            }
            catch (FormatException)
            {
            }
            catch (OverflowException)
            {
            }
            this.activated = true;
        }

        private void menuAbout_Click(object sender, EventArgs e)
        {

        }


        /// <summary>
        /// Stopping the search on close also closes the open port.
        /// </summary>
        private void frmMain_Closing(object sender, CancelEventArgs e)
        {
            this.StopSearch();
        }
        #endregion

    }
}
