/*
 * Gives a chart a top-to-bottom gradient background ending in white and a 2-pixel solid border
 * line, then calls the virtual AddFeatures, which by default adds an embossed border skin.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;

namespace Charting.Templates.Styles
{
    public class BaseChartBorderStyle
    {
        public void AddBorderStyle(Chart chart1)
        {


            chart1.BackColor = Color.FromArgb(211, 223, 240);
            chart1.BackGradientStyle = GradientStyle.TopBottom;
            chart1.BackSecondaryColor = Color.White;
            chart1.BorderlineColor = Color.FromArgb(26, 59, 105);
            chart1.BorderlineDashStyle = ChartDashStyle.Solid;
            chart1.BorderlineWidth = 2;
            // AddFeatures runs last, so an override can replace any of the settings above as well
            // as the skin.
            AddFeatures(chart1);



        }

        public virtual void AddFeatures(Chart chart1)
        {
            chart1.BorderSkin.SkinStyle = BorderSkinStyle.Emboss;
        }
    }
}
