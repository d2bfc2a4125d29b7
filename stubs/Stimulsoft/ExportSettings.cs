// Stand-in for Stimulsoft Reports: the export formats and the export settings classes. The settings
// only hold values; the exports read ImageResolution (images) and Separator (CSV).
namespace Stimulsoft.Report
{
    public enum StiExportFormat
    {
        None,
        Pdf,
        Xps,
        Html,
        Text,
        Rtf,
        Word2007,
        Odt,
        Excel,
        ExcelXml,
        Excel2007,
        Ods,
        Ppt2007,
        Csv,
        Xml,
        ImageBmp,
        ImageGif,
        ImageJpeg,
        ImagePng,
        ImageTiff
    }
}

namespace Stimulsoft.Report.Export
{
    public enum StiPdfImageCompressionMethod
    {
        Flate,
        Jpeg
    }

    /// <summary>
    /// Settings of one export. ImageResolution is in dots per inch; ImageQuality is 0 to 1.
    /// </summary>
    public abstract class StiExportSettings
    {
        public float ImageResolution { get; set; } = 100;

        public float ImageQuality { get; set; } = 0.75f;
    }

    public class StiPdfExportSettings : StiExportSettings
    {
        public StiPdfImageCompressionMethod ImageCompressionMethod { get; set; }
    }

    public class StiXpsExportSettings : StiExportSettings
    {
    }

    public class StiHtmlExportSettings : StiExportSettings
    {
    }

    public class StiRtfExportSettings : StiExportSettings
    {
    }

    public class StiWord2007ExportSettings : StiExportSettings
    {
    }

    public class StiOdtExportSettings : StiExportSettings
    {
    }

    public class StiExcelExportSettings : StiExportSettings
    {
    }

    public class StiExcel2007ExportSettings : StiExportSettings
    {
    }

    public class StiPpt2007ExportSettings : StiExportSettings
    {
    }

    public class StiCsvExportSettings : StiExportSettings
    {
        public string Separator { get; set; } = ",";
    }

    public class StiPngExportSettings : StiExportSettings
    {
    }

    public class StiJpegExportSettings : StiExportSettings
    {
    }
}
