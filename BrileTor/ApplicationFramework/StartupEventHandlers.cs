namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Handles the arguments passed to the application at startup
	/// </summary>
	public delegate void StartupArgumentsEventHandler(object sender, StartupArgumentsEventArgs e);

	/// <summary>
	/// Handles the application's startup
	/// </summary>
	public delegate void StartupEventHandler(object sender, StartupEventArgs e);
}
