// Stand-in for Stimulsoft Reports: the rendering events and the small progress window Render(true)
// shows while the data sources are laid out.
using System;
using System.Drawing;
using System.Windows.Forms;
using Stimulsoft.Report.Events;

namespace Stimulsoft.Report.Events
{
    public delegate void StiRenderingEventHandler(object sender, StiRenderingEventArgs e);

    /// <summary>
    /// Raised before each data source is rendered.
    /// </summary>
    public class StiRenderingEventArgs : EventArgs
    {
        public StiRenderingEventArgs(string dataSourceName, int index, int count)
        {
            DataSourceName = dataSourceName;
            Index = index;
            Count = count;
        }

        public string DataSourceName { get; private set; }

        public int Index { get; private set; }

        public int Count { get; private set; }
    }
}

namespace Stimulsoft.Report.Dialogs
{
    public class StiProgressForm : Form
    {
        private readonly Label label = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public StiProgressForm(StiReport report)
        {
            Text = report.ReportAlias;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(320, 70);
            ShowInTaskbar = false;
            label.Text = "Rendering...";
            Controls.Add(label);
            report.Rendering += OnRendering;
            FormClosed += (sender, e) => report.Rendering -= OnRendering;
        }

        private void OnRendering(object sender, StiRenderingEventArgs e)
        {
            label.Text = string.Format("Rendering {0} ({1} of {2})...", e.DataSourceName, e.Index + 1, e.Count);
            label.Refresh();
        }
    }
}
