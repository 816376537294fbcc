using System;
using System.Collections;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Describes one menu item that UserMenuItem creates when its menu opens.
	/// </summary>
	public abstract class DynamicMenuItem
	{
		protected DynamicMenuItem()
		{
		}

		public virtual string Text
		{
			get { return String.Empty; }
		}

		public virtual bool Checked
		{
			get { return false; }
		}

		public virtual bool Enabled
		{
			get { return true; }
		}

		/// <summary>
		/// Runs when the created menu item is clicked.
		/// </summary>
		public abstract void PerformClick();
	}

	/// <summary>
	/// Carries the DynamicMenuItem objects a handler supplies; null means none.
	/// </summary>
	public class DynamicMenuItemPopulateEventArgs : EventArgs
	{
		private ICollection m_items;

		public DynamicMenuItemPopulateEventArgs()
		{
		}

		public ICollection DynamicMenuItems
		{
			get { return m_items; }
			set { m_items = value; }
		}
	}
}
