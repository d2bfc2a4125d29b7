/*
 * Generic base for the typed item collections, adding nothing to the common collection base.
 */
using Cymevio.Common.Collection;

namespace Cymevio.Business.Data.Base
{
    public class BaseAnaItemCollection<T>:BaseCollection<T>
    {
    }
}
