using System;
using System.Drawing;

namespace BrileTor.GraphicFilters
{
	/// <summary>
	/// Pixel counts per level. values[channel, level] is indexed by HistogramChannel: the value
	/// (the largest of red, green and blue) at 0, then red, green, blue and, with 4 channels,
	/// alpha. Fewer than 3 channels counts the value only.
	/// </summary>
	public class Histogram : IDisposable
	{
		public double[,] values;
		private Bitmap m_Bitmap;
		private int m_Channels;

		public Histogram(Bitmap bitmap, int channels)
		{
			m_Bitmap = bitmap;
			m_Channels = channels;
			values = new double[channels + 1, 256];
		}

		public void Calculate()
		{
			Array.Clear(values, 0, values.Length);
			FastBitmap fb = new FastBitmap(m_Bitmap);
			try
			{
				fb.Lock();
				for (int y = 0; y < fb.Height; y++)
				{
					for (int x = 0; x < fb.Width; x++)
					{
						Color c = fb.GetPixel(x, y);
						values[(int) HistogramChannel.HISTOGRAM_VALUE, Math.Max(c.R, Math.Max(c.G, c.B))]++;
						if (m_Channels < 3)
							continue;
						values[(int) HistogramChannel.HISTOGRAM_RED, c.R]++;
						values[(int) HistogramChannel.HISTOGRAM_GREEN, c.G]++;
						values[(int) HistogramChannel.HISTOGRAM_BLUE, c.B]++;
						if (m_Channels > 3)
							values[(int) HistogramChannel.HISTOGRAM_ALPHA, c.A]++;
					}
				}
			}
			finally
			{
				fb.Dispose();
			}
		}

		public double GetValue(HistogramChannel channel, int level)
		{
			if (level < 0 || level > 255 || (int) channel >= values.GetLength(0))
				return 0;
			return values[(int) channel, level];
		}

		/// <summary>
		/// The number of pixels with levels from start to end, both included.
		/// </summary>
		public double GetCount(HistogramChannel channel, int start, int end)
		{
			double count = 0;
			for (int i = start; i <= end; i++)
				count += GetValue(channel, i);
			return count;
		}

		public void Dispose()
		{
			m_Bitmap = null;
			values = null;
		}
	}
}
