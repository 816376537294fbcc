using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// The album's tray icon: a System.Windows.Forms.NotifyIcon that shows balloon notices
	/// and can be taken out of the tray. It stands in the album's namespace so that the
	/// album window's NotifyIcon means this one.
	/// </summary>
	public class NotifyIcon : Component
	{
		public enum NotifyInfoFlags
		{
			Info = ToolTipIcon.Info
		}

		private System.Windows.Forms.NotifyIcon icon = new System.Windows.Forms.NotifyIcon();

		/// <summary>Shows a balloon with title and text for timeout seconds.</summary>
		public void ShowBalloon(string title, string text, NotifyInfoFlags type, int timeout)
		{
			icon.BalloonTipTitle = title;
			icon.BalloonTipText = text;
			icon.BalloonTipIcon = (ToolTipIcon)type;
			icon.ShowBalloonTip(timeout * 1000);
		}

		/// <summary>Takes the icon out of the tray.</summary>
		public void Remove()
		{
			icon.Visible = false;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				icon.Dispose();
			base.Dispose(disposing);
		}
	}
}
