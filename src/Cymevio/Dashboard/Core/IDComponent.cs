namespace Cymevio.Dashboard.Core
{
    /// <summary>
    /// A component that a dashboard shows.
    /// </summary>
    public interface IDComponent
    {
    }
}
