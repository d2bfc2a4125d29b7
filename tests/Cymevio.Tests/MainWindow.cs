using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Tests
{
    /// <summary>
    /// The main window as the panels and dialogs see it: the data and queries it was asked to
    /// show, the messages it showed and the progress it was told.
    /// </summary>
    public class MainWindow : IFrameworkServiceProvider, IMainService, IMessageService, IProgressBarService
    {
        public MainWindow(DatabaseProvider provider)
        {
            Provider = provider;
        }

        public DatabaseProvider Provider { get; private set; }
        public string Executed { get; private set; }
        public string Selected { get; private set; }
        public readonly List<string> Messages = new List<string>();
        public readonly List<int> Progress = new List<int>();

        public T GetService<T>() where T : class
        {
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
            Selected = name + " " + gridView + " " + dbData.DbObjectType;
        }

        public void ExecuteQuery(string queryText, string queryName)
        {
            Executed = queryName + ": " + queryText;
        }

        public void ShowErrorDialog(Exception exp)
        {
            Messages.Add("Error: " + exp.Message);
        }

        public void ShowErrorDialog(string msg)
        {
            Messages.Add("Error: " + msg);
        }

        public void ShowErrorDialog(string msg, Exception exp)
        {
            Messages.Add("Error: " + msg);
        }

        public void ShowInfoDialog(string msg)
        {
            Messages.Add(msg);
        }

        public DialogResult ShowQuestionDialog(string msg)
        {
            return DialogResult.Yes;
        }

        public void Start(IProgressService cancelService, string title, string msg, Form parent)
        {
            Progress.Add(0);
        }

        public void Start(IProgressService cancelService, string title, string msg)
        {
            Progress.Add(0);
        }

        public void StatusInfo(int step, string msg)
        {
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
    }
}
