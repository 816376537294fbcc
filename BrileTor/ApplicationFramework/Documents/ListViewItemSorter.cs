/*
 * Sorts ListView rows by the text of one sub-item column, acting as an IComparer. The base
 * comparer fetches both cells' text and handles missing or empty cells itself. It passes two
 * non-empty strings to the virtual OnCompare, which subclasses override to compare them as
 * case-insensitive text, dates, 32-bit or 64-bit integers, or doubles. The sign of the result is
 * flipped for descending order.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework.Documents
{
	public class ListViewTextSort : IComparer
	{
		/// <summary>
		/// Zero-based index into SubItems, where index 0 is the item's own text.
		/// </summary>
		private int m_column;
		private bool m_ascending;

		public ListViewTextSort( int sortColumn, bool ascending )
		{
			m_column = sortColumn;
			m_ascending = ascending;
		}

		public int Compare( object lhs, object rhs )
		{
			ListViewItem lhsItem = lhs as ListViewItem;
			ListViewItem rhsItem = rhs as ListViewItem;
			// Anything that is not a ListViewItem compares equal to everything.
			if ( lhsItem==null || rhsItem==null )
				return 0;
			ListViewItem.ListViewSubItemCollection lhsItems = lhsItem.SubItems;
			ListViewItem.ListViewSubItemCollection rhsItems = rhsItem.SubItems;
			// A row with fewer sub-items than the column index is treated as having empty text.
			string lhsText = lhsItems.Count > m_column ? lhsItems[m_column].Text : String.Empty;
			string rhsText = rhsItems.Count > m_column ? rhsItems[m_column].Text : String.Empty;
			int n = 0;
			// Empty text never reaches OnCompare, so the parsing subclasses do not throw on blank
			// cells. When ascending, an empty cell sorts before any non-empty one.
			if (lhsText.Length == 0 || rhsText.Length == 0) {
				n = lhsText.CompareTo (rhsText);
			} else {
				n = OnCompare( lhsText, rhsText );
			}
			// Example: descending, with 'a' and 'b' compared, OnCompare gives a negative number,
			// which is negated to positive, so 'b' sorts first.
			if ( !m_ascending )
				n = -n;
			return n;
		}

		protected virtual int OnCompare( string lhs, string rhs )
		{
			return String.Compare( lhs, rhs );
		}
	}

        public class ListViewTextCaseInsensitiveSort : ListViewTextSort
        {
                public ListViewTextCaseInsensitiveSort( int sortColumn, bool ascending ) :
                                base ( sortColumn, ascending ) {}

                protected override int OnCompare( string lhs, string rhs )
                {
                        return String.Compare( lhs, rhs, true );
                }
        }

	public class ListViewDateSort : ListViewTextSort
	{
		#region ListViewDateSort

		public ListViewDateSort( int sortColumn, bool ascending ) :
			base ( sortColumn, ascending ) {}

		protected override int OnCompare( string lhs, string rhs )
		{
			// Text that DateTime.Parse cannot read throws FormatException out of Compare.
			return DateTime.Parse( lhs ).CompareTo( DateTime.Parse( rhs ) );
		}
		#endregion
	}

	public class ListViewInt32Sort : ListViewTextSort
	{
		#region ListViewInt32Sort

		public ListViewInt32Sort( int sortColumn, bool ascending ) :
			base ( sortColumn, ascending ) {}

		protected override int OnCompare( string lhs, string rhs )
		{
			// NumberStyles.Number accepts group separators, so "1,234" parses as 1234 under a
			// culture that groups digits with commas.
			return Int32.Parse( lhs, NumberStyles.Number ).CompareTo( Int32.Parse( rhs, NumberStyles.Number ) );
		}
		#endregion
	}

	public class ListViewInt64Sort : ListViewTextSort
	{
		#region ListViewInt64Sort

		public ListViewInt64Sort( int sortColumn, bool ascending ) :
			base ( sortColumn, ascending ) {}

		protected override int OnCompare( string lhs, string rhs )
		{
			return Int64.Parse( lhs, NumberStyles.Number ).CompareTo( Int64.Parse( rhs, NumberStyles.Number ) );
		}
		#endregion
	}

	public class ListViewDoubleSort : ListViewTextSort
	{
		#region ListViewDoubleSort

		public ListViewDoubleSort( int sortColumn, bool ascending ) :
			base ( sortColumn, ascending ) {}

		protected override int OnCompare( string lhs, string rhs )
		{
			// Only the sign of the difference is returned; a NaN difference fails both tests and
			// yields 0.
			double difference = Double.Parse( lhs ) - Double.Parse( rhs );
			if ( difference > 0.0 )
				return 1;
			else
				if ( difference < 0.0 )
					return -1;
				else
					return 0;
		}
		#endregion
	}
}
