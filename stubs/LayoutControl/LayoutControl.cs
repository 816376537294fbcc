// Stand-in for the LayoutControl library (LayoutControl.Controls: TableControl, RowControl,
// ColumnControl), used by 012 YearlyCalendarControl to lay out its twelve months. A table stacks
// its rows from top to bottom and a row puts its columns side by side, sharing the
// space equally with Space pixels between them. Sizes in pixels or percent of 0 (the only values
// the callers use) mean "an equal share", so those properties are only kept.
using System.Windows.Forms;

namespace LayoutControl.Controls
{
	public class TableControl : Panel
	{
		public int Space = 0;

		protected override void OnLayout(LayoutEventArgs e)
		{
			Share(this, Space, true);
		}

		internal static void Share(Control parent, int space, bool vertical)
		{
			int n = parent.Controls.Count;
			if (n == 0)
			{
				return;
			}
			System.Drawing.Rectangle r = parent.DisplayRectangle;
			int total = (vertical ? r.Height : r.Width) - space * (n - 1);
			for (int i = 0; i < n; i++)
			{
				int from = i * total / n + i * space;
				int size = (i + 1) * total / n - i * total / n;
				if (vertical)
				{
					parent.Controls[i].SetBounds(r.X, r.Y + from, r.Width, size);
				}
				else
				{
					parent.Controls[i].SetBounds(r.X + from, r.Y, size, r.Height);
				}
			}
		}
	}

	public class RowControl : Panel
	{
		public int Space = 0;
		public int HeightPercent = 0;
		public int HeightPixel = 0;

		protected override void OnLayout(LayoutEventArgs e)
		{
			TableControl.Share(this, Space, false);
		}
	}

	public class ColumnControl : Panel
	{
		public int Space = 0;
		public int WidthPercent = 0;
		public int WidthPixel = 0;
	}
}
