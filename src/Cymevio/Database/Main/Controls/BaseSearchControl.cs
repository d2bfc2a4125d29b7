/*
 * Lays out the shared search screen: a search box with a row of buttons above, the results list
 * filling the middle, and a status label below. The lookup itself is left to each subclass's
 * abstract Search(string). The public Search clears the list, checks the text, calls the subclass,
 * and reports the count or any error in the status label. Subclasses fill the list through
 * AddResult, which keeps the table or collection in each item's Tag so a double-click can open it.
 * They can use TextColumns to walk the text columns of the current database.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// What the searches of the current database share: the text to find, the list of what was
    /// found (table or collection, column or field, row or document) and opening where it was.
    /// </summary>
    public abstract class BaseSearchControl : BaseWorkControl
    {
        /// <summary>
        /// Matched as substrings of the lower-cased column type name, so "VARCHAR(50)" and
        /// "nvarchar" both count through "char".
        /// </summary>
        private static readonly string[] TextTypes = { "char", "text", "clob", "string" };

        protected readonly TextBox txtSearch = new TextBox();
        protected readonly ListView lvResults = new ListView();
        protected readonly Label lbStatus = new Label();
        protected readonly FlowLayoutPanel buttons = new FlowLayoutPanel();

        protected BaseSearchControl()
        {
            Panel top = new Panel { Dock = DockStyle.Top, Height = 34 };
            txtSearch.Name = "txtSearch";
            txtSearch.SetBounds(8, 6, 300, 22);
            txtSearch.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) Search(); };
            buttons.SetBounds(314, 3, 500, 30);
            AddButton("Search", Search);
            top.Controls.Add(txtSearch);
            top.Controls.Add(buttons);

            lvResults.Name = "lvResults";
            lvResults.View = View.Details;
            lvResults.FullRowSelect = true;
            lvResults.MultiSelect = false;
            lvResults.Dock = DockStyle.Fill;
            lvResults.Columns.Add("Table", 160);
            lvResults.Columns.Add("Column", 140);
            lvResults.Columns.Add("Row", 480);
            lvResults.DoubleClick += delegate { OpenSelected(); };
            lbStatus.Name = "lbStatus";
            lbStatus.Dock = DockStyle.Bottom;
            lbStatus.Height = 20;
            // The Fill list is added before the docked top panel and status label, so it takes
            // only the space they leave.
            Controls.Add(lvResults);
            Controls.Add(top);
            Controls.Add(lbStatus);
        }

        protected void AddButton(string text, Action action)
        {
            // Spaces are removed from the name: "Build index" gives btnBuildindex.
            Button button = new Button { Name = "btn" + text.Replace(" ", ""), Text = text, AutoSize = true };
            button.Click += delegate
            {
                try
                {
                    action();
                }
                catch (Exception exp)
                {
                    // Errors from any added button end up in the status label instead of escaping
                    // the click handler.
                    lbStatus.Text = exp.Message;
                }
            };
            buttons.Controls.Add(button);
        }

        /// <summary>
        /// Looks for the text; an empty text is refused.
        /// </summary>
        public void Search()
        {
            // The old results are cleared even when the new text is refused.
            lvResults.Items.Clear();
            string text = txtSearch.Text.Trim();
            if (text.Length == 0)
            {
                lbStatus.Text = "Enter the text to search for.";
                return;
            }
            try
            {
                Search(text);
                lbStatus.Text = lvResults.Items.Count + " found.";
            }
            catch (Exception exp)
            {
                lbStatus.Text = exp.Message;
            }
        }

        protected abstract void Search(string text);

        /// <summary>
        /// The tables of the current database with their text columns, loaded where needed.
        /// </summary>
        protected IEnumerable<KeyValuePair<TableData, List<ColumnData>>> TextColumns()
        {
            // Tables are loaded here, and each table's columns only when it has none yet. Because
            // this is an iterator, that loading happens as the caller enumerates, not when the
            // method is called.
            provider.LoadTableList(false);
            foreach (TableData table in provider.Server.CurrentDatabase.Tables.Cast<TableData>())
            {
                if (table.Columns.Count == 0)
                    provider.LoadTableData(table);
                List<ColumnData> columns = table.Columns.Where(column => TextTypes.Any(type => column.ColumnTypeName.ToLowerInvariant().Contains(type))).ToList();
                if (columns.Count > 0)
                    yield return new KeyValuePair<TableData, List<ColumnData>>(table, columns);
            }
        }

        protected void AddResult(DbBaseData table, string column, string row)
        {
            ListViewItem item = new ListViewItem(new[] { table.Name, column, row });
            item.Tag = table;
            lvResults.Items.Add(item);
        }

        private void OpenSelected()
        {
            if (lvResults.SelectedItems.Count > 0 && mainService != null)
            {
                DbBaseData data = (DbBaseData)lvResults.SelectedItems[0].Tag;
                mainService.SelectData(data.Name, data.DbObjectType == DbObjectType.Collection ? DataViewType.BsonDataViewer : DataViewType.Default, data);
            }
        }
    }
}
