/*
 * Checks how laps are found in a log and how Shift+PageDown moves the graph view from one lap to
 * the next. The same seven samples are used for both tests.
 */
using System.Linq;
using System.Windows.Forms;

using Xunit;
using ZedGraph;

namespace TalvaLor.Tests
{
    public class LapTests
    {
        /// <summary>
        /// Lap numbers run 1, 1, 2, 2, 2, 3, 3 at 100 ms steps.
        /// </summary>
        private static readonly string[] Samples =
        {
            TestHelpers.Sample(0, 1, 2, 1000),
            TestHelpers.Sample(100, 1, 2, 1000),
            TestHelpers.Sample(200, 2, 2, 1000),
            TestHelpers.Sample(300, 2, 2, 1000),
            TestHelpers.Sample(400, 2, 2, 1000),
            TestHelpers.Sample(500, 3, 2, 1000),
            TestHelpers.Sample(600, 3, 2, 1000)
        };

        [Fact]
        public void LapsStartWhereTheLapNumberChanges()
        {
            GraphData data = new GraphData();
            Assert.True(data.GReadFile(TestHelpers.WriteLog("Talva R1", Samples)));
            LapLabels laps = new LapLabels();

            laps.CalculateLapLabels(data);

            Assert.Equal(new[] { 1, 2, 3 }, laps.LapList.Select(l => l.LapNumber));
            Assert.Equal(new double[] { 0, 200, 500 }, laps.LapList.Select(l => l.StartTime));
            // Each lap ends at the last sample before the lap number changes, so lap 2 runs from
            // 200 to 400.
            Assert.Equal(new double[] { 100, 400, 600 }, laps.LapList.Select(l => l.EndTime));
        }

        [Fact]
        public void ShiftPageDownMovesTheViewToTheNextLapAndLabelsIt()
        {
            TestHelpers.ResetSettings(s => s.SelectedChannels = "1");
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                Assert.True(form.OpenLog(TestHelpers.WriteLog("Talva R1", Samples)));
                ZedGraphControl graph = TestHelpers.Find<ZedGraphControl>(form, "graphControl");
                GraphPane pane = graph.GraphPane;
                // The view is narrowed to 0 to 150, so the jump should keep that span of 150.
                pane.XAxis.Scale.Max = 150;
                graph.Focus();
                Application.DoEvents();

                TestHelpers.Raise(graph, "OnKeyDown", new KeyEventArgs(Keys.PageDown | Keys.Shift));

                // The view should start where lap 2 starts and end 150 later, with a single "Lap
                // 2" label added.
                Assert.Equal(200, pane.XAxis.Scale.Min);
                Assert.Equal(350, pane.XAxis.Scale.Max);
                TextObj label = Assert.Single(pane.GraphObjList.OfType<TextObj>());
                Assert.Equal("Lap 2", label.Text);
            }
        }
    }
}
