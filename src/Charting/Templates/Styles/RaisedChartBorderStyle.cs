/*
 * Border style that sets a Raised border skin on the chart passed to its AddFeatures.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace Charting.Templates.Styles
{
    public class RaisedChartBorderStyle : BaseChartBorderStyle
    {
        public override void AddFeatures(Chart chart1)
        {
            chart1.BorderSkin.SkinStyle = BorderSkinStyle.Raised;
        }
    }
}
