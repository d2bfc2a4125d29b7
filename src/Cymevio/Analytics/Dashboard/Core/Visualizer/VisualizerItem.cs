using System.Windows.Forms;
using Cymevio.Analytics.Dashboard.Core.Data;
using Cymevio.Dashboard.Core;

namespace Cymevio.Analytics.Dashboard.Core.Visualizer
{
    /// <summary>
    /// The frame of a component in a dashboard: the component filling it.
    /// </summary>
    public class VisualizerItem : Panel
    {
        public void AddVisualizer(BaseComponentControl control, BaseDComponent item)
        {
            control.Dock = DockStyle.Fill;
            Controls.Add(control);
        }
    }
}
