/*
 * Workflow activity that exports a project report to a file. It reads its arguments and creates
 * the export folder when it is missing. It copies the archived report to a temporary path and has
 * ReportManager write the report, with the optional DataToReport set, into that folder. The output
 * name is the report name without its extension, then ExportNameExtension, a dot and ExportFormat.
 */
using System.Activities;
using Cymevio.Workflow.Core;
using Cymevio.Analytics.Framework;
using Cymevio.Common.IO;
using Cymevio.BI.Data.Report;
using Cymevio.BI.Logic.Report;
using Cymevio.Framework.Services;
using Cymevio.Business.Logic.Activities;

namespace Cymevio.Workflow.Logic
{
    [ActivitiyCategory(ActivityCategory.Common)]
    public sealed class ReportExport : CodeActivity
    {
        [RequiredArgument]
        public InArgument<string> ReportName { get; set; }

        [RequiredArgument]
        public InArgument<string> ExportFolder { get; set; }

        public InArgument<string> ExportFormat { get; set; }

        public InArgument<string> ExportNameExtension { get; set; }

        public InArgument<System.Data.DataSet> DataToReport { get; set; }

        protected override void Execute(CodeActivityContext context)
        {
            IWorkflowLogService log = context.GetExtension<IWorkflowLogService>();
            log.Log("Executing ReportExportActivity...");

            string reportName = context.GetValue(this.ReportName);
            string exportExtension = context.GetValue(this.ExportNameExtension);
            string exportFormat = context.GetValue(this.ExportFormat);
            string exportFolder = context.GetValue(this.ExportFolder);
            System.Data.DataSet results = context.GetValue(this.DataToReport);

            // CreateDirectory also creates any missing parent folders of exportFolder.
            if (!System.IO.Directory.Exists(exportFolder))
            {
                System.IO.Directory.CreateDirectory(exportFolder);
            }

            IProjectService ips = context.GetExtension<IProjectService>();
            IMessageService ims = context.GetExtension<IMessageService>();
            
            NReportItem ri = new NReportItem();
            ri.Name = reportName;
            // The report is copied from the project's "Report" folder, where the Reports panel
            // archives it, into a temp file path. The
            // TempFile object is not disposed here.
            ri.FullPath = new TempFile().Path;
            ips.GetProjectFile("Report", ri.Name, ri.FullPath);

            // For example, ReportName "Sales.rpt", ExportNameExtension "_2" and ExportFormat "pdf"
            // give Sales_2.pdf inside exportFolder. Null extension or format arguments concatenate
            // as empty, so a missing format gives "Sales.".
            string filePath = System.IO.Path.Combine(exportFolder, System.IO.Path.GetFileNameWithoutExtension(reportName) + exportExtension + "." + exportFormat);
            ReportManager rm = new ReportManager(ims);
            // The second argument is passed as null, and the data comes only from DataToReport.
            rm.ExportReport(ips, null, results, ri, filePath);

            log.Log("ReportExportActivity completed.");
        }
    }
}
