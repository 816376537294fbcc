using System.Diagnostics;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Sends formatted events to an attached debugger (Debugger.Log), with the event's category.
	/// </summary>
	public sealed class DebugLogger : Logger
	{
		public DebugLogger()
		{
			this.m_eventFormatter = new SimpleEventFormatter();
		}

		protected override void Write(Event _event)
		{
			if (Debugger.IsLogging()) {
				Debugger.Log(_event.Level.Priority, _event.Category, m_eventFormatter.Format(_event));
			}
		}
	}
}
