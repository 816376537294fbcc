using BrileTor.ApplicationFramework;

namespace BrileTor.FilterManager
{
	/// <summary>
	/// Color enhance is SaturationManager's work (it leaves a ColorEnhanceCommand) with the
	/// saturation raised by a fixed factor.
	/// </summary>
	public class ColorEnhanceManager : SaturationManager
	{
		private const float EnhanceFactor = 1.3f;

		public ColorEnhanceManager(ProgressForm owner) : base(owner)
		{
		}

		public void ColorEnhance()
		{
			Saturation(EnhanceFactor);
		}
	}
}
