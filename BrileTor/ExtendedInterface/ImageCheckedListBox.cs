using System.Windows.Forms;

namespace BrileTor.ExtendedInterface
{
	/// <summary>A checked list box whose items carry an image index into ImageList.</summary>
	public class ImageCheckedListBox : CheckedListBox
	{
		private ImageList imageList;

		public ImageList ImageList
		{
			get { return imageList; }
			set { imageList = value; Invalidate(); }
		}
	}

	/// <summary>An item of an ImageCheckedListBox: its text, image index and a caller's object.</summary>
	public class ImageCheckedListBoxItem
	{
		private string text = "";
		private int imageIndex = -1;
		private object tag;

		public ImageCheckedListBoxItem()
		{
		}

		public ImageCheckedListBoxItem(string text, int imageIndex)
		{
			this.text = text;
			this.imageIndex = imageIndex;
		}

		public string Text { get { return text; } set { text = value; } }
		public int ImageIndex { get { return imageIndex; } set { imageIndex = value; } }
		public object Tag { get { return tag; } set { tag = value; } }

		public override string ToString()
		{
			return text;
		}
	}
}
