using System;
using System.Drawing;
using System.IO;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// Stands in for the video frame grabber (a DirectShow sample grabber on Windows): no video
	/// decoder is available here, so Image is a plain frame that shows the file name.
	/// </summary>
	public class ImageGrabber : IDisposable
	{
		private Bitmap m_image;

		public ImageGrabber(string file)
		{
			if (!File.Exists(file))
				throw new FileNotFoundException("Video file not found", file);

			m_image = new Bitmap(160, 120);
			using (Graphics g = Graphics.FromImage(m_image))
			using (Font font = new Font(FontFamily.GenericSansSerif, 8))
			{
				g.Clear(Color.DimGray);
				g.DrawString(Path.GetFileName(file), font, Brushes.White, new RectangleF(4, 50, 152, 20));
			}
		}

		public Bitmap Image
		{
			get { return m_image; }
		}

		public void Dispose()
		{
			if (m_image != null)
			{
				m_image.Dispose();
				m_image = null;
			}
		}
	}
}
