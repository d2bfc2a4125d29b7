/*
 * Builds a small sample chart with one three-point series, styles it through two style objects,
 * and returns it as a cached PNG image or as a serialized stream. GetChartImage calls GetChart,
 * which creates the chart and passes it to GetChart(Chart). That overload applies chartArea, then
 * borderStyle, then the virtual AddFeatures hook.
 */
using System.Windows.Forms.DataVisualization.Charting;
using System.Drawing;
using Charting.Templates.Styles;
using System.IO;

namespace Charting.Templates
{
    public class BaseChartTemplate
    {
        Chart chart;
        public Chart Chart
        {
            get { return chart; }
            set { chart = value;}
        }

        public Image imgChart=null;
        /// <summary>
        /// Both style objects are applied by GetChart(Chart) and must be non-null by then.
        /// </summary>
        public BaseChartAreaStyle chartArea = null;
        public BaseChartBorderStyle borderStyle = null;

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
        /// Saves whatever chart the Chart field currently holds into a new MemoryStream, which the
        /// caller owns and must dispose.
        /// </summary>
        public Stream GetChartAsStream()
        {
            Stream sm = new MemoryStream();
            chart.Serializer.Save(sm);
            return sm;
        } 
        public Image GetChartImage()
        {
            // Once built, the image is cached and returned on every later call, even if ChartType
            // has changed since. Setting imgChart to null forces a rebuild.
            if(imgChart!=null)
                return imgChart;

            Chart c=GetChart();

            c.Invalidate();
            Stream sm = new MemoryStream();
            c.SaveImage(sm, ChartImageFormat.Png);
            // The image is decoded from the start of the stream and copied, so it no longer needs
            // the stream once that is disposed.
            sm.Position = 0;
            using (Image decoded = Image.FromStream(sm))
                imgChart = new Bitmap(decoded);
            sm.Dispose();

            return imgChart;
        }
        public virtual void AddFeatures()
        {
        }
        public Chart GetChart()
        {
            // Each call replaces the Chart field with a new 64 by 64 pixel chart.
            chart = new Chart();
            chart.Size = new Size(64, 64);

            Series s1 = new Series("Serie1");
            s1.ChartType = ChartType;

            s1.Points.AddY(30);
            s1.Points.AddY(60);
            s1.Points.AddY(80);
            s1.ShadowColor = Color.Transparent;
            s1.ChartArea = "Default";
            s1.Color = Color.FromArgb(65, 140, 240);
            s1.Legend = "Legend2";





            chart.Series.Add(s1);

            return GetChart(chart);
        }
        public Chart GetChart(Chart mychart)
        {
            chartArea.AddChartArea(mychart);
            borderStyle.AddBorderStyle(mychart);

            // AddFeatures takes no argument, so an override reaches the chart through the Chart
            // property. GetChart() has set that property, but a direct call to GetChart(Chart)
            // leaves it unchanged.
            AddFeatures();
            mychart.Invalidate();      
            return mychart;
        }

       
    }
}
