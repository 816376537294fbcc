/*
 * Declares three handler signatures for image index, change and click events, all carrying
 * ImageChangedArgs.
 */
namespace BrileTor.PhotoBrowser
{
	public delegate void ImageIndexChangedHandler(object sender, ImageChangedArgs e) ;
	public delegate void ImageChangedHandler(object sender, ImageChangedArgs e) ;
	public delegate void ImageClickedHandler(object sender, ImageChangedArgs e) ;
}
