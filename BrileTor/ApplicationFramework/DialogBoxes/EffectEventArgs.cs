using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// The frame picture chosen in FrameEffectsForm (graphicObject, null when none loaded).
	/// </summary>
	public class FrameEffectEventArgs : ToolFillEffectEventArgs
	{
		public FrameEffectEventArgs(GraphicObject obj) : base(obj)
		{
		}
	}

	/// <summary>
	/// The filled shape built in FillEffectsForm (graphicObject).
	/// </summary>
	public class FillEffectEventArgs : ToolFillEffectEventArgs
	{
		public FillEffectEventArgs(GraphicObject obj) : base(obj)
		{
		}
	}
}
