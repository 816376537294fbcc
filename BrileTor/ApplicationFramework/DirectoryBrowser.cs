using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using BrileTor.ApplicationFramework.AsyncUtils;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Searches a folder on a thread of its own for files whose names match a regular expression
	/// (case-insensitive). Match gets each file's full path, Dir each folder entered; the search
	/// ends with Completed, Cancelled or Failed. Events run on the owner's thread when it has a
	/// window handle.
	/// </summary>
	public class DirectoryBrowser
	{
		public delegate void MatchEvent(string name);

		public event MatchEvent Match;
		public event MatchEvent Dir;
		public event EventHandler Completed;
		public event EventHandler Cancelled;
		public event ThreadExceptionEventHandler Failed;

		private Control m_owner;
		private string m_path;
		private Regex m_regex;
		private bool m_subdirectory = true;
		private volatile bool m_cancel;
		private Thread m_thread;

		public DirectoryBrowser(Control owner, string path, string pattern)
		{
			m_owner = owner;
			m_path = path;
			m_regex = new Regex(pattern, RegexOptions.IgnoreCase);
		}

		/// <summary>
		/// Whether folders below the start folder are searched too (default true).
		/// </summary>
		public bool SearchSubdirectory
		{
			get { return m_subdirectory; }
			set { m_subdirectory = value; }
		}

		public bool IsRunning
		{
			get { return m_thread != null && m_thread.IsAlive; }
		}

		public void Start()
		{
			if (IsRunning)
				throw new AlreadyRunningException();
			m_cancel = false;
			m_thread = new Thread(new ThreadStart(Run));
			m_thread.IsBackground = true;
			m_thread.Start();
		}

		/// <summary>
		/// Asks the search to stop and waits until it has, handling the owner's messages meanwhile.
		/// </summary>
		public void CancelAndWait()
		{
			m_cancel = true;
			while (IsRunning)
			{
				Application.DoEvents();
				Thread.Sleep(10);
			}
		}

		private void Run()
		{
			try
			{
				Search(m_path);
				Raise(m_cancel ? Cancelled : Completed, this, EventArgs.Empty);
			}
			catch (Exception ex)
			{
				Raise(Failed, this, new ThreadExceptionEventArgs(ex));
			}
		}

		private void Search(string dir)
		{
			if (m_cancel)
				return;
			Raise(Dir, dir);
			foreach (string file in Directory.GetFiles(dir))
			{
				if (m_cancel)
					return;
				if (m_regex.IsMatch(Path.GetFileName(file)))
					Raise(Match, file);
			}
			if (!m_subdirectory)
				return;
			// A folder that can't be read or vanishes meanwhile (as under /proc) is passed over;
			// links are not followed, since some lead back up the tree (/proc/self/root).
			foreach (string sub in Directory.GetDirectories(dir))
			{
				try
				{
					if ((File.GetAttributes(sub) & FileAttributes.ReparsePoint) == 0)
						Search(sub);
				}
				catch (UnauthorizedAccessException)
				{
				}
				catch (IOException)
				{
				}
			}
		}

		private void Raise(Delegate handler, params object[] args)
		{
			if (handler == null)
				return;
			if (m_owner != null && m_owner.IsHandleCreated)
				m_owner.Invoke(handler, args);
			else
				handler.DynamicInvoke(args);
		}
	}
}
