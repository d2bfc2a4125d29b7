/*
 * Two service contracts: an internal one that returns a DatabaseProvider as the dialect, and a
 * public one for creating, editing and deleting views and adding view data.
 */
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data.Database;

namespace Cymevio.Database.Main.Service
{
    interface IDialectService
    {
        DatabaseProvider Dialect();
    }

    public interface IViewService
    {
        void NewView();
        void EditView(ViewData viewData);
        void DeleteView(Provider.Data.DbBaseData obj);
        void AddViewData(Provider.Data.DbBaseData obj);
    }
}
