/*
 * Lists the project's SQL and Json query items in a list view and lets the user create, edit, run,
 * delete, rename, copy, import and export them. Each NQueryItem is held three ways at once: in
 * projectService.Project.Queries, as a file under the archive folder "Queries", and as the Tag of
 * its row in lvReports. InitEditor must run before any command, since it fetches the services and
 * fills the list. Query data is read lazily through LoadItem, which copies the archive file to a
 * temp path and parses it. Edit and add write the query to that path and then push the file back
 * into the archive.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Management;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.Rendering;

using Cymevio.Analytics.Framework;
using Cymevio.Analytics.Logic;
using Cymevio.Analytics.Logic.Win.UI;

using Cymevio.Business.Logic.Report;
using Cymevio.Business.Reporting.Logic;

using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Logic;
using Cymevio.Database.Provider;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Main.Service;
using Cymevio.Database.Provider.Logic;
using Cymevio.Framework;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;
using Cymevio.BI.Logic.Report;
using Cymevio.BI.Logic;




namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// Commands act on the first selected row, except delete, which walks every selected row. Rows
    /// are matched back to project items through their Tag.
    /// </summary>
    public class MDTableManagerControl : BaseManagerControl
    {
		ReportManager reportManager;
		DataSetManager dataSetManager = new DataSetManager();
		ReportDesignerManager reportDesigner;        
        string subFileExtension = ".dll";
		/// <summary>
		/// Archive folder name used for every add, fetch, update and delete of a query file. It
		/// must match between these calls, or files are looked up in the wrong place.
		/// </summary>
		string archiveFolder = "Queries";
		private DevComponents.DotNetBar.Controls.ListViewEx lvUsers;
		private System.Windows.Forms.ColumnHeader columnHeader1;
        /// <summary>
        /// One instance serves every run from this control, and each call is given the provider
        /// that is current at that moment.
        /// </summary>
        private Cymevio.Database.Provider.Logic.QueryMachine queryMachine = new QueryMachine();        
        /// <summary>
        /// Passed to AddFiles by the "Add Existing Item..." command. Both query extensions share
        /// one entry, so the dialog shows them together.
        /// </summary>
        string filter = "Query (*.Cymevio.Json, *.Cymevio.sql)|*.Cymevio.Json;*.Cymevio.sql";

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.Bar bar1;
        private DevComponents.DotNetBar.ButtonItem btnNewReport;
        private DevComponents.DotNetBar.ButtonItem buttonItem2;
        private DevComponents.DotNetBar.ButtonItem btnDeleteReport;
        private DevComponents.DotNetBar.Controls.ListViewEx lvReports;
        private System.Windows.Forms.ColumnHeader chRepName;
        private System.Windows.Forms.ContextMenuStrip contextMenu;
        private System.Windows.Forms.ToolStripMenuItem viewReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem editReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addExistingItemToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem renameReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyReportToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem refreshToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exportSelectedFileToolStripMenuItem;
        private DevComponents.DotNetBar.ButtonItem buttonItem7;
        private DevComponents.DotNetBar.ButtonItem buttonItem8;
        private DevComponents.DotNetBar.ButtonItem Large;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ImageList imageListLarge;
        private DevComponents.DotNetBar.LabelItem lbItems;
        private DevComponents.DotNetBar.ButtonItem buttonItem3;
        private DevComponents.DotNetBar.ButtonItem btnAddSQLQuery;
        private System.Windows.Forms.ColumnHeader chQueryType;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private DevComponents.DotNetBar.ButtonItem btnAddJsonQuery;

        /// <summary>
        /// Only builds the designer layout. The services and the list stay empty until InitEditor
        /// is called.
        /// </summary>
        public MDTableManagerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The base call comes first. ims, which this class never assigns, is handed to both
        /// managers after it. The services must be in place before PopulateItems, which reads
        /// projectService.Project.Queries.
        /// </summary>
        public override void InitEditor(DatabaseProvider provider, Form parentForm, IFrameworkServiceProvider ifsp, object hint)
        {
            base.InitEditor(provider, parentForm , ifsp, hint );
            projectService = ifsp.GetService<IProjectService>();
            iappService = ifsp.GetService<IApplicationService>();
            dataService = ifsp.GetService<IDataService>();
            reportDesigner= new Cymevio.Business.Reporting.Logic.ReportDesignerManager(ims);
            reportManager = new ReportManager(ims);                    
            PopulateItems();
        }

        /// <summary>
        /// Rebuilds the view from the project query list, so items held only in the view are lost.
        /// Query data already loaded on each item is kept on the item itself.
        /// </summary>
        public void PopulateItems()
        {            
            // BeginUpdate and EndUpdate bracket the rebuild, so the list repaints once instead of
            // once per row.
            this.lvReports.BeginUpdate();
            lvReports.Items.Clear();

            foreach (NQueryItem report in projectService.Project.Queries)
                AddItem(report);
            
            this.lvReports.EndUpdate();
            // Called after EndUpdate, so the selection is set on the finished list.
            SelectFirstItem(this.lvReports);
        }

		/// <summary>
		/// Subitem order follows the columns: name, an empty type column, then the description. The
		/// description is added only when the data is loaded, so unloaded rows show two cells.
		/// </summary>
		void AddItem(NQueryItem rd)
        {
			var lv = new ListViewItem(rd.Name);
			lv.SubItems.Add(new ListViewItem.ListViewSubItem(lv, ""));
			
			if (rd.QueryData != null)
                lv.SubItems.Add(new ListViewItem.ListViewSubItem(lv, rd.QueryData.Description));

			// Both image lists set only key index 0 in InitializeComponent, so every row shows
			// that one icon in any view.
			lv.ImageIndex = 0;
			// The handlers here read the item back through Tag, so a row and the project list
			// share the same NQueryItem object.
			lv.Tag = rd;
			lvReports.Items.Add(lv);        
            // The count label is refreshed on every add, so it stays in step with the view during
            // PopulateItems as well.
            lbItems.Text = string.Format("Item(s): {0}", lvReports.Items.Count);
        }

		/// <summary>
		/// Appends ".dll" to the name as given, for example "Sales" becomes "Sales.dll".
		/// </summary>
		string GetSubFileName(string fileName)
        {
            return  string.Format("{0}.dll", fileName);
		}
		
		/// <summary>
		/// Wired to the Run button, the Run Query menu entry, a double-click and the Enter key, and
		/// uses only the first selected row. A path is assigned before the provider check, so even
		/// a refused run leaves the item with a FullPath.
		/// </summary>
		void btnViewReport_Click(object sender, EventArgs e)
        {
			if (this.lvReports.SelectedItems.Count == 0)
                return;

			var item = this.lvReports.SelectedItems[0];
			NQueryItem queryItem = item.Tag as NQueryItem;

            GetTempFile(queryItem);                        

			DatabaseProvider currentProvider = ifsp.Provider;     
            // Without a provider the query cannot run, so the user is told and nothing is
            // executed.
            if (currentProvider == null)
            {
                ims.ShowErrorDialog("No Connection is Selected");
                return;
            }

            try
            {
                // The archive file is fetched again before LoadItem. LoadItem returns early when
                // QueryData is already loaded, so this copy only refreshes the file on disk and
                // not the data in memory.
                projectService.GetProjectFile(this.archiveFolder, queryItem.Name, queryItem.FullPath);
                LoadItem(queryItem);

                object codePage = null ;
                // The query is run under the data name without its extension. codePage is filled
                // by the call and passed on so the viewer can decode the result.
                var dataSet=queryMachine.ExecuteQuery(currentProvider, Path.GetFileNameWithoutExtension(queryItem.QueryData.Name), queryItem.QueryData.Definition, ref codePage);
                // GetFileNameWithoutExtension drops only the last extension. A data name of
                // "Sales.Cymevio.sql" is therefore run as "Sales.Cymevio".
                dataService.VisualizeDataSet(dataSet , codePage);                                
            }
            catch(Exception x)
            {
                // A failure in fetching, loading, running or showing the data is reported by its
                // message text alone. Nothing done before the failure is undone.
                ims.ShowErrorDialog(x.Message);
            }			
		}

        /// <summary>
        /// Gives a query item a backing path only when it has none, so an item already tied to a
        /// file keeps it. The path is the temp file name with its last four characters (".tmp") cut
        /// off and ".Cymevio.sql" added, e.g. "tmp1A2B.tmp" becomes "tmp1A2B.Cymevio.sql", whatever
        /// the query type.
        /// </summary>
        void GetTempFile(NQueryItem repData)
        {
           if (string.IsNullOrEmpty(repData.FullPath))
           {
                var tempfile = Path.GetTempFileName();
                // GetTempFileName creates an empty file. Only its unique name is needed, so the
                // file is removed and the name reused with another extension.
                File.Delete(tempfile);                
                // This always uses the SQL extension, so an item built here without a path becomes
                // ".sql" even when its query data is Json.
                repData.FullPath = tempfile.Substring(0, tempfile.Length - 4) + ".Cymevio.sql"; 
           }           
        }

        /// <summary>
        /// Builds a fresh temp path whose extension follows the query type. For any type other than
        /// SQL or Json the path is returned with no extension at all.
        /// </summary>
        string GetTempFile(NQueryType  queryType)
        {
           var tempfile = Path.GetTempFileName();
           File.Delete(tempfile);
           var path = tempfile.Substring(0, tempfile.Length - 4);                            
           // The SQL branch adds the name in lower case, for example "tmp3F.tmp" becomes
           // "tmp3F.cymevio.sql". The Json branch gives "tmp3F.Cymevio.Json".
           if (queryType == NQueryType.SQL)
                path += ".cymevio.sql";
            else if (queryType == NQueryType.JSON)
                path += ".Cymevio.Json";            
            return path;
        }

        /// <summary>
        /// Loads query data at most once per item. When QueryData is already set, the method
        /// returns without touching the project archive, so edits held in memory are not
        /// overwritten.
        /// </summary>
        public override void LoadItem(BaseAnaItem item)
        {            
            // A hard cast, unlike the "as" casts in the handlers, so passing any other BaseAnaItem
            // throws InvalidCastException.
            var queryItem = (NQueryItem) item;
            if (queryItem.QueryData != null)
                return;
            
            GetTempFile(queryItem); 
            // The project archive file is copied out to FullPath before NQueryData.Load reads it,
            // which is why a path must exist first.
            projectService.GetProjectFile(this.archiveFolder, queryItem.Name, queryItem.FullPath);                        
            queryItem.QueryData = NQueryData.Load(queryItem.FullPath);
		}

        /// <summary>
        /// Opens the setup form for the first selected query, then saves the result and updates its
        /// archive file. Any exception, including one from loading, is shown in an error dialog.
        /// </summary>
        void EditReport(bool editDataSource)
        {
            if (this.lvReports.SelectedItems.Count == 0)
                return;

            var item = this.lvReports.SelectedItems[0];
            NQueryItem queryData = item.Tag as NQueryItem;
            try
            {
                // Must come before the form is built, because the form's constructor reads
                // queryData.QueryData and its extension.
                LoadItem(queryData);
                // The form edits QueryData through a ref parameter, so on OK the object may be
                // replaced. Save and UpdateProjectFile then write whatever the form left.
                using (QuerySetupForm frm = new QuerySetupForm(ref queryData.QueryData, true, queryData.QueryData.GetExtension()))
                {
                    if (frm.ShowDialog(this) == DialogResult.OK)
                        queryData.QueryData.Save(queryData.FullPath);
                    else
                        return;
                }
                // Reached only after OK. On Cancel the earlier return skips the archive update,
                // though the in-memory data may already be changed by the form.
                projectService.UpdateProjectFile(this.archiveFolder, queryData.Name, queryData.FullPath);
            }
            catch (Exception x)
            {
                ims.ShowErrorDialog(x);
            }
            return;

        }

		void btnEditReport_Click(object sender, EventArgs e)
        {
			EditReport(false);
		}

		void btnAddReport_Click(object sender, EventArgs e)
        {
			AddFiles(filter);
		}

        void exportSelectedFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
			ExportSelectedFiles(lvReports);
		}
        
        /// <summary>
        /// Registers a file under a name in the project archive. Names must be unique without
        /// regard to case; a duplicate is refused with an error dialog and nothing is added.
        /// </summary>
        public override void AddItem(string fileName, string templatePath)
        {                              
            try
            {
				// FullPath points at the supplied file. A later LoadItem therefore keeps this path
				// and copies the archive file to it instead of picking a temp name. The new item
				// has no QueryData, so its row shows no description until it is loaded.
				var queryItem = new Cymevio.Business.Data.Query.NQueryItem();
				queryItem.FullPath = templatePath;
				queryItem.Name = fileName;

				if (ReportExists(queryItem))
                {
                    ims.ShowErrorDialog("Report with same name already exists");
                    return;
                }

                // The file goes into the archive before the item joins the query list and the
                // view, so an archive failure leaves both unchanged.
                projectService.AddProjectFile(this.archiveFolder, queryItem.Name, queryItem.FullPath);

                projectService.Project.Queries.Add(queryItem);
                AddItem(queryItem);
            }
            catch (Exception x)
            {
                ims.ShowErrorDialog(x);
            }
        }

        private void btnAddSQLQuery_Click(object sender, EventArgs e)
        {
            AddQuery(NQueryType.SQL);
        }



        /// <summary>
        /// The new query is saved to a temp file and then imported through AddItem. If the name is
        /// a duplicate, the temp file is still left on disk.
        /// </summary>
        void AddQuery(NQueryType queryType)
        {
            // QueryType is set before the form is built, so GetExtension, which the form receives,
            // matches the chosen type.
            var repData = new NQueryData();
            repData.QueryType = queryType;
            var queryItem = new NQueryItem();
            using (QuerySetupForm frm = new QuerySetupForm(ref repData, false, repData.GetExtension()))
            {
                if (frm.ShowDialog(this) == DialogResult.OK)
                {
                    // The temp path follows the type, so a Json query is saved with the Json
                    // extension. On Cancel nothing is written and no path is made.
                    queryItem.FullPath = GetTempFile(queryType);
                    queryItem.Name = repData.Name;
                    // Saved before AddItem, because AddItem archives the file found at this path.
                    repData.Save(queryItem.FullPath);
                    // FullPath is already set, so this call changes nothing.
                    GetTempFile(queryItem);
                    // AddItem(string, string) builds its own NQueryItem from the name and path.
                    // This queryItem and the loaded repData are not kept, so the new row shows no
                    // description until the item is loaded again.
                    AddItem(queryItem.Name, queryItem.FullPath);
                }
            }
        }

        private void btnAddJsonQuery_Click(object sender, EventArgs e)
        {
            AddQuery(NQueryType.JSON);
        }

		/// <summary>
		/// Matches by name without regard to case, in line with the uniqueness rule used when
		/// adding.
		/// </summary>
		bool ReportExists(NQueryItem repData)
        {			
            // A linear scan that stops at the first match, for example "Sales" and "SALES" count
            // as the same name.
            foreach (NQueryItem item in projectService.Project.Queries)
				if (item.Name.Equals(repData.Name , StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

        private void lvReports_SelectedIndexChanged(object sender, EventArgs e)
        {            
            if (this.lvReports.SelectedItems.Count == 0)
                return;
            var item = this.lvReports.SelectedItems[0];
            NQueryItem queryData = item.Tag as NQueryItem;
        }

		/// <summary>
		/// Removes each selected item from the project list, the archive and the view. If one item
		/// fails, the items before it stay deleted and the rest are left in place.
		/// </summary>
		void btnDeleteReport_Click(object sender, System.EventArgs e)
        {
			if (this.lvReports.SelectedItems.Count == 0)
                return;
            
            // Only an explicit No stops the delete. Any other DialogResult carries on.
            DialogResult result = ims.ShowQuestionDialog("Are you sure you want to delete the selected item(s)?");
			
            // *** User has selected No
			if (result == DialogResult.No)
                return;
            try
            {
				NQueryItem td;
				// Removing items from the view while looping over SelectedItems changes the
				// collection under the loop.
				foreach (ListViewItem lv in this.lvReports.SelectedItems)
				{
					td = lv.Tag as NQueryItem;
                    // The archive file is deleted first. If that throws, the item is still in both
                    // the project list and the view.
                    projectService.DeleteFile(this.archiveFolder, td.Name);			
					projectService.Project.Queries.Remove(td);
					this.lvReports.Items.Remove(lv);
				}
            }
            catch (Exception x)
            {
				ims.ShowErrorDialog(x); 
            }
            // Set after the loop even when it failed, so the count shows what the view really
            // holds.
            lbItems.Text = string.Format("Item(s): {0}", lvReports.Items.Count);
		}

        NQueryItem GetSelectedItem()
        {
            if (lvReports.SelectedItems.Count == 0)
                return null ; 
            var item = this.lvReports.SelectedItems[0];            
            return item.Tag as NQueryItem;
        }

        void renameReportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            TemplateRefactoring(Main.Dialogs.Refactoring.Rename);
		}

        void copyReportToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            TemplateRefactoring(Main.Dialogs.Refactoring.Copy );		
        }

        /// <summary>
        /// Passes the view, the option and the archive folder through to ItemCopyAndPaste. The
        /// click handlers discard the returned bool.
        /// </summary>
        bool TemplateRefactoring(Refactoring refoption  )
        {
            return ItemCopyAndPaste(lvReports, refoption , archiveFolder);
		}

        void refreshToolStripMenuItem_Click(object sender, System.EventArgs e)
        {
            // A full rebuild from the project list. A row shows a description only for items whose
            // data is already loaded.
            PopulateItems();
		}

        void Large_Click(object sender, EventArgs e)
        {
            // LargeIcon draws from imageListLarge, while the other views use imageList1.
            this.lvReports.View = View.LargeIcon;
        }

        void buttonItem8_Click(object sender, EventArgs e)
        {
            this.lvReports.View = View.SmallIcon;
        }

        void buttonItem7_Click(object sender, EventArgs e)
        {
            // Details is the only view that shows the Type and Description columns.
            this.lvReports.View = View.Details;
        }

		/// <summary>
		/// Enter runs the selected query, F5 reloads the list and Delete removes the selection, the
		/// same as the matching menu commands.
		/// </summary>
		private void lvReports_KeyDown(object sender, KeyEventArgs e)
		{
            // The handlers are called with null EventArgs, which they never read.
            if (e.KeyCode == Keys.Return)
				btnViewReport_Click(sender, null);
			else if (e.KeyCode == Keys.F5)
				PopulateItems();
			else if (e.KeyCode == Keys.Delete)
				btnDeleteReport_Click(sender, null);
		}

        /// <summary>
        /// components owns the context menu and both image lists, so disposing it releases them
        /// before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the toolbar, the list and the context menu, and attaches every click, key and
        /// double-click handler. Run, Edit and Delete each have a toolbar button and a menu entry
        /// bound to the same handler, so a change to one handler changes both.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MDTableManagerControl));
            this.lvUsers = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.btnNewReport = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddSQLQuery = new DevComponents.DotNetBar.ButtonItem();
            this.btnAddJsonQuery = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            this.btnDeleteReport = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            this.lbItems = new DevComponents.DotNetBar.LabelItem();
            this.buttonItem7 = new DevComponents.DotNetBar.ButtonItem();
            this.buttonItem8 = new DevComponents.DotNetBar.ButtonItem();
            this.Large = new DevComponents.DotNetBar.ButtonItem();
            this.lvReports = new DevComponents.DotNetBar.Controls.ListViewEx();
            this.chRepName = new System.Windows.Forms.ColumnHeader();
            this.chQueryType = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.contextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.editReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.deleteReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.renameReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyReportToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.addExistingItemToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exportSelectedFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.refreshToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.imageListLarge = new System.Windows.Forms.ImageList(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).BeginInit();
            this.contextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // lvUsers
            // 
            this.lvUsers.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvUsers.BackColor = System.Drawing.Color.White;
            this.lvUsers.Border.Class = "ListViewBorder";
            this.lvUsers.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvUsers.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1});
            this.lvUsers.ForeColor = System.Drawing.Color.Black;
            this.lvUsers.Location = new System.Drawing.Point(0, 28);
            this.lvUsers.MultiSelect = false;
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new System.Drawing.Size(680, 409);
            this.lvUsers.TabIndex = 1;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Name";
            this.columnHeader1.Width = 652;
            // 
            // bar1
            // 
            this.bar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.bar1.Font = new System.Drawing.Font("", 8.25F);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnNewReport,
            this.buttonItem2,
            this.btnDeleteReport,
            this.buttonItem3,
            this.lbItems,
            this.buttonItem7,
            this.buttonItem8,
            this.Large});
            this.bar1.Location = new System.Drawing.Point(0, 0);
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(879, 25);
            this.bar1.Stretch = true;
            this.bar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.bar1.TabIndex = 4;
            this.bar1.TabStop = false;
            this.bar1.Text = "bar1";
            // 
            // btnNewReport
            // 
            this.btnNewReport.AutoExpandOnClick = true;
            this.btnNewReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnNewReport.Image = Cymevio.Business.Main.Images.Datasource_SQL_Script_Add;
            this.btnNewReport.Name = "btnNewReport";
            this.btnNewReport.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.btnAddSQLQuery,
            this.btnAddJsonQuery});
            this.btnNewReport.Text = "New";
            // 
            // btnAddSQLQuery
            // 
            this.btnAddSQLQuery.Name = "btnAddSQLQuery";
            this.btnAddSQLQuery.Text = "New SQL query";
            this.btnAddSQLQuery.Click += new System.EventHandler(this.btnAddSQLQuery_Click);
            // 
            // btnAddJsonQuery
            // 
            this.btnAddJsonQuery.Name = "btnAddJsonQuery";
            this.btnAddJsonQuery.Text = "New JSON query";
            this.btnAddJsonQuery.Click += new System.EventHandler(this.btnAddJsonQuery_Click);
            // 
            // buttonItem2
            // 
            this.buttonItem2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem2.Image = Cymevio.Business.Main.Images.Datasource_SQL_Script_Settings;
            this.buttonItem2.Name = "buttonItem2";
            this.buttonItem2.Text = "Edit";
            this.buttonItem2.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // btnDeleteReport
            // 
            this.btnDeleteReport.BeginGroup = true;
            this.btnDeleteReport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnDeleteReport.Image = Cymevio.Business.Main.Images.Datasource_SQL_Script_Delete;
            this.btnDeleteReport.Name = "btnDeleteReport";
            this.btnDeleteReport.Text = "Delete";
            this.btnDeleteReport.Click += new System.EventHandler(this.btnDeleteReport_Click);
            // 
            // buttonItem3
            // 
            this.buttonItem3.BeginGroup = true;
            this.buttonItem3.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.buttonItem3.Image = Cymevio.Business.Main.Images.Datasource_SQL_Script_View;
            this.buttonItem3.Name = "buttonItem3";
            this.buttonItem3.Text = "Run";
            this.buttonItem3.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // lbItems
            // 
            this.lbItems.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.lbItems.Name = "lbItems";
            this.lbItems.Text = "0 item(s)";
            // 
            // buttonItem7
            // 
            this.buttonItem7.Image = Cymevio.Business.Main.Images.application_view_detail;
            this.buttonItem7.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem7.Name = "buttonItem7";
            this.buttonItem7.Text = "Details";
            this.buttonItem7.Click += new System.EventHandler(this.buttonItem7_Click);
            // 
            // buttonItem8
            // 
            this.buttonItem8.Image = Cymevio.Business.Main.Images.application_view_icons;
            this.buttonItem8.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.buttonItem8.Name = "buttonItem8";
            this.buttonItem8.Text = "Small Icons";
            this.buttonItem8.Click += new System.EventHandler(this.buttonItem8_Click);
            // 
            // Large
            // 
            this.Large.Image = Cymevio.Business.Main.Images.application_view_icons;
            this.Large.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.Large.Name = "Large";
            this.Large.Text = "Large Icons";
            this.Large.Click += new System.EventHandler(this.Large_Click);
            // 
            // lvReports
            // 
            this.lvReports.BackColor = System.Drawing.Color.White;
            this.lvReports.Border.Class = "ListViewBorder";
            this.lvReports.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.lvReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.chRepName,
            this.chQueryType,
            this.columnHeader2});
            this.lvReports.ContextMenuStrip = this.contextMenu;
            this.lvReports.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvReports.ForeColor = System.Drawing.Color.Black;
            this.lvReports.FullRowSelect = true;
            this.lvReports.LargeImageList = this.imageListLarge;
            this.lvReports.Location = new System.Drawing.Point(0, 25);
            this.lvReports.Name = "lvReports";
            this.lvReports.Size = new System.Drawing.Size(879, 575);
            this.lvReports.SmallImageList = this.imageList1;
            this.lvReports.TabIndex = 0;
            this.lvReports.UseCompatibleStateImageBehavior = false;
            this.lvReports.View = System.Windows.Forms.View.Details;
            this.lvReports.SelectedIndexChanged += new System.EventHandler(this.lvReports_SelectedIndexChanged);
            this.lvReports.DoubleClick += new System.EventHandler(this.btnViewReport_Click);
            this.lvReports.KeyDown += new System.Windows.Forms.KeyEventHandler(this.lvReports_KeyDown);
            // 
            // chRepName
            // 
            this.chRepName.Text = "Name";
            this.chRepName.Width = 388;
            // 
            // chQueryType
            // 
            this.chQueryType.Text = "Type";
            this.chQueryType.Width = 166;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Description";
            this.columnHeader2.Width = 354;
            // 
            // contextMenu
            // 
            this.contextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewReportToolStripMenuItem,
            this.toolStripSeparator1,
            this.editReportToolStripMenuItem,
            this.toolStripSeparator5,
            this.deleteReportToolStripMenuItem,
            this.toolStripSeparator2,
            this.renameReportToolStripMenuItem,
            this.copyReportToolStripMenuItem,
            this.toolStripSeparator3,
            this.addExistingItemToolStripMenuItem,
            this.exportSelectedFileToolStripMenuItem,
            this.toolStripSeparator4,
            this.refreshToolStripMenuItem});
            this.contextMenu.Name = "contextMenu";
            this.contextMenu.Size = new System.Drawing.Size(231, 210);
            // 
            // viewReportToolStripMenuItem
            // 
            this.viewReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.Datasource_SQL_Script_View;
            this.viewReportToolStripMenuItem.Name = "viewReportToolStripMenuItem";
            this.viewReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.viewReportToolStripMenuItem.Text = "Run Query";
            this.viewReportToolStripMenuItem.Click += new System.EventHandler(this.btnViewReport_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(227, 6);
            // 
            // editReportToolStripMenuItem
            // 
            this.editReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.Datasource_SQL_Script_Settings;
            this.editReportToolStripMenuItem.Name = "editReportToolStripMenuItem";
            this.editReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.editReportToolStripMenuItem.Text = "Edit Query";
            this.editReportToolStripMenuItem.Click += new System.EventHandler(this.btnEditReport_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(227, 6);
            // 
            // deleteReportToolStripMenuItem
            // 
            this.deleteReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.Datasource_SQL_Script_Delete;
            this.deleteReportToolStripMenuItem.Name = "deleteReportToolStripMenuItem";
            this.deleteReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.deleteReportToolStripMenuItem.Text = "Delete Query";
            this.deleteReportToolStripMenuItem.Click += new System.EventHandler(this.btnDeleteReport_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(227, 6);
            // 
            // renameReportToolStripMenuItem
            // 
            this.renameReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.RenameFolderHS;
            this.renameReportToolStripMenuItem.Name = "renameReportToolStripMenuItem";
            this.renameReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.renameReportToolStripMenuItem.Text = "Rename";
            this.renameReportToolStripMenuItem.Click += new System.EventHandler(this.renameReportToolStripMenuItem_Click);
            // 
            // copyReportToolStripMenuItem
            // 
            this.copyReportToolStripMenuItem.Image = Cymevio.Business.Main.Images.CopyHS;
            this.copyReportToolStripMenuItem.Name = "copyReportToolStripMenuItem";
            this.copyReportToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.copyReportToolStripMenuItem.Text = "Copy";
            this.copyReportToolStripMenuItem.Click += new System.EventHandler(this.copyReportToolStripMenuItem_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(227, 6);
            // 
            // addExistingItemToolStripMenuItem
            // 
            this.addExistingItemToolStripMenuItem.Name = "addExistingItemToolStripMenuItem";
            this.addExistingItemToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.addExistingItemToolStripMenuItem.Text = "Add Existing Item...";
            this.addExistingItemToolStripMenuItem.Click += new System.EventHandler(this.btnAddReport_Click);
            // 
            // exportSelectedFileToolStripMenuItem
            // 
            this.exportSelectedFileToolStripMenuItem.Name = "exportSelectedFileToolStripMenuItem";
            this.exportSelectedFileToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.exportSelectedFileToolStripMenuItem.Text = "Export Selected File(s)...";
            this.exportSelectedFileToolStripMenuItem.Click += new System.EventHandler(this.exportSelectedFileToolStripMenuItem_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(227, 6);
            // 
            // refreshToolStripMenuItem
            // 
            this.refreshToolStripMenuItem.Image = Cymevio.Business.Main.Images.refresh_16x16;
            this.refreshToolStripMenuItem.Name = "refreshToolStripMenuItem";
            this.refreshToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.refreshToolStripMenuItem.Text = "Refresh";
            this.refreshToolStripMenuItem.Click += new System.EventHandler(this.refreshToolStripMenuItem_Click);
            // 
            // imageListLarge
            // 
            this.imageListLarge.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLarge.ImageStream")));
            this.imageListLarge.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLarge.Images.SetKeyName(0, "");
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            // 
            // MDTableManagerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.lvReports);
            this.Controls.Add(this.bar1);
            this.Name = "MDTableManagerControl";
            this.Size = new System.Drawing.Size(879, 600);
            ((System.ComponentModel.ISupportInitialize)(this.bar1)).EndInit();
            this.contextMenu.ResumeLayout(false);
            this.ResumeLayout(false);
        }
	}
}
