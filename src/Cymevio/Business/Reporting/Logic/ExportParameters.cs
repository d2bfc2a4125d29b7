/*
 * Carries a private export path, starting as an empty string, behind a parameterless constructor.
 */
using Stimulsoft.Report.Export;

namespace Cymevio.Business.Reporting.Logic
{
    public class ExportParameters
    {
        private string exportFullPath = string.Empty;

        public ExportParameters()
        {
        }
    }
}
