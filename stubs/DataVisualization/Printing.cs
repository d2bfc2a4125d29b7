// Stand-in for System.Windows.Forms.DataVisualization (MS Chart): printing. A PrintDocument draws the
// chart, scaled to fit the page's margins, through the same renderer as the screen.
using System.Drawing;
using System.Drawing.Printing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class PrintingManager : IDisposable
    {
        private readonly Chart chart;
        private PrintDocument document;

        internal PrintingManager(Chart chart)
        {
            this.chart = chart;
        }

        public PrintDocument PrintDocument
        {
            get
            {
                if (document == null)
                {
                    document = new PrintDocument();
                    document.PrintPage += OnPrintPage;
                }
                return document;
            }
            set
            {
                if (document != null)
                {
                    document.PrintPage -= OnPrintPage;
                }
                document = value;
                if (document != null)
                {
                    document.PrintPage += OnPrintPage;
                }
            }
        }

        public void Print(bool showPrintDialog)
        {
            if (showPrintDialog)
            {
                using (var dialog = new PrintDialog())
                {
                    dialog.Document = PrintDocument;
                    dialog.UseEXDialog = true;
                    if (dialog.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                }
            }
            PrintDocument.Print();
        }

        public void PrintPreview()
        {
            using (var dialog = new PrintPreviewDialog())
            {
                dialog.Document = PrintDocument;
                dialog.ShowDialog();
            }
        }

        public void PageSetup()
        {
            using (var dialog = new PageSetupDialog())
            {
                dialog.Document = PrintDocument;
                dialog.ShowDialog();
            }
        }

        public void Dispose()
        {
            if (document != null)
            {
                document.Dispose();
                document = null;
            }
        }

        private void OnPrintPage(object sender, PrintPageEventArgs e)
        {
            var size = new Size(Math.Max(1, chart.Width), Math.Max(1, chart.Height));
            var page = e.MarginBounds;
            var scale = Math.Min((float)page.Width / size.Width, (float)page.Height / size.Height);
            var state = e.Graphics.Save();
            e.Graphics.TranslateTransform(page.X, page.Y);
            e.Graphics.ScaleTransform(scale, scale);
            ChartRenderer.Draw(chart, e.Graphics, new Rectangle(Point.Empty, size));
            e.Graphics.Restore(state);
            e.HasMorePages = false;
        }
    }
}
