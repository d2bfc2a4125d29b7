/*
 * A dialog listing the project's dashboards. InitItems must fill the list before the dialog is
 * shown. When the dialog is confirmed, Run copies the chosen dashboard's name and full path into
 * DBName and DBoardFullPath, where the caller reads them.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cymevio.BI.Data.Dashboard;
using Cymevio.Business.Data.Project;
using Cymevio.Database.Main.Dialogs;

namespace Cymevio.Analytics.Dashboard.Controls.Dialogs
{
    /// <summary>
    /// Picks one of the project's dashboards.
    /// </summary>
    internal class DashboardBrowseForm : InputDialog
    {
        private readonly ListBox lbDashboards;

        public DashboardBrowseForm()
            : base("Open Dashboard", null, null)
        {
            lbDashboards = AddRow("lbDashboards", "Dashboards:", new ListBox(), 150);
            AddButtons();
        }

        public string DBName { get; private set; }

        public string DBoardFullPath { get; private set; }

        public void InitItems(NProjectDefinition project)
        {
            // The items are the dashboard objects themselves, shown through their Name property,
            // so Run can read SelectedItem back as an NDashboardItem; anything else gives null
            // there.
            lbDashboards.Items.AddRange(project.Dashboards.Cast<object>().ToArray());
            lbDashboards.DisplayMember = "Name";
        }

        protected override void Run()
        {
            NDashboardItem item = lbDashboards.SelectedItem as NDashboardItem;
            // With nothing selected, Run throws a WarningException and both properties keep their
            // earlier values.
            if (item == null)
                throw new WarningException("Choose a dashboard.");
            DBName = item.Name;
            DBoardFullPath = item.FullPath;
        }
    }
}
