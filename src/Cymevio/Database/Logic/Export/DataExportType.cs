namespace Cymevio.Database.Logic.Export
{
    /// <summary>
    /// Whether the data to export is given, or read from a table of the database.
    /// </summary>
    public enum DataExportType
    {
        DataTable,
        Table
    }
}
