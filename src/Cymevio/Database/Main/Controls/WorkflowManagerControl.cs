/*
 * Shows the current project's workflows in a list with a preview pane, and turns toolbar buttons,
 * context-menu items and keys into operations on the project archive. InitEditor fetches the
 * services, builds the designer and workflow managers, and then PopulateItems fills the list from
 * projectService.Project.Workflows. Each NWorkflowItem gets its temp file and preview paths from
 * GetTempFile. Previewing, editing and selecting extract archived copies to those paths. Creating,
 * importing, editing and deleting write back to the archive and keep the in-memory Workflows list
 * and the list view in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.AdvTree;
using System.IO;

using Cymevio;
using Cymevio.Framework.Services;
using Cymevio.Business.Main;
using Cymevio.Common.Drawing;
using Cymevio.Common.Collection;
using Cymevio.Business.Data.Base;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Logic.Report;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Business.Reporting.Logic;
using Cymevio.Common.Utility;
using Cymevio.Database.Provider;
using Cymevio.Business.Logic.Workflow;
using Cymevio.Business.Data.Workflow;
using Cymevio.Database.Main.Service;

namespace Cymevio.Database.Main.Controls
{
	/// <summary>
	/// This panel lists the current project's workflows and maps toolbar, context menu and key
	/// actions onto project archive operations under archiveFolder.
	/// </summary>
	public class WorkflowManagerControl : BaseManagerControl
	{
		private System.ComponentModel.IContainer components;
		private DevComponents.DotNetBar.Controls.ListViewEx lvUsers;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private DevComponents.DotNetBar.Bar bar1;
		private DevComponents.DotNetBar.ButtonItem btnNewWF;
		private DevComponents.DotNetBar.ButtonItem btnEditWF;
		private DevComponents.DotNetBar.ButtonItem buttonItem3;
		private DevComponents.DotNetBar.ButtonItem btnDeleteWF;
		private DevComponents.DotNetBar.ButtonItem btnViewMonitor;
		private System.Windows.Forms.SplitContainer splitContainer1;
		private DevComponents.DotNetBar.Controls.ListViewEx lvCharts;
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
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevComponents.DotNetBar.ButtonItem btnNewReport;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem btnDeleteReport;
        private DevComponents.DotNetBar.ButtonItem btnViewReport;
       
        /// <summary>
        /// Assigned in InitEditor and read only by ViewMonitor to open the monitor on the
        /// workbench.
        /// </summary>
        private IMainService mainService;
        //********************************************************
        private WorkflowManager workflowManager;
        /// <summary>
        /// This is the folder inside the project archive that holds every workflow file and its
        /// preview. Add, update, get and delete calls must all use the same value.
        /// </summary>
        private string archiveFolder = "Workflow_ui";
        /// <summary>
        /// Appended to the name typed in the setup dialog and used as the temp-file extension, so a
        /// new workflow named "Sales" is stored in the archive as "Sales.nwf".
        /// </summary>
        private string workflowExt = ".nwf";
        /// <summary>
        /// Passed to AddFiles for "Add Existing Workflow...". The text before the bar is what the
        /// file dialog shows, and the pattern after it limits the choice to .nwf files.
        /// </summary>
        private string filter = "Cymevio Analytics Chart (*.nwf)|*.nwf";
        private DataSetManager dataSetManager = new DataSetManager();

        //********************************************************
        private ReportDesignerManager reportDesigner;
        private string subFileExtension = ".nui";

		protected override void Dispose( bool disposing )
		{ 
			// The base control's own cleanup runs before the designer components and the base
			// Dispose are released.
			base.DisposeControl();
			
			// disposing is true only on an explicit Dispose call, so the designer container and
			// the image lists and context menu it owns are released only then.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// The base Dispose runs last, after this control's own resources are gone.
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WorkflowManagerControl));
            this.lvUsers = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnNewReport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteReport = new DevComponents.DotNetBar.ButtonItem();
            this.btnViewReport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.lbItems = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.Large = new DevComponents.DotNetBar.ButtonItem();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lvCharts = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chRepName = new System.Windows.Forms.ColumnHeader();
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
            // 
            // 
            // 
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
            this.buttonItem3,
            this.btnViewReport,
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
            this.bar1.Text = "bar2";
            // 
            // btnNewReport
            // 
            this.btnNewReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnNewReport.Image = global::Cymevio.Business.Main.Images.Workflow_16;
            this.btnNewReport.Name = "btnNewReport";
            this.btnNewReport.Text = "New Workflow";
            this.btnNewReport.Click += new System.EventHandler(this.btnNewReport_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Image = global::Cymevio.Business.Main.Images.WorkflowEdit_16;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "Edit Workflow";
            this.buttonItem2.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // btnDeleteReport
            // 
            this.btnDeleteReport.BeginGroup = true;
            this.btnDeleteReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDeleteReport.Image = global::Cymevio.Business.Main.Images.WorkflowDelete_16;
            this.btnDeleteReport.Name = "btnDeleteReport";
            this.btnDeleteReport.Text = "Delete Workflow";
            this.btnDeleteReport.Click += new System.EventHandler(this.btnDeleteReport_Click);
            // 
            // btnViewReport
            // 
            this.btnViewReport.BeginGroup = true;
            this.btnViewReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnViewReport.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            this.btnViewReport.Name = "btnViewReport";
            this.btnViewReport.Text = "Monitor Datasources";
            this.btnViewReport.Click += new System.EventHandler(this.btnViewMonitor_Click);
            // 
            // buttonItem3
            // 
            this.buttonItem3.BeginGroup = true;
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.Image = global::Cymevio.Business.Main.Images.WorkflowRun_16;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "Preview Workflow";
            this.buttonItem3.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // lbItems
            // 
            this.lbItems.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lbItems.Name = "lbItems";
            this.lbItems.Text = "labelItem1";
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
            this.Large.Text = "&Large";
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
            this.splitContainer1.Panel1.Controls.Add(this.lvCharts);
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
            // lvCharts
            // 
            this.lvCharts.BackColor = System.Drawing.Color.White;
            // 
            // 
            // 
            this.lvCharts.Border.Class = "ListViewBorder";
            this.lvCharts.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvCharts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRepName,
            this.columnHeader2});
            this.lvCharts.ContextMenuStrip = this.contextMenu;
            this.lvCharts.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvCharts.ForeColor = System.Drawing.Color.Black;
            this.lvCharts.FullRowSelect = true;
            this.lvCharts.LargeImageList = this.imageListLarge;
            this.lvCharts.Location = new System.Drawing.Point(0, 0);
            this.lvCharts.Name = "lvCharts";
            this.lvCharts.Size = new System.Drawing.Size(613, 571);
            this.lvCharts.SmallImageList = this.imageList1;
            this.lvCharts.TabIndex = 0;
            this.lvCharts.UseCompatibleStateImageBehavior = false;
            this.lvCharts.View = System.Windows.Forms.View.Details;
            this.lvCharts.SelectedIndexChanged += new System.EventHandler(this.lvReports_SelectedIndexChanged);
            this.lvCharts.DoubleClick += new System.EventHandler(this.btnViewReport_Click);
            this.lvCharts.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvReports_KeyDown);
            // 
            // chRepName
            // 
            this.chRepName.Text = "Name";
            this.chRepName.Width = 350;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 300;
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
            this.contextMenu.Size = new System.Drawing.Size(206, 210);
            // 
            // viewReportToolStripMenuItem
            // 
            this.viewReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.WorkflowRun_16;
            this.viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
            this.viewReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.viewReportToolStripMenuItem.Text = "Preview Workflow";
            this.viewReportToolStripMenuItem.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // editReportToolStripMenuItem
            // 
            this.editReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.WorkflowEdit_16;
            this.editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
            this.editReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.editReportToolStripMenuItem.Text = "Edit Workflow";
            this.editReportToolStripMenuItem.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(202, 6);
            // 
            // deleteReportToolStripMenuItem
            // 
            this.deleteReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.WorkflowDelete_16;
            this.deleteReportToolStripMenuItem.Name = "deleteReportToolStripMenuItem";
            this.deleteReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.deleteReportToolStripMenuItem.Text = "Delete Workflow";
            this.deleteReportToolStripMenuItem.Click += new System.EventHandler(this.btnDeleteReport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(202, 6);
            // 
            // renameReportToolStripMenuItem
            // 
            this.renameReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.RenameFolderHS;
            this.renameReportToolStripMenuItem.Name = "renameReportToolStripMenuItem";
            this.renameReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.renameReportToolStripMenuItem.Text = "Rename Workflow";
            this.renameReportToolStripMenuItem.Click += new System.EventHandler(this.renameReportToolStripMenuItem_Click);
            // 
            // copyReportToolStripMenuItem
            // 
            this.copyReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.CopyHS;
            this.copyReportToolStripMenuItem.Name = "copyReportToolStripMenuItem";
            this.copyReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.copyReportToolStripMenuItem.Text = "Copy Workflow";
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
            this.addExistingItemToolStripMenuItem.Text = "Add Existing Workflow...";
            this.addExistingItemToolStripMenuItem.Click += new System.EventHandler(this.btnAddReport_Click);
            // 
            // exportSelectedFileToolStripMenuItem
            // 
            this.exportSelectedFileToolStripMenuItem.Name = "exportSelectedFileToolStripMenuItem";
            this.exportSelectedFileToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.exportSelectedFileToolStripMenuItem.Text = "Export Selected File...";
            this.exportSelectedFileToolStripMenuItem.Click += new System.EventHandler(this.exportSelectedFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(202, 6);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.refresh_16x16;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "file_extension_rpt.png");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "RepMan_16x16.png");
            // 
            // lbName
            // 
            this.lbName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            // 
            // 
            // 
            this.lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lbName.Location = new System.Drawing.Point(8, 292);
            this.lbName.Name = "lbName";
            this.lbName.Size = new System.Drawing.Size(236, 23);
            this.lbName.TabIndex = 1;
            // 
            // reportPreview
            // 
            this.reportPreview.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.reportPreview.Location = new System.Drawing.Point(7, 7);
            this.reportPreview.Name = "reportPreview";
            this.reportPreview.Size = new System.Drawing.Size(240, 280);
            this.reportPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.reportPreview.TabIndex = 0;
            this.reportPreview.TabStop = false;
            // 
            // StudioManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.bar1);
            this.Name = "StudioManagerControl";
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

		/// <summary>
		/// Only the child controls are built here. The panel has no services or managers until
		/// InitEditor is called, and none of the handlers below work before that.
		/// </summary>
		public WorkflowManagerControl()
		{
			InitializeComponent();
		}

		/// <summary>
		/// The base InitEditor is called first with the same arguments, and only then are this
		/// panel's services and managers set up.
		/// </summary>
		public override void InitEditor( DatabaseProvider provider,System.Windows.Forms.Form parentForm, 
            IFrameworkServiceProvider ifsp, object hint)
		{
			base.InitEditor(provider, parentForm, ifsp, hint);
            // Services must be fetched before the managers are built and before PopulateItems,
            // which reads projectService.Project straight away.
            projectService = ifsp.GetService<IProjectService>();
            iappService = ifsp.GetService<IApplicationService>();
            mainService = ifsp.GetService<IMainService>();

            // Both managers share the same ims instance that the base class holds, so their error
            // and question dialogs go through the same service as this panel's.
            reportDesigner = new ReportDesignerManager(ims);
            workflowManager = new WorkflowManager(ims);
            // The list is filled only after the services are in place. A panel that was never
            // initialised has a null projectService.
            PopulateItems();
		}
        //++++++++++++++++++++++++++++++++++++++++++++++++++++++++++++

        public void PopulateItems()
        {
            // BeginUpdate and EndUpdate stop the list from repainting once per added workflow.
            lvCharts.BeginUpdate();
            // The list is cleared before each refill, so Refresh or F5 replaces the rows instead
            // of appending duplicates.
            lvCharts.Items.Clear();
            // Rows appear in the same order as the project's Workflows list.
            foreach (NWorkflowItem item in projectService.Project.Workflows)
            {
                AddItem(item);
			}
            lvCharts.EndUpdate();
            // The first item is selected after the refill, which triggers SelectedIndexChanged and
            // loads its preview.
            SelectFirstItem(this.lvCharts);
        }
        /// <summary>
        /// The row's Tag holds the NWorkflowItem object itself, so every handler gets the workflow
        /// back from the selected row without a lookup. ImageIndex 0 is the single image set in
        /// each of the two image lists, so icons show in all three views.
        /// </summary>
        private void AddItem(NWorkflowItem rd)
        {
            ListViewItem item = new ListViewItem(rd.Name);
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, rd.Description));
            item.ImageIndex = 0;
            item.Tag = rd;
            this.lvCharts.Items.Add(item);
            // The count label is rewritten after each added item, so it stays correct after a
            // single add or import as well as after a full refill.
            this.lbItems.Text = string.Format("Items: {0}", lvCharts.Items.Count);
		}
        //**************************************************************
        #region replica chart
        private void btnNewReport_Click(object sender, System.EventArgs e)
        {
            NWorkflowItem newWorkflow = new NWorkflowItem();
            // The data source list and the existing workflows are handed to the setup form, which
            // receives the collection it can check a new name against.
            List<SourceData> sdList = GetDataSourceList();
            string itemName = "";

            // Cancelling the setup dialog returns before any item, temp path or archive entry is
            // created.
            using (Cymevio.Business.Gui.Win.Chart.WorkflowSetupForm frm = new Cymevio.Business.Gui.Win.Chart.WorkflowSetupForm(sdList,ims,projectService.Project.Workflows,false))
            {
                if (frm.ShowDialog( this )==DialogResult.OK)
                {
                    itemName = frm.ItemName;
                }
                else
                {
                    return;
                }
            }

            try
            {
                // FullPath is still empty on a new item, so GetTempFile assigns fresh temp paths
                // for the file and its preview here.
                newWorkflow.Name = itemName + workflowExt;
                GetTempFile(newWorkflow);
                // A null old path and false mark this as a new design. EditReport passes an empty
                // path and true for an existing workflow.
                workflowManager.DesignWorkflow(projectService, provider, newWorkflow, null, false);
                
                // The workflow is registered only if the designer actually wrote its file. Closing
                // the designer without saving leaves no file, and nothing is added to the list,
                // the project or the archive.
                if (File.Exists(newWorkflow.FullPath))
                {
                    AddItem(newWorkflow);
                    // The in-memory workflow list and the archive entry are updated together, so
                    // ReportExists and later lookups see the new name at once.
                    projectService.Project.Workflows.Add(newWorkflow);
                  
                    projectService.AddProjectFile(archiveFolder, newWorkflow.Name, newWorkflow.FullPath,
                      newWorkflow.PreviewName, newWorkflow.PreviewPath);
                }
            }
            catch (Exception ex)
            {
                // Failures from the designer or the archive are shown in a dialog and do not reach
                // the event handler.
                this.ims.ShowErrorDialog(ex);
            }

		}
        /// <summary>
        /// Wired to the toolbar button, the context-menu item, a double-click on the list, and
        /// Enter in the list. Only the first selected row is run.
        /// </summary>
        private void btnViewReport_Click(object sender, System.EventArgs e)
        {
            if (this.lvCharts.SelectedItems.Count==0)
            {
                return;
            }
            
            ListViewItem item = this.lvCharts.SelectedItems[0];
            NWorkflowItem workflow = item.Tag as NWorkflowItem;
            GetTempFile(workflow);
            // The archived file is extracted to the item's temp path before every run, so the run
            // uses the stored version and not whatever a previous edit left on disk. After the run
            // the monitor is opened.
            projectService.GetProjectFile(archiveFolder, workflow.Name, workflow.FullPath);
            workflowManager.ExecuteWorkflow(projectService, provider, workflow);
            ViewMonitor();
		}
        /// <summary>
        /// The preview name and the preview path are both made by GetSubFileName, one from the
        /// archive name and one from the temp path, so the archived preview entry and its extracted
        /// file stay paired.
        /// </summary>
        private void GetTempFile(NWorkflowItem repData)
        {
            // Temp paths are assigned only once per item. Later calls keep the existing FullPath,
            // so the designer, the runner and the preview all work on the same extracted file for
            // the rest of the session.
            if (string.IsNullOrEmpty(repData.FullPath))
            {
                repData.FullPath = GetTempFileName(workflowExt);
                repData.PreviewName = GetSubFileName(repData.Name);
                repData.PreviewPath = GetSubFileName(repData.FullPath);
			}
		}

        /// <summary>
        /// repData must be an NWorkflowItem. The cast throws InvalidCastException for any other
        /// BaseAnaItem.
        /// </summary>
        public override void LoadItem(BaseAnaItem repData)
        {
            // Callers such as EditReport depend on this to get the current archived copy at
            // FullPath before opening the designer.
            GetTempFile((NWorkflowItem)repData);
            projectService.GetProjectFile(archiveFolder, repData.Name, repData.FullPath);
        }
        
        private void editDataSourcesToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
			// Passes true to EditReport, the same call the Edit Workflow button and menu item
			// make.
			EditReport(true);
		}
        /// <summary>
        /// The editDataSource flag is taken as a parameter. The steps are to extract the archived
        /// copy, open the designer on it, and write the result back to the archive.
        /// </summary>
        private void EditReport(bool editDataSource)
        {
            if (this.lvCharts.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem item = this.lvCharts.SelectedItems[0];
            NWorkflowItem workflow = item.Tag as NWorkflowItem;

            try
            {
                LoadItem(workflow);
                string oldPath = string.Empty;
                workflowManager.DesignWorkflow(projectService, provider, workflow, oldPath, true);
                // The archive entry is rewritten after the designer returns, together with the
                // preview, so the stored copy matches what was edited.
                projectService.UpdateProjectFile(archiveFolder, workflow.Name, workflow.FullPath,workflow.PreviewName,workflow.PreviewPath);
            }
            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }

		}
        /// <summary>
        /// Returns null when no preview file exists at PreviewPath. Otherwise it loads the bitmap
        /// and returns it re-encoded as PNG bytes.
        /// </summary>
        private byte[] GetPreviewData(Cymevio.BI.Data.Chart.NChartItem repData)
        {
            byte[] imgData = null;
            if (File.Exists(repData.PreviewPath))
            {
                imgData = ImageUtility.BitmapToArray((Bitmap)Bitmap.FromFile(repData.PreviewPath), System.Drawing.Imaging.ImageFormat.Png);
            }
            return imgData;
        }

        private void btnEditReport_Click(object sender, System.EventArgs e)
        {
            EditReport(true);
		}
        private void btnAddReport_Click(object sender, System.EventArgs e)
        {
            // The .nwf filter is handed to AddFiles in the base class.
            AddFiles(filter);
		}

        private void exportSelectedFileToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
			// Exporting the selected rows is handled by the base class for this list view.
			ExportSelectedFiles(lvCharts);
		}
        /// <summary>
        /// fileName becomes the archive entry name unchanged. templatePath is the file whose
        /// contents are stored, so nothing is read from the temp FullPath. Temp paths are still
        /// assigned first, because the preview name and path are needed for the archive call.
        /// </summary>
        public override void AddItem(string fileName, string templatePath)
        {
            try
            {
                NWorkflowItem rd = new NWorkflowItem();
                rd.Name = fileName;
                GetTempFile(rd);

                // The duplicate check runs before anything is written to the archive, so a
                // rejected import leaves the project unchanged.
                if (ReportExists(rd))
                {
                    ims.ShowErrorDialog("A report with the same name already exists in the project.");
                    return;
                }

                // The archive is written before the in-memory list and the view. If AddProjectFile
                // throws, the exception is caught below before Workflows or the list view are
                // changed.
                projectService.AddProjectFile(archiveFolder, rd.Name, templatePath, rd.PreviewName, rd.PreviewPath);
                projectService.Project.Workflows.Add(rd);
                AddItem(rd);
               
            }
            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }

		}
        /// <summary>
        /// Scans the project's workflows in order and stops at the first matching name. An empty
        /// Workflows list returns false.
        /// </summary>
        private bool ReportExists(NWorkflowItem repData)
        {
            foreach (NWorkflowItem item in projectService.Project.Workflows)
            {
                // Names are compared without regard to case, so "Sales.nwf" and "sales.NWF" count
                // as the same workflow.
                if (item.Name.Equals(repData.Name, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
			}
            return false;
        }
        #endregion
        //*********************************************

        private void lvReports_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // A selection change that leaves nothing selected keeps the previous name label and
            // preview on screen.
            if (this.lvCharts.SelectedItems.Count == 0)
            {
                return;
            }

            ListViewItem item = this.lvCharts.SelectedItems[0];
            NWorkflowItem workflow = item.Tag as NWorkflowItem;
            
            // The label shows the archive name, extension included, for example "Sales.nwf".
            lbName.Text = workflow.Name;

            // The old preview is disposed before it is replaced so its image handle is released on
            // every selection change. It is also set to null so the picture box never paints a
            // disposed image if the new preview cannot be loaded.
            if (reportPreview.Image != null)
            {
                reportPreview.Image.Dispose();
                reportPreview.Image = null;
            }
            GetTempFile(workflow);
            // The preview is pulled from the project archive only when it has not already been
            // extracted to its temp path. A failed extraction is ignored on purpose: a workflow
            // without a preview just shows an empty picture box.
            if (!File.Exists(workflow.PreviewPath))
            {
                try
                {
                    projectService.GetProjectFile(archiveFolder, workflow.PreviewName, workflow.PreviewPath);
                }
                catch (Exception)
                {
                }
            }
            // This is checked again because the extraction above may have failed silently. A
            // preview file that cannot be read also leaves the box empty instead of raising an
            // error.
            if (File.Exists(workflow.PreviewPath))
            {
                try
                {
                    reportPreview.Image = ImageUtility.ImageFromFileReleaseHandle(workflow.PreviewPath);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// The Monitor Datasources button opens the monitor straight away, without running a
        /// workflow first.
        /// </summary>
        private void btnViewMonitor_Click(object sender, System.EventArgs e)
        {
            ViewMonitor();
		}
        /// <summary>
        /// Asks mainService to add a WorkflowMonitorControl to the workbench, labelled "Monitor".
        /// </summary>
        private void ViewMonitor()
		{
			this.mainService.AddWorkbenchControl<Cymevio.Business.Main.Controls.WorkflowMonitorControl>(null, "Monitor", "Monitor",false,null); 
		}
        /// <summary>
        /// Wired to the toolbar button, the context-menu item and the Delete key. The list view
        /// allows several rows to be selected, so every selected workflow is removed after a single
        /// confirmation.
        /// </summary>
        private void btnDeleteReport_Click(object sender, System.EventArgs e)
        {
            if (this.lvCharts.SelectedItems.Count == 0)
            {
                return;
            }

            DialogResult dr = ims.ShowQuestionDialog("Are you sure that you want to delete the selected Report(s)?");
            // Only an explicit No cancels. Any other dialog result goes on to delete.
            if (dr == DialogResult.No)
            {
                return;
            }
            try
            {
                NWorkflowItem workflow;
                foreach (ListViewItem item in lvCharts.SelectedItems)
                {
                    workflow = item.Tag as NWorkflowItem;
                    // Each workflow is removed from the archive together with its preview, from
                    // the project list, and from the view, in that order.
                    projectService.DeleteFile(archiveFolder, workflow.Name, workflow.PreviewName);
                    projectService.Project.Workflows.Remove(workflow);
                    this.lvCharts.Items.Remove(item);
                }
            }
            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }
            // The count is refreshed after the loop, so it is also correct when an exception
            // stopped the deletions partway.
            this.lbItems.Text = string.Format("Items: {0}", lvCharts.Items.Count);
		}
        /// <summary>
        /// Returns null when no row is selected. Otherwise it returns the workflow stored in the
        /// first selected row's Tag.
        /// </summary>
        private NWorkflowItem GetSelectedItem()
        {
            if (this.lvCharts.SelectedItems.Count == 0)
            {
                return null;
            }

            ListViewItem item = this.lvCharts.SelectedItems[0];
            return item.Tag as NWorkflowItem;
		}
        private void renameReportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring.Rename);
		}
        private void copyReportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring.Copy);
		}
        /// <summary>
        /// Rename and Copy both go through the base class's ItemCopyAndPaste on the same archive
        /// folder. Its boolean result is passed back, and both menu handlers ignore it.
        /// </summary>
        private bool TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring refoption)
        {
            return ItemCopyAndPaste(lvCharts, refoption, archiveFolder);
		}
        
        /// <summary>
        /// Refresh rebuilds the rows from the in-memory project list and does not read the archive
        /// again.
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
			PopulateItems();
		}
        private void Large_Click(object sender, System.EventArgs e)
        {
            // Large-icon view draws from imageListLarge.
            lvCharts.View = View.LargeIcon;
        }

        private void buttonItem8_Click(object sender, System.EventArgs e)
        {
            // Small-icon view draws from imageList1, the same list used by the details view.
            lvCharts.View = View.SmallIcon;
        }

        private void buttonItem7_Click(object sender, System.EventArgs e)
        {
            // Details view is the only one that shows the Description column.
            lvCharts.View = View.Details;
        }
        /// <summary>
        /// Enter runs the selected workflow, F5 reloads the list, and Delete asks for confirmation
        /// before removing the selected workflows. Any other key is ignored.
        /// </summary>
        private void lvReports_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Null EventArgs are passed because these handlers never read them.
                btnViewReport_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                // F5 performs the same reload as the Refresh menu item.
                PopulateItems();
            }
            else if (e.KeyCode == Keys.Delete)
            {
                // The Delete key goes through the same confirmation as the button, so nothing is
                // removed without a Yes.
                btnDeleteReport_Click(sender, null);
            }
        }
    }
}
