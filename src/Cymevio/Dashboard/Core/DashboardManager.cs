/*
 * Holds the project manager and project given to InitManager, and builds over them the dashboard's
 * file lists, a cache of connected providers keyed by connection name, and the list of components
 * that RefreshAll redraws. InitManager must come first, because the file calls, GetProvider and
 * the project calls all use the fields it sets. GetService hands out this same object for each
 * interface it implements. The project calls go straight to the project manager, and the explorer
 * and project dialog members do nothing, with each bool one returning false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Database.Provider;
using Cymevio.Framework.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Dashboard.Core
{
    /// <summary>
    /// The services of a dashboard shown in the browser: the project's files and connections and
    /// the dashboard's components. It is also the project service of the components, over the
    /// project manager, so that the file lists and data sets are those of the designer app.
    /// </summary>
    public class DashboardManager : IDashboardService, IFrameworkServiceProvider, IProjectService
    {
        /// <summary>
        /// The project folder of the dashboard files, as the Dashboards panel writes them.
        /// </summary>
        public const string URL_DASHBOARD = "DashManager";

        private BIProjectManager projectManager;
        private NProjectDefinition project;
        /// <summary>
        /// Built in InitManager with null and this manager, and used only by GetFiles and
        /// GetFileFullPath.
        /// </summary>
        private Cymevio.Business.Logic.Dashboard.DashboardManager files;
        /// <summary>
        /// Keyed by the name as asked, with null taken as "". GetProvider("") and GetProvider with
        /// the first connection's own name therefore get separate entries, each with its own
        /// connected provider.
        /// </summary>
        private readonly Dictionary<string, DatabaseProvider> providers = new Dictionary<string, DatabaseProvider>();
        private readonly List<IDComponent> components = new List<IDComponent>();
        private readonly List<IParameterDComponent> parameterComponents = new List<IParameterDComponent>();

        /// <summary>
        /// The project manager has already opened the project with its password, so password is not
        /// needed again.
        /// </summary>
        public void InitManager(BIProjectManager pm, NProjectDefinition project, string password)
        {
            projectManager = pm;
            this.project = project;
            files = new Cymevio.Business.Logic.Dashboard.DashboardManager(null, this);
        }

        /// <summary>
        /// Nothing stops the same component being added twice; RefreshAll would then call its
        /// VisualizeItem twice.
        /// </summary>
        public void AddComponents(IDComponent component)
        {
            components.Add(component);
        }

        public void RegisterComponents(IParameterDComponent component)
        {
            parameterComponents.Add(component);
        }

        #region IDashboardService

        public BIProjectManager ProjectManager
        {
            get { return projectManager; }
        }

        /// <summary>
        /// No component kind of the program gives parameters, so queries have none to take.
        /// </summary>
        public void ParseQueries(object comp)
        {
        }

        public List<string> GetFiles(string featureType)
        {
            return files.GetFiles(featureType);
        }

        public string GetFileFullPath(string archiveFolder, string fileName)
        {
            return files.GetFileFullPath(archiveFolder, fileName);
        }

        /// <summary>
        /// The connected provider of the project connection of that name; an empty name is the
        /// project's first connection.
        /// </summary>
        public DatabaseProvider GetProvider(string connName)
        {
            // Null and "" both take the first connection and share one cache entry.
            connName = connName ?? "";
            DatabaseProvider provider;
            // A cached provider is returned as it is, without connecting again.
            if (providers.TryGetValue(connName, out provider))
                return provider;
            // With "", the first connection in list order matches; otherwise the first whose name
            // is exactly equal, compared case-sensitively.
            ConnectionData connection = project.ConnectionContainer.Connections
                .FirstOrDefault(data => connName == "" || data.ConnectionName == connName);
            if (connection == null)
                throw new InvalidOperationException("The project has no connection " + connName);
            provider = ProviderFactory.CreateProvider(connection.ProviderType);
            provider.Connect(connection.ConnectionString);
            // It is cached only after Connect returns, so a failed Connect leaves nothing cached
            // and the next call tries again.
            providers.Add(connName, provider);
            return provider;
        }

        public Dictionary<string, string> GetParameters()
        {
            return new Dictionary<string, string>();
        }

        public void RefreshAll()
        {
            // Components are refreshed in the order they were added, and only those that are
            // BaseComponentControl; other IDComponent kinds are passed over.
            foreach (BaseComponentControl component in components.OfType<BaseComponentControl>())
                component.VisualizeItem();
        }

        #endregion

        #region IFrameworkServiceProvider

        public T GetService<T>() where T : class
        {
            // The as cast gives this manager for IDashboardService, IFrameworkServiceProvider or
            // IProjectService, and null for any type it does not implement.
            return this as T;
        }

        public DatabaseProvider Provider
        {
            get { return GetProvider(""); }
        }

        #endregion

        #region IProjectService: the project's files; the browser has no explorer or project dialogs

        public NProjectDefinition Project
        {
            get { return project; }
        }

        public ConnectionData GetConnection(string connId)
        {
            // First throws InvalidOperationException when no connection has that id, with the
            // library's message rather than the one GetProvider gives.
            return project.ConnectionContainer.Connections.First(data => data.Id == connId);
        }

        public void GetProjectFile(string folder, string fileName, string filePath)
        {
            projectManager.ExtractFile(folder, fileName, filePath);
        }

        public string GetProjectFile(string folder, string fileName)
        {
            return projectManager.ExtractFile(folder, fileName);
        }

        public void UpdateProjectFile(string folder, string fileName, string filePath)
        {
            projectManager.UpdateFile(folder, fileName, filePath);
        }

        public void UpdateProjectFile(string folder, string fileName, string fileFullPath, string subFileName, string subFilePath)
        {
            projectManager.UpdateFile(folder, fileName, fileFullPath, subFileName, subFilePath);
        }

        public void AddProjectFile(string folder, string fileName, string fileFullPath)
        {
            projectManager.AddFile(folder, fileName, fileFullPath);
        }

        public void AddProjectFile(string folder, string fileName, string fileFullPath, string subFileName, string subFilePath)
        {
            projectManager.AddFile(folder, fileName, fileFullPath, subFileName, subFilePath);
        }

        public void DeleteFile(string folder, string fileName)
        {
            projectManager.DeleteFile(folder, fileName);
        }

        public void DeleteFile(string folder, string fileName, string subFileName)
        {
            projectManager.DeleteFile(folder, fileName, subFileName);
        }

        public void SaveProject()
        {
            projectManager.SaveProject();
        }

        public void PopulateTables() { }
        public void PopulateViews() { }
        public void ChangeDatabase(string dbName) { }
        public void Disconnect() { }
        public void RefreshList() { }
        public bool Connect() { return false; }
        public bool Connect(ConnectionData cd) { return false; }
        public bool NewProject() { return false; }
        public void OpenProject() { }
        public bool OpenProject(string filePath) { return false; }
        public void AddConnection() { }
        public void SaveAsProject() { }
        public void ShowProperties(object obj) { }
        public void AddAnaItem(BaseAnaItem item) { }
        public void RemoveAnaItem(BaseAnaItem item) { }

        #endregion
    }
}
