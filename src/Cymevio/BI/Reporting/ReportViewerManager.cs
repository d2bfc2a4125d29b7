/*
 * Drives report viewing on top of BaseReportManager's shared report. The first ViewReport overload
 * checks that the template file exists, reporting a missing file through the message service and
 * returning. Otherwise it converts the data, loads the template, registers the data, compiles,
 * renders and shows the report, raising progress at 10, 30, 80 and 100 percent.
 */
namespace Cymevio.BI.Reporting {
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    using Cymevio.Business.Reporting.Logic;
    using Cymevio.BI.Data.Report;
    using Cymevio.Framework.Services;

    using Cymevio.Database.Provider;

    public class ReportViewerManager : BaseReportManager {
        private IMessageService ims;

        public ReportViewerManager(IMessageService ims) {
            this.ims = ims;
        }

        public void ViewReport(DatabaseProvider provider, List<DataSet> dataSetList, NReportItem repData, bool synchDS) {
            if (!File.Exists(repData.FullPath)) {
                this.ims.ShowErrorDialog(string.Format("Report file '{0}' could not be found.", repData.FullPath));
                return;
            }
            FireReportViewerEvent(10, "Converting data...");
            dataSetList = this.ConvertDataSet(provider, dataSetList);
            this.FireReportViewerEvent(30, "Generating report...");
            this.LoadReport(repData.FullPath);
            this.RegisterDataSetList(this.report, dataSetList, synchDS);
            this.report.Compile();
            FireReportViewerEvent(80, "Rendering report...");
            this.report.Render(false);
            FireReportViewerEvent(100, "");
            this.report.Show(true);
        }


        /// <summary>
        /// Expects a template already loaded into report; it does not load, check files, raise
        /// progress or show anything.
        /// </summary>
        public void ViewReport(DatabaseProvider provider, List<DataSet> dataSetList, bool synchDS) {
            dataSetList = this.ConvertDataSet(provider, dataSetList);
            this.RegisterDataSetList(this.report, dataSetList, synchDS);
            this.report.Compile();
            this.report.Render(false);
        }
    }
}
