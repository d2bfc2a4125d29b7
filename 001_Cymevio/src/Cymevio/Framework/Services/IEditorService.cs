namespace Cymevio.Framework.Services
{
    /// <summary>
    /// The workbench that holds the editors.
    /// </summary>
    public interface IEditorService
    {
    }
}
