// Stand-in for the ZedGraph charting library, which no registry here serves.
// Only the members that Shiftview calls, written from its callers: the curves, their points and their look.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace ZedGraph
{
    /// <summary>
    /// This stub has only Square and None, whereas ZedGraph's SymbolType has many more shapes, such
    /// as Circle and Diamond.
    /// </summary>
    public enum SymbolType
    {
        Square,
        None
    }

    /// <summary>
    /// One sample of a curve
    /// </summary>
    public class PointPair
    {
        private double x;
        private double y;

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }
    }

    /// <summary>
    /// The samples of a curve, in the order they are drawn
    /// </summary>
    public class PointPairList : List<PointPair>
    {
        public PointPairList Clone()
        {
            PointPairList copy = new PointPairList();
            foreach (PointPair point in this)
            {
                PointPair pointCopy = new PointPair();
                pointCopy.X = point.X;
                pointCopy.Y = point.Y;
                copy.Add(pointCopy);
            }
            return copy;
        }
    }

    /// <summary>
    /// A solid colour, or a gradient from the first colour to the second
    /// </summary>
    public class Fill
    {
        private Color color;
        private Color secondColor;

        public Color Color
        {
            get { return color; }
        }

        public Fill(Color color) : this(color, color)
        {
        }

        public Fill(Color color, Color secondColor)
        {
            this.color = color;
            this.secondColor = secondColor;
        }

        internal Brush MakeBrush(RectangleF rect)
        {
            if (color == secondColor || rect.Width <= 0 || rect.Height <= 0)
                return new SolidBrush(color);
            return new LinearGradientBrush(rect, color, secondColor, LinearGradientMode.Horizontal);
        }
    }

    public class Line
    {
        private float width = 1;
        private bool isVisible = true;
        private bool isOptimizedDraw;
        private Fill fill;

        public float Width
        {
            get { return width; }
            set { width = value; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        /// <summary>
        /// This stub only stores the value, and Draw never reads it. In ZedGraph it makes the line
        /// skip points that fall on the same pixel.
        /// </summary>
        public bool IsOptimizedDraw
        {
            get { return isOptimizedDraw; }
            set { isOptimizedDraw = value; }
        }

        /// <summary>
        /// Fills the area under the curve where set
        /// </summary>
        public Fill Fill
        {
            get { return fill; }
            set { fill = value; }
        }
    }

    public class Symbol
    {
        private float size = 5;
        private Fill fill;
        private SymbolType type;

        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        public Fill Fill
        {
            get { return fill; }
            set { fill = value; }
        }

        public SymbolType Type
        {
            get { return type; }
            set { type = value; }
        }
    }

    public abstract class CurveItem
    {
        private object tag;
        private PointPairList points;
        private bool isVisible = true;
        private bool isY2Axis;

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        public PointPairList Points
        {
            get { return points; }
        }

        public int NPts
        {
            get { return points.Count; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        public bool IsY2Axis
        {
            get { return isY2Axis; }
            set { isY2Axis = value; }
        }

        protected CurveItem(PointPairList points)
        {
            this.points = points ?? new PointPairList();
        }

        internal abstract void Draw(Graphics g, GraphPane pane);
    }

    /// <summary>
    /// A curve drawn as a line through its points, with square symbols on them where asked
    /// </summary>
    public class LineItem : CurveItem
    {
        private Color color;
        private Line line;
        private Symbol symbol;

        public Line Line
        {
            get { return line; }
        }

        public Symbol Symbol
        {
            get { return symbol; }
        }

        /// <summary>
        /// The label argument is ignored in this stub, whereas ZedGraph keeps it as the curve's
        /// label for the legend.
        /// </summary>
        public LineItem(string label, PointPairList points, Color color, SymbolType symbolType) : base(points)
        {
            this.color = color;
            line = new Line();
            symbol = new Symbol();
            symbol.Type = symbolType;
        }

        private static bool InView(double x1, double x2, double xmin, double xmax)
        {
            return Math.Max(x1, x2) >= xmin && Math.Min(x1, x2) <= xmax;
        }

        internal override void Draw(Graphics g, GraphPane pane)
        {
            if (!IsVisible || Points.Count == 0)
                return;

            CoordType frame = IsY2Axis ? CoordType.AxisXY2Scale : CoordType.AxisXYScale;
            double xmin = pane.XAxis.Scale.Min;
            double xmax = pane.XAxis.Scale.Max;
            List<PointF> pixels = new List<PointF>();
            for (int i = 0; i < Points.Count; i++)
            {
                // keep the points whose segments reach into view, so that the lines reach the edges
                bool near = InView(Points[i].X, Points[i].X, xmin, xmax)
                    || (i > 0 && InView(Points[i - 1].X, Points[i].X, xmin, xmax))
                    || (i < Points.Count - 1 && InView(Points[i].X, Points[i + 1].X, xmin, xmax));
                if (!near)
                    continue;
                PointF pixel = pane.GeneralTransform(Points[i].X, Points[i].Y, frame);
                if (float.IsNaN(pixel.X) || float.IsNaN(pixel.Y))
                    continue;
                pixels.Add(GraphPane.ClampPixel(pixel));
            }
            if (pixels.Count == 0)
                return;

            RectangleF chartRect = pane.Chart.Rect;
            if (line.Fill != null && pixels.Count > 1)
            {
                List<PointF> area = new List<PointF>(pixels);
                area.Add(new PointF(pixels[pixels.Count - 1].X, chartRect.Bottom));
                area.Add(new PointF(pixels[0].X, chartRect.Bottom));
                using (Brush brush = line.Fill.MakeBrush(chartRect))
                    g.FillPolygon(brush, area.ToArray());
            }
            if (line.IsVisible && pixels.Count > 1)
            {
                using (Pen pen = new Pen(color, line.Width))
                    g.DrawLines(pen, pixels.ToArray());
            }
            if (symbol.Type == SymbolType.Square)
            {
                float half = symbol.Size / 2;
                Color symbolColour = symbol.Fill != null ? symbol.Fill.Color : color;
                using (Brush brush = new SolidBrush(symbolColour))
                using (Pen pen = new Pen(color))
                {
                    foreach (PointF pixel in pixels)
                    {
                        if (!chartRect.Contains(pixel))
                            continue;
                        g.FillRectangle(brush, pixel.X - half, pixel.Y - half, symbol.Size, symbol.Size);
                        g.DrawRectangle(pen, pixel.X - half, pixel.Y - half, symbol.Size, symbol.Size);
                    }
                }
            }
        }
    }

    public class CurveList : List<CurveItem>
    {
    }
}
