/*
 * Serializable workflow item that gets a new Guid identity when constructed.
 */
using System;
using Cymevio.Business.Data.Base;

namespace Cymevio.Business.Data.Workflow
{
    [Serializable]
    public class NWorkflowItem : BaseAnaItem
    {
        public NWorkflowItem()
        {
            Identity = Guid.NewGuid();
        }
    }
}
