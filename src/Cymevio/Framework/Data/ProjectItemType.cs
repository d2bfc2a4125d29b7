namespace Cymevio.Framework.Data
{
    /// <summary>
    /// Kind of a project item.
    /// </summary>
    public enum ProjectItemType
    {
        Query,
        Cube
    }
}
