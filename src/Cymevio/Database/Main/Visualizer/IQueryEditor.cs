namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// An editor of a query file in the workbench.
    /// </summary>
    public interface IQueryEditor
    {
        /// <summary>
        /// The file the editor shows, or "" for a new query.
        /// </summary>
        string CurrentFile { get; }
    }
}
