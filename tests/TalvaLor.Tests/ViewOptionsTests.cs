/*
 * Checks the view menu options against the graph. A saved background colour is applied, and grid
 * lines and vertical zoom toggle and are saved. With vertical zoom on, the wheel zooms both X and
 * Y2, and Zoom Out All brings back the whole log.
 */
using System.Drawing;
using System.Windows.Forms;

using Xunit;
using ZedGraph;

namespace TalvaLor.Tests
{
    public class ViewOptionsTests
    {
        [Fact]
        public void ViewOptionsChangeTheGraphAreSavedAndZoomOutAllShowsTheWholeLog()
        {
            TestHelpers.ResetSettings(s =>
            {
                s.SelectedChannels = "1";
                // Colours are stored as ARGB integer text.
                s.Background = Color.Navy.ToArgb().ToString();
            });
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                ZedGraphControl graph = TestHelpers.Find<ZedGraphControl>(form, "graphControl");
                GraphPane pane = graph.GraphPane;
                Assert.Equal(Color.Navy.ToArgb(), pane.Chart.Fill.Color.ToArgb());
                // Defaults show grid lines on both axes and leave vertical zoom off.
                Assert.True(pane.XAxis.MajorGrid.IsVisible && pane.YAxis.MajorGrid.IsVisible);
                Assert.False(graph.IsEnableVZoom);

                TestHelpers.FindItem(form, "menuStrip", "gridLinesMenuItem").PerformClick();
                Assert.False(pane.XAxis.MajorGrid.IsVisible || pane.YAxis.MajorGrid.IsVisible);
                Assert.False(Properties.Settings.Default.GridLines);

                TestHelpers.FindItem(form, "menuStrip", "zoomOptionMenuItem").PerformClick();
                Assert.True(graph.IsEnableVZoom);
                Assert.True(Properties.Settings.Default.ZoomOption);

                Assert.True(form.OpenLog(TestHelpers.WriteLog("Talva R1", new[]
                {
                    TestHelpers.Sample(0, 1, 2, 1000),
                    TestHelpers.Sample(1000, 1, 2, 2000),
                    TestHelpers.Sample(2000, 1, 2, 3000)
                })));
                PointF middle = pane.GeneralTransform(1000, 0.5, CoordType.AxisXY2Scale);
                // Two wheel notches, delta 240, at the middle of a 0 to 2000 ms log narrow X to
                // about 1600 ms and Y2 to about 0.8 of its range.
                TestHelpers.Raise(graph, "OnMouseWheel", new MouseEventArgs(MouseButtons.None, 0, (int)middle.X, (int)middle.Y, 240));
                Assert.InRange(pane.XAxis.Scale.Max - pane.XAxis.Scale.Min, 1500, 1700);
                Assert.InRange(pane.Y2Axis.Scale.Max - pane.Y2Axis.Scale.Min, 0.75, 0.85);

                // Zoom Out All returns X to exactly the first and last sample times and Y2 to 0 to
                // 1.
                TestHelpers.FindItem(form, "menuStrip", "zoomOutAllMenuItem").PerformClick();
                Assert.Equal(0, pane.XAxis.Scale.Min);
                Assert.Equal(2000, pane.XAxis.Scale.Max);
                Assert.Equal(0, pane.Y2Axis.Scale.Min);
                Assert.Equal(1, pane.Y2Axis.Scale.Max);
            }
        }
    }
}
