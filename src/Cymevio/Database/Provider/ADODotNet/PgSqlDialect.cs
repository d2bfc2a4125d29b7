using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Cymevio.Database.Provider.Data.Database;
using Npgsql;

namespace Cymevio.Database.Provider.ADODotNet
{
    /// <summary>
    /// PostgreSQL, through Npgsql; plain names are those of the public schema.
    /// </summary>
    public class PgSqlDialect : InformationSchemaDialect
    {
        public override DbProviderFactory Factory
        {
            get { return NpgsqlFactory.Instance; }
        }

        public override string DatabaseKey
        {
            get { return "Database"; }
        }

        protected override string SchemaFilter
        {
            // A condition on TABLE_SCHEMA that leaves out PostgreSQL's two system schemas, so only
            // user schemas take part.
            get { return "TABLE_SCHEMA NOT IN ('pg_catalog', 'information_schema')"; }
        }

        public override string TypeName(Type type, bool key)
        {
            if (type == typeof(int)) return "INTEGER";
            if (type == typeof(long)) return "BIGINT";
            // PostgreSQL has no one-byte integer type, so byte and sbyte widen to SMALLINT.
            if (type == typeof(short) || type == typeof(byte) || type == typeof(sbyte)) return "SMALLINT";
            if (type == typeof(decimal)) return "NUMERIC";
            if (type == typeof(double)) return "DOUBLE PRECISION";
            if (type == typeof(float)) return "REAL";
            if (type == typeof(bool)) return "BOOLEAN";
            if (type == typeof(DateTime)) return "TIMESTAMP";
            if (type == typeof(byte[])) return "BYTEA";
            // Any type not matched above, including enums and Guid, falls back to TEXT.
            return "TEXT";
        }

        public override string QuoteIdentifier(string identifier)
        {
            // Embedded quotes are doubled, so a"b becomes "a""b". Quoting also keeps the name's
            // case, which PostgreSQL would otherwise fold to lower case.
            return "\"" + identifier.Replace("\"", "\"\"") + "\"";
        }

        public override string DefaultSchema(DbConnection connection)
        {
            return "public";
        }

        public override List<string> DatabaseNames(DbConnection connection)
        {
            // Template databases such as template0 and template1 are left out of the list.
            return FirstColumn(Query(connection, "SELECT datname FROM pg_database WHERE NOT datistemplate ORDER BY datname"));
        }

        public override void LoadIndexes(DbConnection connection, string schema, string name, List<IndexData> indexes)
        {
            // Schema and table are passed as parameters and compared with =, so they must match
            // the stored names exactly, case included.
            DataTable table = Query(connection,
                "SELECT i.relname, x.indisprimary FROM pg_index x JOIN pg_class i ON i.oid = x.indexrelid " +
                "JOIN pg_class t ON t.oid = x.indrelid JOIN pg_namespace n ON n.oid = t.relnamespace " +
                "WHERE n.nspname = @schema AND t.relname = @name ORDER BY i.relname",
                "@schema", schema, "@name", name);
            // indisprimary is a boolean column, so the cell is read as a bool.
            foreach (DataRow row in table.Rows)
                indexes.Add(new IndexData(row[0].ToString()) { PrimaryKey = (bool)row[1] });
        }
    }
}
