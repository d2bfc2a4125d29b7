/*
 * Border style that sets the chart's border skin to the embossed look.
 */
using System.Windows.Forms.DataVisualization.Charting;

namespace Charting.Templates.Styles
{
    public class EmbosChartBorderStyle : BaseChartBorderStyle
    {
        public override void AddFeatures(Chart chart1)
        {
            chart1.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
        }
    }
}
