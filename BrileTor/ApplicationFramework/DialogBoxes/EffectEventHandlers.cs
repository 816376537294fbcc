/*
 * Declares the handler signatures for fill, frame, resize-rotate and tool-fill effect events, each
 * with its own argument type.
 */
namespace BrileTor.ApplicationFramework.DialogBoxes
{
	public delegate void FillEffectEventHandler(object sender, FillEffectEventArgs e);

	public delegate void FrameEffectEventHandler(object sender, FrameEffectEventArgs e);

	public delegate void ResizeRotateEventHandler(object sender, ResizeRotateEventArgs e);

	public delegate void ToolFillEffectEventHandler(object sender, ToolFillEffectEventArgs e);
}
