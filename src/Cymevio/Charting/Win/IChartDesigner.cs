/*
 * Something that exposes a chart and can redraw it on request.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace Cymevio.Charting.Win
{
    public interface IChartDesigner
    {
        void VisualizeChart();

        System.Windows.Forms.DataVisualization.Charting.Chart Chart { get; }
    }
}
