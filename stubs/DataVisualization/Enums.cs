// Stand-in for System.Windows.Forms.DataVisualization (MS Chart): the enumerations the program uses,
// with their members in the same order as the real library's.
namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum SeriesChartType
    {
        Point, FastPoint, Bubble, Line, Spline, StepLine, FastLine, Bar, StackedBar, StackedBar100,
        Column, StackedColumn, StackedColumn100, Area, SplineArea, StackedArea, StackedArea100, Pie,
        Doughnut, Stock, Candlestick, Range, SplineRange, RangeBar, RangeColumn, Radar, Polar, ErrorBar,
        BoxPlot, Renko, ThreeLineBreak, Kagi, PointAndFigure, Funnel, Pyramid
    }

    public enum ChartImageFormat
    {
        Jpeg, Png, Bmp, Tiff, Gif, Emf, EmfDual, EmfPlus
    }

    public enum GradientStyle
    {
        None, LeftRight, TopBottom, Center, DiagonalLeft, DiagonalRight, HorizontalCenter, VerticalCenter
    }

    public enum ChartDashStyle
    {
        NotSet, Dash, DashDot, DashDotDot, Dot, Solid
    }

    public enum BorderSkinStyle
    {
        None, Emboss, Raised, Sunken, FrameThin1, FrameThin2, FrameThin3, FrameThin4, FrameThin5,
        FrameThin6, FrameTitle1, FrameTitle2, FrameTitle3, FrameTitle4, FrameTitle5, FrameTitle6,
        FrameTitle7, FrameTitle8
    }

    public enum AxisEnabled
    {
        Auto, True, False
    }
}
