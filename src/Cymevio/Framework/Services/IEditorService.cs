using Cymevio.Common.Framework.Settings;

namespace Cymevio.Framework.Services
{
    /// <summary>
    /// The workbench that holds the editors.
    /// </summary>
    public interface IEditorService
    {
        EditorSettings EditorSettings { get; }
    }
}
