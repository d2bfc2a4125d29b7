using System;
using System.Collections.Generic;
using System.IO;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Reporting.Logic;
using Cymevio.Database.Provider;
using System.Data;
using Cymevio.Framework.Services;
using Cymevio.Business.Data.Base;

namespace Cymevio.BI.Reporting
{
    public class ReportExportManager : BaseReportManager
    {
        private IMessageService ims;

        public ReportExportManager(IMessageService ims)
        {
            this.ims = ims;
        }

        /// <summary>
        /// Exports a report
        /// </summary>
        public void ExportReport(DatabaseProvider provider, List<DataSet> dataSetList, NReportItem repData, string exportFullPath, bool synchDS)
        {
            ExportReport(provider, dataSetList, repData.Name, repData.FullPath, exportFullPath, synchDS);
        }

        /// <summary>
        /// Exports a report
        /// </summary>
        public void ExportReport(DatabaseProvider provider, List<DataSet> dataSetList, string repName, string reportFile, string exportFullPath, bool synchDS)
        {
            // A missing template is reported to the user rather than thrown, and nothing is
            // written.
            if (!File.Exists(reportFile))
            {
                ims.ShowErrorDialog(string.Format("Report file '{0}' could not be found", reportFile));
                return;
            }

            try
            {
                // Data sets are converted before the report loads, since they are registered into
                // the loaded report next.
                dataSetList = ConvertDataSet(provider, dataSetList);
                LoadReport(repName, reportFile, "");
                RegisterDataSetList(report, dataSetList, false);
                // Compile must precede Render so the report's script and expressions run against
                // the registered data.
                report.Compile();
                report.Render(false);
                // The file's extension names the format (e.g. ".xml" or ".Png"); PDF otherwise.
                RepExportFormat format;
                Enum.TryParse(Path.GetExtension(exportFullPath).TrimStart('.'), true, out format);
                report.ExportDocument(ReportUtility.GetExportFormat(format), exportFullPath);
            }
            finally
            {
                // The report is always disposed and replaced by an empty one, even when an export
                // step throws, so a failed export leaves no report behind and the next export loads
                // afresh.
                report.Dispose();
                report = new Stimulsoft.Report.StiReport();
            }
        }
    }
}
