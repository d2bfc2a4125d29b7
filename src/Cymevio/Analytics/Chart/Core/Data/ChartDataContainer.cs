#region

using System;

#endregion

namespace Cymevio.Analytics.Chart.Core.Data
{
    /// <summary>
    /// Root object stored under the ChartDataName entry; the code here reads and writes only its
    /// first chart.
    /// </summary>
    [Serializable]
    public class ChartDataContainer : BaseChartData
    {
        /// <summary>
        /// container object
        /// </summary>
        private ChartDataCollection charts = new ChartDataCollection();

        #region Construct

        public ChartDataContainer()
        {
        }

        #endregion

        /// <summary>
        /// Gets or sets the charts.
        /// </summary>
        /// <value>The charts.</value>
        public ChartDataCollection Charts
        {
            get { return charts; }
            set { charts = value; }
        }
    }
}
