namespace Cymevio.Analytics.Dashboard.Core.Logic
{
    /// <summary>
    /// The browser's dashboard settings; it keeps none yet.
    /// </summary>
    public class DashboardConfigurationManager
    {
    }
}
