/*
 * Turns a LINQ expression typed by the user into a small C# program, compiles it in memory and
 * shows what it returns as a grid. Run loads every table or view the text names through
 * TablesUsedIn. Source then generates one row class and one list per table, plus a static
 * Query.Run that returns the expression. The compiled Run is invoked with the loaded tables, and
 * ToTable flattens its result into a DataTable. Compile errors go to Messages instead of a result.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// The LINQ editor: a C# LINQ query over the current database's tables, each a list of rows
    /// with a property a column, compiled with the framework's C# compiler; the result in a grid
    /// and a compile error with its line.
    /// </summary>
    public class LinqToDSQueryControl : QueryEditorControl
    {
        public LinqToDSQueryControl() : base("LINQ queries (*.linq)|*.linq")
        {
        }

        protected override void Run(string text)
        {
            // Only tables whose names appear in the text are loaded, each with all its rows,
            // before compiling; their names key the dictionary the generated code reads.
            Dictionary<string, DataTable> tables = TablesUsedIn(text);
            using (CSharpCodeProvider compiler = new CSharpCodeProvider())
            {
                // These assemblies are all the generated code can reference, which covers the
                // usings written by Source.
                CompilerParameters parameters = new CompilerParameters(new[] { "System.dll", "System.Core.dll", "System.Data.dll", "System.Xml.dll" });
                parameters.GenerateInMemory = true;
                CompilerResults compiled = compiler.CompileAssemblyFromSource(parameters, Source(compiler, text, tables));
                // Warnings are dropped, so only errors stop the run.
                List<CompilerError> errors = compiled.Errors.Cast<CompilerError>().Where(error => !error.IsWarning).ToList();
                if (errors.Count > 0)
                {
                    foreach (CompilerError error in errors)
                        AddMessage("Line " + error.Line + ": " + error.ErrorText);
                    return;
                }
                // The namespace and class names match those written by Source.
                MethodInfo run = compiled.CompiledAssembly.GetType("CymevioQuery.Query").GetMethod("Run");
                object result;
                try
                {
                    result = run.Invoke(null, new object[] { tables });
                }
                catch (TargetInvocationException exp)
                {
                    // Invoke wraps the query's own exception; rethrowing the inner one lets
                    // RunQuery show the query's message rather than the wrapper's.
                    throw exp.InnerException;
                }
                AddResult("Result", ToTable(result));
            }
        }

        /// <summary>
        /// A class a table, a list of its rows under the table's name, and the query as the value
        /// returned; the query's lines count from 1.
        /// </summary>
        private static string Source(CSharpCodeProvider compiler, string query, Dictionary<string, DataTable> tables)
        {
            StringBuilder source = new StringBuilder();
            source.AppendLine("using System; using System.Collections.Generic; using System.Data; using System.Linq;");
            source.AppendLine("namespace CymevioQuery {");
            StringBuilder lists = new StringBuilder();
            foreach (KeyValuePair<string, DataTable> table in tables)
            {
                // Identifier replaces characters C# does not allow, and CreateValidIdentifier
                // escapes keywords. Example: a table "Order Items" becomes Order_Items, with a row
                // class Order_Items_Row and a list variable Order_Items.
                string name = compiler.CreateValidIdentifier(Identifier(table.Key));
                source.AppendLine("public class " + name + "_Row {");
                StringBuilder fields = new StringBuilder();
                for (int i = 0; i < table.Value.Columns.Count; i++)
                {
                    DataColumn column = table.Value.Columns[i];
                    string type = compiler.GetTypeOutput(new CodeTypeReference(column.DataType));
                    // Value types become nullable, so a NULL cell can be stored; for example a
                    // decimal column is typed decimal?.
                    if (column.DataType.IsValueType)
                        type += "?";
                    string field = compiler.CreateValidIdentifier(Identifier(column.ColumnName));
                    source.AppendLine("public " + type + " " + field + " { get; set; }");
                    // Builds one object-initializer entry per column, reading by ordinal, for
                    // example "Price = r.IsNull(2) ? null : (decimal?)r[2], ". The trailing comma
                    // is allowed in a C# initializer.
                    fields.Append(field + " = r.IsNull(" + i + ") ? null : (" + type + ")r[" + i + "], ");
                }
                source.AppendLine("}");
                lists.AppendLine("var " + name + " = new List<" + name + "_Row>();");
                // The table name is escaped as a C# string literal, since it is the original key
                // into tables, not the identifier.
                lists.AppendLine("foreach (DataRow r in tables[\"" + table.Key.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"].Rows) " + name + ".Add(new " + name + "_Row { " + fields + "});");
            }
            source.AppendLine("public static class Query { public static object Run(Dictionary<string, DataTable> tables) {");
            source.Append(lists);
            // The query is placed after "return", so it must be a single expression whose value
            // becomes the result.
            source.AppendLine("return");
            source.AppendLine("#line 1 \"query\"");
            // Trailing semicolons are stripped, so the ";" written after #line default is the one
            // that ends the return statement.
            source.AppendLine(query.Trim().TrimEnd(';'));
            source.AppendLine("#line default");
            source.AppendLine(";}}}");
            return source.ToString();
        }

        private static string Identifier(string name)
        {
            StringBuilder identifier = new StringBuilder();
            foreach (char c in name)
                identifier.Append(char.IsLetterOrDigit(c) || c == '_' ? c : '_');
            // An empty result or a leading digit gets an underscore in front, for example "2019"
            // becomes "_2019", because an identifier cannot start with a digit.
            if (identifier.Length == 0 || char.IsDigit(identifier[0]))
                identifier.Insert(0, '_');
            return identifier.ToString();
        }

        /// <summary>
        /// A sequence as rows with a column a property (or one Value column for plain values); a
        /// single value as one row.
        /// </summary>
        private static DataTable ToTable(object result)
        {
            DataTable table = new DataTable("Result");
            // A string is IEnumerable of its characters, so it is kept as one value rather than
            // split into rows.
            IEnumerable items = result is string ? null : result as IEnumerable;
            List<object> rows = items != null ? items.Cast<object>().ToList() : new List<object> { result };
            // The column set comes from the first non-null item only; if every item is null, type
            // is null and a single Value column is used.
            Type type = rows.Where(row => row != null).Select(row => row.GetType()).FirstOrDefault();
            // Primitives, strings, decimals and dates have no useful properties, so they get the
            // one Value column. Properties with index parameters (indexers) are skipped, since
            // GetValue could not read them without an index.
            PropertyInfo[] properties = type == null || type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime)
                ? new PropertyInfo[0] : type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.GetIndexParameters().Length == 0).ToArray();
            if (properties.Length == 0)
            {
                table.Columns.Add("Value");
                foreach (object row in rows)
                    table.Rows.Add(row);
                return table;
            }
            foreach (PropertyInfo property in properties)
                table.Columns.Add(property.Name, Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType);
            foreach (object row in rows)
                table.Rows.Add(properties.Select(property => property.GetValue(row, null) ?? DBNull.Value).ToArray());
            return table;
        }
    }
}
