namespace Cymevio.Database.Provider.Data.Database
{
    /// <summary>
    /// The tables of a database.
    /// </summary>
    public class TableDataCollection : DbBaseCollection<DbBaseData>
    {
    }
}
