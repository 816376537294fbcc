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
	/// Colour balance: Red, Green and Blue of the ColorBalanceParam (-100 to 100) move the
	/// cyan-red, magenta-green and yellow-blue balance of the param's tone range (shadows,
	/// midtones or highlights); PreserveLuminosity keeps each pixel's lightness. The working
	/// state is a ColorBalance.
	/// </summary>
	public class ColorBalanceManager : PixelFilterManager
	{
		private ColorBalanceParam _param;
		private ColorBalanceParam _prevParam;
		private bool _fromSavedPage;

		/// <summary>
		/// Without an owner only the synchronous ColorBalance(Bitmap, ColorBalanceParam) serves.
		/// </summary>
		public ColorBalanceManager() : base(null)
		{
		}

		public ColorBalanceManager(ProgressForm owner) : base(owner)
		{
		}

		/// <summary>
		/// Balances SavedPage with owner.ImageParam; the undo command keeps owner.PrevImageParam.
		/// </summary>
		public void ColorBalance()
		{
			_param = (ColorBalanceParam)_owner.ImageParam;
			_prevParam = (ColorBalanceParam)_owner.PrevImageParam;
			_fromSavedPage = true;
			Start();
		}

		public void ColorBalance(ColorBalanceParam previous, ColorBalanceParam current)
		{
			_owner.PrevImageParam = previous;
			_owner.ImageParam = current;
			ColorBalance();
		}

		/// <summary>
		/// Balances the owner's AfterPage itself (backed up in SavedPage).
		/// </summary>
		public void SmartFix(ColorBalanceParam param)
		{
			_param = param;
			_prevParam = param;
			_fromSavedPage = false;
			Start();
		}

		/// <summary>
		/// A balanced copy of the bitmap, made at once.
		/// </summary>
		public Bitmap ColorBalance(Bitmap bitmap, ColorBalanceParam param)
		{
			using (FastBitmap src = new FastBitmap(bitmap))
			{
				FastBitmap dst = new FastBitmap(src.Width, src.Height, src.PixelFormat);
				src.Lock();
				dst.Lock();
				Apply(src, dst, param, null);
				dst.Unlock();
				return dst.Image;
			}
		}

		protected override string StatusText
		{
			get { return "Adjusting Color Balance..."; }
		}

		protected override bool FromSavedPage
		{
			get { return _fromSavedPage; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			return Apply(src, dst, _param, pc);
		}

		private static bool Apply(FastBitmap src, FastBitmap dst, ColorBalanceParam param, IProgressCallback pc)
		{
			ColorBalance cb = new ColorBalance();
			cb.mode = param.TransferMode;
			cb.preserve_luminosity = param.PreserveLuminosity;
			cb.cyan_red[(int)cb.mode] = param.Red;
			cb.magenta_green[(int)cb.mode] = param.Green;
			cb.yellow_blue[(int)cb.mode] = param.Blue;
			CreateLookupTables(cb);

			return EachPixel(src, dst, pc, delegate(Color c)
			{
				int r = cb.r_lookup[c.R], g = cb.g_lookup[c.G], b = cb.b_lookup[c.B];
				if (cb.preserve_luminosity)
				{
					HSL hsl = HSL.FromRGB((byte)r, (byte)g, (byte)b);
					hsl.Luminance = HSL.FromRGB(c.R, c.G, c.B).Luminance;
					RGB rgb = hsl.RGB;
					r = rgb.R; g = rgb.G; b = rgb.B;
				}
				return Color.FromArgb(c.A, r, g, b);
			});
		}

		/// <summary>
		/// Fills the r, g and b lookups: a level moves by the range's amount times a transfer
		/// curve that is largest in that tone range.
		/// </summary>
		private static void CreateLookupTables(ColorBalance cb)
		{
			double[] highlightsAdd = new double[256], midtonesAdd = new double[256], shadowsAdd = new double[256];
			double[] highlightsSub = new double[256], midtonesSub = new double[256], shadowsSub = new double[256];
			for (int i = 0; i < 256; i++)
			{
				highlightsAdd[i] = shadowsSub[255 - i] = 1.075 - 1 / (i / 16.0 + 1);
				midtonesAdd[i] = midtonesSub[i] = 0.667 * (1 - Mathematics.SQR((i - 127.0) / 127.0));
				shadowsAdd[i] = highlightsSub[i] = 0.667 * (1 - Mathematics.SQR((i - 127.0) / 127.0));
			}
			double[][] add = { shadowsAdd, midtonesAdd, highlightsAdd };
			double[][] sub = { shadowsSub, midtonesSub, highlightsSub };

			for (int i = 0; i < 256; i++)
			{
				cb.r_lookup[i] = Transfer(i, cb.cyan_red, add, sub);
				cb.g_lookup[i] = Transfer(i, cb.magenta_green, add, sub);
				cb.b_lookup[i] = Transfer(i, cb.yellow_blue, add, sub);
			}
		}

		private static int Transfer(int level, double[] amounts, double[][] add, double[][] sub)
		{
			int n = level;
			for (int range = 0; range < 3; range++)
			{
				double[] curve = amounts[range] > 0 ? add[range] : sub[range];
				n = Mathematics.CLAMP0255(n + amounts[range] * curve[n]);
			}
			return n;
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new ColorBalanceCommand(before, after, _prevParam, _param);
		}
	}
}
