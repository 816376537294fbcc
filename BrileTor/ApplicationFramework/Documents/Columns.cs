using System;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Handles a column being sorted
	/// </summary>
	public delegate void ColumnSortedHandler(object sender, EventArgs e);
}
