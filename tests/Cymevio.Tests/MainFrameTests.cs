/*
 * Runs the main window end to end as the program does, through Start and Stop, with settings
 * written to the test folder. Tests arm Dialogs watchers before the action that shows a window,
 * because a modal dialog blocks the calling code until the watcher's timer handles it. Until and
 * Pump process messages while background work finishes. Most tests connect through the explorer to
 * the MariaDB shop database and open one of the manager panels. They then make, run, rename, edit
 * and delete its items, checking both the panel's list and the project's collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using App;
using Cymevio.Database.Main;
using Cymevio.Database.Main.Logic;
using Xunit;

namespace Cymevio.Tests
{
    public class MainFrameTests : TempFolder
    {
        /// <summary>
        /// Holds the settings manager that Start reads, so Stop saves those same settings at close.
        /// </summary>
        private ConfigManager config;

        /// <summary>
        /// xUnit builds a new instance for each test, so each test reads and saves its settings in
        /// its own temporary folder.
        /// </summary>
        public MainFrameTests()
        {
            // Mono takes the user's application-data folder, where the settings live, from here.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
        }

        private static Control Field(Control parent, string name)
        {
            // Searches the whole control tree depth first and takes the first match. The OnShown
            // field lookup differs: it looks only at the form's direct children and needs exactly
            // one match.
            return Dialogs.All(parent).First(control => control.Name == name);
        }

        private static void Pump()
        {
            // Forty DoEvents passes handle queued messages without waiting, letting a window that
            // was shown or closed finish its work before the test goes on.
            for (int i = 0; i < 40; i++)
                Application.DoEvents();
        }

        /// <summary>
        /// What Program.Main does after the licence gate: the splash screen, the licence
        /// information, the settings and the main window, shown with the project given; the trial
        /// window it shows at the start is closed.
        /// </summary>
        private MainFrame Start(string projectFile)
        {
            Program.ShowSplashScreen();
            LicenseManager.ReadLicenseInformation();
            config = new ConfigManager();
            config.ReadSetting();
            Program.appSettings = config.AppSettings;
            // appSettings is assigned before the frame is built, and LastUpdateCheck is set to
            // now, so the last check counts as just made.
            Program.appSettings.GeneralSettings.LastUpdateCheck = DateTime.Now;
            MainFrame frame = new MainFrame();
            // Sets Program's private static mainFrame field by reflection, so code that reaches
            // the frame through Program finds this one.
            typeof(Program).GetField("mainFrame", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, frame);
            // An empty path leaves the project choice to the Open Project dialog, as the first
            // test shows.
            frame.ProjectFilePath = projectFile;
            // The trial watcher is armed before Show, since the trial window appears while the
            // frame starts.
            Dialogs.WhenShown("Trial", form => form.Close());
            frame.Show();
            Pump();
            return frame;
        }

        /// <summary>
        /// Closes the main window and saves the settings, as Program.Main does at the end.
        /// </summary>
        private void Stop(MainFrame frame)
        {
            // Pumping after Close lets the frame's closing handlers run before the settings are
            // saved to the test folder.
            frame.Close();
            Pump();
            config.SaveSetting();
        }

        [Fact]
        public void ANewProjectIsSavedAndOpenedAgainFromTheRecentProjects()
        {
            string file = Path.Combine(Dir, "Sales.bilayer");
            // Both watchers are armed before Start. Ticking chkNew and pressing OK in Open Project
            // leads to New Project, which OnShown fills with Sales in the test folder and accepts.
            Dialogs.WhenShown("Open Project", form =>
            {
                ((CheckBox)Field(form, "chkNew")).Checked = true;
                ((Button)Field(form, "btnOk")).PerformClick();
            });
            Dialogs.OnShown("New Project", field =>
            {
                field("txtName").Text = "Sales";
                field("txtFolder").Text = Dir;
            });
            MainFrame frame = Start("");
            Assert.Equal("Sales", frame.ProjectCurrent.ProjectName);
            // Saving before Stop writes the project file, so the next start can offer it among the
            // recent projects.
            Dialogs.ClickItem(frame, "Save Project");
            Stop(frame);
            // An editor file remembered at close and deleted since is left out at the next start.
            ConfigManager remembered = new ConfigManager();
            remembered.ReadSetting();
            remembered.AppSettings.LastUsedFiles.Add(Path.Combine(Dir, "Gone.sql"));
            remembered.SaveSetting();

            string[] offered = null;
            Dialogs.WhenShown("Open Project", form =>
            {
                // The second Open Project lists the recent projects; Sales.bilayer is the only one
                // offered, and choosing it reopens the saved project.
                ListBox projects = (ListBox)Field(form, "lbProjects");
                offered = projects.Items.Cast<string>().ToArray();
                projects.SelectedItem = file;
                ((Button)Field(form, "btnOk")).PerformClick();
            });
            MainFrame again = Start("");
            try
            {
                Assert.Equal(new[] { file }, offered);
                Assert.Equal("Sales", again.ProjectCurrent.ProjectName);
            }
            finally
            {
                Stop(again);
            }
        }

        /// <summary>
        /// A new project file, with the password the main window opens projects with.
        /// </summary>
        private string Project()
        {
            string file = Path.Combine(Dir, "Shop.bilayer");
            new Cymevio.Business.Logic.Project.BIProjectManager("PROJECT_PASSWORD_PLACEHOLDER").NewProject(file);
            return file;
        }

        /// <summary>
        /// Pumps events until the condition holds (a connection is made in the background).
        /// </summary>
        private static void Until(Func<bool> condition)
        {
            // Polls for up to 20 seconds, handling messages and sleeping 20 ms between checks; the
            // final assert fails the test if the condition never held.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static Cymevio.Database.Main.Controls.CustomTreeNode Child(System.Windows.Forms.TreeNode parent, string text)
        {
            // Takes the one CustomTreeNode child with that text; Single throws when there is none
            // or more than one.
            return parent.Nodes.Cast<System.Windows.Forms.TreeNode>().OfType<Cymevio.Database.Main.Controls.CustomTreeNode>().Single(node => node.Text == text);
        }

        /// <summary>
        /// Connects through the explorer: a new connection added in the connect dialog, then chosen.
        /// </summary>
        private static void Connect(MainFrame frame, Cymevio.Database.Provider.ProviderType kind, string server, int port, string user, string password, string database)
        {
            // The Connection watcher is armed only once Connect is up, because btnAdd opens
            // Connection modally and blocks until OnShown fills and accepts it. The new connection
            // is then the first list item, which is selected and confirmed.
            Dialogs.WhenShown("Connect", form =>
            {
                Dialogs.OnShown("Connection", field =>
                {
                    field("txtName").Text = "Shop";
                    ((ComboBox)field("cbKind")).SelectedItem = kind;
                    field("txtServer").Text = server;
                    field("txtPort").Text = port.ToString();
                    field("txtUser").Text = user;
                    field("txtPassword").Text = password;
                    field("txtDatabase").Text = database;
                });
                ((Button)Field(form, "btnAdd")).PerformClick();
                ((ListView)Field(form, "lvConnections")).Items[0].Selected = true;
                ((Button)Field(form, "btnOk")).PerformClick();
            });
            Dialogs.ClickItem(frame, "Connect");
            // The connection is made in the background, so the test waits until Program holds a
            // provider and a connected connection.
            Until(() => Program.Provider != null && Program.CurrentConnection != null && Program.CurrentConnection.IsConnected);
        }

        /// <summary>
        /// The main window over a new project, connected through the explorer to the shop database,
        /// or with the database given as the connection's default.
        /// </summary>
        private MainFrame Connected(string database = null)
        {
            // The empty using block runs Databases.Shop for its effect on the MariaDB shop data
            // the tests read, then disposes its provider at once; the frame makes its own
            // connection.
            using (Databases.Shop(Cymevio.Database.Provider.ProviderType.MariaDB, Dir))
            {
            }
            MainFrame frame = Start(Project());
            MySqlConnector.MySqlConnectionStringBuilder server = new MySqlConnector.MySqlConnectionStringBuilder(Databases.MariaDb);
            // Server, port, user and password come from the connection string. A null database
            // keeps the string's database, while an empty one leaves the connection without a
            // default.
            Connect(frame, Cymevio.Database.Provider.ProviderType.MariaDB, server.Server, (int)server.Port, server.UserID, server.Password, database ?? server.Database);
            return frame;
        }

        [Fact]
        public void AMongoConnectionListsItsCollectionsOpensTheirDocumentsAndSearches()
        {
            MongoDB.Driver.MongoUrl url = new MongoDB.Driver.MongoUrl(Databases.MongoDb);
            MongoDB.Driver.IMongoDatabase database = new MongoDB.Driver.MongoClient(url).GetDatabase(url.DatabaseName);
            // The collection is dropped and refilled with one document holding a nested object and
            // an array, and it is dropped again in finally.
            database.DropCollection("people");
            database.GetCollection<MongoDB.Bson.BsonDocument>("people").InsertOne(MongoDB.Bson.BsonDocument.Parse("{ name: 'Ada', address: { city: 'Ankara' }, tags: ['a', 'b'] }"));
            MainFrame frame = Start(Project());
            try
            {
                Connect(frame, Cymevio.Database.Provider.ProviderType.Mongo, url.Server.Host, url.Server.Port, "", "", url.DatabaseName);
                Dialogs.ClickItem(frame, "Database Objects");
                ListView list = (ListView)Field(Dialogs.All(frame).OfType<Cymevio.Database.Main.Controls.ObjectManagerControl>().Single(), "lvObjects");
                list.Items.Cast<ListViewItem>().Single(item => item.Text == "people").Selected = true;
                Dialogs.ClickItem(frame, "Open data");
                TreeView tree = (TreeView)Field(Dialogs.All(frame).OfType<Cymevio.Database.Shared.Win.DataView.TreeAdvancedDataView>().Single(), "tree");
                TreeNode document = tree.Nodes.Cast<TreeNode>().Single();
                // The document node's first child is skipped, so name, address and tags sit at
                // indexes 1 to 3. The nested city and the array items [0] and [1] appear as
                // children of address and tags.
                Assert.Equal(new[] { "name: Ada", "address", "tags" }, document.Nodes.Cast<TreeNode>().Skip(1).Select(node => node.Text));
                Assert.Equal("city: Ankara", document.Nodes[2].Nodes[0].Text);
                Assert.Equal(new[] { "[0]: a", "[1]: b" }, document.Nodes[3].Nodes.Cast<TreeNode>().Select(node => node.Text));

                Dialogs.ClickItem(frame, "Search Engine");
                Assert.Single(Dialogs.All(frame).OfType<Cymevio.Database.Main.Controls.MainMongoSearchControl>());
            }
            finally
            {
                Stop(frame);
                database.DropCollection("people");
            }
        }

        [Fact]
        public void TheExplorerConnectsListsDatabasesAndColumnsChangesDatabaseAndDisconnects()
        {
            MainFrame frame = Connected();
            try
            {
                Cymevio.Database.Main.Controls.ServerControl explorer = Dialogs.All(frame).OfType<Cymevio.Database.Main.Controls.ServerControl>().Single();
                DevComponents.AdvTree.AdvTree tree = Dialogs.All(explorer).OfType<DevComponents.AdvTree.AdvTree>().Single();
                // The AdvTree is read as a TreeView, so its first node is the server and that
                // node's children are the databases.
                System.Windows.Forms.TreeNode host = ((System.Windows.Forms.TreeView)tree).Nodes[0];
                Assert.Contains("cymevio_test", host.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => node.Text));
                System.Windows.Forms.TreeNode customers = Child(Child(Child(host, "cymevio_test"), "Tables"), "customers");
                // The first child of a table node holds its columns. Expanding it loads them, and
                // each text starts with the column name before a space.
                System.Windows.Forms.TreeNode columns = customers.Nodes.Cast<System.Windows.Forms.TreeNode>().First();
                columns.Expand();
                Assert.Equal(new[] { "id", "name" }, columns.Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => node.Text.Split(' ')[0]));

                tree.SelectedNode = Child(host, "mysql");
                // Calls the protected OnDoubleClick by reflection. This acts as a double-click on
                // the selected mysql node and switches the provider's current database.
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tree, new object[] { EventArgs.Empty });
                Assert.Equal("mysql", Program.Provider.CurrentDatabaseName);
                Assert.Contains("db", Child(Child(host, "mysql"), "Tables").Nodes.Cast<System.Windows.Forms.TreeNode>().Select(node => node.Text));

                Dialogs.ClickItem(frame, "Disconnect");
                Assert.Null(Program.Provider);
            }
            finally
            {
                Stop(frame);
            }
        }

        [Fact]
        public void WithoutADefaultDatabaseTheExplorerAndTheProviderUseTheFirstOne()
        {
            MainFrame frame = Connected("");
            try
            {
                DevComponents.AdvTree.AdvTree tree = Dialogs.All(frame).OfType<DevComponents.AdvTree.AdvTree>().Single();
                // With no default, the first database node under the server names the provider's
                // current database and has its tables loaded.
                System.Windows.Forms.TreeNode first = ((System.Windows.Forms.TreeView)tree).Nodes[0].Nodes[0];
                Assert.Equal(first.Text, Program.Provider.CurrentDatabaseName);
                Assert.NotEmpty(Child(first, "Tables").Nodes);
            }
            finally
            {
                Stop(frame);
            }
        }

        private static string[] Names(DataGridView grid)
        {
            // Skips the grid's placeholder row for new entries and reads the name cell of every
            // other row.
            return grid.Rows.Cast<DataGridViewRow>().Where(row => !row.IsNewRow).Select(row => row.Cells["name"].Value.ToString()).ToArray();
        }

        [Fact]
        public void TheSqlEditorRunsSqlAndTheObjectManagerOpensATablesData()
        {
            MainFrame frame = Connected();
            try
            {
                Dialogs.ClickItem(frame, "SQL Editör");
                Cymevio.Database.Main.Visualizer.SqlQueryControl editor = Dialogs.All(frame).OfType<Cymevio.Database.Main.Visualizer.SqlQueryControl>().Single();
                Field(editor, "txtQuery").Text = "SELECT name FROM customers WHERE id < 3 ORDER BY id";
                // The query filters id below 3, so the result grid holds Ada and Bob.
                Dialogs.ClickItem(editor, "Run (F5)");
                Assert.Equal(new[] { "Ada", "Bob" }, Names(Dialogs.All(editor.Results[0]).OfType<DataGridView>().Single()));

                Dialogs.ClickItem(frame, "Database Objects");
                Cymevio.Database.Main.Controls.ObjectManagerControl objects = Dialogs.All(frame).OfType<Cymevio.Database.Main.Controls.ObjectManagerControl>().Single();
                ListView list = (ListView)Field(objects, "lvObjects");
                list.Items.Cast<ListViewItem>().Single(item => item.Text == "customers").Selected = true;
                Dialogs.ClickItem(objects, "Open data");
                Cymevio.Database.Shared.Win.DataView.DefaultDataView view = Dialogs.All(frame).OfType<Cymevio.Database.Shared.Win.DataView.DefaultDataView>().Single();
                Assert.Equal(new[] { "Ada", "Bob", "Cem", "Dora", "Eli" }, Names(Dialogs.All(view).OfType<DataGridView>().First()));

                // After disconnecting, running the editor's query again shows the no-connection
                // message in place of a grid.
                Dialogs.ClickItem(frame, "Disconnect");
                Dialogs.ClickItem(editor, "Run (F5)");
                Assert.Equal("There is no connection to run the query on.", editor.Results[0].Controls[0].Text.Trim());
            }
            finally
            {
                Stop(frame);
            }
        }

        [Fact]
        public void TheQueriesPanelMakesRunsRenamesAndDeletesAQuery()
        {
            ListView list;
            Cymevio.Database.Main.Controls.QueryManagerControl panel = Panel<Cymevio.Database.Main.Controls.QueryManagerControl>("Queries", out list);
            MainFrame frame = (MainFrame)panel.FindForm();
            try
            {
                // New SQL query opens the dialog that OnShown fills; the item appears in the list
                // only once the panel refreshes, so the test waits for it.
                Dialogs.OnShown("New Query", field =>
                {
                    field("txtName").Text = "Two";
                    field("txtDefinition").Text = "SELECT name FROM customers WHERE id < 3 ORDER BY id";
                });
                Dialogs.ClickItem(panel, "New SQL query");
                Until(() => list.Items.Count == 1);
                list.Items[0].Selected = true;
                Dialogs.ClickItem(panel, "Run");
                Cymevio.Database.Shared.Win.DataView.DefaultDataView view = Dialogs.All(frame).OfType<Cymevio.Database.Shared.Win.DataView.DefaultDataView>().Single();
                Assert.Equal(new[] { "Ada", "Bob" }, Names(Dialogs.All(view).OfType<DataGridView>().First()));

                Dialogs.OnShown("Rename", field => field("txtName").Text = "Beds");
                Dialogs.ClickItem(panel, "Rename");
                // Rename keeps the .sqlquery extension: the name Beds becomes Beds.sqlquery in
                // both the list and the project.
                Until(() => list.Items[0].Text == "Beds.sqlquery");
                Assert.Equal("Beds.sqlquery", ((Cymevio.Business.Data.Base.BaseAnaItem)frame.ProjectCurrent.Queries.Cast<object>().Single()).Name);
                // The watcher presses OK itself, and OnShown presses it once more. The selected
                // query is written to the test folder under its item name.
                Dialogs.OnShown("Export Files", field =>
                {
                    field("txtFolder").Text = Dir;
                    ((Button)field("btnOk")).PerformClick();
                });
                Dialogs.ClickItem(panel, "Export Selected File(s)...");
                Assert.True(File.Exists(Path.Combine(Dir, "Beds.sqlquery")));

                Delete(panel, "Delete", list);
                Assert.Empty(frame.ProjectCurrent.Queries);
            }
            finally
            {
                Stop(frame);
            }
        }

        /// <summary>
        /// The main window connected to the shop database, with the manager panel of that toolbar
        /// button open; gives the panel and its list.
        /// </summary>
        private T Panel<T>(string button, out ListView list) where T : Control
        {
            MainFrame frame = Connected();
            Dialogs.ClickItem(frame, button);
            T panel = Dialogs.All(frame).OfType<T>().Single();
            list = Dialogs.All(panel).OfType<ListView>().Single();
            return panel;
        }

        /// <summary>
        /// Deletes the list's items with the panel's delete button, answering its question Yes.
        /// </summary>
        private static void Delete(Control panel, string button, ListView list)
        {
            // Selects every item, so one click deletes them all. The confirmation is found as a
            // modal form with the main window's title and answered Yes by setting its
            // DialogResult, which closes it.
            foreach (ListViewItem item in list.Items)
                item.Selected = true;
            MainFrame frame = (MainFrame)panel.FindForm();
            Dialogs.WhenShown(form => form.Modal && form.Text == frame.Text, form => form.DialogResult = DialogResult.Yes);
            Dialogs.ClickItem(panel, button);
            Until(() => list.Items.Count == 0);
        }

        /// <summary>
        /// Adds the file to the panel's list with its Add Existing menu item, through the Open
        /// dialog.
        /// </summary>
        private static void AddExisting(Control panel, string item, string file)
        {
            Dialogs.WhenShown("Open", form =>
            {
                // The path goes into the Open dialog's editable combo box, and its Open button,
                // matched without the mnemonic ampersand, confirms it.
                Dialogs.All(form).OfType<ComboBox>().First(box => box.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
                Dialogs.All(form).OfType<Button>().First(button => button.Text.Replace("&", "") == "Open").PerformClick();
            });
            Dialogs.ClickItem(panel, item);
        }

        /// <summary>
        /// Selects only the list's item at that index, as a click does, and gives the panel's
        /// preview picture.
        /// </summary>
        private static System.Drawing.Image Preview(Control panel, ListView list, int index)
        {
            // Clearing first leaves only the given item selected, as a click would, so the panel
            // shows that item's preview.
            list.SelectedItems.Clear();
            list.Items[index].Selected = true;
            return ((PictureBox)Field(panel, "reportPreview")).Image;
        }

        /// <summary>
        /// Adds a copy of the first item's file under the name given with the Add Existing menu
        /// item, edits it with the edit button in the designer that designed answers, and gives its
        /// preview picture when it is selected again.
        /// </summary>
        private System.Drawing.Image EditedImport(Control panel, ListView list, string name, string addItem, string edit, Action designed)
        {
            string file = Path.Combine(Dir, name);
            // The copy comes from the first item's file, read through its Tag's FullPath, so the
            // added item has real content.
            File.Copy(((Cymevio.Business.Data.Base.BaseAnaItem)list.Items[0].Tag).FullPath, file);
            AddExisting(panel, addItem, file);
            Until(() => list.Items.Count == 2);
            Preview(panel, list, 1);
            // designed re-arms the designer watcher before the edit button opens the designer.
            // Selecting item 0 and then item 1 again makes the panel reload the edited item's
            // preview.
            designed();
            Dialogs.ClickItem(panel, edit);
            Preview(panel, list, 0);
            return Preview(panel, list, 1);
        }

        /// <summary>
        /// The query "Big.sqlquery" (orders over 100) kept in the project as the Queries panel keeps it.
        /// </summary>
        private void AddQuery(MainFrame frame)
        {
            Cymevio.Business.Data.Query.NQueryData query = new Cymevio.Business.Data.Query.NQueryData { Name = "Big.sqlquery", QueryType = Cymevio.Business.Data.Query.NQueryType.SQL, Definition = "SELECT id, amount FROM orders WHERE amount > 100" };
            // The definition is saved to q.qrydef and registered as a Queries project file, and an
            // NQueryItem of the same name is added, so dashboards and workflows can find
            // Big.sqlquery. Of the orders 50, 500 and 700, it returns the last two.
            query.Save(Path.Combine(Dir, "q.qrydef"));
            frame.AddProjectFile("Queries", query.Name, Path.Combine(Dir, "q.qrydef"));
            frame.ProjectCurrent.Queries.Add(new Cymevio.Business.Data.Query.NQueryItem { Name = query.Name });
        }

        [Fact]
        public void TheChartsPanelMakesViewsAndDeletesAChart()
        {
            ListView list;
            Cymevio.Database.Main.Controls.ChartManagerControl panel = Panel<Cymevio.Database.Main.Controls.ChartManagerControl>("Charts", out list);
            MainFrame frame = (MainFrame)panel.FindForm();
            try
            {
                Dialogs.OnShown("New Chart", field =>
                {
                    field("txtName").Text = "Amounts";
                    ((ComboBox)field("cbSource")).SelectedItem = "orders";
                });
                // The designer watcher adds a series over amount, saves and closes, so the new
                // chart is stored before the panel lists it.
                Dialogs.WhenShown("Chart Designer", form =>
                {
                    ((Button)Field(form, "btnAddSerie")).PerformClick();
                    ((ComboBox)Field(form, "cbValues")).SelectedItem = "amount";
                    Dialogs.ClickItem(form, "Save");
                    form.Close();
                });
                Dialogs.ClickItem(panel, "New");
                Until(() => list.Items.Count == 1);
                Assert.Equal("Amounts.Chart", ((Cymevio.Business.Data.Base.BaseAnaItem)frame.ProjectCurrent.Charts.Cast<object>().Single()).Name);

                int points = 0;
                Dialogs.WhenShown("Chart Viewer", form =>
                {
                    points = Dialogs.All(form).OfType<Cymevio.Charting.Win.MSChartControl>().Single().Chart.Series[0].Points.Count;
                    form.Close();
                });
                list.Items[0].Selected = true;
                Dialogs.ClickItem(panel, "View");
                // The chart has one point for each of the three orders.
                Assert.Equal(3, points);

                Delete(panel, "Delete", list);
                Assert.Empty(frame.ProjectCurrent.Charts);
            }
            finally
            {
                Stop(frame);
            }
        }

        [Fact]
        public void TheReportsPanelMakesViewsAndDeletesAReport()
        {
            ListView list;
            Cymevio.Database.Main.Controls.ReportManagerControl panel = Panel<Cymevio.Database.Main.Controls.ReportManagerControl>("Reports", out list);
            MainFrame frame = (MainFrame)panel.FindForm();
            try
            {
                Dialogs.OnShown("New Report", field =>
                {
                    field("txtName").Text = "Customers";
                    CheckedListBox sources = (CheckedListBox)field("clbSources");
                    sources.SetItemChecked(sources.Items.IndexOf("customers"), true);
                });
                // Matched by Contains because the designer's title holds more than these words.
                // The watcher is armed once here and again by EditedImport before each edit.
                Action designed = () => Dialogs.WhenShown(form => form.Text.Contains("Report Designer"), form =>
                {
                    Dialogs.ClickItem(form, "Save");
                    form.Close();
                });
                designed();
                Dialogs.ClickItem(panel, "New Report");
                Until(() => list.Items.Count == 1);

                string rendered = null;
                Dialogs.WhenShown(form => form.Text.Contains("Report Viewer"), form =>
                {
                    rendered = ReportTests.Rendered(form);
                    form.Close();
                });
                list.Items[0].Selected = true;
                Dialogs.ClickItem(panel, "View");
                // Dora is a customers row, so her name in the rendered text shows the report read
                // the ticked customers source.
                Assert.Contains("Dora", rendered);

                // An added report file shows its preview once it has been edited, as a new one does.
                Assert.NotNull(EditedImport(panel, list, "Imported.rep", "Add Existing Report", "Edit Report", designed));

                Delete(panel, "Delete Report", list);
                Assert.Empty(frame.ProjectCurrent.Reports);
            }
            finally
            {
                Stop(frame);
            }
        }

        [Fact]
        public void TheDashboardsPanelMakesViewsAndDeletesADashboard()
        {
            ListView list;
            Cymevio.Database.Main.Controls.DashboardManagerControl panel = Panel<Cymevio.Database.Main.Controls.DashboardManagerControl>("Dashboards", out list);
            MainFrame frame = (MainFrame)panel.FindForm();
            try
            {
                AddQuery(frame);
                Dialogs.OnShown("New Dashboard", field => field("txtName").Text = "Sales");
                Action designed = () => Dialogs.WhenShown("Dashboard Designer", form =>
                {
                    Dialogs.ClickItem(form, "Add Query");
                    Dialogs.ClickItem(form, "Save");
                    form.Close();
                });
                designed();
                Dialogs.ClickItem(panel, "New");
                Until(() => list.Items.Count == 1);

                list.Items[0].Selected = true;
                Dialogs.ClickItem(panel, "View Dashboard");
                // The dashboard viewer opens without blocking, so it is taken from the open forms,
                // pumped and closed in finally. Its grid shows the two rows of Big.sqlquery.
                Cymevio.Analytics.Dashboard.Controls.Dialogs.BrowserFrame viewer = Application.OpenForms.OfType<Cymevio.Analytics.Dashboard.Controls.Dialogs.BrowserFrame>().Single();
                try
                {
                    Pump();
                    Assert.Equal(2, Dialogs.All(viewer).OfType<DataGridView>().Single().Rows.Count);
                }
                finally
                {
                    viewer.Close();
                }

                Assert.NotNull(EditedImport(panel, list, "Imported.ndb", "Add Existing Item...", "Edit", designed));

                Delete(panel, "Delete", list);
                Assert.Empty(frame.ProjectCurrent.Dashboards);
            }
            finally
            {
                Stop(frame);
            }
        }

        [Fact]
        public void TheWorkflowsPanelAddsRunsAndDeletesAWorkflow()
        {
            ListView list;
            Cymevio.Database.Main.Controls.WorkflowManagerControl panel = Panel<Cymevio.Database.Main.Controls.WorkflowManagerControl>("Workflows", out list);
            MainFrame frame = (MainFrame)panel.FindForm();
            try
            {
                AddQuery(frame);
                // The workflow's SqlQuery activity names Big.sqlquery and the Id of the connection
                // made by Panel; its completion is then looked for in the main window's log.
                string file = FileWith("Big.nwf", WorkflowTests.Flow("<cw:SqlQuery QueryName=\"Big.sqlquery\" ConnectionId=\"" + Program.CurrentConnection.Id + "\" OutResult=\"[result]\" />"));
                AddExisting(panel, "Add Existing Workflow...", file);
                Until(() => list.Items.Count == 1);

                list.Items[0].Selected = true;
                Dialogs.ClickItem(panel, "Preview Workflow");
                ListBox log = (ListBox)Field(frame, "lbLog");
                Until(() => log.Items.Cast<object>().Any(entry => entry.ToString().Contains("SqlQueryActivity completed.")));

                Delete(panel, "Delete Workflow", list);
                Assert.Empty(frame.ProjectCurrent.Workflows);
            }
            finally
            {
                Stop(frame);
            }
        }

        /// <summary>
        /// Sets the paging count in the Options dialog and closes it with OK or Cancel; the count
        /// the dialog showed is returned.
        /// </summary>
        private static int Options(MainFrame frame, int paging, bool ok)
        {
            int shown = -1;
            Dialogs.WhenShown("Options", form =>
            {
                // The value the dialog shows is recorded before the new one is set; pressing
                // AcceptButton or CancelButton decides whether the new count is kept.
                DevComponents.Editors.IntegerInput input = (DevComponents.Editors.IntegerInput)Field(form, "tbPagingCount");
                shown = input.Value;
                input.Value = paging;
                ((Button)(ok ? form.AcceptButton : form.CancelButton)).PerformClick();
            });
            Dialogs.ClickItem(frame, "Options...");
            return shown;
        }

        [Fact]
        public void OptionsChangeThePagingCountOnlyWithOkAndItIsSavedAtClose()
        {
            MainFrame frame = Start(Project());
            int before = Program.appSettings.GeneralSettings.SqlPagingCount;
            // Cancel returns the value shown, the current count, and leaves it unchanged. OK with
            // 250 changes it, and Stop saves it, so a fresh ConfigManager reads 250 back from the
            // test folder.
            Assert.Equal(before, Options(frame, before + 7, false));
            Assert.Equal(before, Program.appSettings.GeneralSettings.SqlPagingCount);
            Options(frame, 250, true);
            Assert.Equal(250, Program.appSettings.GeneralSettings.SqlPagingCount);
            Stop(frame);

            ConfigManager saved = new ConfigManager();
            saved.ReadSetting();
            Assert.Equal(250, saved.AppSettings.GeneralSettings.SqlPagingCount);
        }
    }
}
