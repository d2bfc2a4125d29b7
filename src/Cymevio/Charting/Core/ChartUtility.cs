/*
 * Converts the app's SerieChartType to the charting library's SeriesChartType by member name.
 */
#region

using System;
using System.Windows.Forms.DataVisualization.Charting;
using Cymevio.Charting.Core.Data;

#endregion

namespace Cymevio.Charting.Core
{
    public class ChartUtility
    {
        /// <summary>
        /// Gets the type of the MS chart.
        /// </summary>
        /// <param name="serieChartType">Type of the serie chart.</param>
        public static SeriesChartType GetMSChartType(SerieChartType serieChartType)
        {
            var names = Enum.GetNames(typeof (SeriesChartType));
            var types = Enum.GetValues(typeof (SeriesChartType));
            var type = serieChartType.ToString();

            var i = 0;
            foreach (SeriesChartType seriesType in types)
            {
                // Names are compared ordinally, so SerieChartType.Pie maps to SeriesChartType.Pie;
                // a member with no identically spelled counterpart falls through the loop.
                if (type.Equals(seriesType.ToString(), StringComparison.Ordinal))
                {
                    return seriesType;
                }
                i++;
            }

            // Spline is the fallback for unmatched names.
            return SeriesChartType.Spline;
        }
    }
}
