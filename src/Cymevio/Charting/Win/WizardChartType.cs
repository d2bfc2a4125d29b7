/*
 * The wizard's 26 chart types. Values are implicit, from 0 for wctBar to 25 for wctThreeLineBreak,
 * so inserting or reordering members shifts every later number.
 */
namespace Cymevio.Charting.Win
{
    /// <summary>
    /// Chart types available in the wizard
    /// </summary>
    public enum WizardChartType
    {
        wctBar,
        wctLine,
        wctArea,
        wctPie,
        wctPoint,
        wctBubble,
        wctStock,
        wctFloatBar,
        wctGridSurface,
        wctMeshSurface,
        wctTriangulatedSurface,
        wctRadar,
        wctPolar,
        wctShape,
        wctHighLow,
        wctSmoothLine,
        wctVenn,
        wctStepLine,
        wctErrorBar,
        wctFunnel,
        wctBoxAndWhiskers,
        wctSmoothArea,
        wctKagi,
        wctRenko,
        wctPointAndFigure,
        wctThreeLineBreak
    }
}
