/*
 * Chart kinds stored with each series; ChartUtility maps them onto the library's SeriesChartType
 * by matching member names, so renaming or adding a member without an identically named library
 * value makes it render as Spline.
 */
#region


#endregion

namespace Cymevio.Charting.Core.Data
{
    public enum SerieChartType
    {
         Point,
         FastPoint,
         Bubble,
         Line,
         Spline,
         StepLine,
         FastLine,
         Bar,
         StackedBar,
         StackedBar100,
         Column,
         StackedColumn,
         StackedColumn100,
         Area,
         SplineArea,
         StackedArea,
         StackedArea100,
         Pie,
         Doughnut,
         Stock,
         Candlestick,
         Range,
         SplineRange,
         RangeBar,
         RangeColumn,
         Radar,
         Polar,
         ErrorBar,
         BoxPlot,
         Renko,
         ThreeLineBreak,
         Kagi,
         PointAndFigure,
         Funnel,
         Pyramid
    }
}
