// Stand-in for System.Windows.Forms.DataVisualization (MS Chart): the chart's model elements (series,
// points, areas, axes, legends, titles and their settings). They only hold values; the renderer
// draws them and the serializer saves their public read/write properties.
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal static class Defaults
    {
        internal static readonly Font Font = new Font("Microsoft Sans Serif", 8f);
        internal static readonly Font TitleFont = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
    }

    public class Series : ChartNamedElement
    {
        public Series()
        {
            Points = new DataPointCollection(this);
            ChartType = SeriesChartType.Column;
            ChartArea = string.Empty;
            Legend = string.Empty;
            Color = Color.Empty;
            ShadowColor = Color.Empty;
        }

        public Series(string name) : this()
        {
            Name = name;
        }

        public SeriesChartType ChartType { get; set; }

        /// <summary>
        /// The name of the area the series is drawn in; empty or unknown means the first area.
        /// </summary>
        public string ChartArea { get; set; }

        /// <summary>
        /// The name of the legend that lists the series; empty or unknown means the first legend.
        /// </summary>
        public string Legend { get; set; }

        /// <summary>
        /// The series colour; Color.Empty takes a palette colour by the series' position.
        /// </summary>
        public Color Color { get; set; }

        public Color ShadowColor { get; set; }

        public bool IsValueShownAsLabel { get; set; }

        public DataPointCollection Points { get; private set; }

        internal void Changed()
        {
            var collection = Collection as SeriesCollection;
            if (collection != null && collection.Chart != null)
            {
                collection.Chart.ModelChanged();
            }
        }
    }

    public class DataPoint
    {
        private double[] yValues = new double[1];

        public DataPoint()
        {
            AxisLabel = string.Empty;
        }

        public DataPoint(double xValue, double yValue) : this()
        {
            XValue = xValue;
            yValues[0] = yValue;
        }

        public double XValue { get; set; }

        public double[] YValues
        {
            get { return yValues; }
            set { yValues = value == null || value.Length == 0 ? new double[1] : value; }
        }

        public string AxisLabel { get; set; }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea()
        {
            BackColor = Color.Empty;
            BackSecondaryColor = Color.Empty;
            BorderColor = Color.Empty;
            ShadowColor = Color.Empty;
            AxisX = new Axis();
            AxisX2 = new Axis();
            AxisY = new Axis();
            AxisY2 = new Axis();
            Position = new ElementPosition();
            Area3DStyle = new ChartArea3DStyle();
        }

        public ChartArea(string name) : this()
        {
            Name = name;
        }

        public Color BackColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ShadowColor { get; set; }
        public Axis AxisX { get; private set; }
        public Axis AxisX2 { get; private set; }
        public Axis AxisY { get; private set; }
        public Axis AxisY2 { get; private set; }
        public ElementPosition Position { get; private set; }
        public ChartArea3DStyle Area3DStyle { get; private set; }
    }

    public class Axis
    {
        public Axis()
        {
            CustomLabels = new CustomLabelsCollection();
            IsLabelAutoFit = true;
            LabelStyle = new LabelStyle();
            LineColor = Color.Black;
            MajorGrid = new Grid();
            Title = string.Empty;
            TitleFont = Defaults.Font;
        }

        public CustomLabelsCollection CustomLabels { get; private set; }

        /// <summary>
        /// The distance between labels (in categories on X, in values on Y); 0 chooses one.
        /// </summary>
        public double Interval { get; set; }

        public bool IsLabelAutoFit { get; set; }
        public LabelStyle LabelStyle { get; private set; }
        public Color LineColor { get; set; }
        public Grid MajorGrid { get; private set; }
        public string Title { get; set; }
        public Font TitleFont { get; set; }

        /// <summary>
        /// Auto shows the primary axes and hides the secondary ones.
        /// </summary>
        public AxisEnabled Enabled { get; set; }
    }

    public class LabelStyle
    {
        public LabelStyle()
        {
            Font = Defaults.Font;
        }

        public Font Font { get; set; }
    }

    public class Grid
    {
        public Grid()
        {
            LineColor = Color.LightGray;
            Enabled = true;
        }

        public Color LineColor { get; set; }
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// A label shown on an axis between two positions (categories counted from 1 on X, values on Y).
    /// </summary>
    public class CustomLabel
    {
        public CustomLabel()
        {
            Text = string.Empty;
        }

        public string Text { get; set; }
        public double FromPosition { get; set; }
        public double ToPosition { get; set; }
    }

    /// <summary>
    /// Where an element sits, in percent of the chart; setting a value turns Auto off.
    /// </summary>
    public class ElementPosition
    {
        private float x;
        private float y;
        private float width;
        private float height;

        public ElementPosition()
        {
            Auto = true;
        }

        public bool Auto { get; set; }
        public float X { get { return x; } set { x = value; Auto = false; } }
        public float Y { get { return y; } set { y = value; Auto = false; } }
        public float Width { get { return width; } set { width = value; Auto = false; } }
        public float Height { get { return height; } set { height = value; Auto = false; } }
    }

    public class ChartArea3DStyle
    {
        public ChartArea3DStyle()
        {
            Inclination = 30;
            Rotation = 30;
        }

        public bool Enable3D { get; set; }
        public int Inclination { get; set; }
        public int Rotation { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend()
        {
            Enabled = true;
        }

        public Legend(string name) : this()
        {
            Name = name;
        }

        public bool Enabled { get; set; }
    }

    public class Title : ChartNamedElement
    {
        public Title()
        {
            Text = string.Empty;
            Font = Defaults.TitleFont;
            ForeColor = Color.Black;
        }

        public Title(string text) : this()
        {
            Text = text;
        }

        public string Text { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
    }

    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
    }
}
