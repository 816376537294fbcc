/*
 * Declares the handler signature for photo-change events carrying PhotoChangedArgs.
 */
namespace BrileTor.PhotoBrowser
{
	public delegate void PhotoChangedHandler(object sender, PhotoChangedArgs e) ;
}
