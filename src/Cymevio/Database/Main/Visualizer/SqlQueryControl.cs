using System;
using System.Collections.Generic;
using System.Data;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Cymevio.Common.Framework.Settings;
using Cymevio.Database.Main.Logic;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Logic;
using Cymevio.Framework.Services;
using DevComponents.DotNetBar;

namespace Cymevio.Database.Main.Visualizer
{
    /// <summary>
    /// The SQL editor: each statement's result in its own tab and the failing ones in Messages;
    /// text is found with the editor's find options.
    /// </summary>
    public class SqlQueryControl : QueryEditorControl
    {
        private readonly ToolStripTextBox txtFind = new ToolStripTextBox();
        private readonly ToolStripButton btnMatchCase = new ToolStripButton("Aa");
        private readonly ToolStripButton btnWholeWord = new ToolStripButton("Whole word");
        private EditorSettings editorSettings = new EditorSettings();

        public SqlQueryControl() : base("SQL files (*.sql)|*.sql")
        {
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
            toolbar.Items.AddRange(new ToolStripItem[] { new ToolStripSeparator(), txtFind, btnFind, btnMatchCase, btnWholeWord });
        }

        public override void Init(Form parent, DatabaseProvider provider, IEditorService editorService, DockContainerItem item, IFrameworkServiceProvider sp, string filePath, string content)
        {
            base.Init(parent, provider, editorService, item, sp, filePath, content);
            if (editorService != null)
                editorSettings = editorService.EditorSettings;
            btnMatchCase.Checked = editorSettings.MatchCase;
            btnWholeWord.Checked = editorSettings.MatchWholeWord;
        }

        /// <summary>
        /// Comments alone are nothing to run.
        /// </summary>
        protected override bool IsEmpty(string text)
        {
            return QueryMachine.SplitStatements(text).Count == 0;
        }

        /// <summary>
        /// A statement at a time: a failing one is reported and the others still run.
        /// </summary>
        protected override void Run(string text)
        {
            DatabaseProvider current = CurrentProvider;
            if (current == null)
            {
                AddMessage("There is no connection to run the query on.");
                return;
            }
            List<string> statements = QueryMachine.SplitStatements(text);
            for (int i = 0; i < statements.Count; i++)
            {
                try
                {
                    AddResult("Result " + (i + 1), current.ExecuteSelect(statements[i]));
                }
                catch (Exception exp)
                {
                    AddMessage("Statement " + (i + 1) + ": " + exp.Message);
                }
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
    }
}
