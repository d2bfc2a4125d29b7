namespace Cymevio.Framework.Services
{
    /// <summary>
    /// A long task that the user may cancel from its progress window.
    /// </summary>
    public interface IProgressService
    {
        void Cancel();
    }
}
