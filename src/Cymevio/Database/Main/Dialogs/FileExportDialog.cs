/*
 * Copies each project item file into a chosen folder under its item's name. The dictionary maps
 * the name shown in the list to the source file path, and Run copies the files by those pairs.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Saves project item files to a folder, each under its item's name; a file of that name
    /// there is replaced.
    /// </summary>
    internal class FileExportDialog : InputDialog
    {
        /// <summary>
        /// Maps an item name to its source path; the names also serve as the target file names.
        /// </summary>
        private readonly Dictionary<string, string> files;
        private readonly TextBox txtFolder;

        public FileExportDialog(DatabaseProvider provider, IMessageService ims, Dictionary<string, string> files)
            : base("Export Files", provider, ims)
        {
            this.files = files;
            ListBox lbFiles = AddRow("lbFiles", "Files:", new ListBox(), 100);
            foreach (string name in files.Keys)
                lbFiles.Items.Add(name);
            txtFolder = AddPath("txtFolder", "Folder:", BrowseFolder);
            AddButtons();
        }

        public static void Show(DatabaseProvider provider, IMessageService ims, Dictionary<string, string> files)
        {
            using (FileExportDialog dialog = new FileExportDialog(provider, ims, files))
                dialog.ShowDialog();
        }

        protected override void Run()
        {
            string folder = Folder(txtFolder);
            foreach (KeyValuePair<string, string> file in files)
                File.Copy(file.Value, Path.Combine(folder, file.Key), true);
        }
    }
}
