/*
 * Builds the main window of a database and BI workbench and acts as its service hub. It implements
 * the main, data, connection, project, progress and view service interfaces and forwards most
 * calls to WorkbenchManager, BIProjectManager, ServerControl or ApplicationManager, which
 * InitApplication creates and links to each other and to this form. Connecting replaces the shared
 * Program.Provider in DoConnect, and ApplicationManager then raises OnConnect events that
 * AppManager_OnConnect turns into progress steps, the server tree and the status bar. Opening a
 * project closes the current one, loads the new one through the project manager and enables the
 * project buttons. On first show the license is checked, a project is chosen, updates are checked
 * at most every 90 days and saved query files are reopened; on closing, the open files, the
 * project and the window size go back into Program.appSettings.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using App;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Metro;
using DevComponents.DotNetBar.Metro.ColorTables;
using DevComponents.DotNetBar.Rendering;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Business.Main;
using Cymevio.Common;
using Cymevio.Common.Collection;
using Cymevio.Common.Framework.Connection;
using Cymevio.Common.Framework.Controls;
using Cymevio.Common.Gui;
using Cymevio.Common.Util;
using Cymevio.Database.Logic.Win.Dialogs;
using Cymevio.Database.Main.Controls;
using Cymevio.Database.Data.Settings;
using Cymevio.Database.Main.Data.Settings;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Main.Service;
using Cymevio.Database.Main.Visualizer;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Database.Provider.Logic;
using Cymevio.Framework;
using Cymevio.Framework.Data;
using Cymevio.Framework.Dialogs;
using Cymevio.Framework.Query;
using Cymevio.Framework.Services;
using db = Cymevio.Database.Provider;
using Image = System.Drawing.Image;

namespace Cymevio.Database.Main
{
	/// <summary>
	/// The form is its own service provider for most interfaces, so editors created through
	/// workbenchManager call back into it for data loading, connections, project files and
	/// progress. Much of its state lives in statics of Program, such as Provider, CurrentConnection
	/// and appSettings, which other code can also change.
	/// </summary>
	public class MainFrame : Office2007Form, IMainService, IDataService, IConnectionService, IApplicationService, IProjectService,
		IProgressService, IFrameworkServiceProvider, IReportService, IService, IViewService
	{
		private const string filter = "BI Project File (*.biproj)|*.biproj";

		/// <summary>
		/// Created once in InitApplication and kept for the life of the form. Every project open,
		/// save, close and embedded-file operation in this class goes through it.
		/// </summary>
		private BIProjectManager projectManager;
		public ApplicationManager AppManager;
		private GeneralSettings settings;
		private WorkbenchManager workbenchManager = new WorkbenchManager();
		static BIProjectManager projManager;
		public static BIProjectManager BIProjectManager
		{
			get { return projManager; }
		}
		/// <summary>
		/// The server explorer shown in the right-hand dock, created in InitApplication after the
		/// designer controls exist.
		/// </summary>
		public ServerControl serverControl;
		/// <summary>
		/// Handed to the BIProjectManager constructor in InitApplication.
		/// </summary>
		private string projectPassword = "PROJECT_PASSWORD_PLACEHOLDER";

		/// <summary>
		/// These statics hold the GUI style defaults; GetGuiStyle overwrites AppGuiStyle and
		/// TabStripStyle from the saved style name.
		/// </summary>
		public static eOffice2007ColorScheme AppColorScheme = eOffice2007ColorScheme.Blue;
		public static eDotNetBarStyle AppGuiStyle = eDotNetBarStyle.Office2007;
		public static eTabStripStyle TabStripStyle = eTabStripStyle.SimulatedTheme;

		/// <summary>
		/// Progress dialog of the current connection attempt. Connect(ConnectionData) creates it,
		/// and AppManager_OnConnect or OnConnectionError closes it.
		/// </summary>
		private ProgressBarDialog pbd;
		/// <summary>
		/// Set at the start of MainFrameClosing and never reset in this class.
		/// </summary>
		public bool AppClosing;

		/// <summary>
		/// Layout stays suspended until the saved size and dock width have been applied.
		/// </summary>
		public MainFrame()
		{
			SuspendLayout();
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// InitApplication uses controls that InitializeComponent creates, such as the project
			// buttons, dockContainerItem1, workBench and dockSiteRight, so it has to run second.
			InitApplication();

			// Passing false skips the immediate layout pass; the pending layout runs later with
			// the size and dock width already applied.
			ResumeLayout(false);
		}

		/// <summary>
		/// Set from outside through ProjectFilePath. MainFrameShown hands it to the project
		/// selector and, when no project got opened, to OpenProject.
		/// </summary>
		string projectFilePath;
		/// <summary>
		/// The open project, assigned by OpenProject and null until then. RemoveConnection,
		/// AddConnection and GetConnection read it without a null check.
		/// </summary>
		NProjectDefinition project;

		/// <summary>
		/// Project buttons start disabled until OpenProject enables them. The static projManager
		/// exposes this same manager through BIProjectManager.
		/// </summary>
		private void InitApplication()
		{
			btnCharts.Enabled = false;
			btnReports.Enabled = false;
			btnWorkflows.Enabled = false;
			btnQueries.Enabled = false;
			btnDashboards.Enabled = false;

			projectManager = new BIProjectManager(this.projectPassword);
			projManager = projectManager;
			// AppManager receives the workbench manager here, and the workbench manager gets its
			// back-reference to AppManager on the next line.
			AppManager = new ApplicationManager(this, projectManager, workbenchManager, Program.appSettings);

			// The workbench manager points back to both managers and to this form, which it uses
			// as service provider, main form and application service.
			workbenchManager.AppManager = AppManager;
			workbenchManager.serviceProvider = this;
			workbenchManager.MainForm = this;
			workbenchManager.iapp = this;
			serverControl = new ServerControl();

			// InitEditor receives whatever provider exists at startup. Later connections reach the
			// control through PopulateDatabases and OnDisconnect.
			serverControl.InitEditor(Program.Provider, this, this, null);
			settings = Program.appSettings.GeneralSettings;
			serverControl.Dock = DockStyle.Fill;

			dockContainerItem1.Control = serverControl;
			workbenchManager.mainBar = workBench;
			Height = settings.AppHeight;
			Width = settings.AppWidth;

			// The explorer dock never starts narrower than 200 pixels. A saved width of 150 opens
			// at 200, and 320 opens at 320.
			dockSiteRight.Width = settings.ExplorerWidth > 200 ? settings.ExplorerWidth : 200;
			// Called only here, so the recent-project menu shows the list as it was when the form
			// was built.
			InitRecentFiles();
		}

		#region IMainService Members

		/// <summary>
		/// The hint must be the List&lt;QueryItem&gt; that produced the data set. Each result table
		/// is matched to its query by ResultName, and a table without a match opens with empty
		/// query text. Any failure, including a null or differently typed hint, shows the error
		/// dialog and skips the remaining tables.
		/// </summary>
		public void VisualizeDataSet(DataSet ds, object hint)
		{
			Cursor.Current = Cursors.WaitCursor;
			List<QueryItem> queries = hint as List<QueryItem>;
			try
			{
				// Each table in the set opens its own grid editor.
				foreach (DataTable tbl in ds.Tables)
				{
					QueryItem qi = null;
					string query = string.Empty;
					foreach (QueryItem item in queries)
					{
						// The first query with a matching ResultName wins; string.Equals compares
						// ordinally and case-sensitively.
						if (item.ResultName.Equals(tbl.TableName))
						{
							qi = item;
							query = qi.Text;
							break;
						}
					}

					int pageCount = Program.appSettings.GeneralSettings.SqlPagingCount;
					// Wrapping the table in a DataSelectResult lets an in-memory table use the
					// same editor path as data loaded from the provider.
					DataSelectResult rs = new DataSelectResult { Data = tbl };
					// Editing and paging are both false because the table is already fully in
					// memory. The editor opens on page 1 with no sibling objects.
					workbenchManager.AddDataViewEditor(rs, query, 1, false, tbl.TableName, false, pageCount, false, DataViewType.Grid, null, new List<DbBaseData>());
				}
			}
			catch (Exception exp)
			{
				AppManager.ShowErrorDialog(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// Loads the whole result of queryText through the current provider and opens it in a grid
		/// editor titled queryName. Paging follows Provider.SupportPaging and editing stays off.
		/// With no provider, the LoadData call throws inside the try and the error dialog is shown.
		/// </summary>
		public void ExecuteQuery(string queryText, string queryName)
		{
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				DatabaseProvider Provider = Program.Provider;
				int pageCount = Program.appSettings.GeneralSettings.SqlPagingCount;
				DataSelectResult rs = Provider.LoadData(queryName, queryText);
				workbenchManager.AddDataViewEditor(rs, queryText, 1, false, queryName, false, pageCount,
												   Provider.SupportPaging, DataViewType.Grid, null, new List<DbBaseData>());
			}
			catch (Exception exp)
			{
				AppManager.ShowErrorDialog(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		/// <summary>
		/// There are three load paths. A Mongo collection shown in the BSON viewer loads page 1 as
		/// a plain object. Views load unpaged and read-only. Tables and grid collections load page
		/// 1 with the configured paging count and can be edited when the provider supports it. Each
		/// editor also gets the sibling objects of the same kind.
		/// </summary>
		public void SelectData(string name, DataViewType gridView, DbBaseData dbData)
		{
			Cursor.Current = Cursors.WaitCursor;
			// The select command is built before the try. It is used for the load and is also
			// shown as the query text of each editor.
			string q = Program.Provider.GetSelectCmd(name, dbData);
			int pageCount = Program.appSettings.GeneralSettings.SqlPagingCount;
			try
			{
				DatabaseProvider Provider = Program.Provider;
				// canEdit reaches only the BSON and table paths; views always open read-only.
				bool canEdit = Provider.SupportDataEdit;

				#region BsonData
				// Only a Mongo collection opened in the BSON viewer takes this path. The same
				// collection opened in a grid falls through to the last branch.
				if (dbData is db.Mongo.Data.CollectionData && gridView == DataViewType.BsonDataViewer)
				{
					// This overload gets no command text, only the name, page 1 and the page size.
					object rs = Provider.LoadData(name, 1, pageCount);
					workbenchManager.AddDataViewEditor(rs, q, 1, false, name, canEdit, pageCount, Provider.SupportPaging, gridView, dbData, Provider.Server.CurrentDatabase.Collections.ToList());
				}
				#endregion

				else if (dbData is ViewData)
				{
					// Views load with the select command alone, without page arguments.
					DataSelectResult rs = Provider.LoadData(name, q);
					workbenchManager.AddDataViewEditor(rs, q, 1, false, name, false, pageCount, false, gridView, dbData, Provider.Server.CurrentDatabase.Views.ToList());
				}
				else
				{
					List<DbBaseData> objs = new List<DbBaseData>();
					// A Mongo collection in a grid gets the collection list as siblings, and every
					// other object gets the table list.
					if (dbData is db.Mongo.Data.CollectionData)
						objs = Provider.Server.CurrentDatabase.Collections.ToList();
					else
						objs = Provider.Server.CurrentDatabase.Tables.ToList();

					// Loads the first page, with pageCount rows per page.
					DataSelectResult rs = Provider.LoadData(name, q, 1, pageCount);
					workbenchManager.AddDataViewEditor(rs, q, 1, false, name, canEdit, pageCount, Provider.SupportPaging, gridView, dbData, objs);
				}
			}
			catch (Exception exp)
			{
				AppManager.ShowErrorDialog(exp);
			}
			finally
			{
				Cursor.Current = Cursors.Default;
			}
		}

		public void ActivateSoftware()
		{
			AppManager.Activation();
		}

		/// <summary>
		/// Reads the shared Program.Provider on each access, so it is null while nothing is
		/// connected.
		/// </summary>
		public DatabaseProvider Provider
		{
			get { return Program.Provider; }
		}


		public bool TrialExpired()
		{
			return LicenseManager.TrialExpired;
		}

		/// <summary>
		/// Shows the expiry dialog modally, so callers get the flag only after the user has
		/// dismissed it.
		/// </summary>
		public bool CheckFreeVersion()
		{
			if (LicenseManager.TrialExpired)
			{
				TrialExpiredForm f2 = new TrialExpiredForm(this);
				f2.SetLogo(Images.BIStudioLogo);
				f2.ShowDialog();
			}
			return LicenseManager.TrialExpired;
		}

		public string FormatDataViewTitle(string name)
		{
			return workbenchManager.FormatDataViewTitle(name);
		}

		public void ShowReport(System.Data.DataSet data, bool addTitle)
		{}

		/// <summary>
		/// IMessageService is served by AppManager. Every other type is answered by this form,
		/// which gives null when the form does not implement T.
		/// </summary>
		public T GetService<T>() where T : class
		{
			if (typeof(T) == typeof(IMessageService))
				return AppManager as T;
			if (typeof(T) == typeof(IProjectService))
				return this as T;
			return this as T;
		}

		/// <summary>
		/// Only GeneralSettings and VisualizerSettings are known. Any other type gives null.
		/// </summary>
		public T GetSettings<T>() where T : class
		{
			if (typeof(T) == typeof(GeneralSettings))
				return settings as T;
			if (typeof(T) == typeof(VisualizerSettings))
				return ApplicationManager.appSettings.VisSettings as T;
			return null;
		}

		public Dictionary<string, string> GetSettings()
		{
			return null;
		}



		public void Populate(DataTable data, string msg, int no, bool select, bool textOutput)
		{
			workbenchManager.AddTab(data, msg, no, select, textOutput);
		}

		public void ShowProperties(object obj)
		{
			Cursor.Current = Cursors.WaitCursor;

			Cursor.Current = Cursors.Default;
		}

		public void ShowProperties(string proType, object obj, string name)
		{
			if (string.IsNullOrEmpty(name)) return;
			Cursor.Current = Cursors.WaitCursor;

			Cursor.Current = Cursors.Default;
		}

		public string ProjectFilePath
		{
			get { return projectFilePath; }
			set { projectFilePath = value; }
		}

		/// <summary>
		/// ProjectCurrent and Project read the same project field.
		/// </summary>
		public NProjectDefinition ProjectCurrent
		{
			get { return project; }
			set { project = value; }
		}

		#endregion

		#region Proc Membres
		public void DeleteTable(DbBaseData obj)
		{
			serverControl.DeleteTable(obj);
		}

		/// <summary>
		/// The cast throws InvalidCastException when obj is not a TableData; AddViewData and
		/// AddProcedureData cast the same way to their own types.
		/// </summary>
		public void AddTableData(DbBaseData obj)
		{
			serverControl.AddTableData((TableData)obj);
		}
		public void DeleteView(DbBaseData obj)
		{
			serverControl.DeleteView(obj);
		}

		public void AddViewData(DbBaseData obj)
		{
			serverControl.AddViewData((ViewData)obj);
		}

		public void DeleteProcedure(DbBaseData obj)
		{
			serverControl.DeleteProcedure(obj);
		}
		public void AddProcedureData(DbBaseData obj)
		{
			serverControl.AddProcedureData((ProcedureData)obj);
		}
		public void SelectProcedure(string msg)
		{
		}

		public void PopulateProcedures()
		{
		}

		public void AddDbObjectData(DbBaseData dbData)
		{
		}

		public void DropDbObjectData(DbBaseData dbData)
		{
		}

		public void AddSqlQueryEditor(string content)
		{
			
		}
		public void ShowReport(object rd, object hintobj)
		{
			
		}

		public void AddDatabase(DatabaseData db)
		{
			serverControl.AddDatabaseNode(db);
		}

		/// <summary>
		/// Only the name is passed, so the server tree finds the database node by name.
		/// </summary>
		public void DeleteDatabase(DatabaseData db)
		{
			serverControl.DeleteDatabaseNode(db.Name);
		}


		/// <summary>
		/// RefreshTables passes true so the provider reloads its lists. The parameterless
		/// PopulateTables passes false.
		/// </summary>
		public void RefreshTables()
		{
			PopulateTables(true);
		}

		public void PopulateViews()
		{ }

		public void PopulateTables()
		{
			PopulateTables(false);
		}

		/// <summary>
		/// The connection is forced open for the list loads and closed in finally, even when
		/// creating the object manager fails. A failed list load is reported, but the object
		/// manager still opens with whatever was loaded.
		/// </summary>
		public void PopulateTables(bool refresh)
		{
			DatabaseProvider dp = Program.Provider;
			try
			{
				dp.ForceOpenConnection();
				try
				{
					Program.Provider.LoadTableList(refresh);
					Program.Provider.LoadViewList(refresh);
				}
				catch (Exception e)
				{
					AppManager.ShowErrorDialog(e);
				}

				// The editor is created under a fixed name with canAddMore false. PopulateItems
				// runs while the connection is still forced open and after the lists above have
				// loaded, so it reads the fresh lists.
				ObjectManagerControl tpc = (ObjectManagerControl)workbenchManager.CreateEditor(typeof(ObjectManagerControl),
				   this, Images.DbTables_16, "TabloYoneticisi", Localized.Objects, false, null);
				tpc.PopulateItems();
			}
			finally
			{
				dp.ForceCloseConnection();
			}
		}
		public void PopulateCollections(bool refresh)
		{
		}

		public void NewView()
		{
		}

		public void EditView(ViewData viewData)
		{
		}

		/// <summary>
		/// The status bar changes only after the provider has switched, so a failing switch keeps
		/// the old name.
		/// </summary>
		public void ChangeDatabase(string dbName)
		{
			Program.Provider.ChangeDatabase(dbName);
			SetDatabaseStatus(dbName);
		}
		#endregion


		/// <summary>
		/// The dialog does the connecting, and this always returns true.
		/// </summary>
		public bool Connect()
		{
			// The dialog gets this form in three service roles together with AppManager.
			// PopulateConnections fills its list before it opens modally, and the dialog is
			// disposed when it closes.
			using (ConnectDialog dialog = new ConnectDialog(this, this, this, AppManager))
			{
				dialog.PopulateConnections();
				dialog.ShowDialog(this);
			}

			return true;
		}

		/// <summary>
		/// The progress dialog is shown before connecting because DoConnect and the OnConnect
		/// handler both step it. Returns true even when the attempt fails.
		/// </summary>
		public bool Connect(ConnectionData cd)
		{
			pbd = new ProgressBarDialog(Localized.Connecting, this);
			pbd.Show(this);
			DoConnect(cd);
			return true;
		}

		/// <summary>
		/// Expects pbd to be created and shown already, as Connect(ConnectionData) does. The
		/// previous provider is disconnected before a new one is built for the given provider type.
		/// A null connection returns false without touching the current connection.
		/// </summary>
		public bool DoConnect(ConnectionData cd)
		{
			if (cd == null) return false;
			// Kept in a field because the OnConnect handler fills the server tree and the status
			// bar from it once connecting finishes.
			this.cd = cd;
			try
			{
				Disconnect();
				// ProviderFactory builds a fresh provider for the connection's provider type, and
				// the workbench learns about it before the connection starts.
				Program.Provider = ProviderFactory.CreateProvider(cd.ProviderType);
				workbenchManager.OnConnection(Program.Provider);

				// Localized.Connecting is used as a format string with the connection name;
				// Connect uses the same text unformatted as the dialog title.
				string msg = string.Format(Localized.Connecting, cd.ConnectionName);
				pbd.StepContinue(10, msg);

				// Removing before adding keeps exactly one subscription, even when an earlier
				// attempt never reached Finished or Error.
				AppManager.OnConnect -= AppManager_OnConnect;
				AppManager.OnConnect += AppManager_OnConnect;
				// ConnectionStatus events report the outcome through AppManager_OnConnect, not
				// through a return value, so returning true here only means the attempt was
				// started.
				AppManager.ConnectToHost(cd, Program.Provider);
			}
			catch (Exception e)
			{
				// A failure while building the provider or starting the connection goes through
				// OnConnectionError, which clears Program.Provider and closes pbd.
				OnConnectionError(e);
				return false;
			}
			return true;
		}

		ConnectionData cd;

		/// <summary>
		/// Drives the connection progress dialog from the events raised by ConnectToHost. On
		/// Finished, the bar moves through 70, 90 and 100 percent while the databases are listed,
		/// the connection is closed again and the buttons are enabled. On Error, the message is
		/// shown at 50 percent. Both end states unsubscribe, so the handler serves one connection
		/// attempt only. Any other status just forwards its step and message.
		/// </summary>
		private void AppManager_OnConnect(int step, ApplicationManager.ConnectionStatus status, string msg, Exception conexp)
		{
			if (status == ApplicationManager.ConnectionStatus.Finished)
			{
				try
				{
					pbd.StepContinue(70, Localized.RetrievingDbInfo);
					serverControl.PopulateDatabases(cd);

					pbd.StepContinue(90, Localized.PopulateDb);
					// The connection stays open only while the database list is read. Later
					// operations such as PopulateTables open it again themselves.
					Program.Provider.ForceCloseConnection();
					ButtonEnabler();
					// Program.CurrentConnection is set only after the database list has loaded;
					// Disconnect later reads it.
					Program.CurrentConnection = cd;

					pbd.StepContinue(100, Localized.Finished);
					// SetStatusInfo reads the provider's current database name, so it runs after
					// PopulateDatabases.
					SetStatusInfo(cd);
					// Brings the server explorer tab to the front.
					bar3.SelectedDockContainerItem = dockContainerItem1;

					pbd.CloseDialog();
				}
				catch (Exception exp)
				{
					// A failure in any step after Finished goes through OnConnectionError, so
					// Program.Provider is null afterwards even though the host connection itself
					// succeeded.
					OnConnectionError(exp);
				}

				// Unsubscribes whether or not the block above threw.
				AppManager.OnConnect -= AppManager_OnConnect;
				Cursor.Current = Cursors.Default;
			}
			else if (status == ApplicationManager.ConnectionStatus.Error)
			{
				pbd.StepContinue(50, msg);
				OnConnectionError(conexp);
				AppManager.OnConnect -= AppManager_OnConnect;
			}
			else
				pbd.StepContinue(step, msg);
		}

		/// <summary>
		/// Shows the error, then releases the provider so Program.Provider is null afterwards. Also
		/// closes the progress dialog when one was created.
		/// </summary>
		private void OnConnectionError(Exception exp)
		{
			AppManager.ShowErrorDialog(exp);
			if (Program.Provider != null)
			{
				Program.Provider.Dispose();
				Program.Provider.Disconnect();
				Program.Provider = null;
			}
			if (pbd != null)
				pbd.CloseDialog();
		}

		/// <summary>
		/// Does nothing without a provider. Program.Provider is cleared before the workbench and
		/// the buttons are updated, so both see the disconnected state. Expects
		/// Program.CurrentConnection to be set whenever a provider exists.
		/// </summary>
		public void Disconnect()
		{
			if (Program.Provider == null)
				return;

			Program.Provider.Disconnect();
			Program.Provider.Dispose();
			Program.Provider = null;

			// The server tree is told about the connection before CurrentConnection is cleared
			// below.
			serverControl.OnDisconnect(Program.CurrentConnection);
			workbenchManager.CloseItemsOnDisConnect();

			// Called with Program.Provider, which is null at this point.
			workbenchManager.OnConnection(Program.Provider);
			ButtonEnabler();
			Program.CurrentConnection.IsConnected = false;
			Program.CurrentConnection = null;
			ClearStatusInfo();

			// Drops a subscription left by an attempt that never reached Finished or Error.
			AppManager.OnConnect -= AppManager_OnConnect;
		}

		public void RefreshList()
		{
			serverControl.RefreshList();
		}

		/// <summary>
		/// Runs when the form is first shown. The license check runs before any project is opened.
		/// An empty or null project path makes OpenProject start the new-project dialog.
		/// </summary>
		private void MainFrameShown()
		{
			// The splash screen closes first so the license and project dialogs that follow are
			// not hidden behind it.
			Program.CloseSplashScreen();
			// Its result is not used here.
			CheckExpirationDaysLockAndExit();

			// Only *.bilayer files in the projects folder under AppPath are offered. files stays
			// null when that folder does not exist.
			var dir = System.IO.Path.Combine(ApplicationManager.AppPath, "projects");
			string[] files = null;

			if (System.IO.Directory.Exists(dir))
				files = System.IO.Directory.GetFiles(dir, "*.bilayer");

			AppManager.OpenProjectSelector(this, files, projectFilePath);
			// The selector opens the project chosen in it; without one the given path is opened.
			if (project == null)
				OpenProject(projectFilePath);

			// Asks the update server at most once every 90 days. If the last check was on day 0,
			// the next one happens on the first start after day 90. The timestamp is renewed
			// whether or not an update was found.
			DateTime timeCheck = settings.LastUpdateCheck.AddDays(90);
			if (DateTime.Now > timeCheck)
			{
				using (UpdateCheckManager updateCheck = new UpdateCheckManager())
				{
					// The version sent is that of the running assembly.
					Version currentVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
					// The handler is attached only around CheckForUpdate, so a result raised after
					// that call returns is not shown.
					updateCheck.OnUpdate += new UpdateCheckManager.UpdateEvent(updateCheck_OnUpdate);
					// The handler is attached just for this call, and the using block disposes the
					// checker right after.
					updateCheck.CheckForUpdate("http://www.bi-suite.example/update/", currentVersion);
					updateCheck.OnUpdate -= new UpdateCheckManager.UpdateEvent(updateCheck_OnUpdate);
				}
				settings.LastUpdateCheck = DateTime.Now;
			}

			// Restore Sqal File Editors; a file deleted or moved since is skipped
			foreach (var item in Program.appSettings.LastUsedFiles)
			{
				if (File.Exists(item))
					AddQueryEditor(item);
			}
		}

		/// <summary>
		/// Load runs before Shown. ButtonEnabler is called while no provider exists yet, and
		/// because enableStatus starts true, this first call disables the connection commands.
		/// </summary>
		private void MainFrameLoading(object sender, EventArgs e)
		{
			bar3.SelectedDockTab = bar3.Items.IndexOf(dockContainerItem1);
			bar3.RecalcLayout();
			ButtonEnabler();
		}

		/// <summary>
		/// A check that finds no newer version shows nothing. Otherwise a modal form lists the
		/// current and the new version.
		/// </summary>
		private void updateCheck_OnUpdate(Version currentVer, Version newVer, bool update)
		{
			if (update)
			{
				using (UpdateInfoForm frm = new UpdateInfoForm())
				{
					frm.SetInfo(currentVer, newVer);
					frm.ShowDialog(this);
				}
			}
		}

		/// <summary>
		/// Order matters here. File names are collected from the workbench before its items are
		/// closed, and the project is saved before it is closed. The window size is stored so that
		/// InitApplication can restore it at the next start.
		/// </summary>
		private void MainFrameClosing(object sender, FormClosingEventArgs e)
		{
			AppClosing = true;
			AppManager.Disconnect();
			// LastUsedFiles is rebuilt from scratch. Only files open in the workbench that still
			// exist on disk are kept, and MainFrameShown reopens them at the next start.
			Program.appSettings.LastUsedFiles.Clear();
			var sqlNames = workbenchManager.GetAllFileItems();
			foreach (var file in sqlNames)
			{
				if(System.IO.File.Exists(file))
					Program.appSettings.LastUsedFiles.Add(file);
			}

			workbenchManager.CloseAllItemsOnAppClosing();
			projectManager.SaveProject();
			projectManager.CloseProject();


			settings.AppHeight = this.Height;
			settings.AppWidth = this.Width;


			// The project object is disposed only after the project manager has saved and closed
			// it.
			if (project != null)
				project.Dispose();

			// Records the current project file as recent for the next start.
			Program.appSettings.ProjectSettings.NoteRecentFiles(BIProjectManager.CurrentProjectFile);
		}

		/// <summary>
		/// Returns true only for a licensed copy whose trial has not expired. An expired trial
		/// shows the free-version notice and asks the application to exit. An unlicensed trial
		/// returns false and shows the trial window only with fewer than 45 days left: 44 days
		/// shows it, 45 does not.
		/// </summary>
		public bool CheckExpirationDaysLockAndExit()
		{
			if (LicenseManager.TrialExpired)
			{
				AppManager.CheckFreeVersion();
				Application.Exit();
				return false;
			}

			if (!LicenseManager.IsLicensed)
			{
				if (LicenseManager.DaysLeft < 45)
					AppManager.ShowTrialWindow();
				return false;
			}

			return true;
		}

		/// <summary>
		/// helpId is passed to Help.ShowHelp as its help file or URL argument.
		/// </summary>
		public void ShowHelp(string helpId)
		{
			Help.ShowHelp(this, helpId);
		}

		public void PopulateDatabases()
		{
		}

		private void btnTableManager_Click(object sender, EventArgs e)
		{
			PopulateTables();
		}

		/// <summary>
		/// Process.Start hands the address to the shell, which opens it in the default browser.
		/// </summary>
		private void btnHomePage_Click(object sender, EventArgs e)
		{
			System.Diagnostics.Process.Start("http://www.bi-suite.example");
		}

		private void ShowOptionsDialog()
		{
			// The options dialog is modal and disposed when it closes.
			using (OptionsDialog dialog = new OptionsDialog())
			{
				dialog.ShowDialog(this);
			}
		}


		private void miAbout_Click(object sender, EventArgs e)
		{
			ShowAboutDialog();
		}

		private void ShowAboutDialog()
		{
			AppManager.ShowAboutDialog(this);
		}

		public void AddAnaItem(BaseAnaItem item)
		{
		}

		public void RemoveAnaItem(BaseAnaItem item)
		{
		}

		/// <summary>
		/// The path is read only when the setup dialog returns OK, so an empty path means nothing
		/// is created. The return value is false on every path.
		/// </summary>
		public bool NewProject()
		{
			string projectPath = string.Empty;
			using (ProjectSetupDialog dialog = new ProjectSetupDialog(this, this, AppManager, true))
			{
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					projectPath = dialog.ProjectFullPath;
				}
			}

			if (projectPath.Length > 0)
			{
				// The manager creates the project at the chosen path before OpenProject loads it
				// from there.
				projectManager.NewProject(projectPath);
				OpenProject(projectPath);
			}
			return false;
		}

		public void OpenProject()
		{
			// Only the first selected file is used. A cancelled dialog gives null or an empty
			// array, and nothing is opened.
			string[] projFiles = GuiUtil.OpenFile(this, "BILayer Projesi (*.bilayer)|*.bilayer", false);
			if (projFiles != null && projFiles.Length != 0)
				OpenProject(projFiles[0]);
		}

		/// <summary>
		/// Always closes the current project first, so a failed open leaves no project loaded and
		/// the dashboards button disabled. A null or empty path starts NewProject instead, which
		/// comes back through this method once a path is chosen. A missing file shows an error and
		/// returns false.
		/// </summary>
		public bool OpenProject(string projectFile)
		{
			CloseProject();
			if (string.IsNullOrEmpty(projectFile))
			{
				NewProject();
				return false;
			}
			else
			{
				Cursor.Current = Cursors.WaitCursor;
				if (!File.Exists(projectFile))
				{
					AppManager.ShowErrorDialog("Seçilen proje dosyası açılamadı! Dosya: " + projectFile + " Devam eden ikaz mesajlarını görmezden gelin.");
					return false;
				}
				// The project buttons are enabled only when the file exists; the missing-file
				// branch has already returned.
				btnCharts.Enabled = true;
				btnDashboards.Enabled = true;
				btnReports.Enabled = true;
				btnWorkflows.Enabled = true;
			}
			btnQueries.Enabled = true;
			// The returned definition becomes the project field that the connection and
			// project-service members read.
			project = projectManager.OpenProject(projectFile);
			Program.appSettings.ProjectSettings.NoteRecentFiles(projectFile);
			lbProjFile.Text = projectFile;
			serverControl.CreateNewProject();
			btnDashboards.Enabled = true;
			Cursor.Current = Cursors.Default;

			// Runs after the project is open because AddDemoConnection edits
			// projectManager.CurrentProject.
			AddDemoConnection(projectFile);

			return true;
		}

		/// <summary>
		/// Applies only when the opened file equals the bundled demo project path under AppPath,
		/// compared ordinally and case-sensitively. The demo SQLite connection then replaces the
		/// project's first connection, or becomes the only one when the list is empty.
		/// </summary>
		public void AddDemoConnection(string projPath)
		{
			string  demoProj =  Path.Combine(ApplicationManager.AppPath, "projects\\demo-project.bilayer");
			if (projPath.Equals(demoProj))
			{
				string connStr = Path.Combine(ApplicationManager.AppPath, "data\\accidents.db");
				ConnectionData cd = new ConnectionData();
				cd.ConnectionName = "DbConnSQLite";
				// The connection string is "Data Source=" followed by the database path.
				// ConnectionPath and HostName hold the same path.
				cd.ConnectionString = "Data Source=" + connStr + ";";
				cd.ConnectionPath = connStr;
				cd.HostName = connStr;
				cd.ProviderType = ProviderType.SQLite;

				ConnectionContainer cc = projectManager.CurrentProject.ConnectionContainer;
				if (cc.Connections.Count > 0)
				{
					cc.Connections[0] = cd;
				}
				else
					cc.Connections.Add(cd);
			}
		}

		public void CloseProject()
		{
			// Only the dashboards button is disabled here; the other project buttons keep their
			// state.
			btnDashboards.Enabled = false;
			projectManager.CloseProject();
		}

		public void SaveAsProject()
		{
			// The dialog opens with an empty file name. A cancelled dialog gives null or empty,
			// and nothing is saved.
			string projFile = GuiUtil.SaveFile(this, "Cymevio Analitik Projesi (*.bilayer)|*.bilayer", "");
			if (projFile != null && projFile.Length != 0)
			{
				Cursor.Current = Cursors.WaitCursor;
				// Saves to the chosen path, and the status bar then shows that path as the project
				// file.
				projectManager.SaveProject(projFile);
				lbProjFile.Text = projFile;
				Cursor.Current = Cursors.Default;
			}
		}

		public void SaveProject()
		{
			projectManager.SaveProject();
		}

		/// <summary>
		/// One ConnectionManager serves every edit and add request of this form.
		/// </summary>
		ConnectionManager conManager = new ConnectionManager();
		public void EditConnection(Control parent, ConnectionData conData)
		{

			// The editor offers the provider list held by ApplicationManager.
			conManager.EditConnection(parent, conData, ApplicationManager.Providers);
		}

		/// <summary>
		/// A null connection is ignored. Otherwise a project must be open.
		/// </summary>
		public void RemoveConnection(ConnectionData conData)
		{
			if (conData == null)
				return;
			project.ConnectionContainer.Connections.Remove(conData);
		}

		public void AddConnection()
		{
			AddConnection(this);
		}

		/// <summary>
		/// Only a non-null result from the connection manager is added to the open project.
		/// </summary>
		public void AddConnection(Control parent)
		{
			ConnectionData conData = conManager.AddConnection(parent, ApplicationManager.Providers);
			if (conData != null)
				project.ConnectionContainer.Connections.Add(conData);
		}

		private void btnNewProject_Click(object sender, EventArgs e)
		{
			NewProject();
		}

		private void btnOpenProject_Click(object sender, EventArgs e)
		{
			OpenProject();
		}

		private void btnSaveProject_Click(object sender, EventArgs e)
		{
			SaveProject();
		}

		private void btnSaveAsProject_Click(object sender, EventArgs e)
		{
			SaveAsProject();
		}

		private void miImport_Click(object sender, EventArgs e)
		{
			AppManager.CsvImport(this);
		}

		private void miOptions_Click(object sender, EventArgs e)
		{
			ShowOptionsDialog();
		}


		private void miExit_Click(object sender, EventArgs e)
		{
			Application.Exit();
		}

		private void biHelp_Click(object sender, EventArgs e)
		{
			AppManager.HelpContent();
		}

		private void biActivation_Click(object sender, EventArgs e)
		{
			AppManager.Activation();
		}

		private void biCheck_Click(object sender, EventArgs e)
		{
			AppManager.UpdateCheck();
		}

		/// <summary>
		/// Shows an error and returns false when no provider is connected.
		/// </summary>
		private bool IsConnected()
		{
			if (Program.Provider == null)
			{
				string errMsg = "Bağlanmış herhangi bir sunucu yok." + Environment.NewLine +
					"Önce aktif bir sunucuya bağlanmanız gerekmektedir.";
				AppManager.ShowErrorDialog(errMsg);
				return false;
			}
			return true;
		}

		bool enableStatus = true;


		/// <summary>
		/// Calls EnableButtons only when whether a provider exists differs from the cached
		/// enableStatus, so repeated calls in the same state do nothing. enableStatus starts true,
		/// so the first call without a provider disables the buttons.
		/// </summary>
		public void ButtonEnabler()
		{
			if (Program.Provider == null)
			{
				if (!enableStatus)
				{
					return;
				}
				EnableButtons(false);
				enableStatus = false;
			}
			else
			{
				if (!enableStatus)
				{
					EnableButtons(true);
					enableStatus = true;
				}
			}
		}


		private void ProjectEnableButtons(bool enable)
		{
			btnReports.Enabled = enable;
		}

		/// <summary>
		/// Enables or disables the connection-dependent commands as one group. Visibility is
		/// decided separately: full-text search, workflows and the R commands are hidden only when
		/// the trial has expired and there is no enterprise license. The SQL editor button gets a
		/// different label and tooltip for Mongo connections.
		/// </summary>
		private void EnableButtons(bool enable)
		{
			miImportCsv.Enabled = enable;
			btnDataImport.Enabled = enable;
			miPackageDataExport.Enabled = enable;
			btnDbObjects.Enabled = enable;
			btnDataImport.Enabled = enable;
			miBulkImport.Enabled = enable;
			miDataExport.Enabled = enable;
			biPacketImport.Enabled = enable;

			btnLinqQuery.Enabled = enable;
			miLINQtoDS.Enabled = enable;
			miFSharpScript.Enabled = enable;

			btnQueryBuilder.Enabled = enable;
			miRQuery.Enabled = enable;
			btnRProject.Enabled = enable;
			btnSQLEditor.Enabled = enable;
			btnSearchEngine.Enabled = enable;
			biSearchEngine.Enabled = enable;
			miFulltextSearch.Enabled = enable;
			btnFulltextSearch.Enabled = enable;

			if (LicenseManager.TrialExpired && !LicenseManager.IsEnterpriseLicensed)
			{
				miFulltextSearch.Visible = false;
				btnFulltextSearch.Visible = false;
				btnWorkflows.Visible = false;
				btnRProject.Visible = false;
				miRQuery.Visible = false;
				buttonItem9.Visible = false;
			}
			else
			{
				miFulltextSearch.Visible = true;
				btnFulltextSearch.Visible = true;
				btnWorkflows.Visible = true;
				btnRProject.Visible = true;
				miRQuery.Visible = true;
				buttonItem9.Visible = true;
			}
			if((Program.Provider != null) && (Program.Provider.ProviderType == ProviderType.Mongo))
			{
				btnSQLEditor.Text = "Sorgu Editörü";
				btnSQLEditor.Tooltip = "Mongo sorgu editorünü açar. Mongo sorgusu derle, çalıştır, kaydet.";
			}
			else
			{
				btnSQLEditor.Text = "SQL Editör";
				btnSQLEditor.Tooltip = "Sql Editorünü açar. Sql sorgusu derle, çalıştır, kaydet.";
			}
		}

		private void btnRestart_Click(object sender, EventArgs e)
		{
			AppManager.ReStart();
		}

		private void miReportBug_Click(object sender, EventArgs e)
		{
			using (SupportDialog dialog = new SupportDialog())
			{
				dialog.ShowDialog(this);
			}
		}

		private void miFeedback_Click(object sender, EventArgs e)
		{
			Feedback();
		}


		private void miTableManager_Click(object sender, EventArgs e)
		{
			PopulateTables();
		}

		private void miBulkImport_Click(object sender, EventArgs e)
		{
			AppManager.BulkImport(this);
		}



		#region MRU File Handling
		/// <summary>
		/// Lists the recent projects from the end of the settings list, so the last entry shows
		/// first with number 1. For entries a, b, c the menu reads "1. c", "2. b", "3. a". Each
		/// item's Tag holds its ProjectFile for miOpenProject_Click.
		/// </summary>
		public void InitRecentFiles()
		{
			List<ProjectFile> items = Program.appSettings.ProjectSettings.RecentFiles;
			int n = 1;
			// idx counts down from Count to 1, and idx - 1 turns it into a zero-based index. An
			// empty list adds no items.
			for (int idx = items.Count; idx > 0; --idx)
			{
				ProjectFile item = items[idx - 1];
				BaseItem itm = new ButtonItem(item.FilePath);
				itm.Text = n + ". " + item.FilePath;
				itm.Tag = item;
				// Every item shares the same click handler, which tells the items apart by their
				// Tag.
				itm.Click += new EventHandler(miOpenProject_Click);
				miRecentProjects.SubItems.Add(itm);
				n++;
			}

		}

		/// <summary>
		/// The Tag is the ProjectFile attached in InitRecentFiles.
		/// </summary>
		private void miOpenProject_Click(object sender, EventArgs e)
		{
			BaseItem item = sender as BaseItem;
			ProjectFile f = item.Tag as ProjectFile;
			OpenProject(f.FilePath);
		}
		#endregion

		private void miDataExport_Click(object sender, EventArgs e)
		{
			AppManager.DataExport(this);
		}

		private void workBench_DockTabClosing(object sender, DockTabClosingEventArgs e)
		{
			workbenchManager.workBench_DockTabClosing(sender, e);
			// After the workbench manager handles the close, focus goes back to the previously
			// active tab when it still exists.
			if ((lastWorkbenchItem != null) && (!lastWorkbenchItem.IsDisposed))
			{
				if (lastWorkbenchItem.IsDisposed)
				{
					lastWorkbenchItem = null;
					return;
				}

				workBench.SelectedDockContainerItem = lastWorkbenchItem;
			}
		}

		/// <summary>
		/// activeItem is the tab selected now and lastWorkbenchItem the one before it. Both start
		/// null and are updated only by workBench_DockTabChange.
		/// </summary>
		DockContainerItem activeItem;
		DockContainerItem lastWorkbenchItem;

		
		/// <summary>
		/// To prevent unwanted bars
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void dotNetBarManager_BarClosing(object sender, BarClosingEventArgs e)
		{
			// Every close request from the bar manager is cancelled, so docked bars stay open.
			e.Cancel = true;
		}

		/// <summary>
		/// lastWorkbenchItem holds the tab that was active before the current one, so closing a tab
		/// can return to it. On the first change there is no earlier tab, so the new tab is
		/// recorded as both the last and the active one.
		/// </summary>
		private void workBench_DockTabChange(object sender, DockTabChangeEventArgs e)
		{
			// The cast expects every tab of workBench to be a DockContainerItem.
			DockContainerItem current = (DockContainerItem)e.NewTab;

			// Focus is moved only into BaseWorkControl editors; other controls are left as they
			// are.
			var item = current.Control as BaseWorkControl;
			if (item != null)
				item.SetFocus();
			if (lastWorkbenchItem == null)
				lastWorkbenchItem = current;
			else lastWorkbenchItem = activeItem;
			activeItem = current;
		}

		/// <summary>
		/// Unrecognised names and "Office2007" leave the static defaults unchanged.
		/// </summary>
		private void GetGuiStyle()
		{
			string style = Program.appSettings.GeneralSettings.StandartAppStyle;

			switch (style)
			{
				case "Office2007":
					break;
				case "Office2010":
					AppGuiStyle = eDotNetBarStyle.VS2005;
					TabStripStyle = eTabStripStyle.OneNote;
					break;
				case "Office2013":
					AppGuiStyle = eDotNetBarStyle.Office2003;
					TabStripStyle = eTabStripStyle.Office2007Document;
					break;
				case "VS2008":
					AppGuiStyle = eDotNetBarStyle.OfficeXP;
					TabStripStyle = eTabStripStyle.RoundHeader;
					break;
			}
		}

		
		/// <summary>
		/// cd must not be null. Without a provider, the database label shows only its localized
		/// prefix.
		/// </summary>
		private void SetStatusInfo(ConnectionData cd)
		{
			if (Provider != null)
			{
				lbDatabase.Text = Localized.Database + Provider.CurrentDatabaseName;
			}
			else
				lbDatabase.Text = Localized.Database + "";
			lbConnection.Text = Localized.Connected + cd.ConnectionName;
		}

		/// <summary>
		/// Leaves only the localized prefixes. The project file label is not touched.
		/// </summary>
		private void ClearStatusInfo()
		{
			lbDatabase.Text = Localized.Database + "";
			lbConnection.Text = Localized.Connected + "";
		}

		private void SetDatabaseStatus(string dbName)
		{
			lbDatabase.Text = Localized.Database + dbName;
		}

		#region ProjectControls

		private void biPacketImport_Click(object sender, EventArgs e)
		{
			AppManager.PacketImport(this);
		}

		private void biPacketExport_Click(object sender, EventArgs e)
		{
			AppManager.PacketExport(this);
		}



		#endregion


		private void btnTabClose_Click(object sender, EventArgs e)
		{
			workbenchManager.closeBarItem();
		}

		private void btnTabCloseAll_Click(object sender, EventArgs e)
		{
			workbenchManager.closeAllBarItems();
		}

		private void biSuggestion_Click(object sender, EventArgs e)
		{
			Feedback();
		}

		/// <summary>
		/// Opens the same support dialog as miReportBug_Click.
		/// </summary>
		private void Feedback()
		{
			using (SupportDialog dialog = new SupportDialog())
			{
				dialog.ShowDialog(this);
			}
		}

		private void biQueryBuilder_Click(object sender, EventArgs e)
		{
			AppManager.ShowQueryBuilder();
		}

		/// <summary>
		/// This can fire while InitializeComponent lays out the dock sites, before InitApplication
		/// assigns settings, hence the null check.
		/// </summary>
		private void dockSiteRight_SizeChanged(object sender, EventArgs e)
		{
			if (settings != null)
				settings.ExplorerWidth = dockSiteRight.Width;
		}


		#region IApplication Members

		public void Cancel()
		{ }

		/// <summary>
		/// Explicit interface member that returns the form's ProductName, which WinForms takes from
		/// the assembly's product attribute.
		/// </summary>
		string IApplicationService.ProductName
		{
			get { return ProductName; }
		}

		#endregion

		/// <summary>
		/// Needs a connected provider. Mongo connections get their own search control.
		/// </summary>
		private void btnAdvSearch_Click(object sender, EventArgs e)
		{
			if (Program.Provider.ProviderType == ProviderType.Mongo)
			{
				workbenchManager.CreateEditor(typeof(MainMongoSearchControl), this, Images.FindHS, Localized.Search,
				"Ara", true, null);
			}
			else
				workbenchManager.CreateEditor(typeof(MainSearchControl), this, Images.FindHS, Localized.Search,
				"Ara", true, null);
		}


		/// <summary>
		/// Opens the full-text index search editor; the same handler serves the menu item and the
		/// toolbar item.
		/// </summary>
		private void btnFulltextSearch_Click(object sender, EventArgs e)
		{
			workbenchManager.CreateEditor(typeof(SearchIndexControl), this, Images.FindHS, Localized.IndexSearch,
				"Tam Metin Ara", true, null);
		}

		private void btnSearchEngine_Click(object sender, EventArgs e)
		{

		}

		private void miRecentProjects_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// Both import handlers open the same AppManager import.
		/// </summary>
		private void btnDataImport_Click(object sender, EventArgs e)
		{
			AppManager.ImportData(this);
		}

		private void btnImportDataFrom_Click(object sender, EventArgs e)
		{
			AppManager.ImportData(this);
		}

		private void MainFrame_Shown(object sender, EventArgs e)
		{
			MainFrameShown();
		}


		private void btnSQLQuery_Click(object sender, EventArgs e)
		{
			// An empty title and empty content open a blank editor whose type depends on the
			// current provider.
			AddQueryEditor("", "");
		}

		private void btnLinqQuery_Click(object sender, EventArgs e)
		{
			AddLinqQueryEditor("", "");
		}

		private void miFSharpScript_Click(object sender, EventArgs e)
		{
			AddFSharpLinqQueryEditor("", "");
		}

		/// <summary>
		/// Both branches open the same editor type; only the title differs for Mongo connections or
		/// when nothing is connected.
		/// </summary>
		private void AddLinqQueryEditor(string title, string content)
		{
			if ((Program.Provider != null) && (Program.Provider.ProviderType != ProviderType.Mongo))
				workbenchManager.AddQueryEditor(this, typeof(LinqToDSQueryControl), Localized.Linq, "LinqToDSEditor", title, content, Images.Linq_16x16);
			else
				workbenchManager.AddQueryEditor(this, typeof(LinqToDSQueryControl), Localized.LinqMongo, "LinqToDSEditor", title, content, Images.Linq_16x16);
		}

		/// <summary>
		/// Unlike the SQL and LINQ editors, the F# editor opens the same way whether or not a
		/// provider exists.
		/// </summary>
		private void AddFSharpLinqQueryEditor(string title, string content)
		{
			workbenchManager.AddQueryEditor(this, typeof(FSharpQueryEditor), Localized.FSharpQueryEditor, Localized.FSharp, title, content, Images.FSharp_16x16);
		}

		/// <summary>
		/// Picks the editor by file extension, ignoring case. The whole file is read first, so a
		/// file with any other extension is read but opens no editor.
		/// </summary>
		private void AddQueryEditor(string filePath)
		{
			string title = Path.GetFileName(filePath);
			string content = File.ReadAllText(filePath);

			// Example: report.SQL opens the SQL editor because the comparison ignores case.
			if (filePath.EndsWith(".sql", StringComparison.OrdinalIgnoreCase))
				workbenchManager.AddQueryEditor(this, typeof(SqlQueryControl), Localized.SqlEditor, Localized.Sql, filePath, content, Images.sql_script_new16);
			else if (filePath.EndsWith(".mongo", StringComparison.OrdinalIgnoreCase))
				workbenchManager.AddQueryEditor(this, typeof(JsonQueryControl), Localized.MongoEditor, Localized.Mongo, filePath, content, Images.sql_script_new16);
			else if (filePath.EndsWith(".flinq", StringComparison.OrdinalIgnoreCase))
				workbenchManager.AddQueryEditor(this, typeof(FSharpQueryEditor), Localized.FSharpQueryEditor, Localized.FSharp, filePath, content, Images.Linq_16x16);
			else if (filePath.EndsWith(".linq", StringComparison.OrdinalIgnoreCase))
				workbenchManager.AddQueryEditor(this, typeof(LinqToDSQueryControl), Localized.Linq, "LinqToDSEditor", filePath, content, Images.Linq_16x16);
		}

		/// <summary>
		/// Without a provider the Mongo editor opens, the same as for Mongo connections.
		/// </summary>
		private void AddQueryEditor(string title, string content)
		{
			if ((Program.Provider != null) && (Program.Provider.ProviderType != ProviderType.Mongo))
				workbenchManager.AddQueryEditor(this, typeof(SqlQueryControl), "Sql Editör", "QueryEditor", title, content, Images.sql_script_new16);
			else
				workbenchManager.AddQueryEditor(this, typeof(JsonQueryControl), "Mongo Editör", "JsonQueryEditor", title, content, Images.sql_script_new16);
		}

		private void miRQuery_Click(object sender, EventArgs e)
		{
			// The R editor opens with empty title and content and does not depend on the provider.
			workbenchManager.AddQueryEditor(this, typeof(RQueryEditor), "R Query", "R", "", "", Images.RLogo);
		}

		private void btnSqlQueryBuilder_Click(object sender, EventArgs e)
		{
			// Opens the visual select query builder as a single editor.
			workbenchManager.CreateEditor(typeof(SelectQueryBuilderControl), this, Images.sql_query, "Sorgu Oluştur", "", false, null);
		}

		private void btnReports_Click(object sender, EventArgs e)
		{
			workbenchManager.CreateEditor(typeof(ReportManagerControl), this, Images.Reports_Column_Chart, "Raporlar",
				Localized.Reports, false, null);
		}

		private void btnDashboards_Click(object sender, EventArgs e)
		{
			workbenchManager.CreateEditor(typeof(DashboardManagerControl), this, Images.Dashboard_16x16, "Gösterge Panelleri", "Panolar", false, null);
		}

		private void btnCharts_Click(object sender, EventArgs e)
		{
			workbenchManager.CreateEditor(typeof(ChartManagerControl), this, Images.Reports_Pie_Chart,
			   "Grafikler", Localized.Charts, false, null);

		}

		private void btnQuery_Click(object sender, EventArgs e)
		{
			workbenchManager.CreateEditor(typeof(QueryManagerControl), this, Images.Datasource_SQL_Script_16x16,
			   "Sorgular", Localized.Queries, false, null);
		}

		private void btnWorkflow_Click(object sender, EventArgs e)
		{
			workbenchManager.CreateEditor(typeof(WorkflowManagerControl), this, Images.Workflow_16,
			   Localized.Workflow, Localized.Workflows, false, null);
		}

		public string GetTemplatePath(QueryType qtype, string dboName)
		{
			return "";
		}


		/// <summary>
		/// Returns null when the created editor is not a T.
		/// </summary>
		public T AddWorkbenchControl<T>(Image img, string name, string title,
			bool canAddMore, object hint) where T : class
		{
			return workbenchManager.CreateEditor(typeof(T), this, img, name, title, canAddMore, hint) as T;
		}

		/// <summary>
		/// The SQL editor always uses its own icon, whatever image is passed in.
		/// </summary>
		public void AddQueryControl<T>(Image img, string queryType, string title, string content) where T : class
		{
			if (typeof(T) == typeof(SqlQueryControl))
				img = Images.sql_script_new16;
			workbenchManager.AddQueryEditor(this, typeof(T), title, queryType, "", content, img);
		}

		public string WorkSpace
		{
			get { return AppManager.productWorkspace; }
		}

		private void miSubNews_Click(object sender, EventArgs e)
		{
			// Process.Start failures, such as no handler being registered for the address, are
			// shown in the error dialog instead of propagating.
			try
			{
				System.Diagnostics.Process.Start("http://bi-suite.example/subscribe-news");
			}
			catch (Exception exp)
			{
				AppManager.ShowErrorDialog(exp);
			}
		}

		private void miRepTutSample_Click(object sender, EventArgs e)
		{ }

		private void miReportTut1_Click(object sender, EventArgs e)
		{
			AppManager.ReportTutorial();
		}

		private void miReportTut2_Click(object sender, EventArgs e)
		{ }

		private void btnEditProj_Click(object sender, EventArgs e)
		{
			// Works like OpenProject() but with a different filter text in the file dialog.
			string[] projFiles = GuiUtil.OpenFile(this, "BI projesi düzenle (*.bilayer)|*.bilayer", false);
			if ((projFiles != null) && (projFiles.Length != 0))
				OpenProject(projFiles[0]);
		}

		#region IProjectService Members

		public void DeleteFile(string folder, string fileName)
		{
			projectManager.DeleteFile(folder, fileName);
		}

		public void DeleteFile(string folder, string fileName, string subFileName)
		{
			projectManager.DeleteFile(folder, fileName, subFileName);
		}

		/// <summary>
		/// Forwards to ExtractFile with a target path. The two-argument overload below returns
		/// ExtractFile's result instead.
		/// </summary>
		public void GetProjectFile(string folder, string fileName, string filePath)
		{
			projectManager.ExtractFile(folder, fileName, filePath);
		}

		public void UpdateProjectFile(string folder, string fileName, string filePath)
		{
			projectManager.UpdateFile(folder, fileName, filePath);
		}

		public void UpdateProjectFile(string folder, string fileName, string fileFullPath,
			 string subFileName, string subFilePath)
		{
			projectManager.UpdateFile(folder, fileName, fileFullPath, subFileName, subFilePath);
		}
		public string GetProjectFile(string folder, string fileName)
		{
			return projectManager.ExtractFile(folder, fileName);
		}
		public void AddProjectFile(string folder, string fileName, string fileFullPath,
			string subFileName, string subFilePath)
		{
			projectManager.AddFile(folder, fileName, fileFullPath, subFileName, subFilePath);
		}

		public void AddProjectFile(string folder, string fileName, string fileFullPath)
		{
			projectManager.AddFile(folder, fileName, fileFullPath);
		}

		public NProjectDefinition Project
		{
			get { return project; }
		}

		#endregion

		/// <summary>
		/// Saves to the current project file, like SaveProject.
		/// </summary>
		private void btnSaveProj_Click(object sender, EventArgs e)
		{
			projectManager.SaveProject();
		}

		private void bar2_ItemClick(object sender, EventArgs e)
		{

		}

		private void btnConnect_Click(object sender, EventArgs e)
		{
			Connect();
		}

		public bool IsDemoVersion
		{
			get { return LicenseManager.IsLicensed; }
		}

		public bool IsEnterpriseLicense
		{
			get { return LicenseManager.IsEnterpriseLicensed; }
		}

		/// <summary>
		/// Ids match ignoring case. Throws when no connection of the open project has the id, and a
		/// project must be open.
		/// </summary>
		public ConnectionData GetConnection(string connId)
		{
			foreach (ConnectionData con in ProjectCurrent.ConnectionContainer.Connections)
			{
				if (con.Id.Equals(connId, StringComparison.OrdinalIgnoreCase))
					return con;
			}
			throw new Exception("Connection not found " + connId);
		}

		/// <summary>
		/// Theme command handler. A style name switches the whole application style: Metro turns
		/// glass off, and leaving Metro turns it back on. A Color parameter only changes the tint
		/// of the current style. Enum.Parse throws for a name that is not an eStyle member.
		/// </summary>
		private void AppCommandTheme_Executed(object sender, EventArgs e)
		{
			ICommandSource source = sender as ICommandSource;
			// Any parameter that is neither a string nor a Color does nothing.
			if (source.CommandParameter is string)
			{
				eStyle style = (eStyle)Enum.Parse(typeof(eStyle), source.CommandParameter.ToString());
				if (style == eStyle.Metro)
				{
					this.EnableGlass = false;
					// Choosing Metro also resets the Metro colour parameters to DarkBlue each
					// time.
					StyleManager.MetroColorGeneratorParameters = MetroColorGeneratorParameters.DarkBlue;
					StyleManager.Style = eStyle.Metro;
				}
				else
				{
					if (StyleManager.Style == eStyle.Metro)
						this.EnableGlass = true;
					StyleManager.ChangeStyle(style, Color.Empty);
				}
			}
			else if (source.CommandParameter is Color)
				StyleManager.ColorTint = (Color)source.CommandParameter;
		}

		/// <summary>
		/// Holds the style saved when buttonStyleCustom opens. m_ColorSelected records whether a
		/// colour was picked while it was open.
		/// </summary>
		private eStyle m_BaseStyle = eStyle.Office2010Silver;
		bool m_ColorSelected;
		/// <summary>
		/// Remembers the current style when the custom colour dropdown opens. If the dropdown
		/// closes without a colour being chosen, that style is restored, which undoes the live
		/// preview tint.
		/// </summary>
		private void buttonStyleCustom_ExpandChange(object sender, EventArgs e)
		{
			if (buttonStyleCustom.Expanded)
			{
				m_ColorSelected = false;
				m_BaseStyle = StyleManager.Style;
			}
			else
			{
				// Check if color was not selected and dropdown was closed then revert back to original style
				if (!m_ColorSelected)
					StyleManager.ChangeStyle(m_BaseStyle, Color.Empty);
			}
		}

		/// <summary>
		/// Applies the hovered colour as a live tint; buttonStyleCustom_ExpandChange undoes it when
		/// the dropdown closes without a choice.
		/// </summary>
		private void buttonStyleCustom_ColorPreview(object sender, ColorPreviewEventArgs e)
		{
			StyleManager.ColorTint = e.Color;
		}

		/// <summary>
		/// Marks the choice so that closing the dropdown keeps it. The colour is also stored as the
		/// command parameter, so AppCommandTheme_Executed applies it as a tint.
		/// </summary>
		private void buttonStyleCustom_SelectedColorChanged(object sender, EventArgs e)
		{
			m_ColorSelected = true;
			buttonStyleCustom.CommandParameter = buttonStyleCustom.SelectedColor;
		}

		private void buttonItem25_Click(object sender, EventArgs e)
		{
			try
			{
				// Failures are shown in the error dialog, as in miSubNews_Click.
				System.Diagnostics.Process.Start("http://bi-suite.example/doc/bi-studio-reference/");
			}
			catch (Exception exp)
			{
				AppManager.ShowErrorDialog(exp);
			}
		}

		private void buttonItem12_Click(object sender, EventArgs e)
		{
			// Opens the same tutorial as miReportTut1_Click.
			AppManager.ReportTutorial();
		}

		protected override void Dispose(bool disposing)
		{
			// components owns imageList, AppCommandTheme, dotNetBarManager and styleManager1,
			// which InitializeComponent creates with it, so disposing it releases them before the
			// base form is disposed.
			if (disposing && (components != null))
				components.Dispose();
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Container that InitializeComponent passes to the non-visual components so that Dispose
		/// can release them together.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private DockContainerItem dockContainerItem3;
		private PanelDockContainer panelDockContainer3;
		private DockContainerItem dockContainerItem4;
		private ImageList imageList;
		private DockContainerItem dockContainerItem5;
		/// <summary>
		/// Shared command of every theme menu item and both colour pickers. The sender's
		/// CommandParameter decides what AppCommandTheme_Executed does.
		/// </summary>
		private Command AppCommandTheme;
		private Bar barStatus;
		/// <summary>
		/// Status bar label for the current database, set by SetStatusInfo, SetDatabaseStatus and
		/// ClearStatusInfo.
		/// </summary>
		private LabelItem lbDatabase;
		/// <summary>
		/// Assigns all dock sites and cancels every bar close request through
		/// dotNetBarManager_BarClosing.
		/// </summary>
		private DotNetBarManager dotNetBarManager;
		private DockSite dockSite4;
		/// <summary>
		/// The bar manager uses it as its LeftDockSite. It holds bar3 with the server explorer, and
		/// its width is restored from and written to settings.ExplorerWidth.
		/// </summary>
		private DockSite dockSiteRight;
		private DockSite dockSite2;
		private DockSite dockSite3;
		private DockSite dockSite5;
		private DockSite dockSite6;
		private DockSite dockSite7;
		private DockSite dockSite8;
		private DockSite dockSite9;
		/// <summary>
		/// Document bar in the fill dock site that holds the editor tabs. workbenchManager adds
		/// tabs to it, and it raises DockTabChange and DockTabClosing.
		/// </summary>
		private Bar workBench;
		private DockContainerItem dockContainerItem2;
		/// <summary>
		/// Holds dockContainerItem1, the server explorer tab that is selected on load and after a
		/// connection.
		/// </summary>
		private Bar bar3;
		private PanelDockContainer panelDockContainer1;
		/// <summary>
		/// The designer gives it panelDockContainer1, and InitApplication replaces that control
		/// with serverControl.
		/// </summary>
		private DockContainerItem dockContainerItem1;
		/// <summary>
		/// Toolbar with the large project, data, report and editor buttons.
		/// </summary>
		private Bar bar2;
		private PanelDockContainer panelDockContainer5;
		private DockContainerItem dockContainerItem6;
		private ButtonItem btnDbObjects;
		/// <summary>
		/// Main menu bar with the File, export, import, search, R, scripting, tools, support, help
		/// and theme menus.
		/// </summary>
		private Bar bar5;
		private ButtonItem miFile;
		private ButtonItem buttonItem2;
		private ButtonItem buttonItem3;
		private ButtonItem buttonItem4;
		private ButtonItem miHelp;
		private ButtonItem buttonItem14;
		private ButtonItem buttonItem15;
		private ButtonItem buttonItem5;
		private ButtonItem buttonItem6;
		private ButtonItem miImportCsv;
		private ButtonItem miBulkImport;
		private ButtonItem buttonItem19;
		private ButtonItem buttonItem24;
		private ButtonItem miActivate;
		private ButtonItem miAbout;
		/// <summary>
		/// Status bar label for the connection name.
		/// </summary>
		private LabelItem lbConnection;
		private ButtonItem miHomepage;
		private ButtonItem miCheckUpdate;
		/// <summary>
		/// Its sub-items are added by InitRecentFiles.
		/// </summary>
		private ButtonItem miRecentProjects;
		private ButtonItem miSaveAsProject;
		private ButtonItem miDataExport;
		private ButtonItem biPacketImport;
		private ButtonItem btnReports;
		private ButtonItem btnSearchEngine;
		private ButtonItem miDataSearch;
		private ButtonItem biSearchEngine;
		private ButtonItem miPackageDataExport;
		/// <summary>
		/// Status bar label that shows the open or last saved project path.
		/// </summary>
		private LabelItem lbProjFile;
		private ButtonItem btnNewProject;
		private ButtonItem btnLinqQuery;
		/// <summary>
		/// EnableButtons changes its text and tooltip depending on whether the provider is Mongo.
		/// </summary>
		private ButtonItem btnSQLEditor;
		private ButtonItem buttonItem17;
		/// <summary>
		/// Menu that holds miRQuery; EnableButtons hides it together with the R commands.
		/// </summary>
		private ButtonItem buttonItem9;
		private ButtonItem miRQuery;
		private ButtonItem btnNewProj;
		private ButtonItem btnOpenProj;
		private ButtonItem btnSaveProj;
		private ButtonItem btnDashboards;
		private ButtonItem btnQueryBuilder;
		private ButtonItem btnCharts;
		private ButtonItem btnQueries;
		private ButtonItem miScripting;
		private ButtonItem miLINQtoDS;
		private ButtonItem miFSharpScript;
		private ButtonItem btnWorkflows;
		private StyleManager styleManager1;
		private ButtonItem btnDataImport;
		/// <summary>
		/// Theme menu. Its style items share AppCommandTheme and the option group "style", so only
		/// one of them is checked at a time.
		/// </summary>
		private ButtonItem buttonItem1;
		private ButtonItem buttonItem8;
		private ButtonItem buttonItem10;
		private ButtonItem buttonItem11;
		private ButtonItem buttonItem13;
		private ButtonItem buttonItem16;
		private ButtonItem buttonItem18;
		private ButtonItem buttonItem20;
		private ButtonItem buttonItem21;
		private ButtonItem buttonItem22;
		private ButtonItem buttonItem23;
		private ColorPickerDropDown colorPickerDropDown1;
		/// <summary>
		/// Custom colour dropdown that uses AppCommandTheme as its command.
		/// </summary>
		private ColorPickerDropDown buttonStyleCustom;
		private ButtonItem miSupport;
		private ButtonItem buttonItem12;
		private ButtonItem buttonItem25;
		private ButtonItem buttonItem26;
		private ButtonItem btnRProject;
		private ButtonItem btnFulltextSearch;
		private ButtonItem btnAdvSearch;
		private ButtonItem miFulltextSearch;

		/// <summary>
		/// Creates every control and component, assigns the dock sites to the bar manager and wires
		/// the handlers, including Load to MainFrameLoading, Shown to MainFrame_Shown and
		/// FormClosing to MainFrameClosing. Text and layout come from the form's resources, and the
		/// form opens maximized.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainFrame));
			this.dockContainerItem3 = new DockContainerItem();
			this.panelDockContainer3 = new PanelDockContainer();
			this.dockContainerItem4 = new DockContainerItem();
			this.imageList = new ImageList(this.components);
			this.dockContainerItem5 = new DockContainerItem();
			this.AppCommandTheme = new Command(this.components);
			this.barStatus = new Bar();
			this.lbProjFile = new LabelItem();
			this.lbConnection = new LabelItem();
			this.lbDatabase = new LabelItem();
			this.dotNetBarManager = new DotNetBarManager(this.components);
			this.dockSite4 = new DockSite();
			this.dockSite9 = new DockSite();
			this.workBench = new Bar();
			this.dockSiteRight = new DockSite();
			this.bar3 = new Bar();
			this.panelDockContainer1 = new PanelDockContainer();
			this.dockContainerItem1 = new DockContainerItem();
			this.dockSite2 = new DockSite();
			this.dockSite8 = new DockSite();
			this.dockSite5 = new DockSite();
			this.dockSite6 = new DockSite();
			this.dockSite7 = new DockSite();
			this.bar5 = new Bar();
			this.miFile = new ButtonItem();
			this.btnNewProject = new ButtonItem();
			this.buttonItem14 = new ButtonItem();
			this.buttonItem15 = new ButtonItem();
			this.miSaveAsProject = new ButtonItem();
			this.miRecentProjects = new ButtonItem();
			this.buttonItem5 = new ButtonItem();
			this.buttonItem6 = new ButtonItem();
			this.buttonItem2 = new ButtonItem();
			this.miPackageDataExport = new ButtonItem();
			this.miDataExport = new ButtonItem();
			this.buttonItem3 = new ButtonItem();
			this.biPacketImport = new ButtonItem();
			this.miBulkImport = new ButtonItem();
			this.miImportCsv = new ButtonItem();
			this.miDataSearch = new ButtonItem();
			this.miFulltextSearch = new ButtonItem();
			this.biSearchEngine = new ButtonItem();
			this.buttonItem9 = new ButtonItem();
			this.miRQuery = new ButtonItem();
			this.miScripting = new ButtonItem();
			this.miLINQtoDS = new ButtonItem();
			this.miFSharpScript = new ButtonItem();
			this.buttonItem4 = new ButtonItem();
			this.btnQueryBuilder = new ButtonItem();
			this.buttonItem19 = new ButtonItem();
			this.miSupport = new ButtonItem();
			this.buttonItem26 = new ButtonItem();
			this.buttonItem12 = new ButtonItem();
			this.buttonItem25 = new ButtonItem();
			this.buttonItem17 = new ButtonItem();
			this.miHelp = new ButtonItem();
			this.buttonItem24 = new ButtonItem();
			this.miActivate = new ButtonItem();
			this.miCheckUpdate = new ButtonItem();
			this.miHomepage = new ButtonItem();
			this.miAbout = new ButtonItem();
			this.buttonItem1 = new ButtonItem();
			this.buttonItem8 = new ButtonItem();
			this.buttonItem10 = new ButtonItem();
			this.buttonItem11 = new ButtonItem();
			this.buttonItem13 = new ButtonItem();
			this.buttonItem16 = new ButtonItem();
			this.buttonItem18 = new ButtonItem();
			this.buttonItem20 = new ButtonItem();
			this.buttonItem21 = new ButtonItem();
			this.buttonItem22 = new ButtonItem();
			this.buttonItem23 = new ButtonItem();
			this.buttonStyleCustom = new ColorPickerDropDown();
			this.colorPickerDropDown1 = new ColorPickerDropDown();
			this.bar2 = new Bar();
			this.btnNewProj = new ButtonItem();
			this.btnOpenProj = new ButtonItem();
			this.btnSaveProj = new ButtonItem();
			this.btnDbObjects = new ButtonItem();
			this.btnDataImport = new ButtonItem();
			this.btnReports = new ButtonItem();
			this.btnCharts = new ButtonItem();
			this.btnWorkflows = new ButtonItem();
			this.btnQueries = new ButtonItem();
			this.btnDashboards = new ButtonItem();
			this.btnSearchEngine = new ButtonItem();
			this.btnFulltextSearch = new ButtonItem();
			this.btnAdvSearch = new ButtonItem();
			this.btnRProject = new ButtonItem();
			this.btnLinqQuery = new ButtonItem();
			this.btnSQLEditor = new ButtonItem();
			this.dockSite3 = new DockSite();
			this.dockContainerItem6 = new DockContainerItem();
			this.dockContainerItem2 = new DockContainerItem();
			this.panelDockContainer5 = new PanelDockContainer();
			this.styleManager1 = new StyleManager(this.components);
			((System.ComponentModel.ISupportInitialize)(this.barStatus)).BeginInit();
			this.dockSite9.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.workBench)).BeginInit();
			this.dockSiteRight.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar3)).BeginInit();
			this.bar3.SuspendLayout();
			this.dockSite7.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.bar5)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).BeginInit();
			this.SuspendLayout();
			// 
			// dockContainerItem3
			// 
			this.dockContainerItem3.Control = this.panelDockContainer3;
			this.dockContainerItem3.Name = "dockContainerItem3";
			resources.ApplyResources(this.dockContainerItem3, "dockContainerItem3");
			// 
			// panelDockContainer3
			// 
			resources.ApplyResources(this.panelDockContainer3, "panelDockContainer3");
			this.panelDockContainer3.Name = "panelDockContainer3";
			this.panelDockContainer3.Style.Alignment = StringAlignment.Center;
			this.panelDockContainer3.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
			this.panelDockContainer3.Style.BackColor2.ColorSchemePart = eColorSchemePart.BarBackground2;
			this.panelDockContainer3.Style.BorderColor.ColorSchemePart = eColorSchemePart.BarDockedBorder;
			this.panelDockContainer3.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this.panelDockContainer3.Style.GradientAngle = 90;
			// 
			// dockContainerItem4
			// 
			this.dockContainerItem4.Name = "dockContainerItem4";
			resources.ApplyResources(this.dockContainerItem4, "dockContainerItem4");
			// 
			// imageList
			// 
			this.imageList.ImageStream = ((ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
			this.imageList.TransparentColor = Color.Transparent;
			this.imageList.Images.SetKeyName(0, "image0");
			// 
			// dockContainerItem5
			// 
			this.dockContainerItem5.Name = "dockContainerItem5";
			resources.ApplyResources(this.dockContainerItem5, "dockContainerItem5");
			// 
			// AppCommandTheme
			// 
			this.AppCommandTheme.Name = "AppCommandTheme";
			this.AppCommandTheme.Executed += new EventHandler(this.AppCommandTheme_Executed);
			// 
			// barStatus
			// 
			resources.ApplyResources(this.barStatus, "barStatus");
			this.barStatus.AccessibleRole = AccessibleRole.ToolBar;
			this.barStatus.BarType = eBarType.StatusBar;
			this.barStatus.DockedBorderStyle = eBorderType.Raised;
			this.barStatus.Images = this.imageList;
			this.barStatus.ImageSize = eBarImageSize.Large;
			this.barStatus.Items.AddRange(new BaseItem[] {
				this.lbProjFile,
				this.lbConnection,
				this.lbDatabase});
			this.barStatus.Name = "barStatus";
			this.barStatus.Stretch = true;
			this.barStatus.Style = eDotNetBarStyle.Office2007;
			this.barStatus.TabStop = false;
			// 
			// lbProjFile
			// 
			this.lbProjFile.Name = "lbProjFile";
			resources.ApplyResources(this.lbProjFile, "lbProjFile");
			// 
			// lbConnection
			// 
			this.lbConnection.Image = Images.connect16;
			this.lbConnection.ItemAlignment = eItemAlignment.Far;
			this.lbConnection.Name = "lbConnection";
			resources.ApplyResources(this.lbConnection, "lbConnection");
			// 
			// lbDatabase
			// 
			this.lbDatabase.Image = Images.db16;
			this.lbDatabase.ItemAlignment = eItemAlignment.Far;
			this.lbDatabase.Name = "lbDatabase";
			resources.ApplyResources(this.lbDatabase, "lbDatabase");
			// 
			// dotNetBarManager
			// 
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.F1);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlC);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlA);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlV);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlX);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlZ);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.CtrlY);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.Del);
			this.dotNetBarManager.AutoDispatchShortcuts.Add(eShortcut.Ins);
			this.dotNetBarManager.BottomDockSite = this.dockSite4;
			this.dotNetBarManager.EnableFullSizeDock = false;
			this.dotNetBarManager.FillDockSite = this.dockSite9;
			this.dotNetBarManager.LeftDockSite = this.dockSiteRight;
			this.dotNetBarManager.LicenseKey = "DOTNETBAR_LICENSE_KEY";
			this.dotNetBarManager.ParentForm = this;
			this.dotNetBarManager.RightDockSite = this.dockSite2;
			this.dotNetBarManager.Style = eDotNetBarStyle.Metro;
			this.dotNetBarManager.ToolbarBottomDockSite = this.dockSite8;
			this.dotNetBarManager.ToolbarLeftDockSite = this.dockSite5;
			this.dotNetBarManager.ToolbarRightDockSite = this.dockSite6;
			this.dotNetBarManager.ToolbarTopDockSite = this.dockSite7;
			this.dotNetBarManager.TopDockSite = this.dockSite3;
			this.dotNetBarManager.BarClosing += new DotNetBarManager.BarClosingEventHandler(this.dotNetBarManager_BarClosing);
			// 
			// dockSite4
			// 
			this.dockSite4.AccessibleRole = AccessibleRole.Window;
			resources.ApplyResources(this.dockSite4, "dockSite4");
			this.dockSite4.DocumentDockContainer = new DocumentDockContainer();
			this.dockSite4.Name = "dockSite4";
			this.dockSite4.TabStop = false;
			// 
			// dockSite9
			// 
			this.dockSite9.AccessibleRole = AccessibleRole.Window;
			this.dockSite9.Controls.Add(this.workBench);
			resources.ApplyResources(this.dockSite9, "dockSite9");
			this.dockSite9.DocumentDockContainer = new DocumentDockContainer(new DocumentBaseContainer[] {
				new DocumentBarContainer(this.workBench, 719, 779)}, eOrientation.Horizontal);
			this.dockSite9.Name = "dockSite9";
			this.dockSite9.TabStop = false;
			// 
			// workBench
			// 
			resources.ApplyResources(this.workBench, "workBench");
			this.workBench.AccessibleRole = AccessibleRole.ToolBar;
			this.workBench.AlwaysDisplayDockTab = true;
			this.workBench.BackgroundImagePosition = eBackgroundImagePosition.Tile;
			this.workBench.BarType = eBarType.DockWindow;
			this.workBench.CanDockBottom = false;
			this.workBench.CanDockDocument = true;
			this.workBench.CanDockLeft = false;
			this.workBench.CanDockRight = false;
			this.workBench.CanDockTop = false;
			this.workBench.CanHide = true;
			this.workBench.CanUndock = false;
			this.workBench.CloseSingleTab = true;
			this.workBench.DockedBorderStyle = eBorderType.Raised;
			this.workBench.DockTabAlignment = eTabStripAlignment.Top;
			this.workBench.DockTabCloseButtonVisible = true;
			this.workBench.LayoutType = eLayoutType.DockContainer;
			this.workBench.Name = "workBench";
			this.workBench.Stretch = true;
			this.workBench.Style = eDotNetBarStyle.Metro;
			this.workBench.TabNavigation = true;
			this.workBench.TabStop = false;
			this.workBench.DockTabChange += new DotNetBarManager.DockTabChangeEventHandler(this.workBench_DockTabChange);
			this.workBench.DockTabClosing += new DockTabClosingEventHandler(this.workBench_DockTabClosing);
			// 
			// dockSiteRight
			// 
			this.dockSiteRight.AccessibleRole = AccessibleRole.Window;
			this.dockSiteRight.Controls.Add(this.bar3);
			resources.ApplyResources(this.dockSiteRight, "dockSiteRight");
			this.dockSiteRight.DocumentDockContainer = new DocumentDockContainer(new DocumentBaseContainer[] {
				new DocumentBarContainer(this.bar3, 312, 779)}, eOrientation.Horizontal);
			this.dockSiteRight.Name = "dockSiteRight";
			this.dockSiteRight.TabStop = false;
			this.dockSiteRight.SizeChanged += new EventHandler(this.dockSiteRight_SizeChanged);
			// 
			// bar3
			// 
			resources.ApplyResources(this.bar3, "bar3");
			this.bar3.AccessibleRole = AccessibleRole.ToolBar;
			this.bar3.AutoSyncBarCaption = true;
			this.bar3.Controls.Add(this.panelDockContainer1);
			this.bar3.GrabHandleStyle = eGrabHandleStyle.Caption;
			this.bar3.Items.AddRange(new BaseItem[] {
				this.dockContainerItem1});
			this.bar3.LayoutType = eLayoutType.DockContainer;
			this.bar3.Name = "bar3";
			this.bar3.Stretch = true;
			this.bar3.Style = eDotNetBarStyle.Metro;
			this.bar3.TabStop = false;
			// 
			// panelDockContainer1
			// 
			this.panelDockContainer1.ColorSchemeStyle = eDotNetBarStyle.Metro;
			resources.ApplyResources(this.panelDockContainer1, "panelDockContainer1");
			this.panelDockContainer1.Name = "panelDockContainer1";
			this.panelDockContainer1.Style.Alignment = StringAlignment.Center;
			this.panelDockContainer1.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
			this.panelDockContainer1.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this.panelDockContainer1.Style.GradientAngle = 90;
			// 
			// dockContainerItem1
			// 
			this.dockContainerItem1.Control = this.panelDockContainer1;
			this.dockContainerItem1.Image = Images.DbHost;
			this.dockContainerItem1.Name = "dockContainerItem1";
			resources.ApplyResources(this.dockContainerItem1, "dockContainerItem1");
			// 
			// dockSite2
			// 
			this.dockSite2.AccessibleRole = AccessibleRole.Window;
			resources.ApplyResources(this.dockSite2, "dockSite2");
			this.dockSite2.DocumentDockContainer = new DocumentDockContainer();
			this.dockSite2.Name = "dockSite2";
			this.dockSite2.TabStop = false;
			// 
			// dockSite8
			// 
			this.dockSite8.AccessibleRole = AccessibleRole.Window;
			resources.ApplyResources(this.dockSite8, "dockSite8");
			this.dockSite8.Name = "dockSite8";
			this.dockSite8.TabStop = false;
			// 
			// dockSite5
			// 
			this.dockSite5.AccessibleRole = AccessibleRole.Window;
			resources.ApplyResources(this.dockSite5, "dockSite5");
			this.dockSite5.Name = "dockSite5";
			this.dockSite5.TabStop = false;
			// 
			// dockSite6
			// 
			this.dockSite6.AccessibleRole = AccessibleRole.Window;
			resources.ApplyResources(this.dockSite6, "dockSite6");
			this.dockSite6.Name = "dockSite6";
			this.dockSite6.TabStop = false;
			// 
			// dockSite7
			// 
			this.dockSite7.AccessibleRole = AccessibleRole.Window;
			this.dockSite7.Controls.Add(this.bar5);
			this.dockSite7.Controls.Add(this.bar2);
			resources.ApplyResources(this.dockSite7, "dockSite7");
			this.dockSite7.Name = "dockSite7";
			this.dockSite7.TabStop = false;
			// 
			// bar5
			// 
			resources.ApplyResources(this.bar5, "bar5");
			this.bar5.AccessibleRole = AccessibleRole.MenuBar;
			this.bar5.DockSide = eDockSide.Top;
			this.bar5.Items.AddRange(new BaseItem[] {
				this.miFile,
				this.buttonItem2,
				this.buttonItem3,
				this.miDataSearch,
				this.buttonItem9,
				this.miScripting,
				this.buttonItem4,
				this.miSupport,
				this.miHelp,
				this.buttonItem1});
			this.bar5.MenuBar = true;
			this.bar5.Name = "bar5";
			this.bar5.Stretch = true;
			this.bar5.Style = eDotNetBarStyle.Metro;
			this.bar5.TabStop = false;
			// 
			// miFile
			// 
			this.miFile.Name = "miFile";
			this.miFile.SubItems.AddRange(new BaseItem[] {
				this.btnNewProject,
				this.buttonItem14,
				this.buttonItem15,
				this.miSaveAsProject,
				this.miRecentProjects,
				this.buttonItem5,
				this.buttonItem6});
			resources.ApplyResources(this.miFile, "miFile");
			// 
			// btnNewProject
			// 
			this.btnNewProject.Image = Images.new_document16;
			this.btnNewProject.Name = "btnNewProject";
			resources.ApplyResources(this.btnNewProject, "btnNewProject");
			this.btnNewProject.Click += new EventHandler(this.btnNewProject_Click);
			// 
			// buttonItem14
			// 
			this.buttonItem14.Image = Images.open_document16;
			this.buttonItem14.Name = "buttonItem14";
			resources.ApplyResources(this.buttonItem14, "buttonItem14");
			this.buttonItem14.Click += new EventHandler(this.btnOpenProject_Click);
			// 
			// buttonItem15
			// 
			this.buttonItem15.BeginGroup = true;
			this.buttonItem15.Image = Images.save16;
			this.buttonItem15.Name = "buttonItem15";
			resources.ApplyResources(this.buttonItem15, "buttonItem15");
			this.buttonItem15.Click += new EventHandler(this.btnSaveProject_Click);
			// 
			// miSaveAsProject
			// 
			this.miSaveAsProject.Image = Images.SaveAs_16;
			this.miSaveAsProject.Name = "miSaveAsProject";
			resources.ApplyResources(this.miSaveAsProject, "miSaveAsProject");
			this.miSaveAsProject.Click += new EventHandler(this.btnSaveAsProject_Click);
			// 
			// miRecentProjects
			// 
			this.miRecentProjects.BeginGroup = true;
			this.miRecentProjects.Name = "miRecentProjects";
			resources.ApplyResources(this.miRecentProjects, "miRecentProjects");
			this.miRecentProjects.Click += new EventHandler(this.miRecentProjects_Click);
			// 
			// buttonItem5
			// 
			this.buttonItem5.BeginGroup = true;
			this.buttonItem5.Image = Images.refresh_16x16;
			this.buttonItem5.Name = "buttonItem5";
			resources.ApplyResources(this.buttonItem5, "buttonItem5");
			this.buttonItem5.Click += new EventHandler(this.btnRestart_Click);
			// 
			// buttonItem6
			// 
			this.buttonItem6.BeginGroup = true;
			this.buttonItem6.Image = Images.exit;
			this.buttonItem6.Name = "buttonItem6";
			resources.ApplyResources(this.buttonItem6, "buttonItem6");
			this.buttonItem6.Click += new EventHandler(this.miExit_Click);
			// 
			// buttonItem2
			// 
			this.buttonItem2.Name = "buttonItem2";
			this.buttonItem2.SubItems.AddRange(new BaseItem[] {
				this.miPackageDataExport,
				this.miDataExport});
			resources.ApplyResources(this.buttonItem2, "buttonItem2");
			// 
			// miPackageDataExport
			// 
			this.miPackageDataExport.Image = Images.PackageExport;
			this.miPackageDataExport.Name = "miPackageDataExport";
			resources.ApplyResources(this.miPackageDataExport, "miPackageDataExport");
			this.miPackageDataExport.Click += new EventHandler(this.biPacketExport_Click);
			// 
			// miDataExport
			// 
			this.miDataExport.BeginGroup = true;
			this.miDataExport.Image = Images.export_data16_h;
			this.miDataExport.Name = "miDataExport";
			resources.ApplyResources(this.miDataExport, "miDataExport");
			this.miDataExport.Click += new EventHandler(this.miDataExport_Click);
			// 
			// buttonItem3
			// 
			this.buttonItem3.Name = "buttonItem3";
			this.buttonItem3.SubItems.AddRange(new BaseItem[] {
				this.biPacketImport,
				this.miBulkImport,
				this.miImportCsv});
			resources.ApplyResources(this.buttonItem3, "buttonItem3");
			// 
			// biPacketImport
			// 
			this.biPacketImport.BeginGroup = true;
			this.biPacketImport.Image = Images.PackageImport;
			this.biPacketImport.Name = "biPacketImport";
			resources.ApplyResources(this.biPacketImport, "biPacketImport");
			this.biPacketImport.Click += new EventHandler(this.biPacketImport_Click);
			// 
			// miBulkImport
			// 
			this.miBulkImport.BeginGroup = true;
			this.miBulkImport.Image = Images.XMLFileHS;
			this.miBulkImport.Name = "miBulkImport";
			resources.ApplyResources(this.miBulkImport, "miBulkImport");
			this.miBulkImport.Click += new EventHandler(this.miBulkImport_Click);
			// 
			// miImportCsv
			// 
			this.miImportCsv.BeginGroup = true;
			this.miImportCsv.Name = "miImportCsv";
			resources.ApplyResources(this.miImportCsv, "miImportCsv");
			this.miImportCsv.Click += new EventHandler(this.miImport_Click);
			// 
			// miDataSearch
			// 
			this.miDataSearch.Name = "miDataSearch";
			this.miDataSearch.SubItems.AddRange(new BaseItem[] {
				this.miFulltextSearch,
				this.biSearchEngine});
			resources.ApplyResources(this.miDataSearch, "miDataSearch");
			// 
			// miFulltextSearch
			// 
			this.miFulltextSearch.Name = "miFulltextSearch";
			resources.ApplyResources(this.miFulltextSearch, "miFulltextSearch");
			this.miFulltextSearch.Click += new EventHandler(this.btnFulltextSearch_Click);
			// 
			// biSearchEngine
			// 
			this.biSearchEngine.Image = Images.FindHS;
			this.biSearchEngine.Name = "biSearchEngine";
			resources.ApplyResources(this.biSearchEngine, "biSearchEngine");
			this.biSearchEngine.Click += new EventHandler(this.btnAdvSearch_Click);
			// 
			// buttonItem9
			// 
			this.buttonItem9.Name = "buttonItem9";
			this.buttonItem9.SubItems.AddRange(new BaseItem[] {
				this.miRQuery});
			resources.ApplyResources(this.buttonItem9, "buttonItem9");
			// 
			// miRQuery
			// 
			this.miRQuery.Image = Images.RLogo;
			this.miRQuery.Name = "miRQuery";
			resources.ApplyResources(this.miRQuery, "miRQuery");
			this.miRQuery.Click += new EventHandler(this.miRQuery_Click);
			// 
			// miScripting
			// 
			this.miScripting.Name = "miScripting";
			this.miScripting.SubItems.AddRange(new BaseItem[] {
				this.miLINQtoDS,
				this.miFSharpScript});
			resources.ApplyResources(this.miScripting, "miScripting");
			// 
			// miLINQtoDS
			// 
			this.miLINQtoDS.Name = "miLINQtoDS";
			resources.ApplyResources(this.miLINQtoDS, "miLINQtoDS");
			this.miLINQtoDS.Click += new EventHandler(this.btnLinqQuery_Click);
			// 
			// miFSharpScript
			// 
			this.miFSharpScript.BeginGroup = true;
			this.miFSharpScript.Name = "miFSharpScript";
			resources.ApplyResources(this.miFSharpScript, "miFSharpScript");
			this.miFSharpScript.Click += new EventHandler(this.miFSharpScript_Click);
			// 
			// buttonItem4
			// 
			this.buttonItem4.Name = "buttonItem4";
			this.buttonItem4.SubItems.AddRange(new BaseItem[] {
				this.btnQueryBuilder,
				this.buttonItem19});
			resources.ApplyResources(this.buttonItem4, "buttonItem4");
			// 
			// btnQueryBuilder
			// 
			this.btnQueryBuilder.Name = "btnQueryBuilder";
			resources.ApplyResources(this.btnQueryBuilder, "btnQueryBuilder");
			this.btnQueryBuilder.Click += new EventHandler(this.btnSqlQueryBuilder_Click);
			// 
			// buttonItem19
			// 
			this.buttonItem19.BeginGroup = true;
			this.buttonItem19.Name = "buttonItem19";
			resources.ApplyResources(this.buttonItem19, "buttonItem19");
			this.buttonItem19.Click += new EventHandler(this.miOptions_Click);
			// 
			// miSupport
			// 
			this.miSupport.Name = "miSupport";
			this.miSupport.SubItems.AddRange(new BaseItem[] {
				this.buttonItem26,
				this.buttonItem12,
				this.buttonItem25,
				this.buttonItem17});
			resources.ApplyResources(this.miSupport, "miSupport");
			// 
			// buttonItem26
			// 
			this.buttonItem26.Name = "buttonItem26";
			resources.ApplyResources(this.buttonItem26, "buttonItem26");
			this.buttonItem26.Click += new EventHandler(this.biHelp_Click);
			// 
			// buttonItem12
			// 
			this.buttonItem12.BeginGroup = true;
			this.buttonItem12.Name = "buttonItem12";
			resources.ApplyResources(this.buttonItem12, "buttonItem12");
			this.buttonItem12.Click += new EventHandler(this.buttonItem12_Click);
			// 
			// buttonItem25
			// 
			this.buttonItem25.BeginGroup = true;
			this.buttonItem25.Name = "buttonItem25";
			resources.ApplyResources(this.buttonItem25, "buttonItem25");
			this.buttonItem25.Click += new EventHandler(this.buttonItem25_Click);
			// 
			// buttonItem17
			// 
			this.buttonItem17.BeginGroup = true;
			this.buttonItem17.Name = "buttonItem17";
			resources.ApplyResources(this.buttonItem17, "buttonItem17");
			this.buttonItem17.Click += new EventHandler(this.biSuggestion_Click);
			// 
			// miHelp
			// 
			this.miHelp.Name = "miHelp";
			this.miHelp.SubItems.AddRange(new BaseItem[] {
				this.buttonItem24,
				this.miActivate,
				this.miCheckUpdate,
				this.miHomepage,
				this.miAbout});
			resources.ApplyResources(this.miHelp, "miHelp");
			// 
			// buttonItem24
			// 
			this.buttonItem24.Image = Images.Help;
			this.buttonItem24.Name = "buttonItem24";
			resources.ApplyResources(this.buttonItem24, "buttonItem24");
			this.buttonItem24.Click += new EventHandler(this.biHelp_Click);
			// 
			// miActivate
			// 
			this.miActivate.BeginGroup = true;
			this.miActivate.Image = Images.key_yellow;
			this.miActivate.Name = "miActivate";
			resources.ApplyResources(this.miActivate, "miActivate");
			this.miActivate.Click += new EventHandler(this.biActivation_Click);
			// 
			// miCheckUpdate
			// 
			this.miCheckUpdate.BeginGroup = true;
			this.miCheckUpdate.Image = Images.agt_reload;
			this.miCheckUpdate.Name = "miCheckUpdate";
			resources.ApplyResources(this.miCheckUpdate, "miCheckUpdate");
			this.miCheckUpdate.Click += new EventHandler(this.biCheck_Click);
			// 
			// miHomepage
			// 
			this.miHomepage.BeginGroup = true;
			this.miHomepage.Name = "miHomepage";
			resources.ApplyResources(this.miHomepage, "miHomepage");
			this.miHomepage.Click += new EventHandler(this.btnHomePage_Click);
			// 
			// miAbout
			// 
			this.miAbout.Image = Images.info;
			this.miAbout.Name = "miAbout";
			resources.ApplyResources(this.miAbout, "miAbout");
			this.miAbout.Click += new EventHandler(this.miAbout_Click);
			// 
			// buttonItem1
			// 
			this.buttonItem1.AutoExpandOnClick = true;
			this.buttonItem1.ItemAlignment = eItemAlignment.Far;
			this.buttonItem1.Name = "buttonItem1";
			this.buttonItem1.SubItems.AddRange(new BaseItem[] {
				this.buttonItem8,
				this.buttonItem10,
				this.buttonItem11,
				this.buttonItem13,
				this.buttonItem16,
				this.buttonItem18,
				this.buttonItem20,
				this.buttonItem21,
				this.buttonItem22,
				this.buttonItem23,
				this.buttonStyleCustom,
				this.colorPickerDropDown1});
			resources.ApplyResources(this.buttonItem1, "buttonItem1");
			// 
			// buttonItem8
			// 
			this.buttonItem8.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem8, "buttonItem8");
			this.buttonItem8.Name = "buttonItem8";
			this.buttonItem8.OptionGroup = "style";
			// 
			// buttonItem10
			// 
			this.buttonItem10.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem10, "buttonItem10");
			this.buttonItem10.Name = "buttonItem10";
			this.buttonItem10.OptionGroup = "style";
			// 
			// buttonItem11
			// 
			this.buttonItem11.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem11, "buttonItem11");
			this.buttonItem11.Name = "buttonItem11";
			this.buttonItem11.OptionGroup = "style";
			// 
			// buttonItem13
			// 
			this.buttonItem13.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem13, "buttonItem13");
			this.buttonItem13.Name = "buttonItem13";
			this.buttonItem13.OptionGroup = "style";
			// 
			// buttonItem16
			// 
			this.buttonItem16.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem16, "buttonItem16");
			this.buttonItem16.Name = "buttonItem16";
			this.buttonItem16.OptionGroup = "style";
			// 
			// buttonItem18
			// 
			this.buttonItem18.Checked = true;
			this.buttonItem18.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem18, "buttonItem18");
			this.buttonItem18.Name = "buttonItem18";
			this.buttonItem18.OptionGroup = "style";
			// 
			// buttonItem20
			// 
			this.buttonItem20.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem20, "buttonItem20");
			this.buttonItem20.Name = "buttonItem20";
			this.buttonItem20.OptionGroup = "style";
			// 
			// buttonItem21
			// 
			this.buttonItem21.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem21, "buttonItem21");
			this.buttonItem21.Name = "buttonItem21";
			this.buttonItem21.OptionGroup = "style";
			// 
			// buttonItem22
			// 
			this.buttonItem22.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem22, "buttonItem22");
			this.buttonItem22.Name = "buttonItem22";
			this.buttonItem22.OptionGroup = "style";
			// 
			// buttonItem23
			// 
			this.buttonItem23.Command = this.AppCommandTheme;
			resources.ApplyResources(this.buttonItem23, "buttonItem23");
			this.buttonItem23.Name = "buttonItem23";
			this.buttonItem23.OptionGroup = "style";
			// 
			// buttonStyleCustom
			// 
			this.buttonStyleCustom.BeginGroup = true;
			this.buttonStyleCustom.Command = this.AppCommandTheme;
			this.buttonStyleCustom.Name = "buttonStyleCustom";
			// 
			// colorPickerDropDown1
			// 
			this.colorPickerDropDown1.BeginGroup = true;
			this.colorPickerDropDown1.Command = this.AppCommandTheme;
			this.colorPickerDropDown1.Name = "colorPickerDropDown1";
			resources.ApplyResources(this.colorPickerDropDown1, "colorPickerDropDown1");
			// 
			// bar2
			// 
			resources.ApplyResources(this.bar2, "bar2");
			this.bar2.AccessibleRole = AccessibleRole.ToolBar;
			this.bar2.CanUndock = false;
			this.bar2.DockLine = 1;
			this.bar2.DockSide = eDockSide.Top;
			this.bar2.Items.AddRange(new BaseItem[] {
				this.btnNewProj,
				this.btnOpenProj,
				this.btnSaveProj,
				this.btnDbObjects,
				this.btnDataImport,
				this.btnReports,
				this.btnCharts,
				this.btnWorkflows,
				this.btnQueries,
				this.btnDashboards,
				this.btnSearchEngine,
				this.btnRProject,
				this.btnLinqQuery,
				this.btnSQLEditor});
			this.bar2.Name = "bar2";
			this.bar2.Style = eDotNetBarStyle.Metro;
			this.bar2.TabStop = false;
			this.bar2.ItemClick += new EventHandler(this.bar2_ItemClick);
			// 
			// btnNewProj
			// 
			this.btnNewProj.BeginGroup = true;
			this.btnNewProj.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnNewProj.Image = Images.NewDocument_32x32;
			this.btnNewProj.Name = "btnNewProj";
			resources.ApplyResources(this.btnNewProj, "btnNewProj");
			this.btnNewProj.Click += new EventHandler(this.btnNewProject_Click);
			// 
			// btnOpenProj
			// 
			this.btnOpenProj.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnOpenProj.Image = Images.NewDocuments_32x32;
			this.btnOpenProj.Name = "btnOpenProj";
			resources.ApplyResources(this.btnOpenProj, "btnOpenProj");
			this.btnOpenProj.Click += new EventHandler(this.btnOpenProject_Click);
			// 
			// btnSaveProj
			// 
			this.btnSaveProj.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnSaveProj.Image = Images.save_32;
			this.btnSaveProj.Name = "btnSaveProj";
			resources.ApplyResources(this.btnSaveProj, "btnSaveProj");
			this.btnSaveProj.Click += new EventHandler(this.btnSaveProj_Click);
			// 
			// btnDbObjects
			// 
			this.btnDbObjects.BeginGroup = true;
			this.btnDbObjects.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnDbObjects.Image = Images.DbTables_32;
			this.btnDbObjects.Name = "btnDbObjects";
			resources.ApplyResources(this.btnDbObjects, "btnDbObjects");
			this.btnDbObjects.Click += new EventHandler(this.miTableManager_Click);
			// 
			// btnDataImport
			// 
			this.btnDataImport.BeginGroup = true;
			this.btnDataImport.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnDataImport.Image = Images.ImportData_32;
			this.btnDataImport.Name = "btnDataImport";
			resources.ApplyResources(this.btnDataImport, "btnDataImport");
			this.btnDataImport.Click += new EventHandler(this.btnDataImport_Click);
			// 
			// btnReports
			// 
			this.btnReports.BeginGroup = true;
			this.btnReports.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnReports.Image = Images.Reports_32;
			this.btnReports.Name = "btnReports";
			resources.ApplyResources(this.btnReports, "btnReports");
			this.btnReports.Click += new EventHandler(this.btnReports_Click);
			// 
			// btnCharts
			// 
			this.btnCharts.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnCharts.Image = Images.Chart_32;
			this.btnCharts.Name = "btnCharts";
			resources.ApplyResources(this.btnCharts, "btnCharts");
			this.btnCharts.Click += new EventHandler(this.btnCharts_Click);
			// 
			// btnWorkflows
			// 
			this.btnWorkflows.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnWorkflows.Image = Images.Workflow_32x32;
			this.btnWorkflows.Name = "btnWorkflows";
			resources.ApplyResources(this.btnWorkflows, "btnWorkflows");
			this.btnWorkflows.Click += new EventHandler(this.btnWorkflow_Click);
			// 
			// btnQueries
			// 
			this.btnQueries.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnQueries.Image = Images.Queries_32;
			this.btnQueries.Name = "btnQueries";
			resources.ApplyResources(this.btnQueries, "btnQueries");
			this.btnQueries.Click += new EventHandler(this.btnQuery_Click);
			// 
			// btnDashboards
			// 
			this.btnDashboards.BeginGroup = true;
			this.btnDashboards.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnDashboards.Image = Images.Dashboard_32;
			this.btnDashboards.Name = "btnDashboards";
			resources.ApplyResources(this.btnDashboards, "btnDashboards");
			this.btnDashboards.Click += new EventHandler(this.btnDashboards_Click);
			// 
			// btnSearchEngine
			// 
			this.btnSearchEngine.AutoExpandOnClick = true;
			this.btnSearchEngine.BeginGroup = true;
			this.btnSearchEngine.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnSearchEngine.Image = Images.Search_32;
			this.btnSearchEngine.Name = "btnSearchEngine";
			this.btnSearchEngine.SubItems.AddRange(new BaseItem[] {
				this.btnFulltextSearch,
				this.btnAdvSearch});
			resources.ApplyResources(this.btnSearchEngine, "btnSearchEngine");
			this.btnSearchEngine.Click += new EventHandler(this.btnSearchEngine_Click);
			// 
			// btnFulltextSearch
			// 
			this.btnFulltextSearch.Name = "btnFulltextSearch";
			resources.ApplyResources(this.btnFulltextSearch, "btnFulltextSearch");
			this.btnFulltextSearch.Click += new EventHandler(this.btnFulltextSearch_Click);
			// 
			// btnAdvSearch
			// 
			this.btnAdvSearch.Name = "btnAdvSearch";
			resources.ApplyResources(this.btnAdvSearch, "btnAdvSearch");
			this.btnAdvSearch.Click += new EventHandler(this.btnAdvSearch_Click);
			// 
			// btnRProject
			// 
			this.btnRProject.BeginGroup = true;
			this.btnRProject.Image = Images.RProject_32;
			this.btnRProject.Name = "btnRProject";
			resources.ApplyResources(this.btnRProject, "btnRProject");
			this.btnRProject.Click += new EventHandler(this.miRQuery_Click);
			// 
			// btnLinqQuery
			// 
			this.btnLinqQuery.BeginGroup = true;
			this.btnLinqQuery.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnLinqQuery.Image = Images.LinqToDataset_32;
			this.btnLinqQuery.Name = "btnLinqQuery";
			resources.ApplyResources(this.btnLinqQuery, "btnLinqQuery");
			this.btnLinqQuery.Click += new EventHandler(this.btnLinqQuery_Click);
			// 
			// btnSQLEditor
			// 
			this.btnSQLEditor.ButtonStyle = eButtonStyle.ImageAndText;
			this.btnSQLEditor.Image = Images.sql_script_new_32;
			this.btnSQLEditor.Name = "btnSQLEditor";
			resources.ApplyResources(this.btnSQLEditor, "btnSQLEditor");
			this.btnSQLEditor.Click += new EventHandler(this.btnSQLQuery_Click);
			// 
			// dockSite3
			// 
			this.dockSite3.AccessibleRole = AccessibleRole.Window;
			resources.ApplyResources(this.dockSite3, "dockSite3");
			this.dockSite3.DocumentDockContainer = new DocumentDockContainer();
			this.dockSite3.Name = "dockSite3";
			this.dockSite3.TabStop = false;
			// 
			// dockContainerItem6
			// 
			this.dockContainerItem6.Icon = ((Icon)(resources.GetObject("dockContainerItem6.Icon")));
			this.dockContainerItem6.Name = "dockContainerItem6";
			resources.ApplyResources(this.dockContainerItem6, "dockContainerItem6");
			// 
			// dockContainerItem2
			// 
			this.dockContainerItem2.Name = "dockContainerItem2";
			resources.ApplyResources(this.dockContainerItem2, "dockContainerItem2");
			// 
			// panelDockContainer5
			// 
			this.panelDockContainer5.ColorSchemeStyle = eDotNetBarStyle.Office2007;
			resources.ApplyResources(this.panelDockContainer5, "panelDockContainer5");
			this.panelDockContainer5.Name = "panelDockContainer5";
			this.panelDockContainer5.Style.Alignment = StringAlignment.Center;
			this.panelDockContainer5.Style.BackColor1.ColorSchemePart = eColorSchemePart.BarBackground;
			this.panelDockContainer5.Style.ForeColor.ColorSchemePart = eColorSchemePart.ItemText;
			this.panelDockContainer5.Style.GradientAngle = 90;
			// 
			// styleManager1
			// 
			this.styleManager1.ManagerColorTint = Color.Gainsboro;
			this.styleManager1.ManagerStyle = eStyle.Windows7Blue;
			this.styleManager1.MetroColorParameters = new MetroColorGeneratorParameters(Color.White, Color.FromArgb(255, 163, 26));
			// 
			// MainFrame
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = SystemColors.GradientActiveCaption;
			this.Controls.Add(this.dockSite9);
			this.Controls.Add(this.dockSite2);
			this.Controls.Add(this.dockSiteRight);
			this.Controls.Add(this.barStatus);
			this.Controls.Add(this.dockSite3);
			this.Controls.Add(this.dockSite4);
			this.Controls.Add(this.dockSite5);
			this.Controls.Add(this.dockSite6);
			this.Controls.Add(this.dockSite7);
			this.Controls.Add(this.dockSite8);
			this.Name = "MainFrame";
			this.WindowState = FormWindowState.Maximized;
			this.FormClosing += new FormClosingEventHandler(this.MainFrameClosing);
			this.Load += new EventHandler(this.MainFrameLoading);
			this.Shown += new EventHandler(this.MainFrame_Shown);
			((System.ComponentModel.ISupportInitialize)(this.barStatus)).EndInit();
			this.dockSite9.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.workBench)).EndInit();
			this.dockSiteRight.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bar3)).EndInit();
			this.bar3.ResumeLayout(false);
			this.dockSite7.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.bar5)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bar2)).EndInit();
			this.ResumeLayout(false);
		}

		#endregion
	}
}
