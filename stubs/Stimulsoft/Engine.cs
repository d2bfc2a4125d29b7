// Stand-in for Stimulsoft Reports: the rendering engine. Each data source becomes one table of its
// registered data (or a "no data" line); the tables are laid out in order under the report's title,
// rows flowing onto further pages with the column header repeated, and each page gets a footer.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Stimulsoft.Base;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report
{
    /// <summary>
    /// The data of one data source as rendered: the columns shown and the rows of its registered table.
    /// </summary>
    internal class StiRenderedTable
    {
        public StiRenderedTable(StiDataSource source, DataTable table)
        {
            Name = string.IsNullOrEmpty(source.Alias) ? source.Name : source.Alias;
            Table = table;
            if (table == null)
            {
                Columns = new DataColumn[0];
                return;
            }
            Columns = source.Columns.Where(c => table.Columns.Contains(c.Name)).Select(c => table.Columns[c.Name]).ToArray();
            if (Columns.Length == 0)
            {
                Columns = table.Columns.Cast<DataColumn>().ToArray();
            }
        }

        public string Name { get; private set; }

        public DataTable Table { get; private set; }

        public DataColumn[] Columns { get; private set; }

        public bool HasData
        {
            get { return Table != null; }
        }

        public int RowCount
        {
            get { return Table == null ? 0 : Table.Rows.Count; }
        }

        public object Value(int row, int column)
        {
            return Table.Rows[row][Columns[column]];
        }

        public string Text(int row, int column)
        {
            return StiConvert.ToText(Value(row, column));
        }

        public bool IsNumeric(int column)
        {
            var type = Columns[column].DataType;
            return type != typeof(bool) && type != typeof(char) && Type.GetTypeCode(type) >= TypeCode.SByte && Type.GetTypeCode(type) <= TypeCode.Decimal;
        }
    }

    internal static class StiRenderer
    {
        private const float Margin = 36;
        private const float RowHeight = 14;
        private const float HeaderHeight = 16;
        private const float FooterHeight = 16;

        public static List<StiPage> Layout(StiReport report, StiRenderedTable[] tables)
        {
            // Only the page size of the first template page is used here; the components on the
            // template's pages play no part, whereas Stimulsoft builds the rendered pages from the
            // report's bands and components.
            var template = report.Pages.Count > 0 ? report.Pages[0] : new StiPage(report);
            var pages = new List<StiPage>();
            var width = template.PageWidth - 2 * Margin;
            var bottom = template.PageHeight - Margin - FooterHeight;
            StiPage page = null;
            float y = 0;
            Action newPage = () =>
            {
                page = new StiPage(report) { Name = "Page" + (pages.Count + 1), IsRendered = true, PageWidth = template.PageWidth, PageHeight = template.PageHeight };
                pages.Add(page);
                y = Margin;
            };
            newPage();
            Add(page, report.ReportAlias, Margin, y, width, 26, 16, true);
            y += 34;
            foreach (var table in tables)
            {
                if (y + 20 + HeaderHeight + RowHeight > bottom)
                {
                    newPage();
                }
                Add(page, table.Name, Margin, y, width, 20, 11, true);
                y += 20;
                if (!table.HasData)
                {
                    Add(page, "no data", Margin, y, width, RowHeight, 8, false).TextColor = Color.Gray;
                    y += RowHeight + 12;
                    continue;
                }
                var widths = ColumnWidths(table, width);
                AddHeader(page, table, widths, y);
                y += HeaderHeight;
                for (var row = 0; row < table.RowCount; row++)
                {
                    if (y + RowHeight > bottom)
                    {
                        newPage();
                        Add(page, table.Name + " (continued)", Margin, y, width, 16, 9, true);
                        y += 16;
                        AddHeader(page, table, widths, y);
                        y += HeaderHeight;
                    }
                    var x = Margin;
                    for (var column = 0; column < widths.Length; column++)
                    {
                        var cell = Add(page, table.Text(row, column), x, y, widths[column], RowHeight, 8, false);
                        cell.Border = true;
                        cell.HorAlignment = table.IsNumeric(column) ? StiTextHorAlignment.Right : StiTextHorAlignment.Left;
                        cell.BackColor = row % 2 == 1 ? Color.FromArgb(245, 245, 245) : Color.Empty;
                        x += widths[column];
                    }
                    y += RowHeight;
                }
                y += 12;
            }
            for (var index = 0; index < pages.Count; index++)
            {
                var footerPage = pages[index];
                var footerTop = footerPage.PageHeight - Margin - FooterHeight + 4;
                Add(footerPage, report.ReportAlias, Margin, footerTop, width / 2, 12, 7, false).TextColor = Color.Gray;
                var number = Add(footerPage, string.Format("Page {0} of {1}", index + 1, pages.Count), Margin + width / 2, footerTop, width / 2, 12, 7, false);
                number.HorAlignment = StiTextHorAlignment.Right;
                number.TextColor = Color.Gray;
            }
            return pages;
        }

        private static void AddHeader(StiPage page, StiRenderedTable table, float[] widths, float y)
        {
            var x = Margin;
            for (var column = 0; column < widths.Length; column++)
            {
                var cell = Add(page, table.Columns[column].ColumnName, x, y, widths[column], HeaderHeight, 8, true);
                cell.Border = true;
                cell.BackColor = Color.FromArgb(221, 228, 238);
                x += widths[column];
            }
        }

        /// <summary>
        /// Shares the width out by the longest text of each column (header and first 100 rows).
        /// </summary>
        private static float[] ColumnWidths(StiRenderedTable table, float width)
        {
            var wanted = new float[table.Columns.Length];
            for (var column = 0; column < wanted.Length; column++)
            {
                var length = table.Columns[column].ColumnName.Length;
                for (var row = 0; row < Math.Min(100, table.RowCount); row++)
                {
                    length = Math.Max(length, table.Text(row, column).Length);
                }
                wanted[column] = Math.Min(40, Math.Max(4, length));
            }
            var sum = wanted.Sum();
            return wanted.Select(w => width * w / sum).ToArray();
        }

        private static StiText Add(StiPage page, string text, float x, float y, float width, float height, float size, bool bold)
        {
            var item = new StiText
            {
                Name = "Text" + (page.Components.Count + 1),
                Text = text,
                Left = x,
                Top = y,
                Width = width,
                Height = height,
                FontSize = size,
                Bold = bold
            };
            page.Components.Add(item);
            return item;
        }
    }
}
