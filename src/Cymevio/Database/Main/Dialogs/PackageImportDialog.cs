/*
 * Asks for a package file, hands its path with the provider to PackageImportManager and shows the
 * message the manager gives when it finishes.
 */
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Gui;
using Cymevio.Database.Logic.Import;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Imports a package's tables and rows into the current database.
    /// </summary>
    internal class PackageImportDialog : InputDialog
    {
        /// <summary>
        /// Shared with PackageExportDialog, so both dialogs pick the same kind of file.
        /// </summary>
        internal const string Filter = "Data packages (*.xml)|*.xml";
        private readonly TextBox txtFile;

        public PackageImportDialog(DatabaseProvider provider, IMessageService ims)
            : base("Package Import", provider, ims)
        {
            txtFile = AddPath("txtFile", "Package file:", () => GuiUtil.OpenFile(this, Filter, false).FirstOrDefault() ?? "");
            AddButtons();
        }

        protected override void Run()
        {
            PackageImportManager manager = new PackageImportManager();
            manager.OnEIEventFinished += (sender, msg) => ims.ShowInfoDialog(msg);
            // The path is passed exactly as typed in the box.
            manager.ImportPackage(provider, txtFile.Text);
        }
    }
}
