#region

using Cymevio.Common.Collection;

#endregion

namespace Cymevio.Analytics.Chart.Core.Data
{
    /// <summary>
    /// Holds the charts of a container; callers here use only index 0.
    /// </summary>
    public class ChartDataCollection : BaseCollection<ChartData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartDataCollection"/> class.
        /// </summary>
        public ChartDataCollection()
        {
        }
    }
}
