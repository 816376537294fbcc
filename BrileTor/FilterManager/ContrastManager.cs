using System.Drawing;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// Auto contrast: each of red, green and blue is stretched on its own so that its darkest
	/// level becomes 0 and its brightest 255.
	/// </summary>
	public class ContrastManager : PixelFilterManager
	{
		public ContrastManager(ProgressForm owner) : base(owner)
		{
		}

		public void AutoContrast()
		{
			Start();
		}

		protected override string StatusText
		{
			get { return "Adjusting Contrast..."; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			int[] lo = { 255, 255, 255 };
			int[] hi = { 0, 0, 0 };
			for (int y = 0; y < src.Height; y++)
			{
				for (int x = 0; x < src.Width; x++)
				{
					Color c = src.GetPixel(x, y);
					int[] v = { c.R, c.G, c.B };
					for (int k = 0; k < 3; k++)
					{
						if (v[k] < lo[k]) lo[k] = v[k];
						if (v[k] > hi[k]) hi[k] = v[k];
					}
				}
			}
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				return Color.FromArgb(c.A, Stretch(c.R, lo[0], hi[0]), Stretch(c.G, lo[1], hi[1]), Stretch(c.B, lo[2], hi[2]));
			});
		}

		/// <summary>
		/// Maps lo..hi linearly onto 0..255; a single level stays as it is.
		/// </summary>
		internal static int Stretch(int value, int lo, int hi)
		{
			if (hi <= lo)
				return value;
			return (value - lo) * 255 / (hi - lo);
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new AutoContrastCommand(before, after);
		}
	}
}
