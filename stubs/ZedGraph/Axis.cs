// Stand-in for the ZedGraph charting library, which no registry here serves.
// Only the members that Shiftview calls, written from its callers: the axes, their scales, titles and grids.
using System;
using System.Drawing;

namespace ZedGraph
{
    public delegate string ScaleFormatHandler(GraphPane pane, Axis axis, double val, int index);

    public delegate string ScaleTitleEventHandler(Axis axis);

    public class FontSpec
    {
        private float size = 12;

        /// <summary>
        /// Size in points
        /// </summary>
        public float Size
        {
            get { return size; }
            set { size = value; }
        }

        internal Font MakeFont()
        {
            return new Font(FontFamily.GenericSansSerif, size, GraphicsUnit.Point);
        }

        /// <summary>
        /// Height of a line of this font in pixels, as laid out on a 96 dpi screen
        /// </summary>
        internal float LineHeight
        {
            get { return size * 96f / 72f * 1.3f; }
        }
    }

    public class GraphLabel
    {
        private string text = "";

        public string Text
        {
            get { return text; }
            set { text = value; }
        }
    }

    public class MajorGrid
    {
        private bool isVisible;

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }
    }

    /// <summary>
    /// The range of an axis. A bound never set is filled from the curves' data by GraphPane.AxisChange
    /// </summary>
    public class Scale
    {
        private double min;
        private double max = 1;
        private bool minAuto = true;
        private bool maxAuto = true;
        private FontSpec fontSpec = new FontSpec();

        public double Min
        {
            get { return min; }
            set { min = value; minAuto = false; }
        }

        public double Max
        {
            get { return max; }
            set { max = value; maxAuto = false; }
        }

        public FontSpec FontSpec
        {
            get { return fontSpec; }
        }

        internal bool MinAuto
        {
            get { return minAuto; }
        }

        internal bool MaxAuto
        {
            get { return maxAuto; }
        }

        internal void Restore(double min, double max, bool minAuto, bool maxAuto)
        {
            this.min = min;
            this.max = max;
            this.minAuto = minAuto;
            this.maxAuto = maxAuto;
        }

        /// <summary>
        /// Sets the bounds left to fill from data, without taking them out of auto
        /// </summary>
        internal void FillAuto(double dataMin, double dataMax)
        {
            if (minAuto)
                min = dataMin;
            if (maxAuto)
                max = dataMax;
            if (minAuto && maxAuto && max <= min)
                max = min + 1;
        }

        /// <summary>
        /// Values at which tick marks stand: steps of 1, 2 or 5 times a power of ten, about count of them
        /// </summary>
        internal double[] Ticks(int count)
        {
            double range = max - min;
            if (!(range > 0) || double.IsInfinity(range))
                return new double[0];
            double rough = range / Math.Max(1, count);
            double magnitude = Math.Pow(10, Math.Floor(Math.Log10(rough)));
            double step = magnitude;
            foreach (double factor in new double[] { 1, 2, 5, 10 })
            {
                step = factor * magnitude;
                if (step >= rough)
                    break;
            }
            long first = (long)Math.Ceiling(min / step - 1e-9);
            long last = (long)Math.Floor(max / step + 1e-9);
            if (last - first > 1000)
                return new double[0];
            double[] ticks = new double[Math.Max(0, last - first + 1)];
            for (long i = first; i <= last; i++)
                ticks[i - first] = Math.Round(i * step, 10);
            return ticks;
        }
    }

    public class Axis
    {
        private GraphLabel title = new GraphLabel();
        private Scale scale = new Scale();
        private MajorGrid majorGrid = new MajorGrid();
        private float minSpace;
        private bool isVisible;
        private object tag;

        public event ScaleFormatHandler ScaleFormatEvent;
        public event ScaleTitleEventHandler ScaleTitleEvent;

        public GraphLabel Title
        {
            get { return title; }
        }

        public Scale Scale
        {
            get { return scale; }
        }

        public MajorGrid MajorGrid
        {
            get { return majorGrid; }
        }

        /// <summary>
        /// Least room in pixels that the axis takes beside the chart
        /// </summary>
        public float MinSpace
        {
            get { return minSpace; }
            set { minSpace = value; }
        }

        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        public object Tag
        {
            get { return tag; }
            set { tag = value; }
        }

        internal Axis(bool isVisible)
        {
            this.isVisible = isVisible;
        }

        internal string TickLabel(GraphPane pane, double val, int index)
        {
            if (ScaleFormatEvent != null)
                return ScaleFormatEvent(pane, this, val, index);
            return val.ToString("g6");
        }

        internal string TitleText()
        {
            if (ScaleTitleEvent != null)
                return ScaleTitleEvent(this);
            return title.Text;
        }
    }
}
