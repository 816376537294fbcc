/*
 * Wraps a FileSystemWatcher over one folder tree and turns its four kinds of notice into a single
 * Changed event carrying a fileWatcherChangeType, the relative name and the full path. Nothing is
 * reported until StartWatcher is called. StartWatcher first tears down any earlier watcher, so
 * calling it twice leaves one. StopWatcher disables and disposes the watcher and can be called
 * when none is running.
 */
using System;
using System.IO;

namespace BrileTor.ApplicationFramework.AsyncUtils
{
	/// <summary>
	/// Watches a folder and its subfolders and reports files created, changed, deleted or renamed.
	/// Changed runs on a worker thread.
	/// </summary>
	public class FileWatcher
	{
		public enum fileWatcherChangeType
		{
			Created,
			Changed,
			Deleted,
			Renamed,
		}

		public delegate void ChangedEventHandler(object source, FileWatcherEventArgs e);

		public event ChangedEventHandler Changed;

		private string m_path;
		private FileSystemWatcher m_watcher;

		public FileWatcher(string path)
		{
			m_path = path;
		}

		public void StartWatcher()
		{
			// Dropping the previous watcher first keeps a restart from leaving two watchers that
			// would report each change twice.
			StopWatcher();
			m_watcher = new FileSystemWatcher(m_path);
			m_watcher.IncludeSubdirectories = true;
			m_watcher.Created += new FileSystemEventHandler(OnChanged);
			m_watcher.Changed += new FileSystemEventHandler(OnChanged);
			m_watcher.Deleted += new FileSystemEventHandler(OnChanged);
			m_watcher.Renamed += new RenamedEventHandler(OnRenamed);
			// Enabled last, so no notice can arrive before every handler is attached.
			m_watcher.EnableRaisingEvents = true;
		}

		public void StopWatcher()
		{
			if (m_watcher != null)
			{
				m_watcher.EnableRaisingEvents = false;
				m_watcher.Dispose();
				m_watcher = null;
			}
		}

		private void OnChanged(object sender, FileSystemEventArgs e)
		{
			// Changed is the fallback: OnChanged only receives Created, Changed and Deleted
			// notices, so anything that is neither Created nor Deleted counts as a change.
			fileWatcherChangeType type = fileWatcherChangeType.Changed;
			if (e.ChangeType == WatcherChangeTypes.Created)
				type = fileWatcherChangeType.Created;
			else if (e.ChangeType == WatcherChangeTypes.Deleted)
				type = fileWatcherChangeType.Deleted;
			Raise(type, e);
		}

		private void OnRenamed(object sender, RenamedEventArgs e)
		{
			Raise(fileWatcherChangeType.Renamed, e);
		}

		private void Raise(fileWatcherChangeType type, FileSystemEventArgs e)
		{
			// A rename arrives here as its RenamedEventArgs seen as FileSystemEventArgs, so only
			// the new Name and FullPath are passed on, not the old ones.
			if (Changed != null)
				Changed(this, new FileWatcherEventArgs(type, e.Name, e.FullPath));
		}
	}

	/// <summary>
	/// What happened to which file: FileName is the name relative to the watched folder, Path the
	/// full path.
	/// </summary>
	public class FileWatcherEventArgs : EventArgs
	{
		private FileWatcher.fileWatcherChangeType m_type;
		private string m_fileName;
		private string m_path;

		public FileWatcherEventArgs(FileWatcher.fileWatcherChangeType type, string fileName, string path)
		{
			m_type = type;
			m_fileName = fileName;
			m_path = path;
		}

		public FileWatcher.fileWatcherChangeType ChangeType { get { return m_type; } }
		public string FileName { get { return m_fileName; } }
		public string Path { get { return m_path; } }
	}
}
