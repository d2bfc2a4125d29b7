using System.Data;

namespace Cymevio.Framework.Services
{
    /// <summary>
    /// Shows data to the user.
    /// </summary>
    public interface IDataService
    {
        void VisualizeDataSet(DataSet ds, object hint);
    }
}
