using System;
using System.IO;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Plays a video DVD: the drives holding a VIDEO_TS folder are listed, and Play plays the
	/// disc's first title (its first part, VTS_01_1.VOB) in the media player.
	/// </summary>
	public class DVDPlayerForm : Form
	{
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
		private ComboBox comboBoxDrive = new ComboBox();
		private Button buttonPlay = new Button();

		public DVDPlayerForm()
		{
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
			this.Text = "DVD Player";
			this.ClientSize = new System.Drawing.Size(480, 420);
			this.StartPosition = FormStartPosition.CenterParent;
			comboBoxDrive.SetBounds(10, 10, 370, 21);
			comboBoxDrive.DropDownStyle = ComboBoxStyle.DropDownList;
			buttonPlay.SetBounds(395, 9, 75, 23);
			buttonPlay.Text = "Play";
			buttonPlay.Click += delegate
			{
				if (comboBoxDrive.SelectedItem == null || !PlayDisc((string)comboBoxDrive.SelectedItem))
					MessageBox.Show("There is no video DVD in the drive.", "DVD Player");
			};
			axWindowsMediaPlayer.SetBounds(10, 40, 460, 370);
			this.Controls.AddRange(new Control[] { comboBoxDrive, buttonPlay, axWindowsMediaPlayer });
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();

			foreach (DriveInfo drive in DriveInfo.GetDrives())
				if (Directory.Exists(Path.Combine(drive.RootDirectory.FullName, "VIDEO_TS")))
					comboBoxDrive.Items.Add(drive.RootDirectory.FullName);
			if (comboBoxDrive.Items.Count > 0)
				comboBoxDrive.SelectedIndex = 0;
		}

		/// <summary>Plays the first title file of the disc at that root; false when it has none.</summary>
		public bool PlayDisc(string root)
		{
			string folder = Path.Combine(root, "VIDEO_TS");
			if (!Directory.Exists(folder))
				return false;
			string[] titles = Directory.GetFiles(folder, "VTS_*_1.VOB");
			if (titles.Length == 0)
				return false;
			Array.Sort(titles);
			axWindowsMediaPlayer.URL = titles[0];
			return true;
		}
	}
}
