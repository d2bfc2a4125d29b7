// Stand-in for Nevron Chart for .NET: the charts of Nevron.Chart (NChart and the cartesian, pie,
// funnel, Venn, polar and radar kinds), their projection, walls and light model, and the axes with
// their scale configurators (linear, ordinal, date-time, price) and the styles the axes page edits.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    /// <summary>
    /// A chart: series, axes, projection, 3D switch and its place in the document.
    /// </summary>
    public abstract class NChart
    {
        private readonly Dictionary<StandardAxis, NAxis> standardAxes = new Dictionary<StandardAxis, NAxis>();
        private readonly Dictionary<ChartWallType, NChartWall> walls = new Dictionary<ChartWallType, NChartWall>();

        protected NChart()
        {
            Series = new NSeriesCollection(this);
            Axes = new NAxisCollection(this);
            Projection = new NProjection();
            LightModel = new NLightModel();
            Location = new NPointL(new NLength(0, NRelativeUnit.ParentPercentage), new NLength(0, NRelativeUnit.ParentPercentage));
            Size = new NSizeL(new NLength(100, NRelativeUnit.ParentPercentage), new NLength(100, NRelativeUnit.ParentPercentage));
            Dock = DockStyle.Fill;
            BoundsMode = BoundsMode.None;
            Width = 50;
            Height = 50;
            Depth = 50;
            ChartStyle = PredefinedChartStyle.Vertical;
            Projection.SetPredefinedProjection(PredefinedProjection.OrthogonalHalf);
        }

        public NSeriesCollection Series { get; private set; }

        public NAxisCollection Axes { get; private set; }

        public NProjection Projection { get; private set; }

        public NLightModel LightModel { get; private set; }

        public bool Enable3D { get; set; }

        /// <summary>
        /// Top left corner, used when Dock is None.
        /// </summary>
        public NPointL Location { get; set; }

        /// <summary>
        /// Size, used when Dock is None.
        /// </summary>
        public NSizeL Size { get; set; }

        public DockStyle Dock { get; set; }

        /// <summary>
        /// Fit keeps the Width to Height proportion inside the bounds; None and Stretch fill them.
        /// </summary>
        public BoundsMode BoundsMode { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public float Depth { get; set; }

        /// <summary>
        /// The style last set with SetPredefinedChartStyle.
        /// </summary>
        public PredefinedChartStyle ChartStyle { get; private set; }

        public NLegend DisplayOnLegend { get; set; }

        public NDocument Document { get; internal set; }

        /// <summary>
        /// The standard axis; one that a chart kind does not set up is made on first use.
        /// </summary>
        public virtual NAxis Axis(StandardAxis axis)
        {
            NAxis result;
            if (!standardAxes.TryGetValue(axis, out result))
            {
                result = new NAxis(axis);
                standardAxes[axis] = result;
            }
            return result;
        }

        public NChartWall Wall(ChartWallType type)
        {
            NChartWall wall;
            if (!walls.TryGetValue(type, out wall))
            {
                wall = new NChartWall();
                walls[type] = wall;
            }
            return wall;
        }

        /// <summary>
        /// Horizontal styles turn the chart on its side (a projection with a viewer rotation of 270 or
        /// 90 degrees); Vertical turns it back.
        /// </summary>
        public void SetPredefinedChartStyle(PredefinedChartStyle style)
        {
            ChartStyle = style;
            switch (style)
            {
                case PredefinedChartStyle.HorizontalLeft:
                    Projection.SetPredefinedProjection(PredefinedProjection.OrthogonalHalfHorizontalLeft);
                    break;
                case PredefinedChartStyle.HorizontalRight:
                    Projection.SetPredefinedProjection(PredefinedProjection.OrthogonalHalfHorizontalRight);
                    break;
                default:
                    Projection.SetPredefinedProjection(PredefinedProjection.OrthogonalHalf);
                    break;
            }
        }

        internal void AddStandardAxis(NAxis axis)
        {
            standardAxes[axis.StandardAxisId] = axis;
            Axes.Add(axis);
        }
    }

    /// <summary>
    /// A chart with X, Y and depth axes: Axes[0..4] are PrimaryY, SecondaryY, PrimaryX, SecondaryX
    /// and Depth.
    /// </summary>
    public class NCartesianChart : NChart
    {
        public NCartesianChart()
        {
            AddStandardAxis(new NAxis(StandardAxis.PrimaryY));
            NAxis secondaryY = new NAxis(StandardAxis.SecondaryY);
            secondaryY.Visible = false;
            AddStandardAxis(secondaryY);
            AddStandardAxis(new NAxis(StandardAxis.PrimaryX));
            NAxis secondaryX = new NAxis(StandardAxis.SecondaryX);
            secondaryX.Visible = false;
            AddStandardAxis(secondaryX);
            AddStandardAxis(new NAxis(StandardAxis.Depth));
        }
    }

    public class NPieChart : NChart
    {
    }

    public class NFunnelChart : NChart
    {
    }

    public class NVennChart : NChart
    {
    }

    /// <summary>
    /// A chart of values at angles: PolarOrRadarAxis is the angle axis, PrimaryY the radius axis.
    /// </summary>
    public class NPolarChart : NChart
    {
        public NPolarChart()
        {
            AddStandardAxis(new NAxis(StandardAxis.PrimaryY));
            AddStandardAxis(new NAxis(StandardAxis.PolarOrRadarAxis));
        }
    }

    /// <summary>
    /// A chart whose axes (NRadarAxis, added by the caller) are the categories around the centre.
    /// PrimaryY and PolarOrRadarAxis give the first radar axis once there is one.
    /// </summary>
    public class NRadarChart : NChart
    {
        public RadarMode RadarMode { get; set; }

        public override NAxis Axis(StandardAxis axis)
        {
            if ((axis == StandardAxis.PrimaryY || axis == StandardAxis.PolarOrRadarAxis) && Axes.Count > 0)
            {
                return Axes[0];
            }
            return base.Axis(axis);
        }
    }

    /// <summary>
    /// How the chart is viewed. SetPredefinedProjection sets Type, Elevation, Rotation, ViewerRotation
    /// and XDepth together and keeps the projection readable in PredefinedProjection.
    /// </summary>
    public class NProjection
    {
        public NProjection()
        {
            SetPredefinedProjection(PredefinedProjection.Orthogonal);
        }

        public PredefinedProjection PredefinedProjection { get; private set; }

        public ProjectionType Type { get; set; }

        /// <summary>
        /// Degrees the viewer is raised above the floor (90 looks from the top).
        /// </summary>
        public float Elevation { get; set; }

        /// <summary>
        /// Degrees the chart is turned around its vertical axis.
        /// </summary>
        public float Rotation { get; set; }

        /// <summary>
        /// Degrees the picture is turned in the view plane (90 and 270 lay the chart on its side).
        /// </summary>
        public float ViewerRotation { get; set; }

        /// <summary>
        /// Oblique shift of the depth along X, in percent of the depth (0 is a straight front view).
        /// </summary>
        public float XDepth { get; set; }

        public float PerspectiveAngle { get; set; }

        public void SetPredefinedProjection(PredefinedProjection projection)
        {
            PredefinedProjection = projection;
            ProjectionType type = ProjectionType.Orthogonal;
            float elevation = 0;
            float rotation = 0;
            float viewerRotation = 0;
            float xDepth = 0;
            switch (projection)
            {
                case PredefinedProjection.OrthogonalElevated:
                    elevation = 20;
                    break;
                case PredefinedProjection.OrthogonalHorizontalLeft:
                    viewerRotation = 270;
                    break;
                case PredefinedProjection.OrthogonalHorizontalRight:
                    viewerRotation = 90;
                    break;
                case PredefinedProjection.OrthogonalHalf:
                    xDepth = 50;
                    break;
                case PredefinedProjection.OrthogonalHalfHorizontalLeft:
                    viewerRotation = 270;
                    xDepth = 50;
                    break;
                case PredefinedProjection.OrthogonalHalfHorizontalRight:
                    viewerRotation = 90;
                    xDepth = 50;
                    break;
                case PredefinedProjection.OrthogonalHalfRotated:
                    rotation = -20;
                    xDepth = 50;
                    break;
                case PredefinedProjection.OrthogonalHalfElevated:
                    elevation = 20;
                    xDepth = 50;
                    break;
                case PredefinedProjection.OrthogonalTop:
                case PredefinedProjection.Plane_XZ:
                    elevation = 90;
                    break;
                case PredefinedProjection.Perspective:
                    type = ProjectionType.Perspective;
                    break;
                case PredefinedProjection.PerspectiveHorizontalLeft:
                    type = ProjectionType.Perspective;
                    viewerRotation = 270;
                    break;
                case PredefinedProjection.PerspectiveHorizontalRight:
                    type = ProjectionType.Perspective;
                    viewerRotation = 90;
                    break;
                case PredefinedProjection.PerspectiveRotated:
                    type = ProjectionType.Perspective;
                    rotation = -30;
                    break;
                case PredefinedProjection.PerspectiveElevated:
                    type = ProjectionType.Perspective;
                    elevation = 20;
                    break;
                case PredefinedProjection.PerspectiveTilted:
                    type = ProjectionType.Perspective;
                    elevation = 20;
                    rotation = -20;
                    break;
                case PredefinedProjection.Isometric315_2:
                    elevation = 35;
                    rotation = -45;
                    break;
                case PredefinedProjection.Isometric30:
                    elevation = 30;
                    rotation = -30;
                    break;
            }
            Type = type;
            Elevation = elevation;
            Rotation = rotation;
            ViewerRotation = viewerRotation;
            XDepth = xDepth;
            PerspectiveAngle = type == ProjectionType.Perspective ? 30 : 0;
        }
    }

    public class NChartWall
    {
        public NChartWall()
        {
            Visible = true;
            Width = 1;
            FillStyle = new NColorFillStyle(Color.FromArgb(246, 246, 246));
        }

        public bool Visible { get; set; }

        public float Width { get; set; }

        public NFillStyle FillStyle { get; set; }
    }

    public class NLightModel
    {
        public PredefinedLightModel PredefinedLightModel { get; private set; }

        public void SetPredefinedLightModel(PredefinedLightModel model)
        {
            PredefinedLightModel = model;
        }
    }

    public class NAxisCollection : IEnumerable<NAxis>
    {
        private readonly List<NAxis> items = new List<NAxis>();
        private readonly NChart chart;

        internal NAxisCollection(NChart chart)
        {
            this.chart = chart;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public NAxis this[int index]
        {
            get { return items[index]; }
        }

        public int Add(NAxis axis)
        {
            if (axis == null)
            {
                throw new ArgumentNullException("axis");
            }
            axis.Chart = chart;
            items.Add(axis);
            return items.Count - 1;
        }

        public IEnumerator<NAxis> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    /// <summary>
    /// An axis: visibility, scale and label layout. Category axes (X, depth) get an ordinal scale,
    /// value axes a linear one.
    /// </summary>
    public class NAxis
    {
        public NAxis()
            : this(StandardAxis.PrimaryY)
        {
        }

        internal NAxis(StandardAxis id)
        {
            StandardAxisId = id;
            Visible = true;
            TextLayout = PredefinedTextLayout.Horizontal;
            if (id == StandardAxis.PrimaryX || id == StandardAxis.SecondaryX || id == StandardAxis.Depth)
            {
                ScaleConfigurator = new NOrdinalScaleConfigurator();
            }
            else
            {
                ScaleConfigurator = new NLinearScaleConfigurator();
            }
        }

        public StandardAxis StandardAxisId { get; private set; }

        public bool Visible { get; set; }

        public NScaleConfigurator ScaleConfigurator { get; set; }

        public NAxisAnchor Anchor { get; set; }

        /// <summary>
        /// The layout last set with SetPredefinedTextLayout.
        /// </summary>
        public PredefinedTextLayout TextLayout { get; private set; }

        public NChart Chart { get; internal set; }

        /// <summary>
        /// Keeps the layout and sets the label angle of a standard scale to match (90 for UpToDown,
        /// 270 for DownToUp, 0 otherwise).
        /// </summary>
        public void SetPredefinedTextLayout(PredefinedTextLayout layout)
        {
            TextLayout = layout;
            NStandardScaleConfigurator scale = ScaleConfigurator as NStandardScaleConfigurator;
            if (scale != null)
            {
                switch (layout)
                {
                    case PredefinedTextLayout.UpToDown:
                        scale.LabelStyle.Angle.CustomAngle = 90;
                        break;
                    case PredefinedTextLayout.DownToUp:
                        scale.LabelStyle.Angle.CustomAngle = 270;
                        break;
                    default:
                        scale.LabelStyle.Angle.CustomAngle = 0;
                        break;
                }
            }
        }
    }

    /// <summary>
    /// An axis of a radar chart: one category around the centre, named by Title.
    /// </summary>
    public class NRadarAxis : NAxis
    {
        public NRadarAxis()
            : base(StandardAxis.PolarOrRadarAxis)
        {
            Title = string.Empty;
        }

        public string Title { get; set; }
    }

    public abstract class NAxisAnchor
    {
    }

    /// <summary>
    /// Places an axis where it crosses another axis.
    /// </summary>
    public class NCrossAxisAnchor : NAxisAnchor
    {
        public NCrossAxisAnchor(AxisOrientation orientation, NAxisCrossing crossing)
        {
            Orientation = orientation;
            Crossing = crossing;
        }

        public AxisOrientation Orientation { get; set; }

        public NAxisCrossing Crossing { get; set; }
    }

    public abstract class NAxisCrossing
    {
    }

    /// <summary>
    /// Crossing at a value of another axis.
    /// </summary>
    public class NValueAxisCrossing : NAxisCrossing
    {
        public NValueAxisCrossing(NAxis axis, double value, bool fixedAtValue)
        {
            Axis = axis;
            Value = value;
            FixedAtValue = fixedAtValue;
        }

        public NAxis Axis { get; set; }

        public double Value { get; set; }

        public bool FixedAtValue { get; set; }
    }

    public abstract class NScaleConfigurator
    {
    }

    public class NScaleTitle
    {
        public NScaleTitle()
        {
            Text = string.Empty;
            TextStyle = new NTextStyle();
        }

        public string Text { get; set; }

        public NTextStyle TextStyle { get; set; }
    }

    public class NScaleLabelAngle
    {
        /// <summary>
        /// Degrees the labels are turned (0 is horizontal).
        /// </summary>
        public float CustomAngle { get; set; }
    }

    public class NScaleLabelStyle
    {
        public NScaleLabelStyle()
        {
            Angle = new NScaleLabelAngle();
            TextStyle = new NTextStyle();
            TextStyle.FontStyle = new NFontStyle("Arial", 8);
        }

        public NScaleLabelAngle Angle { get; set; }

        public NTextStyle TextStyle { get; set; }
    }

    public class NScaleGridStyle
    {
        private readonly List<ChartWallType> walls = new List<ChartWallType>();

        public NScaleGridStyle()
        {
            LineStyle = new NStrokeStyle(1, KnownArgbColorValue.Gainsboro);
        }

        public NStrokeStyle LineStyle { get; set; }

        /// <summary>
        /// The walls the grid lines are drawn on.
        /// </summary>
        public ChartWallType[] ShowAtWalls
        {
            get { return walls.ToArray(); }
            set
            {
                walls.Clear();
                if (value != null)
                {
                    foreach (ChartWallType wall in value)
                    {
                        SetShowAtWall(wall, true);
                    }
                }
            }
        }

        public void SetShowAtWall(ChartWallType wall, bool show)
        {
            if (show && !walls.Contains(wall))
            {
                walls.Add(wall);
            }
            else if (!show)
            {
                walls.Remove(wall);
            }
        }

        public bool GetShowAtWall(ChartWallType wall)
        {
            return walls.Contains(wall);
        }
    }

    public class NScaleRulerStyle
    {
        public NScaleRulerStyle()
        {
            BorderStyle = new NStrokeStyle(1, KnownArgbColorValue.DimGray);
        }

        public NStrokeStyle BorderStyle { get; set; }
    }

    /// <summary>
    /// A scale with a title, labels, grid lines and a ruler.
    /// </summary>
    public abstract class NStandardScaleConfigurator : NScaleConfigurator
    {
        protected NStandardScaleConfigurator()
        {
            Title = new NScaleTitle();
            LabelStyle = new NScaleLabelStyle();
            MajorGridStyle = new NScaleGridStyle();
            RulerStyle = new NScaleRulerStyle();
            LabelValueFormatter = new NNumericValueFormatter(NumericValueFormat.General);
            AutoLabels = true;
        }

        public NScaleTitle Title { get; set; }

        public NValueFormatter LabelValueFormatter { get; set; }

        public NScaleLabelStyle LabelStyle { get; set; }

        public NScaleGridStyle MajorGridStyle { get; set; }

        public NScaleRulerStyle RulerStyle { get; set; }

        /// <summary>
        /// When false the scale shows no labels of its own.
        /// </summary>
        public bool AutoLabels { get; set; }
    }

    /// <summary>
    /// A numeric scale; its grid shows on the back wall unless changed.
    /// </summary>
    public class NLinearScaleConfigurator : NStandardScaleConfigurator
    {
        public NLinearScaleConfigurator()
        {
            MajorGridStyle.SetShowAtWall(ChartWallType.BackWall, true);
            ViewRangeInflateMode = ScaleViewRangeInflateMode.MajorTick;
            InflateViewRangeBegin = true;
            InflateViewRangeEnd = true;
        }

        public ScaleViewRangeInflateMode ViewRangeInflateMode { get; set; }

        public bool InflateViewRangeBegin { get; set; }

        public bool InflateViewRangeEnd { get; set; }
    }

    /// <summary>
    /// A category scale (one slot per data point).
    /// </summary>
    public class NOrdinalScaleConfigurator : NStandardScaleConfigurator
    {
    }

    /// <summary>
    /// A scale of dates (values are OLE automation dates).
    /// </summary>
    public class NDateTimeScaleConfigurator : NStandardScaleConfigurator
    {
        public NDateTimeScaleConfigurator()
        {
            LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.ShortDate);
            Origin = DateTime.MinValue;
        }

        public DateTime Origin { get; set; }
    }

    /// <summary>
    /// A scale of trading days: one slot per data point, labelled with its date.
    /// </summary>
    public class NPriceScaleConfigurator : NStandardScaleConfigurator
    {
        public NPriceScaleConfigurator()
        {
            LabelValueFormatter = new NDateTimeValueFormatter(DateTimeValueFormat.ShortDate);
        }
    }
}
