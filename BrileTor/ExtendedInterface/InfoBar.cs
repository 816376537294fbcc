/*
 * Paints a banner from left to right. An optional image sits vertically centred after a 4-pixel
 * margin. Next comes a single heading line in Text1Font, then the description wrapped inside the
 * rectangle left below it. A 3D border is drawn last, over the edges. Each property only stores
 * its value and invalidates, and the control is double-buffered and redrawn on resize, so every
 * paint recomputes the whole layout from the current size.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrileTor.ExtendedInterface
{
	/// <summary>Background of an InfoBar.</summary>
	public enum BackStyle
	{
		Normal
	}

	/// <summary>Side of an InfoBar its image sits on.</summary>
	public enum ImageAlignment
	{
		West
	}

	/// <summary>A banner with an image, a bold heading (Text1) and a wrapped description (Text2) under it.</summary>
	public class InfoBar : Control
	{
		private BackStyle backStyle = BackStyle.Normal;
		private Border3DSide borderSide = Border3DSide.Bottom;
		private Border3DStyle borderStyle = Border3DStyle.Etched;
		private Color gradientStartColor = Color.White, gradientEndColor = Color.White;
		private LinearGradientMode gradientMode = LinearGradientMode.Horizontal;
		private Image image;
		private ImageAlignment imageAlign = ImageAlignment.West;
		/// <summary>
		/// Image offsets move only the picture; the text column starts after the image's width
		/// whatever these are.
		/// </summary>
		private int imageOffsetX, imageOffsetY;
		private string text1 = "", text2 = "";
		/// <summary>
		/// Each instance creates its own fonts: Tahoma 8 point, bold for the heading and regular
		/// for the description.
		/// </summary>
		private Font text1Font = new Font("Tahoma", 8F, FontStyle.Bold), text2Font = new Font("Tahoma", 8F);
		private Color text1ForeColor = SystemColors.ControlText, text2ForeColor = SystemColors.ControlText;
		/// <summary>
		/// The Y offsets add up: Text1OffsetY moves the heading and, through it, the description
		/// too.
		/// </summary>
		private int text1OffsetX, text1OffsetY, text2OffsetX, text2OffsetY;

		public InfoBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		public BackStyle BackStyle { get { return backStyle; } set { backStyle = value; Invalidate(); } }
		public Border3DSide BorderSide { get { return borderSide; } set { borderSide = value; Invalidate(); } }
		public Border3DStyle BorderStyle { get { return borderStyle; } set { borderStyle = value; Invalidate(); } }
		public Color GradientStartColor { get { return gradientStartColor; } set { gradientStartColor = value; Invalidate(); } }
		public Color GradientEndColor { get { return gradientEndColor; } set { gradientEndColor = value; Invalidate(); } }
		public LinearGradientMode GradientMode { get { return gradientMode; } set { gradientMode = value; Invalidate(); } }
		public Image Image { get { return image; } set { image = value; Invalidate(); } }
		public ImageAlignment ImageAlign { get { return imageAlign; } set { imageAlign = value; Invalidate(); } }
		public int ImageOffsetX { get { return imageOffsetX; } set { imageOffsetX = value; Invalidate(); } }
		public int ImageOffsetY { get { return imageOffsetY; } set { imageOffsetY = value; Invalidate(); } }
		public string Text1 { get { return text1; } set { text1 = value; Invalidate(); } }
		public string Text2 { get { return text2; } set { text2 = value; Invalidate(); } }
		public Font Text1Font { get { return text1Font; } set { text1Font = value; Invalidate(); } }
		public Font Text2Font { get { return text2Font; } set { text2Font = value; Invalidate(); } }
		public Color Text1ForeColor { get { return text1ForeColor; } set { text1ForeColor = value; Invalidate(); } }
		public Color Text2ForeColor { get { return text2ForeColor; } set { text2ForeColor = value; Invalidate(); } }
		public int Text1OffsetX { get { return text1OffsetX; } set { text1OffsetX = value; Invalidate(); } }
		public int Text1OffsetY { get { return text1OffsetY; } set { text1OffsetY = value; Invalidate(); } }
		public int Text2OffsetX { get { return text2OffsetX; } set { text2OffsetX = value; Invalidate(); } }
		public int Text2OffsetY { get { return text2OffsetY; } set { text2OffsetY = value; Invalidate(); } }

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			// x is the left edge of the text column: 4 without an image, otherwise past the image
			// plus a 4-pixel gap.
			int x = 4;
			if (image != null)
			{
				// Example: Height 48 and a 32 x 32 image put it at y = (48 - 32) / 2 = 8, plus
				// ImageOffsetY; the text then starts at x = 4 + 32 + 4 = 40.
				g.DrawImage(image, x + imageOffsetX, (Height - image.Height) / 2 + imageOffsetY, image.Width, image.Height);
				x += image.Width + 4;
			}
			int y = 4 + text1OffsetY;
			using (SolidBrush b = new SolidBrush(text1ForeColor))
				g.DrawString(text1, text1Font, b, x + text1OffsetX, y);
			// The description starts one heading font height plus 2 pixels below the heading, then
			// moves by Text2OffsetY.
			y += text1Font.Height + 2 + text2OffsetY;
			// The right margin is 4 pixels. The height runs to the bottom edge, so the description
			// wraps and clips inside this box.
			RectangleF r2 = new RectangleF(x + text2OffsetX, y, Width - x - text2OffsetX - 4, Height - y);
			using (SolidBrush b = new SolidBrush(text2ForeColor))
				g.DrawString(text2, text2Font, b, r2);
			// Drawn after the text so the border stays visible over anything that reached the
			// edges.
			ControlPaint.DrawBorder3D(g, ClientRectangle, borderStyle, borderSide);
			base.OnPaint(e);
		}
	}
}
