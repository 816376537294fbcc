/*
 * Sets up the tracker's client area and loads an album into it. Initialize stores the pen and
 * background colours, then builds a pair of arrow ImageButtons that share one click handler and
 * carry BUTTON tags. LoadDocument swaps in an album and resets the position to its start. Both
 * methods end by resizing the area, and both catch and log any exception instead of letting it
 * escape.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// ButtonTag values of the tracker's two step buttons.
	/// </summary>
	internal sealed class BUTTON
	{
		/// <summary>
		/// The shared click handler reads a button's ButtonTag to tell the two buttons apart.
		/// </summary>
		public const int LEFT = 1;
		public const int RIGHT = 2;

		/// <summary>
		/// The private constructor keeps this class a holder of constants only.
		/// </summary>
		private BUTTON()
		{
		}
	}

	internal partial class ClientArea
	{
		private ImageButton buttonLeft;
		private ImageButton buttonRight;

		public ClientArea()
		{
			InitializeComponent();
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary>
		/// Sets the colours, makes the drawing canvas and the two step buttons. The tracker must
		/// already hold this area, because the button size is read from it.
		/// </summary>
		public void Initialize(int penWidth, Color penColor, Color bkgColor, ref string errorMsg)
		{
			try
			{
				this.penWidth = penWidth;
				this.penColor = penColor;
				this.bkgColor = bkgColor;

				// If Parent is not a PhotoTracker, this cast throws, and the catch below reports
				// it through errorMsg. The floor of 8 pixels keeps the arrow margin (size / 4) at
				// 2 pixels or more.
				int size = Math.Max(((PhotoTracker)this.Parent).ButtonSize, 8);
				buttonLeft = new ImageButton(CreateArrow(true, false, size), CreateArrow(true, true, size), size, size);
				buttonLeft.ButtonTag = BUTTON.LEFT;
				// Math.Max keeps the button inside an area that is shorter than the button. The
				// anchors hold both buttons in the bottom corners when the area is resized.
				buttonLeft.Location = new Point(0, Math.Max(this.Height - size, 0));
				buttonLeft.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
				buttonLeft.Click += new EventHandler(OnButtonClickEvent);

				buttonRight = new ImageButton(CreateArrow(false, false, size), CreateArrow(false, true, size), size, size);
				buttonRight.ButtonTag = BUTTON.RIGHT;
				buttonRight.Location = new Point(Math.Max(this.Width - size, 0), Math.Max(this.Height - size, 0));
				buttonRight.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
				buttonRight.Click += new EventHandler(OnButtonClickEvent);

				this.Controls.Add(buttonLeft);
				this.Controls.Add(buttonRight);

				ResizeMe();
			}
			catch (Exception e)
			{
				// The caller gets the short message, while the log gets the full exception text.
				errorMsg = "ClientArea:Initialize - " + e.Message;
				LoggingError("ClientArea:Initialize - " + e.ToString());
			}
		}

		/// <summary>
		/// Shows the first photo of photoDoc; null empties the tracker.
		/// </summary>
		public void LoadDocument(PhotoAlbumDocument photoDoc)
		{
			try
			{
				__photoDoc = photoDoc;
				// A null album counts as zero photos.
				photoCount = (photoDoc == null) ? 0 : photoDoc.Images.Count;
				nImgListIdx = 0;
				TLthumbPic = new Point(0, 0);
				ResizeMe();
				this.Invalidate();
			}
			catch (Exception e)
			{
				LoggingError("ClientArea:LoadDocument - " + e.ToString());
			}
		}

		private static Bitmap CreateArrow(bool left, bool down, int size)
		{
			Bitmap bmp = new Bitmap(size, size);
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// The "down" bitmap is darker, so the button looks pressed.
				g.Clear(down ? SystemColors.ControlDark : SystemColors.Control);
				// For a size of 16, m is 4, and the left arrow is the triangle (12,4), (4,8),
				// (12,12).
				int m = size / 4;
				Point[] arrow = left
					? new Point[] { new Point(size - m, m), new Point(m, size / 2), new Point(size - m, size - m) }
					: new Point[] { new Point(m, m), new Point(size - m, size / 2), new Point(m, size - m) };
				g.FillPolygon(Brushes.Black, arrow);
			}
			return bmp;
		}
	}
}
