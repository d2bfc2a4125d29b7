/*
 * Typed collection of workflow task items over the analysis-item collection base.
 */
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Workflow;

namespace Cymevio.BI.Data.Workflow
{
    public class TaskItemCollection : BaseAnaItemCollection<NTaskItem>
    {
    }
}
