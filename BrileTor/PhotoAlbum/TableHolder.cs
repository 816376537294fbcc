using System.Collections;

namespace BrileTor.PhotoAlbum
{
	/// <summary>
	/// Tables built once and shared by every later call (SaveDocumentWorker's extension table).
	/// </summary>
	internal class TableHolder
	{
		public static Hashtable PrimaryTable;
	}
}
