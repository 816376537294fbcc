using System;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Sorts a ListView by the clicked column; clicking the same column again reverses the order.
	/// </summary>
	public class ListViewManager
	{
		private ListView m_listView;
		private int m_column = -1;
		private bool m_ascending = true;

		/// <summary>
		/// Raised after the list has been sorted.
		/// </summary>
		public event ColumnSortedHandler ColumnSorted;

		public ListViewManager(ListView listView)
		{
			m_listView = listView;
			m_listView.ColumnClick += new ColumnClickEventHandler(OnColumnClick);
		}

		private void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			m_ascending = e.Column == m_column ? !m_ascending : true;
			m_column = e.Column;
			m_listView.ListViewItemSorter = new ListViewTextCaseInsensitiveSort(m_column, m_ascending);
			m_listView.Sort();
			if (ColumnSorted != null)
				ColumnSorted(this, EventArgs.Empty);
		}
	}
}
