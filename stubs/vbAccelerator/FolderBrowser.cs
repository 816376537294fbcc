// Stand-in for vbAccelerator's Shell FolderBrowser (vbAccelerator.Components.Shell), a wrapper of the
// Windows SHBrowseForFolder dialog, as 003 DataCDRestoreForm calls it: it lets the user choose a
// folder, here through the Windows Forms FolderBrowserDialog. The options that dialog lacks
// (edit box, files, file-system only) are kept but change nothing.
using System;
using System.Windows.Forms;

namespace vbAccelerator.Components.Shell
{
	public class FolderBrowser : IDisposable
	{
		private FolderBrowserDialog dialog = new FolderBrowserDialog();

		public string Title { get { return dialog.Description; } set { dialog.Description = value; } }
		public bool NewDialogStyle;
		public bool ShowEditBox;
		public bool FileSystemDirectoriesOnly;
		public bool IncludeFiles;

		public bool NoNewFolderButton
		{
			get { return !dialog.ShowNewFolderButton; }
			set { dialog.ShowNewFolderButton = !value; }
		}

		public string SelectedPath
		{
			get { return dialog.SelectedPath; }
			set { dialog.SelectedPath = value; }
		}

		public DialogResult ShowDialog()
		{
			return dialog.ShowDialog();
		}

		public void Dispose()
		{
			dialog.Dispose();
		}
	}
}
