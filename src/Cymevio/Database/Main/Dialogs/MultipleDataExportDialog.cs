/*
 * Exports each checked table to its own file in one folder, in the format picked from the list.
 * Run builds one DataExportOptions per table and passes it, with the provider, to a single
 * DataExportManager, which is disposed when all tables are done.
 */
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Cymevio.Database.Logic.Export;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// Exports the rows of each checked table to a file of its name in the chosen folder, as CSV,
    /// XML or Excel.
    /// </summary>
    internal class MultipleDataExportDialog : InputDialog
    {
        /// <summary>
        /// Indexed by the format box's SelectedIndex, so this order must match the three items
        /// added to cbFormat.
        /// </summary>
        private static readonly string[] Extensions = { ".csv", ".xml", ".xls" };
        private readonly CheckedListBox clbTables;
        private readonly TextBox txtFolder;
        private readonly ComboBox cbFormat;

        public MultipleDataExportDialog(DatabaseProvider provider, IMessageService ims)
            : base("Data Export", provider, ims)
        {
            clbTables = AddTables();
            txtFolder = AddPath("txtFolder", "Folder:", BrowseFolder);
            cbFormat = AddRow("cbFormat", "Format:", new ComboBox(), 22);
            // A drop-down list with index 0 chosen keeps SelectedIndex within 0..2 for the
            // Extensions lookup.
            cbFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            cbFormat.Items.AddRange(new object[] { "CSV (*.csv)", "XML (*.xml)", "Excel (*.xls)" });
            cbFormat.SelectedIndex = 0;
            AddButtons();
        }

        public static void Show(Form parent, DatabaseProvider provider, IMessageService ims)
        {
            using (MultipleDataExportDialog dialog = new MultipleDataExportDialog(provider, ims))
                dialog.ShowDialog(parent);
        }

        protected override void Run()
        {
            // An empty selection is refused before any folder is read or any file is written.
            if (clbTables.CheckedItems.Count == 0)
                throw new WarningException("Check the tables to export.");
            string folder = Folder(txtFolder);
            using (DataExportManager manager = new DataExportManager())
                foreach (string table in clbTables.CheckedItems)
                {
                    DataExportOptions options = new DataExportOptions();
                    options.ExportType = DataExportType.Table;
                    options.TableName = table;
                    // For example, table Orders with Excel chosen is written to Orders.xls in the
                    // folder.
                    options.FilePath = Path.Combine(folder, table + Extensions[cbFormat.SelectedIndex]);
                    manager.ExportData(provider, options);
                }
            // Reached only when every export has returned; an exception from one table stops the
            // remaining ones.
            ims.ShowInfoDialog(string.Format("{0} tables exported.", clbTables.CheckedItems.Count));
        }
    }
}
