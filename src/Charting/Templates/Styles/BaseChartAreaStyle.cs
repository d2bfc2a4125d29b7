/*
 * Builds the single chart area of a chart template with fixed fonts, translucent grey axis and
 * grid lines, a vertical gradient into white and a fixed position. It then calls the virtual
 * AddFeatures and only afterwards adds the area to the chart. Subclasses override AddFeatures and
 * change chartArea1, which AddChartArea assigns just before that call, so the field is set only
 * from that point on.
 */
using System.Drawing;
using System.Windows.Forms.DataVisualization.Charting;

namespace Charting.Templates.Styles
{
    /// <summary>
    /// The chart area of a template; AddFeatures is the hook where a style changes it.
    /// </summary>
    public class BaseChartAreaStyle
    {
        /// <summary>
        /// Assigned by AddChartArea; holds the area built by the most recent call.
        /// </summary>
        protected ChartArea chartArea1;

        public virtual void AddFeatures()
        {
        }

        /// <summary>
        /// Builds a fixed-position "Default" area that fills the full width, from 13% to 88% of the
        /// height, lets AddFeatures restyle it, and adds it to the chart.
        /// </summary>
        public void AddChartArea(Chart chart)
        {
            chartArea1 = new ChartArea();
            ChartArea area1 = chartArea1;

            CustomLabel c1 = new CustomLabel();
            CustomLabel c2 = new CustomLabel();
            CustomLabel c3 = new CustomLabel();
            CustomLabel c4 = new CustomLabel();
            Legend l1 = new Legend();
            area1.AxisX.CustomLabels.Add(c1);
            area1.AxisX.CustomLabels.Add(c2);
            area1.AxisX.CustomLabels.Add(c3);
            area1.AxisX.CustomLabels.Add(c4);
            area1.AxisX.Interval = 1;
            area1.AxisX.IsLabelAutoFit = false;
            area1.AxisX.LabelStyle.Font = new Font("Trebuchet MS", 8.25F);
            // An alpha of 64 out of 255 makes the axis and grid lines about a quarter opaque.
            area1.AxisX.LineColor = Color.FromArgb(64, 64, 64, 64);
            area1.AxisX.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area1.AxisX.TitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            area1.AxisX2.Enabled = AxisEnabled.True;
            area1.AxisX2.IsLabelAutoFit = false;
            area1.AxisX2.LabelStyle.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Bold);
            area1.AxisY.IsLabelAutoFit = false;
            area1.AxisY.LabelStyle.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Bold);
            area1.AxisY.LineColor = Color.FromArgb(64, 64, 64, 64);
            area1.AxisY.MajorGrid.LineColor = Color.FromArgb(64, 64, 64, 64);
            area1.AxisY.TitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            area1.AxisY2.Enabled = AxisEnabled.True;
            area1.AxisY2.IsLabelAutoFit = false;
            area1.AxisY2.LabelStyle.Font = new Font("Trebuchet MS", 8.25F, FontStyle.Bold);
            // The back color uses the same low alpha, and BackGradientStyle TopBottom blends it
            // from the top down into the white secondary color.
            area1.BackColor = Color.FromArgb(64, 165, 191, 228);
            area1.BackGradientStyle = GradientStyle.TopBottom;
            area1.BackSecondaryColor = Color.White;
            area1.BorderColor = Color.FromArgb(64, 64, 64, 64);

            area1.Name = "Default";
            // With Auto off, the chart takes these values as percentages of its own size instead
            // of laying the area out itself; Y 13 plus height 75 puts the bottom at 88.
            area1.Position.Auto = false;
            area1.Position.Height = 75F;
            area1.Position.Width = 100F;
            area1.Position.X = 2F;
            area1.Position.Y = 13F;
            area1.ShadowColor = Color.Transparent;
            // AddFeatures runs after every default is set and before the area joins the chart, so
            // an override can replace any default and its changes apply from the first drawing.
            AddFeatures();
            chart.ChartAreas.Add(area1);

          
         
        }
    }
}
