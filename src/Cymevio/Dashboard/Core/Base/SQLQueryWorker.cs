using System;
using System.Data;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Logic;

namespace Cymevio.Dashboard.Core.Base
{
    /// <summary>
    /// Runs a query's statements; the result is the first table the query gives, an error is
    /// handed on as the result's exception.
    /// </summary>
    public class SQLQueryWorker : BaseVisualiserWorker
    {
        public void Run(DatabaseProvider provider, string name, string definition)
        {
            try
            {
                Step(10, "Running " + name + "...");
                object hint = null;
                DataSet result = new QueryMachine().ExecuteQuery(provider, name, definition, ref hint);
                Finished(result.Tables.Count > 0 ? result.Tables[0] : new DataTable(name), null);
            }
            catch (Exception exp)
            {
                Finished(null, exp);
            }
        }
    }
}
