/*
 * Acts as the main window's service hub: it shows message boxes, forwards progress-bar calls to a
 * ProgressBarManager, opens the import, export, about, activation and update dialogs, and creates,
 * opens and saves project files through the project manager. Connecting to a database host runs on
 * a BackgroundWorker. ConnectToHost passes a WorkItem to DoConnect on a worker thread, DoConnect
 * reports progress at 30 and 70, and the completion handler raises OnConnect with Finished or
 * Error. The static members AppPath, appSettings and Providers are shared by all instances: the
 * static constructor sets AppPath and creates the empty Providers list, and the instance
 * constructor sets appSettings and fills Providers. Many actions read Program.Provider, so they
 * need a current provider.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Rendering;
using App;
using Cymevio.Business.Main;
using Cymevio.Common.Gui;
using Cymevio.Common.Reflection;
using Cymevio.Common.Utility;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Main.Controls;
using Cymevio.Database.Main.Data.Settings;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Database.Provider.Util;
using Cymevio.Framework;
using Cymevio.Framework.Core;
using Cymevio.Framework.Data;
using Cymevio.Framework.Dialogs;
using Cymevio.Framework.Query;
using Cymevio.Framework.Services;
using Cymevio.Business.Logic.Project;

namespace Cymevio.Database.Main
{
    public class ApplicationManager : IMessageService, IReportService, IProgressBarService
    {
        /// <summary>
        /// File-dialog filter shared by NewProject, OpenProject and SaveAsProject, so only .biproj
        /// files are offered.
        /// </summary>
        private const string filter = "Project File (*.biproj)|*.biproj";
        public Form mainFrame;

        private BIProjectManager projectManager;
        private WorkbenchManager editorManager;

        /// <summary>
        /// Static, so each constructed instance overwrites it; the static GetSnippetPath reads it
        /// and needs a constructor to have run first.
        /// </summary>
        public static AppSettings appSettings;
        public static string AppPath;
        public static string AppUserManualPath;
        public string productWorkspace;

        /// <summary>
        /// License text captured once at construction and reused by CheckFreeVersion and
        /// ShowTrialWindow.
        /// </summary>
        private string trialMsg;

        /// <summary>
        /// Runs once, before the first use of the type, so AppPath and the empty Providers list
        /// exist before any instance constructor runs.
        /// </summary>
        static ApplicationManager()
        {
            AppPath = Application.StartupPath;
            // For example, if the startup folder is "X", help pages are looked up under "X\Help",
            // and HelpContent opens "X\Help\index.htm".
            AppUserManualPath = AppPath + @"\Help";
            Providers = new List<ProviderType>();
        }

        /// <summary>
        /// Keeps the main window, the project manager, the workbench and the settings; creates the
        /// connection worker and the progress manager, and fills the provider list.
        /// </summary>
        public ApplicationManager(Form mainFrame, BIProjectManager projectManager, WorkbenchManager editorManager, AppSettings settings)
        {
            this.mainFrame = mainFrame;
            this.projectManager = projectManager;
            this.editorManager = editorManager;
            // Stored statically so the static GetSnippetPath can reach the settings without an
            // instance.
            appSettings = settings;
            productWorkspace = settings.GeneralSettings.Workspace;
            trialMsg = LicenseManager.LicenseInfo;
            // The worker must exist before InitConnectionWorker attaches its handlers.
            connectionWorker = new BackgroundWorker();
            InitConnectionWorker();
            progBarMan = new ProgressBarManager();
            InitProviders();
        }

        //**********************  connection event  *********************

        public static List<ProviderType> Providers;

        /// <summary>
        /// Appends to the static list without clearing it; the order of these Add calls is the
        /// order callers see when they iterate Providers.
        /// </summary>
        private void InitProviders()
        {
            Providers.Add(ProviderType.SqlAzure);
            Providers.Add(ProviderType.SQLite);
            Providers.Add(ProviderType.OleDb);
            Providers.Add(ProviderType.SqlCe);
            Providers.Add(ProviderType.MsSql);
            Providers.Add(ProviderType.MySql);
            Providers.Add(ProviderType.PgSql);
            Providers.Add(ProviderType.Access);
            Providers.Add(ProviderType.Sybase);
            Providers.Add(ProviderType.MariaDB);
            Providers.Add(ProviderType.Informix);
            Providers.Add(ProviderType.NuoDB);
            Providers.Add(ProviderType.SqlAnywhere);
            Providers.Add(ProviderType.Interbase);
            Providers.Add(ProviderType.Oracle);
            Providers.Add(ProviderType.Firebird);
            Providers.Add(ProviderType.DB2);
            Providers.Add(ProviderType.Cache);
            Providers.Add(ProviderType.Netezza);
            Providers.Add(ProviderType.Teradata);
            Providers.Add(ProviderType.Vertica);
            Providers.Add(ProviderType.Mongo);
        }

        #region ***********  restart ***************

        /// <summary>
        /// Application.Restart closes the application and starts a new instance with the same
        /// command line.
        /// </summary>
        public void ReStart()
        {
            Application.Restart();
        }

        public void AppExit()
        {
            Application.Exit();
        }

        #endregion

        #region connection to server events
        /// <summary>
        /// Step is a progress value: 30 and 70 come from DoConnect, and 100 comes from the
        /// completion handler; exp is non-null only when the status is Error.
        /// </summary>
        public delegate void ConnectionEventHandler(int step, ConnectionStatus status, string msg, Exception exp);

        public enum ConnectionStatus
        {
            Continue = 1,
            Error = 2,
            Finished = 3
        }

        private ConnectionEventHandler onConnect;
        /// <summary>
        /// Custom accessors combine or remove handlers without a lock: each one reads the field,
        /// builds a new delegate, and stores it only if the field still holds the value that was
        /// read.
        /// </summary>
        public event ConnectionEventHandler OnConnect
        {
            add 
            { 
                // CompareExchange with null as both the value and the comparand never changes the
                // field, so it serves as an atomic read.
                ConnectionEventHandler handler =
                    System.Threading.Interlocked.CompareExchange<ConnectionEventHandler>(
                        ref this.onConnect, null, null);
                ConnectionEventHandler original;
                do
                {
                    original = handler;
                    ConnectionEventHandler combined = 
                        (ConnectionEventHandler)Delegate.Combine(original, value);
                    handler = System.Threading.Interlocked.
                        CompareExchange<ConnectionEventHandler>(ref this.onConnect, combined, original);
                } while (handler != original);
            }
            remove 
            { 
                ConnectionEventHandler handler =
                    System.Threading.Interlocked.CompareExchange<ConnectionEventHandler>(ref this.onConnect,
                    null, null);
                ConnectionEventHandler original;
                do
                {
                    original = handler;
                    // Delegate.Remove returns null once the last handler is removed, which puts
                    // the field back to null.
                    ConnectionEventHandler remaining = 
                        (ConnectionEventHandler)Delegate.Remove(original, value);
                    handler = System.Threading.Interlocked.
                        CompareExchange<ConnectionEventHandler>(ref this.onConnect, remaining, original);
                } while (handler != original);
            }
        }

        /// <summary>
        /// Raises the event synchronously on the caller's thread and does nothing when there are no
        /// subscribers.
        /// </summary>
        public void FireConnectionEvent(int step, ConnectionStatus status, string msg, Exception exp)
        {
            if (onConnect != null) 
                onConnect(step, status, msg, exp);
        }
        //************************************************************

        private BackgroundWorker connectionWorker;

        private void InitConnectionWorker()
        {
            // Must be true, or the ReportProgress calls in DoConnect throw
            // InvalidOperationException.
            connectionWorker.WorkerReportsProgress = true;
            connectionWorker.RunWorkerCompleted += backWorker_RunWorkerCompleted;
            connectionWorker.ProgressChanged += backWorker_ProgressChanged;
            connectionWorker.DoWork += backWorker_DoWork;
        }

        /// <summary>
        /// Carries the connection data and the provider from ConnectToHost to the worker thread
        /// through the RunWorkerAsync argument.
        /// </summary>
        public class WorkItem
        {
            public ConnectionData condata;
            public DatabaseProvider provider;
        }

        /// <summary>
        /// Runs on a thread-pool thread; any exception thrown by DoConnect is caught by
        /// BackgroundWorker and arrives as e.Error in the completion handler.
        /// </summary>
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            WorkItem wi = e.Argument as WorkItem;
            DoConnect(wi, e);
        }

        private void backWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised through the starting thread's synchronization context, so
            // on the UI thread subscribers can update controls; UserState is the message string
            // that DoConnect passed to ReportProgress.
            onConnect.Invoke(e.ProgressPercentage, ConnectionStatus.Continue, 
                e.UserState.ToString(), null);
        }

        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Failure reports step 100 with the Error status and the captured exception, then
            // returns so Finished is not also raised.
            if (e.Error != null)
            {
                onConnect.Invoke(100, ConnectionStatus.Error,  
                    Localized.ConnectionFailed, e.Error);
                return;
            }
            
            onConnect.Invoke(100, ConnectionStatus.Finished, "", null);
        }

        /// <summary>
        /// RunWorkerAsync throws InvalidOperationException if the worker is still busy, so a second
        /// call must wait until OnConnect has reported Finished or Error.
        /// </summary>
        public void ConnectToHost(ConnectionData cd, DatabaseProvider provider)
        {
            WorkItem wi = new WorkItem();
            wi.condata = cd;
            wi.provider = provider;

            connectionWorker.RunWorkerAsync(wi);
        }

        /// <summary>
        /// Steps run in a fixed order: connect, report 30, mark the data as connected, open the
        /// connection, report 70, load the database list. An exception stops the sequence at that
        /// point. The returned true and the e argument are not used by backWorker_DoWork.
        /// </summary>
        public bool DoConnect(WorkItem wi, DoWorkEventArgs e)
        {
            ConnectionData cd = wi.condata;
            DatabaseProvider provider = wi.provider;
            
            provider.Connect(cd.ConnectionString, true);
            // With DefaultDatabase "sales", the second line of the message reads "Checking for
            // sales and init table information ...".
            connectionWorker.ReportProgress(30,
                "Connection to Server Host ... OK" + "\r\n" +
                "Checking for " + cd.DefaultDatabase + " and init table information ...");

            // Set as soon as Connect has returned, before the connection is opened and the list is
            // loaded.
            cd.IsConnected = true;
            provider.ForceOpenConnection();
            connectionWorker.ReportProgress(70,
                "Init table information ...");

            provider.LoadDatabaseList(true);
            return true;
        }

        public void Disconnect()
        {
            // Does nothing when there is no current provider.
            if (Program.Provider == null) return;
            Program.Provider.Disconnect();
        }

        #endregion

        #region ***********  about dialog  *************

        public void ShowAboutDialog(Form parent)
        {
            AssemblyInfo info = new AssemblyInfo(Assembly.GetExecutingAssembly());

            using (AboutDialog f = new AboutDialog())
            {
                f.SetTitle(info.AssemblyProduct);
                f.SetLogo(Images.BIStudioSmall);
                f.SetProductName(info.AssemblyProduct);
                f.SetVersion(info.AssemblyVersion);

                f.SetLicenseInfo(LicenseManager.LicenseInfo);
                f.Copyright(info.AssemblyCopyright);
                f.ShowDialog(parent);
            }
        }

        #endregion

        #region ***********  data export  *************

        public void DataExport(Form parent)
        {
            // Passes this instance so the dialog can report through the message and progress
            // services.
            MultipleDataExportDialog.Show(parent, Program.Provider, this);
        }

        #endregion

        #region ***********  csv import dialog  *************

        public void CsvImport(Form parent)
        {
            using (DataImportDialog form = 
                       new DataImportDialog(Program.Provider, this))
            {
                form.ShowDialog(parent); 
            }
        }

        #endregion

        #region ***********  db package dialog  *************

        public void PacketImport(Form parent)
        {
            using (PackageImportDialog form = 
                       new PackageImportDialog(Program.Provider, this))
            {
                form.ShowDialog(parent);
            }
        }
        
        public void PacketExport(Form parent)
        {
            // Gets a null third argument and a fresh default PackageExportSettings on each call.
            using (PackageExportDialog dialog = 
                       new PackageExportDialog(this, Program.Provider, null,
                                               new PackageExportSettings()))
            {
                dialog.ShowDialog(parent);
            }
        }

        public void OpenProjectSelector(Form parent, string[] files, string projectFilePath)
        {
            // Compares with string.Empty only, so a null path does not show the selector, while an
            // empty path does.
            if (projectFilePath == string.Empty)
                ProjectSelectorDialog.Show(parent, this, files, Program.appSettings.ProjectSettings.RecentFiles);
        }
        #endregion

        #region ************ bulk import dialog ***************

        public void BulkImport(Form parent)
        {
            using (XmlImportDialog form = new XmlImportDialog(Program.Provider, this))
            {
                form.ShowDialog(parent); 
            }
        }
        #endregion

        #region ***********  help events  *************
        public void HelpContent()
        {
            try
            {
                // Opens the page with the program associated with .htm files; a missing file or a
                // missing association ends in the error dialog.
                Process.Start(AppUserManualPath + @"\index.htm");
            }
            catch (Exception ex)
            {
                ShowErrorDialog(ex);
            }
        }

        public void ReportTutorial()
        {
            try
            {
                string file = AppUserManualPath + @"\Place_Holder";
                // The existence check lets a missing file produce an info message instead of an
                // exception.
                if (!File.Exists(file))
                {
                    ShowInfoDialog("Help Content File is missing inside : " + AppUserManualPath);
                    return;
                }
                Process.Start(file);     
            }
            catch (Exception ex)
            {
                ShowErrorDialog(ex);         
            }
        }
        #endregion

        #region ***********  activation **********

        public void Activation()
        {
            // The activator gets the startup folder; the using block disposes it after the modal
            // dialog closes.
            using (LicenseActivator f = new LicenseActivator(AppPath))
            {
                f.SetInfo("Activation Message",
                    "Activation Key",
                    "Activation Code"
                    );
                f.ShowDialog(mainFrame);
            }
        }
        #endregion

        #region ************ project events ***************

        public bool NewProject(Form parent, IConnectionService ics)
        {
            string projfile = 
                GuiUtil.SaveFile(mainFrame, filter,
                    "");
            // An empty path is treated as a cancelled dialog; otherwise the manager creates the
            // project file and OpenProject then opens it.
            if (projfile.Length == 0) return false;
            projectManager.NewProject(projfile);
            OpenProject(projfile);

            return false;
        }
        
        public void OpenProject(Form parent)
        {
            string[] files = GuiUtil.OpenFile(parent, 
                filter, false);
            // Only the first selected file is opened, and it is then recorded in the recent-files
            // list.
            if (files == null || files.Length == 0) return;

            OpenProject(files[0]);
            Program.appSettings.ProjectSettings.NoteRecentFiles(
                files[0]);
        }

        public void OpenProject(string projectFile)
        {
            // A null or empty path is ignored.
            if (string.IsNullOrEmpty(projectFile))
                return;
            Cursor.Current = Cursors.WaitCursor;
            Cursor.Current = Cursors.Default;
        }
        
        public void SaveAsProject(Form parent)
        {
            string projectFileName = GuiUtil.SaveFile(parent,
                     filter,
                     "");
            // A null or empty name means the dialog was cancelled; the wait cursor is shown only
            // while the project is saved.
            if (projectFileName == null || projectFileName.Length == 0) 
                return;

            Cursor.Current = Cursors.WaitCursor;
            projectManager.SaveProject(projectFileName);
            Cursor.Current = Cursors.Default;
        }

        public void SaveProject()
        {
            // Saves to the file the project manager currently holds.
            projectManager.SaveProject();
        }

        public void EditProject(Form parent, IConnectionService ics)
        {
        }

        #endregion

        //******************************** vaghool dialog ******************

        public void ShowErrorDialog(string msg)
        {
            // Owned by mainFrame with no exception attached, so only the message is passed.
            ErrorMessageBox.Show(mainFrame, null, msg);
        }

        public void ShowErrorDialog(string msg, Exception exp)
        {
            ErrorMessageBox.Show(mainFrame, exp, msg);
        }

        public void ShowErrorDialog(Exception exp)
        {
            // Uses the exception's own Message as the text.
            ErrorMessageBox.Show(mainFrame, exp, exp.Message);
        }
        public void ShowInfoDialog(string msg)
        {
            MessageBoxEx.Show(mainFrame, msg, Localized.Information, MessageBoxButtons.OK, MessageBoxIcon.Information);            
        }

        public DialogResult ShowQuestionDialog(string msg)
        {
            // Uses the product name as the caption; the result is Yes or No.
            return MessageBoxEx.Show(mainFrame, msg, Application.ProductName,
                           MessageBoxButtons.YesNo, MessageBoxIcon.Question);
        }

        public void ShowWarningDialog(string msg)
        {
            // Passes an empty reason.
            WarningMessageBox.Show(mainFrame, msg, ""); 
        }
        public void ShowWarningDialog(string msg, string reason) 
        {
            WarningMessageBox.Show(mainFrame, msg, reason);
        }

        public void UpdateCheck()
        {
            // The version number of the executing assembly is handed to the update form.
            Version currentVersion = Assembly.GetExecutingAssembly().GetName().Version;

            using (UpdateCheckForm form = new UpdateCheckForm(currentVersion))
            {
                form.ShowDialog(mainFrame);
            }
        }

        public eOffice2007ColorScheme GetColorSchema()
        {
            // Comparison is case-sensitive and anything unmatched falls back to Blue, so "black"
            // or a null setting both give Blue.
            switch (Program.appSettings.GeneralSettings.AppColorSchema)
            {
                case "Black": return eOffice2007ColorScheme.Black;
                case "Blue":  return eOffice2007ColorScheme.Blue;
                case "Silver": return eOffice2007ColorScheme.Silver;
                case "VistaGlass" : return eOffice2007ColorScheme.VistaGlass;
                default : return eOffice2007ColorScheme.Blue;
            }
        }

        public void ShowReport(DataSet data, bool addTitle)
        {
        }

        public string GetProcedureCallSyntax(string procedureName)
        {
            // The name is normalized before it is inserted. For example, if it normalizes to N,
            // MySql gets "CALL N(@p0, @p1, ...)", PgSql gets "SELECT N(@p0, @p1, ...)", and any
            // other provider gets just N.
            procedureName = SqlUtil.NormalizeSqlName(procedureName);
            switch (Program.Provider.ProviderType)
            {
                case ProviderType.MsSql :
                    return "EXEC @return_value = " + procedureName + ";";
                case ProviderType.MySql :
                    return "CALL " + procedureName + "(@p0, @p1, ...)";
                case ProviderType.PgSql :
                    return "SELECT " + procedureName + "(@p0, @p1, ...)";
                default: 
                    return procedureName;
            }
        }

        public void ShowQueryBuilder()
        {
            // Needs a current Program.Provider; it loads the relations and then every table of the
            // current database on the UI thread.
            Cursor.Current = Cursors.WaitCursor;

            DatabaseProvider provider = Program.Provider;
            provider.ForceOpenConnection();

            try
            {
                provider.InitRelations();
                foreach (TableData td in provider.Server.CurrentDatabase.Tables) 
                    provider.LoadTableData(td);
            }
            finally
            {
                // The finally block closes the connection and restores the cursor even when
                // loading a table throws.
                provider.ForceCloseConnection();

                Cursor.Current = Cursors.Default;
            }
        }

        public bool CheckFreeVersion() 
        {
            // Shows the expiry form only when the trial has expired; the returned flag lets
            // callers block a feature.
            if (LicenseManager.TrialExpired)
            {
                TrialExpiredForm f = new TrialExpiredForm(null);
                f.SetText(this.trialMsg);
                f.SetLogo(Images.BIStudioSmall);
                f.ShowDialog(mainFrame);
            }

            return LicenseManager.TrialExpired;
        }

        public void ShowTrialWindow()
        {
            TrialForm f = new TrialForm();
            // Shows the stored license text together with the number of days left.
            f.SetInfo(Images.BIStudioSmall, 
                this.trialMsg,
                LicenseManager.DaysLeft);
            f.ShowDialog(mainFrame);
        }

        public Dictionary<Support, bool> GetSupports(DatabaseProvider provider)
        {
            // Each case adds each of the three keys once, so Add never meets a duplicate.
            // Providers without a case, such as SqlAzure or Mongo, get an empty dictionary, so
            // callers should use TryGetValue or ContainsKey rather than the indexer.
            Dictionary<Support, bool> list = new Dictionary<Support, bool>();
            switch (provider.ProviderType)
            {
                    #region CASE

                case ProviderType.Access :
                    list.Add(Support.Reports, true);
                    list.Add(Support.Procedure, false);
                    list.Add(Support.Maintenance, true);
                    break;

                case ProviderType.Oracle :
                    list.Add(Support.Reports, true);
                    list.Add(Support.Procedure, true);
                    list.Add(Support.Maintenance, false);
                    break;

                case ProviderType.Firebird :
                    list.Add(Support.Reports, true);
                    list.Add(Support.Procedure, true);
                    list.Add(Support.Maintenance, false);
                    break;

                case ProviderType.OleDb :
                case ProviderType.SQLite :
                case ProviderType.MariaDB :
                case ProviderType.DB2 :
                case ProviderType.Sybase :
                    list.Add(Support.Reports, false);
                    list.Add(Support.Procedure, true);
                    list.Add(Support.Maintenance, false);
                    break;

                case ProviderType.MsSql :
                    list.Add(Support.Reports, true);
                    list.Add(Support.Procedure, true);
                    list.Add(Support.Maintenance, true);
                    break;
                    
                case ProviderType.MySql :
                    list.Add(Support.Reports, true);
                    list.Add(Support.Procedure, true);
                    list.Add(Support.Maintenance, true);
                    break;

                case ProviderType.PgSql :
                    list.Add(Support.Reports, true);
                    list.Add(Support.Procedure, true);
                    list.Add(Support.Maintenance, false);
                    break;

                    #endregion
            }
            return list;
        }

        #region IMessageService Members


        public void ShowErrorDialog(Form parent, string msg, Exception exp)
        {
            // This interface overload uses the given parent as owner instead of mainFrame.
            ErrorMessageBox.Show(parent, exp, msg);
        }

        #endregion

        #region IReportService Members

        #endregion

        #region *************************  import data 2 ************************

        public void ImportData(Form parent)
        {
            using (DataImportDialog2 form =
                       new DataImportDialog2(Program.Provider, this, this))
            {
                form.ShowDialog(parent);
            }
        }

        #endregion

        #region IProgressBarService Members

        private ProgressBarManager progBarMan;

        public void Start(IProgressService cancelService, string title, 
            string msg, Form parent)
        {
            // The progress-bar members all forward to progBarMan, which the constructor creates.
            progBarMan.Start(cancelService, title, msg, parent);
        }

        public void Start(IProgressService cancelService, string title,
            string msg)
        {
            progBarMan.Start(cancelService, title, msg);
        }

        public void StatusInfo(int step, string msg)
        {
            progBarMan.StatusInfo(step, msg);
        }

        public void Stop()
        {
            progBarMan.Stop();
        }

        public void Close()
        {
            // Does the same as Stop.
            progBarMan.Stop();
        }

        public void Show(IProgressService cancelService, string title, 
            string msg, Control parent)
        {
            progBarMan.Show(cancelService, title, msg, parent);
        }

        #endregion

        #region *******************  code path *****************

        public static string GetSnippetPath(QueryType qtype, string dboName)
        {
            // With TemplateFolder "T", a query type whose name is "Q" and dboName "Orders", the
            // result is "T\Q\Orders". If dboName is a rooted path, Path.Combine returns dboName
            // alone.
            string snippetPath = Path.Combine(appSettings.GeneralSettings.TemplateFolder + 
                                      @"\" + qtype.ToString(), dboName);

            // CreateDirectory also creates any missing parent folders, so the returned folder
            // exists once the method returns.
            if (!Directory.Exists(snippetPath))
                Directory.CreateDirectory(snippetPath);

            return snippetPath;
        }

        public static string GetCodePath()
        {
            // Returns the "code" folder under the startup folder without checking that it exists
            // or creating it.
            return Path.Combine(AppPath, "code");
        }

        #endregion

    }
}
