// Stand-in for a MongoDB server (none can be had here): the commands the program's Mongo provider
// and its tests send, answered as a standalone server answers them.
using System;
using System.Collections.Generic;
using System.Linq;
using MongoDB.Bson;

namespace MongoServer
{
    internal class Commands
    {
        private readonly Storage storage;

        public Commands(Storage storage)
        {
            this.storage = storage;
        }

        /// <summary>
        /// The answer to a command; documents sent beside it are its sequence.
        /// </summary>
        public BsonDocument Run(string database, BsonDocument command, List<BsonDocument> sequence)
        {
            string name = command.GetElement(0).Name;
            try
            {
                lock (storage.Lock)
                {
                    switch (name.ToLowerInvariant())
                    {
                        case "hello":
                        case "ismaster":
                            return Hello(name);
                        case "buildinfo":
                            return new BsonDocument { { "version", "6.0.0" }, { "versionArray", new BsonArray { 6, 0, 0, 0 } }, { "ok", 1 } };
                        case "ping":
                        case "endsessions":
                        case "killcursors":
                            return new BsonDocument("ok", 1);
                        case "listdatabases":
                            return ListDatabases();
                        case "listcollections":
                            return ListCollections(database);
                        case "find":
                            return Find(database, command);
                        case "count":
                            // Here count ignores any skip and limit in the command, which a real
                            // server applies to the number it returns.
                            return new BsonDocument { { "n", Select(database, command[name].AsString, command.GetValue("query", new BsonDocument()).AsBsonDocument).Count() }, { "ok", 1 } };
                        case "insert":
                            return Insert(database, command, sequence);
                        case "drop":
                            return storage.Drop(database, command[name].AsString) ? new BsonDocument("ok", 1) : Error("ns not found", 26, "NamespaceNotFound");
                        default:
                            return Error("no such command: '" + name + "'", 59, "CommandNotFound");
                    }
                }
            }
            catch (Exception exp)
            {
                return Error(exp.Message, 2, "BadValue");
            }
        }

        private static BsonDocument Hello(string name)
        {
            return new BsonDocument
            {
                { name == "hello" ? "isWritablePrimary" : "ismaster", true },
                { "helloOk", true },
                { "maxBsonObjectSize", 16 * 1024 * 1024 },
                { "maxMessageSizeBytes", 48000000 },
                { "maxWriteBatchSize", 100000 },
                { "localTime", DateTime.UtcNow },
                { "connectionId", 1 },
                { "minWireVersion", 0 },
                { "maxWireVersion", 17 },
                { "readOnly", false },
                { "ok", 1 }
            };
        }

        private BsonDocument ListDatabases()
        {
            // admin is there even on an empty server, as on a real one.
            BsonArray databases = new BsonArray(storage.DatabaseNames.Union(new[] { "admin" }).Select(name => new BsonDocument { { "name", name }, { "sizeOnDisk", 0 }, { "empty", false } }));
            return new BsonDocument { { "databases", databases }, { "totalSize", 0 }, { "ok", 1 } };
        }

        private BsonDocument ListCollections(string database)
        {
            BsonArray collections = new BsonArray(storage.CollectionNames(database).Select(name =>
                new BsonDocument { { "name", name }, { "type", "collection" }, { "options", new BsonDocument() }, { "info", new BsonDocument("readOnly", false) } }));
            return Cursor(database + ".$cmd.listCollections", collections);
        }

        private BsonDocument Find(string database, BsonDocument command)
        {
            // Sort and projection in the command are ignored, and every match is returned in
            // firstBatch with cursor id 0. A real server sorts, projects, and by default returns
            // at most 101 documents in the first batch, with the rest left for getMore.
            string collection = command["find"].AsString;
            IEnumerable<BsonDocument> found = Select(database, collection, command.GetValue("filter", new BsonDocument()).AsBsonDocument);
            if (command.Contains("skip"))
                found = found.Skip(command["skip"].ToInt32());
            if (command.Contains("limit") && command["limit"].ToInt32() != 0)
                found = found.Take(Math.Abs(command["limit"].ToInt32()));
            return Cursor(database + "." + collection, new BsonArray(found));
        }

        private IEnumerable<BsonDocument> Select(string database, string collection, BsonDocument filter)
        {
            return storage.Documents(database, collection).Where(document => Filter.Matches(document, filter)).ToList();
        }

        private BsonDocument Insert(string database, BsonDocument command, List<BsonDocument> sequence)
        {
            List<BsonDocument> documents = storage.Collection(database, command["insert"].AsString);
            List<BsonDocument> added = command.Contains("documents") ? command["documents"].AsBsonArray.Select(value => value.AsBsonDocument).ToList() : sequence;
            // The _id is never checked for uniqueness, so a repeated _id is stored a second time,
            // where a real server rejects the document with a duplicate key error, code 11000.
            foreach (BsonDocument document in added)
            {
                if (!document.Contains("_id"))
                    document.InsertAt(0, new BsonElement("_id", ObjectId.GenerateNewId()));
                documents.Add(document);
            }
            return new BsonDocument { { "n", added.Count }, { "ok", 1 } };
        }

        private static BsonDocument Cursor(string ns, BsonArray batch)
        {
            return new BsonDocument { { "cursor", new BsonDocument { { "id", 0L }, { "ns", ns }, { "firstBatch", batch } } }, { "ok", 1 } };
        }

        private static BsonDocument Error(string message, int code, string codeName)
        {
            return new BsonDocument { { "ok", 0 }, { "errmsg", message }, { "code", code }, { "codeName", codeName } };
        }
    }
}
