namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// refacting operations
    /// </summary>
    public enum Refactoring
    {
        /// <summary>
        /// Copy is 0 and so the default; Rename is 1.
        /// </summary>
        Copy,
        Rename
    }
}
