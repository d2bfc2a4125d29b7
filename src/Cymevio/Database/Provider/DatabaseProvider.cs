using System;
using System.Collections.Generic;
using System.Data;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;

namespace Cymevio.Database.Provider
{
    /// <summary>
    /// The connection to one database server and what is known of its objects. The connection is
    /// opened for each call and closed after it, unless ForceOpenConnection keeps it open.
    /// </summary>
    public abstract class DatabaseProvider : IDisposable
    {
        protected DatabaseProvider(ProviderType providerType)
        {
            ProviderType = providerType;
            Server = new ServerData();
            ServerInfo = "";
        }

        public ProviderType ProviderType { get; private set; }
        public ServerData Server { get; private set; }

        /// <summary>
        /// The server's product and version, once connected.
        /// </summary>
        public string ServerInfo { get; protected set; }

        public abstract string CurrentDatabaseName { get; }
        public abstract bool SupportPaging { get; }
        public abstract bool SupportDataEdit { get; }

        public void Connect(string connectionString)
        {
            Connect(connectionString, true);
        }

        /// <summary>
        /// Takes the connection string; with open the server is reached at once, so a wrong
        /// setting fails here.
        /// </summary>
        public abstract void Connect(string connectionString, bool open);

        public abstract void Disconnect();

        public abstract void ForceOpenConnection();

        public abstract void ForceCloseConnection();

        public abstract void ChangeDatabase(string databaseName);

        /// <summary>
        /// The kinds of object the databases of this server hold.
        /// </summary>
        public abstract List<DbObjectType> DatabaseObjects();

        public abstract void LoadDatabaseList(bool refresh);

        public void RefreshDatabaseList()
        {
            LoadDatabaseList(true);
        }

        public abstract void LoadTableList(bool refresh);

        public abstract void LoadViewList(bool refresh);

        /// <summary>
        /// Loads the columns of a table.
        /// </summary>
        public abstract void LoadTableData(TableData table);

        public abstract void LoadViewColumns(ViewData view);

        public abstract void LoadIndexList(TableData table);

        public abstract void LoadTriggerList(TableData table);

        /// <summary>
        /// Makes the tables of the current database known, for work across them.
        /// </summary>
        public abstract void InitRelations();

        public abstract string GetSelectCmd(string name, DbBaseData data);

        /// <summary>
        /// A name of an object or column as this kind of database reads it.
        /// </summary>
        public abstract string QuoteName(string name);

        /// <summary>
        /// A text as a literal of this kind of database.
        /// </summary>
        public abstract string QuoteValue(string value);

        public abstract DataSelectResult LoadData(string name, string statement);

        /// <summary>
        /// One page of the statement's rows; pages count from 1.
        /// </summary>
        public abstract DataSelectResult LoadData(string name, string statement, int page, int pageCount);

        /// <summary>
        /// One page of an object's data in the provider's own form.
        /// </summary>
        public abstract object LoadData(string name, int page, int pageCount);

        /// <summary>
        /// Writes the changes made to data that LoadData gave back, under its result's id; gives
        /// the number of rows written.
        /// </summary>
        public abstract int UpdateData(Guid dataAdapterId, DataTable table);

        public abstract DataTable ExecuteSelect(string statement);

        public abstract DataTable ExecuteSelect(string statement, int page, int pageCount);

        /// <summary>
        /// Runs a statement with its parameters, named as they are in the statement (@name).
        /// </summary>
        public abstract DataTable ExecuteSelect(string statement, Dictionary<string, object> parameters);

        /// <summary>
        /// Runs a statement that changes data or structure, with its parameters; gives the number
        /// of rows it changed.
        /// </summary>
        public abstract int ExecuteCommand(string statement, Dictionary<string, object> parameters);

        /// <summary>
        /// The column type of this kind of database for values of a .NET type; a key column gets
        /// a type that can be indexed.
        /// </summary>
        public abstract string TypeName(Type type, bool key);

        public abstract void Dispose();
    }
}
