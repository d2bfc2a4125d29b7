/*
 * A minimal result viewer: PopulateData binds a table to a read-only grid and writes its row count
 * in a label docked below. DisposeResources unbinds and disposes that table.
 */
using System.Data;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;

namespace Cymevio.Database.Shared.Win.DataView
{
    /// <summary>
    /// A result in a read-only grid with its row count.
    /// </summary>
    public class OutputDataView : BaseWorkControl
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly Label lbRows = new Label();

        public OutputDataView()
        {
            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            lbRows.Dock = DockStyle.Bottom;
            lbRows.Height = 18;
            Controls.Add(grid);
            Controls.Add(lbRows);
        }

        public void PopulateData(DataTable table)
        {
            grid.DataSource = table;
            lbRows.Text = table.Rows.Count + " rows";
        }

        /// <summary>
        /// Lets go of the data shown.
        /// </summary>
        public void DisposeResources()
        {
            DataTable table = grid.DataSource as DataTable;
            // Unbinding first keeps the grid from reading a table that is being disposed. A source
            // that is not a DataTable is only unbound.
            grid.DataSource = null;
            if (table != null)
                table.Dispose();
        }
    }
}
