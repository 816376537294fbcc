using System;
using System.IO;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Writes formatted events to a stream the caller owns; Close flushes it but leaves it open.
	/// </summary>
	public sealed class StreamLogger : Logger
	{
		private readonly Stream stream;
		private StreamWriter writer;

		public StreamLogger(Stream _stream)
		{
			if (_stream == null) {
				throw new ArgumentNullException();
			}
			stream = _stream;
			this.m_eventFormatter = new SimpleEventFormatter();
		}

		protected override void AcquireResources()
		{
			writer = new StreamWriter(stream, m_encoding, 1024, true);
		}

		protected override void ReleaseResources()
		{
			if (writer != null) {
				writer.Close();
				writer = null;
			}
		}

		protected override void Write(Event _event)
		{
			writer.Write(m_eventFormatter.Format(_event));
			writer.Flush();
		}
	}
}
