using System.IO;

namespace Cymevio.Common.Utility
{
    /// <summary>
    /// Renames or copies an item's file; fullPath is the full path of the file made.
    /// </summary>
    public static class TemplateManager
    {
        public static void RenameTemplate(string oldPath, string newPath, out string fullPath)
        {
            fullPath = Path.GetFullPath(newPath);
            File.Move(oldPath, fullPath);
        }

        public static void CopyTemplate(string oldPath, string newPath, out string fullPath)
        {
            fullPath = Path.GetFullPath(newPath);
            File.Copy(oldPath, fullPath);
        }
    }
}
