/*
 * Turns a query into an F# script and runs it with dotnet fsi. For each table the query uses, Run
 * writes the rows to a temp file, tab-separated and escaped. AppendTable then declares a record
 * type and a list that reads that file back through the script helpers. The query text is wrapped
 * as one boxed expression and printed by __print in the same tab-and-escape form. ReadRows parses
 * that output into the result grid, and every temp file is disposed when Run ends, whether it
 * succeeded or not.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text;
using Cymevio.Common.IO;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// The F# editor: an F# expression over the current database's tables, each a list of
    /// records, run by the F# interactive of the .NET SDK (dotnet fsi); the result in a grid, its
    /// errors in Messages. A null value reads as the type's default.
    /// </summary>
    public class FSharpQueryEditor : QueryEditorControl
    {
        /// <summary>
        /// F# placed at the top of each script: __unescape and __escape mirror the C# Unescape and
        /// Escape, __rows reads a data file into arrays of fields, and __num reads an empty field
        /// as "0". __print treats a string as one value, not as a list of chars. When the first
        /// non-null item is not a primitive, string, decimal or DateTime, its properties become the
        /// columns; otherwise a single column named Value holds each item.
        /// </summary>
        private const string Helpers = @"open System
open System.IO
let __unescape (s: string) =
    let b = Text.StringBuilder()
    let mutable i = 0
    while i < s.Length do
        if s.[i] = '\\' && i + 1 < s.Length then
            (match s.[i + 1] with
             | 't' -> b.Append('\t')
             | 'n' -> b.Append('\n')
             | 'r' -> b.Append('\r')
             | c -> b.Append(c)) |> ignore
            i <- i + 2
        else
            b.Append(s.[i]) |> ignore
            i <- i + 1
    b.ToString()
let __escape (v: obj) =
    match v with
    | null -> """"
    | :? IFormattable as f -> f.ToString(null, Globalization.CultureInfo.InvariantCulture).Replace(""\\"", ""\\\\"").Replace(""\t"", ""\\t"").Replace(""\n"", ""\\n"").Replace(""\r"", ""\\r"")
    | v -> v.ToString().Replace(""\\"", ""\\\\"").Replace(""\t"", ""\\t"").Replace(""\n"", ""\\n"").Replace(""\r"", ""\\r"")
let __rows (path: string) = File.ReadAllLines(path) |> Array.map (fun l -> l.Split('\t') |> Array.map __unescape)
let __num (s: string) = if s = """" then ""0"" else s
let __print (result: obj) =
    let simple (t: Type) = t.IsPrimitive || t = typeof<string> || t = typeof<decimal> || t = typeof<DateTime>
    let items =
        match result with
        | :? string -> [ result ]
        | :? Collections.IEnumerable as e -> [ for i in e -> i ]
        | _ -> [ result ]
    match items |> List.tryFind (fun i -> not (isNull i)) with
    | Some first when not (simple (first.GetType())) ->
        let properties = first.GetType().GetProperties()
        printfn ""%s"" (String.Join(""\t"", properties |> Array.map (fun p -> p.Name)))
        for item in items do
            printfn ""%s"" (String.Join(""\t"", properties |> Array.map (fun p -> __escape (p.GetValue item))))
    | _ ->
        printfn ""Value""
        for item in items do printfn ""%s"" (__escape item)
";

        public FSharpQueryEditor() : base("F# queries (*.flinq)|*.flinq")
        {
        }

        protected override void Run(string text)
        {
            // Only the tables TablesUsedIn returns for this text are written out and declared in
            // the script.
            Dictionary<string, DataTable> tables = TablesUsedIn(text);
            List<TempFile> files = new List<TempFile>();
            try
            {
                StringBuilder script = new StringBuilder(Helpers);
                foreach (KeyValuePair<string, DataTable> table in tables)
                {
                    TempFile data = new TempFile();
                    files.Add(data);
                    WriteRows(table.Value, data.Path);
                    // Each table's data file is written before the script line that reads it is
                    // appended, both under the table's name.
                    AppendTable(script, table.Key, table.Value, data.Path);
                }
                script.AppendLine("let __result : obj = box (");
                // The F# line directive makes error positions refer to the query's own lines,
                // counting from 1.
                script.AppendLine("# 1 \"query\"");
                foreach (string line in text.Replace("\r", "").Split('\n'))
                    script.AppendLine("    " + line);
                script.AppendLine("    )");
                script.AppendLine("__print __result");

                TempFile scriptFile = new TempFile();
                files.Add(scriptFile);
                // fsi needs the .fsx extension, so the script goes to a second file named after
                // the temp file and is deleted separately.
                string path = scriptFile.Path + ".fsx";
                File.WriteAllText(path, script.ToString());
                string output, errors;
                bool done;
                try
                {
                    done = RunProgram("dotnet", "fsi --quiet \"" + path + "\"", out output, out errors);
                }
                finally
                {
                    File.Delete(path);
                }
                if (!done)
                {
                    // On failure, the error stream is shown, or the standard output if the error
                    // stream is empty.
                    AddMessage(errors.Length > 0 ? errors : output);
                    return;
                }
                AddResult("Result", ReadRows(output));
            }
            finally
            {
                foreach (TempFile file in files)
                    file.Dispose();
            }
        }

        private static void AppendTable(StringBuilder script, string name, DataTable table, string path)
        {
            // Backticks are removed so the name fits inside F#'s double-backtick quoting; table
            // Order Items gives the type ``Order Items_Row`` and the list ``Order Items``.
            string type = "``" + name.Replace("`", "") + "_Row``";
            List<string> fields = new List<string>();
            List<string> values = new List<string>();
            for (int i = 0; i < table.Columns.Count; i++)
            {
                string field = "``" + table.Columns[i].ColumnName.Replace("`", "") + "``";
                string fieldType, value;
                Type columnType = table.Columns[i].DataType;
                // Int32, Int16 and Byte columns all become F# int; an empty field, as written for
                // a null, parses as 0 through __num.
                if (columnType == typeof(int) || columnType == typeof(short) || columnType == typeof(byte))
                {
                    fieldType = "int";
                    value = "int (__num f.[" + i + "])";
                }
                else if (columnType == typeof(long))
                {
                    fieldType = "int64";
                    value = "int64 (__num f.[" + i + "])";
                }
                else if (columnType == typeof(double) || columnType == typeof(float))
                {
                    fieldType = "float";
                    value = "Double.Parse(__num f.[" + i + "], Globalization.CultureInfo.InvariantCulture)";
                }
                else if (columnType == typeof(decimal))
                {
                    fieldType = "decimal";
                    value = "Decimal.Parse(__num f.[" + i + "], Globalization.CultureInfo.InvariantCulture)";
                }
                else if (columnType == typeof(bool))
                {
                    fieldType = "bool";
                    // Booleans are written by ToString as True or False, so any other text, an
                    // empty field included, reads as false.
                    value = "(f.[" + i + "] = \"True\")";
                }
                else
                {
                    // Other types, DateTime among them, stay as the invariant text that WriteRows
                    // wrote.
                    fieldType = "string";
                    value = "f.[" + i + "]";
                }
                fields.Add(field + ": " + fieldType);
                values.Add(field + " = " + value);
            }
            script.AppendLine("type " + type + " = { " + string.Join("; ", fields) + " }");
            // The path goes into a verbatim string, where a quote is written twice. For a
            // two-column table the line reads: let ``T`` = __rows @"path" |> Array.map (fun f -> {
            // ``A`` = int (__num f.[0]); ``B`` = f.[1] }) |> List.ofArray.
            script.AppendLine("let ``" + name.Replace("`", "") + "`` = __rows @\"" + path.Replace("\"", "\"\"") + "\" |> Array.map (fun f -> { "
                + string.Join("; ", values) + " }) |> List.ofArray");
        }

        private static void WriteRows(DataTable table, string path)
        {
            StringBuilder rows = new StringBuilder();
            foreach (DataRow row in table.Rows)
            {
                List<string> fields = new List<string>();
                foreach (object value in row.ItemArray)
                    fields.Add(Escape(value is IFormattable ? ((IFormattable)value).ToString(null, CultureInfo.InvariantCulture) : value.ToString()));
                rows.AppendLine(string.Join("\t", fields));
            }
            File.WriteAllText(path, rows.ToString());
        }

        private static string Escape(string text)
        {
            // Backslashes are doubled first so the backslashes added next are not doubled again; a
            // tab inside a value becomes \t and so cannot split the field.
            return text.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r");
        }

        /// <summary>
        /// The printed result: a header line, then a line a row, fields separated by tabs.
        /// </summary>
        private static DataTable ReadRows(string output)
        {
            DataTable table = new DataTable("Result");
            // Trailing newlines are trimmed so no empty row is added; the first line holds the
            // column names.
            string[] lines = output.Replace("\r", "").TrimEnd('\n').Split('\n');
            foreach (string column in lines[0].Split('\t'))
                table.Columns.Add(column);
            for (int i = 1; i < lines.Length; i++)
            {
                string[] fields = lines[i].Split('\t');
                for (int f = 0; f < fields.Length; f++)
                    fields[f] = Unescape(fields[f]);
                table.Rows.Add(fields);
            }
            return table;
        }

        private static string Unescape(string text)
        {
            StringBuilder value = new StringBuilder();
            for (int i = 0; i < text.Length; i++)
            {
                // A backslash and the char after it become a tab, newline or carriage return for
                // t, n or r, and that char itself otherwise, so \\ gives one backslash; a lone
                // backslash at the end is kept as it is.
                if (text[i] == '\\' && i + 1 < text.Length)
                {
                    char next = text[++i];
                    value.Append(next == 't' ? '\t' : next == 'n' ? '\n' : next == 'r' ? '\r' : next);
                }
                else
                    value.Append(text[i]);
            }
            return value.ToString();
        }
    }
}
