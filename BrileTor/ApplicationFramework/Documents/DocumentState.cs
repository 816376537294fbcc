namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Determines the state of a document. Each item can have several states at
	/// the same time.
	/// </summary>
	
	public enum DocumentState
	{
		/// <summary>
		/// The document has just been loaded
		/// </summary>
		Loaded			= 2,

		/// <summary>
		/// The document contents has been modified (and hasn't been saved)
		/// </summary>
		Modified		= 4,

		/// <summary>
		/// The document contents is read-only (has to be duplicated to be modified)
		/// </summary>
		ReadOnly		= 8,

		/// <summary>
		/// The document has changes that must be saved before it is closed
		/// </summary>
		RequiresSave	= 16,
	}
}
