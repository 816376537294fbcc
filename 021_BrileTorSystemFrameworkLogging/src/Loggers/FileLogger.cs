using System;
using System.IO;
using BrileTor.SystemFramework.Logging.EventFormatters;

namespace BrileTor.SystemFramework.Logging.Loggers
{
	/// <summary>
	/// Appends formatted events to a text file, opened on Open and closed on Close.
	/// </summary>
	public sealed class FileLogger : Logger
	{
		private readonly string filePath;
		private StreamWriter writer;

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
			writer = new StreamWriter(filePath, true, m_encoding);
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
