// Stand-in for Nevron Chart for .NET: the enumerations of Nevron.Chart that the wizard pages set and
// read (series kinds, projections, axes, walls, legend and series modes, shapes and styles).
using System;

namespace Nevron.Chart
{
    public enum SeriesType
    {
        Bar,
        Line,
        Area,
        Pie,
        Point,
        Bubble,
        Stock,
        FloatBar,
        GridSurface,
        MeshSurface,
        TriangulatedSurface,
        Shape,
        HighLow,
        SmoothLine,
        Venn,
        StepLine,
        ErrorBar,
        Funnel,
        BoxAndWhiskers,
        SmoothArea,
        Kagi,
        Renko,
        PointAndFigure,
        ThreeLineBreak
    }

    /// <summary>
    /// The axes of a chart; the first five are a cartesian chart's Axes[0..4] in this order.
    /// </summary>
    public enum StandardAxis
    {
        PrimaryY,
        SecondaryY,
        PrimaryX,
        SecondaryX,
        Depth,
        PolarOrRadarAxis
    }

    public enum PredefinedProjection
    {
        Orthogonal,
        OrthogonalElevated,
        OrthogonalHorizontalLeft,
        OrthogonalHorizontalRight,
        OrthogonalHalf,
        OrthogonalHalfHorizontalLeft,
        OrthogonalHalfHorizontalRight,
        OrthogonalHalfRotated,
        OrthogonalHalfElevated,
        OrthogonalTop,
        Perspective,
        PerspectiveHorizontalLeft,
        PerspectiveHorizontalRight,
        PerspectiveRotated,
        PerspectiveElevated,
        PerspectiveTilted,
        Isometric315_2,
        Isometric30,
        XAbove0,
        Plane_XY,
        Plane_XZ
    }

    public enum ProjectionType
    {
        Orthogonal,
        Perspective
    }

    public enum BoundsMode
    {
        None,
        Fit,
        Stretch
    }

    public enum ChartWallType
    {
        BackWall,
        FloorWall,
        LeftWall,
        RightWall,
        FrontWall,
        TopWall
    }

    public enum PredefinedLightModel
    {
        None,
        Ambient,
        Headlight,
        ShinyTopLeft
    }

    public enum PredefinedChartStyle
    {
        Vertical,
        HorizontalLeft,
        HorizontalRight
    }

    /// <summary>
    /// Axis label layouts. Index 2 (UpToDown) is the one with a custom label angle, which the axes
    /// page reads back from LabelStyle.Angle.CustomAngle.
    /// </summary>
    public enum PredefinedTextLayout
    {
        Horizontal,
        Staggered,
        UpToDown,
        DownToUp
    }

    public enum AxisOrientation
    {
        X,
        Y,
        Depth
    }

    public enum ScaleViewRangeInflateMode
    {
        None,
        Normal,
        MajorTick
    }

    public enum RadarMode
    {
        Categories,
        Values
    }

    public enum LegendMode
    {
        Automatic,
        DrawCustomLegend,
        DoNotDrawLegend
    }

    /// <summary>
    /// Positions of the legend, in the order of the legend page's position list.
    /// </summary>
    public enum PredefinedLegendStyle
    {
        Top,
        Bottom,
        Left,
        Right,
        TopRight,
        TopLeft,
        BottomRight,
        BottomLeft
    }

    /// <summary>
    /// What a series adds to the legend: its name, one item per data point, or both.
    /// </summary>
    [Flags]
    public enum SeriesLegendMode
    {
        DoNotDrawSeries = 0,
        DrawSeries = 1,
        DrawLegendData = 2
    }

    public enum PointShape
    {
        Bar,
        Cylinder,
        Cone,
        Sphere,
        Ellipse,
        Triangle,
        Cross,
        Diamond
    }

    public enum BarShape
    {
        Bar,
        SmoothEdgeBar,
        Cylinder,
        Cone,
        Sphere,
        Ellipsoid
    }

    public enum MultiBarMode
    {
        Series,
        Cluster,
        Stacked,
        StackedPercent
    }

    public enum MultiLineMode
    {
        Series,
        Overlapped,
        Stacked,
        StackedPercent
    }

    public enum MultiAreaMode
    {
        Series,
        Stacked,
        StackedPercent
    }

    public enum LineSegmentShape
    {
        Line,
        Tape,
        Tube,
        Ellipsoid
    }

    public enum PieStyle
    {
        Standard,
        Torus,
        SmoothEdgeTorus,
        SmoothEdgePie
    }

    public enum PieLabelMode
    {
        Center,
        Rim,
        Spider,
        XValuePercentage
    }

    public enum CandleStyle
    {
        StickWithFullBody,
        StickWithStrokedBody,
        OpenHighLowClose
    }

    public enum VertAlign
    {
        Top,
        Center,
        Bottom
    }

    public enum DataPointValue
    {
        Value,
        XValue,
        ZValue,
        Label,
        BeginValue,
        EndValue,
        BeginXValue,
        EndXValue,
        Size,
        XSize,
        YSize,
        ZSize
    }

    public enum SurfaceFrameMode
    {
        None,
        Mesh,
        MeshFrame,
        Contour
    }

    public enum SurfaceFillMode
    {
        None,
        Uniform,
        Zone
    }

    public enum SurfacePositionMode
    {
        AxisValue,
        CenterToPaletteColor
    }

    public enum ShadingMode
    {
        Flat,
        Interpolated
    }

    public enum MeasurementUnits
    {
        Model,
        Chart,
        Scale
    }

    public enum VennShape
    {
        Circle,
        Ellipse
    }
}
