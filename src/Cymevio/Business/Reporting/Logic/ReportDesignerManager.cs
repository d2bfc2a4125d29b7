/*
 * Opens the Stimulsoft designer on BaseReportManager's shared report. DesignReport loads the
 * template when editing an existing file, and otherwise keeps whatever report the manager already
 * holds. It then names the report from the report item, registers the data sets, writes the chosen
 * data source names into the DataSourceItems meta tag read by GetTableList, and opens the
 * designer. Errors are shown through the message service, and a page thumbnail is saved afterwards
 * whether or not designing succeeded.
 */
namespace Cymevio.Business.Reporting.Logic {
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;
    using System.Windows.Forms;

    using Cymevio.BI.Data.Report;
    using Cymevio.Database.Provider;
    using Cymevio.Framework.Services;

    using Stimulsoft.Report;

    public class ReportDesignerManager : BaseReportManager {
        private IMessageService ims;

        public ReportDesignerManager(IMessageService ims) {
            this.ims = ims;
        }

        private void SaveConfig() {
        }

        public void DesignReport(DatabaseProvider provider, List<string> dataSourceItems, List<DataSet> dataSetList, bool editReport, bool synchDS, NReportItem repData, Form parent) {
            // When not editing, no file check is made, so repData.FullPath may name a file that
            // does not exist yet.
            if (editReport && !File.Exists(repData.FullPath)) {
                MessageBox.Show(string.Format("Report file '{0}' could not be found.", repData.FullPath));
                return;
            }
            this.FireReportViewerEvent(10, "Converting data...");
            this.ConvertDataSet(provider, dataSetList);
            this.FireReportViewerEvent(30, "Opening report designer...");
            try {
                if (editReport) {
                    this.LoadReport(repData.Name, repData.FullPath, "");
                }
                this.report.ReportName = repData.Name;
                this.report.ReportAlias = repData.Name;
                this.report.ReportFile = repData.FullPath;
                this.FireReportViewerEvent(50, "Registering data sources...");
                this.RegisterDataSetList(this.report, dataSetList, synchDS);
                this.FireReportViewerEvent(100, "Opening report designer...");
                string sourceItems = string.Empty;
                foreach (string dataSourceItem in dataSourceItems) {
                    sourceItems = sourceItems + dataSourceItem + ";";
                }
                // Joins the names with semicolons and trims the trailing one, so Orders and Lines
                // become Orders;Lines.
                sourceItems = sourceItems.TrimEnd(new char[] { ';' });
                StiMetaTag tag = null;
                // An existing DataSourceItems tag is overwritten rather than added again, so
                // repeated design sessions keep a single tag.
                foreach (StiMetaTag metaTag in this.report.MetaTags) {
                    if (metaTag.Name.Equals("DataSourceItems", StringComparison.Ordinal)) {
                        tag = metaTag;
                        break;
                    }
                }
                if (tag != null) {
                    tag.Tag = sourceItems;
                } else {
                    this.report.MetaTags.Add("DataSourceItems", sourceItems);
                }
                this.report.Design(true, parent);
            } catch (Exception ex) {
                this.ims.ShowErrorDialog(ex);
            } finally {
                this.SaveThumbnail(this.report);
            }
        }

        private void SaveThumbnail(StiReport report) {
            try {
                // The first page's 250 by 280 thumbnail is written beside the report file, so
                // Sales.mrt gets Sales.mrt_Preview.png; any failure is shown in a message box
                // instead of propagating.
                using (var thumbnail = report.Pages[0].GetThumbnail(250, 280))
                    thumbnail.Save(report.ReportFile + "_Preview.png", System.Drawing.Imaging.ImageFormat.Png);
            } catch (Exception ex) {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }

        private void AddReferences(StiReport report) {
        }
    }
}
