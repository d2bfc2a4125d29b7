// Stand-in for Nevron Chart for .NET: the document of Nevron.Chart, which holds the charts and the
// legends (NDocument, NChartCollection, NLegendCollection, NLegend, NLegendTitle), and paints itself
// into a rectangle of a Graphics through the plain renderer.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    /// <summary>
    /// The chart document. A new (or cleared) document holds one empty cartesian chart shown on its
    /// one legend.
    /// </summary>
    public class NDocument
    {
        public NDocument()
        {
            Charts = new NChartCollection(this);
            Legends = new NLegendCollection(this);
            BackgroundFillStyle = new NColorFillStyle(KnownArgbColorValue.White);
            Reset();
        }

        public NChartCollection Charts { get; private set; }

        public NLegendCollection Legends { get; private set; }

        public NFillStyle BackgroundFillStyle { get; set; }

        /// <summary>
        /// The converter applied when the document is imported or exported (kept only).
        /// </summary>
        public INObjectConverter ImportExportConverter { get; set; }

        /// <summary>
        /// Resets the document to its new state: one empty cartesian chart and one default legend.
        /// </summary>
        public void Clear()
        {
            Reset();
        }

        /// <summary>
        /// Draws the document into bounds. Never throws for any chart content.
        /// </summary>
        public void Paint(Graphics graphics, Rectangle bounds)
        {
            if (graphics == null)
            {
                throw new ArgumentNullException("graphics");
            }
            NChartRenderer.PaintDocument(this, graphics, bounds);
        }

        private void Reset()
        {
            Charts.Clear();
            Legends.Clear();
            ImportExportConverter = null;
            NLegend legend = new NLegend();
            Legends.Add(legend);
            NCartesianChart chart = new NCartesianChart();
            chart.DisplayOnLegend = legend;
            Charts.Add(chart);
        }
    }

    public class NChartCollection : IEnumerable<NChart>
    {
        private readonly List<NChart> items = new List<NChart>();
        private readonly NDocument document;

        internal NChartCollection(NDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public NChart this[int index]
        {
            get { return items[index]; }
        }

        public int Add(NChart chart)
        {
            if (chart == null)
            {
                throw new ArgumentNullException("chart");
            }
            chart.Document = document;
            items.Add(chart);
            return items.Count - 1;
        }

        public void Remove(NChart chart)
        {
            if (items.Remove(chart))
            {
                chart.Document = null;
            }
        }

        public void Clear()
        {
            foreach (NChart chart in items)
            {
                chart.Document = null;
            }
            items.Clear();
        }

        public IEnumerator<NChart> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class NLegendCollection : IEnumerable<NLegend>
    {
        private readonly List<NLegend> items = new List<NLegend>();
        private readonly NDocument document;

        internal NLegendCollection(NDocument document)
        {
            this.document = document;
        }

        public int Count
        {
            get { return items.Count; }
        }

        public NLegend this[int index]
        {
            get { return items[index]; }
        }

        public int Add(NLegend legend)
        {
            if (legend == null)
            {
                throw new ArgumentNullException("legend");
            }
            legend.Document = document;
            items.Add(legend);
            return items.Count - 1;
        }

        public void Remove(NLegend legend)
        {
            if (items.Remove(legend))
            {
                legend.Document = null;
            }
        }

        public void Clear()
        {
            foreach (NLegend legend in items)
            {
                legend.Document = null;
            }
            items.Clear();
        }

        public IEnumerator<NLegend> GetEnumerator()
        {
            return items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }

    public class NLegendTitle
    {
        public NLegendTitle()
        {
            Text = string.Empty;
            TextStyle = new NTextStyle();
            TextStyle.FontStyle.Style = FontStyle.Bold;
        }

        public string Text { get; set; }

        public NTextStyle TextStyle { get; set; }
    }

    /// <summary>
    /// A legend: the charts whose DisplayOnLegend is this legend list their series (or data points)
    /// in it.
    /// </summary>
    public class NLegend
    {
        public NLegend()
        {
            Mode = LegendMode.Automatic;
            PredefinedLegendStyle = PredefinedLegendStyle.Right;
            Header = new NLegendTitle();
            ShadowStyle = new NShadowStyle();
            FillStyle = new NColorFillStyle(KnownArgbColorValue.White);
            BorderStyle = new NStrokeStyle(1, KnownArgbColorValue.Gray);
            DataItemsTextStyle = new NTextStyle();
            DataItemsTextStyle.FontStyle = new NFontStyle("Arial", 8);
        }

        public LegendMode Mode { get; set; }

        /// <summary>
        /// The position last set with SetPredefinedLegendStyle.
        /// </summary>
        public PredefinedLegendStyle PredefinedLegendStyle { get; private set; }

        public NLegendTitle Header { get; set; }

        public NShadowStyle ShadowStyle { get; set; }

        public NFillStyle FillStyle { get; set; }

        public NStrokeStyle BorderStyle { get; set; }

        public NTextStyle DataItemsTextStyle { get; set; }

        public NDocument Document { get; internal set; }

        public void SetPredefinedLegendStyle(PredefinedLegendStyle style)
        {
            PredefinedLegendStyle = style;
        }
    }
}
