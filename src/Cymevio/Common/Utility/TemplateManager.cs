using System.IO;

namespace Cymevio.Common.Utility
{
    /// <summary>
    /// Renames or copies an item's file; fullPath is the full path of the file made. A file that
    /// stands there already is replaced.
    /// </summary>
    public static class TemplateManager
    {
        public static void RenameTemplate(string oldPath, string newPath, out string fullPath)
        {
            fullPath = Path.GetFullPath(newPath);
            File.Copy(oldPath, fullPath, true);
            File.Delete(oldPath);
        }

        public static void CopyTemplate(string oldPath, string newPath, out string fullPath)
        {
            fullPath = Path.GetFullPath(newPath);
            File.Copy(oldPath, fullPath, true);
        }
    }
}
