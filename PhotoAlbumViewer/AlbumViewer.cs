using System;
using System.Windows.Forms;

namespace BrileTor.PhotoAlbumViewer
{
	/// <summary>
	/// The AlbumViewer starts the photo album form.
	/// </summary>
	public class AlbumViewer
	{
		public AlbumViewer()
		{
		}

		/// <summary>
		/// Windows Forms requires the single-threaded apartment model; Application.Run blocks until
		/// PhotoAlbumForm closes.
		/// </summary>
		[STAThread]
		private static void Main()
		{
			//	Create and run the app...
			Application.Run(new PhotoAlbumForm());
		}
	}
}
