using System.Drawing;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Tests
{
    /// <summary>
    /// The main window as the panels see it: the data and queries it was asked to show.
    /// </summary>
    public class MainWindow : IFrameworkServiceProvider, IMainService
    {
        public MainWindow(DatabaseProvider provider)
        {
            Provider = provider;
        }

        public DatabaseProvider Provider { get; private set; }
        public string Executed { get; private set; }
        public string Selected { get; private set; }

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
    }
}
