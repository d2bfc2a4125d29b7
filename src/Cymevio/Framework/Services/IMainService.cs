using System.Drawing;
using Cymevio.Database.Provider.Data;

namespace Cymevio.Framework.Services
{
    /// <summary>
    /// The main window: its workbench and its property view.
    /// </summary>
    public interface IMainService
    {
        T AddWorkbenchControl<T>(Image img, string name, string title, bool canAddMore, object hint) where T : class;

        void ShowProperties(string proType, object obj, string name);

        void SelectData(string name, DataViewType gridView, DbBaseData dbData);

        void ExecuteQuery(string queryText, string queryName);
    }
}
