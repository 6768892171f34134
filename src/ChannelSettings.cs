/*
 * Holds one channel's display settings and raises ChannelSettingChanged, with the channel as
 * sender and null arguments, when most of them change. Each Set_ method assigns and raises only
 * when the new value differs, so assigning the same value again is silent. The Min and Max setters
 * also reset the grips to 0..1 and the scale to the full min..max range. The GripMin, GripMax,
 * ScaleMin and ScaleMax setters write their fields directly without raising, while SetGrips and
 * SetScaleMinMax change a pair and raise once.
 */
using System;
using System.Drawing;

namespace TalvaLor
{
    public class ChannelSettings
    {
        #region Events

        public event EventHandler<EventArgs> ChannelSettingChanged;

        #endregion

        #region private variables

        private int itemNumber;
        private string name;
        private Color colour;
        private double min;
        private double max;
        private double gripMin;
        private double gripMax;
        private double scaleMin;
        private double scaleMax;
        private double filter;
        private double timeOffset;
        private bool showSamples;
        private bool showShading;
        private int decPlaces;

        #endregion

        #region public properties

        public int ItemNumber{ get { return itemNumber; } set { Set_itemNumber(value); } }
        public string Name{ get { return name; } set { Set_name(value); } }
        public Color Colour{ get { return colour; } set { Set_colour(value); } }
        public double Min{ get { return min; } set { Set_min(value); } }
        public double Max { get { return max; } set { Set_max(value); } }
        /// <summary>
        /// Plain assignment: unlike the other settable properties, this and the next three raise no
        /// event, so callers that need a notification use SetGrips or SetScaleMinMax.
        /// </summary>
        public double GripMin{ get { return gripMin; } set {gripMin=value;} }
        public double GripMax { get { return gripMax; } set { gripMax = value; } }
        public double ScaleMin { get { return scaleMin; } set {scaleMin = value; } }
        public double ScaleMax { get { return scaleMax; } set { scaleMax = value; } }
        public double Filter { get { return filter; } set { Set_filter(value); } }
        public double TimeOffset { get { return timeOffset; } set { Set_timeOffset(value); } }
        public bool ShowSamples { get { return showSamples; } set { Set_showSamples(value); } }
        public bool ShowShading { get { return showShading; } set { Set_showShading(value); } }
        public int DecPlaces { get { return decPlaces; } set { Set_decPlaces(value); } }

        #endregion

        #region constructors

        /// <summary>
        /// Grips start as the full 0..1 span; every other field keeps its type default, such as
        /// zero, false, a null name or an empty colour.
        /// </summary>
        public ChannelSettings()
        {
            gripMin = 0;
            gripMax = 1;
        }

        #endregion

        #region Private Methods

        private void Set_decPlaces(int value)
        {
            if (decPlaces != value) { decPlaces = value; DoChange(); }
        }
        private void Set_itemNumber(int value)
        {
            if (itemNumber != value){ itemNumber = value; DoChange(); }
        }
        private void Set_name(string value)
        {
            // A null current name always counts as a change, so the first assignment raises the
            // event even when the value is null.
            if ((name==null) || !name.Equals(value)) { name = value; DoChange(); }
        }
        private void Set_colour(Color value)
        {
            if (colour != value) { colour = value; DoChange(); }
        }
        private void Set_min(double value) 
        {
            // Changing Min resets the view: grips go back to 0..1 and the scale runs from the new
            // min to the current max, e.g. min 10 with max 100 gives a scale of 10..100.
            if (min != value) { min = value; gripMin=0; gripMax=1; scaleMin= value; scaleMax = max; DoChange(); }
        }
        private void Set_max(double value) 
        {
            // Same reset as Set_min from the other end: the scale runs from the current min up to
            // the new max.
            if (max != value) { scaleMin = min; gripMin = 0; max = value; gripMax = 1; scaleMax = value; DoChange(); }
        }
        public void SetScaleMinMax(double mini, double maxi)
        {
            // Both bounds are written together, so a change to either one raises the event only
            // once.
            if ((scaleMin!=mini)||(scaleMax!=maxi)){scaleMin = mini; scaleMax = maxi; DoChange();}
        }
        public void SetGrips(double mini, double maxi)
        {
            if ((gripMin != mini) || (gripMax != maxi)) { gripMin = mini; gripMax = maxi; DoChange(); }
        }
        private void Set_filter(double value)
        {
            if (filter != value) { filter = value; DoChange(); }
        }

        private void Set_timeOffset(double value)
        {
            if (timeOffset != value) { timeOffset = value; DoChange(); }
        }

        private void Set_showSamples(bool value)
        {
            if (showSamples != value) { showSamples = value; DoChange(); }
        }

        private void Set_showShading(bool value)
        {
            if (showShading != value) { showShading = value; DoChange(); }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Handlers receive null rather than EventArgs.Empty as the event arguments.
        /// </summary>
        private void DoChange() { if (ChannelSettingChanged != null) ChannelSettingChanged(this, null); }

        #endregion



    }
}
