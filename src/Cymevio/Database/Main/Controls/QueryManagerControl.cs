/*
 * Lists the project's stored queries in a list view and lets the user create, edit, run, delete,
 * import, export, rename and copy them. InitEditor must run first: it fetches the project,
 * application and data services and fills the list from the project's query collection. Each list
 * row carries its NQueryItem in Tag, and every action reads the selected rows back from there.
 * Query definitions live in the project archive under the "Queries" folder. They are copied to a
 * local path in FullPath before being loaded, and the file is pushed back to the archive after a
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using Cymevio.Common.IO;
using System.IO;
using Cymevio.Analytics.Framework;
using Cymevio.Framework.Services;
using Cymevio.Database.Main.Dialogs;
using Cymevio.BI.Logic.Report;
using Cymevio.Database.Main.Service;
using Cymevio.Framework.Data;
using Cymevio.Business.Data.Base;
using Cymevio.Database.Provider.Logic;
using Cymevio.Common.Collection;
using Cymevio.Business.Data.Query;
using Cymevio.Business.Logic.Report;
using Cymevio.Business.Reporting.Logic;
using Cymevio.Analytics.Logic.Win;
using Cymevio.Analytics.Logic.Win.UI;
using Cymevio.Database.Provider;

namespace Cymevio.Database.Main.Controls
{
	public partial class QueryManagerControl : BaseManagerControl
	{
		private ReportManager reportManager;
		private DataSetManager dataSetManager = new DataSetManager();
        private ReportDesignerManager reportDesigner;
        private string subFileExtension = ".repdef";
		private string archiveFolder = "Queries";
		private QueryMachine queryMachine = new QueryMachine();
		/// <summary>
		/// File-dialog filter passed to AddFiles when importing existing items.
		/// </summary>
		private string filter = "XML Report Files (*.repdef)|*.repdef";
		
		public QueryManagerControl()
		{
			InitializeComponent();
		}

		public override void InitEditor(DatabaseProvider provider, Form parentForm, IFrameworkServiceProvider ifsp, object hint)
		{
			base.InitEditor(provider, parentForm, ifsp, hint);
			
			// These services must be in place before PopulateItems, which reads
			// projectService.Project.
			this.projectService = ifsp.GetService<IProjectService>();
			this.iappService = ifsp.GetService<IApplicationService>();
			this.dataService = ifsp.GetService<IDataService>();
			
			reportDesigner = new ReportDesignerManager(ims);
			reportManager = new ReportManager(ims);
			
			PopulateItems();
		}
		
		public void PopulateItems()
		{
			// Clears and rebuilds the list from the project's collection. BeginUpdate and
			// EndUpdate hold back repaints while the rows are added, and the refresh command and
			// F5 call this as well.
			lvReports.BeginUpdate();
			lvReports.Items.Clear();
			
			foreach (NQueryItem rp in projectService.Project.Queries)
				AddItem(rp);

			lvReports.EndUpdate();

			SelectFirstItem(lvReports);
		}
		
		void AddItem(NQueryItem rd)
		{
			ListViewItem lvi = new ListViewItem(rd.Name);
			// The Type column is left blank. The Description column is filled only when the query
			// definition is already loaded, so rows added by PopulateItems usually show no
			// description.
			lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, ""));
			if (rd.QueryData != null)
				lvi.SubItems.Add(new ListViewItem.ListViewSubItem(lvi, rd.QueryData.Description));
			lvi.ImageIndex = 0;

			// Add the data object as tag.
			lvi.Tag = rd;

			this.lvReports.Items.Add(lvi);

			// The count label is refreshed on every add and after a delete.
			this.lbItems.Text = string.Format("Items: {0}", lvReports.Items.Count);
        }
		
		string GetSubFileName(string fileName)
		{
			return string.Format("{0}{1}",fileName,subFileExtension);
		}
        		
		/// <summary>
		/// Runs the first selected query on the current connection and hands the resulting DataSet
		/// to the data service for display.
		/// </summary>
		void btnViewReport_Click(object sender, EventArgs e)
		{
			if (lvReports.SelectedItems.Count == 0) return; 
				
            ListViewItem lvi = lvReports.SelectedItems[0];
            NQueryItem repData = lvi.Tag as NQueryItem;

            GetTempFile(repData);
            DatabaseProvider dp = ifsp.Provider;
            if (dp == null)
            {
                ims.ShowErrorDialog("Please select an active connection");
                return;
            }

            try
            {
                // Refreshes the local copy from the archive. LoadItem then parses it only if no
                // definition is cached yet.
                projectService.GetProjectFile(archiveFolder, repData.Name, repData.FullPath);
                LoadItem(repData);
                
                object hint = null;
                
                // The query name is passed without its extension. The hint is filled by
                // ExecuteQuery and passed on to VisualizeDataSet.
                DataSet ds = queryMachine.ExecuteQuery(dp, Path.GetFileNameWithoutExtension(repData.QueryData.Name), repData.QueryData.Definition, ref hint);
                dataService.VisualizeDataSet(ds, hint);
            }
            catch (Exception xe)
            {
                ims.ShowErrorDialog(xe.Message);
            }
        }

        /// <summary>
        /// Gives an item a local path only when it has none. A temp file is created and deleted so
        /// only its unique name is used; the last four characters are dropped and ".repdef" is
        /// appended.
        /// </summary>
        void GetTempFile(NQueryItem repData)
        {
            if (string.IsNullOrEmpty(repData.FullPath))
            {
                string name = new TempFile().Path;
                File.Delete(name);
                repData.FullPath = name.Substring(0, name.Length - 4) + ".repdef";
            }
        }

        /// <summary>
        /// Both SQL and JSON get ".qrydef". For any other type, the path is returned with its last
        /// four characters removed and nothing appended.
        /// </summary>
        string GetTempFile(NQueryType queryType)
        {
            string name = new TempFile().Path;
            string s = name.Substring(0, name.Length - 4);

            if (queryType == NQueryType.SQL)
                s += ".qrydef";
            else if (queryType == NQueryType.JSON)
                s += ".qrydef";
            return s;
        }

        /// <summary>
        /// Loads the definition at most once, since a non-null QueryData counts as already loaded.
        /// Otherwise the archived file is copied to the item's local path and parsed from there.
        /// </summary>
        public override void LoadItem(BaseAnaItem item)
		{
            NQueryItem repData = (NQueryItem)item;
			
			if (repData.QueryData != null)
				return;
				
			GetTempFile(repData);
            
            projectService.GetProjectFile(archiveFolder, repData.Name, repData.FullPath);
            repData.QueryData = NQueryData.Load(repData.FullPath);
        }

		void EditReport(bool editDataSource)
		{
			if (lvReports.SelectedItems.Count == 0) return; 
				
            ListViewItem lvi = lvReports.SelectedItems[0];
            NQueryItem repData = lvi.Tag as NQueryItem;

            try
            {
            	LoadItem(repData);
            	// QueryData is passed by ref, so the dialog may replace the item's definition
            	// object.
            	using (QuerySetupForm qf = new QuerySetupForm(ref repData.QueryData, true, repData.QueryData.GetExtension()))
				{
					if (qf.ShowDialog(this) == DialogResult.OK)
						repData.QueryData.Save(repData.FullPath);
					else
						return;
				}
            	
            	// Runs only after OK, because cancelling returns before this point. The saved
            	// local file is written back into the archive under the item's name.
            	projectService.UpdateProjectFile(archiveFolder, repData.Name, repData.FullPath);
			}
			catch (Exception xe)
            {
                ims.ShowErrorDialog(xe);
            }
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
		/// Names are unique ignoring case, so importing "Sales" when "sales" exists is refused. The
		/// file is added to the archive first; if that throws, the project collection and list stay
		/// unchanged.
		/// </summary>
		public override void AddItem(string fileName, string templatePath)
		{
			try
			{
				// Create and add to collection
				NQueryItem repData = new NQueryItem();
				repData.FullPath = templatePath;
				repData.Name = fileName;
				if (ReportExists(repData))
				{
					ims.ShowErrorDialog("Query already exists!");
					return;
				}
			
				projectService.AddProjectFile(archiveFolder, repData.Name, repData.FullPath);
				projectService.Project.Queries.Add(repData);
				AddItem(repData);
			}
			catch (Exception xe)
            {
                ims.ShowErrorDialog(xe);
            }
		}
		
		void btnAddSQLQuery_Click(object sender, EventArgs e)
        {
        	AddQuery(NQueryType.SQL);
        }
		
        /// <summary>
        /// Opens the setup dialog on a new definition of the given type. On OK the definition is
        /// saved to a fresh temp path and registered through AddItem(string, string) under the name
        /// chosen in the dialog.
        /// </summary>
        void AddQuery(NQueryType queryType)
		{			
			NQueryItem item = new NQueryItem();
			NQueryData data = new NQueryData();
			data.QueryType = queryType;
			
			using (QuerySetupForm form = new QuerySetupForm(ref data, false, data.GetExtension()))
			{
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					item.FullPath = GetTempFile(queryType);
					item.Name = data.Name;

					data.Save(item.FullPath);
                    GetTempFile(item);
                    AddItem(item.Name, item.FullPath);
				}
			}
        }

        void btnAddJsonQuery_Click(object sender, EventArgs e)
        {
            AddQuery(NQueryType.JSON);
        }

		bool ReportExists(NQueryItem repData)
		{
			foreach (NQueryItem ri in projectService.Project.Queries) 
				if (ri.Name.Equals(repData.Name, StringComparison.OrdinalIgnoreCase))
					return true;
			return false;
		}

		void lvReports_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (lvReports.SelectedItems.Count == 0) return; 
				
            ListViewItem lvi = lvReports.SelectedItems[0];
            NQueryItem item = lvi.Tag as NQueryItem;
		}

		void btnDeleteReport_Click(object sender, EventArgs e)
		{
			if (lvReports.SelectedItems.Count == 0) return; 
				
			// Any answer other than No goes on with the delete.
			DialogResult result = ims.ShowQuestionDialog("Are you sure you want to delete selected items?");
			if (result == DialogResult.No) return;
				
			try
			{
				NQueryItem data;
				// Each selected row is removed from the archive, the project and the list in turn.
				// An exception stops the loop, and rows already handled remain deleted.
				foreach (ListViewItem lvi in lvReports.SelectedItems)
				{
					data = lvi.Tag as NQueryItem;
					projectService.DeleteFile(archiveFolder, data.Name);
					projectService.Project.Queries.Remove(data);
					lvReports.Items.Remove(lvi);
				}
			}
			catch (Exception xe)
            {
                ims.ShowErrorDialog(xe);
            }
			// Set after the loop, so the count is right even when a delete failed partway.
			this.lbItems.Text = string.Format("Items: {0}", lvReports.Items.Count);
		}
		
		/// <summary>
		/// Returns null when nothing is selected and only the first row when several are.
		/// </summary>
		NQueryItem GetSelectedItem()
		{
			if (lvReports.SelectedItems.Count == 0) return null; 
            ListViewItem lvi = lvReports.SelectedItems[0];
            return lvi.Tag as NQueryItem;
		}
		
		void renameReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TemplateRefactoring(Refactoring.Rename);
		}

		void copyReportToolStripMenuItem_Click(object sender, EventArgs e)
		{
			TemplateRefactoring(Refactoring.Copy);
		}
		
		/// <summary>
		/// The shared copy or rename logic works on the list and the archive folder of this
		/// control.
		/// </summary>
		bool TemplateRefactoring(Refactoring refoption)
		{
			return ItemCopyAndPaste(lvReports, refoption, archiveFolder);
		}

		void refreshToolStripMenuItem_Click(object sender, EventArgs e)
		{
			PopulateItems();
		}
		
		void Large_Click(object sender, EventArgs e)
		{
			lvReports.View = View.LargeIcon;
		}
		void buttonItem8_Click(object sender, EventArgs e)
		{
			lvReports.View = View.SmallIcon;
		}
		void buttonItem7_Click(object sender, EventArgs e)
		{
			lvReports.View = View.Details;
		}

        /// <summary>
        /// Enter runs the selected query, F5 reloads the list and Delete asks before deleting. The
        /// handlers are called with null event arguments, which they do not read.
        /// </summary>
        private void lvReports_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btnViewReport_Click(sender, null);
            }
            else if (e.KeyCode == Keys.F5)
            {
                PopulateItems();
            }
            else if (e.KeyCode == Keys.Delete)
                btnDeleteReport_Click(sender, null);
        }

        protected override void Dispose(bool disposing)
        {
            // The base control's own cleanup runs before the designer components are disposed.
            base.DisposeControl();
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
	}
}
