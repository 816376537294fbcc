using System;
using System.Drawing;

namespace BrileTor.GraphicObjects
{
	public partial class CRectTracker
	{
		/// <summary>
		/// Handles are squares of twice the offset, drawn in blue.
		/// </summary>
		public CRectTracker()
		{
			m_nOffset = 4;
			m_TackerColor = Color.Blue;
			m_CenterPoint = Point.Empty;
		}

		/// <summary>
		/// Places the eight handles on the corners and edge midpoints of rc, and the centre circle
		/// on its middle.
		/// </summary>
		public void InitTrackerRects(Rectangle rc)
		{
			int size = 2 * m_nOffset;
			int midX = rc.Left + rc.Width / 2;
			int midY = rc.Top + rc.Height / 2;
			m_CenterPoint = new Point(midX, midY);

			m_TopLeft		= new Rectangle(rc.Left - m_nOffset, rc.Top - m_nOffset, size, size);
			m_TopCenter		= new Rectangle(midX - m_nOffset, rc.Top - m_nOffset, size, size);
			m_TopRight		= new Rectangle(rc.Right - m_nOffset, rc.Top - m_nOffset, size, size);
			m_CenterLeft	= new Rectangle(rc.Left - m_nOffset, midY - m_nOffset, size, size);
			m_CenterRight	= new Rectangle(rc.Right - m_nOffset, midY - m_nOffset, size, size);
			m_BottomLeft	= new Rectangle(rc.Left - m_nOffset, rc.Bottom - m_nOffset, size, size);
			m_BottomCenter	= new Rectangle(midX - m_nOffset, rc.Bottom - m_nOffset, size, size);
			m_BottomRight	= new Rectangle(rc.Right - m_nOffset, rc.Bottom - m_nOffset, size, size);
			m_Center		= new Rectangle(midX - size, midY - size, 2 * size, 2 * size);
		}
	}
}
