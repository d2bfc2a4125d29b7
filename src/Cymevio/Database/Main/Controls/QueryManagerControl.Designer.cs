namespace Cymevio.Database.Main.Controls
{
	partial class QueryManagerControl
	{
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(QueryManagerControl));
			this.lvUsers = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.bar1 = new DevComponents.DotNetBar.Bar();
			this.btnNewReport = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddSQLQuery = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddJsonQuery = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
			this.btnDeleteReport = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
			this.lbItems = new DevComponents.DotNetBar.LabelItem();
			this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
			this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
			this.Large = new DevComponents.DotNetBar.ButtonItem();
			this.lvReports = new DevComponents.DotNetBar.Controls.ListViewEx();
			this.chRepName = new System.Windows.Forms.ColumnHeader();
			this.chQueryType = new System.Windows.Forms.ColumnHeader();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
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
			((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
			this.contextMenu.SuspendLayout();
			this.SuspendLayout();
			// 
			// lvUsers
			// 
			this.lvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.lvUsers.BackColor = System.Drawing.Color.White;
			this.lvUsers.Border.Class = "";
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
			this.bar1.Font = new System.Drawing.Font("", 8.25F);
			this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnNewReport,
			this.buttonItem2,
			this.btnDeleteReport,
			this.buttonItem3,
			this.lbItems,
			this.buttonItem7,
			this.buttonItem8,
			this.Large});
			this.bar1.Location = new System.Drawing.Point(0, 0);
			this.bar1.Name = "bar1";
			this.bar1.Size = new System.Drawing.Size(879, 25);
			this.bar1.Stretch = true;
			this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
			this.bar1.TabIndex = 4;
			this.bar1.TabStop = false;
			this.bar1.Text = "bar1";
			// 
			// btnNewReport
			// 
			this.btnNewReport.AutoExpandOnClick = true;
			this.btnNewReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnNewReport.Image = global::Cymevio.Business.Main.Images.Datasource_SQL_Script_Add;
			this.btnNewReport.Name = "btnNewReport";
			this.btnNewReport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnAddSQLQuery,
			this.btnAddJsonQuery});
			this.btnNewReport.Text = "New";
			// 
			// btnAddSQLQuery
			// 
			this.btnAddSQLQuery.Name = "btnAddSQLQuery";
			this.btnAddSQLQuery.Text = "New SQL query";
			this.btnAddSQLQuery.Click += new System.EventHandler(this.btnAddSQLQuery_Click);
			// 
			// btnAddJsonQuery
			// 
			this.btnAddJsonQuery.Name = "btnAddJsonQuery";
			this.btnAddJsonQuery.Text = "New JSON query";
			this.btnAddJsonQuery.Click += new System.EventHandler(this.btnAddJsonQuery_Click);
			// 
			// buttonItem2
			// 
			this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem2.Image = global::Cymevio.Business.Main.Images.Datasource_SQL_Script_Settings;
			this.buttonItem2.Name = "buttonItem2";
			this.buttonItem2.Text = "Edit";
			this.buttonItem2.Click += new System.EventHandler(this.btnEditReport_Click);
			// 
			// btnDeleteReport
			// 
			this.btnDeleteReport.BeginGroup = true;
			this.btnDeleteReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnDeleteReport.Image = global::Cymevio.Business.Main.Images.Datasource_SQL_Script_Delete;
			this.btnDeleteReport.Name = "btnDeleteReport";
			this.btnDeleteReport.Text = "Delete";
			this.btnDeleteReport.Click += new System.EventHandler(this.btnDeleteReport_Click);
			// 
			// buttonItem3
			// 
			this.buttonItem3.BeginGroup = true;
			this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.buttonItem3.Image = global::Cymevio.Business.Main.Images.Datasource_SQL_Script_View;
			this.buttonItem3.Name = "buttonItem3";
			this.buttonItem3.Text = "Run";
			this.buttonItem3.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// lbItems
			// 
			this.lbItems.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.lbItems.Name = "lbItems";
			this.lbItems.Text = "0 item(s)";
			// 
			// buttonItem7
			// 
			this.buttonItem7.Image = global::Cymevio.Business.Main.Images.application_view_detail;
			this.buttonItem7.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.buttonItem7.Name = "buttonItem7";
			this.buttonItem7.Text = "Details";
			this.buttonItem7.Click += new System.EventHandler(this.buttonItem7_Click);
			// 
			// buttonItem8
			// 
			this.buttonItem8.Image = global::Cymevio.Business.Main.Images.application_view_icons;
			this.buttonItem8.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.buttonItem8.Name = "buttonItem8";
			this.buttonItem8.Text = "Small Icons";
			this.buttonItem8.Click += new System.EventHandler(this.buttonItem8_Click);
			// 
			// Large
			// 
			this.Large.Image = global::Cymevio.Business.Main.Images.application_view_icons;
			this.Large.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.Large.Name = "Large";
			this.Large.Text = "Large Icons";
			this.Large.Click += new System.EventHandler(this.Large_Click);
			// 
			// lvReports
			// 
			this.lvReports.BackColor = System.Drawing.Color.White;
			this.lvReports.Border.Class = "";
			this.lvReports.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.lvReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.chRepName,
			this.chQueryType,
			this.columnHeader2});
			this.lvReports.ContextMenuStrip = this.contextMenu;
			this.lvReports.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lvReports.ForeColor = System.Drawing.Color.Black;
			this.lvReports.FullRowSelect = true;
			this.lvReports.LargeImageList = this.imageListLarge;
			this.lvReports.Location = new System.Drawing.Point(0, 25);
			this.lvReports.Name = "lvReports";
			this.lvReports.Size = new System.Drawing.Size(879, 575);
			this.lvReports.SmallImageList = this.imageList1;
			this.lvReports.TabIndex = 0;
			this.lvReports.UseCompatibleStateImageBehavior = false;
			this.lvReports.View = System.Windows.Forms.View.Details;
			this.lvReports.SelectedIndexChanged += new System.EventHandler(this.lvReports_SelectedIndexChanged);
			this.lvReports.DoubleClick += new System.EventHandler(this.btnViewReport_Click);
			this.lvReports.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvReports_KeyDown);
			// 
			// chRepName
			// 
			this.chRepName.Text = "Name";
			this.chRepName.Width = 388;
			// 
			// chQueryType
			// 
			this.chQueryType.Text = "Type";
			this.chQueryType.Width = 166;
			// 
			// columnHeader2
			// 
			this.columnHeader2.Text = "Description";
			this.columnHeader2.Width = 354;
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
			this.contextMenu.Size = new System.Drawing.Size(231, 210);
			// 
			// viewReportToolStripMenuItem
			// 
			this.viewReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.Datasource_SQL_Script_View;
			this.viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
			this.viewReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.viewReportToolStripMenuItem.Text = "Run Query";
			this.viewReportToolStripMenuItem.Click += new System.EventHandler(this.btnViewReport_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(227, 6);
			// 
			// editReportToolStripMenuItem
			// 
			this.editReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.Datasource_SQL_Script_Settings;
			this.editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
			this.editReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.editReportToolStripMenuItem.Text = "Edit Query";
			this.editReportToolStripMenuItem.Click += new System.EventHandler(this.btnEditReport_Click);
			// 
			// toolStripSeparator5
			// 
			this.toolStripSeparator5.Name = "toolStripSeparator5";
			this.toolStripSeparator5.Size = new System.Drawing.Size(227, 6);
			// 
			// deleteReportToolStripMenuItem
			// 
			this.deleteReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.Datasource_SQL_Script_Delete;
			this.deleteReportToolStripMenuItem.Name = "deleteReportToolStripMenuItem";
			this.deleteReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.deleteReportToolStripMenuItem.Text = "Delete Query";
			this.deleteReportToolStripMenuItem.Click += new System.EventHandler(this.btnDeleteReport_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(227, 6);
			// 
			// renameReportToolStripMenuItem
			// 
			this.renameReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.RenameFolderHS;
			this.renameReportToolStripMenuItem.Name = "renameReportToolStripMenuItem";
			this.renameReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.renameReportToolStripMenuItem.Text = "Rename";
			this.renameReportToolStripMenuItem.Click += new System.EventHandler(this.renameReportToolStripMenuItem_Click);
			// 
			// copyReportToolStripMenuItem
			// 
			this.copyReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.CopyHS;
			this.copyReportToolStripMenuItem.Name = "copyReportToolStripMenuItem";
			this.copyReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.copyReportToolStripMenuItem.Text = "Copy";
			this.copyReportToolStripMenuItem.Click += new System.EventHandler(this.copyReportToolStripMenuItem_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(227, 6);
			// 
			// addExistingItemToolStripMenuItem
			// 
			this.addExistingItemToolStripMenuItem.Name = "addExistingItemToolStripMenuItem";
			this.addExistingItemToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.addExistingItemToolStripMenuItem.Text = "Add Existing Item...";
			this.addExistingItemToolStripMenuItem.Click += new System.EventHandler(this.btnAddReport_Click);
			// 
			// exportSelectedFileToolStripMenuItem
			// 
			this.exportSelectedFileToolStripMenuItem.Name = "exportSelectedFileToolStripMenuItem";
			this.exportSelectedFileToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.exportSelectedFileToolStripMenuItem.Text = "Export Selected File(s)...";
			this.exportSelectedFileToolStripMenuItem.Click += new System.EventHandler(this.exportSelectedFileToolStripMenuItem_Click);
			// 
			// toolStripSeparator4
			// 
			this.toolStripSeparator4.Name = "toolStripSeparator4";
			this.toolStripSeparator4.Size = new System.Drawing.Size(227, 6);
			// 
			// refreshToolStripMenuItem
			// 
			this.refreshToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.refresh_16x16;
			this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
			this.refreshToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
			this.refreshToolStripMenuItem.Text = "Refresh";
			this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
			// 
			// imageListLarge
			// 
			this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
			this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
			this.imageListLarge.Images.SetKeyName(0, "");
			// 
			// imageList1
			// 
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "");
			// 
			// QueryManagerControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.Controls.Add(this.lvReports);
			this.Controls.Add(this.bar1);
			this.Name = "QueryManagerControl";
			this.Size = new System.Drawing.Size(879, 600);
			((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
			this.contextMenu.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		private DevComponents.DotNetBar.Controls.ListViewEx lvUsers;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem btnNewReport;
		private DevComponents.DotNetBar.ButtonItem buttonItem2;
		private DevComponents.DotNetBar.ButtonItem btnDeleteReport;
		private DevComponents.DotNetBar.Controls.ListViewEx lvReports;
		private System.Windows.Forms.ColumnHeader chRepName;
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
		private DevComponents.DotNetBar.LabelItem lbItems;
		private DevComponents.DotNetBar.ButtonItem buttonItem3;
		private DevComponents.DotNetBar.ButtonItem btnAddSQLQuery;
		private System.Windows.Forms.ColumnHeader chQueryType;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private DevComponents.DotNetBar.ButtonItem btnAddJsonQuery;
	}
}
