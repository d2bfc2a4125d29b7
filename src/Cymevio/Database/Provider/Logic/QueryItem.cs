namespace Cymevio.Database.Provider.Logic
{
    /// <summary>
    /// One statement of a query definition and the name of the table it gave.
    /// </summary>
    public class QueryItem
    {
        public string ResultName { get; set; }
        public string Text { get; set; }
    }
}
