using System;
using System.Activities;
using System.Activities.XamlIntegration;
using System.Collections.Generic;
using Cymevio.Analytics.Framework;
using Cymevio.Framework.Services;

namespace Cymevio.Workflow.Core
{
    /// <summary>
    /// Runs workflow files, with the project service, this log and the message service as the
    /// activities' extensions, and keeps what the runs logged. A failed run is logged and its
    /// error passed on.
    /// </summary>
    public class WorkflowExecuteManager : IWorkflowLogService
    {
        private static readonly WorkflowExecuteManager instance = new WorkflowExecuteManager();
        private readonly List<string> entries = new List<string>();
        private string running = "";

        public static WorkflowExecuteManager Instance()
        {
            return instance;
        }

        /// <summary>
        /// Raised after each entry.
        /// </summary>
        public event EventHandler Logged;

        /// <summary>
        /// The entries: time, workflow, step where told, message.
        /// </summary>
        public List<string> Entries
        {
            get { return new List<string>(entries); }
        }

        public void ExecuteWorkflow(string name, string path, IProjectService ips)
        {
            running = name;
            Log("Starting workflow...");
            try
            {
                WorkflowInvoker invoker = new WorkflowInvoker(ActivityXamlServices.Load(path));
                invoker.Extensions.Add(ips);
                invoker.Extensions.Add(this);
                IFrameworkServiceProvider services = ips as IFrameworkServiceProvider;
                if (services != null && services.GetService<IMessageService>() != null)
                    invoker.Extensions.Add(services.GetService<IMessageService>());
                invoker.Invoke();
                Log("Workflow completed.");
            }
            catch (Exception exp)
            {
                Log("Workflow failed: " + exp.Message);
                throw;
            }
        }

        public void Log(string msg)
        {
            Add(string.Format("{0:HH:mm:ss}  {1}  {2}", DateTime.Now, running, msg));
        }

        public void Log(int step, string msg)
        {
            Add(string.Format("{0:HH:mm:ss}  {1}  [{2}] {3}", DateTime.Now, running, step, msg));
        }

        private void Add(string entry)
        {
            lock (entries)
                entries.Add(entry);
            if (Logged != null)
                Logged(this, EventArgs.Empty);
        }
    }
}
