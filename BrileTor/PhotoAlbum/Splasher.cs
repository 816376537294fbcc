using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// The start-up splash. Unlike Shutdown it stays on the calling thread: under Mono's X11
	/// driver a second message loop on another thread shares the display connection with the
	/// main window and deadlocks it while the window loads. The form closes itself a few seconds
	/// after the main window's message loop starts; Main closes it at the end if still up.
	/// </summary>
	public class Splasher
	{
		static private SplashForm MySplashForm = null;

		static public void Show()
		{
			if (MySplashForm != null)
				return;
			MySplashForm = new SplashForm("Photo-Essence PhotoAlbum", "Loading...", 3000);
			MySplashForm.Show();
			MySplashForm.Refresh();
		}

		static public bool IsRunning()
		{
			return MySplashForm != null && !MySplashForm.IsDisposed;
		}

		static public void Close()
		{
			if (IsRunning())
				MySplashForm.Close();
			MySplashForm = null;
		}
	}

	/// <summary>
	/// A borderless, centred box with the program name and a line of text; closes itself after
	/// the given milliseconds (0: stays until closed).
	/// </summary>
	public class SplashForm : Form
	{
		public SplashForm(string title, string text, int milliseconds)
		{
			this.FormBorderStyle = FormBorderStyle.None;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.ShowInTaskbar = false;
			this.TopMost = true;
			this.Size = new Size(360, 140);
			this.BackColor = Color.White;
			Label label = new Label();
			label.Dock = DockStyle.Fill;
			label.TextAlign = ContentAlignment.MiddleCenter;
			label.Font = new Font("Arial", 14, FontStyle.Bold);
			label.Text = title + "\n\n" + text;
			this.Controls.Add(label);
			if (milliseconds > 0)
			{
				Timer timer = new Timer();
				timer.Interval = milliseconds;
				timer.Tick += delegate { timer.Stop(); Hide(); Close(); };
				timer.Start();
			}
		}
	}

	/// <summary>Shown by Shutdown while the library is saved on exit.</summary>
	public class ShutdownForm : SplashForm
	{
		public ShutdownForm() : base("Photo-Essence PhotoAlbum", "Saving the photo album...", 0)
		{
		}
	}
}
