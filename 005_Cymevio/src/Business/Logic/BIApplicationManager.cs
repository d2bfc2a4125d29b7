using System.Windows.Forms;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Data;
using Cymevio.Analytics.Framework;
using Cymevio.BI.Data.Chart;
using Cymevio.BI.Data.Dashboard;
using Cymevio.BI.Data.Olap;
using Cymevio.BI.Data.Pivot;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Data.Workflow;
using Cymevio.Business.Logic.Project;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Logic.Import;
using Cymevio.Analytics.Dashboard.Controls.Dialogs;
using Cymevio.Analytics.Dashboard.Gui.Win;
using Cymevio.BI.Logic.Report;
using Cymevio.Analytics.Reporting;
using Cymevio.Database.Logic.Analyze;
using Cymevio.Database.Provider;
using Cymevio.Analytics.Chart;
using Cymevio.Analytics.Pivot.Controls.Dialogs;
using Cymevio.Analytics.Pivot.Gui.Win;
using Cymevio.Chart.Core;
using Cymevio.Chart.Win;
using Cymevio.BI.Logic.Olap;
using Cymevio.Analytics.Olap.Controls.Dialogs;
using Cymevio.Analytics.Olap.Gui.Win;
using Cymevio.Workflow.Core;
using Cymevio.Analytics.Query.Gui.Win;
using Cymevio.Business.Logic.Base;
using Cymevio.Framework.Services;
using BIViewer;
using Cymevio.Framework.Data;

namespace Cymevio.Business.Logic
{
    /// <summary>
    /// Application service entry point. It holds a BIProjectManager built with an empty string and
    /// has no members of its own.
    /// </summary>
    public class BIApplicationManager : IApplicationService
    {          
        #region Variable Declarations       

        private BIProjectManager biprojManager = new BIProjectManager(string.Empty);  

        #endregion

        #region Constructor

        public BIApplicationManager()
        {
        }

        #endregion
    }
}
