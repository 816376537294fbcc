using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BrileTor.GraphicFilters
{
	/// <summary>
	/// A bitmap of its own for pixel loops. Between Lock and Unlock the pixels live in a 32-bit
	/// ARGB buffer, so GetPixel and SetPixel are plain array reads and writes; Unlock writes the
	/// buffer back into Image. Outside a lock they go through the Bitmap itself.
	/// </summary>
	public class FastBitmap : ICloneable, IDisposable
	{
		private Bitmap m_Bitmap;
		private int[] m_Pixels = null;

		/// <summary>
		/// Copies the source, so the caller's bitmap is never changed.
		/// </summary>
		public FastBitmap(Bitmap source)
		{
			m_Bitmap = new Bitmap(source.Width, source.Height, PixelFormat.Format32bppArgb);
			using (Graphics g = Graphics.FromImage(m_Bitmap))
			{
				g.CompositingMode = CompositingMode.SourceCopy;
				g.DrawImage(source, new Rectangle(0, 0, source.Width, source.Height),
					0, 0, source.Width, source.Height, GraphicsUnit.Pixel);
			}
		}

		/// <summary>
		/// A transparent bitmap. Pixels are kept as 32-bit ARGB whatever format is asked for.
		/// </summary>
		public FastBitmap(int width, int height, PixelFormat format)
		{
			m_Bitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
		}

		public int Width
		{
			get { return m_Bitmap.Width; }
		}

		public int Height
		{
			get { return m_Bitmap.Height; }
		}

		public PixelFormat PixelFormat
		{
			get { return m_Bitmap.PixelFormat; }
		}

		public Bitmap Image
		{
			get { return m_Bitmap; }
		}

		public void Lock()
		{
			if (m_Pixels != null)
				return;
			Rectangle rect = new Rectangle(0, 0, Width, Height);
			BitmapData data = m_Bitmap.LockBits(rect, ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			m_Pixels = new int[Width * Height];
			Marshal.Copy(data.Scan0, m_Pixels, 0, m_Pixels.Length);
			m_Bitmap.UnlockBits(data);
		}

		/// <summary>
		/// Writes the changed pixels back. Does nothing when not locked.
		/// </summary>
		public void Unlock()
		{
			if (m_Pixels == null)
				return;
			Rectangle rect = new Rectangle(0, 0, Width, Height);
			BitmapData data = m_Bitmap.LockBits(rect, ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(m_Pixels, 0, data.Scan0, m_Pixels.Length);
			m_Bitmap.UnlockBits(data);
			m_Pixels = null;
		}

		public Color GetPixel(int x, int y)
		{
			if (m_Pixels == null)
				return m_Bitmap.GetPixel(x, y);
			return Color.FromArgb(m_Pixels[y * Width + x]);
		}

		public void SetPixel(int x, int y, Color color)
		{
			if (m_Pixels == null)
				m_Bitmap.SetPixel(x, y, color);
			else
				m_Pixels[y * Width + x] = color.ToArgb();
		}

		/// <summary>
		/// Copies the w by h block at (srcX, srcY) to (dstX, dstY) of dst, replacing its pixels.
		/// Neither bitmap may be locked.
		/// </summary>
		public void CopyTo(FastBitmap dst, int dstX, int dstY, int srcX, int srcY, int w, int h)
		{
			using (Graphics g = Graphics.FromImage(dst.Image))
			{
				g.CompositingMode = CompositingMode.SourceCopy;
				g.DrawImage(m_Bitmap, new Rectangle(dstX, dstY, w, h), srcX, srcY, w, h, GraphicsUnit.Pixel);
			}
		}

		public object Clone()
		{
			Unlock();
			return new FastBitmap(m_Bitmap);
		}

		public void Dispose()
		{
			Unlock();
			m_Bitmap.Dispose();
		}
	}
}
