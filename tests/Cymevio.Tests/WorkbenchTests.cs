/*
 * Exercises the database workbench controls against shop databases built in the test folder: a
 * paged data grid, saving an edited cell, the SQL editor's run and find, and the object list. The
 * tests act through toolbar items and named child controls rather than internal methods. They read
 * results back either from the grid's bound DataTable or by querying the provider directly. The
 * paging test runs once for each provider kind supplied by Databases.Kinds.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Database.Main.Controls;
using Cymevio.Database.Main.Visualizer;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Shared.Win.DataView;
using Xunit;

namespace Cymevio.Tests
{
    public class WorkbenchTests : TempFolder
    {
        /// <summary>
        /// Only the control's direct children are searched for the ToolStrip, and exactly one must
        /// exist; the button is then taken by its item name.
        /// </summary>
        private static void Click(Control control, string button)
        {
            control.Controls.OfType<ToolStrip>().Single().Items[button].PerformClick();
        }

        private static string[] Names(Control view)
        {
            // Rows are read from the DataTable bound to the grid, not from the grid's own rows, so
            // this gives what the view loaded for the current page.
            DataTable table = (DataTable)((DataGridView)view.Controls.Find("grid", true).Single()).DataSource;
            return table.Rows.Cast<DataRow>().Select(row => row["name"].ToString()).ToArray();
        }

        [Theory]
        [MemberData(nameof(Databases.Kinds), MemberType = typeof(Databases))]
        public void ATableIsShownAPageAtATimeForwardAndBack(ProviderType kind)
        {
            using (DatabaseProvider provider = Databases.Shop(kind, Dir))
            using (DefaultDataView view = new DefaultDataView(null, provider, null, null, true, 2, null, null))
            {
                // ORDER BY id fixes the row order, so each page's contents are known: with five
                // customers in pages of two, page 1 is Ada and Bob, page 2 is Cem and Dora, and
                // page 3 is Eli alone.
                string select = provider.GetSelectCmd("customers", null) + " ORDER BY id";
                DataSelectResult first = provider.LoadData("customers", select, 1, 2);
                view.DataAdapterId = first.Id;
                view.PopulateData((DataTable)first.Data, select, false, 1, 2);

                // Next from page 1 shows page 2. The second Next reaches the short last page with
                // one row, and two Previous clicks walk back to page 1.
                Click(view, "btnNext");
                Assert.Equal(new[] { "Cem", "Dora" }, Names(view));
                Click(view, "btnNext");
                Assert.Equal(new[] { "Eli" }, Names(view));
                Click(view, "btnPrevious");
                Click(view, "btnPrevious");
                Assert.Equal(new[] { "Ada", "Bob" }, Names(view));
            }
        }

        [Fact]
        public void SaveChangesWritesTheEditedCellOfTheCurrentRow()
        {
            // This test runs on MariaDB only, unlike the paging test.
            using (DatabaseProvider provider = Databases.Shop(ProviderType.MariaDB, Dir))
            using (Form window = new Form())
            using (DefaultDataView view = new DefaultDataView(null, provider, null, null, false, 0, null, null))
            {
                string select = provider.GetSelectCmd("customers", null);
                DataSelectResult data = provider.LoadData("customers", select);
                view.DataAdapterId = data.Id;
                view.PopulateData((DataTable)data.Data, select, true, 1, 0);
                window.Controls.Add(view);
                // The view goes on a shown form so the grid is created and can take a current cell
                // and an editing control.
                window.Show();
                DataGridView grid = (DataGridView)view.Controls.Find("grid", true).Single();
                grid.CurrentCell = grid.Rows[0].Cells["name"];
                grid.BeginEdit(true);
                // The edit is left open rather than committed, so the check below passes only if
                // Save commits the cell that is still being edited.
                grid.EditingControl.Text = "Ann";
                Click(view, "btnSave");
                // The new value is read back from the database with a fresh query, so the
                // assertion covers the write itself and not the grid's copy.
                Assert.Equal("Ann", provider.ExecuteSelect("SELECT name FROM customers WHERE id = 1").Rows[0][0]);
            }
        }

        [Fact]
        public void TheSqlEditorShowsAResultPerStatementAndReportsErrors()
        {
            using (DatabaseProvider provider = Databases.Shop(ProviderType.PgSql, Dir))
            using (SqlQueryControl editor = new SqlQueryControl())
            {
                // The starting text holds two statements split by a semicolon and a newline,
                // giving one result tab per statement.
                editor.Init(null, provider, null, null, null, "", "SELECT name FROM customers;\nSELECT amount FROM orders");
                editor.RunQuery();
                Assert.Equal(new[] { "Result 1", "Result 2" }, editor.Results.Cast<TabPage>().Select(p => p.Text));

                TextBox query = (TextBox)editor.Controls.Find("txtQuery", true).Single();
                // Statement 1 fails here. Its result tab is left out, the tab for statement 2
                // keeps its number, and the failure goes to a Messages tab that names the
                // statement.
                query.Text = "SELECT * FROM no_such_table; SELECT 1 AS one";
                editor.RunQuery();
                Assert.Equal(new[] { "Result 2", "Messages" }, editor.Results.Cast<TabPage>().Select(p => p.Text));
                Assert.Contains("Statement 1", editor.Results[1].Controls[0].Text);
                // Changing the query text marks the editor's content as changed.
                Assert.True(editor.ContentChanged);

                // Text holding only a comment runs nothing, and the two tabs from the previous run
                // stay.
                query.Text = "  -- nothing to run\n";
                editor.RunQuery();
                Assert.Equal(2, editor.Results.Count);
            }
        }

        [Fact]
        public void FindHonoursWholeWordAndCase()
        {
            using (SqlQueryControl editor = new SqlQueryControl())
            {
                // Find needs no provider here, so none is given.
                editor.Init(null, null, null, null, null, "", "SELECT Names, Name FROM customers WHERE name = 'x'");
                TextBox query = (TextBox)editor.Controls.Find("txtQuery", true).Single();
                ToolStrip toolbar = editor.Controls.OfType<ToolStrip>().Single();
                toolbar.Items["txtFind"].Text = "name";

                ((ToolStripButton)toolbar.Items["btnWholeWord"]).Checked = true;
                // Whole word skips "Names" at index 7, and without match case "Name" at index 14
                // is the first hit.
                Assert.True(editor.FindNext());
                Assert.Equal(14, query.SelectionStart);

                ((ToolStripButton)toolbar.Items["btnMatchCase"]).Checked = true;
                // With match case on as well, the next hit is the lowercase "name" at index 40,
                // after WHERE.
                Assert.True(editor.FindNext());
                Assert.Equal("name", query.SelectedText);
                Assert.Equal(40, query.SelectionStart);

                // "nam" occurs only inside longer words, so a whole-word search finds nothing.
                toolbar.Items["txtFind"].Text = "nam";
                Assert.False(editor.FindNext());
            }

            // With wildcards, a dot in the text stands for a dot.
            System.Text.RegularExpressions.Regex wild = Cymevio.Database.Main.Logic.FindHelper.GetRegEx("o.nam?", new Cymevio.Common.Framework.Settings.EditorSettings { UseWildCards = true });
            // "oxname" differs from "o.name" only at the dot, so its failed match shows that the
            // dot is not taken as any character.
            Assert.Equal(new[] { true, false }, new[] { "o.name", "oxname" }.Select(text => wild.IsMatch(text)));
        }

        [Fact]
        public void TheObjectManagerListsTablesAndViewsAndOpensOne()
        {
            // This test uses SQLite. The expected list puts the two tables first and then
            // big_orders.
            using (DatabaseProvider provider = Databases.Shop(ProviderType.SQLite, Dir))
            using (Form window = new Form())
            {
                ObjectManagerControl manager = new ObjectManagerControl();
                window.Controls.Add(manager);
                window.Show();
                MainWindow main = new MainWindow(provider);
                // Both lists are loaded on the provider before the manager is set up and filled,
                // so PopulateItems has tables and views to show.
                provider.LoadTableList(true);
                provider.LoadViewList(true);
                manager.InitEditor(provider, null, main, null);
                manager.PopulateItems();

                ListView objects = (ListView)manager.Controls.Find("lvObjects", true).Single();
                Assert.Equal(new[] { "customers", "orders", "big_orders" }, objects.Items.Cast<ListViewItem>().Select(i => i.Text));
                // Selecting big_orders, the third item, before clicking Open data makes it the
                // object that opens; main.Selected records the title of the view that was opened.
                objects.Items[2].Selected = true;
                Click(manager, "Open data");
                Assert.Equal("big_orders Default View", main.Selected);
            }
        }
    }
}
