/*
 * Typed collection of script items over the shared analysis-item collection base.
 */
using Cymevio.Business.Data.Base;

namespace Cymevio.BI.Data.Script
{
    public class ScriptItemCollection : BaseAnaItemCollection<Business.Data.Query.NScriptItem>
    {
        
    }
}
