/*
 * Collects a chart name and a data source chosen from a list of source names. Run checks them in
 * order, and only when every check passes does it set ChartName and TableName, which otherwise
 * stay null. Each failed check throws a WarningException carrying its message, so the later checks
 * are not reached.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Cymevio.BI.Data.Chart;
using Cymevio.Common.Utility;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Framework.Services;

namespace Cymevio.Business.Gui.Win.Chart
{
    /// <summary>
    /// The name of a chart and the table, view or query its data comes from. A chart needs a
    /// name that no chart of the project has, with the chart extension, and a source.
    /// </summary>
    internal class ChartSetupForm : InputDialog
    {
        private readonly ChartItemCollection charts;
        private readonly string ext;
        private readonly TextBox txtName;
        private readonly ComboBox cbSource;

        public ChartSetupForm(List<SourceData> sources, IMessageService ims, ChartItemCollection charts, string tableName, string ext, bool edit)
            : base(edit ? "Edit Chart" : "New Chart", null, ims)
        {
            this.charts = charts;
            this.ext = ext;
            txtName = AddRow("txtName", "Name:", new TextBox(), 22);
            cbSource = AddRow("cbSource", "Data source:", new ComboBox(), 22);
            cbSource.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (SourceData source in sources)
                cbSource.Items.Add(source.Name);
            // A tableName that is null or not among the source names leaves no entry selected, and
            // Run then refuses until the user picks one.
            cbSource.SelectedItem = tableName;
            AddButtons();
        }

        public string ChartName { get; private set; }

        public string TableName { get; private set; }

        protected override void Run()
        {
            string name = txtName.Text.Trim();
            if (name == "")
                throw new WarningException("A chart needs a name.");
            // The typed name plus ext is compared with each full stored name, ignoring case. With
            // an ext of ".x", typing "Sales" clashes with an existing "SALES.x". ChartName itself
            // is stored without ext.
            if (charts.Cast<NChartItem>().Any(chart => chart.Name.Equals(name + ext, StringComparison.OrdinalIgnoreCase)))
                throw new WarningException("A chart of that name exists.");
            if (cbSource.SelectedItem == null)
                throw new WarningException("Choose the data source.");
            ChartName = name;
            TableName = (string)cbSource.SelectedItem;
        }
    }
}
