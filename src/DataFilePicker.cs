/*
 * Lets the user pick a Shiftview .gsv log file through an OpenFileDialog that hosts a
 * DataFilePickerDialogue control. Selection and folder changes in the dialog are routed to that
 * control's Preview and FolderChange. On OK, the chosen path is kept in FileName. InitialDirectory
 * starts as "." and is applied each time the dialog is shown.
 */
namespace TalvaLor {
    using System.Windows.Forms;

    class DataFilePicker {

		public string FileName { get { return FFileName; } set { SetFileName(value); } }

		public string InitialDirectory {get {return FInitial;} set { SetInitialDirectory (value); }
		}
		private string FFileName, FInitial;
		
		public DataFilePicker() {
			FInitial = ".";
		}
		public DialogResult ShowDialog() {
			DialogResult result = DialogResult.Cancel;
			try {
				string terminateString = "";
		        DataFilePickerDialogue ofdDataFilePicker = new DataFilePickerDialogue();
				// The filter uses NUL-separated description and pattern pairs.
				// Application.OpenForms[0] needs at least one open form, otherwise the exception
				// is caught below and Cancel is returned.
				OpenFileDialog ofd = new OpenFileDialog(Application.OpenForms[0],"", terminateString,"Shiftview Log Files(*.gsv)\0*.gsv\0All Files(*.*)\0*.*\0", ofdDataFilePicker);
				ofd.SelectionChanged +=new OpenFileDialog.SelectionChangedHandler(ofd_SelectionChanged);
				ofd.FolderChanged +=new OpenFileDialog.SelectionChangedHandler(ofd_FolderChanged);
				ofd.InitialDirectory = FInitial;
				ofd.Title = "Open Shiftview Data File";
				// The loop repeats only while result is Retry. The body sets only Cancel or OK, so
				// the dialog is shown once per call.
				do {
		            if(!ofd.Show())
		               result = DialogResult.Cancel;
		            else {
		               FFileName = ofd.SelectedPath;
		               result = DialogResult.OK;
		            }
				} while(result == DialogResult.Retry);
			} catch(System.Exception ex) {
				// Any failure is reported to the user, and result stays at its last value, Cancel
				// unless OK was already set.
				MessageBox.Show("Error (ShowDialog): " + ex.Message);
			}
			
			return result;
		}
		private void ofd_SelectionChanged(Control userControl, string path )
		{
		    (userControl as DataFilePickerDialogue).Preview(path);
		}
		private void ofd_FolderChanged(Control userControl, string path )
		{
		    (userControl as DataFilePickerDialogue).FolderChange(path);
		}	
        protected void SetFileName(string value) {
            FFileName = value;
        }
        protected void SetInitialDirectory(string value) {  
			FInitial = value;
		}
	}
}
