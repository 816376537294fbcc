namespace BrileTor.PhotoBrowser
{	
	/// <summary>
	/// PhotoEnum định nghĩa các kích thước chuẩn của các loại hình chụp được.
	/// </summary>
	public enum PhotoSize
	{
		/// <summary>
		/// Pixel sizes run from smallest to largest, and UseOriginalSize comes last.
		/// </summary>
		pixels320x240,
		pixels640x480,
		pixels800x600,
		pixels1024x768,
		pixels1280x960,
		UseOriginalSize,
		Size320 = pixels320x240,
		Size640 = pixels640x480,
		Size800 = pixels800x600,
		Size1024 = pixels1024x768,
		Size1280 = pixels1280x960,
		OriginalSize = UseOriginalSize
	}
}
