/*
 * Extends a docked splitter with a grip in its middle that shows or hides ControlToHide,
 * optionally shrinking it in steps and resizing the form by its size. Dock decides the
 * orientation: when docked Left or Right, the grip runs along the height and widths change. The
 * collapsed state is read straight from ControlToHide.Visible, so mouse handling and painting
 * follow it: while collapsed, dragging is off, the cursor is a hand and the arrows point back.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace BrileTor.ExtendedSplitter
{
	/// <summary>Look of the collapse grip.</summary>
	public enum VisualStyles
	{
		XP
	}

	/// <summary>
	/// A splitter with a grip in its middle: clicking the grip hides ControlToHide (the splitter
	/// collapses) and clicking again shows it. Elsewhere it drags like a Splitter.
	/// </summary>
	public class CollapsibleSplitter : Splitter
	{
		private const int GripLength = 115;
		private Control controlToHide;
		private VisualStyles visualStyle = VisualStyles.XP;
		private bool useAnimations;
		private int animationDelay = 20, animationStep = 20;
		private Border3DStyle borderStyle3D = Border3DStyle.Flat;
		private bool expandParentForm;

		public CollapsibleSplitter()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			Width = 8;
		}

		public Control ControlToHide { get { return controlToHide; } set { controlToHide = value; Invalidate(); } }
		public VisualStyles VisualStyle { get { return visualStyle; } set { visualStyle = value; Invalidate(); } }
		public bool UseAnimations { get { return useAnimations; } set { useAnimations = value; } }
		public int AnimationDelay { get { return animationDelay; } set { animationDelay = value; } }
		public int AnimationStep { get { return animationStep; } set { animationStep = value; } }
		public Border3DStyle BorderStyle3D { get { return borderStyle3D; } set { borderStyle3D = value; Invalidate(); } }
		/// <summary>Whether the form grows and shrinks by the hidden control's width.</summary>
		public bool ExpandParentForm { get { return expandParentForm; } set { expandParentForm = value; } }

		public bool IsCollapsed
		{
			get { return controlToHide != null && !controlToHide.Visible; }
		}

		private bool Vertical
		{
			get { return Dock == DockStyle.Left || Dock == DockStyle.Right; }
		}

		private Rectangle GripRectangle
		{
			get
			{
				// The grip is centred; for example, a height of 400 gives Y = (400 - 115) / 2 =
				// 142.
				if (Vertical)
					return new Rectangle(0, (Height - GripLength) / 2, Width, GripLength);
				return new Rectangle((Width - GripLength) / 2, 0, GripLength, Height);
			}
		}

		/// <summary>Hides ControlToHide when shown, shows it when hidden.</summary>
		public void ToggleState()
		{
			if (controlToHide == null)
				return;
			// The size is read before any animation, so the form change and the restore both use
			// the full size.
			bool collapse = controlToHide.Visible;
			int size = Vertical ? controlToHide.Width : controlToHide.Height;
			// A step of 0 or less would never end the loop, so the step must be above zero;
			// showing is never animated.
			if (collapse && useAnimations && animationStep > 0)
			{
				// shrink in steps, then put the size back for the next expand
				for (int s = size - animationStep; s > 0; s -= animationStep)
				{
					// For example, size 100 and step 20 set 80, 60, 40 and 20; each Refresh
					// repaints at once, and Sleep holds the UI thread for AnimationDelay
					// milliseconds.
					if (Vertical) controlToHide.Width = s; else controlToHide.Height = s;
					controlToHide.Refresh();
					Thread.Sleep(animationDelay);
				}
				if (Vertical) controlToHide.Width = size; else controlToHide.Height = size;
			}
			controlToHide.Visible = !collapse;
			Form form = FindForm();
			if (expandParentForm && form != null)
			{
				// Subtracting on hide and adding on show by the same size returns the form to its
				// former size.
				if (Vertical) form.Width += collapse ? -size : size;
				else form.Height += collapse ? -size : size;
			}
			Invalidate();
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && GripRectangle.Contains(e.X, e.Y))
			{
				ToggleState();
				return;
			}
			// While collapsed, the base never sees the press, so no drag can start.
			if (!IsCollapsed)
				base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			Cursor = GripRectangle.Contains(e.X, e.Y) || IsCollapsed ? Cursors.Hand : (Vertical ? Cursors.VSplit : Cursors.HSplit);
			base.OnMouseMove(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// With UserPaint and AllPaintingInWmPaint the background is not erased separately, so
			// it is cleared here.
			g.Clear(BackColor);
			Rectangle grip = GripRectangle;
			ControlPaint.DrawBorder3D(g, grip, borderStyle3D);
			// dots along the grip and an arrow at each end pointing the way it will move
			for (int i = 12; i < GripLength - 12; i += 3)
			{
				if (Vertical) g.FillRectangle(SystemBrushes.ControlDark, grip.X + grip.Width / 2 - 1, grip.Y + i, 2, 2);
				else g.FillRectangle(SystemBrushes.ControlDark, grip.X + i, grip.Y + grip.Height / 2 - 1, 2, 2);
			}
			bool towardsHidden = !IsCollapsed;
			bool hiddenFirst = Dock == DockStyle.Left || Dock == DockStyle.Top;
			// For example, when docked Left and shown, both values are true, so the arrows point
			// left toward the hidden control; once collapsed, they point right, the way it will
			// reappear.
			bool pointBack = towardsHidden == hiddenFirst;
			DrawArrow(g, grip, 2, pointBack);
			DrawArrow(g, grip, GripLength - 8, pointBack);
		}

		private void DrawArrow(Graphics g, Rectangle grip, int at, bool back)
		{
			// d flips the triangle: back puts its tip on the left for a vertical bar, at (cx - 2,
			// y + 3), or at the top for a horizontal one.
			int d = back ? -1 : 1;
			Point[] p;
			if (Vertical)
			{
				int cx = grip.X + grip.Width / 2, y = grip.Y + at;
				p = new Point[] { new Point(cx - d * 2, y), new Point(cx + d * 2, y + 3), new Point(cx - d * 2, y + 6) };
			}
			else
			{
				int cy = grip.Y + grip.Height / 2, x = grip.X + at;
				p = new Point[] { new Point(x, cy - d * 2), new Point(x + 3, cy + d * 2), new Point(x + 6, cy - d * 2) };
			}
			g.FillPolygon(SystemBrushes.ControlDarkDark, p);
		}
	}
}
