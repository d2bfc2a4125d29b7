/*
 * Database provider over ADO.NET, with a dialect supplying the factory, SQL quoting, types and the
 * catalog queries. Each call opens the connection through Opened and closes it afterwards, unless
 * ForceOpenConnection keeps it open. Lists of databases, tables and views are cached on Server
 * until asked to refresh. Every loaded result records its SELECT statement under the result's Id.
 * UpdateData later uses that statement to build a command builder that writes changes back.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;

namespace Cymevio.Database.Provider.ADODotNet
{
    /// <summary>
    /// A provider for the kinds that ADO.NET reaches here; the dialect holds what differs between
    /// them.
    /// </summary>
    public class AdoNetProvider : DatabaseProvider
    {
        private readonly SqlDialect dialect;
        /// <summary>
        /// Recreated by every Connect and set to null by Disconnect; the methods that go through
        /// Opened throw while it is null.
        /// </summary>
        private DbConnection connection;
        /// <summary>
        /// The string given to Connect, changed only by ChangeDatabase; it keeps any password an
        /// open connection hides.
        /// </summary>
        private string connectionString;
        /// <summary>
        /// When true, the connection stays open between calls.
        /// </summary>
        private bool forcedOpen;
        /// <summary>
        /// Maps a loaded result's Id to the statement that produced it, for UpdateData.
        /// </summary>
        private readonly Dictionary<Guid, string> statements = new Dictionary<Guid, string>();

        public AdoNetProvider(ProviderType providerType, SqlDialect dialect) : base(providerType)
        {
            this.dialect = dialect;
        }

        public override string CurrentDatabaseName
        {
            // "" while not connected.
            get { return connection != null ? connection.Database : ""; }
        }

        public override bool SupportPaging
        {
            get { return true; }
        }

        public override bool SupportDataEdit
        {
            get { return true; }
        }

        public override void Connect(string connectionString, bool open)
        {
            // Disconnect first, so a previous connection is disposed and the forced-open state is
            // cleared.
            Disconnect();
            this.connectionString = connectionString;
            connection = dialect.Factory.CreateConnection();
            connection.ConnectionString = connectionString;
            if (open)
            {
                // The connection is opened only long enough to read ServerVersion. forcedOpen is
                // false after Disconnect, so the Closer closes it again.
                using (Opened())
                    ServerInfo = connection.ServerVersion;
            }
        }

        public override void Disconnect()
        {
            if (connection != null)
            {
                connection.Dispose();
                connection = null;
            }
            forcedOpen = false;
        }

        public override void ForceOpenConnection()
        {
            if (connection.State != ConnectionState.Open)
                connection.Open();
            forcedOpen = true;
        }

        public override void ForceCloseConnection()
        {
            // Cleared before closing, so the next Opened call closes after itself again.
            forcedOpen = false;
            if (connection != null)
                connection.Close();
        }

        /// <summary>
        /// Takes the new database into the connection string, so that it holds however often the
        /// connection is opened again. The string given to Connect is the base: an open
        /// connection no longer shows its password.
        /// </summary>
        public override void ChangeDatabase(string databaseName)
        {
            DbConnectionStringBuilder builder = dialect.Factory.CreateConnectionStringBuilder();
            builder.ConnectionString = connectionString;
            // Returns when the stored string already names this database; the key comes from the
            // dialect.
            if (builder.ContainsKey(dialect.DatabaseKey) && builder[dialect.DatabaseKey].ToString() == databaseName)
                return;
            if (dialect is SqliteDialect)
                return;
            bool reopen = forcedOpen;
            // The connection string is changed with the connection closed. Only a forced-open
            // connection is reopened; otherwise the next Opened call opens with the new string.
            connection.Close();
            // Example: "Server=s;Database=a" with DatabaseKey "Database" becomes
            // "Server=s;Database=b".
            builder[dialect.DatabaseKey] = databaseName;
            connectionString = builder.ConnectionString;
            connection.ConnectionString = connectionString;
            if (reopen)
                connection.Open();
            Server.CurrentDatabase = FindDatabase(databaseName);
        }

        public override List<DbObjectType> DatabaseObjects()
        {
            return new List<DbObjectType> { DbObjectType.Table, DbObjectType.View };
        }

        public override void LoadDatabaseList(bool refresh)
        {
            if (!refresh && Server.Databases.Count > 0)
                return;
            List<string> names;
            using (Opened())
                names = dialect.DatabaseNames(connection);
            List<DatabaseData> databases = new List<DatabaseData>();
            foreach (string name in names)
                databases.Add(Server.Databases.Find(database => database.Name == name) ?? new DatabaseData(name));
            Server.Databases.Clear();
            Server.Databases.AddRange(databases);
            // The current database follows the name the connection reports after listing.
            Server.CurrentDatabase = FindDatabase(CurrentDatabaseName);
        }

        public override void LoadTableList(bool refresh)
        {
            TableDataCollection tables = Server.CurrentDatabase.Tables;
            // An empty list counts as not loaded, so a database with no tables is asked again on
            // each call.
            if (!refresh && tables.Count > 0)
                return;
            tables.Clear();
            using (Opened())
                foreach (string name in dialect.ObjectNames(connection, false))
                    tables.Add(new TableData(name));
        }

        public override void LoadViewList(bool refresh)
        {
            DbBaseCollection<DbBaseData> views = Server.CurrentDatabase.Views;
            if (!refresh && views.Count > 0)
                return;
            views.Clear();
            using (Opened())
                foreach (string name in dialect.ObjectNames(connection, true))
                    views.Add(new ViewData(name));
        }

        public override void LoadTableData(TableData table)
        {
            table.Columns.Clear();
            using (Opened())
                dialect.LoadColumns(connection, SchemaOf(table.Name), NameOf(table.Name), table.Columns);
        }

        public override void LoadViewColumns(ViewData view)
        {
            view.Columns.Clear();
            using (Opened())
                dialect.LoadColumns(connection, SchemaOf(view.Name), NameOf(view.Name), view.Columns);
        }

        public override void LoadIndexList(TableData table)
        {
            table.Indexes.Clear();
            using (Opened())
                dialect.LoadIndexes(connection, SchemaOf(table.Name), NameOf(table.Name), table.Indexes);
        }

        public override void LoadTriggerList(TableData table)
        {
            table.Triggers.Clear();
            using (Opened())
                dialect.LoadTriggers(connection, SchemaOf(table.Name), NameOf(table.Name), table.Triggers);
        }

        public override void InitRelations()
        {
            // Relations here need only the table list; it is loaded once unless already cached.
            LoadTableList(false);
        }

        public override string GetSelectCmd(string name, DbBaseData data)
        {
            // data is not used; every object is read whole by its quoted name.
            return "SELECT * FROM " + dialect.QuoteName(name);
        }

        public override string QuoteName(string name)
        {
            return dialect.QuoteName(name);
        }

        public override string QuoteValue(string value)
        {
            return dialect.QuoteLiteral(value);
        }

        public override DataSelectResult LoadData(string name, string statement)
        {
            DataTable table = ExecuteSelect(statement);
            // The DataTable takes the object's name, and Result records the statement for a later
            // UpdateData.
            table.TableName = name;
            return Result(table, statement);
        }

        public override DataSelectResult LoadData(string name, string statement, int page, int pageCount)
        {
            DataTable table = ExecuteSelect(statement, page, pageCount);
            table.TableName = name;
            return Result(table, statement);
        }

        public override object LoadData(string name, int page, int pageCount)
        {
            // Pages a full SELECT of the named object and returns only the table.
            return LoadData(name, GetSelectCmd(name, null), page, pageCount).Data;
        }

        /// <summary>
        /// The statement of the data decides the table written to; its key finds the rows.
        /// </summary>
        public override int UpdateData(Guid dataAdapterId, DataTable table)
        {
            string statement;
            if (!statements.TryGetValue(dataAdapterId, out statement))
                throw new InvalidOperationException("The data to update was not loaded by this provider.");
            // The command builder derives INSERT, UPDATE and DELETE from the recorded SELECT. The
            // connection stays open for the whole update.
            using (Opened())
            using (DbDataAdapter adapter = Adapter(statement))
            using (DbCommandBuilder builder = dialect.Factory.CreateCommandBuilder())
            {
                builder.DataAdapter = adapter;
                return adapter.Update(table);
            }
        }

        public override DataTable ExecuteSelect(string statement)
        {
            DataTable table = new DataTable();
            using (Opened())
            using (DbDataAdapter adapter = Adapter(statement))
                adapter.Fill(table);
            return table;
        }

        public override DataTable ExecuteSelect(string statement, int page, int pageCount)
        {
            DataTable table = new DataTable();
            using (Opened())
            using (DbDataAdapter adapter = Adapter(statement))
                adapter.Fill((Math.Max(page, 1) - 1) * pageCount, pageCount, table);
            return table;
        }

        public override DataTable ExecuteSelect(string statement, Dictionary<string, object> parameters)
        {
            DataTable table = new DataTable();
            using (Opened())
            using (DbDataAdapter adapter = Adapter(statement))
            {
                AddParameters(adapter.SelectCommand, parameters);
                adapter.Fill(table);
            }
            return table;
        }

        public override int ExecuteCommand(string statement, Dictionary<string, object> parameters)
        {
            using (Opened())
            using (DbCommand command = connection.CreateCommand())
            {
                command.CommandText = statement;
                AddParameters(command, parameters);
                return command.ExecuteNonQuery();
            }
        }

        private static void AddParameters(DbCommand command, Dictionary<string, object> parameters)
        {
            foreach (KeyValuePair<string, object> parameter in parameters)
            {
                DbParameter dbParameter = command.CreateParameter();
                dbParameter.ParameterName = parameter.Key;
                // A null value is sent as DBNull.Value, which ADO.NET uses for a database NULL.
                dbParameter.Value = parameter.Value ?? DBNull.Value;
                command.Parameters.Add(dbParameter);
            }
        }

        public override string TypeName(Type type, bool key)
        {
            return dialect.TypeName(type, key);
        }

        public override void Dispose()
        {
            Disconnect();
        }

        private DataSelectResult Result(DataTable table, string statement)
        {
            DataSelectResult result = new DataSelectResult { Data = table };
            // The same result Id later finds this statement in UpdateData.
            statements[result.Id] = statement;
            return result;
        }

        private DbDataAdapter Adapter(string statement)
        {
            // The command is created on the shared connection; the caller opens it through Opened
            // and disposes the adapter.
            DbCommand command = connection.CreateCommand();
            command.CommandText = statement;
            DbDataAdapter adapter = dialect.Factory.CreateDataAdapter();
            adapter.SelectCommand = command;
            return adapter;
        }

        private DatabaseData FindDatabase(string name)
        {
            DatabaseData database = Server.Databases.Find(d => d.Name == name);
            if (database == null)
            {
                database = new DatabaseData(name);
                // An empty name gives a DatabaseData that is not added, so "" never shows up in
                // the database list.
                if (name.Length > 0)
                    Server.Databases.Add(database);
            }
            return database;
        }

        private string SchemaOf(string name)
        {
            int dot = name.IndexOf('.');
            // Splits at the first dot only: "a.b.c" gives schema "a" and name "b.c". A leading
            // dot, as in ".x", counts as no schema.
            return dot > 0 ? name.Substring(0, dot) : dialect.DefaultSchema(connection);
        }

        private static string NameOf(string name)
        {
            int dot = name.IndexOf('.');
            return dot > 0 ? name.Substring(dot + 1) : name;
        }

        /// <summary>
        /// Opens the connection for one call, unless it is open already; closes it afterwards
        /// unless it was kept open.
        /// </summary>
        private IDisposable Opened()
        {
            if (connection == null)
                throw new InvalidOperationException("The provider is not connected.");
            // An already open connection, whether forced or opened by an enclosing call, is left
            // open. For example, LoadTableList inside another Opened scope does not close the
            // outer call's connection.
            if (connection.State == ConnectionState.Open)
                return new Closer(null);
            connection.Open();
            // Closed on dispose only when not kept open by ForceOpenConnection.
            return new Closer(forcedOpen ? null : connection);
        }

        private class Closer : IDisposable
        {
            private readonly DbConnection connection;

            public Closer(DbConnection connection)
            {
                this.connection = connection;
            }

            public void Dispose()
            {
                // A null connection means there is nothing to close.
                if (connection != null)
                    connection.Close();
            }
        }
    }
}
