/*
 * Tests queries kept in a project and the dialogs that name item files. The WinForms forms are
 * driven through Dialogs.OnShown callbacks that fill fields and click buttons when a form with the
 * given title opens. ProjectWithQuery builds the starting point shared by two tests: a saved
 * project with one SQL query in its Queries folder. Those tests run the query, or build a data set
 * with it, against a MariaDB shop database from Databases.Shop. The last test only renames and
 * copies files in the temp folder.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Analytics.Logic.Win.UI;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Logic.Project;
using Cymevio.Business.Logic.Report;
using Cymevio.Common.Utility;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Logic;
using Xunit;

namespace Cymevio.Tests
{
    public class ProjectQueryTests : TempFolder
    {
        /// <summary>
        /// A new project holding the query "Two" made in its form, archived as the Queries panel
        /// archives it.
        /// </summary>
        private BIProjectManager ProjectWithQuery(out string refusal)
        {
            // The query tests reopen the project at this same path, so the name must match the one
            // they use.
            string file = Path.Combine(Dir, "Shop.bilayer");
            BIProjectManager pm = new BIProjectManager("");
            pm.NewProject(file);
            pm.OpenProject(file);
            NQueryData data = new NQueryData { QueryType = NQueryType.SQL };
            string shown = null;
            Dialogs.OnShown("New Query", field =>
            {
                // OK is clicked before any name is set, so the form refuses it, and its error
                // label text is kept for the caller to check.
                field("txtDefinition").Text = "SELECT name FROM customers WHERE id < 3";
                ((Button)field("btnOk")).PerformClick();
                shown = field("lbError").Text;
                // Only now is the name valid, and the form is still expected to close with OK.
                field("txtName").Text = "Two";
            });
            // data is passed by ref, so what the form sets ends up in it.
            using (QuerySetupForm form = new QuerySetupForm(ref data, false, data.GetExtension()))
                Assert.Equal(DialogResult.OK, form.ShowDialog());
            refusal = shown;

            // AddProjectFile takes a file path, so the query is saved to disk first.
            NQueryItem item = new NQueryItem { Name = data.Name, FullPath = Path.Combine(Dir, "tmp1.qrydef") };
            data.Save(item.FullPath);
            // Goes through MainWindow.AddProjectFile, which hands the call to this manager.
            new MainWindow(null, pm).AddProjectFile("Queries", item.Name, item.FullPath);
            pm.CurrentProject.Queries.Add(item);
            // Saving after both the file and the list entry are in place lets a fresh manager find
            // them on open.
            pm.SaveProject();
            return pm;
        }

        [Fact]
        public void AQueryMadeInItsFormIsKeptInTheProjectAndRunsAfterItIsOpenedAgain()
        {
            string refusal;
            string file = Path.Combine(Dir, "Shop.bilayer");
            // Only the saved file is needed here: the returned manager is dropped and a new one
            // reopens the project.
            ProjectWithQuery(out refusal);

            BIProjectManager pm = new BIProjectManager("");
            NQueryItem item = (NQueryItem)pm.OpenProject(file).Queries.Cast<object>().Single();
            string path = Path.Combine(Dir, "tmp2.repdef");
            // Writes the stored query to a temp path so NQueryData.Load can read it.
            new MainWindow(null, pm).GetProjectFile("Queries", item.Name, path);
            NQueryData query = NQueryData.Load(path);
            object hint = null;
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                // The result table is named after the query without its extension, so
                // "Two.sqlquery" gives the table "Two".
                DataSet result = new QueryMachine().ExecuteQuery(maria, Path.GetFileNameWithoutExtension(query.Name), query.Definition, ref hint);
                Assert.Equal(new object[] { "Ada", "Bob" }, result.Tables["Two"].Rows.Cast<DataRow>().Select(row => row[0]));
            }
            Assert.Equal("A query needs a name.", refusal);
            // The form appends the extension for a SQL query to the typed name.
            Assert.Equal("Two.sqlquery", item.Name);
        }

        [Fact]
        public void OneDataSetIsBuiltFromATableAViewAndAProjectQuery()
        {
            string refusal;
            MainWindow window = new MainWindow(null, ProjectWithQuery(out refusal));
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                string errors;
                List<SourceData> sources = new List<SourceData>
                {
                    new SourceData("customers", "Table"), new SourceData("big_orders", "View"), new SourceData("Two.sqlquery", "NQUERY")
                };
                // The project query is found through the window's project service by its item
                // name. Single requires exactly one data set for the three sources.
                DataSet data = new DataSetManager().GetDataSet(window, maria, sources, false, out errors).Single();

                // An empty error string means every source loaded.
                Assert.Equal("", errors);
                Assert.Equal(new[] { "customers 5", "big_orders 2", "Two.sqlquery 2" },
                    data.Tables.Cast<DataTable>().Select(table => table.TableName + " " + table.Rows.Count));
            }
        }

        [Fact]
        public void RenameAndCopyOfAnItemFileGiveTheNewNameAndKeepTheContentOverWhatAnEarlierOneLeft()
        {
            string file = FileWith("tmp1.repdef", "<query/>");
            // Files already stand under both target names, holding "left", so the test checks that
            // rename and copy write over them.
            FileWith("Sales 2.sqlquery", "left");
            FileWith("Sales 3.sqlquery", "left");
            string refusal = null;
            string renamed, copied;
            Dialogs.OnShown("Rename", field => field("txtName").Text = "Sales 2");
            using (TemplateCopyDialog dialog = new TemplateCopyDialog(file, "Sales.sqlquery", Refactoring.Rename))
            {
                dialog.ShowDialog();
                // NewTemplatePath is the path built from the typed name. RenameTemplate moves the
                // file there and reports the final path through renamed.
                TemplateManager.RenameTemplate(file, dialog.NewTemplatePath, out renamed);
            }
            Dialogs.OnShown("Copy", field =>
            {
                ((Button)field("btnOk")).PerformClick();
                // The OK click just before, with the name the copy dialog opened with, is refused.
                // Its error text is kept, and then a free name is typed.
                refusal = field("lbError").Text;
                field("txtName").Text = "Sales 3";
            });
            using (TemplateCopyDialog dialog = new TemplateCopyDialog(renamed, "Sales 2.sqlquery", Refactoring.Copy))
            {
                dialog.ShowDialog();
                TemplateManager.CopyTemplate(renamed, dialog.NewTemplatePath, out copied);
            }

            Assert.Equal("Choose another name.", refusal);
            // The rename moved the file, so the old path is gone.
            Assert.False(File.Exists(file));
            Assert.Equal(Path.Combine(Dir, "Sales 2.sqlquery"), renamed);
            Assert.Equal(Path.Combine(Dir, "Sales 3.sqlquery"), copied);
            // Both files hold the original content rather than "left".
            Assert.Equal("<query/>", File.ReadAllText(renamed));
            Assert.Equal("<query/>", File.ReadAllText(copied));
        }
    }
}
