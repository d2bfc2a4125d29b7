/*
 * Chart items kept in the shared analysis-item collection base, which adds no members.
 */
using Cymevio.Business.Data.Base;
using Cymevio.BI.Data.Chart;

namespace Cymevio.BI.Data.Chart
{
    public class ChartItemCollection : BaseAnaItemCollection<NChartItem>
    {
    }
}
