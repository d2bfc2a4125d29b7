/*
 * Settings page that mirrors four switches of the chart's first area in check boxes: 3D mode and
 * the major grids of the X, Y and secondary Y axes. Each time the page is shown, OnShowing copies
 * the area's current state into the boxes. Each box change is written back to the area.
 */
using System;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

namespace Cymevio.Charting.Win.Pages
{
    public partial class MSChart3DSettings : MSPageBase
    {
        public MSChart3DSettings()
        { 
            InitializeComponent();
        }
        
        private void MSChart3DSettings_Load(object sender, EventArgs e)
        {
            // Needs a chart with at least one area, and the combo box lists only that first area.
            var chart = MsContainer.ChartControl;

            comboBox1.Items.Add(chart.ChartAreas[0]);
            comboBox1.SelectedIndex = 0;
        }

        void RefreshData()
        {
            var chart = MsContainer.ChartControl;
            var area = chart.ChartAreas[0];
            // Box mapping: checkBox4 is 3D, checkBox3 the X grid, checkBox2 the Y grid, checkBox1
            // the secondary Y grid.
            checkBox4.Checked = area.Area3DStyle.Enable3D;

            checkBox3.Checked = area.AxisX.MajorGrid.Enabled;

            checkBox2.Checked = area.AxisY.MajorGrid.Enabled;

            checkBox1.Checked = area.AxisY2.MajorGrid.Enabled;
        }


        /// <summary>
        /// Writes a changed check box back to the first area, so the chart shows the change.
        /// </summary>
        void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            var chart = MsContainer.ChartControl;
            var area = chart.ChartAreas[0];
            // Any sender other than boxes 4, 3 and 2 takes the last branch and writes checkBox1's
            // state.
            if (sender == checkBox4)
                area.Area3DStyle.Enable3D = checkBox4.Checked;
            else if (sender == checkBox3)
                area.AxisX.MajorGrid.Enabled = checkBox3.Checked;
            else if (sender == checkBox2)
                area.AxisY.MajorGrid.Enabled = checkBox2.Checked;
            else
                area.AxisY2.MajorGrid.Enabled = checkBox1.Checked;
            chart.Invalidate();
        }

        protected override void OnShowing(EventArgs e)
        {
            // The base handler runs first, and then the boxes are reloaded from the current chart.
            base.OnShowing(e);

            RefreshData();
        }
    }
}
