using System.Collections.Generic;
using System.Data;
using System.Text;
using Cymevio.Database.Provider;

namespace Cymevio.Database.Provider.Logic
{
    /// <summary>
    /// Runs a query definition: each of its statements gives one table of the result.
    /// </summary>
    public class QueryMachine
    {
        /// <summary>
        /// The tables are named after the query, numbered from _1 when there are several. The hint
        /// comes back as the List&lt;QueryItem&gt; of the statements; one handed in is added to.
        /// </summary>
        public DataSet ExecuteQuery(DatabaseProvider provider, string name, string definition, ref object hint)
        {
            List<QueryItem> items = hint as List<QueryItem> ?? new List<QueryItem>();
            List<string> statements = SplitStatements(definition);
            DataSet result = new DataSet(name);
            for (int i = 0; i < statements.Count; i++)
            {
                DataTable table = provider.ExecuteSelect(statements[i]);
                table.TableName = statements.Count == 1 ? name : name + "_" + (i + 1);
                result.Tables.Add(table);
                items.Add(new QueryItem { ResultName = table.TableName, Text = statements[i] });
            }
            hint = items;
            return result;
        }

        /// <summary>
        /// The statements between semicolons, leaving alone those inside quotes; comments are
        /// dropped.
        /// </summary>
        public static List<string> SplitStatements(string definition)
        {
            List<string> statements = new List<string>();
            StringBuilder current = new StringBuilder();
            int i = 0;
            while (i < definition.Length)
            {
                char c = definition[i];
                string closing = null;
                if (c == '\'' || c == '"' || c == '`')
                    closing = c.ToString();
                else if (c == '[')
                    closing = "]";
                else if (c == '-' && i + 1 < definition.Length && definition[i + 1] == '-')
                    closing = "\n";
                else if (c == '/' && i + 1 < definition.Length && definition[i + 1] == '*')
                    closing = "*/";

                if (closing != null)
                {
                    int end = definition.IndexOf(closing, i + 1 + (closing == "*/" ? 1 : 0));
                    end = end < 0 ? definition.Length : end + closing.Length;
                    if (c == '-' || c == '/')
                        current.Append(' ');
                    else
                        current.Append(definition, i, end - i);
                    i = end;
                }
                else if (c == ';')
                {
                    Add(statements, current);
                    i++;
                }
                else
                {
                    current.Append(c);
                    i++;
                }
            }
            Add(statements, current);
            return statements;
        }

        private static void Add(List<string> statements, StringBuilder current)
        {
            string statement = current.ToString().Trim();
            if (statement.Length > 0)
                statements.Add(statement);
            current.Clear();
        }
    }
}
