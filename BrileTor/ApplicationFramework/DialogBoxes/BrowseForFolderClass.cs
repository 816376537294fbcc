/*
 * Shows a folder picker titled by the caller and returns the chosen path with a trailing
 * backslash.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	public class BrowseForFolderClass : System.Windows.Forms.Design.FolderNameEditor
	{
		FolderBrowser myFolderBrowser;
		public string BrowseForFolder(string title)
		{
			myFolderBrowser = new FolderBrowser();
			myFolderBrowser.Description = title;
			myFolderBrowser.ShowDialog();
			string result = myFolderBrowser.DirectoryPath;
			// An empty path is returned as is. Otherwise "C:\Photos" becomes "C:\Photos\", while
			// "C:\" is unchanged.
			if(result.Length>0)
			{
				if(result.Substring(result.Length-1,1) != "\\")
					result = result + "\\";
			}
			return result;
		}

	}
}
