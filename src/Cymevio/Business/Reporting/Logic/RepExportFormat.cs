/*
 * Lists the export formats as int-backed values numbered from zero in declaration order, so Pdf is
 * 0 and the default.
 */
namespace Cymevio.Business.Reporting.Logic
{
    public enum RepExportFormat : int
	{
		Pdf,
		Excel,
		Excel2007,
        ExcelXml,
		Word2007,
		Ppt2007,
		Html,
		HtmlTable,
		HtmlDiv,
		Xml,
		Csv,
		dBase,
        PNG,
        GIF,
        JPEG,
        Emf,
        Pcx,
        Svg,
        TIFF,
        Xps,
        Odt,
        Ods,
        RtfWinWord,
        Rtf
	};
}
