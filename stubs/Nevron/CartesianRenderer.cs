// Stand-in for Nevron Chart for .NET: the plain renderer of cartesian charts. It lays out the value
// and category axes (labels, titles, grid lines, anchors), walls and a simple depth offset for 3D
// charts, and draws the series by kind: bars (clustered or stacked, vertical or horizontal), lines,
// step and smooth lines, areas, points, bubbles, stock candles, float bars, high-low, error bars, box
// and whiskers, and surfaces as a plain colour map. Any other kind is drawn as bars of its values.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using Nevron.Dom;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    internal static class NCartesianRenderer
    {
        private enum Kind
        {
            Bar,
            Line,
            Step,
            Area,
            Point,
            Bubble,
            Stock,
            Float,
            ErrorBar,
            Box
        }

        private sealed class Item
        {
            public NSeries Series;
            public int Index;
            public Kind Kind;
            public Color Color;
            public int Count;
            public double[] Lo;
            public double[] Hi;
            public int Slot = -1;
            public int StackMode;
            public int Row = -1;
            public PointF RowOffset;
            public PointF LabelShift;
            public float SlotOffset;
        }

        /// <summary>
        /// Maps category positions and values to pixels; horizontal charts run the categories down
        /// the left side and the values along the bottom.
        /// </summary>
        private sealed class Plot
        {
            public RectangleF Rect;
            public bool Horizontal;
            public double VMin;
            public double VMax;
            public bool NumericX;
            public double XMin;
            public double XMax;
            public int Count;

            public float CategoryLength
            {
                get { return Horizontal ? Rect.Height : Rect.Width; }
            }

            public float SlotLength
            {
                get
                {
                    float length = CategoryLength / Math.Max(1, Count);
                    return NumericX ? length * 0.8f : length;
                }
            }

            public float CategoryPos(double category)
            {
                double t = NumericX ? (category - XMin) / (XMax - XMin) : (category + 0.5) / Math.Max(1, Count);
                return NChartRenderer.Px(Horizontal ? Rect.Top + t * Rect.Height : Rect.Left + t * Rect.Width);
            }

            public float ValuePos(double value)
            {
                double t = (value - VMin) / (VMax - VMin);
                return NChartRenderer.Px(Horizontal ? Rect.Left + t * Rect.Width : Rect.Bottom - t * Rect.Height);
            }

            public PointF Point(double category, double value)
            {
                float c = CategoryPos(category);
                float v = ValuePos(value);
                return Horizontal ? new PointF(v, c) : new PointF(c, v);
            }

            public RectangleF Bar(double category, float offset, float thickness, double from, double to)
            {
                float c = CategoryPos(category) + offset;
                float a = ValuePos(from);
                float b = ValuePos(to);
                return Horizontal
                    ? new RectangleF(Math.Min(a, b), c - thickness / 2, Math.Abs(a - b), thickness)
                    : new RectangleF(c - thickness / 2, Math.Min(a, b), thickness, Math.Abs(a - b));
            }
        }

        internal static void Draw(NChart chart, Graphics g, RectangleF area)
        {
            List<Item> items = new List<Item>();
            List<NSurfaceSeriesBase> surfaces = new List<NSurfaceSeriesBase>();
            int seriesIndex = -1;
            foreach (NSeriesBase seriesBase in chart.Series)
            {
                seriesIndex++;
                NSeries series = seriesBase as NSeries;
                if (series == null || !series.Visible || series is NVennSeries)
                {
                    continue;
                }
                if (series is NSurfaceSeriesBase)
                {
                    surfaces.Add((NSurfaceSeriesBase)series);
                    continue;
                }
                items.Add(BuildItem(series, seriesIndex));
            }
            PointF depth = NChartRenderer.DepthOffset(chart, area);
            if (items.Count == 0)
            {
                if (surfaces.Count > 0)
                {
                    RectangleF rect = area;
                    rect.Inflate(-10, -10);
                    DrawWalls(chart, g, rect, PointF.Empty);
                    DrawSurfaces(g, surfaces, rect);
                    g.DrawRectangle(Pens.DimGray, rect.X, rect.Y, rect.Width, rect.Height);
                }
                return;
            }
            Stack(items, !depth.IsEmpty);
            int depthRows = 0;
            foreach (Item item in items)
            {
                depthRows = Math.Max(depthRows, item.Row + 1);
            }
            if (depthRows > 1)
            {
                // Deeper when series stand in rows, so the back rows show.
                float deepen = Math.Min(2.5f, 1 + 0.5f * (depthRows - 1));
                depth = new PointF(depth.X * deepen, depth.Y * deepen);
            }

            double vmin = double.PositiveInfinity;
            double vmax = double.NegativeInfinity;
            bool includeZero = false;
            bool bubbles = false;
            foreach (Item item in items)
            {
                double itemMin = double.PositiveInfinity;
                double itemMax = double.NegativeInfinity;
                ExtendRange(item, ref itemMin, ref itemMax);
                if (!NChartRenderer.Finite(itemMin))
                {
                    continue;
                }
                vmin = Math.Min(vmin, itemMin);
                vmax = Math.Max(vmax, itemMax);
                includeZero |= item.Kind == Kind.Bar || item.Kind == Kind.Area;
                bubbles |= item.Kind == Kind.Bubble;
            }
            if (!NChartRenderer.Finite(vmin) || !NChartRenderer.Finite(vmax))
            {
                return;
            }
            if (includeZero)
            {
                vmin = Math.Min(vmin, 0);
                vmax = Math.Max(vmax, 0);
            }
            if (bubbles)
            {
                double pad = (vmax - vmin) * 0.12;
                vmin -= pad;
                vmax += pad;
            }

            NAxis xAxis = chart.Axis(StandardAxis.PrimaryX);
            NAxis yAxis = chart.Axis(StandardAxis.PrimaryY);
            NStandardScaleConfigurator xConf = xAxis.ScaleConfigurator as NStandardScaleConfigurator;
            NStandardScaleConfigurator yConf = yAxis.ScaleConfigurator as NStandardScaleConfigurator;

            Plot plot = new Plot();
            plot.Horizontal = IsHorizontal(chart);
            foreach (Item item in items)
            {
                plot.Count = Math.Max(plot.Count, item.Count);
            }
            plot.NumericX = (xConf is NLinearScaleConfigurator || xConf is NDateTimeScaleConfigurator)
                && items.Exists(item => item.Series.UseXValues && item.Series.XValues.Count > 0);
            double[] xTicks = null;
            if (plot.NumericX)
            {
                double xmin = double.PositiveInfinity;
                double xmax = double.NegativeInfinity;
                foreach (Item item in items)
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        double x = XOf(item, i, true);
                        if (NChartRenderer.Finite(x))
                        {
                            xmin = Math.Min(xmin, x);
                            xmax = Math.Max(xmax, x);
                        }
                    }
                }
                if (!NChartRenderer.Finite(xmin))
                {
                    xmin = 0;
                    xmax = plot.Count;
                }
                double xpad = (xmax - xmin) * (bubbles ? 0.12 : 0.05);
                xTicks = NChartRenderer.NiceTicks(xmin - xpad, xmax + xpad, 6);
                plot.XMin = xTicks[0];
                plot.XMax = xTicks[xTicks.Length - 1];
            }

            bool showValues = yAxis.Visible;
            bool showCategories = xAxis.Visible;
            NValueFormatter valueFormatter = yConf != null ? yConf.LabelValueFormatter : null;
            NValueFormatter categoryFormatter = xConf != null ? xConf.LabelValueFormatter : null;
            string valueTitle = showValues && yConf != null ? yConf.Title.Text : null;
            string categoryTitle = showCategories && xConf != null ? xConf.Title.Text : null;
            float categoryAngle = xConf != null ? xConf.LabelStyle.Angle.CustomAngle : 0;
            bool rotatedCategories = Math.Abs(categoryAngle % 180) > 1;
            bool valueLabels = showValues && (yConf == null || yConf.AutoLabels);
            bool categoryLabels = showCategories && (xConf == null || xConf.AutoLabels);

            using (Font valueFont = NChartRenderer.CreateFont(yConf != null ? yConf.LabelStyle.TextStyle : null, 8))
            using (Font categoryFont = NChartRenderer.CreateFont(xConf != null ? xConf.LabelStyle.TextStyle : null, 8))
            using (Font valueTitleFont = NChartRenderer.CreateFont(yConf != null ? yConf.Title.TextStyle : null, 9))
            using (Font categoryTitleFont = NChartRenderer.CreateFont(xConf != null ? xConf.Title.TextStyle : null, 9))
            {
                double[] valueTicks = NChartRenderer.NiceTicks(vmin, vmax, 6);
                float valueWidth = 0;
                foreach (double tick in valueTicks)
                {
                    valueWidth = Math.Max(valueWidth, g.MeasureString(NChartRenderer.FormatNumber(tick, valueFormatter), valueFont).Width);
                }
                float valueHeight = valueFont.GetHeight(g);
                string[] categoryTexts = CategoryTexts(items, plot, xTicks, categoryFormatter);
                float categoryWidth = 0;
                foreach (string text in categoryTexts)
                {
                    categoryWidth = Math.Max(categoryWidth, g.MeasureString(text, categoryFont).Width);
                }
                float categoryHeight = categoryFont.GetHeight(g);
                float valueTitleHeight = string.IsNullOrEmpty(valueTitle) ? 0 : valueTitleFont.GetHeight(g) + 4;
                float categoryTitleHeight = string.IsNullOrEmpty(categoryTitle) ? 0 : categoryTitleFont.GetHeight(g) + 4;

                float left;
                float bottom;
                float right = 10 + Math.Max(0, depth.X);
                float top = 8 + Math.Max(0, -depth.Y);
                if (plot.Horizontal)
                {
                    left = 4 + (categoryLabels ? Math.Min(categoryWidth, area.Width * 0.3f) + 6 : 0) + categoryTitleHeight;
                    bottom = 4 + (valueLabels ? valueHeight + 6 : 0) + valueTitleHeight;
                    right += valueLabels ? valueWidth / 2 : 0;
                    left = Math.Max(left, valueLabels ? valueWidth / 2 + 2 : 0);
                }
                else
                {
                    left = 4 + (valueLabels ? valueWidth + 6 : 0) + valueTitleHeight;
                    float categoryExtent = rotatedCategories ? Math.Min(categoryWidth, area.Height * 0.3f) : categoryHeight;
                    bottom = 4 + (categoryLabels ? categoryExtent + 6 : 0) + categoryTitleHeight;
                }
                left += Math.Max(0, -depth.X);
                plot.Rect = RectangleF.FromLTRB(area.Left + left, area.Top + top, area.Right - right, area.Bottom - bottom);
                if (plot.Rect.Width < 10 || plot.Rect.Height < 10)
                {
                    return;
                }
                int valueCount = (int)Math.Max(2, Math.Min(10, (plot.Horizontal ? plot.Rect.Width / 70 : plot.Rect.Height / 35)));
                valueTicks = NChartRenderer.NiceTicks(vmin, vmax, valueCount);
                plot.VMin = valueTicks[0];
                plot.VMax = valueTicks[valueTicks.Length - 1];

                DrawWalls(chart, g, plot.Rect, depth);
                DrawGrid(g, plot, depth, valueTicks, yConf, true);
                DrawGrid(g, plot, depth, plot.NumericX ? xTicks : null, xConf, false);
                if (surfaces.Count > 0)
                {
                    DrawSurfaces(g, surfaces, plot.Rect);
                }
                DrawSeries(g, plot, items, depth);
                DrawAxisLines(g, plot, xAxis, yAxis, xConf, yConf);
                DrawDataLabels(g, plot, items);

                using (SolidBrush valueBrush = new SolidBrush(NChartRenderer.TextColor(yConf != null ? yConf.LabelStyle.TextStyle : null)))
                using (SolidBrush categoryBrush = new SolidBrush(NChartRenderer.TextColor(xConf != null ? xConf.LabelStyle.TextStyle : null)))
                {
                    if (valueLabels)
                    {
                        foreach (double tick in valueTicks)
                        {
                            string text = NChartRenderer.FormatNumber(tick, valueFormatter);
                            SizeF size = g.MeasureString(text, valueFont);
                            float p = plot.ValuePos(tick);
                            if (plot.Horizontal)
                            {
                                g.DrawString(text, valueFont, valueBrush, p - size.Width / 2, plot.Rect.Bottom + 4);
                            }
                            else
                            {
                                g.DrawString(text, valueFont, valueBrush, plot.Rect.Left - 4 - size.Width, p - size.Height / 2);
                            }
                        }
                    }
                    if (categoryLabels)
                    {
                        DrawCategoryLabels(g, plot, xTicks, categoryTexts, categoryFont, categoryBrush, rotatedCategories);
                    }
                }
                DrawTitles(g, plot, area, valueTitle, valueTitleFont, yConf, categoryTitle, categoryTitleFont, xConf);
            }
        }

        private static bool IsHorizontal(NChart chart)
        {
            float rotation = chart.Projection.ViewerRotation % 360;
            if (rotation < 0)
            {
                rotation += 360;
            }
            return Math.Abs(rotation - 90) < 1 || Math.Abs(rotation - 270) < 1;
        }

        private static Kind KindOf(NSeries series)
        {
            if (series is NStepLineSeries)
            {
                return Kind.Step;
            }
            if (series is NLineSeries)
            {
                return Kind.Line;
            }
            if (series is NAreaSeries)
            {
                return Kind.Area;
            }
            if (series is NPointSeries)
            {
                return Kind.Point;
            }
            if (series is NBubbleSeries)
            {
                return Kind.Bubble;
            }
            if (series is NStockSeries)
            {
                return Kind.Stock;
            }
            if (series is NFloatBarSeries || series is NHighLowSeries || series is NPointAndFigureSeries)
            {
                return Kind.Float;
            }
            if (series is NErrorBarSeries)
            {
                return Kind.ErrorBar;
            }
            if (series is NBoxAndWhiskersSeries)
            {
                return Kind.Box;
            }
            return Kind.Bar;
        }

        private static Item BuildItem(NSeries series, int seriesIndex)
        {
            Item item = new Item();
            item.Series = series;
            item.Index = seriesIndex;
            item.Kind = KindOf(series);
            item.Color = NChartRenderer.SeriesColor(series, seriesIndex);
            NDataSeriesDouble lo = series.Values;
            NDataSeriesDouble hi = series.Values;
            switch (item.Kind)
            {
                case Kind.Float:
                    NFloatBarSeries floatBar = series as NFloatBarSeries;
                    NHighLowSeries highLow = series as NHighLowSeries;
                    NPointAndFigureSeries pointAndFigure = series as NPointAndFigureSeries;
                    if (floatBar != null)
                    {
                        bool byX = floatBar.BeginValues.Count == 0 && floatBar.XValues.Count > 0;
                        lo = byX ? floatBar.XValues : floatBar.BeginValues;
                        hi = byX ? floatBar.EndXValues : floatBar.EndValues;
                    }
                    else if (highLow != null)
                    {
                        lo = highLow.LowValues;
                        hi = highLow.HighValues;
                    }
                    else
                    {
                        lo = pointAndFigure.LowValues;
                        hi = pointAndFigure.HighValues;
                    }
                    break;
                case Kind.Stock:
                    NStockSeries stock = (NStockSeries)series;
                    lo = stock.LowValues;
                    hi = stock.HighValues;
                    item.Count = Math.Max(Math.Max(stock.OpenValues.Count, stock.CloseValues.Count), Math.Max(lo.Count, hi.Count));
                    break;
                case Kind.Box:
                    NBoxAndWhiskersSeries box = (NBoxAndWhiskersSeries)series;
                    lo = box.LowerWhiskerValues;
                    hi = box.UpperWhiskerValues;
                    item.Count = Math.Max(box.LowerBoxValues.Count, Math.Max(lo.Count, hi.Count));
                    break;
            }
            item.Count = Math.Max(item.Count, Math.Max(lo.Count, hi.Count));
            item.Lo = new double[item.Count];
            item.Hi = new double[item.Count];
            for (int i = 0; i < item.Count; i++)
            {
                item.Lo[i] = lo.Get(i);
                item.Hi[i] = hi.Get(i);
            }
            if (item.Kind == Kind.Bar || item.Kind == Kind.Area)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    item.Lo[i] = NChartRenderer.Finite(item.Hi[i]) ? 0 : double.NaN;
                }
            }
            NBarSeries bar = series as NBarSeries;
            NLineSeries line = series as NLineSeries;
            NAreaSeries areaSeries = series as NAreaSeries;
            if (bar != null)
            {
                item.StackMode = bar.MultiBarMode == MultiBarMode.Stacked ? 1 : bar.MultiBarMode == MultiBarMode.StackedPercent ? 2 : 0;
            }
            else if (line != null)
            {
                item.StackMode = line.MultiLineMode == MultiLineMode.Stacked ? 1 : line.MultiLineMode == MultiLineMode.StackedPercent ? 2 : 0;
            }
            else if (areaSeries != null)
            {
                item.StackMode = areaSeries.MultiAreaMode == MultiAreaMode.Stacked ? 1 : areaSeries.MultiAreaMode == MultiAreaMode.StackedPercent ? 2 : 0;
            }
            return item;
        }

        /// <summary>
        /// Puts stacked series on top of the series before them of the same kind and gives every bar
        /// group and float bar a slot of its own.
        /// </summary>
        private static void Stack(List<Item> items, bool depthRows)
        {
            List<List<Item>> groups = new List<List<Item>>();
            Dictionary<Kind, List<Item>> last = new Dictionary<Kind, List<Item>>();
            int slots = 0;
            int rowSlot = -1;
            int rows = 0;
            foreach (Item item in items)
            {
                if (item.Count == 0)
                {
                    continue;
                }
                if (item.Kind == Kind.Float)
                {
                    item.Slot = slots++;
                    continue;
                }
                bool stackable = item.Kind == Kind.Bar || item.Kind == Kind.Line || item.Kind == Kind.Step || item.Kind == Kind.Area;
                if (!stackable)
                {
                    continue;
                }
                Kind family = item.Kind == Kind.Step ? Kind.Line : item.Kind;
                List<Item> group;
                if (item.StackMode != 0 && last.TryGetValue(family, out group))
                {
                    group.Add(item);
                    item.Slot = group[0].Slot;
                }
                else
                {
                    group = new List<Item> { item };
                    groups.Add(group);
                    last[family] = group;
                    NBarSeries bar = item.Series as NBarSeries;
                    if (bar != null && depthRows && bar.MultiBarMode == MultiBarMode.Series)
                    {
                        // In 3D, series-mode bars stand one behind another in rows of the depth.
                        if (rowSlot < 0)
                        {
                            rowSlot = slots++;
                        }
                        item.Slot = rowSlot;
                        item.Row = rows++;
                    }
                    else if (item.Kind == Kind.Bar)
                    {
                        item.Slot = slots++;
                    }
                }
                if (item.Row < 0 && item.StackMode != 0 && group.Count > 1)
                {
                    item.Row = group[0].Row;
                }
            }
            foreach (Item item in items)
            {
                if (item.Kind == Kind.Bar && item.Slot < 0 && item.Count > 0)
                {
                    item.Slot = slots++;
                }
            }
            foreach (List<Item> group in groups)
            {
                bool percent = group.Exists(item => item.StackMode == 2);
                if (group.Count < 2 && !percent)
                {
                    continue;
                }
                int count = 0;
                foreach (Item item in group)
                {
                    count = Math.Max(count, item.Count);
                }
                for (int i = 0; i < count; i++)
                {
                    double total = 0;
                    foreach (Item item in group)
                    {
                        double v = i < item.Count ? item.Hi[i] - (item.Kind == Kind.Line || item.Kind == Kind.Step ? 0 : item.Lo[i]) : double.NaN;
                        if (NChartRenderer.Finite(v))
                        {
                            total += Math.Abs(v);
                        }
                    }
                    double positive = 0;
                    double negative = 0;
                    foreach (Item item in group)
                    {
                        if (i >= item.Count)
                        {
                            continue;
                        }
                        double v = item.Kind == Kind.Line || item.Kind == Kind.Step ? item.Hi[i] : item.Hi[i] - item.Lo[i];
                        if (!NChartRenderer.Finite(v))
                        {
                            item.Lo[i] = double.NaN;
                            item.Hi[i] = double.NaN;
                            continue;
                        }
                        if (percent)
                        {
                            v = total > 0 ? v / total * 100 : 0;
                        }
                        double start = v >= 0 ? positive : negative;
                        item.Lo[i] = start;
                        item.Hi[i] = start + v;
                        if (v >= 0)
                        {
                            positive += v;
                        }
                        else
                        {
                            negative += v;
                        }
                    }
                }
            }
        }

        private static void ExtendRange(Item item, ref double min, ref double max)
        {
            for (int i = 0; i < item.Count; i++)
            {
                Extend(item.Lo[i], ref min, ref max);
                Extend(item.Hi[i], ref min, ref max);
            }
            NStockSeries stock = item.Series as NStockSeries;
            if (stock != null)
            {
                foreach (double v in stock.OpenValues)
                {
                    Extend(v, ref min, ref max);
                }
                foreach (double v in stock.CloseValues)
                {
                    Extend(v, ref min, ref max);
                }
            }
            NBoxAndWhiskersSeries box = item.Series as NBoxAndWhiskersSeries;
            if (box != null)
            {
                foreach (double v in box.LowerBoxValues)
                {
                    Extend(v, ref min, ref max);
                }
                foreach (double v in box.UpperBoxValues)
                {
                    Extend(v, ref min, ref max);
                }
                foreach (Nevron.Collections.NDoubleList outliers in box.OutlierValues)
                {
                    if (outliers != null)
                    {
                        foreach (double v in outliers)
                        {
                            Extend(v, ref min, ref max);
                        }
                    }
                }
            }
            NErrorBarSeries error = item.Series as NErrorBarSeries;
            if (error != null)
            {
                for (int i = 0; i < item.Count; i++)
                {
                    double v = item.Hi[i];
                    double lower = error.LowerErrorsY.Get(i);
                    double upper = error.UpperErrorsY.Get(i);
                    if (error.ShowLowerErrorY && NChartRenderer.Finite(lower))
                    {
                        Extend(v - lower, ref min, ref max);
                    }
                    if (error.ShowUpperErrorY && NChartRenderer.Finite(upper))
                    {
                        Extend(v + upper, ref min, ref max);
                    }
                }
            }
        }

        private static void Extend(double value, ref double min, ref double max)
        {
            if (NChartRenderer.Finite(value))
            {
                min = Math.Min(min, value);
                max = Math.Max(max, value);
            }
        }

        /// <summary>
        /// The category position of data point i: its X value on a numeric X scale, else its index.
        /// </summary>
        private static double XOf(Item item, int i, bool numericX)
        {
            NSeries series = item.Series;
            if (numericX && series.UseXValues && i < series.XValues.Count)
            {
                return series.XValues[i];
            }
            return numericX ? double.NaN : i;
        }

        private static double CategoryOf(Plot plot, Item item, int i)
        {
            if (plot.NumericX)
            {
                double x = XOf(item, i, true);
                return NChartRenderer.Finite(x) ? x : plot.XMin + (i + 0.5) * (plot.XMax - plot.XMin) / Math.Max(1, plot.Count);
            }
            return i;
        }

        private static string[] CategoryTexts(List<Item> items, Plot plot, double[] xTicks, NValueFormatter formatter)
        {
            if (plot.NumericX)
            {
                string[] tickTexts = new string[xTicks.Length];
                for (int i = 0; i < xTicks.Length; i++)
                {
                    tickTexts[i] = NChartRenderer.FormatNumber(xTicks[i], formatter);
                }
                return tickTexts;
            }
            bool dates = formatter is NDateTimeValueFormatter;
            string[] texts = new string[plot.Count];
            for (int i = 0; i < plot.Count; i++)
            {
                string text = null;
                foreach (Item item in items)
                {
                    NSeries series = item.Series;
                    if (dates && series.UseXValues && i < series.XValues.Count)
                    {
                        text = NChartRenderer.FormatNumber(series.XValues[i], formatter);
                        break;
                    }
                    if (i < series.DataPointLabels.Count && !string.IsNullOrEmpty(series.DataPointLabels[i]))
                    {
                        text = series.DataPointLabels[i];
                        break;
                    }
                }
                texts[i] = text ?? (i + 1).ToString(System.Globalization.CultureInfo.CurrentCulture);
            }
            return texts;
        }

        private static void DrawWalls(NChart chart, Graphics g, RectangleF rect, PointF depth)
        {
            NChartWall back = chart.Wall(ChartWallType.BackWall);
            NChartWall floor = chart.Wall(ChartWallType.FloorWall);
            NChartWall leftWall = chart.Wall(ChartWallType.LeftWall);
            RectangleF backRect = new RectangleF(rect.X + depth.X, rect.Y + depth.Y, rect.Width, rect.Height);
            if (back.Visible)
            {
                using (SolidBrush brush = new SolidBrush(NChartRenderer.FillColor(back.FillStyle, Color.WhiteSmoke)))
                {
                    g.FillRectangle(brush, backRect);
                }
                g.DrawRectangle(Pens.Silver, backRect.X, backRect.Y, backRect.Width, backRect.Height);
            }
            if (depth.IsEmpty)
            {
                return;
            }
            if (floor.Visible)
            {
                PointF[] floorFace =
                {
                    new PointF(rect.Left, rect.Bottom), new PointF(rect.Right, rect.Bottom),
                    new PointF(rect.Right + depth.X, rect.Bottom + depth.Y), new PointF(rect.Left + depth.X, rect.Bottom + depth.Y)
                };
                using (SolidBrush brush = new SolidBrush(NChartRenderer.Darken(NChartRenderer.FillColor(floor.FillStyle, Color.WhiteSmoke), 0.9f)))
                {
                    g.FillPolygon(brush, floorFace);
                }
                g.DrawPolygon(Pens.Silver, floorFace);
            }
            if (leftWall.Visible)
            {
                PointF[] leftFace =
                {
                    new PointF(rect.Left, rect.Top), new PointF(rect.Left + depth.X, rect.Top + depth.Y),
                    new PointF(rect.Left + depth.X, rect.Bottom + depth.Y), new PointF(rect.Left, rect.Bottom)
                };
                using (SolidBrush brush = new SolidBrush(NChartRenderer.Darken(NChartRenderer.FillColor(leftWall.FillStyle, Color.WhiteSmoke), 0.95f)))
                {
                    g.FillPolygon(brush, leftFace);
                }
                g.DrawPolygon(Pens.Silver, leftFace);
            }
        }

        /// <summary>
        /// Grid lines of the value scale, or of a numeric X scale, on the back wall when the scale
        /// shows its grid at any wall.
        /// </summary>
        private static void DrawGrid(Graphics g, Plot plot, PointF depth, double[] ticks, NStandardScaleConfigurator conf, bool valueAxis)
        {
            if (conf == null || conf.MajorGridStyle == null || conf.MajorGridStyle.ShowAtWalls.Length == 0)
            {
                return;
            }
            using (Pen pen = NChartRenderer.StrokePen(conf.MajorGridStyle.LineStyle, Color.Gainsboro))
            {
                if (pen == null)
                {
                    return;
                }
                if (ticks == null)
                {
                    for (int i = 0; i <= plot.Count && !valueAxis; i++)
                    {
                        GridLine(g, pen, plot, depth, plot.CategoryPos(i - 0.5), false);
                    }
                    return;
                }
                foreach (double tick in ticks)
                {
                    GridLine(g, pen, plot, depth, valueAxis ? plot.ValuePos(tick) : plot.CategoryPos(tick), valueAxis);
                }
            }
        }

        /// <summary>
        /// A grid line at pixel p: across the plot when it marks a value, else along it.
        /// </summary>
        private static void GridLine(Graphics g, Pen pen, Plot plot, PointF depth, float p, bool valueAxis)
        {
            RectangleF r = plot.Rect;
            bool horizontalLine = valueAxis != plot.Horizontal;
            if (horizontalLine)
            {
                g.DrawLine(pen, r.Left + depth.X, p + depth.Y, r.Right + depth.X, p + depth.Y);
                if (!depth.IsEmpty)
                {
                    g.DrawLine(pen, r.Left, p, r.Left + depth.X, p + depth.Y);
                }
            }
            else
            {
                g.DrawLine(pen, p + depth.X, r.Top + depth.Y, p + depth.X, r.Bottom + depth.Y);
                if (!depth.IsEmpty)
                {
                    g.DrawLine(pen, p, r.Bottom, p + depth.X, r.Bottom + depth.Y);
                }
            }
        }

        private static void DrawAxisLines(Graphics g, Plot plot, NAxis xAxis, NAxis yAxis, NStandardScaleConfigurator xConf, NStandardScaleConfigurator yConf)
        {
            RectangleF r = plot.Rect;
            if (xAxis.Visible)
            {
                float at = plot.Horizontal ? r.Left : r.Bottom;
                NValueAxisCrossing crossing = Crossing(xAxis, yAxis);
                if (crossing != null && crossing.Value >= plot.VMin && crossing.Value <= plot.VMax)
                {
                    at = plot.ValuePos(crossing.Value);
                }
                using (Pen pen = NChartRenderer.StrokePen(xConf != null ? xConf.RulerStyle.BorderStyle : null, Color.DimGray))
                {
                    if (pen != null)
                    {
                        if (plot.Horizontal)
                        {
                            g.DrawLine(pen, at, r.Top, at, r.Bottom);
                        }
                        else
                        {
                            g.DrawLine(pen, r.Left, at, r.Right, at);
                        }
                    }
                }
            }
            if (yAxis.Visible)
            {
                float at = plot.Horizontal ? r.Bottom : r.Left;
                NValueAxisCrossing crossing = Crossing(yAxis, xAxis);
                if (crossing != null && plot.NumericX && crossing.Value >= plot.XMin && crossing.Value <= plot.XMax)
                {
                    at = plot.CategoryPos(crossing.Value);
                }
                using (Pen pen = NChartRenderer.StrokePen(yConf != null ? yConf.RulerStyle.BorderStyle : null, Color.DimGray))
                {
                    if (pen != null)
                    {
                        if (plot.Horizontal)
                        {
                            g.DrawLine(pen, r.Left, at, r.Right, at);
                        }
                        else
                        {
                            g.DrawLine(pen, at, r.Top, at, r.Bottom);
                        }
                    }
                }
            }
        }

        private static NValueAxisCrossing Crossing(NAxis axis, NAxis other)
        {
            NCrossAxisAnchor anchor = axis.Anchor as NCrossAxisAnchor;
            if (anchor == null)
            {
                return null;
            }
            NValueAxisCrossing crossing = anchor.Crossing as NValueAxisCrossing;
            return crossing != null && (crossing.Axis == null || crossing.Axis == other) ? crossing : null;
        }

        private static void DrawSeries(Graphics g, Plot plot, List<Item> items, PointF depth)
        {
            int slots = 0;
            foreach (Item item in items)
            {
                slots = Math.Max(slots, item.Slot + 1);
            }
            int rows = 0;
            foreach (Item item in items)
            {
                rows = Math.Max(rows, item.Row + 1);
            }
            float group = plot.SlotLength * 0.75f;
            float thickness = group / Math.Max(1, slots);
            PointF barDepth = new PointF(depth.X * 0.8f / Math.Max(1, rows), depth.Y * 0.8f / Math.Max(1, rows));
            foreach (Item item in items)
            {
                if (item.Kind == Kind.Bar || item.Kind == Kind.Float)
                {
                    int row = Math.Max(0, item.Row);
                    item.RowOffset = new PointF(depth.X * row / Math.Max(1, rows), depth.Y * row / Math.Max(1, rows));
                    item.LabelShift = new PointF(item.RowOffset.X + barDepth.X / 2, item.RowOffset.Y + barDepth.Y);
                }
            }
            List<Item> ordered = new List<Item>(items);
            ordered.Sort((a, b) => b.Row != a.Row ? b.Row.CompareTo(a.Row) : items.IndexOf(a).CompareTo(items.IndexOf(b)));
            Kind[] order = { Kind.Area, Kind.Float, Kind.Box, Kind.Stock, Kind.Bar, Kind.Line, Kind.Step, Kind.Point, Kind.Bubble, Kind.ErrorBar };
            foreach (Kind kind in order)
            {
                foreach (Item item in ordered)
                {
                    if (item.Kind != kind)
                    {
                        continue;
                    }
                    float offset = item.Slot >= 0 ? -group / 2 + (item.Slot + 0.5f) * thickness : 0;
                    item.SlotOffset = offset;
                    switch (kind)
                    {
                        case Kind.Bar:
                        case Kind.Float:
                            DrawBars(g, plot, item, offset, thickness * 0.9f, barDepth);
                            break;
                        case Kind.Line:
                        case Kind.Step:
                            DrawLine(g, plot, item, depth);
                            break;
                        case Kind.Area:
                            DrawArea(g, plot, item, depth);
                            break;
                        case Kind.Point:
                        case Kind.Bubble:
                            DrawPoints(g, plot, item);
                            break;
                        case Kind.Stock:
                            DrawStock(g, plot, item);
                            break;
                        case Kind.ErrorBar:
                            DrawErrorBars(g, plot, item);
                            break;
                        case Kind.Box:
                            DrawBoxes(g, plot, item);
                            break;
                    }
                }
            }
        }

        private static void DrawBars(Graphics g, Plot plot, Item item, float offset, float thickness, PointF depth)
        {
            NSeries series = item.Series;
            NHighLowSeries highLow = series as NHighLowSeries;
            using (Pen border = NChartRenderer.StrokePen(series.BorderStyle, NChartRenderer.Darken(item.Color, 0.6f)))
            {
                for (int i = 0; i < item.Count; i++)
                {
                    double lo = item.Lo[i];
                    double hi = item.Hi[i];
                    double category = CategoryOf(plot, item, i);
                    if (!NChartRenderer.Finite(lo) || !NChartRenderer.Finite(hi) || !NChartRenderer.Finite(category))
                    {
                        continue;
                    }
                    Color color = NChartRenderer.PointColor(series, i, item.Color);
                    if (highLow != null)
                    {
                        color = hi >= lo ? NChartRenderer.FillColor(highLow.HighFillStyle, item.Color)
                            : NChartRenderer.FillColor(highLow.LowFillStyle, NChartRenderer.Darken(item.Color, 0.7f));
                    }
                    RectangleF r = plot.Bar(category, offset, thickness, lo, hi);
                    r.Offset(item.RowOffset);
                    NChartRenderer.DrawBox(g, r, depth, color, border);
                }
            }
        }

        private static List<PointF[]> Runs(Plot plot, Item item, double[] values)
        {
            List<PointF[]> runs = new List<PointF[]>();
            List<PointF> run = new List<PointF>();
            for (int i = 0; i < item.Count; i++)
            {
                double category = CategoryOf(plot, item, i);
                if (!NChartRenderer.Finite(values[i]) || !NChartRenderer.Finite(category))
                {
                    if (run.Count > 0)
                    {
                        runs.Add(run.ToArray());
                        run.Clear();
                    }
                    continue;
                }
                if (item.Kind == Kind.Step && run.Count > 0)
                {
                    double previous = values[i - 1];
                    run.Add(plot.Point(category, previous));
                }
                run.Add(plot.Point(category, values[i]));
            }
            if (run.Count > 0)
            {
                runs.Add(run.ToArray());
            }
            return runs;
        }

        private static void DrawLine(Graphics g, Plot plot, Item item, PointF depth)
        {
            NSeries series = item.Series;
            Color color = NChartRenderer.LineColor(series, item.Index);
            NLineSeries line = series as NLineSeries;
            bool thick = line != null && line.LineSegmentShape != LineSegmentShape.Line;
            Pen pen = NChartRenderer.StrokePen(series.BorderStyle, color) ?? new Pen(color, 2);
            using (pen)
            {
                pen.Width = Math.Max(pen.Width, thick ? 4 : 2);
                pen.LineJoin = LineJoin.Round;
                bool smooth = series is NSmoothLineSeries;
                foreach (PointF[] points in Runs(plot, item, item.Hi))
                {
                    PointF[] run = points;
                    if (smooth && run.Length > 2)
                    {
                        using (GraphicsPath path = new GraphicsPath())
                        {
                            path.AddCurve(run, 0.5f);
                            path.Flatten();
                            run = path.PathPoints;
                        }
                    }
                    if (!depth.IsEmpty)
                    {
                        using (SolidBrush ribbon = new SolidBrush(NChartRenderer.Lighten(color, 0.35f)))
                        using (Pen edge = new Pen(NChartRenderer.Darken(color, 0.8f), 1))
                        {
                            for (int i = 0; i + 1 < run.Length; i++)
                            {
                                PointF[] face =
                                {
                                    run[i], run[i + 1], new PointF(run[i + 1].X + depth.X, run[i + 1].Y + depth.Y),
                                    new PointF(run[i].X + depth.X, run[i].Y + depth.Y)
                                };
                                g.FillPolygon(ribbon, face);
                                if (!smooth)
                                {
                                    g.DrawPolygon(edge, face);
                                }
                            }
                        }
                    }
                    if (run.Length == 1)
                    {
                        NChartRenderer.DrawMarker(g, PointShape.Ellipse, run[0], pen.Width * 2, color, null);
                    }
                    else
                    {
                        g.DrawLines(pen, run);
                    }
                }
            }
            DrawMarkers(g, plot, item, color);
        }

        private static void DrawMarkers(Graphics g, Plot plot, Item item, Color color)
        {
            NMarkerStyle marker = item.Series.MarkerStyle;
            if (marker == null || !marker.Visible)
            {
                return;
            }
            float basis = Math.Min(plot.Rect.Width, plot.Rect.Height);
            float size = Math.Max(4, Math.Min(20, marker.Width.ToPixels(basis)));
            Color fill = NChartRenderer.FillColor(marker.FillStyle, color);
            using (Pen border = NChartRenderer.StrokePen(marker.BorderStyle, NChartRenderer.Darken(fill, 0.6f)))
            {
                for (int i = 0; i < item.Count; i++)
                {
                    double category = CategoryOf(plot, item, i);
                    if (NChartRenderer.Finite(item.Hi[i]) && NChartRenderer.Finite(category))
                    {
                        NChartRenderer.DrawMarker(g, marker.PointShape, plot.Point(category, item.Hi[i]), size, fill, border);
                    }
                }
            }
        }

        private static void DrawArea(Graphics g, Plot plot, Item item, PointF depth)
        {
            List<PointF> top = new List<PointF>();
            List<PointF> bottom = new List<PointF>();
            for (int i = 0; i < item.Count; i++)
            {
                double category = CategoryOf(plot, item, i);
                if (!NChartRenderer.Finite(item.Hi[i]) || !NChartRenderer.Finite(item.Lo[i]) || !NChartRenderer.Finite(category))
                {
                    continue;
                }
                top.Add(plot.Point(category, item.Hi[i]));
                bottom.Add(plot.Point(category, item.Lo[i]));
            }
            if (top.Count < 2)
            {
                return;
            }
            Color color = item.Color;
            if (!depth.IsEmpty)
            {
                using (SolidBrush ribbon = new SolidBrush(NChartRenderer.Lighten(color, 0.3f)))
                {
                    for (int i = 0; i + 1 < top.Count; i++)
                    {
                        PointF[] face =
                        {
                            top[i], top[i + 1], new PointF(top[i + 1].X + depth.X, top[i + 1].Y + depth.Y),
                            new PointF(top[i].X + depth.X, top[i].Y + depth.Y)
                        };
                        g.FillPolygon(ribbon, face);
                    }
                }
            }
            List<PointF> outline = new List<PointF>(top);
            bottom.Reverse();
            outline.AddRange(bottom);
            using (SolidBrush brush = new SolidBrush(NChartRenderer.WithAlpha(color, 220)))
            {
                g.FillPolygon(brush, outline.ToArray());
            }
            using (Pen border = NChartRenderer.StrokePen(item.Series.BorderStyle, NChartRenderer.Darken(color, 0.6f)))
            {
                if (border != null)
                {
                    g.DrawLines(border, top.ToArray());
                }
            }
            DrawMarkers(g, plot, item, color);
        }

        private static void DrawPoints(Graphics g, Plot plot, Item item)
        {
            NSeries series = item.Series;
            float basis = Math.Min(plot.Rect.Width, plot.Rect.Height);
            NBubbleSeries bubble = series as NBubbleSeries;
            NPointSeries point = series as NPointSeries;
            double maxSize = 0;
            if (bubble != null)
            {
                foreach (double size in bubble.Sizes)
                {
                    if (NChartRenderer.Finite(size))
                    {
                        maxSize = Math.Max(maxSize, Math.Abs(size));
                    }
                }
            }
            using (Pen border = NChartRenderer.StrokePen(series.BorderStyle, NChartRenderer.Darken(item.Color, 0.6f)))
            {
                for (int i = 0; i < item.Count; i++)
                {
                    double category = CategoryOf(plot, item, i);
                    if (!NChartRenderer.Finite(item.Hi[i]) || !NChartRenderer.Finite(category))
                    {
                        continue;
                    }
                    Color color = NChartRenderer.PointColor(series, i, item.Color);
                    PointF center = plot.Point(category, item.Hi[i]);
                    if (bubble != null)
                    {
                        double size = bubble.Sizes.Get(i);
                        float radius = maxSize > 0 && NChartRenderer.Finite(size)
                            ? (float)(basis / 9 * Math.Sqrt(Math.Abs(size) / maxSize)) : 3;
                        radius = Math.Max(3, radius);
                        RectangleF r = new RectangleF(center.X - radius, center.Y - radius, 2 * radius, 2 * radius);
                        using (SolidBrush brush = new SolidBrush(NChartRenderer.WithAlpha(color, 210)))
                        {
                            g.FillEllipse(brush, r);
                        }
                        if (border != null)
                        {
                            g.DrawEllipse(border, r);
                        }
                    }
                    else
                    {
                        float size = point != null ? point.Size.ToPixels(basis) : 8;
                        PointShape shape = point != null ? point.PointShape : PointShape.Ellipse;
                        NChartRenderer.DrawMarker(g, shape, center, Math.Max(5, Math.Min(24, size)), color, border);
                    }
                }
            }
        }

        private static void DrawStock(Graphics g, Plot plot, Item item)
        {
            NStockSeries stock = (NStockSeries)item.Series;
            float body = Math.Max(2, Math.Min(24, plot.SlotLength * 0.5f));
            bool candles = stock.CandleStyle == CandleStyle.StickWithFullBody;
            for (int i = 0; i < item.Count; i++)
            {
                double category = CategoryOf(plot, item, i);
                double open = stock.OpenValues.Get(i);
                double high = stock.HighValues.Get(i);
                double low = stock.LowValues.Get(i);
                double close = stock.CloseValues.Get(i);
                if (!NChartRenderer.Finite(category) || !NChartRenderer.Finite(high) || !NChartRenderer.Finite(low))
                {
                    continue;
                }
                bool up = !NChartRenderer.Finite(open) || !NChartRenderer.Finite(close) || close >= open;
                NStrokeStyle strokeStyle = up ? stock.UpStrokeStyle : stock.DownStrokeStyle;
                Color stroke = strokeStyle != null && strokeStyle.m_Color.A != 0 ? strokeStyle.m_Color.ToColor() : Color.Black;
                using (Pen pen = new Pen(stroke, 1.5f))
                {
                    PointF a = plot.Point(category, low);
                    PointF b = plot.Point(category, high);
                    g.DrawLine(pen, a, b);
                    if (!NChartRenderer.Finite(open) || !NChartRenderer.Finite(close))
                    {
                        continue;
                    }
                    if (candles)
                    {
                        RectangleF r = plot.Bar(category, 0, body, open, close);
                        if (r.Width < 1 || r.Height < 1)
                        {
                            r.Inflate(plot.Horizontal ? 0.5f : 0, plot.Horizontal ? 0 : 0.5f);
                        }
                        Color fill = NChartRenderer.FillColor(up ? stock.UpFillStyle : stock.DownFillStyle, up ? Color.White : Color.Black);
                        using (SolidBrush brush = new SolidBrush(fill))
                        {
                            g.FillRectangle(brush, r);
                        }
                        g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    }
                    else
                    {
                        float half = body / 2;
                        PointF o = plot.Point(category, open);
                        PointF c = plot.Point(category, close);
                        if (stock.ShowOpen)
                        {
                            if (plot.Horizontal)
                            {
                                g.DrawLine(pen, o.X, o.Y, o.X, o.Y - half);
                            }
                            else
                            {
                                g.DrawLine(pen, o.X - half, o.Y, o.X, o.Y);
                            }
                        }
                        if (stock.ShowClose)
                        {
                            if (plot.Horizontal)
                            {
                                g.DrawLine(pen, c.X, c.Y, c.X, c.Y + half);
                            }
                            else
                            {
                                g.DrawLine(pen, c.X, c.Y, c.X + half, c.Y);
                            }
                        }
                    }
                }
            }
        }

        private static void DrawErrorBars(Graphics g, Plot plot, Item item)
        {
            NErrorBarSeries error = (NErrorBarSeries)item.Series;
            Color color = item.Color;
            using (Pen pen = new Pen(NChartRenderer.Darken(color, 0.7f), 1.5f))
            {
                float cap = Math.Max(3, Math.Min(10, plot.SlotLength * 0.15f));
                for (int i = 0; i < item.Count; i++)
                {
                    double category = CategoryOf(plot, item, i);
                    double value = item.Hi[i];
                    if (!NChartRenderer.Finite(category) || !NChartRenderer.Finite(value))
                    {
                        continue;
                    }
                    double lower = error.ShowLowerErrorY ? error.LowerErrorsY.Get(i) : double.NaN;
                    double upper = error.ShowUpperErrorY ? error.UpperErrorsY.Get(i) : double.NaN;
                    PointF from = plot.Point(category, NChartRenderer.Finite(lower) ? value - lower : value);
                    PointF to = plot.Point(category, NChartRenderer.Finite(upper) ? value + upper : value);
                    g.DrawLine(pen, from, to);
                    foreach (PointF end in new[] { from, to })
                    {
                        if (plot.Horizontal)
                        {
                            g.DrawLine(pen, end.X, end.Y - cap, end.X, end.Y + cap);
                        }
                        else
                        {
                            g.DrawLine(pen, end.X - cap, end.Y, end.X + cap, end.Y);
                        }
                    }
                    if (plot.NumericX)
                    {
                        double lowerX = error.ShowLowerErrorX ? error.LowerErrorsX.Get(i) : double.NaN;
                        double upperX = error.ShowUpperErrorX ? error.UpperErrorsX.Get(i) : double.NaN;
                        if (NChartRenderer.Finite(lowerX) || NChartRenderer.Finite(upperX))
                        {
                            g.DrawLine(pen, plot.Point(NChartRenderer.Finite(lowerX) ? category - lowerX : category, value),
                                plot.Point(NChartRenderer.Finite(upperX) ? category + upperX : category, value));
                        }
                    }
                }
            }
            NMarkerStyle marker = error.MarkerStyle;
            float size = marker != null && marker.Visible ? Math.Max(5, Math.Min(16, marker.Width.ToPixels(Math.Min(plot.Rect.Width, plot.Rect.Height)))) : 6;
            for (int i = 0; i < item.Count; i++)
            {
                double category = CategoryOf(plot, item, i);
                if (NChartRenderer.Finite(category) && NChartRenderer.Finite(item.Hi[i]))
                {
                    NChartRenderer.DrawMarker(g, PointShape.Ellipse, plot.Point(category, item.Hi[i]), size,
                        NChartRenderer.PointColor(error, i, color), null);
                }
            }
        }

        private static void DrawBoxes(Graphics g, Plot plot, Item item)
        {
            NBoxAndWhiskersSeries box = (NBoxAndWhiskersSeries)item.Series;
            float width = Math.Max(4, Math.Min(40, plot.SlotLength * 0.5f));
            float basis = Math.Min(plot.Rect.Width, plot.Rect.Height);
            float outlierSize = Math.Max(3, Math.Min(10, box.OutliersSize.ToPixels(basis)));
            using (Pen pen = new Pen(NChartRenderer.Darken(item.Color, 0.55f), 1.2f))
            {
                for (int i = 0; i < item.Count; i++)
                {
                    double category = CategoryOf(plot, item, i);
                    double lowerBox = box.LowerBoxValues.Get(i);
                    double upperBox = box.UpperBoxValues.Get(i);
                    if (!NChartRenderer.Finite(category) || !NChartRenderer.Finite(lowerBox) || !NChartRenderer.Finite(upperBox))
                    {
                        continue;
                    }
                    double lowerWhisker = item.Lo[i];
                    double upperWhisker = item.Hi[i];
                    if (NChartRenderer.Finite(lowerWhisker))
                    {
                        g.DrawLine(pen, plot.Point(category, lowerWhisker), plot.Point(category, lowerBox));
                        WhiskerCap(g, pen, plot, category, lowerWhisker, width / 2);
                    }
                    if (NChartRenderer.Finite(upperWhisker))
                    {
                        g.DrawLine(pen, plot.Point(category, upperBox), plot.Point(category, upperWhisker));
                        WhiskerCap(g, pen, plot, category, upperWhisker, width / 2);
                    }
                    RectangleF r = plot.Bar(category, 0, width, lowerBox, upperBox);
                    using (SolidBrush brush = new SolidBrush(NChartRenderer.PointColor(box, i, item.Color)))
                    {
                        g.FillRectangle(brush, r);
                    }
                    g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
                    double median = box.MedianValues.Get(i);
                    if (NChartRenderer.Finite(median))
                    {
                        WhiskerCap(g, pen, plot, category, median, width / 2);
                    }
                    double average = box.AverageValues.Get(i);
                    if (NChartRenderer.Finite(average))
                    {
                        NChartRenderer.DrawMarker(g, PointShape.Diamond, plot.Point(category, average), 6, Color.White, pen);
                    }
                    if (i < box.OutlierValues.Count && box.OutlierValues[i] != null)
                    {
                        foreach (double outlier in box.OutlierValues[i])
                        {
                            if (NChartRenderer.Finite(outlier))
                            {
                                NChartRenderer.DrawMarker(g, PointShape.Ellipse, plot.Point(category, outlier), outlierSize, Color.White, pen);
                            }
                        }
                    }
                }
            }
        }

        private static void WhiskerCap(Graphics g, Pen pen, Plot plot, double category, double value, float half)
        {
            PointF p = plot.Point(category, value);
            if (plot.Horizontal)
            {
                g.DrawLine(pen, p.X, p.Y - half, p.X, p.Y + half);
            }
            else
            {
                g.DrawLine(pen, p.X - half, p.Y, p.X + half, p.Y);
            }
        }

        private static void DrawDataLabels(Graphics g, Plot plot, List<Item> items)
        {
            foreach (Item item in items)
            {
                NSeries series = item.Series;
                NDataLabelStyle style = series.DataLabelStyle;
                if (style == null || !style.Visible || item.Kind == Kind.Stock || item.Kind == Kind.Box)
                {
                    continue;
                }
                double total = NChartRenderer.Total(series.Values);
                using (Font font = NChartRenderer.CreateFont(style.TextStyle, 8))
                using (SolidBrush brush = new SolidBrush(NChartRenderer.TextColor(style.TextStyle)))
                {
                    for (int i = 0; i < item.Count; i++)
                    {
                        double category = CategoryOf(plot, item, i);
                        double value = item.Hi[i];
                        if (!NChartRenderer.Finite(category) || !NChartRenderer.Finite(value))
                        {
                            continue;
                        }
                        string text = NChartRenderer.FormatPoint(style.Format, series, i, total);
                        if (string.IsNullOrEmpty(text))
                        {
                            continue;
                        }
                        SizeF size = g.MeasureString(text, font);
                        PointF p = plot.Point(category, value);
                        if (plot.Horizontal)
                        {
                            p.Y += item.SlotOffset;
                        }
                        else
                        {
                            p.X += item.SlotOffset;
                        }
                        p.X += item.LabelShift.X;
                        p.Y += item.LabelShift.Y;
                        if (item.Kind == Kind.Bubble)
                        {
                            g.DrawString(text, font, brush, p.X - size.Width / 2, p.Y - size.Height / 2);
                            continue;
                        }
                        float gap = 3 + LabelGap(plot, item);
                        bool negative = NChartRenderer.Finite(item.Lo[i]) && value < item.Lo[i];
                        float x;
                        float y;
                        if (plot.Horizontal)
                        {
                            x = negative ? p.X - size.Width - gap : p.X + gap;
                            y = p.Y - size.Height / 2;
                        }
                        else
                        {
                            x = p.X - size.Width / 2;
                            y = negative ? p.Y + gap : p.Y - size.Height - gap;
                        }
                        g.DrawString(text, font, brush, x, y);
                    }
                }
            }
        }

        /// <summary>
        /// Half the size of the point or marker drawn at a data point, so its label clears it.
        /// </summary>
        private static float LabelGap(Plot plot, Item item)
        {
            float basis = Math.Min(plot.Rect.Width, plot.Rect.Height);
            NPointSeries point = item.Series as NPointSeries;
            if (point != null)
            {
                return Math.Max(5, Math.Min(24, point.Size.ToPixels(basis))) / 2;
            }
            NMarkerStyle marker = item.Series.MarkerStyle;
            if (marker != null && marker.Visible)
            {
                return Math.Max(4, Math.Min(20, marker.Width.ToPixels(basis))) / 2;
            }
            return 0;
        }

        private static void DrawCategoryLabels(Graphics g, Plot plot, double[] xTicks, string[] texts, Font font, Brush brush, bool rotated)
        {
            int count = texts.Length;
            if (count == 0)
            {
                return;
            }
            float extent = 0;
            foreach (string text in texts)
            {
                SizeF size = g.MeasureString(text, font);
                extent = Math.Max(extent, plot.Horizontal || rotated ? size.Height : size.Width);
            }
            int step = Math.Max(1, (int)Math.Ceiling((extent + 4) * count / Math.Max(1, plot.CategoryLength)));
            RectangleF r = plot.Rect;
            for (int i = 0; i < count; i += step)
            {
                float p = plot.NumericX ? plot.CategoryPos(xTicks[i]) : plot.CategoryPos(i);
                SizeF size = g.MeasureString(texts[i], font);
                if (plot.Horizontal)
                {
                    g.DrawString(texts[i], font, brush, r.Left - 4 - size.Width, p - size.Height / 2);
                }
                else if (rotated)
                {
                    GraphicsState state = g.Save();
                    g.TranslateTransform(p, r.Bottom + 4);
                    g.RotateTransform(90);
                    g.DrawString(texts[i], font, brush, 0, -size.Height / 2);
                    g.Restore(state);
                }
                else
                {
                    g.DrawString(texts[i], font, brush, p - size.Width / 2, r.Bottom + 4);
                }
            }
        }

        private static void DrawTitles(Graphics g, Plot plot, RectangleF area, string valueTitle, Font valueFont, NStandardScaleConfigurator yConf,
            string categoryTitle, Font categoryFont, NStandardScaleConfigurator xConf)
        {
            RectangleF r = plot.Rect;
            if (!string.IsNullOrEmpty(valueTitle))
            {
                Color color = NChartRenderer.TextColor(yConf.Title.TextStyle);
                if (plot.Horizontal)
                {
                    SizeF size = g.MeasureString(valueTitle, valueFont);
                    NChartRenderer.DrawCenteredText(g, valueTitle, valueFont, color, new PointF(r.Left + r.Width / 2, area.Bottom - size.Height / 2 - 2));
                }
                else
                {
                    VerticalText(g, valueTitle, valueFont, color, new PointF(area.Left + valueFont.GetHeight(g) / 2 + 2, r.Top + r.Height / 2));
                }
            }
            if (!string.IsNullOrEmpty(categoryTitle))
            {
                Color color = NChartRenderer.TextColor(xConf.Title.TextStyle);
                if (plot.Horizontal)
                {
                    VerticalText(g, categoryTitle, categoryFont, color, new PointF(area.Left + categoryFont.GetHeight(g) / 2 + 2, r.Top + r.Height / 2));
                }
                else
                {
                    SizeF size = g.MeasureString(categoryTitle, categoryFont);
                    NChartRenderer.DrawCenteredText(g, categoryTitle, categoryFont, color, new PointF(r.Left + r.Width / 2, area.Bottom - size.Height / 2 - 2));
                }
            }
        }

        private static void VerticalText(Graphics g, string text, Font font, Color color, PointF center)
        {
            GraphicsState state = g.Save();
            g.TranslateTransform(center.X, center.Y);
            g.RotateTransform(-90);
            NChartRenderer.DrawCenteredText(g, text, font, color, PointF.Empty);
            g.Restore(state);
        }

        /// <summary>
        /// Surfaces seen from the top: each grid cell (or scattered point) filled by a colour ramp of
        /// its height; wireframes draw the cell outlines only.
        /// </summary>
        private static void DrawSurfaces(Graphics g, List<NSurfaceSeriesBase> surfaces, RectangleF rect)
        {
            foreach (NSurfaceSeriesBase surface in surfaces)
            {
                NGridSurfaceData grid = null;
                NMeshSurfaceData mesh = null;
                if (surface is NGridSurfaceSeries)
                {
                    grid = ((NGridSurfaceSeries)surface).Data;
                }
                else if (surface is NMeshSurfaceSeries)
                {
                    mesh = ((NMeshSurfaceSeries)surface).Data;
                    grid = mesh;
                }
                if (grid != null)
                {
                    DrawGridSurface(g, surface, grid, mesh, rect);
                }
                else
                {
                    DrawScatteredSurface(g, surface, rect);
                }
            }
        }

        private static void DrawGridSurface(Graphics g, NSurfaceSeriesBase surface, NGridSurfaceData grid, NMeshSurfaceData mesh, RectangleF rect)
        {
            int sx = grid.GridSizeX;
            int sz = grid.GridSizeZ;
            if (sx < 2 || sz < 2)
            {
                return;
            }
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;
            double xmin = double.PositiveInfinity;
            double xmax = double.NegativeInfinity;
            double zmin = double.PositiveInfinity;
            double zmax = double.NegativeInfinity;
            for (int x = 0; x < sx; x++)
            {
                for (int z = 0; z < sz; z++)
                {
                    Extend(grid.GetValue(x, z), ref min, ref max);
                    double px = mesh != null ? mesh.GetXValue(x, z) : x;
                    double pz = mesh != null ? mesh.GetZValue(x, z) : z;
                    Extend(px, ref xmin, ref xmax);
                    Extend(pz, ref zmin, ref zmax);
                }
            }
            if (!NChartRenderer.Finite(min) || !(xmax > xmin) || !(zmax > zmin))
            {
                return;
            }
            Func<int, int, PointF> map = (x, z) =>
            {
                double px = mesh != null ? mesh.GetXValue(x, z) : x;
                double pz = mesh != null ? mesh.GetZValue(x, z) : z;
                return new PointF(NChartRenderer.Px(rect.Left + (px - xmin) / (xmax - xmin) * rect.Width),
                    NChartRenderer.Px(rect.Bottom - (pz - zmin) / (zmax - zmin) * rect.Height));
            };
            bool fill = surface.FillMode != SurfaceFillMode.None;
            bool frame = !fill || surface.FrameMode != SurfaceFrameMode.None;
            using (Pen framePen = new Pen(fill ? Color.FromArgb(60, 0, 0, 0) : Color.DimGray, 1))
            {
                for (int x = 0; x + 1 < sx; x++)
                {
                    for (int z = 0; z + 1 < sz; z++)
                    {
                        double v = (grid.GetValue(x, z) + grid.GetValue(x + 1, z) + grid.GetValue(x + 1, z + 1) + grid.GetValue(x, z + 1)) / 4;
                        if (!NChartRenderer.Finite(v))
                        {
                            continue;
                        }
                        PointF[] cell = { map(x, z), map(x + 1, z), map(x + 1, z + 1), map(x, z + 1) };
                        if (fill)
                        {
                            using (SolidBrush brush = new SolidBrush(Ramp(surface, (v - min) / (max - min))))
                            {
                                g.FillPolygon(brush, cell);
                            }
                        }
                        if (frame)
                        {
                            g.DrawPolygon(framePen, cell);
                        }
                    }
                }
            }
        }

        private static void DrawScatteredSurface(Graphics g, NSurfaceSeriesBase surface, RectangleF rect)
        {
            int count = Math.Min(surface.Values.Count, Math.Min(surface.XValues.Count, surface.ZValues.Count));
            if (count == 0)
            {
                return;
            }
            double min = double.PositiveInfinity;
            double max = double.NegativeInfinity;
            double xmin = double.PositiveInfinity;
            double xmax = double.NegativeInfinity;
            double zmin = double.PositiveInfinity;
            double zmax = double.NegativeInfinity;
            for (int i = 0; i < count; i++)
            {
                Extend(surface.Values[i], ref min, ref max);
                Extend(surface.XValues[i], ref xmin, ref xmax);
                Extend(surface.ZValues[i], ref zmin, ref zmax);
            }
            if (!NChartRenderer.Finite(min) || !(xmax > xmin) || !(zmax > zmin))
            {
                return;
            }
            float cell = (float)Math.Max(3, Math.Sqrt(rect.Width * rect.Height / count) * 1.2);
            for (int i = 0; i < count; i++)
            {
                double v = surface.Values[i];
                double x = surface.XValues[i];
                double z = surface.ZValues[i];
                if (!NChartRenderer.Finite(v) || !NChartRenderer.Finite(x) || !NChartRenderer.Finite(z))
                {
                    continue;
                }
                float px = NChartRenderer.Px(rect.Left + (x - xmin) / (xmax - xmin) * (rect.Width - cell) + cell / 2);
                float pz = NChartRenderer.Px(rect.Bottom - (z - zmin) / (zmax - zmin) * (rect.Height - cell) - cell / 2);
                RectangleF r = new RectangleF(px - cell / 2, pz - cell / 2, cell, cell);
                if (surface.FillMode == SurfaceFillMode.None)
                {
                    g.DrawRectangle(Pens.DimGray, r.X, r.Y, r.Width, r.Height);
                }
                else
                {
                    using (SolidBrush brush = new SolidBrush(Ramp(surface, (v - min) / (max - min))))
                    {
                        g.FillRectangle(brush, r);
                    }
                }
            }
        }

        /// <summary>
        /// Blue through green and yellow to red; in PaletteSteps bands unless the palette is smooth.
        /// </summary>
        private static Color Ramp(NSurfaceSeriesBase surface, double t)
        {
            if (!NChartRenderer.Finite(t))
            {
                t = 0;
            }
            t = Math.Max(0, Math.Min(1, t));
            if (!surface.SmoothPalette)
            {
                int steps = Math.Max(2, surface.PaletteSteps);
                t = Math.Min(steps - 1, Math.Floor(t * steps)) / (steps - 1);
            }
            Color[] stops = { Color.FromArgb(40, 70, 200), Color.FromArgb(40, 190, 220), Color.FromArgb(80, 190, 80), Color.FromArgb(240, 220, 60), Color.FromArgb(220, 50, 40) };
            double position = t * (stops.Length - 1);
            int index = Math.Min(stops.Length - 2, (int)Math.Floor(position));
            double f = position - index;
            Color a = stops[index];
            Color b = stops[index + 1];
            return Color.FromArgb((int)(a.R + (b.R - a.R) * f), (int)(a.G + (b.G - a.G) * f), (int)(a.B + (b.B - a.B) * f));
        }
    }
}
