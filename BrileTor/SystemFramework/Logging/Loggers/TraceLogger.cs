using System.Diagnostics;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Writes formatted events to the trace listeners (System.Diagnostics.Trace).
	/// </summary>
	public sealed class TraceLogger : Logger
	{
		public TraceLogger()
		{
			this.m_eventFormatter = new SimpleEventFormatter();
		}

		protected override void Write(Event _event)
		{
			Trace.Write(m_eventFormatter.Format(_event));
			Trace.Flush();
		}
	}
}
