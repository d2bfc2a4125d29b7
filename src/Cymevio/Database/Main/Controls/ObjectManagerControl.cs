/*
 * Shows the objects of the provider's current database in one list: tables, then views, then
 * collections, with each item's DbBaseData in its Tag. Open data, a double-click or Enter pass the
 * selected object to the main service, which shows a collection in the BSON data viewer and
 * anything else in the default view. Refresh asks the provider to load the table and view lists
 * again and then rebuilds the list. PopulateItems itself only reads what the provider already
 * holds.
 */
using System;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Database.Provider.Data;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// The tables and views (or collections) of the current database; a double-click, Enter or
    /// Open data shows the chosen one's data.
    /// </summary>
    public class ObjectManagerControl : BaseWorkControl
    {
        private readonly ListView lvObjects = new ListView();

        public ObjectManagerControl()
        {
            ToolStrip toolbar = new ToolStrip();
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            ToolStripButton btnOpen = new ToolStripButton("Open data");
            btnOpen.Name = "Open data";
            btnOpen.Click += delegate { OpenSelected(); };
            ToolStripButton btnRefresh = new ToolStripButton("Refresh");
            btnRefresh.Click += delegate { RefreshItems(); };
            toolbar.Items.AddRange(new ToolStripItem[] { btnOpen, btnRefresh });

            lvObjects.Name = "lvObjects";
            lvObjects.View = View.Details;
            lvObjects.FullRowSelect = true;
            lvObjects.MultiSelect = false;
            lvObjects.Dock = DockStyle.Fill;
            lvObjects.Columns.Add("Name", 260);
            lvObjects.Columns.Add("Type", 100);
            lvObjects.DoubleClick += delegate { OpenSelected(); };
            lvObjects.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) OpenSelected(); };
            // The list is added before the toolbar so that, with the toolbar docked at the top,
            // the list fills only the space below it.
            Controls.Add(lvObjects);
            Controls.Add(toolbar);
        }

        public void PopulateItems()
        {
            // BeginUpdate and EndUpdate keep the list from redrawing for each added item.
            lvObjects.BeginUpdate();
            lvObjects.Items.Clear();
            // Without a provider the list is left empty.
            if (provider != null)
            {
                foreach (DbBaseData table in provider.Server.CurrentDatabase.Tables)
                    Add(table);
                foreach (DbBaseData view in provider.Server.CurrentDatabase.Views)
                    Add(view);
                foreach (DbBaseData collection in provider.Server.CurrentDatabase.Collections)
                    Add(collection);
            }
            lvObjects.EndUpdate();
            SelectFirstItem(lvObjects);
        }

        public override void InitItems(Database.Provider.DatabaseProvider provider)
        {
            SetDataProvider(provider);
            PopulateItems();
        }

        private void Add(DbBaseData data)
        {
            ListViewItem item = new ListViewItem(new[] { data.Name, data.DbObjectType.ToString() });
            item.Tag = data;
            lvObjects.Items.Add(item);
        }

        private void RefreshItems()
        {
            if (provider == null)
                return;
            try
            {
                provider.LoadTableList(true);
                provider.LoadViewList(true);
            }
            catch (Exception exp)
            {
                // A failed reload is reported when a message service is present, and the list is
                // still rebuilt from whatever the provider holds.
                if (ims != null)
                    ims.ShowErrorDialog(exp);
            }
            PopulateItems();
        }

        private void OpenSelected()
        {
            // Nothing happens when no item is selected or no main service is set.
            if (lvObjects.SelectedItems.Count == 0 || mainService == null)
                return;
            DbBaseData data = (DbBaseData)lvObjects.SelectedItems[0].Tag;
            mainService.SelectData(data.Name, data.DbObjectType == DbObjectType.Collection ? DataViewType.BsonDataViewer : DataViewType.Default, data);
        }
    }
}
