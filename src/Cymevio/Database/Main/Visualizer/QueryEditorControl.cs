/*
 * Base of the query editors: a query text box and toolbar over a tab control of results. RunQuery
 * takes the selected text or all of it, clears the old tabs, and calls the subclass's Run. Run
 * adds tabs through AddResult, AddView or AddOutput and reports problems through AddMessage.
 * Anything reported, including an exception thrown by Run, ends up in a Messages tab added last.
 * The loading flag keeps text set by code from marking the query changed. Open and save go through
 * file dialogs filtered by the subclass's filter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Common.Gui;
using Cymevio.Common.IO;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// What the query editors share: the text of a query, run whole or as selected on the current
    /// connection, the results in tabs and the errors in Messages, and the query's file opened and
    /// saved.
    /// </summary>
    public abstract class QueryEditorControl : BaseWorkControl, IQueryEditor
    {
        protected readonly TextBox txtQuery = new TextBox();
        protected readonly ToolStrip toolbar = new ToolStrip();
        /// <summary>
        /// Results and Messages are tab pages of this control, which is filled again on every run.
        /// </summary>
        private readonly TabControl results = new TabControl();
        /// <summary>
        /// A single Messages box reused across runs, which is why RunQuery detaches it before
        /// disposing the old pages.
        /// </summary>
        private readonly TextBox txtMessages = new TextBox();
        /// <summary>
        /// Collects messages during one run; RunQuery clears it before calling Run.
        /// </summary>
        private readonly StringBuilder messages = new StringBuilder();
        private readonly string fileFilter;
        /// <summary>
        /// True while code, not the user, sets the query text, so TextChanged does not set
        /// ContentChanged.
        /// </summary>
        private bool loading;

        protected QueryEditorControl(string fileFilter)
        {
            this.fileFilter = fileFilter;
            CurrentFile = "";
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            ToolStripButton btnRun = new ToolStripButton("Run (F5)");
            btnRun.Name = "btnRun";
            // The button and F5 in the text box both go through RunQuery, so both take the same
            // selection and clearing steps.
            btnRun.Click += delegate { RunQuery(); };
            ToolStripButton btnOpen = new ToolStripButton("Open...");
            btnOpen.Click += delegate { OpenFile(); };
            ToolStripButton btnSave = new ToolStripButton("Save");
            btnSave.Click += delegate { SaveFile(false); };
            ToolStripButton btnSaveAs = new ToolStripButton("Save as...");
            btnSaveAs.Click += delegate { SaveFile(true); };
            toolbar.Items.AddRange(new ToolStripItem[] { btnRun, new ToolStripSeparator(), btnOpen, btnSave, btnSaveAs });

            txtQuery.Name = "txtQuery";
            txtQuery.Multiline = true;
            txtQuery.AcceptsTab = true;
            txtQuery.AcceptsReturn = true;
            txtQuery.ScrollBars = ScrollBars.Both;
            txtQuery.WordWrap = false;
            // Keeps the selection visible when focus moves to the toolbar, so the user can see
            // what Run will take.
            txtQuery.HideSelection = false;
            txtQuery.Font = new Font(FontFamily.GenericMonospace, 10f);
            txtQuery.Dock = DockStyle.Fill;
            txtQuery.TextChanged += delegate { if (!loading) ContentChanged = true; };
            txtQuery.KeyDown += (sender, e) => { if (e.KeyCode == Keys.F5) RunQuery(); };

            results.Name = "results";
            results.Dock = DockStyle.Fill;
            txtMessages.Multiline = true;
            txtMessages.ReadOnly = true;
            txtMessages.ScrollBars = ScrollBars.Both;
            txtMessages.Dock = DockStyle.Fill;

            SplitContainer split = new SplitContainer();
            split.Orientation = Orientation.Horizontal;
            split.Dock = DockStyle.Fill;
            split.Panel1.Controls.Add(txtQuery);
            split.Panel2.Controls.Add(results);
            // The Fill split is added before the toolbar. WinForms docks the last-added control
            // first, so the toolbar, a ToolStrip docked at the top by default, takes its strip and
            // the split fills what remains.
            Controls.Add(split);
            Controls.Add(toolbar);
        }

        public string CurrentFile { get; private set; }

        public bool ContentChanged { get; private set; }

        public string QueryText
        {
            get { return txtQuery.Text; }
        }

        /// <summary>
        /// The results of the last run, then Messages when something failed.
        /// </summary>
        public TabControl.TabPageCollection Results
        {
            get { return results.TabPages; }
        }

        /// <summary>
        /// The provider of the open connection.
        /// </summary>
        protected DatabaseProvider CurrentProvider
        {
            // The service provider's connection wins when one is set; otherwise the provider given
            // to Init is used.
            get { return ifsp != null ? ifsp.Provider : provider; }
        }

        public override void Init(Form parent, DatabaseProvider provider, IEditorService editorService, DockContainerItem item, IFrameworkServiceProvider sp, string filePath, string content)
        {
            base.Init(parent, provider, editorService, item, sp, filePath, content);
            // A null path means a new query, kept as "" so callers can test Length without a null
            // check.
            CurrentFile = filePath ?? "";
            loading = true;
            txtQuery.Text = content ?? "";
            loading = false;
            // Reset after loading, so a freshly opened editor is not marked as changed.
            ContentChanged = false;
        }

        public override void SetFocus()
        {
            txtQuery.Focus();
        }

        /// <summary>
        /// Runs the selected text, or all of it; a text with nothing to run leaves the results as
        /// they are.
        /// </summary>
        public void RunQuery()
        {
            // A selection runs alone; for example, selecting one statement of several runs only
            // that one.
            string text = txtQuery.SelectionLength > 0 ? txtQuery.SelectedText : txtQuery.Text;
            if (IsEmpty(text))
                return;
            // Copied to a list first, since the pages are disposed after the collection is
            // cleared.
            List<TabPage> old = results.TabPages.Cast<TabPage>().ToList();
            results.TabPages.Clear();
            foreach (TabPage page in old)
            {
                // Disposing a TabPage disposes its child controls, so the shared Messages box is
                // removed first to survive for the next run.
                page.Controls.Remove(txtMessages);
                page.Dispose();
            }
            messages.Clear();
            try
            {
                Run(text);
            }
            catch (Exception exp)
            {
                AddMessage(exp.Message);
            }
            // The Messages tab is added after every result tab and selected, so errors are in
            // front even when some results exist.
            if (messages.Length > 0)
            {
                TabPage messagesPage = new TabPage("Messages");
                txtMessages.Text = messages.ToString();
                messagesPage.Controls.Add(txtMessages);
                results.TabPages.Add(messagesPage);
                results.SelectedTab = messagesPage;
            }
        }

        protected abstract void Run(string text);

        protected virtual bool IsEmpty(string text)
        {
            return text.Trim().Length == 0;
        }

        protected void AddResult(string title, DataTable table)
        {
            ResultTabPage page = new ResultTabPage(ims);
            page.Text = title;
            page.PopulateData(table);
            results.TabPages.Add(page);
        }

        protected void AddView(string title, Control view)
        {
            TabPage page = new TabPage(title);
            view.Dock = DockStyle.Fill;
            page.Controls.Add(view);
            results.TabPages.Add(page);
        }

        protected void AddOutput(string title, string text)
        {
            TabPage page = new TabPage(title);
            // Uses the query box's monospaced font, so column-aligned program output lines up.
            page.Controls.Add(new TextBox { Name = "txtOutput", Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Both, Dock = DockStyle.Fill, Text = text, Font = txtQuery.Font });
            results.TabPages.Add(page);
        }

        protected void AddMessage(string message)
        {
            messages.AppendLine(message);
        }

        /// <summary>
        /// The data of the current database's tables and views whose names the text uses, by name.
        /// </summary>
        protected Dictionary<string, DataTable> TablesUsedIn(string text)
        {
            Dictionary<string, DataTable> tables = new Dictionary<string, DataTable>();
            DatabaseProvider current = CurrentProvider;
            // Thrown, not reported, so the caller's run stops; RunQuery shows the message.
            if (current == null)
                throw new InvalidOperationException("There is no connection to run the query on.");
            // Both lists are asked for without refresh, so names already loaded are reused.
            current.LoadTableList(false);
            current.LoadViewList(false);
            foreach (DbBaseData data in current.Server.CurrentDatabase.Tables.Concat(current.Server.CurrentDatabase.Views))
                if (Regex.IsMatch(text, @"\b" + Regex.Escape(data.Name) + @"\b"))
                    tables[data.Name] = current.ExecuteSelect(current.GetSelectCmd(data.Name, data));
            return tables;
        }

        /// <summary>
        /// Runs a program to its end; false when it failed, with what it printed in either case.
        /// </summary>
        protected static bool RunProgram(string program, string arguments, out string output, out string errors)
        {
            ProcessStartInfo start = new ProcessStartInfo(program, arguments);
            // Redirecting the output streams requires UseShellExecute to be false. A program that
            // cannot be started throws here, which RunQuery reports.
            start.UseShellExecute = false;
            start.RedirectStandardOutput = true;
            start.RedirectStandardError = true;
            start.CreateNoWindow = true;
            start.StandardOutputEncoding = Encoding.UTF8;
            // These variables ask the dotnet command line to print no welcome banner and send no
            // telemetry; other programs ignore them.
            start.EnvironmentVariables["DOTNET_NOLOGO"] = "1";
            start.EnvironmentVariables["DOTNET_CLI_TELEMETRY_OPTOUT"] = "1";
            using (Process process = Process.Start(start))
            {
                // Standard error is read in the background while standard output is read to the
                // end. Reading both one after the other could block when the unread pipe fills.
                System.Threading.Tasks.Task<string> error = process.StandardError.ReadToEndAsync();
                output = process.StandardOutput.ReadToEnd();
                // Both streams are fully read before ExitCode is checked.
                process.WaitForExit();
                errors = error.Result;
                return process.ExitCode == 0;
            }
        }

        private void OpenFile()
        {
            string[] files = GuiUtil.OpenFile(this, fileFilter + "|All files (*.*)|*.*", false);
            // An empty array means the dialog was cancelled, and the text stays as it was.
            if (files.Length == 0)
                return;
            // The loaded text replaces the editor's text without marking it changed.
            loading = true;
            txtQuery.Text = File.ReadAllText(files[0]);
            loading = false;
            CurrentFile = files[0];
            ContentChanged = false;
            SetTitle();
        }

        private void SaveFile(bool saveAs)
        {
            string file = CurrentFile;
            // Save without a file, or Save as, asks for a name; the dialog starts from the current
            // file name, "" for a new query.
            if (saveAs || file.Length == 0)
                file = GuiUtil.SaveFile(this, fileFilter, Path.GetFileName(file));
            // An empty name ends without saving, leaving CurrentFile and ContentChanged unchanged.
            if (file.Length == 0)
                return;
            FileUtility.SaveFile(file, txtQuery.Text);
            CurrentFile = file;
            ContentChanged = false;
            SetTitle();
        }

        private void SetTitle()
        {
            if (docItem != null)
                docItem.Text = Path.GetFileName(CurrentFile);
        }
    }
}
