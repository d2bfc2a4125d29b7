#region


#endregion

namespace Cymevio.Analytics.Chart.Core.Data.Nev
{
    /// <summary>
    /// Adds nothing to BaseChartData; only the inherited name is stored.
    /// </summary>
    internal class NevronPieChartData : BaseChartData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NevronPieChartData"/> class.
        /// </summary>
        public NevronPieChartData()
        {
        }
    }
}
