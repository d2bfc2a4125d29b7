/*
 * Shows a provider result in one of two controls: a DataTable in a read-only grid with a row
 * count, and anything else as a tree built by Node. PopulateData records the object name, page and
 * page size. The page buttons then ask the provider for that page of the object in its own form
 * and pass it back through Show. Paging is offered only for tree data, when the provider pages and
 * the trial has not expired.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Shared.Win.DataView
{
    /// <summary>
    /// Plain data (a table) in a grid, nested data (documents, lists of them) as a tree; nested
    /// data is read a page at a time from the provider. When the trial has expired, only the first
    /// page is shown.
    /// </summary>
    public class TreeAdvancedDataView : BaseWorkControl
    {
        private readonly DataGridView grid = new DataGridView();
        private readonly TreeView tree = new TreeView();
        private readonly ToolStrip toolbar = new ToolStrip();
        private readonly ToolStripButton btnPrevious = new ToolStripButton("< Previous");
        private readonly ToolStripLabel lbPage = new ToolStripLabel();
        private readonly ToolStripButton btnNext = new ToolStripButton("Next >");
        private readonly ToolStripLabel lbInfo = new ToolStripLabel();
        private readonly bool supportsPaging;
        private readonly bool trialExpired;
        /// <summary>
        /// The object that further pages are read from, through LoadData(name, page, pageCount).
        /// </summary>
        private string name = "";
        private int page = 1;
        private int pagingCount;

        public TreeAdvancedDataView(DatabaseProvider provider, IFrameworkServiceProvider sp, bool supportsPaging, bool trialExpired)
        {
            this.provider = provider;
            ifsp = sp;
            ims = sp != null ? sp.GetService<IMessageService>() : null;
            this.supportsPaging = supportsPaging;
            this.trialExpired = trialExpired;

            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            grid.AllowUserToAddRows = false;
            tree.Name = "tree";
            tree.Dock = DockStyle.Fill;
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            btnPrevious.Click += delegate { ShowPage(page - 1); };
            btnNext.Click += delegate { ShowPage(page + 1); };
            lbInfo.Alignment = ToolStripItemAlignment.Right;
            toolbar.Items.AddRange(new ToolStripItem[] { btnPrevious, lbPage, btnNext, lbInfo });
            Controls.Add(grid);
            Controls.Add(tree);
            Controls.Add(toolbar);
        }

        public void PopulateData(object data, string name, bool dataEdit, int page, int pagingCount)
        {
            this.name = name;
            this.page = page;
            this.pagingCount = pagingCount;
            Show(data);
        }

        private void Show(object data)
        {
            DataTable table = data as DataTable;
            grid.Visible = table != null;
            tree.Visible = table == null;
            bool paged = table == null && supportsPaging && !trialExpired && provider != null && pagingCount > 0;
            btnPrevious.Visible = btnNext.Visible = lbPage.Visible = paged;
            btnPrevious.Enabled = page > 1;
            lbPage.Text = "Page " + page;
            // For a table the row count below overwrites this notice, so the notice shows only
            // with tree data.
            lbInfo.Text = trialExpired ? "The trial has expired: only the first page is shown." : "";
            if (table != null)
            {
                grid.DataSource = table;
                lbInfo.Text = table.Rows.Count + " rows";
                return;
            }
            tree.BeginUpdate();
            tree.Nodes.Clear();
            int count = 0;
            IEnumerable items = data as IEnumerable;
            // A single document or a plain value becomes one node labelled 1. A list gives one top
            // node per item, numbered from 1.
            if (data is IDictionary || items == null)
                tree.Nodes.Add(Node("1", data));
            else
                foreach (object item in items)
                    tree.Nodes.Add(Node((++count).ToString(), item));
            tree.EndUpdate();
            // count stays 0 for a single document, so Next is disabled then. With pagingCount 50,
            // a list of 50 documents enables it.
            btnNext.Enabled = count >= pagingCount;
        }

        /// <summary>
        /// Builds the nodes recursively. For example, label 1 with {a: 1, b: [2, 3]} gives node 1
        /// with children a: 1 and b, and b has the children [0]: 2 and [1]: 3.
        /// </summary>
        private static TreeNode Node(string label, object value)
        {
            IDictionary document = value as IDictionary;
            if (document != null)
            {
                TreeNode node = new TreeNode(label);
                foreach (DictionaryEntry field in document)
                    node.Nodes.Add(Node(field.Key.ToString(), field.Value));
                return node;
            }
            IEnumerable list = value as IEnumerable;
            // Strings and byte arrays are enumerable but are shown as one leaf, not split into
            // characters or bytes.
            if (list != null && !(value is string) && !(value is byte[]))
            {
                TreeNode node = new TreeNode(label);
                int index = 0;
                foreach (object item in list)
                    node.Nodes.Add(Node("[" + index++ + "]", item));
                return node;
            }
            // Both null and DBNull print as null.
            return new TreeNode(label + ": " + (value == null || value is DBNull ? "null" : value.ToString()));
        }

        private void ShowPage(int newPage)
        {
            if (newPage < 1)
                return;
            try
            {
                object data = provider.LoadData(name, newPage, pagingCount);
                // The page number moves only after the load succeeds. On failure the error is
                // shown and the tree keeps the old page.
                page = newPage;
                Show(data);
            }
            catch (Exception exp)
            {
                if (ims != null)
                    ims.ShowErrorDialog(exp);
                else
                    MessageBox.Show(this, exp.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
