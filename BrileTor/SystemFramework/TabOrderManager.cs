using System;
using System.Collections;
using System.Windows.Forms;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Sets the tab order of a container's controls from where they stand.
	/// </summary>
	public class TabOrderManager
	{
		/// <summary>
		/// AcrossFirst goes along each row, left to right, then down; DownFirst goes down each
		/// column, then right.
		/// </summary>
		public enum TabScheme
		{
			AcrossFirst, DownFirst
		}

		private Control container;

		public TabOrderManager(Control container)
		{
			this.container = container;
		}

		/// <summary>
		/// Numbers the controls of the container, and of every container inside it, in the order
		/// of scheme.
		/// </summary>
		public void SetTabOrder(TabScheme scheme)
		{
			SetTabOrder(container, scheme);
		}

		private static void SetTabOrder(Control parent, TabScheme scheme)
		{
			ArrayList controls = new ArrayList(parent.Controls);
			controls.Sort(new PositionComparer(scheme));
			for (int i = 0; i < controls.Count; i++)
			{
				Control c = (Control)controls[i];
				c.TabIndex = i;
				SetTabOrder(c, scheme);
			}
		}

		private class PositionComparer : IComparer
		{
			private TabScheme scheme;

			public PositionComparer(TabScheme scheme)
			{
				this.scheme = scheme;
			}

			public int Compare(object x, object y)
			{
				Control a = (Control)x, b = (Control)y;
				if (scheme == TabScheme.AcrossFirst)
					return a.Top != b.Top ? a.Top.CompareTo(b.Top) : a.Left.CompareTo(b.Left);
				return a.Left != b.Left ? a.Left.CompareTo(b.Left) : a.Top.CompareTo(b.Top);
			}
		}
	}
}
