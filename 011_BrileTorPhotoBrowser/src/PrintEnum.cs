namespace BrileTor.PhotoBrowser
{	
	public enum FileType
	{
		JPEG,TIFF
	}
	/// <summary>
	/// Each print size is followed directly by its Borderless variant.
	/// </summary>
	public enum PrintSize
	{
		BestFit,BestFitBorderless,inches4x6,inches4x6Borderless,inches8x10,inches8x10Borderless
	}
	/// <summary>
	/// Khai báo đơn vị đo dạng enum
	/// </summary>
	public enum Unit
	{
		/// <summary>
		/// Inche
		/// </summary>
		Inche=0,
		/// <summary>
		/// Centermeter
		/// </summary>
		Centermeter=1
	}
}
