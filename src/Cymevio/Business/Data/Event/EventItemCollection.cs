/*
 * Typed collection of event items over the shared analysis-item collection base.
 */
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Event;

namespace Cymevio.Business.Data.Event
{
    public   class EventItemCollection:BaseAnaItemCollection<NEventItem>
    {
    }
}
