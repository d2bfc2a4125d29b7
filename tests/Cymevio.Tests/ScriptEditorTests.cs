/*
 * Tests the LINQ, F# and R query editor controls, each against a shop database of a different
 * provider kind. Run calls Init with the script and then RunQuery. The results are read from the
 * editor's Results tabs, either as the DataTable behind a tab's grid or as the text of the tab's
 * first control for messages and output.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Database.Main.Visualizer;
using Cymevio.Database.Provider;
using Xunit;

namespace Cymevio.Tests
{
    public class ScriptEditorTests : TempFolder
    {
        private static QueryEditorControl Run(QueryEditorControl editor, DatabaseProvider provider, string script)
        {
            // Init has to come before RunQuery, and calling Run again reuses the same editor with
            // a new script.
            editor.Init(null, provider, null, null, null, "", script);
            editor.RunQuery();
            return editor;
        }

        private static string[] Column(QueryEditorControl editor, int tab, string column)
        {
            // The grid named "grid" is found at any depth in the tab, and cell values are turned
            // into strings so numbers compare as text.
            DataTable table = (DataTable)((DataGridView)editor.Results[tab].Controls.Find("grid", true).Single()).DataSource;
            return table.Rows.Cast<DataRow>().Select(row => row[column].ToString()).ToArray();
        }

        [Fact]
        public void ALinqQueryFiltersAndOrdersATableOrShowsWhyItDoesNotCompile()
        {
            using (DatabaseProvider provider = Databases.Shop(ProviderType.MariaDB, Dir))
            using (QueryEditorControl editor = new LinqToDSQueryControl())
            {
                // Customers with id > 2 are Cem, Dora and Eli, and descending name order gives
                // Eli, Dora, Cem.
                Run(editor, provider, "from c in customers\nwhere c.id > 2\norderby c.name descending\nselect new { c.name, c.id }");
                Assert.Equal(new[] { "Eli", "Dora", "Cem" }, Column(editor, 0, "name"));

                Run(editor, provider, "from c in customers\nselect c.nme");
                Assert.Equal("Messages", editor.Results[0].Text);
                Assert.Contains("Line 2", editor.Results[0].Controls[0].Text);
                Assert.Contains("nme", editor.Results[0].Controls[0].Text);
            }
        }

        [Fact]
        public void AnFSharpQueryGivesItsRows()
        {
            using (DatabaseProvider provider = Databases.Shop(ProviderType.PgSql, Dir))
            using (QueryEditorControl editor = new FSharpQueryEditor())
            {
                // Orders over 100 are id 2 with 500 and id 3 with 700, and sorting by amount
                // descending puts id 3 first. The tuple fields become columns Item1 and Item2.
                Run(editor, provider, "query {\n    for o in orders do\n    where (o.amount > 100)\n    sortByDescending o.amount\n    select (o.id, o.amount) }");
                Assert.Equal(new[] { "3", "2" }, Column(editor, 0, "Item1"));
                Assert.Equal(new[] { "700", "500" }, Column(editor, 0, "Item2"));
            }
        }

        [Fact]
        public void AnRScriptPrintsASummaryOfAColumn()
        {
            using (DatabaseProvider provider = Databases.Shop(ProviderType.SQLite, Dir))
            using (QueryEditorControl editor = new RQueryEditor())
            {
                // The amounts sum to 1250 and the longest name, Dora, has 4 letters. cat separates
                // the two numbers with a space, and the trailing whitespace is trimmed.
                Run(editor, provider, "cat(sum(orders$amount), max(nchar(customers$name)))");
                Assert.Equal("Output", editor.Results[0].Text);
                Assert.Equal("1250 4", editor.Results[0].Controls[0].Text.Trim());
            }
        }
    }
}
