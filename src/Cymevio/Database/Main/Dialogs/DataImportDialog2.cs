using Cymevio.Database.Provider;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Dialogs
{
    /// <summary>
    /// The CSV import with its progress shown through the progress service.
    /// </summary>
    internal class DataImportDialog2 : DataImportDialog
    {
        public DataImportDialog2(DatabaseProvider provider, IMessageService ims, IProgressBarService progress)
            : base("Import Data", provider, ims, progress)
        {
        }
    }
}
