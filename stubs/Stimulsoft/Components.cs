// Stand-in for Stimulsoft Reports: report components. A page holds components placed in points
// (1/72 inch); rendered pages hold text boxes, which the page paints onto any Graphics, and a page
// draws a thumbnail of the report's first rendered page.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace Stimulsoft.Report.Components
{
    /// <summary>
    /// Report components that hold a position and size in points and paint themselves onto a
    /// Graphics at a given scale. Adding to a page's Components collection sets the item's Page.
    /// GetThumbnail renders the report when it is not yet rendered and fits its first rendered
    /// page, centred, into a white bitmap. That page paints each of its components that is not a
    /// page, and each text box draws its fill, its border and one line of text cut with an
    /// ellipsis.
    /// </summary>
    public enum StiTextHorAlignment
    {
        Left,
        Center,
        Right
    }

    public abstract class StiComponent
    {
        public string Name { get; set; }

        public float Left { get; set; }

        public float Top { get; set; }

        public float Width { get; set; }

        public float Height { get; set; }

        public StiPage Page { get; internal set; }

        internal abstract void Paint(Graphics g, float scale);
    }

    /// <summary>
    /// A line of text in a box; the text is cut at the box's edge.
    /// </summary>
    public class StiText : StiComponent
    {
        public string Text { get; set; }

        public float FontSize { get; set; } = 8;

        public bool Bold { get; set; }

        public StiTextHorAlignment HorAlignment { get; set; }

        public bool Border { get; set; }

        public Color BackColor { get; set; } = Color.Empty;

        public Color TextColor { get; set; } = Color.Black;

        internal override void Paint(Graphics g, float scale)
        {
            var box = new RectangleF(Left * scale, Top * scale, Width * scale, Height * scale);
            if (!BackColor.IsEmpty)
            {
                using (var brush = new SolidBrush(BackColor))
                {
                    g.FillRectangle(brush, box);
                }
            }
            if (Border)
            {
                using (var pen = new Pen(Color.FromArgb(160, 160, 160), Math.Max(1f, 0.5f * scale)))
                {
                    g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                }
            }
            if (string.IsNullOrEmpty(Text) || FontSize * scale < 1f)
            {
                return;
            }
            var padding = 2 * scale;
            var textBox = new RectangleF(box.X + padding, box.Y, Math.Max(1f, box.Width - 2 * padding), box.Height);
            using (var font = new Font(FontFamily.GenericSansSerif, FontSize * scale, Bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel))
            using (var brush = new SolidBrush(TextColor))
            using (var format = new StringFormat(StringFormatFlags.NoWrap))
            {
                format.Trimming = StringTrimming.EllipsisCharacter;
                format.LineAlignment = StringAlignment.Center;
                format.Alignment = HorAlignment == StiTextHorAlignment.Left ? StringAlignment.Near
                    : HorAlignment == StiTextHorAlignment.Right ? StringAlignment.Far : StringAlignment.Center;
                g.DrawString(Text, font, brush, textBox, format);
            }
        }
    }

    /// <summary>
    /// A page of the template, or a page of the rendered report. Sizes are in points (A4 by default).
    /// </summary>
    public class StiPage : StiComponent
    {
        public StiPage()
            : this(null)
        {
        }

        public StiPage(StiReport report)
        {
            Report = report;
            Name = "Page1";
            PageWidth = 595.3f;
            PageHeight = 841.9f;
            Components = new StiComponentsCollection(this);
        }

        public StiReport Report { get; internal set; }

        public float PageWidth { get; set; }

        public float PageHeight { get; set; }

        public StiComponentsCollection Components { get; private set; }

        /// <summary>
        /// True for a page of the rendered report.
        /// </summary>
        public bool IsRendered { get; internal set; }

        /// <summary>
        /// Copies only the page's direct components, into a collection with no page, so adding them
        /// leaves their Page unchanged; Stimulsoft's GetComponents also returns components nested
        /// inside containers.
        /// </summary>
        public StiComponentsCollection GetComponents()
        {
            var all = new StiComponentsCollection(null);
            foreach (var component in Components)
            {
                all.Add(component);
            }
            return all;
        }

        /// <summary>
        /// Draws the report's first rendered page (rendering the report first if it is not rendered)
        /// scaled into a white image of the given size.
        /// </summary>
        public Image GetThumbnail(int width, int height)
        {
            var page = this;
            if (!IsRendered && Report != null)
            {
                if (!Report.IsRendered)
                {
                    Report.Render(false);
                }
                page = Report.RenderedPages.Count > 0 ? Report.RenderedPages[0] : this;
            }
            var bitmap = new Bitmap(Math.Max(1, width), Math.Max(1, height));
            using (var g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                var scale = Math.Min((width - 2) / page.PageWidth, (height - 2) / page.PageHeight);
                g.TranslateTransform((width - page.PageWidth * scale) / 2, (height - page.PageHeight * scale) / 2);
                page.Paint(g, scale);
                g.DrawRectangle(Pens.Gray, 0, 0, page.PageWidth * scale, page.PageHeight * scale);
            }
            return bitmap;
        }

        internal override void Paint(Graphics g, float scale)
        {
            g.FillRectangle(Brushes.White, 0, 0, PageWidth * scale, PageHeight * scale);
            foreach (var component in Components.Where(c => !(c is StiPage)))
            {
                component.Paint(g, scale);
            }
        }
    }

    public class StiComponentsCollection : Collection<StiComponent>
    {
        private readonly StiPage page;

        public StiComponentsCollection(StiPage page)
        {
            this.page = page;
        }

        public StiComponent this[string name]
        {
            get { return this.FirstOrDefault(c => c.Name == name); }
        }

        protected override void InsertItem(int index, StiComponent item)
        {
            if (page != null)
            {
                item.Page = page;
            }
            base.InsertItem(index, item);
        }
    }
}
