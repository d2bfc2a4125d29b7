// Stand-in for System.Windows.Forms.DataVisualization (MS Chart): saves and loads the chart model as
// plain XML rooted at <Chart>. Simple public read/write properties (strings, numbers, booleans,
// enums, colours, fonts, the Y values) become attributes; child objects and collections become
// child elements named after the property.
using System.Collections;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class ChartSerializer
    {
        private static readonly string[] ChartProperties =
        {
            "BackColor", "BackGradientStyle", "BackSecondaryColor", "BorderlineColor", "BorderlineDashStyle",
            "BorderlineWidth"
        };

        private static readonly string[] ChartChildren = { "BorderSkin", "Series", "ChartAreas", "Legends", "Titles" };

        private readonly Chart chart;

        internal ChartSerializer(Chart chart)
        {
            this.chart = chart;
        }

        public void Save(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                Save(stream);
            }
        }

        /// <summary>
        /// Writes the chart's XML to the stream and leaves the stream open.
        /// </summary>
        public void Save(Stream stream)
        {
            var settings = new XmlWriterSettings { Indent = true, CloseOutput = false };
            using (var writer = XmlWriter.Create(stream, settings))
            {
                writer.WriteStartElement("Chart");
                foreach (var name in ChartProperties)
                {
                    var property = typeof(Chart).GetProperty(name);
                    writer.WriteAttributeString(name, ToText(property.GetValue(chart, null)));
                }
                foreach (var name in ChartChildren)
                {
                    WriteChild(writer, name, typeof(Chart).GetProperty(name).GetValue(chart, null));
                }
                writer.WriteEndElement();
            }
        }

        public void Load(string fileName)
        {
            using (var stream = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                Load(stream);
            }
        }

        /// <summary>
        /// Replaces the chart's model with the one read from the stream.
        /// </summary>
        public void Load(Stream stream)
        {
            var document = new XmlDocument();
            document.Load(stream);
            var root = document.DocumentElement;
            if (root == null || root.Name != "Chart")
            {
                throw new InvalidOperationException("The chart data does not start with a <Chart> element.");
            }
            chart.Series.Clear();
            chart.ChartAreas.Clear();
            chart.Legends.Clear();
            chart.Titles.Clear();
            chart.BorderSkin.SkinStyle = BorderSkinStyle.None;
            foreach (XmlAttribute attribute in root.Attributes)
            {
                if (ChartProperties.Contains(attribute.Name))
                {
                    SetProperty(chart, typeof(Chart).GetProperty(attribute.Name), attribute.Value);
                }
            }
            foreach (var element in root.ChildNodes.OfType<XmlElement>())
            {
                if (ChartChildren.Contains(element.Name))
                {
                    ReadChild(element, typeof(Chart).GetProperty(element.Name).GetValue(chart, null));
                }
            }
            chart.Invalidate();
        }

        private static void WriteChild(XmlWriter writer, string name, object value)
        {
            writer.WriteStartElement(name);
            var list = value as IList;
            if (list != null)
            {
                foreach (var item in list)
                {
                    WriteChild(writer, item.GetType().Name, item);
                }
            }
            else
            {
                // The name first: reflection lists a base class's properties after the derived ones.
                var properties = value.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance)
                    .OrderBy(p => p.Name == "Name" ? 0 : 1).ToList();
                foreach (var property in properties.Where(p => p.CanWrite && p.GetSetMethod() != null && IsSimple(p.PropertyType)))
                {
                    writer.WriteAttributeString(property.Name, ToText(property.GetValue(value, null)));
                }
                foreach (var property in properties.Where(p => p.GetSetMethod() == null && IsChild(p.PropertyType)))
                {
                    WriteChild(writer, property.Name, property.GetValue(value, null));
                }
            }
            writer.WriteEndElement();
        }

        private static void ReadChild(XmlElement element, object target)
        {
            var list = target as IList;
            if (list != null)
            {
                list.Clear();
                var itemType = ItemType(list.GetType());
                foreach (var child in element.ChildNodes.OfType<XmlElement>())
                {
                    var item = Activator.CreateInstance(itemType);
                    ReadChild(child, item);
                    list.Add(item);
                }
                return;
            }
            var type = target.GetType();
            // Auto goes last: setting a position value turns it off.
            foreach (var attribute in element.Attributes.Cast<XmlAttribute>().OrderBy(a => a.Name == "Auto"))
            {
                var property = type.GetProperty(attribute.Name);
                if (property != null && property.GetSetMethod() != null && IsSimple(property.PropertyType))
                {
                    SetProperty(target, property, attribute.Value);
                }
            }
            foreach (var child in element.ChildNodes.OfType<XmlElement>())
            {
                var property = type.GetProperty(child.Name);
                if (property != null && IsChild(property.PropertyType))
                {
                    ReadChild(child, property.GetValue(target, null));
                }
            }
        }

        private static Type ItemType(Type listType)
        {
            for (var type = listType; type != null; type = type.BaseType)
            {
                if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(Collection<>))
                {
                    return type.GetGenericArguments()[0];
                }
            }
            throw new InvalidOperationException("Unknown chart collection " + listType.Name + ".");
        }

        private static bool IsSimple(Type type)
        {
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Color)
                || type == typeof(Font) || type == typeof(double[]);
        }

        private static bool IsChild(Type type)
        {
            return type.Assembly == typeof(Chart).Assembly && type.IsClass;
        }

        private static void SetProperty(object target, PropertyInfo property, string text)
        {
            property.SetValue(target, FromText(property.PropertyType, text), null);
        }

        private static string ToText(object value)
        {
            if (value == null)
            {
                return string.Empty;
            }
            if (value is Color)
            {
                var color = (Color)value;
                if (color.IsEmpty)
                {
                    return string.Empty;
                }
                return color.IsNamedColor ? color.Name : "#" + color.ToArgb().ToString("X8", CultureInfo.InvariantCulture);
            }
            var font = value as Font;
            if (font != null)
            {
                // Keep the family that was asked for, not the one the system substituted for it.
                var text = new FontConverter().ConvertToInvariantString(font);
                var asked = font.OriginalFontName;
                return !string.IsNullOrEmpty(asked) && text.StartsWith(font.Name + ",", StringComparison.Ordinal)
                    ? asked + text.Substring(font.Name.Length) : text;
            }
            var numbers = value as double[];
            if (numbers != null)
            {
                return string.Join(",", numbers.Select(n => n.ToString("R", CultureInfo.InvariantCulture)));
            }
            if (value is double)
            {
                return ((double)value).ToString("R", CultureInfo.InvariantCulture);
            }
            if (value is float)
            {
                return ((float)value).ToString("R", CultureInfo.InvariantCulture);
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        private static object FromText(Type type, string text)
        {
            if (type == typeof(string))
            {
                return text;
            }
            if (type == typeof(Color))
            {
                if (text.Length == 0)
                {
                    return Color.Empty;
                }
                return text.StartsWith("#", StringComparison.Ordinal)
                    ? Color.FromArgb(int.Parse(text.Substring(1), NumberStyles.HexNumber, CultureInfo.InvariantCulture))
                    : Color.FromName(text);
            }
            if (type == typeof(Font))
            {
                return text.Length == 0 ? null : new FontConverter().ConvertFromInvariantString(text);
            }
            if (type == typeof(double[]))
            {
                return text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries)
                    .Select(n => double.Parse(n, NumberStyles.Float, CultureInfo.InvariantCulture)).ToArray();
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, text);
            }
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }
}
