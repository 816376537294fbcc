/*
 * Owner-drawn Button with a vertical gradient face. FaceColors picks the colours from the style,
 * lightens them while hot, and swaps them while sunk. OnPaint then draws border, image and text in
 * that order. Pressed holds a persistent sunken state; the Toggle and Pressed types change it on
 * click. The Pressed type releases its Pressed-type siblings, giving radio-like groups within one
 * parent. The mouse handlers track hover and the held left button for drawing only.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrileTor.ExtendedInterface
{
	/// <summary>Outline of an XPButton.</summary>
	public enum BtnShape
	{
		Rectangle,
		Standard = Rectangle
	}

	/// <summary>Mouse state an XPButton is drawn in.</summary>
	public enum ControlState
	{
		/// <summary>
		/// All aliases equal Normal; Hot is set on mouse enter and lightens the face.
		/// </summary>
		Normal,
		Regular = Normal,
		normal = Normal,
		UP = Normal,
		Hot
	}

	/// <summary>Colour scheme an XPButton is drawn with.</summary>
	public enum XPStyle
	{
		Default,
		Standard = Default,
		XP = Default,
		Vista = Default,
		Seven = Default,
		/// <summary>
		/// FaceColors has its own colours only for Flat, Office2003, Silver and VS2003; every other
		/// value, aliases included, uses the default white-to-beige face.
		/// </summary>
		Flat,
		Opaque = Flat,
		Office2003,
		Office2007 = Office2003,
		Blue = Office2003,
		VS2003,
		Silver,
		Bounce,
		BoxStyle,
		Embossed,
		OverlappedAlways,
		Resizable,
		Resizeable = Resizable,
		Resource,
		SkinSolutionStyle,
		Tile
	}

	/// <summary>How an XPButton behaves when clicked.</summary>
	public enum ButtonType
	{
		/// <summary>
		/// Only Toggle and Pressed change Pressed on a click; Default also darkens the border.
		/// </summary>
		Normal,
		Button = Normal,
		Command = Normal,
		Push,
		PushButton = Push,
		Default,
		DefaultButton = Default,
		OK = Default,
		/// <summary>Each click flips Pressed.</summary>
		Toggle,
		/// <summary>A click presses it and releases the other Pressed-type buttons beside it.</summary>
		Pressed,
		ResizeButton,
		SpecialButton
	}

	/// <summary>
	/// A button that draws itself in an XP-like style and can stay pressed.
	/// Click, DialogResult, Image, ImageList, ImageIndex, ImageAlign and TextAlign come from Button.
	/// </summary>
	public class XPButton : Button
	{
		/// <summary>
		/// Pixel offset added after the image has been aligned.
		/// </summary>
		private Point adjustImageLocation = Point.Empty;
		private BtnShape btnShape = BtnShape.Rectangle;
		private ControlState btnState = ControlState.Normal;
		private XPStyle btnStyle = XPStyle.Default;
		private ButtonType type = ButtonType.Normal;
		/// <summary>
		/// pressed persists across clicks; mouseDown is true only while the left button is held.
		/// Either one draws the button sunken.
		/// </summary>
		private bool pressed;
		private bool mouseDown;

		public XPButton()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer, true);
		}

		/// <summary>Offset added to the image position.</summary>
		public Point AdjustImageLocation
		{
			get { return adjustImageLocation; }
			set { adjustImageLocation = value; Invalidate(); }
		}

		public BtnShape BtnShape
		{
			get { return btnShape; }
			set { btnShape = value; Invalidate(); }
		}

		public ControlState BtnState
		{
			get { return btnState; }
			set { btnState = value; Invalidate(); }
		}

		public XPStyle BtnStyle
		{
			get { return btnStyle; }
			set { btnStyle = value; Invalidate(); }
		}

		public ButtonType Type
		{
			get { return type; }
			set { type = value; Invalidate(); }
		}

		/// <summary>Drawn sunken while true. A Pressed-type button releases its Pressed-type siblings.</summary>
		public bool Pressed
		{
			get { return pressed; }
			set
			{
				// Each sibling is set false, so its own setter does not loop back through the
				// group.
				pressed = value;
				// Only direct children of the same parent are released, and only when this button
				// is itself of the Pressed type.
				if (pressed && type == ButtonType.Pressed && Parent != null)
				{
					foreach (Control c in Parent.Controls)
					{
						XPButton other = c as XPButton;
						if (other != null && other != this && other.type == ButtonType.Pressed)
							other.Pressed = false;
					}
				}
				Invalidate();
			}
		}

		protected override void OnClick(EventArgs e)
		{
			// Pressed changes before base.OnClick, so Click handlers already see the new state.
			if (type == ButtonType.Toggle)
				Pressed = !pressed;
			else if (type == ButtonType.Pressed)
				Pressed = true;
			base.OnClick(e);
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			// Overwrites any BtnState set in code; a value set that way lasts only until the mouse
			// next enters or leaves.
			btnState = ControlState.Hot;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			btnState = ControlState.Normal;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			// Only the left button sinks the face, but any press repaints and any release clears
			// it.
			if (e.Button == MouseButtons.Left)
				mouseDown = true;
			Invalidate();
			base.OnMouseDown(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			mouseDown = false;
			Invalidate();
			base.OnMouseUp(e);
		}

		/// <summary>Top and bottom colours of the face for the style and state.</summary>
		private void FaceColors(out Color top, out Color bottom)
		{
			switch (btnStyle)
			{
				case XPStyle.Flat:
					top = bottom = BackColor;
					break;
				case XPStyle.Office2003:
					top = Color.FromArgb(227, 239, 255); bottom = Color.FromArgb(135, 173, 228);
					break;
				case XPStyle.Silver:
				case XPStyle.VS2003:
					top = Color.FromArgb(250, 250, 253); bottom = Color.FromArgb(196, 195, 212);
					break;
				default:
					top = Color.White; bottom = Color.FromArgb(214, 208, 197);
					break;
			}
			// A disabled button never gets the lightened hover colours.
			if (btnState == ControlState.Hot && Enabled)
			{
				top = ControlPaint.Light(top); bottom = ControlPaint.Light(bottom);
			}
			if (pressed || mouseDown)
			{
				// Swapping the gradient ends makes the face look sunken.
				Color t = top; top = bottom; bottom = t;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The parent's colour fills around the face, so an unused corner blends in.
			g.Clear(Parent != null ? Parent.BackColor : SystemColors.Control);
			// One pixel smaller, because DrawRectangle covers one pixel past its width and height.
			Rectangle r = new Rectangle(0, 0, Width - 1, Height - 1);
			// Stops on an empty size; LinearGradientBrush throws on a rectangle with no width or
			// height.
			if (r.Width <= 0 || r.Height <= 0)
				return;
			Color top, bottom;
			FaceColors(out top, out bottom);
			using (LinearGradientBrush brush = new LinearGradientBrush(r, top, bottom, LinearGradientMode.Vertical))
				g.FillRectangle(brush, r);
			// The dark blue border marks a Default-type button or the focused one.
			Color border = (type == ButtonType.Default || Focused) ? Color.FromArgb(0, 60, 116) : SystemColors.ControlDark;
			using (Pen pen = new Pen(border))
				g.DrawRectangle(pen, r);

			// Mono's ButtonBase.Image throws for an index past the list's end (.NET clamps it).
			Image img = ImageList != null && ImageIndex >= ImageList.Images.Count ? null : Image;
			// When no image has come from Image but ImageIndex is valid, the picture is taken from
			// ImageList directly.
			if (img == null && ImageList != null && ImageIndex >= 0 && ImageIndex < ImageList.Images.Count)
				img = ImageList.Images[ImageIndex];
			Rectangle inner = Rectangle.Inflate(r, -3, -3);
			// Image and text shift one pixel right and down while the button is sunk.
			int shift = (pressed || mouseDown) ? 1 : 0;
			if (img != null)
			{
				Point p = Align(ImageAlign, inner, img.Size);
				p.Offset(adjustImageLocation.X + shift, adjustImageLocation.Y + shift);
				if (Enabled)
					g.DrawImage(img, p.X, p.Y, img.Width, img.Height);
				else
					ControlPaint.DrawImageDisabled(g, img, p.X, p.Y, BackColor);
			}
			if (Text.Length > 0)
			{
				Size ts = TextRenderer.MeasureText(Text, Font);
				// Text is aligned on its own, so text and image with the same alignment can
				// overlap.
				Point p = Align(TextAlign, inner, ts);
				p.Offset(shift, shift);
				TextRenderer.DrawText(g, Text, Font, p, Enabled ? ForeColor : SystemColors.GrayText);
			}
		}

		/// <summary>Where an item of the given size sits in the rectangle for the alignment.</summary>
		internal static Point Align(ContentAlignment align, Rectangle r, Size s)
		{
			int x = r.X + (r.Width - s.Width) / 2, y = r.Y + (r.Height - s.Height) / 2;
			if ((align & (ContentAlignment.TopLeft | ContentAlignment.MiddleLeft | ContentAlignment.BottomLeft)) != 0)
				x = r.X;
			else if ((align & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
				x = r.Right - s.Width;
			if ((align & (ContentAlignment.TopLeft | ContentAlignment.TopCenter | ContentAlignment.TopRight)) != 0)
				y = r.Y;
			else if ((align & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
				y = r.Bottom - s.Height;
			return new Point(x, y);
		}
	}
}
