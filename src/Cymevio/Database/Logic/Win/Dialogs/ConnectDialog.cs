/*
 * Lists the current project's connections in a one-selection list view and keeps that list in step
 * with the connection service. Add, Edit and Remove call the service and then rebuild the list
 * from it. Each list item carries its ConnectionData in Tag, and Selected reads it back for the
 * buttons and for Run. Run hands the chosen connection to the project service, or raises a
 * WarningException when nothing is chosen. The constructor leaves the list empty, so
 * PopulateConnections must be called before the dialog is shown.
 */
using System.ComponentModel;
using System.Windows.Forms;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Main;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Logic.Win.Dialogs
{
    /// <summary>
    /// The project's connections: Connect hands the chosen one to the project service; Add, Edit
    /// and Remove go through the connection service.
    /// </summary>
    internal class ConnectDialog : InputDialog
    {
        private readonly IConnectionService connectionService;
        private readonly IProjectService projectService;
        private readonly ListView lvConnections;

        public ConnectDialog(Form parent, IConnectionService connectionService, IProjectService projectService, IMessageService ims)
            : base("Connect", null, ims)
        {
            this.connectionService = connectionService;
            this.projectService = projectService;
            lvConnections = AddRow("lvConnections", "Connections:", new ListView(), 180);
            lvConnections.View = View.Details;
            lvConnections.FullRowSelect = true;
            lvConnections.MultiSelect = false;
            lvConnections.Columns.Add("Name", 150);
            lvConnections.Columns.Add("Kind", 80);
            lvConnections.Columns.Add("Database", 80);
            // A double-click goes through the accept button, so it takes the same path as OK,
            // including the check in Run.
            lvConnections.DoubleClick += delegate { AcceptButton.PerformClick(); };
            FlowLayoutPanel buttons = AddRow("pnlButtons", "", new FlowLayoutPanel(), 30);
            AddButton(buttons, "Add", delegate { connectionService.AddConnection(this); PopulateConnections(); });
            AddButton(buttons, "Edit", delegate
            {
                if (Selected != null)
                {
                    connectionService.EditConnection(this, Selected);
                    PopulateConnections();
                }
            });
            AddButton(buttons, "Remove", delegate
            {
                // Removal needs both a selection and a Yes to the question; otherwise nothing
                // changes and the list is not rebuilt.
                if (Selected != null && ims.ShowQuestionDialog("Remove the connection " + Selected.ConnectionName + "?") == DialogResult.Yes)
                {
                    connectionService.RemoveConnection(Selected);
                    PopulateConnections();
                }
            });
            AddButtons();
        }

        private static void AddButton(FlowLayoutPanel buttons, string text, System.EventHandler click)
        {
            Button button = new Button { Name = "btn" + text, Text = text };
            button.Click += click;
            buttons.Controls.Add(button);
        }

        /// <summary>
        /// At most one item can be selected because MultiSelect is off; null means none is
        /// selected.
        /// </summary>
        private ConnectionData Selected
        {
            get { return lvConnections.SelectedItems.Count == 0 ? null : (ConnectionData)lvConnections.SelectedItems[0].Tag; }
        }

        public void PopulateConnections()
        {
            // The list is cleared first, so each call rebuilds it from the service and nothing
            // appears twice after Add, Edit or Remove.
            lvConnections.Items.Clear();
            foreach (ConnectionData connection in connectionService.ProjectCurrent.ConnectionContainer.Connections)
            {
                ListViewItem item = new ListViewItem(new[] { connection.ConnectionName, connection.ProviderType.ToString(), connection.DefaultDatabase });
                item.Tag = connection;
                lvConnections.Items.Add(item);
            }
        }

        protected override void Run()
        {
            if (Selected == null)
                throw new WarningException("Choose a connection.");
            projectService.Connect(Selected);
        }
    }
}
