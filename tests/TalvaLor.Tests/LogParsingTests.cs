/*
 * Checks how a log file is read. It covers the header fields, notes spread over several sections,
 * a missing file, and how DataString turns one comma-separated sample line into channel values.
 */
using System.IO;

using Xunit;

namespace TalvaLor.Tests
{
    public class LogParsingTests
    {
        [Fact]
        public void HeaderSectionsAreReadAndConfigAndCommentsSkipped()
        {
            string path = TestHelpers.WriteLog("Talva R1", new[] { TestHelpers.Sample(0, 1, 2, 1000), TestHelpers.Sample(20, 1, 2, 1100) });
            // A second NOTES section is appended. Its line should join the header's note, with
            // CRLF after each line.
            File.AppendAllLines(path, new[] { "NOTES:", "Second note" });
            GraphData data = new GraphData();

            Assert.True(data.GReadFile(path));

            Assert.Equal("11/12/2026", data.Date);
            Assert.Equal("10:30", data.Time);
            Assert.Equal("Test day", data.TheEvent);
            Assert.Equal("Dry\r\nSecond note\r\n", data.Notes);
            Assert.Equal(2, data.InputData.Count);
            Assert.Equal(20, data.MaxTime);
            // A file that does not exist gives false rather than an exception.
            Assert.False(new GraphData().GReadFile(path + ".missing"));
        }

        [Fact]
        public void SampleValuesFollowTheRuleBook()
        {
            // Sample line with 26 fields. The assertions show that gear and RPM read as 0 in this
            // sample, that fields holding 1 read as 100 on on/off channels, and that MARKER takes
            // the lap value 3.
            DataString sample = DataString.FromString("1500,3,9,7.5,16000,140,1,0,250,1,12.5,1,0,1,0,0,0,0,1,1,0,1,0,1,9,4.25");
            Assert.Equal(1500, sample.TimeStamp);
            Assert.Equal(3, sample.Lap);
            Assert.Equal(0, sample.GearNo);
            Assert.Equal(0, sample.GearVolts);
            Assert.Equal(0, sample.RPM);
            Assert.Equal(100, sample.ThrottlePercentage);
            Assert.Equal(100, sample.Cut);
            Assert.Equal(0, sample.Air);
            Assert.Equal(100, sample.Emergency);
            Assert.Equal(100, sample.DownActuator);
            Assert.Equal(100, sample.AuxOutput);
            Assert.Equal(4.25, sample.AnaloguePaddle);
            Assert.Equal(3, sample.Value[ChannelLabels.MARKER]);

            // A line with only 14 fields still parses, and fields it lacks read as 0.
            DataString shortLine = DataString.FromString("40,1,4,2.0,5000,0,0,0,0,0,0,0,0,1");
            Assert.Equal(4, shortLine.GearNo);
            Assert.Equal(5000, shortLine.RPM);
            Assert.Equal(0, shortLine.AnaloguePaddle);
            Assert.Equal(100, shortLine.Value[ChannelLabels.REVERSE_BUTTON]);
            Assert.Equal(0, shortLine.Value[ChannelLabels.NEUTRAL_BUTTON]);

            // A timestamp that is not a number, or a negative lap, makes FromString return null.
            Assert.Null(DataString.FromString("END,1,4,2.0,5000"));
            Assert.Null(DataString.FromString("40,-1,4,2.0,5000"));
        }
    }
}
