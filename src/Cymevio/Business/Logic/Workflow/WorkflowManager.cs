/*
 * Opens workflows either to run them or to design them. ExecuteWorkflow hands the workflow's name,
 * file path and project service to the manager from WorkflowExecuteManager.Instance().
 * DesignWorkflow opens a workflow designer window for a new or existing file, with a short
 * progress display. Both methods show exceptions through the message service.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using Cymevio.BI.Data.Chart;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Workflow;
using Cymevio.Business.Logic.Base;
using Cymevio.Framework.Core;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;
using Cymevio.Workflow.Core;
using Cymevio.Workflow.Logic;
using Cymevio.Workflow.Designer;
using Cymevio.Business.Main;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Logic.Activities;
using Cymevio.Analytics.Chart.Core;

namespace Cymevio.Business.Logic.Workflow
{
    public class WorkflowManager : BaseManager, IProgressService
    {
        ProgressBarManager progBarManager;

        public WorkflowManager(IMessageService ims)
        {
            this.ims = ims;
        }

        /// <summary>
        /// Does the same lookup as ChartManager.GetTableName and reads the table name stored in the
        /// chart file.
        /// </summary>
        public string GetTableName(NChartItem citem)
        {
            ChartFileManager cfm = new ChartFileManager();
            return cfm.GetTableName(citem.FullPath);
        }

        public void ExecuteWorkflow(IProjectService ips, Cymevio.Database.Provider.DatabaseProvider provider, NWorkflowItem citem)
        {
            try
            {
                // Any exception thrown inside this call while starting or running the workflow is
                // shown as an error dialog instead of reaching the caller.
                WorkflowExecuteManager wem = WorkflowExecuteManager.Instance();
                wem.ExecuteWorkflow(citem.Name, citem.FullPath,ips);
            }
            catch (Exception ex)
            {
                ims.ShowErrorDialog(ex);
            }
        }

        public void DesignWorkflow(IProjectService projService, Cymevio.Database.Provider.DatabaseProvider provider, NWorkflowItem citem, string tableName, bool edit)
        {
            progBarManager = new ProgressBarManager();
            progBarManager.Start(this,"Opening Workflow Designer", "Opening Workflow Designer...");
            progBarManager.StatusInfo(20, "Loading Workflow...");
            try
            {
                // The assembly is taken from the CsvImportActivity type, so it is whichever
                // assembly that type is compiled into.
                Assembly asm = typeof(CsvImportActivity).Assembly;
                WorkflowDesignerWindow wd = new WorkflowDesignerWindow(asm);
                // When edit is set, the file at citem.FullPath is opened; otherwise a new workflow
                // is started for that path.
                if (edit)
                {
                    wd.EditWorkflow(citem.FullPath);
                }
                else
                {
                    wd.NewWorkflow(citem.FullPath);
                }
                progBarManager.StatusInfo(100, "Opening designer...");
                // Stop is called before ShowDialog, so the progress display is gone while the
                // modal designer is open; finally calls Stop again, also after an exception.
                progBarManager.Stop();
                wd.ShowDialog();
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

        public void Cancel()
        {
        }
    }
}
