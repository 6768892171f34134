/*
 * Ties the channel list, the graph and the four readout boxes to one loaded log held in graphData.
 * graphData stays null until OpenLog succeeds, and most handlers check it before touching curves
 * or readouts. The ticked channels are kept in selectedChannels and saved at once to the
 * SelectedChannels setting, and each tick, setting change or new log adds or removes curves
 * through GraphDrawer. GraphDrawer's events drive the readouts: a shown value fills the boxes and
 * the marker status from yValues, and a zoom or pan redraws the lap labels and takes min and max
 * over the visible time. View options and readout choices are saved to settings as soon as they
 * change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using ZedGraph;

namespace TalvaLor
{
    /// <summary>
    /// The main window: the channel list and its settings, the graph with its scale bar, and the readouts
    /// </summary>
    public partial class MainForm : Form
    {
        #region Private variables

        private GraphDrawer graphDrawer;
        private GraphData graphData;
        private Yvalues yValues;
        /// <summary>
        /// The four readout boxes, in the same order as their saved channels ChVal1 to ChVal4.
        /// </summary>
        private ChannelValues[] valueBoxes;
        /// <summary>
        /// Indices of the ticked channels in the order they were ticked, with no duplicates. Each
        /// index is used both as a position in ChannelSettingsList.ChPropsList and, cast, as a
        /// ChannelLabels value.
        /// </summary>
        private List<int> selectedChannels;

        #endregion

        public MainForm()
        {
            InitializeComponent();
            valueBoxes = new ChannelValues[] { channelValues1, channelValues2, channelValues3, channelValues4 };
            graphDrawer = new GraphDrawer();
            yValues = new Yvalues();
            selectedChannels = new List<int>();

            // Initialise must run before the loop, which reads Channelname and ChPropsList. List
            // position i is then channel i everywhere in this form.
            ChannelSettingsList.Initialise();
            for (int i = 0; i < ChannelSettingsList.Channelname.Length; i++)
            {
                channelList.Items.Add(ChannelSettingsList.Channelname[i]);
                channelList.SetColour(i, ChannelSettingsList.ChPropsList[i].Colour);
            }

            graphDrawer.SetUpGraph(graphControl);
            graphDrawer.OnShowValue += graphDrawer_OnShowValue;
            graphDrawer.Zoomed += graphDrawer_ViewChanged;
            graphDrawer.Panning += graphDrawer_ViewChanged;
            channelList.ItemTick += channelList_ItemTick;
            // This is an event on the ChannelSettingsList type rather than on this form, so
            // MainForm_Disposed unhooks it. Otherwise it would keep calling into a disposed form.
            ChannelSettingsList.ChannelSettingChanged += ChannelSettingsList_ChannelSettingChanged;
            Disposed += MainForm_Disposed;

            LoadSelectedChannels();
            LoadValueBoxes();
            ApplyViewOptions();
            ActiveControl = graphControl;
        }

        #region Keys

        /// <summary>
        /// Every key goes to the graph first, whether the graph or its scrollbar has the focus; a key it takes goes no further
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // HandleKey marks a key it takes by setting SuppressKeyPress. Returning true then
            // stops the form from passing that key on to menu shortcuts or the focused control.
            KeyEventArgs e = new KeyEventArgs(keyData);
            graphDrawer.HandleKey(e);
            if (e.SuppressKeyPress)
                return true;
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region Opening a log

        private void openMenuItem_Click(object sender, EventArgs e)
        {
            DataFilePicker picker = new DataFilePicker();
            // OpenLog runs only when the dialog returns OK. If it returns false, the file could
            // not be read and the log already shown stays loaded.
            if (picker.ShowDialog() == DialogResult.OK && !OpenLog(picker.FileName))
                MessageBox.Show(this, "Could not read the log file " + picker.FileName, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Reads the log at path and plots the ticked channels; where it can't be read the loaded log stays
        /// </summary>
        public bool OpenLog(string path)
        {
            // The log is read into a new GraphData first, so a failed read returns before the
            // loaded log, its curves or its marks are touched.
            GraphData newData = new GraphData();
            if (!newData.GReadFile(path))
                return false;

            // Marks and the old curves are removed before graphData is replaced. The curves are
            // removed by the same selectedChannels list that plotted them.
            graphDrawer.RemoveMarks();
            foreach (int index in selectedChannels)
                graphDrawer.RemoveCurve(graphControl, (ChannelLabels)index);
            graphData = newData;
            // yValues is set up for the new data before any channel is plotted and before
            // UpdateMinMax reads it.
            yValues.SetUp(graphData);
            foreach (int index in selectedChannels)
                PlotChannel(index);
            graphDrawer.AddLapLabels(graphData);
            // The full view is set only after the curves and lap labels are added. UpdateMinMax
            // comes last, so min and max are taken over that zoomed-out view.
            graphDrawer.ZoomOutAll();
            Text = String.Format("Shiftview - {0} - {1} {2} {3}", Path.GetFileName(path), graphData.Car, graphData.TheEvent, graphData.Date);
            UpdateMinMax();
            return true;
        }

        #endregion

        #region Channels

        /// <summary>
        /// These six channels are plotted with AddCurve, and every other channel with
        /// AddSquareLine. When they become the Y axis, these take their range from Min and Max, and
        /// the rest from ScaleMin and ScaleMax.
        /// </summary>
        private static bool IsAnalogue(ChannelLabels channel)
        {
            switch (channel)
            {
                case ChannelLabels.GEAR_VOLTS:
                case ChannelLabels.ENGINE_RPM:
                case ChannelLabels.THROTTLE:
                case ChannelLabels.AIR_PRESSURE:
                case ChannelLabels.GCU_SUPPLY_V:
                case ChannelLabels.ANALOGUE_PADDLE:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Needs graphData to be set: OpenLog sets it first, and the other callers check it.
        /// </summary>
        private void PlotChannel(int index)
        {
            ChannelSettings settings = ChannelSettingsList.ChPropsList[index];
            if (IsAnalogue((ChannelLabels)index))
                graphDrawer.AddCurve(graphControl, settings.Name, graphData, settings, true);
            else
                graphDrawer.AddSquareLine(graphControl, settings.Name, graphData, settings, true);
        }

        /// <summary>
        /// Parses the comma-separated SelectedChannels setting. For example, "3,0,x,3,99" with 20
        /// channels ticks 3 and 0: x does not parse, the second 3 is a duplicate and 99 is out of
        /// range. Negative numbers are skipped too.
        /// </summary>
        private void LoadSelectedChannels()
        {
            foreach (string item in Properties.Settings.Default.SelectedChannels.Split(','))
            {
                int index;
                if (int.TryParse(item, out index) && index >= 0 && index < channelList.Items.Count && !selectedChannels.Contains(index))
                {
                    selectedChannels.Add(index);
                    channelList.SetItemChecked(index, true);
                }
            }
        }

        private void channelList_ItemTick(object sender, ItemCheckEventArgs e)
        {
            bool ticked = e.NewValue == CheckState.Checked;
            // Removing before re-adding keeps the index unique and moves it to the end. For
            // example, with 2,5 selected, ticking 0 saves "2,5,0", and unticking 2 then saves
            // "5,0".
            selectedChannels.Remove(e.Index);
            if (ticked)
                selectedChannels.Add(e.Index);
            Properties.Settings.Default.SelectedChannels = String.Join(",", selectedChannels);
            Properties.Settings.Default.Save();

            // Without a log, only the selection is saved. With one, the curve is added or removed
            // and min and max are taken again.
            if (graphData != null)
            {
                if (ticked)
                    PlotChannel(e.Index);
                else
                    graphDrawer.RemoveCurve(graphControl, (ChannelLabels)e.Index);
                UpdateMinMax();
            }
        }

        /// <summary>
        /// The selected channel's settings go in the property grid and the scale bar, and a plotted one becomes the Y axis
        /// </summary>
        private void channelList_SelectedIndexChanged(object sender, EventArgs e)
        {
            int index = channelList.SelectedIndex;
            // SelectedIndex is -1 when nothing is selected.
            if (index < 0)
                return;
            ChannelSettings settings = ChannelSettingsList.ChPropsList[index];
            channelProperties.SelectedObject = settings;
            scaleBar.RangeMin = settings.Min;
            scaleBar.RangeMax = settings.Max;
            scaleBar.GripMin = settings.GripMin;
            scaleBar.GripMax = settings.GripMax;

            // Only a ticked channel on a loaded log can become the Y axis. Note that Max is passed
            // before Min.
            if (graphData != null && selectedChannels.Contains(index))
            {
                if (IsAnalogue((ChannelLabels)index))
                    graphDrawer.NewYAxis(graphControl, settings.Name, (ChannelLabels)index, settings.Max, settings.Min, graphData);
                else
                    graphDrawer.NewYAxis(graphControl, settings.Name, (ChannelLabels)index, settings.ScaleMax, settings.ScaleMin, graphData);
                graphControl.Invalidate();
                // Runs after NewYAxis so the status reads the Y axis as it is now set.
                ShowMarkerStatus();
            }
        }

        private void scaleBar_ValueChanged(object sender, EventArgs e)
        {
            // Applies to the channel selected in the list, which may be a channel that is not on
            // the Y axis.
            int index = channelList.SelectedIndex;
            if (index < 0)
                return;
            ChannelSettings settings = ChannelSettingsList.ChPropsList[index];
            settings.SetGrips(scaleBar.GripMin, scaleBar.GripMax);
            settings.SetScaleMinMax(scaleBar.ScaleMin, scaleBar.ScaleMax);
        }

        /// <summary>
        /// A changed channel setting (already saved) is redrawn
        /// </summary>
        private void ChannelSettingsList_ChannelSettingChanged(object sender, EventArgs e)
        {
            // The sender must be the ChannelSettings that changed; any other sender is ignored.
            ChannelSettings settings = sender as ChannelSettings;
            if (settings == null)
                return;
            // ItemNumber is taken as the channel's position in the list and in ChPropsList.
            int index = settings.ItemNumber;
            channelList.SetColour(index, settings.Colour);
            if (graphData != null && selectedChannels.Contains(index))
            {
                // A plotted channel is removed and plotted again so its curve takes up the new
                // settings. Decimal places are refreshed whether or not a log is loaded.
                graphDrawer.RemoveCurve(graphControl, (ChannelLabels)index);
                PlotChannel(index);
            }
            UpdateDecPlaces();
        }

        private void MainForm_Disposed(object sender, EventArgs e)
        {
            ChannelSettingsList.ChannelSettingChanged -= ChannelSettingsList_ChannelSettingChanged;
        }

        #endregion

        #region Readouts

        private void LoadValueBoxes()
        {
            int[] chosen =
            {
                Properties.Settings.Default.ChVal1,
                Properties.Settings.Default.ChVal2,
                Properties.Settings.Default.ChVal3,
                Properties.Settings.Default.ChVal4
            };
            for (int i = 0; i < valueBoxes.Length; i++)
            {
                // Each box gets its saved channel before ChannelIndexChanged is hooked.
                valueBoxes[i].ChosenItem = chosen[i];
                valueBoxes[i].ChannelIndexChanged += channelValues_ChannelIndexChanged;
            }
            UpdateDecPlaces();
        }

        private void channelValues_ChannelIndexChanged(object sender, EventArgs e)
        {
            // All four choices are saved whichever box changed. Decimal places, current values and
            // min and max then follow the new channel.
            Properties.Settings.Default.ChVal1 = channelValues1.ChosenItem;
            Properties.Settings.Default.ChVal2 = channelValues2.ChosenItem;
            Properties.Settings.Default.ChVal3 = channelValues3.ChosenItem;
            Properties.Settings.Default.ChVal4 = channelValues4.ChosenItem;
            Properties.Settings.Default.Save();
            UpdateDecPlaces();
            ShowValues();
            UpdateMinMax();
        }

        private void UpdateDecPlaces()
        {
            foreach (ChannelValues box in valueBoxes)
            {
                // A ChosenItem below zero means the box has no channel, and it is skipped.
                if (box.ChosenItem >= 0)
                    box.NoOfDecPlaces = ChannelSettingsList.ChPropsList[box.ChosenItem].DecPlaces;
            }
        }

        private void ShowValues()
        {
            // Nothing is shown while yValues reports no valid values.
            if (!yValues.IsValid)
                return;
            foreach (ChannelValues box in valueBoxes)
            {
                if (box.ChosenItem >= 0)
                    box.Value = yValues.GetValue(box.ChosenItem);
            }
            gear.Value = yValues.GearNumber.Value.ToString();
        }

        private void graphDrawer_OnShowValue(object sender, double time, int index1, int index2)
        {
            // index1 and index2 are passed on to FindYValues unchanged.
            if (graphData == null)
                return;
            yValues.FindYValues(time, graphData, index1, index2);
            ShowValues();
            ShowMarkerStatus();
        }

        /// <summary>
        /// Min and max of each box's channel over the visible time
        /// </summary>
        private void UpdateMinMax()
        {
            if (graphData == null)
                return;
            double start, end;
            // start and end are the graph times at the edges of the current view. Min and max are
            // found for each box's channel over that span only.
            graphDrawer.VisibleRange(out start, out end);
            yValues.FindMinMaxYValues(graphData, start, end);
            foreach (ChannelValues box in valueBoxes)
            {
                if (box.ChosenItem >= 0)
                {
                    Yvalues.MinMaxValues values = yValues.GetMinMax(box.ChosenItem);
                    box.Min = values.Min;
                    box.Max = values.Max;
                }
            }
        }

        private void graphDrawer_ViewChanged(object sender, EventArgs e)
        {
            // Zoom and pan share this handler: the lap labels are redrawn for the new view, and
            // min and max are taken over it.
            graphDrawer.DrawLapLabels();
            UpdateMinMax();
        }

        /// <summary>
        /// The blue marker and the red delta cursor of the Y axis channel
        /// </summary>
        private void ShowMarkerStatus()
        {
            string status = "";
            object channel = graphControl.GraphPane.YAxis.Tag;
            // Stays empty unless the Y axis Tag holds a ChannelLabels value.
            if (channel is ChannelLabels)
            {
                // The format follows the channel's decimal places, so DecPlaces 2 gives "F2" and
                // 1234.5 shows as 1234.50. Times are divided by 1000 and shown with three
                // decimals, so 15234 appears as 15.234 s.
                string format = "F" + ChannelSettingsList.ChPropsList[(int)channel].DecPlaces;
                double time, value;
                if (graphDrawer.GetMarker((ChannelLabels)channel, out time, out value))
                    status += String.Format("Marker: {0:F3} s  {1}   ", time / 1000, value.ToString(format));
                if (graphDrawer.GetDelta((ChannelLabels)channel, out time, out value))
                    status += String.Format("Delta: {0:F3} s  {1}", time / 1000, value.ToString(format));
            }
            markerStatus.Text = status;
        }

        #endregion

        #region View options

        private void ApplyViewOptions()
        {
            gridLinesMenuItem.Checked = Properties.Settings.Default.GridLines;
            zoomOptionMenuItem.Checked = Properties.Settings.Default.ZoomOption;
            ShowGridLines(gridLinesMenuItem.Checked);
            graphControl.IsEnableVZoom = zoomOptionMenuItem.Checked;
            int argb;
            // Background holds an ARGB int written as text, as backgroundMenuItem_Click saves it.
            // Text that doesn't parse leaves the chart fill unchanged.
            if (int.TryParse(Properties.Settings.Default.Background, out argb))
                graphControl.GraphPane.Chart.Fill = new Fill(Color.FromArgb(argb));
        }

        private void ShowGridLines(bool visible)
        {
            graphControl.GraphPane.XAxis.MajorGrid.IsVisible = visible;
            graphControl.GraphPane.YAxis.MajorGrid.IsVisible = visible;
            graphControl.Invalidate();
        }

        private void zoomOutAllMenuItem_Click(object sender, EventArgs e)
        {
            graphDrawer.ZoomOutAll();
            UpdateMinMax();
        }

        private void gridLinesMenuItem_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.GridLines = gridLinesMenuItem.Checked;
            Properties.Settings.Default.Save();
            ShowGridLines(gridLinesMenuItem.Checked);
        }

        private void backgroundMenuItem_Click(object sender, EventArgs e)
        {
            using (ColorDialog dialog = new ColorDialog())
            {
                // The dialog opens on the current chart colour. Only OK changes the fill and saves
                // the ARGB value that ApplyViewOptions reads at the next start.
                dialog.Color = graphControl.GraphPane.Chart.Fill.Color;
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    graphControl.GraphPane.Chart.Fill = new Fill(dialog.Color);
                    Properties.Settings.Default.Background = dialog.Color.ToArgb().ToString();
                    Properties.Settings.Default.Save();
                    graphControl.Invalidate();
                }
            }
        }

        private void zoomOptionMenuItem_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.ZoomOption = zoomOptionMenuItem.Checked;
            Properties.Settings.Default.Save();
            graphControl.IsEnableVZoom = zoomOptionMenuItem.Checked;
        }

        #endregion
    }
}
