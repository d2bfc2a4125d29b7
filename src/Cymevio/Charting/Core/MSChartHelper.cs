/*
 * Fills a library chart's series from the first ChartData of a container. Each stored series is
 * matched to a chart series by name, ignoring case, or a new one is added. Its type is set from
 * the stored value, its points are cleared, and then it is refilled from a DataSet column or from
 * the stored Values list. Any exception during filling is shown in an error message box instead of
 * propagating.
 */
#region

using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Cymevio.Analytics.Chart.Core.Data;
using Cymevio.Charting.Core.Data;

#endregion

namespace Cymevio.Charting.Core
{
    public class MSChartHelper
    {
        /// <summary>
        /// Visualizes the data.
        /// </summary>
        /// <param name="mschart">The mschart.</param>
        /// <param name="cdatacontainer">The cdatacontainer.</param>
        /// <param name="dataSet">The data set.</param>
        public void VisualizeData(Chart mschart, ChartDataContainer cdatacontainer, DataSet dataSet)
        {
            try
            {
                // Only Charts[0] is drawn; an empty Charts collection throws here, and the
                // exception ends up in the message box.
                var cdata = cdatacontainer.Charts[0];
                if (cdata.Series.Count > 0)
                {
                    var i = 0;
                    foreach (var serie in cdata.Series)
                    {
                        var found = false;
                        foreach (var mserie in mschart.Series)
                        {
                            if (mserie.Name.Equals(serie.Name, StringComparison.OrdinalIgnoreCase))
                            {
                                found = true;
                                break;
                            }
                        }

                        if (!found)
                        {
                            var newserie = new Series(serie.Name);
                            newserie.ChartType = ChartUtility.GetMSChartType(serie.ChartType);
                            mschart.Series.Add(newserie);
                        }

                        // The lookup uses the same case-insensitive comparison as the loop above,
                        // so it returns the matched or just-added series; for example, stored
                        // "sales" finds a definition series named "Sales".
                        var chartSerie = mschart.Series.First(mserie => mserie.Name.Equals(serie.Name, StringComparison.OrdinalIgnoreCase));
                        // The stored type overrides any type the definition gave an existing
                        // series.
                        chartSerie.ChartType = ChartUtility.GetMSChartType(serie.ChartType);
                        // Clearing first means a repeated call replaces the points rather than
                        // appending to them.
                        chartSerie.Points.Clear();

                        AddDataPoint(chartSerie, serie, dataSet);
                        i++;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void AddDataPoint(Series serie, ChartSerieData cdserie, DataSet ds)
        {
            if (cdserie.DataFromColumn && cdserie.ValueColumn != string.Empty)
            {
                // ValueColumn holds "Table.Column"; for example, "Orders.Total" gives table Orders
                // and column Total.
                var srcFields = cdserie.ValueColumn.Split(new[] {'.'});
                string srcDataTable = srcFields[0];
                string srcDataColumn = srcFields[1];

                string xLabelColumn = string.Empty;
                if (cdserie.UseArguments)
                {
                    var xLabelFields = cdserie.ArgumentColumn.Split(new[] {'.'});
                    // Only the column part of ArgumentColumn is used; labels are read from the
                    // same table as the values.
                    xLabelColumn = xLabelFields[1];
                }

                // With no DataSet or no tables the series is left empty, since its points were
                // already cleared.
                if (ds == null)
                {
                    return;
                }

                if (ds.Tables.Count == 0)
                {
                    return;
                }

                var dt = ds.Tables[srcDataTable];
                if (dt == null)
                {
                    // An unknown table name falls back to the first table.
                    dt = ds.Tables[0];
                }

                foreach (DataRow dr in dt.Rows)
                {
                    var value = dr[srcDataColumn];

                    if (cdserie.UseArguments)
                    {
                        serie.Points.AddXY(dr[xLabelColumn], value);
                    }
                    else
                    {
                        serie.Points.AddY(value);
                    }
                }
            }
            else
            {
                // Stored Values are used when DataFromColumn is false or ValueColumn is empty.
                foreach (var value in cdserie.Values)
                {
                    serie.Points.AddY(value);
                }
            }
        }

        /// <summary>
        /// Adds the serie.
        /// </summary>
        /// <param name="mschart">The mschart.</param>
        /// <param name="cdserie">The cdserie.</param>
        /// <param name="cdatacontainer">The cdatacontainer.</param>
        /// <param name="dtable">The dtable.</param>
        public void AddSerie(Chart mschart, ChartSerieData cdserie, ChartDataContainer cdatacontainer, DataTable dtable)
        {
            var msSerie = new Series(cdserie.Name);
            msSerie.ChartType = ChartUtility.GetMSChartType(cdserie.ChartType);
        }
    }
}
