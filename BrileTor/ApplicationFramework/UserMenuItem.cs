/*
 * Extends a menu item so that, each time its submenu opens, it removes the items it generated
 * before and inserts fresh ones. These are entries for visible top-level forms, entries for the
 * MDI children of the form owning the main menu, or items supplied by DynamicMenuItemPopulate
 * handlers. Generated children are ordinary UserMenuItem instances tagged with a DynamicMenuItem
 * object. That tag is how clearing finds them and how a click reaches its action. Position and
 * separator settings are read only when the submenu opens, so changing them takes effect at the
 * next popup.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// This class/control inherits MenuItem and enhances it with the a DynamicMenuItems mechanism.
	/// </summary>
	public class UserMenuItem : MenuItem
	{
		#region Constructors

		// Just forward all MenuItem's constructors

		public UserMenuItem()
		{}

		public UserMenuItem(string text) : base(text)
		{}

		public UserMenuItem(string text, EventHandler onClick) : base(text, onClick)
		{}

		public UserMenuItem(string text, EventHandler onClick, Shortcut shortcut) : base(text, onClick, shortcut)
		{}

		public UserMenuItem(string text, MenuItem[] items) : base(text, items)
		{}

		public UserMenuItem(
			MenuMerge mergeType,
			int mergeOrder,
			Shortcut shortcut,
			string text,
			EventHandler onClick,
			EventHandler onPopup,
			EventHandler onSelect,
			MenuItem[] items)
			: base(mergeType, mergeOrder, shortcut, text, onClick, onPopup, onSelect, items)
		{}

		#endregion

		#region Events

		/// <summary>
		/// An event handler to provide other classes with custom dynamic menu items
		/// </summary>
		public event DynamicMenuItemPopulateEventHandler DynamicMenuItemPopulate;

		#endregion

		#region Properties

		/// <summary>
		/// Read only when DynamicMenuItemsPosition is Absolute, and then used unchanged as the
		/// insertion index of the first generated item.
		/// </summary>
		[DefaultValue(-1)]
		[Category("Dynamic Menus")]
		[Description("Determines the absolute position of any dynamic menu items when DynamicMenuItemsPosition is set to Absolute")]
		public int DynamicMenuItemsAbsolutePosition
		{
			get
			{
				return m_absoluteDynamicMenuItemsPosition;
			}

			set
			{
				m_absoluteDynamicMenuItemsPosition = value;
			}
		}

		/// <summary>
		/// Read only with Relative positioning: generated items go right after this item, or at the
		/// top when it is null or not a direct child of this menu.
		/// </summary>
		[DefaultValue(null)]
		[Category("Dynamic Menus")]
		[Description("Determines the menu item to place any dynamic menu items after when DynamicMenuItemsPosition is set to Relative")]
		public MenuItem DynamicMenuItemsRelativePosition
		{
			get
			{
				return m_relativeDynamicMenuItemsPosition;
			}

			set
			{
				m_relativeDynamicMenuItemsPosition = value;
			}
		}

		[DefaultValue(DynamicMenuItemsPosition.Last)]
		[Category("Dynamic Menus")]
		[Description("Determines how dynamic menu items will be positioned")]
		public DynamicMenuItemsPosition DynamicMenuItemsPosition
		{
			get
			{
				return m_position;
			}

			set
			{
				m_position = value;
			}
		}

		[DefaultValue(DynamicMenuItems.None)]
		[Category("Dynamic Menus")]
		[Description("Determines what kind of dynamic menu items will be added")]
		public DynamicMenuItems DynamicMenuItems
		{
			get
			{
				return m_children;
			}

			// Switching kinds drops previously generated items at once. For any kind but None, a
			// tagged placeholder is added so the menu has a child before its first popup. Because
			// it is tagged, the next ClearOldDynamicItems removes it.
			set
			{
				// Clear old items
				m_children = value;
				ClearOldDynamicItems();

				if(m_children != DynamicMenuItems.None)
				{
					UserMenuItem placeholder = new UserMenuItem();
					placeholder.m_dynamicMenuItem = new SeparatorData();
					MenuItems.Add(placeholder);				
				}
			}
		}


		[DefaultValue(DynamicMenuItemsSeparator.Before)]
		[Category("Dynamic Menus")]
		[Description("Determines where separators will be placed when dynamic menu items are added")]
		public DynamicMenuItemsSeparator DynamicMenuItemsSeparator
		{
			get
			{
				return m_separator;
			}

			set
			{
				m_separator = value;
			}
		}

		#endregion

		#region Nested types

		/// <summary>
		/// Yields a separator line, since a menu item whose text is "-" is drawn as one; clicking
		/// it does nothing.
		/// </summary>
		private class SeparatorData : DynamicMenuItem
		{
			public SeparatorData()
				: base()
			{ }

			public override string Text
			{
				get
				{ return "-"; }
			}

			public override void PerformClick()
			{ /* Nothing */ }
		}

		/// <summary>
		/// Represents one form entry: index is its 1-based number among the listed forms, and
		/// active marks the currently active form so its entry shows checked.
		/// </summary>
		private class ActivateFormData : DynamicMenuItem
		{
			private int index;
			private Form form;
			private bool active;
			
			public override string Text
			{
				get
				{
					// For index 2 and a form titled Report this gives "&2 Report", making the
					// digit the access key.
					return "&" + index + " " + form.Text;
				}
			}
			
			public override bool Checked
			{
				get
				{
					return active;
				}
			}

			public string ShortText
			{
				get
				{
					return form.Text;
				}
			}
			
			public ActivateFormData(Form form, int index, bool active)
			{
				this.index = index;
				this.active = active;
				this.form = form;
			}
			
			public override void PerformClick()
			{
				// Queues the activation on the form's thread through BeginInvoke instead of
				// running it inside the menu click.
				form.BeginInvoke(new MethodInvoker(this.ActivateAndRestore));
			}
			
			private void ActivateAndRestore()
			{
				// A minimized form is restored first, so activating it brings it back at normal
				// size.
				if(form.WindowState == FormWindowState.Minimized)
					form.WindowState = FormWindowState.Normal;
				form.Activate();
			}
		}

		/// <summary>
		/// Holds the complete list of listed forms, including those past the ninth that have no
		/// entry of their own, and shows it in a modal dialog when clicked.
		/// </summary>
		private class MoreWindowsData : DynamicMenuItem
		{
			private IList forms;

			public MoreWindowsData(IList forms)
			{
				this.forms = forms;
			}

			public override string Text
			{
				get { return "&More Windows..."; }
			}

			public override void PerformClick()
			{
				MoreWindowsDialog dialog = new MoreWindowsDialog();
				dialog.SetWindowList(forms);
				dialog.ShowDialog();
			}
		}

		#endregion

		#region Private members

		private int m_absoluteDynamicMenuItemsPosition = -1;
		private MenuItem m_relativeDynamicMenuItemsPosition = null;
		private DynamicMenuItemsPosition m_position = DynamicMenuItemsPosition.Last;
		private DynamicMenuItems m_children = DynamicMenuItems.None;
		private DynamicMenuItemsSeparator m_separator = DynamicMenuItemsSeparator.Before;
		/// <summary>
		/// Non-null only on generated children; it marks them for removal and supplies the action
		/// run when they are clicked.
		/// </summary>
		private DynamicMenuItem m_dynamicMenuItem;

		#endregion

		#region Protected methods

		/// <summary>
		/// Raises the <see cref="DynamicMenuItemPopulate"/> event.
		/// </summary>
		/// <param name="e"></param>
		protected virtual void OnDynamicMenuItemPopulate(DynamicMenuItemPopulateEventArgs e)
		{
			if(DynamicMenuItemPopulate != null)
			{
				DynamicMenuItemPopulate(this, e);
			}
		}

		/// <summary>
		/// Overridden to call PopulateDynamicItems()
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPopup(EventArgs e)
		{
			// Clearing before populating keeps items from piling up and reflects forms opened,
			// closed or renamed since the menu was last shown.
			ClearOldDynamicItems();
			PopulateDynamicItems();
			
			base.OnPopup (e);
		}

		/// <summary>
		/// Overridden to be able to support individual clicks on all these dynamic items
		/// </summary>
		/// <param name="e"></param>
		protected override void OnClick(EventArgs e)
		{
			// A generated item forwards the click to its tag before the normal Click event is
			// raised.
			if(m_dynamicMenuItem != null)
				m_dynamicMenuItem.PerformClick();

			base.OnClick (e);
		}

		#endregion

		#region Private methods

		private MenuItem CreateDynamicItem(DynamicMenuItem data)
		{
			// Creates the runtime type of this item, so a subclass needs a public parameterless
			// constructor. Text, Checked and Enabled are copied once, so later changes to the data
			// do not show.
			UserMenuItem newItem = (UserMenuItem)Activator.CreateInstance(GetType());
			newItem.m_dynamicMenuItem = data;
			newItem.Text = data.Text;
			newItem.Checked = data.Checked;
			newItem.Enabled = data.Enabled;

			return newItem;
		}

		private ICollection CreateDynamicItems()
		{
			DynamicMenuItemPopulateEventArgs args = new DynamicMenuItemPopulateEventArgs();

			// None matches no case, so no form scan or handler runs.
			switch(m_children)
			{
				case DynamicMenuItems.FormsCollection:
					FormsCollectionItems(args);
					break;

				case DynamicMenuItems.MdiChildren:
					MdiCollectionItems(args);
					break;

				case DynamicMenuItems.Custom:
					OnDynamicMenuItemPopulate(args);
					break;
			}

			// A list left null is replaced by an empty array so PopulateDynamicItems can always
			// read Count.
			if(args.DynamicMenuItems == null)
				return new MenuItem[0];
			else
				return args.DynamicMenuItems;
		}

		private void ClearOldDynamicItems()
		{
			// Children are copied to an array first because removing from MenuItems while
			// enumerating it would break the enumeration. Items that are not UserMenuItem or carry
			// no tag are left alone.
			MenuItem[] items = new MenuItem[MenuItems.Count];
			MenuItems.CopyTo(items, 0);
			foreach(MenuItem item in items)
			{
				UserMenuItem userItem = item as UserMenuItem;
				if(userItem == null)
					continue;

				// If it isn't a described item, don't touch it
				if(userItem.m_dynamicMenuItem != null)
				{
					MenuItems.Remove(item);
				}
			}
		}

		private void FormsCollectionItems(DynamicMenuItemPopulateEventArgs e)
		{
			// The checked entry is the form owning the main menu this item belongs to; passing
			// true keeps only top-level forms.
			Form activeForm = GetMainMenu().GetForm();
			CommonFormsLogic(e, UserApplicationContext.Forms, activeForm, true);
		}

		private void MdiCollectionItems(DynamicMenuItemPopulateEventArgs e)
		{
			// MDI children are not top-level, so false selects them, and the parent's
			// ActiveMdiChild is the one shown checked.
			Form activeForm = GetMainMenu().GetForm().ActiveMdiChild;
			Form[] forms = GetMainMenu().GetForm().MdiChildren;
			CommonFormsLogic(e, forms, activeForm, false);
		}

		private void CommonFormsLogic(DynamicMenuItemPopulateEventArgs e, ICollection realForms, Form activeForm, bool requireTopLevelValue)
		{
			IList menuItems = new ArrayList();

			// Numbers count only forms that pass the visibility and top-level test, so they stay
			// consecutive.
			int i = 1;
			foreach(Form form in realForms)
			{
				if(form.Visible && requireTopLevelValue == form.TopLevel)
				{
					DynamicMenuItem item = new ActivateFormData(form, i++, form == activeForm);
					menuItems.Add(item);
				}
			}
			
			// To many items? Add 'More Windows...' item then
			if(menuItems.Count > 9)
			{
				// Replace last item
				IList newItems = new ArrayList();
				// Past nine entries, only the first nine keep their own items, matching
				// single-digit access keys. A More Windows entry gets the full list: 12 forms give
				// entries 1 to 9 plus More Windows holding all 12.
				for(int j=0; j<9; j++)
				{
					newItems.Add(menuItems[j]);
				}
				newItems.Add(new MoreWindowsData(menuItems));

				menuItems = newItems;
			}

			e.DynamicMenuItems = menuItems;
		}

		private void PopulateDynamicItems()
		{
			ICollection dynamicItems = CreateDynamicItems();
			// Don't add extra items?
			if(dynamicItems.Count == 0)
				return;

			// Determine pos to insert items
			int index = 0;
			switch(m_position)
			{
				case DynamicMenuItemsPosition.Absolute:
					index = m_absoluteDynamicMenuItemsPosition;
					break;

				case DynamicMenuItemsPosition.First:
					index = 0;
					break;

				case DynamicMenuItemsPosition.Last:
					// Count is read before anything is inserted, so the items follow every
					// existing child.
					index = MenuItems.Count;
					break;

				// IndexOf returns -1 for an item not in this menu, so adding 1 gives 0 and the
				// items go to the top.
				case DynamicMenuItemsPosition.Relative:
					// If nothing matches, no index will be set
					// Specified index + 1 is used below
					if(m_relativeDynamicMenuItemsPosition != null)
						index = MenuItems.IndexOf(m_relativeDynamicMenuItemsPosition) + 1;
					break;
			}

			// Create item before?
			if(m_separator == DynamicMenuItemsSeparator.Before || m_separator == DynamicMenuItemsSeparator.Both)
			{
				// Each insertion advances index to keep separator, items and closing separator in
				// order. Three static children with Last and Before give a separator at 3 and the
				// first entry at 4.
				MenuItems.Add(index, CreateDynamicItem(new SeparatorData()));
				index++;
			}

			// Add the real items
			foreach(DynamicMenuItem data in dynamicItems)
			{
				MenuItems.Add(index, CreateDynamicItem(data));
				index++;
			}

			// Create item after?
			if(m_separator == DynamicMenuItemsSeparator.After || m_separator == DynamicMenuItemsSeparator.Both)
			{
				MenuItems.Add(index, CreateDynamicItem(new SeparatorData()));
				index++;
			}
		}

		#endregion
	}
}
