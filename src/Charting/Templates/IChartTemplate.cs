/*
 * A ready-made chart setup for one series type, which can initialize a given chart and render
 * itself as an image or stream.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.IO;
using System.Drawing;

namespace Charting.Templates
{
    public interface IChartTemplate
    {
        Chart Chart{get;}


        void InitChart(Chart chart);
        SeriesChartType ChartType { get; }

        string TemplateName { get; }

        Image GetChartImage();

        Stream GetChartAsStream();

    }
}
