/*
 * Renders charts to image files or streams. ExportReport opens a stored chart file, loads its
 * layout into a library chart, fills the series from a DataSet through MSChartHelper and writes a
 * PNG. GenerateChart draws one series of given points as a JPEG. ConvertDataSet passes each
 * DataSet through the dataset converter for a provider.
 */
#region

using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Database.Enterprise.Converter.NetDataSet;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

#endregion

namespace Cymevio.Charting.Core
{
    public class ChartExportManager : BaseChartManager
    {
        private IMessageService ims;
        private DataSetConverterManager dataSetConverter = new DataSetConverterManager();

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartExportManager"/> class.
        /// </summary>
        /// <param name="ims">The ims.</param>
        public ChartExportManager(IMessageService ims)
        {
            this.ims = ims;
        }

        /// <summary>
        /// Exports the report.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="data">The data.</param>
        /// <param name="chartPath">The chart path.</param>
        /// <param name="exportPath">The export path.</param>
        public void ExportReport(DatabaseProvider provider, DataSet data, string chartPath, string exportPath)
        {
            // A missing chart file is reported through the message service, and the method returns
            // without throwing or writing an image.
            if (!File.Exists(chartPath))
            {
                ims.ShowErrorDialog(string.Format("Report file '{0}' could not be found", chartPath));
                return;
            }

            var chartFileManager = new ChartFileManager();
            // OpenFile extracts the definition and data entries to temp files and sets
            // ChartDefinitionFile, so it must run before that path is read below.
            chartFileManager.OpenFile(chartPath);

            var helper = new MSChartHelper();
            using (var chart = new Chart())
            {
                // The definition is loaded before the data so that series it already defines are
                // matched by name and reused by VisualizeData rather than added again.
                chart.Serializer.Load(chartFileManager.ChartDefinitionFile);

                helper.VisualizeData(chart, chartFileManager.ChartDataContainer, data);

                chart.SaveImage(exportPath, ChartImageFormat.Png);
            }
        }

        /// <summary>
        /// Generates the chart.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <param name="outputStream">The output stream.</param>
        public void GenerateChart(IList<DataPoint> series, Stream outputStream)
        {
            using (var chart = new Chart())
            {
                // A new Chart has no chart areas, so one is added for the series to be drawn in.
                chart.ChartAreas.Add(new ChartArea());
                var serie = new Series();

                foreach (var point in series)
                {
                    serie.Points.Add(point);
                }

                chart.Series.Add(serie);

                chart.SaveImage(outputStream, ChartImageFormat.Jpeg);
            }
        }

        /// <summary>
        /// Converts the data set.
        /// </summary>
        /// <param name="provider">The provider.</param>
        /// <param name="dataSetList">The data set list.</param>
        public List<DataSet> ConvertDataSet(DatabaseProvider provider, List<DataSet> dataSetList)
        {
            if (provider == null)
            {
                // With no provider the same list instance is returned, not a copy.
                return dataSetList;
            }

            List<DataSet> convertedDataSetList = new List<DataSet>();
            foreach (var dataSet in dataSetList)
            {
                // One converted DataSet is added per input, in the input's order.
                convertedDataSetList.Add(dataSetConverter.ConvertDataSet(provider, dataSet));
            }

            return convertedDataSetList;
        }
    }
}
