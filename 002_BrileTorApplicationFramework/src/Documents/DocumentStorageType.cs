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
	}
}
