// Stand-in for the LayoutControl library (LayoutControl.Controls: TableControl, RowControl,
// ColumnControl), a table layout of panels, as 012 YearlyCalendarControl and 013 PhotoVariationForm
// use it. Written from those callers: a TableControl stacks its RowControls top to bottom, a
// RowControl lines its ColumnControls up left to right, in the order they were added, with Space
// pixels between them. A row's height (a column's width) is HeightPixel (WidthPixel) pixels, or
// HeightPercent (WidthPercent) percent of the table (row), or, left Auto, an equal share of what is
// left over.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace LayoutControl.Controls
{
	public enum HeightMeasurement { Auto, Pixel, Percentual }
	public enum WidthMeasurement { Auto, Pixel, Percentual }

	/// <summary>A panel that sizes its children along one direction.</summary>
	public abstract class LayoutPanel : Panel
	{
		private int space;

		public int Space { get { return space; } set { space = value; PerformLayout(); } }

		protected abstract bool Vertical { get; }

		// The size a child asks for in pixels, or -1 for an equal share of the rest.
		protected abstract int Wanted(Control child, int total);

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);
			Rectangle area = DisplayRectangle;
			int total = Vertical ? area.Height : area.Width;
			int count = Controls.Count, fixedSize = 0, autoCount = 0;
			if (count == 0)
				return;
			int[] sizes = new int[count];
			for (int i = 0; i < count; i++)
			{
				sizes[i] = Wanted(Controls[i], total);
				if (sizes[i] < 0)
					autoCount++;
				else
					fixedSize += sizes[i];
			}
			int rest = Math.Max(0, total - fixedSize - Space * (count - 1));
			int position = Vertical ? area.Top : area.Left;
			for (int i = 0; i < count; i++)
			{
				int size = sizes[i] >= 0 ? sizes[i] : rest / autoCount;
				Controls[i].Bounds = Vertical ? new Rectangle(area.Left, position, area.Width, size) : new Rectangle(position, area.Top, size, area.Height);
				position += size + Space;
			}
		}

		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			PerformLayout();
		}
	}

	/// <summary>Stacks its rows from top to bottom.</summary>
	public class TableControl : LayoutPanel
	{
		protected override bool Vertical { get { return true; } }

		protected override int Wanted(Control child, int total)
		{
			RowControl row = child as RowControl;
			if (row == null || row.HeightTyp == HeightMeasurement.Auto)
				return -1;
			return row.HeightTyp == HeightMeasurement.Pixel ? row.HeightPixel : total * row.HeightPercent / 100;
		}
	}

	/// <summary>Lines its columns up from left to right.</summary>
	public class RowControl : LayoutPanel
	{
		private HeightMeasurement heightTyp;
		private int heightPercent, heightPixel;

		public HeightMeasurement HeightTyp { get { return heightTyp; } set { heightTyp = value; Relayout(); } }
		public int HeightPercent { get { return heightPercent; } set { heightPercent = value; Relayout(); } }
		public int HeightPixel { get { return heightPixel; } set { heightPixel = value; Relayout(); } }

		protected override bool Vertical { get { return false; } }

		protected override int Wanted(Control child, int total)
		{
			ColumnControl column = child as ColumnControl;
			if (column == null || column.WidthType == WidthMeasurement.Auto)
				return -1;
			return column.WidthType == WidthMeasurement.Pixel ? column.WidthPixel : total * column.WidthPercent / 100;
		}

		private void Relayout()
		{
			if (Parent != null)
				Parent.PerformLayout();
		}
	}

	/// <summary>A cell of a row; its own children are laid out as usual (docking, anchors).</summary>
	public class ColumnControl : Panel
	{
		private WidthMeasurement widthType;
		private int widthPercent, widthPixel, space;

		public WidthMeasurement WidthType { get { return widthType; } set { widthType = value; Relayout(); } }
		public int WidthPercent { get { return widthPercent; } set { widthPercent = value; Relayout(); } }
		public int WidthPixel { get { return widthPixel; } set { widthPixel = value; Relayout(); } }
		public int Space { get { return space; } set { space = value; } }

		private void Relayout()
		{
			if (Parent != null)
				Parent.PerformLayout();
		}
	}
}
