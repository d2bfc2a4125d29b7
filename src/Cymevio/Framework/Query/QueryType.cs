namespace Cymevio.Framework.Query
{
    /// <summary>
    /// The languages queries are written in, one editor each; a snippet folder is named after one.
    /// </summary>
    public enum QueryType
    {
        Sql,
        Mongo,
        Linq,
        FSharp,
        R
    }
}
