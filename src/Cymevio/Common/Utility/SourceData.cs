namespace Cymevio.Common.Utility
{
    /// <summary>
    /// A source of data for a chart, report or workflow: a table, a view or a project query, by
    /// name.
    /// </summary>
    public class SourceData
    {
        public SourceData(string name, string kind)
        {
            Name = name;
            Kind = kind;
        }

        public string Name { get; private set; }

        /// <summary>
        /// What the source is (a table, a view, "NQUERY"), or "" when the caller does not say.
        /// </summary>
        public string Kind { get; private set; }
    }
}
