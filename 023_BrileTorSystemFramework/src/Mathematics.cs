using System;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Small numeric helpers of the image filters.
	/// </summary>
	public static class Mathematics
	{
		/// <summary>Limits a colour value to 0..255.</summary>
		public static int CLAMP0255(int value)
		{
			return value < 0 ? 0 : (value > 255 ? 255 : value);
		}

		public static int CLAMP0255(float value)
		{
			return value < 0 ? 0 : (value > 255 ? 255 : (int)value);
		}

		public static double Clamp(double value, double low, double high)
		{
			return value < low ? low : (value > high ? high : value);
		}

		public static double SQR(double value)
		{
			return value * value;
		}
	}
}
