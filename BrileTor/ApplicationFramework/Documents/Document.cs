using System;
using System.IO;
using System.Xml.Serialization;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Base class of the program's documents: where the document lives, its state flags and the
	/// DocumentChanged event. Changes made between BeginUpdate and EndUpdate are reported once.
	/// </summary>
	[Serializable]
	public abstract class Document
	{
		private string m_fullPath;
		private string m_name;
		private DocumentState m_state;
		private int m_updateCount;
		private DocumentChangedEventArgs m_pending;

		/// <summary>
		/// Raised when the document's contents change.
		/// </summary>
		[field: NonSerialized]
		public event DocumentChangedEventHandler DocumentChanged;

		/// <summary>
		/// Full path of the file the document was loaded from or saved to; null for a new one.
		/// </summary>
		[XmlIgnore]
		public string FullPath
		{
			get { return m_fullPath; }
			set
			{
				m_fullPath = value;
				if (value != null)
					m_name = Path.GetFileName(value);
			}
		}

		/// <summary>
		/// Display name, the file name once the document has a path.
		/// </summary>
		[XmlIgnore]
		public string Name
		{
			get { return m_name; }
			set { m_name = value; }
		}

		/// <summary>
		/// The document's state flags.
		/// </summary>
		[XmlIgnore]
		public DocumentState State
		{
			get { return m_state; }
		}

		protected DocumentState InternalState
		{
			get { return m_state; }
			set { m_state = value; }
		}

		/// <summary>
		/// Starts a group of changes; DocumentChanged waits for the matching EndUpdate.
		/// </summary>
		public void BeginUpdate()
		{
			m_updateCount++;
		}

		/// <summary>
		/// Ends a group of changes. When the outermost group ends and cancel is false, the document
		/// is marked Modified and DocumentChanged is raised once.
		/// </summary>
		public void EndUpdate(bool cancel)
		{
			if (m_updateCount > 0)
				m_updateCount--;
			if (m_updateCount > 0)
				return;
			DocumentChangedEventArgs e = m_pending;
			m_pending = null;
			if (!cancel)
				RaiseDocumentChanged(e != null ? e : new DocumentChangedEventArgs(null));
		}

		/// <summary>
		/// Marks the document Modified and raises DocumentChanged, or keeps it for EndUpdate while
		/// an update group is open.
		/// </summary>
		protected void RaiseDocumentChanged(DocumentChangedEventArgs e)
		{
			if (m_updateCount > 0)
			{
				m_pending = e;
				return;
			}
			m_state |= DocumentState.Modified;
			if (DocumentChanged != null)
				DocumentChanged(this, e);
		}

		/// <summary>
		/// Called by DocumentManager after a load or save: the document now matches its file.
		/// </summary>
		internal void SetSaved(string fullPath, bool loaded)
		{
			FullPath = fullPath;
			m_state &= ~(DocumentState.Modified | DocumentState.RequiresSave);
			if (loaded)
				m_state |= DocumentState.Loaded;
		}
	}
}
