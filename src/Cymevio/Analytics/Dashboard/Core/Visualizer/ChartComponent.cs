/*
 * A dashboard tile that shows a project chart. LoadVisualizer opens the chart file and loads its
 * definition into the chart control. VisualizeItem then fetches the data of the chart's table and
 * draws it, ending the progress display or showing the errors. LoadVisualizer must run first,
 * because VisualizeItem reads the table name and data container from the opened file.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Logic.Report;
using Cymevio.Charting.Win;
using Cymevio.Common.Utility;
using Cymevio.Dashboard.Core;

namespace Cymevio.Analytics.Dashboard.Core.Visualizer
{
    /// <summary>
    /// A project chart filled from the data of its table or query.
    /// </summary>
    public class ChartComponent : BaseComponentControl, IDComponent
    {
        private readonly MSChartControl chart = new MSChartControl();
        private readonly ChartFileManager file = new ChartFileManager();

        public ChartComponent()
        {
            chart.Dock = System.Windows.Forms.DockStyle.Fill;
            Controls.Add(chart);
            // BringToFront puts the chart above any controls the base class has already added.
            chart.BringToFront();
        }

        public override void LoadVisualizer()
        {
            base.LoadVisualizer();
            file.OpenFile(dbService.GetFileFullPath("Chart", item.ItemName));
            chart.LoadChart(file.ChartDefinitionFile);
        }

        public override void VisualizeItem()
        {
            ShowInfo("Loading " + item.ItemName + "...", 10);
            string errors;
            // A single source, the chart's table with an empty second argument; Single expects
            // exactly one data set back and throws on zero or more than one.
            List<SourceData> sources = new List<SourceData> { new SourceData(file.ChartData.TableName, "") };
            DataSet data = new DataSetManager().GetDataSet(ifsp.GetService<IProjectService>(), Provider, sources, false, out errors).Single();
            chart.VisualizeData(file.ChartDataContainer, data);
            // An empty error string ends the progress display; otherwise the errors stay on show
            // at step 100.
            if (errors == "")
                StopProgress();
            else
                ShowInfo(errors, 100);
        }
    }
}
