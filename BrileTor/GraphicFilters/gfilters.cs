/*
 * Holds per-channel level settings, plus small enums and holder types for the filters. Levels
 * keeps an input range, an output range and a gamma for each channel, set by reset, by stretching
 * against a histogram, or by picking black, gray and white colors. CalculateTransfers bakes the
 * input range and gamma into a byte table per channel. LevelsLut applies the full mapping, output
 * range included, to one normalized value.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Resources;
using System.Drawing.Drawing2D;

namespace BrileTor.GraphicFilters
{
	public enum ConvolutionType
	{
		NORMAL_CONVOL = 0,
		ABSOLUTE_CONVOL = 1,
		NEGATIVE_CONVOL = 2
	}

	public enum CurveType
	{
		CURVE_SMOOTH = 0,
		CURVE_FREE = 1
	}

	/// <summary>
	/// The first five members index the five-slot arrays in Levels; HISTOGRAM_RGB, at 5, has no
	/// slot there.
	/// </summary>
	public enum HistogramChannel
	{
		HISTOGRAM_VALUE = 0,
		HISTOGRAM_RED = 1,
		HISTOGRAM_GREEN = 2,
		HISTOGRAM_BLUE = 3,
		HISTOGRAM_ALPHA = 4,
		HISTOGRAM_RGB = 5
	}

	public enum InterpolationType
	{
		INTERPOLATION_NONE = 0,
		INTERPOLATION_LINEAR = 1,
		INTERPOLATION_CUBIC = 2
	}

	public enum TransparencyMode
	{
		ColorKeyTransparent = 0,
		ColorKeyOpaque = 1
	}

	public struct FloatPoint
	{
		public double X;
		public double Y;
	}

	public class Levels: IDisposable
	{
		public double[] gamma = new double[5];
		public int[] low_input = new int[5];
		public int[] high_input = new int[5];
		public int[] low_output = new int[5];
		public int[] high_output = new int[5];
		/// <summary>
		/// Row is the channel and column the input byte; each entry is the output after input range
		/// and gamma.
		/// </summary>
		public byte[,] input = new byte[5, 256];
		public HistogramChannel channel;

		public Levels()
		{
			channel = HistogramChannel.HISTOGRAM_VALUE;
			//
			// Reset
			//
			for (HistogramChannel ch = HistogramChannel.HISTOGRAM_VALUE; ch <= HistogramChannel.HISTOGRAM_ALPHA; ch++)
			{
				Levels_Channel_Reset(ch);
			}
		}

		public void Dispose()
		{
		}

		/// <summary>
		/// Puts every channel back to the identity mapping and selects the value channel.
		/// </summary>
		public void Reset()
		{
			for (HistogramChannel c = HistogramChannel.HISTOGRAM_VALUE; c <= HistogramChannel.HISTOGRAM_ALPHA; c++)
			{
				Levels_Channel_Reset(c);
			}
			channel = HistogramChannel.HISTOGRAM_VALUE;
		}

		void Levels_Channel_Reset(HistogramChannel channel)
		{
			gamma[(int) channel] = 1.0;
			low_input[(int) channel] = 0;
			high_input[(int) channel] = 255;
			low_output[(int) channel] = 0;
			high_output[(int) channel] = 255;
		}

		/// <summary>
		/// In color mode the value channel is reset to identity so only the red, green and blue
		/// curves stretch.
		/// </summary>
		public void LevelsStretch(Histogram hist, bool is_color)
		{
			if (is_color == true)
			{
				Levels_Channel_Reset(HistogramChannel.HISTOGRAM_VALUE);
				for (HistogramChannel channel = HistogramChannel.HISTOGRAM_RED;
					channel <= HistogramChannel.HISTOGRAM_BLUE;
					channel++)
				{
					Levels_Channel_Stretch(hist, channel);
				}
			}
			else
            {
				Levels_Channel_Stretch(hist, HistogramChannel.HISTOGRAM_VALUE);
			}
		}

		/// <summary>
		/// Forces output to 0..255 and gamma to 1, then moves the input bounds in to clip about
		/// 0.6% of pixels at each end. An empty histogram sets both bounds to 0.
		/// </summary>
		void Levels_Channel_Stretch(Histogram hist, HistogramChannel channel)
		{
			double count;
			double new_percentile;
			double old_percentile;

			gamma[(int) channel] = 1.0;
			low_output[(int) channel] = 0;
			high_output[(int) channel] = 255;

			count = hist.GetCount(channel, 0, 255);

			if (count == 0)
			{
				low_input[(int) channel] = 0;
				high_input[(int) channel] = 0;

				return;
			}

			// The scan stops at the first bin i whose cumulative share is closer to 0.006 than the
			// share after adding bin i+1, and sets the low bound to i+1. With 1000 pixels and bins
			// 0..2 holding 2, 3 and 5: at i=0, 0.002 against 0.005 goes on; at i=1, 0.005 against
			// 0.010 stops, so low_input is 2.
			new_percentile = 0;
			for (int i = 0; i < 255; i++)
			{
				new_percentile += hist.GetValue(channel, i);
				old_percentile = new_percentile / count;

				double add = (new_percentile + hist.GetValue(channel, i + 1)) / count;

				if (Math.Abs(old_percentile - 0.006) < Math.Abs(add - 0.006))
				{
					low_input[(int) channel] = i + 1;
					break;
				}
			}

			// Mirrors the scan above from bin 255 downward, putting the high bound one bin below
			// the stop.
			new_percentile = 0;
			for (int i = 255; i > 0; i--)
			{
				new_percentile += hist.GetValue(channel, i);
				old_percentile = (double) new_percentile / count;


				double add = (double) (new_percentile + hist.GetValue(channel, i - 1)) / count;


				if (Math.Abs(old_percentile - 0.006) < Math.Abs(add - 0.006))
				{
					high_input[(int) channel] = i - 1;
					return;
				}
			}
		}

		/// <summary>
		/// Call this after changing input bounds or gamma; output bounds are not applied here.
		/// </summary>
		public void CalculateTransfers()
		{
			double inten;
			double n;

			for (int i = 0; i < 5; i++)
			{
				for (n = 0; n < 256; n++)
				{
					/*  determine input intensity  */
					if (high_input[i] != low_input[i])
					{
						inten = (double) (n - low_input[i]) / (high_input[i] - low_input[i]);
					}
					else
					{
						// Equal bounds make a step: after clamping, inputs up to the bound give 0
						// and anything above gives 1.
						inten = (double) (n - low_input[i]);
					}

					inten = Mathematics.Clamp(inten, 0.0, 1.0);

					/*  determine the output intensity  */
					if (gamma[i] != 0.0)
					{
						inten = (double) Math.Pow(inten, 1 / gamma[i]);
					}

					// Adding 0.5 rounds; low 50, high 150, gamma 1 and n 100 give 0.5, stored as
					// 128.
					input[i, (int) n] = (byte) (inten * 255.0 + 0.5);
				}
			}
		}

		/// <summary>
		/// Input and result are on a 0..1 scale. With three or more channels, slot channel+1 is
		/// applied first, then the loop steps down by channel+1 to slot 0 for the value curve. With
		/// four channels, the last channel returns at slot 0 and skips the value curve.
		/// </summary>
		public double LevelsLut(int n_channels, int channel, float value)
		{
			double inten;
			int i;

			if (n_channels <= 2)
				i = channel;
			else
				i = channel + 1;

			inten = (double) value;

			for (; i >= 0; i-= (channel + 1))
			{
				if (i == 0)
				{
					if (n_channels == 2 || n_channels == 4)
					{
						if (channel == (n_channels - 1))
						{
							return (double) inten;
						}
					}
				}

				if (high_input[i] != low_input[i])
				{
					// Not clamped here, so the gamma step below keeps the sign of out-of-range
					// values.
					inten = (((double) ((255.0 * inten) - (double) low_input[i])) / (double) (high_input[i] - low_input[i]));
				}
				else
				{
					inten = (255.0 * inten - (double) low_input[i]);
				}

				/*  determine input gamma  */
				if (gamma[i] != 0.0)
				{
					if (inten >= 0.0)
						inten = Math.Pow(inten, 1.0 / gamma[i]);
					else
						inten = -Math.Pow(-inten, 1.0 / gamma[i]);
				}

				/*  determine output intensity  */
				if (high_output[i] >= low_output[i])
				{
					// Output range 0..128 with input 0..255 and gamma 1 turns 1.0 into 128, about
					// 0.502 after the division by 255.
					inten = (double) (inten * (high_output[i] - low_output[i]) + low_output[i]);
				}
				else if (high_output[i] < low_output[i])
				{
					inten = (double) (low_output[i] - inten * (low_output[i] - high_output[i]));
				}

				inten /= 255.0;
			}

			return (double) inten;
		}

		/// <summary>
		/// Value takes the largest of R, G and B, and HISTOGRAM_RGB the smallest.
		/// </summary>
		int LevelsFromColor(HistogramChannel channel, Color color)
		{
			switch (channel)
			{
				case HistogramChannel.HISTOGRAM_VALUE:
					return Math.Max(Math.Max(color.R, color.G), color.B);
				case HistogramChannel.HISTOGRAM_RED:
					return color.R;
				case HistogramChannel.HISTOGRAM_GREEN:
					return color.G;
				case HistogramChannel.HISTOGRAM_BLUE:
					return color.B;
				case HistogramChannel.HISTOGRAM_ALPHA:
					return color.A;
				case HistogramChannel.HISTOGRAM_RGB:
					return Math.Min(Math.Min(color.R, color.G), color.B);
				default:
					return 0;
			}
		}

		/// <summary>
		/// Color.Empty skips a point. Black and white are set first, so the gray point solves for
		/// gamma against the new range.
		/// </summary>
		public void LevelsAdjustedByColor(HistogramChannel histchannel, Color black, Color gray, Color white)
		{
			int hchan = (int) histchannel;

			if (black != Color.Empty)
			{
				low_input[hchan] = LevelsFromColor(histchannel, black);
			}

			if (white != Color.Empty)
			{
				high_input[hchan] = LevelsFromColor(histchannel, white);
			}

			if (gray != Color.Empty)
			{
				double new_gamma;
				int divisor, dividend;
				int value;

				double intensity = (double) RGB.Intensity(gray.R, gray.G, gray.B);

				value = LevelsFromColor(histchannel, gray);

				divisor = (high_input[hchan] - low_input[hchan]);

				if (divisor <= 0)
				{
					return;
				}

				dividend = (value - low_input[hchan]);

				if (dividend < 0)
				{
					return;
				}

				double top = (double) dividend / (double) divisor;
				double bottom = (double) intensity / divisor;

				if (bottom <= 0)
				{
					return;
				}

				// With range 0..255 and a gray whose channel value is 64 and intensity 128, this
				// gives ln(0.251)/ln(0.502), about 2.0.
				new_gamma = Math.Log(top) / Math.Log(bottom);

				gamma[hchan] = new_gamma;
			}
		}
	}

	/// <summary>
	/// The levels settings under the name the edit forms give them.
	/// </summary>
	public class LevelParam : Levels
	{
	}

	public class Lighting 
	{
		public Lighting()
		{
			
		}
	}

	public class LUT : IDisposable
	{
		public Color[] luts;
		public int nchannels;

		public LUT()
		{
			luts = null;
			nchannels = 0;
		}

		public void Dispose()
		{
		}
	}
}
