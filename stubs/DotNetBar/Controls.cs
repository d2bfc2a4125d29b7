// Stand-in for DevComponents DotNetBar (a commercial library that can't be had here): the
// controls and forms the program places, each built on its Windows Forms counterpart.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DevComponents.DotNetBar.Metro.ColorTables;

namespace DevComponents.DotNetBar
{
    public class Office2007Form : Form
    {
        /// <summary>
        /// EnableGlass is only stored in this stub and changes nothing, whereas the library's form
        /// uses it to turn its glass frame on or off.
        /// </summary>
        public bool EnableGlass { get; set; }
    }

    public class StyleManagerAmbient : Component
    {
        public StyleManagerAmbient()
        {
        }

        public StyleManagerAmbient(IContainer container)
        {
            container.Add(this);
        }
    }

    /// <summary>
    /// The application's style and colour tint; a change recolours the bars of the open forms.
    /// </summary>
    public class StyleManager : Component
    {
        private static eStyle style = eStyle.Office2007Blue;
        private static Color colorTint = Color.Empty;
        private static bool styled;

        public StyleManager()
        {
        }

        public StyleManager(IContainer container)
        {
            container.Add(this);
        }

        public static MetroColorGeneratorParameters MetroColorGeneratorParameters { get; set; }

        public static eStyle Style
        {
            get { return style; }
            set { ChangeStyle(value, colorTint); }
        }

        public static Color ColorTint
        {
            get { return colorTint; }
            set { ChangeStyle(style, value); }
        }

        public eStyle ManagerStyle
        {
            get { return Style; }
            set { Style = value; }
        }

        public Color ManagerColorTint
        {
            get { return ColorTint; }
            set { ColorTint = value; }
        }

        public MetroColorGeneratorParameters MetroColorParameters
        {
            get { return MetroColorGeneratorParameters; }
            set { MetroColorGeneratorParameters = value; }
        }

        public static void ChangeStyle(eStyle newStyle, Color tint)
        {
            style = newStyle;
            colorTint = tint;
            styled = true;
            foreach (Form form in Application.OpenForms)
                Recolor(form);
        }

        internal static void ApplyTo(Bar bar)
        {
            if (!styled)
                return;
            Color back, fore;
            Colors(out back, out fore);
            bar.ApplyColors(back, fore);
        }

        private static void Recolor(Control control)
        {
            Bar bar = control as Bar;
            if (bar != null)
                ApplyTo(bar);
            foreach (Control child in control.Controls)
                Recolor(child);
        }

        /// <summary>
        /// The stub stands in for each style with one flat bar back colour, and white text for the
        /// dark ones, mixed one part tint to two parts style colour when a tint is set; the library
        /// paints each style from its full colour tables.
        /// </summary>
        private static void Colors(out Color back, out Color fore)
        {
            fore = SystemColors.ControlText;
            switch (style)
            {
                case eStyle.Office2007Blue: back = Color.FromArgb(191, 219, 255); break;
                case eStyle.Office2007Silver: back = Color.FromArgb(208, 212, 221); break;
                case eStyle.Office2007Black: back = Color.FromArgb(83, 83, 83); fore = Color.White; break;
                case eStyle.Office2007VistaGlass: back = Color.FromArgb(210, 220, 235); break;
                case eStyle.Office2010Blue: back = Color.FromArgb(207, 221, 238); break;
                case eStyle.Office2010Black: back = Color.FromArgb(110, 110, 110); fore = Color.White; break;
                case eStyle.Windows7Blue: back = Color.FromArgb(219, 229, 241); break;
                case eStyle.VisualStudio2010Blue: back = Color.FromArgb(156, 170, 193); break;
                case eStyle.Metro: back = Color.White; break;
                default: back = Color.FromArgb(233, 237, 241); break;
            }
            if (!colorTint.IsEmpty)
                back = Color.FromArgb((colorTint.R + 2 * back.R) / 3, (colorTint.G + 2 * back.G) / 3, (colorTint.B + 2 * back.B) / 3);
        }
    }

    public static class MessageBoxEx
    {
        /// <summary>
        /// Shows the plain Windows Forms message box, whereas the library's MessageBoxEx draws its
        /// own box in the current style.
        /// </summary>
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }

    public class ButtonX : Button
    {
        /// <summary>
        /// ColorTable and Style are only stored here and never reach the painting, unlike the
        /// library's ButtonX, which draws itself with them.
        /// </summary>
        public eButtonColor ColorTable { get; set; }
        public eDotNetBarStyle Style { get; set; }
    }

    public class LabelX : Label
    {
        public LabelX()
        {
            BackgroundStyle = new ElementStyle();
        }

        /// <summary>
        /// This background style is never painted in the stub, while the library's LabelX draws it
        /// behind its text.
        /// </summary>
        public ElementStyle BackgroundStyle { get; private set; }
    }

    /// <summary>
    /// A panel painted with its style: a gradient, a border and its text.
    /// </summary>
    public class PanelEx : Panel
    {
        public PanelEx()
        {
            Style = new ItemStyle();
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        public ItemStyle Style { get; private set; }
        public Color CanvasColor { get; set; }
        public eDotNetBarStyle ColorSchemeStyle { get; set; }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            PaintStyle(e.Graphics, ClientRectangle, Style, Text);
        }

        internal static void PaintStyle(Graphics graphics, Rectangle bounds, ItemStyle style, string text)
        {
            if (bounds.Width <= 0 || bounds.Height <= 0)
                return;
            Color back1 = style.BackColor1.GetColor();
            Color back2 = style.BackColor2.GetColor();
            if (back2.IsEmpty)
                back2 = back1;
            using (LinearGradientBrush brush = new LinearGradientBrush(bounds, back1, back2, style.GradientAngle))
                graphics.FillRectangle(brush, bounds);
            if (style.Border != eBorderType.None)
            {
                using (Pen pen = new Pen(style.BorderColor.GetColor(), Math.Max(1, style.BorderWidth)))
                {
                    if (style.BorderSide == eBorderSide.Bottom)
                        graphics.DrawLine(pen, bounds.Left, bounds.Bottom - 1, bounds.Right, bounds.Bottom - 1);
                    else
                        graphics.DrawRectangle(pen, bounds.X, bounds.Y, bounds.Width - 1, bounds.Height - 1);
                }
            }
            if (!string.IsNullOrEmpty(text))
            {
                using (StringFormat format = new StringFormat())
                using (SolidBrush textBrush = new SolidBrush(style.ForeColor.GetColor()))
                {
                    format.Alignment = style.Alignment;
                    format.LineAlignment = StringAlignment.Center;
                    if (!style.WordWrap)
                        format.FormatFlags = StringFormatFlags.NoWrap;
                    graphics.DrawString(text, SystemFonts.DefaultFont, textBrush, bounds, format);
                }
            }
        }
    }

    public class PanelDockContainer : PanelEx
    {
    }

    /// <summary>
    /// A panel with a title bar; a click on the title collapses it to the title or opens it again.
    /// </summary>
    public class ExpandablePanel : PanelEx
    {
        private const int TitleHeight = 24;
        private bool expanded = true;
        private int expandedHeight;
        private string titleText = "";

        public ExpandablePanel()
        {
            TitleStyle = new ItemStyle();
            Padding = new Padding(0, TitleHeight, 0, 0);
        }

        public ItemStyle TitleStyle { get; private set; }
        public bool ExpandOnTitleClick { get; set; }

        public string TitleText
        {
            get { return titleText; }
            set { titleText = value ?? ""; Invalidate(); }
        }

        public bool Expanded
        {
            get { return expanded; }
            set
            {
                if (expanded == value)
                    return;
                expanded = value;
                if (expanded)
                {
                    Height = expandedHeight;
                }
                else
                {
                    expandedHeight = Height;
                    Height = TitleHeight;
                }
            }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            PaintStyle(e.Graphics, new Rectangle(0, 0, Width, TitleHeight), TitleStyle, titleText);
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (ExpandOnTitleClick && e.Y < TitleHeight)
                Expanded = !Expanded;
        }
    }

    /// <summary>
    /// A panel that lays its items out one after another.
    /// </summary>
    public class ItemPanel : FlowLayoutPanel
    {
        public ItemPanel()
        {
            Items = new SubItemsCollection(this);
            Items.Changed += delegate { RefreshItems(); };
            BackgroundStyle = new ElementStyle();
            AutoScroll = true;
        }

        public SubItemsCollection Items { get; private set; }
        public ElementStyle BackgroundStyle { get; private set; }
        public bool ContainerControlProcessDialogKey { get; set; }
        public string LicenseKey { get; set; }
        public eDotNetBarStyle Style { get; set; }

        internal void RefreshItems()
        {
            SuspendLayout();
            Controls.Clear();
            foreach (BaseItem item in Items)
            {
                ItemContainer container = item as ItemContainer;
                if (container == null)
                {
                    Controls.Add(item.CreateControl());
                    continue;
                }
                container.OwnerPanel = this;
                WrapContents = container.MultiLine;
                foreach (BaseItem subItem in container.SubItems)
                    Controls.Add(subItem.CreateControl());
            }
            ResumeLayout();
        }
    }
}

namespace DevComponents.DotNetBar.Controls
{
    public class ListViewEx : ListView
    {
        public ListViewEx()
        {
            Border = new ElementStyle();
        }

        /// <summary>
        /// Border is created but never drawn here, unlike the library's ListViewEx, which paints
        /// its border from it.
        /// </summary>
        public ElementStyle Border { get; private set; }
    }

    public class ComboBoxEx : ComboBox
    {
    }

    /// <summary>
    /// A panel that can be slid out of view; closed, it is hidden and remembers where it stood.
    /// </summary>
    public class SlidePanel : UserControl
    {
        private bool isOpen = true;
        private Rectangle openBounds;

        /// <summary>
        /// SlideSide, SlideOutButtonVisible and UsesBlockingAnimation are only stored: here the
        /// panel opens and closes at once by showing or hiding, whereas the library's SlidePanel
        /// animates the slide toward its side.
        /// </summary>
        public eSlideSide SlideSide { get; set; }
        public bool SlideOutButtonVisible { get; set; }
        public bool UsesBlockingAnimation { get; set; }

        public bool IsOpen
        {
            get { return isOpen; }
            set
            {
                if (isOpen == value)
                    return;
                isOpen = value;
                if (!isOpen)
                    openBounds = Bounds;
                else if (!openBounds.IsEmpty)
                    Bounds = openBounds;
                Visible = isOpen;
            }
        }

        /// <summary>
        /// The panel with everything on it, drawn into the bitmap. (Mono's Control.DrawToBitmap
        /// draws a control without its children, so each visible child is drawn in turn.)
        /// </summary>
        public new void DrawToBitmap(Bitmap bitmap, Rectangle targetBounds)
        {
            DrawWithChildren(this, bitmap, targetBounds.Location);
        }

        private static void DrawWithChildren(Control control, Bitmap bitmap, Point at)
        {
            control.DrawToBitmap(bitmap, new Rectangle(at, control.Size));
            for (int i = control.Controls.Count - 1; i >= 0; i--)
            {
                Control child = control.Controls[i];
                if (child.Visible)
                    DrawWithChildren(child, bitmap, new Point(at.X + child.Left, at.Y + child.Top));
            }
        }

        public Rectangle OpenBounds
        {
            get { return isOpen ? Bounds : openBounds; }
            set
            {
                openBounds = value;
                if (isOpen)
                    Bounds = value;
            }
        }
    }

    public class PageSliderPage : Panel
    {
    }

    /// <summary>
    /// Pages of which one is shown at a time.
    /// </summary>
    public class PageSlider : Control
    {
        private PageSliderPage selectedPage;

        /// <summary>
        /// These settings are only stored: the stub shows the selected page filling the control,
        /// with no animation, indicator or margin of the next page, whereas the library's
        /// PageSlider scrolls between its pages.
        /// </summary>
        public int AnimationTime { get; set; }
        public bool IndicatorVisible { get; set; }
        public int NextPageVisibleMargin { get; set; }
        public int PageSpacing { get; set; }
        public eScrollBarVisibility ScrollBarVisibility { get; set; }

        public PageSliderPage SelectedPage
        {
            get { return selectedPage; }
            set
            {
                selectedPage = value;
                foreach (Control control in Controls)
                    control.Visible = control == selectedPage;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            e.Control.Dock = DockStyle.Fill;
            if (selectedPage == null && e.Control is PageSliderPage)
                SelectedPage = (PageSliderPage)e.Control;
            else
                e.Control.Visible = e.Control == selectedPage;
        }
    }
}
