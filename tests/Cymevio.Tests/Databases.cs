/*
 * Supplies the connection strings and shop data the tests share. Each server string can be
 * replaced through an environment variable. Shop rebuilds the same tables and rows on a MariaDB,
 * PostgreSQL or SQLite database each time it is called.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Cymevio.Database.Provider;

namespace Cymevio.Tests
{
    /// <summary>
    /// The databases the tests use: the servers .ci/run starts (CYMEVIO_MARIADB and CYMEVIO_PGSQL
    /// point elsewhere) and a SQLite file.
    /// </summary>
    public static class Databases
    {
        public static readonly string MariaDb = Environment.GetEnvironmentVariable("CYMEVIO_MARIADB")
            ?? "Server=127.0.0.1;Port=3306;User ID=cymevio;Password=cymevio;Database=cymevio_test";
        public static readonly string PgSql = Environment.GetEnvironmentVariable("CYMEVIO_PGSQL")
            ?? "Host=127.0.0.1;Port=5432;Username=postgres;Database=cymevio_test";

        public static readonly string MongoDb = Environment.GetEnvironmentVariable("CYMEVIO_MONGODB")
            ?? "mongodb://127.0.0.1:27017/cymevio_test";

        /// <summary>
        /// Each object[] is the argument list of one test case when an xUnit theory uses this as
        /// member data, so such a theory runs once per provider.
        /// </summary>
        public static IEnumerable<object[]> Kinds()
        {
            yield return new object[] { ProviderType.MariaDB };
            yield return new object[] { ProviderType.PgSql };
            yield return new object[] { ProviderType.SQLite };
        }

        /// <summary>
        /// A provider connected to a database that holds customers, orders and a view of both, and
        /// none of the tables that imports make.
        /// </summary>
        public static DatabaseProvider Shop(ProviderType kind, string dir)
        {
            // SQLite gets a shop.db file in the given folder, so each test folder has its own
            // database, while the two servers are shared.
            string connection = kind == ProviderType.MariaDB ? MariaDb : kind == ProviderType.PgSql ? PgSql
                : "Data Source=" + Path.Combine(dir, "shop.db");
            DatabaseProvider provider = ProviderFactory.CreateProvider(kind);
            provider.Connect(connection, true);
            // The view is dropped first, and orders before customers, since the view reads orders
            // and orders hold a foreign key to customers. The inserts give five customers and
            // three orders, of which orders 2 and 3 exceed 100 and make up big_orders.
            foreach (string statement in new[] {
                "DROP VIEW IF EXISTS big_orders", "DROP TABLE IF EXISTS orders", "DROP TABLE IF EXISTS customers",
                "DROP TABLE IF EXISTS people", "DROP TABLE IF EXISTS items",
                "CREATE TABLE customers (id INT NOT NULL PRIMARY KEY, name VARCHAR(40) NOT NULL)",
                "CREATE TABLE orders (id INT NOT NULL PRIMARY KEY, customer_id INT, amount INT, FOREIGN KEY (customer_id) REFERENCES customers (id))",
                "INSERT INTO customers VALUES (1, 'Ada'), (2, 'Bob'), (3, 'Cem'), (4, 'Dora'), (5, 'Eli')",
                "INSERT INTO orders VALUES (1, 1, 50), (2, 1, 500), (3, 4, 700)",
                "CREATE VIEW big_orders AS SELECT id, amount FROM orders WHERE amount > 100" })
                provider.ExecuteSelect(statement);
            // The provider is returned still connected, and the tests dispose it with using.
            return provider;
        }
    }
}
