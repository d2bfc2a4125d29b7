#region


#endregion

namespace Cymevio.Analytics.Chart.Core.Data
{
    /// <summary>
    /// Common base of the chart data types, carrying only a name.
    /// </summary>
    public class BaseChartData
    {
        /// <summary>
        /// Defaults to empty, not null.
        /// </summary>
        private string name = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="BaseChartData"/> class.
        /// </summary>
        public BaseChartData()
        {
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
}
