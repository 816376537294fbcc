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
	/// Despeckle: each pixel takes, channel by channel, the median of the pixels of the square of
	/// the given radius around it whose intensity lies between BlackLevel and WhiteLevel.
	/// Adaptive grows the radius (up to Radius) while the square holds as many pixels outside the
	/// levels as the radius, and shrinks it otherwise; Recursive reads the pixels already done
	/// from the result.
	/// </summary>
	public class DespeckleManager : PixelFilterManager
	{
		private DespeckleParms _parms;

		public DespeckleManager(ProgressForm owner) : base(owner)
		{
		}

		public void Despeckle(DespeckleParms parms)
		{
			_parms = parms;
			Start();
		}

		protected override string StatusText
		{
			get { return "Despeckling..."; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			int width = src.Width, height = src.Height;
			int maxRadius = Math.Max(_parms.Radius, 1);
			int radius = _parms.Adaptive ? 1 : maxRadius;
			int size = (2 * maxRadius + 1) * (2 * maxRadius + 1);
			int[][] values = { new int[size], new int[size], new int[size] };

			for (int y = 0; y < height; y++)
			{
				for (int x = 0; x < width; x++)
				{
					int count = 0, dark = 0, bright = 0;
					for (int j = Math.Max(y - radius, 0); j <= Math.Min(y + radius, height - 1); j++)
					{
						for (int i = Math.Max(x - radius, 0); i <= Math.Min(x + radius, width - 1); i++)
						{
							bool done = j < y || (j == y && i < x);
							Color c = (_parms.Recursive && done) ? dst.GetPixel(i, j) : src.GetPixel(i, j);
							double intensity = RGB.Intensity(c.R, c.G, c.B);
							if (intensity < _parms.BlackLevel)
								dark++;
							else if (intensity > _parms.WhiteLevel)
								bright++;
							else
							{
								values[0][count] = c.R;
								values[1][count] = c.G;
								values[2][count] = c.B;
								count++;
							}
						}
					}
					Color p = src.GetPixel(x, y);
					if (count > 0)
						p = Color.FromArgb(p.A, Median(values[0], count), Median(values[1], count), Median(values[2], count));
					dst.SetPixel(x, y, p);

					if (_parms.Adaptive)
					{
						if (dark >= radius || bright >= radius)
							radius = Math.Min(radius + 1, maxRadius);
						else if (radius > 1)
							radius--;
					}
				}
				pc.StepTo((y + 1) * width);
				if (pc.IsAborting)
					return false;
			}
			return true;
		}

		private static int Median(int[] values, int count)
		{
			Array.Sort(values, 0, count);
			return values[count / 2];
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new DespeckleCommand(before, after, _parms);
		}
	}
}
