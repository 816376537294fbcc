using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Writes nothing itself: every event logged on it goes to its child loggers, which it opens
	/// and closes with itself.
	/// </summary>
	public sealed class CompositeLogger : Logger
	{
		public CompositeLogger(params Logger[] _children)
		{
			this.m_eventFormatter = new SimpleEventFormatter();
			foreach (Logger child in _children) {
				AddChild(child);
			}
		}
	}
}
