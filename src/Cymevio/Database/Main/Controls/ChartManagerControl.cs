/*
 * Lists the project's charts in a list view and lets the user create, view, edit, delete, rename,
 * copy, import and export them, with a PNG preview of the selected chart. Each chart is an
 * NChartItem held in projectService.Project.Charts, and its file and preview are stored under the
 * archive folder "Chart". Before any archive read or write, GetTempFile gives the item local temp
 * paths. InitEditor must run first, because it builds the services and managers every handler
 * uses. Adding and deleting update three places together: the archive, the Charts collection and
 * the list rows.
 */
using Cymevio.BI.Data.Chart;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Logic.Chart;
using Cymevio.Business.Logic.Report;
using Cymevio.Business.Logic.Workflow;
using Cymevio.Business.Reporting.Logic;
using Cymevio.Common.Collection;
using System;
using System.Collections.Generic;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace Cymevio.Database.Main.Controls
{
    public partial class ChartManagerControl : BaseManagerControl
    {
        /// <summary>
        /// Created in InitEditor, so handlers that reach it before then would find it null.
        /// </summary>
        private ChartManager chartManager;
        /// <summary>
        /// Archive folder name passed to every projectService file call, so all charts share one
        /// folder.
        /// </summary>
        private readonly string archiveFolder = "Chart";
        /// <summary>
        /// Appended to the name typed in the setup dialog, so "Sales" is stored as "Sales.Chart";
        /// it is also the extension given to GetTempFileName.
        /// </summary>
        private readonly string chartExt = ".Chart";
        private readonly DataSetManager dataSetManager = new DataSetManager();
        private ReportDesignerManager reportDesigner;
        private readonly string subFileExtension = ".Com";

        /// <summary>
        /// Dialog filter in "description|pattern" form, used by the Add Existing Item command.
        /// </summary>
        private readonly string filter = "Chart Files (*.chart)|*.chart";

        public ChartManagerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// DisposeControl runs before the disposing check, so it runs on both dispose paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            DisposeControl();

            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The base call comes first, then both services are fetched; PopulateReports reads
        /// projectService, so it has to come last.
        /// </summary>
        public override void InitEditor(Cymevio.Database.Provider.DatabaseProvider provider, Form parentForm, Cymevio.Framework.Services.IFrameworkServiceProvider ifsp, object hint)
        {
            base.InitEditor(provider, parentForm, ifsp, hint);

            this.projectService = ifsp.GetService<Cymevio.Analytics.Framework.IProjectService>();
            this.iappService = ifsp.GetService<Cymevio.Framework.Services.IApplicationService>();

            reportDesigner = new ReportDesignerManager(this.ims);
            chartManager = new ChartManager(this.ims);
            PopulateReports();
        }

        /// <summary>
        /// Rebuilds every row from Project.Charts, with repainting paused between BeginUpdate and
        /// EndUpdate, and then selects the first row.
        /// </summary>
        public void PopulateReports()
        {
            lvCharts.BeginUpdate();
            lvCharts.Items.Clear();
            foreach (NChartItem r in projectService.Project.Charts)
            {
                AddItem(r);
            }
            lvCharts.EndUpdate();

            SelectFirstItem(lvCharts);
        }

        /// <summary>
        /// Column one shows Name and column two Description; image index 0 is the only image set in
        /// each image list. Tag keeps the item so handlers can get it back from the selected row.
        /// </summary>
        private void AddItem(NChartItem rd)
        {
            var lvi = new ListViewItem(rd.Name);
            lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rd.Description));
            lvi.ImageIndex = 0;
            lvi.Tag = rd;

            lvCharts.Items.Add(lvi);

            // The count label is refreshed on every add, so after a full rebuild it shows the
            // final total; a delete updates it too.
            lbItems.Text = string.Format("{0} Item", lvCharts.Items.Count);
        }

        /// <summary>
        /// The setup dialog returns the chart name and data table, and Cancel leaves before
        /// anything is created. The whole path is skipped in the designer.
        /// </summary>
        private void btnNewReport_Click(object sender, EventArgs e)
        {
            if (DesignMode) return;

            var r = new NChartItem();

            List<Cymevio.Common.Utility.SourceData> lst = GetDataSourceList();
            string dataTable = "";
            string chartName = "";

            using (var frm = new Cymevio.Business.Gui.Win.Chart.ChartSetupForm(lst, this.ims, this.projectService.Project.Charts, dataTable, chartExt, false))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    chartName = frm.ChartName;
                    dataTable = frm.TableName;
                }
                else
                    return;
            }

            try
            {
                Cursor.Current = Cursors.WaitCursor;
                r.Name = chartName + chartExt;

                // A new item has an empty FullPath, so this call assigns fresh temp paths for the
                // designer to write to.
                GetTempFile(r);

                this.chartManager.DesignChart(this.projectService, this.provider, r, dataTable, false);

                // The chart is registered only if the designer left a file at FullPath. If no file
                // was written, nothing is added to the view, the project or the archive.
                if (File.Exists(r.FullPath))
                {
                    AddItem(r);
                    projectService.Project.Charts.Add(r);
                    projectService.AddProjectFile(archiveFolder, r.Name,
                        r.FullPath,
                        r.PreviewName, r.PreviewPath);
                }
                Cursor.Current = Cursors.Default;
            }
            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Reached from the View button, the context menu, double-click and Enter. The first
        /// selected chart is copied from the archive to its temp path and then opened for viewing.
        /// </summary>
        private void btnViewReport_Click(object sender, EventArgs e)
        {
            if (lvCharts.SelectedItems.Count == 0)
                return;
            var li = lvCharts.SelectedItems[0];
            var objReport = li.Tag as NChartItem;

            GetTempFile(objReport);
            projectService.GetProjectFile(archiveFolder, objReport.Name, objReport.FullPath);

            this.chartManager.ViewChart(this.projectService, this.ifsp.Provider, objReport);
        }

        /// <summary>
        /// Paths are assigned only while FullPath is empty, so later calls reuse the same temp
        /// files. The preview path adds a suffix to the chart path: "C:\Temp\a.Chart" gives
        /// "C:\Temp\a.Chart_Preview.png".
        /// </summary>
        private void GetTempFile(NChartItem repData)
        {
            if (string.IsNullOrEmpty(repData.FullPath))
            {
                repData.FullPath = GetTempFileName(chartExt);
                repData.PreviewName = GetSubFileName(repData.Name);
                repData.PreviewPath = repData.FullPath + "_Preview.png";
            }
        }

        /// <summary>
        /// The cast means only NChartItem values are accepted; any other BaseAnaItem throws
        /// InvalidCastException.
        /// </summary>
        public override void LoadItem(BaseAnaItem repData)
        {
            GetTempFile((NChartItem)repData);
            projectService.GetProjectFile(archiveFolder, repData.Name, repData.FullPath);
        }

        private void editDataSourcesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EditReport(true);
        }

        /// <summary>
        /// Both the Edit button and the context menu call this. The chart is copied to temp,
        /// reopened in edit mode with no table name, and the saved file and preview are then
        /// written back to the archive.
        /// </summary>
        private void EditReport(bool editDataSource)
        {
            if (DesignMode) return;

            if (lvCharts.SelectedItems.Count == 0)
                return;
            var li = lvCharts.SelectedItems[0];
            var objReport = li.Tag as NChartItem;

            try
            {
                this.LoadItem(objReport);
                this.chartManager.DesignChart(this.projectService, this.ifsp.Provider, objReport, string.Empty, true);
                this.projectService.UpdateProjectFile(archiveFolder, objReport.Name,
                objReport.FullPath,
                objReport.PreviewName, objReport.PreviewPath);

            }
            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Returns null when no preview file exists on disk; otherwise returns the preview
        /// re-encoded as PNG bytes.
        /// </summary>
        private byte[] GetPreviewData(NChartItem repData)
        {
            byte[] imgBytes = null;
            if (File.Exists(repData.PreviewPath))
                imgBytes = Cymevio.Common.Drawing.ImageUtility.BitmapToArray(
                    (System.Drawing.Bitmap)System.Drawing.Image.FromFile(repData.PreviewPath),
                    ImageFormat.Png);
            return imgBytes;
        }

        private void btnEditReport_Click(object sender, EventArgs e)
        {
            EditReport(true);
        }

        private void btnAddReport_Click(object sender, EventArgs e)
        {
            this.AddFiles(this.filter);
        }

        private void exportSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.ExportSelectedFiles(this.lvCharts);
        }

        /// <summary>
        /// Imports a chart file chosen by the user under fileName; templatePath is the source
        /// stored in the archive. It goes through the same path order as a new chart: archive, then
        /// collection, then view.
        /// </summary>
        public override void AddItem(string fileName, string templatePath)
        {
            try
            {
                var objRep = new NChartItem();
                objRep.Name = fileName;
                GetTempFile(objRep);

                // The name check ignores case, so "Sales.chart" blocks "SALES.Chart".
                if (ReportExists(objRep))
                {
                    this.ims.ShowErrorDialog("Chartt Already Exists");
                    return;
                }

                projectService.AddProjectFile(archiveFolder, objRep.Name,
                    templatePath,
                    objRep.PreviewName, objRep.PreviewPath);
                projectService.Project.Charts.Add(objRep);

                AddItem(objRep);
            }
            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Linear scan of the project's charts with OrdinalIgnoreCase comparison, returning true on
        /// the first match.
        /// </summary>
        private bool ReportExists(NChartItem repData)
        {
            foreach (NChartItem r in projectService.Project.Charts)
                if (r.Name.Equals(repData.Name, StringComparison.OrdinalIgnoreCase))
                    return true;
            return false;
        }

        /// <summary>
        /// The event also fires when the selection is cleared; in that case the method returns and
        /// the previous preview stays on screen.
        /// </summary>
        private void lvReports_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (DesignMode) return;

            if (lvCharts.SelectedItems.Count == 0)
                return;

            var li = lvCharts.SelectedItems[0];
            var objReport = li.Tag as NChartItem;
            this.lbName.Text = objReport.Name;

            // The old bitmap is disposed before a new one is assigned, so its image resources are
            // released each time the selection changes.
            if (this.reportPreview.Image != null)
            {
                this.reportPreview.Image.Dispose();
                this.reportPreview.Image = null;
            }

            GetTempFile(objReport);

            // The preview is fetched from the archive only if no temp copy exists yet. Fetch
            // errors are swallowed, so a chart without a preview shows an empty picture box.
            if (!File.Exists(objReport.PreviewPath))
            {
                try
                {
                    projectService.GetProjectFile(archiveFolder, objReport.PreviewName, objReport.PreviewPath);
                }
                catch (Exception)
                {
                }
            }

            if (File.Exists(objReport.PreviewPath))
            {
                try
                {
                    this.reportPreview.Image = Cymevio.Common.Drawing.ImageUtility.ImageFromFileReleaseHandle(objReport.PreviewPath);
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Also reached with the Delete key. Every result of the question dialog except No goes
        /// ahead with the delete, and all selected rows are handled in one pass.
        /// </summary>
        private void btnDeleteReport_Click(object sender, EventArgs e)
        {
            if (DesignMode) return;

            if (lvCharts.SelectedItems.Count == 0)
                return;

            DialogResult dlgRes = ims.ShowQuestionDialog("Are You Sure To Delete Chart File(s)?");
            if (dlgRes == DialogResult.No)
                return;

            try
            {
                NChartItem objRep;
                foreach (ListViewItem li in lvCharts.SelectedItems)
                {
                    objRep = li.Tag as NChartItem;

                    // Each item is removed from the archive (chart and preview) and then from the
                    // project list before its row leaves the view; if a delete throws, the rows
                    // already handled stay removed and the rest are kept.
                    projectService.DeleteFile(archiveFolder, objRep.Name, objRep.PreviewName);
                    projectService.Project.Charts.Remove(objRep);
                    lvCharts.Items.Remove(li);
                }
            }
            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }
            // Runs even after an error, so the count label matches the rows that are left.
            lbItems.Text = string.Format("{0} Item", lvCharts.Items.Count);
        }

        /// <summary>
        /// Returns null when no row is selected, otherwise the chart in the first selected row.
        /// </summary>
        private NChartItem GetSelectedItem()
        {
            if (lvCharts.SelectedItems.Count == 0)
                return null;
            var li = lvCharts.SelectedItems[0];
            return li.Tag as NChartItem;
        }

        private void renameReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring.Rename);
        }

        private void copyReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring.Copy);
        }

        /// <summary>
        /// Rename and Copy both go through the base class helper with this list and archive folder;
        /// callers ignore the returned bool.
        /// </summary>
        private bool TemplateRefactoring(Cymevio.Database.Main.Dialogs.Refactoring refoption)
        {
            return ItemCopyAndPaste(lvCharts, refoption, archiveFolder);
        }

        private void refreshToolStripMenuItem_Click(object sender, EventArgs e)
        {
            PopulateReports();
        }

        /// <summary>
        /// Large icons come from imageListLarge; the small-icon and details views use imageList1.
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
            lvCharts.View = View.Details;
        }

        /// <summary>
        /// Enter opens the chart, F5 reloads the list and Delete removes the selection. Each passes
        /// null EventArgs, which those handlers never read.
        /// </summary>
        private void lvReports_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btnViewReport_Click(sender, null);
                return;
            }

            if (e.KeyCode == Keys.F5)
            {
                PopulateReports();
                return;
            }
            if (e.KeyCode == Keys.Delete)
                btnDeleteReport_Click(sender, null);
        }
    }
}
