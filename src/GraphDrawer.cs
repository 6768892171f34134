/*
 * Draws logged gearbox channels from a GraphData set on a ZedGraph pane and manages the cursor
 * lines placed over them. Every curve is scaled to 0..1 on the hidden Y2 axis, and the left Y axis
 * shows the real scale of one active channel, chosen by NewYAxis. There are three cursors: a grey
 * crosshair that follows the mouse, a blue marker placed by a click, and a red delta placed by a
 * Ctrl-click. Each cursor is a vertical LineObj plus one short horizontal tick per curve.
 * FindNearestIndices fills the shared nearestIndex/nextNearestIndex pair, and DrawCursor reads
 * that pair, so the search must run for the same time just before each draw. SetUpGraph must run
 * first to bind the pane, and NewYAxis supplies graphData, which the search, pan and marker code
 * need.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZedGraph;

namespace TalvaLor
{
    /// <summary>
    /// Owns one GraphPane taken from a ZedGraphControl and raises Zoomed, Panning and OnShowValue
    /// so a host can follow view changes and read values under the cursor.
    /// </summary>
    public class GraphDrawer
    {
        /// <summary>
        /// Pane bound by SetUpGraph; SetYAxisMin and SetYAxisMax can also rebind it from the
        /// control they receive.
        /// </summary>
        private GraphPane APane;
        public LapLabels Laps;
        /// <summary>
        /// Starting maximum of the Y2 axis, applied in SetUpGraph; curves are normalised to 0..1,
        /// so 1.0 fills the chart height.
        /// </summary>
        private double yAxisMax;
        private double yAxisMin;
        /// <summary>
        /// Mouse position converted to X scale (time) and left Y axis units by DrawCrossHairs; a
        /// mouse-up places the marker or delta at realX.
        /// </summary>
        private double realX;
        private double realY;
        /// <summary>
        /// Sample indices saved when the blue marker is placed, so later crosshair searches do not
        /// change what DoShowValue reports for the marker.
        /// </summary>
        protected int verticalMarkerNearestIndex;
        protected int verticalMarkerNextNearestIndex;
        /// <summary>
        /// Scratch result of FindNearestIndices, overwritten by each search for the crosshair,
        /// marker or delta; -1 means no sample was found.
        /// </summary>
        protected int nearestIndex;
        protected int nextNearestIndex;
        /// <summary>
        /// Last mouse position in client pixels, recorded by the MouseMove handler.
        /// </summary>
        protected Point mousePoint;
        protected LineObj verticalCrosshair;
        /// <summary>
        /// Horizontal ticks of each cursor, keyed by channel; DrawCursor clears and rebuilds the
        /// dictionary on every draw.
        /// </summary>
        protected Dictionary<ChannelLabels, LineObj> horizontalCrosshairs;
        protected LineObj verticalMarker;
        protected Dictionary<ChannelLabels, LineObj> horizontalMarkers;
        protected LineObj verticalDelta;
        protected Dictionary<ChannelLabels, LineObj> horizontalDeltas;
        private ZedGraphControl graphControl;
        private GraphData graphData;
        /// <summary>
        /// Copy of the point list of the curve picked by NewYAxis; emptied when a curve is removed.
        /// </summary>
        private PointPairList activeLine;
        /// <summary>
        /// Real-unit range of the active channel, written by NewYAxis from the Ymax and Ymin it
        /// receives.
        /// </summary>
        private double activeMax;
        private double activeMin;


        public GraphPane GDPane
        {
            get { return APane; }
        }

        public double YaxisMax
        {
            get { return yAxisMax; }
            set { yAxisMax = value; }
        }

        public double YaxisMin
        {
            get { return yAxisMin; }
            set { yAxisMin = value; }
        }

        public double RealX
        {
            get { return realX; }
        }

        public double RealY
        {
            get { return realY; }
        }

        public int NearestIndex
        {
            get { return nearestIndex; }
        }

        public int NextNearestIndex
        {
            get { return nextNearestIndex; }
        }

        public PointPairList ActiveLine
        {
            set { activeLine = value; }
        }

        public double ActiveMax
        {
            get { return activeMax; }
            set { activeMax = value; }
        }

        public double ActiveMin
        {
            get { return activeMin; }
            set { activeMin = value; }
        }

        /// <summary>
        /// time is the cursor X; index1 is the nearest sample and index2 the neighbouring sample on
        /// the other side of the cursor, or the same index at either end of the data.
        /// </summary>
        public delegate void ShowValueHandler(object sender, double time, int index1, int index2);

        /// <summary>
        /// Raised with null arguments after a zoom or a finished scrollbar drag.
        /// </summary>
        public event EventHandler<EventArgs> Zoomed;
        public event EventHandler<EventArgs> Panning;
        public event ShowValueHandler OnShowValue;

        private bool crossHairs = true;

        /// <summary>
        /// Showing and hiding only adds or removes the current crosshair objects in the pane's
        /// GraphObjList; the fields and dictionary keep them.
        /// </summary>
        public bool CrossHairs
        {
            get { return crossHairs; }
            set
            {
                // The equality guard keeps a repeated assignment from adding the same objects
                // twice or removing objects that are absent.
                if (value != crossHairs)
                {
                    crossHairs = value;
                    if (value)
                    {
                        APane.GraphObjList.Add(verticalCrosshair);
                        foreach (LineObj line in horizontalCrosshairs.Values)
                            APane.GraphObjList.Add(line);
                    }
                    else
                    {
                        APane.GraphObjList.Remove(verticalCrosshair);
                        foreach (LineObj line in horizontalCrosshairs.Values)
                            APane.GraphObjList.Remove(line);
                    }
                }
            }
        }

        /// <summary>
        /// Sets a 0..1 default range and empty cursor dictionaries; the pane is still unset until
        /// SetUpGraph is called.
        /// </summary>
        public GraphDrawer()
        {
            yAxisMax = 1.0D;
            yAxisMin = 0.0D;
            Laps = new LapLabels();
            activeLine = new PointPairList();
            horizontalCrosshairs = new Dictionary<ChannelLabels, LineObj>();
            horizontalMarkers = new Dictionary<ChannelLabels, LineObj>();
            horizontalDeltas = new Dictionary<ChannelLabels, LineObj>();
        }

        /// <summary>
        /// Takes the marker and delta off the pane; afterwards GetMarker and GetDelta return false
        /// because the vertical lines are null, although the tick dictionaries keep their entries
        /// until the next DrawCursor clears them.
        /// </summary>
        public void RemoveMarks()
        {
            if (verticalMarker != null)
            {
                APane.GraphObjList.Remove(verticalMarker);
                verticalMarker = null;
            }
            foreach (LineObj line in horizontalMarkers.Values)
                APane.GraphObjList.Remove(line);
            if (verticalDelta != null)
            {
                APane.GraphObjList.Remove(verticalDelta);
                verticalDelta = null;
            }
            foreach (LineObj line in horizontalDeltas.Values)
                APane.GraphObjList.Remove(line);
        }

        /// <summary>
        /// Binds this drawer to a control, sets axis titles and ranges, and subscribes to the
        /// control's mouse, zoom, scroll and key events and to the axes' label callbacks.
        /// </summary>
        public void SetUpGraph(ZedGraphControl ctrl)
        {
            // When a control was bound before, its handlers are detached so a switch to a new
            // control does not leave the old one driving this drawer.
            if (graphControl != null)
            {
                graphControl.ZoomEvent -= graphControl_ZoomEvent;
                graphControl.ScrollEvent -= graphControl_ScrollEvent;
                graphControl.ScrollDoneEvent -= graphControl_ScrollDoneEvent;
                graphControl.MouseMove -= graphControl_MouseMove;
                graphControl.MouseUpEvent -= graphControl_MouseUpEvent;
                graphControl.KeyDown -= graphControl_KeyDown;
                APane.XAxis.ScaleFormatEvent -= XAxis_ScaleFormatEvent;
                APane.XAxis.ScaleTitleEvent -= XAxis_ScaleTitleEvent;
                APane.YAxis.ScaleFormatEvent -= YAxis_ScaleFormatEvent;
            }

            graphControl = ctrl;
            graphControl.Cursor = Cursors.Arrow;

            APane = graphControl.GraphPane;

            APane.XAxis.Title.Text = "Time";
            #region Y Axes
            APane.YAxis.Title.Text = "Various channels";
            #endregion
            APane.Title.Text = " "; 

            // Y2 carries the normalised curves, so its range starts at 0..yAxisMax; X starts at
            // time 0.
            APane.Y2Axis.Scale.Min = 0;
            APane.Y2Axis.Scale.Max = yAxisMax;
            APane.XAxis.Scale.Min = 0;
            APane.YAxis.MinSpace = 80;

            activeLine = new PointPairList();
            // Each -= before += stops the handler from being attached twice when SetUpGraph is
            // called again with the same control.
            graphControl.ZoomEvent -= graphControl_ZoomEvent;
            graphControl.ZoomEvent += graphControl_ZoomEvent;
            graphControl.ScrollEvent -= graphControl_ScrollEvent;
            graphControl.ScrollEvent += graphControl_ScrollEvent;
            graphControl.ScrollDoneEvent -= graphControl_ScrollDoneEvent;
            graphControl.ScrollDoneEvent += graphControl_ScrollDoneEvent;
            graphControl.MouseMove -= graphControl_MouseMove;
            graphControl.MouseMove += graphControl_MouseMove;
            graphControl.MouseUpEvent -= graphControl_MouseUpEvent;
            graphControl.MouseUpEvent += graphControl_MouseUpEvent;
            graphControl.KeyDown += graphControl_KeyDown;
            APane.XAxis.ScaleFormatEvent += XAxis_ScaleFormatEvent;
            APane.XAxis.ScaleTitleEvent += XAxis_ScaleTitleEvent;
            APane.YAxis.ScaleFormatEvent += YAxis_ScaleFormatEvent;
            APane.XAxis.Scale.FontSpec.Size = 10;
            APane.YAxis.Scale.FontSpec.Size = 10;
            graphControl.Refresh();
        }

        #region KeyHandling
        private void graphControl_KeyDown(object sender, KeyEventArgs e)
        {
            HandleKey(e);
        }

        /// <summary>
        /// Public so a host form can forward keys. It acts only while the graph or its horizontal
        /// scrollbar has focus, and sets SuppressKeyPress for each key it handles. Marker steps and
        /// pans are fractions of the visible width; for example, with 20 s visible, Left moves the
        /// marker 100 ms, Ctrl+Left 1 s, and Shift+Left pans 1 s.
        /// </summary>
        public void HandleKey(KeyEventArgs e)
        {
            if (graphControl.Focused || graphControl.HorizontalScrollbar.Focused)
            {
                switch (e.KeyCode)
                {
                    case Keys.Home:
                        // An infinite fraction is clamped by Pan and MoveMarker, so Home and End
                        // reach the very start or end of the data.
                        if ((e.Modifiers & Keys.Shift) == Keys.Shift)
                            Pan(Double.NegativeInfinity);
                        else
                            MoveMarker(Double.NegativeInfinity);
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.End:
                        if ((e.Modifiers & Keys.Shift) == Keys.Shift)
                            Pan(Double.PositiveInfinity);
                        else
                            MoveMarker(Double.PositiveInfinity);
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.Left:
                        if ((e.Modifiers & Keys.Control) == Keys.Control)
                            MoveMarker(-0.05);
                        else if ((e.Modifiers & Keys.Shift) == Keys.Shift)
                            Pan(-0.05);
                        else
                            MoveMarker(-0.005);
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.Right:
                        if ((e.Modifiers & Keys.Control) == Keys.Control)
                            MoveMarker(0.05);
                        else if ((e.Modifiers & Keys.Shift) == Keys.Shift)
                            Pan(0.05);
                        else
                            MoveMarker(0.005);
                        e.SuppressKeyPress = true;
                        break;
                    // Shift+PageUp/PageDown steps by laps; without Shift the view pans by one
                    // whole visible width.
                    case Keys.PageUp:
                        if ((e.Modifiers & Keys.Shift) == Keys.Shift)
                            PanLap(-1);
                        else
                            Pan(-1.0);
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.PageDown:
                        if ((e.Modifiers & Keys.Shift) == Keys.Shift)
                            PanLap(1);
                        else
                            Pan(1.0);
                        e.SuppressKeyPress = true;
                        break;
                    // A factor below 1 narrows the visible range (zoom in) and above 1 widens it.
                    case Keys.Up:
                        Zoom(0.9);
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.Down:
                        Zoom(1.1);
                        e.SuppressKeyPress = true;
                        break;
                    // D searches backwards on the down actuator channel and U forwards on the up
                    // actuator channel; see PanShift.
                    case Keys.D:
                        PanShift(-1);
                        e.SuppressKeyPress = true;
                        break;
                    case Keys.U:
                        PanShift(1);
                        e.SuppressKeyPress = true;
                        break;
                }
            }
        }
        #endregion //KeyHandling

        #region Pan and Zoom
        /// <summary>
        /// Clears the zoom stack and shows 0..MaxTime, or 0..1 when no data has been given through
        /// NewYAxis; lap labels and cursors are redrawn for the new scale.
        /// </summary>
        public void ZoomOutAll()
        {
            graphControl.ZoomOutAll(APane);
            APane.XAxis.Scale.Min = 0;
            APane.XAxis.Scale.Max = graphData == null ? 1 : graphData.MaxTime;
            graphControl.ScrollGrace = 0.1;
            DrawLapLabels();
            RefreshMarks();
            APane.AxisChange();
            graphControl.Refresh();
        }

        /// <summary>
        /// Zooms about the middle of the view, or about the blue marker when one exists. Lap labels
        /// are removed before the zoom and drawn again after it for the new range.
        /// </summary>
        protected void Zoom(double zoomFactor)
        {
            double Start = 0;
            double End = 0;
            double ScaleWidth = VisibleRange(out Start, out End);
            RemoveLapLabels();
            if (verticalMarker == null)
            {
                PointF point = APane.GeneralTransform(new PointF((float)(Start + ScaleWidth / 2), 0.0f), CoordType.AxisXYScale);
                graphControl.ZoomPane(APane, zoomFactor, point, true);
            }
            else
            {
                // A marker outside the view is first centred by moving the view, keeping the width
                // and not starting before 0.
                if (Start >= verticalMarker.Location.X || End <= verticalMarker.Location.X)
                {
                    Start = Math.Max(0, verticalMarker.Location.X - ScaleWidth/2);
                    End = Start + ScaleWidth;
                    APane.XAxis.Scale.Min = Start;
                    APane.XAxis.Scale.Max = End;
                    graphControl.ScrollGrace = 0.1;
                }
                PointF point = verticalMarker.Location.Transform(APane);
                // When zooming in while the view touches the end of the data or starts exactly at
                // 0, the centre is used instead of the marker position.
                if (zoomFactor < 1.0D)
                {
                    if (End >= graphData.MaxTime || Start == 0.0D)
                        point = APane.GeneralTransform(new PointF((float)(Start + ScaleWidth / 2), 0.0f), CoordType.AxisXYScale);
                }
                graphControl.ZoomPane(APane, zoomFactor, point, true);
            }
            DrawLapLabels();
            RefreshMarks();
        }

        /// <summary>
        /// Moves the blue marker by delta times the visible width, keeping it within 0..MaxTime.
        /// Nothing happens without a marker or without curves.
        /// </summary>
        protected void MoveMarker(double delta)
        {
            if (verticalMarker != null)
            {
                double Start, End;
                double ScaleWidth;

                if (APane.CurveList.Count > 0)
                {
                    ScaleWidth = VisibleRange(out Start, out End);
                    // For example, width 20000 with delta 0.005 gives a 100-unit step; an infinite
                    // delta clamps to 0 or MaxTime.
                    double actRight = Math.Max(0, Math.Min(graphData.MaxTime, verticalMarker.Location.X + delta * ScaleWidth));

                    // A marker off screen is first brought to the nearest visible edge instead of
                    // being stepped.
                    if (Start > verticalMarker.Location.X)
                        actRight = Start;
                    else if (End < verticalMarker.Location.X)
                        actRight = End;
                    else
                    {
                        // Start and End become an inner band 10% of the width from each edge. When
                        // the new position leaves the band in the direction of travel, the view
                        // scrolls so the marker sits 10% in from that edge. Example: view
                        // 1000..21000 gives the band 3000..19000; stepping left to 2950 moves the
                        // view to 950..20950.
                        Start = Start + ScaleWidth / 10;
                        End = End - ScaleWidth / 10;
                        if (delta < 0.0 && Start >= actRight)
                        {
                            Start = Math.Max(0, actRight - ScaleWidth / 10);
                            End = Start + ScaleWidth;
                            APane.XAxis.Scale.Min = Start;
                            APane.XAxis.Scale.Max = End;
                            graphControl.ScrollGrace = 0.1;
                        }
                        else if (delta > 0.0 && End <= actRight)
                        {
                            End = Math.Min(graphData.MaxTime, actRight + ScaleWidth / 10);
                            Start = End - ScaleWidth;
                            APane.XAxis.Scale.Min = Start;
                            APane.XAxis.Scale.Max = End;
                            graphControl.ScrollGrace = 0.1;
                        }
                    }
                    // The search fills nearestIndex for DrawCursor, and the result is then kept as
                    // the marker's own indices.
                    FindNearestIndices(actRight);
                    DrawCursor(actRight, ref verticalMarker, horizontalMarkers, Color.Blue);
                    verticalMarkerNearestIndex = nearestIndex;
                    verticalMarkerNextNearestIndex = nextNearestIndex;

                    DrawLapLabels();
                    DoShowValue();
                }
            }
        }

        /// <summary>
        /// Shifts the view by fraction times its width without changing the width. Start is clamped
        /// at 0, and a view past MaxTime is right-aligned to end at MaxTime, so +infinity shows the
        /// last full width. Focus is returned to the graph so further keys still reach HandleKey.
        /// </summary>
        protected void Pan(double fraction)
        {
            if (APane.CurveList.Count > 0)
            {
                double Start, End;
                double ScaleWidth;
                
                ScaleWidth = VisibleRange(out Start, out End);
                Start = Math.Max(0, Start + ScaleWidth*fraction);
                End = Start + ScaleWidth;
                if (End > graphData.MaxTime)
                {
                    End = graphData.MaxTime;
                    Start = End - ScaleWidth;
                }
                APane.XAxis.Scale.Min = Start;
                APane.XAxis.Scale.Max = End;
                graphControl.ScrollGrace = 0.1;
                DrawLapLabels();
                graphControl.Refresh();
                graphControl.Focus();
            }
        }

        /// <summary>
        /// Moves the blue marker to an actuator edge, starting from the marker's sample or, without
        /// a marker, from the sample nearest the left edge of the view. The start index is first
        /// moved inside the visible range.
        /// </summary>
        public void PanShift(int delta)
        {
            double start, end;
            double scaleWidth = VisibleRange(out start, out end);
            int index = -1;

            if (verticalMarker == null)
            {
                FindNearestIndices(start);
                index = nearestIndex;
            }
            else
                index = verticalMarkerNearestIndex;

            if (index >= 0)
            {

                //move to valid X index
                if (graphData.InputData[index].TimeStamp < start)
                {
                    while (index < graphData.InputData.Count - 1 && graphData.InputData[index].TimeStamp < start)
                        index++;
                }
                else if (graphData.InputData[index].TimeStamp > end)
                {
                    while (index > 0 && graphData.InputData[index].TimeStamp > end)
                        index--;
                }

                int next = index;
                // Backwards: walks down from index and stops at the first sample whose
                // DownActuator is non-zero while the sample after it is zero, i.e. the last active
                // sample of a run. The first pass compares the start sample with itself and cannot
                // stop there.
                if (delta < 0)
                {
                    int previous = graphData.InputData[index].DownActuator;
                    while (next >= 0)
                    {
                        if (previous == 0 && graphData.InputData[next].DownActuator != 0)
                            break;
                        previous = graphData.InputData[next].DownActuator;
                        next--;
                    }
                }
                else
                {
                    // Forwards: stops at the first sample whose UpActuator is non-zero while the
                    // sample before it is zero, i.e. the first active sample of a run.
                    int previous = graphData.InputData[index].UpActuator;
                    while (next < graphData.InputData.Count)
                    {
                        if (previous == 0 && graphData.InputData[next].UpActuator != 0)
                            break;
                        previous = graphData.InputData[next].UpActuator;
                        next++;
                    }
                }
                // When no edge is found, next ends at -1 or Count and nothing moves; the final
                // sample is also never chosen.
                if (next >= 0 && next < graphData.InputData.Count - 1)
                {
                    if (graphData.InputData[next].TimeStamp < start || graphData.InputData[next].TimeStamp > end)
                    {
                        // An edge outside the view is placed 75% of the way across it; for example
                        // width 8000 and edge at 20000 give the view 14000..22000.
                        start = Math.Max(0, graphData.InputData[next].TimeStamp - scaleWidth*0.75);
                        end = start + scaleWidth;
                        APane.XAxis.Scale.Min = start;
                        APane.XAxis.Scale.Max = end;
                        graphControl.ScrollGrace = 0.1;
                    }

                    FindNearestIndices(graphData.InputData[next].TimeStamp);
                    DrawCursor(graphData.InputData[next].TimeStamp, ref verticalMarker, horizontalMarkers, Color.Blue);
                    DrawLapLabels();
                    verticalMarkerNearestIndex = nearestIndex;
                    verticalMarkerNextNearestIndex = nextNearestIndex;
                    DoShowValue();
                }
            }
        }

        /// <summary>
        /// Aligns the left edge of the view to a lap start without changing the width, except that
        /// the right edge is capped at MaxTime. The first lap that matches is used, and nothing
        /// happens if none matches.
        /// </summary>
        protected void PanLap(int delta)
        {
            if (Laps.LapList.Count > 0 && APane.CurveList.Count > 0)
            {
                double start, end;
                double scaleWidth = VisibleRange(out start, out end);
                int i;
                for (i = 0; i < Laps.LapList.Count; i++)
                {
                    LapLabelTag lap = null;
                    // When the left edge sits exactly on a lap start, delta below 1 moves to the
                    // previous lap and any other value to the next; at the first or last lap
                    // nothing matches and the loop goes on.
                    if (start == Laps.LapList[i].StartTime)
                    {
                        if (delta < 1)
                            lap = i > 0 ? Laps.LapList[i-1] : null;
                        else
                            lap = i < Laps.LapList.Count - 1 ? Laps.LapList[i+1] : null;
                    }
                    else if (start > Laps.LapList[i].StartTime && start < Laps.LapList[i].EndTime)
                        lap = Laps.LapList[i];

                    // If the left edge lies strictly inside a lap, that lap is chosen whatever the
                    // sign of delta, which snaps the view back to the lap's start.
                    if (lap != null)
                    {
                        start = lap.StartTime;
                        end = Math.Min(graphData.MaxTime, start + scaleWidth);
                        APane.XAxis.Scale.Min = start;
                        APane.XAxis.Scale.Max = end;
                        graphControl.ScrollGrace = 0.1;
                        DrawLapLabels();
                        graphControl.Refresh();
                        return;
                    }
                }
            }
        }
        #endregion //Pan and Zoom

        #region Scaling
        private string XAxis_ScaleTitleEvent(Axis axis)
        {
            return "Time";
        }

        /// <summary>
        /// Left axis labels for the active channel stored in YAxis.Tag by NewYAxis. For on/off
        /// channels 100 reads "On", 0 reads "Off" and other ticks are blank; every other channel
        /// shows the plain number.
        /// </summary>
        private string YAxis_ScaleFormatEvent(GraphPane pane, Axis axis, double val, int index)
        {
            if (axis.Tag == null)
                return val.ToString();
            switch ((ChannelLabels)axis.Tag)
            {
                case ChannelLabels.CUT_REQUEST:
                case ChannelLabels.BLIP_REQUEST:
                case ChannelLabels.PUMP_STATUS:
                case ChannelLabels.UP_PADDLE:
                case ChannelLabels.DOWN_PADDLE:
                case ChannelLabels.REVERSE_BUTTON:
                case ChannelLabels.LIMP_HOME_MODE:
                case ChannelLabels.CLUTCH:
                case ChannelLabels.AUTO_MODE_UP_ACTIVE:
                case ChannelLabels.AUTO_MODE_DOWN_ACTIVE:
                case ChannelLabels.NEUTRAL_BUTTON:
                case ChannelLabels.EMERGENCY:
                case ChannelLabels.UP_ACTUATOR:
                case ChannelLabels.DOWN_ACTUATOR:
                case ChannelLabels.SHIFT_DECLINED:
                case ChannelLabels.AUX_OUTPUT:
                    if (val == 100.0D)
                        return "On";
                    else if (val == 0.0D)
                        return "Off";
                    else
                        return "";
                default:
                    return val.ToString();
            }
        }

        /// <summary>
        /// Formats X tick values as clock time, treating them as milliseconds, and is blank when no
        /// points are plotted.
        /// </summary>
        private string XAxis_ScaleFormatEvent(GraphPane pane, Axis axis, double val, int index)
        {
            if (pane.CurveList.Count > 0 && pane.CurveList[0].NPts > 0)
            {
                // Example: 3723456 gives hours 1, minutes 2, seconds 3 and 456 ms, shown as
                // "1:02:03.456" when 10000 or less is visible and as "1:02:03" otherwise; 83456
                // gives "01:23.456".
                int timeVal = (int)val;
                int hours = timeVal / 3600000;
                int mins = (timeVal / 60000) % 60;
                int secs = (timeVal / 1000) % 60;
                int msecs = timeVal % 1000;
                double start;
                double end;
                double scaleWidth = VisibleRange(out start, out end);
                if (scaleWidth <= 10000)
                {
                    if (hours == 0)
                        return string.Format("{0:00}:{1:00}.{2:000}", mins, secs, msecs);
                    else
                        return string.Format("{0}:{1:00}:{2:00}.{3:000}", hours, mins, secs, msecs);
                }
                else
                {
                    if (hours == 0)
                        return string.Format("{0:00}:{1:00}", mins, secs);
                    else
                        return string.Format("{0}:{1:00}:{2:00}", hours, mins, secs);
                }

            }
            else
                return "";
        }

        /// <summary>
        /// Converts the left and right pixel edges of the chart rectangle back to X values and
        /// returns their difference, so it reflects the scale as last laid out. The Y results are
        /// discarded.
        /// </summary>
        public double VisibleRange(out double xmin, out double xmax)
        {
            PointF loc = new PointF(APane.Chart.Rect.Left, 0.0f);
            xmin = xmax = 0.0;
            double ymin = 0.0;
            APane.ReverseTransform(loc, out xmin, out ymin);
            loc.X = APane.Chart.Rect.Right;
            APane.ReverseTransform(loc, out xmax, out ymin);
            return xmax - xmin;
        }
        #endregion

        #region Mouse Control
        /// <summary>
        /// Redraws the marker and delta at their own X after a scale change, because tick widths
        /// are fixed in pixels and the sample set may differ. This overwrites nearestIndex and
        /// nextNearestIndex, and only the marker fires OnShowValue.
        /// </summary>
        protected void RefreshMarks()
        {
            if (verticalMarker != null)
            {
                FindNearestIndices(verticalMarker.Location.X1);
                DrawCursor(verticalMarker.Location.X1, ref verticalMarker, horizontalMarkers, Color.Blue);
                verticalMarkerNearestIndex = nearestIndex;
                verticalMarkerNextNearestIndex = nextNearestIndex;
                DoShowValue();
            }
            if (verticalDelta != null)
            {
                FindNearestIndices(verticalDelta.Location.X1);
                DrawCursor(verticalDelta.Location.X1, ref verticalDelta, horizontalDeltas, Color.Red);
            }
        }

        /// <summary>
        /// A click that is not a drag-zoom and lands inside the current axis ranges places a cursor
        /// at realX, the time from the last mouse move. Ctrl alone places the red delta; any other
        /// modifier state places the blue marker. Returning false lets the control continue its own
        /// mouse-up handling.
        /// </summary>
        private bool graphControl_MouseUpEvent(ZedGraphControl sender, MouseEventArgs e)
        {
            if (!graphControl.ZoomWillHappen(e))
            {
                double x = 0, y = 0;
                graphControl.GraphPane.ReverseTransform(e.Location, out x, out y);
                RectangleF scaleRect = new RectangleF((float)graphControl.GraphPane.XAxis.Scale.Min, (float) graphControl.GraphPane.YAxis.Scale.Min, 
                    (float)graphControl.GraphPane.XAxis.Scale.Max - (float)graphControl.GraphPane.XAxis.Scale.Min,
                    (float)graphControl.GraphPane.YAxis.Scale.Max - (float)graphControl.GraphPane.YAxis.Scale.Min);
                if (scaleRect.Contains(new PointF((float)x, (float)y)))
                {
                    if (Control.ModifierKeys == Keys.Control)
                        DrawCursor(realX, ref verticalDelta, horizontalDeltas, Color.Red);
                    else
                    {
                        // These indices come from the crosshair search done on the last mouse move
                        // at the same realX, so no new search is needed here.
                        verticalMarkerNearestIndex = nearestIndex;
                        verticalMarkerNextNearestIndex = nextNearestIndex;
                        DrawCursor(realX, ref verticalMarker, horizontalMarkers, Color.Blue);
                        DoShowValue();
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The crosshair is drawn only while the mouse is inside the control; the indices are reset
        /// first so a failed search leaves -1.
        /// </summary>
        protected void DrawCrossHairs()
        {
            PointF realPPT = new PointF();
            if (graphControl.ClientRectangle.Contains(mousePoint))
            {
                nearestIndex = -1;
                nextNearestIndex = -1;
                realPPT.X = mousePoint.X;
                realPPT.Y = mousePoint.Y;
                APane.ReverseTransform(realPPT, out realX, out realY);

                FindNearestIndices(realX);
                DrawCursor(realX, ref verticalCrosshair, horizontalCrosshairs, Color.DarkGray);
            }
        }

        /// <summary>
        /// Binary search over InputData timestamps, which are taken to be in ascending order, for
        /// the sample closest to tim, remembering the closest probe. nextNearestIndex is then set
        /// to the neighbour on the other side of tim, so together they bracket it. A negative time,
        /// no curves or empty data leave both at -1.
        /// </summary>
        private void FindNearestIndices(double tim)
        {
            nearestIndex = -1;
            nextNearestIndex = -1;

            double closest = double.MaxValue;
            if (tim >= 0 && APane.CurveList.Count > 0)
            {
                int startPoint;
                int endPoint;
                int searchPoint;
                int tryCount;

                startPoint = 0;
                endPoint = graphData.InputData.Count - 1;
                searchPoint = 0;
                tryCount = 0;
                // Example: timestamps 0,10,20,30 and tim 17 probe index 1 (distance 7) and then
                // index 2 (distance 3) and stop at 2, so nearestIndex is 2; since 17 < 20,
                // nextNearestIndex is 1.
                while (startPoint < endPoint)
                {
                    tryCount++;
                    searchPoint = (startPoint + endPoint) / 2;
                    if (closest > Math.Abs(graphData.InputData[searchPoint].TimeStamp - tim))
                    {
                        closest = Math.Abs(graphData.InputData[searchPoint].TimeStamp - tim);
                        nearestIndex = searchPoint;
                    }
                    if (graphData.InputData[searchPoint].TimeStamp < tim)
                        startPoint = searchPoint + 1;
                    else
                        endPoint = searchPoint;
                }
                // Checks the index where the search ended, which may not have been probed; a tie
                // prefers it. A single sample always ends here as index 0.
                if (endPoint == startPoint && Math.Abs(graphData.InputData[startPoint].TimeStamp - tim) <= closest)
                    nearestIndex = startPoint;

                nextNearestIndex = nearestIndex;
                // At the last sample, or at sample 0 when tim is before it, the neighbour stays
                // equal to the nearest index.
                if (nearestIndex < 0 || tim >= graphData.InputData[nearestIndex].TimeStamp)
                {
                    if (nearestIndex < graphData.InputData.Count - 1)
                        nextNearestIndex = nearestIndex + 1;
                }
                else if (tim < graphData.InputData[nearestIndex].TimeStamp && nearestIndex > 0)
                {
                    nextNearestIndex = nearestIndex - 1;
                }
            }
        }

        /// <summary>
        /// Rebuilds one cursor: removes and clears the old ticks, adds a tick per curve when the
        /// search found samples, and replaces the vertical line. It relies on nearestIndex and
        /// nextNearestIndex having been computed for this same xpos. The line passed by ref is
        /// reassigned so the caller's field holds the new object.
        /// </summary>
        protected void DrawCursor(double xpos, ref LineObj verticalLine, Dictionary<ChannelLabels, LineObj> horizontalLines, Color col)
        {
            foreach (LineObj l in horizontalLines.Values)
                APane.GraphObjList.Remove(l);
            horizontalLines.Clear();

            if (nearestIndex >= 0 && nextNearestIndex >=0 && APane.CurveList.Count > 0)
            {

                foreach (LineItem curve in APane.CurveList)
                {
                    double refy = 0;
                    switch ((ChannelLabels)curve.Tag)
                    {
                        case ChannelLabels.GEAR_VOLTS:
                        case ChannelLabels.ENGINE_RPM:
                        case ChannelLabels.THROTTLE:
                        case ChannelLabels.AIR_PRESSURE:
                        case ChannelLabels.GCU_SUPPLY_V:
                            // These channels read curve points by sample index, which needs one
                            // curve point per InputData sample. The tick height is linearly
                            // interpolated: points (100, 0.4) and (110, 0.6) at xpos 104 give 0.02
                            // × (−6) + 0.6 = 0.48.
                            if (curve.Points[nearestIndex].X == curve.Points[nextNearestIndex].X)
                                refy = curve.Points[nearestIndex].Y;
                            else
                                refy = (curve.Points[nearestIndex].Y - curve.Points[nextNearestIndex].Y) / (curve.Points[nearestIndex].X - curve.Points[nextNearestIndex].X) * (xpos - curve.Points[nextNearestIndex].X) + curve.Points[nextNearestIndex].Y;
                            break;
                        // Other channels use the nearest sample's raw value from the data,
                        // normalised with the channel's ScaleMin and ScaleMax to the same 0..1
                        // range as the curves.
                        default:
                            ChannelSettings settings = ChannelSettingsList.ChPropsList[(int)curve.Tag];
                            refy = (graphData.InputData[nearestIndex].Value[(ChannelLabels)curve.Tag] - settings.ScaleMin) / (settings.ScaleMax - settings.ScaleMin);
                            break;
                    }
                    // The tick is 10 pixels either side of xpos, converted back to X values, so it
                    // keeps a fixed on-screen width at any zoom.
                    PointF pt1 = APane.GeneralTransform(xpos, 0.0D, CoordType.AxisXYScale);
                    pt1.X -= 10;
                    PointF pt2 = APane.GeneralTransform(xpos, 0.0D, CoordType.AxisXYScale);
                    pt2.X += 10;
                    double x1 = 0, x2 = 0, ytemp = 0;
                    APane.ReverseTransform(pt1, out x1, out ytemp);
                    APane.ReverseTransform(pt2, out x2, out ytemp);
                    // The tick's Y is in Y2 units (0..1), the frame the curves are drawn in.
                    LineObj Line1 = new LineObj(col, x1, refy, x2, refy);
                    Line1.Location.CoordinateFrame = CoordType.AxisXY2Scale;
                    Line1.Line.Width = 2f;
                    Line1.IsClippedToChartRect = true;
                    Line1.Tag = curve.Tag;
                    APane.GraphObjList.Add(Line1);
                    horizontalLines[(ChannelLabels)curve.Tag] = Line1;
                }
            }

            if (verticalLine != null)
                APane.GraphObjList.Remove(verticalLine);
            // Spans 0..1 on Y2, which is the full chart height while Y2 keeps its default range.
            verticalLine = new LineObj(col, xpos, 0.0D, xpos, 1);
            verticalLine.Location.CoordinateFrame = CoordType.AxisXY2Scale;
            verticalLine.IsClippedToChartRect = true;
            verticalLine.Tag = xpos;
            APane.GraphObjList.Add(verticalLine);
        }

        /// <summary>
        /// Removes the crosshair objects from the pane but leaves the tick dictionary for
        /// DrawCursor to clear.
        /// </summary>
        protected void RemoveCrossHairs()
        {
            foreach (LineObj l in horizontalCrosshairs.Values)
                APane.GraphObjList.Remove(l);

            if (verticalCrosshair != null)
            {
                APane.GraphObjList.Remove(verticalCrosshair);
                verticalCrosshair = null;
            }
        }

        /// <summary>
        /// Each move rebuilds the crosshair at the new position, notifies listeners and asks for a
        /// repaint.
        /// </summary>
        private void graphControl_MouseMove(object sender, MouseEventArgs e)
        {
            graphControl.Cursor = Cursors.Arrow;
            RemoveCrossHairs();
            mousePoint = e.Location;
            DrawCrossHairs();
            DoShowValue();
            graphControl.Invalidate();
        }

        /// <summary>
        /// The blue marker takes priority; without it the crosshair position and its indices are
        /// reported, and with neither, nothing is raised.
        /// </summary>
        private void DoShowValue()
        {
            if (OnShowValue != null)
            {
                if (verticalMarker == null)
                {
                    if (verticalCrosshair != null)
                        OnShowValue(this, verticalCrosshair.Location.X1, nearestIndex, nextNearestIndex);
                }
                else
                    OnShowValue(this, verticalMarker.Location.X1, verticalMarkerNearestIndex, verticalMarkerNextNearestIndex);
            }
        }

        /// <summary>
        /// After a zoom the cursors are redrawn for the new scale before listeners are told.
        /// </summary>
        private void graphControl_ZoomEvent(ZedGraphControl zgc, ZoomState OldState, ZoomState NewState)
        {
            RefreshMarks();
            if (Zoomed != null) Zoomed(this, null);
        }

        private void graphControl_ScrollDoneEvent(ZedGraphControl sender, ScrollBar scrollBar, ZoomState oldState, ZoomState newState)
        {
            RefreshMarks();
            if (Zoomed != null) Zoomed(this, null);
        }

        /// <summary>
        /// Fires during scrolling, so cursors follow the view while the bar moves.
        /// </summary>
        private void graphControl_ScrollEvent(object sender, ScrollEventArgs e)
        {
            RefreshMarks();
            if (Panning != null) Panning(this, null);
        }

        /// <summary>
        /// Sets only the left axis minimum, which is a label scale; curve positions on Y2 are
        /// unchanged.
        /// </summary>
        public void SetYAxisMin(ZedGraphControl zgc, GraphData GData, double YMin)
        {
            APane = zgc.GraphPane;
            APane.YAxis.Scale.Min = YMin;
            RefreshMarks();
            zgc.AxisChange();
            zgc.Invalidate();
        }

        /// <summary>
        /// Sets the Y2 maximum, which rescales every normalised curve and cursor at once; with 2.0,
        /// for example, data at 1.0 reaches half the chart height.
        /// </summary>
        public void SetYAxisMax(ZedGraphControl zgc, GraphData GData, double YMax)
        {
            APane = zgc.GraphPane;
            APane.Y2Axis.Scale.Max = YMax;
            RefreshMarks();
            zgc.AxisChange();
            zgc.Invalidate();
        }
        #endregion

        #region Lap Labeling
        /// <summary>
        /// Computes lap positions from the data and draws the labels that fall inside the visible X
        /// range.
        /// </summary>
        public void AddLapLabels(GraphData data)
        {
            double start, end;
            VisibleRange(out start, out end);
            Laps.CalculateLapLabels(data);
            Laps.DrawLapLabels(graphControl, start, end);
        }

        public void DrawLapLabels()
        {
            double start, end;
            VisibleRange(out start, out end);
            Laps.DrawLapLabels(graphControl, start, end);
        }

        public void RemoveLapLabels()
        {
            Laps.RemoveLabels(graphControl);
        }
        #endregion //Lap Labelling

        #region Draw Lines
        /// <summary>
        /// Adds an on/off channel as a step line in Y2 units, shifted by TimeOffset. After the
        /// first point, a pair is added only when the raw sample differs from OldY or at the sample
        /// at MaxTime. Each pair is a point with the old level followed by a point with the new
        /// level at the same time. Example with ScaleMin 0, ScaleMax 1 and samples 0,0,1,1 at times
        /// 0,10,20,30 (MaxTime 30): (0,0), (20,0), (20,1), (30,1), (30,1).
        /// </summary>
        public void AddSquareLine(ZedGraphControl zgc, string label, GraphData GrphData, ChannelSettings ChSettings, bool ShowLine)
        {
            bool FirstTime = true;
            double OldY;

            OldY = ChSettings.Min;
            PointPairList list = new PointPairList();
            foreach (DataString Item in GrphData.InputData)
            {
                PointPair point = new PointPair();
                PointPair stepPoint = new PointPair();
                point.X = Item.TimeStamp;
                stepPoint.X = Item.TimeStamp;
                // Each case copies one field of the sample; a channel not listed keeps Y at 0.
                switch (ChSettings.ItemNumber)
                {
                    case (int)ChannelLabels.CUT_REQUEST:
                        point.Y = Item.Cut;
                        break;
                    case (int)ChannelLabels.BLIP_REQUEST:
                        point.Y = Item.Blip;
                        break;
                    case (int)ChannelLabels.PUMP_STATUS:
                        point.Y = Item.Pump; 
                        break;
                    case (int)ChannelLabels.UP_PADDLE:
                        point.Y = Item.UpPaddle; 
                        break;
                    case (int)ChannelLabels.DOWN_PADDLE:
                        point.Y = Item.DownPaddle;
                        break;
                    case (int)ChannelLabels.REVERSE_BUTTON:
                        point.Y = Item.NeutralButton;
                        break;
                    case (int)ChannelLabels.LIMP_HOME_MODE:
                        point.Y = Item.LimpHomeMode;
                        break;
                    case (int)ChannelLabels.CLUTCH:
                        point.Y = Item.Clutch;
                        break;
                    case (int)ChannelLabels.AUTO_MODE_UP_ACTIVE:
                        point.Y = Item.AutoModeUpActive;
                        break;
                    case (int)ChannelLabels.AUTO_MODE_DOWN_ACTIVE:
                        point.Y = Item.AutoModeDownActive;
                        break;
                    case (int)ChannelLabels.NEUTRAL_BUTTON:
                        point.Y = Item.Interlock;
                        break;
                    case (int)ChannelLabels.EMERGENCY:
                        point.Y = Item.Emergency;
                        break;
                    case (int)ChannelLabels.UP_ACTUATOR:
                        point.Y = Item.UpActuator;
                        break;
                    case (int)ChannelLabels.DOWN_ACTUATOR:
                        point.Y = Item.DownActuator;
                        break;
                    case (int)ChannelLabels.SHIFT_DECLINED:
                        point.Y = Item.ShiftDeclined;
                        break;
                    case (int)ChannelLabels.AUX_OUTPUT:
                        point.Y = Item.AuxOutput;
                        break;
                }
                    // The first sample always starts the line and sets the first level.
                    if (FirstTime)
                    {
                        FirstTime = false;
                        point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                        OldY = point.Y;
                        point.X = point.X + ChSettings.TimeOffset;
                        list.Add(point);
                    }
                    else
                    {
                        if (OldY != point.Y || Item.TimeStamp.Equals(GrphData.MaxTime))
                        {
                            point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                            stepPoint.Y = OldY;
                            stepPoint.X = stepPoint.X + ChSettings.TimeOffset;
                            list.Add(stepPoint);
                            OldY = point.Y;
                            point.X = point.X + ChSettings.TimeOffset;
                            list.Add(point);
                        }
                    }
   
            }
            {
                LineItem curve = new LineItem("", list, ChSettings.Colour, SymbolType.Square);
                curve.Line.Width = 2;
                curve.Symbol.Size = 2;
                curve.Symbol.Fill = new Fill(ChSettings.Colour);
                curve.Tag = ChSettings.ItemNumber;
                curve.Line.IsOptimizedDraw = true;
                // Hidden curves are still added without line or symbols, so they still get cursor
                // ticks. ShowSamples draws square symbols only; otherwise the line is drawn,
                // optionally with a fill at alpha 80.
                if (ShowLine)
                {
                    if (ChSettings.ShowSamples == true)
                    {
                        curve.Line.IsVisible = false;
                    }
                    else
                    {
                        curve.Symbol.Type = SymbolType.None;
                        curve.Line.IsVisible = true;
                        if (ChSettings.ShowShading == true)
                        {
                            Color c = Color.FromArgb(80, ChSettings.Colour.R, ChSettings.Colour.G, ChSettings.Colour.B);
                            curve.Line.Fill = new Fill(c, c);
                        }
                    }
               }
                else
                {
                    curve.Symbol.Type = SymbolType.None;
                    curve.Line.IsVisible = false;
                }
                // The left axis is rebuilt for this channel with its ScaleMax and ScaleMin before
                // the curve joins the pane.
                curve.IsY2Axis = true;
                NewYAxis(zgc, label, (ChannelLabels)ChSettings.ItemNumber, ChSettings.ScaleMax, ChSettings.ScaleMin, GrphData);
                APane.CurveList.Add(curve);
                APane.AxisChange();
                zgc.AxisChange();
                zgc.Refresh();
            }
        }

        /// <summary>
        /// Adds an analogue channel as one point per sample, normalised to 0..1 with ScaleMin and
        /// ScaleMax and shifted by TimeOffset. Channels not listed keep Y at 0. Keeping one point
        /// per sample lets DrawCursor read curve points by sample index.
        /// </summary>
        public void AddCurve(ZedGraphControl zgc, string label, GraphData GrphData, ChannelSettings ChSettings, bool ShowLine )
        {
            PointPairList list = new PointPairList();
            foreach (DataString Item in GrphData.InputData)
            {
                PointPair point = new PointPair();
                point.X = Item.TimeStamp;
                switch  (ChSettings.ItemNumber)
                {
                    case (int)ChannelLabels.GEAR_VOLTS:
                        point.Y = Item.GearVolts; 
                        point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                        break;
                    case (int)ChannelLabels.ENGINE_RPM:
                        point.Y = Item.RPM;
                        point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);

                        break;
                    case (int)ChannelLabels.THROTTLE:
                        point.Y = Item.ThrottlePercentage;
                        point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                        break;
                    case (int)ChannelLabels.AIR_PRESSURE:
                        point.Y = Item.Air;
                        point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                        break;
                    case (int)ChannelLabels.GCU_SUPPLY_V:
                        point.Y = Item.SupplyVoltage; 
                        point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                        break;
                    case (int)ChannelLabels.ANALOGUE_PADDLE:
                        point.Y = Item.AnaloguePaddle;
                        point.Y = (point.Y - ChSettings.ScaleMin) / (ChSettings.ScaleMax - ChSettings.ScaleMin);
                        break;
                    case (int)ChannelLabels.CUT_REQUEST:
                        break;
                    case (int)ChannelLabels.BLIP_REQUEST:
                        break;
                    case (int)ChannelLabels.PUMP_STATUS:
                        break;
                    default:
                        break;
                }
 
                    point.X = point.X + ChSettings.TimeOffset;
                    list.Add(point);
            }
            // A positive Filter applies a moving average before the curve is built; the point
            // count stays the same.
            if (ChSettings.Filter > 0)
                list = SmoothLine((int)ChSettings.Filter, list);
            {
                LineItem curve = new LineItem("", list, ChSettings.Colour, SymbolType.Square);
                curve.Symbol.Size = 2;
                curve.Tag = ChSettings.ItemNumber;

                curve.Symbol.Fill = new Fill(ChSettings.Colour);
                curve.Line.IsOptimizedDraw = true;
                if (ShowLine)
                {
                    if (ChSettings.ShowSamples == true)
                    {
                        curve.Line.IsVisible = false;
                    }
                    else
                    {
                        curve.Symbol.Type = SymbolType.None;
                        curve.Line.IsVisible = true;
                        if (ChSettings.ShowShading == true)
                        {
                            Color c = Color.FromArgb(80, ChSettings.Colour.R, ChSettings.Colour.G, ChSettings.Colour.B);
                            curve.Line.Fill = new Fill(c, c);
                        }
                    }
                }
                else
                {
                    curve.Symbol.Type = SymbolType.None;
                    curve.Line.IsVisible = false;
                }

                curve.IsY2Axis = true;
                // The left axis covers Y2 max times the channel's Max; with Y2 max 1.0 and Max
                // 8000 it reaches 8000. NewYAxis below sets the same range again.
                APane.YAxis.Scale.Max = APane.Y2Axis.Scale.Max * ChSettings.Max;
                if (APane.Y2Axis.Scale.Min >= 0)
                {
                    APane.YAxis.Scale.Min = ChSettings.Min;
                }
                else
                {
                    APane.YAxis.Scale.Min = 0;
                }
                NewYAxis(zgc, label, (ChannelLabels)ChSettings.ItemNumber, ChSettings.Max, ChSettings.Min, GrphData);
                APane.CurveList.Add(curve);
                APane.AxisChange();
                RefreshMarks();
                zgc.AxisChange();
                zgc.Refresh();
            }
        }
        /// <summary>
        /// Centred moving average over up to NumOfPoints samples on each side, truncated at both
        /// ends, keeping every X. With NumOfPoints 2, point 0 averages points 0..2 (three values)
        /// and point 5 averages points 3..7 (five values).
        /// </summary>
        public PointPairList SmoothLine( int NumOfPoints, PointPairList Points)
        {
            PointPairList smoothed = new PointPairList();
            for (int i = 0; i < Points.Count; i++)
            {
                double calc = 0;
                int start;
                PointPair a = new PointPair();
                if ((i - NumOfPoints) > 0)
                {
                    start = i - NumOfPoints;
                }
                else
                {
                    start = 0;
                }
                int j = 0;
 
                for (int k = start; k < Points.Count && k<=(i + NumOfPoints); k++)
                {
                    j++;
                    calc = calc + Points[k].Y;
                }
                a.X = (Points[i]).X;
                a.Y = (calc / j);
                smoothed.Add(a);
            }
            return smoothed;
        }
        /// <summary>
        /// Removes every curve tagged with Label, walking backwards so removals do not skip
        /// entries. Its crosshair tick is taken off the pane, and RefreshMarks rebuilds the marker
        /// and delta ticks from the remaining curves.
        /// </summary>
        public void RemoveCurve(ZedGraphControl zgc, ChannelLabels Label)
        {
            if (horizontalCrosshairs.ContainsKey(Label))
            {
                LineObj line = horizontalCrosshairs[Label];
                APane.GraphObjList.Remove(line);
            }
            activeLine.RemoveRange(0, activeLine.Count);
            for (int i = APane.CurveList.Count - 1; i >= 0; i--)
            {
                CurveItem curve = APane.CurveList[i];
                if ((ChannelLabels)curve.Tag == Label)
                    APane.CurveList.Remove(curve);
            }
            RefreshMarks();
            zgc.Invalidate();
        }
        #endregion //Draw lines

        #region NewYaxis
        /// <summary>
        /// Makes the left axis describe channel chan: title, Tag for label formatting, and range.
        /// It also stores the data set used by the search, pan and marker code, so it has to run
        /// before those with data loaded.
        /// </summary>
        public void NewYAxis(ZedGraphControl zgc, string title, ChannelLabels chan, double Ymax, double Ymin, GraphData Gdata)
        {
            activeMax = Ymax;
            activeMin = Ymin;
            APane.Y2Axis.Title.Text = "All channels, represented as 0 to 1.0";
            APane.Y2Axis.IsVisible = false;
            APane.YAxis.Title.Text = title;
            APane.YAxis.Tag = chan;
            // Range follows Y2: max is Y2 max times Ymax, and min is Ymin unless Y2 goes below 0,
            // in which case it is 0.
            APane.YAxis.Scale.Max = APane.Y2Axis.Scale.Max * Ymax;
            if (APane.Y2Axis.Scale.Min >= 0)
            {
                APane.YAxis.Scale.Min = Ymin;
            }
            else
            {
                APane.YAxis.Scale.Min = 0;
            }
            APane.YAxis.MinSpace = 80;
            APane.YAxis.IsVisible = true;
            // The X range is reset to the full data only when the user has not zoomed, so an
            // existing zoom is kept.
            if (APane.ZoomStack.IsEmpty && Gdata != null && Gdata.InputData.Count > 0)
                APane.XAxis.Scale.Max = Gdata.MaxTime;
            APane.AxisChange();
            if (activeLine != null)
                activeLine.RemoveRange(0, activeLine.Count);
            // Takes a copy of the points of the first curve for this channel when it is visible
            // and clears ActiveLine when it is hidden; with no matching curve ActiveLine is left
            // emptied.
            foreach (LineItem line in APane.CurveList)
            {
                if ((ChannelLabels)line.Tag == chan)
                {
                    if (line.IsVisible)
                    {
                        ActiveLine = line.Points.Clone();
                    }
                    else
                    {
                        ActiveLine = null;
                    }
                    break;
                }
            }
            // Lap labels and cursors are redrawn after graphData is stored because both read it.
            graphData = Gdata;
            DrawLapLabels();
            RefreshMarks();
        }

        /// <summary>
        /// Returns the marker time and its tick height for one channel, converted from Y2 (0..1)
        /// through pixels into left Y axis units. With Y2 0..1 and the left axis 0..8000, a tick at
        /// 0.5 gives 4000. Returns false without a marker or without a tick for that channel.
        /// </summary>
        public bool GetMarker(ChannelLabels index, out double X, out double Y)
        {
            X = 0;
            Y = 0;
            if (verticalMarker != null && horizontalMarkers.ContainsKey(index))
            {
                X = verticalMarker.Location.X1;
                Y = horizontalMarkers[index].Location.Y1;
                PointF pt = APane.GeneralTransform(new PointF((float)X, (float)Y), CoordType.AxisXY2Scale);
                APane.ReverseTransform(pt, false, false, 0, out X, out Y);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as GetMarker for the red delta cursor, so a caller can compare the two positions.
        /// </summary>
        public bool GetDelta(ChannelLabels index, out double X, out double Y)
        {
            X = 0;
            Y = 0;
            if (verticalDelta != null && horizontalDeltas.ContainsKey(index))
            {
                X = verticalDelta.Location.X1;
                Y = horizontalDeltas[index].Location.Y1;
                PointF pt = APane.GeneralTransform(new PointF((float)X, (float)Y), CoordType.AxisXY2Scale);
                APane.ReverseTransform(pt, false, false, 0, out X, out Y);
                return true;
            }
            return false;
        }
        #endregion
    }
}
