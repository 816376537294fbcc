/*
 * Holds four print margins as plain ints for serialization; the parameterless constructor leaves
 * all four at zero.
 */
using System;

namespace BrileTor.ApplicationConfiguration
{
	/// <summary>
	/// Print margins in hundredths of an inch, as System.Drawing.Printing.Margins holds them.
	/// </summary>
	[Serializable]
	public class Margin
	{
		private int m_Bottom;
		private int m_Top;
		private int m_Left;
		private int m_Right;

		public Margin()
		{
		}

		/// <summary>
		/// Arguments run bottom, top, left, right, not the left, right, top, bottom order of
		/// System.Drawing.Printing.Margins.
		/// </summary>
		public Margin(int bottom, int top, int left, int right)
		{
			m_Bottom = bottom;
			m_Top = top;
			m_Left = left;
			m_Right = right;
		}

		public int Bottom
		{
			get { return m_Bottom; }
			set { m_Bottom = value; }
		}

		public int Top
		{
			get { return m_Top; }
			set { m_Top = value; }
		}

		public int Left
		{
			get { return m_Left; }
			set { m_Left = value; }
		}

		public int Right
		{
			get { return m_Right; }
			set { m_Right = value; }
		}
	}
}
