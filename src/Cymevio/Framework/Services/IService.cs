namespace Cymevio.Framework.Services
{
    /// <summary>
    /// Marks a class that serves the program.
    /// </summary>
    public interface IService
    {
    }
}
