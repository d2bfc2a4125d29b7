// Stand-in for Nevron Chart for .NET: the chart document of Nevron.Chart. The document holds the
// charts and legends; a chart its series, axes (with their scale configurators), projection and
// walls; the series collection creates series by SeriesType. Members the wizard pages only set are
// plain properties; what they read back (projection, axes, legend, Venn contours) keeps its values.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Nevron.Collections;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    /// <summary>The chart document. A new (or cleared) document holds one empty cartesian chart shown on its one legend.</summary>
    public class NDocument
    {
        public NDocument() { Clear(); }

        public List<NChart> Charts { get; } = new List<NChart>();
        public List<NLegend> Legends { get; } = new List<NLegend>();
        public INObjectConverter ImportExportConverter { get; set; }

        public void Clear()
        {
            Charts.Clear();
            Legends.Clear();
            ImportExportConverter = null;
            Legends.Add(new NLegend());
            Charts.Add(new NCartesianChart { DisplayOnLegend = Legends[0] });
        }

        /// <summary>Draws the document plainly into bounds; never throws for any chart content.</summary>
        public void Paint(Graphics graphics, Rectangle bounds)
        {
            NRenderer.Paint(this, graphics ?? throw new ArgumentNullException(nameof(graphics)), bounds);
        }
    }

    public class NLegendTitle
    {
        public string Text { get; set; } = string.Empty;
        public NTextStyle TextStyle { get; set; } = new NTextStyle();
    }

    /// <summary>A legend: the charts whose DisplayOnLegend is this legend list their series (or data points) in it.</summary>
    public class NLegend
    {
        public LegendMode Mode { get; set; }
        public PredefinedLegendStyle PredefinedLegendStyle { get; private set; } = PredefinedLegendStyle.Right;
        public NLegendTitle Header { get; set; } = new NLegendTitle();
        public NShadowStyle ShadowStyle { get; set; } = new NShadowStyle();
        public NFillStyle FillStyle { get; set; } = new NColorFillStyle(KnownArgbColorValue.White);
        /// <summary>
        /// This stub only records the style. In Nevron, the call also docks and lays out the legend
        /// to match the style.
        /// </summary>
        public void SetPredefinedLegendStyle(PredefinedLegendStyle style) { PredefinedLegendStyle = style; }
    }

    public abstract class NChart
    {
        private readonly Dictionary<StandardAxis, NAxis> standardAxes = new Dictionary<StandardAxis, NAxis>();
        private readonly Dictionary<ChartWallType, NChartWall> walls = new Dictionary<ChartWallType, NChartWall>();

        public NSeriesCollection Series { get; } = new NSeriesCollection();
        public List<NAxis> Axes { get; } = new List<NAxis>();
        public NProjection Projection { get; } = new NProjection();
        public NLightModel LightModel { get; } = new NLightModel();
        public bool Enable3D { get; set; }

        /// <summary>Place and size in percent of the room the legends leave, used when Dock is None.</summary>
        public NPointL Location { get; set; }
        public NSizeL Size { get; set; }
        public DockStyle Dock { get; set; } = DockStyle.Fill;
        public BoundsMode BoundsMode { get; set; }
        public float Width { get; set; } = 50;
        public float Height { get; set; } = 50;
        public float Depth { get; set; } = 50;
        public NLegend DisplayOnLegend { get; set; }

        /// <summary>The standard axis; one the chart kind does not set up is made on first use.</summary>
        public virtual NAxis Axis(StandardAxis axis)
        {
            NAxis result;
            if (!standardAxes.TryGetValue(axis, out result)) standardAxes[axis] = result = new NAxis(axis);
            return result;
        }

        public NChartWall Wall(ChartWallType type)
        {
            NChartWall wall;
            if (!walls.TryGetValue(type, out wall)) walls[type] = wall = new NChartWall();
            return wall;
        }

        /// <summary>The horizontal style turns the chart on its side (a viewer rotation of 270 degrees).</summary>
        public void SetPredefinedChartStyle(PredefinedChartStyle style)
        {
            // Every style other than HorizontalLeft gives the upright OrthogonalHalf projection
            // here, HorizontalRight included. In Nevron, HorizontalRight lays the chart on its
            // other side.
            Projection.SetPredefinedProjection(style == PredefinedChartStyle.HorizontalLeft
                ? PredefinedProjection.OrthogonalHalfHorizontalLeft : PredefinedProjection.OrthogonalHalf);
        }

        protected void AddStandardAxes(params StandardAxis[] ids)
        {
            foreach (StandardAxis id in ids) Axes.Add(Axis(id));
        }
    }

    /// <summary>Axes[0..4] are PrimaryY, SecondaryY, PrimaryX, SecondaryX and Depth; the secondary ones start hidden.</summary>
    public class NCartesianChart : NChart
    {
        public NCartesianChart()
        {
            AddStandardAxes(StandardAxis.PrimaryY, StandardAxis.SecondaryY, StandardAxis.PrimaryX, StandardAxis.SecondaryX, StandardAxis.Depth);
            Axes[1].Visible = Axes[3].Visible = false;
        }
    }

    public class NPieChart : NChart { }
    public class NFunnelChart : NChart { }
    public class NVennChart : NChart { }

    public class NPolarChart : NChart
    {
        public NPolarChart() { AddStandardAxes(StandardAxis.PrimaryY, StandardAxis.PolarOrRadarAxis); }
    }

    /// <summary>Its axes (NRadarAxis, added by the caller) are the categories; PrimaryY and PolarOrRadarAxis give the first.</summary>
    public class NRadarChart : NChart
    {
        public RadarMode RadarMode { get; set; }

        public override NAxis Axis(StandardAxis axis)
        {
            return (axis == StandardAxis.PrimaryY || axis == StandardAxis.PolarOrRadarAxis) && Axes.Count > 0 ? Axes[0] : base.Axis(axis);
        }
    }

    /// <summary>SetPredefinedProjection sets Type, Elevation, Rotation, ViewerRotation and XDepth together; the view page maps them back.</summary>
    public class NProjection
    {
        public NProjection() { SetPredefinedProjection(PredefinedProjection.OrthogonalHalf); }

        public PredefinedProjection PredefinedProjection { get; private set; }
        public ProjectionType Type { get; set; }
        public float Elevation { get; set; }
        public float Rotation { get; set; }
        /// <summary>Degrees the picture is turned in the view plane; 90 and 270 lay the chart on its side.</summary>
        public float ViewerRotation { get; set; }
        public float XDepth { get; set; }

        public void SetPredefinedProjection(PredefinedProjection projection)
        {
            PredefinedProjection = projection;
            string name = projection.ToString();
            Type = name.StartsWith("Perspective") ? ProjectionType.Perspective : ProjectionType.Orthogonal;
            ViewerRotation = name.EndsWith("HorizontalLeft") ? 270 : name.EndsWith("HorizontalRight") ? 90 : 0;
            XDepth = name.StartsWith("OrthogonalHalf") ? 50 : 0;
            Elevation = name.EndsWith("Elevated") || name == "PerspectiveTilted" ? 20
                : projection == PredefinedProjection.OrthogonalTop || projection == PredefinedProjection.Plane_XZ ? 90
                : projection == PredefinedProjection.Isometric315_2 ? 35 : projection == PredefinedProjection.Isometric30 ? 30 : 0;
            Rotation = projection == PredefinedProjection.OrthogonalHalfRotated || projection == PredefinedProjection.PerspectiveTilted ? -20
                : projection == PredefinedProjection.PerspectiveRotated || projection == PredefinedProjection.Isometric30 ? -30
                : projection == PredefinedProjection.Isometric315_2 ? -45 : 0;
        }
    }

    public class NChartWall
    {
        public bool Visible { get; set; } = true;
        public float Width { get; set; } = 1;
    }

    public class NLightModel
    {
        /// <summary>
        /// The body is empty, so the light model never changes. In Nevron, this call replaces the
        /// chart's lights with the chosen preset.
        /// </summary>
        public void SetPredefinedLightModel(PredefinedLightModel model) { }
    }

    /// <summary>Category axes (X, depth) get an ordinal scale, the others a linear one.</summary>
    public class NAxis
    {
        public NAxis() : this(StandardAxis.PrimaryY) { }

        internal NAxis(StandardAxis id)
        {
            bool category = id == StandardAxis.PrimaryX || id == StandardAxis.SecondaryX || id == StandardAxis.Depth;
            ScaleConfigurator = category ? (NScaleConfigurator)new NOrdinalScaleConfigurator() : new NLinearScaleConfigurator();
        }

        public bool Visible { get; set; } = true;
        public NScaleConfigurator ScaleConfigurator { get; set; }
        public NAxisAnchor Anchor { get; set; }

        /// <summary>Sets the label angle of a standard scale: 90 for UpToDown, 270 for DownToUp, 0 otherwise.</summary>
        public void SetPredefinedTextLayout(PredefinedTextLayout layout)
        {
            NStandardScaleConfigurator scale = ScaleConfigurator as NStandardScaleConfigurator;
            if (scale != null)
                scale.LabelStyle.Angle.CustomAngle = layout == PredefinedTextLayout.UpToDown ? 90 : layout == PredefinedTextLayout.DownToUp ? 270 : 0;
        }
    }

    public class NRadarAxis : NAxis
    {
        public string Title { get; set; } = string.Empty;
    }

    public abstract class NAxisAnchor { }
    public abstract class NAxisCrossing { }

    public class NCrossAxisAnchor : NAxisAnchor
    {
        /// <summary>
        /// Both arguments are dropped, so an anchor set on an axis places nothing here. In Nevron,
        /// the anchor keeps its orientation and crossing, and the axis is drawn where they say.
        /// </summary>
        public NCrossAxisAnchor(AxisOrientation orientation, NAxisCrossing crossing) { }
    }

    public class NValueAxisCrossing : NAxisCrossing
    {
        /// <summary>
        /// The axis, value and fixedAtValue are all dropped here. In Nevron, the crossing keeps
        /// them and uses them to place an anchored axis at that value.
        /// </summary>
        public NValueAxisCrossing(NAxis axis, double value, bool fixedAtValue) { }
    }

    public abstract class NScaleConfigurator { }

    public class NScaleTitle
    {
        public string Text { get; set; } = string.Empty;
        public NTextStyle TextStyle { get; set; } = new NTextStyle();
    }

    public class NScaleLabelAngle
    {
        public float CustomAngle { get; set; }
    }

    public class NScaleLabelStyle
    {
        public NScaleLabelAngle Angle { get; } = new NScaleLabelAngle();
    }

    public class NScaleGridStyle
    {
        public NStrokeStyle LineStyle { get; set; } = new NStrokeStyle(1, KnownArgbColorValue.Gainsboro);
        public ChartWallType[] ShowAtWalls { get; set; } = new ChartWallType[0];

        public void SetShowAtWall(ChartWallType wall, bool show)
        {
            ShowAtWalls = ShowAtWalls.Where(w => w != wall).Concat(show ? new[] { wall } : new ChartWallType[0]).ToArray();
        }
    }

    public class NScaleRulerStyle
    {
        public NStrokeStyle BorderStyle { get; set; } = new NStrokeStyle(1, KnownArgbColorValue.DimGray);
    }

    /// <summary>A scale with a title, labels, grid lines and a ruler.</summary>
    public abstract class NStandardScaleConfigurator : NScaleConfigurator
    {
        public NScaleTitle Title { get; set; } = new NScaleTitle();
        public NValueFormatter LabelValueFormatter { get; set; } = new NNumericValueFormatter(NumericValueFormat.General);
        public NScaleLabelStyle LabelStyle { get; } = new NScaleLabelStyle();
        public NScaleGridStyle MajorGridStyle { get; } = new NScaleGridStyle();
        public NScaleRulerStyle RulerStyle { get; } = new NScaleRulerStyle();
        public bool AutoLabels { get; set; } = true;
    }

    public class NLinearScaleConfigurator : NStandardScaleConfigurator
    {
        public ScaleViewRangeInflateMode ViewRangeInflateMode { get; set; }
        public bool InflateViewRangeBegin { get; set; }
        public bool InflateViewRangeEnd { get; set; }
    }

    public class NOrdinalScaleConfigurator : NStandardScaleConfigurator { }

    /// <summary>A scale of dates (values are OLE automation dates).</summary>
    public class NDateTimeScaleConfigurator : NStandardScaleConfigurator
    {
        public NDateTimeScaleConfigurator() { LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.ShortDate); }
        public DateTime Origin { get; set; }
    }

    public class NPriceScaleConfigurator : NStandardScaleConfigurator
    {
        public NPriceScaleConfigurator() { LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.ShortDate); }
    }

    // ---- series ----

    /// <summary>A list of values; dates are stored as OLE automation dates.</summary>
    public class NDataSeriesDouble : List<double>
    {
        public NValueFormatter ValueFormatter { get; set; }
        public void Add(DateTime value) { Add(value.ToOADate()); }
    }

    /// <summary>One data point for AddDataPoint: its values by kind.</summary>
    public class NDataPoint
    {
        private readonly Dictionary<DataPointValue, object> values = new Dictionary<DataPointValue, object>();

        public NDataPoint() { }
        public NDataPoint(double value, string label) { this[DataPointValue.Value] = value; this[DataPointValue.Label] = label; }

        public object this[DataPointValue kind]
        {
            get { object value; return values.TryGetValue(kind, out value) ? value : null; }
            set { values[kind] = value; }
        }

        internal void CopyTo(DataPointValue kind, List<double> list)
        {
            if (this[kind] != null) list.Add(Convert.ToDouble(this[kind]));
        }
    }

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

    public class NDataLabelStyle
    {
        public bool Visible { get; set; } = true;
        /// <summary>The label text; &lt;value&gt;, &lt;label&gt; and &lt;percent&gt; are replaced by the point's values.</summary>
        public string Format { get; set; } = "<value>";
        public VertAlign VertAlign { get; set; }
    }

    public class NMarkerStyle
    {
        public bool Visible { get; set; }
        public PointShape PointShape { get; set; }
        public NStrokeStyle BorderStyle { get; set; } = new NStrokeStyle();
        public NFillStyle FillStyle { get; set; }
        public bool AutoDepth { get; set; } = true;
        public NLength Width { get; set; }
        public NLength Height { get; set; }
        public NLength Depth { get; set; }
    }

    public class NSeriesLegend
    {
        public SeriesLegendMode Mode { get; set; } = SeriesLegendMode.DrawSeries;
        /// <summary>The text of a data point item, with the same tags as a data label.</summary>
        public string Format { get; set; } = "<label>";
    }

    public abstract class NSeriesBase
    {
        public string Name { get; set; } = string.Empty;
        public NSeriesLegend Legend { get; set; } = new NSeriesLegend();
    }

    /// <summary>A series with data values and the common styles. A series without a FillStyle is drawn in a palette colour.</summary>
    public abstract class NSeries : NSeriesBase
    {
        public NDataSeriesDouble Values { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble XValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble ZValues { get; } = new NDataSeriesDouble();
        internal List<string> DataPointLabels { get; } = new List<string>();
        public bool UseXValues { get; set; }
        public bool UseZValues { get; set; }
        public bool InflateMargins { get; set; }
        public NFillStyle FillStyle { get; set; }
        /// <summary>Fills of single data points, by data point index.</summary>
        public Dictionary<int, NFillStyle> FillStyles { get; } = new Dictionary<int, NFillStyle>();
        public NStrokeStyle BorderStyle { get; set; } = new NStrokeStyle();
        public NDataLabelStyle DataLabelStyle { get; set; } = new NDataLabelStyle();
        public NMarkerStyle MarkerStyle { get; set; } = new NMarkerStyle();

        /// <summary>The values the plain renderer draws; kinds without main values give another list.</summary>
        internal virtual NDataSeriesDouble PlotValues { get { return Values; } }

        /// <summary>
        /// Only the Value, XValue, BeginXValue and ZValue kinds and the label are kept; BeginXValue
        /// also lands in XValues. Every other kind set on the point, such as the sizes of an
        /// NShapeDataPoint, is dropped. In Nevron, AddDataPoint fills the series' data list for
        /// each kind the point carries.
        /// </summary>
        public virtual void AddDataPoint(NDataPoint dataPoint)
        {
            dataPoint.CopyTo(DataPointValue.Value, Values);
            dataPoint.CopyTo(DataPointValue.XValue, XValues);
            dataPoint.CopyTo(DataPointValue.BeginXValue, XValues);
            dataPoint.CopyTo(DataPointValue.ZValue, ZValues);
            DataPointLabels.Add(dataPoint[DataPointValue.Label] as string);
        }
    }

    /// <summary>The series of a chart; Add(SeriesType) creates the matching N{type}Series.</summary>
    public class NSeriesCollection : List<NSeriesBase>
    {
        public NSeriesBase Add(SeriesType type)
        {
            NSeriesBase series = (NSeriesBase)Activator.CreateInstance(typeof(NSeries).Assembly.GetType("Nevron.Chart.N" + type + "Series", true));
            Add(series);
            return series;
        }
    }

    public class NBarSeries : NSeries
    {
        public MultiBarMode MultiBarMode { get; set; }
        public BarShape BarShape { get; set; }
    }

    public class NLineSeries : NSeries
    {
        public MultiLineMode MultiLineMode { get; set; }
        public LineSegmentShape LineSegmentShape { get; set; }
        public float DepthPercent { get; set; } = 50;
    }

    public class NStepLineSeries : NLineSeries { }
    public class NSmoothLineSeries : NLineSeries
    {
        public bool Use1DInterpolationForXYScatter { get; set; } = true;
    }

    public class NAreaSeries : NSeries
    {
        public MultiAreaMode MultiAreaMode { get; set; }
    }

    public class NSmoothAreaSeries : NAreaSeries { }

    public class NPieSeries : NSeries
    {
        public NPieSeries() { Legend.Mode = SeriesLegendMode.DrawLegendData; }
        public PieLabelMode LabelMode { get; set; }
        public PieStyle PieStyle { get; set; }
        public NDataSeriesDouble Detachments { get; } = new NDataSeriesDouble();
    }

    public class NPointSeries : NSeries
    {
        public PointShape PointShape { get; set; }
        public NLength Size { get; set; }
    }

    public class NBubbleSeries : NSeries
    {
        public NDataSeriesDouble Sizes { get; } = new NDataSeriesDouble();
        public PointShape BubbleShape { get; set; }
    }

    public class NStockSeries : NSeries
    {
        public NDataSeriesDouble OpenValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble HighValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble LowValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble CloseValues { get; } = new NDataSeriesDouble();
        public CandleStyle CandleStyle { get; set; }
        public bool ShowOpen { get; set; } = true;
        public NStrokeStyle UpStrokeStyle { get; set; } = new NStrokeStyle(1, KnownArgbColorValue.Black);
        internal override NDataSeriesDouble PlotValues { get { return CloseValues; } }
    }

    public class NFloatBarSeries : NSeries
    {
        public NDataSeriesDouble BeginValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble EndValues { get; } = new NDataSeriesDouble();
        internal override NDataSeriesDouble PlotValues { get { return EndValues; } }
    }

    public class NHighLowSeries : NSeries
    {
        public NDataSeriesDouble HighValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble LowValues { get; } = new NDataSeriesDouble();
        public NFillStyle HighFillStyle { get; set; }
        public NFillStyle LowFillStyle { get; set; }
        internal override NDataSeriesDouble PlotValues { get { return HighValues; } }
    }

    public class NErrorBarSeries : NSeries
    {
        public NDataSeriesDouble LowerErrorsX { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble UpperErrorsX { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble LowerErrorsY { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble UpperErrorsY { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble LowerErrorsZ { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble UpperErrorsZ { get; } = new NDataSeriesDouble();
        public bool ShowLowerErrorX { get; set; }
        public bool ShowUpperErrorX { get; set; }
        public bool ShowLowerErrorZ { get; set; }
        public bool ShowUpperErrorZ { get; set; }
    }

    public class NFunnelSeries : NSeries
    {
        public NFunnelSeries() { Legend.Mode = SeriesLegendMode.DrawLegendData; }
        public bool UseXSizes { get; set; }
        public NDataSeriesDouble XSizes { get; } = new NDataSeriesDouble();
    }

    public class NBoxAndWhiskersSeries : NSeries
    {
        public NDataSeriesDouble UpperBoxValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble LowerBoxValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble UpperWhiskerValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble LowerWhiskerValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble MedianValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble AverageValues { get; } = new NDataSeriesDouble();
        public List<NDoubleList> OutlierValues { get; } = new List<NDoubleList>();
        public NLength OutliersSize { get; set; }
        internal override NDataSeriesDouble PlotValues { get { return MedianValues; } }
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
        public NDataSeriesDouble HighValues { get; } = new NDataSeriesDouble();
        public NDataSeriesDouble LowValues { get; } = new NDataSeriesDouble();
        public double BoxSize { get; set; }
        public double ReversalAmount { get; set; }
        internal override NDataSeriesDouble PlotValues { get { return HighValues; } }
    }

    public class NThreeLineBreakSeries : NSeries
    {
        public int NumberOfLinesToBreak { get; set; }
    }

    public class NShapeSeries : NSeries
    {
        public MeasurementUnits XSizesUnits { get; set; }
        public MeasurementUnits YSizesUnits { get; set; }
        public MeasurementUnits ZSizesUnits { get; set; }
        public BarShape Shape { get; set; }
    }

    public abstract class NSurfaceSeriesBase : NSeries
    {
        public bool SmoothPalette { get; set; }
        public SurfaceFrameMode FrameMode { get; set; }
        public SurfaceFillMode FillMode { get; set; }
        public bool DrawFlat { get; set; }
        public SurfacePositionMode PositionMode { get; set; }
        public ShadingMode ShadingMode { get; set; }
        public bool SyncPaletteWithAxisScale { get; set; }
        public int PaletteSteps { get; set; }
    }

    /// <summary>The heights of a regular X by Z grid.</summary>
    public class NGridSurfaceData
    {
        private double[,] values = new double[0, 0];
        public int GridSizeX { get { return values.GetLength(0); } }
        public int GridSizeZ { get { return values.GetLength(1); } }
        public void SetGridSize(int sizeX, int sizeZ) { values = new double[sizeX, sizeZ]; }
        public void SetValue(int x, int z, double value) { values[x, z] = value; }
    }

    /// <summary>A grid whose points also carry X and Z positions (kept only).</summary>
    public class NMeshSurfaceData : NGridSurfaceData
    {
        /// <summary>
        /// The X and Z positions are dropped, and only the height is stored, so this works like the
        /// plain grid. In Nevron, a mesh surface keeps them and uses them to place each point.
        /// </summary>
        public void SetValue(int x, int z, double value, double xValue, double zValue) { SetValue(x, z, value); }
    }

    public class NGridSurfaceSeries : NSurfaceSeriesBase
    {
        public NGridSurfaceData Data { get; } = new NGridSurfaceData();
    }

    public class NMeshSurfaceSeries : NSurfaceSeriesBase
    {
        public NMeshSurfaceData Data { get; } = new NMeshSurfaceData();
    }

    public class NTriangulatedSurfaceSeries : NSurfaceSeriesBase { }
    public abstract class NRadarSeries : NSeries { }
    public class NRadarLineSeries : NRadarSeries { }
    public class NRadarAreaSeries : NRadarSeries { }

    /// <summary>Values at angles (in degrees).</summary>
    public abstract class NPolarSeries : NSeries
    {
        public NDataSeriesDouble Angles { get; } = new NDataSeriesDouble();
    }

    public class NPolarPointSeries : NPolarSeries
    {
        public NLength Size { get; set; }
        public PointShape PointShape { get; set; }
    }

    public class NPolarLineSeries : NPolarSeries { }
    public class NPolarAreaSeries : NPolarSeries { }

    /// <summary>One set's outline in a Venn diagram, in the diagram's own coordinates (centred on the origin).</summary>
    public class NVennContour
    {
        public VennShape Shape { get; internal set; }
        public NPointF Center { get; internal set; }
        public NSizeF Size { get; internal set; }
        /// <summary>Rotation in degrees.</summary>
        public float Angle { get; internal set; }
        public int SetIndex { get; internal set; }
    }

    public class NVennLabel
    {
        public string Text { get; internal set; }
        public NPointF Position { get; internal set; }
    }

    public class NVennSeries : NSeries
    {
        private readonly List<NVennContour> contours = new List<NVennContour>();
        private readonly List<NVennLabel> labels = new List<NVennLabel>();

        public NVennSeries()
        {
            Contours = contours.AsReadOnly();
            Labels = labels.AsReadOnly();
        }

        public ReadOnlyCollection<NVennContour> Contours { get; }
        public ReadOnlyCollection<NVennLabel> Labels { get; }
        public NTextStyle LabelsTextStyle { get; set; } = new NTextStyle();

        public void ClearContours() { contours.Clear(); }
        public void ClearLabels() { labels.Clear(); }

        public void AddVennContour(VennShape shape, NPointF center, NSizeF size, float angle, int setIndex)
        {
            contours.Add(new NVennContour { Shape = shape, Center = center, Size = size, Angle = angle, SetIndex = setIndex });
        }

        public void AddLabel(string text, NPointF position) { labels.Add(new NVennLabel { Text = text, Position = position }); }
    }
}
