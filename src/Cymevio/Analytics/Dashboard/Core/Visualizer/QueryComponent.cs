/*
 * A dashboard tile that runs a project query and lists its rows in a read-only grid.
 * LoadVisualizer loads the query file, and VisualizeItem starts the worker. The results do not
 * come back from VisualizeItem: the worker's events report progress and, when it finishes, either
 * bind the result table or show the error. LoadVisualizer must run before VisualizeItem, which
 * reads the loaded query.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Cymevio.Business.Data.Query;
using Cymevio.Dashboard.Core;
using Cymevio.Dashboard.Core.Base;

namespace Cymevio.Analytics.Dashboard.Core.Visualizer
{
    /// <summary>
    /// The rows of a project query, run by a query worker.
    /// </summary>
    public class QueryComponent : BaseComponentControl, IDComponent
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly SQLQueryWorker worker = new SQLQueryWorker();
        private NQueryData query;

        public QueryComponent()
        {
            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            Controls.Add(grid);
            grid.BringToFront();
            // Each progress event shows its message at the step the worker reports.
            worker.OnWorkEvent += (source, step, msg) => ShowInfo(msg, step);
            worker.OnFinishedEvent += Worker_OnFinishedEvent;
        }

        public override void LoadVisualizer()
        {
            base.LoadVisualizer();
            query = NQueryData.Load(dbService.GetFileFullPath("Queries", item.ItemName));
        }

        public override void VisualizeItem()
        {
            // The worker gets the query's name without folder or extension, along with its
            // definition.
            worker.Run(Provider, Path.GetFileNameWithoutExtension(query.Name), query.Definition);
        }

        private void Worker_OnFinishedEvent(object source, object result, Exception exp)
        {
            // On an error the grid keeps what it showed before, and the message stays on show at
            // step 100.
            if (exp != null)
            {
                ShowInfo(exp.Message, 100);
                return;
            }
            // A result that is not a DataTable binds null, which leaves the grid empty.
            grid.DataSource = result as DataTable;
            StopProgress();
        }
    }
}
