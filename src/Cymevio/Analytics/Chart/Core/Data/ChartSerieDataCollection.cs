#region

using System.Collections.ObjectModel;

#endregion

namespace Cymevio.Analytics.Chart.Core.Data
{
    /// <summary>
    /// Raises change notifications when series are added, removed or replaced.
    /// </summary>
    public class ChartSerieDataCollection : ObservableCollection<ChartSerieData>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSerieDataCollection"/> class.
        /// </summary>
        public ChartSerieDataCollection()
        {
        }
    }
}
