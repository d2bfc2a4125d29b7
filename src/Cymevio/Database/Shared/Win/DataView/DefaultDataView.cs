/*
 * Shows rows in a DataGridView under a toolbar holding an object selector, page buttons, a save
 * button and a row count. PopulateData sets the statement, page and editing state and calls the
 * virtual Show, which derived views extend. The page buttons reread through the provider with the
 * stored statement, and the selector builds a new select command for the chosen object. Both keep
 * the adapter id that SaveChanges hands back to UpdateData. Errors from the provider are shown,
 * not thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Database.Shared.Win.DataView
{
    /// <summary>
    /// A table's data or a statement's result in a grid, a page at a time when the provider pages;
    /// editable and saved through the provider when the caller allows it and the provider can. The
    /// list beside the pages switches to another object of the same kind.
    /// </summary>
    public class DefaultDataView : BaseWorkControl
    {
        /// <summary>
        /// Protected so AdvancedDataView can read the current row and restack the grid.
        /// </summary>
        protected readonly DataGridView grid = new DataGridView();
        private readonly ToolStrip toolbar = new ToolStrip();
        private readonly ToolStripComboBox cbObjects = new ToolStripComboBox();
        private readonly ToolStripButton btnPrevious = new ToolStripButton("< Previous");
        private readonly ToolStripLabel lbPage = new ToolStripLabel();
        private readonly ToolStripButton btnNext = new ToolStripButton("Next >");
        private readonly ToolStripButton btnSave = new ToolStripButton("Save changes");
        private readonly ToolStripLabel lbRows = new ToolStripLabel();
        private readonly bool supportsPaging;
        private readonly List<DbBaseData> dbItems;
        private string statement = "";
        private int page = 1;
        private int pagingCount;
        private bool editable;

        public DefaultDataView(IApplicationService iapp, DatabaseProvider provider, DockContainerItem item, IFrameworkServiceProvider sp,
            bool supportsPaging, int pagingCount, DbBaseData currentData, List<DbBaseData> dbitems)
        {
            // provider, ifsp, ims and docItem are inherited fields. ims stays null without a
            // service provider, and ShowError then falls back to a MessageBox.
            this.provider = provider;
            ifsp = sp;
            ims = sp != null ? sp.GetService<IMessageService>() : null;
            docItem = item;
            this.supportsPaging = supportsPaging;
            this.pagingCount = pagingCount;
            // A null list counts as empty, which hides the selector.
            dbItems = dbitems ?? new List<DbBaseData>();

            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.ReadOnly = true;
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            cbObjects.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (DbBaseData data in dbItems)
                cbObjects.Items.Add(data);
            cbObjects.Visible = currentData != null && dbItems.Count > 1;
            // Matched by name, since currentData need not be the same instance, and no match
            // leaves nothing selected. Selecting before the handler below is attached keeps this
            // from loading data.
            if (currentData != null)
                cbObjects.SelectedItem = dbItems.Find(data => data.Name == currentData.Name);
            cbObjects.SelectedIndexChanged += delegate { ShowObject(cbObjects.SelectedItem as DbBaseData); };
            btnPrevious.Name = "btnPrevious";
            btnNext.Name = "btnNext";
            btnSave.Name = "btnSave";
            btnPrevious.Click += delegate { ShowPage(page - 1); };
            btnNext.Click += delegate { ShowPage(page + 1); };
            btnSave.Click += delegate { SaveChanges(); };
            lbRows.Alignment = ToolStripItemAlignment.Right;
            toolbar.Items.AddRange(new ToolStripItem[] { cbObjects, btnPrevious, lbPage, btnNext, btnSave, lbRows });
            Controls.Add(grid);
            Controls.Add(toolbar);
        }

        public Guid DataAdapterId { get; set; }

        protected DataTable Table
        {
            get { return grid.DataSource as DataTable; }
        }

        /// <summary>
        /// Shows a page of data; the statement it came from is what further pages are read
        /// with.
        /// </summary>
        public void PopulateData(DataTable table, string statement, bool dataEdit, int page, int pagingCount)
        {
            this.statement = statement ?? "";
            this.page = page;
            this.pagingCount = pagingCount;
            // Editing needs both the caller's wish and the provider's support; otherwise the grid
            // stays read-only and the save button is hidden.
            editable = dataEdit && provider != null && provider.SupportDataEdit;
            Show(table);
        }

        protected virtual void Show(DataTable table)
        {
            grid.DataSource = table;
            grid.ReadOnly = !editable;
            // Paging needs a statement to reread, so a result shown without one, or a page size of
            // 0, hides the page controls.
            bool paged = supportsPaging && provider != null && statement.Length > 0 && pagingCount > 0;
            btnPrevious.Visible = btnNext.Visible = lbPage.Visible = paged;
            btnPrevious.Enabled = page > 1;
            // Next is enabled whenever the page is full. With pagingCount 100, a page of 100 rows
            // enables it, and if that was the last page the next one comes back empty.
            btnNext.Enabled = table.Rows.Count >= pagingCount;
            lbPage.Text = "Page " + page;
            btnSave.Visible = editable;
            lbRows.Text = table.Rows.Count + " rows";
        }

        private void ShowPage(int newPage)
        {
            if (newPage < 1)
                return;
            try
            {
                // page is set only after a successful load, so a failure leaves the current page
                // and its number as they were.
                DataSelectResult result = provider.LoadData(Table.TableName, statement, newPage, pagingCount);
                // The new id ties later saves to the adapter that loaded the rows now shown.
                DataAdapterId = result.Id;
                page = newPage;
                Show((DataTable)result.Data);
            }
            catch (Exception exp)
            {
                ShowError(exp);
            }
        }

        private void ShowObject(DbBaseData data)
        {
            // Nothing happens without a choice, before any data is shown, or when the chosen
            // object is already shown.
            if (data == null || Table == null || data.Name == Table.TableName)
                return;
            statement = provider.GetSelectCmd(data.Name, data);
            if (docItem != null)
                docItem.Text = "DataView [ " + data.Name + " ]";
            page = 1;
            try
            {
                // Loads the first page when the view pages, and otherwise every row of the object.
                DataSelectResult result = supportsPaging ? provider.LoadData(data.Name, statement, 1, pagingCount) : provider.LoadData(data.Name, statement);
                DataAdapterId = result.Id;
                Show((DataTable)result.Data);
            }
            catch (Exception exp)
            {
                ShowError(exp);
            }
        }

        private void SaveChanges()
        {
            // Commits the cell being typed into and then the row's edit, so the DataTable holds
            // every change before it is written.
            grid.EndEdit();
            grid.BindingContext[Table].EndCurrentEdit();
            try
            {
                provider.UpdateData(DataAdapterId, Table);
                // The rows are marked unchanged only after a successful write, so a failed save
                // keeps the changes for another try.
                Table.AcceptChanges();
            }
            catch (Exception exp)
            {
                ShowError(exp);
            }
        }

        protected void ShowError(Exception exp)
        {
            if (ims != null)
                ims.ShowErrorDialog(exp);
            else
                MessageBox.Show(this, exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
