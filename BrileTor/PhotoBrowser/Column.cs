namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// Columns of the contact lists: icon, full name, address.
	/// </summary>
	public enum Column
	{
		Icon = 0,
		Name = 1,
		Address = 2
	}
}
