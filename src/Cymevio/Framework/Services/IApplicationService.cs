namespace Cymevio.Framework.Services
{
    /// <summary>
    /// The application the program runs as.
    /// </summary>
    public interface IApplicationService
    {
        string ProductName { get; }
    }
}
