/*
 * Checks the value boxes, the gear display and the status strip against a marker or a zoom on a
 * loaded log. Clicks are made at pixels converted from scale values. Expected numbers are worked
 * out from the time that the clicked pixel really maps to.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Xunit;
using ZedGraph;

namespace TalvaLor.Tests
{
    public class ReadoutTests
    {
        private static string Text(Control box, string label)
        {
            return TestHelpers.Find<Label>(box, label).Text;
        }

        [Fact]
        public void AMarkerBetweenSamplesShowsInterpolatedValuesAndGear()
        {
            TestHelpers.ResetSettings(s => s.SelectedChannels = "16,1");
            string path = TestHelpers.WriteLog("Talva R1", new[]
            {
                TestHelpers.Sample(0, 1, 2, 1000),
                TestHelpers.Sample(100, 1, 3, 2000),
                TestHelpers.Sample(200, 1, 4, 3000, emergency: 1),
                TestHelpers.Sample(300, 1, 5, 6000)
            });
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                Assert.True(form.OpenLog(path));
                ZedGraphControl graph = TestHelpers.Find<ZedGraphControl>(form, "graphControl");
                GraphPane pane = graph.GraphPane;
                PointF at = pane.GeneralTransform(190, 0.5, CoordType.AxisXY2Scale);
                // Click rounds to whole pixels, so the point is rounded here and mapped back to
                // the time it really hits, which lies between 151 and 199 ms.
                at = new PointF((float)Math.Round(at.X), (float)Math.Round(at.Y));
                double time, y;
                pane.ReverseTransform(at, out time, out y);
                Assert.InRange(time, 151, 199);

                TestHelpers.Click(graph, at);

                // Rpm is interpolated linearly between 2000 at 100 ms and 3000 at 200 ms, 10 per
                // ms, so at 190 ms it reads 2900.
                string rpm = Math.Round(2000 + (time - 100) * 10).ToString("F0");
                ChannelValues rpmBox = TestHelpers.Find<ChannelValues>(form, "channelValues2");
                Assert.Equal(rpm, Text(rpmBox, "ChannelValue"));
                // Gear isn't interpolated: the marker is past the midpoint, yet the display shows
                // 3, from the sample at 100 ms, not 4.
                Assert.Equal("3", Text(TestHelpers.Find<Gear>(form, "gear"), "GearName"));
                string status = TestHelpers.FindItem(form, "statusStrip", "markerStatus").Text;
                Assert.Contains(string.Format("Marker: {0:F3} s  {1}", time / 1000, rpm), status);

                ChannelValues fourthBox = TestHelpers.Find<ChannelValues>(form, "channelValues4");
                // Choosing a channel saves it as ChVal4. Emergency reads 100.00 here although the
                // marker lies between a 0 sample and a 1 sample.
                fourthBox.ChosenItem = (int)ChannelLabels.EMERGENCY;
                Assert.Equal("100.00", Text(fourthBox, "ChannelValue"));
                Assert.Equal((int)ChannelLabels.EMERGENCY, Properties.Settings.Default.ChVal4);
                TestHelpers.Find<ColouredCheckListBox>(form, "channelList").SelectedIndex = (int)ChannelLabels.EMERGENCY;
                // Selecting the emergency row switches the status value to that channel, shown
                // with two decimals.
                Assert.Equal(string.Format("Marker: {0:F3} s  100.00   ", time / 1000), TestHelpers.FindItem(form, "statusStrip", "markerStatus").Text);

                fourthBox.Value = double.NaN;
                fourthBox.Max = double.PositiveInfinity;
                // The expected NaN text comes from ToString, so it follows the current culture; an
                // infinite max leaves the max label empty.
                Assert.Equal(double.NaN.ToString("F2"), Text(fourthBox, "ChannelValue"));
                Assert.Equal("", Text(fourthBox, "MaxValue"));
            }
        }

        [Fact]
        public void MinAndMaxFollowAZoom()
        {
            TestHelpers.ResetSettings(s => s.SelectedChannels = "1");
            double[] rpms = { 1000, 2000, 3000, 6000, 5000, 4000, 1500, 2500 };
            string[] samples = new string[rpms.Length];
            for (int i = 0; i < rpms.Length; i++)
                samples[i] = TestHelpers.Sample(i * 100, 1, 2, rpms[i]);
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                Assert.True(form.OpenLog(TestHelpers.WriteLog("Talva R1", samples)));
                ZedGraphControl graph = TestHelpers.Find<ZedGraphControl>(form, "graphControl");
                ChannelValues rpmBox = TestHelpers.Find<ChannelValues>(form, "channelValues2");
                Assert.Equal("1000", Text(rpmBox, "MinValue"));
                Assert.Equal("6000", Text(rpmBox, "MaxValue"));

                PointF from = graph.GraphPane.GeneralTransform(250, 0.5, CoordType.AxisXY2Scale);
                PointF to = graph.GraphPane.GeneralTransform(550, 0.5, CoordType.AxisXY2Scale);
                // A left-button drag from 250 to 550 ms zooms X to that range.
                TestHelpers.Raise(graph, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, (int)from.X, (int)from.Y, 0));
                TestHelpers.Raise(graph, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, (int)to.X, (int)to.Y, 0));
                TestHelpers.Raise(graph, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, (int)to.X, (int)to.Y, 0));

                Assert.InRange(graph.GraphPane.XAxis.Scale.Min, 240, 260);
                Assert.InRange(graph.GraphPane.XAxis.Scale.Max, 540, 560);
                // Only the samples inside the window count, 6000, 5000 and 4000 at 300 to 500 ms.
                // The interpolated edge values, 4500 and 2750, would have given a lower min.
                Assert.Equal("4000", Text(rpmBox, "MinValue"));
                Assert.Equal("6000", Text(rpmBox, "MaxValue"));
            }
        }

        [Fact]
        public void TickingTheFirstChannelAfterALoadShowsMinAndMaxOverTheWholeLog()
        {
            TestHelpers.ResetSettings();
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                Assert.True(form.OpenLog(TestHelpers.WriteLog("Talva R1", new[]
                {
                    TestHelpers.Sample(0, 1, 2, 3000),
                    TestHelpers.Sample(100, 1, 3, 12480),
                    TestHelpers.Sample(200, 1, 4, 9000)
                })));
                ColouredCheckListBox list = TestHelpers.Find<ColouredCheckListBox>(form, "channelList");
                list.SelectedIndex = (int)ChannelLabels.ENGINE_RPM;

                TestHelpers.Raise(list, "OnKeyPress", new KeyPressEventArgs(' '));

                // No channel was ticked before, so ticking rpm must take its max over the whole
                // log, 12480 from the middle sample.
                Assert.Equal("12480", Text(TestHelpers.Find<ChannelValues>(form, "channelValues2"), "MaxValue"));
            }
        }
    }
}
