// Stand-in for System.Windows.Forms.DataVisualization (MS Chart): the element collections. Named
// collections give unnamed elements a unique default name and refuse duplicates; every change asks
// the owning chart to repaint.
using System.Collections.ObjectModel;
using System.Globalization;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// An element of the chart that is found by its name.
    /// </summary>
    public abstract class ChartNamedElement
    {
        private string name = string.Empty;

        internal IChartNamedCollection Collection { get; set; }

        public virtual string Name
        {
            get { return name; }
            set
            {
                value = value ?? string.Empty;
                if (Collection != null && value != name)
                {
                    Collection.CheckNewName(value);
                }
                name = value;
            }
        }

        public override string ToString()
        {
            return Name;
        }
    }

    internal interface IChartNamedCollection
    {
        void CheckNewName(string name);
    }

    /// <summary>
    /// A list of named chart elements.
    /// </summary>
    public class ChartNamedElementCollection<T> : Collection<T>, IChartNamedCollection
        where T : ChartNamedElement, new()
    {
        private readonly string prefix;

        internal ChartNamedElementCollection(Chart chart, string prefix)
        {
            Chart = chart;
            this.prefix = prefix;
        }

        internal Chart Chart { get; private set; }

        public T this[string name]
        {
            get
            {
                var index = IndexOf(name);
                if (index < 0)
                {
                    throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                        "A chart element with the name '{0}' could not be found in the '{1}'.", name, GetType().Name));
                }
                return this[index];
            }
        }

        /// <summary>
        /// Creates an element with the given name (a default one when empty), adds it and returns it.
        /// </summary>
        public T Add(string name)
        {
            var element = new T();
            element.Name = name;
            Add(element);
            return element;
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

        void IChartNamedCollection.CheckNewName(string name)
        {
            CheckName(name, -1);
        }

        protected override void InsertItem(int index, T item)
        {
            Attach(item, -1);
            base.InsertItem(index, item);
            Changed();
        }

        protected override void SetItem(int index, T item)
        {
            if (!ReferenceEquals(this[index], item))
            {
                Attach(item, index);
                this[index].Collection = null;
            }
            base.SetItem(index, item);
            Changed();
        }

        protected override void RemoveItem(int index)
        {
            this[index].Collection = null;
            base.RemoveItem(index);
            Changed();
        }

        protected override void ClearItems()
        {
            foreach (var item in this)
            {
                item.Collection = null;
            }
            base.ClearItems();
            Changed();
        }

        /// <summary>
        /// Names an unnamed element and checks its name, ignoring the element at the index it replaces.
        /// </summary>
        private void Attach(T item, int replacing)
        {
            if (item == null)
            {
                throw new ArgumentNullException("item");
            }
            if (item.Collection != null)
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
            item.Collection = this;
        }

        private void CheckName(string name, int replacing)
        {
            var index = IndexOf(name);
            if (name.Length == 0 || (index >= 0 && index != replacing))
            {
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "A chart element with the name '{0}' already exists in the '{1}'.", name, GetType().Name));
            }
        }

        private void Changed()
        {
            if (Chart != null)
            {
                Chart.ModelChanged();
            }
        }
    }

    public class SeriesCollection : ChartNamedElementCollection<Series>
    {
        internal SeriesCollection(Chart chart) : base(chart, "Series")
        {
        }
    }

    public class ChartAreaCollection : ChartNamedElementCollection<ChartArea>
    {
        internal ChartAreaCollection(Chart chart) : base(chart, "ChartArea")
        {
        }
    }

    public class LegendCollection : ChartNamedElementCollection<Legend>
    {
        internal LegendCollection(Chart chart) : base(chart, "Legend")
        {
        }
    }

    public class TitleCollection : ChartNamedElementCollection<Title>
    {
        internal TitleCollection(Chart chart) : base(chart, "Title")
        {
        }
    }

    /// <summary>
    /// The points of a series.
    /// </summary>
    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;

        internal DataPointCollection(Series series)
        {
            this.series = series;
        }

        public int AddY(double yValue)
        {
            Add(new DataPoint(0, yValue));
            return Count - 1;
        }

        public int AddY(params object[] yValue)
        {
            var point = new DataPoint();
            point.YValues = ToDoubles(yValue);
            Add(point);
            return Count - 1;
        }

        /// <summary>
        /// Adds a point; a numeric x sets XValue, any other x becomes the point's AxisLabel and its
        /// XValue is the point's position counted from 1.
        /// </summary>
        public int AddXY(object xValue, params object[] yValue)
        {
            var point = new DataPoint();
            if (IsNumber(xValue))
            {
                point.XValue = Convert.ToDouble(xValue, CultureInfo.InvariantCulture);
            }
            else
            {
                point.XValue = Count + 1;
                point.AxisLabel = LabelOf(xValue);
            }
            point.YValues = ToDoubles(yValue);
            Add(point);
            return Count - 1;
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item ?? throw new ArgumentNullException("item"));
            series.Changed();
        }

        protected override void SetItem(int index, DataPoint item)
        {
            base.SetItem(index, item ?? throw new ArgumentNullException("item"));
            series.Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            series.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            series.Changed();
        }

        private static bool IsNumber(object value)
        {
            return value is double || value is float || value is decimal || value is int || value is long
                || value is short || value is byte || value is uint || value is ulong || value is ushort
                || value is sbyte;
        }

        private static string LabelOf(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToShortDateString() : date.ToString();
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private static double[] ToDoubles(object[] values)
        {
            if (values == null || values.Length == 0)
            {
                return new double[1];
            }
            var result = new double[values.Length];
            for (var i = 0; i < values.Length; i++)
            {
                result[i] = ToDouble(values[i]);
            }
            return result;
        }

        private static double ToDouble(object value)
        {
            if (value == null || value is DBNull)
            {
                return 0;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            var text = value as string;
            if (text != null)
            {
                double parsed;
                if (double.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out parsed)
                    || double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out parsed))
                {
                    return parsed;
                }
                throw new ArgumentException(string.Format(CultureInfo.InvariantCulture,
                    "The value '{0}' is not a number.", text));
            }
            return Convert.ToDouble(value, CultureInfo.InvariantCulture);
        }
    }

    public class CustomLabelsCollection : Collection<CustomLabel>
    {
        internal CustomLabelsCollection()
        {
        }
    }
}
