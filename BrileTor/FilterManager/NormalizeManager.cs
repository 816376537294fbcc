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
	/// Normalize: one stretch for all three channels, from the darkest level of any channel to
	/// 0 and the brightest to 255, so the colours keep their hue.
	/// </summary>
	public class NormalizeManager : PixelFilterManager
	{
		public NormalizeManager(ProgressForm owner) : base(owner)
		{
		}

		public void Normalize()
		{
			Start();
		}

		protected override string StatusText
		{
			get { return "Normalizing..."; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			int lo = 255, hi = 0;
			for (int y = 0; y < src.Height; y++)
			{
				for (int x = 0; x < src.Width; x++)
				{
					Color c = src.GetPixel(x, y);
					lo = Math.Min(lo, Math.Min(c.R, Math.Min(c.G, c.B)));
					hi = Math.Max(hi, Math.Max(c.R, Math.Max(c.G, c.B)));
				}
			}
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				return Color.FromArgb(c.A, ContrastManager.Stretch(c.R, lo, hi), ContrastManager.Stretch(c.G, lo, hi), ContrastManager.Stretch(c.B, lo, hi));
			});
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new NormalizeCommand(before, after);
		}
	}
}
