/*
 * Collects a dashboard name and an optional table from the current database's tables. When the
 * name passes the checks in Run, ChartName is set to the trimmed name and TableName to the chosen
 * table or an empty string.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Cymevio.BI.Data.Dashboard;
using Cymevio.Business.Data.Project;
using Cymevio.Database.Main.Dialogs;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Framework.Services;

namespace Cymevio.Business.Gui.Win
{
    /// <summary>
    /// The name of a new dashboard, which no dashboard of the project may have, and its table.
    /// </summary>
    internal class DashboardSetupForm : InputDialog
    {
        private readonly NProjectDefinition project;
        private readonly TextBox txtName;
        private readonly ComboBox cbTable;

        public DashboardSetupForm(DatabaseProvider provider, IMessageService ims, NProjectDefinition project, string tableName, bool edit)
            : base(edit ? "Edit Dashboard" : "New Dashboard", provider, ims)
        {
            this.project = project;
            txtName = AddRow("txtName", "Name:", new TextBox(), 22);
            cbTable = AddRow("cbTable", "Table:", new ComboBox(), 22);
            cbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            // The empty first entry lets the user choose no table. It is also the only entry when
            // provider is null.
            cbTable.Items.Add("");
            if (provider != null)
            {
                // The table list is loaded into the provider before the loop reads
                // provider.Server.CurrentDatabase.Tables.
                provider.LoadTableList(false);
                foreach (DbBaseData table in provider.Server.CurrentDatabase.Tables)
                    cbTable.Items.Add(table.Name);
            }
            cbTable.SelectedItem = tableName;
            AddButtons();
        }

        public string ChartName { get; private set; }

        public string TableName { get; private set; }

        protected override void Run()
        {
            string name = txtName.Text.Trim();
            if (name == "")
                throw new WarningException("A dashboard needs a name.");
            // Existing names lose their extension before the comparison and case is ignored, so
            // "Sales" clashes with "sales.d". The typed name is compared whole, so "Sales.d" does
            // not clash with it.
            if (project.Dashboards.Cast<NDashboardItem>().Any(item => Path.GetFileNameWithoutExtension(item.Name).Equals(name, StringComparison.OrdinalIgnoreCase)))
                throw new WarningException("A dashboard of that name exists.");
            ChartName = name;
            // No selection becomes an empty string, the same value as the blank entry.
            TableName = (string)cbTable.SelectedItem ?? "";
        }
    }
}
