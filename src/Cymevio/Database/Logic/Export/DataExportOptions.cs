using System.Data;

namespace Cymevio.Database.Logic.Export
{
    /// <summary>
    /// What is exported and where; the file's extension chooses the format: .xml, .xls (Excel)
    /// or else CSV.
    /// </summary>
    public class DataExportOptions
    {
        public string FilePath { get; set; }
        public DataExportType ExportType { get; set; }
        public DataTable DataToExport { get; set; }
        public string TableName { get; set; }
    }
}
