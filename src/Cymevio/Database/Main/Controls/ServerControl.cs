/*
 * Shows a database server as a tree that fills itself on demand: one host node, its databases, and
 * under the active database folders for tables or collections and views. Connecting and switching
 * databases go through the project service, while PopulateDatabases reads the shared provider to
 * build the tree, marks the active database and fills its tables, and OnDisconnect clears it
 * again. InitEditor must run before anything that uses the project service, and CreateNewProject
 * must create the host node before PopulateDatabases or SetRootTree runs. Folder nodes start with
 * a placeholder child. The Retrieve methods called from BeforeExpand replace that placeholder with
 * loaded items, and most of them set a flag on the node so later expands skip the provider.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using App;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;

using Cymevio.Framework.Data;
using Cymevio.Framework.Services;

using Cymevio.Common.Framework.Controls;

using Cymevio.Business.Main;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// Extends BaseWorkControl. The class is not partial, so the provider and mainService members
    /// it uses without declaring them come from that base.
    /// </summary>
    public class ServerControl : BaseWorkControl
    {
        /// <summary>
        /// Column label made of name, type name and nullability; for example, a non-null int column
        /// named id becomes "id (int, not null)".
        /// </summary>
        private const string columnFormat = "{0} ({1}, {2})";

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ContextMenuStrip connContextMenu;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.ToolStripMenuItem collapseAllToolStripMenuItem;
        private ContextMenuStrip cmsDatabase;
        private ToolStripMenuItem collapseAllToolStripMenuItem1;
        private ToolStripSeparator toolStripSeparator3;
        private DevComponents.AdvTree.AdvTree mainTreeView;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btnConnect;
        private DevComponents.DotNetBar.ButtonItem btnDisconnect;
        private DevComponents.DotNetBar.ButtonItem btnRefresh;

        /// <summary>
        /// Name of the active database. It is empty until PopulateDatabases or ChangeDatabase sets
        /// it.
        /// </summary>
        private string currentDbName;
        private IProjectService projectService;
        /// <summary>
        /// The active database node. Its children are the object folders, and double-clicking it
        /// again does nothing.
        /// </summary>
        private CustomTreeNode currentTreeNode;

        /// <summary>
        /// Root node of the tree. CreateNewProject creates it once and it is reused across
        /// connections; while connected, its Tag holds the ConnectionData.
        /// </summary>
        private CustomTreeNode hostFolderNode;
        /// <summary>
        /// Points at the host node after a successful PopulateDatabases. OnDisconnect does nothing
        /// while it is null.
        /// </summary>
        public DevComponents.AdvTree.Node ConnectedTreeNode;
        public bool IsConnected = false;
        /// <summary>
        /// True while PopulateTables rebuilds the tables folder, so the BeforeExpand raised by its
        /// own Expand call does not start lazy loading.
        /// </summary>
        private bool retrievingShield = false;

        /// <summary>
        /// Folder references recorded by SetNodeProperty when PopulateDbObjects builds folders; the
        /// table and collection folders share tablesFolderNode.
        /// </summary>
        private CustomTreeNode tablesFolderNode;
        private CustomTreeNode viewsFolderNode;
        private CustomTreeNode proceduresFolderNode;
        /// <summary>
        /// Message service cached by GetMessageService.
        /// </summary>
        private IMessageService ims;


        /// <summary>
        /// The designer container owns the two context menus and the image list, so disposing it
        /// releases them as well.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) 
                components.Dispose();

            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. The tree draws node icons from imageList, and the code below picks
        /// them by index; the toolbar buttons and the host context menu share the same connect and
        /// disconnect handlers.
        /// </summary>
        private void InitializeComponent() 
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(ServerControl));
            this.connContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.connectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.collapseAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.cmsDatabase = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.collapseAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTreeView = new DevComponents.AdvTree.AdvTree();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyle1 = new DevComponents.DotNetBar.ElementStyle();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnConnect = new DevComponents.DotNetBar.ButtonItem();
            this.btnDisconnect = new DevComponents.DotNetBar.ButtonItem();
            this.btnRefresh = new DevComponents.DotNetBar.ButtonItem();
            this.connContextMenu.SuspendLayout();
            this.cmsDatabase.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainTreeView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.SuspendLayout();
            this.connContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connectToolStripMenuItem,
            this.disconnectToolStripMenuItem,
            this.toolStripSeparator3,
            this.collapseAllToolStripMenuItem});
            this.connContextMenu.Name = "contextMenuStrip1";
            resources.ApplyResources(this.connContextMenu, "connContextMenu");
            this.connectToolStripMenuItem.Name = "connectToolStripMenuItem";
            resources.ApplyResources(this.connectToolStripMenuItem, "connectToolStripMenuItem");
            this.connectToolStripMenuItem.Click += new System.EventHandler(this.connectMenuItem_Click);
            this.disconnectToolStripMenuItem.Name = "disconnectToolStripMenuItem";
            resources.ApplyResources(this.disconnectToolStripMenuItem, "disconnectToolStripMenuItem");
            this.disconnectToolStripMenuItem.Click += new System.EventHandler(this.disconnectMenuItem_Click);
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.collapseAllToolStripMenuItem.Name = "collapseAllToolStripMenuItem";
            resources.ApplyResources(this.collapseAllToolStripMenuItem, "collapseAllToolStripMenuItem");
            this.collapseAllToolStripMenuItem.Click += new System.EventHandler(this.btnCollpaseAll_Click);
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList.Images.SetKeyName(0, "");
            this.imageList.Images.SetKeyName(1, "");
            this.imageList.Images.SetKeyName(2, "");
            this.imageList.Images.SetKeyName(3, "");
            this.imageList.Images.SetKeyName(4, "");
            this.imageList.Images.SetKeyName(5, "");
            this.imageList.Images.SetKeyName(6, "");
            this.imageList.Images.SetKeyName(7, "");
            this.imageList.Images.SetKeyName(8, "");
            this.imageList.Images.SetKeyName(9, "");
            this.imageList.Images.SetKeyName(10, "");
            this.imageList.Images.SetKeyName(11, "");
            this.imageList.Images.SetKeyName(12, "");
            this.imageList.Images.SetKeyName(13, "");
            this.imageList.Images.SetKeyName(14, "");
            this.imageList.Images.SetKeyName(15, "");
            this.imageList.Images.SetKeyName(16, "");
            this.imageList.Images.SetKeyName(17, "");
            this.imageList.Images.SetKeyName(18, "");
            this.imageList.Images.SetKeyName(19, "");
            this.imageList.Images.SetKeyName(20, "");
            this.imageList.Images.SetKeyName(21, "");
            this.imageList.Images.SetKeyName(22, "");
            this.imageList.Images.SetKeyName(23, "");
            this.imageList.Images.SetKeyName(24, "");
            this.imageList.Images.SetKeyName(25, "");
            this.imageList.Images.SetKeyName(26, "");
            this.imageList.Images.SetKeyName(27, "");
            this.imageList.Images.SetKeyName(28, "");
            this.imageList.Images.SetKeyName(29, "");
            this.cmsDatabase.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.collapseAllToolStripMenuItem1});
            this.cmsDatabase.Name = "cmsDatabase";
            resources.ApplyResources(this.cmsDatabase, "cmsDatabase");
            this.collapseAllToolStripMenuItem1.Name = "collapseAllToolStripMenuItem1";
            resources.ApplyResources(this.collapseAllToolStripMenuItem1, "collapseAllToolStripMenuItem1");
            this.collapseAllToolStripMenuItem1.Click += new System.EventHandler(this.collapseAllToolStripMenuItem1_Click);
            this.mainTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.mainTreeView.AllowDrop = true;
            this.mainTreeView.AntiAlias = false;
            this.mainTreeView.BackColor = System.Drawing.SystemColors.Window;
            this.mainTreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.mainTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.mainTreeView, "mainTreeView");
            this.mainTreeView.ImageIndex = 0;
            this.mainTreeView.ImageList = this.imageList;
            this.mainTreeView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.mainTreeView.Name = "mainTreeView";
            this.mainTreeView.NodesConnector = this.nodeConnector1;
            this.mainTreeView.NodeSpacing = 1;
            this.mainTreeView.NodeStyle = this.elementStyle1;
            this.mainTreeView.PathSeparator = ";";
            this.mainTreeView.Styles.Add(this.elementStyle1);
            this.mainTreeView.BeforeExpand += new DevComponents.AdvTree.AdvTreeNodeCancelEventHandler(this.mainTreeView1_BeforeExpand);
            this.mainTreeView.DoubleClick += new System.EventHandler(this.mainTreeView1_DoubleClick);
            this.mainTreeView.MouseUp += new System.Windows.Forms.MouseEventHandler(this.mainTreeView_MouseUp);
            this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
            this.elementStyle1.Class = "";
            this.elementStyle1.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyle1.Name = "treeStyle";
            this.elementStyle1.TextColor = System.Drawing.SystemColors.ControlText;
            resources.ApplyResources(this.bar1, "bar1");
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnConnect,
            this.btnDisconnect,
            this.btnRefresh});
            this.bar1.Name = "bar1";
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Metro;
            this.bar1.TabStop = false;
            this.btnConnect.Image = Cymevio.Business.Main.Images.connect16;
            this.btnConnect.Name = "btnConnect";
            resources.ApplyResources(this.btnConnect, "btnConnect");
            this.btnConnect.Click += new System.EventHandler(this.connectMenuItem_Click);
            this.btnDisconnect.Image = Cymevio.Business.Main.Images.disconnect16;
            this.btnDisconnect.Name = "btnDisconnect";
            resources.ApplyResources(this.btnDisconnect, "btnDisconnect");
            this.btnDisconnect.Click += new System.EventHandler(this.disconnectMenuItem_Click);
            this.btnRefresh.BeginGroup = true;
            this.btnRefresh.Image = Cymevio.Business.Main.Images.refresh_16x16;
            this.btnRefresh.Name = "btnRefresh";
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click_1);
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.mainTreeView);
            this.Controls.Add(this.bar1);
            this.Name = "ServerControl";
            this.connContextMenu.ResumeLayout(false);
            this.cmsDatabase.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mainTreeView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Disconnect and Refresh stay disabled until PopulateDatabases succeeds.
        /// </summary>
        public ServerControl()
        {
            currentDbName = String.Empty;
            InitializeComponent();

            btnDisconnect.Enabled = false;
            btnRefresh.Enabled = false;
        }

        #region Init & Properties
        /// <summary>
        /// After the base setup, provider is replaced by Program.Provider whatever was passed in.
        /// Connect stays disabled until CreateNewProject enables it, and this method must run
        /// before any handler that uses projectService.
        /// </summary>
        public override void InitEditor(DatabaseProvider provider, Form parentForm,
            IFrameworkServiceProvider ifsp, object hint)
        {
            base.InitEditor(provider, parentForm, ifsp, hint);
            btnDisconnect.Enabled = false;
            btnConnect.Enabled = false;
            this.provider = Program.Provider;
            projectService = ifsp.GetService<IProjectService>();
        }

        public CustomTreeNode CurrentTreeNode
        {
            set { currentTreeNode = value; }
            get { return currentTreeNode; }
        }

        /// <summary>
        /// Removes every node from the tree, the host node included.
        /// </summary>
        public void Clear()
        {
            mainTreeView.Nodes.Clear();
            mainTreeView.Refresh();
        }
        #endregion

        #region Event handler

        /// <summary>
        /// Dispatches on node type: Host connects, Database switches the active database, and
        /// Tables or Views ask the project service to show the list. Other node types and the
        /// already active database node are ignored.
        /// </summary>
        private void mainTreeView1_DoubleClick(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode == null) return;
            CustomTreeNode node = mainTreeView.SelectedNode as CustomTreeNode;

            if (node == currentTreeNode)
                return;

            switch (node.TreeNodeType)
            {
                case CustomTreeNode.NodeType.Host:
                    projectService.Connect();
                    break;
                case CustomTreeNode.NodeType.Database:
                    ChangeDatabase(node);
                    break;
                case CustomTreeNode.NodeType.Tables:
                case CustomTreeNode.NodeType.Views:
                    ShowDataObject(node);
                    break;
            }

        }

        /// <summary>
        /// Only the Tables and Views folder types do anything here, and the tree itself is left
        /// unchanged.
        /// </summary>
        private void ShowDataObject(CustomTreeNode node)
        {
            switch (node.TreeNodeType)
            {
                case CustomTreeNode.NodeType.Tables:
                    projectService.PopulateTables();
                    break;
                case CustomTreeNode.NodeType.Views:
                    projectService.PopulateViews();
                    break;
            }
        }

        /// <summary>
        /// Collapses the active database node, not the selected one. Nothing happens before a
        /// connection has set it.
        /// </summary>
        private void btnCollpaseAll_Click(object sender, EventArgs e)
        {
            if (currentTreeNode != null)
                currentTreeNode.Collapse();
        }

        /// <summary>
        /// Collapses only the selected node; this is the action behind the database node's menu.
        /// </summary>
        private void collapseAllToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            if (mainTreeView.SelectedNode != null)
                mainTreeView.SelectedNode.Collapse();
        }

        private void CollapseAll()
        {
            mainTreeView.CollapseAll();
        }

        private void collapseToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DevComponents.AdvTree.Node node = mainTreeView.SelectedNode;
            if (node == null)
                return;
            node.Collapse();
        }

        private void RefreshDatabase()
        {
        }

        /// <summary>
        /// Both the toolbar Connect button and the host menu's Connect item land here, and the
        /// project service does the connecting.
        /// </summary>
        private void connectMenuItem_Click(object sender, EventArgs e)
        {
            projectService.Connect();
        }

        /// <summary>
        /// Only asks the project service to disconnect; the tree itself is cleared in OnDisconnect.
        /// </summary>
        private void disconnectMenuItem_Click(object sender, EventArgs e)
        {
            this.Disconnect();
        }


        #endregion

        #region Events

        /// <summary>
        /// On right-click, picks the node under the pointer, or the current selection when the
        /// pointer is over empty space, and then sets which menu items are enabled.
        /// </summary>
        private void mainTreeView_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                Point p = new Point(e.X, e.Y);

                CustomTreeNode node = mainTreeView.GetNodeAt(p) as CustomTreeNode;
                if (node == null)
                    node = mainTreeView.SelectedNode as CustomTreeNode;

                if (node != null)
                {
                    // Selecting the node first makes later menu handlers, such as the collapse
                    // items, act on it.
                    mainTreeView.SelectedNode = node;
                    TreeContextMenuEnabler(mainTreeView.SelectedNode.Level, node, p);
                }
            }
        }

        /// <summary>
        /// Menu items are addressed by position in connContextMenu: 0 Connect, 1 Disconnect, 2
        /// separator, 3 Collapse all. A host node without ConnectionData enables only Connect; with
        /// it, Connect and the other items follow IsConnected in opposite directions. Other node
        /// types keep whatever state the last call left.
        /// </summary>
        private void TreeContextMenuEnabler(int level, CustomTreeNode node, Point p)
        {
            switch (node.TreeNodeType)
            {
                case CustomTreeNode.NodeType.Database:
                    connContextMenu.Items[0].Enabled = false;
                    connContextMenu.Items[1].Enabled = true;
                    connContextMenu.Items[2].Enabled = true;
                    connContextMenu.Items[3].Enabled = true;
                    break;

                case CustomTreeNode.NodeType.Host:
                    var cdata = node.Tag as ConnectionData;
                    if (cdata == null)
                    {
                        connContextMenu.Items[0].Enabled = true;
                        connContextMenu.Items[1].Enabled = false;
                        connContextMenu.Items[2].Enabled = false;
                        connContextMenu.Items[3].Enabled = false;
                    }
                    else
                    {
                        connContextMenu.Items[0].Enabled = !cdata.IsConnected;
                        connContextMenu.Items[1].Enabled = cdata.IsConnected;
                        connContextMenu.Items[2].Enabled = cdata.IsConnected;
                        connContextMenu.Items[3].Enabled = cdata.IsConnected;
                    }
                    break;
            }
        }

        /// <summary>
        /// Lazy loading hook: each case fills the expanding node from the provider. Column and
        /// index folders sit under a table node, so their TableData comes from the parent's Tag,
        /// while a view node carries its own ViewData.
        /// </summary>
        private void mainTreeView1_BeforeExpand(object sender, DevComponents.AdvTree.AdvTreeNodeCancelEventArgs e)
        {
            // Skips loading while PopulateTables is expanding the tables folder itself.
            if (retrievingShield) return;
            CustomTreeNode node = e.Node as CustomTreeNode;

            switch (node.TreeNodeType)
            {
                case CustomTreeNode.NodeType.Columns:
                    RetrieveTableColumns(node, node.Parent.Tag as TableData);
                    break;
                case CustomTreeNode.NodeType.Indexes:
                    RetrieveTableIndexes(node, node.Parent.Tag as TableData);
                    break;
                
                case CustomTreeNode.NodeType.Views:
                    RetrieveViews(node, node.Parent.Name);
                    break;
                case CustomTreeNode.NodeType.View:
                    RetrieveViewColumns(node, node.Tag as ViewData);
                    break;
            }

        }

        #endregion

        # region Database Manipulation
        private void createDatabaseMenuItem_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The Oracle, MySQL, Sqlite and Postgre providers get an info dialog and stop here. For
        /// any other provider, only the name of a selected Database node is read.
        /// </summary>
        private void dropDatabaseMenuItem_Click(object sender, EventArgs e)
        {
            if (Program.Provider.ProviderType == ProviderType.Oracle
                || Program.Provider.ProviderType == ProviderType.MySQL
                || Program.Provider.ProviderType == ProviderType.Sqlite
                || Program.Provider.ProviderType == ProviderType.Postgre)
            {
                GetMessageService().ShowInfoDialog(
                                "Operation not supported by this provider.  "
                                + "For MySQL you can remove database by deleting the database directory "
                                + "under mysql/data (localhost only)");
                return;
            }

            CustomTreeNode node = mainTreeView.SelectedNode as CustomTreeNode;
            if (node == null)
                return;

            if (node.TreeNodeType == CustomTreeNode.NodeType.Database)
            {
                String dbName = node.Text;
                
            }
        }

        /// <summary>
        /// Assumes the host node is the first root node, and removes its child whose Name matches,
        /// ignoring case.
        /// </summary>
        public void DeleteDatabaseNode(string dbName)
        {
            DevComponents.AdvTree.Node hostNode = mainTreeView.Nodes[0];
            DevComponents.AdvTree.Node delete = FindNode(hostNode, dbName);

            mainTreeView.Nodes[0].Nodes.Remove(delete);
        }

        /// <summary>
        /// Builds the tree for a connection: opens it, lists the databases under the host node,
        /// picks the default database, builds its folders and fills its tables. The finally block
        /// closes the connection whether this succeeds or fails, and a failure resets the host node
        /// and rethrows. hostFolderNode must already exist, so CreateNewProject has to run first.
        /// </summary>
        public bool PopulateDatabases(ConnectionData data)
        {
            provider = Program.Provider;

            DevComponents.AdvTree.Node node = hostFolderNode;
            // Name and Tag are set before the try, so the host node shows the connection before it
            // opens; the catch resets both.
            hostFolderNode.Text = data.ConnectionName;
            hostFolderNode.Tag = data;

            try
            {
                provider.ForceOpenConnection();
                mainTreeView.BeginUpdate();

                // change node text
                hostFolderNode.Text = data.GetConnectionName(provider.ServerInfo);

                // populate dbs
                PopulateDatabases(node, provider.Server.Databases);

                // get default db
                string defaultDb = data.DefaultDatabase;
                // An empty configured default falls back to the provider's current database. For
                // example, DefaultDatabase "" with CurrentDatabaseName "sales" looks up the node
                // named sales.
                if (defaultDb.Length == 0)
                    defaultDb = provider.CurrentDatabaseName;

                var defaultDbNode = FindNode(node, defaultDb) as CustomTreeNode;
                // If the default name matches no node, the first database is used: the provider
                // switches to it. If there are no databases at all, this index throws and is handled
                // by the catch block.
                if (defaultDbNode == null)
                {
                    defaultDbNode = node.Nodes[0] as CustomTreeNode;
                    projectService.ChangeDatabase(defaultDbNode.Name);
                }

                // Index 15 marks the active database. ChangeDatabase later moves it to the new
                // node and puts 16 back on the old one.
                defaultDbNode.ImageIndex = 15;
                defaultDbNode.ImageExpandedIndex = 15;
                this.CurrentTreeNode = defaultDbNode;
                this.currentDbName = defaultDbNode.Text;


                // populate tables
                PopulateDbObjects(defaultDbNode);
                // The project service is told first; the tree's tables folder is then filled from
                // provider.Server.CurrentDatabase.
                projectService.PopulateTables();
                PopulateTables(false);

                node.Expand();
                // Stored so OnDisconnect can later clear this node.
                ConnectedTreeNode = node;
                IsConnected = true;
                btnDisconnect.Enabled = true;
                btnRefresh.Enabled = true;

                return true;
            }
            catch (Exception ex)
            {
                hostFolderNode.Text = "<none>";
                hostFolderNode.Tag = null;
                hostFolderNode.Nodes.Clear();
                IsConnected = false; // for repeated connect call

                throw ex;
            }
            finally
            {
                mainTreeView.EndUpdate();
                provider.ForceCloseConnection();
            }
        }

        /// <summary>
        /// Searches direct children only and returns the first whose Name matches, ignoring case,
        /// or null if none does. Database nodes are matched on the Name that AddDatabaseNode sets.
        /// </summary>
        private DevComponents.AdvTree.Node FindNode(DevComponents.AdvTree.Node parent, string name)
        {
            foreach (DevComponents.AdvTree.Node node in parent.Nodes)
                if (node.Name.Equals(name, StringComparison.OrdinalIgnoreCase))
                    return node;
            return null;
        }

        public void Disconnect()
        {
            projectService.Disconnect();
        }

        /// <summary>
        /// Disconnect from server
        /// </summary>
        public void OnDisconnect(ConnectionData data)
        {
            // this method called multiple times
            if (ConnectedTreeNode == null)
                return;

            // Only a connection still marked as connected is torn down, so repeated calls after
            // the first leave the tree as it is; ConnectedTreeNode keeps its reference.
            if (data.IsConnected)
            {
                data.IsConnected = false;
                IsConnected = false;
                ConnectedTreeNode.Nodes.Clear();
                ConnectedTreeNode.Text = "<none>";

                btnDisconnect.Enabled = false;
                btnRefresh.Enabled = false;
            }
        }

        /// <summary>
        /// Appends one node per database in list order, without clearing existing children.
        /// </summary>
        public void PopulateDatabases(DevComponents.AdvTree.Node rootNode, List<DatabaseData> dbList)
        {
            foreach (DatabaseData dbi in dbList)
                AddDatabaseNode(rootNode, dbi);
        }

        /// <summary>
        /// Adds a folder under the database node for each Table, View or Collection object type the
        /// provider reports; other object types are ignored. Each folder gets a placeholder child
        /// so it shows an expand glyph before anything is loaded.
        /// </summary>
        private void PopulateDbObjects(DevComponents.AdvTree.Node rootNode)
        {
            CustomTreeNode node;
            foreach (DbObjectType dbo in provider.DatabaseObjects())
            {
                switch (dbo)
                {
                    case DbObjectType.Table:
                    case DbObjectType.View:
                    case DbObjectType.Collection:
                        node = new CustomTreeNode();
                        // This call also records the folder in tablesFolderNode or
                        // viewsFolderNode.
                        SetNodeProperty(dbo, node);

                        node.ImageIndex = 4;
                        node.ImageIndex = 4;
                        node.Tag = dbo;
                        rootNode.Nodes.Add(node);

                        AddDummyNode(node);

                        break;
                }
            }

            rootNode.Expand();
        }

        /// <summary>
        /// Rebuilds the tables folder from the provider's current database: tables for relational
        /// providers, collections for MongoDB. With refresh false, it returns early when the
        /// folder's IsViewDataRetrieved flag is set.
        /// </summary>
        private void PopulateTables(bool refresh)
        {
            if (!refresh && tablesFolderNode.IsViewDataRetrieved)
                return;

            try
            {
                // The shield is raised before the rebuild and lowered only after Expand in
                // finally, so the expand that reveals the folder does not reach the lazy loader.
                retrievingShield = true;
                mainTreeView.BeginUpdate();
                // Also removes the placeholder that PopulateDbObjects added.
                tablesFolderNode.Nodes.Clear();

                if (provider.ProviderType != ProviderType.MongoDB)
                {
                    foreach (TableData table in provider.Server.CurrentDatabase.Tables)
                        AddTableData(table);
                }
                else
                {
                    foreach (Cymevio.Database.Provider.Mongo.Data.CollectionData colData in provider.Server.CurrentDatabase.Collections)
                        AddCollectionData(colData);
                }
            }
            finally
            {
                tablesFolderNode.Expand();
                mainTreeView.EndUpdate();
                retrievingShield = false;
            }
        }

        /// <summary>
        /// Collection nodes get no placeholder, so they have no children to load on expand.
        /// </summary>
        private void AddCollectionData(Cymevio.Database.Provider.Mongo.Data.CollectionData colData)
        {
            var node = new CustomTreeNode(colData.Name, 
                CustomTreeNode.NodeType.Collections);

            node.Tag = colData;
            node.ImageIndex = 29;
            node.ImageIndex = 29;

            tablesFolderNode.Nodes.Add(node);
        }

        /// <summary>
        /// Rebuilds from a given collection. Unlike PopulateTables(bool), it neither suspends tree
        /// updates nor raises retrievingShield.
        /// </summary>
        public void PopulateTables(TableDataCollection tablecol)
        {
            tablesFolderNode.Nodes.Clear();
            foreach (TableData table in tablecol)
                AddTableData(table);
        }

        /// <summary>
        /// Each table node gets a Columns subfolder with a placeholder; its columns load on first
        /// expand through RetrieveTableColumns.
        /// </summary>
        public void AddTableData(TableData tableData)
        {
            CustomTreeNode node = new CustomTreeNode(tableData.Name,
                CustomTreeNode.NodeType.Table);
            node.Tag = tableData;
            node.ImageIndex = 8;
            node.ImageIndex = 8;

            AddTableSubFolder(node);

            tablesFolderNode.Nodes.Add(node);
            node.Collapse();
        }

        /// <summary>
        /// Clears existing children first, so calling it again on the same table node still leaves
        /// a single Columns folder.
        /// </summary>
        private void AddTableSubFolder(DevComponents.AdvTree.Node tableNode)
        {
            tableNode.Nodes.Clear();

            // Column folder
            CustomTreeNode node = new CustomTreeNode("Columns",
                CustomTreeNode.NodeType.Columns);
            node.ImageIndex = 4;
            node.ImageIndex = 4;
            AddDummyNode(node);
            tableNode.Nodes.Add(node);           
        }

        /// <summary>
        /// Sets a folder's name, text and type and records it in the matching field. If the
        /// provider reports both Table and Collection, whichever comes later in its list ends up in
        /// tablesFolderNode.
        /// </summary>
        private void SetNodeProperty(DbObjectType dbo, CustomTreeNode node)
        {
            switch (dbo)
            {
                case DbObjectType.Table:
                    node.Name = "tables";
                    node.Text = "Tables";
                    node.TreeNodeType = CustomTreeNode.NodeType.Tables;
                    tablesFolderNode = node;
                    break;
                case DbObjectType.Collection:
                    node.Name = "collections";
                    node.Text = "Collections";
                    node.TreeNodeType = CustomTreeNode.NodeType.Collections;
                    tablesFolderNode = node;
                    break;
                case DbObjectType.View:
                    node.Name = "views";
                    node.Text = "Views";
                    node.TreeNodeType = CustomTreeNode.NodeType.Views;
                    viewsFolderNode = node;
                    break;
            }
        }

        /// <summary>
        /// Name and Text both hold the database name; FindNode, ChangeDatabase and RefreshList work
        /// from Name. Every database node uses the cmsDatabase context menu.
        /// </summary>
        private void AddDatabaseNode(DevComponents.AdvTree.Node rootNode, DatabaseData dbi)
        {
            CustomTreeNode node = new CustomTreeNode(dbi.Name,
                CustomTreeNode.NodeType.Database);
            node.ContextMenu = cmsDatabase;

            node.Name = dbi.Name;
            node.Text = dbi.Name;

            node.ImageIndex = 16;
            node.ImageIndex = 16;

            node.Tag = dbi;
            rootNode.Nodes.Add(node);
        }

        /// <summary>
        /// Clears the old database's folders, switches the provider's database, and builds folders
        /// for the new one. It also moves the active-database icon. The tree update and the wait
        /// cursor end even when the switch throws.
        /// </summary>
        private void ChangeDatabase(CustomTreeNode node)
        {
            // Choosing the active database again leaves the tree untouched.
            if (CurrentTreeNode == node)
                return;

            mainTreeView.Cursor = Cursors.AppStarting;
            mainTreeView.BeginUpdate();

            try
            {
                // remove dbobject
                CurrentTreeNode.Nodes.Clear();

                // switch db
                this.currentDbName = node.Name;
                // The project service switches the provider's database before the folders are
                // rebuilt, because PopulateTables reads provider.Server.CurrentDatabase.
                projectService.ChangeDatabase(currentDbName);

                // insert new dbobject
                PopulateDbObjects(node);
                projectService.PopulateTables();
                PopulateTables(false);

                // new db
                CurrentTreeNode.ImageIndex = 16;
                // CurrentTreeNode still holds the old database at this point and is reassigned
                // only after the icon swap. For example, switching from a to b gives a index 16
                // and b index 15.
                CurrentTreeNode.ImageExpandedIndex = 16;

                node.ImageIndex = 15;
                node.ImageExpandedIndex = 15;
                CurrentTreeNode = node;
                node.Expand();
            }
            finally
            {
                mainTreeView.EndUpdate();
                mainTreeView.Cursor = null;
            }
        }

        /// <summary>
        /// Needs an active database node, because the new node is added beside it under the same
        /// parent. The provider's database list is updated as well.
        /// </summary>
        public void AddDatabaseNode(DatabaseData dbi)
        {
            this.AddDatabaseNode(CurrentTreeNode.Parent, dbi);
            Program.Provider.Server.Databases.Add(dbi);
        }

        public void AddNode(DevComponents.AdvTree.Node node)
        {
            mainTreeView.Nodes.Add(node);
        }

        /// <summary>
        /// Requires the hostFolderNode that CreateNewProject creates.
        /// </summary>
        public void SetRootTree(string name)
        {
            hostFolderNode.Text = name;
        }
        #endregion

        #region Toolbar Events

        /// <summary>
        /// Resets for a new project: asks the project service to disconnect, enables Connect,
        /// creates the host node on the first call only, and clears its children on every call.
        /// </summary>
        public void CreateNewProject()
        {
            Disconnect();
            btnConnect.Enabled = true;

            if (hostFolderNode == null)
            {
                hostFolderNode = new CustomTreeNode("<none>", CustomTreeNode.NodeType.Host);
                hostFolderNode.ContextMenu = connContextMenu;
                hostFolderNode.ImageIndex = 14;
                mainTreeView.Nodes.Add(hostFolderNode);
            }

            hostFolderNode.Nodes.Clear();
        }

        #endregion

        #region toolbar event

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            RefreshDatabase();
        }

        private void btnConnect_Click(object sender, EventArgs e)
        {
            projectService.Connect();
        }

        private void btnDisConnect_Click(object sender, EventArgs e)
        {
            Disconnect();
        }

        #endregion

        #region Select Methods
        
        private void RetrieveTables(CustomTreeNode parentNode)
        {
        }

        /// <summary>
        /// Loads the table's columns into the Columns folder once. The icon gives primary key
        /// precedence over foreign key, so a column that is both gets index 27.
        /// </summary>
        private void RetrieveTableColumns(CustomTreeNode parentNode, TableData tableData)
        {
            if (parentNode.IsColumnDataRetrieved)
                return;

            CustomTreeNode columnNode;
            provider.LoadTableData(tableData);

            // Removes the "<loading...>" placeholder before real children are added; when loading
            // throws, it stays, so the folder can be expanded again.
            parentNode.Nodes.Clear();

            
            foreach (ColumnData colData in tableData.Columns.Items)
            {
                // Nullable columns read "null" in the label and the rest read "not null".
                string name = String.Format(columnFormat, colData.Name, colData.ColumnTypeName, colData.NotNull?"not null":"null");
                columnNode = new CustomTreeNode(name, CustomTreeNode.NodeType.Column);
                columnNode.Tag = colData;

                if (colData.IsPrimaryKey)
                    columnNode.ImageIndex = 27;
                else if (colData.IsForeignKey)
                    columnNode.ImageIndex = 28;
                else
                    columnNode.ImageIndex = 9;

                parentNode.Nodes.Add(columnNode);
            }

            // The flag is set only after every column is added. If LoadTableData throws, the next
            // expand tries again.
            parentNode.IsColumnDataRetrieved = true;
        }

        /// <summary>
        /// Loads a table's indexes once, the same way columns are loaded. A load error shows a
        /// dialog and returns with the folder already emptied and the flag still unset.
        /// </summary>
        private void RetrieveTableIndexes(CustomTreeNode parentNode, TableData tableData)
        {
            if (parentNode.IsIndexDataRetrieved)
                return;

            CustomTreeNode iNode;
            parentNode.Nodes.Clear();

            try
            {
                provider.LoadIndexList(tableData);
            }
            catch (Exception ex)
            {
                GetMessageService().ShowErrorDialog("Error loading index from table", ex);
                return;
            }

            foreach (IndexData iData in tableData.Indexes)
            {
                iNode = new CustomTreeNode(iData.Name, CustomTreeNode.NodeType.Index);
                iNode.Tag = iData;

                if (iData.PrimaryKey)
                    iNode.ImageIndex = 27;
                else
                    iNode.ImageIndex = 12;

                parentNode.Nodes.Add(iNode);
            }

            parentNode.IsIndexDataRetrieved = true;
        }
        
        /// <summary>
        /// Works like RetrieveTableIndexes, with the same error handling; each trigger node also
        /// gets its Name set.
        /// </summary>
        private void RetrieveTriggers(CustomTreeNode parentNode, TableData tableData)
        {
            if (parentNode.IsTriggerDataRetrieved)
                return;

            CustomTreeNode tNode;
            parentNode.Nodes.Clear();


            try
            {
                provider.LoadTriggerList(tableData);
            }
            catch (Exception ex)
            {
                GetMessageService().ShowErrorDialog("Error loading triggers from table", ex);
                return;
            }

            
            foreach (Cymevio.Database.Provider.Data.Trigger.TriggerData tData in tableData.Triggers)
            {
                tNode = new CustomTreeNode(tData.Name, CustomTreeNode.NodeType.Triggers);
                tNode.Tag = tData;

                tNode.Name = tData.Name;
                tNode.ImageIndex = 26;
                tNode.ImageIndex = 26;

                parentNode.Nodes.Add(tNode);
            }

            parentNode.IsTriggerDataRetrieved = true;
        }

        /// <summary>
        /// Placeholder child that gives a folder an expand glyph before its contents load; the
        /// Retrieve methods clear it first.
        /// </summary>
        private void AddDummyNode(CustomTreeNode parentNode)
        {
            CustomTreeNode dummyNode = new CustomTreeNode("<loading...>",
                CustomTreeNode.NodeType.Undefined);
            parentNode.Nodes.Add(dummyNode);
        }

        #endregion

        #region View Methods

        /// <summary>
        /// Loads the view list once. The whole body, flag check included, sits inside the try, so
        /// any load error ends in a dialog with the flag unset. The second argument comes from the
        /// parent node's Name.
        /// </summary>
        private void RetrieveViews(CustomTreeNode parentNode, string tableName)
        {
            try
            {
                if (parentNode.IsViewDataRetrieved)
                    return;

                parentNode.Nodes.Clear();
                // AddViewData appends to viewsFolderNode, the Views folder that PopulateDbObjects
                // built for the active database.
                provider.LoadViewList(false);
                foreach (ViewData viewData in provider.Server.CurrentDatabase.Views)
                    AddViewData(viewData);

                parentNode.IsViewDataRetrieved = true;
            }
            catch (Exception ex)
            {
                GetMessageService().ShowErrorDialog("Error loading view list", ex);
            }
        }

        /// <summary>
        /// Loads a view's columns and replaces its placeholder with them; only primary key status
        /// changes the icon.
        /// </summary>
        private void RetrieveViewColumns(CustomTreeNode parentNode, ViewData viewData)
        {
            if (parentNode.IsColumnDataRetrieved)
                return;

            CustomTreeNode columnNode;
            parentNode.Nodes.Clear();

            provider.LoadViewColumns(viewData);
            foreach (ColumnData colData in viewData.Columns.Items)
            {
                columnNode = new CustomTreeNode(colData.Name, CustomTreeNode.NodeType.ViewColumns);
                columnNode.Tag = colData;

                if (colData.IsPrimaryKey)
                    columnNode.ImageIndex = 27;
                else
                    columnNode.ImageIndex = 9;

                parentNode.Nodes.Add(columnNode);
            }
        }

        /// <summary>
        /// View nodes carry a placeholder, so expanding one reaches RetrieveViewColumns through
        /// BeforeExpand.
        /// </summary>
        public void AddViewData(ViewData vi)
        {
            CustomTreeNode node = new CustomTreeNode(vi.Name,
                CustomTreeNode.NodeType.View);
            node.Tag = vi;
            node.Name = vi.Name;
            node.ImageIndex = 23;
            node.ImageIndex = 23;

            AddDummyNode(node);

            viewsFolderNode.Nodes.Add(node);
        }

        #endregion

        #region Procedure & Function methods

        private void RetrieveProcedures(CustomTreeNode parentNode, string tableName)
        {
            if (parentNode.IsProcedureDataRetrieved)
                return;

            parentNode.Nodes.Clear();

            parentNode.IsProcedureDataRetrieved = true;
        }

        /// <summary>
        /// Adds a procedure node under the procedures folder, named after the procedure.
        /// </summary>
        public void AddProcedureData(ProcedureData proData)
        {
            CustomTreeNode node = new CustomTreeNode(proData.Name, CustomTreeNode.NodeType.Procedure);
            node.Tag = proData;
            node.Name = proData.Name;
            node.ImageIndex = 11;
            node.ImageIndex = 11;

            proceduresFolderNode.Nodes.Add(node);
        }

        #endregion

        #region View Properties Method / Events  

        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewProperties();
        }

        private void viewPropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewProperties();
        }

        private void viewPropertiesToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ViewProperties();
        }

        private void viewPropertiesToolStripMenuItem2_Click(object sender, EventArgs e)
        {
            ViewProperties();
        }

        private void viewPropertiesToolStripMenuItem3_Click(object sender, EventArgs e)
        {
            ViewProperties();
        }

        /// <summary>
        /// Passes the selected node's type name, Tag and Name to mainService.ShowProperties; the
        /// menu handlers above all route here.
        /// </summary>
        public void ViewProperties()
        {
            CustomTreeNode node = mainTreeView.SelectedNode as CustomTreeNode;
            if (node == null)
                return;

            mainService.ShowProperties(node.TreeNodeType.ToString(), node.Tag, node.Name);

        }

        #endregion

        #region View Report Method

        private void viewReportToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ViewReport();
        }

        private void viewReportToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            ViewReport();
        }

        public void ViewReport()
        {
            CustomTreeNode node = mainTreeView.SelectedNode as CustomTreeNode;
            


        }
        #endregion

        #region delete objects

        /// <summary>
        /// The Delete methods remove from a folder the first child whose Tag has the same Name as
        /// the given object. Unlike FindNode, this comparison is case-sensitive.
        /// </summary>
        public void DeleteTable(DbBaseData obj)
        {
            DeleteNode(tablesFolderNode, obj);
        }

        public void DeleteView(DbBaseData obj)
        {
            DeleteNode(viewsFolderNode, obj);
        }

        public void DeleteProcedure(DbBaseData obj)
        {
            DeleteNode(proceduresFolderNode, obj);
        }

        private void DeleteNode(DevComponents.AdvTree.Node parentNode, DbBaseData dbdata)
        {
            foreach (DevComponents.AdvTree.Node n in parentNode.Nodes)
            {
                if (n.Tag != null)
                {
                    DbBaseData ddata = n.Tag as DbBaseData;
                    if (ddata.Name == dbdata.Name)
                    {
                        // Breaking straight after Remove is required, because the foreach is
                        // enumerating the same Nodes collection.
                        parentNode.Nodes.Remove(n);
                        break;
                    }
                }
            }
        }

        #endregion

        private void btnRefresh_Click_1(object sender, EventArgs e)
        {
            RefreshList();
        }


        /// <summary>
        /// Brings the database nodes in line with the provider's refreshed list. For example, nodes
        /// a and c with server list a and b adds b and removes c, while a keeps its loaded
        /// children.
        /// </summary>
        public void RefreshList()
        {
            Cursor.Current = Cursors.WaitCursor;
            DatabaseProvider provider = Program.Provider;
            provider.RefreshDatabaseList();

            List<String> existDbList = new List<String>();

            foreach (DatabaseData ddata in provider.Server.Databases)
            {
                DevComponents.AdvTree.Node node =
                    FindNode(hostFolderNode, ddata.Name);

                // When FindNode finds a node it is already a child of the host, so nothing is
                // added; only databases without a node get one.
                if (!hostFolderNode.Nodes.Contains(node))
                    AddDatabaseNode(hostFolderNode, ddata);

                existDbList.Add(ddata.Name);
            }

            // Stale names are collected first and removed in a second pass, because removing from
            // hostFolderNode.Nodes while enumerating it would break the foreach.
            List<String> nodeList = new List<string>();
            foreach (DevComponents.AdvTree.Node n in hostFolderNode.Nodes)
                if (!existDbList.Contains(n.Name))
                    nodeList.Add(n.Name);

            foreach (String nodeName in nodeList)
            {
                DevComponents.AdvTree.Node staleNode =  FindNode(hostFolderNode, nodeName);
                if (staleNode != null) hostFolderNode.Nodes.Remove(staleNode);
            }

            Cursor.Current = Cursors.Default;
        }

        #region other method
        /// <summary>
        /// Fetches the message service on first use and caches it in ims.
        /// </summary>
        private Cymevio.Framework.Services.IMessageService GetMessageService()
        {
            if (ims == null)
                ims = Program.GetService<IMessageService>();

            return ims;
        }
        
        #endregion

    }
}
