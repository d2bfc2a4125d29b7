#region


#endregion

namespace Cymevio.Analytics.Chart.Core.Data.Nev
{
    /// <summary>
    /// Carries no state; only a parameterless constructor, no members of its own.
    /// </summary>
    public class NevronBaseChartData
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="NevronBaseChartData"/> class.
        /// </summary>
        public NevronBaseChartData()
        {
        }
    }
}
