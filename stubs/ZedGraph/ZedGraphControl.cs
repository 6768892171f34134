// Stand-in for the ZedGraph charting library, which no registry here serves.
// Only the members that Shiftview calls, written from its callers: the control that shows one pane,
// zooms it with the mouse and pans it with its scrollbar.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZedGraph
{
    public partial class ZedGraphControl : UserControl
    {
        #region Private variables

        private const int ScrollSteps = 10000;
        private const int DragThreshold = 5;

        private GraphPane graphPane;
        private double scrollGrace;
        /// <summary>
        /// Starts false in this stub, whereas ZedGraph's IsEnableVZoom starts true.
        /// </summary>
        private bool isEnableVZoom;
        private bool dragging;
        private Point dragStart;
        private Point dragEnd;
        private double scrollMin;
        private double scrollSpan;
        private ZoomState scrollStartState;

        #endregion

        #region Events

        public delegate void ZoomEventHandler(ZedGraphControl sender, ZoomState oldState, ZoomState newState);
        public delegate void ScrollDoneHandler(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState);
        public delegate bool ZedMouseEventHandler(ZedGraphControl sender, MouseEventArgs e);

        /// <summary>
        /// Raised after a drag, the wheel or ZoomPane zoomed the pane
        /// </summary>
        public event ZoomEventHandler ZoomEvent;
        /// <summary>
        /// Raised on each move of the scrollbar
        /// </summary>
        public event ScrollEventHandler ScrollEvent;
        /// <summary>
        /// Raised when a scroll ends
        /// </summary>
        public event ScrollDoneHandler ScrollDoneEvent;
        /// <summary>
        /// Raised on every mouse release before the control's own handling; a true answer skips that
        /// </summary>
        public event ZedMouseEventHandler MouseUpEvent;

        #endregion

        #region Public properties

        public GraphPane GraphPane
        {
            get { return graphPane; }
        }

        public HScrollBar HorizontalScrollbar
        {
            get { return hScrollBar; }
        }

        /// <summary>
        /// Fraction of the data's X range that the scrollbar reaches beyond each end
        /// </summary>
        public double ScrollGrace
        {
            get { return scrollGrace; }
            set { scrollGrace = value; Invalidate(); }
        }

        /// <summary>
        /// Zooming scales the Y axes as well as X
        /// </summary>
        public bool IsEnableVZoom
        {
            get { return isEnableVZoom; }
            set { isEnableVZoom = value; }
        }

        #endregion

        public ZedGraphControl()
        {
            graphPane = new GraphPane();
            InitializeComponent();
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.ResizeRedraw | ControlStyles.Selectable, true);
            LayoutPane();
        }

        #region Public methods

        public void AxisChange()
        {
            graphPane.AxisChange();
            Invalidate();
        }

        /// <summary>
        /// Scales the X range (and the Y ranges where IsEnableVZoom) by zoomFraction about centerPt,
        /// or about the middle of the chart where not isZoomOnCenter
        /// </summary>
        public void ZoomPane(GraphPane pane, double zoomFraction, PointF centerPt, bool isZoomOnCenter)
        {
            RectangleF chartRect = pane.Chart.Rect;
            if (!isZoomOnCenter)
                centerPt = new PointF(chartRect.Left + chartRect.Width / 2, chartRect.Top + chartRect.Height / 2);
            double x, y, y2;
            pane.ReverseTransform(centerPt, out x, out y);
            pane.ReverseTransform(centerPt, false, true, 0, out x, out y2);

            ZoomState oldState = new ZoomState(pane);
            pane.ZoomStack.Add(oldState);
            ZoomScale(pane.XAxis.Scale, x, zoomFraction);
            if (isEnableVZoom)
            {
                ZoomScale(pane.YAxis.Scale, y, zoomFraction);
                ZoomScale(pane.Y2Axis.Scale, y2, zoomFraction);
            }
            Invalidate();
            if (ZoomEvent != null)
                ZoomEvent(this, oldState, new ZoomState(pane));
        }

        /// <summary>
        /// Back to the scales from before the first zoom
        /// </summary>
        public void ZoomOutAll(GraphPane pane)
        {
            // Restores and clears the stack but raises no ZoomEvent, unlike ZedGraph's ZoomOutAll,
            // which reports the old and new states.
            if (!pane.ZoomStack.IsEmpty)
            {
                pane.ZoomStack[0].ApplyState();
                pane.ZoomStack.Clear();
            }
            Invalidate();
        }

        /// <summary>
        /// Whether the release under way ends a drag that zooms
        /// </summary>
        public bool ZoomWillHappen(MouseEventArgs e)
        {
            return dragging && Math.Abs(e.X - dragStart.X) >= DragThreshold;
        }

        #endregion

        #region Zooming

        private static void ZoomScale(Scale scale, double centre, double fraction)
        {
            double min = centre - (centre - scale.Min) * fraction;
            double max = centre + (scale.Max - centre) * fraction;
            scale.Min = min;
            scale.Max = max;
        }

        private void ZoomToDrag(Point end)
        {
            ZoomState oldState = new ZoomState(graphPane);
            graphPane.ZoomStack.Add(oldState);
            double x1, y1, x2, y2;
            graphPane.ReverseTransform(dragStart, out x1, out y1);
            graphPane.ReverseTransform(end, out x2, out y2);
            graphPane.XAxis.Scale.Min = Math.Min(x1, x2);
            graphPane.XAxis.Scale.Max = Math.Max(x1, x2);
            if (isEnableVZoom && Math.Abs(end.Y - dragStart.Y) >= DragThreshold)
            {
                graphPane.YAxis.Scale.Min = Math.Min(y1, y2);
                graphPane.YAxis.Scale.Max = Math.Max(y1, y2);
                graphPane.ReverseTransform(dragStart, false, true, 0, out x1, out y1);
                graphPane.ReverseTransform(end, false, true, 0, out x2, out y2);
                graphPane.Y2Axis.Scale.Min = Math.Min(y1, y2);
                graphPane.Y2Axis.Scale.Max = Math.Max(y1, y2);
            }
            Invalidate();
            if (ZoomEvent != null)
                ZoomEvent(this, oldState, new ZoomState(graphPane));
        }

        #endregion

        #region Mouse and keys

        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            // Only a left press inside the chart starts a drag, and every drag zooms; this stub
            // has no mouse panning, unlike ZedGraph, where a Ctrl with left drag or a middle drag
            // pans by default.
            if (e.Button == MouseButtons.Left && graphPane.Chart.Rect.Contains(e.Location))
            {
                dragging = true;
                dragStart = e.Location;
                dragEnd = e.Location;
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (dragging)
            {
                dragEnd = e.Location;
                Invalidate();
            }
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            bool handled = MouseUpEvent != null && MouseUpEvent(this, e);
            if (!handled && ZoomWillHappen(e))
                ZoomToDrag(e.Location);
            dragging = false;
            Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (e.Delta != 0)
                ZoomPane(graphPane, Math.Pow(0.9, e.Delta / 120.0), e.Location, true);
            base.OnMouseWheel(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            switch (keyData & Keys.KeyCode)
            {
                case Keys.Left:
                case Keys.Right:
                case Keys.Up:
                case Keys.Down:
                case Keys.Home:
                case Keys.End:
                case Keys.PageUp:
                case Keys.PageDown:
                    return true;
            }
            return base.IsInputKey(keyData);
        }

        #endregion

        #region Scrolling

        /// <summary>
        /// Spans the scrollbar over the data's X range widened by ScrollGrace, with its thumb on the X scale
        /// </summary>
        private void UpdateScrollbar()
        {
            Scale xScale = graphPane.XAxis.Scale;
            double min, max;
            if (!graphPane.DataRangeX(out min, out max))
            {
                min = xScale.Min;
                max = xScale.Max;
            }
            double grace = (max - min) * scrollGrace;
            min = Math.Min(min - grace, xScale.Min);
            max = Math.Max(max + grace, xScale.Max);
            scrollMin = min;
            scrollSpan = max - min;
            if (!(scrollSpan > 0) || double.IsInfinity(scrollSpan))
                return;
            int thumb = (int)Math.Max(1, Math.Min(ScrollSteps, (xScale.Max - xScale.Min) / scrollSpan * ScrollSteps));
            hScrollBar.Minimum = 0;
            hScrollBar.Maximum = ScrollSteps;
            hScrollBar.LargeChange = thumb;
            hScrollBar.SmallChange = Math.Max(1, thumb / 10);
            double position = (xScale.Min - scrollMin) / scrollSpan * ScrollSteps;
            hScrollBar.Value = (int)Math.Max(0, Math.Min(ScrollSteps - thumb + 1, Math.Round(position)));
        }

        private void hScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            if (!(scrollSpan > 0))
                return;
            if (scrollStartState == null)
                scrollStartState = new ZoomState(graphPane);
            Scale xScale = graphPane.XAxis.Scale;
            double width = xScale.Max - xScale.Min;
            xScale.Min = scrollMin + (double)e.NewValue / ScrollSteps * scrollSpan;
            xScale.Max = xScale.Min + width;
            Invalidate();
            if (ScrollEvent != null)
                ScrollEvent(this, e);
            if (e.Type == ScrollEventType.EndScroll)
            {
                ZoomState oldState = scrollStartState;
                scrollStartState = null;
                if (ScrollDoneEvent != null)
                    ScrollDoneEvent(this, hScrollBar, oldState, new ZoomState(graphPane));
            }
        }

        #endregion

        #region Layout and painting

        private void LayoutPane()
        {
            // Always reserves the scrollbar's height below the pane; ZedGraph shows its horizontal
            // scrollbar only where IsShowHScrollBar is set, which is off by default.
            graphPane.Rect = new RectangleF(0, 0, ClientSize.Width, Math.Max(1, ClientSize.Height - hScrollBar.Height));
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            LayoutPane();
            base.OnSizeChanged(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            UpdateScrollbar();
            graphPane.Draw(e.Graphics);
            if (dragging && Math.Abs(dragEnd.X - dragStart.X) >= DragThreshold)
            {
                using (Pen pen = new Pen(Color.Black))
                {
                    pen.DashStyle = DashStyle.Dash;
                    DrawDragRectangle(e.Graphics, pen);
                }
            }
            base.OnPaint(e);
        }

        private void DrawDragRectangle(Graphics g, Pen pen)
        {
            RectangleF chartRect = graphPane.Chart.Rect;
            float top = chartRect.Top;
            float bottom = chartRect.Bottom;
            if (isEnableVZoom && Math.Abs(dragEnd.Y - dragStart.Y) >= DragThreshold)
            {
                top = Math.Min(dragStart.Y, dragEnd.Y);
                bottom = Math.Max(dragStart.Y, dragEnd.Y);
            }
            g.DrawRectangle(pen, Math.Min(dragStart.X, dragEnd.X), top, Math.Abs(dragEnd.X - dragStart.X), bottom - top);
        }

        #endregion
    }
}
