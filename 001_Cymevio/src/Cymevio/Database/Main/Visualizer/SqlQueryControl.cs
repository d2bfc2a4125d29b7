using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Common.Framework.Settings;
using Cymevio.Common.Gui;
using Cymevio.Common.IO;
using Cymevio.Database.Main.Logic;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Logic;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// The SQL editor: the text of a query, run whole or as selected on the current connection,
    /// each statement's result in its own tab and the errors in Messages; .sql files are opened and
    /// saved, and text is found with the editor's find options.
    /// </summary>
    public class SqlQueryControl : BaseWorkControl, IQueryEditor
    {
        private readonly TextBox txtQuery = new TextBox();
        private readonly TabControl results = new TabControl();
        private readonly TextBox txtMessages = new TextBox();
        private readonly ToolStripTextBox txtFind = new ToolStripTextBox();
        private readonly ToolStripButton btnMatchCase = new ToolStripButton("Aa");
        private readonly ToolStripButton btnWholeWord = new ToolStripButton("Whole word");
        private EditorSettings editorSettings = new EditorSettings();
        private bool loading;

        public SqlQueryControl()
        {
            CurrentFile = "";
            ToolStrip toolbar = new ToolStrip();
            toolbar.GripStyle = ToolStripGripStyle.Hidden;
            ToolStripButton btnRun = new ToolStripButton("Run (F5)");
            btnRun.Name = "btnRun";
            btnRun.Click += delegate { RunQuery(); };
            ToolStripButton btnOpen = new ToolStripButton("Open...");
            btnOpen.Click += delegate { OpenFile(); };
            ToolStripButton btnSave = new ToolStripButton("Save");
            btnSave.Click += delegate { SaveFile(false); };
            ToolStripButton btnSaveAs = new ToolStripButton("Save as...");
            btnSaveAs.Click += delegate { SaveFile(true); };
            ToolStripButton btnFind = new ToolStripButton("Find next");
            btnFind.Name = "btnFind";
            btnFind.Click += delegate { FindNext(); };
            txtFind.Name = "txtFind";
            txtFind.AutoSize = false;
            txtFind.Width = 140;
            txtFind.BorderStyle = BorderStyle.FixedSingle;
            txtFind.KeyDown += (sender, e) => { if (e.KeyCode == Keys.Enter) FindNext(); };
            btnMatchCase.Name = "btnMatchCase";
            btnMatchCase.CheckOnClick = true;
            btnMatchCase.CheckedChanged += delegate { editorSettings.MatchCase = btnMatchCase.Checked; };
            btnWholeWord.Name = "btnWholeWord";
            btnWholeWord.CheckOnClick = true;
            btnWholeWord.CheckedChanged += delegate { editorSettings.MatchWholeWord = btnWholeWord.Checked; };
            toolbar.Items.AddRange(new ToolStripItem[] { btnRun, new ToolStripSeparator(), btnOpen, btnSave, btnSaveAs,
                new ToolStripSeparator(), txtFind, btnFind, btnMatchCase, btnWholeWord });

            txtQuery.Name = "txtQuery";
            txtQuery.Multiline = true;
            txtQuery.AcceptsTab = true;
            txtQuery.AcceptsReturn = true;
            txtQuery.ScrollBars = ScrollBars.Both;
            txtQuery.WordWrap = false;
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
        /// The results shown by the last run, one tab a statement, then Messages when one failed.
        /// </summary>
        public TabControl.TabPageCollection Results
        {
            get { return results.TabPages; }
        }

        public override void Init(Form parent, DatabaseProvider provider, IEditorService editorService, DockContainerItem item, IFrameworkServiceProvider sp, string filePath, string content)
        {
            base.Init(parent, provider, editorService, item, sp, filePath, content);
            if (editorService != null)
                editorSettings = editorService.EditorSettings;
            btnMatchCase.Checked = editorSettings.MatchCase;
            btnWholeWord.Checked = editorSettings.MatchWholeWord;
            CurrentFile = filePath ?? "";
            loading = true;
            txtQuery.Text = content ?? "";
            loading = false;
            ContentChanged = false;
        }

        public override void SetFocus()
        {
            txtQuery.Focus();
        }

        /// <summary>
        /// Runs the selected text, or all of it, a statement at a time; a failing statement is
        /// reported in Messages and the others still run.
        /// </summary>
        public void RunQuery()
        {
            string text = txtQuery.SelectionLength > 0 ? txtQuery.SelectedText : txtQuery.Text;
            List<string> statements = QueryMachine.SplitStatements(text);
            if (statements.Count == 0)
                return;
            DatabaseProvider current = ifsp != null && ifsp.Provider != null ? ifsp.Provider : provider;
            List<TabPage> old = new List<TabPage>();
            foreach (TabPage page in results.TabPages)
                old.Add(page);
            results.TabPages.Clear();
            foreach (TabPage page in old)
            {
                page.Controls.Remove(txtMessages);
                page.Dispose();
            }
            StringBuilder messages = new StringBuilder();
            if (current == null)
                messages.AppendLine("There is no connection to run the query on.");
            else
            {
                for (int i = 0; i < statements.Count; i++)
                {
                    try
                    {
                        DataTable table = current.ExecuteSelect(statements[i]);
                        ResultTabPage page = new ResultTabPage(ims);
                        page.Text = "Result " + (i + 1);
                        page.PopulateData(table);
                        results.TabPages.Add(page);
                    }
                    catch (Exception exp)
                    {
                        messages.AppendLine("Statement " + (i + 1) + ": " + exp.Message);
                    }
                }
            }
            if (messages.Length > 0)
            {
                TabPage messagesPage = new TabPage("Messages");
                txtMessages.Text = messages.ToString();
                messagesPage.Controls.Add(txtMessages);
                results.TabPages.Add(messagesPage);
                results.SelectedTab = messagesPage;
            }
        }

        /// <summary>
        /// Selects the next match of the text to find after the caret, from the start when there
        /// is none after it; false when there is none at all.
        /// </summary>
        public bool FindNext()
        {
            if (txtFind.Text.Length == 0)
                return false;
            Regex regex = FindHelper.GetRegEx(txtFind.Text, editorSettings);
            Match match = regex.Match(txtQuery.Text, Math.Min(txtQuery.SelectionStart + txtQuery.SelectionLength, txtQuery.Text.Length));
            if (!match.Success)
                match = regex.Match(txtQuery.Text);
            if (!match.Success)
                return false;
            txtQuery.Select(match.Index, match.Length);
            txtQuery.ScrollToCaret();
            return true;
        }

        private void OpenFile()
        {
            string[] files = GuiUtil.OpenFile(this, "SQL files (*.sql)|*.sql|All files (*.*)|*.*", false);
            if (files.Length == 0)
                return;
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
            if (saveAs || file.Length == 0)
                file = GuiUtil.SaveFile(this, "SQL files (*.sql)|*.sql", Path.GetFileName(file));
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
