/*
 * Lists the selectable image filters; three trailing names are aliases of earlier members.
 */
namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// The image filters that can be applied
	/// </summary>
	public enum FilterMode
	{
		Gamma,
		Color,
		Monochrome,
		Smooth,
		GaussianBlur,
		MeanRemoval,
		Sharpen,
		EdgeDetectSobel,
		EdgeDetectPrewitt,
		EdgeDetectKirsh,
		EdgeDetectHomogenity,
		EdgeDetectDifference,
		EdgeEnhance,
		RandomJitter,
		Swirl,
		Sphere,
		TimeWarp,
		Moire,
		Water,
		Pixelate,
		PixelateGrid,
		/// <summary>
		/// Threshold, RGB and EdgeDetectEnhance share the values of Monochrome, Gamma and
		/// EdgeEnhance, so each pair compares equal.
		/// </summary>
		Threshold = Monochrome,
		RGB = Gamma,
		EdgeDetectEnhance = EdgeEnhance,
	}
}
