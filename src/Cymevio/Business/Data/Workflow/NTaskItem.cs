/*
 * Serializable workflow task item that gets a new Guid identity when constructed.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Business.Data.Base;

namespace Cymevio.Business.Data.Workflow
{
    [Serializable]
    public class NTaskItem : BaseAnaItem
    {
        public NTaskItem()
        {
            Identity = Guid.NewGuid();
        }
    }
}
