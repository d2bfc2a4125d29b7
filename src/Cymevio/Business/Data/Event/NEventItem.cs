/*
 * Serializable event item that gets a new Guid identity when constructed.
 */
using System;
using Cymevio.Business.Data.Base;

namespace Cymevio.Business.Data.Event
{
    [Serializable]
    public class NEventItem:BaseAnaItem
    {
        public NEventItem()
        {
            Identity = Guid.NewGuid();
        }
    }
}
