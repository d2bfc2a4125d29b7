/*
 * Declares an empty class with no members, fields or methods.
 */
namespace Cymevio.BI.Reporting {
    public class IReportViewerService {
    }
}
