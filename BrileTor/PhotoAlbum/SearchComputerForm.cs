using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Chooses the drives to search for photos. The fixed drives start checked; on OK,
	/// SearchingDrives holds the checked drives' roots, which the main window searches one by one.
	/// </summary>
	public class SearchComputerForm : Form
	{
		private PhotoAlbumOptions options;
		private CheckedListBox checkedListBoxDrives = new CheckedListBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public SearchComputerForm(PhotoAlbumOptions options)
		{
			this.options = options;
			this.Text = "Search My Computer for Photos";
			this.ClientSize = new System.Drawing.Size(300, 240);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			checkedListBoxDrives.SetBounds(10, 10, 280, 180);
			checkedListBoxDrives.CheckOnClick = true;
			buttonOK.SetBounds(130, 205, 75, 25);
			buttonOK.Text = "Search";
			buttonOK.DialogResult = DialogResult.OK;
			buttonCancel.SetBounds(215, 205, 75, 25);
			buttonCancel.Text = "Cancel";
			buttonCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { checkedListBoxDrives, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;

			foreach (DriveInfo drive in DriveInfo.GetDrives())
				checkedListBoxDrives.Items.Add(drive.Name, drive.DriveType == DriveType.Fixed);
		}

		/// <summary>The roots of the checked drives.</summary>
		public string[] SearchingDrives
		{
			get
			{
				ArrayList drives = new ArrayList();
				foreach (object drive in checkedListBoxDrives.CheckedItems)
					drives.Add(drive);
				return (string[])drives.ToArray(typeof(string));
			}
		}
	}
}
