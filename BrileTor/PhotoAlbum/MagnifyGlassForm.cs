using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// A magnifying glass: shows the screen around the mouse pointer enlarged Zoom times,
	/// following the pointer.
	/// </summary>
	public class MagnifyGlassForm : Form
	{
		public const int Zoom = 3;

		private PictureBox pictureBoxGlass = new PictureBox();
		private Timer timer = new Timer();

		public MagnifyGlassForm()
		{
			this.Text = "Magnifying Glass";
			this.ClientSize = new Size(300, 200);
			this.TopMost = true;
			pictureBoxGlass.Dock = DockStyle.Fill;
			this.Controls.Add(pictureBoxGlass);
			timer.Interval = 100;
			timer.Tick += delegate
			{
				// The old bitmap is disposed only after the PictureBox holds the new one, so a
				// disposed image is never shown.
				Image old = pictureBoxGlass.Image;
				pictureBoxGlass.Image = Magnify(Cursor.Position);
				if (old != null)
					old.Dispose();
			};
			this.Load += delegate { timer.Start(); };
			// Stopping the timer ends the screen captures once the form is closed.
			this.FormClosed += delegate { timer.Stop(); };
		}

		/// <summary>The screen around that point, enlarged to fill the glass.</summary>
		public Bitmap Magnify(Point center)
		{
			Size glass = pictureBoxGlass.ClientSize;
			// Bitmap throws for a zero size, as with a tiny glass, hence the minimum of 1. For
			// example, a 300 × 200 glass copies 100 × 66 pixels.
			Size area = new Size(Math.Max(1, glass.Width / Zoom), Math.Max(1, glass.Height / Zoom));
			using (Bitmap screen = new Bitmap(area.Width, area.Height))
			{
				using (Graphics g = Graphics.FromImage(screen))
					g.CopyFromScreen(center.X - area.Width / 2, center.Y - area.Height / 2, 0, 0, area);
				Bitmap zoomed = new Bitmap(Math.Max(1, glass.Width), Math.Max(1, glass.Height));
				using (Graphics g = Graphics.FromImage(zoomed))
				{
					// Nearest neighbour keeps each screen pixel a sharp 3 × 3 block.
					g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
					// Integer division can leave up to 2 pixels unfilled. For example, a height of
					// 200 draws only 198.
					g.DrawImage(screen, new Rectangle(0, 0, area.Width * Zoom, area.Height * Zoom));
				}
				return zoomed;
			}
		}
	}
}
