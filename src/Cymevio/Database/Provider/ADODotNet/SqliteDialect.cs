using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Database.Provider.Data.Trigger;
using Mono.Data.Sqlite;

namespace Cymevio.Database.Provider.ADODotNet
{
    /// <summary>
    /// SQLite, through Mono.Data.Sqlite: a file that holds one database, "main".
    /// </summary>
    public class SqliteDialect : SqlDialect
    {
        public override DbProviderFactory Factory
        {
            get { return SqliteFactory.Instance; }
        }

        public override string DatabaseKey
        {
            // The connection-string key that names the SQLite file.
            get { return "Data Source"; }
        }

        public override string TypeName(Type type, bool key)
        {
            // SQLite has no boolean type, so bool is stored as an INTEGER 0 or 1 along with all
            // the integer types.
            if (type == typeof(int) || type == typeof(long) || type == typeof(short) || type == typeof(byte) || type == typeof(sbyte) || type == typeof(bool)) return "INTEGER";
            if (type == typeof(double) || type == typeof(float)) return "REAL";
            if (type == typeof(decimal)) return "NUMERIC";
            if (type == typeof(byte[])) return "BLOB";
            return "TEXT";
        }

        public override string QuoteIdentifier(string identifier)
        {
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        public override string DefaultSchema(DbConnection connection)
        {
            return "main";
        }

        public override List<string> DatabaseNames(DbConnection connection)
        {
            // Only "main" is listed. Databases attached to the connection are not.
            return new List<string> { "main" };
        }

        public override List<string> ObjectNames(DbConnection connection, bool views)
        {
            // The underscore is a LIKE wildcard, so this hides SQLite's own tables and also any
            // name that starts with "sqlite" followed by one more character.
            return FirstColumn(Query(connection,
                "SELECT name FROM sqlite_master WHERE type = @type AND name NOT LIKE 'sqlite_%' ORDER BY name",
                "@type", views ? "view" : "table"));
        }

        public override void LoadColumns(DbConnection connection, string schema, string name, DbBaseCollection<ColumnData> columns)
        {
            List<string> foreignKeys = new List<string>();
            foreach (DataRow row in Query(connection, "PRAGMA foreign_key_list(" + QuoteIdentifier(name) + ")").Rows)
                foreignKeys.Add(row["from"].ToString());
            foreach (DataRow row in Query(connection, "PRAGMA table_info(" + QuoteIdentifier(name) + ")").Rows)
            {
                ColumnData column = new ColumnData(row["name"].ToString());
                column.ColumnTypeName = row["type"].ToString();
                // notnull and pk come back as integers. pk is the column's 1-based position in the
                // primary key and 0 when the column is not part of it.
                column.NotNull = Convert.ToInt64(row["notnull"]) != 0;
                column.IsPrimaryKey = Convert.ToInt64(row["pk"]) != 0;
                column.IsForeignKey = foreignKeys.Contains(column.Name);
                columns.Add(column);
            }
        }

        public override void LoadIndexes(DbConnection connection, string schema, string name, List<IndexData> indexes)
        {
            // Older SQLite versions give no "origin" column, and then PrimaryKey stays false. "pk"
            // marks the index SQLite made for a PRIMARY KEY constraint.
            foreach (DataRow row in Query(connection, "PRAGMA index_list(" + QuoteIdentifier(name) + ")").Rows)
                indexes.Add(new IndexData(row["name"].ToString()) { PrimaryKey = row.Table.Columns.Contains("origin") && row["origin"].ToString() == "pk" });
        }

        public override void LoadTriggers(DbConnection connection, string schema, string name, List<TriggerData> triggers)
        {
            // Triggers are matched to the table through tbl_name, passed as a parameter.
            foreach (string trigger in FirstColumn(Query(connection,
                "SELECT name FROM sqlite_master WHERE type = 'trigger' AND tbl_name = @name ORDER BY name", "@name", name)))
                triggers.Add(new TriggerData(trigger));
        }
    }
}
