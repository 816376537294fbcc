using BrileTor.ApplicationFramework;
using BrileTor.SystemFramework;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// The delegate of the PictureAdded event.
	/// </summary>
	public delegate void AddPhotoHandler( object sender, AddPhotoEventArgs e );
}
