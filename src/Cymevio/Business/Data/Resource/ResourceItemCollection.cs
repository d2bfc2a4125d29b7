/*
 * Typed collection of resource items over the shared analysis-item collection base.
 */
using Cymevio.Business.Data.Base;

namespace Cymevio.Business.Data.Resource
{
    public class ResourceItemCollection : BaseAnaItemCollection<NResourceItem>
    {
    }
}
