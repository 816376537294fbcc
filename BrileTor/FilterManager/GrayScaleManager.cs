using System.Drawing;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// Turns the photo to grey: each pixel takes its luma (0.299 R + 0.587 G + 0.114 B) in all
	/// three channels, keeping its alpha.
	/// </summary>
	public class GrayScaleManager : PixelFilterManager
	{
		public GrayScaleManager(ProgressForm owner) : base(owner)
		{
		}

		public void GrayScale()
		{
			Start();
		}

		protected override string StatusText
		{
			get { return "Converting to Gray Scale..."; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				int v = (int)(0.299 * c.R + 0.587 * c.G + 0.114 * c.B + 0.5);
				return Color.FromArgb(c.A, v, v, v);
			});
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new GrayScaleCommand(before, after);
		}
	}
}
