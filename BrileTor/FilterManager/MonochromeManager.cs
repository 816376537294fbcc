using System.Drawing;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// Black and white: a pixel whose intensity is below Darkness percent of full white turns
	/// black, the others white. Reads owner.ImageParam (and PrevImageParam for undo) as
	/// MonochromeParam and starts from SavedPage, so each darkness is tried on the same photo.
	/// </summary>
	public class MonochromeManager : PixelFilterManager
	{
		public MonochromeManager(ProgressForm owner) : base(owner)
		{
		}

		public void Monochrome()
		{
			Start();
		}

		protected override string StatusText
		{
			get { return "Converting to Monochrome..."; }
		}

		protected override bool FromSavedPage
		{
			get { return true; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			double threshold = ((MonochromeParam)owner.ImageParam).Darkness * 255 / 100.0;
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				return RGB.Intensity(c.R, c.G, c.B) < threshold ? Color.FromArgb(c.A, 0, 0, 0) : Color.FromArgb(c.A, 255, 255, 255);
			});
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new MonochromeCommand(before, after, (MonochromeParam)owner.PrevImageParam, (MonochromeParam)owner.ImageParam);
		}
	}
}
