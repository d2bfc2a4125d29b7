/*
 * Opens charts for viewing or for design. The chart's single source table is found, either from
 * the chart file or from the caller, and its data is fetched through GetDataSetList. The first
 * data set, or null if none came back, goes to a modal form opened with ShowDialog. A
 * ProgressBarManager held in a field and replaced on each call is stopped just before the form is
 * shown and again in finally. Both ViewChart and DesignChart show exceptions through the message
 * service.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Cymevio.Framework.Services;
using Cymevio.Business.Data.Base;
using Cymevio.Framework.Data;
using Cymevio.Framework.Core;
using Cymevio.BI.Data.Report;
using Cymevio.BI.Data.Chart;
using Cymevio.Business.Logic.Base;
using Cymevio.Charting.Win;
using Cymevio.Analytics.Framework;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Chart.Controls;
using Cymevio.Common.Utility;

namespace Cymevio.Business.Logic.Chart
{
    public class ChartManager : BaseManager, IProgressService
    {
        ProgressBarManager progBarManager;

        public ChartManager(IMessageService ims)
        {
            this.ims = ims;
        }

        public string GetTableName(NChartItem citem)
        {
            ChartFileManager cfm = new ChartFileManager();
            return cfm.GetTableName(citem.FullPath);
        }

        public void ViewChart(IProjectService projectService, Cymevio.Database.Provider.DatabaseProvider provider, NChartItem citem)
        {
            progBarManager = new ProgressBarManager();
            bool retVal = true;
            progBarManager.Start(this,"View Chart","Viewing Chart...");
            progBarManager.StatusInfo(10, "Loading Chart...");
            try
            {
                //get table list
                MSChartViewerForm cdf = new MSChartViewerForm();
                cdf.LoadChart(citem.FullPath);
                // The viewer fetches exactly one table, the one named in the loaded chart, with an
                // empty second value.
                List<SourceData> tableList = new List<SourceData>();
                tableList.Add(new SourceData(cdf.ChartData.TableName, String.Empty));
                var dataSetList = GetDataSetList(projectService, provider, tableList, false, out retVal);
                // If the fetch fails, the method returns without showing the viewer; the progress
                // display is stopped in finally.
                if (!retVal)
                {
                    return;
                }
                DataSet dataSet = null;
                // An empty result leaves dataSet null, and VisualizeData receives it as null; when
                // there are several data sets, only the first is used.
                if (dataSetList.Count>0)
                {
                    dataSet = dataSetList[0];
                }              
                cdf.VisualizeData(dataSet);
                // Stop is called before the modal viewer opens, so the progress display is gone
                // while the viewer is shown; Dispose runs after the dialog closes.
                progBarManager.Stop();
                cdf.ShowDialog();
                cdf.Dispose();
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
        /// An empty tableName is filled from the chart file when that file exists; otherwise it
        /// stays empty, and an entry with an empty name is fetched. When edit is set, OpenChart
        /// loads the existing file; otherwise NewChart creates the chart and also receives
        /// tableName. Progress moves through 20, 50 and 100.
        /// </summary>
        public void DesignChart(IProjectService projService, Cymevio.Database.Provider.DatabaseProvider provider, NChartItem citem, string tableName, bool edit)
        {
            progBarManager = new ProgressBarManager();
            progBarManager.Start(this,"Opening Designer", "Opening Chart Designer...");
            progBarManager.StatusInfo(20, "Loading chart...");
            bool retVal = true;
            try
            {
                // Only an empty string triggers the lookup; a null tableName is passed on as null.
                if (tableName == String.Empty)
                {
                    ChartFileManager cfm = new ChartFileManager();
                    if (System.IO.File.Exists(citem.FullPath))
                    {
                        tableName = cfm.GetTableName(citem.FullPath);
                    }
                }
                MSChartDesignerForm cd = new MSChartDesignerForm();
                cd.ChartPath = citem.FullPath;
                cd.PreviewPath = citem.PreviewPath;

                List<SourceData> tableList = new List<SourceData>();
                tableList.Add(new SourceData(tableName, String.Empty));
                List<DataSet> dataSetList = GetDataSetList(projService, provider, tableList, true, out retVal);
                if (!retVal)
                {
                    return;
                }
                DataSet dataSet = null;
                if (dataSetList.Count > 0)
                {
                    dataSet = dataSetList[0];
                }
                if (edit)
                {
                    progBarManager.StatusInfo(50, "Loading chart...");
                    cd.OpenChart(citem.FullPath, dataSet);
                }
                else
                {
                    progBarManager.StatusInfo(50, "Creating new chart...");
                    cd.NewChart(citem.FullPath,tableName, dataSet);
                }
                progBarManager.StatusInfo(100, "Opening designer...");
                progBarManager.Stop();
                cd.ShowDialog();
                cd.Dispose();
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

        public void Cancel()
        {
        }
    }
}
