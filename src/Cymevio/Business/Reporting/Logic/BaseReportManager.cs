/*
 * Keeps one StiReport shared with subclasses and supplies the steps they chain. LoadReport fills
 * report from a template file, ConvertDataSet optionally converts data sets for a database
 * provider, and RegisterDataSetList binds the sets into the report's dictionary. GetTableList
 * reads back table names, preferring the DataSourceItems meta tag that ReportDesignerManager
 * writes, and progress goes out through the OnReportView event.
 */
namespace Cymevio.Business.Reporting.Logic {
    using Cymevio.Database.Enterprise.Converter.NetDataSet;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.IO;

    using Cymevio.Database.Provider;
    using Stimulsoft.Report;
    using Stimulsoft.Report.Dictionary;
    using System.Windows.Forms;


    public class BaseReportManager {

        #region ReportViewerHandler - Report Viewer Progress Event Handler
       
        public event ReportViewerHandler OnReportView;

        /// <summary>
        /// Raises OnReportView with the given percent and message only when a handler is attached.
        /// </summary>
        public void FireReportViewerEvent(int percent, string msg) {
            if (this.OnReportView != null) {
                this.OnReportView(this, percent, msg);
            }
        }

        public delegate void ReportViewerHandler(object sender, int percent, string msg);

        #endregion


        #region Load Report Functions

        /// <summary>
        /// Throws when the file is missing; the name keeps its extension, so Reports/Sales.mrt is
        /// named Sales.mrt, and the template password passed on is empty.
        /// </summary>
        public void LoadReport(string reportFullPath) {
            if (!File.Exists(reportFullPath)) {
                throw new Exception(string.Format("Report file '{0}' does not exists.", reportFullPath));
            }
            string reportName = Path.GetFileName(reportFullPath);
            LoadReport(reportName, reportFullPath, "");
        }

        /// <summary>
        /// With synchDS true the existing data sources are cleared first, so only the given sets
        /// remain; otherwise the sets are added to them. Each set is registered under its
        /// DataSetName before Synchronize updates the dictionary.
        /// </summary>
        public void RegisterDataSetList(StiReport report, List<DataSet> dataSetList, bool synchDS) {
            if (synchDS) {
                report.DataSources.Clear();
            }
            foreach (DataSet ds in dataSetList) {
                report.RegData(ds.DataSetName, ds);
            }
            report.Dictionary.Synchronize();
        }

        #endregion


        #region GetTableList

        /// <summary>
        /// Meta tag entries are split on semicolons with empty ones dropped, so a tag of
        /// Orders;;Lines; yields Orders and Lines, each with an empty second value.
        /// </summary>
        public List<Cymevio.Common.Utility.SourceData> GetTableList() {
            List<Cymevio.Common.Utility.SourceData> resultData = new List<Cymevio.Common.Utility.SourceData>();
            StiMetaTag metaTag = this.report.MetaTags["DataSourceItems"];
            if (metaTag != null) {
                string[] tableList = metaTag.Tag.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string tableName in tableList) {
                    resultData.Add(new Cymevio.Common.Utility.SourceData(tableName, string.Empty));
                }
                return resultData;
            }
          // Without the tag, only table sources whose NameInSource begins with "MainDataSet." are
          // listed. For example, "MainDataSet.Orders" is kept and "Orders" is not.
          foreach (StiDataSource source in this.report.DataSources) {					StiDataTableSource tableSource = source as StiDataTableSource;	if (tableSource == null) continue;					int index = tableSource.NameInSource.IndexOf('.');					if (index != -1) {						if ((index == -1) || tableSource.NameInSource.Substring(0, index).Equals("MainDataSet")) {							resultData.Add(new Cymevio.Common.Utility.SourceData(source.Name, string.Empty));						}					}				}
            return resultData;
        }
        #endregion


        /// <summary>
        /// A null provider returns the same list unchanged; otherwise each set goes through
        /// dataSetConverter into a new list in the same order.
        /// </summary>
        public List<DataSet> ConvertDataSet(DatabaseProvider provider, List<DataSet> dataSetList) {
            if (provider == null) {
                return dataSetList;
            }
            List<DataSet> resultData = new List<DataSet>();
            foreach (DataSet set in dataSetList) {
                resultData.Add(this.dataSetConverter.ConvertDataSet(provider, set));
            }
            return resultData;
        }

        #region LoadReport
	    /// <summary>
	    /// The report that all methods act on; a .dll load replaces this instance, so read it after
	    /// loading rather than keeping an earlier reference.
	    /// </summary>
	    public StiReport report = new StiReport();
	    private DataSetConverterManager dataSetConverter = new DataSetConverterManager();
        /// <summary>
        /// The extension is matched case-insensitively: .mrt loads plainly, .mrx decrypts with
        /// templatePassword, .mrz unpacks, .dll builds a new report from the assembly, and any
        /// other extension also loads plainly. CacheAllData is then set on whichever instance
        /// resulted.
        /// </summary>
        public void LoadReport(string reportName, string reportFullPath, string templatePassword) {
            if (reportFullPath.EndsWith(".mrt", StringComparison.OrdinalIgnoreCase)) {
                this.report.Load(reportFullPath);
            } else if (reportFullPath.EndsWith(".mrx", StringComparison.OrdinalIgnoreCase)) {
			    this.report.LoadEncryptedReport(reportFullPath, templatePassword);
            } else if (reportFullPath.EndsWith(".mrz", StringComparison.OrdinalIgnoreCase)) {
                this.report.LoadPackedReport(reportFullPath);
            } else if (reportFullPath.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)) {
                this.report = StiReport.GetReportFromAssembly(reportFullPath);
            } else {
                this.report.Load(reportFullPath);
            }
            this.report.ReportFile = reportFullPath;			
			this.report.ReportName = reportName;
			this.report.ReportAlias = reportName;
			this.report.CacheAllData = true;
        }
        #endregion

        public string GetTemplatePassword(Control parent, string templatePath, out bool cancel) {
            string pwd = string.Empty;
            cancel = false;
            if (templatePath.EndsWith(".mrx", StringComparison.OrdinalIgnoreCase)) { }
            return pwd;
        }
    }
}
