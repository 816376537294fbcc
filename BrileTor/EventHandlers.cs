namespace BrileTor
{
	/// <summary>
	/// Handles an object being moved
	/// </summary>
	public delegate void MovedEventHandler(object sender, MovedEventArgs e);

	/// <summary>
	/// Handles an object being resized
	/// </summary>
	public delegate void ResizedEventHandler(object sender, ResizedEventArgs e);

	/// <summary>
	/// Handles an object being rotated
	/// </summary>
	public delegate void RotatedEventHandler(object sender, RotatedEventArgs e);

	/// <summary>
	/// Handles a change of selection
	/// </summary>
	public delegate void SelectChangedHandler(object sender, SelectChangedArgs e);
}
