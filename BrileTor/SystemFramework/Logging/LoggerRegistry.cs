using System;
using System.Collections;

namespace BrileTor.SystemFramework.Logging
{
	/// <summary>
	/// Maps names to loggers. Logger's static registry methods work on DefaultInstance.
	/// </summary>
	public sealed class LoggerRegistry
	{
		public static readonly LoggerRegistry DefaultInstance = new LoggerRegistry();

		private readonly ArrayList names = new ArrayList();
		private readonly ArrayList loggers = new ArrayList();
		private bool isCaseSensitive = true;

		public LoggerRegistry()
		{
		}

		/// <summary>Whether names that differ only in case name different loggers.</summary>
		public bool IsCaseSensitive
		{
			get { return isCaseSensitive; }
			set { lock (this) { isCaseSensitive = value; } }
		}

		private int IndexOf(string name)
		{
			for (int i = 0; i < names.Count; i++)
			{
				if (String.Compare((string) names[i], name, !isCaseSensitive) == 0)
				{
					return i;
				}
			}
			return -1;
		}

		/// <summary>Adds a logger under a name; a name already taken by another logger throws.</summary>
		public void AddLogger(string name, Logger logger)
		{
			if (name == null || logger == null)
			{
				throw new ArgumentNullException();
			}
			lock (this)
			{
				int i = IndexOf(name);
				if (i >= 0)
				{
					if (loggers[i] == logger)
					{
						return;
					}
					throw new ArgumentException("A logger is already registered as '" + name + "'");
				}
				names.Add(name);
				loggers.Add(logger);
			}
		}

		public void RemoveLogger(string name)
		{
			lock (this)
			{
				int i = IndexOf(name);
				if (i >= 0)
				{
					names.RemoveAt(i);
					loggers.RemoveAt(i);
				}
			}
		}

		/// <summary>Removes every name the logger is registered under.</summary>
		public void RemoveLogger(Logger logger)
		{
			lock (this)
			{
				for (int i = loggers.Count - 1; i >= 0; i--)
				{
					if (loggers[i] == logger)
					{
						names.RemoveAt(i);
						loggers.RemoveAt(i);
					}
				}
			}
		}

		/// <summary>The logger registered under the name, or null.</summary>
		public Logger GetLogger(string name)
		{
			lock (this)
			{
				int i = IndexOf(name);
				return (i < 0) ? null : (Logger) loggers[i];
			}
		}

		public Logger[] Loggers
		{
			get { lock (this) { return (Logger[]) loggers.ToArray(typeof(Logger)); } }
		}

		public string[] LoggerNames
		{
			get { lock (this) { return (string[]) names.ToArray(typeof(string)); } }
		}

		/// <summary>Closes every registered logger and empties the registry.</summary>
		public void Close()
		{
			Logger[] all = Loggers;
			lock (this)
			{
				names.Clear();
				loggers.Clear();
			}
			foreach (Logger logger in all)
			{
				try
				{
					logger.Close();
				}
				catch {}
			}
		}
	}
}
