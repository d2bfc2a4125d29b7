// Stand-in for Nevron Chart for .NET: the series model of Nevron.Chart. Data series, data points, the
// styles a series carries (fill, border, data labels, markers, legend), the series collection that
// creates series by SeriesType, and every concrete series kind the wizard uses, each holding the values
// the wizard sets. NVennSeries keeps its contours and labels in read-only lists.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using Nevron.Collections;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    /// <summary>
    /// A list of double values (dates are stored as OLE automation dates).
    /// </summary>
    public class NDataSeriesDouble : IEnumerable<double>
    {
        private readonly List<double> values = new List<double>();

        public NValueFormatter ValueFormatter { get; set; }

        public int Count
        {
            get { return values.Count; }
        }

        public double this[int index]
        {
            get { return values[index]; }
            set { values[index] = value; }
        }

        public void Add(double value)
        {
            values.Add(value);
        }

        public void Add(DateTime value)
        {
            values.Add(value.ToOADate());
        }

        public void Clear()
        {
            values.Clear();
        }

        public void RemoveAt(int index)
        {
            values.RemoveAt(index);
        }

        /// <summary>
        /// The value at index, or NaN when there is none.
        /// </summary>
        internal double Get(int index)
        {
            return index >= 0 && index < values.Count ? values[index] : double.NaN;
        }

        public IEnumerator<double> GetEnumerator()
        {
            return values.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return values.GetEnumerator();
        }
    }

    /// <summary>
    /// One data point given to a series' AddDataPoint: its values by kind.
    /// </summary>
    public class NDataPoint
    {
        private readonly Dictionary<DataPointValue, object> values = new Dictionary<DataPointValue, object>();

        public NDataPoint()
        {
        }

        public NDataPoint(double value)
        {
            this[DataPointValue.Value] = value;
        }

        public NDataPoint(double value, string label)
            : this(value)
        {
            this[DataPointValue.Label] = label;
        }

        /// <summary>
        /// The value of that kind, or null when it was not set.
        /// </summary>
        public object this[DataPointValue kind]
        {
            get
            {
                object value;
                return values.TryGetValue(kind, out value) ? value : null;
            }
            set { values[kind] = value; }
        }

        internal bool Has(DataPointValue kind)
        {
            return values.ContainsKey(kind) && values[kind] != null;
        }

        internal double GetDouble(DataPointValue kind)
        {
            object value = this[kind];
            if (value == null)
            {
                return double.NaN;
            }
            if (value is DateTime)
            {
                return ((DateTime)value).ToOADate();
            }
            try
            {
                return Convert.ToDouble(value, System.Globalization.CultureInfo.InvariantCulture);
            }
            catch (FormatException)
            {
                return double.NaN;
            }
            catch (InvalidCastException)
            {
                return double.NaN;
            }
        }
    }

    /// <summary>
    /// A data point of a shape series: position and size along X, Y and Z.
    /// </summary>
    public class NShapeDataPoint : NDataPoint
    {
        public NShapeDataPoint(double x, double y, double z, double xSize, double ySize, double zSize)
        {
            this[DataPointValue.XValue] = x;
            this[DataPointValue.Value] = y;
            this[DataPointValue.ZValue] = z;
            this[DataPointValue.XSize] = xSize;
            this[DataPointValue.YSize] = ySize;
            this[DataPointValue.ZSize] = zSize;
        }
    }

    /// <summary>
    /// Fill styles of single data points, by data point index.
    /// </summary>
    public class NFillStyleCollection
    {
        private readonly Dictionary<int, NFillStyle> styles = new Dictionary<int, NFillStyle>();

        /// <summary>
        /// The fill of the data point, or null when it has none of its own.
        /// </summary>
        public NFillStyle this[int index]
        {
            get
            {
                NFillStyle style;
                return styles.TryGetValue(index, out style) ? style : null;
            }
            set
            {
                if (value == null)
                {
                    styles.Remove(index);
                }
                else
                {
                    styles[index] = value;
                }
            }
        }

        public int Count
        {
            get { return styles.Count; }
        }

        public void Clear()
        {
            styles.Clear();
        }
    }

    public class NDataLabelStyle
    {
        public NDataLabelStyle()
        {
            Visible = true;
            Format = "<value>";
            VertAlign = VertAlign.Center;
            TextStyle = new NTextStyle();
            TextStyle.FontStyle = new NFontStyle("Arial", 8);
        }

        public bool Visible { get; set; }

        /// <summary>
        /// The label text, with the tags &lt;value&gt;, &lt;label&gt;, &lt;percent&gt;, &lt;begin&gt;,
        /// &lt;end&gt;, &lt;xvalue&gt;, &lt;size&gt; and &lt;ysize&gt; replaced by the point's values.
        /// </summary>
        public string Format { get; set; }

        public VertAlign VertAlign { get; set; }

        public NTextStyle TextStyle { get; set; }
    }

    public class NMarkerStyle
    {
        public NMarkerStyle()
        {
            PointShape = PointShape.Bar;
            BorderStyle = new NStrokeStyle();
            AutoDepth = true;
            Width = new NLength(2.5f, NRelativeUnit.ParentPercentage);
            Height = new NLength(2.5f, NRelativeUnit.ParentPercentage);
            Depth = new NLength(2.5f, NRelativeUnit.ParentPercentage);
        }

        public bool Visible { get; set; }

        public PointShape PointShape { get; set; }

        public NStrokeStyle BorderStyle { get; set; }

        /// <summary>
        /// The marker fill; null means the series fill.
        /// </summary>
        public NFillStyle FillStyle { get; set; }

        public bool AutoDepth { get; set; }

        public NLength Width { get; set; }

        public NLength Height { get; set; }

        public NLength Depth { get; set; }
    }

    /// <summary>
    /// How a series shows in the legend.
    /// </summary>
    public class NSeriesLegend
    {
        public NSeriesLegend()
        {
            Mode = SeriesLegendMode.DrawSeries;
            Format = "<label>";
        }

        public SeriesLegendMode Mode { get; set; }

        /// <summary>
        /// The text of a data point item, with the same tags as a data label.
        /// </summary>
        public string Format { get; set; }
    }

    public abstract class NSeriesBase
    {
        protected NSeriesBase()
        {
            Name = string.Empty;
            Visible = true;
            Legend = new NSeriesLegend();
        }

        public string Name { get; set; }

        public bool Visible { get; set; }

        public NSeriesLegend Legend { get; set; }

        /// <summary>
        /// The chart whose series collection holds this series.
        /// </summary>
        public NChart Chart { get; internal set; }

        public override string ToString()
        {
            return GetType().Name + " " + Name;
        }
    }

    /// <summary>
    /// A series with data values and the common styles.
    /// </summary>
    public abstract class NSeries : NSeriesBase
    {
        protected NSeries()
        {
            Values = new NDataSeriesDouble();
            XValues = new NDataSeriesDouble();
            ZValues = new NDataSeriesDouble();
            DataPointLabels = new List<string>();
            FillStyles = new NFillStyleCollection();
            BorderStyle = new NStrokeStyle();
            DataLabelStyle = new NDataLabelStyle();
            MarkerStyle = new NMarkerStyle();
        }

        public NDataSeriesDouble Values { get; private set; }

        public NDataSeriesDouble XValues { get; private set; }

        public NDataSeriesDouble ZValues { get; private set; }

        /// <summary>
        /// Data point labels, by data point index (filled by AddDataPoint).
        /// </summary>
        public List<string> DataPointLabels { get; private set; }

        public bool UseXValues { get; set; }

        public bool UseZValues { get; set; }

        public bool InflateMargins { get; set; }

        /// <summary>
        /// The series fill. A series added to a chart without one gets a palette colour.
        /// </summary>
        public NFillStyle FillStyle { get; set; }

        public NFillStyleCollection FillStyles { get; private set; }

        /// <summary>
        /// The outline (for lines: the line). An empty colour means the series colour.
        /// </summary>
        public NStrokeStyle BorderStyle { get; set; }

        public NDataLabelStyle DataLabelStyle { get; set; }

        public NMarkerStyle MarkerStyle { get; set; }

        /// <summary>
        /// Adds the point's value, X and Z values and label to the series.
        /// </summary>
        public virtual void AddDataPoint(NDataPoint dataPoint)
        {
            if (dataPoint == null)
            {
                throw new ArgumentNullException("dataPoint");
            }
            if (dataPoint.Has(DataPointValue.Value))
            {
                Values.Add(dataPoint.GetDouble(DataPointValue.Value));
            }
            if (dataPoint.Has(DataPointValue.XValue))
            {
                XValues.Add(dataPoint.GetDouble(DataPointValue.XValue));
            }
            if (dataPoint.Has(DataPointValue.ZValue))
            {
                ZValues.Add(dataPoint.GetDouble(DataPointValue.ZValue));
            }
            AddLabel(dataPoint[DataPointValue.Label] as string);
        }

        protected void AddLabel(string label)
        {
            DataPointLabels.Add(label);
        }
    }

    /// <summary>
    /// The series of a chart. Add(SeriesType) creates the matching concrete series.
    /// </summary>
    public class NSeriesCollection : IEnumerable<NSeriesBase>
    {
        private readonly List<NSeriesBase> items = new List<NSeriesBase>();
        private readonly NChart chart;

        internal NSeriesCollection(NChart chart)
        {
            this.chart = chart;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public NSeriesBase this[int index]
        {
            get { return items[index]; }
        }

        public NSeriesBase Add(SeriesType type)
        {
            NSeriesBase series = Create(type);
            Add(series);
            return series;
        }

        public int Add(NSeriesBase series)
        {
            if (series == null)
            {
                throw new ArgumentNullException("series");
            }
            NSeries data = series as NSeries;
            if (data != null && data.FillStyle == null)
            {
                data.FillStyle = new NColorFillStyle(NPalette.Get(items.Count));
            }
            series.Chart = chart;
            items.Add(series);
            return items.Count - 1;
        }

        public void Remove(NSeriesBase series)
        {
            if (items.Remove(series))
            {
                series.Chart = null;
            }
        }

        public void RemoveAt(int index)
        {
            Remove(items[index]);
        }

        public int IndexOf(NSeriesBase series)
        {
            return items.IndexOf(series);
        }

        public void Clear()
        {
            foreach (NSeriesBase series in items)
            {
                series.Chart = null;
            }
            items.Clear();
        }

        public IEnumerator<NSeriesBase> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }

        private static NSeriesBase Create(SeriesType type)
        {
            switch (type)
            {
                case SeriesType.Bar: return new NBarSeries();
                case SeriesType.Line: return new NLineSeries();
                case SeriesType.Area: return new NAreaSeries();
                case SeriesType.Pie: return new NPieSeries();
                case SeriesType.Point: return new NPointSeries();
                case SeriesType.Bubble: return new NBubbleSeries();
                case SeriesType.Stock: return new NStockSeries();
                case SeriesType.FloatBar: return new NFloatBarSeries();
                case SeriesType.GridSurface: return new NGridSurfaceSeries();
                case SeriesType.MeshSurface: return new NMeshSurfaceSeries();
                case SeriesType.TriangulatedSurface: return new NTriangulatedSurfaceSeries();
                case SeriesType.Shape: return new NShapeSeries();
                case SeriesType.HighLow: return new NHighLowSeries();
                case SeriesType.SmoothLine: return new NSmoothLineSeries();
                case SeriesType.Venn: return new NVennSeries();
                case SeriesType.StepLine: return new NStepLineSeries();
                case SeriesType.ErrorBar: return new NErrorBarSeries();
                case SeriesType.Funnel: return new NFunnelSeries();
                case SeriesType.BoxAndWhiskers: return new NBoxAndWhiskersSeries();
                case SeriesType.SmoothArea: return new NSmoothAreaSeries();
                case SeriesType.Kagi: return new NKagiSeries();
                case SeriesType.Renko: return new NRenkoSeries();
                case SeriesType.PointAndFigure: return new NPointAndFigureSeries();
                case SeriesType.ThreeLineBreak: return new NThreeLineBreakSeries();
                default: throw new ArgumentOutOfRangeException("type", type, "Unknown series type.");
            }
        }
    }

    /// <summary>
    /// The default series colours.
    /// </summary>
    internal static class NPalette
    {
        private static readonly Color[] colors =
        {
            Color.FromArgb(68, 114, 196), Color.FromArgb(237, 125, 49), Color.FromArgb(112, 173, 71),
            Color.FromArgb(255, 192, 0), Color.FromArgb(91, 155, 213), Color.FromArgb(165, 165, 165),
            Color.FromArgb(158, 72, 14), Color.FromArgb(38, 68, 120), Color.FromArgb(99, 99, 99),
            Color.FromArgb(153, 115, 0)
        };

        internal static Color Get(int index)
        {
            return colors[((index % colors.Length) + colors.Length) % colors.Length];
        }
    }

    public class NBarSeries : NSeries
    {
        public MultiBarMode MultiBarMode { get; set; }

        public BarShape BarShape { get; set; }
    }

    public class NLineSeries : NSeries
    {
        public NLineSeries()
        {
            DepthPercent = 50;
        }

        public MultiLineMode MultiLineMode { get; set; }

        public LineSegmentShape LineSegmentShape { get; set; }

        public float DepthPercent { get; set; }
    }

    public class NStepLineSeries : NLineSeries
    {
    }

    public class NSmoothLineSeries : NLineSeries
    {
        public NSmoothLineSeries()
        {
            Use1DInterpolationForXYScatter = true;
        }

        public bool Use1DInterpolationForXYScatter { get; set; }
    }

    public class NAreaSeries : NSeries
    {
        public MultiAreaMode MultiAreaMode { get; set; }
    }

    public class NSmoothAreaSeries : NAreaSeries
    {
    }

    public class NPieSeries : NSeries
    {
        public NPieSeries()
        {
            Detachments = new NDataSeriesDouble();
            Legend.Mode = SeriesLegendMode.DrawLegendData;
        }

        public PieLabelMode LabelMode { get; set; }

        public PieStyle PieStyle { get; set; }

        /// <summary>
        /// How far each slice is moved out, by slice index.
        /// </summary>
        public NDataSeriesDouble Detachments { get; private set; }
    }

    public class NPointSeries : NSeries
    {
        public NPointSeries()
        {
            Size = new NLength(2.5f, NRelativeUnit.ParentPercentage);
        }

        public PointShape PointShape { get; set; }

        public NLength Size { get; set; }
    }

    public class NBubbleSeries : NSeries
    {
        public NBubbleSeries()
        {
            Sizes = new NDataSeriesDouble();
        }

        public NDataSeriesDouble Sizes { get; private set; }

        public PointShape BubbleShape { get; set; }

        public override void AddDataPoint(NDataPoint dataPoint)
        {
            base.AddDataPoint(dataPoint);
            if (dataPoint.Has(DataPointValue.Size))
            {
                Sizes.Add(dataPoint.GetDouble(DataPointValue.Size));
            }
        }
    }

    public class NStockSeries : NSeries
    {
        public NStockSeries()
        {
            OpenValues = new NDataSeriesDouble();
            HighValues = new NDataSeriesDouble();
            LowValues = new NDataSeriesDouble();
            CloseValues = new NDataSeriesDouble();
            ShowOpen = true;
            ShowClose = true;
            UpStrokeStyle = new NStrokeStyle(1, KnownArgbColorValue.Black);
            DownStrokeStyle = new NStrokeStyle(1, KnownArgbColorValue.Black);
            UpFillStyle = new NColorFillStyle(KnownArgbColorValue.White);
            DownFillStyle = new NColorFillStyle(KnownArgbColorValue.Black);
        }

        public NDataSeriesDouble OpenValues { get; private set; }

        public NDataSeriesDouble HighValues { get; private set; }

        public NDataSeriesDouble LowValues { get; private set; }

        public NDataSeriesDouble CloseValues { get; private set; }

        public CandleStyle CandleStyle { get; set; }

        public bool ShowOpen { get; set; }

        public bool ShowClose { get; set; }

        public NStrokeStyle UpStrokeStyle { get; set; }

        public NStrokeStyle DownStrokeStyle { get; set; }

        public NFillStyle UpFillStyle { get; set; }

        public NFillStyle DownFillStyle { get; set; }
    }

    /// <summary>
    /// Bars from a begin to an end value. Points added with only BeginXValue/EndXValue keep those in
    /// XValues and EndXValues.
    /// </summary>
    public class NFloatBarSeries : NSeries
    {
        public NFloatBarSeries()
        {
            BeginValues = new NDataSeriesDouble();
            EndValues = new NDataSeriesDouble();
            EndXValues = new NDataSeriesDouble();
        }

        public NDataSeriesDouble BeginValues { get; private set; }

        public NDataSeriesDouble EndValues { get; private set; }

        public NDataSeriesDouble EndXValues { get; private set; }

        public override void AddDataPoint(NDataPoint dataPoint)
        {
            base.AddDataPoint(dataPoint);
            if (dataPoint.Has(DataPointValue.BeginValue))
            {
                BeginValues.Add(dataPoint.GetDouble(DataPointValue.BeginValue));
            }
            if (dataPoint.Has(DataPointValue.EndValue))
            {
                EndValues.Add(dataPoint.GetDouble(DataPointValue.EndValue));
            }
            if (dataPoint.Has(DataPointValue.BeginXValue))
            {
                XValues.Add(dataPoint.GetDouble(DataPointValue.BeginXValue));
            }
            if (dataPoint.Has(DataPointValue.EndXValue))
            {
                EndXValues.Add(dataPoint.GetDouble(DataPointValue.EndXValue));
            }
        }
    }

    public class NHighLowSeries : NSeries
    {
        public NHighLowSeries()
        {
            HighValues = new NDataSeriesDouble();
            LowValues = new NDataSeriesDouble();
        }

        public NDataSeriesDouble HighValues { get; private set; }

        public NDataSeriesDouble LowValues { get; private set; }

        public NFillStyle HighFillStyle { get; set; }

        public NFillStyle LowFillStyle { get; set; }
    }

    public class NErrorBarSeries : NSeries
    {
        public NErrorBarSeries()
        {
            LowerErrorsX = new NDataSeriesDouble();
            UpperErrorsX = new NDataSeriesDouble();
            LowerErrorsY = new NDataSeriesDouble();
            UpperErrorsY = new NDataSeriesDouble();
            LowerErrorsZ = new NDataSeriesDouble();
            UpperErrorsZ = new NDataSeriesDouble();
            ShowLowerErrorY = true;
            ShowUpperErrorY = true;
        }

        public NDataSeriesDouble LowerErrorsX { get; private set; }

        public NDataSeriesDouble UpperErrorsX { get; private set; }

        public NDataSeriesDouble LowerErrorsY { get; private set; }

        public NDataSeriesDouble UpperErrorsY { get; private set; }

        public NDataSeriesDouble LowerErrorsZ { get; private set; }

        public NDataSeriesDouble UpperErrorsZ { get; private set; }

        public bool ShowLowerErrorX { get; set; }

        public bool ShowUpperErrorX { get; set; }

        public bool ShowLowerErrorY { get; set; }

        public bool ShowUpperErrorY { get; set; }

        public bool ShowLowerErrorZ { get; set; }

        public bool ShowUpperErrorZ { get; set; }
    }

    public class NFunnelSeries : NSeries
    {
        public NFunnelSeries()
        {
            XSizes = new NDataSeriesDouble();
            Legend.Mode = SeriesLegendMode.DrawLegendData;
        }

        /// <summary>
        /// When true the section edges take their widths from XSizes (one more than sections).
        /// </summary>
        public bool UseXSizes { get; set; }

        public NDataSeriesDouble XSizes { get; private set; }
    }

    public class NBoxAndWhiskersSeries : NSeries
    {
        public NBoxAndWhiskersSeries()
        {
            UpperBoxValues = new NDataSeriesDouble();
            LowerBoxValues = new NDataSeriesDouble();
            UpperWhiskerValues = new NDataSeriesDouble();
            LowerWhiskerValues = new NDataSeriesDouble();
            MedianValues = new NDataSeriesDouble();
            AverageValues = new NDataSeriesDouble();
            OutlierValues = new List<NDoubleList>();
            OutliersSize = new NLength(1, NRelativeUnit.ParentPercentage);
        }

        public NDataSeriesDouble UpperBoxValues { get; private set; }

        public NDataSeriesDouble LowerBoxValues { get; private set; }

        public NDataSeriesDouble UpperWhiskerValues { get; private set; }

        public NDataSeriesDouble LowerWhiskerValues { get; private set; }

        public NDataSeriesDouble MedianValues { get; private set; }

        public NDataSeriesDouble AverageValues { get; private set; }

        /// <summary>
        /// The outliers of each box, by box index.
        /// </summary>
        public List<NDoubleList> OutlierValues { get; private set; }

        public NLength OutliersSize { get; set; }
    }

    public class NKagiSeries : NSeries
    {
        public double ReversalAmount { get; set; }

        public bool ReversalAmountInPercents { get; set; }
    }

    public class NRenkoSeries : NSeries
    {
        public double BoxSize { get; set; }

        public bool BoxSizeInPercents { get; set; }
    }

    public class NPointAndFigureSeries : NSeries
    {
        public NPointAndFigureSeries()
        {
            HighValues = new NDataSeriesDouble();
            LowValues = new NDataSeriesDouble();
        }

        public NDataSeriesDouble HighValues { get; private set; }

        public NDataSeriesDouble LowValues { get; private set; }

        public double BoxSize { get; set; }

        public double ReversalAmount { get; set; }
    }

    public class NThreeLineBreakSeries : NSeries
    {
        public int NumberOfLinesToBreak { get; set; }
    }

    public class NShapeSeries : NSeries
    {
        public NShapeSeries()
        {
            XSizes = new NDataSeriesDouble();
            YSizes = new NDataSeriesDouble();
            ZSizes = new NDataSeriesDouble();
        }

        public NDataSeriesDouble XSizes { get; private set; }

        public NDataSeriesDouble YSizes { get; private set; }

        public NDataSeriesDouble ZSizes { get; private set; }

        public MeasurementUnits XSizesUnits { get; set; }

        public MeasurementUnits YSizesUnits { get; set; }

        public MeasurementUnits ZSizesUnits { get; set; }

        public BarShape Shape { get; set; }

        public override void AddDataPoint(NDataPoint dataPoint)
        {
            base.AddDataPoint(dataPoint);
            if (dataPoint.Has(DataPointValue.XSize))
            {
                XSizes.Add(dataPoint.GetDouble(DataPointValue.XSize));
            }
            if (dataPoint.Has(DataPointValue.YSize))
            {
                YSizes.Add(dataPoint.GetDouble(DataPointValue.YSize));
            }
            if (dataPoint.Has(DataPointValue.ZSize))
            {
                ZSizes.Add(dataPoint.GetDouble(DataPointValue.ZSize));
            }
        }
    }

    public abstract class NSurfaceSeriesBase : NSeries
    {
        protected NSurfaceSeriesBase()
        {
            FillMode = SurfaceFillMode.Zone;
            FrameMode = SurfaceFrameMode.Mesh;
            SyncPaletteWithAxisScale = true;
            PaletteSteps = 8;
        }

        public bool SmoothPalette { get; set; }

        public SurfaceFrameMode FrameMode { get; set; }

        public SurfaceFillMode FillMode { get; set; }

        public bool DrawFlat { get; set; }

        public SurfacePositionMode PositionMode { get; set; }

        public ShadingMode ShadingMode { get; set; }

        public bool SyncPaletteWithAxisScale { get; set; }

        public int PaletteSteps { get; set; }
    }

    /// <summary>
    /// The height values of a regular grid (X by Z); cells not set are NaN.
    /// </summary>
    public class NGridSurfaceData
    {
        private double[,] values = new double[0, 0];

        public int GridSizeX
        {
            get { return values.GetLength(0); }
        }

        public int GridSizeZ
        {
            get { return values.GetLength(1); }
        }

        public virtual void SetGridSize(int sizeX, int sizeZ)
        {
            if (sizeX < 0 || sizeZ < 0)
            {
                throw new ArgumentOutOfRangeException("sizeX", "Grid sizes can't be negative.");
            }
            values = new double[sizeX, sizeZ];
            for (int x = 0; x < sizeX; x++)
            {
                for (int z = 0; z < sizeZ; z++)
                {
                    values[x, z] = double.NaN;
                }
            }
        }

        public void SetValue(int x, int z, double value)
        {
            values[x, z] = value;
        }

        public double GetValue(int x, int z)
        {
            return values[x, z];
        }
    }

    /// <summary>
    /// A grid whose points also carry their own X and Z positions.
    /// </summary>
    public class NMeshSurfaceData : NGridSurfaceData
    {
        private double[,] xValues = new double[0, 0];
        private double[,] zValues = new double[0, 0];

        public override void SetGridSize(int sizeX, int sizeZ)
        {
            base.SetGridSize(sizeX, sizeZ);
            xValues = new double[sizeX, sizeZ];
            zValues = new double[sizeX, sizeZ];
        }

        public void SetValue(int x, int z, double value, double xValue, double zValue)
        {
            SetValue(x, z, value);
            xValues[x, z] = xValue;
            zValues[x, z] = zValue;
        }

        public double GetXValue(int x, int z)
        {
            return xValues[x, z];
        }

        public double GetZValue(int x, int z)
        {
            return zValues[x, z];
        }
    }

    public class NGridSurfaceSeries : NSurfaceSeriesBase
    {
        public NGridSurfaceSeries()
        {
            Data = new NGridSurfaceData();
        }

        public NGridSurfaceData Data { get; private set; }
    }

    public class NMeshSurfaceSeries : NSurfaceSeriesBase
    {
        public NMeshSurfaceSeries()
        {
            Data = new NMeshSurfaceData();
        }

        public NMeshSurfaceData Data { get; private set; }
    }

    /// <summary>
    /// A surface through scattered points given by Values (height), XValues and ZValues.
    /// </summary>
    public class NTriangulatedSurfaceSeries : NSurfaceSeriesBase
    {
    }

    public abstract class NRadarSeries : NSeries
    {
    }

    public class NRadarLineSeries : NRadarSeries
    {
    }

    public class NRadarAreaSeries : NRadarSeries
    {
    }

    /// <summary>
    /// A series of values at angles (in degrees).
    /// </summary>
    public abstract class NPolarSeries : NSeries
    {
        protected NPolarSeries()
        {
            Angles = new NDataSeriesDouble();
        }

        public NDataSeriesDouble Angles { get; private set; }
    }

    public class NPolarPointSeries : NPolarSeries
    {
        public NPolarPointSeries()
        {
            Size = new NLength(2.5f, NRelativeUnit.ParentPercentage);
        }

        public NLength Size { get; set; }

        public PointShape PointShape { get; set; }
    }

    public class NPolarLineSeries : NPolarSeries
    {
    }

    public class NPolarAreaSeries : NPolarSeries
    {
    }

    /// <summary>
    /// One set's outline in a Venn diagram, in the diagram's own coordinates.
    /// </summary>
    public class NVennContour
    {
        internal NVennContour(VennShape shape, NPointF center, NSizeF size, float angle, int setIndex)
        {
            Shape = shape;
            Center = center;
            Size = size;
            Angle = angle;
            SetIndex = setIndex;
        }

        public VennShape Shape { get; private set; }

        public NPointF Center { get; private set; }

        public NSizeF Size { get; private set; }

        /// <summary>
        /// Rotation of the shape in degrees.
        /// </summary>
        public float Angle { get; private set; }

        public int SetIndex { get; private set; }
    }

    public class NVennLabel
    {
        internal NVennLabel(string text, NPointF position)
        {
            Text = text;
            Position = position;
        }

        public string Text { get; private set; }

        public NPointF Position { get; private set; }
    }

    public class NVennSeries : NSeries
    {
        private readonly List<NVennContour> contours = new List<NVennContour>();
        private readonly List<NVennLabel> labels = new List<NVennLabel>();

        public NVennSeries()
        {
            LabelsTextStyle = new NTextStyle();
            Contours = new ReadOnlyCollection<NVennContour>(contours);
            Labels = new ReadOnlyCollection<NVennLabel>(labels);
        }

        public ReadOnlyCollection<NVennContour> Contours { get; private set; }

        /// <summary>
        /// The region labels added with AddLabel.
        /// </summary>
        public ReadOnlyCollection<NVennLabel> Labels { get; private set; }

        public NTextStyle LabelsTextStyle { get; set; }

        public void ClearContours()
        {
            contours.Clear();
        }

        public void AddVennContour(VennShape shape, NPointF center, NSizeF size, float angle, int setIndex)
        {
            contours.Add(new NVennContour(shape, center, size, angle, setIndex));
        }

        public void ClearLabels()
        {
            labels.Clear();
        }

        public void AddLabel(string text, NPointF position)
        {
            labels.Add(new NVennLabel(text, position));
        }
    }
}
