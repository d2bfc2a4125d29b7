/*
 * Exposes the application's product name through IApplicationService, reading it from Windows
 * Forms instead of storing it, while keeping one project manager for the object's lifetime.
 */
using System.Windows.Forms;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Framework;
using Cymevio.BI.Data.Chart;
using Cymevio.BI.Data.Dashboard;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Data.Workflow;
using Cymevio.Business.Logic.Project;
using Cymevio.Analytics.Dashboard.Controls.Dialogs;
using Cymevio.Analytics.Dashboard.Gui.Win;
using Cymevio.BI.Logic.Report;
using Cymevio.Database.Provider;
using Cymevio.Analytics.Chart;
using Cymevio.Business.Logic.Base;
using Cymevio.Framework.Services;
using Cymevio.Framework.Data;

namespace Cymevio.Business.Logic
{
    /// <summary>
    /// Application service entry point. It holds a BIProjectManager built with an empty string.
    /// </summary>
    public class BIApplicationManager : IApplicationService
    {          
        #region Variable Declarations       

        /// <summary>
        /// Field initializers run before the constructor body, so this instance exists as soon as a
        /// BIApplicationManager is created.
        /// </summary>
        private BIProjectManager biprojManager = new BIProjectManager(string.Empty);  

        #endregion

        #region Constructor

        public BIApplicationManager()
        {
        }

        #endregion

        public string ProductName
        {
            // Read on each call, so no value is cached in this class.
            get { return Application.ProductName; }
        }
    }
}
