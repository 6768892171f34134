/*
 * Checks that marker keys move the marker to a sample and that the readouts follow it. A key
 * reaches the graph in two ways: straight to the focused graph, and through its scrollbar's
 * message preprocessing.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using Xunit;
using ZedGraph;

namespace TalvaLor.Tests
{
    public class NavigationTests
    {
        [Fact]
        public void UMovesTheMarkerToTheNextUpShift()
        {
            TestHelpers.ResetSettings(s => s.SelectedChannels = "1");
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                // Up-shift is active only at 200 and 300 ms, so U should stop at 200 ms, the first
                // of them, where rpm is 3000.
                Assert.True(form.OpenLog(TestHelpers.WriteLog("Talva R1", new[]
                {
                    TestHelpers.Sample(0, 1, 2, 1000),
                    TestHelpers.Sample(100, 1, 2, 2000),
                    TestHelpers.Sample(200, 1, 3, 3000, upActuator: 1),
                    TestHelpers.Sample(300, 1, 3, 4000, upActuator: 1),
                    TestHelpers.Sample(400, 1, 3, 3500)
                })));
                ZedGraphControl graph = TestHelpers.Find<ZedGraphControl>(form, "graphControl");
                // Focus is given and pending messages are pumped before the key, as for a real
                // keystroke.
                graph.Focus();
                Application.DoEvents();

                TestHelpers.Raise(graph, "OnKeyDown", new KeyEventArgs(Keys.U));

                // The status shows the time in seconds with three decimals, two spaces, then the
                // plotted channel's value followed by three spaces.
                Assert.Equal("Marker: 0.200 s  3000   ", TestHelpers.FindItem(form, "statusStrip", "markerStatus").Text);
                Assert.Equal("3000", TestHelpers.Find<Label>(TestHelpers.Find<ChannelValues>(form, "channelValues2"), "ChannelValue").Text);
                Assert.Contains(graph.GraphPane.GraphObjList.OfType<LineObj>(), line => line.Tag is int && !double.IsNaN(line.Location.Y1));
            }
        }

        [Fact]
        public void KeysReachTheGraphWhileItsScrollbarHasTheFocus()
        {
            TestHelpers.ResetSettings(s => { s.SelectedChannels = "1"; s.ChVal4 = (int)ChannelLabels.EMERGENCY; });
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                Assert.True(form.OpenLog(TestHelpers.WriteLog("Talva R1", new[]
                {
                    TestHelpers.Sample(0, 1, 2, 1000),
                    TestHelpers.Sample(100, 1, 2, 2000),
                    TestHelpers.Sample(200, 1, 3, 3000, emergency: 1)
                })));
                ZedGraphControl graph = TestHelpers.Find<ZedGraphControl>(form, "graphControl");
                // A click at 100 ms places the marker first, so End has to move it to the last
                // sample, at 200 ms.
                TestHelpers.Click(graph, graph.GraphPane.GeneralTransform(100, 0.5, CoordType.AxisXY2Scale));
                graph.HorizontalScrollbar.Focus();
                Application.DoEvents();
                Assert.True(graph.HorizontalScrollbar.Focused);

                // End goes through the scrollbar's PreProcessMessage, the path a keystroke takes
                // while the scrollbar has focus; the graph must still act on it.
                Message message = Message.Create(graph.HorizontalScrollbar.Handle, 0x0100, (IntPtr)Keys.End, IntPtr.Zero);
                graph.HorizontalScrollbar.PreProcessMessage(ref message);
                Application.DoEvents();

                Assert.StartsWith("Marker: 0.200 s  3000", TestHelpers.FindItem(form, "statusStrip", "markerStatus").Text);
                // The fourth box is set to the emergency channel and shows that sample's 1 as
                // 100.00.
                Assert.Equal("100.00", TestHelpers.Find<Label>(TestHelpers.Find<ChannelValues>(form, "channelValues4"), "ChannelValue").Text);
            }
        }
    }
}
