using System;
using System.Collections.Generic;
using System.Drawing;

using ZedGraph;

namespace TalvaLor
{
    /// <summary>
    /// One lap of a log: its number and the times of its first and last samples
    /// </summary>
    public class LapLabelTag
    {
        private int lapNumber;
        private double startTime;
        private double endTime;

        public int LapNumber
        {
            get { return lapNumber; }
            set { lapNumber = value; }
        }

        public double StartTime
        {
            get { return startTime; }
            set { startTime = value; }
        }

        public double EndTime
        {
            get { return endTime; }
            set { endTime = value; }
        }
    }

    /// <summary>
    /// Finds the laps of a log and labels their starts on the graph
    /// </summary>
    public class LapLabels
    {
        #region Private variables

        private List<LapLabelTag> lapList;
        private List<GraphObj> labels;

        #endregion

        #region Public properties

        public List<LapLabelTag> LapList
        {
            get { return lapList; }
        }

        #endregion

        public LapLabels()
        {
            lapList = new List<LapLabelTag>();
            labels = new List<GraphObj>();
        }

        #region Public methods

        /// <summary>
        /// A lap starts where the lap number of the data changes
        /// </summary>
        public void CalculateLapLabels(GraphData data)
        {
            lapList.Clear();
            LapLabelTag lap = null;
            foreach (DataString sample in data.InputData)
            {
                if (lap == null || sample.Lap != lap.LapNumber)
                {
                    lap = new LapLabelTag();
                    lap.LapNumber = sample.Lap;
                    lap.StartTime = sample.TimeStamp;
                    lapList.Add(lap);
                }
                lap.EndTime = sample.TimeStamp;
            }
        }

        /// <summary>
        /// Labels each lap that starts between start and end with a line and its number
        /// </summary>
        public void DrawLapLabels(ZedGraphControl ctrl, double start, double end)
        {
            RemoveLabels(ctrl);
            foreach (LapLabelTag lap in lapList)
            {
                if (lap.StartTime >= start && lap.StartTime <= end)
                {
                    LineObj line = new LineObj(Color.Gray, lap.StartTime, 0.0D, lap.StartTime, 1.0D);
                    line.Location.CoordinateFrame = CoordType.AxisXY2Scale;
                    line.IsClippedToChartRect = true;
                    line.Tag = lap;
                    TextObj text = new TextObj("Lap " + lap.LapNumber, lap.StartTime, 1.0D, CoordType.AxisXY2Scale);
                    text.IsClippedToChartRect = true;
                    text.Tag = lap;
                    labels.Add(line);
                    labels.Add(text);
                    ctrl.GraphPane.GraphObjList.Add(line);
                    ctrl.GraphPane.GraphObjList.Add(text);
                }
            }
            ctrl.Invalidate();
        }

        public void RemoveLabels(ZedGraphControl ctrl)
        {
            foreach (GraphObj label in labels)
                ctrl.GraphPane.GraphObjList.Remove(label);
            labels.Clear();
            ctrl.Invalidate();
        }

        #endregion
    }
}
