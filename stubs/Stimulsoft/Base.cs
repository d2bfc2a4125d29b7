// Stand-in for Stimulsoft Reports (Stimulsoft.Base and Stimulsoft.Controls): value-to-text conversion,
// the service container, localization, the GUI style enumeration and the button control.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Windows.Forms;

namespace Stimulsoft.Base
{
    /// <summary>
    /// Turns data values into the text the renderer and the exports show.
    /// </summary>
    public static class StiConvert
    {
        public static string ToText(object value)
        {
            if (value == null || value is DBNull)
            {
                return string.Empty;
            }
            if (value is DateTime)
            {
                var date = (DateTime)value;
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("d", CultureInfo.CurrentCulture) : date.ToString("g", CultureInfo.CurrentCulture);
            }
            if (value is byte[])
            {
                return string.Format(CultureInfo.InvariantCulture, "<{0} bytes>", ((byte[])value).Length);
            }
            var formattable = value as IFormattable;
            return formattable != null ? formattable.ToString(null, CultureInfo.CurrentCulture) : value.ToString();
        }

        public static bool IsNumber(object value)
        {
            return value is byte || value is sbyte || value is short || value is ushort || value is int || value is uint
                || value is long || value is ulong || value is float || value is double || value is decimal;
        }
    }
}

namespace Stimulsoft.Base.Services
{
    /// <summary>
    /// A service the configuration holds: data adapters, databases, menu services.
    /// </summary>
    public abstract class StiService
    {
        public virtual string ServiceName
        {
            get { return GetType().Name; }
        }

        public bool ServiceEnabled { get; set; } = true;
    }

    /// <summary>
    /// The services registered in the configuration, found by their type.
    /// </summary>
    public class StiServiceContainer : Collection<StiService>
    {
        public StiService GetService(Type type)
        {
            foreach (var service in this)
            {
                if (type.IsInstanceOfType(service))
                {
                    return service;
                }
            }
            return null;
        }
    }
}

namespace Stimulsoft.Base.Localization
{
    /// <summary>
    /// Texts for the user interface: a few known keys, else the key split into words ("PageNew" gives
    /// "Page New").
    /// </summary>
    public static class StiLocalization
    {
        private static readonly Dictionary<string, string> Texts = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
        {
            { "Buttons.Ok", "OK" },
            { "Buttons.Cancel", "Cancel" },
            { "Buttons.Close", "Close" },
            { "Buttons.Save", "Save" },
            { "Buttons.Yes", "Yes" },
            { "Buttons.No", "No" }
        };

        public static string CultureName { get; set; } = "en";

        public static string Get(string category, string key)
        {
            string text;
            if (Texts.TryGetValue(category + "." + key, out text))
            {
                return text;
            }
            var builder = new StringBuilder();
            foreach (var c in key ?? string.Empty)
            {
                if (char.IsUpper(c) && builder.Length > 0 && builder[builder.Length - 1] != ' ')
                {
                    builder.Append(' ');
                }
                builder.Append(c == '_' ? ' ' : c);
            }
            return builder.ToString();
        }
    }
}

namespace Stimulsoft.Base.Drawing
{
    public enum StiGlobalGuiStyle
    {
        Office2007Blue,
        Office2007Silver,
        Office2007Black,
        Office2010Blue,
        Office2010Silver,
        Office2010Black,
        Office2013
    }
}

namespace Stimulsoft.Controls
{
    /// <summary>
    /// A plain button; ButtonColor is its background colour.
    /// </summary>
    public class StiButton : Button
    {
        public Color ButtonColor
        {
            get { return BackColor; }
            set { BackColor = value; }
        }
    }
}
