/*
 * Drives the main window end to end. Each test saves settings as an earlier session would, writes
 * a small log to a temporary folder, shows the form, then opens the log or clicks and types in the
 * channel list and checks the curves, axes and saved settings. One test draws a list row directly,
 * and the splash test checks only its thread's lifetime.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

using Xunit;
using ZedGraph;

namespace TalvaLor.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Four readings 100 ms apart, at laps 1, 1, 2, 2 and gears 2, 3, 4, 4; the rpm values
        /// 1000, 2000, 3000 and 6000 are what the curve checks below trace.
        /// </summary>
        private static readonly string[] Samples =
        {
            TestHelpers.Sample(0, 1, 2, 1000),
            TestHelpers.Sample(100, 1, 3, 2000),
            TestHelpers.Sample(200, 2, 4, 3000),
            TestHelpers.Sample(300, 2, 4, 6000)
        };

        [Fact]
        public void TheSplashShowsOnItsOwnThreadUntilStopped()
        {
            SplashWorker worker = new SplashWorker();
            Thread thread = Program.StartSplash(worker);
            Assert.True(thread.IsAlive);

            // RequestStop runs on a pool thread and both waits stop at five seconds, so a splash
            // that never stops fails the test instead of hanging the run.
            Assert.True(Task.Run(() => worker.RequestStop()).Wait(5000));
            Assert.True(thread.Join(5000));
        }

        [Fact]
        public void StartRestoresTicksOpenPlotsThemAndASelectedOneIsTheYAxis()
        {
            Color saved = Color.FromArgb(255, 10, 20, 30);
            TestHelpers.ResetSettings(s =>
            {
                // Channels 16 and 1 start ticked; the colour list leaves entry 0 empty and gives
                // entry 1 the colour that the list must restore.
                s.SelectedChannels = "16,1";
                s.ChColours = "," + saved.ToArgb();
            });
            string path = TestHelpers.WriteLog("Talva R1", Samples);
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                ColouredCheckListBox list = TestHelpers.Find<ColouredCheckListBox>(form, "channelList");
                Assert.Equal(ChannelSettingsList.Channelname, list.Items.Cast<string>());
                Assert.Equal(saved.ToArgb(), list.GetColour(1).ToArgb());

                Assert.True(form.OpenLog(path));

                GraphPane pane = TestHelpers.Find<ZedGraphControl>(form, "graphControl").GraphPane;
                Assert.Equal(2, pane.CurveList.Count);
                CurveItem curve = pane.CurveList.Single(c => (int)c.Tag == 1);
                Assert.Equal(new double[] { 0, 100, 200, 300 }, curve.Points.Select(p => p.X));
                // Plotted Y is the raw value divided by 15000, so the 6000 rpm sample sits at 0.4,
                // while X stays in milliseconds and its scale spans exactly 0 to 300.
                Assert.Equal(new double[] { 1000, 2000, 3000, 6000 }.Select(v => v / 15000), curve.Points.Select(p => p.Y));
                Assert.Equal(0, pane.XAxis.Scale.Min);
                Assert.Equal(300, pane.XAxis.Scale.Max);
                Assert.Contains("run.gsv", form.Text);
                Assert.Contains("Talva R1", form.Text);

                // With both channels ticked the left axis starts on ENGINE_RPM; selecting a row,
                // without ticking it, moves the axis to that channel with its own title and a top
                // of 110.
                Assert.Equal(ChannelLabels.ENGINE_RPM, pane.YAxis.Tag);
                list.SelectedIndex = (int)ChannelLabels.EMERGENCY;
                Assert.Equal(ChannelLabels.EMERGENCY, pane.YAxis.Tag);
                Assert.Equal("Emergency", pane.YAxis.Title.Text);
                Assert.Equal(110, pane.YAxis.Scale.Max);
            }
        }

        [Fact]
        public void TickingAndUntickingAChannelAddsAndRemovesItsCurve()
        {
            TestHelpers.ResetSettings();
            string path = TestHelpers.WriteLog("Talva R1", Samples);
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                Assert.True(form.OpenLog(path));
                ColouredCheckListBox list = TestHelpers.Find<ColouredCheckListBox>(form, "channelList");
                GraphPane pane = TestHelpers.Find<ZedGraphControl>(form, "graphControl").GraphPane;

                // The click lands 6 pixels into the row, on its check box, so one click both
                // selects and ticks the channel; the saved setting then holds only its index, 16.
                Rectangle item = list.GetItemRectangle((int)ChannelLabels.EMERGENCY);
                TestHelpers.Raise(list, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, item.X + 6, item.Y + item.Height / 2, 0));
                Assert.Equal((int)ChannelLabels.EMERGENCY, list.SelectedIndex);
                CurveItem curve = Assert.Single(pane.CurveList);
                Assert.Equal((int)ChannelLabels.EMERGENCY, curve.Tag);
                Assert.Equal("16", Properties.Settings.Default.SelectedChannels);

                // Space on the selected row unticks it, which removes the curve and empties the
                // saved list.
                TestHelpers.Raise(list, "OnKeyPress", new KeyPressEventArgs(' '));
                Assert.Empty(pane.CurveList);
                Assert.Equal("", Properties.Settings.Default.SelectedChannels);
            }
        }

        [Fact]
        public void AChannelListOfMoreThanItsColoursIsStillDrawn()
        {
            using (ColouredCheckListBox list = new ColouredCheckListBox())
            using (Bitmap bitmap = new Bitmap(200, 20))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            {
                // A colour is set for row 23 of 24, and the test passes when drawing that row
                // through the base ListBox's OnDrawItem throws nothing.
                for (int i = 0; i < 24; i++)
                    list.Items.Add("Channel " + i);
                list.SetColour(23, Color.Gold);
                typeof(ListBox).GetMethod("OnDrawItem", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(list,
                    new object[] { new DrawItemEventArgs(graphics, list.Font, new Rectangle(0, 0, 200, 20), 23, DrawItemState.None) });
            }
        }

        [Fact]
        public void AnUnreadableFileLeavesTheLoadedLog()
        {
            TestHelpers.ResetSettings(s => s.SelectedChannels = "1");
            string path = TestHelpers.WriteLog("Talva R1", Samples);
            using (MainForm form = TestHelpers.ShowMainForm())
            {
                Assert.True(form.OpenLog(path));
                string title = form.Text;

                // A missing file returns false and keeps the loaded log: the single curve still
                // has four points and the title is unchanged.
                Assert.False(form.OpenLog(path + ".missing"));

                GraphPane pane = TestHelpers.Find<ZedGraphControl>(form, "graphControl").GraphPane;
                Assert.Equal(4, Assert.Single(pane.CurveList).NPts);
                Assert.Equal(title, form.Text);
            }
        }
    }
}
