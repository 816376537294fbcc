using System.Drawing;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// The Hue Saturation Lightness dialog that 009 and 010 open: the advanced fixes form, which
	/// holds the HSL work, opened on its HSL pane. It takes (original, current, rotation) and
	/// returns Result like the other edit forms.
	/// </summary>
	public class PhotoHSLEditForm : PhotoAdvanceEditForm
	{
		public PhotoHSLEditForm(Bitmap original, Bitmap before, int rot) : base(original, before, rot)
		{
			SelectHSLPane();
		}
	}
}
