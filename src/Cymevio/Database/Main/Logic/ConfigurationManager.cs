/*
 * Defines an empty class whose simple name matches System.Configuration.ConfigurationManager, so a
 * file importing both namespaces must qualify the name to avoid an ambiguous reference.
 */
using System.Windows.Forms;
using Cymevio.Analytics.Chart.Core;
using Cymevio.Analytics.Framework;
using Cymevio.BI.Data.Chart;
using Cymevio.BI.Data.Dashboard;
using Cymevio.BI.Data.Report;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Data.Workflow;
using Cymevio.Business.Logic.Project;
using Cymevio.Common.IO;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Logic.Import;
using Cymevio.Analytics.Dashboard.Controls.Dialogs;
using Cymevio.Analytics.Dashboard.Gui.Win;
using Cymevio.BI.Logic.Report;
using Cymevio.Database.Provider;
using Cymevio.Analytics.Chart;
using Cymevio.Business.Logic.Base;
using Cymevio.Workflow.Core;
using Cymevio.Workflow.Logic;
using Cymevio.Framework.Services;
using Cymevio.Workflow.Designer;

namespace Cymevio.Database.Main.Logic
{
    /// <summary>
    /// Placeholder with no members; the using directives only keep those assembly references in
    /// scope.
    /// </summary>
    public class ConfigurationManager
    {
        /// <summary>
        /// Does nothing; the class keeps no state, so every instance is interchangeable and
        /// creating one has no side effects.
        /// </summary>
        public ConfigurationManager()
        {
        }
    }
}
