/*
 * Per-chart settings kept in the container that ChartFileManager stores in the chart file's data
 * entry: an id, a 3D flag, a table name, type and subtype strings, a series collection and a path,
 * plus Name from BaseChartData.
 */
#region

using System;

#endregion

namespace Cymevio.Analytics.Chart.Core.Data
{
    [Serializable]
    public class ChartData : BaseChartData
    {
        private bool chart3D;
        private Guid id = Guid.Empty;
        private string tableName = string.Empty;
        private string chartType = string.Empty;
        private string chartSubType = string.Empty;
        /// <summary>
        /// Starts as an empty collection so Series can be enumerated on a new chart without a null
        /// check, unless a caller assigns null.
        /// </summary>
        private ChartSerieDataCollection series = new ChartSerieDataCollection();

        private string fullPath = string.Empty;
        #region Construct

        public ChartData()
        {
        }

        /// <summary>
        /// Passing true assigns a fresh Guid; false and the parameterless constructor leave Id as
        /// Guid.Empty.
        /// </summary>
        public ChartData(bool newGuid)
        {
            if (newGuid)
            {
                Id = Guid.NewGuid();
            }
        }

        #endregion

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public bool Enable3D
        {
            get { return chart3D; }
            set { chart3D = value; }
        }

        public string TableName
        {
            get { return tableName; }
            set { tableName = value; }
        }

        public string ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

        public string ChartSubType
        {
            get { return chartSubType; }
            set { chartSubType = value; }
        }

        public ChartSerieDataCollection Series
        {
            get { return series; }
            set { series = value; }
        }

        public string FullPath
        {
            get { return fullPath; }
            set { fullPath = value; }
        }
    }
}
