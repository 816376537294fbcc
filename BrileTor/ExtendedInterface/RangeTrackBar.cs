/*
 * Horizontal range slider whose markers the mouse moves. A left press picks the nearest shown
 * marker. MoveMarker maps each mouse X to a value with ValueAt and clamps it so minimum <= median
 * <= maximum, raising a Changing event. The release raises the matching Changed event. XOf and
 * ValueAt map in opposite directions over the bar from BarLeft to BarRight and are shared by hit
 * testing and painting. Property setters only store and repaint; ordering and range limits are
 * applied only on the mouse path.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BrileTor.ExtendedInterface
{
	/// <summary>How many markers a RangeTrackBar shows: the minimum; minimum and maximum; or all three with the median.</summary>
	public enum MarkerNumber
	{
		/// <summary>
		/// All aliases here share Single's value, so code cannot tell them apart; only Single, Two
		/// and Three change behaviour.
		/// </summary>
		Single,
		One = Single,
		OneMaker = Single,
		LeftMarker = Single,
		Custom = Single,
		/// <summary>
		/// Two shows the minimum and maximum markers; Three adds the median between them.
		/// </summary>
		Two,
		TwoMarker = Two,
		TwoMarkers = Two,
		Double = Two,
		Both = Two,
		Three
	}

	/// <summary>Shape the markers are drawn with.</summary>
	public enum MarkerShape
	{
		/// <summary>
		/// DrawMarker gives Circle and Rectangle their own shapes; every other value, aliases
		/// included, is drawn as the upward triangle.
		/// </summary>
		Triangle,
		UpTriangle = Triangle,
		Wedge = Triangle,
		Cone = Triangle,
		Arrow,
		ArrowMarker = Arrow,
		Circle,
		Rectangle,
		RangeBar = Rectangle,
		Plus,
		Graph,
		TopLeft,
		Custom
	}

	public enum RangeBarOrientation
	{
		Horizontal,
		Normal = Horizontal
	}

	/// <summary>Side of the bar the scale ticks are drawn on.</summary>
	public enum TopBottomOrientation
	{
		/// <summary>
		/// Bottom puts the ticks at the control's lower edge with the bar near the top; Top
		/// reserves tick height plus 2 pixels above the bar.
		/// </summary>
		Bottom,
		Down = Bottom,
		OnBottom = Bottom,
		Top
	}

	/// <summary>
	/// A horizontal slider over TotalMinimum..TotalMaximum with markers for RangeMinimum,
	/// RangeMaximum and RangeMedian. Dragging a marker raises RangeChanging/MedianChanging while
	/// it moves and RangeChanged/MedianChanged when it is let go.
	/// </summary>
	public class RangeTrackBar : Control
	{
		public delegate void RangeChangedEventHandler(object sender, EventArgs e);
		public delegate void MedianChangedEventHandler(object sender, EventArgs e);

		public event RangeChangedEventHandler RangeChanging;
		public event RangeChangedEventHandler RangeChanged;
		public event MedianChangedEventHandler MedianChanging;
		public event MedianChangedEventHandler MedianChanged;

		/// <summary>
		/// TotalMinimum..TotalMaximum is the full scale the bar spans; the Range values are the
		/// marker positions within it.
		/// </summary>
		private int totalMinimum = 0, totalMaximum = 100;
		private int rangeMinimum = 0, rangeMaximum = 100, rangeMedian = 50;
		private int divisionNum = 10, heightOfBar = 8, heightOfMark = 16, heightOfTick = 6;
		private Color innerColor = Color.LightGreen, leftColor = Color.Gray, rightColor = Color.Gray;
		private MarkerNumber markerNumber = MarkerNumber.Two;
		private MarkerShape markerShape = MarkerShape.Triangle;
		private RangeBarOrientation orientation = RangeBarOrientation.Horizontal;
		private TopBottomOrientation scaleOrientation = TopBottomOrientation.Bottom;

		// marker being dragged: 0 none, 1 minimum, 2 median, 3 maximum
		private int dragging;

		public RangeTrackBar()
		{
			SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			Size = new Size(200, 32);
		}

		public int TotalMinimum { get { return totalMinimum; } set { totalMinimum = value; Invalidate(); } }
		public int TotalMaximum { get { return totalMaximum; } set { totalMaximum = value; Invalidate(); } }
		public int RangeMinimum { get { return rangeMinimum; } set { rangeMinimum = value; Invalidate(); } }
		public int RangeMaximum { get { return rangeMaximum; } set { rangeMaximum = value; Invalidate(); } }
		public int RangeMedian { get { return rangeMedian; } set { rangeMedian = value; Invalidate(); } }
		public int DivisionNum { get { return divisionNum; } set { divisionNum = value; Invalidate(); } }
		public int HeightOfBar { get { return heightOfBar; } set { heightOfBar = value; Invalidate(); } }
		public int HeightOfMark { get { return heightOfMark; } set { heightOfMark = value; Invalidate(); } }
		public int HeightOfTick { get { return heightOfTick; } set { heightOfTick = value; Invalidate(); } }
		public Color InnerColor { get { return innerColor; } set { innerColor = value; Invalidate(); } }
		public Color LeftColor { get { return leftColor; } set { leftColor = value; Invalidate(); } }
		public Color RightColor { get { return rightColor; } set { rightColor = value; Invalidate(); } }
		public MarkerNumber MarkerNumber { get { return markerNumber; } set { markerNumber = value; Invalidate(); } }
		public MarkerShape MarkerShape { get { return markerShape; } set { markerShape = value; Invalidate(); } }
		public RangeBarOrientation Orientation { get { return orientation; } set { orientation = value; Invalidate(); } }
		public TopBottomOrientation ScaleOrientation { get { return scaleOrientation; } set { scaleOrientation = value; Invalidate(); } }

		/// <summary>
		/// Half sets marker size and the bar's side inset: heightOfMark 16 gives 5, never less than
		/// 4.
		/// </summary>
		private int Half { get { return Math.Max(heightOfMark / 3, 4); } }
		private int BarLeft { get { return Half; } }
		/// <summary>
		/// Kept at least one pixel right of BarLeft, so ValueAt's divisor is never zero; Width 200
		/// gives 194.
		/// </summary>
		private int BarRight { get { return Math.Max(Width - Half - 1, BarLeft + 1); } }
		private int BarTop { get { return scaleOrientation == TopBottomOrientation.Top ? heightOfTick + 2 : 1; } }

		private int XOf(int v)
		{
			int span = Math.Max(totalMaximum - totalMinimum, 1);
			// The long product avoids overflow on wide scales. Example: 0..100 on a bar from 5 to
			// 194 puts 50 at 5 + 50 * 189 / 100 = 99.
			return BarLeft + (int)((long)(v - totalMinimum) * (BarRight - BarLeft) / span);
		}

		private int ValueAt(int x)
		{
			int span = totalMaximum - totalMinimum;
			// Rounds rather than truncates so the mapping returns to the value XOf came from: x =
			// 99 gives 94 * 100 / 189 = 49.7, which rounds to 50.
			int v = totalMinimum + (int)Math.Round((double)(x - BarLeft) * span / (BarRight - BarLeft));
			return Math.Max(totalMinimum, Math.Min(totalMaximum, v));
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			// Only a left press on an enabled control starts a drag; base handling has already
			// run.
			if (e.Button != MouseButtons.Left || !Enabled)
				return;
			// the nearest shown marker follows the mouse
			dragging = 1;
			// Ties keep the earlier candidate: minimum beats median and maximum, and median beats
			// maximum. Two stacked markers therefore always yield the minimum, which can then only
			// move left.
			int best = Math.Abs(e.X - XOf(rangeMinimum));
			if (markerNumber == MarkerNumber.Three && Math.Abs(e.X - XOf(rangeMedian)) < best)
			{
				dragging = 2;
				best = Math.Abs(e.X - XOf(rangeMedian));
			}
			if (markerNumber != MarkerNumber.Single && Math.Abs(e.X - XOf(rangeMaximum)) < best)
				dragging = 3;
			// The picked marker jumps to the click at once and RangeChanging or MedianChanging
			// fires.
			MoveMarker(e.X);
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (dragging != 0)
				MoveMarker(e.X);
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			// The release clears the drag for any button; Changed fires even when the marker ended
			// where it started.
			int was = dragging;
			dragging = 0;
			if (was == 2)
			{
				if (MedianChanged != null) MedianChanged(this, EventArgs.Empty);
			}
			else if (was != 0)
			{
				if (RangeChanged != null) RangeChanged(this, EventArgs.Empty);
			}
		}

		/// <summary>Puts the dragged marker at x, kept inside the total range and in order.</summary>
		private void MoveMarker(int x)
		{
			int v = ValueAt(x);
			// With a single marker the minimum is free over the whole scale; with two or three it
			// may not pass the maximum.
			bool two = markerNumber != MarkerNumber.Single;
			if (dragging == 2)
			{
				// The median only moves between the current minimum and maximum and never pushes
				// them.
				rangeMedian = Math.Max(rangeMinimum, Math.Min(rangeMaximum, v));
				Invalidate();
				if (MedianChanging != null) MedianChanging(this, EventArgs.Empty);
				return;
			}
			if (dragging == 1)
				rangeMinimum = two ? Math.Min(v, rangeMaximum) : v;
			else
				rangeMaximum = Math.Max(v, rangeMinimum);
			if (markerNumber == MarkerNumber.Three)
				rangeMedian = Math.Max(rangeMinimum, Math.Min(rangeMaximum, rangeMedian));
			Invalidate();
			if (RangeChanging != null) RangeChanging(this, EventArgs.Empty);
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			Graphics g = e.Graphics;
			int top = BarTop, left = BarLeft, right = BarRight;
			bool two = markerNumber != MarkerNumber.Single;
			// With a single marker xMax equals xMin, so the inner strip has no width and the right
			// colour starts at the minimum marker.
			int xMin = XOf(rangeMinimum), xMax = two ? XOf(rangeMaximum) : xMin;
			using (SolidBrush b = new SolidBrush(leftColor))
				g.FillRectangle(b, left, top, Math.Max(xMin - left, 0), heightOfBar);
			using (SolidBrush b = new SolidBrush(innerColor))
				g.FillRectangle(b, xMin, top, Math.Max(xMax - xMin, 0), heightOfBar);
			using (SolidBrush b = new SolidBrush(rightColor))
				g.FillRectangle(b, xMax, top, Math.Max(right - xMax, 0), heightOfBar);
			g.DrawRectangle(SystemPens.ControlDark, left, top, right - left, heightOfBar);

			// scale ticks
			int tickY = scaleOrientation == TopBottomOrientation.Top ? 0 : Height - heightOfTick;
			// The divisionNum > 0 test stops a division by zero; DivisionNum 10 draws 11 ticks,
			// including both bar ends.
			for (int i = 0; i <= divisionNum && divisionNum > 0; i++)
			{
				int x = left + (right - left) * i / divisionNum;
				g.DrawLine(SystemPens.ControlText, x, tickY, x, tickY + heightOfTick - 1);
			}

			// Markers hang from the bar's bottom edge. They are drawn minimum, median, maximum, so
			// a later marker covers an earlier one.
			DrawMarker(g, xMin, top + heightOfBar);
			if (markerNumber == MarkerNumber.Three)
				DrawMarker(g, XOf(rangeMedian), top + heightOfBar);
			if (two)
				DrawMarker(g, xMax, top + heightOfBar);
		}

		private void DrawMarker(Graphics g, int x, int y)
		{
			int h = Half;
			// A disabled control draws its markers in the lighter dark shade.
			Brush brush = Enabled ? SystemBrushes.ControlDarkDark : SystemBrushes.ControlDark;
			switch (markerShape)
			{
				case MarkerShape.Circle:
					g.FillEllipse(brush, x - h, y, 2 * h, 2 * h);
					break;
				case MarkerShape.Rectangle:
					// Rectangle markers start at the bar's top and reach 2 * Half below it, so
					// they cross the bar.
					g.FillRectangle(brush, x - h / 2, y - heightOfBar, h, heightOfBar + 2 * h);
					break;
				default:
					// The triangle's tip touches the bar at x, and its base lies 2 * Half lower
					// and 2 * Half wide.
					g.FillPolygon(brush, new Point[] { new Point(x, y), new Point(x - h, y + 2 * h), new Point(x + h, y + 2 * h) });
					break;
			}
		}
	}

	/// <summary>A RangeTrackBar that shows how much of a total space is taken.</summary>
	public class SpaceTrackBar : RangeTrackBar
	{
	}
}
