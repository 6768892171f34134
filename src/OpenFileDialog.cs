/*
 * Shows a modal form that lists a folder's subfolders and filter-matched files and returns the
 * chosen file's full path. The constructor splits a Win32-style filter string into descriptions
 * for filterBox and a parallel list of patterns, and docks the caller's control in the preview
 * panel. ShowFolder normalizes the folder, has ListFolder refill the list and raises
 * FolderChanged, while picking a file raises SelectionChanged. Double-clicking or pressing Open
 * goes through OpenEntry, which either enters a folder or stores SelectedPath and closes with OK.
 */
using System;

namespace TalvaLor
{
    internal struct RECT
    {
        public int left;
        public int top;
        public int right;
        public int bottom;

    }

    internal struct POINT
    {
        public int X;
        public int Y;

    }

    internal delegate IntPtr OfnHookProc(IntPtr hWnd, ushort msg, int wParam, int lParam);

    /// <summary>
    /// Fields follow the Win32 OPENFILENAME order, and every string is an IntPtr, so text must sit
    /// in unmanaged memory put there by whoever fills this structure.
    /// </summary>
    internal struct OpenFileName
    {
        public int lStructSize;
        public IntPtr hwndOwner;

        public IntPtr hInstance;

        public IntPtr lpstrFilter;

        public IntPtr lpstrCustomFilter;

        public int nMaxCustFilter;

        public int nFilterIndex;

        public IntPtr lpstrFile;

        public int nMaxFile;

        public IntPtr lpstrFileTitle;

        public int nMaxFileTitle;

        public IntPtr lpstrInitialDir;

        public IntPtr lpstrTitle;

        public int Flags;

        public short nFileOffset;

        public short nFileExtension;

        public IntPtr lpstrDefExt;

        public int lCustData;

        public OfnHookProc lpfnHook;

        public IntPtr lpTemplateName;

        public IntPtr pvReserved;

        public int dwReserved;

        public int FlagsEx;

    }
}

namespace TalvaLor
{
    using System.Collections.Generic;
    using System.IO;
    using System.Windows.Forms;

    /// <summary>
    /// Open dialog that lists the folder's logs and shows a control of the caller's beside them as a preview
    /// </summary>
    public partial class OpenFileDialog : Form
    {
        #region Events

        /// <summary>
        /// Both events use this signature: userControl is the control docked in the preview panel,
        /// or null if none was passed, and path is a full file or folder path.
        /// </summary>
        public delegate void SelectionChangedHandler(Control userControl, string path);

        /// <summary>
        /// Raised with the hosted control when a file is selected
        /// </summary>
        public event SelectionChangedHandler SelectionChanged;
        /// <summary>
        /// Raised with the hosted control when another folder is shown
        /// </summary>
        public event SelectionChangedHandler FolderChanged;

        #endregion

        #region Private variables

        private Form owner;
        private Control userControl;
        /// <summary>
        /// Parallel to filterBox.Items: the pattern string at index i belongs to the description at
        /// index i.
        /// </summary>
        private List<string> patterns;
        /// <summary>
        /// Null until the constructor's last line, which lets filterBox_SelectedIndexChanged skip
        /// listing while the form is still being built.
        /// </summary>
        private string currentFolder;
        private string selectedPath;

        #endregion

        #region Public properties

        public string InitialDirectory
        {
            get { return currentFolder; }
            // Lists the folder at once and raises FolderChanged, so a later Show usually finds the
            // list filled and does not list again.
            set { ShowFolder(value); }
        }

        public string Title
        {
            get { return Text; }
            set { Text = value; }
        }

        public string SelectedPath
        {
            get { return selectedPath; }
        }

        #endregion

        /// <summary>
        /// filter is in the Win32 form "Description\0pattern\0...\0", each pattern one or more separated by ';';
        /// fileName is the name the file box starts with; terminateString belongs to the Win32 call and is not used
        /// </summary>
        public OpenFileDialog(Form owner, string fileName, string terminateString, string filter, Control userControl)
        {
            InitializeComponent();
            this.owner = owner;
            this.userControl = userControl;
            patterns = new List<string>();
            // RemoveEmptyEntries drops the empty piece after the final terminator and entries are
            // taken in pairs; "Logs\0*.log;*.txt\0All\0*.*\0" yields two descriptions with
            // patterns "*.log;*.txt" and "*.*", and an unpaired last description is ignored.
            string[] parts = filter.Split(new char[] { '\0' }, StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i + 1 < parts.Length; i += 2)
            {
                filterBox.Items.Add(parts[i]);
                patterns.Add(parts[i + 1]);
            }
            // Selecting the first filter fires filterBox_SelectedIndexChanged, which does nothing
            // yet because currentFolder is still null.
            if (filterBox.Items.Count > 0)
                filterBox.SelectedIndex = 0;
            if (userControl != null)
            {
                userControl.Dock = DockStyle.Fill;
                previewPanel.Controls.Add(userControl);
            }
            fileNameBox.Text = fileName;
            ActiveControl = fileNameBox;
            // The process's current directory is only remembered here; Show or InitialDirectory
            // lists it.
            currentFolder = Directory.GetCurrentDirectory();
        }

        #region Public methods

        /// <summary>
        /// Shows the dialog modally; true with SelectedPath set when a file is opened
        /// </summary>
        public new bool Show()
        {
            // Lists only while the list is empty, so a folder already shown through
            // InitialDirectory is kept; an empty or unreadable folder is listed again.
            if (fileList.Items.Count == 0)
                ShowFolder(currentFolder);
            // True only when OpenEntry set DialogResult to OK; closing the form any other way
            // returns false.
            return ShowDialog(owner) == DialogResult.OK;
        }

        #endregion

        #region Private methods

        private void ShowFolder(string folder)
        {
            // Relative paths are resolved against the process's current directory.
            currentFolder = Path.GetFullPath(folder);
            folderBox.Text = currentFolder;
            ListFolder();
            if (FolderChanged != null)
                FolderChanged(userControl, currentFolder);
        }

        /// <summary>
        /// Lists the subfolders and the files that match the chosen filter
        /// </summary>
        private void ListFolder()
        {
            // IO and access errors are swallowed, leaving whatever entries were added before the
            // failure, and EndUpdate below still runs.
            fileList.BeginUpdate();
            fileList.Items.Clear();
            try
            {
                string[] folders = Directory.GetDirectories(currentFolder);
                Array.Sort(folders, StringComparer.OrdinalIgnoreCase);
                foreach (string path in folders)
                    fileList.Items.Add(new FileEntry(path, true));

                // The case-insensitive sorted set merges several patterns' results, so a file
                // matched by both "*.log" and "*.l*" appears once, in name order.
                SortedSet<string> files = new SortedSet<string>(StringComparer.OrdinalIgnoreCase);
                if (filterBox.SelectedIndex >= 0)
                {
                    // Trim lets patterns carry spaces after the ';', as in "*.log; *.txt".
                    foreach (string pattern in patterns[filterBox.SelectedIndex].Split(';'))
                        files.UnionWith(Directory.GetFiles(currentFolder, pattern.Trim()));
                }
                foreach (string path in files)
                    fileList.Items.Add(new FileEntry(path, false));
            }
            catch (IOException)
            {
            }
            catch (UnauthorizedAccessException)
            {
            }
            fileList.EndUpdate();
        }

        private void OpenEntry(string name)
        {
            if (String.IsNullOrEmpty(name))
                return;
            // Path.Combine returns name unchanged when it is rooted, so a typed name and the full
            // path held by a FileEntry both resolve.
            string path = Path.Combine(currentFolder, name);
            if (Directory.Exists(path))
            {
                // Clearing the name box stops the folder name from being opened again inside the
                // new folder.
                fileNameBox.Text = "";
                ShowFolder(path);
            }
            else if (File.Exists(path))
            {
                // selectedPath is set before the form closes so it is ready when ShowDialog
                // returns.
                selectedPath = Path.GetFullPath(path);
                DialogResult = DialogResult.OK;
                Close();
            }
            else
                MessageBox.Show(this, path + "\r\nFile not found.", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        private void fileList_SelectedIndexChanged(object sender, EventArgs e)
        {
            FileEntry entry = fileList.SelectedItem as FileEntry;
            // Folders are ignored here and entered only by double click; a file copies its name
            // into the name box and passes its full path to the hosted control.
            if (entry != null && !entry.IsFolder)
            {
                fileNameBox.Text = entry.ToString();
                if (SelectionChanged != null)
                    SelectionChanged(userControl, entry.Path);
            }
        }

        private void fileList_DoubleClick(object sender, EventArgs e)
        {
            FileEntry entry = fileList.SelectedItem as FileEntry;
            if (entry != null)
                OpenEntry(entry.Path);
        }

        private void upButton_Click(object sender, EventArgs e)
        {
            // GetParent returns null at a drive root, so the button then does nothing.
            DirectoryInfo parent = Directory.GetParent(currentFolder);
            if (parent != null)
                ShowFolder(parent.FullName);
        }

        private void filterBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (currentFolder != null)
                ListFolder();
        }

        private void openButton_Click(object sender, EventArgs e)
        {
            OpenEntry(fileNameBox.Text.Trim());
        }

        #endregion

        /// <summary>
        /// A folder or file of the list
        /// </summary>
        private class FileEntry
        {
            private string path;
            private bool isFolder;

            public string Path
            {
                get { return path; }
            }

            public bool IsFolder
            {
                get { return isFolder; }
            }

            public FileEntry(string path, bool isFolder)
            {
                this.path = path;
                this.isFolder = isFolder;
            }

            public override string ToString()
            {
                // The list box shows this text, so a folder "C:\logs\run1" appears as "[run1]" and
                // a file by its bare name.
                string name = System.IO.Path.GetFileName(path);
                return isFolder ? "[" + name + "]" : name;
            }
        }
    }
}
