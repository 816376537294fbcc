using System;
using System.Drawing;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// HSV auto stretch: saturation and value (HSV) are each stretched to the full range, the
	/// hue of every pixel is kept.
	/// </summary>
	public class HSVStrectchManager : PixelFilterManager
	{
		public HSVStrectchManager(ProgressForm owner) : base(owner)
		{
		}

		public void HSVAutoStrecth()
		{
			Start();
		}

		protected override string StatusText
		{
			get { return "Stretching HSV..."; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			double sLo = 1, sHi = 0;
			int vLo = 255, vHi = 0;
			for (int y = 0; y < src.Height; y++)
			{
				for (int x = 0; x < src.Width; x++)
				{
					Color c = src.GetPixel(x, y);
					int max = Math.Max(c.R, Math.Max(c.G, c.B));
					double s = Saturation(c, max);
					sLo = Math.Min(sLo, s);
					sHi = Math.Max(sHi, s);
					vLo = Math.Min(vLo, max);
					vHi = Math.Max(vHi, max);
				}
			}
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				int max = Math.Max(c.R, Math.Max(c.G, c.B));
				int min = Math.Min(c.R, Math.Min(c.G, c.B));
				double s = Saturation(c, max);
				if (sHi > sLo)
					s = (s - sLo) / (sHi - sLo);
				double v = ContrastManager.Stretch(max, vLo, vHi);
				// In HSV a channel is V * (1 - S * (1 - t)), t its place between the smallest and
				// the largest channel, which the hue fixes.
				return Color.FromArgb(c.A, Channel(c.R, min, max, s, v), Channel(c.G, min, max, s, v), Channel(c.B, min, max, s, v));
			});
		}

		private static double Saturation(Color c, int max)
		{
			return max == 0 ? 0 : (max - Math.Min(c.R, Math.Min(c.G, c.B))) / (double)max;
		}

		private static int Channel(int value, int min, int max, double s, double v)
		{
			double t = max == min ? 1 : (value - min) / (double)(max - min);
			if (max == min)
				s = 0;
			return Mathematics.CLAMP0255(v * (1 - s * (1 - t)));
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new HSVStretchCommand(before, after);
		}
	}
}
