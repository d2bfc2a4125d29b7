using System.Data;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Charting.Core;

namespace Cymevio.Charting.Win
{
    /// <summary>
    /// Shows a chart file's chart: its definition loaded into an MS chart, whose series are
    /// filled from a DataSet as the file's series settings say; saves it as an image and prints it.
    /// </summary>
    public class MSChartControl : UserControl, IChartDesigner
    {
        private readonly Chart chart = new Chart();
        private ChartDataContainer chartData;
        private DataSet data;

        public MSChartControl()
        {
            chart.Dock = DockStyle.Fill;
            Controls.Add(chart);
        }

        public Chart Chart
        {
            get { return chart; }
        }

        public void LoadChart(string chartDefinitionFile)
        {
            chart.Serializer.Load(chartDefinitionFile);
        }

        public void VisualizeData(ChartDataContainer chartData, DataSet data)
        {
            this.chartData = chartData;
            this.data = data;
            VisualizeChart();
        }

        /// <summary>
        /// Fills the series again from the data last given.
        /// </summary>
        public void VisualizeChart()
        {
            new MSChartHelper().VisualizeData(chart, chartData, data);
            chart.Invalidate();
        }

        public void SaveChartAsImage(string file)
        {
            chart.SaveImage(file, ChartImageFormat.Png);
        }

        public void Print()
        {
            chart.Printing.Print(true);
        }

        public void PrintPreview()
        {
            chart.Printing.PrintPreview();
        }

        public void PageSetup()
        {
            chart.Printing.PageSetup();
        }
    }
}
