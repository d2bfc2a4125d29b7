// Stand-in for System.Windows.Forms.DataVisualization (MS Chart): draws one chart area with axes.
// Categories (the points' positions) run along AxisX and a linear value scale along AxisY; columns
// stand up, bars lie down, lines, areas and markers follow the values, with a simple depth offset
// when the area is 3D.
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    internal sealed class AreaPlot
    {
        private readonly Graphics g;
        private readonly Chart chart;
        private readonly ChartArea area;
        private readonly List<Series> series;
        private readonly bool horizontal;
        private readonly int categories;
        private readonly Dictionary<Series, double[][]> extents = new Dictionary<Series, double[][]>();
        private readonly List<string> groups = new List<string>();
        private double min;
        private double max;
        private double step;
        private RectangleF rect;
        private RectangleF plot;
        private float dx;
        private float dy;

        internal AreaPlot(Graphics g, Chart chart, ChartArea area, List<Series> series)
        {
            this.g = g;
            this.chart = chart;
            this.area = area;
            this.series = series;
            horizontal = series.Any(s => ChartRenderer.FamilyOf(s.ChartType) == Family.Bar);
            categories = series.Max(s => s.Points.Count);
            foreach (var s in series.Where(s => IsBar(s)))
            {
                var key = GroupKey(s);
                if (!groups.Contains(key))
                {
                    groups.Add(key);
                }
            }
            ComputeExtents();
            ComputeScale();
        }

        internal static double Value(DataPoint point, int index)
        {
            var value = index < point.YValues.Length ? point.YValues[index] : 0;
            // Kept well inside double's range so that sums and spans stay finite.
            return double.IsNaN(value) ? 0 : Math.Max(-1e100, Math.Min(1e100, value));
        }

        internal void Draw(RectangleF bounds)
        {
            rect = bounds;
            Layout();
            DrawWalls();
            DrawGrid();
            foreach (var s in series.OrderBy(s => Rank(s)))
            {
                var family = ChartRenderer.FamilyOf(s.ChartType);
                if (family == Family.Area)
                {
                    DrawAreaSeries(s);
                }
                else if (family == Family.Line)
                {
                    DrawLine(s);
                }
                else if (family == Family.Point)
                {
                    DrawPoints(s);
                }
                else
                {
                    DrawBars(s);
                }
            }
            DrawAxes();
        }

        private Axis LeftAxis
        {
            get { return horizontal ? area.AxisX : area.AxisY; }
        }

        private Axis BottomAxis
        {
            get { return horizontal ? area.AxisY : area.AxisX; }
        }

        private static bool IsBar(Series s)
        {
            var family = ChartRenderer.FamilyOf(s.ChartType);
            return family == Family.Column || family == Family.Bar;
        }

        private static int Rank(Series s)
        {
            var family = ChartRenderer.FamilyOf(s.ChartType);
            return family == Family.Area ? 0 : IsBar(s) ? 1 : family == Family.Line ? 2 : 3;
        }

        private static string StackKey(SeriesChartType type)
        {
            switch (type)
            {
                case SeriesChartType.StackedColumn:
                case SeriesChartType.StackedBar:
                    return "bar";
                case SeriesChartType.StackedColumn100:
                case SeriesChartType.StackedBar100:
                    return "bar100";
                case SeriesChartType.StackedArea:
                    return "area";
                case SeriesChartType.StackedArea100:
                    return "area100";
                default:
                    return null;
            }
        }

        private string GroupKey(Series s)
        {
            return StackKey(s.ChartType) ?? "series" + series.IndexOf(s);
        }

        /// <summary>
        /// For every point, the values its drawing spans: from the base (zero, the stack below or
        /// the range start) to its value.
        /// </summary>
        private void ComputeExtents()
        {
            var totals = new Dictionary<string, double[]>();
            var positive = new Dictionary<string, double[]>();
            var negative = new Dictionary<string, double[]>();
            foreach (var s in series)
            {
                var key = StackKey(s.ChartType);
                if (key == null)
                {
                    continue;
                }
                foreach (var map in new[] { totals, positive, negative }.Where(m => !m.ContainsKey(key)))
                {
                    map[key] = new double[categories];
                }
                for (var i = 0; i < s.Points.Count; i++)
                {
                    totals[key][i] += Math.Abs(Value(s.Points[i], 0));
                }
            }
            foreach (var s in series)
            {
                var key = StackKey(s.ChartType);
                var family = ChartRenderer.FamilyOf(s.ChartType);
                var isRange = s.ChartType == SeriesChartType.RangeColumn || s.ChartType == SeriesChartType.RangeBar;
                var low = new double[s.Points.Count];
                var high = new double[s.Points.Count];
                for (var i = 0; i < s.Points.Count; i++)
                {
                    var point = s.Points[i];
                    var y = Value(point, 0);
                    if (key != null)
                    {
                        if (key.EndsWith("100", StringComparison.Ordinal))
                        {
                            y = totals[key][i] == 0 ? 0 : y / totals[key][i] * 100;
                        }
                        var stack = (y >= 0 ? positive : negative)[key];
                        low[i] = stack[i];
                        stack[i] += y;
                        high[i] = stack[i];
                    }
                    else if (isRange && point.YValues.Length > 1)
                    {
                        low[i] = y;
                        high[i] = Value(point, 1);
                    }
                    else
                    {
                        low[i] = family == Family.Line || family == Family.Point ? y : 0;
                        high[i] = y;
                    }
                }
                extents[s] = new[] { low, high };
            }
        }

        private void ComputeScale()
        {
            var values = extents.Values.SelectMany(e => e[0].Concat(e[1])).ToList();
            var low = values.Min();
            var high = values.Max();
            if (high - low < 1e-12)
            {
                var spread = Math.Abs(low) * 0.1;
                low -= spread;
                high += spread == 0 ? 1 : spread;
            }
            var interval = area.AxisY.Interval;
            step = interval > 0 && (high - low) / interval <= 100 ? interval : NiceStep((high - low) / 5);
            min = Math.Floor(low / step + 1e-9) * step;
            max = Math.Ceiling(high / step - 1e-9) * step;
            if (max - min < step)
            {
                max = min + step;
            }
        }

        private static double NiceStep(double raw)
        {
            var power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            var fraction = raw / power;
            return (fraction <= 1 ? 1 : fraction <= 2 ? 2 : fraction <= 5 ? 5 : 10) * power;
        }

        private List<KeyValuePair<double, string>> ValueLabels()
        {
            var labels = new List<KeyValuePair<double, string>>();
            var digits = Math.Max(0, Math.Min(10, -(int)Math.Floor(Math.Log10(step))));
            for (var i = 0; i <= 100 && min + i * step <= max + step / 2; i++)
            {
                var value = Math.Round(min + i * step, digits);
                labels.Add(new KeyValuePair<double, string>(value, ChartRenderer.FormatValue(value)));
            }
            return labels;
        }

        /// <summary>
        /// The category labels with their centres (in categories from 0): the axis's custom labels
        /// when any has text, otherwise one per point.
        /// </summary>
        private List<KeyValuePair<double, string>> CategoryLabels()
        {
            var custom = area.AxisX.CustomLabels;
            if (custom.Any(c => !string.IsNullOrEmpty(c.Text)))
            {
                return custom.Select(c => new KeyValuePair<double, string>((c.FromPosition + c.ToPosition) / 2 - 0.5, c.Text))
                    .Where(c => c.Key >= 0 && c.Key <= categories).ToList();
            }
            var labels = new List<KeyValuePair<double, string>>();
            for (var i = 0; i < categories; i++)
            {
                var owner = series.First(s => s.Points.Count > i);
                labels.Add(new KeyValuePair<double, string>(i + 0.5, ChartRenderer.PointText(owner.Points[i], i)));
            }
            return labels;
        }

        private static Font FontOf(Axis axis)
        {
            return axis.LabelStyle.Font ?? Defaults.Font;
        }

        private static bool Shown(Axis axis, bool primary)
        {
            return primary ? axis.Enabled != AxisEnabled.False : axis.Enabled == AxisEnabled.True;
        }

        private float TitleHeight(Axis axis)
        {
            return string.IsNullOrEmpty(axis.Title) ? 0 : (axis.TitleFont ?? Defaults.Font).GetHeight(g) + 2;
        }

        private float MaxWidth(IEnumerable<KeyValuePair<double, string>> labels, Font font)
        {
            return labels.Select(l => g.MeasureString(l.Value, font).Width).DefaultIfEmpty(0).Max();
        }

        private void Layout()
        {
            var leftLabels = horizontal ? CategoryLabels() : ValueLabels();
            float left = 0, bottom = 0, right = 6, top = 6;
            if (Shown(LeftAxis, true))
            {
                left = Math.Min(MaxWidth(leftLabels, FontOf(LeftAxis)), rect.Width / 3) + 6 + TitleHeight(LeftAxis);
            }
            if (Shown(BottomAxis, true))
            {
                bottom = FontOf(BottomAxis).GetHeight(g) + 6 + TitleHeight(BottomAxis);
            }
            if (Shown(area.AxisY2, false))
            {
                if (horizontal)
                {
                    top += FontOf(area.AxisY2).GetHeight(g) + 4;
                }
                else
                {
                    right += MaxWidth(ValueLabels(), FontOf(area.AxisY2)) + 4;
                }
            }
            plot = new RectangleF(rect.X + left, rect.Y + top, rect.Width - left - right, rect.Height - top - bottom);
            if (area.Area3DStyle.Enable3D)
            {
                var depth = Math.Min(plot.Width, plot.Height) * 0.1f;
                var inclination = Math.Min(90, Math.Max(0, area.Area3DStyle.Inclination)) * Math.PI / 180;
                dx = depth * (float)Math.Cos(inclination);
                dy = depth * (float)Math.Sin(inclination);
                plot = new RectangleF(plot.X, plot.Y + dy, plot.Width - dx, plot.Height - dy);
            }
            if (plot.Width < 4 || plot.Height < 4)
            {
                plot = rect;
                dx = dy = 0;
            }
        }

        private float ValueAt(double value)
        {
            var share = (float)((value - min) / (max - min));
            return horizontal ? plot.Left + share * plot.Width : plot.Bottom - share * plot.Height;
        }

        private float CategoryAt(double category)
        {
            var share = (float)(category / Math.Max(1, categories));
            return horizontal ? plot.Bottom - share * plot.Height : plot.Left + share * plot.Width;
        }

        private PointF At(double category, double value)
        {
            value = Math.Max(min, Math.Min(max, value));
            return horizontal ? new PointF(ValueAt(value), CategoryAt(category)) : new PointF(CategoryAt(category), ValueAt(value));
        }

        private void DrawWalls()
        {
            var back = new RectangleF(plot.X + dx, plot.Y - dy, plot.Width, plot.Height);
            ChartRenderer.FillBack(g, back, area.BackColor, area.BackSecondaryColor, area.BackGradientStyle);
            if (dx > 0 || dy > 0)
            {
                using (var brush = new SolidBrush(Color.FromArgb(40, Color.Gray)))
                {
                    g.FillPolygon(brush, new[]
                    {
                        new PointF(plot.Left, plot.Bottom), new PointF(plot.Right, plot.Bottom),
                        new PointF(plot.Right + dx, plot.Bottom - dy), new PointF(plot.Left + dx, plot.Bottom - dy)
                    });
                    g.FillPolygon(brush, new[]
                    {
                        new PointF(plot.Left, plot.Top), new PointF(plot.Left + dx, plot.Top - dy),
                        new PointF(plot.Left + dx, plot.Bottom - dy), new PointF(plot.Left, plot.Bottom)
                    });
                }
            }
            if (!area.BorderColor.IsEmpty)
            {
                using (var pen = new Pen(area.BorderColor))
                {
                    g.DrawRectangle(pen, back.X, back.Y, back.Width, back.Height);
                }
            }
        }

        private void DrawGrid()
        {
            var valueGrid = area.AxisY.MajorGrid;
            var categoryGrid = area.AxisX.MajorGrid;
            if (valueGrid.Enabled && !valueGrid.LineColor.IsEmpty)
            {
                using (var pen = new Pen(valueGrid.LineColor))
                {
                    foreach (var label in ValueLabels())
                    {
                        var a = At(0, label.Key);
                        var b = At(categories, label.Key);
                        g.DrawLine(pen, a.X + dx, a.Y - dy, b.X + dx, b.Y - dy);
                        if (dx > 0 || dy > 0)
                        {
                            g.DrawLine(pen, a.X, a.Y, a.X + dx, a.Y - dy);
                        }
                    }
                }
            }
            if (categoryGrid.Enabled && !categoryGrid.LineColor.IsEmpty)
            {
                using (var pen = new Pen(categoryGrid.LineColor))
                {
                    foreach (var label in CategoryLabels())
                    {
                        var a = At(label.Key, min);
                        var b = At(label.Key, max);
                        g.DrawLine(pen, a.X + dx, a.Y - dy, b.X + dx, b.Y - dy);
                    }
                }
            }
        }

        private void DrawBars(Series s)
        {
            var color = ChartRenderer.ColorOf(chart, s);
            var width = 0.8 / groups.Count;
            var offset = 0.1 + groups.IndexOf(GroupKey(s)) * width;
            var extent = extents[s];
            for (var i = 0; i < s.Points.Count; i++)
            {
                var a = At(i + offset + width * 0.05, extent[0][i]);
                var b = At(i + offset + width * 0.95, extent[1][i]);
                var box = RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y));
                if (dx > 0 || dy > 0)
                {
                    using (var brush = new SolidBrush(ChartRenderer.Shade(color, 1.3f)))
                    {
                        g.FillPolygon(brush, new[]
                        {
                            new PointF(box.Left, box.Top), new PointF(box.Right, box.Top),
                            new PointF(box.Right + dx, box.Top - dy), new PointF(box.Left + dx, box.Top - dy)
                        });
                    }
                    using (var brush = new SolidBrush(ChartRenderer.Shade(color, 0.7f)))
                    {
                        g.FillPolygon(brush, new[]
                        {
                            new PointF(box.Right, box.Top), new PointF(box.Right + dx, box.Top - dy),
                            new PointF(box.Right + dx, box.Bottom - dy), new PointF(box.Right, box.Bottom)
                        });
                    }
                }
                using (var brush = new SolidBrush(color))
                using (var pen = new Pen(ChartRenderer.Shade(color, 0.7f)))
                {
                    g.FillRectangle(brush, box);
                    g.DrawRectangle(pen, box.X, box.Y, box.Width, box.Height);
                }
                if (s.IsValueShownAsLabel)
                {
                    var end = At(i + offset + width / 2, extent[1][i]);
                    DrawValue(Value(s.Points[i], 0), new PointF(end.X + dx, end.Y - dy));
                }
            }
        }

        private PointF[] Centres(Series s)
        {
            var extent = extents[s];
            return Enumerable.Range(0, s.Points.Count).Select(i => At(i + 0.5, extent[1][i])).ToArray();
        }

        private void DrawLine(Series s)
        {
            var color = ChartRenderer.ColorOf(chart, s);
            var points = Centres(s);
            using (var pen = new Pen(color, s.ChartType == SeriesChartType.FastLine ? 1 : 2))
            {
                if (points.Length > 1 && s.ChartType == SeriesChartType.Spline)
                {
                    g.DrawCurve(pen, points, 0.5f);
                }
                else if (points.Length > 1 && s.ChartType == SeriesChartType.StepLine)
                {
                    var extent = extents[s];
                    var steps = new List<PointF> { points[0] };
                    for (var i = 1; i < points.Length; i++)
                    {
                        steps.Add(At(i + 0.5, extent[1][i - 1]));
                        steps.Add(points[i]);
                    }
                    g.DrawLines(pen, steps.ToArray());
                }
                else if (points.Length > 1)
                {
                    g.DrawLines(pen, points);
                }
            }
            if (s.ChartType != SeriesChartType.FastLine || points.Length == 1)
            {
                DrawMarkers(s, points, color, 6);
            }
        }

        private void DrawAreaSeries(Series s)
        {
            var color = ChartRenderer.ColorOf(chart, s);
            var tops = Centres(s);
            if (tops.Length < 2)
            {
                DrawMarkers(s, tops, color, 6);
                return;
            }
            var extent = extents[s];
            var bases = Enumerable.Range(0, tops.Length).Reverse().Select(i => At(i + 0.5, extent[0][i])).ToArray();
            using (var path = new GraphicsPath())
            {
                if (s.ChartType == SeriesChartType.SplineArea)
                {
                    path.AddCurve(tops, 0.5f);
                }
                else
                {
                    path.AddLines(tops);
                }
                path.AddLines(bases);
                path.CloseFigure();
                if (dx > 0 || dy > 0)
                {
                    using (var shifted = (GraphicsPath)path.Clone())
                    using (var matrix = new Matrix())
                    using (var brush = new SolidBrush(Color.FromArgb(170, ChartRenderer.Shade(color, 0.7f))))
                    {
                        matrix.Translate(dx, -dy);
                        shifted.Transform(matrix);
                        g.FillPath(brush, shifted);
                    }
                }
                using (var brush = new SolidBrush(Color.FromArgb(170, color)))
                using (var pen = new Pen(color, 1.5f))
                {
                    g.FillPath(brush, path);
                    g.DrawPath(pen, path);
                }
            }
            if (s.IsValueShownAsLabel)
            {
                DrawMarkers(s, tops, Color.Empty, 0);
            }
        }

        private void DrawPoints(Series s)
        {
            var color = ChartRenderer.ColorOf(chart, s);
            if (s.ChartType != SeriesChartType.Bubble)
            {
                DrawMarkers(s, Centres(s), color, 8);
                return;
            }
            var biggest = s.Points.Select(p => Math.Abs(Value(p, 1))).DefaultIfEmpty(0).Max();
            var points = Centres(s);
            using (var brush = new SolidBrush(Color.FromArgb(170, color)))
            using (var pen = new Pen(color))
            {
                for (var i = 0; i < points.Length; i++)
                {
                    var size = biggest > 0 ? 6 + 24 * (float)(Math.Abs(Value(s.Points[i], 1)) / biggest) : 12;
                    g.FillEllipse(brush, points[i].X - size / 2, points[i].Y - size / 2, size, size);
                    g.DrawEllipse(pen, points[i].X - size / 2, points[i].Y - size / 2, size, size);
                }
            }
            if (s.IsValueShownAsLabel)
            {
                DrawMarkers(s, points, Color.Empty, 0);
            }
        }

        /// <summary>
        /// Draws round markers (none when size is 0) and, when the series asks for it, the values.
        /// </summary>
        private void DrawMarkers(Series s, PointF[] points, Color color, float size)
        {
            for (var i = 0; i < points.Length; i++)
            {
                if (size > 0)
                {
                    using (var brush = new SolidBrush(color))
                    {
                        g.FillEllipse(brush, points[i].X - size / 2, points[i].Y - size / 2, size, size);
                    }
                }
                if (s.IsValueShownAsLabel)
                {
                    DrawValue(Value(s.Points[i], 0), new PointF(points[i].X, points[i].Y - size / 2));
                }
            }
        }

        private void DrawValue(double value, PointF anchor)
        {
            var text = ChartRenderer.FormatValue(value);
            var font = Defaults.Font;
            var size = g.MeasureString(text, font);
            var box = horizontal
                ? new RectangleF(anchor.X + 2, anchor.Y - size.Height / 2, size.Width + 2, size.Height)
                : new RectangleF(anchor.X - size.Width / 2 - 1, anchor.Y - size.Height - 1, size.Width + 2, size.Height);
            ChartRenderer.DrawText(g, text, font, Color.Black, box, StringAlignment.Center, StringAlignment.Center);
        }

        private void DrawAxes()
        {
            DrawAxisLine(area.AxisY, true, !horizontal);
            DrawAxisLine(area.AxisX, true, horizontal);
            DrawAxisLine(area.AxisY2, false, !horizontal);
            DrawAxisLine(area.AxisX2, false, horizontal);
            var valueLabels = ValueLabels();
            var categoryLabels = CategoryLabels();
            var leftLabels = horizontal ? categoryLabels : valueLabels;
            var bottomLabels = horizontal ? valueLabels : categoryLabels;
            if (Shown(LeftAxis, true))
            {
                var font = FontOf(LeftAxis);
                var height = font.GetHeight(g);
                var left = rect.X + TitleHeight(LeftAxis);
                var every = horizontal ? LabelStep(categoryLabels, height, plot.Height) : 1;
                for (var i = 0; i < leftLabels.Count; i += every)
                {
                    var y = horizontal ? CategoryAt(leftLabels[i].Key) : ValueAt(leftLabels[i].Key);
                    ChartRenderer.DrawText(g, leftLabels[i].Value, font, Color.Black,
                        new RectangleF(left, y - height / 2, plot.Left - 4 - left, height), StringAlignment.Far, StringAlignment.Center);
                }
                DrawTitle(LeftAxis, new PointF(rect.X + TitleHeight(LeftAxis) / 2, plot.Top + plot.Height / 2), true);
            }
            if (Shown(BottomAxis, true))
            {
                var font = FontOf(BottomAxis);
                var height = font.GetHeight(g);
                var widest = MaxWidth(bottomLabels, font) + 6;
                var every = horizontal ? 1 : LabelStep(bottomLabels, widest, plot.Width);
                var room = plot.Width / Math.Max(1, bottomLabels.Count) * every;
                for (var i = 0; i < bottomLabels.Count; i += every)
                {
                    var x = horizontal ? ValueAt(bottomLabels[i].Key) : CategoryAt(bottomLabels[i].Key);
                    var width = horizontal ? widest : Math.Max(room, 1);
                    ChartRenderer.DrawText(g, bottomLabels[i].Value, font, Color.Black,
                        new RectangleF(x - width / 2, plot.Bottom + 3, width, height), StringAlignment.Center, StringAlignment.Near);
                }
                DrawTitle(BottomAxis, new PointF(plot.Left + plot.Width / 2, plot.Bottom + height + 4 + TitleHeight(BottomAxis) / 2), false);
            }
            if (Shown(area.AxisY2, false))
            {
                var font = FontOf(area.AxisY2);
                var height = font.GetHeight(g);
                foreach (var label in valueLabels)
                {
                    var box = horizontal
                        ? new RectangleF(ValueAt(label.Key) + dx - 40, plot.Top - dy - height - 2, 80, height)
                        : new RectangleF(plot.Right + dx + 4, ValueAt(label.Key) - dy - height / 2, rect.Right - plot.Right - dx - 4, height);
                    ChartRenderer.DrawText(g, label.Value, font, Color.Black, box,
                        horizontal ? StringAlignment.Center : StringAlignment.Near, StringAlignment.Center);
                }
            }
        }

        /// <summary>
        /// How many category labels to step over so that neighbours do not overlap; AxisX.Interval
        /// when it is set, widened to fit only when auto-fit is on.
        /// </summary>
        private int LabelStep(List<KeyValuePair<double, string>> labels, float need, float length)
        {
            var categoryAxis = area.AxisX;
            if (labels.Count == 0)
            {
                return 1;
            }
            var fit = (int)Math.Max(1, Math.Ceiling(need / (length / labels.Count)));
            var interval = (int)Math.Max(0, Math.Min(int.MaxValue, categoryAxis.Interval));
            return interval > 0 ? Math.Max(interval, categoryAxis.IsLabelAutoFit ? fit : 1) : fit;
        }

        private void DrawAxisLine(Axis axis, bool primary, bool vertical)
        {
            if (!Shown(axis, primary) || axis.LineColor.IsEmpty)
            {
                return;
            }
            using (var pen = new Pen(axis.LineColor))
            {
                if (vertical)
                {
                    var x = primary ? plot.Left : plot.Right + dx;
                    var shift = primary ? 0 : dy;
                    g.DrawLine(pen, x, plot.Top - shift, x, plot.Bottom - shift);
                }
                else
                {
                    var y = primary ? plot.Bottom : plot.Top - dy;
                    var shift = primary ? 0 : dx;
                    g.DrawLine(pen, plot.Left + shift, y, plot.Right + shift, y);
                }
            }
        }

        private void DrawTitle(Axis axis, PointF centre, bool rotated)
        {
            if (string.IsNullOrEmpty(axis.Title))
            {
                return;
            }
            var font = axis.TitleFont ?? Defaults.Font;
            var state = g.Save();
            g.TranslateTransform(centre.X, centre.Y);
            if (rotated)
            {
                g.RotateTransform(-90);
            }
            var length = rotated ? plot.Height : plot.Width;
            var height = font.GetHeight(g);
            ChartRenderer.DrawText(g, axis.Title, font, Color.Black, new RectangleF(-length / 2, -height / 2, length, height),
                StringAlignment.Center, StringAlignment.Center);
            g.Restore(state);
        }
    }
}
