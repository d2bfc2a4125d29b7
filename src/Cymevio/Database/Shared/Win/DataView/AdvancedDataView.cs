/*
 * Extends the default data view with a right-docked two-column list of the current row's fields
 * and values. The list is refilled from the grid's current row after each Show and each move of
 * the current cell. Its visibility comes from the settings once, at construction.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Cymevio.Database.Data.Settings;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Database.Shared.Win.DataView
{
    /// <summary>
    /// The default data view with, when the visualizer settings ask for it, the fields of the
    /// current row listed beside the grid.
    /// </summary>
    public class AdvancedDataView : DefaultDataView
    {
        private readonly ListView record = new ListView();

        public AdvancedDataView(IApplicationService iapp, DatabaseProvider provider, DockContainerItem item, IFrameworkServiceProvider sp,
            VisualizerSettings settings, int pagingCount, eDotNetBarStyle style, bool supportsPaging, int recordWidth,
            DbBaseData currentData, List<DbBaseData> dbitems)
            : base(iapp, provider, item, sp, supportsPaging, pagingCount, currentData, dbitems)
        {
            record.Name = "record";
            record.View = View.Details;
            record.FullRowSelect = true;
            // Field gets a third of the panel and Value the rest less 4, so a width of 300 gives
            // 100 and 196.
            record.Columns.Add("Field", recordWidth / 3);
            record.Columns.Add("Value", recordWidth * 2 / 3 - 4);
            record.Dock = DockStyle.Right;
            record.Width = recordWidth;
            // With no settings the panel is shown.
            record.Visible = settings == null || settings.ShowRecordPanel;
            Controls.Add(record);
            record.BringToFront();
            // WinForms docks in reverse z-order, so bringing the Fill grid to the front last lets
            // it take only the space the right-docked panel leaves.
            grid.BringToFront();
            grid.CurrentCellChanged += delegate { ShowRecord(); };
        }

        protected override void Show(DataTable table)
        {
            base.Show(table);
            ShowRecord();
        }

        private void ShowRecord()
        {
            record.Items.Clear();
            // No current row, or one not bound to a DataRowView, leaves the list empty because it
            // was cleared above.
            if (grid.CurrentRow == null || !(grid.CurrentRow.DataBoundItem is DataRowView))
                return;
            DataRow row = ((DataRowView)grid.CurrentRow.DataBoundItem).Row;
            foreach (DataColumn column in row.Table.Columns)
                record.Items.Add(new ListViewItem(new[] { column.ColumnName, row[column].ToString() }));
        }
    }
}
