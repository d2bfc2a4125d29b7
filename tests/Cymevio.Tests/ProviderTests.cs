/*
 * Xunit tests that run the database provider layer once for each kind in Databases.Kinds, each
 * test building its own provider through Connected and disposing it with a using block. They
 * expect a shop schema with tables customers and orders, a view big_orders, and customers Ada,
 * Bob, Cem, Dora and Eli in id order. The tests cover browsing the schema, paging rows and
 * splitting a multi-statement query. One test drives the modal connection dialog from a WinForms
 * timer that fills the form once it is open, and the last checks that the factory refuses a kind
 * it cannot create.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Framework.Connection;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Database.Provider.Logic;
using Cymevio.Framework.Data;
using MySqlConnector;
using Xunit;

namespace Cymevio.Tests
{
    public class ProviderTests : TempFolder
    {
        /// <summary>
        /// Each call gives a new provider over the shop database kept under Dir for the given kind,
        /// and the caller owns and disposes it.
        /// </summary>
        private DatabaseProvider Connected(ProviderType kind)
        {
            return Databases.Shop(kind, Dir);
        }

        /// <summary>
        /// The theory runs once per entry that Databases.Kinds yields, so every assertion below
        /// must hold for SQLite, MariaDB and PostgreSQL alike.
        /// </summary>
        [Theory]
        [MemberData(nameof(Databases.Kinds), MemberType = typeof(Databases))]
        public void ConnectAndBrowseTheDatabase(ProviderType kind)
        {
            using (DatabaseProvider provider = Connected(kind))
            {
                provider.ForceOpenConnection();
                provider.LoadDatabaseList(true);
                // SQLite reports its single database as "main", while the server kinds open the
                // cymevio_test database, which must also become the current one.
                string database = kind == ProviderType.SQLite ? "main" : "cymevio_test";
                Assert.Contains(database, provider.Server.Databases.Select(d => d.Name));
                Assert.Equal(database, provider.Server.CurrentDatabase.Name);

                provider.LoadTableList(true);
                provider.LoadViewList(true);
                // The lists are loaded before the connection is closed, and the assertions after
                // it read the cached Server model, so they hold without an open connection.
                provider.ForceCloseConnection();
                Assert.Equal(new[] { "customers", "orders" }, provider.Server.CurrentDatabase.Tables.Select(t => t.Name));
                Assert.Equal(new[] { "big_orders" }, provider.Server.CurrentDatabase.Views.Select(v => v.Name));

                // Index 1 is orders because the assertion above fixes the table order as customers
                // then orders.
                TableData orders = (TableData)provider.Server.CurrentDatabase.Tables.Items[1];
                provider.LoadTableData(orders);
                ColumnData[] columns = orders.Columns.ToArray();
                Assert.Equal(new[] { "id", "customer_id", "amount" }, columns.Select(c => c.Name));
                // The id column must be a non-null primary key, customer_id a nullable foreign key
                // that is not part of the key, and the amount type name must start with "int" on
                // every kind, compared ignoring case.
                Assert.True(columns[0].IsPrimaryKey && columns[0].NotNull);
                Assert.True(columns[1].IsForeignKey && !columns[1].IsPrimaryKey && !columns[1].NotNull);
                Assert.StartsWith("int", columns[2].ColumnTypeName, StringComparison.OrdinalIgnoreCase);

                // SQLite has no other database to switch to, so only the server kinds switch, each
                // to a database that comes with the server and does not hold the shop tables.
                if (kind != ProviderType.SQLite)
                {
                    string other = kind == ProviderType.PgSql ? "postgres" : "mysql";
                    provider.ChangeDatabase(other);
                    Assert.Equal(other, provider.CurrentDatabaseName);
                    provider.LoadTableList(true);
                    Assert.DoesNotContain("orders", provider.Server.CurrentDatabase.Tables.Select(t => t.Name));
                }
                provider.Disconnect();
                // After Disconnect the current database name is the empty string rather than the
                // last one used.
                Assert.Equal("", provider.CurrentDatabaseName);
            }
        }

        [Theory]
        [MemberData(nameof(Databases.Kinds), MemberType = typeof(Databases))]
        public void LoadTablesPageByPageViewsAndStatements(ProviderType kind)
        {
            using (DatabaseProvider provider = Connected(kind))
            {
                // ORDER BY id fixes the row order so the pages are stable; with two rows a page,
                // page 1 holds Ada and Bob and page 3 starts at the fifth row, where only Eli
                // remains.
                string select = provider.GetSelectCmd("customers", null) + " ORDER BY id";
                DataTable first = (DataTable)provider.LoadData("customers", select, 1, 2).Data;
                DataTable last = (DataTable)provider.LoadData("customers", select, 3, 2).Data;
                Assert.Equal(new object[] { "Ada", "Bob" }, first.Rows.Cast<DataRow>().Select(r => r["name"]));
                Assert.Equal(new object[] { "Eli" }, last.Rows.Cast<DataRow>().Select(r => r["name"]));
                // The returned DataTable takes the name passed as the first argument of LoadData.
                Assert.Equal("customers", first.TableName);

                DataTable view = (DataTable)provider.LoadData("big_orders", provider.GetSelectCmd("big_orders", null)).Data;
                Assert.Equal(2, view.Rows.Count);

                // The same call also runs a free statement under any chosen name; Convert.ToInt32
                // keeps the check independent of the numeric type each provider returns for SUM.
                DataSelectResult total = provider.LoadData("total", "SELECT SUM(amount) AS total FROM orders");
                Assert.Equal(1250, Convert.ToInt32(((DataTable)total.Data).Rows[0]["total"]));
            }
        }

        [Theory]
        [MemberData(nameof(Databases.Kinds), MemberType = typeof(Databases))]
        public void AQueryDefinitionGivesOneNamedTablePerStatement(ProviderType kind)
        {
            using (DatabaseProvider provider = Connected(kind))
            {
                // The hint goes in as null and comes back as the list of statements the text was
                // split into.
                object hint = null;
                // The semicolon inside the literal 'a;b' and the trailing "--" comment must not
                // start a new statement, so the text yields exactly two results named report_1 and
                // report_2.
                DataSet result = new QueryMachine().ExecuteQuery(provider, "report",
                    "SELECT name FROM customers WHERE name LIKE 'A%'; -- the first\nSELECT amount FROM orders WHERE 'a;b' <> '' AND amount > 600;", ref hint);

                Assert.Equal(new[] { "report_1", "report_2" }, result.Tables.Cast<DataTable>().Select(t => t.TableName));
                Assert.Equal("Ada", result.Tables[0].Rows[0]["name"]);
                Assert.Equal(1, result.Tables[1].Rows.Count);
                List<QueryItem> items = Assert.IsType<List<QueryItem>>(hint);
                Assert.Equal("report_2", items[1].ResultName);
                Assert.StartsWith("SELECT amount", items[1].Text);
            }
        }

        [Fact]
        public void TheConnectionDialogBuildsAConnectionThatConnectsAndRefusesAMissingName()
        {
            MySqlConnectionStringBuilder server = new MySqlConnectionStringBuilder(Databases.MariaDb);
            string refusal = null;
            ConnectionData data = null;
            // AddConnection shows the dialog modally and blocks, so the timer ticks on the UI
            // thread every 100 ms until a form titled "Connection" is open, then stops itself so
            // the handler runs only once.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += delegate
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == "Connection");
                if (form == null)
                    return;
                timer.Stop();
                Control Field(string name) => form.Controls.Find(name, false).Single();
                ((ComboBox)Field("cbKind")).SelectedItem = ProviderType.MariaDB;
                Field("txtServer").Text = server.Server;
                Field("txtPort").Text = server.Port.ToString();
                Field("txtUser").Text = server.UserID;
                Field("txtPassword").Text = server.Password;
                Field("txtDatabase").Text = server.Database;
                ((Button)Field("btnOk")).PerformClick();
                refusal = Field("lbError").Text;
                Field("txtName").Text = "Shop";
                ((Button)Field("btnOk")).PerformClick();
            };
            timer.Start();
            // Only SQLite and MariaDB are offered in the kind list, and the handler picks MariaDB.
            data = new ConnectionManager().AddConnection(null, new List<ProviderType> { ProviderType.SQLite, ProviderType.MariaDB });

            Assert.Equal("A connection needs a name.", refusal);
            Assert.Equal("Shop", data.ConnectionName);
            Assert.Equal(server.Database, data.DefaultDatabase);
            // The returned connection string is proved by connecting a fresh provider of the
            // returned kind and reading back the default database.
            using (DatabaseProvider provider = ProviderFactory.CreateProvider(data.ProviderType))
            {
                provider.Connect(data.ConnectionString, true);
                Assert.Equal(server.Database, provider.CurrentDatabaseName);
            }
        }

        [Fact]
        public void AKindThatCannotRunHereIsRefusedByName()
        {
            // Asking the factory for Oracle throws NotSupportedException, and the message names
            // the kind.
            NotSupportedException refused = Assert.Throws<NotSupportedException>(() => ProviderFactory.CreateProvider(ProviderType.Oracle));
            Assert.Contains("Oracle", refused.Message);
        }
    }
}
