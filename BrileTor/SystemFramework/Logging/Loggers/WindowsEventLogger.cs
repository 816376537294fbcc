using System;
using System.Diagnostics;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Writes events to the "Application" event log under the given source name (created when
	/// missing): Exception events as errors, the others as information.
	/// </summary>
	public sealed class WindowsEventLogger : Logger
	{
		private readonly string applicationName;
		private EventLog eventLog;

		public WindowsEventLogger(string _eventLogApplicationName)
		{
			if (_eventLogApplicationName == null) {
				throw new ArgumentNullException();
			}
			applicationName = _eventLogApplicationName;
			this.m_eventFormatter = new SimpleEventFormatter();
		}

		protected override void AcquireResources()
		{
			if (!EventLog.SourceExists(applicationName)) {
				EventLog.CreateEventSource(applicationName, "Application");
			}
			eventLog = new EventLog("Application", ".", applicationName);
		}

		protected override void ReleaseResources()
		{
			if (eventLog != null) {
				eventLog.Close();
				eventLog = null;
			}
		}

		protected override void Write(Event _event)
		{
			EventLogEntryType type = (_event.Level == Level.Exception) ? EventLogEntryType.Error : EventLogEntryType.Information;
			eventLog.WriteEntry(m_eventFormatter.Format(_event), type);
		}
	}
}
