#region

using System.Collections.Generic;
using System.Windows.Forms.DataVisualization.Charting;
using System.Xml.Serialization;
using Cymevio.Charting.Core.Data;

#endregion

namespace Cymevio.Analytics.Chart.Core.Data
{
    /// <summary>
    /// Settings of one series: its chart type, where its values come from (a table column or the
    /// stored Values), and how points are labelled.
    /// </summary>
    public class ChartSerieData : BaseChartData
    {
        /// <summary>
        /// Runtime link to a drawn series; excluded from XML, so it is empty after loading.
        /// </summary>
        private Series msserie;
        private bool dataLabel;
        private bool useArguments;
        /// <summary>
        /// Defaults to Spline, the same value GetMSChartType falls back to.
        /// </summary>
        private SerieChartType chartType = SerieChartType.Spline;
        private string chartArea = "Default";
        private string serieType = "Bar";
        private string serieColor = "Blue";
        /// <summary>
        /// Expected as "table.column"; see TableColumnFormat.
        /// </summary>
        private string valueColumn = string.Empty;
        private string valueAsString = string.Empty;
        /// <summary>
        /// Same "table.column" form as ValueColumn; MSChartHelper uses only its column part.
        /// </summary>
        private string argColumn = string.Empty;
        /// <summary>
        /// True by default, so a new series reads from ValueColumn unless switched to the stored
        /// Values.
        /// </summary>
        private bool dataFromColumn = true;
        private string fixValues = string.Empty;
        private List<double> values = new List<double>();
        private List<string> arguments = new List<string>();
        private string tableName = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="ChartSerieData"/> class.
        /// </summary>
        public ChartSerieData()
        {
        }

        /// <summary>
        /// Gets or sets the MS serie.
        /// </summary>
        /// <value>The MS serie.</value>
        [XmlIgnore]
        public Series MSSerie
        {
            get { return msserie; }
            set { msserie = value; }
        }

        /// <summary>
        /// Gets or sets the type of the chart.
        /// </summary>
        /// <value>The type of the chart.</value>
        public SerieChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

        /// <summary>
        /// Gets or sets the chart area.
        /// </summary>
        /// <value>The chart area.</value>
        public string ChartArea
        {
            get { return chartArea; }
            set { chartArea = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [data label visible].
        /// </summary>
        /// <value><c>true</c> if [data label visible]; otherwise, <c>false</c>.</value>
        public bool DataLabelVisible
        {
            get { return dataLabel; }
            set { dataLabel = value; }
        }

        /// <summary>
        /// Gets or sets the type of the serie.
        /// </summary>
        /// <value>The type of the serie.</value>
        public string SerieType
        {
            get { return serieType; }
            set { serieType = value; }
        }

        /// <summary>
        /// Gets or sets the color of the serie.
        /// </summary>
        /// <value>The color of the serie.</value>
        public string SerieColor
        {
            get { return serieColor; }
            set { serieColor = value; }
        }

        /// <summary>
        /// Gets or sets the value column.
        /// </summary>
        /// <value>The value column.</value>
        public string ValueColumn
        {
            get { return valueColumn; }
            set { valueColumn = value; }
        }

        /// <summary>
        /// Gets or sets the value as string.
        /// </summary>
        /// <value>The value as string.</value>
        public string ValueAsString
        {
            get { return valueAsString; }
            set { valueAsString = value; }
        }

        /// <summary>
        /// Gets or sets the name of the visual label.
        /// </summary>
        /// <value>The name of the visual label.</value>
        public string ArgumentColumn
        {
            get { return argColumn; }
            set { argColumn = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [use visual label name].
        /// </summary>
        /// <value><c>true</c> if [use visual label name]; otherwise, <c>false</c>.</value>
        public bool UseArguments
        {
            get { return useArguments; }
            set { useArguments = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [data from column].
        /// </summary>
        /// <value><c>true</c> if [data from column]; otherwise, <c>false</c>.</value>
        public bool DataFromColumn
        {
            get { return dataFromColumn; }
            set { dataFromColumn = value; }
        }

        /// <summary>
        /// Gets or sets the fix values.
        /// </summary>
        /// <value>The fix values.</value>
        public string FixValues
        {
            get { return fixValues; }
            set { fixValues = value; }
        }

        /// <summary>
        /// Gets the fix values.
        /// </summary>
        public string[] GetFixValues()
        {
            // Splits on ';' and drops empty parts, e.g. "1;;2;" gives ["1", "2"]; an empty string
            // gives an empty array.
            return FixValues.Split(new[] {';'}, System.StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Format for column references, e.g. table "Sales" and column "Amount" give
        /// "Sales.Amount". As a public static field, a change affects every instance.
        /// </summary>
        public static string TableColumnFormat = "{0}.{1}";

        /// <summary>
        /// Gets or sets the values.
        /// </summary>
        /// <value>The values.</value>
        public List<double> Values
        {
            get { return values; }
            set { values = value; }
        }

        /// <summary>
        /// Gets or sets the lables.
        /// </summary>
        /// <value>The lables.</value>
        public List<string> Arguments
        {
            get { return arguments; }
            set { arguments = value; }
        }

        /// <summary>
        /// Gets or sets the name of the table.
        /// </summary>
        /// <value>The name of the table.</value>
        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        /// <summary>
        /// Gets the name of the column.
        /// </summary>
        /// <param name="value">The value.</param>
        public string GetColumnName(string value)
        {
            // An empty value gives an empty name; a value without a dot throws
            // IndexOutOfRangeException, and with more dots only the second part is returned, e.g.
            // "a.b.c" gives "b".
            if (value.Length == 0)
            {
                return string.Empty;
            }

            var srcFields = value.Split(new[] {'.'});
            return srcFields[1];
        }

        /// <summary>
        /// Gets the name of the table.
        /// </summary>
        /// <param name="value">The value.</param>
        public string GetTableName(string value)
        {
            // Returns the part before the first dot; a value without a dot comes back whole, e.g.
            // "Sales" gives "Sales".
            if (value == string.Empty)
            {
                return string.Empty;
            }

            var srcFields = value.Split(new[] {'.'});
            return srcFields[0];
        }

        /// <summary>
        /// Gets the name of the table column.
        /// </summary>
        /// <param name="tableName">Name of the table.</param>
        /// <param name="columnName">Name of the column.</param>
        public string GetTableColumnName(string tableName, string columnName)
        {
            // Spaces and dots become underscores so the result splits back into exactly two parts,
            // e.g. "My Table" and "Unit.Price" give "My_Table.Unit_Price".
            var cleanTablename = tableName.Replace(' ', '_').Replace('.', '_');
            var cleanColName = columnName.Replace(' ', '_').Replace('.', '_');

            return string.Format(TableColumnFormat, cleanTablename, cleanColName);
        }
    }
}
