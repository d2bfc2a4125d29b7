using Cymevio.Database.Provider;

namespace Cymevio.Framework.Services
{
    /// <summary>
    /// Hands out the program's services and the provider of the open connection.
    /// </summary>
    public interface IFrameworkServiceProvider
    {
        T GetService<T>() where T : class;

        DatabaseProvider Provider { get; }
    }
}
