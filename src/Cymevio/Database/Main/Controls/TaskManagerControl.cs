/*
 * Shows the open project's workflows in a list with a name label and preview picture beside it,
 * and lets the user create, edit, run, import, delete, rename, copy and export them. InitEditor
 * fetches the services, builds the managers and fills the list from
 * projectService.Project.Workflows. Each list row holds its NWorkflowItem in Tag. The handlers
 * keep three stores in step: the list view, the in-memory Workflows collection, and the archive
 * folder reached through projectService. Before a workflow is designed, run or previewed,
 * GetTempFile gives it local temp paths and GetProjectFile copies the archived entry to them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Analytics.Framework;
using Cymevio.Framework.Services;
using Cymevio.Business.Logic.Report;
using Cymevio.Business.Reporting.Logic;
using System.Drawing.Imaging;
using Cymevio.Common.Drawing;
using Cymevio.Common.IO;
using Cymevio.Common.Utility;
using Cymevio.BI.Data.Chart;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Workflow;
using Cymevio.Business.Gui.Win.Chart;
using Cymevio.Business.Logic.Workflow;
using Cymevio.Business.Main.Controls;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Main.Service;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// This panel lists a project's workflows, stored under the "Charts" archive folder with the
    /// .nwf extension. Each workflow has an optional "_thm" preview image.
    /// </summary>
    public class TaskManagerControl : BaseManagerControl
    {
        /// <summary>
        /// Used only by ViewMonitor, to open the monitor control in the workbench.
        /// </summary>
        private IMainService mainService;
        /// <summary>
        /// Built in InitEditor and null until then, so DesignWorkflow and ExecuteWorkflow calls
        /// depend on InitEditor having run first.
        /// </summary>
        private WorkflowManager workflowManager;
        private string
 archiveFolder = "Charts";
        /// <summary>
        /// Added to names typed in the new-workflow dialog, and it replaces the extension of every
        /// temp path from GetTempFileName.
        /// </summary>
        private string workflowExt = ".nwf";
        /// <summary>
        /// File-dialog filter string that btnAddReport_Click hands to AddFiles.
        /// </summary>
        private string filter = "All Files (*.nwf)|*.nwf";
        private DataSetManager dataSetManager = new DataSetManager();
        private ReportDesignerManager reportDesigner;
        private string subFileExtension = ".prv";

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Controls.ListViewEx lvUsers;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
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
        /// Only the designer layout is built here. Services, managers and list contents arrive
        /// later through InitEditor.
        /// </summary>
        public TaskManagerControl()
        {
            InitializeComponent();
        }

        public override void InitEditor(DatabaseProvider provider, Form parentForm,
                                        IFrameworkServiceProvider ifsp, object hint)
        {
            // The base class must initialise first. PopulateItems then uses projectService, and
            // the managers take ims.
            base.InitEditor(provider, parentForm, ifsp, hint);
            // projectService and iappService are not declared in this class; they are inherited
            // fields filled here after the base call.
            projectService = ifsp.GetService<IProjectService>();
            iappService = ifsp.GetService<IApplicationService>();
            mainService = ifsp.GetService<IMainService>();

            reportDesigner = new ReportDesignerManager(ims);
            workflowManager = new WorkflowManager(ims);
            PopulateItems();
        }

        /// <summary>
        /// Called from InitEditor, the Refresh menu item and the F5 key. With an empty Workflows
        /// collection AddItem never runs, so the count label keeps whatever number it showed
        /// before.
        /// </summary>
        public void PopulateItems()
        {
            // The list is rebuilt from projectService.Project.Workflows, which is the single
            // source of the items. BeginUpdate and EndUpdate stop a repaint for every item added.
            lvCharts.BeginUpdate();
            lvCharts.Items.Clear();
            foreach (NWorkflowItem repData in projectService.Project.Workflows)
                AddItem(repData);
            lvCharts.EndUpdate();
            SelectFirstItem(lvCharts);
        }

        /// <summary>
        /// Touches only the list view and the count label. The callers add the item to the project
        /// and archive themselves, each in its own order.
        /// </summary>
        private void AddItem(NWorkflowItem rd)
        {
            ListViewItem item = new ListViewItem(rd.Name);
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, rd.Description));
            // Index 0 is the "workflow.png" entry in both imageList1 and imageListLarge, so every
            // row shows the same icon in any view.
            item.ImageIndex = 0;
            // The NWorkflowItem is stored in Tag. Every handler reads the selection back from it.
            item.Tag = rd;
            lvCharts.Items.Add(item);
            // The count label is refreshed on every add and after a delete; Clear does not update it.
            lbItems.Text = string.Format("{0} Items", lvCharts.Items.Count);
        }

        /// <summary>
        /// Creates a workflow. The dialog gets the data sources and the current Workflows
        /// collection. A cancelled dialog returns before any path, file or project change.
        /// </summary>
        private void btnNewReport_Click(object sender, EventArgs e)
        {
            if (IsLicense())
            {
                NWorkflowItem
                wfData = new NWorkflowItem();
                // Data sources offered in the setup dialog come from GetDataSourceList.
                List<SourceData> lstObjects = GetDataSourceList();
                string itemName = "";
                using (WorkflowSetupForm sDlg = new WorkflowSetupForm(lstObjects, ims, projectService.Project.Workflows, false))
                {
                    if (sDlg.ShowDialog(this) == DialogResult.OK)
                        itemName = sDlg.ItemName;
                    else return;
                }
                try
                {
                    // The dialog returns the bare name, and the extension is added here. Project
                    // entries are therefore stored as "<name>.nwf".
                    wfData.Name = itemName + workflowExt;
                    // A new item has no FullPath, so this assigns a fresh temp path. For the name
                    // "Sales" it also sets PreviewName to "Sales.nwf_thm".
                    GetTempFile(wfData);

                    // The new-workflow path passes null and false here, where EditReport passes an
                    // empty original name and true.
                    workflowManager.DesignWorkflow(projectService, provider, wfData, null, false);
                    // The designer may close without saving. The item is added to the list and the
                    // project only when the file exists on disk, so a cancelled design leaves
                    // nothing behind.
                    if (File.Exists(wfData.FullPath))
                    {
                        // The order here is list view, then the in-memory project, then the
                        // archive. If AddProjectFile throws, the item already appears in the list
                        // and in Workflows.
                        AddItem(wfData);
                        projectService.Project.Workflows.Add(wfData);
                        projectService.AddProjectFile(archiveFolder, wfData.Name, wfData.FullPath, wfData.PreviewName, wfData.PreviewPath);

                    }
                    
                }
                catch (Exception ex) { ims.ShowErrorDialog(ex); }
            }
        }

        /// <summary>
        /// Called only by GetTempFile, which calls it just when an item has no FullPath yet.
        /// </summary>
        private string GetTempFileName()
        {
            string filename = new TempFile().Path;
            // The temp file is deleted at once, so only its unique name is kept. The workflow file
            // is written later under the same name with the .nwf extension.
            File.Delete(filename);
            // Returns the temp path with its last four characters swapped for workflowExt. For
            // example, "C:\Temp\tmp1A2B.tmp" becomes "C:\Temp\tmp1A2B.nwf". This assumes a
            // three-letter extension plus its dot.
            return filename.Substring(0, filename.Length - 4) + workflowExt;
        }

        private string GetSubFileName(string fileName)
        {
            // Adds "_thm" after the whole name, extension included. For example, "Sales.nwf"
            // becomes "Sales.nwf_thm".
            return string.Format("{0}_thm", fileName);
        }

        /// <summary>
        /// The Execute handler, wired to buttonItem3, the Execute Workflow menu item, list
        /// double-click and the Enter key.
        /// </summary>
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            // A double-click or Enter with no row selected does nothing.
            if (lvCharts.SelectedItems.Count == 0) return;
            ListViewItem item = lvCharts.SelectedItems[0];
            NWorkflowItem rd = item.Tag as NWorkflowItem;
            GetTempFile(rd);
            // The archived workflow is fetched into the item's FullPath before every run, so the
            // run reads the local copy at that path.
            projectService.GetProjectFile(archiveFolder, rd.Name, rd.FullPath);
            // The monitor is opened after ExecuteWorkflow returns.
            workflowManager.ExecuteWorkflow(projectService, provider, rd);
            ViewMonitor();
        }

        /// <summary>
        /// Called by the new, execute, selection, LoadItem and import paths. This makes it the one
        /// place where local paths are set.
        /// </summary>
        private void GetTempFile(NWorkflowItem repData)
        {
            // Paths are assigned only once per item. A later call keeps the same FullPath and
            // PreviewPath, so the list, the editor and the preview all point at one local copy.
            if (String.IsNullOrEmpty(repData.FullPath))
            {
                repData.FullPath = GetTempFileName();
                // The preview has two names. PreviewName is the archive entry, derived from the
                // workflow name, and PreviewPath is the local file, derived from the temp path.
                // Both carry the "_thm" suffix from GetSubFileName.
                repData.PreviewName = GetSubFileName(repData.Name);
                repData.PreviewPath = GetSubFileName(repData.FullPath);
            }
        }

        /// <summary>
        /// The base type's hook for bringing one item's workflow out of the archive. In this class
        /// EditReport calls it before opening the designer.
        /// </summary>
        public override void LoadItem(BaseAnaItem repData)
        {
            // The cast throws for any BaseAnaItem that is not an NWorkflowItem.
            GetTempFile((NWorkflowItem)repData);
            // Extracts the archived workflow into the local temp path before it is edited or run.
            // The Execute path does the same thing inline.
            projectService.GetProjectFile(archiveFolder, repData.Name, repData.FullPath);
        }

        private void editDataSourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditReport(true);
        }

        /// <summary>
        /// Runs only when IsLicense passes and a row is selected. Load, design and write-back run
        /// inside one try, so a failure at any step shows an error dialog and skips the later
        /// steps.
        /// </summary>
        private void EditReport(bool editDataSource)
        {
            if (IsLicense())
            {
                if (lvCharts.SelectedItems.Count == 0) return;
                ListViewItem item = lvCharts.SelectedItems[0];
                NWorkflowItem wfData = item.Tag as NWorkflowItem;
                try
                {
                    // The workflow must be extracted before DesignWorkflow opens it.
                    // UpdateProjectFile then writes back both the workflow and its preview under
                    // their existing names.
                    LoadItem(wfData);
                    
                     string originalName =""; 
                    workflowManager.DesignWorkflow(projectService, provider, wfData, originalName, true);
                    // Runs after DesignWorkflow returns with no File.Exists check, unlike the
                    // new-workflow path. The archive entry is therefore rewritten from the local
                    // files each time the designer closes.
                    projectService.UpdateProjectFile(archiveFolder, wfData.Name, wfData.FullPath, wfData.PreviewName, wfData.PreviewPath);
                }
                catch (Exception ex) { ims.ShowErrorDialog(ex); }
            }
        }

        /// <summary>
        /// Gives null when no local preview file exists. Otherwise it returns the preview
        /// re-encoded as PNG bytes.
        /// </summary>
        private byte[] GetPreviewData(NChartItem repData)
        {
            byte[] data = null;
            if (File.Exists(repData.PreviewPath))
                data = ImageUtility.BitmapToArray((Bitmap)(Image.FromFile(repData.PreviewPath)), ImageFormat.Png);
            return data;
        }

        /// <summary>
        /// Wired to buttonItem2 and the Edit Workflow menu item.
        /// </summary>
        private void btnEditReport_Click(object sender, EventArgs e)
        {
            EditReport(true);
        }

        /// <summary>
        /// Wired to the Add Existing Item menu entry, and restricts the file choice through the
        /// .nwf filter.
        /// </summary>
        private void btnAddReport_Click(object sender, EventArgs e)
        {
            AddFiles(filter);
        }

        /// <summary>
        /// Hands the whole list view to ExportSelectedFiles, which works from its current
        /// selection.
        /// </summary>
        private void exportSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportSelectedFiles(lvCharts);
        }

        /// <summary>
        /// Imports an existing file. fileName becomes the item name as given, with no extension
        /// added, and templatePath is the source copied into the archive. Temp paths are assigned
        /// first so the preview names exist for AddProjectFile.
        /// </summary>
        public override void AddItem(string fileName, string templatePath)
        {
            try
            {
                NWorkflowItem wfData = new NWorkflowItem();
                wfData.Name = fileName;
                GetTempFile(wfData);
                // Names are compared case-insensitively against every project workflow. "Flow.nwf"
                // and "flow.NWF" count as the same name.
                if (ReportExists(wfData))
                {
                    // The duplicate check runs before any archive or project change, so a clash
                    // leaves everything as it was.
                    ims.ShowErrorDialog("この名前のデータソースは既に存在する。");
                    return;
                }

                // The order here is archive first, then project, then list view. If the archive
                // add throws, neither the list nor Workflows gains the item.
                projectService.AddProjectFile(archiveFolder, wfData.Name, templatePath, wfData.PreviewName, wfData.PreviewPath);
                projectService.Project.Workflows.Add(wfData);
                AddItem(wfData);
            }
            catch (Exception ex) { ims.ShowErrorDialog(ex); }
        }

        /// <summary>
        /// Linear scan of every project workflow. It is also the only duplicate check, and the
        /// new-workflow path leaves it to the setup dialog, which receives the same collection.
        /// </summary>
        private bool ReportExists(NWorkflowItem repData)
        {
            foreach (NWorkflowItem rd in projectService.Project.Workflows)
                if (rd.Name.Equals(repData.Name, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// When the selection becomes empty the method returns early, so the previous name and
        /// preview stay on screen.
        /// </summary>
        private void lvReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsDesignMode()) return;
            if (lvCharts.SelectedItems.Count == 0) return;
            ListViewItem item = lvCharts.SelectedItems[0];
            NWorkflowItem wfData = item.Tag as NWorkflowItem;

            // Name is shown before the preview work, so it updates even when the preview later
            // fails to load.
            lbName.Text = wfData.Name;
            // The old image is disposed before it is replaced, so each selection change does not
            // leave a bitmap handle open.
            if (reportPreview.Image != null)
            {
                reportPreview.Image.Dispose();
                reportPreview.Image = null;
            }
            // After this call PreviewPath is always set, so the File.Exists checks below have a
            // path to test.
            GetTempFile(wfData);
            // The preview is extracted from the archive only when no local copy exists yet.
            // Failures are ignored, because a workflow may have no preview.
            if (!File.Exists(wfData.PreviewPath))
            {
                try { projectService.GetProjectFile(archiveFolder, wfData.PreviewName, wfData.PreviewPath); }
                catch (Exception) { }
            }
            if (File.Exists(wfData.PreviewPath))
            {
                // Loading uses ImageFromFileReleaseHandle, so the file stays free for later
                // overwrites when the workflow is edited again. Errors here leave the preview
                // blank.
                try { reportPreview.Image = ImageUtility.ImageFromFileReleaseHandle(wfData.PreviewPath); }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Wired to the toolbar button named btnViewReport, whose text is "Workflow Monitor".
        /// </summary>
        private void btnViewMonitor_Click(object sender, EventArgs e)
        {
            ViewMonitor();
        }

        /// <summary>
        /// Opened from the monitor button and again after each Execute run.
        /// </summary>
        private void ViewMonitor()
        {
            mainService.AddWorkbenchControl<WorkflowMonitorControl>(null, "Workflow Monitor", "Workflow Monitor", false, null);
        }

        /// <summary>
        /// Wired to the toolbar, the context menu and the Delete key. It returns early in design
        /// mode or with no selection.
        /// </summary>
        private void btnDeleteReport_Click(object sender, EventArgs e)
        {
            if (IsDesignMode()) return;
            if (lvCharts.SelectedItems.Count == 0) return;
            // Only an explicit No cancels the delete.
            DialogResult ret = ims.ShowQuestionDialog("Are you certain you want to delete?"); 
            if (ret == DialogResult.No)
                return;
            try
            {
                NWorkflowItem wfData;
                // This loop removes items from lvCharts while it walks SelectedItems. Each pass
                // removes the item from the archive, then the project, then the list. An exception
                // stops the loop and leaves the earlier items deleted.
                foreach (ListViewItem item in lvCharts.SelectedItems)
                {
                    wfData = item.Tag as NWorkflowItem;
                    // Both the workflow entry and its preview entry are named in one DeleteFile
                    // call.
                    projectService.DeleteFile(archiveFolder, wfData.Name, wfData.PreviewName);
                    projectService.Project.Workflows.Remove(wfData);
                    lvCharts.Items.Remove(item);
                }
            }
            catch (Exception ex) { ims.ShowErrorDialog(ex); }
            // Runs after the try, so after a failure the label still counts the rows that remain.
            lbItems.Text = string.Format("{0} Items", lvCharts.Items.Count);
        }

        /// <summary>
        /// Returns null when no row is selected, or when the Tag is not an NWorkflowItem.
        /// </summary>
        private NWorkflowItem GetSelectedItem()
        {
            if (lvCharts.SelectedItems.Count == 0) return null;
            ListViewItem item = lvCharts.SelectedItems[0];
            return item.Tag as NWorkflowItem;
        }

        /// <summary>
        /// Rename and Copy both go through ItemCopyAndPaste on lvCharts in the archive folder; only
        /// the Refactoring value differs.
        /// </summary>
        private void renameReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TemplateRefactoring(Refactoring.Rename);
        }

        private void copyReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TemplateRefactoring(Refactoring.Copy);
        }

        /// <summary>
        /// The bool result of ItemCopyAndPaste is passed back, and both menu handlers discard it.
        /// </summary>
        private bool TemplateRefactoring(Refactoring refoption)
        {
            return ItemCopyAndPaste(lvCharts, refoption, archiveFolder);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PopulateItems();
        }

        /// <summary>
        /// Large icons take images from imageListLarge, while the small-icon and details views use
        /// imageList1.
        /// </summary>
        private void Large_Click(object sender, EventArgs e)
        {
            lvCharts.View = View.LargeIcon;
        }

        private void buttonItem8_Click(object sender, EventArgs e)
        {
            lvCharts.View = View.SmallIcon;
        }

        private void buttonItem7_Click(object sender, EventArgs e)
        {
            lvCharts.View = System.Windows.Forms.View.Details;
        }

        /// <summary>
        /// The handlers get a null EventArgs, which is harmless because neither reads e.
        /// </summary>
        private void lvReports_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs the selected workflow, F5 reloads the list from the project, and Delete
            // asks for confirmation and then removes the selection.
            if (e.KeyCode == Keys.Return)
            {
                btnViewReport_Click(sender, null);
                return;
            }
            if (e.KeyCode == Keys.F5)
            {
                PopulateItems();
                return;
            }
            if (e.KeyCode == Keys.Delete)
                btnDeleteReport_Click(sender, null);
        }

        /// <summary>
        /// components owns the context menu and both image lists, which were created with it. Child
        /// controls are released through base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: the toolbar is docked at the top and the split container fills the
        /// rest. It holds lvCharts on the left and the preview with its name label on the right.
        /// Panel2 is fixed, so resizing the control widens or narrows only the list. Event wiring
        /// for every toolbar button, menu item and list event is set up here.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TaskManagerControl));
            lvUsers = new DevComponents.DotNetBar.Controls.ListViewEx();
            columnHeader1 = new System.Windows.Forms.ColumnHeader();
            bar1 = new DevComponents.DotNetBar.Bar();
            btnNewReport = new DevComponents.DotNetBar.ButtonItem();
            buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            btnDeleteReport = new DevComponents.DotNetBar.ButtonItem();
            btnViewReport = new DevComponents.DotNetBar.ButtonItem();
            buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            lbItems = new DevComponents.DotNetBar.LabelItem();
            buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            Large = new DevComponents.DotNetBar.ButtonItem();
            splitContainer1 = new System.Windows.Forms.SplitContainer();
            lvCharts = new DevComponents.DotNetBar.Controls.ListViewEx();
            chRepName = new System.Windows.Forms.ColumnHeader();
            columnHeader2 = new System.Windows.Forms.ColumnHeader();
            contextMenu = new System.Windows.Forms.ContextMenuStrip(components);
            viewReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            editReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            deleteReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            renameReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            copyReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            addExistingItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            exportSelectedFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            imageListLarge = new System.Windows.Forms.ImageList(components);
            imageList1 = new System.Windows.Forms.ImageList(components);
            lbName = new DevComponents.DotNetBar.LabelX();
            reportPreview = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(bar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).BeginInit();
            splitContainer1.Panel1.SuspendLayout();
            splitContainer1.Panel2.SuspendLayout();
            splitContainer1.SuspendLayout();
            contextMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(reportPreview)).BeginInit();
            SuspendLayout();
            // 
            // lvUsers
            // 
            lvUsers.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            lvUsers.BackColor = System.Drawing.Color.White;
            lvUsers.Border.Class = "ListViewBorder";
            lvUsers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { columnHeader1 });
            lvUsers.ForeColor = System.Drawing.Color.Black;
            lvUsers.Location = new System.Drawing.Point(0, 28);
            lvUsers.MultiSelect = false;
            lvUsers.Name = "lvUsers";
            lvUsers.Size = new System.Drawing.Size(680, 409);
            lvUsers.TabIndex = 1;
            lvUsers.UseCompatibleStateImageBehavior = false;
            lvUsers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            columnHeader1.Text = "Name";
            columnHeader1.Width = 652;
            // 
            // bar1
            // 
            bar1.Dock = System.Windows.Forms.DockStyle.Top;
            bar1.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { btnNewReport, buttonItem2, btnDeleteReport, btnViewReport, buttonItem3, lbItems, buttonItem7, buttonItem8, Large });
            bar1.Location = new System.Drawing.Point(0, 0);
            bar1.Name = "bar1";
            bar1.Size = new System.Drawing.Size(879, 25);
            bar1.Stretch = true;
            bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            bar1.TabIndex = 4;
            bar1.TabStop = false;
            bar1.Text = "bar1";
            // 
            // btnNewReport
            // 
            btnNewReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnNewReport.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            btnNewReport.Name = "btnNewReport";
            btnNewReport.Text = "New Workflow";
            btnNewReport.Click += new System.EventHandler(btnNewReport_Click);
            // 
            // buttonItem2
            // 
            buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            buttonItem2.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            buttonItem2.Name = "buttonItem2";
            buttonItem2.Text = "Edit Workflow";
            buttonItem2.Click += new System.EventHandler(btnEditReport_Click);
            // 
            // btnDeleteReport
            // 
            btnDeleteReport.BeginGroup = true;
            btnDeleteReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnDeleteReport.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            btnDeleteReport.Name = "btnDeleteReport";
            btnDeleteReport.Text = "Delete Workflow";
            btnDeleteReport.Click += new System.EventHandler(btnDeleteReport_Click);
            // 
            // btnViewReport
            // 
            btnViewReport.BeginGroup = true;
            btnViewReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            btnViewReport.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            btnViewReport.Name = "btnViewReport";
            btnViewReport.Text = "Workflow Monitor";
            btnViewReport.Click += new System.EventHandler(btnViewMonitor_Click);
            // 
            // buttonItem3
            // 
            buttonItem3.BeginGroup = true;
            buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            buttonItem3.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            buttonItem3.Name = "buttonItem3";
            buttonItem3.Text = "Execute Workflow";
            buttonItem3.Click += new System.EventHandler(btnViewReport_Click);
            // 
            // lbItems
            // 
            lbItems.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            lbItems.Name = "lbItems";
            lbItems.Text = "0 Items";
            // 
            // buttonItem7
            // 
            buttonItem7.Image = global::Cymevio.Business.Main.Images.application_view_detail;
            buttonItem7.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            buttonItem7.Name = "buttonItem7";
            buttonItem7.Text = "Details";
            buttonItem7.Click += new System.EventHandler(buttonItem7_Click);
            // 
            // buttonItem8
            // 
            buttonItem8.Image = global::Cymevio.Business.Main.Images.application_view_icons;
            buttonItem8.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            buttonItem8.Name = "buttonItem8";
            buttonItem8.Text = "Small Icons";
            buttonItem8.Click += new System.EventHandler(buttonItem8_Click);
            // 
            // Large
            // 
            Large.Image = global::Cymevio.Business.Main.Images.application_view_icons;
            Large.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            Large.Name = "Large";
            Large.Text = "Large Icons";
            Large.Click += new System.EventHandler(Large_Click);
            // 
            // splitContainer1
            // 
            splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            splitContainer1.Location = new System.Drawing.Point(0, 25);
            splitContainer1.Name = "splitContainer1";
            splitContainer1.Panel1.Controls.Add(lvCharts);
            splitContainer1.Panel2.BackColor = System.Drawing.SystemColors.Window;
            splitContainer1.Panel2.Controls.Add(lbName);
            splitContainer1.Panel2.Controls.Add(reportPreview);
            splitContainer1.Size = new System.Drawing.Size(879, 575);
            splitContainer1.SplitterDistance = 617;
            splitContainer1.TabIndex = 5;
            // 
            // lvCharts
            // 
            lvCharts.BackColor = System.Drawing.Color.White;
            lvCharts.Border.Class = "ListViewBorder";
            lvCharts.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lvCharts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { chRepName, columnHeader2 });
            lvCharts.ContextMenuStrip = contextMenu;
            lvCharts.Dock = System.Windows.Forms.DockStyle.Fill;
            lvCharts.ForeColor = System.Drawing.Color.Black;
            lvCharts.FullRowSelect = true;
            lvCharts.LargeImageList = imageListLarge;
            lvCharts.Location = new System.Drawing.Point(0, 0);
            lvCharts.Name = "lvCharts";
            lvCharts.Size = new System.Drawing.Size(613, 571);
            lvCharts.SmallImageList = imageList1;
            lvCharts.TabIndex = 0;
            lvCharts.UseCompatibleStateImageBehavior = false;
            lvCharts.View = System.Windows.Forms.View.Details;
            lvCharts.SelectedIndexChanged += new System.EventHandler(lvReports_SelectedIndexChanged);
            lvCharts.DoubleClick += new System.EventHandler(btnViewReport_Click);
            lvCharts.KeyDown += new System.Windows.Forms.KeyEventHandler(lvReports_KeyDown);
            // 
            // chRepName
            // 
            chRepName.Text = "Name";
            chRepName.Width = 350;
            // 
            // columnHeader2
            // 
            columnHeader2.Text = "Description";
            columnHeader2.Width = 300;
            // 
            // contextMenu
            // 
            contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                viewReportToolStripMenuItem,
                toolStripSeparator1,
                editReportToolStripMenuItem,
                toolStripSeparator5,
                deleteReportToolStripMenuItem,
                toolStripSeparator2,
                renameReportToolStripMenuItem,
                copyReportToolStripMenuItem,
                toolStripSeparator3,
                addExistingItemToolStripMenuItem,
                exportSelectedFileToolStripMenuItem,
                toolStripSeparator4,
                refreshToolStripMenuItem});
            contextMenu.Name = "contextMenu";
            contextMenu.Size = new System.Drawing.Size(206, 232);
            // 
            // viewReportToolStripMenuItem
            // 
            viewReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
            viewReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            viewReportToolStripMenuItem.Text = "Execute Workflow";
            viewReportToolStripMenuItem.Click += new System.EventHandler(btnViewReport_Click);
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(202, 6);
            // 
            // editReportToolStripMenuItem
            // 
            editReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
            editReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            editReportToolStripMenuItem.Text = "Edit Workflow";
            editReportToolStripMenuItem.Click += new System.EventHandler(btnEditReport_Click);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(202, 6);
            // 
            // deleteReportToolStripMenuItem
            // 
            deleteReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.Workflow_16x16;
            deleteReportToolStripMenuItem.Name = "deleteReportToolStripMenuItem";
            deleteReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            deleteReportToolStripMenuItem.Text = "Delete Workflow";
            deleteReportToolStripMenuItem.Click += new System.EventHandler(btnDeleteReport_Click);
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(202, 6);
            // 
            // renameReportToolStripMenuItem
            // 
            renameReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.RenameFolderHS;
            renameReportToolStripMenuItem.Name = "renameReportToolStripMenuItem";
            renameReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            renameReportToolStripMenuItem.Text = "Rename Workflow";
            renameReportToolStripMenuItem.Click += new System.EventHandler(renameReportToolStripMenuItem_Click);
            // 
            // copyReportToolStripMenuItem
            // 
            copyReportToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.CopyHS;
            copyReportToolStripMenuItem.Name = "copyReportToolStripMenuItem";
            copyReportToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            copyReportToolStripMenuItem.Text = "Copy Workflow";
            copyReportToolStripMenuItem.Click += new System.EventHandler(copyReportToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(202, 6);
            // 
            // addExistingItemToolStripMenuItem
            // 
            addExistingItemToolStripMenuItem.Name = "addExistingItemToolStripMenuItem";
            addExistingItemToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            addExistingItemToolStripMenuItem.Text = "Add Existing Item...";
            addExistingItemToolStripMenuItem.Click += new System.EventHandler(btnAddReport_Click);
            // 
            // exportSelectedFileToolStripMenuItem
            // 
            exportSelectedFileToolStripMenuItem.Name = "exportSelectedFileToolStripMenuItem";
            exportSelectedFileToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            exportSelectedFileToolStripMenuItem.Text = "Export Selected File...";
            exportSelectedFileToolStripMenuItem.Click += new System.EventHandler(exportSelectedFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(202, 6);
            // 
            // refreshToolStripMenuItem
            // 
            refreshToolStripMenuItem.Image = global::Cymevio.Business.Main.Images.refresh_16x16;
            refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            refreshToolStripMenuItem.Size = new System.Drawing.Size(205, 22);
            refreshToolStripMenuItem.Text = "Refresh";
            refreshToolStripMenuItem.Click += new System.EventHandler(refreshToolStripMenuItem_Click);
            // 
            // imageListLarge
            // 
            imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            imageListLarge.Images.SetKeyName(0, "workflow.png");
            // 
            // imageList1
            // 
            imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            imageList1.TransparentColor = System.Drawing.Color.Transparent;
            imageList1.Images.SetKeyName(0, "workflow.png");
            // 
            // lbName
            // 
            lbName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            lbName.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            lbName.Location = new System.Drawing.Point(8, 292);
            lbName.Name = "lbName";
            lbName.Size = new System.Drawing.Size(236, 23);
            lbName.TabIndex = 1;
            // 
            // reportPreview
            // 
            reportPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            reportPreview.Location = new System.Drawing.Point(7, 7);
            reportPreview.Name = "reportPreview";
            reportPreview.Size = new System.Drawing.Size(240, 280);
            reportPreview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            reportPreview.TabIndex = 0;
            reportPreview.TabStop = false;
            // 
            // TaskManagerControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            Controls.Add(splitContainer1);
            Controls.Add(bar1);
            Name = "TaskManagerControl";
            Size = new System.Drawing.Size(879, 600);
            ((System.ComponentModel.ISupportInitialize)(bar1)).EndInit();
            splitContainer1.Panel1.ResumeLayout(false);
            splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(splitContainer1)).EndInit();
            splitContainer1.ResumeLayout(false);
            contextMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(reportPreview)).EndInit();
            ResumeLayout(false);
        }
    }
}
