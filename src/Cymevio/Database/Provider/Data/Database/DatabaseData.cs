namespace Cymevio.Database.Provider.Data.Database
{
    public class DatabaseData : DbBaseData
    {
        public DatabaseData(string name) : base(name, DbObjectType.Database)
        {
            // Created once here and never replaced, so loaders fill them in place. Collections is
            // what MongoProvider fills; Tables and Views are for SQL databases.
            Tables = new TableDataCollection();
            Views = new DbBaseCollection<DbBaseData>();
            Collections = new DbBaseCollection<DbBaseData>();
        }

        public TableDataCollection Tables { get; private set; }
        public DbBaseCollection<DbBaseData> Views { get; private set; }
        public DbBaseCollection<DbBaseData> Collections { get; private set; }
    }
}
