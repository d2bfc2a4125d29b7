/*
 * Checks import and export between live MariaDB and PostgreSQL shop databases, CSV, XML and
 * SpreadsheetML files, and project files. Most tests arm Dialogs.OnShown with the dialog's title
 * and then show the dialog, so the watcher fills its fields and presses OK. Results are read back
 * from the files written, from window.Messages and from queries through Column. The shop databases
 * come from Databases.Shop in the test folder and hold five customers, Ada to Eli, and three
 * orders of 50, 500 and 700.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Logic.Import;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data.Database;
using Xunit;

namespace Cymevio.Tests
{
    public class ImportExportTests : TempFolder
    {
        /// <summary>
        /// Checks each named item of the list. A name not in the list makes IndexOf return -1, and
        /// SetItemChecked then throws, failing the test.
        /// </summary>
        private static void Check(Control tables, params string[] names)
        {
            CheckedListBox list = (CheckedListBox)tables;
            foreach (string name in names)
                list.SetItemChecked(list.Items.IndexOf(name), true);
        }

        /// <summary>
        /// Runs the select and returns the first column of every row in order as boxed values, so
        /// asserts compare against object arrays of the provider's own types.
        /// </summary>
        private static List<object> Column(DatabaseProvider provider, string statement)
        {
            return provider.ExecuteSelect(statement).Rows.Cast<DataRow>().Select(row => row[0]).ToList();
        }

        [Fact]
        public void APackageOfTwoTablesMovesTheirStructureAndRowsToAnotherDatabase()
        {
            string file = Path.Combine(Dir, "shop.xml");
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            using (DatabaseProvider pg = Databases.Shop(ProviderType.PgSql, Dir))
            {
                // Empties the PostgreSQL copy, the view first, so the import has to create both
                // tables itself; ExecuteSelect also carries these DDL statements.
                foreach (string statement in new[] { "DROP VIEW big_orders", "DROP TABLE orders", "DROP TABLE customers" })
                    pg.ExecuteSelect(statement);
                MainWindow window = new MainWindow(maria);
                // The export watcher ticks customers and orders and names the package file that
                // the import watcher then reads.
                Dialogs.OnShown("Package Export", field => { Check(field("clbTables"), "customers", "orders"); field("txtFile").Text = file; });
                using (PackageExportDialog dialog = new PackageExportDialog(window, maria, null, new PackageExportSettings()))
                    dialog.ShowDialog();
                Dialogs.OnShown("Package Import", field => field("txtFile").Text = file);
                using (PackageImportDialog dialog = new PackageImportDialog(pg, window))
                    dialog.ShowDialog();

                Assert.Equal(new[] { "2 tables exported.", "2 tables imported." }, window.Messages);
                // The table list and then the table's columns are loaded fresh, so the asserts see
                // what the import created: id is a not-null primary key, and name is not-null but
                // not a key.
                pg.LoadTableList(true);
                TableData customers = pg.Server.CurrentDatabase.Tables.OfType<TableData>().Single(t => t.Name == "customers");
                pg.LoadTableData(customers);
                Assert.Equal(new[] { "id True True", "name False True" }, customers.Columns.Select(c => c.Name + " " + c.IsPrimaryKey + " " + c.NotNull));
                Assert.Equal(new object[] { "Ada", "Bob", "Cem", "Dora", "Eli" }, Column(pg, "SELECT name FROM customers ORDER BY id"));
                Assert.Equal(new object[] { 50, 500, 700 }, Column(pg, "SELECT amount FROM orders ORDER BY id"));
            }
        }

        [Fact]
        public void ATableExportedToCsvHoldsItsHeaderAndRows()
        {
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = new MainWindow(maria);
                Dialogs.OnShown("Data Export", field => { Check(field("clbTables"), "orders"); field("txtFolder").Text = Dir; });
                MultipleDataExportDialog.Show(null, maria, window);

                // The export writes one file per ticked table, named after it, into the chosen
                // folder: a header of column names, then one comma-separated line per row.
                Assert.Equal(new[] { "id,customer_id,amount", "1,1,50", "2,1,500", "3,4,700" }, File.ReadAllLines(Path.Combine(Dir, "orders.csv")));
            }
        }

        [Fact]
        public void AGivenTableIsExportedAsXmlOrExcelByTheFilesExtension()
        {
            DataTable data = new DataTable();
            data.Columns.Add("city", typeof(string));
            data.Columns.Add("people", typeof(int));
            data.Rows.Add("Oslo & Bergen", 7);
            // One DataTable goes to both files, and the manager picks the format from the
            // extension: XML for .xml, SpreadsheetML for .xls.
            using (DataExportManager manager = new DataExportManager())
                foreach (string name in new[] { "cities.xml", "cities.xls" })
                    manager.ExportData(null, new DataExportOptions { FilePath = Path.Combine(Dir, name), ExportType = DataExportType.DataTable, DataToExport = data });

            DataTable read = new DataTable();
            read.ReadXml(Path.Combine(Dir, "cities.xml"));
            // Reading back the int 7, not the string "7", shows that the XML carries the column
            // types with it.
            Assert.Equal(7, read.Rows[0]["people"]);
            string excel = File.ReadAllText(Path.Combine(Dir, "cities.xls"));
            // The ampersand is escaped, and each cell's type follows its column: String for city,
            // Number for people.
            Assert.Contains("<Cell><Data ss:Type=\"String\">Oslo &amp; Bergen</Data></Cell><Cell><Data ss:Type=\"Number\">7</Data></Cell>", excel);
        }

        [Fact]
        public void ACsvFileIsImportedIntoANewTableAndIntoAnExistingOneThroughItsMapping()
        {
            // people.csv uses commas and CRLF, with a quoted field holding a comma and doubled
            // quotes, a date, a decimal and an empty last value. more.csv uses semicolons and LF,
            // with headers no and label that match no column of customers.
            string people = FileWith("people.csv", "id,name,joined,score\r\n1,\"Lee, \"\"Jo\"\"\",2024-01-02,1.5\r\n2,Max,2024-02-03,\r\n");
            string more = FileWith("more.csv", "no;label\n6;Fay\n7;Gus\n");
            using (DatabaseProvider pg = Databases.Shop(ProviderType.PgSql, Dir))
            {
                MainWindow window = new MainWindow(pg);
                Dialogs.OnShown("CSV Import", field => { field("txtFile").Text = people; field("cbTable").Text = "people"; });
                using (DataImportDialog dialog = new DataImportDialog(pg, window))
                    dialog.ShowDialog();
                // The second column of the mapping grid names the target column for each file
                // column in row order, so no goes to id and label goes to name. Five customers
                // plus 6 Fay and 7 Gus leave Eli, Fay and Gus from id 5 up.
                Dialogs.OnShown("Import Data", field =>
                {
                    field("txtDelimiter").Text = ";";
                    field("txtFile").Text = more;
                    field("cbTable").Text = "customers";
                    DataGridView mapping = (DataGridView)field("dgvMapping");
                    mapping.Rows[0].Cells[1].Value = "id";
                    mapping.Rows[1].Cells[1].Value = "name";
                });
                using (DataImportDialog2 dialog = new DataImportDialog2(pg, window, window))
                    dialog.ShowDialog();

                Assert.Equal(new[] { "2 rows imported into people.", "2 rows imported into customers." }, window.Messages);
                DataTable imported = pg.ExecuteSelect("SELECT * FROM people ORDER BY id");
                // The new table's types come from the values: 1 becomes a long, the date a
                // DateTime and 1.5 a decimal. The quoted field unescapes to Lee, "Jo", and the
                // empty score is stored as null.
                Assert.Equal(new object[] { 1L, "Lee, \"Jo\"", new DateTime(2024, 1, 2), 1.5m }, imported.Rows[0].ItemArray);
                Assert.Equal(DBNull.Value, imported.Rows[1]["score"]);
                Assert.Equal(new object[] { "Eli", "Fay", "Gus" }, Column(pg, "SELECT name FROM customers WHERE id >= 5 ORDER BY id"));
                Assert.Equal(100, window.Progress.Last());
            }
        }

        [Fact]
        public void ABadRowIsNamedAndNothingIsImported()
        {
            // Row numbers count the header as row 1, so 9,Ida,x is row 3, with three values
            // against two headers, and ten is in row 2. Neither file adds any row, not even the
            // valid 8,Hal, so customers stays at five.
            string extraValue = FileWith("extra.csv", "id,name\n8,Hal\n9,Ida,x\n");
            string notANumber = FileWith("text.csv", "id,name\nten,Jan\n");
            using (DatabaseProvider pg = Databases.Shop(ProviderType.PgSql, Dir))
            {
                CsvImportManager manager = new CsvImportManager();
                Assert.Equal("Row 3 has 3 values, the header 2.", Assert.Throws<InvalidDataException>(
                    () => manager.ImportData(extraValue, "customers", pg, new CsvImportParameters())).Message);
                Assert.StartsWith("Row 2: the value \"ten\" of column id", Assert.Throws<InvalidDataException>(
                    () => manager.ImportData(notANumber, "customers", pg, new CsvImportParameters())).Message);
                Assert.Equal(5, Column(pg, "SELECT id FROM customers").Count);
            }
        }

        [Fact]
        public void AnXmlDataFileIsBulkImportedIntoATable()
        {
            string file = FileWith("items.xml", "<NewDataSet><items><code>A1</code><qty>3</qty></items><items><code>B2</code><qty>10</qty></items></NewDataSet>");
            using (DatabaseProvider maria = Databases.Shop(ProviderType.MariaDB, Dir))
            {
                MainWindow window = new MainWindow(maria);
                Dialogs.OnShown("XML Import", field => { field("txtFile").Text = file; field("txtTable").Text = "items"; });
                using (XmlImportDialog dialog = new XmlImportDialog(maria, window))
                    dialog.ShowDialog();

                // The import creates items from the XML with qty as a 64-bit integer; ordering by
                // qty descending puts B2 with 10 first.
                DataTable items = maria.ExecuteSelect("SELECT code, qty FROM items ORDER BY qty DESC");
                Assert.Equal(typeof(long), items.Columns["qty"].DataType);
                Assert.Equal(new object[] { "B2", 10L }, items.Rows[0].ItemArray);
            }
        }

        [Fact]
        public void SelectedProjectFilesAreSavedToAnExistingFolderUnderTheirNames()
        {
            string folder = Path.Combine(Dir, "out");
            Dictionary<string, string> files = new Dictionary<string, string>
            {
                { "Sales.docrep", FileWith("tmp1.docrep", "<report/>") },
                { "Costs.Chart", FileWith("tmp2.Chart", "chart") }
            };
            string refusal = null;
            // The first OK names a folder that does not exist yet and is refused. The folder is
            // then created, and OnShown's OK saves each file under its dictionary key rather than
            // its temporary name.
            Dialogs.OnShown("Export Files", field =>
            {
                field("txtFolder").Text = folder;
                ((Button)field("btnOk")).PerformClick();
                refusal = field("lbError").Text;
                Directory.CreateDirectory(folder);
            });
            FileExportDialog.Show(null, new MainWindow(null), files);

            Assert.Equal("Choose an existing folder.", refusal);
            Assert.Equal("<report/>", File.ReadAllText(Path.Combine(folder, "Sales.docrep")));
            Assert.Equal("chart", File.ReadAllText(Path.Combine(folder, "Costs.Chart")));
        }
    }
}
