// Stand-in for Stimulsoft Reports: the exports. PDF (Helvetica text, one PDF page per rendered page)
// and images are drawn from the rendered pages; HTML, XML, CSV, text, RTF and SpreadsheetML (Excel,
// ExcelXml) are written from the rendered tables. Formats that need a whole office-file writer are
// refused with NotSupportedException.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using Stimulsoft.Base;
using Stimulsoft.Report.Components;

namespace Stimulsoft.Report.Export
{
    internal static class StiExporter
    {
        private static readonly Encoding Utf8 = new UTF8Encoding(false);

        private static readonly StiExportFormat[] Supported =
        {
            StiExportFormat.Pdf, StiExportFormat.Html, StiExportFormat.Xml, StiExportFormat.Csv, StiExportFormat.Text,
            StiExportFormat.Rtf, StiExportFormat.Excel, StiExportFormat.ExcelXml, StiExportFormat.ImagePng, StiExportFormat.ImageJpeg,
            StiExportFormat.ImageBmp, StiExportFormat.ImageGif, StiExportFormat.ImageTiff
        };

        /// <summary>
        /// Writes the report (rendering it first if needed) to the stream. An image export writes page
        /// one there and, when fileName is given, each further page to "name_N.ext" beside it.
        /// </summary>
        public static void Export(StiReport report, StiExportFormat format, Stream stream, StiExportSettings settings, string fileName)
        {
            // Any format outside the Supported list throws NotSupportedException in this stub,
            // while Stimulsoft Reports also exports to those formats, such as Word and Excel 2007.
            CheckSupported(format);
            if (!report.IsRendered)
            {
                report.Render(false);
            }
            switch (format)
            {
                case StiExportFormat.Pdf:
                    WritePdf(report, stream);
                    break;
                case StiExportFormat.Html:
                    WriteText(stream, Html(report));
                    break;
                case StiExportFormat.Xml:
                    WriteXml(report, stream);
                    break;
                case StiExportFormat.Csv:
                    var csv = settings as StiCsvExportSettings;
                    WriteText(stream, Csv(report, csv != null ? csv.Separator : ","));
                    break;
                case StiExportFormat.Text:
                    WriteText(stream, PlainText(report));
                    break;
                case StiExportFormat.Rtf:
                    WriteText(stream, Rtf(report));
                    break;
                case StiExportFormat.Excel:
                case StiExportFormat.ExcelXml:
                    // Excel and ExcelXml both give the same SpreadsheetML XML workbook in this
                    // stub; in Stimulsoft the Excel format is the binary Excel 97-2003 file, and
                    // only ExcelXml is SpreadsheetML.
                    WriteSpreadsheet(report, stream);
                    break;
                case StiExportFormat.ImagePng:
                case StiExportFormat.ImageJpeg:
                case StiExportFormat.ImageBmp:
                case StiExportFormat.ImageGif:
                case StiExportFormat.ImageTiff:
                    WriteImages(report, format, stream, settings, fileName);
                    break;
            }
        }

        public static void CheckSupported(StiExportFormat format)
        {
            if (!Supported.Contains(format))
            {
                throw new NotSupportedException("The Stimulsoft Reports stand-in cannot export to " + format + ".");
            }
        }

        private static void WriteText(Stream stream, string text)
        {
            var bytes = Utf8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }

        private static void WriteImages(StiReport report, StiExportFormat format, Stream stream, StiExportSettings settings, string fileName)
        {
            var imageFormat = format == StiExportFormat.ImageJpeg ? ImageFormat.Jpeg : format == StiExportFormat.ImageBmp ? ImageFormat.Bmp
                : format == StiExportFormat.ImageGif ? ImageFormat.Gif : format == StiExportFormat.ImageTiff ? ImageFormat.Tiff : ImageFormat.Png;
            var scale = (settings != null && settings.ImageResolution > 0 ? settings.ImageResolution : 100) / 72f;
            for (var index = 0; index < report.RenderedPages.Count; index++)
            {
                if (index > 0 && fileName == null)
                {
                    break;
                }
                var page = report.RenderedPages[index];
                using (var bitmap = new Bitmap((int)Math.Ceiling(page.PageWidth * scale), (int)Math.Ceiling(page.PageHeight * scale)))
                {
                    using (var g = Graphics.FromImage(bitmap))
                    {
                        page.Paint(g, scale);
                    }
                    if (index == 0)
                    {
                        bitmap.Save(stream, imageFormat);
                    }
                    else
                    {
                        var name = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(fileName)),
                            Path.GetFileNameWithoutExtension(fileName) + "_" + (index + 1) + Path.GetExtension(fileName));
                        bitmap.Save(name, imageFormat);
                    }
                }
            }
        }

        private static void WritePdf(StiReport report, Stream stream)
        {
            var pages = report.RenderedPages;
            var objects = new List<string>
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (6 + 2 * i) + " 0 R")) + "] /Count " + pages.Count + " >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica /Encoding /WinAnsiEncoding >>",
                "<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica-Bold /Encoding /WinAnsiEncoding >>",
                "<< /Title (" + PdfString(report.ReportAlias) + ") /Producer (Stimulsoft Reports stand-in) >>"
            };
            for (var i = 0; i < pages.Count; i++)
            {
                var page = pages[i];
                objects.Add(string.Format("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 {0} {1}] /Resources << /Font << /F1 3 0 R /F2 4 0 R >> >> /Contents {2} 0 R >>",
                    Num(page.PageWidth), Num(page.PageHeight), 7 + 2 * i));
                var content = PdfContent(page);
                objects.Add("<< /Length " + content.Length + " >>\nstream\n" + content + "\nendstream");
            }
            var output = new StringBuilder("%PDF-1.4\n");
            var offsets = new List<int>();
            for (var i = 0; i < objects.Count; i++)
            {
                offsets.Add(output.Length);
                output.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            var xref = output.Length;
            output.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (var offset in offsets)
            {
                output.Append(offset.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
            }
            output.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R /Info 5 0 R >>\nstartxref\n")
                .Append(xref).Append("\n%%EOF\n");
            var bytes = Encoding.ASCII.GetBytes(output.ToString());
            stream.Write(bytes, 0, bytes.Length);
        }

        private static string PdfContent(StiPage page)
        {
            var content = new StringBuilder();
            foreach (var text in page.Components.OfType<StiText>())
            {
                var y = page.PageHeight - text.Top - text.Height;
                if (!text.BackColor.IsEmpty)
                {
                    content.AppendFormat("{0} rg {1} {2} {3} {4} re f\n", PdfColor(text.BackColor), Num(text.Left), Num(y), Num(text.Width), Num(text.Height));
                }
                if (text.Border)
                {
                    content.AppendFormat("0.63 G 0.5 w {0} {1} {2} {3} re S\n", Num(text.Left), Num(y), Num(text.Width), Num(text.Height));
                }
                var value = Fit(text.Text ?? string.Empty, text.Width - 4, text.FontSize, text.Bold);
                if (value.Length == 0)
                {
                    continue;
                }
                var width = TextWidth(value, text.FontSize, text.Bold);
                var x = text.HorAlignment == StiTextHorAlignment.Left ? text.Left + 2
                    : text.HorAlignment == StiTextHorAlignment.Right ? text.Left + text.Width - 2 - width : text.Left + (text.Width - width) / 2;
                var baseline = page.PageHeight - (text.Top + text.Height / 2 + text.FontSize * 0.35f);
                content.AppendFormat("BT /{0} {1} Tf {2} rg {3} {4} Td ({5}) Tj ET\n", text.Bold ? "F2" : "F1", Num(text.FontSize),
                    PdfColor(text.TextColor), Num(x), Num(baseline), PdfString(value));
            }
            return content.ToString();
        }

        /// <summary>
        /// Cuts the text to the width, ending it with "..." when cut.
        /// </summary>
        private static string Fit(string text, float width, float size, bool bold)
        {
            if (TextWidth(text, size, bold) <= width)
            {
                return text;
            }
            for (var length = text.Length - 1; length > 0; length--)
            {
                var cut = text.Substring(0, length) + "...";
                if (TextWidth(cut, size, bold) <= width)
                {
                    return cut;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The width of the text in Helvetica, from rough character classes.
        /// </summary>
        private static float TextWidth(string text, float size, bool bold)
        {
            float units = 0;
            foreach (var c in text)
            {
                units += " .,:;!|'ijlIft".IndexOf(c) >= 0 ? 0.28f : "mwMW@".IndexOf(c) >= 0 ? 0.86f
                    : char.IsUpper(c) ? 0.68f : char.IsDigit(c) ? 0.556f : 0.52f;
            }
            return units * size * (bold ? 1.06f : 1f);
        }

        private static string PdfColor(Color color)
        {
            return Num(color.R / 255f) + " " + Num(color.G / 255f) + " " + Num(color.B / 255f);
        }

        private static string Num(float value)
        {
            return value.ToString("0.##", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The text in Windows-1252 as a PDF literal string; bytes above 127 as octal escapes.
        /// </summary>
        private static string PdfString(string text)
        {
            var builder = new StringBuilder();
            foreach (var b in Encoding.GetEncoding(1252).GetBytes(text ?? string.Empty))
            {
                if (b == '(' || b == ')' || b == '\\')
                {
                    builder.Append('\\').Append((char)b);
                }
                else if (b < 32 || b > 126)
                {
                    builder.Append('\\').Append(Convert.ToString(b, 8).PadLeft(3, '0'));
                }
                else
                {
                    builder.Append((char)b);
                }
            }
            return builder.ToString();
        }

        private static string Html(StiReport report)
        {
            var html = new StringBuilder();
            html.Append("<!DOCTYPE html>\n<html>\n<head>\n<meta charset=\"utf-8\">\n<title>").Append(WebUtility.HtmlEncode(report.ReportAlias)).Append("</title>\n")
                .Append("<style>body{font-family:Helvetica,Arial,sans-serif;font-size:10pt}table{border-collapse:collapse;margin-bottom:16px}")
                .Append("th,td{border:1px solid #a0a0a0;padding:2px 6px}th{background:#dde4ee}td.n{text-align:right}</style>\n</head>\n<body>\n")
                .Append("<h1>").Append(WebUtility.HtmlEncode(report.ReportAlias)).Append("</h1>\n");
            foreach (var table in report.RenderedTables)
            {
                html.Append("<h2>").Append(WebUtility.HtmlEncode(table.Name)).Append("</h2>\n");
                if (!table.HasData)
                {
                    html.Append("<p>no data</p>\n");
                    continue;
                }
                html.Append("<table>\n<tr>");
                foreach (var column in table.Columns)
                {
                    html.Append("<th>").Append(WebUtility.HtmlEncode(column.ColumnName)).Append("</th>");
                }
                html.Append("</tr>\n");
                for (var row = 0; row < table.RowCount; row++)
                {
                    html.Append("<tr>");
                    for (var column = 0; column < table.Columns.Length; column++)
                    {
                        html.Append(table.IsNumeric(column) ? "<td class=\"n\">" : "<td>").Append(WebUtility.HtmlEncode(table.Text(row, column))).Append("</td>");
                    }
                    html.Append("</tr>\n");
                }
                html.Append("</table>\n");
            }
            return html.Append("</body>\n</html>\n").ToString();
        }

        private static void WriteXml(StiReport report, Stream stream)
        {
            new XDocument(new XElement("Report", new XAttribute("Name", report.ReportAlias ?? string.Empty),
                report.RenderedTables.Select(table => new XElement("DataSource", new XAttribute("Name", table.Name ?? string.Empty),
                    Enumerable.Range(0, table.RowCount).Select(row => new XElement("Row", Enumerable.Range(0, table.Columns.Length)
                        .Where(column => !(table.Value(row, column) is DBNull) && table.Value(row, column) != null)
                        .Select(column => new XElement(XmlConvert.EncodeLocalName(table.Columns[column].ColumnName), InvariantText(table.Value(row, column)))))))))).Save(stream);
        }

        private static string InvariantText(object value)
        {
            if (value is DateTime)
            {
                return XmlConvert.ToString((DateTime)value, XmlDateTimeSerializationMode.RoundtripKind);
            }
            if (value is bool)
            {
                return (bool)value ? "true" : "false";
            }
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : StiConvert.ToText(value);
        }

        /// <summary>
        /// Each table as a header line and its rows, tables parted by an empty line; with several
        /// tables each is preceded by its name.
        /// </summary>
        private static string Csv(StiReport report, string separator)
        {
            var csv = new StringBuilder();
            Func<string, string> quote = value => value.IndexOfAny((separator + "\"\r\n").ToCharArray()) >= 0 ? "\"" + value.Replace("\"", "\"\"") + "\"" : value;
            foreach (var table in report.RenderedTables)
            {
                if (csv.Length > 0)
                {
                    csv.Append("\r\n");
                }
                if (report.RenderedTables.Length > 1)
                {
                    csv.Append(quote(table.Name)).Append("\r\n");
                }
                csv.Append(string.Join(separator, table.Columns.Select(c => quote(c.ColumnName)))).Append("\r\n");
                for (var row = 0; row < table.RowCount; row++)
                {
                    csv.Append(string.Join(separator, Enumerable.Range(0, table.Columns.Length).Select(c => quote(table.Text(row, c))))).Append("\r\n");
                }
            }
            return csv.ToString();
        }

        private static string PlainText(StiReport report)
        {
            var text = new StringBuilder();
            text.AppendLine(report.ReportAlias).AppendLine(new string('=', (report.ReportAlias ?? string.Empty).Length)).AppendLine();
            foreach (var table in report.RenderedTables)
            {
                text.AppendLine(table.Name).AppendLine(new string('-', (table.Name ?? string.Empty).Length));
                if (!table.HasData)
                {
                    text.AppendLine("no data").AppendLine();
                    continue;
                }
                var widths = table.Columns.Select((c, i) => Math.Min(30, Enumerable.Range(0, table.RowCount)
                    .Select(r => table.Text(r, i).Length).DefaultIfEmpty(0).Max())).Select((w, i) => Math.Max(w, Math.Min(30, table.Columns[i].ColumnName.Length))).ToArray();
                Func<string, int, string> cell = (value, i) =>
                {
                    value = value.Replace('\r', ' ').Replace('\n', ' ');
                    value = value.Length > widths[i] ? value.Substring(0, widths[i]) : value;
                    return table.IsNumeric(i) ? value.PadLeft(widths[i]) : value.PadRight(widths[i]);
                };
                text.AppendLine(string.Join(" | ", table.Columns.Select((c, i) => cell(c.ColumnName, i))).TrimEnd());
                text.AppendLine(string.Join("-+-", widths.Select(w => new string('-', w))));
                for (var row = 0; row < table.RowCount; row++)
                {
                    text.AppendLine(string.Join(" | ", Enumerable.Range(0, widths.Length).Select(i => cell(table.Text(row, i), i))).TrimEnd());
                }
                text.AppendLine();
            }
            return text.ToString();
        }

        private static string Rtf(StiReport report)
        {
            var rtf = new StringBuilder(@"{\rtf1\ansi\deff0{\fonttbl{\f0\fswiss Arial;}}{\colortbl;\red221\green228\blue238;}");
            rtf.Append(@"\paperw11906\paperh16838\margl720\margr720\margt720\margb720").Append('\n');
            rtf.Append(@"{\pard\sa200\b\fs32 ").Append(RtfText(report.ReportAlias)).Append(@"\par}").Append('\n');
            foreach (var table in report.RenderedTables)
            {
                rtf.Append(@"{\pard\sa100\b\fs22 ").Append(RtfText(table.Name)).Append(@"\par}").Append('\n');
                if (!table.HasData)
                {
                    rtf.Append(@"{\pard\sa200\i\fs16 no data\par}").Append('\n');
                    continue;
                }
                var width = 10466 / Math.Max(1, table.Columns.Length);
                Action<IEnumerable<string>, bool> row = (cells, header) =>
                {
                    rtf.Append(@"\trowd\trgaph60");
                    for (var i = 1; i <= table.Columns.Length; i++)
                    {
                        rtf.Append(@"\clbrdrt\brdrs\brdrw5\clbrdrl\brdrs\brdrw5\clbrdrb\brdrs\brdrw5\clbrdrr\brdrs\brdrw5")
                            .Append(header ? @"\clcbpat1" : string.Empty).Append(@"\cellx").Append(i * width);
                    }
                    foreach (var value in cells)
                    {
                        rtf.Append(@"\pard\intbl\fs16").Append(header ? @"\b " : " ").Append(RtfText(value)).Append(header ? @"\b0\cell" : @"\cell");
                    }
                    rtf.Append(@"\row").Append('\n');
                };
                row(table.Columns.Select(c => c.ColumnName), true);
                for (var r = 0; r < table.RowCount; r++)
                {
                    row(Enumerable.Range(0, table.Columns.Length).Select(c => table.Text(r, c)), false);
                }
                rtf.Append(@"\pard\par").Append('\n');
            }
            return rtf.Append('}').ToString();
        }

        private static string RtfText(string text)
        {
            var builder = new StringBuilder();
            foreach (var c in text ?? string.Empty)
            {
                if (c == '\\' || c == '{' || c == '}')
                {
                    builder.Append('\\').Append(c);
                }
                else if (c > 127)
                {
                    builder.Append(@"\u").Append((short)c).Append('?');
                }
                else
                {
                    builder.Append(c < 32 ? ' ' : c);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// An Excel XML (SpreadsheetML) workbook with one worksheet per data source.
        /// </summary>
        private static void WriteSpreadsheet(StiReport report, Stream stream)
        {
            XNamespace ss = "urn:schemas-microsoft-com:office:spreadsheet";
            Func<object, string, XElement> cell = (value, style) =>
            {
                var type = StiConvert.IsNumber(value) ? "Number" : value is DateTime ? "DateTime" : value is bool ? "Boolean" : "String";
                var text = value is DateTime ? ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture)
                    : value is bool ? ((bool)value ? "1" : "0") : type == "Number" ? InvariantText(value) : StiConvert.ToText(value);
                return new XElement(ss + "Cell", style == null ? null : new XAttribute(ss + "StyleID", style),
                    value == null || value is DBNull ? null : new XElement(ss + "Data", new XAttribute(ss + "Type", type), text));
            };
            var names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            Func<string, string> sheetName = name =>
            {
                name = new string((name ?? string.Empty).Where(c => "[]:*?/\\".IndexOf(c) < 0).Take(28).ToArray());
                var unique = name.Length == 0 ? "Sheet" : name;
                for (var i = 2; !names.Add(unique); i++)
                {
                    unique = (name.Length == 0 ? "Sheet" : name) + i;
                }
                return unique;
            };
            var workbook = new XElement(ss + "Workbook", new XAttribute(XNamespace.Xmlns + "ss", ss.NamespaceName), new XAttribute("xmlns", ss.NamespaceName),
                new XElement(ss + "Styles",
                    new XElement(ss + "Style", new XAttribute(ss + "ID", "h"), new XElement(ss + "Font", new XAttribute(ss + "Bold", "1"))),
                    new XElement(ss + "Style", new XAttribute(ss + "ID", "d"), new XElement(ss + "NumberFormat", new XAttribute(ss + "Format", "General Date")))),
                report.RenderedTables.Select(table => new XElement(ss + "Worksheet", new XAttribute(ss + "Name", sheetName(table.Name)),
                    new XElement(ss + "Table",
                        new XElement(ss + "Row", table.Columns.Select(column => cell(column.ColumnName, "h")), table.HasData ? null : cell("no data", null)),
                        Enumerable.Range(0, table.RowCount).Select(row => new XElement(ss + "Row", Enumerable.Range(0, table.Columns.Length)
                            .Select(column => cell(table.Value(row, column), table.Value(row, column) is DateTime ? "d" : null))))))));
            new XDocument(new XProcessingInstruction("mso-application", "progid=\"Excel.Sheet\""), workbook).Save(stream);
        }
    }
}
