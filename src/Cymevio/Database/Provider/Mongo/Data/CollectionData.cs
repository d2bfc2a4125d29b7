using Cymevio.Database.Provider.Data;

namespace Cymevio.Database.Provider.Mongo.Data
{
    /// <summary>
    /// A collection of a document database.
    /// </summary>
    public class CollectionData : DbBaseData
    {
        public CollectionData(string name) : base(name, DbObjectType.Collection)
        {
        }
    }
}
