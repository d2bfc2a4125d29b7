/*
 * Runs one query per table that has text columns, asking for rows where any of those columns,
 * lower-cased, is LIKE the lower-cased text wrapped in % signs, passed as the parameter @text.
 * Each returned row is checked again column by column, and a result is added for every column that
 * holds the text, so one row can appear several times.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Cymevio.Database.Provider.Data.Database;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// Searches the text columns of the current database's tables for a text, ignoring case, and
    /// lists each row and column that holds it.
    /// </summary>
    public class MainSearchControl : BaseSearchControl
    {
        protected override void Search(string text)
        {
            Dictionary<string, object> parameters = new Dictionary<string, object> { { "@text", "%" + text.ToLowerInvariant() + "%" } };
            foreach (KeyValuePair<TableData, List<ColumnData>> table in TextColumns())
            {
                string where = string.Join(" OR ", table.Value.Select(column => "LOWER(" + provider.QuoteName(column.Name) + ") LIKE @text"));
                DataTable rows = provider.ExecuteSelect(provider.GetSelectCmd(table.Key.Name, table.Key) + " WHERE " + where, parameters);
                foreach (DataRow row in rows.Rows)
                {
                    // The row is shown as all its values joined by commas.
                    string shown = string.Join(", ", row.ItemArray.Select(value => value.ToString()));
                    foreach (ColumnData column in table.Value)
                        if (row[column.Name].ToString().IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
                            AddResult(table.Key, column.Name, shown);
                }
            }
        }
    }
}
