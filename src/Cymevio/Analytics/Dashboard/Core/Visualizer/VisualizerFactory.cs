/*
 * Turns a dashboard item's Kind into a new, empty tile; the caller still has to load the tile and
 * visualize it.
 */
using System;
using Cymevio.Analytics.Dashboard.Core.Data;
using Cymevio.Dashboard.Core;

namespace Cymevio.Analytics.Dashboard.Core.Visualizer
{
    /// <summary>
    /// The component that shows an item of a dashboard, by its kind.
    /// </summary>
    public static class VisualizerFactory
    {
        public static BaseComponentControl CreateVisualizer(BaseDComponent item, bool designMode)
        {
            // Kinds must match exactly, including case, so "chart" or an empty kind falls through
            // to the NotSupportedException.
            switch (item.Kind)
            {
                case "Chart":
                    return new ChartComponent();
                case "Report":
                    return new ReportComponent();
                case "Query":
                    return new QueryComponent();
                case "Search":
                    return new SearchComponent();
            }
            throw new NotSupportedException("No dashboard component shows " + item.Kind);
        }
    }
}
