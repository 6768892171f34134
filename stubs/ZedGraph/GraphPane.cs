// Stand-in for the ZedGraph charting library, which no registry here serves.
// Only the members that Shiftview calls, written from its callers: the pane, its layout, transforms and drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph
{
    /// <summary>
    /// The area inside the axes where the curves are drawn
    /// </summary>
    public class Chart
    {
        private RectangleF rect;
        private Fill fill = new Fill(Color.White);

        public RectangleF Rect
        {
            get { return rect; }
            internal set { rect = value; }
        }

        public Fill Fill
        {
            get { return fill; }
            set { fill = value; }
        }
    }

    /// <summary>
    /// The scales of a pane at one moment, to go back to
    /// </summary>
    public class ZoomState
    {
        private Scale[] scales;
        private double[] mins;
        private double[] maxs;
        private bool[] minAutos;
        private bool[] maxAutos;

        internal ZoomState(GraphPane pane)
        {
            // Saves only the X, Y and Y2 scales, and restores by writing back into those same
            // Scale objects; ZedGraph's own ZoomState also keeps the X2 axis and every extra Y and
            // Y2 axis.
            scales = new Scale[] { pane.XAxis.Scale, pane.YAxis.Scale, pane.Y2Axis.Scale };
            mins = new double[scales.Length];
            maxs = new double[scales.Length];
            minAutos = new bool[scales.Length];
            maxAutos = new bool[scales.Length];
            for (int i = 0; i < scales.Length; i++)
            {
                mins[i] = scales[i].Min;
                maxs[i] = scales[i].Max;
                minAutos[i] = scales[i].MinAuto;
                maxAutos[i] = scales[i].MaxAuto;
            }
        }

        internal void ApplyState()
        {
            for (int i = 0; i < scales.Length; i++)
                scales[i].Restore(mins[i], maxs[i], minAutos[i], maxAutos[i]);
        }
    }

    public class ZoomStateStack : List<ZoomState>
    {
        public bool IsEmpty
        {
            get { return Count == 0; }
        }
    }

    public class GraphPane
    {
        #region Private variables

        private const float Margin = 10;
        private const float TickLength = 5;

        private RectangleF rect;
        private GraphLabel title = new GraphLabel();
        private FontSpec titleFontSpec = new FontSpec();
        private Axis xAxis = new Axis(true);
        private Axis yAxis = new Axis(true);
        private Axis y2Axis = new Axis(false);
        private CurveList curveList = new CurveList();
        private GraphObjList graphObjList = new GraphObjList();
        private Chart chart = new Chart();
        private ZoomStateStack zoomStack = new ZoomStateStack();

        #endregion

        #region Public properties

        public GraphLabel Title
        {
            get { return title; }
        }

        public Axis XAxis
        {
            get { return xAxis; }
        }

        public Axis YAxis
        {
            get { return yAxis; }
        }

        public Axis Y2Axis
        {
            get { return y2Axis; }
        }

        public CurveList CurveList
        {
            get { return curveList; }
        }

        public GraphObjList GraphObjList
        {
            get { return graphObjList; }
        }

        public Chart Chart
        {
            get { return chart; }
        }

        public ZoomStateStack ZoomStack
        {
            get { return zoomStack; }
        }

        /// <summary>
        /// The pane's whole area in the control
        /// </summary>
        internal RectangleF Rect
        {
            get { return rect; }
            set { rect = value; LayoutChart(); }
        }

        #endregion

        #region Scales and layout

        /// <summary>
        /// Fills the scale bounds never set from the curves' data and lays out the chart
        /// </summary>
        public void AxisChange()
        {
            double xmin = double.MaxValue, xmax = double.MinValue;
            double ymin = double.MaxValue, ymax = double.MinValue;
            double y2min = double.MaxValue, y2max = double.MinValue;
            foreach (CurveItem curve in curveList)
            {
                foreach (PointPair point in curve.Points)
                {
                    xmin = Math.Min(xmin, point.X);
                    xmax = Math.Max(xmax, point.X);
                    if (curve.IsY2Axis)
                    {
                        y2min = Math.Min(y2min, point.Y);
                        y2max = Math.Max(y2max, point.Y);
                    }
                    else
                    {
                        ymin = Math.Min(ymin, point.Y);
                        ymax = Math.Max(ymax, point.Y);
                    }
                }
            }
            FillScale(xAxis.Scale, xmin, xmax);
            FillScale(yAxis.Scale, ymin, ymax);
            FillScale(y2Axis.Scale, y2min, y2max);
            LayoutChart();
        }

        private static void FillScale(Scale scale, double min, double max)
        {
            if (min > max)
            {
                min = 0;
                max = 1;
            }
            scale.FillAuto(min, max);
        }

        /// <summary>
        /// The X range of all the curves' data; false where there is none
        /// </summary>
        internal bool DataRangeX(out double min, out double max)
        {
            min = double.MaxValue;
            max = double.MinValue;
            foreach (CurveItem curve in curveList)
            {
                foreach (PointPair point in curve.Points)
                {
                    min = Math.Min(min, point.X);
                    max = Math.Max(max, point.X);
                }
            }
            return min <= max;
        }

        private void LayoutChart()
        {
            float top = rect.Top + Margin;
            if (title.Text.Trim().Length > 0)
                top += titleFontSpec.LineHeight;
            float bottom = rect.Bottom - Margin;
            if (xAxis.IsVisible)
                bottom -= TickLength + 2 * xAxis.Scale.FontSpec.LineHeight;
            float left = rect.Left + Margin + SideSpace(yAxis);
            float right = rect.Right - Margin - SideSpace(y2Axis);
            chart.Rect = new RectangleF(left, top, Math.Max(1, right - left), Math.Max(1, bottom - top));
        }

        private static float SideSpace(Axis axis)
        {
            if (!axis.IsVisible)
                return 0;
            return Math.Max(axis.MinSpace, TickLength + 4 * axis.Scale.FontSpec.LineHeight);
        }

        #endregion

        #region Transforms

        public PointF GeneralTransform(PointF ptF, CoordType coord)
        {
            return GeneralTransform(ptF.X, ptF.Y, coord);
        }

        /// <summary>
        /// Pixel of a point given in the scales of coord
        /// </summary>
        public PointF GeneralTransform(double x, double y, CoordType coord)
        {
            Scale yScale = coord == CoordType.AxisXY2Scale ? y2Axis.Scale : yAxis.Scale;
            return new PointF((float)ToPixel(xAxis.Scale, x, chart.Rect.Left, chart.Rect.Right),
                (float)ToPixel(yScale, y, chart.Rect.Bottom, chart.Rect.Top));
        }

        /// <summary>
        /// X and Y axis values at a pixel
        /// </summary>
        public void ReverseTransform(PointF ptF, out double x, out double y)
        {
            ReverseTransform(ptF, false, false, 0, out x, out y);
        }

        /// <summary>
        /// X and Y (or Y2, where isY2) axis values at a pixel; there is one X axis and one axis of each Y kind
        /// </summary>
        public void ReverseTransform(PointF ptF, bool isX2, bool isY2, int yAxisIndex, out double x, out double y)
        {
            // isX2 and yAxisIndex are ignored here, so X always comes from XAxis and Y from the
            // single Y or Y2 axis; ZedGraph reads X2Axis where isX2 and picks the axis at
            // yAxisIndex in its Y or Y2 list.
            x = ToScale(xAxis.Scale, ptF.X, chart.Rect.Left, chart.Rect.Right);
            y = ToScale(isY2 ? y2Axis.Scale : yAxis.Scale, ptF.Y, chart.Rect.Bottom, chart.Rect.Top);
        }

        /// <summary>
        /// Keeps a pixel far outside the chart within what GDI+ can draw
        /// </summary>
        internal static PointF ClampPixel(PointF pixel)
        {
            const float limit = 100000f;
            return new PointF(Math.Max(-limit, Math.Min(limit, pixel.X)), Math.Max(-limit, Math.Min(limit, pixel.Y)));
        }

        private static double ToPixel(Scale scale, double value, float pixelAtMin, float pixelAtMax)
        {
            // A plain linear map from Min to pixelAtMin and Max to pixelAtMax, so X 5 on a 0 to 10
            // scale over pixels 100 to 300 lands at 200; this stub maps every scale linearly,
            // unlike ZedGraph, which also honours log scales and reversed axes.
            return pixelAtMin + (value - scale.Min) / (scale.Max - scale.Min) * ((double)pixelAtMax - pixelAtMin);
        }

        private static double ToScale(Scale scale, float pixel, float pixelAtMin, float pixelAtMax)
        {
            return scale.Min + ((double)pixel - pixelAtMin) / ((double)pixelAtMax - pixelAtMin) * (scale.Max - scale.Min);
        }

        #endregion

        #region Drawing

        internal void Draw(Graphics g)
        {
            RectangleF chartRect = chart.Rect;
            g.FillRectangle(Brushes.White, rect);
            using (Brush brush = chart.Fill.MakeBrush(chartRect))
                g.FillRectangle(brush, chartRect);

            // The tick count here follows the chart's pixel size, one X tick per 100 pixels and
            // one Y tick per 50, at least 2 (a 650 by 300 chart asks for 6 and 6), while ZedGraph
            // picks its steps from the scale's range and its target step counts.
            double[] xTicks = xAxis.Scale.Ticks(Math.Max(2, (int)(chartRect.Width / 100)));
            int yTickCount = Math.Max(2, (int)(chartRect.Height / 50));
            double[] yTicks = yAxis.Scale.Ticks(yTickCount);
            double[] y2Ticks = y2Axis.Scale.Ticks(yTickCount);
            DrawGrid(g, xTicks, yTicks, y2Ticks);

            Region oldClip = g.Clip;
            g.SetClip(chartRect);
            foreach (CurveItem curve in curveList)
                curve.Draw(g, this);
            g.Clip = oldClip;
            foreach (GraphObj obj in graphObjList)
            {
                if (obj.IsClippedToChartRect)
                    g.SetClip(chartRect);
                obj.Draw(g, this);
                g.Clip = oldClip;
            }
            g.DrawRectangle(Pens.Black, chartRect.X, chartRect.Y, chartRect.Width, chartRect.Height);

            DrawXAxis(g, xTicks);
            DrawYAxis(g, yAxis, yTicks, false);
            DrawYAxis(g, y2Axis, y2Ticks, true);
            if (title.Text.Trim().Length > 0)
            {
                using (Font font = titleFontSpec.MakeFont())
                using (StringFormat centred = new StringFormat())
                {
                    centred.Alignment = StringAlignment.Center;
                    g.DrawString(title.Text, font, Brushes.Black, rect.Left + rect.Width / 2, rect.Top + Margin / 2, centred);
                }
            }
        }

        private void DrawGrid(Graphics g, double[] xTicks, double[] yTicks, double[] y2Ticks)
        {
            RectangleF chartRect = chart.Rect;
            using (Pen pen = new Pen(Color.Gray))
            {
                pen.DashStyle = DashStyle.Dot;
                if (xAxis.MajorGrid.IsVisible)
                {
                    foreach (double tick in xTicks)
                    {
                        float px = GeneralTransform(tick, 0, CoordType.AxisXYScale).X;
                        g.DrawLine(pen, px, chartRect.Top, px, chartRect.Bottom);
                    }
                }
                if (yAxis.MajorGrid.IsVisible)
                {
                    foreach (double tick in yTicks)
                    {
                        float py = GeneralTransform(0, tick, CoordType.AxisXYScale).Y;
                        g.DrawLine(pen, chartRect.Left, py, chartRect.Right, py);
                    }
                }
                if (y2Axis.MajorGrid.IsVisible)
                {
                    foreach (double tick in y2Ticks)
                    {
                        float py = GeneralTransform(0, tick, CoordType.AxisXY2Scale).Y;
                        g.DrawLine(pen, chartRect.Left, py, chartRect.Right, py);
                    }
                }
            }
        }

        private void DrawXAxis(Graphics g, double[] ticks)
        {
            if (!xAxis.IsVisible)
                return;
            RectangleF chartRect = chart.Rect;
            float lineHeight = xAxis.Scale.FontSpec.LineHeight;
            using (Font font = xAxis.Scale.FontSpec.MakeFont())
            using (StringFormat centred = new StringFormat())
            {
                centred.Alignment = StringAlignment.Center;
                for (int i = 0; i < ticks.Length; i++)
                {
                    float px = GeneralTransform(ticks[i], 0, CoordType.AxisXYScale).X;
                    g.DrawLine(Pens.Black, px, chartRect.Bottom, px, chartRect.Bottom + TickLength);
                    g.DrawString(xAxis.TickLabel(this, ticks[i], i), font, Brushes.Black, px, chartRect.Bottom + TickLength, centred);
                }
                g.DrawString(xAxis.TitleText(), font, Brushes.Black, chartRect.Left + chartRect.Width / 2,
                    chartRect.Bottom + TickLength + lineHeight, centred);
            }
        }

        private void DrawYAxis(Graphics g, Axis axis, double[] ticks, bool isY2)
        {
            if (!axis.IsVisible)
                return;
            RectangleF chartRect = chart.Rect;
            CoordType frame = isY2 ? CoordType.AxisXY2Scale : CoordType.AxisXYScale;
            float edge = isY2 ? chartRect.Right : chartRect.Left;
            float outward = isY2 ? 1 : -1;
            using (Font font = axis.Scale.FontSpec.MakeFont())
            using (StringFormat labelFormat = new StringFormat())
            using (StringFormat centred = new StringFormat())
            {
                labelFormat.Alignment = isY2 ? StringAlignment.Near : StringAlignment.Far;
                labelFormat.LineAlignment = StringAlignment.Center;
                centred.Alignment = StringAlignment.Center;
                for (int i = 0; i < ticks.Length; i++)
                {
                    float py = GeneralTransform(0, ticks[i], frame).Y;
                    g.DrawLine(Pens.Black, edge, py, edge + outward * TickLength, py);
                    g.DrawString(axis.TickLabel(this, ticks[i], i), font, Brushes.Black, edge + outward * (TickLength + 2), py, labelFormat);
                }
                GraphicsState state = g.Save();
                g.TranslateTransform(edge + outward * SideSpace(axis), chartRect.Top + chartRect.Height / 2);
                g.RotateTransform(isY2 ? 90 : -90);
                g.DrawString(axis.TitleText(), font, Brushes.Black, 0, 0, centred);
                g.Restore(state);
            }
        }

        #endregion
    }
}
