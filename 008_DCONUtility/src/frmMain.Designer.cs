namespace DCON_Utility
{
    partial class frmMain
    {
        /// <summary>
        /// 設計工具所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 表單設計工具產生的程式碼

        /// <summary>
        /// 此為設計工具支援的必要方法 - 請勿使
        /// 使用程式碼編輯器修改這個方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.imgList = new System.Windows.Forms.ImageList();
            this.lstV = new System.Windows.Forms.ListView();
            this.clmModule = new System.Windows.Forms.ColumnHeader();
            this.clmAddress = new System.Windows.Forms.ColumnHeader();
            this.clmBaudrate = new System.Windows.Forms.ColumnHeader();
            this.clmChecksum = new System.Windows.Forms.ColumnHeader();
            this.clmFormat = new System.Windows.Forms.ColumnHeader();
            this.clmStatus = new System.Windows.Forms.ColumnHeader();
            this.clmDescr = new System.Windows.Forms.ColumnHeader();
            this.searchBar = new System.Windows.Forms.ToolBar();
            this.tlComport = new System.Windows.Forms.ToolBarButton();
            this.tlStartSearch = new System.Windows.Forms.ToolBarButton();
            this.tlStopSearch = new System.Windows.Forms.ToolBarButton();
            this.tlTool = new System.Windows.Forms.ToolBarButton();
            this.tlConfig = new System.Windows.Forms.ToolBarButton();
            this.tlLogger = new System.Windows.Forms.ToolBarButton();
            this.tlAbout = new System.Windows.Forms.ToolBarButton();
            this.pBar = new System.Windows.Forms.ProgressBar();
            this.txtEnd = new System.Windows.Forms.TextBox();
            this.lbEnd = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.lbStart = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer();
            this.statusBar = new System.Windows.Forms.StatusBar();
            this.SuspendLayout();
            // 
            // imgList
            // 
            this.imgList.ImageSize = new System.Drawing.Size(48, 48);
            this.imgList.Images.Clear();
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource1"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource2"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource3"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource4"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource5"))));
            this.imgList.Images.Add(((System.Drawing.Icon)(resources.GetObject("resource6"))));
            // 
            // lstV
            // 
            this.lstV.Columns.Add(this.clmModule);
            this.lstV.Columns.Add(this.clmAddress);
            this.lstV.Columns.Add(this.clmBaudrate);
            this.lstV.Columns.Add(this.clmChecksum);
            this.lstV.Columns.Add(this.clmFormat);
            this.lstV.Columns.Add(this.clmStatus);
            this.lstV.Columns.Add(this.clmDescr);
            this.lstV.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lstV.Location = new System.Drawing.Point(3, 88);
            this.lstV.Name = "lstV";
            this.lstV.Size = new System.Drawing.Size(622, 282);
            this.lstV.TabIndex = 23;
            this.lstV.View = System.Windows.Forms.View.Details;
            this.lstV.ItemActivate += new System.EventHandler(this.lstV_ItemActivate);
            this.lstV.SelectedIndexChanged += new System.EventHandler(this.lstV_SelectedIndexChanged);
            // 
            // clmModule
            // 
            this.clmModule.Text = "ID";
            this.clmModule.Width = 62;
            // 
            // clmAddress
            // 
            this.clmAddress.Text = "Address";
            this.clmAddress.Width = 65;
            // 
            // clmBaudrate
            // 
            this.clmBaudrate.Text = "Baud Rate";
            this.clmBaudrate.Width = 85;
            // 
            // clmChecksum
            // 
            this.clmChecksum.Text = "Checksum";
            this.clmChecksum.Width = 83;
            // 
            // clmFormat
            // 
            this.clmFormat.Text = "Format";
            this.clmFormat.Width = 62;
            // 
            // clmStatus
            // 
            this.clmStatus.Text = "Status";
            this.clmStatus.Width = 60;
            // 
            // clmDescr
            // 
            this.clmDescr.Text = "Description";
            this.clmDescr.Width = 230;
            // 
            // searchBar
            // 
            this.searchBar.Buttons.Add(this.tlComport);
            this.searchBar.Buttons.Add(this.tlStartSearch);
            this.searchBar.Buttons.Add(this.tlStopSearch);
            this.searchBar.Buttons.Add(this.tlTool);
            this.searchBar.Buttons.Add(this.tlConfig);
            this.searchBar.Buttons.Add(this.tlLogger);
            this.searchBar.Buttons.Add(this.tlAbout);
            this.searchBar.ImageList = this.imgList;
            this.searchBar.Name = "searchBar";
            this.searchBar.ButtonClick += new System.Windows.Forms.ToolBarButtonClickEventHandler(this.searchBar_ButtonClick);
            // 
            // tlComport
            // 
            this.tlComport.ImageIndex = 0;
            this.tlComport.ToolTipText = "COM Port";
            // 
            // tlStartSearch
            // 
            this.tlStartSearch.ImageIndex = 1;
            this.tlStartSearch.ToolTipText = "Start Search";
            // 
            // tlStopSearch
            // 
            this.tlStopSearch.ImageIndex = 2;
            this.tlStopSearch.ToolTipText = "Stop Search";
            // 
            // tlTool
            // 
            this.tlTool.ImageIndex = 3;
            this.tlTool.ToolTipText = "Command Line";
            // 
            // tlConfig
            // 
            this.tlConfig.ImageIndex = 4;
            this.tlConfig.ToolTipText = "Load I/O configuration from file";
            // 
            // tlLogger
            // 
            this.tlLogger.ImageIndex = 5;
            this.tlLogger.ToolTipText = "Data Logger";
            // 
            // tlAbout
            // 
            this.tlAbout.ImageIndex = 6;
            this.tlAbout.ToolTipText = "About";
            // 
            // pBar
            // 
            this.pBar.Location = new System.Drawing.Point(1, 376);
            this.pBar.Maximum = 255;
            this.pBar.Name = "pBar";
            this.pBar.Size = new System.Drawing.Size(624, 13);
            this.pBar.Value = 50;
            // 
            // txtEnd
            // 
            this.txtEnd.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtEnd.Location = new System.Drawing.Point(302, 60);
            this.txtEnd.Name = "txtEnd";
            this.txtEnd.Size = new System.Drawing.Size(56, 26);
            this.txtEnd.TabIndex = 62;
            this.txtEnd.Text = "255";
            // 
            // lbEnd
            // 
            this.lbEnd.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbEnd.Location = new System.Drawing.Point(186, 63);
            this.lbEnd.Name = "lbEnd";
            this.lbEnd.Size = new System.Drawing.Size(100, 16);
            this.lbEnd.Text = "End Address";
            // 
            // txtStart
            // 
            this.txtStart.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.txtStart.Location = new System.Drawing.Point(133, 59);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(47, 26);
            this.txtStart.TabIndex = 61;
            this.txtStart.Text = "0";
            // 
            // lbStart
            // 
            this.lbStart.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.lbStart.Location = new System.Drawing.Point(3, 62);
            this.lbStart.Name = "lbStart";
            this.lbStart.Size = new System.Drawing.Size(109, 16);
            this.lbStart.Text = "Start Address";
            // 
            // statusBar
            // 
            this.statusBar.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Regular);
            this.statusBar.Location = new System.Drawing.Point(0, 392);
            this.statusBar.Name = "statusBar";
            this.statusBar.Size = new System.Drawing.Size(628, 27);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(628, 419);
            this.Controls.Add(this.statusBar);
            this.Controls.Add(this.txtEnd);
            this.Controls.Add(this.lbEnd);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.lbStart);
            this.Controls.Add(this.pBar);
            this.Controls.Add(this.searchBar);
            this.Controls.Add(this.lstV);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.Activated += new System.EventHandler(this.frmMain_Activated);
            this.Closing += new System.ComponentModel.CancelEventHandler(this.frmMain_Closing);
            this.ResumeLayout(false);

        }




        #endregion

        private System.Windows.Forms.ImageList imgList;
        
        private System.Windows.Forms.ListView lstV;
        private System.Windows.Forms.ColumnHeader clmModule;
        private System.Windows.Forms.ColumnHeader clmAddress;
        private System.Windows.Forms.ColumnHeader clmBaudrate;
        private System.Windows.Forms.ColumnHeader clmChecksum;
        private System.Windows.Forms.ColumnHeader clmFormat;
        private System.Windows.Forms.ColumnHeader clmStatus;
        private System.Windows.Forms.ColumnHeader clmDescr;
        
        private System.Windows.Forms.ToolBar searchBar;
        private System.Windows.Forms.ToolBarButton tlStartSearch;
        private System.Windows.Forms.ToolBarButton tlStopSearch;
        private System.Windows.Forms.ProgressBar pBar;

        private System.Windows.Forms.TextBox txtEnd;
        private System.Windows.Forms.Label lbEnd;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.Label lbStart;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.StatusBar statusBar;

        private short port = 0;

        private bool activated = false;

        private bool searchFlag = false;
        private System.Windows.Forms.ToolBarButton tlComport;
        private System.Windows.Forms.ToolBarButton tlTool;
        private System.Windows.Forms.ToolBarButton tlLogger;
        private System.Windows.Forms.ToolBarButton tlAbout;
        private System.Windows.Forms.ToolBarButton tlConfig;
    }
}
