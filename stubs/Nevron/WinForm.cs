// Stand-in for Nevron Chart for .NET: the Windows Forms side. Nevron.Chart.WinForm holds
// NChartControl, a control that paints its document plainly and repaints on Refresh/Invalidate;
// Nevron.Chart.Windows holds NChartImage, which renders a document into a bitmap.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Nevron.Chart.WinForm
{
    /// <summary>
    /// Shows a chart document. Document is never null.
    /// </summary>
    public class NChartControl : Control
    {
        private NDocument document = new NDocument();

        public NChartControl()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NDocument Document
        {
            get { return document; }
            set
            {
                document = value ?? new NDocument();
                Invalidate();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NChartCollection Charts
        {
            get { return document.Charts; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public NLegendCollection Legends
        {
            get { return document.Legends; }
        }

        protected override Size DefaultSize
        {
            get { return new Size(400, 300); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            document.Paint(e.Graphics, ClientRectangle);
        }
    }
}

namespace Nevron.Chart.Windows
{
    /// <summary>
    /// Renders chart documents without a control.
    /// </summary>
    public static class NChartImage
    {
        /// <summary>
        /// A new bitmap of the given size with the document painted on it; the caller disposes it.
        /// </summary>
        public static Bitmap Render(NDocument document, int width, int height)
        {
            if (document == null)
            {
                throw new ArgumentNullException("document");
            }
            Bitmap bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                document.Paint(graphics, new Rectangle(0, 0, bitmap.Width, bitmap.Height));
            }
            return bitmap;
        }
    }
}
