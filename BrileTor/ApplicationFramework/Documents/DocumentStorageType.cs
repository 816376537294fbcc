namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// A read-only list determining how Document.Storage portrays saved data.
	/// Objects of type Document can in themselves have several storage types at once.
	/// </summary>
	
	public enum DocumentStorageType
	{
		/// <summary>
		/// Data is XML-serializable
		/// </summary>
		Xml,

		/// <summary>
		/// Data is in binary form
		/// </summary>
		Binary,

		/// <summary>
		/// Data is saved in some special way
		/// </summary>
		Custom,

		/// <summary>
		/// Data is a file of its own, read and written by the document (IDocumentStorage)
		/// </summary>
		File,
	}

	/// <summary>
	/// Tells DocumentManager how a document class stores its data.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	public class DocumentStorageTypeAttribute : System.Attribute
	{
		private DocumentStorageType m_type;

		public DocumentStorageTypeAttribute(DocumentStorageType type)
		{
			m_type = type;
		}

		public DocumentStorageType StorageType
		{
			get { return m_type; }
		}
	}
}
