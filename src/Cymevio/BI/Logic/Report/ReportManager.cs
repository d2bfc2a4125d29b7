/*
 * Runs reports in three ways: view, design and export. Each way loads a report file through its
 * manager, reads the tables the report uses, fetches their data with GetDataSetList, and hands the
 * data sets to the viewer, designer or exporter. ViewReport and DesignReport show a
 * ProgressBarManager held in a field that is replaced on each call. If the fetch reports failure,
 * the method returns early without opening anything. ViewReport, DesignReport and the path-based
 * ExportReport show exceptions through the message service, while GetTableList and the DataSet
 * overload of ExportReport let them reach the caller.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using Cymevio.Framework.Data;
using Cymevio.Framework.Core;
using Cymevio.Framework.Services;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Logic.Base;
using Cymevio.Business.Reporting.Logic;
using Cymevio.BI.Reporting;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Business.Data.Base;
using Cymevio.Database.Main;
using Cymevio.Analytics.Framework;
using Cymevio.Common.Utility;

namespace Cymevio.BI.Logic.Report
{
    public class ReportManager : BaseManager, IProgressService
    {
        /// <summary>
        /// ViewReport, DesignReport and repViewer_OnReportView all use this field, and the first
        /// two each assign a new instance, so progress events go to the display of the latest call.
        /// </summary>
        ProgressBarManager progBarManager;
        ReportViewerManager repViewer;

        public ReportManager(IMessageService ims)
        {
            this.ims = ims;
        }

        public void ViewReport(IProjectService projService, Cymevio.Database.Provider.DatabaseProvider provider, NReportItem reportData)
        {
            progBarManager = new ProgressBarManager();
            bool retVal = true;
            progBarManager.Start(this,"View Report", "Viewing Report...");
            progBarManager.StatusInfo(10, "Loading report...");
            try
            {
                repViewer = new ReportViewerManager(ims);
                // The handler is subscribed before LoadReport, so every progress event the viewer
                // raises from then on is forwarded.
                repViewer.OnReportView += new BaseReportManager.ReportViewerHandler(repViewer_OnReportView);
                repViewer.LoadReport(reportData.FullPath);
                progBarManager.StatusInfo(40, "Retrieving data...");
                List<SourceData> tableList = repViewer.GetTableList();
                var dataSetList=GetDataSetList(projService, provider, tableList, false, out retVal);
                if (!retVal)
                {
                    return;
                }
                progBarManager.StatusInfo(100, "Data has been successfully retrieved.");
                repViewer.ViewReport(provider, dataSetList, reportData, false);
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
            finally
            {
                progBarManager.Stop();
            }
        }

        /// <summary>
        /// Forwards each viewer or designer step to the progress display and stops the display at
        /// exactly 100. For example, (60, msg) updates the bar, and (100, msg) closes it before the
        /// calling method's own Stop runs.
        /// </summary>
        void repViewer_OnReportView(object sender, int percent, string msg)
        {
            progBarManager.StatusInfo(percent, msg);
            if (percent == 100)
            {
                progBarManager.Stop();
            }
        }

        /// <summary>
        /// Loads the file into a designer manager only to read its sources: no data is fetched, no
        /// progress is shown, and load errors reach the caller.
        /// </summary>
        public List<SourceData> GetTableList(string reportFile)
        {
            ReportDesignerManager repDesigner = new ReportDesignerManager(ims);
            repDesigner.LoadReport(reportFile);
            return repDesigner.GetTableList();
        }

        public void DesignReport(IProjectService projService, Cymevio.Database.Provider.DatabaseProvider provider, NReportItem repData, string reportFile, List<SourceData> tableList, bool edit, bool synchDS)
        {
            progBarManager = new ProgressBarManager();
            progBarManager.Start(this,"Opening Report Designer", "Opening Report Designer...");
            ReportDesignerManager repDesigner = new ReportDesignerManager(ims);
            repDesigner.OnReportView += new BaseReportManager.ReportViewerHandler(repViewer_OnReportView);
            try
            {
                bool retVal=true;
                progBarManager.StatusInfo(10, "Loading report...");
                // The report is loaded only if the file exists and edit is set; otherwise the
                // designer starts with nothing loaded.
                if (System.IO.File.Exists(reportFile))
                {
                    if (edit)
                    {
                        repDesigner.LoadReport(reportFile);
                    }
                }
                // A list supplied by the caller is used as given; the tables are read from the
                // designer only when the list is null.
                if (tableList == null)
                {
                    tableList = repDesigner.GetTableList();
                }
                progBarManager.StatusInfo(40, "Retrieving data...");
                var dataSetList = GetDataSetList(projService, provider, tableList, true, out retVal);
                if (!retVal)
                {
                    return;
                }
                progBarManager.StatusInfo(100, "Retrieving data...");

                // The designer takes the table names as well as the data sets, so sources Orders
                // and Customers give ["Orders", "Customers"].
                List<String> tables = new List<String>(tableList.Count);
                foreach (var item in tableList)
                {
                    tables.Add(item.Name);
                }
                // Stop is called before DesignReport so the progress display is closed while the
                // designer runs; finally calls Stop again.
                progBarManager.Stop();
                repDesigner.DesignReport(provider, tables, dataSetList, edit, synchDS, repData, null);
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
            finally
            {
                // Also when the data is declined or a step throws.
                progBarManager.Stop();
            }
        }

        /// <summary>
        /// Does the same load, table read and fetch as ViewReport, but with no progress display; a
        /// failed fetch returns before the exporter is called.
        /// </summary>
        public void ExportReport(IProjectService projService, Cymevio.Database.Provider.DatabaseProvider provider, NReportItem repData, string exportFullPath)
        {
            try
            {
                bool retVal = true;
                ReportExportManager repexp = new ReportExportManager(ims);

                repexp.LoadReport(repData.FullPath);
                List<SourceData> tableList=repexp.GetTableList();
                var dataSetList = GetDataSetList(projService, provider, tableList, true, out retVal);
                if (!retVal)
                {
                    return;
                }
                repexp.ExportReport(provider, dataSetList, repData, exportFullPath, true);
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
        }

        /// <summary>
        /// Skips GetDataSetList and lets the caller's one DataSet supply the report's data. There
        /// is no try/catch here, so load and export errors reach the caller.
        /// </summary>
        public void ExportReport(IProjectService ips, Cymevio.Database.Provider.DatabaseProvider provider, DataSet dataSet, NReportItem repData, string exportFullPath)
        {
            ReportExportManager repexp = new ReportExportManager(ims);
            repexp.LoadReport(repData.FullPath);
            repexp.GetTableList();
            // The rename below is made on the caller's own DataSet object, which keeps the name
            // MainDataSet after this call.
            List<DataSet> dataSetList = new List<DataSet>();
            // The report's sources read "MainDataSet.<table>", the name DataSetManager gives the
            // data of reports, so the caller's data set is registered under it.
            dataSet.DataSetName = "MainDataSet";
            dataSetList.Add(dataSet);
            repexp.ExportReport(provider, dataSetList, repData, exportFullPath, true);
        }

        public void Cancel()
        {
        }
    }
}
