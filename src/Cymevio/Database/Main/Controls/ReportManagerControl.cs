/*
 * A Windows Forms control that lists the project's reports and lets the user view, create, edit,
 * delete, rename, copy, import and export them. InitEditor takes the project and application
 * services from ifsp, builds the report managers and fills the list from
 * projectService.Project.Reports. Each report's file and preview image are kept in the project
 * archive under archiveFolder. Before a report is viewed, edited or previewed, GetTempFile gives
 * it a temp path and GetProjectFile extracts the archived file there. Create and edit run the
 * report designer on that temp file and then write it back with AddProjectFile or
 * UpdateProjectFile, while each row's Tag holds the NReportItem that the handlers read from the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Cymevio.BI.Data.Report;
using Cymevio.BI.Logic.Report;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Gui.Win.Report;
using Cymevio.Business.Logic.Report;
using Cymevio.Business.Main;
using Cymevio.Business.Reporting.Logic;
using Cymevio.Business.Win;
using Cymevio.Common.Drawing;
using Cymevio.Analytics.Framework;
using Cymevio.Common.Utility;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Main.Properties;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// report database content manager
    /// </summary>
    public class ReportManagerControl : BaseManagerControl
    {
        /// <summary>
        /// Owns the context menu and both image lists created in InitializeComponent; Dispose
        /// releases them through this container.
        /// </summary>
        private IContainer components;
        private ListViewEx lvUsers;
        private ColumnHeader columnHeader1;
        private Bar bar1;
        private ButtonItem btnNewReport;
        private ButtonItem buttonItem2;
        private ButtonItem buttonItem3;
        private ButtonItem btnDeleteReport;
        private SplitContainer splitContainer1;
        private ListViewEx lvReports;
        private ColumnHeader chRepName;
        private PictureBox reportPreview;
        private ContextMenuStrip contextMenu;
        private ToolStripMenuItem viewReportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripMenuItem newReportToolStripMenuItem;
        private ToolStripMenuItem editReportToolStripMenuItem;
        private ToolStripMenuItem deleteReportToolStripMenuItem;
        private ToolStripMenuItem addExistingItemToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripMenuItem renameReportToolStripMenuItem;
        private ToolStripMenuItem copyReportToolStripMenuItem;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripMenuItem refreshToolStripMenuItem;
        private ToolStripMenuItem editDataSourcesToolStripMenuItem;
        private ToolStripMenuItem exportSelectedFileToolStripMenuItem;
        private ButtonItem buttonItem7;
        private ButtonItem buttonItem8;
        private ButtonItem Large;
        private ToolStripSeparator toolStripSeparator5;
        private ImageList imageList1;
        private ImageList imageListLarge;
        private LabelX lbName;
        private LabelItem lbItems;
        /// <summary>
        /// Created in InitEditor; every design, view and table-list call goes through it, so the
        /// handlers depend on InitEditor having run first.
        /// </summary>
        private ReportManager reportManager;
        /// <summary>
        /// Folder key passed to every archive call (AddProjectFile, UpdateProjectFile,
        /// GetProjectFile, DeleteFile, ItemCopyAndPaste), so all reports and their previews share
        /// it.
        /// </summary>
        private string archiveFolder = "Report";
        /// <summary>
        /// One instance is built with the control and reused for every new report.
        /// </summary>
        private DataSetManager dataSetManager = new DataSetManager();
        private ReportDesignerManager reportDesigner;
        /// <summary>
        /// Appended only to the names of reports made through New Report; imported files keep the
        /// name they were added with.
        /// </summary>
        private string subFileExtension = ".docrep";
        /// <summary>
        /// Extension passed to GetTempFileName for the temp report files.
        /// </summary>
        private string ext = ".rep";
        /// <summary>
        /// Open-file filter handed to AddFiles, so Add Existing Report lists only .rep files.
        /// </summary>
        private string filter = "Report |*.rep";

        /// <summary>
        /// report database content manager dispose
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The base cleanup runs before the component container is released and before the base
            // Dispose.
            base.DisposeControl();
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// InitializeComponent
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(
                typeof (ReportManagerControl));
            lvUsers = new ListViewEx();
            columnHeader1 = new ColumnHeader();
            bar1 = new Bar();
            btnNewReport = new ButtonItem();
            buttonItem2 = new ButtonItem();
            btnDeleteReport = new ButtonItem();
            buttonItem3 = new ButtonItem();
            lbItems = new LabelItem();
            buttonItem7 = new ButtonItem();
            buttonItem8 = new ButtonItem();
            Large = new ButtonItem();
            splitContainer1 = new SplitContainer();
            lvReports = new ListViewEx();
            chRepName = new ColumnHeader();
            contextMenu = new ContextMenuStrip(components);
            viewReportToolStripMenuItem = new ToolStripMenuItem();
            newReportToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator1 = new ToolStripSeparator();
            editDataSourcesToolStripMenuItem = new ToolStripMenuItem();
            editReportToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator5 = new ToolStripSeparator();
            deleteReportToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator2 = new ToolStripSeparator();
            renameReportToolStripMenuItem = new ToolStripMenuItem();
            copyReportToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator3 = new ToolStripSeparator();
            addExistingItemToolStripMenuItem = new ToolStripMenuItem();
            exportSelectedFileToolStripMenuItem = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            refreshToolStripMenuItem = new ToolStripMenuItem();
            imageListLarge = new ImageList(components);
            imageList1 = new ImageList(components);
            lbName = new LabelX();
            reportPreview = new PictureBox();
            ((ISupportInitialize) (bar1)).BeginInit();
            ((ISupportInitialize) (splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            contextMenu.SuspendLayout();
            ((ISupportInitialize) (reportPreview)).BeginInit();
            SuspendLayout();
            // lvUsers
            lvUsers.Anchor = ((AnchorStyles) ((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
            lvUsers.BackColor = Color.White;
            lvUsers.Border.Class = "ListViewBorder";
            lvUsers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lvUsers.Columns.AddRange(new[]
                                    {columnHeader1});
            lvUsers.ForeColor = Color.Black;
            lvUsers.Location = new Point(0, 28);
            lvUsers.MultiSelect = false;
            lvUsers.Name = "lvUsers";
            lvUsers.Size = new Size(680, 409);
            lvUsers.TabIndex = 1;
            lvUsers.UseCompatibleStateImageBehavior = false;
            lvUsers.View = View.Details;
            // columnHeader1
            columnHeader1.Text = "User Name";
            columnHeader1.Width = 652;
            // bar1
            bar1.Dock = DockStyle.Top;
            bar1.Font = new Font("Segoe UI", 8.25F);
            bar1.Items.AddRange(new BaseItem[]
                                {btnNewReport, buttonItem2, btnDeleteReport, buttonItem3, lbItems, buttonItem7, buttonItem8, Large});
            bar1.Location = new Point(0, 0);
            bar1.Name = "bar1";
            bar1.Size = new Size(879, 25);
            bar1.Stretch = true;
            bar1.Style = eDotNetBarStyle.StyleManagerControlled;
            bar1.TabIndex = 4;
            bar1.TabStop = false;
            bar1.Text = "bar1";
            // btnNewReport
            btnNewReport.ButtonStyle = eButtonStyle.ImageAndText;
            btnNewReport.Image = Images.Reports_Column_Chart_New;
            btnNewReport.Name = "btnNewReport";
            btnNewReport.Text = "New Report";
            btnNewReport.Click += btnNewReport_Click;
            // buttonItem2
            buttonItem2.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem2.Image = Images.Reports_Column_Chart_Configuration;
            buttonItem2.Name = "buttonItem2";
            buttonItem2.Text = "Edit Report";
            buttonItem2.Click += btnEditReport_Click;
            // btnDeleteReport
            btnDeleteReport.BeginGroup = true;
            btnDeleteReport.ButtonStyle = eButtonStyle.ImageAndText;
            btnDeleteReport.Image = Images.Reports_Column_Chart_Delete;
            btnDeleteReport.Name = "btnDeleteReport";
            btnDeleteReport.Text = "Delete Report";
            btnDeleteReport.Click += btnDeleteReport_Click;
            // buttonItem3
            buttonItem3.BeginGroup = true;
            buttonItem3.ButtonStyle = eButtonStyle.ImageAndText;
            buttonItem3.Image = Images.Reports_Column_Chart_Search;
            buttonItem3.Name = "buttonItem3";
            buttonItem3.Text = "View";
            buttonItem3.Click += btnViewReport_Click;
            // lbItems
            lbItems.ItemAlignment = eItemAlignment.Far;
            lbItems.Name = "lbItems";
            lbItems.Text = "Items";
            // buttonItem7
            buttonItem7.Image = Images.application_view_detail;
            buttonItem7.ItemAlignment = eItemAlignment.Far;
            buttonItem7.Name = "buttonItem7";
            buttonItem7.Text = "Details";
            buttonItem7.Click += buttonItem7_Click;
            // buttonItem8
            buttonItem8.Image = Images.application_view_icons;
            buttonItem8.ItemAlignment = eItemAlignment.Far;
            buttonItem8.Name = "buttonItem8";
            buttonItem8.Text = "Small";
            buttonItem8.Click += buttonItem8_Click;
            // Large
            Large.Image = Images.application_view_icons;
            Large.ItemAlignment = eItemAlignment.Far;
            Large.Name = "Large";
            Large.Text = "Large";
            Large.Click += Large_Click;
            // splitContainer1
            splitContainer1.BorderStyle = BorderStyle.Fixed3D;
            splitContainer1.Dock = DockStyle.Fill;
            splitContainer1.FixedPanel = FixedPanel.Panel2;
            splitContainer1.Location = new Point(0, 25);
            splitContainer1.Name = "splitContainer1";
            // splitContainer1.Panel1
            splitContainer1.Panel1.Controls.Add(lvReports);
            // splitContainer1.Panel2
            splitContainer1.Panel2.BackColor = SystemColors.Window;
            splitContainer1.Panel2.Controls.Add(lbName);
            splitContainer1.Panel2.Controls.Add(reportPreview);
            splitContainer1.Size = new Size(879, 575);
            splitContainer1.SplitterDistance = 617;
            splitContainer1.TabIndex = 5;
            // lvReports
            lvReports.BackColor = Color.White;
            lvReports.Border.Class = "ListViewBorder";
            lvReports.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lvReports.Columns.AddRange(new[]
                                       {chRepName});
            lvReports.ContextMenuStrip = contextMenu;
            lvReports.Dock = DockStyle.Fill;
            lvReports.ForeColor = Color.Black;
            lvReports.FullRowSelect = true;
            lvReports.LargeImageList = imageListLarge;
            lvReports.Location = new Point(0, 0);
            lvReports.Name = "lvReports";
            lvReports.Size = new Size(613, 571);
            lvReports.SmallImageList = imageList1;
            lvReports.TabIndex = 0;
            lvReports.UseCompatibleStateImageBehavior = false;
            lvReports.View = View.Details;
            lvReports.SelectedIndexChanged += lvReports_SelectedIndexChanged;
            lvReports.DoubleClick += btnViewReport_Click;
            lvReports.KeyDown += lvReports_KeyDown;
            // chRepName
            chRepName.Text = "Name";
            chRepName.Width = 350;
            // contextMenu
            contextMenu.Items.AddRange(new ToolStripItem[]
                                       {viewReportToolStripMenuItem, newReportToolStripMenuItem, toolStripSeparator1, editDataSourcesToolStripMenuItem, editReportToolStripMenuItem, toolStripSeparator5, deleteReportToolStripMenuItem, toolStripSeparator2, renameReportToolStripMenuItem, copyReportToolStripMenuItem, toolStripSeparator3, addExistingItemToolStripMenuItem, exportSelectedFileToolStripMenuItem, toolStripSeparator4, refreshToolStripMenuItem});
            contextMenu.Name = "contextMenu";
            contextMenu.Size = new Size(225, 254);
            // viewReportToolStripMenuItem
            viewReportToolStripMenuItem.Image = Images.Reports_Column_Chart_Search;
            viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
            viewReportToolStripMenuItem.Size = new Size(224, 22);
            viewReportToolStripMenuItem.Text = "View Report";
            viewReportToolStripMenuItem.Click += btnViewReport_Click;
            // newReportToolStripMenuItem
            newReportToolStripMenuItem.Image = Images.Reports_Column_Chart_Add;
            newReportToolStripMenuItem.Name = "newReportToolStripMenuItem";
            newReportToolStripMenuItem.Size = new Size(224, 22);
            newReportToolStripMenuItem.Text = "New Report";
            newReportToolStripMenuItem.Click += btnNewReport_Click;
            // toolStripSeparator1
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new Size(221, 6);
            // editDataSourcesToolStripMenuItem
            editDataSourcesToolStripMenuItem.Name = "editDataSourcesToolStripMenuItem";
            editDataSourcesToolStripMenuItem.Size = new Size(224, 22);
            editDataSourcesToolStripMenuItem.Text = "Edit Report Data Sources";
            editDataSourcesToolStripMenuItem.Click += editDataSourcesToolStripMenuItem_Click;
            // editReportToolStripMenuItem
            editReportToolStripMenuItem.Image = Images.Reports_Column_Chart_Configuration;
            editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
            editReportToolStripMenuItem.Size = new Size(224, 22);
            editReportToolStripMenuItem.Text = "Edit Report";
            editReportToolStripMenuItem.Click += btnEditReport_Click;
            // toolStripSeparator5
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new Size(221, 6);
            // deleteReportToolStripMenuItem
            deleteReportToolStripMenuItem.Image = Images.Reports_Column_Chart_Delete;
            deleteReportToolStripMenuItem.Name = "deleteReportToolStripMenuItem";
            deleteReportToolStripMenuItem.Size = new Size(224, 22);
            deleteReportToolStripMenuItem.Text = "Delete Report";
            deleteReportToolStripMenuItem.Click += btnDeleteReport_Click;
            // toolStripSeparator2
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new Size(221, 6);
            // renameReportToolStripMenuItem
            renameReportToolStripMenuItem.Image = Images.RenameFolderHS;
            renameReportToolStripMenuItem.Name = "renameReportToolStripMenuItem";
            renameReportToolStripMenuItem.Size = new Size(224, 22);
            renameReportToolStripMenuItem.Text = "Rename";
            renameReportToolStripMenuItem.Click += renameReportToolStripMenuItem_Click;
            // copyReportToolStripMenuItem
            copyReportToolStripMenuItem.Image = Images.CopyHS;
            copyReportToolStripMenuItem.Name = "copyReportToolStripMenuItem";
            copyReportToolStripMenuItem.Size = new Size(224, 22);
            copyReportToolStripMenuItem.Text = "Copy ";
            copyReportToolStripMenuItem.Click += copyReportToolStripMenuItem_Click;
            // toolStripSeparator3
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new Size(221, 6);
            // addExistingItemToolStripMenuItem
            addExistingItemToolStripMenuItem.Name = "addExistingItemToolStripMenuItem";
            addExistingItemToolStripMenuItem.Size = new Size(224, 22);
            addExistingItemToolStripMenuItem.Text = "Add Existing Report";
            addExistingItemToolStripMenuItem.Click += btnAddReport_Click;
            // exportSelectedFileToolStripMenuItem
            exportSelectedFileToolStripMenuItem.Name = "exportSelectedFileToolStripMenuItem";
            exportSelectedFileToolStripMenuItem.Size = new Size(224, 22);
            exportSelectedFileToolStripMenuItem.Text = "Export Selected File";
            exportSelectedFileToolStripMenuItem.Click += exportSelectedFileToolStripMenuItem_Click;
            // toolStripSeparator4
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new Size(221, 6);
            // refreshToolStripMenuItem
            refreshToolStripMenuItem.Image = Images.refresh_16x16;
            refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            refreshToolStripMenuItem.Size = new Size(224, 22);
            refreshToolStripMenuItem.Text = "Refresh";
            refreshToolStripMenuItem.Click += refreshToolStripMenuItem_Click;
            // imageListLarge
            imageListLarge.ImageStream =
                (ImageListStreamer) (resources.GetObject("imageListLarge.ImageStream"));
            imageListLarge.TransparentColor = Color.Transparent;
            imageListLarge.Images.SetKeyName(0, "Reports_Column_Chart_32x32.png");
            // imageList1
            imageList1.ImageStream =
                (ImageListStreamer) (resources.GetObject("imageList1.ImageStream"));
            imageList1.TransparentColor = Color.Transparent;
            imageList1.Images.SetKeyName(0, "Reports_Column_Chart_16x16.png");
            // lbName
            lbName.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lbName.Location = new Point(10, 299);
            lbName.Name = "lbName";
            lbName.Size = new Size(236, 23);
            lbName.TabIndex = 1;
            // reportPreview
            reportPreview.Anchor = ((AnchorStyles) ((AnchorStyles.Top | AnchorStyles.Right)));
            reportPreview.Location = new Point(14, 7);
            reportPreview.Name = "reportPreview";
            reportPreview.Size = new Size(225, 286);
            reportPreview.SizeMode = PictureBoxSizeMode.CenterImage;
            reportPreview.TabIndex = 0;
            reportPreview.TabStop = false;
            // ReportManagerControl
            AutoScaleDimensions = new SizeF(6F, 13F);
            Controls.Add(splitContainer1);
            Controls.Add(bar1);
            Name = "ReportManagerControl";
            Size = new Size(879, 600);
            ((ISupportInitialize) (bar1)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize) (splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            contextMenu.ResumeLayout(false);
            ((ISupportInitialize) (reportPreview)).EndInit();
            ResumeLayout(false);
        }

        /// <summary>
        /// report database content manager
        /// </summary>
        public ReportManagerControl()
        {
            // Only the controls are built here; the list stays empty until InitEditor supplies the
            // services and calls PopulateItems.
            InitializeComponent();
        }

        /// <summary>
        /// InitEditor
        /// </summary>
        public override void InitEditor(DatabaseProvider provider, Form parentForm, IFrameworkServiceProvider ifsp,
            object hint)
        {
            // The base call comes first, and the services and managers below are set before
            // PopulateItems, which reads projectService.Project.
            base.InitEditor(provider, parentForm, ifsp, hint);

            projectService = ifsp.GetService<IProjectService>();
            iappService = ifsp.GetService<IApplicationService>();

            // Both managers take ims, so they are created after the base call.
            reportDesigner = new ReportDesignerManager(ims);
            reportManager = new ReportManager(ims);

            // Fills the list once the services and managers are in place.
            PopulateItems();
        }

        /// <summary>
        /// PopulateItems
        /// </summary>
        public void PopulateItems()
        {
            // BeginUpdate/EndUpdate batch the repaint while the list is rebuilt; the first item is
            // selected afterwards, which also refreshes the preview.
            lvReports.BeginUpdate();
            lvReports.Items.Clear();
            // Rows follow the order of the project's Reports collection.
            foreach (NReportItem repData in projectService.Project.Reports)
                AddItem(repData);
            lvReports.EndUpdate();
            SelectFirstItem(lvReports);
        }

        /// <summary>
        /// AddItem
        /// </summary>
        private void AddItem(NReportItem rd)
        {
            // The row text is the stored name, including any extension such as ".docrep".
            ListViewItem item = new ListViewItem(rd.Name);

            // The list defines only one column, so this path subitem is kept on the row but not
            // shown in Details view.
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, rd.FullPath));
            // Index 0 is the single image in each of imageList1 and imageListLarge, so the row
            // shows the same icon in every view.
            item.ImageIndex = 0;
            // Handlers read the report back from Tag, so the row and the project entry share one
            // NReportItem instance.
            item.Tag = rd;
            lvReports.Items.Add(item);
            // The count label is updated per added item and after a delete.
            lbItems.Text = string.Format("Items: {0}", lvReports.Items.Count);
        }

        /// <summary>
        /// btnNewReport_Click: Display ReportSetupForm to create a new report
        /// </summary>
        private void btnNewReport_Click(object sender, EventArgs e)
        {
            // A fresh item has no FullPath yet, so GetTempFile below assigns its temp paths.
            NReportItem repData = new NReportItem();
            List<SourceData> tableList = GetDataSourceList();
            string reportName = "";
            using (ReportSetupForm reportSetupForm =
                new ReportSetupForm(provider, iappService, ims, projectService, repData, tableList))
            {
                // Cancelling the setup dialog returns before any data set, file or list entry is
                // made.
                if (reportSetupForm.ShowDialog(this) == DialogResult.OK)
                {
                    reportName = reportSetupForm.reportName;
                    // The dialog's table list replaces the one gathered from GetDataSourceList.
                    tableList = reportSetupForm.TableList;
                }
                else
                    return;
            }

            try
            {
                string wherestr = "";
                // The data set is built before the report file exists; if this throws, the catch
                // shows the error and no report item is added.
                dataSetManager.GetDataSet(projectService, provider, tableList, true, out wherestr);
                // The wait cursor is reset only on the success path; an exception skips the reset
                // below.
                Cursor.Current = Cursors.WaitCursor;
                // The stored name carries subFileExtension; ReportExists compares this full name,
                // so a report named "Sales" is stored and matched as "Sales.docrep".
                repData.Name = reportName + subFileExtension;

                // Because the new item has no FullPath, this assigns its temp report and preview
                // paths before the designer writes to them.
                GetTempFile(repData);

                // The sixth argument is false here and true in EditReport; the designer writes the
                // new report to repData.FullPath, which the File.Exists check below tests.
                reportManager.DesignReport(projectService, provider, repData,
                    repData.FullPath, tableList, false, true);
                // The item is registered only when the designer actually wrote a file, so
                // cancelling the designer leaves neither a list entry nor a project file behind.
                if (File.Exists(repData.FullPath))
                {
                    AddItem(repData);
                    projectService.Project.Reports.Add(repData);
                    // The temp report and its preview are copied into the archive under the stored
                    // name, for example "Sales.docrep", and the preview under PreviewName.
                    projectService.AddProjectFile(archiveFolder, repData.Name, repData.FullPath, repData.PreviewName,
                        repData.PreviewPath);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// btnViewReport_Click
        /// </summary>
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            if (lvReports.SelectedItems.Count == 0)
                return;

            // Re-read the provider on every view so the report runs against the current one rather
            // than the one captured in InitEditor.
            provider = ifsp.Provider;

            // Only the first selected row is viewed, even when several are selected.
            ListViewItem item = lvReports.SelectedItems[0];

            // A row whose Tag is not an NReportItem yields null here, which fails in GetTempFile.
            NReportItem repData = (item.Tag as NReportItem);

            GetTempFile(repData);

            // Extract the archived report to its temp path before viewing, so the viewer reads the
            // current archived content.
            projectService.GetProjectFile(archiveFolder, repData.Name, repData.FullPath);
            reportManager.ViewReport(projectService, provider, repData);
        }

        /// <summary>
        /// GetTempFile
        /// </summary>
        private void GetTempFile(NReportItem repData)
        {
            // Temp paths are assigned once per item and kept on it, so later views, edits and
            // previews reuse the same extracted files. The preview name comes from GetSubFileName;
            // the preview path is where the designer saves the thumbnail, beside the report file.
            if (string.IsNullOrEmpty(repData.FullPath))
            {
                // Example: if GetTempFileName returns "tmp1.rep", PreviewPath becomes
                // "tmp1.rep_Preview.png" in the same folder.
                repData.FullPath = GetTempFileName(ext);
                // PreviewName is the preview's entry name in the archive, used by GetProjectFile
                // and DeleteFile; PreviewPath is its local copy.
                repData.PreviewName = GetSubFileName(repData.Name);
                repData.PreviewPath = repData.FullPath + "_Preview.png";
            }
        }

        /// <summary>
        /// LoadItem
        /// </summary>
        public override void LoadItem(BaseAnaItem repData)
        {
            // The cast throws for any item that is not an NReportItem.
            GetTempFile((NReportItem) repData);
            // The archive entry is looked up by the report's stored name and written to its temp
            // path, replacing any earlier extraction there.
            projectService.GetProjectFile(archiveFolder, repData.Name, repData.FullPath);
        }

        /// <summary>
        /// editDataSourcesToolStripMenuItem_Click
        /// </summary>
        private void editDataSourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Opens the data-sources dialog before the designer.
            EditReport(true);
        }

        /// <summary>
        /// EditReport
        /// </summary>
        private void EditReport(bool editDataSource)
        {
            // Without design permission the edit does nothing and shows no message.
            if (!ECDData.HasPermission(EntityAccess.ReportDesign))
                return;
            if (lvReports.SelectedItems.Count == 0)
                return;
            ListViewItem item = lvReports.SelectedItems[0];
            NReportItem repData = (item.Tag as NReportItem);
            // Passed to DesignReport so the designer knows whether the data sources were just
            // changed in the dialog.
            bool editDataSources = editDataSource;

            try
            {
                // Make sure the report has a temp path and that the archived file has been
                // extracted there before its table list is read from it.
                LoadItem(repData);

                List<SourceData> tableList = null;
                // The table list is read from the file just extracted, so it reflects the archived
                // version.
                tableList = reportManager.GetTableList(repData.FullPath);

                // With editDataSource set, cancelling the data-sources dialog aborts the whole
                // edit, so neither the designer nor the archive update runs.
                if (editDataSource)
                {
                    // The dialog starts from the table list read from the file; on OK its
                    // TableList replaces that list for the designer.
                    using (ReportDataSourcesForm repform = new ReportDataSourcesForm(provider, iappService, ims,
                        projectService, repData, tableList))
                    {
                        if (repform.ShowDialog(this) == DialogResult.OK)
                        {
                            string reportFilePath = repform.ReportFilePath;
                            tableList = repform.TableList;
                        }
                        else
                            return;
                    }
                }

                // The designer edits the temp file in place; the sixth argument true marks this as
                // an edit of an existing report.
                reportManager.DesignReport(projectService, provider, repData,
                    repData.FullPath, tableList, true, editDataSources);
                // After the designer returns, the temp report and preview are written back over
                // the archived entries under the same names.
                projectService.UpdateProjectFile(archiveFolder, repData.Name, repData.FullPath, repData.PreviewName,
                    repData.PreviewPath);
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// btnEditReport_Click
        /// </summary>
        private void btnEditReport_Click(object sender, EventArgs e)
        {
            // Goes straight to the designer with the report's current table list.
            EditReport(false);
        }

        /// <summary>
        /// btnAddReport_Click
        /// </summary>
        private void btnAddReport_Click(object sender, EventArgs e)
        {
            AddFiles(filter);
        }

        /// <summary>
        /// exportSelectedFileToolStripMenuItem_Click
        /// </summary>
        private void exportSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (lvReports.SelectedItems.Count == 0)
                return;
            // Exports the selected rows through the shared base routine.
            ExportSelectedFiles(lvReports);
        }

        /// <summary>
        /// AddItem
        /// </summary>
        public override void AddItem(string fileName, string templatePath)
        {
            // Unlike New Report, this path requires design permission and rejects duplicate names.
            if (!ECDData.HasPermission(EntityAccess.ReportDesign))
                return;

            try
            {
                NReportItem repData = new NReportItem();
                // The name is used as given, with no subFileExtension appended.
                repData.Name = fileName;
                // Temp paths are assigned now, so PreviewName and PreviewPath are known before the
                // archive write.
                GetTempFile(repData);

                // Names are compared ignoring case, so "Sales.rep" and "SALES.rep" count as the
                // same report.
                if (ReportExists(repData))
                {
                    ims.ShowErrorDialog("Report '" + fileName + "' has already been added to the project.");
                    return;
                }

                // The archive is written before the in-memory list and the view; if the archive
                // call throws, the project and the list stay unchanged.
                projectService.AddProjectFile(archiveFolder, repData.Name, templatePath, repData.PreviewName,
                    repData.PreviewPath);
                // The model and the list are updated only after the archive write succeeds.
                projectService.Project.Reports.Add(repData);
                AddItem(repData);
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// ReportExists
        /// </summary>
        private bool ReportExists(NReportItem repData)
        {
            // A linear scan over the project's reports; with no reports it returns false.
            foreach (NReportItem reportdata in projectService.Project.Reports)
            {
                // Only names are compared; two files at different paths with the same name still
                // count as a duplicate.
                if (reportdata.Name.Equals(repData.Name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// lvReports_SelectedIndexChanged
        /// </summary>
        private void lvReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without design permission the selection does not update the name label or the
            // preview, so the previous preview stays visible.
            if (!ECDData.HasPermission(EntityAccess.ReportDesign))
                return;
            if (lvReports.SelectedItems.Count == 0)
                return;

            ListViewItem item = lvReports.SelectedItems[0];
            NReportItem repData = (item.Tag as NReportItem);

            // The label shows the stored name, extension included.
            lbName.Text = repData.Name;

            // Dispose the old image before loading the next one so each selection change does not
            // leak a GDI handle.
            if (reportPreview.Image != null)
            {
                reportPreview.Image.Dispose();
                reportPreview.Image = null;
            }

            // Makes sure PreviewPath is set before it is tested below.
            GetTempFile(repData); 

            // The preview is extracted only once; if a file is already at the temp preview path,
            // it is reused as is.
            if (!File.Exists(repData.PreviewPath))
            {
                // A missing or failing preview leaves the picture box empty instead of
                // interrupting the selection change.
                try
                {
                    // The preview is looked up in the archive by PreviewName, not by the report
                    // name.
                    projectService.GetProjectFile(archiveFolder, repData.PreviewName, repData.PreviewPath);
                }
                catch (Exception)
                {                     
                }
            }
            
            if (File.Exists(repData.PreviewPath))
            {
                try
                {
                    // The load goes through ImageFromFileReleaseHandle so the temp preview file is
                    // not held open by the displayed image.
                    reportPreview.Image = ImageUtility.ImageFromFileReleaseHandle(repData.PreviewPath);
                }
                catch (Exception)
                {                     
                }
            }
        }

        /// <summary>
        /// btnDeleteReport_Click
        /// </summary>
        private void btnDeleteReport_Click(object sender, EventArgs e)
        {
            // Deleting needs design permission; without it the handler returns silently, also when
            // reached through the Delete key.
            if (!ECDData.HasPermission(EntityAccess.ReportDesign))
                return;
            if (lvReports.SelectedItems.Count == 0)
                return;

            // Only an explicit No aborts; any other dialog result goes ahead with the delete.
            DialogResult result = ims.ShowQuestionDialog(Resources.DELETEWARNING);
            if (result == DialogResult.No)
                return;
            try
            {
                // Items are removed from the same collection being enumerated. The list uses the
                // default MultiSelect, so several rows can be selected here.
                foreach (ListViewItem item in lvReports.SelectedItems)
                {
                    NReportItem repData = (item.Tag as NReportItem);
                    // Each report's report and preview files are removed from the archive first,
                    // then the report from the project model, then its row. A failure partway
                    // leaves the earlier reports already deleted.
                    projectService.DeleteFile(archiveFolder, repData.Name, repData.PreviewName);
                    // Removing it from the project model drops it from later PopulateItems and
                    // ReportExists checks.
                    projectService.Project.Reports.Remove(repData);
                    lvReports.Items.Remove(item);
                }
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
            // Runs even after an error, so the count matches the rows that were removed before the
            // failure.
            lbItems.Text = string.Format("Items: {0}", lvReports.Items.Count);
        }

        /// <summary>
        /// GetSelectedItem
        /// </summary>
        private NReportItem GetSelectedItem()
        {
            // Returns null when nothing is selected, otherwise the first selected report.
            if (lvReports.SelectedItems.Count == 0)
                return null;
            ListViewItem item = lvReports.SelectedItems[0];
            return item.Tag as NReportItem;
        }

        /// <summary>
        /// renameReportToolStripMenuItem_Click
        /// </summary>
        private void renameReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rename and copy both go through ItemCopyAndPaste and differ only in the Refactoring
            // option.
            TemplateRefactoring(Refactoring.Rename);
        }

        /// <summary>
        /// copyReportToolStripMenuItem_Click
        /// </summary>
        private void copyReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TemplateRefactoring(Refactoring.Copy);
        }

        /// <summary>
        /// TemplateRefactoring
        /// </summary>
        private bool TemplateRefactoring(Refactoring refoption)
        {
            // The result of ItemCopyAndPaste is returned, but both click handlers ignore it.
            return ItemCopyAndPaste(lvReports, refoption, archiveFolder);
        }

        /// <summary>
        /// refreshToolStripMenuItem_Click
        /// </summary>
        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Rebuilds the list from the project model and reselects the first item.
            PopulateItems();
        }

        /// <summary>
        /// Large_Click
        /// </summary>
        private void Large_Click(object sender, EventArgs e)
        {
            // LargeIcon draws from imageListLarge; SmallIcon and Details use imageList1.
            lvReports.View = View.LargeIcon;
        }

        /// <summary>
        /// buttonItem8_Click
        /// </summary>
        private void buttonItem8_Click(object sender, EventArgs e)
        {
            lvReports.View = View.SmallIcon;
        }

        /// <summary>
        /// buttonItem7_Click
        /// </summary>
        private void buttonItem7_Click(object sender, EventArgs e)
        {
            lvReports.View = View.Details;
        }

        /// <summary>
        /// lvReports_KeyDown
        /// </summary>
        private void lvReports_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter views the selected report, the same as a double-click.
            if (e.KeyCode == Keys.Enter)
            {
                // The handlers accept null EventArgs since they never read it.
                btnViewReport_Click(sender, null);
                return;
            }
            if (e.KeyCode == Keys.F5)
            {
                // F5 rebuilds the list the same way as the Refresh menu item.
                PopulateItems();
                return;
            }
            // Delete goes through the same permission check and confirmation as the Delete Report
            // button.
            if (e.KeyCode == Keys.Delete)
                btnDeleteReport_Click(sender, null);
        }
    }
}
