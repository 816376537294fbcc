using System.Drawing;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Base of the settings an image effect runs with; ProgressBaseForm carries the current and
	/// the previous one.
	/// </summary>
	public class ImageParam
	{
	}

	/// <summary>Brightness, contrast and sharpen amounts; Red, Green and Blue are gamma factors (1 keeps the colour).</summary>
	public class ImageParms : ImageParam
	{
		public int Brightness;
		public int Contrast;
		public int Sharpen;
		public double Red = 1;
		public double Green = 1;
		public double Blue = 1;
	}

	public class ShadowParms : ImageParam
	{
		public Color BackColor = Color.White;
		public Color BorderColor = Color.Black;
		public Color ShadowColor = Color.Gray;
		public int BorderWidth;
		public int Margin;
		public int ShadowDirection;
		public int ShadowWidth;
		public double ShadowTransparency;
		public bool SoftShadow;
		public bool Preview;
	}

	public class ColorBalanceParam : ImageParam
	{
		public int Red;
		public int Green;
		public int Blue;
		public bool PreserveLuminosity;
		public TransferMode TransferMode = TransferMode.Midtones;
	}

	/// <summary>Hue, saturation and luminance changes for the colours of hueRange.</summary>
	public class HSLParam : ImageParam
	{
		public int Hue;
		public float Saturation;
		public int Luminance;
		public HueRange hueRange = HueRange.All;
	}

	public class CanvasParams : ImageParam
	{
		public int depth;
		public Directions direction;
	}

	public class OilPaintingParams : ImageParam
	{
		public int maskSize;
		public bool useIntensity;
	}

	public class GlowParams : ImageParam
	{
		public double radius;
		public double brightness;
		public double sharpness;
	}

	public class UnsharpMaskParam : ImageParam
	{
		public double radius;
		public int threshold;
		public double amount;
	}

	public class DespeckleParms : ImageParam
	{
		public int Radius;
		public int BlackLevel;
		public int WhiteLevel;
		public bool Adaptive;
		public bool Recursive;
	}

	public class MonochromeParam : ImageParam
	{
		public int Darkness;
	}
}
