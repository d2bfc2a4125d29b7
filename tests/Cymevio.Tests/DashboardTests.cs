/*
 * Builds a project over the shop database, designs a dashboard holding one chart and one query,
 * and checks it on disk, in the viewer, on the browser start page and through a search component.
 * Project creates and opens the project file, archives a column chart of orders and an SQL query
 * into it, and returns a MainWindow over them. Designed then drives the Dashboard Designer through
 * a Dialogs callback and archives the result. The project manager is read from the window's
 * private field by reflection, and Pump runs queued window messages before controls are inspected.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Cymevio.Analytics.Chart.Controls;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Analytics.Dashboard.Controls.Dialogs;
using Cymevio.Analytics.Dashboard.Core.Data;
using Cymevio.Analytics.Dashboard.Core.Visualizer;
using Cymevio.Analytics.Dashboard.Gui.Win;
using Cymevio.App.Browser.Win;
using Cymevio.BI.Data.Chart;
using Cymevio.BI.Data.Dashboard;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Logic.Project;
using Cymevio.Charting.Core.Data;
using Cymevio.Charting.Win;
using Cymevio.Dashboard.Core;
using Cymevio.Database.Provider;
using Cymevio.Database.Shared.Win.Search;
using Cymevio.Framework.Data;
using Xunit;
using DashboardService = Cymevio.Business.Logic.Dashboard.DashboardManager;

namespace Cymevio.Tests
{
    public class DashboardTests : TempFolder
    {
        /// <summary>
        /// A project over the shop database holding the chart "Orders.Chart" (the orders' amounts)
        /// and the query "Big.sqlquery" (orders over 100), as the panels archive them.
        /// </summary>
        private MainWindow Project(DatabaseProvider maria)
        {
            // The project file is created, then opened, before CurrentProject is used. The
            // connection named Shop is the one the search component later names in ConnectionName.
            BIProjectManager pm = new BIProjectManager("");
            pm.NewProject(Path.Combine(Dir, "Shop.bilayer"));
            pm.OpenProject(Path.Combine(Dir, "Shop.bilayer"));
            pm.CurrentProject.ConnectionContainer.Connections.Add(new ConnectionData { ConnectionName = "Shop", ProviderType = ProviderType.MariaDB, ConnectionString = Databases.MariaDb });

            DataSet orders = new DataSet();
            // The table is renamed to orders so the data set's table matches the table name given
            // to NewChart and the orders. prefix of the series columns.
            DataTable rows = maria.ExecuteSelect("SELECT * FROM orders");
            rows.TableName = "orders";
            orders.Tables.Add(rows);
            using (MSChartDesignerForm designer = new MSChartDesignerForm())
            {
                designer.NewChart(Path.Combine(Dir, "c.Chart"), "orders", orders);
                designer.ChartData.Series.Add(new ChartSerieData { Name = "Serie1", ChartType = SerieChartType.Column, ValueColumn = "orders.amount", ArgumentColumn = "orders.id", UseArguments = true });
                designer.SaveChart();
            }
            pm.AddFile("Chart", "Orders.Chart", Path.Combine(Dir, "c.Chart"));
            // AddFile archives the file and Charts lists the item under the same name, which
            // reappears as the chart component's ItemName on disk.
            pm.CurrentProject.Charts.Add(new NChartItem { Name = "Orders.Chart" });

            // Of the shop's rows only order 2 (500) and order 3 (700) pass amount > 100, so this
            // query yields two rows until a test inserts another.
            NQueryData query = new NQueryData { Name = "Big.sqlquery", QueryType = NQueryType.SQL, Definition = "SELECT id, amount FROM orders WHERE amount > 100" };
            query.Save(Path.Combine(Dir, "q.qrydef"));
            pm.AddFile("Queries", query.Name, Path.Combine(Dir, "q.qrydef"));
            pm.CurrentProject.Queries.Add(new NQueryItem { Name = query.Name });
            return new MainWindow(maria, pm);
        }

        /// <summary>
        /// A dashboard of the chart and the query made in the designer, archived as the Dashboards
        /// panel does.
        /// </summary>
        private NDashboardItem Designed(MainWindow window)
        {
            NDashboardItem item = new NDashboardItem { Name = "Sales.ndb", FullPath = Path.Combine(Dir, "tmp1.ndb") };
            Dialogs.WhenShown("Dashboard Designer", form =>
            {
                // Place clicks Add Chart or Add Query, then fills propX, propY, propWidth and
                // propHeight from values by index, so the two arrays must stay in the same order.
                void Place(string kind, int x, int y, int width, int height)
                {
                    Dialogs.ClickItem(form, "Add " + kind);
                    int[] values = { x, y, width, height };
                    string[] names = { "propX", "propY", "propWidth", "propHeight" };
                    for (int i = 0; i < 4; i++)
                        ((NumericUpDown)Dialogs.All(form).Single(control => control.Name == names[i])).Value = values[i];
                }
                Place("Chart", 10, 10, 400, 300);
                Place("Query", 420, 10, 300, 200);
                Dialogs.ClickItem(form, "Save");
                form.Close();
            });
            new DashboardService(window, window).DesignDashboard(WindowManager(window), window.Provider, item, window.Project, "", false);
            // Besides the dashboard file, a second entry with the suffix _sub is archived, and the
            // first test expects that file to exist.
            WindowManager(window).AddFile(DashboardManager.URL_DASHBOARD, item.Name, item.FullPath, item.Name + "_sub", item.FullPath + "_sub");
            window.Project.Dashboards.Add(item);
            return item;
        }

        private static BIProjectManager WindowManager(MainWindow window)
        {
            // GetField returns null if MainWindow has no instance field named projectManager, and
            // GetValue then throws a NullReferenceException.
            return (BIProjectManager)typeof(MainWindow).GetField("projectManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(window);
        }

        private static void Pump()
        {
            // Thirty passes of DoEvents let queued messages be handled before controls are
            // searched. The count is fixed and does not wait for any condition.
            for (int i = 0; i < 30; i++)
                Application.DoEvents();
        }

        [Fact]
        public void ADesignedDashboardHoldsItsChartAndQueryAtTheirPlaces()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                NDashboardItem item = Designed(window);

                // The strings use the formats of Point.ToString and Size.ToString: the chart at
                // 10,10 sized 400 by 300, and the query at 420,10 sized 300 by 200, as Designed
                // set them.
                Assert.Equal(new[] { "Chart Orders.Chart {X=10,Y=10} {Width=400, Height=300}", "Query Big.sqlquery {X=420,Y=10} {Width=300, Height=200}" },
                    NDashboard.Load(item.FullPath).Items.Select(c => c.Kind + " " + c.ItemName + " " + c.Location + " " + c.Size));
                Assert.True(File.Exists(item.FullPath + "_sub"));
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void TheViewerPlacesAndFillsTheComponentsRefreshesThemAndSavesAPicture()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                NDashboardItem item = Designed(window);
                new DashboardService(window, window).ViewDashboard(WindowManager(window), maria, item, window.Project);
                BrowserFrame frame = Application.OpenForms.OfType<BrowserFrame>().Single();
                try
                {
                    Pump();
                    DashboardViewerControl viewer = Dialogs.All(frame).OfType<DashboardViewerControl>().Single();
                    Assert.Equal(new[] { new Point(10, 10), new Point(420, 10) }, Dialogs.All(viewer).OfType<VisualizerItem>().Select(panel => panel.Parent.Location));
                    // Three orders give the column chart three points, and the grid holds the two
                    // orders over 100.
                    Assert.Equal(3, Dialogs.All(viewer).OfType<MSChartControl>().Single().Chart.Series[0].Points.Count);
                    DataGridView grid = Dialogs.All(viewer).OfType<DataGridView>().Single();
                    Assert.Equal(2, grid.Rows.Count);

                    maria.ExecuteSelect("INSERT INTO orders VALUES (4, 2, 300)");
                    // The inserted order of 300 passes amount > 100, so after the refresh the grid
                    // is expected to hold three rows.
                    viewer.Controls[0].ContextMenuStrip.Items["refreshAllToolStripMenuItem"].PerformClick();
                    Assert.Equal(3, grid.Rows.Count);

                    // Loaded again, the viewer holds the dashboard's two components once.
                    viewer.LoadDashboard(WindowManager(window), window.Project, item.Name, item.FullPath, null);
                    // Two rather than four shows that loading again replaces the components
                    // already shown instead of adding to them.
                    Assert.Equal(2, Dialogs.All(viewer).OfType<VisualizerItem>().Count());

                    using (Bitmap picture = viewer.GetDashboardImage())
                    {
                        HashSet<Color> colors = new HashSet<Color>();
                        for (int x = 0; x < picture.Width; x += 4)
                            for (int y = 0; y < picture.Height; y += 4)
                                colors.Add(picture.GetPixel(x, y));
                        Assert.True(colors.Count > 5);
                    }
                }
                finally
                {
                    // Closing in finally keeps the frame from staying among Application.OpenForms
                    // when an assert fails.
                    frame.Close();
                }
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void TheStartPageHasATilePerDashboardThatOpensIt()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                NDashboardItem item = Designed(window);
                BrowserFrame frame = new BrowserFrame { project = window.Project, projectManager = WindowManager(window) };
                try
                {
                    frame.Show();
                    Pump();
                    // The tile is matched by its type's name, and its protected OnClick is invoked
                    // by reflection, as a click would raise it.
                    Control tile = Dialogs.All(frame).OfType<BrowserStartControl>().Single().Controls.Cast<Control>()
                        .SelectMany(Dialogs.All).Single(control => control.GetType().Name == "Tile");
                    typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(tile, new object[] { EventArgs.Empty });

                    // The pages are the start page and the dashboard Sales.ndb, listed by its name
                    // without the extension.
                    Assert.Equal(new[] { "Start", "Sales" }, frame.OpenedDBoardList.Select(page => page.Name));
                    Assert.Equal(2, Dialogs.All(frame).OfType<DashboardViewerControl>().Single().Controls.Cast<Control>().SelectMany(Dialogs.All).OfType<VisualizerItem>().Count());
                }
                finally
                {
                    frame.Close();
                }

                // Opened without a project, with the setting to open the last one, the browser
                // offers the last recent project.
                Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Dir);
                // XDG_CONFIG_HOME points at the temp folder before this ConfigManager is made, and
                // it stays set for the rest of the test process.
                Cymevio.Database.Main.Logic.ConfigManager config = new Cymevio.Database.Main.Logic.ConfigManager();
                config.ReadSetting();
                config.AppSettings.GeneralSettings.OpenLastProject = true;
                // The shop project is noted as recent and OpenLastProject is turned on before
                // saving, so the new browser is expected to offer this path in Open Project.
                config.AppSettings.ProjectSettings.NoteRecentFiles(Path.Combine(Dir, "Shop.bilayer"));
                config.SaveSetting();
                string offered = null;
                Dialogs.WhenShown("Open Project", form =>
                {
                    offered = Dialogs.All(form).Single(control => control.Name == "txtFile").Text;
                    form.Close();
                });
                using (BrowserFrame browser = new BrowserFrame())
                {
                    browser.Show();
                    Pump();
                }
                // offered stays null, and this assert fails, if no Open Project dialog was shown
                // while the browser was open.
                Assert.Equal(Path.Combine(Dir, "Shop.bilayer"), offered);
            }
        }

        [Fact]
        public void TheSearchComponentFindsAValue()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                // This DashboardManager is a different type from the one aliased as
                // DashboardService. The alias keeps the two apart in this file.
                DashboardManager manager = new DashboardManager();
                manager.InitManager(WindowManager(window), window.Project, null);
                BaseDComponent item = new BaseDComponent { Kind = "Search", ConnectionName = "Shop" };
                BaseComponentControl component = VisualizerFactory.CreateVisualizer(item, false);
                component.InitControl(manager, manager, item);
                component.LoadVisualizer();

                SearchControl search = Dialogs.All(component).OfType<SearchControl>().Single();
                // Dora is the only customer whose name contains "dor", and the match needs the
                // search to ignore case, since her name starts with a capital D.
                Dialogs.All(search).Single(control => control.Name == "txtSearch").Text = "dor";
                search.Search();

                ListView results = (ListView)Dialogs.All(search).Single(control => control.Name == "lvResults");
                Assert.Equal("customers name 4, Dora", string.Join(" ", results.Items[0].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(sub => sub.Text)));
            }
        }
    }
}
