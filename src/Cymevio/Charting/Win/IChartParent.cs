/*
 * Host callbacks: preview refresh, a preview-mode flag, and a new-chart notice.
 */
using Nevron.Chart.WinForm;

namespace Cymevio.Charting.Win
{
    public interface IChartParent
    {
        void UpdatePreviewChart();

        bool m_bPreviewMode { get; set; }

        void OnNewChartSelected();
    }
}
