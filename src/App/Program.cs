/*
 * Starts the Windows Forms application: it checks the license through the type's license provider,
 * routes UI-thread and domain-wide unhandled exceptions to one handler, shows a splash screen,
 * then loads license details and settings, picks a project file, runs the main frame and saves
 * settings once it closes. Static fields hold state shared across the application (database
 * provider, current connection, settings, list view mode), which other code reaches through the
 * public members. Exceptions reach HandleException, which shows a dialog that may post a report or
 * end the application.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;

using Cymevio.Framework.Data;
using Cymevio.Common.Framework;
using Cymevio.Analytics.Framework;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Main.Logic;
using Cymevio.Database.Main.Data.Settings;
using Cymevio.DatabaseMaster.Main.Dialogs;

namespace App
{
    /// <summary>
    /// This attribute tells System.ComponentModel.LicenseManager.Validate in Main which provider to
    /// ask; Validate throws a LicenseException when no valid license is granted, so startup stops
    /// there.
    /// </summary>
    [LicenseProvider(typeof(Licensing.CipherLicenseProvider))]
    internal static class Program
    {
        // external reference
        private static Cymevio.Database.Main.MainFrame mainFrame;
        /// <summary>
        /// Created by ShowSplashScreen; SetLicenseInfo and CloseSplashScreen dereference it, so
        /// ShowSplashScreen must run before either of them.
        /// </summary>
        private static SplashScreen ss;

        private static Cymevio.Database.Provider.DatabaseProvider provider;
        private static ConnectionData condata;
        public static AppSettings appSettings;
        public static View listView = View.Details;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            LicenseManager.Validate(typeof(Program));
            // An empty name means no project file was given.
            string fileName = "";

            // Only the first argument is used; any further arguments are ignored.
            if (args.Length > 0)
                fileName = args[0];

            Application.EnableVisualStyles();
            // This call must happen before the first window is created.
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new System.Threading.ThreadExceptionEventHandler(AppThreadException);
            // CatchException sends UI-thread exceptions to AppThreadException instead of the
            // default dialog; it must also be set before any window exists.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // This covers exceptions on other threads; the handler can report them but cannot stop
            // the process from ending.
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // The splash screen must exist before ReadLicenseInformation, because that method ends
            // by writing license text into it.
            ShowSplashScreen();

            // Read license
            Cymevio.Database.Main.LicenseManager.ReadLicenseInformation();

            ConfigManager config = new ConfigManager();
            config.ReadSetting();
            appSettings = config.AppSettings;

            // Read recently opened file
            if (fileName.Length == 0 && config.AppSettings.GeneralSettings.OpenLastProject &&
                config.AppSettings.ProjectSettings.RecentFiles.Count > 0)
            {
                // The last list entry is treated as the most recent; with 3 entries, index 2 is
                // opened.
                int _last = config.AppSettings.ProjectSettings.RecentFiles.Count - 1;
                fileName = config.AppSettings.ProjectSettings.RecentFiles[_last].FilePath;
            }

            mainFrame = new Cymevio.Database.Main.MainFrame();
            mainFrame.ProjectFilePath = fileName;
            // Run blocks until the main frame closes; settings are saved only after it returns.
            Application.Run(mainFrame);
            Application.DoEvents();

            config.SaveSetting();
        }

        public static void SetLicenseInfo(string text)
        {
            ss.SetInfo(Localized.Information, Cymevio.Database.Main.LicenseManager.LicenseInfo);
        }

        public static void ShowSplashScreen()
        {
            ss = new SplashScreen();
            ss.SetInfo(Localized.Information, Cymevio.Database.Main.LicenseManager.LicenseInfo);
            ss.Show();
            ss.Refresh();
        }

        public static void CloseSplashScreen()
        {
            ss.Close();
        }

        #region Public Properties

        public static Cymevio.Database.Provider.DatabaseProvider Provider
        {
            get { return provider; }
            set { provider = value; }
        }

        public static ConnectionData CurrentConnection
        {
            get { return condata; }
            set { condata = value; }
        }

        /// <summary>
        /// Returns null until mainFrame is assigned, so callers running during splash, license or
        /// settings loading get null.
        /// </summary>
        public static T GetService<T>() where T : class
        {
            if (mainFrame != null)
                return mainFrame.GetService<T>();

            return null;
        }

        public static Form MainFrame
        {
            get { return mainFrame; }
        }

        #endregion

        #region Exception Event Handler

        /// <summary>
        /// Application Thread Exception event handler
        /// </summary>
        /// <param name="source"></param>
        /// <param name="e"></param>
        private static void AppThreadException(object source, System.Threading.ThreadExceptionEventArgs e)
        {
            HandleException(e.Exception);
        }

        /// <summary>
        /// Application Unhandled Exception event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            // ExceptionObject need not be an Exception, so anything else is replaced by a generic
            // exception with a localized message.
            if (e.ExceptionObject != null && e.ExceptionObject is Exception)
            {
                HandleException((Exception)e.ExceptionObject);
                return;
            }

            HandleException(new Exception(Localized.UnknownError));
        }

        /// <summary> 
        /// Main Exception Handler
        /// </summary>
        /// <param name="exp"></param>
        private static void HandleException(Exception exp)
        {
            // Stays empty without a provider; the try block keeps a failure in reading provider
            // details from stopping the dialog.
            string _dbInfo = "";
            try
            {
                if (Provider != null)
                    _dbInfo = Provider.ProviderType.ToString() + "," + Provider.ServerInfo;
            }
            catch { ; }

            // Stays empty when the exception happens before the main frame is created.
            string _prodName = "";
            if (mainFrame != null)
                _prodName = mainFrame.ProductName + ", " + mainFrame.ProductVersion;

            UnhandledExceptionDialog ued = new UnhandledExceptionDialog(Localized.ApplicationExceptionHandler, exp, _prodName, _dbInfo);
            ued.OnSendExceptionClick += new UnhandledExceptionDialog.SendExceptionClickHandler(ued_OnSendExceptionClick);

            // Only a Yes result ends the application; any other result returns and the application
            // keeps running.
            if (ued.ShowDialog() == DialogResult.Yes)
                Application.Exit();
        }

        private static void ued_OnSendExceptionClick(object sender, UnhandledExceptionDialog.SendExceptionClickEventArgs args)
        {
            try
            {
                // Environment.StackTrace is the stack of this handler at the time of sending, not
                // of the original exception; the exception text comes from the dialog's event
                // arguments.
                string sLicInfo = "License Info:" + Environment.MachineName + "\n" + Cymevio.Database.Main.LicenseManager.LicenseInfo +
                    "\nUser Name: " + Environment.UserName + "\nStackTrace:" + Environment.StackTrace + "\n raw message: " + args.ExceptionMsg;

                Cymevio.Common.Web.HttpPostSubmitter ws = new Cymevio.Common.Web.HttpPostSubmitter();
                ws.Url = "http://crash-reports.example/dbmaster/submit_exception.jsp";
                ws.PostItems.Add("subject", args.ExceptionTitle);
                ws.PostItems.Add("exception", sLicInfo);
                ws.Type = Cymevio.Common.Web.HttpPostSubmitter.PostTypeEnum.Post;
                ws.Post();
            }
            catch (Exception e) { e.ToString(); }

            if (args.RestartApp)
                Application.Exit();
        }

        #endregion

        /// <summary>
        /// Matching is case-sensitive and unknown strings leave listView as it was, so "details"
        /// changes nothing.
        /// </summary>
        public static void SetView(string view)
        {
            switch (view)
            {
                case "Details":
                    listView = View.Details;
                    break;
                case "LargeIcon":
                    listView = View.LargeIcon;
                    break;
                case "List":
                    listView = View.List;
                    break;
            }
        }
    }
}
