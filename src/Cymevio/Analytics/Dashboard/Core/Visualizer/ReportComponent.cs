/*
 * A dashboard tile that shows a project report. LoadVisualizer loads the report file into the
 * viewer. VisualizeItem then fetches data for the tables the report lists, renders the report with
 * it, and ends the progress display or shows the errors. The report must be loaded first, because
 * the table list comes from it.
 */
using System.Collections.Generic;
using System.Data;
using Cymevio.Analytics.Framework;
using Cymevio.BI.Reporting;
using Cymevio.Business.Logic.Report;
using Cymevio.Dashboard.Core;

namespace Cymevio.Analytics.Dashboard.Core.Visualizer
{
    /// <summary>
    /// A project report rendered from the data of its sources.
    /// </summary>
    public class ReportComponent : BaseComponentControl, IDComponent
    {
        private readonly ReportViewerControl viewer = new ReportViewerControl();

        public ReportComponent()
        {
            viewer.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(viewer);
            viewer.BringToFront();
        }

        public override void LoadVisualizer()
        {
            base.LoadVisualizer();
            viewer.LoadReport(dbService.GetFileFullPath("Report", item.ItemName));
        }

        public override void VisualizeItem()
        {
            ShowInfo("Loading " + item.ItemName + "...", 10);
            string errors;
            // The viewer supplies the sources, so the report decides which data sets are fetched;
            // the same provider is then passed on for rendering.
            List<DataSet> data = new DataSetManager().GetDataSet(ifsp.GetService<IProjectService>(), Provider, viewer.GetTableList(), false, out errors);
            viewer.ViewReport(Provider, data);
            // Empty error text ends the progress display; otherwise the errors stay on show at
            // step 100.
            if (errors == "")
                StopProgress();
            else
                ShowInfo(errors, 100);
        }
    }
}
