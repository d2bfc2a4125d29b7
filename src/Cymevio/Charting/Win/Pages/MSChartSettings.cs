/*
 * Edits the chart's first title and first legend, and the series list kept in the designer's chart
 * data. Each time the page becomes visible, OnShowing copies the chart and the designer's table
 * into the controls with the refreshing flag set, so the change handlers those assignments fire do
 * nothing. Title and legend edits go straight to the MS chart. Series edits rewrite the selected
 * ChartSerieData and then have the designer's chart control fill its series again. The list box
 * and Designer.ChartData.Series hold the series in the same order, because the selected index
 * picks the series.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Cymevio.Analytics.Chart.Controls;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Charting.Core.Data;

namespace Cymevio.Charting.Win.Pages
{
    /// <summary>
    /// The chart's title and legend, and its series: each with its type and the columns of the
    /// chart's table that give its values and labels. A change is shown on the chart at once.
    /// </summary>
    public class MSChartSettings : MSPageBase
    {
        private readonly TextBox txtTitle = new TextBox();
        private readonly CheckBox chkLegend = new CheckBox();
        private readonly ListBox lbSeries = new ListBox();
        private readonly ComboBox cbType = new ComboBox();
        private readonly ComboBox cbValue = new ComboBox();
        private readonly ComboBox cbArgument = new ComboBox();
        /// <summary>
        /// While true, ChangeChart and ChangeSerie return at once, so filling the controls from the
        /// chart never writes back into it.
        /// </summary>
        private bool refreshing;

        public MSChartSettings()
        {
            // Running vertical position: AddRow places each row here and moves it 28 pixels down.
            int top = 8;
            AddRow("Title:", txtTitle, ref top);
            chkLegend.Text = "Legend";
            AddRow("", chkLegend, ref top);
            AddRow("Series:", lbSeries, ref top);
            lbSeries.Height = 60;
            // The list is 60 high but AddRow only stepped 28, so 40 more puts the buttons, drawn
            // at top - 4, just under the list: 28 + 40 - 4 = 64 below the list's top.
            top += 40;
            Button btnAdd = new Button();
            btnAdd.Name = "btnAddSerie";
            btnAdd.Text = "Add";
            btnAdd.SetBounds(90, top - 4, 75, 24);
            btnAdd.Click += delegate { AddSerie(); };
            Button btnRemove = new Button();
            btnRemove.Name = "btnRemoveSerie";
            btnRemove.Text = "Remove";
            btnRemove.SetBounds(171, top - 4, 75, 24);
            btnRemove.Click += delegate { RemoveSerie(); };
            Controls.AddRange(new Control[] { btnAdd, btnRemove });
            top += 26;
            AddRow("Type:", cbType, ref top);
            AddRow("Values:", cbValue, ref top);
            AddRow("Labels:", cbArgument, ref top);
            foreach (ComboBox combo in new[] { cbType, cbValue, cbArgument })
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
            // ShowSerie selects by ChartType.ToString() and ChangeSerie parses the name back with
            // Enum.Parse, so both depend on these items being exactly the enum names.
            cbType.Items.AddRange(Enum.GetNames(typeof(SerieChartType)));

            txtTitle.TextChanged += delegate { ChangeChart(); };
            chkLegend.CheckedChanged += delegate { ChangeChart(); };
            lbSeries.SelectedIndexChanged += delegate { ShowSerie(); };
            // All three boxes share one handler, so any single change rewrites the type, value and
            // label columns of the selected series together.
            foreach (ComboBox combo in new[] { cbType, cbValue, cbArgument })
                combo.SelectedIndexChanged += delegate { ChangeSerie(); };
        }

        /// <summary>
        /// FindForm cast to the designer form; null while the page is not on such a form, and then
        /// the members that use it throw.
        /// </summary>
        private MSChartDesignerForm Designer
        {
            get { return FindForm() as MSChartDesignerForm; }
        }

        private void AddRow(string caption, Control input, ref int top)
        {
            Label label = new Label();
            label.Text = caption;
            label.SetBounds(8, top + 3, 78, 20);
            // An empty caption gives "chkLegend"; otherwise a prefix for the control kind plus the
            // caption without its colon, e.g. "Values:" on a ComboBox gives "cbValues" and
            // "Series:" on the ListBox gives "lbSeries".
            input.Name = caption == "" ? "chkLegend" : (input is TextBox ? "txt" : input is ListBox ? "lb" : "cb") + caption.TrimEnd(':');
            input.SetBounds(90, top, 240, 22);
            Controls.Add(label);
            Controls.Add(input);
            top += 28;
        }

        protected override void OnShowing(EventArgs e)
        {
            base.OnShowing(e);
            Chart chart = MsContainer.ChartControl;
            refreshing = true;
            // A chart with no title shows empty text and one with no legend shows unchecked;
            // ChangeChart creates them on the first edit.
            txtTitle.Text = chart.Titles.Count > 0 ? chart.Titles[0].Text : "";
            chkLegend.Checked = chart.Legends.Count > 0 && chart.Legends[0].Enabled;
            cbValue.Items.Clear();
            cbArgument.Items.Clear();
            // The empty first entry means no label column; ChangeSerie turns it into UseArguments
            // false.
            cbArgument.Items.Add("");
            DataTable table = Designer.DataTable;
            // With no table, the value list stays empty and the label list holds only the empty
            // entry.
            if (table != null)
                foreach (DataColumn column in table.Columns)
                {
                    cbValue.Items.Add(column.ColumnName);
                    cbArgument.Items.Add(column.ColumnName);
                }
            lbSeries.Items.Clear();
            foreach (ChartSerieData serie in Designer.ChartData.Series)
                lbSeries.Items.Add(serie.Name);
            refreshing = false;
            // Selecting the first series fires ShowSerie, which fills the type, value and label
            // boxes for it.
            if (lbSeries.Items.Count > 0)
                lbSeries.SelectedIndex = 0;
        }

        private ChartSerieData Serie
        {
            // Relies on the list box and ChartData.Series being in the same order, which
            // OnShowing, AddSerie and RemoveSerie keep.
            get { return lbSeries.SelectedIndex < 0 ? null : Designer.ChartData.Series[lbSeries.SelectedIndex]; }
        }

        private void ChangeChart()
        {
            if (refreshing)
                return;
            Chart chart = MsContainer.ChartControl;
            // Creating a missing title and legend here means index 0 always exists for the two
            // writes below.
            if (chart.Titles.Count == 0)
                chart.Titles.Add(new Title());
            chart.Titles[0].Text = txtTitle.Text;
            if (chart.Legends.Count == 0)
                chart.Legends.Add(new Legend());
            chart.Legends[0].Enabled = chkLegend.Checked;
            chart.Invalidate();
        }

        private void ShowSerie()
        {
            ChartSerieData serie = Serie;
            if (serie == null)
                return;
            // Without the flag, setting cbType would fire ChangeSerie while cbValue and cbArgument
            // still showed the previous series, writing those columns into this one.
            refreshing = true;
            cbType.SelectedItem = serie.ChartType.ToString();
            cbValue.SelectedItem = serie.GetColumnName(serie.ValueColumn);
            cbArgument.SelectedItem = serie.UseArguments ? serie.GetColumnName(serie.ArgumentColumn) : "";
            refreshing = false;
        }

        private void ChangeSerie()
        {
            ChartSerieData serie = Serie;
            if (refreshing || serie == null)
                return;
            string table = Designer.ChartData.TableName;
            serie.ChartType = (SerieChartType)Enum.Parse(typeof(SerieChartType), (string)cbType.SelectedItem);
            serie.ValueColumn = cbValue.SelectedItem == null ? "" : serie.GetTableColumnName(table, (string)cbValue.SelectedItem);
            // The label column is used only when a non-empty entry is chosen; the empty entry or
            // no selection clears ArgumentColumn.
            serie.UseArguments = (string)cbArgument.SelectedItem != "" && cbArgument.SelectedItem != null;
            serie.ArgumentColumn = serie.UseArguments ? serie.GetTableColumnName(table, (string)cbArgument.SelectedItem) : "";
            // Fills the chart's series again from the stored settings so the change shows at once.
            Designer.ChartControl.VisualizeChart();
        }

        /// <summary>
        /// A new series of the table's first numeric column, labelled by its first column.
        /// </summary>
        private void AddSerie()
        {
            ChartSerieData serie = new ChartSerieData();
            // Starts at count + 1 and steps past names in use: with "Serie2" and "Serie3" left
            // after removing "Serie1", count 2 gives 3, taken, so "Serie4".
            int number = Designer.ChartData.Series.Count + 1;
            while (Designer.ChartData.Series.Any(s => s.Name == "Serie" + number))
                number++;
            serie.Name = "Serie" + number;
            DataTable table = Designer.DataTable;
            // The value column is the first whose type is not string, DateTime or bool; the label
            // below is always column 0, even when that is the value column itself.
            DataColumn value = table == null ? null : table.Columns.Cast<DataColumn>().FirstOrDefault(column =>
                column.DataType != typeof(string) && column.DataType != typeof(DateTime) && column.DataType != typeof(bool));
            if (value != null)
            {
                serie.ValueColumn = serie.GetTableColumnName(Designer.ChartData.TableName, value.ColumnName);
                serie.ArgumentColumn = serie.GetTableColumnName(Designer.ChartData.TableName, table.Columns[0].ColumnName);
                serie.UseArguments = true;
            }
            else
                serie.DataFromColumn = false;
            // Added to the chart data before the list box, so the selection below finds the new
            // series at the same index through Serie.
            Designer.ChartData.Series.Add(serie);
            Designer.ChartControl.VisualizeChart();
            lbSeries.Items.Add(serie.Name);
            // Selecting the new last entry fires ShowSerie for it.
            lbSeries.SelectedIndex = lbSeries.Items.Count - 1;
        }

        private void RemoveSerie()
        {
            ChartSerieData serie = Serie;
            if (serie == null)
                return;
            Designer.ChartData.Series.Remove(serie);
            // The MS chart series of the same name is removed as well as the stored series.
            Series series = MsContainer.ChartControl.Series.FindByName(serie.Name);
            if (series != null)
                MsContainer.ChartControl.Series.Remove(series);
            // Removing at the selected index keeps the list box in step with ChartData.Series.
            lbSeries.Items.RemoveAt(lbSeries.SelectedIndex);
            Designer.ChartControl.VisualizeChart();
        }
    }
}
