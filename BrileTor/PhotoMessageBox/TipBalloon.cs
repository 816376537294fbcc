using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrileTor.PhotoMessageBox
{
	/// <summary>
	/// A yellow help balloon with a tail: setBalloonPosition points the tail at a point of a
	/// form, Show() shows the Message there, and a click closes it.
	/// </summary>
	public class TipBalloon : Form
	{
		private const int TailHeight = 16, Pad = 8, MaxTextWidth = 260;
		private string message = "";
		private Point target;

		public TipBalloon()
		{
			FormBorderStyle = FormBorderStyle.None;
			StartPosition = FormStartPosition.Manual;
			ShowInTaskbar = false;
			TopMost = true;
			BackColor = SystemColors.Info;
			ForeColor = SystemColors.InfoText;
			Font = new Font("Tahoma", 8F);
		}

		/// <summary>The text shown; the balloon sizes itself to it.</summary>
		public string Message
		{
			get { return message; }
			set
			{
				message = value == null ? "" : value;
				Size ts = TextRenderer.MeasureText(message, Font, new Size(MaxTextWidth, 0), TextFormatFlags.WordBreak);
				ClientSize = new Size(ts.Width + 2 * Pad, ts.Height + 2 * Pad + TailHeight);
				Place();
			}
		}

		/// <summary>Points the tail at pt, a point in parent's client area.</summary>
		public void setBalloonPosition(Control parent, Point pt)
		{
			Owner = parent.FindForm();
			target = parent.PointToScreen(pt);
			Place();
		}

		/// <summary>The body sits above the target with the tail's tip on it.</summary>
		private void Place()
		{
			Location = new Point(target.X - 2 * Pad, target.Y - Height);
			GraphicsPath path = BalloonPath();
			Region = new Region(path);
			path.Dispose();
			Invalidate();
		}

		private GraphicsPath BalloonPath()
		{
			int w = ClientSize.Width, h = ClientSize.Height - TailHeight, r = 2 * Pad;
			GraphicsPath path = new GraphicsPath();
			path.AddArc(0, 0, r, r, 180, 90);
			path.AddArc(w - r - 1, 0, r, r, 270, 90);
			path.AddArc(w - r - 1, h - r - 1, r, r, 0, 90);
			path.AddLine(3 * Pad, h - 1, 2 * Pad, ClientSize.Height - 1);
			path.AddLine(2 * Pad, ClientSize.Height - 1, 2 * Pad - 2, h - 1);
			path.AddArc(0, h - r - 1, r, r, 90, 90);
			path.CloseFigure();
			return path;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			using (GraphicsPath path = BalloonPath())
				g.DrawPath(SystemPens.InfoText, path);
			Rectangle tr = new Rectangle(Pad, Pad, ClientSize.Width - 2 * Pad, ClientSize.Height - 2 * Pad - TailHeight);
			TextRenderer.DrawText(g, message, Font, tr, ForeColor, TextFormatFlags.WordBreak);
		}

		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			Close();
		}
	}
}
