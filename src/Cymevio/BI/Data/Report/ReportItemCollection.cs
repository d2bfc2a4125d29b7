/*
 * Typed collection of report items over the shared analysis-item collection base.
 */
using Cymevio.BI.Data.Report;
using Cymevio.Business.Data.Base;

namespace Cymevio.BI.Data.Report
{
    public class ReportItemCollection : BaseAnaItemCollection<NReportItem>
    {
    }
}
