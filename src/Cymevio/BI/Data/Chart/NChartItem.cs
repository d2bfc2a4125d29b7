/*
 * Defines the chart kinds and a serializable chart item that gets a new Guid identity when
 * constructed and has no chart kind until one is set.
 */
using System;
using System.Xml.Serialization;
using Cymevio.Business.Data.Base;


namespace Cymevio.BI.Data.Chart
{
    public enum NChartType
    {
        Pie,
        Bar,
        Curve,
        Spline,
        None
    }

    [Serializable]
    public class NChartItem : BaseAnaItem
    {
        public NChartItem()
        {
            this.Identity = Guid.NewGuid();
        }

        /// <summary>
        /// Starts as None, so an unset chart item reports no chart kind.
        /// </summary>
        private NChartType chartType = NChartType.None;

        public NChartType ChartType
        {
            get { return chartType; }
            set { chartType = value; }
        }

    }
}
