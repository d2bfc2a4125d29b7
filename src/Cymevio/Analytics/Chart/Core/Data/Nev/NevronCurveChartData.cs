#region


#endregion

namespace Cymevio.Analytics.Chart.Core.Data.Nev
{
    /// <summary>
    /// Like NevronPieChartData, it stores nothing beyond the inherited name.
    /// </summary>
    internal class NevronCurveChartData : BaseChartData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NevronCurveChartData"/> class.
        /// </summary>
        public NevronCurveChartData()
        {
        }
    }
}
