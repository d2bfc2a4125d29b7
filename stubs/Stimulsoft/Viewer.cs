// Stand-in for Stimulsoft Reports: the viewer. StiViewerControl shows the report's rendered pages one at
// a time with page navigation, zoom and an optional Close button; StiViewerForm is the window Show opens.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Stimulsoft.Report.Viewer
{
    public class StiViewerControl : UserControl
    {
        private readonly ToolStrip toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden };
        private readonly ToolStripButton previousButton = new ToolStripButton("< Previous");
        private readonly ToolStripButton nextButton = new ToolStripButton("Next >");
        private readonly ToolStripLabel pageLabel = new ToolStripLabel();
        private readonly ToolStripComboBox zoomBox = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, AutoSize = false, Width = 70 };
        private readonly ToolStripButton closeButton = new ToolStripButton("Close") { Alignment = ToolStripItemAlignment.Right };
        private readonly Panel scroller = new Panel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.FromArgb(128, 128, 128) };
        private readonly PageBox pageBox = new PageBox();
        private StiReport report;
        private int pageIndex;
        private float zoom = 1f;

        public StiViewerControl()
        {
            foreach (var percent in new[] { 50, 75, 100, 150, 200 })
            {
                zoomBox.Items.Add(percent + "%");
            }
            zoomBox.SelectedIndex = 2;
            zoomBox.SelectedIndexChanged += (sender, e) =>
            {
                zoom = int.Parse(((string)zoomBox.SelectedItem).TrimEnd('%')) / 100f;
                UpdateView();
            };
            previousButton.Click += (sender, e) => GoTo(pageIndex - 1);
            nextButton.Click += (sender, e) => GoTo(pageIndex + 1);
            closeButton.Click += (sender, e) => FindForm()?.Close();
            // This toolbar has no open, save, e-mail, page design or bookmarks items, so the
            // StiOptions.Viewer.Windows switches have nothing to hide here; in the real viewer
            // they show or hide those controls.
            toolStrip.Items.AddRange(new ToolStripItem[] { previousButton, pageLabel, nextButton, new ToolStripSeparator(), zoomBox, closeButton });
            scroller.Controls.Add(pageBox);
            scroller.Resize += (sender, e) => PlacePage();
            Controls.Add(scroller);
            Controls.Add(toolStrip);
            UpdateView();
        }

        /// <summary>
        /// The report whose rendered pages are shown; setting it goes to page one.
        /// </summary>
        public StiReport Report
        {
            get { return report; }
            set
            {
                report = value;
                pageIndex = 0;
                UpdateView();
            }
        }

        public bool ShowCloseButton
        {
            get { return closeButton.Visible; }
            set { closeButton.Visible = value; }
        }

        public bool ShowZoom
        {
            get { return zoomBox.Visible; }
            set { zoomBox.Visible = value; }
        }

        public int PageIndex
        {
            get { return pageIndex; }
        }

        public int PageCount
        {
            get { return report == null ? 0 : report.RenderedPages.Count; }
        }

        public void GoTo(int index)
        {
            pageIndex = Math.Max(0, Math.Min(index, PageCount - 1));
            UpdateView();
            scroller.AutoScrollPosition = Point.Empty;
        }

        /// <summary>
        /// Takes up the report's pages again and redraws.
        /// </summary>
        public override void Refresh()
        {
            UpdateView();
            base.Refresh();
        }

        private void UpdateView()
        {
            if (report != null && !report.IsRendered)
            {
                report.Render(false);
            }
            pageIndex = Math.Max(0, Math.Min(pageIndex, PageCount - 1));
            pageLabel.Text = PageCount == 0 ? "No pages" : string.Format("Page {0} of {1}", pageIndex + 1, PageCount);
            previousButton.Enabled = pageIndex > 0;
            nextButton.Enabled = pageIndex < PageCount - 1;
            pageBox.Page = PageCount == 0 ? null : report.RenderedPages[pageIndex];
            pageBox.PointScale = zoom * 96f / 72f;
            PlacePage();
            pageBox.Invalidate();
        }

        private void PlacePage()
        {
            var page = pageBox.Page;
            pageBox.Visible = page != null;
            if (page == null)
            {
                return;
            }
            pageBox.Size = new Size((int)(page.PageWidth * pageBox.PointScale), (int)(page.PageHeight * pageBox.PointScale));
            var left = Math.Max(10, (scroller.ClientSize.Width - pageBox.Width) / 2);
            pageBox.Location = new Point(left + scroller.AutoScrollPosition.X, 10 + scroller.AutoScrollPosition.Y);
            scroller.AutoScrollMinSize = new Size(pageBox.Width + 20, pageBox.Height + 20);
        }

        /// <summary>
        /// Paints one rendered page at the given pixels per point.
        /// </summary>
        private class PageBox : Control
        {
            public PageBox()
            {
                SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            public Components.StiPage Page { get; set; }

            public float PointScale { get; set; } = 1f;

            protected override void OnPaint(PaintEventArgs e)
            {
                if (Page != null)
                {
                    e.Graphics.TextRenderingHint = System.Drawing.Text.TextRenderingHint.AntiAlias;
                    Page.Paint(e.Graphics, PointScale);
                }
            }
        }
    }

    /// <summary>
    /// The window StiReport.Show opens.
    /// </summary>
    public class StiViewerForm : Form
    {
        public StiViewerForm(StiReport report)
        {
            Text = StiOptions.Viewer.ViewerTitle + " - " + report.ReportAlias;
            Size = new Size(900, 760);
            StartPosition = FormStartPosition.CenterScreen;
            ViewerControl = new StiViewerControl { Dock = DockStyle.Fill, Report = report };
            Controls.Add(ViewerControl);
        }

        public StiViewerControl ViewerControl { get; private set; }
    }
}
