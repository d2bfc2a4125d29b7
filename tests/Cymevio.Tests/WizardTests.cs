/*
 * Drives the chart wizard through its own controls and checks what it leaves on the chart and on
 * its data, and checks where a three-set Venn puts its labels. Each wizard test registers a
 * handler with Dialogs.WhenShown before the call that shows the modal wizard, because the test
 * code after that call runs only once the dialog has closed. The handler fills in the pages, keeps
 * the preview document and clicks Finish. Controls are looked up by Name, so renaming a control in
 * the wizard breaks these tests.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Analytics.Chart.Controls;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Charting.Core.Data;
using Cymevio.Charting.Win;
using Nevron.Chart;
using Nevron.Chart.WinForm;
using Xunit;

namespace Cymevio.Tests
{
    public class WizardTests : TempFolder
    {
        /// <summary>
        /// Single throws when no control, or more than one control, has this name, so a missing or
        /// duplicate name fails the test at the lookup rather than later.
        /// </summary>
        private static Control Field(Form form, string name)
        {
            return Dialogs.All(form).Single(control => control.Name == name);
        }

        private static NDocument Preview(Form form)
        {
            return ((NChartControl)Field(form, "preview")).Document;
        }

        [Fact]
        public void TheWizardsTypeAndSubtypeGiveTheChartThatTypeAndPassToItsSeries()
        {
            DataSet data = new DataSet();
            DataTable orders = data.Tables.Add("orders");
            orders.Columns.Add("month", typeof(string));
            orders.Columns.Add("amount", typeof(int));
            orders.Rows.Add("Jan", 50);
            // Set inside the handler and read after RunWizard returns, so it still holds the
            // wizard's preview document once the dialog has closed.
            NDocument document = null;
            using (MSChartDesignerForm designer = new MSChartDesignerForm())
            {
                designer.NewChart(Path.Combine(Dir, "w.Chart"), "orders", data);
                designer.ChartData.Series.Add(new ChartSerieData { Name = "Serie1", ValueColumn = "orders.amount" });
                Dialogs.WhenShown("Chart Wizard", form =>
                {
                    ListView types = (ListView)Field(form, "chartTypeList");
                    // Line is selected first and item 0 is deselected afterwards, so that Line is
                    // left as the selected type.
                    types.Items.Cast<ListViewItem>().Single(item => item.Text == "Line").Selected = true;
                    types.Items[0].Selected = false;
                    ListBox subtypes = (ListBox)Field(form, "chartSubTypeList");
                    // FindIndex gives -1 when no subtype has this text, and a SelectedIndex of -1
                    // clears the selection, so a renamed subtype shows up as a failed assertion
                    // below rather than as an exception here.
                    subtypes.SelectedIndex = subtypes.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Standard Line with Markers");
                    document = Preview(form);
                    ((Button)Field(form, "btnFinish")).PerformClick();
                });
                designer.RunWizard();

                Assert.IsType<NLineSeries>(document.Charts[0].Series[0]);
                // The wizard stores its choice on ChartData by display text. The series type is
                // checked separately because the chart type is passed on to each series.
                Assert.Equal(new[] { "Line", "Standard Line with Markers" }, new[] { designer.ChartData.ChartType, designer.ChartData.ChartSubType });
                Assert.Equal(SerieChartType.Line, designer.ChartData.Series[0].ChartType);
            }
        }

        [Fact]
        public void TheViewAxesAndLegendPagesSetTheChartsProjectionAxesAndLegend()
        {
            ChartData cdata = new ChartData(true);
            cdata.Series.Add(new ChartSerieData { Name = "Sales" });
            using (ChartWizardForm wizard = new ChartWizardForm(cdata, null))
            {
                Dialogs.WhenShown("Chart Wizard", form =>
                {
                    // Each Next click moves on one page: first to the page holding the projection
                    // list, then to the axes page, then to the legend page.
                    Button next = (Button)Field(form, "btnNext");
                    next.PerformClick();
                    ListBox projections = (ListBox)Field(form, "m_ProjectionsList");
                    projections.SelectedIndex = projections.Items.Cast<object>().ToList().FindIndex(item => item.ToString() == "Perspective Rotated");
                    // The page filled again from the chart keeps its projection through a margin change.
                    ((ChartWizardForm)form).OnNewChartSelected();
                    ((HScrollBar)Field(form, "m_LeftMarginScroll")).Value = 20;
                    next.PerformClick();
                    ((CheckBox)Field(form, "m_ShowAxisCheck")).Checked = false;
                    Field(form, "m_AxisTitle").Text = "Amount";
                    next.PerformClick();
                    ((ComboBox)Field(form, "m_PositionCombo")).SelectedIndex = (int)PredefinedLegendStyle.Bottom;
                    Field(form, "m_HeaderEdit").Text = "Series";
                    ((Button)Field(form, "btnFinish")).PerformClick();
                });
                // The handler's Finish click is what makes ShowDialog return OK.
                Assert.Equal(DialogResult.OK, wizard.ShowDialog());

                // ShowDialog hides the form without disposing it, so the preview can still be read
                // here; the using block disposes it afterwards.
                NDocument document = Preview(wizard);
                NChart chart = document.Charts[0];
                Assert.Equal(PredefinedProjection.PerspectiveRotated, chart.Projection.PredefinedProjection);
                Assert.False(chart.Axes[0].Visible);
                Assert.Equal("Amount", ((NStandardScaleConfigurator)chart.Axes[0].ScaleConfigurator).Title.Text);
                Assert.Equal(PredefinedLegendStyle.Bottom, document.Legends[0].PredefinedLegendStyle);
                Assert.Equal("Series", ((NLegendTitle)document.Legends[0].Header).Text);
            }
        }

        [Fact]
        public void AVennOfThreeSetsPutsEachRegionsLabelInExactlyItsSets()
        {
            NVennSeries venn = new NVennSeries();
            VennHelper.ThreeSetVenn(venn);
            VennHelper.ThreeSetVennLabels(venn);

            // Three sets give 2^3 - 1 = 7 non-empty regions, one label each.
            Assert.Equal(7, venn.Labels.Count);
            foreach (NVennLabel label in venn.Labels)
            {
                // A label counts as inside a contour when its squared distance from the centre is
                // below the squared radius, which is half the contour's width. The set letters are
                // joined in contour order, so a label inside the contours for sets 0 and 2 yields
                // "AC", and the label text must list its sets in that same order.
                string sets = string.Concat(venn.Contours
                    .Where(contour => Math.Pow(label.Position.X - contour.Center.X, 2) + Math.Pow(label.Position.Y - contour.Center.Y, 2) < Math.Pow(contour.Size.Width / 2, 2))
                    .Select(contour => (char)('A' + contour.SetIndex)));
                Assert.Equal(label.Text, sets);
            }
        }
    }
}
