/*
 * Builds one 256-entry table per colour channel from the stored LevelParam, then maps every pixel
 * through it with alpha unchanged. Levels must store the parameter before Start queues the work,
 * because Apply reads it on the worker thread.
 */
using System.Drawing;

using BrileTor.ApplicationFramework;
using BrileTor.ApplicationFramework.Documents;
using BrileTor.GraphicObjects;
using BrileTor.GraphicFilters;
using BrileTor.SystemFramework;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// Levels: red, green and blue go through their own input/gamma/output curve of the
	/// LevelParam, then through the value curve.
	/// </summary>
	public class LevelManager : PixelFilterManager
	{
		private LevelParam _levels;

		public LevelManager(ProgressForm owner) : base(owner)
		{
		}

		public void Levels(LevelParam levels)
		{
			_levels = levels;
			Start();
		}

		protected override string StatusText
		{
			get { return "Adjusting Levels..."; }
		}

		protected override bool Apply(FastBitmap src, FastBitmap dst, ProgressForm owner, IProgressCallback pc)
		{
			int[,] lut = new int[3, 256];
			for (int k = 0; k < 3; k++)
				for (int i = 0; i < 256; i++)
					lut[k, i] = Mathematics.CLAMP0255(_levels.LevelsLut(4, k, i / 255f) * 255.0 + 0.5);
			return EachPixel(src, dst, pc, delegate(Color c)
			{
				// Table rows 0, 1 and 2 serve red, green and blue.
				return Color.FromArgb(c.A, lut[0, c.R], lut[1, c.G], lut[2, c.B]);
			});
		}

		protected override Command CreateCommand(GraphicPage before, GraphicPage after, ProgressForm owner)
		{
			return new LevelCommand(before, after);
		}
	}
}
