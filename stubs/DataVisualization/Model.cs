// Stand-in for System.Windows.Forms.DataVisualization (MS Chart): the chart's model (series, points,
// areas, axes, legends, titles) and its collections. The elements only hold values; the renderer draws
// them and the serializer saves their public read/write properties. Named collections give unnamed
// elements a unique default name and refuse duplicates.
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public abstract class ChartNamedElement
    {
        private string name = string.Empty;

        // Set while the element is in a named collection: refuses a name that the collection already has.
        internal Action<string> NameCheck { get; set; }

        public string Name
        {
            get { return name; }
            set
            {
                value = value ?? string.Empty;
                if (NameCheck != null && value != name)
                {
                    NameCheck(value);
                }
                name = value;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public class ChartNamedElementCollection<T> : Collection<T> where T : ChartNamedElement
    {
        private readonly string prefix;

        internal ChartNamedElementCollection(string prefix)
        {
            this.prefix = prefix;
        }

        public T this[string name]
        {
            get
            {
                var element = FindByName(name);
                if (element == null)
                {
                    throw new ArgumentException("A chart element with the name '" + name + "' could not be found in the '" + GetType().Name + "'.");
                }
                return element;
            }
        }

        public T FindByName(string name)
        {
            var index = IndexOf(name);
            return index < 0 ? null : this[index];
        }

        public int IndexOf(string name)
        {
            for (var i = 0; i < Count; i++)
            {
                if (this[i].Name == name)
                {
                    return i;
                }
            }
            return -1;
        }

        private void CheckName(string name, int replacing)
        {
            var index = IndexOf(name);
            if (name.Length == 0 || (index >= 0 && index != replacing))
            {
                throw new ArgumentException("A chart element with the name '" + name + "' already exists in the '" + GetType().Name + "'.");
            }
        }

        protected override void InsertItem(int index, T item)
        {
            Attach(item, -1);
            base.InsertItem(index, item);
        }

        protected override void SetItem(int index, T item)
        {
            if (!ReferenceEquals(this[index], item))
            {
                Attach(item, index);
                this[index].NameCheck = null;
            }
            base.SetItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].NameCheck = null;
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.NameCheck = null;
            }
            base.ClearItems();
        }

        // Names an unnamed element (prefix and the first free number from Count + 1) and checks its name.
        private void Attach(T item, int replacing)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (item.NameCheck != null)
            {
                throw new ArgumentException("The chart element already belongs to a collection.", "item");
            }
            for (var n = Count + 1; item.Name.Length == 0; n++)
            {
                var name = prefix + n.ToString(CultureInfo.InvariantCulture);
                if (IndexOf(name) < 0)
                {
                    item.Name = name;
                }
            }
            CheckName(item.Name, replacing);
            item.NameCheck = name => CheckName(name, -1);
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection() : base("Series") { }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection() : base("ChartArea") { }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection() : base("Legend") { }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection() : base("Title") { }
    }

    public class Series : ChartNamedElement
    {
        public Series() { }

        public Series(string name)
        {
            Name = name;
        }

        public SeriesChartType ChartType { get; set; } = SeriesChartType.Column;

        // The names of the area and legend that show the series; empty or unknown means the first one.
        public string ChartArea { get; set; } = string.Empty;
        public string Legend { get; set; } = string.Empty;

        // Color.Empty takes a palette colour by the series' position.
        public Color Color { get; set; }
        public Color ShadowColor { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    public class DataPoint
    {
        private double[] yValues = new double[1];

        public double XValue { get; set; }

        public double[] YValues
        {
            get { return yValues; }
            set { yValues = value == null || value.Length == 0 ? new double[1] : value; }
        }

        public string AxisLabel { get; set; } = string.Empty;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal DataPointCollection() { }

        public int AddY(params object[] yValue)
        {
            Add(new DataPoint { YValues = ToDoubles(yValue) });
            return Count - 1;
        }

        // A numeric x sets XValue; any other x becomes the AxisLabel and XValue is the position from 1.
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint { YValues = ToDoubles(yValue) };
            if (xValue is double || xValue is float || xValue is decimal || xValue is int || xValue is long || xValue is short
                || xValue is byte || xValue is uint || xValue is ulong || xValue is ushort || xValue is sbyte)
            {
                point.XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            }
            else
            {
                point.XValue = Count + 1;
                point.AxisLabel = xValue is DateTime && ((DateTime)xValue).TimeOfDay == TimeSpan.Zero
                    ? ((DateTime)xValue).ToShortDateString() : Convert.ToString(xValue, CultureInfo.CurrentCulture) ?? string.Empty;
            }
            Add(point);
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item ?? throw new ArgumentNullException("item"));
        }

        protected override void SetItem(int index, DataPoint item)
        {
            base.SetItem(index, item ?? throw new ArgumentNullException("item"));
        }

        private static double[] ToDoubles(object[] values)
        {
            return (values ?? new object[0]).Select(value =>
            {
                double parsed;
                var text = value as string;
                if (text == null)
                {
                    return value == null || value is DBNull ? 0
                        : value is DateTime ? ((DateTime)value).ToOADate() : Convert.ToDouble(value, CultureInfo.InvariantCulture);
                }
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed)
                    || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                {
                    return parsed;
                }
                throw new ArgumentException("The value '" + text + "' is not a number.");
            }).ToArray();
        }
    }

    public class ChartArea : ChartNamedElement
    {
        public ChartArea() { }

        public ChartArea(string name)
        {
            Name = name;
        }

        public Color BackColor { get; set; }
        public GradientStyle BackGradientStyle { get; set; }
        public Color BackSecondaryColor { get; set; }
        public Color BorderColor { get; set; }
        public Color ShadowColor { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisX2 { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
        public ElementPosition Position { get; } = new ElementPosition();
        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();
    }

    public class Axis
    {
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();

        // The distance between category labels on X; 0 chooses one.
        public double Interval { get; set; }
        public bool IsLabelAutoFit { get; set; } = true;
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public Color LineColor { get; set; } = Color.Black;
        public Grid MajorGrid { get; } = new Grid();
        public Font TitleFont { get; set; } = Defaults.Font;

        // Auto shows the primary axes and hides the secondary ones.
        public AxisEnabled Enabled { get; set; }
    }

    public class LabelStyle
    {
        public Font Font { get; set; } = Defaults.Font;
    }

    public class Grid
    {
        public Color LineColor { get; set; } = Color.LightGray;
        public bool Enabled { get; set; } = true;
    }

    public class CustomLabel
    {
    }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        internal CustomLabelsCollection() { }
    }

    // Where an area sits, in percent of the chart; setting a value turns Auto off.
    public class ElementPosition
    {
        private float x, y, width, height;

        public bool Auto { get; set; } = true;
        public float X { get { return x; } set { x = value; Auto = false; } }
        public float Y { get { return y; } set { y = value; Auto = false; } }
        public float Width { get { return width; } set { width = value; Auto = false; } }
        public float Height { get { return height; } set { height = value; Auto = false; } }
    }

    public class ChartArea3DStyle
    {
        public bool Enable3D { get; set; }
    }

    public class Legend : ChartNamedElement
    {
        public Legend() { }

        public Legend(string name)
        {
            Name = name;
        }

        public bool Enabled { get; set; } = true;
    }

    public class Title : ChartNamedElement
    {
        public Title() { }

        public Title(string text)
        {
            Text = text;
        }

        public string Text { get; set; } = string.Empty;
    }

    public class BorderSkin
    {
        public BorderSkinStyle SkinStyle { get; set; }
    }

    internal static class Defaults
    {
        internal static readonly Font Font = new Font("Microsoft Sans Serif", 8f);
        internal static readonly Font TitleFont = new Font("Microsoft Sans Serif", 10f, FontStyle.Bold);
    }
}
