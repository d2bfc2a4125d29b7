/*
 * Workflow activity that runs a saved project query against a project connection and sets
 * OutResult to the resulting DataSet. It copies the query file from the "Queries" archive to a
 * temp path and opens a provider for the connection's type. It loads the query definition and
 * executes it through QueryMachine. A finally block deletes the temp file whether or not the run
 * succeeded.
 */
using System.Activities;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Data.Query;
using Cymevio.Common.IO;
using System.IO;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Logic;
using System.Data;
using Cymevio.Workflow.Core;
using Cymevio.Framework.Data;
using Cymevio.Business.Logic.Activities;

namespace Cymevio.Workflow.Logic
{
    /// <summary>
    /// Runs a saved query from the project and outputs its DataSet, over the project connection
    /// ConnectionId names.
    /// </summary>
    public sealed class SqlQuery : CodeActivity
    {
        // Define an activity input argument of type string
        [RequiredArgument]
        public InArgument<string> QueryName { get; set; }

        // Define an activity input argument of type string
        [RequiredArgument]
        public InArgument<string> ConnectionId { get; set; }
              
        public OutArgument<DataSet> OutResult { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            IProjectService ips = context.GetExtension<IProjectService>();
            IWorkflowLogService log = context.GetExtension<IWorkflowLogService>();
            log.Log("Executing SqlQueryActivity...");

            string name = context.GetValue(this.QueryName);
                    
            NQueryItem qi = new NQueryItem();
            qi.Name = name;                                      
            // Only the path of the TempFile is kept, and the finally block below deletes the file
            // itself.
            qi.FullPath = new TempFile().Path;

            try
            {
                ips.GetProjectFile("Queries", qi.Name, qi.FullPath);
                ConnectionData cdata = ips.GetConnection(context.GetValue(this.ConnectionId));

                using (DatabaseProvider provider = ProviderFactory.CreateProvider(cdata.ProviderType))
                {
                    provider.Connect(cdata.ConnectionString);

                    QueryMachine qm = new QueryMachine();
                    // No parameter list is passed here, whereas DataSetManager passes an empty
                    // list.
                    object extended = null;

                    File.ReadAllText(qi.FullPath);
                    NQueryData queryData = NQueryData.Load(qi.FullPath);
                    qi.QueryData = queryData;
                    DataSet resultSet = qm.ExecuteQuery(provider, name, queryData.Definition, ref extended);
                    // OutResult receives the DataSet itself, and it is not disposed here, so
                    // whatever consumes the output holds it.
                    OutResult.Set(context, resultSet);

                    // Disconnect is skipped when the query throws, but the using block still
                    // disposes the provider.
                    provider.Disconnect();
                }
            }

            finally
            {
                // This cleanup runs after success or failure, so the temp copy of the query is not
                // left behind.
                if (File.Exists(qi.FullPath))
                {
                    File.Delete(qi.FullPath);
                }
            }

            // Logged only when the run succeeds, because an exception leaves the method after the
            // cleanup.
            log.Log("SqlQueryActivity completed.");
        }
    }
}
