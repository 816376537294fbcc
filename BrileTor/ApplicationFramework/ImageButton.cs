namespace BrileTor.ApplicationFramework
{
	using System.Drawing;
	using System.Windows.Forms;

	/// <summary>
	/// A button that shows a picture (a texture sample) over its whole face.
	/// </summary>
	public class ImageButton : Button
	{
		/// <summary>
		/// The picture on the button's face.
		/// </summary>
		public Image ButtonImage
		{
			get { return Image; }
			set { Image = value; }
		}

		/// <summary>
		/// Shows a copy of the picture scaled to width x height.
		/// </summary>
		public void SetImage(Image image, int width, int height)
		{
			Image old = ButtonImage;
			ButtonImage = new Bitmap(image, width, height);
			if (old != null)
				old.Dispose();
		}
	}
}
