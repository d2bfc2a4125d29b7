// Stand-in for Stimulsoft Reports: the report. It keeps the template (name, alias, data sources,
// meta tags, pages), saves and loads it as plain XML (gzip-compressed when packed), holds the data
// registered with RegData, renders it, and opens the viewer and designer windows.
using System;
using System.Collections.ObjectModel;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Design;
using Stimulsoft.Report.Dialogs;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Events;
using Stimulsoft.Report.Export;
using Stimulsoft.Report.Viewer;

namespace Stimulsoft.Report
{
    public class StiReport : IDisposable
    {
        public StiReport()
        {
            Dictionary = new StiDictionary(this);
            Pages = new StiPagesCollection();
            RenderedPages = new StiPagesCollection();
            Pages.Add(new StiPage(this));
        }

        public event EventHandler BeginRender;

        public event StiRenderingEventHandler Rendering;

        public event EventHandler EndRender;

        public string ReportName { get; set; } = "Report";

        public string ReportAlias { get; set; } = "Report";

        public string ReportFile { get; set; }

        public bool CacheAllData { get; set; }

        public StiDictionary Dictionary { get; private set; }

        public StiDataSourcesCollection DataSources
        {
            get { return Dictionary.DataSources; }
        }

        public StiMetaTagsCollection MetaTags { get; } = new StiMetaTagsCollection();

        /// <summary>
        /// The pages of the template; a new report has one.
        /// </summary>
        public StiPagesCollection Pages { get; private set; }

        public StiPagesCollection RenderedPages { get; private set; }

        public bool IsRendered { get; private set; }

        internal StiRenderedTable[] RenderedTables { get; private set; } = new StiRenderedTable[0];

        public void RegData(DataSet dataSet)
        {
            Dictionary.RegData(dataSet.DataSetName, dataSet);
        }

        public void RegData(string name, DataSet dataSet)
        {
            Dictionary.RegData(name, dataSet);
        }

        /// <summary>
        /// Templates of the stand-in carry no script, so there is nothing to compile.
        /// </summary>
        public void Compile()
        {
        }

        /// <summary>
        /// Getting a report from a compiled assembly needs the real library.
        /// </summary>
        public static StiReport GetReportFromAssembly(string assemblyFile)
        {
            throw new NotSupportedException("Compiled reports (" + Path.GetFileName(assemblyFile)
                + ") are not supported by the Stimulsoft Reports stand-in; use a report template.");
        }

        public void Render()
        {
            Render(true);
        }

        /// <summary>
        /// Lays out the registered data of each data source onto the rendered pages; with showProgress
        /// a small window follows the data sources.
        /// </summary>
        public void Render(bool showProgress)
        {
            StiProgressForm progress = null;
            if (showProgress && Environment.UserInteractive)
            {
                progress = new StiProgressForm(this);
                progress.Show();
            }
            try
            {
                BeginRender?.Invoke(this, EventArgs.Empty);
                var tables = DataSources.Select((source, index) =>
                {
                    Rendering?.Invoke(this, new StiRenderingEventArgs(source.Name, index, DataSources.Count));
                    return new StiRenderedTable(source, Dictionary.GetData(source));
                }).ToArray();
                RenderedTables = tables;
                RenderedPages.Clear();
                foreach (var page in StiRenderer.Layout(this, tables))
                {
                    RenderedPages.Add(page);
                }
                IsRendered = true;
                EndRender?.Invoke(this, EventArgs.Empty);
            }
            finally
            {
                progress?.Close();
            }
        }

        public void Show()
        {
            Show(false);
        }

        /// <summary>
        /// Opens a viewer window with the rendered pages (rendering first if needed); modal when dialog.
        /// </summary>
        public void Show(bool dialog)
        {
            if (!IsRendered)
            {
                Render(false);
            }
            var form = new StiViewerForm(this);
            if (dialog)
            {
                using (form)
                {
                    form.ShowDialog();
                }
            }
            else
            {
                form.Show();
            }
        }

        public void Design()
        {
            Design(true, null);
        }

        public void Design(bool dialog)
        {
            Design(dialog, null);
        }

        /// <summary>
        /// Opens the designer window; with dialog, this returns when the window is closed.
        /// </summary>
        public void Design(bool dialog, IWin32Window owner)
        {
            var form = new StiDesignerForm(this);
            if (dialog)
            {
                using (form)
                {
                    form.ShowDialog(owner);
                }
            }
            else
            {
                form.Show(owner);
            }
        }

        public void ExportDocument(StiExportFormat format, string fileName)
        {
            ExportDocument(format, fileName, null);
        }

        public void ExportDocument(StiExportFormat format, string fileName, StiExportSettings settings)
        {
            StiExporter.CheckSupported(format);
            using (var stream = new FileStream(fileName, FileMode.Create, FileAccess.Write))
            {
                StiExporter.Export(this, format, stream, settings, fileName);
            }
        }

        public void ExportDocument(StiExportFormat format, Stream stream)
        {
            StiExporter.Export(this, format, stream, null, null);
        }

        public void ExportDocument(StiExportFormat format, Stream stream, StiExportSettings settings)
        {
            StiExporter.Export(this, format, stream, settings, null);
        }

        /// <summary>
        /// Loads a template written by Save or SavePackedReport; sets ReportFile.
        /// </summary>
        public void Load(string path)
        {
            using (var stream = File.OpenRead(path))
            {
                Load(stream);
            }
            ReportFile = path;
        }

        /// <summary>
        /// Reads a plain or gzip-packed template; the registered data stays.
        /// </summary>
        public void Load(Stream stream)
        {
            var data = new MemoryStream();
            stream.CopyTo(data);
            var bytes = data.GetBuffer();
            var packed = data.Length > 2 && bytes[0] == 0x1f && bytes[1] == 0x8b;
            data.Position = 0;
            Stream input = packed ? new GZipStream(data, CompressionMode.Decompress) : (Stream)data;
            var root = XDocument.Load(input).Root;
            // A template saved by the real library does not have this plain layout and is rejected
            // here, so only templates written by this stub's Save or SavePackedReport load.
            if (root.Name != "StiReport")
            {
                throw new InvalidDataException("Not a report template of the Stimulsoft Reports stand-in (root <" + root.Name + ">).");
            }
            ReportName = (string)root.Attribute("Name") ?? "Report";
            ReportAlias = (string)root.Attribute("Alias") ?? ReportName;
            DataSources.Clear();
            foreach (var element in root.Elements("Dictionary").Elements("DataSource"))
            {
                var source = new StiDataTableSource((string)element.Attribute("NameInSource") ?? string.Empty,
                    (string)element.Attribute("Name"), (string)element.Attribute("Alias") ?? (string)element.Attribute("Name"));
                foreach (var column in element.Elements("Column"))
                {
                    var type = Type.GetType((string)column.Attribute("Type") ?? string.Empty, false) ?? typeof(object);
                    source.Columns.Add(new StiDataColumn((string)column.Attribute("Name"), type) { Alias = (string)column.Attribute("Alias") ?? (string)column.Attribute("Name") });
                }
                DataSources.Add(source);
            }
            MetaTags.Clear();
            foreach (var element in root.Elements("MetaTags").Elements("MetaTag"))
            {
                MetaTags.Add((string)element.Attribute("Name"), element.Value);
            }
            Pages.Clear();
            foreach (var element in root.Elements("Pages").Elements("Page"))
            {
                var page = new StiPage(this) { Name = (string)element.Attribute("Name") ?? "Page" + (Pages.Count + 1) };
                page.PageWidth = (float?)element.Attribute("Width") ?? page.PageWidth;
                page.PageHeight = (float?)element.Attribute("Height") ?? page.PageHeight;
                Pages.Add(page);
            }
            if (Pages.Count == 0)
            {
                Pages.Add(new StiPage(this));
            }
            RenderedPages.Clear();
            RenderedTables = new StiRenderedTable[0];
            IsRendered = false;
        }

        /// <summary>
        /// The stand-in reads an encrypted template as a plain one (it writes no cipher).
        /// </summary>
        public void LoadEncryptedReport(string path, string password)
        {
            // The password argument is ignored; the real library uses it to decrypt the template.
            Load(path);
        }

        public void LoadPackedReport(string path)
        {
            Load(path);
        }

        public void Save(string path)
        {
            using (var stream = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                Save(stream);
            }
        }

        public void Save(Stream stream)
        {
            var root = new XElement("StiReport", new XAttribute("Version", "1"),
                new XAttribute("Name", ReportName ?? string.Empty), new XAttribute("Alias", ReportAlias ?? string.Empty),
                new XElement("Dictionary", DataSources.Select(source => new XElement("DataSource",
                    new XAttribute("Name", source.Name ?? string.Empty), new XAttribute("Alias", source.Alias ?? string.Empty),
                    new XAttribute("NameInSource", (source as StiDataTableSource)?.NameInSource ?? string.Empty),
                    source.Columns.Select(column => new XElement("Column", new XAttribute("Name", column.Name ?? string.Empty),
                        new XAttribute("Alias", column.Alias ?? string.Empty), new XAttribute("Type", column.Type.FullName)))))),
                new XElement("MetaTags", MetaTags.Select(tag => new XElement("MetaTag", new XAttribute("Name", tag.Name ?? string.Empty), tag.Tag ?? string.Empty))),
                new XElement("Pages", Pages.Select(page => new XElement("Page", new XAttribute("Name", page.Name ?? string.Empty),
                    new XAttribute("Width", page.PageWidth), new XAttribute("Height", page.PageHeight)))));
            new XDocument(root).Save(stream);
        }

        public void SavePackedReport(string path)
        {
            using (var file = new FileStream(path, FileMode.Create, FileAccess.Write))
            using (var zip = new GZipStream(file, CompressionMode.Compress))
            {
                Save(zip);
            }
        }

        /// <summary>
        /// Writes the plain template: the stand-in has no cipher.
        /// </summary>
        public void SaveEncryptedReport(string path, string password)
        {
            // The password argument is ignored, so anyone can read the file, unlike the real
            // library, which writes an encrypted template.
            Save(path);
        }

        /// <summary>
        /// Saves by the file's extension: .mrz packed, anything else plain.
        /// </summary>
        internal void SaveByExtension(string path)
        {
            if (path.EndsWith(".mrz", StringComparison.OrdinalIgnoreCase))
            {
                SavePackedReport(path);
            }
            else
            {
                Save(path);
            }
        }

        public void Dispose()
        {
            RenderedPages.Clear();
            RenderedTables = new StiRenderedTable[0];
            IsRendered = false;
            Dictionary.ClearRegisteredData();
        }
    }

    public class StiMetaTag
    {
        public StiMetaTag(string name, string tag)
        {
            Name = name;
            Tag = tag;
        }

        public string Name { get; set; }

        public string Tag { get; set; }
    }

    public class StiMetaTagsCollection : Collection<StiMetaTag>
    {
        /// <summary>
        /// The tag of that name, or null.
        /// </summary>
        public StiMetaTag this[string name]
        {
            get { return this.FirstOrDefault(t => t.Name == name); }
        }

        public void Add(string name, string tag)
        {
            Add(new StiMetaTag(name, tag));
        }
    }

    public class StiPagesCollection : Collection<StiPage>
    {
    }
}
