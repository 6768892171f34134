using System;
using System.Windows.Forms;

namespace TalvaLor
{
    /// <summary>
    /// Preview beside the open dialog's file list: the header of the selected log
    /// </summary>
    public partial class DataFilePickerDialogue : UserControl
    {
        public DataFilePickerDialogue()
        {
            InitializeComponent();
        }

        #region Public methods

        /// <summary>
        /// Shows the date, time, car, event and notes of the log at path; empty where it can't be read
        /// </summary>
        public void Preview(string path)
        {
            GraphData header = new GraphData();
            if (header.GReadFile(path, true))
                ShowHeader(header.Date, header.Time, header.Car, header.TheEvent, header.Notes);
            else
                ShowHeader("", "", "", "", "");
        }

        public void FolderChange(string path)
        {
            ShowHeader("", "", "", "", "");
        }

        #endregion

        private void ShowHeader(string date, string time, string car, string theEvent, string notes)
        {
            DateValue.Text = date;
            TimeValue.Text = time;
            CarValue.Text = car;
            EventValue.Text = theEvent;
            NotesValue.Text = notes;
        }
    }
}
