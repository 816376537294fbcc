using System.Drawing;

namespace BrileTor.PhotoCalendar
{
	/// <summary>
	/// One cell of a GridControl: the text (Value), its look, an optional image, and the calendar
	/// extras drawn over it (Caption, Holiday). Tag is free for the caller (the calendars keep the
	/// cell's DateTime there). Changing what is drawn repaints the cell.
	/// </summary>
	public class Cell
	{
		public enum HorizontalAlignmentType { Left, Center, Right }
		public enum VerticalAlignmentType { Top, Center, Bottom }
		public enum ImageAlignmentType { Stretch }

		internal GridControl grid;

		private object value = "";
		private Color textColor = Color.Black;
		private Color backColor = Color.Transparent;
		private string fontName = "Arial";
		private FontStyle fontStyle = FontStyle.Regular;
		private int textHeight = 11;
		private HorizontalAlignmentType horizontalAlignment = HorizontalAlignmentType.Left;
		private VerticalAlignmentType verticalAlignment = VerticalAlignmentType.Top;
		private ImageAlignmentType imageAlignment = ImageAlignmentType.Stretch;
		private Image image;
		private bool selected;
		private string caption = "";
		private string holiday = "";

		public object Tag;
		public string TipText = "";
		public bool CanEdit = true;

		public object Value { get { return value; } set { this.value = value; Changed(); } }
		public Color TextColor { get { return textColor; } set { textColor = value; Changed(); } }
		public Color BackColor { get { return backColor; } set { backColor = value; Changed(); } }
		public string FontName { get { return fontName; } set { fontName = value; Changed(); } }
		public FontStyle FontStyle { get { return fontStyle; } set { fontStyle = value; Changed(); } }
		/// <summary>Text height in pixels.</summary>
		public int TextHeight { get { return textHeight; } set { textHeight = value; Changed(); } }
		public HorizontalAlignmentType HorizontalAlignment { get { return horizontalAlignment; } set { horizontalAlignment = value; Changed(); } }
		public VerticalAlignmentType VerticalAlignment { get { return verticalAlignment; } set { verticalAlignment = value; Changed(); } }
		public ImageAlignmentType ImageAlignment { get { return imageAlignment; } set { imageAlignment = value; Changed(); } }
		public Image Image { get { return image; } set { image = value; Changed(); } }
		public bool Selected { get { return selected; } set { selected = value; Changed(); } }
		/// <summary>Short text drawn in the bottom right corner (the calendar's photo count).</summary>
		public string Caption { get { return caption; } set { caption = value; Changed(); } }
		/// <summary>Holiday name drawn in red along the bottom of the cell.</summary>
		public string Holiday { get { return holiday; } set { holiday = value; Changed(); } }

		private void Changed()
		{
			if (grid != null)
			{
				grid.InvalidateCell(this, false);
			}
		}
	}
}
