/*
 * Typed collection of dashboard items over the shared analysis-item collection base.
 */
using Cymevio.Business.Data.Base;
using Cymevio.BI.Data.Dashboard;

namespace Cymevio.BI.Data.Query
{
    public class DashboardItemCollection:BaseAnaItemCollection<NDashboardItem>
    {
    }
}
