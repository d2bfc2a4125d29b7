using System.Data;

namespace Cymevio.Framework.Services
{
    /// <summary>
    /// Shows data as a report.
    /// </summary>
    public interface IReportService
    {
        void ShowReport(DataSet data, bool addTitle);
    }
}
