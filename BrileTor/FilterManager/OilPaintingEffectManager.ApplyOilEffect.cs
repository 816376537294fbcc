using System;
using System.Drawing;

using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager {
	/// <summary>
	/// The oil painting filters: each pixel takes the most frequent colour of the maskSize by
	/// maskSize square around it.
	/// </summary>
	public partial class OilPaintingEffectManager
	{
		/// <summary>
		/// Each channel on its own takes its most frequent level in the mask.
		/// Returns false when aborted.
		/// </summary>
		private bool ApplyOilEffect(FastBitmap src, FastBitmap dst, int maskSize, IProgressCallback pc)
		{
			int[] Cnt = new int[4];
			int[,] histogram = new int[4, 256];
			int[] level = new int[4];
			int radius = Math.Max(maskSize, 1) / 2;
			int width = src.Width;
			int height = src.Height;

			src.Lock();
			dst.Lock();
			try {
				for (int y = 0; y < height; y++) {
					for (int x = 0; x < width; x++) {
						ResetHistogram(Cnt, histogram);
						for (int j = Math.Max(y - radius, 0); j <= Math.Min(y + radius, height - 1); j++) {
							for (int i = Math.Max(x - radius, 0); i <= Math.Min(x + radius, width - 1); i++) {
								Color c = src.GetPixel(i, j);
								int[] v = { c.A, c.R, c.G, c.B };
								for (int k = 0; k < 4; k++) {
									int n = ++histogram[k, v[k]];
									if (n > Cnt[k]) {
										Cnt[k] = n;
										level[k] = v[k];
									}
								}
							}
						}
						dst.SetPixel(x, y, Color.FromArgb(level[0], level[1], level[2], level[3]));
					}
					pc.StepTo((y + 1) * width);
					if (pc.IsAborting)
						return false;
				}
			}
			finally {
				src.Unlock();
				dst.Unlock();
			}
			return true;
		}

		/// <summary>
		/// The most frequent intensity in the mask wins; the pixel takes the average colour of the
		/// mask's pixels of that intensity. Returns false when aborted.
		/// </summary>
		private bool ApplyOilEffectIntensity(FastBitmap src, FastBitmap dst, int maskSize, IProgressCallback pc)
		{
			int[] histogram = new int[256];
			int[] sumR = new int[256];
			int[] sumG = new int[256];
			int[] sumB = new int[256];
			int radius = Math.Max(maskSize, 1) / 2;
			int width = src.Width;
			int height = src.Height;

			src.Lock();
			dst.Lock();
			try {
				for (int y = 0; y < height; y++) {
					for (int x = 0; x < width; x++) {
						ResetHistogram(histogram);
						ResetHistogram(sumR);
						ResetHistogram(sumG);
						ResetHistogram(sumB);
						int max = 0, best = 0;
						for (int j = Math.Max(y - radius, 0); j <= Math.Min(y + radius, height - 1); j++) {
							for (int i = Math.Max(x - radius, 0); i <= Math.Min(x + radius, width - 1); i++) {
								Color c = src.GetPixel(i, j);
								int intensity = (c.R + c.G + c.B) / 3;
								sumR[intensity] += c.R;
								sumG[intensity] += c.G;
								sumB[intensity] += c.B;
								if (++histogram[intensity] > max) {
									max = histogram[intensity];
									best = intensity;
								}
							}
						}
						dst.SetPixel(x, y, Color.FromArgb(src.GetPixel(x, y).A,
							sumR[best] / max, sumG[best] / max, sumB[best] / max));
					}
					pc.StepTo((y + 1) * width);
					if (pc.IsAborting)
						return false;
				}
			}
			finally {
				src.Unlock();
				dst.Unlock();
			}
			return true;
		}
	}
}
