namespace Cymevio.Database.Provider.Data.Database
{
    public class ViewData : DbBaseData
    {
        public ViewData(string name) : base(name, DbObjectType.View)
        {
            // Created once and filled in place.
            Columns = new DbBaseCollection<ColumnData>();
        }

        public DbBaseCollection<ColumnData> Columns { get; private set; }
    }
}
