/*
 * Wizard modes for how the legend is filled and which axis layout is used.
 */
namespace Cymevio.Charting.Win
{
    internal enum WizardLegendMode
    {
        NoLegend,
        SeriesData,
        CustomData
    }

    internal enum WizardAxisMode
    {
        CubeAxes,
        RadarAxes,
        PolarAxes,
        NoAxes
    }
}
