using System;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Determines what action was taken to cause the Document to change.
	/// </summary>
	public enum Action
	{
		/// <summary>
		/// The document was just imported from somewhere else
		/// </summary>
		Imported,

		/// <summary>
		/// The document was just scanned from an image device
		/// </summary>
		Scaned,

		/// <summary>
		/// The document's contents were edited
		/// </summary>
		Edited,

		/// <summary>
		/// The document was printed
		/// </summary>
		Printed,

		/// <summary>
		/// The document was emailed
		/// </summary>
		Emailed,

		/// <summary>
		/// The document was duplicated
		/// </summary>
		Duplicated,

		/// <summary>
		/// The document's contents were reverted
		/// </summary>
		Reverted,

		/// <summary>
		/// The photo was copied (same as Duplicated)
		/// </summary>
		Copy = Duplicated,

		/// <summary>
		/// The photo's contents were modified (same as Edited)
		/// </summary>
		ModifiedPhoto = Edited,
	}

	/// <summary>
	/// Describes a change of a Document; Hint is whatever the changing code passes (may be null).
	/// </summary>
	public class DocumentChangedEventArgs : EventArgs
	{
		private object m_hint;

		public DocumentChangedEventArgs(object hint)
		{
			m_hint = hint;
		}

		public object Hint
		{
			get { return m_hint; }
		}
	}

	/// <summary>
	/// Handles a change of a Document
	/// </summary>
	public delegate void DocumentChangedEventHandler(object sender, DocumentChangedEventArgs e);
}
