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
	/// Hue, saturation and lightness: the pixels whose hue lies in the param's hueRange (within
	/// 30 degrees of its colour, or all) turn by Hue degrees; Saturation and Luminance (-100 to
	/// 100) scale saturation and move lightness toward black or white. Starts from SavedPage.
	/// </summary>
	public class HSLManager : PixelFilterManager
	{
		public HSLManager(ProgressForm owner) : base(owner)
		{
		}

		public void AdjustHSL(HSLParam previous, HSLParam current)
		{
			_owner.PrevImageParam = previous;
			_owner.ImageParam = current;
			Start();
		}

		protected override string StatusText
		{
			get { return "Adjusting Hue, Saturation and Lightness..."; }
		}

		protected override bool FromSavedPage
		{
			get { return true; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			HSLParam param = (HSLParam)owner.ImageParam;
			// Red is at 0 degrees, then every 60 degrees Yellow, Green, Cyan, Blue, Magenta.
			double center = ((int)param.hueRange - 1) * 60.0;
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				HSL hsl = HSL.FromRGB(c.R, c.G, c.B);
				if (param.hueRange != HueRange.All)
				{
					double d = Math.Abs(hsl.Hue - center) % 360;
					if (Math.Min(d, 360 - d) > 30 || hsl.Saturation == 0)
						return c;
				}
				hsl.Hue = ((hsl.Hue + param.Hue) % 360 + 360) % 360;
				hsl.Saturation = hsl.Saturation * (100 + param.Saturation) / 100;
				if (param.Luminance < 0)
					hsl.Luminance = hsl.Luminance * (100 + param.Luminance) / 100;
				else
					hsl.Luminance = hsl.Luminance + (1 - hsl.Luminance) * param.Luminance / 100;
				RGB rgb = hsl.RGB;
				return Color.FromArgb(c.A, rgb.R, rgb.G, rgb.B);
			});
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new HSLCommand(before, after, (HSLParam)owner.PrevImageParam, (HSLParam)owner.ImageParam);
		}
	}
}
