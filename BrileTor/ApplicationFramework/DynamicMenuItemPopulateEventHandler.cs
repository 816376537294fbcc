namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Handles a request for custom dynamic menu items
	/// </summary>
	public delegate void DynamicMenuItemPopulateEventHandler(object sender, DynamicMenuItemPopulateEventArgs e);
}
