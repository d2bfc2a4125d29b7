/*
 * Static helpers load a template into a caller's report, build export settings, and map the
 * application's RepExportFormat values onto Stimulsoft export formats, while instance methods
 * search a report's pages for components of one exact type. The two export lookups cover different
 * formats: GetExportSettings throws for anything it lacks, whereas GetExportFormat maps more
 * values and defaults to Pdf. Csv, for example, gets a format but no settings.
 */
namespace Cymevio.Business.Reporting.Logic {
    using System;

    using Stimulsoft.Report;
    using Stimulsoft.Report.Components;
    using Stimulsoft.Report.Export;
    using System.Collections.Generic;

    /// <summary>
    /// Holds no state; the instance methods only read the report passed to them.
    /// </summary>
    public class ReportUtility {
        /// <summary>
        /// Uses the same extension dispatch as BaseReportManager.LoadReport, but unknown extensions
        /// are not loaded. The name drops the extension, so Sales.mrt gives Sales. A .dll replaces
        /// the caller's report with the one built from the assembly.
        /// </summary>
        public static void LoadReport(ref StiReport report, string reportTemplate, string templatePassword) {
            // An unrecognized extension such as .rpt leaves the passed-in report's content as it
            // was, yet the file, name and alias below are still overwritten.
            if (reportTemplate.EndsWith(".mrt", StringComparison.OrdinalIgnoreCase)) {
                report.Load(reportTemplate);
            } else if (reportTemplate.EndsWith(".mrx", StringComparison.OrdinalIgnoreCase)) {
                report.LoadEncryptedReport(reportTemplate, templatePassword);
            } else if (reportTemplate.EndsWith(".mrz", StringComparison.OrdinalIgnoreCase)) {
                report.LoadPackedReport(reportTemplate);
            } else if (reportTemplate.EndsWith(".dll", StringComparison.OrdinalIgnoreCase)) {
                report = StiReport.GetReportFromAssembly(reportTemplate);
            }

            // Unlike BaseReportManager.LoadReport, which keeps the extension in the name, this
            // drops it; after a .dll load these properties are set on the report built from the
            // assembly.
            string reportName = System.IO.Path.GetFileNameWithoutExtension(reportTemplate);
            report.ReportFile = reportTemplate;
            report.ReportName = reportName;
            report.ReportAlias = reportName;
            report.CacheAllData = true;
        }

        public static string GetTemplatePassword(System.Windows.Forms.Control parent, string templatePath, out bool cancel) {
            string pwd = string.Empty;
            cancel = false;
            if (templatePath.EndsWith(".mrx", StringComparison.OrdinalIgnoreCase)) { }
            return pwd;
        }

        /// <summary>
        /// These defaults reach only the formats that read them: Pdf, Xps and Ppt2007 get quality
        /// 0.75, and those plus the Excel, Odt, Rtf and Word kinds get resolution 200.
        /// </summary>
        public static StiExportSettings GetExportSettings(RepExportFormat expFormat) {
            return GetExportSettings(expFormat, 200, 0.75f);
        }

        /// <summary>
        /// Builds a fresh settings object per call. Html, PNG and JPEG ignore both numeric
        /// arguments and get default settings, while values with no case here, including ExcelXml,
        /// Xml, Csv, HtmlTable, HtmlDiv, GIF, TIFF and Ods, throw.
        /// </summary>
        public static StiExportSettings GetExportSettings(RepExportFormat expFormat, float imageResolution, float imageQuality) {
            switch (expFormat) {
                case RepExportFormat.Pdf:
                    StiPdfExportSettings pdfExpSettings = new StiPdfExportSettings();
                    pdfExpSettings.ImageQuality = imageQuality;
                    pdfExpSettings.ImageResolution = imageResolution;
                    // Pdf is the only format here that also chooses an image compression method,
                    // JPEG.
                    pdfExpSettings.ImageCompressionMethod = StiPdfImageCompressionMethod.Jpeg;
                    return pdfExpSettings;
                case RepExportFormat.Excel:
                    StiExcelExportSettings excelExpSettings = new StiExcelExportSettings();
                    excelExpSettings.ImageResolution = imageResolution;
                    return excelExpSettings;
                case RepExportFormat.Excel2007:
                    StiExcel2007ExportSettings excel2007ExpSettings = new StiExcel2007ExportSettings();
                    excel2007ExpSettings.ImageResolution = imageResolution;
                    return excel2007ExpSettings;
                case RepExportFormat.Odt:
                    StiOdtExportSettings odtExpSettings = new StiOdtExportSettings();
                    odtExpSettings.ImageResolution = imageResolution;
                    return odtExpSettings;
                case RepExportFormat.Rtf:
                    StiRtfExportSettings rtfExpSettings = new StiRtfExportSettings();
                    rtfExpSettings.ImageResolution = imageResolution;
                    return rtfExpSettings;
                case RepExportFormat.Word2007:
                    StiWord2007ExportSettings word2007ExpSettings = new StiWord2007ExportSettings();
                    word2007ExpSettings.ImageResolution = imageResolution;
                    return word2007ExpSettings;
                case RepExportFormat.Xps:
                    StiXpsExportSettings xpsExpSettings = new StiXpsExportSettings();
                    xpsExpSettings.ImageQuality = imageQuality;
                    xpsExpSettings.ImageResolution = imageResolution;
                    return xpsExpSettings;
                case RepExportFormat.Html:
                    return new StiHtmlExportSettings();
                case RepExportFormat.Ppt2007:
                    StiPpt2007ExportSettings ppt2007ExpSettings = new StiPpt2007ExportSettings();
                    ppt2007ExpSettings.ImageQuality = imageQuality;
                    ppt2007ExpSettings.ImageResolution = imageResolution;
                    return ppt2007ExpSettings;
                case RepExportFormat.PNG:
                    return new StiPngExportSettings();
                case RepExportFormat.JPEG:
                    return new StiJpegExportSettings();
                default:
                    throw new Exception("The export format is not supported");
            }
        }

        /// <summary>
        /// The three Html kinds map to Html, and PNG, GIF, JPEG and TIFF to the image formats. Any
        /// unlisted value falls back to Pdf instead of throwing, unlike GetExportSettings.
        /// </summary>
        public static StiExportFormat GetExportFormat(RepExportFormat expFormat) {
            switch (expFormat) {
			case RepExportFormat.Pdf: return StiExportFormat.Pdf;
			case RepExportFormat.Excel: return StiExportFormat.Excel;
			case RepExportFormat.Excel2007: return StiExportFormat.Excel2007;
			case RepExportFormat.ExcelXml: return StiExportFormat.ExcelXml;
			case RepExportFormat.Word2007: return StiExportFormat.Word2007;
			case RepExportFormat.Xml: return StiExportFormat.Xml;
			case RepExportFormat.Html:
			case RepExportFormat.HtmlTable:
			case RepExportFormat.HtmlDiv: return StiExportFormat.Html;
			case RepExportFormat.Csv: return StiExportFormat.Csv;
			case RepExportFormat.PNG: return StiExportFormat.ImagePng;
			case RepExportFormat.GIF: return StiExportFormat.ImageGif;
			case RepExportFormat.JPEG: return StiExportFormat.ImageJpeg;
			case RepExportFormat.TIFF: return StiExportFormat.ImageTiff;
			case RepExportFormat.Xps: return StiExportFormat.Xps;
			case RepExportFormat.Ppt2007: return StiExportFormat.Ppt2007;
			case RepExportFormat.Odt: return StiExportFormat.Odt;
			case RepExportFormat.Ods: return StiExportFormat.Ods;
			case RepExportFormat.Rtf: return StiExportFormat.Rtf;
			}
			return StiExportFormat.Pdf;
        }



        /// <summary>
        /// Compares exact runtime types, so a subclass of searchedType is not found; returns the
        /// first match in page order and then GetComponents order, or null when there is none.
        /// </summary>
        public StiComponent FindComponent(StiReport report, Type searchedType) {
            foreach (StiPage page in report.Pages) {
                foreach (StiComponent comp in page.GetComponents()) {
                    if (comp.GetType() == searchedType) {
                        return comp;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Same exact-type test as FindComponent, but gathers every match from all pages and
        /// returns an empty list, never null, when none match.
        /// </summary>
        public List<StiComponent> FindComponents(StiReport report, Type searchedType) {
            List<StiComponent> result = new List<StiComponent>();
            foreach (StiPage page in report.Pages) {
                foreach (StiComponent comp in page.GetComponents()) {
                    if (comp.GetType() == searchedType) {
                        result.Add(comp);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Typed form of FindComponents: FindComponents&lt;StiText&gt;(report) returns only
        /// components whose type is exactly StiText, so a component merely derived from T is
        /// skipped and an interface as T matches nothing.
        /// </summary>
        public List<T> FindComponents<T>(StiReport report) where T : class{
            List<T> result = new List<T>();
            Type type = typeof(T);
            foreach (StiPage page in report.Pages) {
                foreach (StiComponent comp in page.GetComponents()) {
                    if (comp.GetType() == type) {
                        result.Add(comp as T);
                    }
                }
            }
            return result;
        }
    }
}
