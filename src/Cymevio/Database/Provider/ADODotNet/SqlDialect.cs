using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Database.Provider.Data.Trigger;

namespace Cymevio.Database.Provider.ADODotNet
{
    /// <summary>
    /// What differs between the database kinds: the ADO.NET factory, how names are quoted and how
    /// the server is asked for its objects.
    /// </summary>
    public abstract class SqlDialect
    {
        public abstract DbProviderFactory Factory { get; }

        /// <summary>
        /// The connection string key that names the database.
        /// </summary>
        public abstract string DatabaseKey { get; }

        public abstract string QuoteIdentifier(string identifier);

        /// <summary>
        /// The column type for values of a .NET type; key columns get one that can be indexed.
        /// </summary>
        public abstract string TypeName(Type type, bool key);

        /// <summary>
        /// The schema that plain names belong to.
        /// </summary>
        public abstract string DefaultSchema(DbConnection connection);

        public abstract List<string> DatabaseNames(DbConnection connection);

        /// <summary>
        /// The names of the current database's tables, or of its views.
        /// </summary>
        public abstract List<string> ObjectNames(DbConnection connection, bool views);

        public abstract void LoadColumns(DbConnection connection, string schema, string name, DbBaseCollection<ColumnData> columns);

        public abstract void LoadIndexes(DbConnection connection, string schema, string name, List<IndexData> indexes);

        public abstract void LoadTriggers(DbConnection connection, string schema, string name, List<TriggerData> triggers);

        /// <summary>
        /// A text as a string literal: quotes doubled.
        /// </summary>
        public virtual string QuoteLiteral(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }

        /// <summary>
        /// A name as the server reads it: each part of "schema.name" quoted.
        /// </summary>
        public string QuoteName(string name)
        {
            string[] parts = name.Split(new[] { '.' }, 2);
            return parts.Length == 2 ? QuoteIdentifier(parts[0]) + "." + QuoteIdentifier(parts[1]) : QuoteIdentifier(name);
        }

        /// <summary>
        /// The rows of a statement with its parameters, given as name and value in turn.
        /// </summary>
        protected static DataTable Query(DbConnection connection, string statement, params object[] parameters)
        {
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = statement;
                for (int i = 0; i < parameters.Length; i += 2)
                {
                    DbParameter parameter = command.CreateParameter();
                    parameter.ParameterName = (string)parameters[i];
                    parameter.Value = parameters[i + 1];
                    command.Parameters.Add(parameter);
                }
                DataTable table = new DataTable();
                using (DbDataReader reader = command.ExecuteReader())
                    table.Load(reader);
                return table;
            }
        }

        protected static List<string> FirstColumn(DataTable table)
        {
            List<string> values = new List<string>();
            foreach (DataRow row in table.Rows)
                values.Add(row[0].ToString());
            return values;
        }
    }
}
