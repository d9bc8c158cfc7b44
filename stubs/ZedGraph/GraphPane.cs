// Stand-in for ZedGraph (not served by any registry here), written for MAESTROportal.
// Own code written from GraphMaker's calls: the pane GraphMaker fills, and GetImage,
// which draws it with System.Drawing from the curves' points.

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph
{
    public class GraphPane
    {
        private const float Pad = 8;

        public GraphPane()
        {
            YAxisList.Add(YAxis);
        }

        public Axis XAxis { get; } = new Axis("", true);

        public Axis X2Axis { get; } = new Axis("", false);

        public Axis YAxis { get; } = new Axis("", true);

        public Axis Y2Axis { get; } = new Axis("", false);

        // [0] is YAxis; AddYAxis appends more. A curve's YAxisIndex points in here.
        public List<Axis> YAxisList { get; } = new List<Axis>();

        public CurveList CurveList { get; } = new CurveList();

        public Legend Legend { get; } = new Legend();

        public GapLabel Title { get; } = new GapLabel("", 16);

        public int AddYAxis(string title)
        {
            YAxisList.Add(new Axis(title, true));
            return YAxisList.Count - 1;
        }

        public LineItem AddCurve(string label, PointPairList points, Color color, SymbolType symbolType)
        {
            LineItem curve = new LineItem(label, points, color, symbolType);
            CurveList.Items.Add(curve);
            return curve;
        }

        // Nothing to do here: GetImage finds the ranges from the points when it draws.
        public void AxisChange()
        {
        }

        public Bitmap GetImage(int width, int height, float dpi)
        {
            Bitmap bitmap = new Bitmap(width, height);
            bitmap.SetResolution(dpi, dpi);
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                g.Clear(Color.White);
                g.SmoothingMode = SmoothingMode.AntiAlias;
                Draw(g, width, height, dpi);
            }
            return bitmap;
        }

        // One Y scale as drawn: its range, tick values and their labels.
        private class YScale
        {
            public double Min;
            public double Max;
            public List<double> Ticks = new List<double>();
            public List<string> Labels = new List<string>();
            public float LabelWidth;
        }

        private Axis AxisOf(LineItem curve)
        {
            int i = curve.YAxisIndex;
            return i >= 0 && i < YAxisList.Count ? YAxisList[i] : YAxis;
        }

        // The range of the points on this axis (all X values for the X axis),
        // unless the scale has MinAuto / MaxAuto off: then Scale.Min / Scale.Max.
        private void FindRange(Axis axis, out double min, out double max)
        {
            double lo = double.MaxValue;
            double hi = double.MinValue;
            foreach (LineItem curve in CurveList.Items)
            {
                if (axis != XAxis && AxisOf(curve) != axis)
                {
                    continue;
                }
                foreach (double v in axis == XAxis ? curve.Points.X : curve.Points.Y)
                {
                    if (!double.IsNaN(v) && !double.IsInfinity(v))
                    {
                        lo = Math.Min(lo, v);
                        hi = Math.Max(hi, v);
                    }
                }
            }
            if (lo > hi)
            {
                lo = 0;
                hi = 1;
            }
            min = axis.Scale.MinAuto ? lo : axis.Scale.Min;
            max = axis.Scale.MaxAuto ? hi : axis.Scale.Max;
            if (!(max > min))
            {
                double d = min != 0 ? Math.Abs(min) * 0.1 : 1;
                max = min + d;
                min -= d;
            }
        }

        // 1, 2 or 5 times a power of ten, near the given step.
        private static double NiceStep(double raw)
        {
            double mag = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double norm = raw / mag;
            return (norm <= 1 ? 1 : norm <= 2 ? 2 : norm <= 5 ? 5 : 10) * mag;
        }

        private YScale MakeYScale(Axis axis, string format, Graphics g, Font font)
        {
            YScale s = new YScale();
            FindRange(axis, out s.Min, out s.Max);
            double step = NiceStep((s.Max - s.Min) / 5);
            if (axis.Scale.MinAuto)
            {
                s.Min = Math.Floor(s.Min / step) * step;
            }
            if (axis.Scale.MaxAuto)
            {
                s.Max = Math.Ceiling(s.Max / step) * step;
            }
            for (double v = Math.Ceiling(s.Min / step) * step; v <= s.Max + step * 1e-9; v += step)
            {
                double t = Math.Abs(v) < step * 1e-9 ? 0 : v;
                string text = t.ToString(format ?? "g");
                s.Ticks.Add(t);
                s.Labels.Add(text);
                s.LabelWidth = Math.Max(s.LabelWidth, g.MeasureString(text, font).Width);
            }
            return s;
        }

        private static Font MakeFont(FontSpec spec, bool bold, float dpi)
        {
            // Font size here depends only on the dpi and not on the pane's size, unlike ZedGraph,
            // which by default scales fonts with the pane. For example, a 12-point spec at 96 dpi
            // gives 12 * 96 / 72 * 0.75 = 12 px, and small sizes are raised to the 7 px floor.
            float px = Math.Max(7f, spec.Size * dpi / 72f * 0.75f);
            return new Font(FontFamily.GenericSansSerif, px, bold ? FontStyle.Bold : FontStyle.Regular, GraphicsUnit.Pixel);
        }

        private static Pen GridPen(Grid grid)
        {
            Pen pen = new Pen(grid.Color);
            if (grid.DashOff > 0)
            {
                // The dash is always 1 long here, where ZedGraph takes its length from the grid's
                // DashOn.
                pen.DashPattern = new float[] { 1, grid.DashOff };
            }
            return pen;
        }

        // Draws text centred on (x, y), turned angle degrees anticlockwise.
        private static void DrawText(Graphics g, string text, Font font, Brush brush, float x, float y, float angle)
        {
            GraphicsState state = g.Save();
            g.TranslateTransform(x, y);
            g.RotateTransform(-angle);
            using (StringFormat sf = new StringFormat())
            {
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                g.DrawString(text, font, brush, 0, 0, sf);
            }
            g.Restore(state);
        }

        private void Draw(Graphics g, int width, int height, float dpi)
        {
            // YAxisList[1] is drawn on the right side and shares it with Y2Axis, whose title and
            // format win when they are set; ZedGraph draws every YAxisList axis on the left and
            // keeps the right side for the Y2 axes.
            Axis right = YAxisList.Count > 1 ? YAxisList[1] : Y2Axis;
            bool rightVisible = Y2Axis.IsVisible || right.IsVisible;
            string rightTitle = string.IsNullOrEmpty(Y2Axis.Title.Text) ? right.Title.Text : Y2Axis.Title.Text;

            using (Font titleFont = MakeFont(Title.FontSpec, true, dpi))
            using (Font xFont = MakeFont(XAxis.Scale.FontSpec, false, dpi))
            using (Font yFont = MakeFont(YAxis.Scale.FontSpec, false, dpi))
            using (Font rFont = MakeFont(right.Scale.FontSpec, false, dpi))
            using (Font axisTitleFont = MakeFont(XAxis.Title.FontSpec, true, dpi))
            using (Font legendFont = MakeFont(new FontSpec(11), false, dpi))
            using (Brush black = new SolidBrush(Color.Black))
            {
                YScale left = MakeYScale(YAxis, YAxis.Scale.Format, g, yFont);
                YScale rightScale = MakeYScale(right, right.Scale.Format ?? Y2Axis.Scale.Format, g, rFont);

                // X axis: dates from Scale.Min to Scale.Max, ticks on whole minutes, hours or days.
                double xMin, xMax;
                FindRange(XAxis, out xMin, out xMax);
                double[] minutes = { 1, 2, 5, 10, 15, 30, 60, 120, 180, 360, 720, 1440 };
                double xStep = NiceStep((xMax - xMin) / 8);
                foreach (double m in minutes)
                {
                    if ((xMax - xMin) / (m / 1440) <= 10)
                    {
                        xStep = m / 1440;
                        break;
                    }
                }
                List<double> xTicks = new List<double>();
                float xLabelW = 0, xLabelH = 0;
                for (double t = Math.Ceiling(xMin / xStep - 1e-9) * xStep; t <= xMax + xStep * 1e-9; t += xStep)
                {
                    xTicks.Add(t);
                    SizeF size = g.MeasureString(XLabel(t), xFont);
                    xLabelW = Math.Max(xLabelW, size.Width);
                    xLabelH = Math.Max(xLabelH, size.Height);
                }
                double a = XAxis.Scale.FontSpec.Angle * Math.PI / 180;
                float xLabelExtent = (float)(xLabelW * Math.Abs(Math.Sin(a)) + xLabelH * Math.Abs(Math.Cos(a)));

                // Layout: title and legend on top, axis labels and titles around the plot area.
                float top = Pad;
                if (!string.IsNullOrEmpty(Title.Text))
                {
                    DrawText(g, Title.Text, titleFont, black, width / 2f, top + titleFont.Height / 2f, 0);
                    top += titleFont.Height + 4;
                }
                if (Legend.IsVisible && CurveList.Items.Count > 0)
                {
                    top = DrawLegend(g, legendFont, width, top) + 6;
                }
                top += yFont.Height / 2f;
                float titleH = axisTitleFont.Height;
                float leftEdge = Pad;
                if (YAxis.IsVisible)
                {
                    leftEdge += left.LabelWidth + 6 + (string.IsNullOrEmpty(YAxis.Title.Text) ? 0 : titleH + 4);
                }
                float rightEdge = width - Pad;
                if (rightVisible)
                {
                    rightEdge -= rightScale.LabelWidth + 6 + (string.IsNullOrEmpty(rightTitle) ? 0 : titleH + 4);
                }
                float bottom = height - Pad;
                if (XAxis.IsVisible)
                {
                    bottom -= xLabelExtent + 6 + (string.IsNullOrEmpty(XAxis.Title.Text) ? 0 : titleH + 4);
                }
                RectangleF plot = new RectangleF(leftEdge, top, rightEdge - leftEdge, bottom - top);
                if (plot.Width <= 0 || plot.Height <= 0)
                {
                    return;
                }

                Func<double, float> xPos = x => plot.Left + (float)((x - xMin) / (xMax - xMin) * plot.Width);
                Func<YScale, double, float> yPos = (s, y) => plot.Bottom - (float)((y - s.Min) / (s.Max - s.Min) * plot.Height);

                // Grid lines.
                if (XAxis.MajorGrid.IsVisible)
                {
                    using (Pen pen = GridPen(XAxis.MajorGrid))
                    {
                        foreach (double t in xTicks)
                        {
                            g.DrawLine(pen, xPos(t), plot.Top, xPos(t), plot.Bottom);
                        }
                    }
                }
                DrawYGrid(g, YAxis, left, plot, yPos);
                DrawYGrid(g, right, rightScale, plot, yPos);

                // Curves, each scaled to its own Y axis.
                g.SetClip(plot);
                foreach (LineItem curve in CurveList.Items)
                {
                    Axis axis = AxisOf(curve);
                    // A curve on a third or later Y axis is scaled to its own range, but that axis
                    // gets no frame ticks, labels or title, while ZedGraph draws every visible Y
                    // axis.
                    YScale s = axis == YAxis ? left : axis == right ? rightScale : MakeYScale(axis, null, g, yFont);
                    List<PointF> pts = new List<PointF>();
                    for (int i = 0; i < curve.Points.X.Count; i++)
                    {
                        double x = curve.Points.X[i], y = curve.Points.Y[i];
                        if (!double.IsNaN(x) && !double.IsInfinity(x) && !double.IsNaN(y) && !double.IsInfinity(y))
                        {
                            pts.Add(new PointF(Clamp(xPos(x)), Clamp(yPos(s, y))));
                        }
                    }
                    using (Pen pen = new Pen(curve.Color, curve.Line.Width))
                    {
                        if (pts.Count >= 2)
                        {
                            g.DrawLines(pen, pts.ToArray());
                        }
                        if (curve.HasSymbol)
                        {
                            foreach (PointF p in pts)
                            {
                                // Every SymbolType other than none draws as the same small
                                // diamond, where ZedGraph draws the chosen shape.
                                DrawDiamond(g, pen, p.X, p.Y);
                            }
                        }
                    }
                }
                g.ResetClip();

                // Frame, tics, labels and axis titles.
                g.DrawRectangle(Pens.Black, plot.X, plot.Y, plot.Width, plot.Height);
                if (XAxis.IsVisible)
                {
                    foreach (double t in xTicks)
                    {
                        float x = xPos(t);
                        g.DrawLine(Pens.Black, x, plot.Bottom, x, plot.Bottom - 5);
                        SizeF size = g.MeasureString(XLabel(t), xFont);
                        // Turned labels end at their tick; unturned ones sit centred under it.
                        float cx = a == 0 ? x : x - (float)(size.Width / 2 * Math.Cos(a));
                        float cy = plot.Bottom + 4 + (float)(size.Width / 2 * Math.Sin(a) + size.Height / 2 * Math.Cos(a));
                        DrawText(g, XLabel(t), xFont, black, cx, cy, XAxis.Scale.FontSpec.Angle);
                    }
                    DrawText(g, XAxis.Title.Text, axisTitleFont, black, plot.Left + plot.Width / 2, height - Pad - titleH / 2, 0);
                }
                if (YAxis.IsVisible)
                {
                    for (int i = 0; i < left.Ticks.Count; i++)
                    {
                        float y = yPos(left, left.Ticks[i]);
                        g.DrawLine(Pens.Black, plot.Left, y, plot.Left + 5, y);
                        float w = g.MeasureString(left.Labels[i], yFont).Width;
                        DrawText(g, left.Labels[i], yFont, black, plot.Left - 4 - w / 2, y, 0);
                    }
                    DrawText(g, YAxis.Title.Text, axisTitleFont, black, Pad + titleH / 2, plot.Top + plot.Height / 2, 90);
                }
                if (rightVisible)
                {
                    for (int i = 0; i < rightScale.Ticks.Count; i++)
                    {
                        float y = yPos(rightScale, rightScale.Ticks[i]);
                        g.DrawLine(Pens.Black, plot.Right, y, plot.Right - 5, y);
                        float w = g.MeasureString(rightScale.Labels[i], rFont).Width;
                        DrawText(g, rightScale.Labels[i], rFont, black, plot.Right + 4 + w / 2, y, 0);
                    }
                    DrawText(g, rightTitle, axisTitleFont, black, width - Pad - titleH / 2, plot.Top + plot.Height / 2, -90);
                }
            }
        }

        private static string XLabel(double oaDate)
        {
            // Labels are always hours and minutes, whatever XAxis.Scale.Format or axis type is
            // set, whereas ZedGraph formats date labels with Scale.Format. Adding half a second
            // keeps a tick that lands a hair before a whole minute from showing the minute before:
            // 09:59:59.9999 prints as 10:00.
            return DateTime.FromOADate(oaDate).AddSeconds(0.5).ToString("HH:mm");
        }

        private static float Clamp(float v)
        {
            return Math.Max(-100000f, Math.Min(100000f, v));
        }

        private static void DrawDiamond(Graphics g, Pen pen, float x, float y)
        {
            const float r = 3.5f;
            g.DrawPolygon(pen, new[] { new PointF(x, y - r), new PointF(x + r, y), new PointF(x, y + r), new PointF(x - r, y) });
        }

        private static void DrawYGrid(Graphics g, Axis axis, YScale s, RectangleF plot, Func<YScale, double, float> yPos)
        {
            if (!axis.MajorGrid.IsVisible)
            {
                return;
            }
            using (Pen pen = GridPen(axis.MajorGrid))
            {
                foreach (double t in s.Ticks)
                {
                    g.DrawLine(pen, plot.Left, yPos(s, t), plot.Right, yPos(s, t));
                }
            }
        }

        // One row of curve labels in their colours, centred at the top; returns its bottom.
        private float DrawLegend(Graphics g, Font font, int width, float top)
        {
            const float swatch = 20, gap = 12;
            float total = 0;
            foreach (LineItem curve in CurveList.Items)
            {
                total += swatch + 4 + g.MeasureString(curve.Label, font).Width + gap;
            }
            total -= gap;
            float h = font.Height + 4;
            float x = (width - total) / 2;
            g.DrawRectangle(Pens.Black, x - 4, top, total + 8, h);
            foreach (LineItem curve in CurveList.Items)
            {
                float y = top + h / 2;
                using (Pen pen = new Pen(curve.Color, curve.Line.Width))
                using (Brush brush = new SolidBrush(curve.Color))
                {
                    g.DrawLine(pen, x, y, x + swatch, y);
                    if (curve.HasSymbol)
                    {
                        DrawDiamond(g, pen, x + swatch / 2, y);
                    }
                    float w = g.MeasureString(curve.Label, font).Width;
                    DrawText(g, curve.Label, font, brush, x + swatch + 4 + w / 2, y, 0);
                    x += swatch + 4 + w + gap;
                }
            }
            return top + h;
        }
    }
}
