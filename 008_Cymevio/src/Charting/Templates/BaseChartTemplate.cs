using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using Charting.Templates.Styles;
using System.IO;

namespace Charting.Templates
{
    /// <summary>
    /// Builds a small sample chart and renders it into a cached thumbnail image.
    /// </summary>
    public class BaseChartTemplate
    {
        Chart chart;
        public Chart Chart
        {
            get { return chart; }
            set { chart = value;}
        }

        /// <summary>
        /// Caches the thumbnail; once set, GetChartImage returns it without rebuilding the chart.
        /// </summary>
        public Image imgChart=null;
        /// <summary>
        /// Must be assigned before GetChart is called, since GetChart(Chart) uses it without a null
        /// check.
        /// </summary>
        public BaseChartAreaStyle chartArea = null;
        public BaseChartBorderStyle bordertyle = null;

        SeriesChartType chartType = SeriesChartType.Column;
        public SeriesChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }
         public void InitChart()
        {
           
        }
        public virtual void InitChart(Chart chart)
        { 
        }
        /// <summary>
        /// The stream is left positioned at its end after saving; callers must rewind it before
        /// reading it back.
        /// </summary>
        public Stream GetChartAsStream()
        {
            Stream sm = new MemoryStream();
            chart.Serializer.Save(sm);
            return sm;
        } 
        /// <summary>
        /// Renders the sample chart to PNG only once and keeps the result for later calls.
        /// </summary>
        public Image GetChartImage()
        {
            if(imgChart!=null)
                return imgChart;

            // GetChart replaces the Chart property with a new instance on every call.
            Chart c=GetChart();

            c.Invalidate();
            Stream sm = new MemoryStream();
            c.SaveImage(sm, ChartImageFormat.Png);
            // The image is decoded from the stream before the stream is disposed.
            imgChart = Image.FromStream(sm);
            sm.Dispose();

            return imgChart;
        }
        public virtual void AddFeatures()
        {
        }
        /// <summary>
        /// Creates a 64x64 chart with one series of three points (30, 60, 80) drawn in the current
        /// ChartType.
        /// </summary>
        public Chart GetChart()
        {
            chart = new Chart();
            chart.Size = new Size(64, 64);

            Series s1 = new Series("Serie1");
            s1.ChartType = ChartType;

            s1.Points.AddY(30);
            s1.Points.AddY(60);
            s1.Points.AddY(80);
            s1.ShadowColor = Color.Transparent;
            // Binds the series to the area named "Default", so the area style must create an area
            // with that name.
            s1.ChartArea = "Default";
            s1.Color = Color.FromArgb(65, 140, 240);
            s1.Legend = "Legend2";





            chart.Series.Add(s1);

            return GetChart(chart);
        }
        /// <summary>
        /// Applies the area style, then the border style, then the AddFeatures hook, in that order.
        /// </summary>
        public Chart GetChart(Chart mychart)
        {
            chartArea.AddChartArea(mychart);
            bordertyle.AddBorderStyle(mychart);

            AddFeatures();
            mychart.Invalidate();      
            return mychart;
        }
        /// <summary>
        /// Builds a fixed-position "Default" area that fills the full width, from 13% to 88% of the
        /// height.
        /// </summary>
        void AddChartArea(string name)
        {
            ChartArea area1 = new ChartArea();

            CustomLabel c1 = new CustomLabel();
            CustomLabel c2 = new CustomLabel();
            CustomLabel c3 = new CustomLabel();
            CustomLabel c4 = new CustomLabel();
            Legend l1 = new Legend();
            area1.AxisX.CustomLabels.Add(c1);
            area1.AxisX.CustomLabels.Add(c2);
            area1.AxisX.CustomLabels.Add(c3);
            area1.AxisX.CustomLabels.Add(c4);
            // An interval of 1 places one X label per category.
            area1.AxisX.Interval = 1;
            area1.AxisX.IsLabelAutoFit = false;
            area1.AxisX.LabelStyle.Font = new Font("Trebuchet MS", 8.25F);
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
            area1.BackColor = Color.FromArgb(64, 165, 191, 228);
            area1.BackGradientStyle = GradientStyle.TopBottom;
            area1.BackSecondaryColor = Color.White;
            area1.BorderColor = Color.FromArgb(64, 64, 64, 64);

            area1.Name = "Default";
            area1.Position.Auto = false;
            area1.Position.Height = 75F;
            area1.Position.Width = 100F;
            area1.Position.X = 2F;
            area1.Position.Y = 13F;
            area1.ShadowColor = Color.Transparent;
            chart.ChartAreas.Add(area1);

          
         
        }

       
    }
}
