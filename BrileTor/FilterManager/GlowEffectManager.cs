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
	/// Soft glow: the bright parts of the photo (an S curve of the intensity, steeper with
	/// sharpness, scaled by brightness) are blurred over radius pixels and laid over the photo in
	/// screen mode. Reads owner.ImageParam / PrevImageParam as GlowParams and starts from
	/// SavedPage.
	/// </summary>
	public class GlowEffectManager : PixelFilterManager
	{
		private const double SIGMOIDAL_BASE = 2;
		private const double SIGMOIDAL_RANGE = 20;

		public GlowEffectManager(ProgressForm owner) : base(owner)
		{
		}

		public void Glow()
		{
			Start();
		}

		protected override string StatusText
		{
			get { return "Applying Glow Effect..."; }
		}

		protected override bool FromSavedPage
		{
			get { return true; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			GlowParams param = (GlowParams)owner.ImageParam;
			int width = src.Width, height = src.Height;
			double[] glow = new double[width * height];
			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					Color c = src.GetPixel(x, y);
					double lum = RGB.Intensity(c.R, c.G, c.B) / 255.0;
					double v = 255.0 / (1.0 + Math.Exp(-(SIGMOIDAL_BASE + param.sharpness * SIGMOIDAL_RANGE) * (lum - 0.5)));
					glow[y * width + x] = Mathematics.Clamp(v * param.brightness, 0, 255);
				}
			}
			int radius = (int)Math.Round(param.radius);
			glow = Blur(glow, width, height, radius, 1, width);
			glow = Blur(glow, height, width, radius, width, 1);

			int n = 0;
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				// EachPixel goes column by column.
				double g = glow[(n % height) * width + n / height];
				n++;
				return Color.FromArgb(c.A, Screen(c.R, g), Screen(c.G, g), Screen(c.B, g));
			});
		}

		/// <summary>
		/// Box blur along one direction: count lines of length pixels, step apart within a line,
		/// lineStep apart between lines.
		/// </summary>
		private static double[] Blur(double[] v, int length, int count, int radius, int step, int lineStep)
		{
			double[] result = new double[v.Length];
			for (int line = 0; line < count; line++)
			{
				int start = line * lineStep;
				// Running sum of the window i - radius .. i + radius.
				double sum = 0;
				for (int k = 0; k <= Math.Min(radius, length - 1); k++)
					sum += v[start + k * step];
				for (int i = 0; i < length; i++)
				{
					int lo = Math.Max(i - radius, 0), hi = Math.Min(i + radius, length - 1);
					result[start + i * step] = sum / (hi - lo + 1);
					if (i + radius + 1 < length)
						sum += v[start + (i + radius + 1) * step];
					if (i - radius >= 0)
						sum -= v[start + (i - radius) * step];
				}
			}
			return result;
		}

		private static int Screen(int value, double glow)
		{
			return Mathematics.CLAMP0255(255 - (255 - value) * (255 - glow) / 255 + 0.5);
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new GlowEffectCommand(before, after, (GlowParams)owner.PrevImageParam, (GlowParams)owner.ImageParam);
		}
	}
}
