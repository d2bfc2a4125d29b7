#region

using System.Data;
using Cymevio.Analytics.Chart.Core.Data;

#endregion

namespace Cymevio.Analytics.Chart.Core
{
    /// <summary>
    /// Contract for filling a chart from a container and a single DataTable.
    /// </summary>
    public interface IChartVisualizer
    {
        /// <summary>
        /// Visualizes the data.
        /// </summary>
        /// <param name="cdata">The cdata.</param>
        /// <param name="dtable">The dtable.</param>
        void VisualizeData(ChartDataContainer cdata, DataTable dtable);
    }
}
