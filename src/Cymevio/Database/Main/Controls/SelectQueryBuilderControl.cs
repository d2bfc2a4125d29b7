/*
 * Lets the user assemble a SELECT for one table of the current database and shows its text, which
 * ShowSql rebuilds after each change. Choosing a table fills the column list and the condition
 * column box and clears the conditions. Ticked columns become the select list, and each added
 * condition is stored as finished SQL text in the conditions list, joined with AND. Run sends the
 * shown text and the table name to the main service to execute. The provider must be set through
 * InitEditor or InitItems before a table can be chosen.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Cymevio.Common.Framework.Controls;
using Cymevio.Database.Provider;
using Cymevio.Database.Provider.Data;
using Cymevio.Database.Provider.Data.Database;
using Cymevio.Framework.Services;

namespace Cymevio.Database.Main.Controls
{
    /// <summary>
    /// Builds a SELECT: a table of the current database, the columns to show (all when none is
    /// ticked) and conditions that must all hold; Run shows its result in a data view.
    /// </summary>
    public class SelectQueryBuilderControl : BaseWorkControl
    {
        private static readonly string[] Operators = { "=", "<>", "<", "<=", ">", ">=", "LIKE" };
        /// <summary>
        /// Matched as substrings of the lower-cased column type name, so "bigint" counts through
        /// "int".
        /// </summary>
        private static readonly string[] NumericTypes = { "int", "decimal", "numeric", "float", "double", "real", "money", "number", "serial" };

        private readonly ComboBox cbTable = new ComboBox();
        private readonly CheckedListBox clbColumns = new CheckedListBox();
        private readonly ComboBox cbColumn = new ComboBox();
        private readonly ComboBox cbOperator = new ComboBox();
        private readonly TextBox txtValue = new TextBox();
        private readonly ListBox lbConditions = new ListBox();
        private readonly TextBox txtSql = new TextBox();

        public SelectQueryBuilderControl()
        {
            Label lbTable = new Label { Text = "Table:", Left = 8, Top = 11, Width = 60 };
            cbTable.Name = "cbTable";
            cbTable.DropDownStyle = ComboBoxStyle.DropDownList;
            cbTable.SetBounds(70, 8, 260, 22);
            cbTable.SelectedIndexChanged += delegate { ShowColumns(); };

            Label lbColumns = new Label { Text = "Columns:", Left = 8, Top = 40, Width = 60 };
            clbColumns.Name = "clbColumns";
            clbColumns.CheckOnClick = true;
            clbColumns.SetBounds(70, 38, 260, 140);
            // Before the handle exists, a check change does not update the SELECT text.
            clbColumns.ItemCheck += delegate { BeginInvokeIfCreated(ShowSql); };

            Label lbWhere = new Label { Text = "Where:", Left = 346, Top = 11, Width = 50 };
            cbColumn.Name = "cbColumn";
            cbColumn.DropDownStyle = ComboBoxStyle.DropDownList;
            cbColumn.SetBounds(400, 8, 140, 22);
            cbOperator.Name = "cbOperator";
            cbOperator.DropDownStyle = ComboBoxStyle.DropDownList;
            cbOperator.Items.AddRange(Operators);
            // Starts on "=" so a condition always has an operator.
            cbOperator.SelectedIndex = 0;
            cbOperator.SetBounds(546, 8, 60, 22);
            txtValue.Name = "txtValue";
            txtValue.SetBounds(612, 8, 120, 22);
            Button btnAdd = new Button { Name = "btnAdd", Text = "Add", Left = 738, Top = 7, Width = 60 };
            btnAdd.Click += delegate { AddCondition(); };
            lbConditions.Name = "lbConditions";
            lbConditions.SetBounds(400, 38, 332, 110);
            Button btnRemove = new Button { Text = "Remove", Left = 738, Top = 38, Width = 60 };
            btnRemove.Click += delegate
            {
                // The SELECT is rebuilt even when no condition was selected, which leaves it
                // unchanged.
                if (lbConditions.SelectedIndex >= 0)
                    lbConditions.Items.RemoveAt(lbConditions.SelectedIndex);
                ShowSql();
            };

            txtSql.Name = "txtSql";
            txtSql.Multiline = true;
            txtSql.ReadOnly = true;
            txtSql.ScrollBars = ScrollBars.Vertical;
            txtSql.SetBounds(8, 188, 724, 80);
            txtSql.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            Button btnRun = new Button { Name = "btnRun", Text = "Run", Left = 738, Top = 188, Width = 60 };
            btnRun.Click += delegate { Run(); };

            Controls.AddRange(new Control[] { lbTable, cbTable, lbColumns, clbColumns, lbWhere, cbColumn, cbOperator, txtValue, btnAdd,
                lbConditions, btnRemove, txtSql, btnRun });
        }

        public override void InitEditor(DatabaseProvider provider, Form parentForm, IFrameworkServiceProvider ifsp, object hint)
        {
            base.InitEditor(provider, parentForm, ifsp, hint);
            InitItems(provider);
        }

        /// <summary>
        /// Lists the tables of the provider's current database.
        /// </summary>
        public override void InitItems(DatabaseProvider provider)
        {
            SetDataProvider(provider);
            // The list is cleared before the null check, so a null provider leaves no tables to
            // choose.
            cbTable.Items.Clear();
            if (provider == null)
                return;
            provider.LoadTableList(false);
            foreach (DbBaseData table in provider.Server.CurrentDatabase.Tables)
                cbTable.Items.Add(table);
        }

        /// <summary>
        /// The SELECT as it stands.
        /// </summary>
        public string Sql
        {
            get { return txtSql.Text; }
        }

        private TableData Table
        {
            // Null when nothing is chosen or the chosen item is not a TableData; ShowSql then
            // shows no SQL and Run does nothing.
            get { return cbTable.SelectedItem as TableData; }
        }

        private void ShowColumns()
        {
            clbColumns.Items.Clear();
            cbColumn.Items.Clear();
            // Conditions name columns of the previous table, so they are dropped whenever the
            // table changes.
            lbConditions.Items.Clear();
            if (Table != null)
            {
                // Columns are loaded from the provider only when the table has none yet.
                if (Table.Columns.Count == 0)
                    provider.LoadTableData(Table);
                foreach (ColumnData column in Table.Columns)
                {
                    clbColumns.Items.Add(column);
                    cbColumn.Items.Add(column);
                }
            }
            ShowSql();
        }

        private void AddCondition()
        {
            ColumnData column = cbColumn.SelectedItem as ColumnData;
            if (column == null)
                return;
            string value = txtValue.Text;
            decimal number;
            // A value goes in unquoted only when the column type looks numeric and the text parses
            // as an invariant-culture number. For an int column, 42 gives the quoted column name,
            // the operator and 42; abc, or any value for a text column, goes through QuoteValue.
            bool numeric = NumericTypes.Any(type => column.ColumnTypeName.ToLowerInvariant().Contains(type))
                && decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
            lbConditions.Items.Add(provider.QuoteName(column.Name) + " " + cbOperator.SelectedItem + " " + (numeric ? value : provider.QuoteValue(value)));
            // The value box is emptied for the next condition, while the chosen operator stays.
            txtValue.Clear();
            ShowSql();
        }

        private void ShowSql()
        {
            if (Table == null)
            {
                txtSql.Text = "";
                return;
            }
            // No ticked column means SELECT *. Ticking two columns and adding one condition gives
            // SELECT with those two quoted names, FROM the quoted table, and WHERE with that
            // condition.
            List<string> columns = clbColumns.CheckedItems.Cast<ColumnData>().Select(column => provider.QuoteName(column.Name)).ToList();
            string sql = "SELECT " + (columns.Count > 0 ? string.Join(", ", columns) : "*") + " FROM " + provider.QuoteName(Table.Name);
            if (lbConditions.Items.Count > 0)
                sql += " WHERE " + string.Join(" AND ", lbConditions.Items.Cast<string>());
            txtSql.Text = sql;
        }

        private void Run()
        {
            // Runs the text shown in txtSql, as built by the last ShowSql call, together with the
            // table name.
            if (Table != null && mainService != null)
                mainService.ExecuteQuery(Sql, Table.Name);
        }

        /// <summary>
        /// ItemCheck comes before the check changes; the SELECT is built after it.
        /// </summary>
        private void BeginInvokeIfCreated(Action action)
        {
            // BeginInvoke needs a created handle, so without one the action is skipped.
            if (IsHandleCreated)
                BeginInvoke(action);
        }
    }
}
