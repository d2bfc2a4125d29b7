/*
 * Workflow activity that exports a DataTable to a file. Execute reads the two arguments, fills
 * DataExportOptions for a DataTable export, runs DataExportManager, and disposes the manager
 * afterwards. It writes to the workflow's IWorkflowLogService extension before and after the
 * export.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Cymevio.Database.Logic.Export;
using System.Windows;
using Cymevio.Workflow.Core;
using System.Activities;
using System.Windows.Forms;
using Cymevio.Common.Utility;

namespace Cymevio.Workflow.Logic
{
    public sealed class DataExport : NativeActivity
    {
        // Define an activity input argument of type string
        [RequiredArgument]
        public InArgument<string> ExportFile { get; set; }
        /// <summary>
        /// Unlike ExportFile, this argument is not marked RequiredArgument, so workflow validation
        /// accepts it unbound, and it then reads as null.
        /// </summary>
        public InArgument<DataTable> DataToExport { get; set; }

        /// <summary>
        /// GetExtension returns null when no IWorkflowLogService is registered with the host, and
        /// the first Log call then throws. The closing Log is reached only if ExportData returns
        /// normally, because its exceptions leave the method after the finally block.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            IWorkflowLogService logService = context.GetExtension<IWorkflowLogService>();
            logService.Log("Executing DataExportActivity...");
            
            // Obtain the runtime value of the text input argument
            string exportFile = context.GetValue(this.ExportFile);
            DataTable dt = context.GetValue(this.DataToExport);
            DataExportOptions opt = new DataExportOptions();
            opt.FilePath = exportFile;
            opt.ExportType = DataExportType.DataTable;
            opt.DataToExport = dt;
            DataExportManager dem = new DataExportManager();
            // Both handlers are subscribed before ExportData and do nothing with what they
            // receive.
            dem.OnExportEvent += new DataExportManager.ExportEventHandler(dem_OnExportEvent);
            dem.OnExportFinishedEvent += new DataExportManager.ExportFinishedEventHandler(dem_OnExportFinishedEvent);
            try
            {
                dem.ExportData(null, opt);

                System.Console.WriteLine("Hello World!");
                System.Activities.Tracking.CustomTrackingRecord tr = new System.Activities.Tracking.CustomTrackingRecord("MyRecord");
                tr.Data.Add(new KeyValuePair<string, object>("ExecutionTime", DateTime.Now));
            }
            finally
            {
                // The manager is disposed once ExportData has returned or thrown.
                dem.Dispose();
            }

            logService.Log("DataExportActivity completed.");
        }

        void dem_OnExportFinishedEvent(object source, String msg, Exception exp)
        {
        }

        void dem_OnExportEvent(object source, int step, string msg)
        {
        }
    }
}
