/*
 * Bar subtypes numbered by position from bsStandardBar = 0 to bsCylinder = 13, so inserting a
 * member renumbers all later ones.
 */
namespace Cymevio.Charting.Win
{
    public enum BarSubtypes
    {
        bsStandardBar = 0,
        bsMultiColorBar,
        bsClusterBar,
        bsStackedBar,
        bsStackedPercentBar,
        bsHorizontalBar,
        bsHorizontalCluster,
        bsHorizontalStacked,
        bsHorizontalStackedPercent,
        bsHorizontalZeroAxis,
        bsManhattan,
        bsSmoothEdgeBar,
        bsCone,
        bsCylinder
    }



}
