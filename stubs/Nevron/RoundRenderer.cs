// Stand-in for Nevron Chart for .NET: the plain renderer of the charts without a cartesian plot: pie
// (slices of the first pie series, detached, as a torus, tilted with a rim in 3D), funnel, Venn
// diagrams (the contours as translucent ellipses scaled into the bounds, with their labels), radar
// and polar charts.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using Nevron.GraphicsCore;

namespace Nevron.Chart
{
    internal static class NRoundRenderer
    {
        private static NSeries FirstSeries(NChart chart, Type type)
        {
            foreach (NSeriesBase series in chart.Series)
            {
                if (series.Visible && type.IsInstanceOfType(series))
                {
                    return (NSeries)series;
                }
            }
            return null;
        }

        internal static void DrawPie(NChart chart, Graphics g, RectangleF area, Color background)
        {
            NSeries series = FirstSeries(chart, typeof(NPieSeries)) ?? FirstSeries(chart, typeof(NSeries));
            if (series == null)
            {
                return;
            }
            NPieSeries pie = series as NPieSeries;
            double total = NChartRenderer.Total(series.Values);
            if (!(total > 0))
            {
                return;
            }
            bool labels = series.DataLabelStyle != null && series.DataLabelStyle.Visible;
            float squash = 1;
            float rim = 0;
            if (chart.Enable3D && chart.Projection.Elevation < 80)
            {
                double elevation = chart.Projection.Elevation > 5 ? chart.Projection.Elevation : 40;
                squash = (float)Math.Max(0.45, Math.Min(1, Math.Sin(elevation * Math.PI / 180)));
                rim = 0.18f;
            }
            float radius = Math.Min(area.Width * (labels ? 0.32f : 0.42f), area.Height * (labels ? 0.36f : 0.44f) / (squash + rim));
            if (radius < 4)
            {
                return;
            }
            float thickness = radius * rim;
            PointF center = new PointF(area.Left + area.Width / 2, area.Top + area.Height / 2 - thickness / 2);
            float maxDetach = 0;
            int count = series.Values.Count;
            float[] starts = new float[count];
            float[] sweeps = new float[count];
            PointF[] offsets = new PointF[count];
            float angle = -90;
            for (int i = 0; i < count; i++)
            {
                double value = series.Values[i];
                sweeps[i] = NChartRenderer.Finite(value) && value > 0 ? (float)(value / total * 360) : 0;
                starts[i] = angle;
                angle += sweeps[i];
                double detachment = pie != null ? pie.Detachments.Get(i) : double.NaN;
                if (NChartRenderer.Finite(detachment) && detachment > 0 && sweeps[i] > 0)
                {
                    float d = (float)Math.Min(radius * 0.3, detachment * radius / 40);
                    maxDetach = Math.Max(maxDetach, d);
                    double mid = (starts[i] + sweeps[i] / 2) * Math.PI / 180;
                    offsets[i] = new PointF((float)(Math.Cos(mid) * d), (float)(Math.Sin(mid) * d * squash));
                }
            }
            radius -= maxDetach;
            RectangleF ellipse = new RectangleF(center.X - radius, center.Y - radius * squash, 2 * radius, 2 * radius * squash);
            bool torus = pie != null && pie.PieStyle != PieStyle.Standard && pie.PieStyle != PieStyle.SmoothEdgePie;
            Pen border = NChartRenderer.StrokePen(series.BorderStyle, Color.White);
            try
            {
                if (thickness > 0)
                {
                    for (float t = thickness; t > 0; t -= 1)
                    {
                        for (int i = 0; i < count; i++)
                        {
                            if (sweeps[i] <= 0)
                            {
                                continue;
                            }
                            using (SolidBrush brush = new SolidBrush(NChartRenderer.Darken(NChartRenderer.PointColor(series, i, NPalette.Get(i)), 0.7f)))
                            {
                                RectangleF r = ellipse;
                                r.Offset(offsets[i].X, offsets[i].Y + t);
                                g.FillPie(brush, r.X, r.Y, r.Width, r.Height, starts[i], sweeps[i]);
                            }
                        }
                    }
                }
                for (int i = 0; i < count; i++)
                {
                    if (sweeps[i] <= 0)
                    {
                        continue;
                    }
                    RectangleF r = ellipse;
                    r.Offset(offsets[i]);
                    using (SolidBrush brush = new SolidBrush(NChartRenderer.PointColor(series, i, NPalette.Get(i))))
                    {
                        g.FillPie(brush, r.X, r.Y, r.Width, r.Height, starts[i], sweeps[i]);
                    }
                    if (border != null)
                    {
                        g.DrawPie(border, r.X, r.Y, r.Width, r.Height, starts[i], sweeps[i]);
                    }
                }
                if (torus)
                {
                    RectangleF hole = ellipse;
                    hole.Inflate(-radius * 0.5f, -radius * 0.5f * squash);
                    using (SolidBrush brush = new SolidBrush(background))
                    {
                        g.FillEllipse(brush, hole);
                    }
                }
            }
            finally
            {
                if (border != null)
                {
                    border.Dispose();
                }
            }
            if (!labels)
            {
                return;
            }
            using (Font font = NChartRenderer.CreateFont(series.DataLabelStyle.TextStyle, 8))
            {
                Color color = NChartRenderer.TextColor(series.DataLabelStyle.TextStyle);
                for (int i = 0; i < count; i++)
                {
                    if (sweeps[i] <= 0)
                    {
                        continue;
                    }
                    string text;
                    if (pie != null && pie.LabelMode == PieLabelMode.XValuePercentage)
                    {
                        string label = i < series.DataPointLabels.Count ? series.DataPointLabels[i] : null;
                        text = ((label ?? string.Empty) + " " + (series.Values[i] / total).ToString("P1", CultureInfo.CurrentCulture)).Trim();
                    }
                    else
                    {
                        text = NChartRenderer.FormatPoint(series.DataLabelStyle.Format, series, i, total);
                    }
                    if (string.IsNullOrEmpty(text))
                    {
                        continue;
                    }
                    double mid = (starts[i] + sweeps[i] / 2) * Math.PI / 180;
                    SizeF size = g.MeasureString(text, font);
                    float lx = center.X + offsets[i].X + (float)Math.Cos(mid) * (radius + 6);
                    float ly = center.Y + offsets[i].Y + (float)Math.Sin(mid) * (radius * squash + 6) + (Math.Sin(mid) > 0 ? thickness : 0);
                    float x = Math.Cos(mid) >= 0 ? lx : lx - size.Width;
                    float y = ly - size.Height / 2;
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        g.DrawString(text, font, brush, x, y);
                    }
                }
            }
        }

        internal static void DrawFunnel(NChart chart, Graphics g, RectangleF area)
        {
            NSeries series = FirstSeries(chart, typeof(NFunnelSeries)) ?? FirstSeries(chart, typeof(NSeries));
            if (series == null)
            {
                return;
            }
            NFunnelSeries funnel = series as NFunnelSeries;
            bool customWidths = funnel != null && funnel.UseXSizes && funnel.XSizes.Count >= 2;
            int sections = customWidths ? Math.Min(series.Values.Count, funnel.XSizes.Count - 1) : series.Values.Count;
            double total = 0;
            for (int i = 0; i < sections; i++)
            {
                double value = series.Values[i];
                if (NChartRenderer.Finite(value) && value > 0)
                {
                    total += value;
                }
            }
            if (sections == 0 || !(total > 0))
            {
                return;
            }
            double maxWidth = 0;
            if (customWidths)
            {
                foreach (double width in funnel.XSizes)
                {
                    if (NChartRenderer.Finite(width))
                    {
                        maxWidth = Math.Max(maxWidth, Math.Abs(width));
                    }
                }
            }
            RectangleF box = area;
            box.Inflate(-area.Width * 0.15f, -area.Height * 0.08f);
            float y = box.Top;
            float centerX = box.Left + box.Width / 2;
            using (Font font = NChartRenderer.CreateFont(series.DataLabelStyle.TextStyle, 8))
            using (Pen border = NChartRenderer.StrokePen(series.BorderStyle, Color.White))
            {
                for (int i = 0; i < sections; i++)
                {
                    double value = series.Values[i];
                    if (!NChartRenderer.Finite(value) || value <= 0)
                    {
                        continue;
                    }
                    float height = (float)(value / total * box.Height);
                    double topWidth;
                    double bottomWidth;
                    if (customWidths && maxWidth > 0)
                    {
                        topWidth = SafeWidth(funnel.XSizes[i]) / maxWidth;
                        bottomWidth = SafeWidth(funnel.XSizes[i + 1]) / maxWidth;
                    }
                    else
                    {
                        topWidth = 1 - 0.8 * i / sections;
                        bottomWidth = 1 - 0.8 * (i + 1) / sections;
                    }
                    float top = (float)(topWidth * box.Width / 2);
                    float bottom = (float)(bottomWidth * box.Width / 2);
                    PointF[] shape =
                    {
                        new PointF(centerX - top, y), new PointF(centerX + top, y),
                        new PointF(centerX + bottom, y + height), new PointF(centerX - bottom, y + height)
                    };
                    Color color = NChartRenderer.PointColor(series, i, NPalette.Get(i));
                    using (SolidBrush brush = new SolidBrush(color))
                    {
                        g.FillPolygon(brush, shape);
                    }
                    if (border != null)
                    {
                        g.DrawPolygon(border, shape);
                    }
                    if (series.DataLabelStyle.Visible)
                    {
                        string text = NChartRenderer.FormatPoint(series.DataLabelStyle.Format, series, i, total);
                        NChartRenderer.DrawCenteredText(g, text, font, NChartRenderer.TextColor(series.DataLabelStyle.TextStyle),
                            new PointF(centerX, y + height / 2));
                    }
                    y += height;
                }
            }
        }

        private static double SafeWidth(double width)
        {
            return NChartRenderer.Finite(width) ? Math.Abs(width) : 0;
        }

        /// <summary>
        /// The Venn contours as translucent ellipses, scaled together into the bounds (model Y runs
        /// down, as on screen), with the region labels at their positions.
        /// </summary>
        internal static void DrawVenn(NChart chart, Graphics g, RectangleF area)
        {
            NVennSeries venn = (NVennSeries)FirstSeries(chart, typeof(NVennSeries));
            if (venn == null || venn.Contours.Count == 0)
            {
                return;
            }
            double minX = double.PositiveInfinity;
            double maxX = double.NegativeInfinity;
            double minY = double.PositiveInfinity;
            double maxY = double.NegativeInfinity;
            foreach (NVennContour contour in venn.Contours)
            {
                double a = Math.Abs(contour.Size.Width) / 2;
                double b = Math.Abs(contour.Size.Height) / 2;
                double angle = contour.Angle * Math.PI / 180;
                double ex = Math.Sqrt(Math.Pow(a * Math.Cos(angle), 2) + Math.Pow(b * Math.Sin(angle), 2));
                double ey = Math.Sqrt(Math.Pow(a * Math.Sin(angle), 2) + Math.Pow(b * Math.Cos(angle), 2));
                if (!NChartRenderer.Finite(ex) || !NChartRenderer.Finite(ey) || !NChartRenderer.Finite(contour.Center.X) || !NChartRenderer.Finite(contour.Center.Y))
                {
                    continue;
                }
                minX = Math.Min(minX, contour.Center.X - ex);
                maxX = Math.Max(maxX, contour.Center.X + ex);
                minY = Math.Min(minY, contour.Center.Y - ey);
                maxY = Math.Max(maxY, contour.Center.Y + ey);
            }
            if (!(maxX > minX) || !(maxY > minY))
            {
                return;
            }
            float scale = (float)Math.Min(area.Width * 0.9 / (maxX - minX), area.Height * 0.9 / (maxY - minY));
            float originX = (float)(area.Left + area.Width / 2 - (minX + maxX) / 2 * scale);
            float originY = (float)(area.Top + area.Height / 2 - (minY + maxY) / 2 * scale);
            foreach (NVennContour contour in venn.Contours)
            {
                if (!NChartRenderer.Finite(contour.Center.X) || !NChartRenderer.Finite(contour.Center.Y))
                {
                    continue;
                }
                Color color = NChartRenderer.PointColor(venn, contour.SetIndex, NPalette.Get(contour.SetIndex));
                float w = Math.Abs(contour.Size.Width) * scale;
                float h = Math.Abs(contour.Size.Height) * scale;
                if (contour.Shape == VennShape.Circle && contour.Size.Height == 0)
                {
                    h = w;
                }
                GraphicsState state = g.Save();
                g.TranslateTransform(originX + contour.Center.X * scale, originY + contour.Center.Y * scale);
                if (NChartRenderer.Finite(contour.Angle))
                {
                    g.RotateTransform(contour.Angle);
                }
                using (SolidBrush brush = new SolidBrush(NChartRenderer.WithAlpha(color, 90)))
                using (Pen pen = new Pen(NChartRenderer.Darken(color, 0.7f), 1.5f))
                {
                    g.FillEllipse(brush, -w / 2, -h / 2, w, h);
                    g.DrawEllipse(pen, -w / 2, -h / 2, w, h);
                }
                g.Restore(state);
            }
            using (Font font = NChartRenderer.CreateFont(venn.LabelsTextStyle, 8))
            {
                Color color = NChartRenderer.TextColor(venn.LabelsTextStyle);
                foreach (NVennLabel label in venn.Labels)
                {
                    if (NChartRenderer.Finite(label.Position.X) && NChartRenderer.Finite(label.Position.Y))
                    {
                        NChartRenderer.DrawCenteredText(g, label.Text, font, color,
                            new PointF(originX + label.Position.X * scale, originY + label.Position.Y * scale));
                    }
                }
            }
        }

        /// <summary>
        /// Radar: one spoke per category (radar axis or data point) from the top clockwise, grid
        /// polygons at the value ticks, each series as a closed line or a translucent area.
        /// </summary>
        internal static void DrawRadar(NRadarChart chart, Graphics g, RectangleF area)
        {
            int count = chart.Axes.Count;
            double max = 0;
            bool any = false;
            foreach (NSeriesBase seriesBase in chart.Series)
            {
                NSeries series = seriesBase as NSeries;
                if (series == null || !series.Visible)
                {
                    continue;
                }
                count = Math.Max(count, series.Values.Count);
                foreach (double value in series.Values)
                {
                    if (NChartRenderer.Finite(value))
                    {
                        max = Math.Max(max, value);
                        any = true;
                    }
                }
            }
            if (!any || count < 3)
            {
                return;
            }
            double[] ticks = NChartRenderer.NiceTicks(0, max > 0 ? max : 1, 4);
            double top = ticks[ticks.Length - 1];
            float radius = Math.Min(area.Width, area.Height) * 0.36f;
            PointF center = new PointF(area.Left + area.Width / 2, area.Top + area.Height / 2);
            Func<int, double, PointF> map = (i, value) =>
            {
                double angle = (-90 + i * 360.0 / count) * Math.PI / 180;
                double r = Math.Max(0, value) / top * radius;
                return new PointF(NChartRenderer.Px(center.X + Math.Cos(angle) * r), NChartRenderer.Px(center.Y + Math.Sin(angle) * r));
            };
            NStandardScaleConfigurator conf = chart.Axes.Count > 0 ? chart.Axes[0].ScaleConfigurator as NStandardScaleConfigurator : null;
            using (Pen grid = (conf != null ? NChartRenderer.StrokePen(conf.MajorGridStyle.LineStyle, Color.Gainsboro) : null) ?? new Pen(Color.Gainsboro))
            using (Pen spoke = new Pen(conf != null && conf.RulerStyle.BorderStyle.m_Color.A != 0 ? conf.RulerStyle.BorderStyle.Color : Color.Silver))
            using (Font font = NChartRenderer.CreateFont(conf != null ? conf.LabelStyle.TextStyle : null, 8))
            {
                for (int t = 1; t < ticks.Length; t++)
                {
                    PointF[] ring = new PointF[count];
                    for (int i = 0; i < count; i++)
                    {
                        ring[i] = map(i, ticks[t]);
                    }
                    g.DrawPolygon(grid, ring);
                }
                for (int i = 0; i < count; i++)
                {
                    g.DrawLine(spoke, center, map(i, top));
                    NRadarAxis axis = i < chart.Axes.Count ? chart.Axes[i] as NRadarAxis : null;
                    string title = axis != null && !string.IsNullOrEmpty(axis.Title) ? axis.Title : (i + 1).ToString(CultureInfo.CurrentCulture);
                    PointF end = map(i, top * 1.12);
                    NChartRenderer.DrawCenteredText(g, title, font, Color.Black, end);
                }
                if (conf == null || conf.AutoLabels)
                {
                    for (int t = 1; t < ticks.Length; t++)
                    {
                        PointF p = map(0, ticks[t]);
                        g.DrawString(NChartRenderer.FormatNumber(ticks[t], conf != null ? conf.LabelValueFormatter : null), font, Brushes.DimGray, p.X + 2, p.Y - font.GetHeight(g) / 2);
                    }
                }
            }
            int index = 0;
            foreach (NSeriesBase seriesBase in chart.Series)
            {
                NSeries series = seriesBase as NSeries;
                int seriesIndex = index++;
                if (series == null || !series.Visible)
                {
                    continue;
                }
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < series.Values.Count && i < count; i++)
                {
                    if (NChartRenderer.Finite(series.Values[i]))
                    {
                        points.Add(map(i, series.Values[i]));
                    }
                }
                DrawClosedSeries(g, series, seriesIndex, points, series is NRadarAreaSeries, true);
            }
        }

        /// <summary>
        /// Polar: angles in degrees counter-clockwise from the right, radius by value; rings at the
        /// value ticks and spokes every 30 degrees.
        /// </summary>
        internal static void DrawPolar(NChart chart, Graphics g, RectangleF area)
        {
            double max = 0;
            bool any = false;
            foreach (NSeriesBase seriesBase in chart.Series)
            {
                NSeries series = seriesBase as NSeries;
                if (series == null || !series.Visible)
                {
                    continue;
                }
                foreach (double value in series.Values)
                {
                    if (NChartRenderer.Finite(value))
                    {
                        max = Math.Max(max, Math.Abs(value));
                        any = true;
                    }
                }
            }
            if (!any)
            {
                return;
            }
            double[] ticks = NChartRenderer.NiceTicks(0, max > 0 ? max : 1, 4);
            double top = ticks[ticks.Length - 1];
            float radius = Math.Min(area.Width, area.Height) * 0.38f;
            PointF center = new PointF(area.Left + area.Width / 2, area.Top + area.Height / 2);
            Func<double, double, PointF> map = (degrees, value) =>
            {
                double angle = degrees * Math.PI / 180;
                double r = Math.Abs(value) / top * radius;
                return new PointF(NChartRenderer.Px(center.X + Math.Cos(angle) * r), NChartRenderer.Px(center.Y - Math.Sin(angle) * r));
            };
            NStandardScaleConfigurator conf = chart.Axis(StandardAxis.PrimaryY).ScaleConfigurator as NStandardScaleConfigurator;
            using (Pen grid = (conf != null ? NChartRenderer.StrokePen(conf.MajorGridStyle.LineStyle, Color.Gainsboro) : null) ?? new Pen(Color.Gainsboro))
            using (Font font = NChartRenderer.CreateFont(conf != null ? conf.LabelStyle.TextStyle : null, 8))
            {
                for (int t = 1; t < ticks.Length; t++)
                {
                    float r = (float)(ticks[t] / top * radius);
                    g.DrawEllipse(grid, center.X - r, center.Y - r, 2 * r, 2 * r);
                    g.DrawString(NChartRenderer.FormatNumber(ticks[t], conf != null ? conf.LabelValueFormatter : null), font, Brushes.DimGray, center.X + r + 1, center.Y);
                }
                for (int degrees = 0; degrees < 360; degrees += 30)
                {
                    g.DrawLine(Pens.Silver, center, map(degrees, top));
                    NChartRenderer.DrawCenteredText(g, degrees.ToString(CultureInfo.CurrentCulture) + "\u00B0", font, Color.Black, map(degrees, top * 1.12));
                }
            }
            int index = 0;
            foreach (NSeriesBase seriesBase in chart.Series)
            {
                NSeries series = seriesBase as NSeries;
                int seriesIndex = index++;
                if (series == null || !series.Visible)
                {
                    continue;
                }
                NPolarSeries polar = series as NPolarSeries;
                List<PointF> points = new List<PointF>();
                for (int i = 0; i < series.Values.Count; i++)
                {
                    double degrees = polar != null ? polar.Angles.Get(i) : i * 360.0 / Math.Max(1, series.Values.Count);
                    if (NChartRenderer.Finite(series.Values[i]) && NChartRenderer.Finite(degrees))
                    {
                        points.Add(map(degrees, series.Values[i]));
                    }
                }
                if (series is NPolarPointSeries)
                {
                    NPolarPointSeries pointSeries = (NPolarPointSeries)series;
                    float size = Math.Max(4, Math.Min(16, pointSeries.Size.ToPixels(radius * 2)));
                    Color color = NChartRenderer.SeriesColor(series, seriesIndex);
                    using (Pen border = NChartRenderer.StrokePen(series.BorderStyle, NChartRenderer.Darken(color, 0.6f)))
                    {
                        foreach (PointF p in points)
                        {
                            NChartRenderer.DrawMarker(g, pointSeries.PointShape, p, size, color, border);
                        }
                    }
                }
                else
                {
                    DrawClosedSeries(g, series, seriesIndex, points, series is NPolarAreaSeries, false);
                }
            }
        }

        private static void DrawClosedSeries(Graphics g, NSeries series, int seriesIndex, List<PointF> points, bool filled, bool closed)
        {
            if (points.Count < 2)
            {
                return;
            }
            Color fill = NChartRenderer.SeriesColor(series, seriesIndex);
            Color line = NChartRenderer.LineColor(series, seriesIndex);
            if (filled && points.Count > 2)
            {
                using (SolidBrush brush = new SolidBrush(NChartRenderer.WithAlpha(fill, 150)))
                {
                    g.FillPolygon(brush, points.ToArray());
                }
            }
            Pen pen = NChartRenderer.StrokePen(series.BorderStyle, line) ?? new Pen(line, 2);
            using (pen)
            {
                pen.Width = Math.Max(pen.Width, 2);
                if (closed || filled)
                {
                    g.DrawPolygon(pen, points.ToArray());
                }
                else
                {
                    g.DrawLines(pen, points.ToArray());
                }
            }
            NMarkerStyle marker = series.MarkerStyle;
            if (marker != null && marker.Visible)
            {
                Color markerFill = NChartRenderer.FillColor(marker.FillStyle, line);
                using (Pen border = NChartRenderer.StrokePen(marker.BorderStyle, NChartRenderer.Darken(markerFill, 0.6f)))
                {
                    foreach (PointF p in points)
                    {
                        NChartRenderer.DrawMarker(g, marker.PointShape, p, 7, markerFill, border);
                    }
                }
            }
        }
    }
}
