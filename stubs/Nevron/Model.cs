// Stand-in for Nevron Chart for .NET and Nevron UI: the small namespaces (licence, value formatters,
// converters, NDoubleList, the text style editor, ScrollBarEventArgs), Nevron.GraphicsCore (lengths,
// points, colours, fill/stroke/font/text/shadow styles) and the enumerations of Nevron.Chart. They
// only hold values; the renderer reads them.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace Nevron
{
    /// <summary>A licence key. Only stored: nothing checks it.</summary>
    public class NLicense
    {
        public NLicense(string key) { Key = key; }
        public string Key { get; private set; }
    }

    /// <summary>Holds the licence set by the program; SetLicense does nothing once LockLicense is on.</summary>
    public sealed class NLicenseManager
    {
        private NLicenseManager() { }
        public static NLicenseManager Instance { get; } = new NLicenseManager();
        public NLicense License { get; private set; }
        public bool LockLicense { get; set; }

        public void SetLicense(NLicense license)
        {
            if (!LockLicense) License = license;
        }
    }

    public enum NumericValueFormat { General, Currency, Percentage, Scientific }

    public enum DateTimeValueFormat { ShortDate, FullDateTime, IncludeDayMonth }
}

namespace Nevron.Dom
{
    /// <summary>Turns a value into the text of axis and data labels, with a .NET format string.</summary>
    public abstract class NValueFormatter
    {
        public string FormatSpecifier { get; set; }
        public abstract string FormatValue(double value);
    }

    public class NNumericValueFormatter : NValueFormatter
    {
        public NNumericValueFormatter(NumericValueFormat format)
            : this(format == NumericValueFormat.Currency ? "C" : format == NumericValueFormat.Percentage ? "P"
                : format == NumericValueFormat.Scientific ? "E" : "G")
        {
        }

        public NNumericValueFormatter(string formatSpecifier) { FormatSpecifier = formatSpecifier; }

        public override string FormatValue(double value)
        {
            try { return value.ToString(FormatSpecifier, CultureInfo.CurrentCulture); }
            catch (FormatException) { return value.ToString(CultureInfo.CurrentCulture); }
        }
    }

    /// <summary>Formats values that are OLE automation dates.</summary>
    public class NDateTimeValueFormatter : NValueFormatter
    {
        public NDateTimeValueFormatter(DateTimeValueFormat format)
        {
            FormatSpecifier = format == DateTimeValueFormat.FullDateTime ? "G" : format == DateTimeValueFormat.IncludeDayMonth ? "dd MMM" : "d";
        }

        public override string FormatValue(double value)
        {
            if (!(value >= -657435.0 && value <= 2958465.0)) return value.ToString(CultureInfo.CurrentCulture);
            try { return DateTime.FromOADate(value).ToString(FormatSpecifier, CultureInfo.CurrentCulture); }
            catch (FormatException) { return DateTime.FromOADate(value).ToString(CultureInfo.CurrentCulture); }
        }
    }

    /// <summary>Changes objects while a document is imported or exported (the stand-in neither imports nor exports).</summary>
    public interface INObjectConverter { }

    public class NNodeTreeAttributeConverter : INObjectConverter
    {
        public INObjectConverter[] Converters { get; set; } = new INObjectConverter[0];
    }
}

namespace Nevron.Collections
{
    public class NDoubleList : List<double> { }
}

namespace Nevron.Editors
{
    /// <summary>Edits a text style with the Windows Forms font dialog.</summary>
    public static class NTextStyleTypeEditor
    {
        /// <summary>On OK, result is an edited copy of the style (a new one when textStyle is null).</summary>
        public static bool Edit(NTextStyle textStyle, out NTextStyle result)
        {
            result = textStyle;
            NTextStyle edited = textStyle != null ? (NTextStyle)textStyle.Clone() : new NTextStyle();
            using (FontDialog dialog = new FontDialog())
            using (Font font = edited.FontStyle.CreateFont())
            {
                dialog.ShowColor = true;
                dialog.Font = font;
                dialog.Color = edited.FillStyle.GetPrimaryColor().ToColor();
                if (dialog.ShowDialog() != DialogResult.OK) return false;
                edited.FontStyle = new NFontStyle(dialog.Font.Name, new NLength(dialog.Font.SizeInPoints, NGraphicsUnit.Point)) { Style = dialog.Font.Style };
                edited.FillStyle = new NColorFillStyle(new NArgbColor(dialog.Color));
            }
            result = edited;
            return true;
        }
    }
}

namespace Nevron.Interop
{
    public static class NColorInterop
    {
        public static Color ToColor(NArgbColor color) { return color.ToColor(); }
    }
}

namespace Nevron.UI.WinForm.Controls
{
    public class ScrollBarEventArgs : EventArgs { }
}

namespace Nevron.GraphicsCore
{
    public enum NGraphicsUnit { Pixel, Point }

    public enum NRelativeUnit { ParentPercentage }

    /// <summary>A length in a graphics unit or in percent of the parent's size.</summary>
    public struct NLength
    {
        public float Value;
        public readonly bool IsRelative;
        public readonly NGraphicsUnit GraphicsUnit;

        public NLength(float value, NGraphicsUnit unit) { Value = value; GraphicsUnit = unit; IsRelative = false; }
        public NLength(float value, NRelativeUnit unit) { Value = value; GraphicsUnit = NGraphicsUnit.Pixel; IsRelative = true; }

        /// <summary>The length in pixels; parentSize (in pixels) is what a relative length is a percentage of.</summary>
        public float ToPixels(float parentSize)
        {
            return IsRelative ? Value * parentSize / 100f : GraphicsUnit == NGraphicsUnit.Point ? Value * 96f / 72f : Value;
        }
    }

    public struct NPointF
    {
        public NPointF(float x, float y) : this() { X = x; Y = y; }
        public float X { get; set; }
        public float Y { get; set; }
    }

    public struct NSizeF
    {
        public NSizeF(float width, float height) : this() { Width = width; Height = height; }
        public float Width { get; set; }
        public float Height { get; set; }
    }

    public struct NPointL
    {
        public NPointL(NLength x, NLength y) : this() { X = x; Y = y; }
        public NLength X { get; set; }
        public NLength Y { get; set; }
    }

    public struct NSizeL
    {
        public NSizeL(NLength width, NLength height) : this() { Width = width; Height = height; }
        public NLength Width { get; set; }
        public NLength Height { get; set; }
    }

    /// <summary>The named colours, mapped by name to the System.Drawing colours.</summary>
    public enum KnownArgbColorValue
    {
        Transparent, AliceBlue, AntiqueWhite, Aqua, Aquamarine, Azure, Beige, Bisque, Black, BlanchedAlmond, Blue,
        BlueViolet, Brown, BurlyWood, CadetBlue, Chartreuse, Chocolate, Coral, CornflowerBlue, Cornsilk, Crimson, Cyan,
        DarkBlue, DarkCyan, DarkGoldenrod, DarkGray, DarkGreen, DarkKhaki, DarkMagenta, DarkOliveGreen, DarkOrange,
        DarkOrchid, DarkRed, DarkSalmon, DarkSeaGreen, DarkSlateBlue, DarkSlateGray, DarkTurquoise, DarkViolet, DeepPink,
        DeepSkyBlue, DimGray, DodgerBlue, Firebrick, FloralWhite, ForestGreen, Fuchsia, Gainsboro, GhostWhite, Gold,
        Goldenrod, Gray, Green, GreenYellow, Honeydew, HotPink, IndianRed, Indigo, Ivory, Khaki, Lavender, LavenderBlush,
        LawnGreen, LemonChiffon, LightBlue, LightCoral, LightCyan, LightGoldenrodYellow, LightGray, LightGreen, LightPink,
        LightSalmon, LightSeaGreen, LightSkyBlue, LightSlateGray, LightSteelBlue, LightYellow, Lime, LimeGreen, Linen,
        Magenta, Maroon, MediumAquamarine, MediumBlue, MediumOrchid, MediumPurple, MediumSeaGreen, MediumSlateBlue,
        MediumSpringGreen, MediumTurquoise, MediumVioletRed, MidnightBlue, MintCream, MistyRose, Moccasin, NavajoWhite,
        Navy, OldLace, Olive, OliveDrab, Orange, OrangeRed, Orchid, PaleGoldenrod, PaleGreen, PaleTurquoise, PaleVioletRed,
        PapayaWhip, PeachPuff, Peru, Pink, Plum, PowderBlue, Purple, Red, RosyBrown, RoyalBlue, SaddleBrown, Salmon,
        SandyBrown, SeaGreen, SeaShell, Sienna, Silver, SkyBlue, SlateBlue, SlateGray, Snow, SpringGreen, SteelBlue, Tan,
        Teal, Thistle, Tomato, Turquoise, Violet, Wheat, White, WhiteSmoke, Yellow, YellowGreen
    }

    /// <summary>An ARGB colour. The default value is fully transparent, which the renderer reads as "automatic".</summary>
    public struct NArgbColor
    {
        private readonly Color color;
        public NArgbColor(Color color) { this.color = color; }
        public NArgbColor(KnownArgbColorValue color) : this(Color.FromName(color.ToString())) { }
        public Color ToColor() { return color; }
    }

    public abstract class NFillStyle : ICloneable
    {
        public abstract NArgbColor GetPrimaryColor();
        public object Clone() { return MemberwiseClone(); }
    }

    public class NColorFillStyle : NFillStyle
    {
        public NColorFillStyle(NArgbColor color) { Color = color; }
        public NColorFillStyle(KnownArgbColorValue color) : this(new NArgbColor(color)) { }
        public NArgbColor Color { get; set; }
        public override NArgbColor GetPrimaryColor() { return Color; }
    }

    public enum LinePattern { Solid, Dash }

    /// <summary>A line's colour, width and pattern; an empty colour means the series colour.</summary>
    public class NStrokeStyle
    {
        public NArgbColor m_Color;
        public NLength m_Width = new NLength(1, NGraphicsUnit.Point);

        public NStrokeStyle() { }
        public NStrokeStyle(int width, KnownArgbColorValue color) { m_Width.Value = width; m_Color = new NArgbColor(color); }

        public Color Color { get { return m_Color.ToColor(); } set { m_Color = new NArgbColor(value); } }
        public LinePattern Pattern { get; set; }
    }

    public class NFontStyle : ICloneable
    {
        public NFontStyle(string name, NLength emSize) { Name = name; EmSize = emSize; }
        public string Name { get; set; }
        public NLength EmSize { get; set; }
        public FontStyle Style { get; set; }

        /// <summary>A GDI+ font for this style; the caller disposes it.</summary>
        public Font CreateFont()
        {
            float points = EmSize.IsRelative ? 9f : Math.Max(1f, Math.Min(200f, EmSize.ToPixels(0) * 72f / 96f));
            return new Font(string.IsNullOrEmpty(Name) ? "Arial" : Name, points, Style, GraphicsUnit.Point);
        }

        public object Clone() { return MemberwiseClone(); }
    }

    public class NTextStyle : ICloneable
    {
        public NFontStyle FontStyle { get; set; } = new NFontStyle("Arial", new NLength(9, NGraphicsUnit.Point));
        public NFillStyle FillStyle { get; set; } = new NColorFillStyle(KnownArgbColorValue.Black);

        public object Clone()
        {
            return new NTextStyle { FontStyle = (NFontStyle)FontStyle?.Clone(), FillStyle = (NFillStyle)FillStyle?.Clone() };
        }
    }

    public enum ShadowType { None, Flat }

    public class NShadowStyle
    {
        public ShadowType Type { get; set; }
    }

    /// <summary>Scales font sizes on import/export; kept only.</summary>
    public class NFontStyleSizeConverter : INObjectConverter
    {
        public NFontStyleSizeConverter(NLength size) { }
    }

    /// <summary>Inflates label backplanes on import/export; kept only.</summary>
    public class NBackplaneStyleInflateConverter : INObjectConverter
    {
        public NBackplaneStyleInflateConverter(NSizeL inflate) { }
    }
}

namespace Nevron.Chart
{
    /// <summary>Each value names the class N{value}Series, which NSeriesCollection.Add creates.</summary>
    public enum SeriesType
    {
        Bar, Line, Area, Pie, Point, Bubble, Stock, FloatBar, GridSurface, MeshSurface, TriangulatedSurface, Shape,
        HighLow, SmoothLine, Venn, StepLine, ErrorBar, Funnel, BoxAndWhiskers, SmoothArea, Kagi, Renko, PointAndFigure,
        ThreeLineBreak
    }

    /// <summary>The first five are a cartesian chart's Axes[0..4] in this order.</summary>
    public enum StandardAxis { PrimaryY, SecondaryY, PrimaryX, SecondaryX, Depth, PolarOrRadarAxis }

    public enum PredefinedProjection
    {
        Orthogonal, OrthogonalElevated, OrthogonalHorizontalLeft, OrthogonalHorizontalRight, OrthogonalHalf,
        OrthogonalHalfHorizontalLeft, OrthogonalHalfHorizontalRight, OrthogonalHalfRotated, OrthogonalHalfElevated,
        OrthogonalTop, Perspective, PerspectiveHorizontalLeft, PerspectiveHorizontalRight, PerspectiveRotated,
        PerspectiveElevated, PerspectiveTilted, Isometric315_2, Isometric30, XAbove0, Plane_XY, Plane_XZ
    }

    public enum ProjectionType { Orthogonal, Perspective }
    public enum BoundsMode { None, Fit, Stretch }
    public enum ChartWallType { BackWall, FloorWall, LeftWall }
    public enum PredefinedLightModel { Ambient, Headlight }
    public enum PredefinedChartStyle { Vertical, HorizontalLeft }

    /// <summary>Axis label layouts; UpToDown and DownToUp turn the labels (LabelStyle.Angle.CustomAngle).</summary>
    public enum PredefinedTextLayout { Horizontal, Staggered, UpToDown, DownToUp }

    public enum AxisOrientation { X, Y }
    public enum ScaleViewRangeInflateMode { None, Normal }
    public enum RadarMode { Categories }
    public enum LegendMode { Automatic, DrawCustomLegend, DoNotDrawLegend }

    /// <summary>In the order of the legend page's position list.</summary>
    public enum PredefinedLegendStyle { Top, Bottom, Left, Right, TopRight, TopLeft, BottomRight, BottomLeft }

    /// <summary>What a series adds to the legend: its name, one item per data point, or both.</summary>
    [Flags]
    public enum SeriesLegendMode { DoNotDrawSeries = 0, DrawSeries = 1, DrawLegendData = 2 }

    public enum PointShape { Bar, Cylinder, Sphere, Ellipse }
    public enum BarShape { Bar, SmoothEdgeBar, Cylinder, Cone, Sphere }
    public enum MultiBarMode { Series, Cluster, Stacked, StackedPercent }
    public enum MultiLineMode { Series, Overlapped, Stacked, StackedPercent }
    public enum MultiAreaMode { Series, Stacked, StackedPercent }
    public enum LineSegmentShape { Line, Tape, Tube }
    public enum PieStyle { Standard, Torus, SmoothEdgeTorus }
    public enum PieLabelMode { Center, XValuePercentage }
    public enum CandleStyle { StickWithFullBody, StickWithStrokedBody }
    public enum VertAlign { Top, Center }
    public enum DataPointValue { Value, XValue, ZValue, Label, BeginXValue, EndXValue, XSize, YSize, ZSize }
    public enum SurfaceFrameMode { None, Mesh, MeshFrame }
    public enum SurfaceFillMode { None, Zone }
    public enum SurfacePositionMode { AxisValue, CenterToPaletteColor }
    public enum ShadingMode { Flat, Interpolated }
    public enum MeasurementUnits { Model, Chart }
    public enum VennShape { Circle }
}
