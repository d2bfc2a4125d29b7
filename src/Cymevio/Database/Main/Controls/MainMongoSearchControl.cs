/*
 * Walks every document of each collection in the current Mongo database and records a result for
 * each string value that contains the text, ignoring case. Find recurses through nested documents
 * and arrays, building a dotted path to the value. Each hit shows that path and the whole document
 * as JSON.
 */
using System;
using MongoDB.Bson;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Mongo;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// Searches every collection of the current Mongo database for a text in its documents'
    /// fields, at any depth and ignoring case.
    /// </summary>
    public class MainMongoSearchControl : BaseSearchControl
    {
        protected override void Search(string text)
        {
            MongoProvider mongo = (MongoProvider)provider;
            mongo.LoadTableList(false);
            foreach (DbBaseData collection in mongo.Server.CurrentDatabase.Collections)
                foreach (BsonDocument document in mongo.Run(mongo.GetSelectCmd(collection.Name, collection), -1, 0))
                    Find(collection, document, "", document, text);
        }

        private void Find(DbBaseData collection, BsonDocument document, string path, BsonValue value, string text)
        {
            if (value.IsBsonDocument)
            {
                foreach (BsonElement element in value.AsBsonDocument)
                    Find(collection, document, path.Length > 0 ? path + "." + element.Name : element.Name, element.Value, text);
            }
            else if (value.IsBsonArray)
            {
                // Array items add their index to the path, so in { a: { b: ["x", "foo"] } } a
                // search for "FO" reports a.b.1.
                for (int i = 0; i < value.AsBsonArray.Count; i++)
                    Find(collection, document, path + "." + i, value.AsBsonArray[i], text);
            }
            else if (value.IsString && value.AsString.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                AddResult(collection, path, document.ToJson());
        }
    }
}
