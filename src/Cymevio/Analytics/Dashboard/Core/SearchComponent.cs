/*
 * A dashboard component whose only visible content is a search control filling its whole area. It
 * owns a SQL query worker, which reports progress through this component's info display and
 * reports its outcome when finished. Work events pass their message and step straight to ShowInfo.
 * The finish event either shows the error or other non-table result as text, or reports the two
 * rendering stages for a DataTable. Both paths end by stopping the progress display.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Web.Services.Description;
using System.Data.OleDb;

using Cymevio.Common;
using Cymevio.Common.Utility;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Project;
using Cymevio.Database.Provider.Data;

using Cymevio.Database.Shared.Win.Search;

using Cymevio.Dashboard.Core;
using Cymevio.Dashboard.Core.Base;
using Cymevio.Analytics.Framework;

using Cymevio.Analytics.Dashboard.Core.Data;

using Cymevio.Analytics.Dashboard.Core.Logic;
using Cymevio.Analytics.Dashboard.Core.Visualizer;




namespace Cymevio.Analytics.Dashboard.Core
{
    public partial class SearchComponent : BaseComponentControl, IDComponent
    {
        SQLQueryWorker sqlWorker;

        #region Constructor

        public SearchComponent()
        {
            // The worker is created and its two events are subscribed in the constructor, so each
            // handler is attached exactly once for the component's lifetime.
            sqlWorker = new SQLQueryWorker();
            this.InitializeComponent();

            this.sqlWorker.OnFinishedEvent += new BaseVisualiserWorker.FinishedEventHandler(sqlWorker_OnFinishedEvent);
            this.sqlWorker.OnWorkEvent += new BaseVisualiserWorker.WorkEventHandler(sqlWorker_OnWorkEvent);
        }

        void sqlWorker_OnWorkEvent(object source, int step, string msg)
        {
            // The worker's step is used directly as the progress value. Note that ShowInfo takes
            // the message first and the step second.
            ShowInfo(msg,step);
        }


        /// <summary>
        /// A result that is not a DataTable is shown as text instead: the exception's message if
        /// there is one, otherwise the result converted to a string. That path reports 100 and
        /// stops the progress too.
        /// </summary>
        void sqlWorker_OnFinishedEvent(object source, object result, Exception exp)
        {
            // "as" yields null both for a result of another type and for a null result, so either
            // case takes the text path below.
            DataTable data = result as DataTable;
            if (data == null)
            {
                ShowInfo(exp != null ? exp.Message : Convert.ToString(result), 100);
                this.StopProgress();
                return;
            }


            // For a table result, 90 and then 100 are reported one after the other, with no other
            // step run between them.
            ShowInfo("Start Rendering...", 90);

            ShowInfo("Finish Rendering...", 100);

            this.StopProgress();

        }

        #region Interface implementation

        

        /// <summary>
        /// Delegates entirely to the base class, so this component is initialised the same way as
        /// any base component.
        /// </summary>
        public override void InitControl(IDashboardService dbService, Cymevio.Framework.Services.IFrameworkServiceProvider ifsp, BaseDComponent item)
        {
            base.InitControl(dbService, ifsp, item);
        }

#endregion
        #endregion
    }
}
