/*
 * Reaches a MongoDB server through the driver's MongoClient and serves its databases and
 * collections through the provider contract. Connect parses the address and, when asked, sends a
 * hello command. Collection and data calls then go through the Database property, which names the
 * current database. Statements are JSON command documents run by Run, which writes paging into
 * find commands. The results come back either as dictionaries or as a DataTable built by ToTable.
 * Editing, parameters and column types throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Database.Provider.Mongo.Data;
using MongoDB.Bson;
using MongoDB.Driver;

namespace Cymevio.Database.Provider.Mongo
{
    /// <summary>
    /// A MongoDB server through MongoDB.Driver. Its databases hold collections of documents; a
    /// statement is a JSON command document such as { "find": "orders", "filter": { } }.
    /// </summary>
    public class MongoProvider : DatabaseProvider
    {
        /// <summary>
        /// Null until Connect; Database throws InvalidOperationException while it is null.
        /// </summary>
        private MongoClient client;
        /// <summary>
        /// Empty means no database is chosen, and Database then falls back to admin; the address's
        /// database or ChangeDatabase sets it.
        /// </summary>
        private string databaseName = "";

        public MongoProvider() : base(ProviderType.Mongo)
        {
        }

        public override string CurrentDatabaseName
        {
            get { return databaseName; }
        }

        public override bool SupportPaging
        {
            get { return true; }
        }

        public override bool SupportDataEdit
        {
            // False, so DefaultDataView never shows its save button and never reaches UpdateData
            // through it.
            get { return false; }
        }

        private IMongoDatabase Database
        {
            get
            {
                if (client == null)
                    throw new InvalidOperationException("The provider is not connected.");
                return client.GetDatabase(databaseName.Length > 0 ? databaseName : "admin");
            }
        }

        /// <summary>
        /// The connection string is a mongodb:// address; the database it names is the current one.
        /// </summary>
        public override void Connect(string connectionString, bool open)
        {
            // Drops any previous client and database name first, so a failed parse below leaves
            // the provider disconnected rather than still on the old server.
            Disconnect();
            MongoUrl url = new MongoUrl(connectionString);
            client = new MongoClient(url);
            databaseName = url.DatabaseName ?? "";
            if (open)
            {
                // The client connects lazily, so this round trip makes an unreachable server fail
                // inside Connect.
                client.GetDatabase("admin").RunCommand<BsonDocument>(new BsonDocument("hello", 1));
                ServerInfo = "MongoDB " + string.Join(",", url.Servers.Select(server => server.ToString()));
            }
        }

        public override void Disconnect()
        {
            client = null;
            databaseName = "";
        }

        public override void ForceOpenConnection()
        {
        }

        public override void ForceCloseConnection()
        {
        }

        public override void ChangeDatabase(string databaseName)
        {
            this.databaseName = databaseName;
            // An already listed DatabaseData is reused, so its loaded collections stay. An unknown
            // name gets a fresh entry that is not added to Server.Databases.
            Server.CurrentDatabase = Server.Databases.Find(database => database.Name == databaseName) ?? new DatabaseData(databaseName);
        }

        public override List<DbObjectType> DatabaseObjects()
        {
            return new List<DbObjectType> { DbObjectType.Collection };
        }

        public override void LoadDatabaseList(bool refresh)
        {
            if (!refresh && Server.Databases.Count > 0)
                return;
            // The new list is built before the clear below because the lookup reuses the existing
            // DatabaseData of each name still on the server, which keeps their loaded collections.
            // Databases no longer on the server drop out.
            List<DatabaseData> databases = client.ListDatabaseNames().ToList()
                .Select(name => Server.Databases.Find(database => database.Name == name) ?? new DatabaseData(name)).ToList();
            Server.Databases.Clear();
            Server.Databases.AddRange(databases);
            Server.CurrentDatabase = Server.Databases.Find(database => database.Name == databaseName) ?? new DatabaseData(databaseName);
        }

        /// <summary>
        /// The collections of the current database.
        /// </summary>
        public override void LoadTableList(bool refresh)
        {
            DbBaseCollection<DbBaseData> collections = Server.CurrentDatabase.Collections;
            // An empty database is fetched again on every call, since only a non-empty list counts
            // as loaded.
            if (!refresh && collections.Count > 0)
                return;
            collections.Clear();
            foreach (string name in Database.ListCollectionNames().ToList().OrderBy(name => name))
                collections.Add(new CollectionData(name));
        }

        public override void LoadViewList(bool refresh)
        {
        }

        public override void LoadTableData(TableData table)
        {
        }

        public override void LoadViewColumns(ViewData view)
        {
        }

        public override void LoadIndexList(TableData table)
        {
        }

        public override void LoadTriggerList(TableData table)
        {
        }

        public override void InitRelations()
        {
            LoadTableList(false);
        }

        public override string GetSelectCmd(string name, DbBaseData data)
        {
            // The object data is not consulted: orders gives { "find" : "orders", "filter" : { }
            // }, which Run then pages.
            return new BsonDocument { { "find", name }, { "filter", new BsonDocument() } }.ToJson();
        }

        public override string QuoteName(string name)
        {
            // A JSON string literal with escapes, so a name or value such as a"b becomes "a\"b"
            // and can be placed inside a command.
            return new BsonString(name).ToJson();
        }

        public override string QuoteValue(string value)
        {
            return new BsonString(value).ToJson();
        }

        /// <summary>
        /// The documents a command gives, as dictionaries.
        /// </summary>
        public override DataSelectResult LoadData(string name, string statement)
        {
            return new DataSelectResult { Data = Documents(Run(statement, -1, 0)) };
        }

        public override DataSelectResult LoadData(string name, string statement, int page, int pageCount)
        {
            // Pages count from 1 and anything lower is read as 1; page 3 of 50 gives skip 100 and
            // limit 50.
            return new DataSelectResult { Data = Documents(Run(statement, (Math.Max(page, 1) - 1) * pageCount, pageCount)) };
        }

        public override object LoadData(string name, int page, int pageCount)
        {
            return LoadData(name, GetSelectCmd(name, null), page, pageCount).Data;
        }

        public override int UpdateData(Guid dataAdapterId, DataTable table)
        {
            throw new NotSupportedException("Documents are not edited here.");
        }

        public override DataTable ExecuteSelect(string statement)
        {
            return ToTable(Run(statement, -1, 0));
        }

        public override DataTable ExecuteSelect(string statement, int page, int pageCount)
        {
            return ToTable(Run(statement, (Math.Max(page, 1) - 1) * pageCount, pageCount));
        }

        public override DataTable ExecuteSelect(string statement, Dictionary<string, object> parameters)
        {
            throw new NotSupportedException("Commands take no parameters.");
        }

        public override int ExecuteCommand(string statement, Dictionary<string, object> parameters)
        {
            throw new NotSupportedException("Commands take no parameters.");
        }

        public override string TypeName(Type type, bool key)
        {
            throw new NotSupportedException("Collections have no column types.");
        }

        public override void Dispose()
        {
            Disconnect();
        }

        /// <summary>
        /// Runs a command on the current database; a find's skip and limit are set to the page
        /// asked for (skip below 0: as the command says). The documents it gives: the cursor's
        /// batch, or else the answer itself.
        /// </summary>
        public List<BsonDocument> Run(string statement, int skip, int limit)
        {
            BsonDocument command = BsonDocument.Parse(statement);
            // Only a command whose first element is find gets paging, and the skip and limit
            // written here overwrite any the statement already had.
            if (skip >= 0 && command.ElementCount > 0 && command.GetElement(0).Name == "find")
            {
                command["skip"] = skip;
                command["limit"] = limit;
            }
            BsonDocument answer = Database.RunCommand<BsonDocument>(command);
            BsonValue cursor;
            // A cursor answer, as from find or aggregate, gives its firstBatch documents. Any
            // other answer, such as from count, comes back as one document holding the whole
            // answer.
            if (answer.TryGetValue("cursor", out cursor))
                return cursor["firstBatch"].AsBsonArray.Select(document => document.AsBsonDocument).ToList();
            return new List<BsonDocument> { answer };
        }

        private static List<Dictionary<string, object>> Documents(List<BsonDocument> documents)
        {
            return documents.Select(document => document.ToDictionary()).ToList();
        }

        /// <summary>
        /// The documents as rows: a column a field met, nested values as JSON.
        /// </summary>
        private static DataTable ToTable(List<BsonDocument> documents)
        {
            DataTable table = new DataTable();
            // The first pass gathers every field name in the order met, so a field present only in
            // later documents still gets a column.
            foreach (BsonDocument document in documents)
                foreach (BsonElement element in document)
                    if (!table.Columns.Contains(element.Name))
                        table.Columns.Add(element.Name, typeof(object));
            foreach (BsonDocument document in documents)
            {
                DataRow row = table.NewRow();
                // Example: {a:1} then {a:2, b:{c:3}} give columns a and b. The first row's b stays
                // DBNull and the second holds the JSON text of {c:3}. A value mapped to null is
                // stored as DBNull.
                foreach (BsonElement element in document)
                    row[element.Name] = element.Value.IsBsonDocument || element.Value.IsBsonArray ? element.Value.ToJson()
                        : BsonTypeMapper.MapToDotNetValue(element.Value) ?? DBNull.Value;
                table.Rows.Add(row);
            }
            return table;
        }
    }
}
