// Stand-in for Stimulsoft Reports: the plain designer window StiReport.Design opens. It lists the data
// sources with their columns and the report's properties and meta tags, previews the rendered report
// and saves the template to ReportFile.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Stimulsoft.Report.Design
{
    /// <summary>
    /// This window only lists the data sources, report properties and meta tags, with Save and
    /// Preview buttons, and has no way to edit pages or components, unlike the Stimulsoft designer,
    /// which edits the report visually.
    /// </summary>
    public class StiDesignerForm : Form
    {
        private readonly StiReport report;
        private readonly TreeView dataTree = new TreeView { Dock = DockStyle.Fill };
        private readonly ListView propertyList = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
        private readonly SplitContainer split = new SplitContainer { Dock = DockStyle.Fill };
        private readonly ToolStripStatusLabel status = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
        private bool saved;

        public StiDesignerForm(StiReport report)
        {
            this.report = report;
            Text = StiOptions.Designer.DesignerTitle + " - " + report.ReportAlias;
            Size = new Size(900, 620);
            StartPosition = FormStartPosition.CenterScreen;

            var toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
            toolStrip.Items.Add(new ToolStripButton("Save", null, (sender, e) => SaveReport()));
            toolStrip.Items.Add(new ToolStripButton("Preview", null, (sender, e) => PreviewReport()));
            var menu = StiConfig.Services.GetService(typeof(StiMainMenuService)) as StiMainMenuService;
            if (menu != null && menu.AboutForm != null)
            {
                toolStrip.Items.Add(new ToolStripButton("About", null, (sender, e) => menu.AboutForm.ShowDialog(this)));
            }
            toolStrip.Items.Add(new ToolStripButton("Close", null, (sender, e) => Close()) { Alignment = ToolStripItemAlignment.Right });

            propertyList.Columns.Add("Property", 160);
            propertyList.Columns.Add("Value", 420);
            split.Panel1.Controls.Add(dataTree);
            split.Panel1.Controls.Add(new Label { Text = "Data Sources", Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold) });
            split.Panel2.Controls.Add(propertyList);
            split.Panel2.Controls.Add(new Label { Text = "Report", Dock = DockStyle.Top, Height = 22, TextAlign = ContentAlignment.MiddleLeft, Font = new Font(Font, FontStyle.Bold) });
            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(status);

            Controls.Add(split);
            Controls.Add(toolStrip);
            Controls.Add(statusStrip);
            FillLists();
            status.Text = report.DataSources.Count + " data source(s)";
        }

        /// <summary>
        /// Writes the template to ReportFile (asking for a file when there is none); false when cancelled.
        /// </summary>
        public bool SaveReport()
        {
            if (string.IsNullOrEmpty(report.ReportFile))
            {
                using (var dialog = new SaveFileDialog { Filter = "Report templates (*.mrt)|*.mrt|All files (*.*)|*.*", FileName = report.ReportAlias })
                {
                    if (dialog.ShowDialog(this) != DialogResult.OK)
                    {
                        return false;
                    }
                    report.ReportFile = dialog.FileName;
                }
            }
            report.SaveByExtension(report.ReportFile);
            saved = true;
            status.Text = "Saved to " + report.ReportFile;
            FillLists();
            return true;
        }

        /// <summary>
        /// Renders the report and shows it in a viewer window.
        /// </summary>
        public void PreviewReport()
        {
            report.Render(false);
            using (var viewer = new Viewer.StiViewerForm(report) { Text = "Preview - " + report.ReportAlias })
            {
                viewer.ShowDialog(this);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            split.SplitterDistance = ClientSize.Width / 3;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            var neverSaved = !saved && (string.IsNullOrEmpty(report.ReportFile) || !File.Exists(report.ReportFile));
            if (neverSaved && !StiOptions.Designer.DontAskSaveReport && e.CloseReason == CloseReason.UserClosing)
            {
                var answer = MessageBox.Show(this, "Save the report '" + report.ReportAlias + "'?", Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                e.Cancel = answer == DialogResult.Cancel || (answer == DialogResult.Yes && !SaveReport());
            }
            base.OnFormClosing(e);
        }

        private void FillLists()
        {
            dataTree.BeginUpdate();
            dataTree.Nodes.Clear();
            foreach (var source in report.DataSources)
            {
                var tableSource = source as Dictionary.StiDataTableSource;
                var node = dataTree.Nodes.Add(tableSource == null ? source.Name : source.Name + " (" + tableSource.NameInSource + ")");
                foreach (var column in source.Columns)
                {
                    node.Nodes.Add(column.Name + " : " + column.Type.Name);
                }
            }
            dataTree.ExpandAll();
            dataTree.EndUpdate();

            propertyList.Items.Clear();
            Action<string, string> add = (name, value) => propertyList.Items.Add(new ListViewItem(new[] { name, value ?? string.Empty }));
            add("Report name", report.ReportName);
            add("Report alias", report.ReportAlias);
            add("Report file", report.ReportFile);
            add("Pages", report.Pages.Count.ToString());
            add("Data sources", report.DataSources.Count.ToString());
            foreach (var tag in report.MetaTags)
            {
                add("Meta tag " + tag.Name, tag.Tag);
            }
        }
    }
}
