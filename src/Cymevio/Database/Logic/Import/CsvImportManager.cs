/*
 * Parses a whole CSV file into records of fields, names the columns from the first record or by
 * number, maps each file column to a table column through the parameters, and hands a table of
 * text values to TableWriter, which converts, creates and inserts. ReadHeader uses the same
 * parsing, so a mapping can be built from the names before ImportData runs.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using Cymevio.Database.Provider;
using Cymevio.Framework.Base;

namespace Cymevio.Database.Logic.Import
{
    /// <summary>
    /// Loads a CSV file into a new or existing table. A row with another number of values than
    /// the header, or a value its column can't take, stops the import before a row is written.
    /// </summary>
    public class CsvImportManager : BaseIEManager
    {
        /// <summary>
        /// The column names of a file, from its header or numbered.
        /// </summary>
        public static string[] ReadHeader(string csvFile, CsvImportParameters parameters)
        {
            return Header(ReadRows(csvFile, parameters.Delimiter), parameters);
        }

        private static string[] Header(List<string[]> rows, CsvImportParameters parameters)
        {
            if (rows.Count == 0)
                return new string[0];
            // Numbered names follow the first record's field count: three fields give Column1,
            // Column2, Column3.
            return parameters.FirstRowHeader ? rows[0] : Enumerable.Range(1, rows[0].Length).Select(i => "Column" + i).ToArray();
        }

        public int ImportData(string csvFile, string tableName, DatabaseProvider provider, CsvImportParameters parameters)
        {
            List<string[]> rows = ReadRows(csvFile, parameters.Delimiter);
            string[] header = Header(rows, parameters);
            // The header record is skipped as data; it is also the offset TableWriter adds so its
            // row numbers count the file's records.
            int first = parameters.FirstRowHeader ? 1 : 0;
            DataTable data = new DataTable(tableName);
            List<int> sources = new List<int>();
            for (int i = 0; i < header.Length; i++)
            {
                string target;
                if (!parameters.Mapping.TryGetValue(header[i], out target))
                    target = header[i];
                // A column mapped to an empty name is dropped, and sources keeps which file field
                // feeds each table column.
                if (target == "")
                    continue;
                // All columns start as text; TableWriter reads or infers the real types. Two file
                // columns with the same target name make Add throw.
                data.Columns.Add(target, typeof(string));
                sources.Add(i);
            }
            for (int i = first; i < rows.Count; i++)
            {
                // Row numbers count records from 1, header included, so with a header the first
                // data record is row 2.
                if (rows[i].Length != header.Length)
                    throw new InvalidDataException(string.Format("Row {0} has {1} values, the header {2}.", i + 1, rows[i].Length, header.Length));
                data.Rows.Add(sources.Select(source => (object)rows[i][source]).ToArray());
            }
            int count = TableWriter.Write(provider, data, tableName, first, percent => RaiseStep(percent, tableName));
            RaiseFinished(string.Format("{0} rows imported into {1}.", count, tableName));
            return count;
        }

        /// <summary>
        /// The records of the file; a field in quotes may hold the delimiter, line breaks and
        /// doubled quotes.
        /// </summary>
        private static List<string[]> ReadRows(string csvFile, char delimiter)
        {
            string text = File.ReadAllText(csvFile);
            List<string[]> rows = new List<string[]>();
            List<string> fields = new List<string>();
            StringBuilder field = new StringBuilder();
            bool quoted = false;
            for (int i = 0; i < text.Length; i++)
            {
                char c = text[i];
                // Inside quotes only a quote is special: a doubled one adds one quote, a single
                // one ends quoting. A quote elsewhere starts quoting even mid-field, so a"b,c"d
                // reads as one field ab,cd.
                if (quoted)
                {
                    if (c != '"')
                        field.Append(c);
                    else if (i + 1 < text.Length && text[i + 1] == '"')
                        field.Append(text[++i]);
                    else
                        quoted = false;
                }
                else if (c == '"')
                    quoted = true;
                else if (c == delimiter)
                {
                    fields.Add(field.ToString());
                    field.Clear();
                }
                else if (c == '\n' || c == '\r')
                {
                    // \r\n counts as one break, so Windows line ends don't make extra records.
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                        i++;
                    EndRow(rows, fields, field);
                }
                else
                    field.Append(c);
            }
            // Closes the last record, which has no line break after it.
            EndRow(rows, fields, field);
            return rows;
        }

        private static void EndRow(List<string[]> rows, List<string> fields, StringBuilder field)
        {
            fields.Add(field.ToString());
            field.Clear();
            // A record of one empty field, such as a blank line or what follows a final line
            // break, is not kept.
            if (fields.Count > 1 || fields[0] != "")
                rows.Add(fields.ToArray());
            fields.Clear();
        }
    }
}
