/*
 * Shows four wizard pages one at a time in a left panel beside a chart preview whose document
 * every page edits. The field current tracks the visible page, and only ShowPage moves it,
 * validating the page being left first. Finish validates just the current page before closing with
 * OK. OnNewChartSelected makes the three later pages reread the chart.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Cymevio.Analytics.Chart.Core.Data;
using Nevron.Chart.WinForm;

namespace Cymevio.Charting.Win
{
    /// <summary>
    /// The chart wizard: the chart type page, then the view, axes and legend pages, beside a
    /// preview of the chart they make. The type page keeps its choice in the chart's data.
    /// </summary>
    public class ChartWizardForm : Form, IChartParent
    {
        private readonly NChartControl preview = new NChartControl();
        private readonly PageBase[] pages;
        private readonly Button btnBack = new Button();
        private readonly Button btnNext = new Button();
        private int current;

        public ChartWizardForm(ChartData cdata, DataTable table)
        {
            Text = "Chart Wizard";
            ClientSize = new Size(760, 400);
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = false;
            MaximizeBox = false;
            m_bPreviewMode = true;

            Panel pagePanel = new Panel();
            pagePanel.SetBounds(8, 8, 360, 340);
            preview.Name = "preview";
            preview.SetBounds(376, 8, 376, 340);
            PageChartSelect chartSelect = new PageChartSelect();
            pages = new PageBase[] { chartSelect, new PageView(), new PageAxes(), new PageLegend() };
            foreach (PageBase page in pages)
            {
                page.Visible = false;
                // Every page works on the same preview document and gets a reference back to this
                // form.
                page.SetChartControl(preview.Document);
                page.SetWizardForm(this);
                pagePanel.Controls.Add(page);
            }
            chartSelect.Visible = true;
            // Only the type page receives cdata and table here.
            chartSelect.InitData(cdata, table);

            btnBack.Name = "btnBack";
            btnBack.Text = "< Back";
            btnBack.SetBounds(440, 362, 75, 26);
            btnBack.Click += delegate { ShowPage(current - 1); };
            btnNext.Name = "btnNext";
            btnNext.Text = "Next >";
            btnNext.SetBounds(521, 362, 75, 26);
            btnNext.Click += delegate { ShowPage(current + 1); };
            Button btnFinish = new Button();
            btnFinish.Name = "btnFinish";
            btnFinish.Text = "Finish";
            btnFinish.SetBounds(602, 362, 75, 26);
            btnFinish.Click += delegate
            {
                // Only the page on screen is checked, so pages that were never visited are not
                // validated.
                if (pages[current].ValidatePage())
                    DialogResult = DialogResult.OK;
            };
            Button btnCancel = new Button();
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(683, 362, 69, 26);
            Controls.AddRange(new Control[] { pagePanel, preview, btnBack, btnNext, btnFinish, btnCancel });
            CancelButton = btnCancel;
            // The index equals current here, so validation is skipped and only the Back and Next
            // states are set: Back off, Next on.
            ShowPage(0);
        }

        public bool m_bPreviewMode { get; set; }

        public void UpdatePreviewChart()
        {
            preview.Refresh();
        }

        /// <summary>
        /// A new chart from the type page: the other pages show its state again.
        /// </summary>
        public void OnNewChartSelected()
        {
            // Starts at 1 to skip pages[0], the type page.
            for (int i = 1; i < pages.Length; i++)
                pages[i].UpdatePageFromChart();
            UpdatePreviewChart();
        }

        private void ShowPage(int index)
        {
            // Leaving a page needs it to validate. If it fails, the page stays and nothing
            // changes. Showing the same index skips the check.
            if (index != current && !pages[current].ValidatePage())
                return;
            pages[current].Visible = false;
            current = index;
            pages[current].Visible = true;
            btnBack.Enabled = current > 0;
            // With four pages, current 3 disables Next and current 0 disables Back, which keeps
            // the index within 0 to 3.
            btnNext.Enabled = current < pages.Length - 1;
        }
    }
}
