/*
 * Border style that turns the chart's border skin off by setting it to None.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace Charting.Templates.Styles
{
    public class NoneChartBorderStyle : BaseChartBorderStyle
    {
        public override void AddFeatures(Chart chart1)
        {
            chart1.BorderSkin.SkinStyle = BorderSkinStyle.None;
        }
    }
}
