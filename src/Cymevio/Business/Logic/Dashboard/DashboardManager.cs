/*
 * Drives dashboard viewing and design for the UI and lists project items by type. ViewDashboard
 * and DesignDashboard each start a fresh ProgressBarManager, passing this object as its
 * IProgressService, and report steps on it. Exceptions are shown through the message service and
 * not rethrown. GetFiles reads item names from the project held by the project service.
 * GetFileFullPath copies an archived project file to a new temporary path.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using Cymevio.BI.Data.Dashboard;
using Cymevio.BI.Logic.Report;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Logic.Import;
using Cymevio.Database.Provider;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Framework;
using Cymevio.Framework.Base;
using Cymevio.Business.Logic.Base;
using Cymevio.Framework.Services;
using Cymevio.Framework.Core;
using System.Windows.Forms;
using Cymevio.Analytics.Dashboard.Gui.Win;
using Cymevio.Business.Logic.Project;
using Cymevio.Business.Data.Project;
using Cymevio.Analytics.Dashboard.Controls.Dialogs;
using Cymevio.Business.Data.Base;
using Cymevio.BI.Data.Report;
using System.IO;
using Cymevio.Common.IO;

namespace Cymevio.Business.Logic.Dashboard          
{
    public class DashboardManager : BaseManager, IProgressService
    {
        private IProjectService projectService;
        //Progress Bar
        private ProgressBarManager progBarManager;

        public DashboardManager(IMessageService ims, IProjectService projectService)
        {
            this.ims = ims;
            this.projectService = projectService;
        }
       
        public string GetTableName(NDashboardItem citem)
        {
            ChartFileManager cfm = new ChartFileManager();

            return cfm.GetTableName(citem.FullPath);
        }

        public void ViewDashboard(BIProjectManager projManager, DatabaseProvider provider, NDashboardItem citem, NProjectDefinition project)
        {
            // A new progress manager is created on every call, and the field keeps only the most
            // recent one.
            progBarManager = new ProgressBarManager();
            progBarManager.Start(this, "View Dashboard", "Viewing Dashboard...");
            progBarManager.StatusInfo(10, "Loading Dashboard...");

            try
            {            
                // The viewer gets the project manager, project, item name and path, with an empty
                // string as its first argument.
                BrowserFrame.ShowViewer(String.Empty, projManager, project, citem.Name, citem.FullPath);
            }

            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }   
          
            // Stop runs after the catch, so the progress bar closes whether or not the viewer
            // threw.
            progBarManager.Stop();
        }

        public void DesignDashboard(BIProjectManager projManager, DatabaseProvider provider, NDashboardItem citem, NProjectDefinition project, string tableName, bool edit)
        {
            progBarManager = new ProgressBarManager();
            progBarManager.Start(this, "Opening Designer", "Opening Dashboard Designer...");
            progBarManager.StatusInfo(20, "Loading Dashboard...");

            try
            {                                
                DashboardDesignerForm dbDesign = new DashboardDesignerForm(projManager, project);
                
                List<String> tableNames = new List<String>();
                tableNames.Add(tableName);

                // When edit is true the existing dashboard at FullPath is opened; otherwise a new
                // dashboard is created at that path.
                if (edit)
                {
                    progBarManager.StatusInfo(50, "Loading dashboard...");
                    dbDesign.Open(citem.FullPath);              
                }

                else
                {
                    progBarManager.StatusInfo(50, "Creating new dashboard...");
                    dbDesign.New(citem.FullPath);
                }

                progBarManager.StatusInfo(100, "Opening dashboard designer...");
                // Progress stops before the modal ShowDialog so the bar is not left up behind the
                // designer. The finally block calls Stop again, so on the normal path Stop is
                // reached twice.
                progBarManager.Stop();

                dbDesign.ShowDialog();
                dbDesign.Dispose();
            }

            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }

            finally
            {
                progBarManager.Stop();
            }
        }

        /// <summary>
        /// IProgressService requires Cancel, and here it does nothing, so a cancel request from the
        /// progress bar does not interrupt the work.
        /// </summary>
        public void Cancel()
        {
        }

        /// <summary>
        /// featureType is compared exactly and case-sensitively with "Report", "Chart" or "Query",
        /// and any other value returns an empty list. For example, "Chart" gives one name for each
        /// item in Project.Charts.
        /// </summary>
        public List<string> GetFiles(string featureType)
        {
            List<string> fileList = new List<string>();
            
            if (featureType == "Report")
            {          
                foreach (var item in projectService.Project.Reports)
                {
                    fileList.Add(item.Name);
                }
            }

            else  if (featureType == "Chart")
            {
                foreach (var item in projectService.Project.Charts)
                {
                    fileList.Add(item.Name);
                }
            }

            else  if (featureType == "Query")
            {
                foreach (var item in projectService.Project.Queries)
                {
                    fileList.Add(item.Name);
                }
            }

            return fileList;
        }

        public string GetFileFullPath(string archiveFolder, string name)
        {
            // Each call uses a new temp path, and the TempFile object is not disposed. The caller
            // gets that path with the archived file copied into it.
            string filePath = new TempFile().Path;
            projectService.GetProjectFile(archiveFolder, name, filePath);

            return filePath;
        }
    }
}
