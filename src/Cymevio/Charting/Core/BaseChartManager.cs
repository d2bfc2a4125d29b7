#region


#endregion

namespace Cymevio.Charting.Core
{
    /// <summary>
    /// Empty base type; adds no state or behaviour to its subclasses.
    /// </summary>
    public class BaseChartManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BaseChartManager"/> class.
        /// </summary>
        public BaseChartManager()
        {
        }
    }
}
