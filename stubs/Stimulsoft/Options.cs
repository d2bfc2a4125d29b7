// Stand-in for Stimulsoft Reports: the global configuration (StiConfig, StiOptions), the designer's
// main menu service and the data adapter services. They hold values; StiConfig saves and loads the
// options as plain XML.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Stimulsoft.Base.Drawing;
using Stimulsoft.Base.Services;
using Stimulsoft.Report.Design;

namespace Stimulsoft.Report
{
    /// <summary>
    /// The registered services and the file the options are kept in.
    /// </summary>
    public static class StiConfig
    {
        public static bool IsAlreadyLoaded { get; private set; }

        public static string DefaultReportConfigPath { get; set; }

        public static StiServiceContainer Services { get; } = new StiServiceContainer { new StiMainMenuService() };

        /// <summary>
        /// Reads the option values written by Save; unknown or malformed entries are skipped.
        /// </summary>
        public static void Load(string fileName)
        {
            foreach (var element in XDocument.Load(fileName).Root.Elements("Option"))
            {
                var property = FindOption((string)element.Attribute("Name"));
                if (property == null)
                {
                    continue;
                }
                var text = (string)element.Attribute("Value") ?? string.Empty;
                var type = property.PropertyType;
                object value;
                if (type == typeof(string[]))
                {
                    value = text.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                }
                else if (type.IsEnum)
                {
                    value = Enum.Parse(type, text);
                }
                else
                {
                    value = Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                }
                property.SetValue(null, value, null);
            }
            IsAlreadyLoaded = true;
        }

        public static void Save(string fileName)
        {
            var root = new XElement("StiConfig");
            foreach (var property in AllOptions(typeof(StiOptions)))
            {
                var value = property.GetValue(null, null);
                var array = value as string[];
                var text = array != null ? string.Join(";", array) : Convert.ToString(value, CultureInfo.InvariantCulture);
                root.Add(new XElement("Option", new XAttribute("Name", OptionName(property)), new XAttribute("Value", text ?? string.Empty)));
            }
            new XDocument(root).Save(fileName);
        }

        private static PropertyInfo[] AllOptions(Type type)
        {
            return type.GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.CanWrite && p.GetIndexParameters().Length == 0)
                .Concat(type.GetNestedTypes().SelectMany(AllOptions)).ToArray();
        }

        private static string OptionName(PropertyInfo property)
        {
            return property.DeclaringType.FullName.Substring(typeof(StiOptions).FullName.Length).Replace('+', '.').TrimStart('.') + "." + property.Name;
        }

        private static PropertyInfo FindOption(string name)
        {
            return AllOptions(typeof(StiOptions)).FirstOrDefault(p => OptionName(p) == name);
        }
    }

    /// <summary>
    /// Global options. The viewer and designer windows read their titles; the rest are only held.
    /// </summary>
    public static class StiOptions
    {
        public static class Viewer
        {
            public static string ViewerTitle { get; set; } = "Report Viewer";

            public static class Windows
            {
                public static bool ShowOpenButton { get; set; } = true;
                public static bool ShowPageDesignButton { get; set; } = true;
                public static bool ShowPageDeleteButton { get; set; } = true;
                public static bool ShowPageNewButton { get; set; } = true;
                public static bool ShowBookmarksPanel { get; set; } = true;
                public static bool ShowSaveDocumentFileButton { get; set; } = true;
                public static bool ShowSendEMailDocumentFileButton { get; set; } = true;
            }
        }

        public static class Designer
        {
            public static string DesignerTitle { get; set; } = "Report Designer";
            public static bool CodeTabVisible { get; set; } = true;
            public static bool HtmlPreviewReportVisible { get; set; } = true;

            /// <summary>
            /// When false, closing the designer on a template never saved asks whether to save it.
            /// </summary>
            public static bool DontAskSaveReport { get; set; }
        }

        public static class Engine
        {
            public static bool PrintIfDetailEmptyDefaultValue { get; set; }

            /// <summary>
            /// Nothing in this stub compiles report code, so this list only holds values; the real
            /// engine gives these assemblies to the compiler of the report's script.
            /// </summary>
            public static string[] ReferencedAssemblies { get; set; } =
            {
                "System.Dll", "System.Drawing.Dll", "System.Windows.Forms.Dll", "System.Data.Dll", "System.Xml.Dll",
                "Stimulsoft.Base.Dll", "Stimulsoft.Report.Dll"
            };
        }

        public static class Export
        {
            public static class Word2007
            {
                public static bool RemoveEmptySpaceAtBottom { get; set; } = true;
            }

            public static class Odt
            {
                public static bool RemoveEmptySpaceAtBottom { get; set; } = true;
            }

            public static class Rtf
            {
                public static bool RemoveEmptySpaceAtBottom { get; set; } = true;
            }
        }

        public static class Windows
        {
            public static StiGlobalGuiStyle GlobalGuiStyle { get; set; } = StiGlobalGuiStyle.Office2010Blue;
        }
    }
}

namespace Stimulsoft.Report.Design
{
    /// <summary>
    /// The designer's main menu: its About button shows AboutForm when one is set.
    /// </summary>
    public class StiMainMenuService : StiService
    {
        public string ProductHomePage { get; set; }

        public Form AboutForm { get; set; }
    }
}

namespace Stimulsoft.Report.Dictionary
{
    public abstract class StiDataAdapterService : StiService
    {
    }

    /// <summary>
    /// The connection string is only held, and no database is opened with it here, while in the
    /// real library a database connects through its adapter service to fetch the data.
    /// </summary>
    public abstract class StiDatabase : StiService
    {
        public string Name { get; set; }

        public string ConnectionString { get; set; }
    }

    public class StiMySqlAdapterService : StiDataAdapterService
    {
    }

    public class StiMySqlDatabase : StiDatabase
    {
    }

    public class StiFirebirdAdapterService : StiDataAdapterService
    {
    }

    public class StiFirebirdDatabase : StiDatabase
    {
    }

    public class StiInformixAdapterService : StiDataAdapterService
    {
    }

    public class StiInformixDatabase : StiDatabase
    {
    }

    public class StiDB2AdapterService : StiDataAdapterService
    {
    }

    public class StiDB2Database : StiDatabase
    {
    }

    public class StiPostgreSQLAdapterService : StiDataAdapterService
    {
    }

    public class StiPostgreSQLDatabase : StiDatabase
    {
    }
}
