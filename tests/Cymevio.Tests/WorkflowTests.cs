/*
 * Runs workflow files end to end the way the Workflows panel does. Each test builds a project in
 * the temp folder with a MariaDB connection and a saved SQL query, writes a XAML workflow of
 * project activities, runs it, and checks the rows, files and log lines it produces. Project sets
 * connectionId, which Query and the import activity's text read, so Project must run before any
 * activity text is built. Failures surface both in the window's Messages and in the run log, and
 * the tests check both.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Cymevio.BI.Data.Report;
using Cymevio.BI.Logic.Report;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Data.Workflow;
using Cymevio.Business.Logic.Project;
using Cymevio.Business.Logic.Workflow;
using Cymevio.Common.Utility;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Cymevio.Workflow.Core;
using Xunit;

namespace Cymevio.Tests
{
    public class WorkflowTests : TempFolder
    {
        /// <summary>
        /// Set by Project from the new connection and written into the activity XAML, so each
        /// activity finds the Shop connection.
        /// </summary>
        private string connectionId;

        /// <summary>
        /// The main window over a project with the shop connection and the query "Big.sqlquery"
        /// (orders over 100).
        /// </summary>
        private MainWindow Project(DatabaseProvider maria)
        {
            // The project file is created and then opened, so CurrentProject exists when the
            // connection and the query are added to it.
            BIProjectManager pm = new BIProjectManager("");
            pm.NewProject(Path.Combine(Dir, "Shop.bilayer"));
            pm.OpenProject(Path.Combine(Dir, "Shop.bilayer"));
            ConnectionData shop = new ConnectionData { ConnectionName = "Shop", ProviderType = ProviderType.MariaDB, ConnectionString = Databases.MariaDb };
            pm.CurrentProject.ConnectionContainer.Connections.Add(shop);
            connectionId = shop.Id;
            // Orders over 100; the export test expects ids 2 and 3, with amounts 500 and 700, from
            // this query.
            NQueryData query = new NQueryData { Name = "Big.sqlquery", QueryType = NQueryType.SQL, Definition = "SELECT id, amount FROM orders WHERE amount > 100" };
            query.Save(Path.Combine(Dir, "q.qrydef"));
            // The query definition is written to disk, added to the project's Queries files and
            // listed in CurrentProject.Queries, all under the same name that the activities use.
            pm.AddFile("Queries", query.Name, Path.Combine(Dir, "q.qrydef"));
            pm.CurrentProject.Queries.Add(new NQueryItem { Name = query.Name });
            return new MainWindow(maria, pm);
        }

        /// <summary>
        /// Runs a workflow file of these activities in a Sequence with a DataSet variable "result",
        /// as the Workflows panel runs a project workflow; gives what the run logged.
        /// </summary>
        private List<string> Run(MainWindow window, string name, params string[] activities)
        {
            string path = Path.Combine(Dir, name);
            File.WriteAllText(path, Flow(activities));
            new WorkflowManager(window).ExecuteWorkflow(window, window.Provider, new NWorkflowItem { Name = name, FullPath = path });
            // Only log entries that have the workflow name between spaces are kept, and each is
            // cut to the text starting two characters past the name. The log is read through
            // WorkflowExecuteManager.Instance(), so the name filter is what separates this run's
            // lines from other runs'; each test gives its workflow its own file name.
            return WorkflowExecuteManager.Instance().Entries.Where(entry => entry.Contains(" " + name + " ")).Select(entry => entry.Substring(entry.IndexOf(name) + name.Length + 2)).ToList();
        }

        /// <summary>
        /// A workflow file's text: these activities in a Sequence with a DataSet variable "result".
        /// </summary>
        internal static string Flow(params string[] activities)
        {
            // The cw prefix maps to Cymevio.Workflow.Logic in the Cymevio assembly. The result
            // variable is a DataSet, so one activity can write it and the next can read it, as in
            // [result.Tables(0)].
            return "<Activity x:Class=\"Flow\" xmlns=\"http://schemas.microsoft.com/netfx/2009/xaml/activities\" " +
                "xmlns:x=\"http://schemas.microsoft.com/winfx/2006/xaml\" xmlns:cw=\"clr-namespace:Cymevio.Workflow.Logic;assembly=Cymevio\" " +
                "xmlns:sd=\"clr-namespace:System.Data;assembly=System.Data\"><Sequence><Sequence.Variables>" +
                "<Variable x:TypeArguments=\"sd:DataSet\" Name=\"result\" /></Sequence.Variables>" + string.Concat(activities) + "</Sequence></Activity>";
        }

        private string Query(string name)
        {
            // OutResult binds the query's output to the result variable. The query is named rather
            // than written inline, so it must exist in the project.
            return "<cw:SqlQuery QueryName=\"" + name + "\" ConnectionId=\"" + connectionId + "\" OutResult=\"[result]\" />";
        }

        [Fact]
        public void AQuerysRowsAreExportedByTheNextStepAndEachStepIsLogged()
        {
            string csv = Path.Combine(Dir, "big.csv");
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                // The export reads the first table of result, the DataSet that the query step
                // before it filled.
                List<string> log = Run(window, "Export.nwf", Query("Big.sqlquery"), "<cw:DataExport ExportFile=\"" + csv + "\" DataToExport=\"[result.Tables(0)]\" />");

                // Each activity logs a start line and a completion line, and the workflow's own
                // start and end lines bracket them.
                Assert.Equal(new[] { "Starting workflow...", "Executing SqlQueryActivity...", "SqlQueryActivity completed.",
                    "Executing DataExportActivity...", "DataExportActivity completed.", "Workflow completed." }, log);
                Assert.Empty(window.Messages);
            }
            // The file is checked after the using block: the header row comes from the column
            // names, followed by orders 2 and 3.
            Assert.Equal(new[] { "id,amount", "2,500", "3,700" }, File.ReadAllLines(csv));
        }

        [Fact]
        public void ACsvImportWorkflowPutsTheRowsInTheTable()
        {
            // A header line and two rows; the header names the target columns id and name.
            string csv = FileWith("people.csv", "id,name\n1,Ada\n2,Bob\n");
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                // The import takes its own ConnectionId instead of a query and writes into the
                // people table.
                Run(window, "Import.nwf", "<cw:CsvImportActivity CsvFile=\"" + csv + "\" ConnectionId=\"" + connectionId + "\" TargetTable=\"people\" />");

                Assert.Empty(window.Messages);
                // Rows are read back ordered by id, so their order matches the file.
                Assert.Equal(new object[] { "Ada", "Bob" }, maria.ExecuteSelect("SELECT name FROM people ORDER BY id").Rows.Cast<System.Data.DataRow>().Select(row => row[0]));
            }
        }

        [Fact]
        public void AReportExportWorkflowWritesTheReportFromTheQuerysData()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                NReportItem report = new NReportItem { Name = "Sales.docrep", FullPath = Path.Combine(Dir, "tmp1.rep") };
                // The designer is modal. The handler saves the report to its FullPath and closes
                // the designer, which lets DesignReport return.
                Dialogs.WhenShown("Report Designer - Sales.docrep", form =>
                {
                    Dialogs.ClickItem(form, "Save");
                    form.Close();
                });
                new ReportManager(window).DesignReport(window, maria, report, report.FullPath, new List<SourceData> { new SourceData("Big.sqlquery", "NQUERY") }, false, true);
                // Adding the report as a project file lets ReportExport find it by the name
                // Sales.docrep.
                window.AddProjectFile("Report", report.Name, report.FullPath);

                Run(window, "Report.nwf", Query("Big.sqlquery"),
                    "<cw:ReportExport ReportName=\"Sales.docrep\" ExportFolder=\"" + Path.Combine(Dir, "out") + "\" ExportFormat=\"pdf\" DataToReport=\"[result]\" />");
                Assert.Empty(window.Messages);
            }
            // The export names its file after the report, giving Sales.pdf in the out folder, and
            // 700 is one of the amounts the query returned.
            Assert.Contains("700", File.ReadAllText(Path.Combine(Dir, "out", "Sales.pdf")));
        }

        [Fact]
        public void AFailingActivityIsShownAndLoggedAndTheRunStops()
        {
            string csv = Path.Combine(Dir, "none.csv");
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                // Missing.sqlquery is not in the project, so the first step fails.
                List<string> log = Run(window, "Broken.nwf", Query("Missing.sqlquery"), "<cw:DataExport ExportFile=\"" + csv + "\" DataToExport=\"[result.Tables(0)]\" />");

                // The failure gives exactly one window message, the log ends with the failed line,
                // and the export step never starts, so no CSV is written.
                Assert.StartsWith("Error: ", window.Messages.Single());
                Assert.StartsWith("Workflow failed: ", log.Last());
                Assert.DoesNotContain("Executing DataExportActivity...", log);
            }
            Assert.False(File.Exists(csv));
        }
    }
}
