using System;
using System.IO;
using System.Windows.Forms;

namespace BrileTor.PhotoMedia
{
	/// <summary>
	/// Plays a video or audio clip in the Windows Media Player control.
	/// </summary>
	public class WindowsMediaPlayerForm : Form
	{
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer;

		/// <summary>Plays the album entry's audio or video file.</summary>
		public WindowsMediaPlayerForm(BrileTor.ApplicationFramework.Documents.PhotoEntry entry) : this(entry.FileName)
		{
		}

		public WindowsMediaPlayerForm(string fileName)
		{
			this.axWindowsMediaPlayer = new AxWMPLib.AxWindowsMediaPlayer();
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).BeginInit();
			this.axWindowsMediaPlayer.Dock = DockStyle.Fill;
			this.ClientSize = new System.Drawing.Size(480, 400);
			this.Controls.Add(this.axWindowsMediaPlayer);
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "Media Player - " + Path.GetFileName(fileName);
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer)).EndInit();
			this.axWindowsMediaPlayer.URL = fileName;
		}
	}
}
