using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Database.Provider.Data.Trigger;

namespace Cymevio.Database.Provider.ADODotNet
{
    /// <summary>
    /// SQL Server and SQL Azure, through the framework's SqlClient; plain names are those of dbo.
    /// </summary>
    public class MsSqlDialect : InformationSchemaDialect
    {
        public override DbProviderFactory Factory
        {
            get { return SqlClientFactory.Instance; }
        }

        public override string DatabaseKey
        {
            get { return "Initial Catalog"; }
        }

        protected override string SchemaFilter
        {
            get { return "TABLE_CATALOG = DB_NAME()"; }
        }

        public override string TypeName(Type type, bool key)
        {
            if (type == typeof(int)) return "INT";
            if (type == typeof(long)) return "BIGINT";
            if (type == typeof(short) || type == typeof(byte) || type == typeof(sbyte)) return "SMALLINT";
            if (type == typeof(decimal)) return "DECIMAL(28,8)";
            if (type == typeof(double)) return "FLOAT";
            if (type == typeof(float)) return "REAL";
            if (type == typeof(bool)) return "BIT";
            if (type == typeof(DateTime)) return "DATETIME2";
            if (type == typeof(byte[])) return "VARBINARY(MAX)";
            return key ? "NVARCHAR(450)" : "NVARCHAR(MAX)";
        }

        public override string QuoteIdentifier(string identifier)
        {
            return "[" + identifier.Replace("]", "]]") + "]";
        }

        public override string DefaultSchema(DbConnection connection)
        {
            return "dbo";
        }

        public override List<string> DatabaseNames(DbConnection connection)
        {
            return FirstColumn(Query(connection, "SELECT name FROM sys.databases ORDER BY name"));
        }

        public override void LoadIndexes(DbConnection connection, string schema, string name, List<IndexData> indexes)
        {
            DataTable table = Query(connection,
                "SELECT i.name, i.is_primary_key FROM sys.indexes i WHERE i.object_id = OBJECT_ID(@name) AND i.name IS NOT NULL ORDER BY i.name",
                "@name", QuoteIdentifier(schema) + "." + QuoteIdentifier(name));
            foreach (DataRow row in table.Rows)
                indexes.Add(new IndexData(row[0].ToString()) { PrimaryKey = (bool)row[1] });
        }

        public override void LoadTriggers(DbConnection connection, string schema, string name, List<TriggerData> triggers)
        {
            foreach (string trigger in FirstColumn(Query(connection,
                "SELECT name FROM sys.triggers WHERE parent_id = OBJECT_ID(@name) ORDER BY name",
                "@name", QuoteIdentifier(schema) + "." + QuoteIdentifier(name))))
                triggers.Add(new TriggerData(trigger));
        }
    }
}
