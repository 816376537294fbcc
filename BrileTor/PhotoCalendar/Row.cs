namespace BrileTor.PhotoCalendar
{
	/// <summary>
	/// A row of a GridControl: its height in pixels and its cells, one per column.
	/// A header row is drawn in the control colour and cannot be selected.
	/// CanResize is kept for the designer; the grid offers no resizing by mouse.
	/// </summary>
	public class Row
	{
		public int Size = 20;
		public bool CanResize = true;
		public bool Header = false;
		public CellCollection Cells = new CellCollection();
	}

	/// <summary>
	/// A column of a GridControl: its width in pixels. A header column is drawn in the control
	/// colour and cannot be selected.
	/// </summary>
	public class Column
	{
		public int Size = 40;
		public bool CanResize = true;
		public bool Header = false;
	}
}
