/*
 * Lists the dashboards of the current project and lets the user create, view, edit, import,
 * export, rename, copy and delete them. Each dashboard is an NDashboardItem kept in
 * projectService.Project.Dashboards, shown as a list row whose Tag holds that item, and stored in
 * the project archive under archiveFolder. Before a dashboard is viewed or edited, GetTempFile
 * gives it a temporary working path and a matching preview path, and the archived file is fetched
 * into that path. InitEditor must run before any handler, because it sets projectService and
 * dashboardManager and fills the list.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using System.Drawing;
using System.ComponentModel;
using Cymevio.Database.Provider;
using Cymevio.Common.Collection;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Logic.Dashboard;
using Cymevio.Business.Logic.Report;
using Cymevio.Database.Provider.ADODotNet;
using System.Collections.Generic;
using Cymevio.Common.Drawing;
using Cymevio.Business.Gui.Win;
using Cymevio.Business.Logic.Chart;
using Cymevio.BI.Data.Dashboard;
using Cymevio.Business.Reporting.Logic;



namespace Cymevio.Database.Main.Controls
{
    public partial class DashboardManagerControl : Cymevio.Database.Main.Controls.BaseManagerControl
    {

		DashboardManager dashboardManager;
        /// <summary>
        /// Folder inside the project archive that holds every dashboard file and its preview.
        /// </summary>
        private string archiveFolder = "DashManager";
        /// <summary>
        /// Appended to the name typed for a new dashboard and passed to GetTempFileName for its
        /// working file.
        /// </summary>
        private string dboardExt = ".ndb";

		DataSetManager dataSetManager = new DataSetManager();
		ReportDesignerManager reportDesigner;

        string subFileExtension = "_sub";
        /// <summary>
        /// File-dialog filter handed to AddFiles when an existing dashboard is imported.
        /// </summary>
        string filter = "N Dashboard files (*.ndb)|*.ndb";

        protected override void Dispose(bool disposing)
        {
            // DisposeControl runs on every call, including finalizer calls where disposing is
            // false; only the components container depends on disposing.
            DisposeControl();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        public DashboardManagerControl()
        {
            InitializeComponent();
        }

        #region Load Save

        public override void InitEditor(DatabaseProvider provider, Form parentForm, IFrameworkServiceProvider ifsp, object hint)
        {
            // The base call runs first; the managers below are built from ims, and PopulateItems
            // reads projectService, so both must be set before the list is filled.
            base.InitEditor(provider, parentForm, ifsp, hint);

            projectService = ifsp.GetService<Cymevio.Analytics.Framework.IProjectService>();
            iappService = ifsp.GetService<IApplicationService>();
            reportDesigner = new ReportDesignerManager(ims);
            dashboardManager = new DashboardManager(ims, projectService);
            PopulateItems();
        }

        #endregion


        public void PopulateItems()
        {
            // BeginUpdate and EndUpdate keep the list from redrawing once per added row.
            lvDBoards.BeginUpdate();
            lvDBoards.Items.Clear();
            // Rebuilds the list from the project's collection, so a refresh drops any row not
            // present in Project.Dashboards.
            foreach (NDashboardItem de in projectService.Project.Dashboards)
            {
                AddItem(de);
            }

            lvDBoards.EndUpdate();
            SelectFirstItem(lvDBoards);
        }

        private void AddItem(NDashboardItem rd)
        {
            ListViewItem item = new ListViewItem(rd.Name);
            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, rd.Description));
            item.ImageIndex = 0;
            item.Tag = rd;
            lvDBoards.Items.Add(item);
            // The count label is refreshed on every add and after a delete.
            lbItems.Text = String.Format("{0} item(s)", lvDBoards.Items.Count);
        }

        private void btnNewDBoard_Click(object sender, EventArgs e)
        {
			NDashboardItem dashboardItem = new NDashboardItem();

			string dashboardName = "";
			string selectedTableName = string.Empty;
			// Cancelling the setup dialog returns before a name is built or a temp file is
			// assigned.
			using (DashboardSetupForm ds = new DashboardSetupForm(provider, ims, projectService.Project, selectedTableName, false))
			{
				if (ds.ShowDialog(this) == DialogResult.OK)
				{
					dashboardName = ds.ChartName;
					selectedTableName = ds.TableName;
				}
				else
				{
					return;
				}
			}

			try
			{
				Cursor.Current = Cursors.WaitCursor;
				// A dialog name of "Sales" becomes the item name "Sales.ndb".
				dashboardItem.Name = dashboardName + dboardExt;
				// A new item has no FullPath yet, so this assigns its temp working file and its
				// preview name and path.
				GetTempFile(dashboardItem);
				dashboardManager.DesignDashboard(MainFrame.BIProjectManager, provider, dashboardItem, projectService.Project, selectedTableName, false);
				// The item joins the list, the project and the archive only if the designer wrote
				// a file at FullPath; otherwise nothing is recorded.
				if (System.IO.File.Exists(dashboardItem.FullPath))
				{
					AddItem(dashboardItem);
					projectService.Project.Dashboards.Add(dashboardItem);
					projectService.AddProjectFile(this.archiveFolder, dashboardItem.Name, dashboardItem.FullPath, dashboardItem.PreviewName, dashboardItem.PreviewPath);
				}
    			Cursor.Current = Cursors.Default;
			}
			catch (Exception ex)
			{
				ims.ShowErrorDialog(ex);
			}
        }


        /// <summary>
        /// For "Sales.ndb" this returns "Sales.ndb_sub"; it is applied to both the item name and
        /// its full path.
        /// </summary>
        private string GetSubFileName(string fileName)
        {
            // Builds the same "_sub" suffix that the subFileExtension field holds; the two must
            // stay in step.
            return String.Format("{0}_sub", fileName);
        }

        private void btnViewReport_Click(object sender, EventArgs e)
        {
            // Only the first selected row is viewed, even when several are selected.
            if (lvDBoards.SelectedItems.Count == 0) return;
            ListViewItem lviReport = lvDBoards.SelectedItems[0];
            NDashboardItem repData = lviReport.Tag as NDashboardItem;
            GetTempFile(repData);
            // Copies the archived file into the item's temp path so the viewer reads the archived
            // content.
            projectService.GetProjectFile(this.archiveFolder, repData.Name, repData.FullPath);
            dashboardManager.ViewDashboard(MainFrame.BIProjectManager, provider, repData, projectService.Project);
        }

        private void GetTempFile(NDashboardItem repData)
        {
            // Paths are assigned once; later calls keep the same FullPath, so repeated views and
            // edits of one item reuse one temp file.
            if (String.IsNullOrEmpty(repData.FullPath))
            {
                repData.FullPath = GetTempFileName(dboardExt);
                repData.PreviewName = GetSubFileName(repData.Name);
                repData.PreviewPath = GetSubFileName(repData.FullPath);
            }
        }

        public override void LoadItem(BaseAnaItem repData)
        {
            // The cast throws InvalidCastException if an item of another type is passed.
            GetTempFile((NDashboardItem)repData);
            projectService.GetProjectFile(this.archiveFolder, repData.Name, repData.FullPath);
        }

        private void editDataSourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditDashboard(true);
        }

        private void EditDashboard(bool editDataSource)
        {
            if (lvDBoards.SelectedItems.Count == 0) return;
            ListViewItem lviDashboard = lvDBoards.SelectedItems[0];
            NDashboardItem repData = lviDashboard.Tag as NDashboardItem;

            try
            {
                // Refreshes the temp file from the archive before the designer opens it.
                LoadItem(repData);

				string selectedTableName = string.Empty;
				// An empty table name and true are passed here, unlike creation, which passes the
				// table chosen in the setup dialog and false.
				dashboardManager.DesignDashboard(MainFrame.BIProjectManager, provider, repData, projectService.Project, selectedTableName, true);
                // Writes the edited file and its preview back to the archive under the same names.
                projectService.UpdateProjectFile(archiveFolder, repData.Name, repData.FullPath, repData.PreviewName, repData.PreviewPath);
            }
            catch (Exception ex)
			{
				ims.ShowErrorDialog(ex);
			}
        }

        

        private byte[] GetPreviewData(NDashboardItem repData)
        {
            // Returns null when no preview file exists at PreviewPath; otherwise the preview
            // re-encoded as PNG bytes.
            byte[] previewData = null;
            if (File.Exists(repData.PreviewPath))
            previewData = ImageUtility.BitmapToArray((Bitmap)Bitmap.FromFile(repData.PreviewPath), System.Drawing.Imaging.ImageFormat.Png);
            return previewData;
        }


        private void btnEditReport_Click(object sender, EventArgs e)
        {
            EditDashboard(true);
        }

        private void btnAddReport_Click(object sender, EventArgs e)
        {
            AddFiles(filter);
        }

        private void exportSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ExportSelectedFiles(lvDBoards);
        }

        
        /// <summary>
        /// Add an existing dashboard file to the project
        /// </summary>
        /// <param name="fileName">name of file without path</param>
        /// <param name="templatePath">path of the location of the file</param>
        public override void AddItem(string fileName, string templatePath)
        {
            try
            {
                NDashboardItem repData = new NDashboardItem();
                repData.Name = fileName;
                GetTempFile(repData);
                // The duplicate check compares names without regard to case, so "Sales.NDB" is
                // rejected when "sales.ndb" exists.
                if (ReportExists(repData))
                {
                    ims.ShowErrorDialog("Item already exists in the project");
                    return;
                }

                // The imported file goes into the archive; the item works on its own temp paths,
                // as a new dashboard does, so its preview is found after an edit.
                projectService.AddProjectFile(this.archiveFolder, repData.Name, templatePath, repData.PreviewName, repData.PreviewPath);
                projectService.Project.Dashboards.Add(repData);
                AddItem(repData);
            }
            catch (Exception ex) { ims.ShowErrorDialog(ex); }
        }

        private bool ReportExists(NDashboardItem repData)
        {
            // Linear scan over the project's dashboards; returns at the first name match.
            foreach (NDashboardItem rd in projectService.Project.Dashboards)
            {
                if (rd.Name.Equals(repData.Name, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }



        private void lvReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            // silenceUI lets other code change the selection without reloading the preview.
            if (silenceUI) return;

            if (lvDBoards.SelectedItems.Count == 0) return;
            ListViewItem lvi = lvDBoards.SelectedItems[0];

            NDashboardItem rd = lvi.Tag as NDashboardItem;

            lbName.Text = rd.Name;

            // remove preview image            
            if (reportPreview.Image != null)
            {
                // The previous image is disposed before being dropped so its bitmap resources are
                // released on every selection change.
                reportPreview.Image.Dispose();
                reportPreview.Image = null;
            }

            GetTempFile(rd);
            // A preview missing on disk is fetched from the archive; a failed fetch is ignored so
            // a dashboard without a preview still selects.
            if (!File.Exists(rd.PreviewPath))
            {
                try
                {
                    projectService.GetProjectFile(this.archiveFolder, rd.PreviewName, rd.PreviewPath);
                }
                catch (Exception) { }
            }

            if (File.Exists(rd.PreviewPath))
            {
                try
                {
                    // Load errors are swallowed, leaving the preview box empty rather than
                    // interrupting the selection.
                    reportPreview.Image = ImageUtility.ImageFromFileReleaseHandle(rd.PreviewPath);
                }
                catch (Exception) { }
            }
        }

        private void btnDeleteDBoard_Click(object sender, EventArgs e)
        {
            if (lvDBoards.SelectedItems.Count == 0) return;
            DialogResult result = ims.ShowQuestionDialog("Delete selected item(s)?");
            // Only an explicit No cancels; any other dialog result goes on to delete.
            if (result == DialogResult.No)
                return;

            try
            {
                NDashboardItem rd;
                // Each selected row is removed from the archive, the project collection and the
                // list, in that order.
                foreach (ListViewItem lvi in lvDBoards.SelectedItems)
                {
                    rd = lvi.Tag as NDashboardItem;
                    projectService.DeleteFile(archiveFolder, rd.Name, rd.PreviewName);
                    projectService.Project.Dashboards.Remove(rd);
                    lvDBoards.Items.Remove(lvi);
                }
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
            // Runs after the try block, so the count is refreshed even when a deletion failed part
            // way.
            lbItems.Text = String.Format("{0} item(s)", lvDBoards.Items.Count);
        }

        private NDashboardItem GetSelectedItem()
        {
            // Returns null when nothing is selected; callers must check for it.
            if (lvDBoards.SelectedItems.Count == 0) return null;
            ListViewItem lvi = lvDBoards.SelectedItems[0];
            return lvi.Tag as NDashboardItem;
        }

        private void renameReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring.Rename);
        }

        private void copyReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring.Copy);
        }

        private bool TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring refoption)
        {
            // Rename and Copy share one base helper, which works on the selected rows of lvDBoards
            // within this control's archive folder.
            return ItemCopyAndPaste(lvDBoards, refoption, this.archiveFolder);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PopulateItems();
        }

        private void Large_Click(object sender, EventArgs e)
        {
            lvDBoards.View = View.LargeIcon;
        }

        private void buttonItem8_Click(object sender, EventArgs e)
        {
            lvDBoards.View = View.SmallIcon;
        }

        private void buttonItem7_Click(object sender, EventArgs e)
        {
            lvDBoards.View = View.Details;
        }

        private void lvReports_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // The handlers called here never read their EventArgs, so passing null is
                // harmless.
                btnViewReport_Click(sender, null);
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                // F5 rebuilds the list the same way the Refresh menu item does.
                PopulateItems();
                return;
            }

            // Delete still asks for confirmation before removing anything.
            if (e.KeyCode == Keys.Delete) btnDeleteDBoard_Click(this, null);
        }

    }
}
