using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// The start-up splash, written like Shutdown: its form runs its own message loop on a
	/// background STA thread while the main window loads. The form closes itself after a few
	/// seconds; Main closes it at the end if it is still up.
	/// </summary>
	public class Splasher
	{
		static private SplashForm MySplashForm = null;
		static private Thread MySplashThread = null;

		static private void ShowThread()
		{
			MySplashForm = new SplashForm("Photo-Essence PhotoAlbum", "Loading...", 3000);
			Application.Run(MySplashForm);
		}

		static public void Show()
		{
			if (MySplashThread != null)
				return;
			MySplashThread = new Thread(new ThreadStart(ShowThread));
			MySplashThread.IsBackground = true;
			MySplashThread.ApartmentState = ApartmentState.STA;
			MySplashThread.Start();
		}

		static public bool IsRunning()
		{
			return MySplashThread != null && MySplashThread.IsAlive;
		}

		static public void Close()
		{
			if (MySplashThread == null)
				return;
			if (MySplashForm != null)
			{
				try
				{
					MySplashForm.Invoke(new MethodInvoker(MySplashForm.Close));
				}
				catch(Exception)
				{
				}
			}
			MySplashThread = null;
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
				System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
				timer.Interval = milliseconds;
				timer.Tick += delegate { timer.Stop(); Close(); };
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
