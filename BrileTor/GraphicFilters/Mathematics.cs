using System;
using System.Drawing;

namespace BrileTor.GraphicFilters
{
	public class Mathematics
	{
		/// <summary>
		/// Rounds toward zero and limits to a channel value: -3.7 gives 0, 300 gives 255.
		/// </summary>
		public static int CLAMP0255(double value)
		{
			if (value < 0) return 0;
			if (value > 255) return 255;
			return (int) value;
		}

		public static double SQR(double value)
		{
			return value * value;
		}

		public static double Clamp(double value, double low, double high)
		{
			return Math.Min(Math.Max(value, low), high);
		}
	}

	/// <summary>
	/// An opaque colour as three bytes.
	/// </summary>
	public struct RGB
	{
		public byte R;
		public byte G;
		public byte B;

		public RGB(byte r, byte g, byte b)
		{
			R = r; G = g; B = b;
		}

		/// <summary>
		/// Perceived brightness, 0 to 255: 0.30 red, 0.59 green and 0.11 blue.
		/// </summary>
		public static double Intensity(int r, int g, int b)
		{
			// The weights sum to 1.00, so white (255, 255, 255) gives 255.
			return r * 0.30 + g * 0.59 + b * 0.11;
		}

		public static explicit operator Color(RGB rgb)
		{
			return Color.FromArgb(rgb.R, rgb.G, rgb.B);
		}
	}

	/// <summary>
	/// Hue in degrees (0 to 360), saturation and luminance from 0 to 1.
	/// </summary>
	public class HSL
	{
		public double Hue;
		private double m_Saturation;
		public double Luminance;

		/// <summary>
		/// Kept between 0 and 1.
		/// </summary>
		public double Saturation
		{
			get { return m_Saturation; }
			set { m_Saturation = Mathematics.Clamp(value, 0.0, 1.0); }
		}

		public static HSL FromRGB(byte red, byte green, byte blue)
		{
			double r = red / 255.0, g = green / 255.0, b = blue / 255.0;
			double max = Math.Max(r, Math.Max(g, b));
			double min = Math.Min(r, Math.Min(g, b));
			HSL hsl = new HSL();
			hsl.Luminance = (max + min) / 2;
			double d = max - min;
			// Greys have max equal to min, so Hue and Saturation stay 0.
			if (d == 0)
				return hsl;
			// For example, pure red (255, 0, 0) gives l 0.5, d 1 and s 1.
			hsl.Saturation = hsl.Luminance <= 0.5 ? d / (max + min) : d / (2 - max - min);
			if (max == r)
				hsl.Hue = 60 * (g - b) / d;
			else if (max == g)
				hsl.Hue = 60 * (b - r) / d + 120;
			else
				hsl.Hue = 60 * (r - g) / d + 240;
			// For example, (255, 0, 128) gives about -30.1, which wraps to 329.9.
			if (hsl.Hue < 0)
				hsl.Hue += 360;
			return hsl;
		}

		public RGB RGB
		{
			get
			{
				// A Hue of 360 gives the same colour as 0.
				double l = Luminance, s = Saturation;
				if (s == 0)
				{
					byte v = (byte) Math.Round(l * 255);
					return new RGB(v, v, v);
				}
				// For example, l 0.5 and s 1 give q 1 and p 0.
				double q = l < 0.5 ? l * (1 + s) : l + s - l * s;
				double p = 2 * l - q;
				double h = Hue / 360.0;
				return new RGB(ToByte(p, q, h + 1.0 / 3), ToByte(p, q, h), ToByte(p, q, h - 1.0 / 3));
			}
		}

		private static byte ToByte(double p, double q, double t)
		{
			// The third offsets can leave the range 0 to 1, so t is wrapped back into it.
			if (t < 0) t += 1;
			if (t > 1) t -= 1;
			double c;
			if (t < 1.0 / 6) c = p + (q - p) * 6 * t;
			else if (t < 0.5) c = q;
			else if (t < 2.0 / 3) c = p + (q - p) * (2.0 / 3 - t) * 6;
			else c = p;
			return (byte) Math.Round(c * 255);
		}
	}
}
