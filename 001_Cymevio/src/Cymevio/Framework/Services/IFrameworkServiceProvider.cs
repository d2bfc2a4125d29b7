namespace Cymevio.Framework.Services
{
    /// <summary>
    /// Hands out the program's services.
    /// </summary>
    public interface IFrameworkServiceProvider
    {
        T GetService<T>() where T : class;
    }
}
