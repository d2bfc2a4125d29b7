/*
 * Runs an R script with Rscript and shows what it prints. Each table or view the script names is
 * written to a temporary CSV file. The script is prefixed with lines that read each CSV file back
 * as a data frame named after its table. Every temporary file is disposed when the run ends,
 * whether it succeeds or fails.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using Cymevio.Common.IO;
using Cymevio.Database.Logic.Export;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// The R editor: an R script run by Rscript, with each table of the current database that it
    /// names handed to it as a data frame of that name; what it prints is shown.
    /// </summary>
    public class RQueryEditor : QueryEditorControl
    {
        public RQueryEditor() : base("R scripts (*.r)|*.r;*.R")
        {
        }

        protected override void Run(string text)
        {
            Dictionary<string, DataTable> tables = TablesUsedIn(text);
            List<TempFile> files = new List<TempFile>();
            try
            {
                StringBuilder script = new StringBuilder();
                foreach (KeyValuePair<string, DataTable> table in tables)
                {
                    TempFile data = new TempFile();
                    files.Add(data);
                    DataExportManager.WriteCsv(table.Value, data.Path);
                    // assign with a string name lets a table called "Order Items" become a
                    // variable. check.names = FALSE keeps column names as they are, and
                    // stringsAsFactors = FALSE keeps text as character.
                    script.AppendLine("assign(" + Literal(table.Key) + ", read.csv(" + Literal(data.Path) + ", stringsAsFactors = FALSE, check.names = FALSE))");
                }
                script.AppendLine(text);
                TempFile scriptFile = new TempFile();
                files.Add(scriptFile);
                // The generated script is written to a temporary file, passed to Rscript below as
                // a quoted path.
                File.WriteAllText(scriptFile.Path, script.ToString());
                string output, errors;
                // --vanilla makes R skip profile files and saved workspaces, so only the written
                // script affects the run.
                bool done = RunProgram("Rscript", "--vanilla \"" + scriptFile.Path + "\"", out output, out errors);
                // Output is shown even when R fails, since it may show how far the script got.
                AddOutput("Output", output);
                if (!done)
                    AddMessage(errors);
            }
            finally
            {
                // Runs even when writing or running fails, so no temporary file is left open.
                foreach (TempFile file in files)
                    file.Dispose();
            }
        }

        private static string Literal(string text)
        {
            // Backslashes are doubled for R, since Windows paths contain them. For example,
            // C:\Temp\a.csv becomes "C:\\Temp\\a.csv".
            return "\"" + text.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }
}
