namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Items that will be inserted as DynamicMenuItems
	/// </summary>
	public enum DynamicMenuItems
	{
		/// <summary>
		/// Use the Forms collection to obtain item list
		/// </summary>
		FormsCollection,

		/// <summary>
		/// Use active Mdi Window's MDIChildren to obtain item list
		/// </summary>
		MdiChildren,

		/// <summary>
		/// The items will be filled out by some other class
		/// </summary>
		Custom,

		/// <summary>
		/// Use no dynamic items at all
		/// </summary>
		None,
	}

	/// <summary>
	/// Determines how the items will be positioned
	/// </summary>
	public enum DynamicMenuItemsPosition
	{
		/// <summary>
		/// Items will be placed in the position according to some absolute index
		/// </summary>
		Absolute,

		/// <summary>
		/// Items will be placed according to some relative position internal in the menu
		/// </summary>
		Relative,

		/// <summary>
		/// Items will be placed in the top of the menu
		/// </summary>
		First,

		/// <summary>
		/// Items will be placed in the end of the menu
		/// </summary>
		Last,
	}

	/// <summary>
	/// Determines where separators will be added when a DynamicMenuItems is
	/// used
	/// </summary>
	public enum DynamicMenuItemsSeparator
	{
		/// <summary>
		/// No separators will be added
		/// </summary>
		None,

		/// <summary>
		/// A separator menu item will be added before the whole collection of items
		/// </summary>
		Before,

		/// <summary>
		/// A separator menu item will be added after the whole collection of items
		/// </summary>
		After,

		/// <summary>
		/// Separator menu items will be added both before and after the whole
		/// collection of items
		/// </summary>
		Both,
	}
}
