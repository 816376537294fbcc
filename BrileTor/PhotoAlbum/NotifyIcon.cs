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

		public System.Drawing.Icon Icon { get { return icon.Icon; } set { icon.Icon = value; } }
		public string Text { get { return icon.Text; } set { icon.Text = value; } }
		public ContextMenu ContextMenu { get { return icon.ContextMenu; } set { icon.ContextMenu = value; } }
		public bool Visible { get { return icon.Visible; } set { icon.Visible = value; } }
		public event EventHandler DoubleClick { add { icon.DoubleClick += value; } remove { icon.DoubleClick -= value; } }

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
