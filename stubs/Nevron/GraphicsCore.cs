// Stand-in for Nevron Chart for .NET: Nevron.GraphicsCore, the value types and styles the chart model
// is made of (lengths, points, sizes, colours, fill/stroke/text/font/shadow styles) and the two
// import/export converters the wizard sets in preview mode. They only hold values; the renderer reads
// them.
using System;
using System.Drawing;
using Nevron.Dom;

namespace Nevron.GraphicsCore
{
    public enum NGraphicsUnit
    {
        Pixel,
        Point,
        Inch,
        Millimeter
    }

    public enum NRelativeUnit
    {
        ParentPercentage,
        RootPercentage
    }

    /// <summary>
    /// A length in a graphics unit or in percent of the parent's size.
    /// </summary>
    public struct NLength
    {
        public NLength(float value)
            : this(value, NGraphicsUnit.Point)
        {
        }

        public NLength(float value, NGraphicsUnit unit)
            : this()
        {
            Value = value;
            GraphicsUnit = unit;
            IsRelative = false;
        }

        public NLength(float value, NRelativeUnit unit)
            : this()
        {
            Value = value;
            RelativeUnit = unit;
            IsRelative = true;
        }

        public float Value { get; set; }

        public bool IsRelative { get; private set; }

        public NGraphicsUnit GraphicsUnit { get; private set; }

        public NRelativeUnit RelativeUnit { get; private set; }

        /// <summary>
        /// The length in pixels, given the parent's size in pixels (for relative lengths).
        /// </summary>
        public float ToPixels(float parentSize)
        {
            if (IsRelative)
            {
                return Value * parentSize / 100f;
            }
            switch (GraphicsUnit)
            {
                case NGraphicsUnit.Point:
                    return Value * 96f / 72f;
                case NGraphicsUnit.Inch:
                    return Value * 96f;
                case NGraphicsUnit.Millimeter:
                    return Value * 96f / 25.4f;
                default:
                    return Value;
            }
        }

        public override string ToString()
        {
            return Value + (IsRelative ? "%" : " " + GraphicsUnit);
        }
    }

    public struct NPointF
    {
        public NPointF(float x, float y)
            : this()
        {
            X = x;
            Y = y;
        }

        public float X { get; set; }

        public float Y { get; set; }

        public override string ToString()
        {
            return "{" + X + ", " + Y + "}";
        }
    }

    public struct NSizeF
    {
        public NSizeF(float width, float height)
            : this()
        {
            Width = width;
            Height = height;
        }

        public float Width { get; set; }

        public float Height { get; set; }

        public override string ToString()
        {
            return "{" + Width + ", " + Height + "}";
        }
    }

    public struct NPointL
    {
        public NPointL(NLength x, NLength y)
            : this()
        {
            X = x;
            Y = y;
        }

        public NLength X { get; set; }

        public NLength Y { get; set; }
    }

    public struct NSizeL
    {
        public NSizeL(NLength width, NLength height)
            : this()
        {
            Width = width;
            Height = height;
        }

        public NLength Width { get; set; }

        public NLength Height { get; set; }
    }

    /// <summary>
    /// The named colours, mapped by name to the System.Drawing colours.
    /// </summary>
    public enum KnownArgbColorValue
    {
        Transparent, AliceBlue, AntiqueWhite, Aqua, Aquamarine, Azure,
        Beige, Bisque, Black, BlanchedAlmond, Blue, BlueViolet,
        Brown, BurlyWood, CadetBlue, Chartreuse, Chocolate, Coral,
        CornflowerBlue, Cornsilk, Crimson, Cyan, DarkBlue, DarkCyan,
        DarkGoldenrod, DarkGray, DarkGreen, DarkKhaki, DarkMagenta, DarkOliveGreen,
        DarkOrange, DarkOrchid, DarkRed, DarkSalmon, DarkSeaGreen, DarkSlateBlue,
        DarkSlateGray, DarkTurquoise, DarkViolet, DeepPink, DeepSkyBlue, DimGray,
        DodgerBlue, Firebrick, FloralWhite, ForestGreen, Fuchsia, Gainsboro,
        GhostWhite, Gold, Goldenrod, Gray, Green, GreenYellow,
        Honeydew, HotPink, IndianRed, Indigo, Ivory, Khaki,
        Lavender, LavenderBlush, LawnGreen, LemonChiffon, LightBlue, LightCoral,
        LightCyan, LightGoldenrodYellow, LightGray, LightGreen, LightPink, LightSalmon,
        LightSeaGreen, LightSkyBlue, LightSlateGray, LightSteelBlue, LightYellow, Lime,
        LimeGreen, Linen, Magenta, Maroon, MediumAquamarine, MediumBlue,
        MediumOrchid, MediumPurple, MediumSeaGreen, MediumSlateBlue, MediumSpringGreen, MediumTurquoise,
        MediumVioletRed, MidnightBlue, MintCream, MistyRose, Moccasin, NavajoWhite,
        Navy, OldLace, Olive, OliveDrab, Orange, OrangeRed,
        Orchid, PaleGoldenrod, PaleGreen, PaleTurquoise, PaleVioletRed, PapayaWhip,
        PeachPuff, Peru, Pink, Plum, PowderBlue, Purple,
        Red, RosyBrown, RoyalBlue, SaddleBrown, Salmon, SandyBrown,
        SeaGreen, SeaShell, Sienna, Silver, SkyBlue, SlateBlue,
        SlateGray, Snow, SpringGreen, SteelBlue, Tan, Teal,
        Thistle, Tomato, Turquoise, Violet, Wheat, White,
        WhiteSmoke, Yellow, YellowGreen
    }

    /// <summary>
    /// An ARGB colour. The default value (all zero) is fully transparent, which the renderer reads as
    /// "automatic" where a colour is optional.
    /// </summary>
    public struct NArgbColor
    {
        private readonly int argb;

        public NArgbColor(Color color)
        {
            argb = color.ToArgb();
        }

        public NArgbColor(KnownArgbColorValue color)
        {
            argb = Color.FromName(color.ToString()).ToArgb();
        }

        public NArgbColor(byte a, byte r, byte g, byte b)
        {
            argb = Color.FromArgb(a, r, g, b).ToArgb();
        }

        public byte A
        {
            get { return (byte)((argb >> 24) & 0xFF); }
        }

        public byte R
        {
            get { return (byte)((argb >> 16) & 0xFF); }
        }

        public byte G
        {
            get { return (byte)((argb >> 8) & 0xFF); }
        }

        public byte B
        {
            get { return (byte)(argb & 0xFF); }
        }

        public Color ToColor()
        {
            return Color.FromArgb(argb);
        }

        public override string ToString()
        {
            return ToColor().ToString();
        }
    }

    public abstract class NFillStyle : ICloneable
    {
        /// <summary>
        /// The colour that stands for the fill (the only colour of a colour fill).
        /// </summary>
        public abstract NArgbColor GetPrimaryColor();

        public abstract object Clone();
    }

    public class NColorFillStyle : NFillStyle
    {
        public NColorFillStyle()
            : this(new NArgbColor(System.Drawing.Color.White))
        {
        }

        public NColorFillStyle(NArgbColor color)
        {
            Color = color;
        }

        public NColorFillStyle(KnownArgbColorValue color)
            : this(new NArgbColor(color))
        {
        }

        public NColorFillStyle(System.Drawing.Color color)
            : this(new NArgbColor(color))
        {
        }

        public NArgbColor Color { get; set; }

        public override NArgbColor GetPrimaryColor()
        {
            return Color;
        }

        public override object Clone()
        {
            return new NColorFillStyle(Color);
        }
    }

    public enum LinePattern
    {
        Solid,
        Dash,
        Dot,
        DashDot,
        DashDotDot
    }

    /// <summary>
    /// A line's colour, width and pattern. An empty (transparent) colour means "automatic": the
    /// renderer takes the series colour instead.
    /// </summary>
    public class NStrokeStyle : ICloneable
    {
        public NArgbColor m_Color;
        public NLength m_Width;

        public NStrokeStyle()
        {
            m_Width = new NLength(1, NGraphicsUnit.Point);
        }

        public NStrokeStyle(int width, KnownArgbColorValue color)
            : this((float)width, new NArgbColor(color).ToColor())
        {
        }

        public NStrokeStyle(float width, Color color)
        {
            m_Width = new NLength(width, NGraphicsUnit.Point);
            m_Color = new NArgbColor(color);
        }

        public Color Color
        {
            get { return m_Color.ToColor(); }
            set { m_Color = new NArgbColor(value); }
        }

        public NLength Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public LinePattern Pattern { get; set; }

        public object Clone()
        {
            NStrokeStyle copy = new NStrokeStyle();
            copy.m_Color = m_Color;
            copy.m_Width = m_Width;
            copy.Pattern = Pattern;
            return copy;
        }
    }

    public class NFontStyle : ICloneable
    {
        public NFontStyle()
            : this("Arial", new NLength(9, NGraphicsUnit.Point))
        {
        }

        public NFontStyle(string name, NLength emSize)
        {
            Name = name;
            EmSize = emSize;
            Style = FontStyle.Regular;
        }

        public NFontStyle(string name, float emSize)
            : this(name, new NLength(emSize, NGraphicsUnit.Point))
        {
        }

        public string Name { get; set; }

        public NLength EmSize { get; set; }

        public FontStyle Style { get; set; }

        /// <summary>
        /// A GDI+ font for this style, in points; the caller disposes it.
        /// </summary>
        public Font CreateFont()
        {
            float points = EmSize.IsRelative ? 9f : EmSize.ToPixels(0) * 72f / 96f;
            if (float.IsNaN(points) || points < 1f)
            {
                points = 1f;
            }
            if (points > 200f)
            {
                points = 200f;
            }
            return new Font(string.IsNullOrEmpty(Name) ? "Arial" : Name, points, Style, GraphicsUnit.Point);
        }

        public object Clone()
        {
            NFontStyle copy = new NFontStyle(Name, EmSize);
            copy.Style = Style;
            return copy;
        }
    }

    public class NTextStyle : ICloneable
    {
        public NTextStyle()
        {
            FontStyle = new NFontStyle();
            FillStyle = new NColorFillStyle(KnownArgbColorValue.Black);
        }

        public NFontStyle FontStyle { get; set; }

        /// <summary>
        /// The text colour.
        /// </summary>
        public NFillStyle FillStyle { get; set; }

        public object Clone()
        {
            NTextStyle copy = new NTextStyle();
            copy.FontStyle = FontStyle != null ? (NFontStyle)FontStyle.Clone() : null;
            copy.FillStyle = FillStyle != null ? (NFillStyle)FillStyle.Clone() : null;
            return copy;
        }
    }

    public enum ShadowType
    {
        None,
        Flat,
        Solid
    }

    public class NShadowStyle
    {
        public NShadowStyle()
        {
            Type = ShadowType.None;
            Color = new NArgbColor(System.Drawing.Color.FromArgb(90, 0, 0, 0));
            Offset = new NPointL(new NLength(3, NGraphicsUnit.Pixel), new NLength(3, NGraphicsUnit.Pixel));
        }

        public ShadowType Type { get; set; }

        public NArgbColor Color { get; set; }

        public NPointL Offset { get; set; }
    }

    /// <summary>
    /// Sets the size of the font styles met while importing or exporting.
    /// </summary>
    public class NFontStyleSizeConverter : INObjectConverter
    {
        public NFontStyleSizeConverter(NLength size)
        {
            Size = size;
        }

        public NLength Size { get; set; }

        public object Convert(object obj)
        {
            NFontStyle fontStyle = obj as NFontStyle;
            if (fontStyle != null)
            {
                NFontStyle copy = (NFontStyle)fontStyle.Clone();
                copy.EmSize = Size;
                return copy;
            }
            return obj;
        }
    }

    /// <summary>
    /// Holds how much label backplanes are inflated while importing or exporting; the stand-in's
    /// labels have no backplanes, so objects pass unchanged.
    /// </summary>
    public class NBackplaneStyleInflateConverter : INObjectConverter
    {
        public NBackplaneStyleInflateConverter(NSizeL inflate)
        {
            Inflate = inflate;
        }

        public NSizeL Inflate { get; set; }

        public object Convert(object obj)
        {
            return obj;
        }
    }
}
