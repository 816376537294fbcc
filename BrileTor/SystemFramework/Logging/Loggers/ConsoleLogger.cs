/*
 * Formats each event given to Write and prints it to standard output, using a simple formatter or
 * one built from a pattern string, and flushes after every event.
 */
using System;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Writes formatted events to the console's standard output.
	/// </summary>
	public sealed class ConsoleLogger : Logger
	{
		public ConsoleLogger()
		{
			this.m_eventFormatter = new SimpleEventFormatter();
		}

		public ConsoleLogger(string _pattern)
		{
			this.m_eventFormatter = new PatternEventFormatter(_pattern);
		}

		protected override void Write(Event _event)
		{
			Console.Out.Write(m_eventFormatter.Format(_event));
			// Flushing here puts each event on the console at once rather than leaving it in an
			// output buffer.
			Console.Out.Flush();
		}
	}
}
