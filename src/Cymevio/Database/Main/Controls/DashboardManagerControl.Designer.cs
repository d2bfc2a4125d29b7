namespace Cymevio.Database.Main.Controls
{
    partial class DashboardManagerControl
    {
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DashboardManagerControl));
            this.lvUsers = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnNewReport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteReport = new DevComponents.DotNetBar.ButtonItem();
            this.lbItems = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.Large = new DevComponents.DotNetBar.ButtonItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvDBoards = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chRepName = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.renameReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.addExistingItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSelectedFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.lbName = new DevComponents.DotNetBar.LabelX();
            this.reportPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.reportPreview)).BeginInit();
            this.SuspendLayout();
            // 
            // lvUsers
            // 
            this.lvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lvUsers.BackColor = System.Drawing.Color.White;
            this.lvUsers.Border.Class = "ListViewBorder";
            this.lvUsers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvUsers.ForeColor = System.Drawing.Color.Black;
            this.lvUsers.Location = new System.Drawing.Point(0, 28);
            this.lvUsers.MultiSelect = false;
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new System.Drawing.Size(680, 409);
            this.lvUsers.TabIndex = 1;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 652;
            // 
            // bar1
            // 
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNewReport,
            this.buttonItem2,
            this.btnDeleteReport,
            this.lbItems,
            this.buttonItem7,
            this.buttonItem8,
            this.Large});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(879, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 4;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // btnNewReport
            // 
            this.btnNewReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnNewReport.Image = Cymevio.Business.Main.Images.DashboardNew_16x16;
            this.btnNewReport.Name = "btnNewReport";
            this.btnNewReport.Text = "New";
            this.btnNewReport.Click += new System.EventHandler(this.btnNewDBoard_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.BeginGroup = true;
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Image = Cymevio.Business.Main.Images.DashboardEdit_16x16;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "Edit";
            this.buttonItem2.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // btnDeleteReport
            // 
            this.btnDeleteReport.BeginGroup = true;
            this.btnDeleteReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDeleteReport.Image = Cymevio.Business.Main.Images.DashboardDelete_16x16;
            this.btnDeleteReport.Name = "btnDeleteReport";
            this.btnDeleteReport.Text = "Delete";
            this.btnDeleteReport.Click += new System.EventHandler(this.btnDeleteDBoard_Click);
            // 
            // lbItems
            // 
            this.lbItems.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lbItems.Name = "lbItems";
            this.lbItems.Text = "0 item(s)";
            // 
            // buttonItem7
            // 
            this.buttonItem7.Image = Cymevio.Business.Main.Images.application_view_detail;
            this.buttonItem7.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem7.Name = "buttonItem7";
            this.buttonItem7.Text = "Details";
            this.buttonItem7.Click += new System.EventHandler(this.buttonItem7_Click);
            // 
            // buttonItem8
            // 
            this.buttonItem8.Image = Cymevio.Business.Main.Images.application_view_icons;
            this.buttonItem8.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Text = "Small Icons";
            this.buttonItem8.Click += new System.EventHandler(this.buttonItem8_Click);
            // 
            // Large
            // 
            this.Large.Image = Cymevio.Business.Main.Images.application_view_icons;
            this.Large.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Large.Name = "Large";
            this.Large.Text = "Large Icons";
            this.Large.Click += new System.EventHandler(this.Large_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 25);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.lvDBoards);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer1.Panel2.Controls.Add(this.lbName);
            this.splitContainer1.Panel2.Controls.Add(this.reportPreview);
            this.splitContainer1.Size = new System.Drawing.Size(879, 575);
            this.splitContainer1.SplitterDistance = 617;
            this.splitContainer1.TabIndex = 5;
            // 
            // lvDBoards
            // 
            this.lvDBoards.BackColor = System.Drawing.Color.White;
            this.lvDBoards.Border.Class = "ListViewBorder";
            this.lvDBoards.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvDBoards.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRepName});
            this.lvDBoards.ContextMenuStrip = this.contextMenu;
            this.lvDBoards.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvDBoards.ForeColor = System.Drawing.Color.Black;
            this.lvDBoards.FullRowSelect = true;
            this.lvDBoards.LargeImageList = this.imageListLarge;
            this.lvDBoards.Location = new System.Drawing.Point(0, 0);
            this.lvDBoards.Name = "lvDBoards";
            this.lvDBoards.Size = new System.Drawing.Size(613, 571);
            this.lvDBoards.SmallImageList = this.imageList1;
            this.lvDBoards.TabIndex = 0;
            this.lvDBoards.UseCompatibleStateImageBehavior = false;
            this.lvDBoards.View = System.Windows.Forms.View.Details;
            this.lvDBoards.SelectedIndexChanged += new System.EventHandler(this.lvReports_SelectedIndexChanged);
            this.lvDBoards.DoubleClick += new System.EventHandler(this.btnViewReport_Click);
            this.lvDBoards.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvReports_KeyDown);
            // 
            // chRepName
            // 
            this.chRepName.Text = "Name";
            this.chRepName.Width = 373;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewReportToolStripMenuItem,
            this.toolStripSeparator1,
            this.editReportToolStripMenuItem,
            this.toolStripSeparator5,
            this.deleteReportToolStripMenuItem,
            this.toolStripSeparator2,
            this.renameReportToolStripMenuItem,
            this.copyReportToolStripMenuItem,
            this.toolStripSeparator3,
            this.addExistingItemToolStripMenuItem,
            this.exportSelectedFileToolStripMenuItem,
            this.toolStripSeparator4,
            this.refreshToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(206, 232);
            // 
            // viewReportToolStripMenuItem
            // 
            this.viewReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.Dashboard_16x16;
            this.viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
            this.viewReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.viewReportToolStripMenuItem.Text = "View Dashboard";
            this.viewReportToolStripMenuItem.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // editReportToolStripMenuItem
            // 
            this.editReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.DashboardEdit_16x16;
            this.editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
            this.editReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.editReportToolStripMenuItem.Text = "Edit Dashboard";
            this.editReportToolStripMenuItem.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(202, 6);
            // 
            // deleteReportToolStripMenuItem
            // 
            this.deleteReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.DashboardDelete_16x16;
            this.deleteReportToolStripMenuItem.Name = "deleteReportToolStripMenuItem";
            this.deleteReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.deleteReportToolStripMenuItem.Text = "Delete Dashboard";
            this.deleteReportToolStripMenuItem.Click += new System.EventHandler(this.btnDeleteDBoard_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(202, 6);
            // 
            // renameReportToolStripMenuItem
            // 
            this.renameReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.RenameFolderHS;
            this.renameReportToolStripMenuItem.Name = "renameReportToolStripMenuItem";
            this.renameReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.renameReportToolStripMenuItem.Text = "Rename";
            this.renameReportToolStripMenuItem.Click += new System.EventHandler(this.renameReportToolStripMenuItem_Click);
            // 
            // copyReportToolStripMenuItem
            // 
            this.copyReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.CopyHS;
            this.copyReportToolStripMenuItem.Name = "copyReportToolStripMenuItem";
            this.copyReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.copyReportToolStripMenuItem.Text = "Copy";
            this.copyReportToolStripMenuItem.Click += new System.EventHandler(this.copyReportToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(202, 6);
            // 
            // addExistingItemToolStripMenuItem
            // 
            this.addExistingItemToolStripMenuItem.Name = "addExistingItemToolStripMenuItem";
            this.addExistingItemToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.addExistingItemToolStripMenuItem.Text = "Add Existing Item...";
            this.addExistingItemToolStripMenuItem.Click += new System.EventHandler(this.btnAddReport_Click);
            // 
            // exportSelectedFileToolStripMenuItem
            // 
            this.exportSelectedFileToolStripMenuItem.Name = "exportSelectedFileToolStripMenuItem";
            this.exportSelectedFileToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.exportSelectedFileToolStripMenuItem.Text = "Export Selected File(s)...";
            this.exportSelectedFileToolStripMenuItem.Click += new System.EventHandler(this.exportSelectedFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(202, 6);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = Cymevio.Business.Main.Images.refresh_16x16;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "dashboard.png");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "dashboard.png");
            // 
            // lbName
            // 
            this.lbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbName.Location = new System.Drawing.Point(7, 261);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(240, 23);
            this.lbName.TabIndex = 1;
            // 
            // reportPreview
            // 
            this.reportPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reportPreview.Location = new System.Drawing.Point(7, 7);
            this.reportPreview.Name = "reportPreview";
            this.reportPreview.Size = new System.Drawing.Size(240, 248);
            this.reportPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.reportPreview.TabIndex = 0;
            this.reportPreview.TabStop = false;
            // 
            // DashboardManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.bar1);
            this.Name = "DashboardManagerControl";
            this.Size = new System.Drawing.Size(879, 600);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.reportPreview)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DevComponents.DotNetBar.Controls.ListViewEx lvUsers;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btnNewReport;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem btnDeleteReport;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private DevComponents.DotNetBar.Controls.ListViewEx lvDBoards;
        private System.Windows.Forms.ColumnHeader chRepName;
        private System.Windows.Forms.PictureBox reportPreview;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem viewReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem editReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addExistingItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem renameReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportSelectedFileToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem7;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private DevComponents.DotNetBar.ButtonItem Large;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageListLarge;
        private DevComponents.DotNetBar.LabelX lbName;
        private DevComponents.DotNetBar.LabelItem lbItems;
    }
}
