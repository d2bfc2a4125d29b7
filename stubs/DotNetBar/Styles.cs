// Stand-in for DevComponents DotNetBar (a commercial library that can't be had here): the style
// objects that the designers fill. They are kept as plain properties; PanelEx and ExpandablePanel
// paint with ItemStyle's colours.
using System.Collections.Generic;
using System.Drawing;

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The look of an element: background, text colour, padding and corners.
    /// </summary>
    public class ElementStyle
    {
        public ElementStyle()
        {
            Class = "";
            Name = "";
            BackColor = Color.Empty;
            BackColor2 = Color.Empty;
            TextColor = Color.Empty;
        }

        public string Class { get; set; }
        public string Name { get; set; }
        public eCornerType CornerType { get; set; }
        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public int BackColorGradientAngle { get; set; }
        public Color TextColor { get; set; }
        public int PaddingLeft { get; set; }
        public int PaddingRight { get; set; }
        public int PaddingTop { get; set; }
        public int PaddingBottom { get; set; }
        public Image BackgroundImage { get; set; }
        public eStyleBackgroundImage BackgroundImagePosition { get; set; }
    }

    public class ElementStyleCollection : List<ElementStyle>
    {
    }

    /// <summary>
    /// A colour given either directly or as a part of the current colour scheme.
    /// </summary>
    public class ItemStyleColor
    {
        private readonly Color schemeDefault;

        public ItemStyleColor(Color schemeDefault)
        {
            this.schemeDefault = schemeDefault;
            Color = Color.Empty;
        }

        public Color Color { get; set; }
        public eColorSchemePart ColorSchemePart { get; set; }

        public Color GetColor()
        {
            if (!Color.IsEmpty)
                return Color;
            switch (ColorSchemePart)
            {
                case eColorSchemePart.BarBackground:
                case eColorSchemePart.PanelBackground:
                    return SystemColors.Control;
                case eColorSchemePart.BarBackground2:
                case eColorSchemePart.PanelBackground2:
                    return SystemColors.ControlLight;
                case eColorSchemePart.BarCaptionInactiveBackground:
                case eColorSchemePart.BarCaptionInactiveBackground2:
                    return SystemColors.InactiveCaption;
                case eColorSchemePart.BarCaptionInactiveText:
                    return SystemColors.InactiveCaptionText;
                case eColorSchemePart.BarDockedBorder:
                case eColorSchemePart.PanelBorder:
                    return SystemColors.ControlDark;
                case eColorSchemePart.ItemText:
                case eColorSchemePart.PanelText:
                    return SystemColors.ControlText;
                default:
                    return schemeDefault;
            }
        }
    }

    /// <summary>
    /// The look of a panel or of its title: a gradient between two colours, a border and the text.
    /// </summary>
    public class ItemStyle
    {
        public ItemStyle()
        {
            BackColor1 = new ItemStyleColor(SystemColors.Control);
            BackColor2 = new ItemStyleColor(Color.Empty);
            BorderColor = new ItemStyleColor(SystemColors.ControlDark);
            ForeColor = new ItemStyleColor(SystemColors.ControlText);
            BorderWidth = 1;
            Alignment = StringAlignment.Near;
        }

        public StringAlignment Alignment { get; set; }
        public ItemStyleColor BackColor1 { get; private set; }
        public ItemStyleColor BackColor2 { get; private set; }
        public ItemStyleColor BorderColor { get; private set; }
        public ItemStyleColor ForeColor { get; private set; }
        public eBorderType Border { get; set; }
        public eBorderSide BorderSide { get; set; }
        public int BorderWidth { get; set; }
        public int CornerDiameter { get; set; }
        public eCornerType CornerType { get; set; }
        public int GradientAngle { get; set; }
        public eBackgroundImagePosition BackgroundImagePosition { get; set; }
        public bool WordWrap { get; set; }
    }
}

namespace DevComponents.DotNetBar
{
    /// <summary>
    /// The widths of the four sides of a frame.
    /// </summary>
    public struct Thickness
    {
        public Thickness(double uniform) : this()
        {
            Left = Top = Right = Bottom = uniform;
        }

        public double Left { get; set; }
        public double Top { get; set; }
        public double Right { get; set; }
        public double Bottom { get; set; }

        public double Horizontal
        {
            get { return Left + Right; }
        }
    }
}
