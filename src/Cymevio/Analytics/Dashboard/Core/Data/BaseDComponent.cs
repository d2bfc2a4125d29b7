using System.Drawing;

namespace Cymevio.Analytics.Dashboard.Core.Data
{
    /// <summary>
    /// One component of a dashboard: its place, its size, and what it shows: a project chart,
    /// report or query by name (Kind "Chart", "Report", "Query"), or a search ("Search"), over
    /// the project connection of that name (empty for the first).
    /// </summary>
    public class BaseDComponent
    {
        public BaseDComponent()
        {
            Kind = "";
            ItemName = "";
            ConnectionName = "";
        }

        public string Kind { get; set; }
        public string ItemName { get; set; }
        public string ConnectionName { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
    }
}
