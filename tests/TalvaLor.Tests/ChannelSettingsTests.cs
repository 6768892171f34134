/*
 * Runs a real MainForm with one channel selected and a generated log, then changes a channel's
 * ChannelSettings the way the property grid or the scale bar would. Each test checks that the
 * change is saved at once in the matching comma-separated entry of Properties.Settings.Default and
 * that the curve in the graph pane is redrawn. The last test rebuilds the settings list under a
 * German culture and checks that saved values come back.
 */
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using Xunit;
using ZedGraph;

namespace TalvaLor.Tests
{
    public class ChannelSettingsTests
    {
        /// <summary>
        /// Each saved setting is one string with a comma-separated entry per channel, indexed by
        /// the ChannelLabels value.
        /// </summary>
        private static string Saved(string setting, ChannelLabels channel)
        {
            return setting.Split(',')[(int)channel];
        }

        /// <summary>
        /// Resets the settings so only this channel is shown, writes a log with one sample every
        /// 100 ms carrying the given throttle values, and selects the channel in the list so its
        /// settings fill the property grid.
        /// </summary>
        private static MainForm OpenWithChannel(ChannelLabels channel, int[] throttles)
        {
            TestHelpers.ResetSettings(s => s.SelectedChannels = ((int)channel).ToString());
            MainForm form = TestHelpers.ShowMainForm();
            Assert.True(form.OpenLog(TestHelpers.WriteLog("Talva R1",
                throttles.Select((throttle, i) => TestHelpers.Sample(i * 100, 1, 2, 1000, throttle: throttle)))));
            TestHelpers.Find<ColouredCheckListBox>(form, "channelList").SelectedIndex = (int)channel;
            return form;
        }

        [Fact]
        public void TimeOffsetAndFilterAreSavedAndRedrawn()
        {
            using (MainForm form = OpenWithChannel(ChannelLabels.THROTTLE, new[] { 0, 30, 90, 60 }))
            {
                ChannelSettings throttle = ChannelSettingsList.ChPropsList[(int)ChannelLabels.THROTTLE];
                Assert.Same(throttle, TestHelpers.Find<PropertyGrid>(form, "channelProperties").SelectedObject);
                GraphPane pane = TestHelpers.Find<ZedGraphControl>(form, "graphControl").GraphPane;

                // Samples are at 0, 100, 200 and 300 ms, so an offset of 50 should move every
                // point later by 50.
                throttle.TimeOffset = 50;
                Assert.Equal("50", Saved(Properties.Settings.Default.ChOffSet, ChannelLabels.THROTTLE));
                Assert.Equal(new double[] { 50, 150, 250, 350 }, Assert.Single(pane.CurveList).Points.Select(p => p.X));

                throttle.Filter = 1;
                Assert.Equal("1", Saved(Properties.Settings.Default.ChFilter, ChannelLabels.THROTTLE));
                // The Y values are scaled by 100 and rounded to nine places so that floating-point
                // noise from filtering throttles 0, 30, 90 and 60 does not break the exact
                // comparison.
                Assert.Equal(new double[] { 15, 40, 60, 75 }, Assert.Single(pane.CurveList).Points.Select(p => System.Math.Round(p.Y * 100, 9)));
            }
        }

        [Fact]
        public void TheScaleBarGripsSqueezeTheTrace()
        {
            using (MainForm form = OpenWithChannel(ChannelLabels.GCU_SUPPLY_V, new[] { 50, 50 }))
            {
                ScaleOffsetScrollbar bar = TestHelpers.Find<ScaleOffsetScrollbar>(form, "scaleBar");
                // The supply channel's scale starts with a top of 15.
                Assert.Equal(15, bar.RangeMax);

                // Pressing near the top grip and dragging down a quarter of the bar height should
                // move GripMax to about 0.75 and push ScaleMax out to 20.
                TestHelpers.Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                TestHelpers.Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5, 5 + bar.Height / 4, 0));

                ChannelSettings supply = ChannelSettingsList.ChPropsList[(int)ChannelLabels.GCU_SUPPLY_V];
                Assert.InRange(supply.GripMax, 0.74, 0.76);
                Assert.Equal(bar.ScaleMax, supply.ScaleMax);
                Assert.Equal(bar.ScaleMin, supply.ScaleMin);
                Assert.Equal(20, supply.ScaleMax);
                Assert.Equal("20", Saved(Properties.Settings.Default.ChScaleMax, ChannelLabels.GCU_SUPPLY_V));
                GraphPane pane = TestHelpers.Find<ZedGraphControl>(form, "graphControl").GraphPane;
                // Both samples carry 12.5 on this channel, so every point should sit at 12.5
                // normalised between the new scale bounds.
                double expected = (12.5 - supply.ScaleMin) / (supply.ScaleMax - supply.ScaleMin);
                Assert.All(Assert.Single(pane.CurveList).Points, p => Assert.Equal(expected, p.Y, 12));

                TestHelpers.Raise(bar, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 5, 5 + bar.Height / 4, 0));
                // After release, pressing halfway down and dragging to the top should leave
                // GripMax at 1 and move GripMin to about a quarter.
                TestHelpers.Raise(bar, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, bar.Height / 2, 0));
                TestHelpers.Raise(bar, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 5, 0, 0));
                Assert.Equal(1, supply.GripMax);
                Assert.InRange(supply.GripMin, 0.24, 0.26);
            }
        }

        [Fact]
        public void SavedSettingsComeBackAtInitialise()
        {
            TestHelpers.ResetSettings();
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            // A culture that writes 2.5 as 2,5 checks that the numbers survive the comma-separated
            // settings strings.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                ChannelSettingsList.Initialise();
                ChannelSettings air = ChannelSettingsList.ChPropsList[(int)ChannelLabels.AIR_PRESSURE];
                air.Colour = Color.Gold;
                air.Max = 200;
                air.ShowShading = true;
                air.TimeOffset = 2.5;

                // Initialising again builds new settings objects from what was saved, hence the
                // NotSame check.
                ChannelSettingsList.Initialise();

                ChannelSettings loaded = ChannelSettingsList.ChPropsList[(int)ChannelLabels.AIR_PRESSURE];
                Assert.NotSame(air, loaded);
                Assert.Equal(Color.Gold.ToArgb(), loaded.Colour.ToArgb());
                Assert.Equal(200, loaded.Max);
                Assert.True(loaded.ShowShading);
                Assert.Equal(2.5, loaded.TimeOffset);
                // A channel that was not touched should keep its default offset of zero.
                Assert.Equal(0, ChannelSettingsList.ChPropsList[(int)ChannelLabels.PUMP_STATUS].TimeOffset);
                Assert.Equal(ChannelSettingsList.Channelname.Length, ChannelSettingsList.ChPropsList.Count);
            }
            finally
            {
                // The culture is put back even when an assertion fails, so other tests run under
                // the culture they started with.
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
