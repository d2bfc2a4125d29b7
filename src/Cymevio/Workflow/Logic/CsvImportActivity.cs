using System.Activities;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Logic.Import;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;
using Cymevio.Workflow.Core;
using Cymevio.Business.Logic.Activities;

namespace Cymevio.Workflow.Logic
{
    /// <summary>
    /// Imports a CSV file into TargetTable over the project connection ConnectionId names.
    /// </summary>
    [ActivitiyCategory(ActivityCategory.Common)]
    public sealed class CsvImportActivity : NativeActivity
    {
        IWorkflowLogService ilog;

        // Define an activity input argument of type string
        public InArgument<string> CsvFile { get; set; }

        // Define an activity input argument of type string
        public InArgument<string> CsvFolder { get; set; }
                      
        // Define an activity input argument of type string
        [RequiredArgument]
        public InArgument<string> ConnectionId { get; set; }

        // Define an activity input argument of type string
        [RequiredArgument]
        public InArgument<string> TargetTable { get; set; }

     
        // native activities should override Execute method instead of CodeActivitie's Execute         
        protected override void Execute(NativeActivityContext context)
        {
            IProjectService ips = context.GetExtension<IProjectService>();
            ilog = context.GetExtension<IWorkflowLogService>();
            ilog.Log("Executing CsvImportActivity...");

            string csvFile = context.GetValue(this.CsvFile);
            // A file name relative to the CsvFolder argument is looked up in that folder.
            csvFile = System.IO.Path.Combine(context.GetValue(this.CsvFolder) ?? "", csvFile);
            string tableName = context.GetValue(this.TargetTable);

            ConnectionData cdata = ips.GetConnection(context.GetValue(this.ConnectionId));

            using (DatabaseProvider provider = ProviderFactory.CreateProvider(cdata.ProviderType))
            {
                provider.Connect(cdata.ConnectionString);

                CsvImportManager im = new CsvImportManager();                

                // Import progress steps are forwarded to the workflow log. The finish event has an
                // empty handler.
                im.OnEIEvent += new Cymevio.Framework.Base.BaseIEManager.EIEventHandler(csvImport_OnEIEvent);
                im.OnEIEventFinished+= new Cymevio.Framework.Base.BaseIEManager.EIEventFinisHandler(csvImport_OnEIEventFinished);
            
                im.ImportData(csvFile, tableName, provider, new CsvImportParameters());
                
                // This line is skipped if ImportData throws, and the provider is then only
                // disposed by the using block.
                provider.Disconnect();
            }
        }

        void csvImport_OnEIEventFinished(object sender, string msg)
        {
           
        }

        void csvImport_OnEIEvent(object sender, int step, string msg)
        {
            ilog.Log(step, msg);
        }
    }
}
