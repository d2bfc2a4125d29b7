/*
 * Typed collection of query items over the shared analysis-item collection base.
 */
using Cymevio.BI.Data.Query;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Query;

namespace Cymevio.BI.Data.Query
{
    public class QueryItemCollection : BaseAnaItemCollection<NQueryItem>
    {
    }
}
