/*
 * Tests the log picker. Its preview panel fills car, event and notes from a log's header and
 * clears them for a path it can't read. The open dialog lists subfolders and matching logs,
 * reports folder and selection changes along with the preview control, and won't open with an
 * empty name.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;

using Xunit;

namespace TalvaLor.Tests
{
    public class OpenDialogTests
    {
        /// <summary>
        /// Pairs of display name and pattern, each part ended by a null character; the first pair
        /// limits the list to .gsv files.
        /// </summary>
        private const string Filter = "Shiftview Log Files(*.gsv)\0*.gsv\0All Files(*.*)\0*.*\0";

        [Fact]
        public void PreviewShowsTheHeaderAndEmptiesForAnUnreadableFile()
        {
            string path = TestHelpers.WriteLog("Talva R1", new[] { TestHelpers.Sample(0, 1, 2, 1000) });
            using (DataFilePickerDialogue preview = new DataFilePickerDialogue())
            {
                preview.Preview(path);
                Assert.Equal("Talva R1", TestHelpers.Find<TextBox>(preview, "CarValue").Text);
                Assert.Equal("Test day", TestHelpers.Find<TextBox>(preview, "EventValue").Text);
                Assert.Equal("Dry", TestHelpers.Find<TextBox>(preview, "NotesValue").Text.Trim());

                // A folder isn't a readable log, so the values shown before must be cleared rather
                // than kept.
                preview.Preview(Path.GetDirectoryName(path));
                Assert.Equal("", TestHelpers.Find<TextBox>(preview, "CarValue").Text);
                Assert.Equal("", TestHelpers.Find<TextBox>(preview, "EventValue").Text);
            }
        }

        [Fact]
        public void TheDialogListsLogsAndRaisesSelectionChangedWithThePath()
        {
            string path = TestHelpers.WriteLog("Talva R1", new[] { TestHelpers.Sample(0, 1, 2, 1000) });
            string folder = Path.GetDirectoryName(path);
            // The list must show the subfolder in brackets and leave out the text file.
            File.WriteAllText(Path.Combine(folder, "notes.txt"), "not a log");
            Directory.CreateDirectory(Path.Combine(folder, "older"));
            DataFilePickerDialogue preview = new DataFilePickerDialogue();
            using (OpenFileDialog dialog = new OpenFileDialog(null, "", "", Filter, preview))
            {
                string selected = null, shownFolder = null;
                dialog.SelectionChanged += (control, selectedPath) => { Assert.Same(preview, control); selected = selectedPath; };
                dialog.FolderChanged += (control, folderPath) => shownFolder = folderPath;
                // Setting InitialDirectory alone fills the list and raises FolderChanged with the
                // folder.
                dialog.InitialDirectory = folder;

                ListBox files = TestHelpers.Find<ListBox>(dialog, "fileList");
                Assert.Equal(new[] { "[older]", "run.gsv" }, files.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(folder, shownFolder);

                files.SelectedIndex = 1;
                Assert.Equal(path, selected);
                Assert.Equal("run.gsv", TestHelpers.Find<TextBox>(dialog, "fileNameBox").Text);

                TestHelpers.Find<TextBox>(dialog, "fileNameBox").Text = "";
                // With the name box empty, Open leaves the dialog open and sets no path.
                TestHelpers.Find<Button>(dialog, "openButton").PerformClick();
                Assert.Equal(DialogResult.None, dialog.DialogResult);
                Assert.Null(dialog.SelectedPath);
            }
        }
    }
}
