/*
 * Typed collection of workflow items over the shared analysis-item collection base.
 */
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Workflow;

namespace Cymevio.BI.Data.Workflow
{
    public class WorkflowItemCollection : BaseAnaItemCollection<NWorkflowItem>
    {
    }
}
