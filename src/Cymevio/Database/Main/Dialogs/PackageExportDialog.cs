/*
 * Picks tables and a package file and keeps the choices in the PackageExportSettings object the
 * caller passes in, which the dialog changes in place. Run writes the checked tables and the file
 * path back into that object. It then has PackageExportManager export those tables to the file and
 * shows the manager's finishing message.
 */
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Gui;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Exports the checked tables of the current database, structure and rows, into one package
    /// file. A selected table, if given, starts checked.
    /// </summary>
    internal class PackageExportDialog : InputDialog
    {
        private readonly PackageExportSettings settings;
        private readonly CheckedListBox clbTables;
        private readonly TextBox txtFile;

        public PackageExportDialog(IMessageService ims, DatabaseProvider provider, object selection, PackageExportSettings settings)
            : base("Package Export", provider, ims)
        {
            this.settings = settings;
            // The selected table is added to the caller's settings, so it is checked below and
            // stays in that list afterwards.
            if (selection is DbBaseData)
                settings.Tables.Add(((DbBaseData)selection).Name);
            clbTables = AddTables();
            // Each listed table is checked when its name is in settings.Tables; names in settings
            // that are not in the list have no effect.
            for (int i = 0; i < clbTables.Items.Count; i++)
                clbTables.SetItemChecked(i, settings.Tables.Contains((string)clbTables.Items[i]));
            // Uses the same package filter as the import dialog and offers package.xml as the
            // default name.
            txtFile = AddPath("txtFile", "Package file:", () => GuiUtil.SaveFile(this, PackageImportDialog.Filter, "package.xml"));
            txtFile.Text = settings.FilePath;
            AddButtons();
        }

        protected override void Run()
        {
            settings.FilePath = txtFile.Text;
            // The settings are replaced before the check, so a refused run leaves Tables empty and
            // keeps the typed file path.
            settings.Tables.Clear();
            settings.Tables.AddRange(clbTables.CheckedItems.Cast<string>());
            if (settings.Tables.Count == 0)
                throw new WarningException("Check the tables to export.");
            PackageExportManager manager = new PackageExportManager();
            manager.OnEIEventFinished += (sender, msg) => ims.ShowInfoDialog(msg);
            manager.ExportPackage(provider, settings.Tables, settings.FilePath);
        }
    }
}
