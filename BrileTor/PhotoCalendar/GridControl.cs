/*
 * A grid of rows and columns that draws itself and can scroll. Each Row holds one Cell per column.
 * Pixel positions are worked out by adding up row heights and column widths from the scroll
 * offset. Cells repaint themselves through their grid back-reference, unless LockUpdates is set.
 * Mouse input is turned into single-cell selection, tooltips, double-click events and in-place
 * editing, and header rows or columns are never hit.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BrileTor.PhotoCalendar
{
	/// <summary>
	/// A grid of cells drawn by the control itself: rows (rowList) and columns (colList) of given
	/// pixel sizes, one Cell per row and column. A click selects a cell and raises OnCellSelect, a
	/// double click raises OnCellDoubleClicked and, in EditMode, edits an editable cell in place.
	/// </summary>
	[ToolboxItem(true)]
	public class GridControl : System.Windows.Forms.UserControl
	{
		public enum GridLineStyle { None, Both }
		public enum ImageStyleType { Stretch }
		public enum SelectionModeType { None, CellSelect }

		public delegate void CellSelectDelegate(Cell cell);
		public delegate void CellDoubleDelegate(Cell cell);
		public event CellSelectDelegate OnCellSelect;
		public event CellDoubleDelegate OnCellDoubleClicked;

		/// <summary>
		/// Each Row's Cells must stay in the same order and count as colList. AddRow and AddColumn
		/// keep this true, but these lists are public, so editing them directly can break it.
		/// </summary>
		public ArrayList rowList = new ArrayList();
		public ArrayList colList = new ArrayList();

		public bool EditMode = false;
		public GridLineStyle GridLine = GridLineStyle.Both;
		public Color GridLineColor = SystemColors.Highlight;
		/// <summary>Opacity of the grid lines, 0 to 100 percent.</summary>
		public int GridOpacity = 100;
		public ImageStyleType ImageStyle = ImageStyleType.Stretch;
		public SelectionModeType SelectionMode = SelectionModeType.CellSelect;
		public bool ToolTips = true;

		private Image image;
		private bool lockUpdates = false;
		private ToolTip toolTip = new ToolTip();
		/// <summary>
		/// tipCell is the cell the tooltip was last set for, so SetToolTip runs only when the mouse
		/// moves onto a different cell.
		/// </summary>
		private Cell tipCell;

		public GridControl()
		{
			SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.DoubleBuffer | ControlStyles.ResizeRedraw, true);
			AutoScroll = true;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				toolTip.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>Background image, stretched over the grid.</summary>
		public Image Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		/// <summary>While true, changes to cells do not repaint; setting it false repaints all.</summary>
		public bool LockUpdates
		{
			get { return lockUpdates; }
			set
			{
				lockUpdates = value;
				if (!lockUpdates)
				{
					Invalidate();
				}
			}
		}

		public void AddRow()
		{
			Row row = new Row();
			for (int c = 0; c < colList.Count; c++)
			{
				// A new row gets one cell for each column that already exists.
				row.Cells.Add(NewCell());
			}
			rowList.Add(row);
		}

		public void AddColumn()
		{
			colList.Add(new Column());
			foreach (Row row in rowList)
			{
				// A new column adds one cell to the end of every existing row.
				row.Cells.Add(NewCell());
			}
		}

		private Cell NewCell()
		{
			Cell cell = new Cell();
			// This back-reference is how a cell's property setters reach InvalidateCell.
			cell.grid = this;
			return cell;
		}

		public Row GetRow(int index)
		{
			return (Row)rowList[index];
		}

		public Column GetColumn(int index)
		{
			return (Column)colList[index];
		}

		public Cell GetCell(int row, int column)
		{
			return GetRow(row).Cells[column];
		}

		/// <summary>
		/// Sets the scrolling area to the sum of the row heights and column widths. Painting calls
		/// it too, as callers resize rows and columns after the grid itself was resized.
		/// </summary>
		public void AdjustScrollbars()
		{
			int width = 0, height = 0;
			foreach (Column col in colList)
			{
				width += col.Size;
			}
			foreach (Row row in rowList)
			{
				height += row.Size;
			}
			// OnPaint calls this method on every paint, so the size is assigned only when it
			// changes, which avoids a layout pass each time. For example, seven columns of 40
			// pixels give a width of 280.
			if (AutoScrollMinSize != new Size(width, height))
			{
				AutoScrollMinSize = new Size(width, height);
			}
		}

		public void InvalidateCell(Cell cell, bool invalidateChildren)
		{
			// While locked, nothing repaints here. Setting LockUpdates back to false repaints the
			// whole control.
			if (lockUpdates)
			{
				return;
			}
			// This searches every row for the cell by reference. A cell that is not in the grid
			// invalidates nothing.
			for (int r = 0; r < rowList.Count; r++)
			{
				int c = GetRow(r).Cells.IndexOf(cell);
				if (c >= 0)
				{
					Invalidate(GetCellRectangle(r, c), invalidateChildren);
					return;
				}
			}
		}

		private Rectangle GetCellRectangle(int row, int column)
		{
			// The scroll position is zero or negative, so the result is in client coordinates. For
			// example, with row heights of 20, row 2 and a scroll of 10, Y is -10 + 40 = 30.
			Point p = AutoScrollPosition;
			for (int r = 0; r < row; r++)
			{
				p.Y += GetRow(r).Size;
			}
			for (int c = 0; c < column; c++)
			{
				p.X += GetColumn(c).Size;
			}
			return new Rectangle(p.X, p.Y, GetColumn(column).Size, GetRow(row).Size);
		}

		/// <summary>The cell under a client point, or null; header cells count as none.</summary>
		private bool HitTest(Point pt, out int row, out int column)
		{
			row = column = -1;
			int y = AutoScrollPosition.Y;
			// The loop stops at the first row that matches. Points above or below all rows leave
			// row at -1.
			for (int r = 0; r < rowList.Count && row < 0; r++)
			{
				if (pt.Y >= y && pt.Y < y + GetRow(r).Size)
				{
					row = r;
				}
				y += GetRow(r).Size;
			}
			int x = AutoScrollPosition.X;
			for (int c = 0; c < colList.Count && column < 0; c++)
			{
				if (pt.X >= x && pt.X < x + GetColumn(c).Size)
				{
					column = c;
				}
				x += GetColumn(c).Size;
			}
			// A point on a header row or header column returns false, even though row and column
			// were set.
			return row >= 0 && column >= 0 && !GetRow(row).Header && !GetColumn(column).Header;
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			int r, c;
			// Only a left click in CellSelect mode on a non-header cell changes the selection.
			if (e.Button != MouseButtons.Left || SelectionMode != SelectionModeType.CellSelect || !HitTest(new Point(e.X, e.Y), out r, out c))
			{
				return;
			}
			// Clearing every other cell first keeps at most one cell selected. Each setter
			// repaints only its own cell.
			foreach (Row row in rowList)
			{
				foreach (Cell other in row.Cells)
				{
					if (other.Selected)
					{
						other.Selected = false;
					}
				}
			}
			Cell cell = GetCell(r, c);
			cell.Selected = true;
			if (OnCellSelect != null)
			{
				OnCellSelect(cell);
			}
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			int r, c;
			if (!HitTest(new Point(e.X, e.Y), out r, out c))
			{
				return;
			}
			Cell cell = GetCell(r, c);
			if (EditMode && cell.CanEdit)
			{
				// The editor is placed over the cell's current client rectangle as a child
				// control.
				CellEditor editor = new CellEditor(this, cell, GetCellRectangle(r, c));
				Controls.Add(editor);
				editor.Focus();
			}
			// This event is raised whether or not an editor was opened.
			if (OnCellDoubleClicked != null)
			{
				OnCellDoubleClicked(cell);
			}
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			if (!ToolTips)
			{
				return;
			}
			int r, c;
			Cell cell = HitTest(new Point(e.X, e.Y), out r, out c) ? GetCell(r, c) : null;
			if (cell != tipCell)
			{
				tipCell = cell;
				// Setting null removes the tooltip when the mouse is over a header or outside the
				// cells.
				toolTip.SetToolTip(this, cell == null ? null : cell.TipText);
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			AdjustScrollbars();
			Graphics g = e.Graphics;
			g.Clear(BackColor);
			if (image != null)
			{
				// The background image is stretched over the visible client area, so it does not
				// scroll with the cells.
				g.DrawImage(image, ClientRectangle);
			}
			for (int r = 0; r < rowList.Count; r++)
			{
				for (int c = 0; c < colList.Count; c++)
				{
					Rectangle rect = GetCellRectangle(r, c);
					// Only cells that touch the clip rectangle are filled, but grid lines are
					// drawn for all cells.
					if (rect.IntersectsWith(e.ClipRectangle))
					{
						PaintCell(g, GetCell(r, c), rect, GetRow(r).Header || GetColumn(c).Header);
					}
				}
			}
			if (GridLine == GridLineStyle.Both)
			{
				// GridOpacity maps 0 to 100 onto alpha 0 to 255, so 50 gives 127. Values outside
				// that range make FromArgb throw.
				using (Pen pen = new Pen(Color.FromArgb(GridOpacity * 255 / 100, GridLineColor)))
				{
					for (int r = 0; r < rowList.Count; r++)
					{
						for (int c = 0; c < colList.Count; c++)
						{
							Rectangle rect = GetCellRectangle(r, c);
							// Using the width and height less one keeps the outline inside the
							// cell's own pixels.
							g.DrawRectangle(pen, rect.X, rect.Y, rect.Width - 1, rect.Height - 1);
						}
					}
				}
			}
			base.OnPaint(e);
		}

		private void PaintCell(Graphics g, Cell cell, Rectangle rect, bool header)
		{
			// Header cells always use the control colour and ignore their BackColor.
			using (Brush back = new SolidBrush(header ? SystemColors.Control : cell.BackColor))
			{
				g.FillRectangle(back, rect);
			}
			if (cell.Image != null)
			{
				g.DrawImage(cell.Image, rect);
			}
			if (cell.Selected)
			{
				// The selection overlay has an alpha of 90, so the cell's image and background
				// still show through.
				using (Brush sel = new SolidBrush(Color.FromArgb(90, SystemColors.Highlight)))
				{
					g.FillRectangle(sel, rect);
				}
			}
			// GraphicsUnit.Pixel makes TextHeight a size in pixels. A new font is made for each
			// cell on every paint.
			using (Font font = new Font(cell.FontName, (float)cell.TextHeight, cell.FontStyle, GraphicsUnit.Pixel))
			using (StringFormat format = new StringFormat())
			using (Brush text = new SolidBrush(cell.TextColor))
			{
				// These casts depend on the enum order matching StringAlignment: Left or Top maps
				// to Near, Center to Center, and Right or Bottom to Far.
				format.Alignment = (StringAlignment)cell.HorizontalAlignment;
				format.LineAlignment = (StringAlignment)cell.VerticalAlignment;
				g.DrawString(Convert.ToString(cell.Value), font, text, rect, format);
				// Holiday and Caption share the bottom line. Holiday goes on the left in red, and
				// Caption on the right in the text colour.
				format.LineAlignment = StringAlignment.Far;
				if (cell.Holiday != null && cell.Holiday.Length > 0)
				{
					format.Alignment = StringAlignment.Near;
					g.DrawString(cell.Holiday, font, Brushes.Red, rect, format);
				}
				if (cell.Caption != null && cell.Caption.Length > 0)
				{
					format.Alignment = StringAlignment.Far;
					g.DrawString(cell.Caption, font, text, rect, format);
				}
			}
		}
	}
}
