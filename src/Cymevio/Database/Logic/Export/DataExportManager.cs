/*
 * Exports one DataTable, handed in or read whole from a database table, to a file whose extension
 * picks the writer: DataTable.WriteXml, SpreadsheetML text, or CSV. ExportData raises
 * OnExportEvent once, with step 0, before writing, then OnExportFinishedEvent with the row count
 * or the exception. CSV and Excel values both pass through Text, so numbers and dates are written
 * in the invariant culture.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using Cymevio.Database.Provider;

namespace Cymevio.Database.Logic.Export
{
    /// <summary>
    /// Writes a table's data to a CSV, XML or Excel file. The end is told with the error, if
    /// any, which is then passed on.
    /// </summary>
    public class DataExportManager : IDisposable
    {
        public delegate void ExportEventHandler(object source, int step, string msg);

        public delegate void ExportFinishedEventHandler(object source, string msg, Exception exp);

        public event ExportEventHandler OnExportEvent;

        public event ExportFinishedEventHandler OnExportFinishedEvent;

        /// <summary>
        /// The provider is read only for a table export.
        /// </summary>
        public void ExportData(DatabaseProvider provider, DataExportOptions options)
        {
            try
            {
                // For a DataTable export the caller's own table is used, so a name set below lands
                // on it.
                DataTable data = options.ExportType == DataExportType.DataTable ? options.DataToExport
                    : provider.ExecuteSelect(provider.GetSelectCmd(options.TableName, null));
                // WriteXml needs a table name and the Excel sheet takes it; with neither a set
                // name nor TableName, a path ending in sales.csv gives sales.
                if (string.IsNullOrEmpty(data.TableName))
                    data.TableName = options.TableName ?? Path.GetFileNameWithoutExtension(options.FilePath);
                if (OnExportEvent != null)
                    OnExportEvent(this, 0, string.Format("Exporting {0} rows to {1}", data.Rows.Count, options.FilePath));
                // Lower-cased, so .XLS counts as Excel; no extension or any other one gives CSV.
                switch (Path.GetExtension(options.FilePath).ToLowerInvariant())
                {
                    case ".xml":
                        data.WriteXml(options.FilePath, XmlWriteMode.WriteSchema);
                        break;
                    case ".xls":
                        WriteExcel(data, options.FilePath);
                        break;
                    default:
                        WriteCsv(data, options.FilePath);
                        break;
                }
                if (OnExportFinishedEvent != null)
                    OnExportFinishedEvent(this, string.Format("{0} rows exported.", data.Rows.Count), null);
            }
            catch (Exception exp)
            {
                // The failure is reported with its message, then rethrown so the caller still sees
                // it; the success event is not raised on this path.
                if (OnExportFinishedEvent != null)
                    OnExportFinishedEvent(this, exp.Message, exp);
                throw;
            }
        }

        /// <summary>
        /// A header, then a line a row; fields quoted where they must be, nulls left empty.
        /// </summary>
        internal static void WriteCsv(DataTable table, string path)
        {
            StringBuilder csv = new StringBuilder();
            // Column names pass through Field too, so a name with a comma is quoted like a value.
            csv.AppendLine(string.Join(",", table.Columns.Cast<DataColumn>().Select(column => Field(column.ColumnName))));
            foreach (DataRow row in table.Rows)
                csv.AppendLine(string.Join(",", row.ItemArray.Select(value => value is DBNull ? "" : Field(Text(value)))));
            // Without an encoding argument the text is written as UTF-8 without a byte order mark.
            File.WriteAllText(path, csv.ToString());
        }

        private static string Field(string value)
        {
            // A value holding a comma, quote or line break is wrapped in quotes with its quotes
            // doubled: say "hi" becomes "say ""hi""", while abc stays as it is.
            return value.IndexOfAny(new[] { ',', '"', '\n', '\r' }) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
        }

        private static string Text(object value)
        {
            // IFormattable values such as numbers and dates use the invariant culture, so 1.5 is
            // written 1.5 whatever the machine's culture.
            return value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value.ToString();
        }

        /// <summary>
        /// An Excel workbook in its XML form (SpreadsheetML): one sheet, a header row, numbers as
        /// numbers.
        /// </summary>
        private static void WriteExcel(DataTable table, string path)
        {
            StringBuilder xml = new StringBuilder();
            xml.AppendLine("<?xml version=\"1.0\"?>");
            xml.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
            // SecurityElement.Escape turns &, <, >, quotes and apostrophes into entities, so names
            // and values can't break the XML.
            xml.AppendLine("<Worksheet ss:Name=\"" + SecurityElement.Escape(table.TableName) + "\"><Table>");
            xml.AppendLine("<Row>" + string.Concat(table.Columns.Cast<DataColumn>().Select(column => Cell(column.ColumnName))) + "</Row>");
            foreach (DataRow row in table.Rows)
                xml.AppendLine("<Row>" + string.Concat(row.ItemArray.Select(Cell)) + "</Row>");
            xml.AppendLine("</Table></Worksheet></Workbook>");
            File.WriteAllText(path, xml.ToString());
        }

        private static string Cell(object value)
        {
            if (value is DBNull)
                return "<Cell/>";
            // Only these numeric types are marked Number; dates, booleans and everything else go
            // as String.
            bool number = value is int || value is long || value is short || value is byte || value is decimal || value is double || value is float;
            return "<Cell><Data ss:Type=\"" + (number ? "Number" : "String") + "\">" + SecurityElement.Escape(Text(value)) + "</Data></Cell>";
        }

        public void Dispose()
        {
        }
    }
}
