using System;
using System.IO;
using System.Text;
using BrileTor.SystemFramework.Logging.Exceptions;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Appends formatted events to a text file (its folder is made on Open if missing).
	/// </summary>
	public sealed class FileLogger : Logger
	{
		private readonly string filePath;

		/// <summary>Events are written as "timestamp  message data" lines.</summary>
		public FileLogger(string _filePath)
		{
			if (_filePath == null) {
				throw new ArgumentNullException();
			}
			filePath = _filePath;
			this.m_eventFormatter = new SimpleEventFormatter();
		}

		/// <summary>Events are written in the layout of the pattern (see PatternEventFormatter).</summary>
		public FileLogger(string _filePath, string _outputPattern)
		{
			if (_filePath == null) {
				throw new ArgumentNullException();
			}
			filePath = _filePath;
			this.m_eventFormatter = new PatternEventFormatter(_outputPattern);
		}

		public string FilePath
		{
			get { return filePath; }
		}

		protected override void AcquireResources()
		{
			string folder = Path.GetDirectoryName(Path.GetFullPath(filePath));
			if (folder.Length > 0 && !Directory.Exists(folder)) {
				Directory.CreateDirectory(folder);
			}
		}

		protected override void Write(Event _event)
		{
			Append(m_eventFormatter.Format(_event));
		}

		/// <summary>A flushed buffer is appended in one go.</summary>
		protected override void Write(Event[] events, int length)
		{
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < length; i++) {
				sb.Append(m_eventFormatter.Format(events[i]));
			}
			try {
				Append(sb.ToString());
			} catch (Exception e) {
				Event[] failed = new Event[length];
				Array.Copy(events, failed, length);
				throw LoggerException.CreateBatchException(this, failed, e);
			}
		}

		// The file is opened only while writing and shared, since the program keeps several
		// loggers open on the same log file at once.
		private void Append(string text)
		{
			using (FileStream stream = new FileStream(filePath, FileMode.Append, FileAccess.Write, FileShare.ReadWrite)) {
				StreamWriter writer = new StreamWriter(stream, m_encoding);
				writer.Write(text);
				writer.Flush();
			}
		}
	}
}
