/*
 * UI-level tests of the report feature on a MariaDB shop database. Project builds a main window
 * over a new project holding one SQL query, and DesignedReport saves a report on customers and
 * that query through the designer. The tests then create, view, export and re-edit the report.
 * Each form opens modally, so the test registers a handler with Dialogs.WhenShown or
 * Dialogs.OnShown before the call that opens it. Results are read back from the saved report's
 * source list, the rendered texts and the exported files, and the window's Messages must stay
 * empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.BI.Data.Report;
using Cymevio.BI.Logic.Report;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Gui.Win.Report;
using Cymevio.Business.Logic.Project;
using Cymevio.Common.Utility;
using Cymevio.Database.Provider;
using Stimulsoft.Report;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Viewer;
using Xunit;

namespace Cymevio.Tests
{
    public class ReportTests : TempFolder
    {
        /// <summary>
        /// The main window over a new project holding the query "Big.sqlquery" (orders over 100).
        /// </summary>
        private MainWindow Project(DatabaseProvider provider)
        {
            BIProjectManager pm = new BIProjectManager("");
            pm.NewProject(Path.Combine(Dir, "Shop.bilayer"));
            // The project is created and then opened, so CurrentProject refers to the new
            // Shop.bilayer before the query is added.
            pm.OpenProject(Path.Combine(Dir, "Shop.bilayer"));
            // The name keeps its .sqlquery suffix because reports refer to the query by this exact
            // name, as the source "Big.sqlquery" of kind NQUERY.
            NQueryData query = new NQueryData { Name = "Big.sqlquery", QueryType = NQueryType.SQL, Definition = "SELECT id, amount FROM orders WHERE amount > 100" };
            query.Save(Path.Combine(Dir, "q.qrydef"));
            // The query file is registered under Queries and also added to CurrentProject.Queries,
            // so both the file list and the query list know it.
            pm.AddFile("Queries", query.Name, Path.Combine(Dir, "q.qrydef"));
            pm.CurrentProject.Queries.Add(new NQueryItem { Name = query.Name });
            return new MainWindow(provider, pm);
        }

        /// <summary>
        /// Opens the designer on the report's sources as the Reports panel does, and saves there.
        /// </summary>
        private static void Design(MainWindow window, NReportItem report, List<SourceData> sources, bool edit)
        {
            // The handler is registered before DesignReport because the designer opens modally. It
            // clicks Save and closes the form so that DesignReport can return.
            Dialogs.WhenShown("Report Designer - " + report.Name, form =>
            {
                Dialogs.ClickItem(form, "Save");
                form.Close();
            });
            new ReportManager(window).DesignReport(window, window.Provider, report, report.FullPath, sources, edit, true);
        }

        private NReportItem DesignedReport(MainWindow window)
        {
            // The report is saved as tmp1.rep in Dir, and its preview image path is derived from
            // FullPath by appending "_Preview.png".
            NReportItem report = new NReportItem { Name = "Sales.docrep", FullPath = Path.Combine(Dir, "tmp1.rep") };
            report.PreviewPath = report.FullPath + "_Preview.png";
            Design(window, report, new List<SourceData> { new SourceData("customers", "Table"), new SourceData("Big.sqlquery", "NQUERY") }, false);
            return report;
        }

        /// <summary>
        /// The texts of the pages a viewer window shows.
        /// </summary>
        internal static string Rendered(Form viewer)
        {
            // The viewer must hold exactly one StiViewerControl, and the rendered pages of its
            // report are searched for text components.
            StiReport shown = Dialogs.All(viewer).OfType<StiViewerControl>().Single().Report;
            // The texts are joined with spaces so callers can test for substrings such as names
            // and amounts.
            return string.Join(" ", shown.RenderedPages.Cast<StiPage>().SelectMany(page => page.GetComponents().OfType<StiText>()).Select(text => text.Text));
        }

        private static string[] Sources(MainWindow window, NReportItem report)
        {
            // The names are read back from the saved report file, so the assertions check what was
            // actually written.
            return new ReportManager(window).GetTableList(report.FullPath).Select(source => source.Name).ToArray();
        }

        [Fact]
        public void ANewReportOnATableAndAQueryIsSavedWithItsSourcesAndAPreview()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                List<SourceData> available = new List<SourceData> { new SourceData("customers", "Table"), new SourceData("orders", "Table"), new SourceData("Big.sqlquery", "NQUERY") };
                string refusal = null;
                // Clicking OK with a name but no sources checked is refused and the error text is
                // captured. Items 0 and 2 of the available list, customers and Big.sqlquery, are
                // then checked.
                Dialogs.OnShown("New Report", field =>
                {
                    field("txtName").Text = "Sales";
                    ((Button)field("btnOk")).PerformClick();
                    refusal = field("lbError").Text;
                    CheckedListBox sources = (CheckedListBox)field("clbSources");
                    sources.SetItemChecked(0, true);
                    sources.SetItemChecked(2, true);
                });
                NReportItem report = new NReportItem { FullPath = Path.Combine(Dir, "tmp1.rep") };
                using (ReportSetupForm form = new ReportSetupForm(maria, null, window, window, report, available))
                {
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    // The dialog gives the bare name, so the .docrep suffix is appended here.
                    report.Name = form.reportName + ".docrep";
                    report.PreviewPath = report.FullPath + "_Preview.png";
                    // TableList carries the sources chosen in the dialog on to the designer.
                    Design(window, report, form.TableList, false);
                }

                Assert.Equal("Check the report's data sources.", refusal);
                Assert.Equal(new[] { "customers", "Big.sqlquery" }, Sources(window, report));
                Assert.True(File.Exists(report.PreviewPath));
                Assert.Empty(window.Messages);
            }
        }

        [Fact]
        public void AViewedReportRendersTheRowsOfItsSources()
        {
            string rendered = null;
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                NReportItem report = DesignedReport(window);
                // The viewer title uses the file name of FullPath, not the report name.
                Dialogs.WhenShown("Report Viewer - tmp1.rep", form =>
                {
                    rendered = Rendered(form);
                    form.Close();
                });
                new ReportManager(window).ViewReport(window, maria, report);
                Assert.Empty(window.Messages);
            }

            // The rendered text must include both source names, the first and last customer, and
            // the 700 order, which passes the query's amount > 100 filter.
            foreach (string value in new[] { "customers", "Ada", "Eli", "Big.sqlquery", "700" })
                Assert.Contains(value, rendered);
        }

        [Fact]
        public void AReportIsExportedInTheFormatItsFileNamesWithItsData()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                NReportItem report = DesignedReport(window);
                // Each export takes its format from the target file's extension.
                foreach (string file in new[] { "sales.pdf", "sales.xml", "sales.html", "sales.csv" })
                    new ReportManager(window).ExportReport(window, maria, report, Path.Combine(Dir, file));
                Assert.Empty(window.Messages);

                // One export manager exports a second time.
                Cymevio.BI.Reporting.ReportExportManager exporter = new Cymevio.BI.Reporting.ReportExportManager(window);
                foreach (string file in new[] { "once.pdf", "twice.pdf" })
                    exporter.ExportReport(maria, new List<System.Data.DataSet>(), report, Path.Combine(Dir, file), false);
                // Only the second file is checked, which shows that the same exporter instance
                // writes again after its first export.
                Assert.True(File.Exists(Path.Combine(Dir, "twice.pdf")));
            }

            Assert.StartsWith("%PDF", File.ReadAllText(Path.Combine(Dir, "sales.pdf")));
            Assert.StartsWith("<!DOCTYPE html>", File.ReadAllText(Path.Combine(Dir, "sales.html")));
            // In the CSV export, customer 4 appears as its id and name separated by a comma.
            Assert.Contains("4,Dora", File.ReadAllText(Path.Combine(Dir, "sales.csv")));
            foreach (string file in new[] { "sales.pdf", "sales.xml", "sales.html" })
                Assert.Contains("Dora", File.ReadAllText(Path.Combine(Dir, file)));
        }

        [Fact]
        public void EditedDataSourcesAreTheOnesTheSavedReportLists()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = Project(maria);
                NReportItem report = DesignedReport(window);
                List<SourceData> current = new ReportManager(window).GetTableList(report.FullPath);
                Dialogs.OnShown("Report Data Sources", field =>
                {
                    CheckedListBox sources = (CheckedListBox)field("clbSources");
                    // Items are found by name with IndexOf, so the list order does not matter.
                    // Big.sqlquery is unchecked and orders is checked.
                    sources.SetItemChecked(sources.Items.IndexOf("Big.sqlquery"), false);
                    sources.SetItemChecked(sources.Items.IndexOf("orders"), true);
                });
                using (ReportDataSourcesForm form = new ReportDataSourcesForm(maria, null, window, window, report, current))
                {
                    Assert.Equal(DialogResult.OK, form.ShowDialog());
                    // Passing true for edit reopens the existing report file, so the sources saved
                    // there replace the old ones.
                    Design(window, report, form.TableList, true);
                }

                Assert.Equal(new[] { "customers", "orders" }, Sources(window, report));
                Assert.Empty(window.Messages);
            }
        }
    }
}
