/*
 * Holds the lines of a scrolling display and keeps, for each one, the height it occupies and its
 * vertical position. Each line is either text with its font and brush or an image loaded from a
 * file. Adding to the list stacks a new item directly below the last one, separated by the given
 * spacing, so offsets grow down the list. Later code can then move those offsets to scroll the
 * items.
 */
using System.Collections;
using System.Drawing;

namespace BrileTor.ScrollingAbout
{
	public class clsDisplayList: CollectionBase
    {

		/// <summary>
		/// A first item keeps whatever offset it already has; each later one starts at the previous
		/// item's offset plus its height plus LineSpacing, e.g. previous at 0 with height 16 and
		/// spacing 20 puts the new item at 36.
		/// </summary>
		public int Add(clsDisplayObject value, int LineSpacing)
        {

			// Return the zero-based index of the newly added item.
			if ((List.Count > 0))
            {
				clsDisplayObject LastObj = (clsDisplayObject)List[List.Count - 1];
				value.DisplayYOffset = (LastObj.DisplayYOffset + LastObj.DisplayHeight + LineSpacing);
			}
			return List.Add(value);
		}

		public clsDisplayObject this[int index]
        {
			get
            {
				return (clsDisplayObject)List[index];
			}
			set
            {
				List[index] = value;
			}
		}
	}

	public class clsDisplayObject
    {
		private string _displayText = "";
		private FontStyle _fontStyle = FontStyle.Bold;
		private string _fontName = "Tahoma";
		private int _fontSize = 10;
		private Font _objFont;
		private Brush _textColor = Brushes.White;
		private bool _isBitMap = false;
		private int _displayHeight = 0;
		private int _displayYOffset = 0;
		private Bitmap _bitmap;
		private int _bitmapHeight = 100;
		private int _bitmapWidth = 100;


		public Font DisplayFont
        {
			get
            {
				return this._objFont;
			}
			set
            {
				this._objFont = value;
				// Changing the font recomputes the line height, truncated to whole pixels, so
				// stacking stays in step with the font.
				this._displayHeight = (int)this._objFont.GetHeight();
			}
		}

		public Bitmap DisplayBitmap
        {
			get
            {
				return this._bitmap;
			}
		}

		public string Text
        {
			get
            {
				return this._displayText;
			}
			set
            {
				this._displayText = value;
			}
		}

		public int DisplayHeight
        {
			get
            {
				return this._displayHeight;
			}
		}

		public int DisplayYOffset
        {
			get
            {
				return this._displayYOffset;
			}
			set
            {
				this._displayYOffset = value;
			}
		}

		public Brush TextColor
        {
			get
            {
				return this._textColor;
			}
			set
            {
				this._textColor = value;
			}
		}

		public bool IsBitmap
        {
			get
            {
				return this._isBitMap;
			}
		}

		public clsDisplayObject(string fileName, int bmpWidth, int bmpHeight)
        {
			this._bitmap = new Bitmap(fileName);
			this._bitmapHeight = bmpHeight;
			this._bitmapWidth = bmpWidth;
			// For an image the height used for stacking is the requested bmpHeight, not the loaded
			// image's own height.
			this._displayHeight = bmpHeight;
			this._isBitMap = true;
		}

		public clsDisplayObject(string text, Font objFont, Brush textColor)
        {
			this._displayText = text;
			this._textColor = textColor;
			if ((this._objFont != null))
            {
				this._objFont.Dispose();
			}
			this._objFont = objFont;
			this._displayHeight = (int)this._objFont.GetHeight();
		}

		public clsDisplayObject(string text, string fontName, int fontSize, FontStyle fontStyle, Brush textColor)
        {
			this._displayText = text;
			this._fontName = fontName;
			this._fontSize = fontSize;
			this._fontStyle = fontStyle;
			this._textColor = textColor;
			if ((this._objFont != null))
            {
				this._objFont.Dispose();
			}
			this._objFont = new Font(this._fontName, (float)this._fontSize, this._fontStyle);
			this._displayHeight = (int)this._objFont.GetHeight();
		}
	}
}
