// Stand-in for a MongoDB server (none can be had here): the databases, their collections and
// documents, kept in memory for as long as the server runs.
using System.Collections.Generic;
using MongoDB.Bson;

namespace MongoServer
{
    internal class Storage
    {
        private readonly SortedDictionary<string, SortedDictionary<string, List<BsonDocument>>> databases =
            new SortedDictionary<string, SortedDictionary<string, List<BsonDocument>>>();

        public object Lock
        {
            get { return databases; }
        }

        public IEnumerable<string> DatabaseNames
        {
            get { return databases.Keys; }
        }

        public IEnumerable<string> CollectionNames(string database)
        {
            SortedDictionary<string, List<BsonDocument>> collections;
            return databases.TryGetValue(database, out collections) ? collections.Keys : (IEnumerable<string>)new string[0];
        }

        /// <summary>
        /// The documents of a collection; none when it does not exist.
        /// </summary>
        public List<BsonDocument> Documents(string database, string collection)
        {
            SortedDictionary<string, List<BsonDocument>> collections;
            List<BsonDocument> documents;
            if (databases.TryGetValue(database, out collections) && collections.TryGetValue(collection, out documents))
                return documents;
            return new List<BsonDocument>();
        }

        /// <summary>
        /// The documents of a collection, made with its database when either is new.
        /// </summary>
        public List<BsonDocument> Collection(string database, string collection)
        {
            SortedDictionary<string, List<BsonDocument>> collections;
            if (!databases.TryGetValue(database, out collections))
                databases[database] = collections = new SortedDictionary<string, List<BsonDocument>>();
            List<BsonDocument> documents;
            if (!collections.TryGetValue(collection, out documents))
                collections[collection] = documents = new List<BsonDocument>();
            return documents;
        }

        public bool Drop(string database, string collection)
        {
            SortedDictionary<string, List<BsonDocument>> collections;
            if (!databases.TryGetValue(database, out collections) || !collections.Remove(collection))
                return false;
            if (collections.Count == 0)
                databases.Remove(database);
            return true;
        }
    }
}
