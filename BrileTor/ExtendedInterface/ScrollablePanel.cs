/*
 * Exposes the panel's HorizontalScroll and VerticalScroll settings as separate flat properties; it
 * keeps no state of its own.
 */
using System.Windows.Forms;

namespace BrileTor.ExtendedInterface
{
	/// <summary>A panel whose scroll bars' range, position, enabling and visibility are set one by one.</summary>
	public class ScrollablePanel : Panel
	{
		public int AutoScrollHPos
		{
			get { return HorizontalScroll.Value; }
			// ScrollProperties.Value throws ArgumentOutOfRangeException outside Minimum..Maximum,
			// so set the range before the position.
			set { HorizontalScroll.Value = value; }
		}

		public int AutoScrollVPos
		{
			get { return VerticalScroll.Value; }
			set { VerticalScroll.Value = value; }
		}

		public int AutoScrollHorizontalMinimum
		{
			get { return HorizontalScroll.Minimum; }
			set { HorizontalScroll.Minimum = value; }
		}

		public int AutoScrollHorizontalMaximum
		{
			get { return HorizontalScroll.Maximum; }
			set { HorizontalScroll.Maximum = value; }
		}

		public int AutoScrollVerticalMinimum
		{
			get { return VerticalScroll.Minimum; }
			set { VerticalScroll.Minimum = value; }
		}

		public int AutoScrollVerticalMaximum
		{
			get { return VerticalScroll.Maximum; }
			set { VerticalScroll.Maximum = value; }
		}

		/// <summary>
		/// Enabling and visibility act on the panel's own scroll bars; the rest of the panel's
		/// behaviour is unchanged.
		/// </summary>
		public bool EnableAutoScrollHorizontal
		{
			get { return HorizontalScroll.Enabled; }
			set { HorizontalScroll.Enabled = value; }
		}

		public bool EnableAutoScrollVertical
		{
			get { return VerticalScroll.Enabled; }
			set { VerticalScroll.Enabled = value; }
		}

		public bool VisibleAutoScrollHorizontal
		{
			get { return HorizontalScroll.Visible; }
			set { HorizontalScroll.Visible = value; }
		}

		public bool VisibleAutoScrollVertical
		{
			get { return VerticalScroll.Visible; }
			set { VerticalScroll.Visible = value; }
		}
	}
}
