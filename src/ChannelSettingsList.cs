/*
 * Keeps the settings for every data channel in static parallel arrays indexed by channel position.
 * The arrays start with built-in defaults and are overridden from comma-separated strings in the
 * application settings. Initialise must run first: it parses each stored string into its array,
 * then builds one ChannelSettings per channel name into ChPropsList and subscribes to each one's
 * change event. When any channel later changes, SettingChanged copies every channel back into the
 * arrays, rewrites all the stored strings, saves them and re-raises the static
 * ChannelSettingChanged. The meChangeing flag stops that write-back while the list is being built.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace TalvaLor
{
    public class ChannelSettingsList
    {
        #region Events

        /// <summary>
        /// Static event, raised with the changed ChannelSettings as sender and null arguments,
        /// after the new values have been saved.
        /// </summary>
        public static event EventHandler<EventArgs> ChannelSettingChanged;

        #endregion

        #region Private varaibles

        /// <summary>
        /// Rebuilt from scratch by each Initialise call; each item's ItemNumber equals its index,
        /// and SettingChanged uses that number to address the arrays.
        /// </summary>
        private static List<ChannelSettings> chPropsList = new List<ChannelSettings>();
        /// <summary>
        /// Fixes the channel count and order: every per-channel array below is sized from this
        /// array or listed in this order, and position i in each stored string belongs to channel
        /// i.
        /// </summary>
        private static string[] channelName =
        {"Gear volts",
        "Engine rpm",
        "Throttle",
        "Cut request",
        "Blip request",
        "Air pressure",
        "Pump status",
        "GCU supply v",
        "Up paddle",
        "Down paddle",
        "Reverse buttton",
        "Limp Home Mode",
        "Clutch",
        "Auto mode up active",
        "Auto mode down active",
        "Neutral button",
        "Emergency",
        "Up actuator",
        "Down actuator",
        "Shift declined",
        "Aux output",
        "Analogue paddle"};

        /// <summary>
        /// Range minimums default to zero through array initialisation; the explicit max list gives
        /// each channel's upper bound in channel order.
        /// </summary>
        private static double[] min = new double[channelName.Length];
        private static double[] max =
        {
            5,
            15000,
            100,
            110,
            110,
            154,
            110,
            15,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            5
        };

        /// <summary>
        /// Scale defaults mirror the range defaults: zero up to the same upper bound for each
        /// channel.
        /// </summary>
        private static double[] scalingMin = new double[channelName.Length];
        private static double[] scalingMax =
        {
            5,
            15000,
            100,
            110,
            110,
            154,
            110,
            15,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            110,
            5};

        /// <summary>
        /// Grips default to the full 0..1 span for every channel.
        /// </summary>
        private static double[] gripMin = new double[channelName.Length];
        private static double[] gripMax = {
                                      1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1,
            1};

        /// <summary>
        /// Filter, time offset and both display flags default to zero or false until stored values
        /// replace them.
        /// </summary>
        private static double[] filter = new double[channelName.Length];
        private static double[] timeOffSet = new double[channelName.Length];
        private static bool[] showSamples = new bool[channelName.Length];
        private static bool[] showShading = new bool[channelName.Length];

        /// <summary>
        /// Decimal places come only from this table: they are applied to each channel but never
        /// copied back or saved.
        /// </summary>
        private static int[] NumberOfDecPlaces = { 2, 0, 0, 2, 2, 0, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2, 2 };

        /// <summary>
        /// True while SetChPropDefaults runs; SettingChanged does nothing while it is set.
        /// </summary>
        private static bool meChangeing = false;

        /// <summary>
        /// Default channel colours. Stored ARGB values replace them on load, and they are rewritten
        /// from the channels on every change; the length of this array also sets how many entries
        /// each saved string gets.
        /// </summary>
        private static System.Drawing.Color[] colours= {
            Color.DeepSkyBlue,
            Color.Crimson,
            Color.Blue,
            Color.DarkOliveGreen,
            Color.DarkOrange,
            Color.DarkCyan,
            Color.DarkViolet,
            Color.IndianRed,
            Color.MediumPurple,
            Color.DarkSalmon,
            Color.Maroon,
            Color.DarkSeaGreen,
            Color.DarkOrange,
            Color.DarkSalmon,
            Color.DarkSlateGray,
            Color.BlueViolet,
            Color.Chartreuse,
            Color.Coral,
            Color.Crimson,
            Color.DarkCyan,
            Color.DarkGreen,
            Color.PaleVioletRed};

        #endregion

        #region Public Properties

        /// <summary>
        /// Both properties return the live list and the name array themselves, so edits made by
        /// callers act on the shared state.
        /// </summary>
        public static List<ChannelSettings> ChPropsList { get { return chPropsList; } }
        public static string[] Channelname { get { return channelName; } }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each call clears and rebuilds ChPropsList; objects from an earlier call stay subscribed,
        /// but SettingChanged reads only the current list.
        /// </summary>
        public static void Initialise() { SetChPropDefaults(); }

        #endregion

        #region Private Methods

        private static void SetChPropDefaults()
        {
            meChangeing = true;
            chPropsList.Clear();
            try
            {
                // Migrates previously stored user settings, then clears the flag and saves it so
                // the migration runs once.
                if (Properties.Settings.Default.UpgradeRequired)
                {
                    Properties.Settings.Default.Upgrade();
                    Properties.Settings.Default.UpgradeRequired = false;
                    Properties.Settings.Default.Save();
                }

                // Colours are stored as signed ARGB integers, as ColoursToString writes them;
                // empty entries keep the default colour and entries beyond the channel count are
                // ignored.
                string col = TalvaLor.Properties.Settings.Default.ChColours;
                string[] strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < colours.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            colours[i] = Color.FromArgb(int.Parse(strNos[i]));
                        }
                    }
                }

                // Same parse pattern as the colours: e.g. "0.5,,2" sets filter[0] to 0.5, leaves
                // filter[1] at its default and sets filter[2] to 2. Invariant culture keeps the
                // dot as decimal separator whatever the user's locale.
                col = TalvaLor.Properties.Settings.Default.ChFilter;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < filter.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            filter[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }

                col = TalvaLor.Properties.Settings.Default.ChRangeMin;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < min.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            // For indices that cast to CUT_REQUEST, BLIP_REQUEST or PUMP_STATUS,
                            // continue skips to the next index, so the stored minimum is ignored
                            // and the default kept. For every other index, break only leaves the
                            // switch, or no case matches, and the value is parsed.
                            switch ((ChannelLabels)i)
                            {
                                case ChannelLabels.GEAR_VOLTS:
                                    break;
                                case ChannelLabels.ENGINE_RPM:
                                    break;
                                case ChannelLabels.THROTTLE:
                                    break;
                                case ChannelLabels.CUT_REQUEST:
                                    continue;
                                case ChannelLabels.BLIP_REQUEST:
                                    continue;
                                case ChannelLabels.AIR_PRESSURE:
                                    break;
                                case ChannelLabels.PUMP_STATUS:
                                    continue;
                                case ChannelLabels.GCU_SUPPLY_V:
                                    break;
                                case ChannelLabels.ANALOGUE_PADDLE:
                                    break;

                            }

                            min[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }

                col = TalvaLor.Properties.Settings.Default.ChScaleMin;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < scalingMin.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            // Same channel exclusions as for the range minimum: the listed
                            // channels keep their default scale minimum.
                            switch ((ChannelLabels)i)
                            {
                                case ChannelLabels.GEAR_VOLTS:
                                    break;
                                case ChannelLabels.ENGINE_RPM:
                                    break;
                                case ChannelLabels.THROTTLE:
                                    break;
                                case ChannelLabels.CUT_REQUEST:
                                    continue;
                                case ChannelLabels.BLIP_REQUEST:
                                    continue;
                                case ChannelLabels.AIR_PRESSURE:
                                    break;
                                case ChannelLabels.PUMP_STATUS:
                                    continue;
                                case ChannelLabels.GCU_SUPPLY_V:
                                    break;
                                case ChannelLabels.ANALOGUE_PADDLE:
                                    break;

                            }

                            scalingMin[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }

                col = TalvaLor.Properties.Settings.Default.ChRangeMax;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < max.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            // Same exclusions again: the listed channels keep their default range
                            // maximum.
                            switch ((ChannelLabels)i)
                            {
                                case ChannelLabels.GEAR_VOLTS:
                                    break;
                                case ChannelLabels.ENGINE_RPM:
                                    break;
                                case ChannelLabels.THROTTLE:
                                    break;
                                case ChannelLabels.CUT_REQUEST:
                                    continue;
                                case ChannelLabels.BLIP_REQUEST:
                                    continue;
                                case ChannelLabels.AIR_PRESSURE:
                                    break;
                                case ChannelLabels.PUMP_STATUS:
                                    continue;
                                case ChannelLabels.GCU_SUPPLY_V:
                                    break;
                                case ChannelLabels.ANALOGUE_PADDLE:
                                    break;

                            }

                            max[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }

                col = TalvaLor.Properties.Settings.Default.ChScaleMax;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < scalingMax.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            // Same exclusions: the listed channels keep their default scale
                            // maximum.
                            switch ((ChannelLabels)i)
                            {
                                case ChannelLabels.GEAR_VOLTS:
                                    break;
                                case ChannelLabels.ENGINE_RPM:
                                    break;
                                case ChannelLabels.THROTTLE:
                                    break;
                                case ChannelLabels.CUT_REQUEST:
                                    continue;
                                case ChannelLabels.BLIP_REQUEST:
                                    continue;
                                case ChannelLabels.AIR_PRESSURE:
                                    break;
                                case ChannelLabels.PUMP_STATUS:
                                    continue;
                                case ChannelLabels.GCU_SUPPLY_V:
                                    break;
                                case ChannelLabels.ANALOGUE_PADDLE:
                                    break;

                            }

                            scalingMax[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }

                // Grip, offset and flag strings have no per-channel exclusions.
                col = TalvaLor.Properties.Settings.Default.ChGripMin;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < gripMin.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            gripMin[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }
                col = TalvaLor.Properties.Settings.Default.ChGripMax;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < gripMax.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            gripMax[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }
                col = TalvaLor.Properties.Settings.Default.ChOffSet;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < timeOffSet.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            timeOffSet[i] = double.Parse(strNos[i], CultureInfo.InvariantCulture);
                        }
                    }
                }

                // Boolean.Parse accepts True or False in any letter case, which matches what
                // BoolToString writes; any other text throws and aborts the whole load.
                col = TalvaLor.Properties.Settings.Default.ChShow;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < showSamples.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            showSamples[i] = Boolean.Parse(strNos[i]);
                        }
                    }
                }

                col = TalvaLor.Properties.Settings.Default.ChShading;
                strNos = col.Split(',');
                for (int i = 0; i < strNos.Length; i++)
                {
                    if (i < showShading.Length)
                    {
                        if (!String.IsNullOrEmpty(strNos[i]))
                        {
                            showShading[i] = Boolean.Parse(strNos[i]);
                        }
                    }
                }


                // Channels are built only after every string has been parsed, so a parse failure
                // above leaves ChPropsList empty.
                for (int i = 0; i < channelName.Length; i++)
                {
                    ChannelSettings chProps = new ChannelSettings();
                    chProps.Colour = colours[i];
                    chProps.Filter = filter[i];
                    chProps.ItemNumber = i;
                    // Max must be set before Min, and both before the grips and scale. The Max and
                    // Min setters reset the grips to 0..1 and the scale to min..max, and the
                    // direct assignments that follow restore the loaded values; e.g. a loaded
                    // scale of 0..8000 on a 0..15000 range would otherwise end up as 0..15000.
                    chProps.Max = max[i];
                    chProps.Min = min[i];
                    chProps.GripMax = gripMax[i];
                    chProps.GripMin = gripMin[i];
                    chProps.ScaleMax = scalingMax[i];
                    chProps.ScaleMin = scalingMin[i];
                    chProps.Name = channelName[i];
                    chProps.ShowSamples = showSamples[i];
                    chProps.ShowShading = showShading[i];
                    chProps.TimeOffset = timeOffSet[i];
                    chProps.DecPlaces = NumberOfDecPlaces[i];
                    // Subscribed last, so the setters above raise nothing that reaches
                    // SettingChanged.
                    chProps.ChannelSettingChanged += new EventHandler<EventArgs>(SettingChanged);
                    chPropsList.Add(chProps);
                }
            }
            catch (Exception ex)
            {
                // Any failure is shown to the user and swallowed; meChangeing is still reset
                // below.
                System.Windows.Forms.MessageBox.Show("Error (SetChPropDefaults): " + ex.Message);
            }

            meChangeing = false;
        }

        private static void SettingChanged(object sender, EventArgs e)
        {
            try
            {
                // Every channel is copied back, not only the sender, so the arrays and stored
                // strings match the whole list.
                if (!meChangeing)
                {
                    foreach (ChannelSettings cp in chPropsList)
                    {
                        // ItemNumber selects the slot, so it must stay within the array bounds;
                        // DecPlaces and Name are not written back.
                        colours[cp.ItemNumber] = cp.Colour;
                        filter[cp.ItemNumber] = cp.Filter;
                        gripMax[cp.ItemNumber] = cp.GripMax;
                        gripMin[cp.ItemNumber] = cp.GripMin;
                        max[cp.ItemNumber] = cp.Max;
                        min[cp.ItemNumber] = cp.Min;
                        scalingMax[cp.ItemNumber] = cp.ScaleMax;
                        scalingMin[cp.ItemNumber] = cp.ScaleMin;
                        showSamples[cp.ItemNumber] = cp.ShowSamples;
                        showShading[cp.ItemNumber] = cp.ShowShading;
                        timeOffSet[cp.ItemNumber] = cp.TimeOffset;
                    }

                    // Every stored string is rewritten and saved on each single change.
                    Properties.Settings.Default.ChColours = ColoursToString();
                    Properties.Settings.Default.ChFilter = doubleToString(filter);
                    Properties.Settings.Default.ChGripMax = doubleToString(gripMax);
                    Properties.Settings.Default.ChGripMin = doubleToString(gripMin);
                    Properties.Settings.Default.ChRangeMax = doubleToString(max);
                    Properties.Settings.Default.ChRangeMin = doubleToString(min);
                    Properties.Settings.Default.ChScaleMax = doubleToString(scalingMax);
                    Properties.Settings.Default.ChScaleMin = doubleToString(scalingMin);
                    Properties.Settings.Default.ChShow = BoolToString(showSamples);
                    Properties.Settings.Default.ChShading = BoolToString(showShading);
                    Properties.Settings.Default.ChOffSet = doubleToString(timeOffSet);
                    Properties.Settings.Default.Save();

                    // Raised only after the save, passing on the ChannelSettings that changed.
                    if (ChannelSettingChanged != null)
                        ChannelSettingChanged(sender, null);
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show("Error (SettingChanged): " + ex.Message);
            }
        }

        /// <summary>
        /// The entry count comes from colours, one entry per channel, not from the array passed in;
        /// e.g. all-false flags give "False,False,...,False" with no trailing comma.
        /// </summary>
        private static string BoolToString(bool[] bools)
        {
            string s = "";
            for (int i = 0; i < colours.Length; i++)
            {
                s += bools[i].ToString();
                if (i < colours.Length - 1) s += ',';
            }
            return s;
        }

        /// <summary>
        /// Invariant culture writes a dot as decimal separator, which matches the invariant parse
        /// in SetChPropDefaults.
        /// </summary>
        private static string doubleToString(double[] numbers)
        {
            string s = "";
            for (int i = 0; i < colours.Length; i++)
            {
                s += numbers[i].ToString(CultureInfo.InvariantCulture);
                if (i < colours.Length - 1) s += ',';
            }
            return s;
        }

        /// <summary>
        /// ToArgb gives a signed int, so opaque colours come out negative; Color.FromArgb reads the
        /// value back on load, where a named colour returns as an unnamed one with the same ARGB.
        /// </summary>
        private static string ColoursToString()
        {
            string s = "";
            for (int i = 0; i < colours.Length; i++)
            {
                int j = colours[i].ToArgb();
                s += j.ToString();
                if (i < colours.Length - 1) s += ',';
            }
            return s;
        }

        #endregion
    }
}
