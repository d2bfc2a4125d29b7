/*
 * Shows the standard open and save file dialogs and hands back the chosen paths, turning a cancel
 * into an empty answer instead of null.
 */
using System.Windows.Forms;

namespace Cymevio.Common.Gui
{
    /// <summary>
    /// File dialogs: a cancelled dialog gives no files ("" or an empty array), never null.
    /// </summary>
    public static class GuiUtil
    {
        public static string[] OpenFile(IWin32Window owner, string filter, bool multiSelect)
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = filter;
                dialog.Multiselect = multiSelect;
                // With multiSelect false, FileNames holds just the one chosen path, so callers
                // read the array either way.
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileNames : new string[0];
            }
        }

        public static string SaveFile(IWin32Window owner, string filter, string fileName)
        {
            using (SaveFileDialog dialog = new SaveFileDialog())
            {
                dialog.Filter = filter;
                dialog.FileName = fileName;
                return dialog.ShowDialog(owner) == DialogResult.OK ? dialog.FileName : "";
            }
        }

        public static string SaveFile(string filter, string fileName)
        {
            // A null owner shows the dialog without a parent window.
            return SaveFile(null, filter, fileName);
        }
    }
}
