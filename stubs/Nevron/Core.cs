// Stand-in for Nevron Chart for .NET and Nevron UI: the small namespaces. Nevron (licence holder,
// value format names), Nevron.Dom (value formatters, import/export converters), Nevron.Collections
// (NDoubleList), Nevron.Editors (the text style editor, a FontDialog), Nevron.Interop (colour
// conversion) and Nevron.UI.WinForm.Controls (ScrollBarEventArgs).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Nevron
{
    /// <summary>
    /// A licence key. Only stored: nothing checks it.
    /// </summary>
    public class NLicense
    {
        public NLicense(string key)
        {
            Key = key;
        }

        public string Key { get; private set; }
    }

    /// <summary>
    /// Holds the licence set by the program. It never reports a licence as valid or invalid.
    /// </summary>
    public sealed class NLicenseManager
    {
        private static readonly NLicenseManager instance = new NLicenseManager();

        private NLicenseManager()
        {
        }

        public static NLicenseManager Instance
        {
            get { return instance; }
        }

        /// <summary>
        /// The licence last set while the manager was not locked.
        /// </summary>
        public NLicense License { get; private set; }

        /// <summary>
        /// When true, SetLicense leaves the stored licence as it is.
        /// </summary>
        public bool LockLicense { get; set; }

        public void SetLicense(NLicense license)
        {
            if (!LockLicense)
            {
                License = license;
            }
        }
    }

    public enum NumericValueFormat
    {
        General,
        Currency,
        Percentage,
        Scientific,
        Number
    }

    public enum DateTimeValueFormat
    {
        ShortDate,
        LongDate,
        ShortTime,
        FullDateTime,
        IncludeDayMonth
    }
}

namespace Nevron.Dom
{
    /// <summary>
    /// Turns a value into the text shown by axis labels and data labels.
    /// </summary>
    public abstract class NValueFormatter
    {
        /// <summary>
        /// The .NET format string used for the value.
        /// </summary>
        public string FormatSpecifier { get; set; }

        public abstract string FormatValue(double value);
    }

    public class NNumericValueFormatter : NValueFormatter
    {
        public NNumericValueFormatter()
            : this(NumericValueFormat.General)
        {
        }

        public NNumericValueFormatter(NumericValueFormat format)
        {
            switch (format)
            {
                case NumericValueFormat.Currency:
                    FormatSpecifier = "C";
                    break;
                case NumericValueFormat.Percentage:
                    FormatSpecifier = "P";
                    break;
                case NumericValueFormat.Scientific:
                    FormatSpecifier = "E";
                    break;
                case NumericValueFormat.Number:
                    FormatSpecifier = "N";
                    break;
                default:
                    FormatSpecifier = "G";
                    break;
            }
        }

        public NNumericValueFormatter(string formatSpecifier)
        {
            FormatSpecifier = formatSpecifier;
        }

        public override string FormatValue(double value)
        {
            try
            {
                return value.ToString(FormatSpecifier, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// Formats values that are OLE automation dates.
    /// </summary>
    public class NDateTimeValueFormatter : NValueFormatter
    {
        public NDateTimeValueFormatter()
            : this(DateTimeValueFormat.ShortDate)
        {
        }

        public NDateTimeValueFormatter(DateTimeValueFormat format)
        {
            switch (format)
            {
                case DateTimeValueFormat.LongDate:
                    FormatSpecifier = "D";
                    break;
                case DateTimeValueFormat.ShortTime:
                    FormatSpecifier = "t";
                    break;
                case DateTimeValueFormat.FullDateTime:
                    FormatSpecifier = "G";
                    break;
                case DateTimeValueFormat.IncludeDayMonth:
                    FormatSpecifier = "dd MMM";
                    break;
                default:
                    FormatSpecifier = "d";
                    break;
            }
        }

        public NDateTimeValueFormatter(string formatSpecifier)
        {
            FormatSpecifier = formatSpecifier;
        }

        public override string FormatValue(double value)
        {
            if (double.IsNaN(value) || value < -657435.0 || value > 2958465.0)
            {
                return value.ToString(CultureInfo.CurrentCulture);
            }
            try
            {
                return DateTime.FromOADate(value).ToString(FormatSpecifier, CultureInfo.CurrentCulture);
            }
            catch (FormatException)
            {
                return DateTime.FromOADate(value).ToString(CultureInfo.CurrentCulture);
            }
        }
    }

    /// <summary>
    /// Changes an object while a document is imported or exported.
    /// </summary>
    public interface INObjectConverter
    {
        object Convert(object obj);
    }

    /// <summary>
    /// Applies its converters one after the other.
    /// </summary>
    public class NNodeTreeAttributeConverter : INObjectConverter
    {
        public NNodeTreeAttributeConverter()
        {
            Converters = new INObjectConverter[0];
        }

        public INObjectConverter[] Converters { get; set; }

        public object Convert(object obj)
        {
            if (Converters == null)
            {
                return obj;
            }
            foreach (INObjectConverter converter in Converters)
            {
                if (converter != null)
                {
                    obj = converter.Convert(obj);
                }
            }
            return obj;
        }
    }
}

namespace Nevron.Collections
{
    public class NDoubleList : List<double>
    {
    }
}

namespace Nevron.Editors
{
    using Nevron.GraphicsCore;

    /// <summary>
    /// Edits a text style with the Windows Forms font dialog.
    /// </summary>
    public static class NTextStyleTypeEditor
    {
        /// <summary>
        /// Shows a FontDialog for the style's font and colour. On OK, result is an edited copy of the
        /// style (a new style when textStyle is null) and the method returns true.
        /// </summary>
        public static bool Edit(NTextStyle textStyle, out NTextStyle result)
        {
            NTextStyle edited = textStyle != null ? (NTextStyle)textStyle.Clone() : new NTextStyle();
            using (FontDialog dialog = new FontDialog())
            {
                dialog.ShowColor = true;
                using (Font font = edited.FontStyle.CreateFont())
                {
                    dialog.Font = font;
                }
                dialog.Color = edited.FillStyle != null ? edited.FillStyle.GetPrimaryColor().ToColor() : Color.Black;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    result = textStyle;
                    return false;
                }
                NFontStyle fontStyle = new NFontStyle(dialog.Font.Name,
                    new NLength(dialog.Font.SizeInPoints, NGraphicsUnit.Point));
                fontStyle.Style = dialog.Font.Style;
                edited.FontStyle = fontStyle;
                edited.FillStyle = new NColorFillStyle(dialog.Color);
            }
            result = edited;
            return true;
        }
    }
}

namespace Nevron.Interop
{
    using Nevron.GraphicsCore;

    /// <summary>
    /// Converts between the chart's colour values and System.Drawing colours.
    /// </summary>
    public static class NColorInterop
    {
        public static Color ToColor(NArgbColor color)
        {
            return color.ToColor();
        }

        public static NArgbColor FromColor(Color color)
        {
            return new NArgbColor(color);
        }
    }
}

namespace Nevron.UI.WinForm.Controls
{
    /// <summary>
    /// Arguments of a scroll bar's value change.
    /// </summary>
    public class ScrollBarEventArgs : EventArgs
    {
        public ScrollBarEventArgs(int oldValue, int newValue)
        {
            OldValue = oldValue;
            NewValue = newValue;
        }

        public int OldValue { get; private set; }

        public int NewValue { get; private set; }
    }
}
