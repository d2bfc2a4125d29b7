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
    /// <summary>
    /// Against the servers .ci/run starts; CYMEVIO_MARIADB and CYMEVIO_PGSQL point elsewhere.
    /// </summary>
    public class ProviderTests : TempFolder
    {
        public static readonly string MariaDb = Environment.GetEnvironmentVariable("CYMEVIO_MARIADB")
            ?? "Server=127.0.0.1;Port=3306;User ID=cymevio;Password=cymevio;Database=cymevio_test";
        public static readonly string PgSql = Environment.GetEnvironmentVariable("CYMEVIO_PGSQL")
            ?? "Host=127.0.0.1;Port=5432;Username=postgres;Database=cymevio_test";

        public static IEnumerable<object[]> Kinds()
        {
            yield return new object[] { ProviderType.MariaDB };
            yield return new object[] { ProviderType.PgSql };
            yield return new object[] { ProviderType.SQLite };
        }

        /// <summary>
        /// A provider connected to a database that holds customers, orders and a view of both.
        /// </summary>
        private DatabaseProvider Connected(ProviderType kind)
        {
            string connection = kind == ProviderType.MariaDB ? MariaDb : kind == ProviderType.PgSql ? PgSql
                : "Data Source=" + Path.Combine(Dir, "shop.db");
            DatabaseProvider provider = ProviderFactory.CreateProvider(kind);
            provider.Connect(connection, true);
            foreach (string statement in new[] {
                "DROP VIEW IF EXISTS big_orders", "DROP TABLE IF EXISTS orders", "DROP TABLE IF EXISTS customers",
                "CREATE TABLE customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(40) NOT NULL)",
                "CREATE TABLE orders (id INT NOT NULL PRIMARY KEY, customer_id INT, amount INT, FOREIGN KEY (customer_id) REFERENCES customers (id))",
                "INSERT INTO customers VALUES (1, 'Ada'), (2, 'Bob'), (3, 'Cem'), (4, 'Dora'), (5, 'Eli')",
                "INSERT INTO orders VALUES (1, 1, 50), (2, 1, 500), (3, 4, 700)",
                "CREATE VIEW big_orders AS SELECT id, amount FROM orders WHERE amount > 100" })
                provider.ExecuteSelect(statement);
            return provider;
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void ConnectAndBrowseTheDatabase(ProviderType kind)
        {
            using (DatabaseProvider provider = Connected(kind))
            {
                provider.ForceOpenConnection();
                provider.LoadDatabaseList(true);
                string database = kind == ProviderType.SQLite ? "main" : "cymevio_test";
                Assert.Contains(database, provider.Server.Databases.Select(d => d.Name));
                Assert.Equal(database, provider.Server.CurrentDatabase.Name);

                provider.LoadTableList(true);
                provider.LoadViewList(true);
                provider.ForceCloseConnection();
                Assert.Equal(new[] { "customers", "orders" }, provider.Server.CurrentDatabase.Tables.Select(t => t.Name));
                Assert.Equal(new[] { "big_orders" }, provider.Server.CurrentDatabase.Views.Select(v => v.Name));

                TableData orders = (TableData)provider.Server.CurrentDatabase.Tables.Items[1];
                provider.LoadTableData(orders);
                ColumnData[] columns = orders.Columns.ToArray();
                Assert.Equal(new[] { "id", "customer_id", "amount" }, columns.Select(c => c.Name));
                Assert.True(columns[0].IsPrimaryKey && columns[0].NotNull);
                Assert.True(columns[1].IsForeignKey && !columns[1].IsPrimaryKey && !columns[1].NotNull);
                Assert.StartsWith("int", columns[2].ColumnTypeName, StringComparison.OrdinalIgnoreCase);

                if (kind != ProviderType.SQLite)
                {
                    string other = kind == ProviderType.PgSql ? "postgres" : "mysql";
                    provider.ChangeDatabase(other);
                    Assert.Equal(other, provider.CurrentDatabaseName);
                    provider.LoadTableList(true);
                    Assert.DoesNotContain("orders", provider.Server.CurrentDatabase.Tables.Select(t => t.Name));
                }
                provider.Disconnect();
                Assert.Equal("", provider.CurrentDatabaseName);
            }
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void LoadTablesPageByPageViewsAndStatements(ProviderType kind)
        {
            using (DatabaseProvider provider = Connected(kind))
            {
                string select = provider.GetSelectCmd("customers", null) + " ORDER BY id";
                DataTable first = (DataTable)provider.LoadData("customers", select, 1, 2).Data;
                DataTable last = (DataTable)provider.LoadData("customers", select, 3, 2).Data;
                Assert.Equal(new object[] { "Ada", "Bob" }, first.Rows.Cast<DataRow>().Select(r => r["name"]));
                Assert.Equal(new object[] { "Eli" }, last.Rows.Cast<DataRow>().Select(r => r["name"]));
                Assert.Equal("customers", first.TableName);

                DataTable view = (DataTable)provider.LoadData("big_orders", provider.GetSelectCmd("big_orders", null)).Data;
                Assert.Equal(2, view.Rows.Count);

                DataSelectResult total = provider.LoadData("total", "SELECT SUM(amount) AS total FROM orders");
                Assert.Equal(1250, Convert.ToInt32(((DataTable)total.Data).Rows[0]["total"]));
            }
        }

        [Theory]
        [MemberData(nameof(Kinds))]
        public void AQueryDefinitionGivesOneNamedTablePerStatement(ProviderType kind)
        {
            using (DatabaseProvider provider = Connected(kind))
            {
                object hint = null;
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
            MySqlConnectionStringBuilder server = new MySqlConnectionStringBuilder(MariaDb);
            string refusal = null;
            ConnectionData data = null;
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
            data = new ConnectionManager().AddConnection(null, new List<ProviderType> { ProviderType.SQLite, ProviderType.MariaDB });

            Assert.Equal("A connection needs a name.", refusal);
            Assert.Equal("Shop", data.ConnectionName);
            Assert.Equal(server.Database, data.DefaultDatabase);
            using (DatabaseProvider provider = ProviderFactory.CreateProvider(data.ProviderType))
            {
                provider.Connect(data.ConnectionString, true);
                Assert.Equal(server.Database, provider.CurrentDatabaseName);
            }
        }

        [Fact]
        public void AKindThatCannotRunHereIsRefusedByName()
        {
            NotSupportedException refused = Assert.Throws<NotSupportedException>(() => ProviderFactory.CreateProvider(ProviderType.Oracle));
            Assert.Contains("Oracle", refused.Message);
        }
    }
}
