/*
 * Runs and designs workflows for the UI. ExecuteWorkflow hands the item to the shared
 * WorkflowExecuteManager instance. DesignWorkflow opens the workflow designer with progress
 * reporting. Both show any exception through the message service and do not rethrow. GetTableName
 * reads a chart file's table name through ChartFileManager.
 */
using System;
using System.Windows;
using Cymevio.BI.Data.Chart;
using Cymevio.BI.Logic.Report;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Logic.Import;
using Cymevio.Database.Provider;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Framework;
using Cymevio.Workflow.Core;
using Cymevio.Framework.Base;
using Cymevio.Business.Logic.Base;
using Cymevio.Framework.Services;
using Cymevio.Framework.Core;
using Cymevio.Workflow.Designer;
using Cymevio.Business.Data.Workflow;

namespace Cymevio.Business.Logic.Workflow          
{
    public class TaskManager : BaseManager, IProgressService
    {
        private ProgressBarManager progBarManager;

        public TaskManager(IMessageService ims)
        {
            this.ims = ims;
        }

       
        public string GetTableName(NChartItem citem)
        {
            ChartFileManager cfm = new ChartFileManager();

            return cfm.GetTableName(citem.FullPath);
        }

        public void ExecuteWorkflow(IProjectService ips, Database.Provider.DatabaseProvider provider, NWorkflowItem citem)
        {
            try
            {
                // Exceptions from the run are shown but not rethrown, so the caller cannot tell a
                // failed run from a successful one.
                WorkflowExecuteManager wem = WorkflowExecuteManager.Instance();
                wem.ExecuteWorkflow(citem.Name, citem.FullPath, ips);
            }

            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }
        }

        public void DesignWorkflow(IProjectService projService, DatabaseProvider provider, NWorkflowItem citem, string tableName, bool edit)
        {
            progBarManager = new ProgressBarManager();
            progBarManager.Start(this, "Opening Workflow Designer", "Opening Workflow Designer...");
            progBarManager.StatusInfo(20, "Loading Workflow...");

            try
            {
                // The designer is built from the assembly that contains CsvImportActivity.
                var asm = typeof(Cymevio.Workflow.Logic.CsvImportActivity).Assembly; 
                WorkflowDesignerWindow WorkflowDesigner = new WorkflowDesignerWindow(asm);

                // When edit is true the workflow file at FullPath is opened; otherwise a new
                // workflow is started at that path.
                if (edit)
                {
                    WorkflowDesigner.EditWorkflow(citem.FullPath);
                }
                else
                {
                    WorkflowDesigner.NewWorkflow(citem.FullPath);
                }

                progBarManager.StatusInfo(100, "Opening designer...");
                // Progress stops before the modal ShowDialog so the bar is not left up behind the
                // designer. The finally block calls Stop again, so on success Stop runs twice.
                progBarManager.Stop();

                WorkflowDesigner.ShowDialog();
            }

            catch (Exception ex)
            {
                this.ims.ShowErrorDialog(ex);
            }
            finally
            {
                // Also when the designer throws before Stop is reached.
                progBarManager.Stop();
            }
        }

        /// <summary>
        /// Cancel does nothing, so cancelling from the progress bar has no effect on opening the
        /// designer.
        /// </summary>
        public void Cancel()
        {
        }
    }
}
