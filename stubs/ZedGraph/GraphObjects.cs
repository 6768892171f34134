// Stand-in for the ZedGraph charting library, which no registry here serves.
// Only the members that Shiftview calls, written from its callers: the lines and labels drawn over the curves.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ZedGraph
{
    /// <summary>
    /// The scales that a position is given in: X with the Y axis, or X with the Y2 axis
    /// </summary>
    public enum CoordType
    {
        AxisXYScale,
        AxisXY2Scale
    }

    /// <summary>
    /// Where a graph object stands: its first corner (X, Y) and its extent, in the scales of CoordinateFrame
    /// </summary>
    public class Location
    {
        private double x;
        private double y;
        private double width;
        private double height;
        private CoordType coordinateFrame;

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

        public double X1
        {
            get { return x; }
        }

        public double Y1
        {
            get { return y; }
        }

        public double X2
        {
            get { return x + width; }
        }

        public double Y2
        {
            get { return y + height; }
        }

        public CoordType CoordinateFrame
        {
            get { return coordinateFrame; }
            set { coordinateFrame = value; }
        }

        public Location(double x, double y, double width, double height, CoordType coordinateFrame)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
            this.coordinateFrame = coordinateFrame;
        }

        /// <summary>
        /// The first corner in pixels
        /// </summary>
        public PointF Transform(GraphPane pane)
        {
            return pane.GeneralTransform(x, y, coordinateFrame);
        }

        internal PointF TransformEnd(GraphPane pane)
        {
            return pane.GeneralTransform(X2, Y2, coordinateFrame);
        }
    }

    public abstract class GraphObj
    {
        private Location location;
        private bool isClippedToChartRect;
        private object tag;

        public Location Location
        {
            get { return location; }
        }

        public bool IsClippedToChartRect
        {
            get { return isClippedToChartRect; }
            set { isClippedToChartRect = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        protected GraphObj(double x, double y, double width, double height)
        {
            location = new Location(x, y, width, height, CoordType.AxisXYScale);
        }

        internal abstract void Draw(Graphics g, GraphPane pane);
    }

    /// <summary>
    /// A straight line from (x1, y1) to (x2, y2)
    /// </summary>
    public class LineObj : GraphObj
    {
        private Color color;
        private Line line;

        public Line Line
        {
            get { return line; }
        }

        public LineObj(Color color, double x1, double y1, double x2, double y2) : base(x1, y1, x2 - x1, y2 - y1)
        {
            this.color = color;
            line = new Line();
        }

        internal override void Draw(Graphics g, GraphPane pane)
        {
            PointF start = Location.Transform(pane);
            PointF end = Location.TransformEnd(pane);
            if (float.IsNaN(start.X) || float.IsNaN(start.Y) || float.IsNaN(end.X) || float.IsNaN(end.Y))
                return;
            using (Pen pen = new Pen(color, line.Width))
                g.DrawLine(pen, GraphPane.ClampPixel(start), GraphPane.ClampPixel(end));
        }
    }

    /// <summary>
    /// A text whose top left corner stands at (x, y)
    /// </summary>
    public class TextObj : GraphObj
    {
        private string text;
        private FontSpec fontSpec;

        public string Text
        {
            get { return text; }
        }

        public TextObj(string text, double x, double y, CoordType coordType) : base(x, y, 0, 0)
        {
            this.text = text;
            Location.CoordinateFrame = coordType;
            fontSpec = new FontSpec();
        }

        internal override void Draw(Graphics g, GraphPane pane)
        {
            PointF corner = Location.Transform(pane);
            using (Font font = fontSpec.MakeFont())
            using (Brush brush = new SolidBrush(Color.Black))
                g.DrawString(text, font, brush, corner);
        }
    }

    /// <summary>
    /// A shaded box; Shiftview only keeps a list of them
    /// </summary>
    public class BoxObj : GraphObj
    {
        private BoxObj() : base(0, 0, 0, 0)
        {
        }

        internal override void Draw(Graphics g, GraphPane pane)
        {
        }
    }

    public class GraphObjList : List<GraphObj>
    {
    }
}
