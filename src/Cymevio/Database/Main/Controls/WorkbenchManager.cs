/*
 * Manages the tabbed document area of the main window. It creates editors, query editors and data
 * views, places each one in a DockContainerItem on mainBar, and then selects the new tab and
 * recalculates the bar's layout. Most entry points first look for an existing tab by name, and
 * reuse or refresh it rather than open a duplicate. The private dockItems list mirrors the tabs
 * added through AddControl and AddDataViewEditor, and the close, disconnect and tab-closing paths
 * keep it in step with the bar. When the user closes a query editor tab, workBench_DockTabClosing
 * can veto the close through SaveQueryDocument if a save is cancelled.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using App;
using DevComponents.DotNetBar;
using Cymevio.Common.Framework.Controls;
using Cymevio.Common.Gui;
using Cymevio.Common.IO;
using Cymevio.Common.Framework.Settings;
using Cymevio.Database.Main.Service;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Main.Visualizer;
using Cymevio.Framework.Query;
using Cymevio.Framework.Services;
using Cymevio.Database.Shared.Win.DataView;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// mainBar, MainForm and serviceProvider are public fields that the caller must assign before
    /// any method that adds or closes tabs, because those methods use mainBar directly.
    /// </summary>
    public class WorkbenchManager : IEditorService
    {
        public ApplicationManager AppManager;
        public IApplicationService iapp;
        public IFrameworkServiceProvider serviceProvider;

        public Bar mainBar;
        public Form MainForm;
        /// <summary>
        /// Suffix for untitled query documents. It starts at 1 and goes up by one each time
        /// AddQueryEditor opens a document that has no file path.
        /// </summary>
        public int documentCounter;
        public IDataService DataService;
        public IMessageService messageService;

        public IMessageService MessageService
        {
            get { return messageService; }
            set { messageService = value; }
        }

        /// <summary>
        /// Holds the tabs added by AddControl and AddDataViewEditor. The disconnect and close-all
        /// loops walk this list rather than mainBar.Items.
        /// </summary>
        private List<DockContainerItem> dockItems;

        public WorkbenchManager()
        {
            this.documentCounter = 1;
            this.dockItems = new List<DockContainerItem>();
        }


        /// <summary>
        /// Creates type through its parameterless constructor and initialises it with the shared
        /// Program.Provider and serviceProvider. type must derive from BaseWorkControl, otherwise
        /// the as cast yields null and the InitEditor call throws. The control is not placed on any
        /// tab here.
        /// </summary>
        public BaseWorkControl CreateEditor(Type type, Form parentForm, object hint)
        {
            var ctrl = Activator.CreateInstance(type) as BaseWorkControl;
            ctrl.InitEditor(Program.Provider, parentForm, serviceProvider, hint);
            return ctrl;
        }

        [System.Obsolete]
        public Control CreateEditor(Type type, Form parentForm, System.Drawing.Image img, string name, string title, bool canAddMore)
        {
            return CreateEditor(type, parentForm, img, name, title, canAddMore, null);
        }

        public Control CreateEditor(Type type, Form parentForm, System.Drawing.Image img, string name, string title, bool canAddMore, object hint)
        {
            // When canAddMore is false and a tab named name is already on the bar, that tab is
            // brought to the front and its control returned. In that case hint is ignored and no
            // new editor is built.
            if (!canAddMore && mainBar.Items.Contains(name))
            {
                var dock = (DockContainerItem)mainBar.Items[name];
                mainBar.SelectedDockContainerItem = dock;
                return dock.Control as BaseWorkControl;
            }

            var editor = CreateEditor(type, parentForm, hint);
            AddControl(editor, parentForm, img, name, title, canAddMore);
            return editor;
        }

        /// <summary>
        /// Wraps baseEditor in a new tab whose key is name and whose caption is title. When
        /// canAddMore is false and that name is already present, it only selects the existing tab.
        /// </summary>
        public void AddControl(BaseWorkControl baseEditor, Form parentForm, System.Drawing.Image img, string name, string title, bool canAddMore)
        {
            if (!canAddMore && mainBar.Items.Contains(name))
            {
                DockContainerItem dci = (DockContainerItem)mainBar.Items[name];
                mainBar.SelectedDockContainerItem = dci;
                baseEditor = dci.Control as BaseWorkControl;
                return;
            }

            DockContainerItem item = new DockContainerItem(name, title);
            item.AccessibleRole = System.Windows.Forms.AccessibleRole.Document;

            item.Image = img;
            item.Control = baseEditor;
            // Back-reference so the control can reach its own tab.
            baseEditor.docItem = item;

            mainBar.Items.Add(item);
            // Registering the tab in dockItems as well makes it visible to InitItemsOnDisConnect
            // and the close-all methods.
            dockItems.Add(item);

            // The bar can be hidden while no documents are open, so the first addition shows it.
            if (!mainBar.Visible)
                mainBar.Visible = true;

            mainBar.SelectedDockContainerItem = item;
            // Selecting and then recalculating the layout makes the new tab the visible one
            // straight away.
            mainBar.RecalcLayout();
        }

        public void AddTab(DataTable data, String msg, int total, bool value, bool textOutput)
        {
        }

        /// <summary>
        /// Shows query results in a tab keyed by name, replacing any earlier result shown under the
        /// same name. viewType picks the viewer: Default, Advanced2 and Grid use DefaultDataView,
        /// Advanced uses AdvancedDataView, and any other value uses TreeAdvancedDataView.
        /// </summary>
        public void AddDataViewEditor(object data, string msg, int total, bool value, string name, bool dataEdit, int pagingCount, bool supportsPaging, DataViewType viewType, DbBaseData currentData, List<DbBaseData> dbitems)
        {
            // For name "Orders" the tab caption becomes "DataView [ Orders ]".
            string title = FormatDataViewTitle(name);

            DockContainerItem item;
            if (!mainBar.Items.Contains(name))
            {
                item = new DockContainerItem("DataEditor", title);
                // The key passed to the constructor is replaced by name, so the name lookup above
                // finds this tab on the next call.
                item.Name = name;
                item.AccessibleRole = System.Windows.Forms.AccessibleRole.Document;
                mainBar.Items.Add(item);
                dockItems.Add(item);

                if (!mainBar.Visible)
                    mainBar.Visible = true;
            }
            else
            {
                // An existing tab is reused; only its caption is refreshed.
                item = mainBar.Items[name] as DockContainerItem;
                item.Text = title;

            }

            // The previous viewer is disposed before a new one is built, so rerunning a query into
            // the same tab does not stack controls or keep the old viewer's resources alive.
            if (item.Control != null)
            {
                item.Control.Dispose();
                item.Control = null;
            }

            if (viewType == DataViewType.Default || viewType == DataViewType.Advanced2 || viewType == DataViewType.Grid)
            {
                DataTable table;
                Guid id = Guid.Empty;
                // A DataSelectResult carries the table together with an adapter Id. Plain data
                // must itself be a DataTable, and the Id then stays Guid.Empty.
                if (data is DataSelectResult)
                {
                    DataSelectResult res = (DataSelectResult)data;
                    table = (DataTable)res.Data;
                    id = res.Id;
                }
                else
                    table = (DataTable)data;

                DefaultDataView view = new DefaultDataView(iapp, Program.Provider, item, serviceProvider, supportsPaging, Program.appSettings.GeneralSettings.SqlPagingCount, currentData, dbitems);
                view.DataAdapterId = id;
                view.PopulateData(table, msg, dataEdit, 1, pagingCount);
                item.Control = view;
            }
            else if (viewType == DataViewType.Advanced)
            {
                DataTable table;
                Guid id = Guid.Empty;
                if (data is DataSelectResult)
                {
                    DataSelectResult res = (DataSelectResult)data;
                    table = (DataTable)res.Data;
                    id = res.Id;
                }
                else
                    table = (DataTable)data;

                AdvancedDataView view = new AdvancedDataView(iapp, Program.Provider, item, serviceProvider, Program.appSettings.VisSettings, Program.appSettings.GeneralSettings.SqlPagingCount, MainFrame.AppGuiStyle, supportsPaging, Program.appSettings.GeneralSettings.SuperDataViewDockWidth, currentData, dbitems);
                view.DataAdapterId = id;
                view.PopulateData(table, msg, dataEdit, 1, pagingCount);
                item.Control = view;
            }
            else
            {
                // The tree view takes its payload as an object, so the data is unwrapped from
                // DataSelectResult but not cast to DataTable.
                object dataTable = data;
                if (data is DataSelectResult)
                {
                    dataTable = ((DataSelectResult)data).Data;
                }

                TreeAdvancedDataView view = new TreeAdvancedDataView(Program.Provider, serviceProvider, supportsPaging, LicenseManager.TrialExpired);
                view.PopulateData(dataTable, name, dataEdit, 1, pagingCount);

                item.Control = view;
            }
            mainBar.SelectedDockContainerItem = item;
            mainBar.RecalcLayout();
        }

        /// <summary>
        /// Opens a new query editor of editorType in its own tab keyed by queryType. filePath must
        /// not be null; an empty string marks a document not yet saved to a file.
        /// </summary>
        public void AddQueryEditor(Form parent, Type editorType, string title, string queryType, string filePath, string content, System.Drawing.Image img)
        {
            string documentTitle = "";
            // A file-backed document is titled by its file name plus "*". Otherwise title and
            // counter are joined: title "Query" with documentCounter 3 gives "Query3" and leaves
            // the counter at 4.
            if (filePath.Length > 0)
                documentTitle = Path.GetFileName(filePath) + "*";
            else
            {
                documentTitle = title + documentCounter;
                documentCounter++;
            }

            BaseWorkControl editor = (BaseWorkControl)Activator.CreateInstance(editorType);
            DockContainerItem item = new DockContainerItem(queryType, documentTitle);
            item.Image = img;
            item.AccessibleRole = System.Windows.Forms.AccessibleRole.Document;

            // Init receives this manager and the tab, so the editor can call back into the
            // workbench.
            editor.Init(parent, Program.Provider, this, item, serviceProvider, filePath, content);

            editor.Dock = DockStyle.Fill;
            editor.BorderStyle = BorderStyle.None;

            item.Control = editor;

            // The tab goes onto the bar but not into dockItems, so InitItemsOnDisConnect and
            // CloseAllItems do not reach it, while loops that scan mainBar.Items do.
            mainBar.Items.Add(item);

            // When the editor is entered, focus moves to its first child control. BeginInvoke
            // posts this to the message loop, so it runs after the Enter event has finished rather
            // than during it.
            if (editor is IQueryEditor)
                editor.Enter += new EventHandler((sender, e) =>
                    {
                        UserControl c = (UserControl)sender;
                        c.BeginInvoke(new Action<UserControl>((p) => { p.Controls[0].Focus(); }), c);
                    });

            if (!mainBar.Visible)
                mainBar.Visible = true;

            mainBar.SelectedDockContainerItem = item;
            mainBar.RecalcLayout();
        }

        public string FormatDataViewTitle(string name)
        {
            return "DataView [ " + name + " ]";
        }


        public void OnConnection(DatabaseProvider provider)
        {
            foreach (DockContainerItem item in GetSQLItems())
            {
            }
        }

        public void closeBarItem()
        {
            // Closes whichever tab is currently selected.
            CloseItem(mainBar.SelectedDockContainerItem);
        }

        public void closeAllBarItems()
        {
            CloseAllItems(null);
        }

        private void closeAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            CloseAllItems(null);
        }

        public void CloseAllItems()
        {
            CloseAllItems(null);
        }

        /// <summary>
        /// Hands the new provider to every control in dockItems and lets each rebuild its items.
        /// Each tab's control must be a BaseWorkControl, or the cast throws.
        /// </summary>
        public void InitItemsOnDisConnect(DatabaseProvider provider)
        {
            BaseWorkControl workControl;
            foreach (DockContainerItem item in dockItems)
            {
                workControl = (BaseWorkControl)item.Control;
                workControl.SetDataProvider(provider);
                workControl.InitItems(provider);
            }
        }

        public void CloseItemsOnDisConnect()
        {
            // Iterates over a copy because closing a tab can remove it from dockItems through
            // workBench_DockTabClosing. A failure on one tab is swallowed so the remaining tabs
            // are still closed, and the list is emptied afterwards in every case.
            foreach (DockContainerItem item in dockItems.ToArray())
            {
                try
                {
                    mainBar.CloseDockTab(item);
                }
                catch (Exception) { }
            }
            dockItems.Clear();
        }

        /// <summary>
        /// Closes every tracked tab except itemNotClose; passing null closes all of them. dockItems
        /// is emptied at the end in every case.
        /// </summary>
        public void CloseAllItems(DockContainerItem itemNotClose)
        {
            foreach (DockContainerItem item in dockItems.ToArray())
                CloseItem(item, itemNotClose);

                
                
            dockItems.Clear();
        }


        /// <summary>
        /// Returns true when item was closed, and false when item is itemNotClose or CloseDockTab
        /// threw.
        /// </summary>
        bool CloseItem(DockContainerItem item, DockContainerItem itemNotClose)
        {
            try
            {
                if (itemNotClose == null)
                {
                    mainBar.CloseDockTab(item);
                    return true;
                }

                if (item != itemNotClose)
                {
                    mainBar.CloseDockTab(item);
                    return true;
                }
            }
            catch (Exception) { }
            return false;
        }

        public void CloseAllItemsOnAppClosing()
        {
        }

        /// <summary>
        /// Closes one tab and drops it from dockItems. Any exception is swallowed, so the caller
        /// gets no error when a close fails.
        /// </summary>
        public void CloseItem(DockContainerItem item)
        {
            try
            {
                mainBar.CloseDockTab(item);
                dockItems.Remove(item);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Gathers the tabs whose Name is QueryEditor or VisEditor, in bar order.
        /// </summary>
        private List<DockContainerItem> GetSQLItems()
        {
            List<DockContainerItem> items = new List<DockContainerItem>();
            foreach (DockContainerItem item in mainBar.Items)
            {
                if (item.Name == "QueryEditor")
                    items.Add(item);

                if (item.Name == "VisEditor")
                    items.Add(item);
            }

            return items;
        }

        /// <summary>
        /// These read-only properties fulfil the IEditorService contract by passing through the
        /// main form and the static application and settings state.
        /// </summary>
        public Form ParentFrame
        {
            get { return this.MainForm; }
        }

        public string AppPath
        {
            get { return ApplicationManager.AppPath; }
        }

        public eDotNetBarStyle AppGuiStyle
        {
            get { return MainFrame.AppGuiStyle; }

        }
        public eTabStripStyle TabStripStyle
        {
            get { return MainFrame.TabStripStyle; }
        }

        public EditorSettings EditorSettings
        {
            get { return Program.appSettings.EditorSettings; }
        }

        public string GetSnippetPath(QueryType qtype, string name)
        {
            return ApplicationManager.GetSnippetPath(qtype, name);
        }

        #region WorkBench DockTabClosing
        /// <summary>
        /// Tab-closing handler for the bar. Query editor tabs first ask the user to save; if
        /// SaveQueryDocument returns true, the close is cancelled and the tab is left untouched.
        /// Otherwise the hosted control and the tab are disposed, RemoveDockTab tells the bar to
        /// drop the tab, and the tab is also removed from dockItems.
        /// </summary>
        internal void workBench_DockTabClosing(object sender, DockTabClosingEventArgs e)
        {
            if (e.DockContainerItem.Name == "QueryEditor" || e.DockContainerItem.Name == "JsonQueryEditor" || e.DockContainerItem.Name == "LinqToDSEditor")
                e.Cancel = SaveQueryDocument(e.DockContainerItem, e.DockContainerItem.Name);

            if (!e.Cancel)
            {
                if (e.DockContainerItem.Control != null)
                {
                    if (e.DockContainerItem.Control != null)
                        e.DockContainerItem.Control.Dispose();
                    e.DockContainerItem.Control = null;
                }

                e.DockContainerItem.Dispose();
                e.RemoveDockTab = true;
                dockItems.Remove(e.DockContainerItem);
            }
        }

        /// <summary>
        /// Asks the user to save the open query document.
        /// </summary>
        /// <param name="item">Docment item.</param><param name="editorName">Type of the document.</param>
        /// <returns>True, if closing the document is to be cancelled, else False.</returns>
        public bool SaveQueryDocument(DockContainerItem item, string editorName)
        {
            // Only SQL, JSON and LINQtoDS controls report ContentChanged. Any other control counts
            // as unchanged, so its tab closes without a prompt.
            bool contentChanged = false;

            SqlQueryControl sqlEditor = item.Control as SqlQueryControl;
            JsonQueryControl jsoneditor = item.Control as JsonQueryControl;
            LinqToDSQueryControl linQtodsEditor = item.Control as LinqToDSQueryControl;

            if (sqlEditor != null)
                contentChanged = sqlEditor.ContentChanged;
            else if (jsoneditor != null)
                contentChanged = jsoneditor.ContentChanged;
            else if (linQtodsEditor != null)
                contentChanged = linQtodsEditor.ContentChanged;

            if (contentChanged)
            {
                // Yes saves the document. No falls through to return false, so the tab closes
                // unsaved. Cancel returns true, so the tab stays open.
                DialogResult savdia = MessageBox.Show(item.Text + " has been modified. Save your changes?", "Save Document", MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                if (savdia == DialogResult.Yes)
                {
                    string fname = "";
                    // SQL and JSON editors that already have a current file save there without a
                    // dialog. The LINQtoDS editor is not checked for a file and always goes
                    // through the save dialog, as do unsaved SQL and JSON documents.
                    if (sqlEditor != null && sqlEditor.CurrentFile.Length > 0)
                    {
                        fname = sqlEditor.CurrentFile;
                    }
                    else
                    {
                        if (jsoneditor != null && jsoneditor.CurrentFile.Length > 0)
                        {
                            fname = jsoneditor.CurrentFile;
                        }
                        else
                        {
                            // The file filter is chosen by editorName, not by the control's type.
                            if (editorName.Equals("QueryEditor"))
                                fname = GuiUtil.SaveFile("SQL files (*.sql)", "*.sql");
                            else if (editorName.Equals("JsonQueryEditor"))
                                fname = GuiUtil.SaveFile("JSON files (*.json)", "*.json");
                            else if (editorName.Equals("LinqToDSEditor"))
                                fname = GuiUtil.SaveFile("LINQtoDS Files (*.ltq)|", "*.ltq");
                        }

                    }

                    // An empty name means no file was chosen, so the close is cancelled and the
                    // unsaved edits stay open.
                    if (fname.Length > 0)
                    {
                        if (sqlEditor != null)
                            FileUtility.SaveFile(fname, sqlEditor.QueryText);
                        else if (jsoneditor != null)
                            FileUtility.SaveFile(fname, jsoneditor.QueryText);
                        else if (linQtodsEditor != null)
                            FileUtility.SaveFile(fname, linQtodsEditor.QueryText);
                    }
                    else
                        return true;
                }
                else if (savdia == DialogResult.Cancel)
                    return true;
            }

            return false;
        }

        #endregion

        /// <summary>
        /// Lists CurrentFile for every open SQL, JSON and LINQtoDS tab, in bar order. Entries can
        /// be empty for documents never saved to a file. Those tabs' controls must implement
        /// IQueryEditor, or the cast throws.
        /// </summary>
        public List<string> GetAllFileItems()
        {
            List<string> ls = new List<string>();
            IQueryEditor qe;
            foreach (DockContainerItem item in mainBar.Items)
            {
                if (item.Name == "QueryEditor" || item.Name == "JsonQueryEditor" || item.Name == "LinqToDSEditor")
                {
                    qe = (IQueryEditor)item.Control;
                    ls.Add(qe.CurrentFile);
                }
            }
            return ls;
        }
    }
}
