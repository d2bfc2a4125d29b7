/*
 * Tests three controls on a shop database: the select builder that composes and runs a query, the
 * text search over table rows, and the full-text index search. Find looks up one named child
 * control at any depth and casts it. Found turns each result row into "text/first subitem/second
 * subitem" for comparison.
 */
using System.Linq;
using System.Windows.Forms;
using Cymevio.Database.Main.Controls;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Xunit;

namespace Cymevio.Tests
{
    public class SearchTests : TempFolder
    {
        private static T Find<T>(Control parent, string name) where T : Control
        {
            // Single throws when the name is missing or found more than once, so a renamed control
            // fails the test immediately.
            return (T)parent.Controls.Find(name, true).Single();
        }

        private static string[] Found(Control search)
        {
            // Every result item is expected to have at least two subitems after its text.
            return Find<ListView>(search, "lvResults").Items.Cast<ListViewItem>().Select(i => i.Text + "/" + i.SubItems[1].Text + "/" + i.SubItems[2].Text).ToArray();
        }

        [Fact]
        public void TheBuilderTurnsATableColumnsAndAConditionIntoASelectAndRunsIt()
        {
            using (DatabaseProvider provider = Databases.Shop(ProviderType.MariaDB, Dir))
            using (Form window = new Form())
            {
                SelectQueryBuilderControl builder = new SelectQueryBuilderControl();
                window.Controls.Add(builder);
                window.Show();
                MainWindow main = new MainWindow(provider);
                builder.InitEditor(provider, window, main, null);

                ComboBox tables = Find<ComboBox>(builder, "cbTable");
                tables.SelectedItem = tables.Items.Cast<DbBaseData>().Single(t => t.Name == "orders");
                CheckedListBox columns = Find<CheckedListBox>(builder, "clbColumns");
                // Columns 0 and 2 of orders are id and amount, which matches the column list
                // expected in the generated SQL.
                columns.SetItemChecked(0, true);
                columns.SetItemChecked(2, true);
                // Pending messages are processed so that the builder has handled the column checks
                // before the condition controls are used.
                Application.DoEvents();
                ComboBox where = Find<ComboBox>(builder, "cbColumn");
                where.SelectedItem = where.Items.Cast<ColumnData>().Single(c => c.Name == "amount");
                Find<ComboBox>(builder, "cbOperator").SelectedItem = ">";
                Find<TextBox>(builder, "txtValue").Text = "100";
                // btnAdd appends the condition amount > 100, and the SQL uses MariaDB backtick
                // quoting for every name.
                Find<Button>(builder, "btnAdd").PerformClick();

                Assert.Equal("SELECT `id`, `amount` FROM `orders` WHERE `amount` > 100", builder.Sql);
                Find<Button>(builder, "btnRun").PerformClick();
                // btnRun hands the statement to the main window, which records it in Executed as
                // the table name, a colon and the SQL.
                Assert.Equal("orders: " + builder.Sql, main.Executed);
                // Running the same SQL directly gives the two orders over 100.
                Assert.Equal(2, provider.ExecuteSelect(builder.Sql).Rows.Count);
            }
        }

        [Fact]
        public void SearchingFindsTheRowsThatHoldATextAndRefusesAnEmptyOne()
        {
            using (DatabaseProvider provider = Databases.Shop(ProviderType.PgSql, Dir))
            using (MainSearchControl search = new MainSearchControl())
            {
                search.InitEditor(provider, null, new MainWindow(provider), null);
                TextBox text = Find<TextBox>(search, "txtSearch");

                // The lower-case "dora" finds "Dora", so the match ignores case. Each hit shows
                // the table, the column and the row as its id and value.
                text.Text = "dora";
                search.Search();
                Assert.Equal(new[] { "customers/name/4, Dora" }, Found(search));

                text.Text = "Zed";
                search.Search();
                Assert.Empty(Found(search));

                // Text made only of spaces counts as empty and only sets the status message.
                text.Text = "  ";
                search.Search();
                Assert.Equal("Enter the text to search for.", Find<Label>(search, "lbStatus").Text);
            }
        }

        [Fact]
        public void AWordIsFoundInTheFullTextIndex()
        {
            using (DatabaseProvider provider = Databases.Shop(ProviderType.SQLite, Dir))
            using (SearchIndexControl search = new SearchIndexControl())
            {
                search.InitEditor(provider, null, new MainWindow(provider), null);
                Find<TextBox>(search, "txtSearch").Text = "DORA";
                search.Search();
                // Searching before BuildIndex is refused with a status message. After the build,
                // "DORA" matches, and the column part of the hit is left empty.
                Assert.Equal("Build the index first.", Find<Label>(search, "lbStatus").Text);
                search.BuildIndex();
                search.Search();
                Assert.Equal(new[] { "customers//4, Dora" }, Found(search));
            }
        }
    }
}
