/*
 * User control that stacks the 3D-settings and chart-settings pages in collapsible panels and
 * holds the chart they edit. ChartControl must be set before a page loads, because the 3D page
 * reads its chart areas on load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Cymevio.Charting.Win
{
    using Cymevio.Charting.Win.Pages;
    using System.Windows.Forms.DataVisualization.Charting;

    public partial class MSContainerLeftControl : UserControl
    {
        /// <summary>
        /// The two pages in panel order, added only after InitializeComponent has created them.
        /// </summary>
        List<MSPageBase> items = new List<MSPageBase>();

        public MSContainerLeftControl()
        {
            InitializeComponent();

            items.Add(msChart3DSettings1);
            items.Add(msChartSettings1);
        }

        public List<MSPageBase> GetControls()
        {
            return items;
        }

        private Chart chartControl;

        public Chart ChartControl
        {
            get { return chartControl; }
            set { chartControl = value; }
        }

        private void expandablePanel1_Click(object sender, EventArgs e)
        {

        }
    }
}
