namespace Cymevio.Database.Provider.Data
{
    /// <summary>
    /// The kinds of object a database holds.
    /// </summary>
    public enum DbObjectType
    {
        Database,
        Table,
        View,
        Procedure,
        Column,
        Index,
        Trigger,
        Collection
    }
}
