namespace BrileTor.SystemFramework.Logging
{
	/// <summary>
	/// Decides which events a logger records; events it does not accept are dropped.
	/// </summary>
	public abstract class Filter
	{
		public abstract bool Accepts(Event _event);
	}
}
