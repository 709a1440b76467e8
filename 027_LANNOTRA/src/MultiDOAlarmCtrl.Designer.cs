namespace LANNOTRA
{
    partial class MultiDOAlarmCtrl
    {
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TreeView doAlarmView;
        private System.Windows.Forms.RadioButton rdoSA;
        private System.Windows.Forms.RadioButton rdoPO;
        private System.Windows.Forms.RadioButton rdoDO;
        private System.Windows.Forms.Button btnSetSafeValue;
        private System.Windows.Forms.Button btnSetPowerOn;
        private System.Windows.Forms.ImageList imgList;

        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode treeNode1 = new System.Windows.Forms.TreeNode("DO/Alarm");
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MultiDOAlarmCtrl));
            this.doAlarmView = new System.Windows.Forms.TreeView();
            this.imgList = new System.Windows.Forms.ImageList();
            this.rdoSA = new System.Windows.Forms.RadioButton();
            this.rdoPO = new System.Windows.Forms.RadioButton();
            this.rdoDO = new System.Windows.Forms.RadioButton();
            this.btnSetSafeValue = new System.Windows.Forms.Button();
            this.btnSetPowerOn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // doAlarmView
            // 
            this.doAlarmView.ImageIndex = 0;
            this.doAlarmView.ImageList = this.imgList;
            this.doAlarmView.Location = new System.Drawing.Point(3, 4);
            this.doAlarmView.Name = "doAlarmView";
            treeNode1.Text = "DO/Alarm";
            this.doAlarmView.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
            treeNode1});
            this.doAlarmView.SelectedImageIndex = 0;
            this.doAlarmView.Size = new System.Drawing.Size(371, 205);
            this.doAlarmView.TabIndex = 74;
            this.doAlarmView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.doAlarmView_AfterSelect);
            // 
            // imgList
            // 
            this.imgList.Images.Clear();
            this.imgList.Images.Add((System.Drawing.Icon)resources.GetObject("resource"));
            this.imgList.Images.Add((System.Drawing.Icon)resources.GetObject("resource1"));
            this.imgList.Images.Add((System.Drawing.Icon)resources.GetObject("resource2"));
            // 
            // rdoSA
            // 
            this.rdoSA.Location = new System.Drawing.Point(114, 250);
            this.rdoSA.Name = "rdoSA";
            this.rdoSA.Size = new System.Drawing.Size(165, 23);
            this.rdoSA.TabIndex = 73;
            this.rdoSA.Text = "Read Safe Value";
            // 
            // rdoPO
            // 
            this.rdoPO.Location = new System.Drawing.Point(116, 232);
            this.rdoPO.Name = "rdoPO";
            this.rdoPO.Size = new System.Drawing.Size(165, 19);
            this.rdoPO.TabIndex = 72;
            this.rdoPO.Text = "Read Power ON Value";
            // 
            // rdoDO
            // 
            this.rdoDO.Checked = true;
            this.rdoDO.Location = new System.Drawing.Point(116, 211);
            this.rdoDO.Name = "rdoDO";
            this.rdoDO.Size = new System.Drawing.Size(84, 20);
            this.rdoDO.TabIndex = 71;
            this.rdoDO.Text = "Read DO";
            // 
            // btnSetSafeValue
            // 
            this.btnSetSafeValue.Location = new System.Drawing.Point(6, 247);
            this.btnSetSafeValue.Name = "btnSetSafeValue";
            this.btnSetSafeValue.Size = new System.Drawing.Size(102, 26);
            this.btnSetSafeValue.TabIndex = 70;
            this.btnSetSafeValue.Text = "Set Safe Value";
            this.btnSetSafeValue.Click += new System.EventHandler(this.btnSetSafeValue_Click);
            // 
            // btnSetPowerOn
            // 
            this.btnSetPowerOn.Location = new System.Drawing.Point(5, 215);
            this.btnSetPowerOn.Name = "btnSetPowerOn";
            this.btnSetPowerOn.Size = new System.Drawing.Size(103, 26);
            this.btnSetPowerOn.TabIndex = 69;
            this.btnSetPowerOn.Text = "Set Power On";
            this.btnSetPowerOn.Click += new System.EventHandler(this.btnSetPowerOn_Click);
            // 
            // MultiDOAlarmCtrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.doAlarmView);
            this.Controls.Add(this.rdoSA);
            this.Controls.Add(this.rdoPO);
            this.Controls.Add(this.rdoDO);
            this.Controls.Add(this.btnSetSafeValue);
            this.Controls.Add(this.btnSetPowerOn);
            this.Name = "MultiDOAlarmCtrl";
            this.Size = new System.Drawing.Size(480, 322);
            this.ResumeLayout(false);
        }
    }
}
