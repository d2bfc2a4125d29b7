/*
 * Area style that paints the inherited chartArea1 background red.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace Charting.Templates.Styles
{
    public class RedChartAreaStyle : BaseChartAreaStyle
    {
        public override void AddFeatures()
        {
            chartArea1.BackColor = Color.Red;
        }
    }
}
