/*
 * Horizontal owner-painted slider. A left press or drag maps the mouse X to a value, clamps it to
 * Minimum..Maximum and stores it through Value. Value repaints and raises ValueChanged only when
 * the number changes. SetFromMouse and OnPaint share one geometry: a bar Span pixels wide, inset
 * by half a tracker, so the tracker's centre sits under the pointer. The appearance properties
 * only store their field and invalidate.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrileTor.ExtendedInterface
{
	public enum Orientations
	{
		Horizontal
	}

	public enum CornerStyles
	{
		Rounded
	}

	/// <summary>End of the bar where the maximum value is.</summary>
	public enum Poles
	{
		East
	}

	/// <summary>A coloured slider from Minimum to Maximum; dragging the tracker changes Value.</summary>
	public class ColorTrackBar : Control
	{
		public delegate void ValueChangedEventHandler(object sender, EventArgs e);

		public event ValueChangedEventHandler ValueChanged;

		/// <summary>
		/// trackerSize is the tracker ellipse's width in pixels and also sets the bar's inset, half
		/// of it at each end.
		/// </summary>
		private int minimum = 0, maximum = 100, value = 0, trackerSize = 10;
		private Color barColor = Color.White, barBorderColor = Color.Silver;
		private Color trackerColor = Color.DarkGray, trackerBorderColor = Color.Black;
		private Orientations barOrientation = Orientations.Horizontal;
		private CornerStyles controlCornerStyle = CornerStyles.Rounded;
		private Poles maximumValueSide = Poles.East;
		/// <summary>
		/// Set by a left press and cleared by a release of any button; while set, each mouse move
		/// updates Value.
		/// </summary>
		private bool dragging;

		public ColorTrackBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
		}

		/// <summary>
		/// Minimum and Maximum are stored as given; neither clamps Value nor checks their order.
		/// </summary>
		public int Minimum { get { return minimum; } set { minimum = value; Invalidate(); } }
		public int Maximum { get { return maximum; } set { maximum = value; Invalidate(); } }
		public int TrackerSize { get { return trackerSize; } set { trackerSize = value; Invalidate(); } }
		public Color BarColor { get { return barColor; } set { barColor = value; Invalidate(); } }
		public Color BarBorderColor { get { return barBorderColor; } set { barBorderColor = value; Invalidate(); } }
		public Color TrackerColor { get { return trackerColor; } set { trackerColor = value; Invalidate(); } }
		public Color TrackerBorderColor { get { return trackerBorderColor; } set { trackerBorderColor = value; Invalidate(); } }
		public Orientations BarOrientation { get { return barOrientation; } set { barOrientation = value; Invalidate(); } }
		public CornerStyles ControlCornerStyle { get { return controlCornerStyle; } set { controlCornerStyle = value; Invalidate(); } }
		public Poles MaximumValueSide { get { return maximumValueSide; } set { maximumValueSide = value; Invalidate(); } }

		public int Value
		{
			get { return value; }
			// Stores any number without clamping; only SetFromMouse keeps values inside
			// Minimum..Maximum.
			set
			{
				// The early return keeps a drag that stays on one value from repainting or raising
				// ValueChanged again.
				if (this.value == value)
					return;
				this.value = value;
				Invalidate();
				if (ValueChanged != null)
					ValueChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>
		/// Pixels the tracker's left edge can travel. The floor of 1 stops SetFromMouse and OnPaint
		/// from dividing by zero on a control narrower than the tracker.
		/// </summary>
		private int Span { get { return Math.Max(Width - trackerSize, 1); } }

		private void SetFromMouse(int x)
		{
			// Example: Width 110, trackerSize 10 and range 0..100 give Span 100; x = 55 yields 0 +
			// (55 - 5) * 100 / 100 = 50.
			int v = minimum + (int)Math.Round((double)(x - trackerSize / 2) * (maximum - minimum) / Span);
			Value = Math.Max(minimum, Math.Min(maximum, v));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				dragging = true;
				SetFromMouse(e.X);
			}
			base.OnMouseDown(e);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			if (dragging)
				SetFromMouse(e.X);
			base.OnMouseMove(e);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			dragging = false;
			base.OnMouseUp(e);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// The bar is a third of the control's height, at least 2 pixels, centred vertically.
			int barH = Math.Max(Height / 3, 2);
			Rectangle bar = new Rectangle(trackerSize / 2, (Height - barH) / 2, Span, barH);
			using (SolidBrush b = new SolidBrush(barColor))
				g.FillRectangle(b, bar);
			using (Pen p = new Pen(barBorderColor))
				g.DrawRectangle(p, bar);
			// The floor of 1 avoids a division by zero when Minimum equals Maximum.
			int range = Math.Max(maximum - minimum, 1);
			// Inverse of SetFromMouse: value 50 in 0..100 with Span 100 puts the tracker's left
			// edge at 50 and its centre at 55, matching the pointer in the example above.
			int x = (value - minimum) * Span / range;
			Rectangle tracker = new Rectangle(x, 1, trackerSize, Math.Max(Height - 3, 1));
			using (SolidBrush b = new SolidBrush(trackerColor))
				g.FillEllipse(b, tracker);
			using (Pen p = new Pen(trackerBorderColor))
				g.DrawEllipse(p, tracker);
			base.OnPaint(e);
		}
	}
}
