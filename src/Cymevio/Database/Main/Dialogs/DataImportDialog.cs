/*
 * Shows a CSV import form whose mapping grid is rebuilt from the file's header whenever the file,
 * the header checkbox or the delimiter changes. Parameters gathers the header and delimiter
 * choices, and both the header preview and the import use them, so the grid and the import read
 * the file the same way. Run adds the grid's file-to-table pairs to those parameters and hands
 * them, with the file and the table name, to CsvImportManager. Progress is shown only when a
 * progress service was given.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Gui;
using Cymevio.Database.Logic.Import;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// CSV import into a new or existing table: the file's columns are listed with the table
    /// column each goes to, which may be changed or cleared to leave the column out.
    /// </summary>
    internal class DataImportDialog : InputDialog
    {
        /// <summary>
        /// Null when the public constructor is used; the import then runs without a progress window
        /// or step reports.
        /// </summary>
        private readonly IProgressBarService progress;
        private readonly TextBox txtFile;
        private readonly CheckBox chkHeader;
        private readonly TextBox txtDelimiter;
        private readonly ComboBox cbTable;
        private readonly DataGridView dgvMapping;

        public DataImportDialog(DatabaseProvider provider, IMessageService ims)
            : this("CSV Import", provider, ims, null)
        {
        }

        /// <summary>
        /// With a progress service the import's progress is shown in its window.
        /// </summary>
        protected DataImportDialog(string title, DatabaseProvider provider, IMessageService ims, IProgressBarService progress)
            : base(title, provider, ims)
        {
            this.progress = progress;
            // The browse action yields the first picked file, or an empty string when none is
            // picked.
            txtFile = AddPath("txtFile", "CSV file:", () => GuiUtil.OpenFile(this, "CSV files (*.csv)|*.csv|All files (*.*)|*.*", false).FirstOrDefault() ?? "");
            chkHeader = AddRow("chkHeader", "", new CheckBox(), 22);
            chkHeader.Text = "The first row holds the column names";
            chkHeader.Checked = true;
            txtDelimiter = AddRow("txtDelimiter", "Delimiter:", new TextBox(), 22);
            txtDelimiter.Text = ",";
            txtDelimiter.MaxLength = 1;
            // A plain combo box is editable, so a table name that is not in the list can also be
            // typed.
            cbTable = AddRow("cbTable", "Table:", new ComboBox(), 22);
            // The table list is loaded before the current database's tables are read into the box.
            provider.LoadTableList(true);
            foreach (DbBaseData table in provider.Server.CurrentDatabase.Tables)
                cbTable.Items.Add(table.Name);
            dgvMapping = AddRow("dgvMapping", "Columns:", new DataGridView(), 150);
            dgvMapping.AllowUserToAddRows = false;
            dgvMapping.RowHeadersVisible = false;
            dgvMapping.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            dgvMapping.Columns.Add("FileColumn", "File column");
            dgvMapping.Columns.Add("TableColumn", "Table column");
            // Only the table column can be edited; the file column supplies the key of each
            // mapping.
            dgvMapping.Columns[0].ReadOnly = true;
            // Any of these changes rebuilds the grid, which discards edits already made to the
            // table column.
            txtFile.TextChanged += delegate { ShowColumns(); };
            chkHeader.CheckedChanged += delegate { ShowColumns(); };
            txtDelimiter.TextChanged += delegate { ShowColumns(); };
            AddButtons();
        }

        private CsvImportParameters Parameters()
        {
            CsvImportParameters parameters = new CsvImportParameters();
            parameters.FirstRowHeader = chkHeader.Checked;
            // A blank delimiter box leaves whatever delimiter CsvImportParameters starts with.
            if (txtDelimiter.Text.Length == 1)
                parameters.Delimiter = txtDelimiter.Text[0];
            return parameters;
        }

        /// <summary>
        /// Each file column, first going to the table column of its own name.
        /// </summary>
        private void ShowColumns()
        {
            // The grid is cleared first, so a missing or half-typed file path leaves it empty.
            dgvMapping.Rows.Clear();
            if (File.Exists(txtFile.Text))
                foreach (string column in CsvImportManager.ReadHeader(txtFile.Text, Parameters()))
                    dgvMapping.Rows.Add(column, column);
        }

        protected override void Run()
        {
            CsvImportParameters parameters = Parameters();
            foreach (DataGridViewRow row in dgvMapping.Rows)
                parameters.Mapping[(string)row.Cells[0].Value] = Convert.ToString(row.Cells[1].Value);
            CsvImportManager manager = new CsvImportManager();
            if (progress != null)
            {
                // The handler is attached before Start, so every step the manager reports reaches
                // the window.
                manager.OnEIEvent += (sender, step, msg) => progress.StatusInfo(step, msg);
                progress.Start(null, Text, txtFile.Text, this);
            }
            int count;
            try
            {
                count = manager.ImportData(txtFile.Text, cbTable.Text, provider, parameters);
            }
            finally
            {
                // Stopped in finally so the window closes even when the import throws; the row
                // count is shown only after a successful import.
                if (progress != null)
                    progress.Stop();
            }
            ims.ShowInfoDialog(string.Format("{0} rows imported into {1}.", count, cbTable.Text));
        }
    }
}
