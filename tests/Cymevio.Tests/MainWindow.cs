/*
 * Implements six service interfaces on one object, so panels and dialogs can be built in tests
 * without a real main window. GetService hands back this same object for each of those interfaces,
 * so every service a control asks for reaches the members below. Calls that would show something
 * either do nothing or leave a trace in public properties and lists that tests read afterwards:
 * the last query run, the last selection, messages and progress steps. Project and file calls pass
 * straight to the BIProjectManager given to the constructor. Connection lookups read the current
 * project that manager holds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Analytics.Framework;
using Cymevio.Business.Data.Base;
using Cymevio.Business.Data.Project;
using Cymevio.Business.Logic.Project;
using Cymevio.Framework.Data;
using Cymevio.Database.Provider;
using Cymevio.Database.Main;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Tests
{
    /// <summary>
    /// The main window as the panels and dialogs see it: the data and queries it was asked to
    /// show, the messages it showed, the progress it was told, and the project's files kept by a
    /// project manager as the main window keeps them.
    /// </summary>
    public class MainWindow : IFrameworkServiceProvider, IMainService, IMessageService, IProgressBarService, IProjectService, IConnectionService
    {
        /// <summary>
        /// May be null when the constructor gets only a provider. Every member that reaches the
        /// project or its files goes through it, so a test that uses those members must pass a
        /// manager.
        /// </summary>
        private readonly BIProjectManager projectManager;

        public MainWindow(DatabaseProvider provider, BIProjectManager projectManager = null)
        {
            Provider = provider;
            this.projectManager = projectManager;
        }

        public DatabaseProvider Provider { get; private set; }
        public string Executed { get; private set; }
        public string Selected { get; private set; }
        public readonly List<string> Messages = new List<string>();
        public readonly List<int> Progress = new List<int>();

        public T GetService<T>() where T : class
        {
            // The as operator gives null for any T this class doesn't implement, so a caller
            // asking for another service gets null rather than an exception.
            return this as T;
        }

        public T AddWorkbenchControl<T>(Image img, string name, string title, bool canAddMore, object hint) where T : class
        {
            return null;
        }

        public void ShowProperties(string proType, object obj, string name)
        {
        }

        public void SelectData(string name, DataViewType gridView, DbBaseData dbData)
        {
            // Keeps only the latest selection, as name, view type and object type joined by
            // spaces. dbData is dereferenced, so a null one throws.
            Selected = name + " " + gridView + " " + dbData.DbObjectType;
        }

        public void ExecuteQuery(string queryText, string queryName)
        {
            // Overwrites any earlier query, so only the last one run can be checked, in the form
            // "name: text".
            Executed = queryName + ": " + queryText;
        }

        public void ShowErrorDialog(Exception exp)
        {
            // The "Error: " prefix lets tests tell errors from info messages, since both go into
            // the same list.
            Messages.Add("Error: " + exp.Message);
        }

        public void ShowErrorDialog(string msg)
        {
            Messages.Add("Error: " + msg);
        }

        public void ShowErrorDialog(string msg, Exception exp)
        {
            // Only the text is recorded; the exception's message is not added.
            Messages.Add("Error: " + msg);
        }

        public void ShowInfoDialog(string msg)
        {
            Messages.Add(msg);
        }

        public DialogResult ShowQuestionDialog(string msg)
        {
            // Answers Yes to every question, so code that asks for confirmation always goes on.
            return DialogResult.Yes;
        }

        public void Start(IProgressService cancelService, string title, string msg, Form parent)
        {
            // A start is recorded as step 0. A test can then count how many progress runs began
            // among the steps in the same list.
            Progress.Add(0);
        }

        public void Start(IProgressService cancelService, string title, string msg)
        {
            Progress.Add(0);
        }

        public void StatusInfo(int step, string msg)
        {
            // Steps are appended in call order, so a test can check their sequence.
            Progress.Add(step);
        }

        public void Stop()
        {
        }

        public void Close()
        {
        }

        public void Show(IProgressService cancelService, string title, string msg, Control parent)
        {
            Progress.Add(0);
        }

        /// <summary>
        /// Reads the manager's current project on each call, so it follows whatever project the
        /// manager holds at that moment.
        /// </summary>
        public NProjectDefinition Project => projectManager.CurrentProject;
        public void PopulateTables() { }
        public void PopulateViews() { }
        public void ChangeDatabase(string dbName) { }
        /// <summary>
        /// First throws when no connection has the id, rather than returning null.
        /// </summary>
        public ConnectionData GetConnection(string connId) => Project.ConnectionContainer.Connections.First(connection => connection.Id == connId);
        public void Disconnect() { }
        public void RefreshList() { }
        public bool Connect() => false;
        public ConnectionData Connected { get; private set; }
        /// <summary>
        /// Keeps the connection passed in and reports success without opening anything, while the
        /// parameterless Connect reports failure.
        /// </summary>
        public bool Connect(ConnectionData cd) { Connected = cd; return true; }
        public bool NewProject() => false;
        public void OpenProject() { }
        public bool OpenProject(string filePath) => projectManager.OpenProject(filePath) != null;
        public void AddConnection() { }
        public void SaveProject() => projectManager.SaveProject();
        public void SaveAsProject() { }
        public void DeleteFile(string folder, string fileName) => projectManager.DeleteFile(folder, fileName);
        public void DeleteFile(string folder, string fileName, string subFileName) => projectManager.DeleteFile(folder, fileName, subFileName);
        public void GetProjectFile(string folder, string fileName, string filePath) => projectManager.ExtractFile(folder, fileName, filePath);
        /// <summary>
        /// Returns the entry's content as text, while the three-argument overload writes it to
        /// filePath.
        /// </summary>
        public string GetProjectFile(string folder, string fileName) => projectManager.ExtractFile(folder, fileName);
        public void UpdateProjectFile(string folder, string fileName, string filePath) => projectManager.UpdateFile(folder, fileName, filePath);
        public void UpdateProjectFile(string folder, string fileName, string fileFullPath, string subFileName, string subFilePath) => projectManager.UpdateFile(folder, fileName, fileFullPath, subFileName, subFilePath);
        public void AddProjectFile(string folder, string fileName, string fileFullPath) => projectManager.AddFile(folder, fileName, fileFullPath);
        public void AddProjectFile(string folder, string fileName, string fileFullPath, string subFileName, string subFilePath) => projectManager.AddFile(folder, fileName, fileFullPath, subFileName, subFilePath);
        public void ShowProperties(object obj) { }
        public void AddAnaItem(BaseAnaItem item) { }
        public void RemoveAnaItem(BaseAnaItem item) { }

        public string ProjectFilePath { get; set; }
        /// <summary>
        /// The setter drops its value, so the current project changes only through the manager.
        /// </summary>
        public NProjectDefinition ProjectCurrent { get => Project; set { } }
        /// <summary>
        /// Changes the current project in memory only; nothing is saved here.
        /// </summary>
        public void RemoveConnection(ConnectionData data) => Project.ConnectionContainer.Connections.Remove(data);
        public void AddConnection(Control parent) { }
        public void EditConnection(Control parent, ConnectionData data) { }
    }
}
