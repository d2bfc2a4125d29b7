/*
 * Checks whether the target table exists, takes its column types from the table or infers them
 * from text, converts every value of every row into a parameter set, and only then creates the
 * table if needed and runs one parameterized INSERT per row on a connection held open for the
 * loop. For a package read with its schema, the keys and nullability PackageExportManager wrote
 * reach CreateStatement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using Cymevio.Database.Provider;

namespace Cymevio.Database.Logic.Import
{
    /// <summary>
    /// Writes rows into a table of the current database, creating it from the rows' columns where
    /// it is missing. Every value is first converted to its column's type, so a bad row stops the
    /// import before anything is written.
    /// </summary>
    internal static class TableWriter
    {
        /// <summary>
        /// rowOffset is added to a row's number when it is named in an error.
        /// </summary>
        public static int Write(DatabaseProvider provider, DataTable data, string tableName, int rowOffset, Action<int> progress)
        {
            provider.LoadTableList(true);
            // Names are compared exactly, so one differing only in case is not matched.
            bool exists = provider.Server.CurrentDatabase.Tables.Any(table => table.Name == tableName);
            Dictionary<string, Type> types = exists ? ColumnTypes(provider, tableName) : InferTypes(data);
            // Every imported column must exist in the table; an extra one stops the import here.
            foreach (DataColumn column in data.Columns)
                if (!types.ContainsKey(column.ColumnName))
                    throw new InvalidDataException(string.Format("The table {0} has no column {1}.", tableName, column.ColumnName));

            List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
            for (int i = 0; i < data.Rows.Count; i++)
            {
                // Parameters are named by column position, @p0, @p1 and so on, matching the VALUES
                // list built below.
                Dictionary<string, object> values = new Dictionary<string, object>();
                foreach (DataColumn column in data.Columns)
                    values.Add("@p" + column.Ordinal, Convert(data.Rows[i][column], types[column.ColumnName], i + 1 + rowOffset, column.ColumnName));
                rows.Add(values);
            }

            // Created only after all rows converted, so a bad value leaves no new empty table
            // behind.
            if (!exists)
                provider.ExecuteCommand(CreateStatement(provider, data, tableName, types), new Dictionary<string, object>());
            string insert = "INSERT INTO " + provider.QuoteName(tableName) + " (" +
                string.Join(", ", data.Columns.Cast<DataColumn>().Select(column => provider.QuoteName(column.ColumnName))) + ") VALUES (" +
                string.Join(", ", data.Columns.Cast<DataColumn>().Select(column => "@p" + column.Ordinal)) + ")";
            // The connection stays open across all inserts, and the finally closes it even when
            // one fails.
            provider.ForceOpenConnection();
            try
            {
                for (int i = 0; i < rows.Count; i++)
                {
                    provider.ExecuteCommand(insert, rows[i]);
                    // Percent of rows written, rounded down, so the last row reports 100.
                    if (progress != null)
                        progress((i + 1) * 100 / rows.Count);
                }
            }
            finally
            {
                provider.ForceCloseConnection();
            }
            return rows.Count;
        }

        private static Dictionary<string, Type> ColumnTypes(DatabaseProvider provider, string tableName)
        {
            // The types come from the DataTable that a select on the table returns, keyed by
            // column name.
            return provider.ExecuteSelect(provider.GetSelectCmd(tableName, null), 1, 1).Columns.Cast<DataColumn>()
                .ToDictionary(column => column.ColumnName, column => column.DataType);
        }

        /// <summary>
        /// Text columns take the narrowest type that all their values but empty ones read as:
        /// whole numbers, numbers, dates, or else text.
        /// </summary>
        private static Dictionary<string, Type> InferTypes(DataTable data)
        {
            Dictionary<string, Type> types = new Dictionary<string, Type>();
            foreach (DataColumn column in data.Columns)
            {
                Type type = column.DataType;
                // Only text columns are inferred; typed columns, as a package gives, keep their
                // type.
                if (type == typeof(string))
                {
                    List<string> texts = data.Rows.Cast<DataRow>().Where(row => !row.IsNull(column) && (string)row[column] != "").Select(row => (string)row[column]).ToList();
                    long whole;
                    decimal number;
                    DateTime date;
                    // No non-empty value leaves text. long is tried before decimal since every
                    // whole number also reads as a decimal: 12 and -4 give long, 12 and 1.5 give
                    // decimal, 12 and abc give text.
                    if (texts.Count == 0)
                        type = typeof(string);
                    else if (texts.All(text => long.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out whole)))
                        type = typeof(long);
                    else if (texts.All(text => decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out number)))
                        type = typeof(decimal);
                    else if (texts.All(text => DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.None, out date)))
                        type = typeof(DateTime);
                }
                types.Add(column.ColumnName, type);
            }
            return types;
        }

        private static object Convert(object value, Type type, int row, string column)
        {
            // Empty text becomes NULL in non-text columns but stays empty in text columns.
            if (value == null || value == DBNull.Value || (value is string && (string)value == "" && type != typeof(string)))
                return DBNull.Value;
            // A value already of the column's type is passed through unconverted.
            if (type.IsInstanceOfType(value))
                return value;
            try
            {
                return System.Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
            }
            catch (Exception exp)
            {
                // Only conversion failures are wrapped; others pass on unchanged. For example abc
                // in a long column Qty gives: Row 3: the value "abc" of column Qty is not of type
                // Int64.
                if (!(exp is FormatException || exp is InvalidCastException || exp is OverflowException))
                    throw;
                throw new InvalidDataException(string.Format("Row {0}: the value \"{1}\" of column {2} is not of type {3}.", row, value, column, type.Name), exp);
            }
        }

        private static string CreateStatement(DatabaseProvider provider, DataTable data, string tableName, Dictionary<string, Type> types)
        {
            List<string> columns = new List<string>();
            foreach (DataColumn column in data.Columns)
            {
                // PrimaryKey is empty for CSV data, so those tables get no key and, with
                // AllowDBNull left true, no NOT NULL.
                bool key = data.PrimaryKey.Contains(column);
                columns.Add(provider.QuoteName(column.ColumnName) + " " + provider.TypeName(types[column.ColumnName], key) +
                    (key || !column.AllowDBNull ? " NOT NULL" : ""));
            }
            // One PRIMARY KEY clause lists all key columns, so a composite key is kept.
            if (data.PrimaryKey.Length > 0)
                columns.Add("PRIMARY KEY (" + string.Join(", ", data.PrimaryKey.Select(column => provider.QuoteName(column.ColumnName))) + ")");
            return "CREATE TABLE " + provider.QuoteName(tableName) + " (" + string.Join(", ", columns) + ")";
        }
    }
}
