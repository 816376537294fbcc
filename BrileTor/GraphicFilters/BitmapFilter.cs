using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace BrileTor.GraphicFilters
{
	/// <summary>
	/// Filters that change a bitmap in place (Monochrome makes a new one). Each returns false
	/// when its arguments cannot give a result. The 3 by 3 filters leave the outermost pixels as
	/// they were. Alpha is kept, except where a filter moves pixels.
	/// </summary>
	public class BitmapFilter
	{
		private delegate PointF Mapping(int x, int y);

		#region Pixel access
		private static int[] Read(Bitmap b)
		{
			BitmapData data = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.ReadOnly, PixelFormat.Format32bppArgb);
			int[] pixels = new int[b.Width * b.Height];
			Marshal.Copy(data.Scan0, pixels, 0, pixels.Length);
			b.UnlockBits(data);
			return pixels;
		}

		private static void Write(Bitmap b, int[] pixels)
		{
			BitmapData data = b.LockBits(new Rectangle(0, 0, b.Width, b.Height), ImageLockMode.WriteOnly, PixelFormat.Format32bppArgb);
			Marshal.Copy(pixels, 0, data.Scan0, pixels.Length);
			b.UnlockBits(data);
		}

		// shift 16 is red, 8 green, 0 blue, 24 alpha
		private static int Ch(int pixel, int shift)
		{
			return (pixel >> shift) & 255;
		}

		private static int Argb(int a, int r, int g, int b)
		{
			return (a << 24) | (r << 16) | (g << 8) | b;
		}

		private static bool ApplyLut(Bitmap b, int[] red, int[] green, int[] blue)
		{
			int[] px = Read(b);
			for (int i = 0; i < px.Length; i++)
				px[i] = Argb(Ch(px[i], 24), red[Ch(px[i], 16)], green[Ch(px[i], 8)], blue[Ch(px[i], 0)]);
			Write(b, px);
			return true;
		}

		private static int[] Lut(Converter<int, double> f)
		{
			int[] lut = new int[256];
			for (int i = 0; i < 256; i++)
				lut[i] = Mathematics.CLAMP0255(f(i));
			return lut;
		}
		#endregion

		#region Colour
		public static bool Brightness(Bitmap b, int nBrightness)
		{
			if (nBrightness < -255 || nBrightness > 255)
				return false;
			int[] lut = Lut(delegate(int i) { return i + nBrightness; });
			return ApplyLut(b, lut, lut, lut);
		}

		/// <summary>
		/// nContrast from -100 (flat gray) through 0 (unchanged) to 100 (four times the spread
		/// around the middle gray).
		/// </summary>
		public static bool Contrast(Bitmap b, sbyte nContrast)
		{
			if (nContrast < -100 || nContrast > 100)
				return false;
			double c = (100.0 + nContrast) / 100.0;
			c *= c;
			int[] lut = Lut(delegate(int i) { return ((i / 255.0 - 0.5) * c + 0.5) * 255.0 + 0.5; });
			return ApplyLut(b, lut, lut, lut);
		}

		/// <summary>
		/// Each channel becomes 255 * (v / 255) ^ (1 / gamma); a gamma of 1 leaves it.
		/// </summary>
		public static bool Gamma(Bitmap b, double red, double green, double blue)
		{
			if (red <= 0 || green <= 0 || blue <= 0)
				return false;
			return ApplyLut(b,
				Lut(delegate(int i) { return 255.0 * Math.Pow(i / 255.0, 1.0 / red) + 0.5; }),
				Lut(delegate(int i) { return 255.0 * Math.Pow(i / 255.0, 1.0 / green) + 0.5; }),
				Lut(delegate(int i) { return 255.0 * Math.Pow(i / 255.0, 1.0 / blue) + 0.5; }));
		}

		/// <summary>
		/// Adds the amounts to the channels.
		/// </summary>
		public static bool Color(Bitmap b, int red, int green, int blue)
		{
			if (Math.Abs(red) > 255 || Math.Abs(green) > 255 || Math.Abs(blue) > 255)
				return false;
			return ApplyLut(b,
				Lut(delegate(int i) { return i + red; }),
				Lut(delegate(int i) { return i + green; }),
				Lut(delegate(int i) { return i + blue; }));
		}

		public static bool Invert(Bitmap b)
		{
			int[] lut = Lut(delegate(int i) { return 255 - i; });
			return ApplyLut(b, lut, lut, lut);
		}

		public static bool GrayScale(Bitmap b)
		{
			int[] px = Read(b);
			for (int i = 0; i < px.Length; i++)
			{
				int v = (int) (0.299 * Ch(px[i], 16) + 0.587 * Ch(px[i], 8) + 0.114 * Ch(px[i], 0) + 0.5);
				px[i] = Argb(Ch(px[i], 24), v, v, v);
			}
			Write(b, px);
			return true;
		}

		/// <summary>
		/// A new black and white bitmap: white where the intensity (0 to 1) reaches threshold.
		/// </summary>
		public static Bitmap Monochrome(Bitmap b, float threshold)
		{
			Bitmap result = new Bitmap(b.Width, b.Height, PixelFormat.Format32bppArgb);
			int[] px = Read(b);
			for (int i = 0; i < px.Length; i++)
			{
				double v = RGB.Intensity(Ch(px[i], 16), Ch(px[i], 8), Ch(px[i], 0)) / 255.0;
				px[i] = (v >= threshold) ? unchecked((int) 0xFFFFFFFF) : unchecked((int) 0xFF000000);
			}
			Write(result, px);
			return result;
		}
		#endregion

		#region 3 by 3 filters
		/// <summary>
		/// Each channel becomes the kernel-weighted sum of its neighbourhood divided by factor,
		/// plus offset.
		/// </summary>
		private static bool Conv3x3(Bitmap b, int[] k, int factor, int offset)
		{
			if (factor == 0)
				factor = 1;
			int w = b.Width, h = b.Height;
			int[] src = Read(b);
			int[] dst = (int[]) src.Clone();
			for (int y = 1; y < h - 1; y++)
			{
				for (int x = 1; x < w - 1; x++)
				{
					int[] v = new int[3];
					for (int c = 0; c < 3; c++)
					{
						int sum = 0;
						for (int j = 0; j < 9; j++)
							sum += k[j] * Ch(src[(y + j / 3 - 1) * w + x + j % 3 - 1], 16 - 8 * c);
						v[c] = Mathematics.CLAMP0255(sum / factor + offset);
					}
					dst[y * w + x] = Argb(Ch(src[y * w + x], 24), v[0], v[1], v[2]);
				}
			}
			Write(b, dst);
			return true;
		}

		public static bool Smooth(Bitmap b, int nWeight)
		{
			return Conv3x3(b, new int[] { 1, 1, 1, 1, nWeight, 1, 1, 1, 1 }, nWeight + 8, 0);
		}

		public static bool GaussianBlur(Bitmap b, int nWeight)
		{
			return Conv3x3(b, new int[] { 1, 2, 1, 2, nWeight, 2, 1, 2, 1 }, nWeight + 12, 0);
		}

		public static bool MeanRemoval(Bitmap b, int nWeight)
		{
			return Conv3x3(b, new int[] { -1, -1, -1, -1, nWeight, -1, -1, -1, -1 }, nWeight - 8, 0);
		}

		/// <summary>
		/// Sharpens in place and returns the same bitmap.
		/// </summary>
		public static Bitmap Sharpen(Bitmap b, int nWeight)
		{
			Conv3x3(b, new int[] { 0, -2, 0, -2, nWeight, -2, 0, -2, 0 }, nWeight - 8, 0);
			return b;
		}

		public static bool EmbossLaplacian(Bitmap b)
		{
			return Conv3x3(b, new int[] { -1, 0, -1, 0, 4, 0, -1, 0, -1 }, 1, 127);
		}

		public static bool EdgeDetectQuick(Bitmap b)
		{
			return Conv3x3(b, new int[] { -1, -1, -1, 0, 0, 0, 1, 1, 1 }, 1, 127);
		}

		/// <summary>
		/// Gradient size from the kernels (a null kernel adds nothing); sizes below threshold
		/// become 0.
		/// </summary>
		private static bool Gradient(Bitmap b, int[] kx, int[] ky, int threshold)
		{
			int w = b.Width, h = b.Height;
			int[] src = Read(b);
			int[] dst = (int[]) src.Clone();
			for (int y = 1; y < h - 1; y++)
			{
				for (int x = 1; x < w - 1; x++)
				{
					int[] v = new int[3];
					for (int c = 0; c < 3; c++)
					{
						double gx = 0, gy = 0;
						for (int j = 0; j < 9; j++)
						{
							int p = Ch(src[(y + j / 3 - 1) * w + x + j % 3 - 1], 16 - 8 * c);
							if (kx != null) gx += kx[j] * p;
							if (ky != null) gy += ky[j] * p;
						}
						double mag = Math.Sqrt(gx * gx + gy * gy);
						v[c] = (mag < threshold) ? 0 : Mathematics.CLAMP0255(mag);
					}
					dst[y * w + x] = Argb(Ch(src[y * w + x], 24), v[0], v[1], v[2]);
				}
			}
			Write(b, dst);
			return true;
		}

		/// <summary>
		/// nType 1 is Sobel, 2 Prewitt and 3 Kirsch.
		/// </summary>
		public static bool EdgeDetectConvolution(Bitmap b, short nType, byte nThreshold)
		{
			switch (nType)
			{
				case 1:
					return Gradient(b, new int[] { -1, 0, 1, -2, 0, 2, -1, 0, 1 }, new int[] { 1, 2, 1, 0, 0, 0, -1, -2, -1 }, nThreshold);
				case 2:
					return Gradient(b, new int[] { -1, 0, 1, -1, 0, 1, -1, 0, 1 }, new int[] { 1, 1, 1, 0, 0, 0, -1, -1, -1 }, nThreshold);
				case 3:
					return Gradient(b, new int[] { 5, -3, -3, 5, 0, -3, 5, -3, -3 }, new int[] { 5, 5, 5, -3, 0, -3, -3, -3, -3 }, nThreshold);
				default:
					return false;
			}
		}

		public static bool EdgeDetectHorizontal(Bitmap b)
		{
			return Gradient(b, null, new int[] { 1, 2, 1, 0, 0, 0, -1, -2, -1 }, 0);
		}

		public static bool EdgeDetectVertical(Bitmap b)
		{
			return Gradient(b, new int[] { -1, 0, 1, -2, 0, 2, -1, 0, 1 }, null, 0);
		}

		/// <summary>
		/// mode 0: largest difference between a pixel and its neighbours (homogenity);
		/// mode 1: largest difference across the pixel (difference); below threshold both give 0.
		/// mode 2: the pixel, raised to the difference across it where that reaches threshold.
		/// </summary>
		private static bool Neighbours(Bitmap b, int mode, int threshold)
		{
			int w = b.Width, h = b.Height;
			int[] src = Read(b);
			int[] dst = (int[]) src.Clone();
			int[] n = new int[9];
			for (int y = 1; y < h - 1; y++)
			{
				for (int x = 1; x < w - 1; x++)
				{
					int[] v = new int[3];
					for (int c = 0; c < 3; c++)
					{
						for (int j = 0; j < 9; j++)
							n[j] = Ch(src[(y + j / 3 - 1) * w + x + j % 3 - 1], 16 - 8 * c);
						int m = 0;
						if (mode == 0)
							for (int j = 0; j < 9; j++) m = Math.Max(m, Math.Abs(n[4] - n[j]));
						else
							for (int j = 0; j < 4; j++) m = Math.Max(m, Math.Abs(n[j] - n[8 - j]));
						if (mode == 2)
							v[c] = (m >= threshold) ? Math.Max(n[4], m) : n[4];
						else
							v[c] = (m < threshold) ? 0 : m;
					}
					dst[y * w + x] = Argb(Ch(src[y * w + x], 24), v[0], v[1], v[2]);
				}
			}
			Write(b, dst);
			return true;
		}

		public static bool EdgeDetectHomogenity(Bitmap b, byte nThreshold)
		{
			return Neighbours(b, 0, nThreshold);
		}

		public static bool EdgeDetectDifference(Bitmap b, byte nThreshold)
		{
			return Neighbours(b, 1, nThreshold);
		}

		public static bool EdgeEnhance(Bitmap b, byte nThreshold)
		{
			return Neighbours(b, 2, nThreshold);
		}
		#endregion

		#region Moving pixels
		/// <summary>
		/// Each pixel takes the colour found at map(x, y) in the original, clamped to the image;
		/// smoothing blends the four nearest pixels instead of taking the nearest one.
		/// </summary>
		private static bool Displace(Bitmap b, Mapping map, bool smoothing)
		{
			int w = b.Width, h = b.Height;
			int[] src = Read(b);
			int[] dst = new int[src.Length];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					PointF p = map(x, y);
					double sx = Mathematics.Clamp(p.X, 0, w - 1), sy = Mathematics.Clamp(p.Y, 0, h - 1);
					if (!smoothing)
					{
						dst[y * w + x] = src[(int) Math.Round(sy) * w + (int) Math.Round(sx)];
						continue;
					}
					int x0 = (int) sx, y0 = (int) sy;
					int x1 = Math.Min(x0 + 1, w - 1), y1 = Math.Min(y0 + 1, h - 1);
					double fx = sx - x0, fy = sy - y0;
					int[] v = new int[4];
					for (int c = 0; c < 4; c++)
					{
						int s = 24 - 8 * c;
						double top = Ch(src[y0 * w + x0], s) * (1 - fx) + Ch(src[y0 * w + x1], s) * fx;
						double bottom = Ch(src[y1 * w + x0], s) * (1 - fx) + Ch(src[y1 * w + x1], s) * fx;
						v[c] = Mathematics.CLAMP0255(top * (1 - fy) + bottom * fy + 0.5);
					}
					dst[y * w + x] = Argb(v[0], v[1], v[2], v[3]);
				}
			}
			Write(b, dst);
			return true;
		}

		/// <summary>
		/// Maps through polar coordinates about the centre: f gives the source angle and radius
		/// from the pixel's angle and radius.
		/// </summary>
		private static bool Polar(Bitmap b, bool smoothing, Converter<double[], double[]> f)
		{
			double midX = b.Width / 2.0, midY = b.Height / 2.0;
			return Displace(b, delegate(int x, int y)
			{
				double dx = x - midX, dy = y - midY;
				double[] tr = f(new double[] { Math.Atan2(dy, dx), Math.Sqrt(dx * dx + dy * dy) });
				return new PointF((float) (midX + tr[1] * Math.Cos(tr[0])), (float) (midY + tr[1] * Math.Sin(tr[0])));
			}, smoothing);
		}

		/// <summary>
		/// Mirrors left to right (bHorz) and/or top to bottom (bVert).
		/// </summary>
		public static bool Flip(Bitmap b, bool bHorz, bool bVert)
		{
			int w = b.Width, h = b.Height;
			return Displace(b, delegate(int x, int y)
			{
				return new PointF(bHorz ? w - 1 - x : x, bVert ? h - 1 - y : y);
			}, false);
		}

		/// <summary>
		/// Each pixel comes from a random place up to nDegree / 2 pixels away.
		/// </summary>
		public static bool RandomJitter(Bitmap b, short nDegree)
		{
			if (nDegree < 1)
				return false;
			Random rnd = new Random();
			return Displace(b, delegate(int x, int y)
			{
				return new PointF(x + rnd.Next(nDegree + 1) - nDegree / 2, y + rnd.Next(nDegree + 1) - nDegree / 2);
			}, false);
		}

		/// <summary>
		/// Turns each pixel about the centre by fDegree radians per pixel of distance.
		/// </summary>
		public static bool Swirl(Bitmap b, double fDegree, bool bSmoothing)
		{
			return Polar(b, bSmoothing, delegate(double[] tr) { return new double[] { tr[0] + fDegree * tr[1], tr[1] }; });
		}

		public static bool Sphere(Bitmap b, bool bSmoothing)
		{
			double max = Math.Max(b.Width, b.Height) / 2.0;
			return Polar(b, bSmoothing, delegate(double[] tr) { return new double[] { tr[0], tr[1] * tr[1] / max }; });
		}

		public static bool TimeWarp(Bitmap b, byte factor, bool bSmoothing)
		{
			return Polar(b, bSmoothing, delegate(double[] tr) { return new double[] { tr[0], Math.Sqrt(tr[1]) * factor }; });
		}

		/// <summary>
		/// Rings: each pixel is pushed out or in by up to fDegree pixels as its distance from the
		/// centre grows.
		/// </summary>
		public static bool Moire(Bitmap b, double fDegree)
		{
			return Polar(b, false, delegate(double[] tr) { return new double[] { tr[0], tr[1] + fDegree * Math.Sin(tr[1]) }; });
		}

		/// <summary>
		/// Waves of nWave pixels with a 128 pixel wavelength.
		/// </summary>
		public static bool Water(Bitmap b, short nWave, bool bSmoothing)
		{
			return Displace(b, delegate(int x, int y)
			{
				return new PointF((float) (x + nWave * Math.Sin(2.0 * Math.PI * y / 128.0)),
					(float) (y + nWave * Math.Cos(2.0 * Math.PI * x / 128.0)));
			}, bSmoothing);
		}

		/// <summary>
		/// Squares of pixel by pixel take the colour of their centre; bGrid draws the first row and
		/// column of each square black.
		/// </summary>
		public static bool Pixelate(Bitmap b, short pixel, bool bGrid)
		{
			if (pixel < 2 || pixel > Math.Max(b.Width, b.Height))
				return false;
			int w = b.Width, h = b.Height;
			int[] src = Read(b);
			int[] dst = new int[src.Length];
			for (int y = 0; y < h; y++)
			{
				for (int x = 0; x < w; x++)
				{
					if (bGrid && (x % pixel == 0 || y % pixel == 0))
					{
						dst[y * w + x] = unchecked((int) 0xFF000000);
						continue;
					}
					int cx = Math.Min(x - x % pixel + pixel / 2, w - 1);
					int cy = Math.Min(y - y % pixel + pixel / 2, h - 1);
					dst[y * w + x] = src[cy * w + cx];
				}
			}
			Write(b, dst);
			return true;
		}
		#endregion

		#region Helpers for pixel loops
		/// <summary>
		/// Byte positions of the channels in a pixel of the format. Only 32-bit formats are
		/// handled; others return false with the 32-bit ARGB positions.
		/// </summary>
		public static bool GetIndices(PixelFormat format, out short alpha, out short blue, out short green, out short red, out short bytePerPixel)
		{
			blue = 0; green = 1; red = 2; alpha = 3; bytePerPixel = 4;
			return format == PixelFormat.Format32bppArgb || format == PixelFormat.Format32bppPArgb
				|| format == PixelFormat.Format32bppRgb;
		}

		/// <summary>
		/// Copies len pixels of row y of src, from x on, into row 0 of dst.
		/// </summary>
		public static void GetBitmapRow(FastBitmap src, FastBitmap dst, int x, int y, int len)
		{
			for (int i = 0; i < len; i++)
				dst.SetPixel(i, 0, src.GetPixel(x + i, y));
		}

		/// <summary>
		/// Copies len pixels of row 0 of src into row y of dst, from x on.
		/// </summary>
		public static void SetBitmapRow(FastBitmap src, FastBitmap dst, int x, int y, int len)
		{
			for (int i = 0; i < len; i++)
				dst.SetPixel(x + i, y, src.GetPixel(i, 0));
		}

		/// <summary>
		/// Copies len pixels of column x of src, from y down, into row 0 of dst.
		/// </summary>
		public static void GetBitmapColumn(FastBitmap src, FastBitmap dst, int x, int y, int len)
		{
			for (int i = 0; i < len; i++)
				dst.SetPixel(i, 0, src.GetPixel(x, y + i));
		}

		/// <summary>
		/// Copies len pixels of row 0 of src into column x of dst, from y down.
		/// </summary>
		public static void SetBitmapColumn(FastBitmap src, FastBitmap dst, int x, int y, int len)
		{
			for (int i = 0; i < len; i++)
				dst.SetPixel(x, y + i, src.GetPixel(i, 0));
		}
		#endregion
	}
}
