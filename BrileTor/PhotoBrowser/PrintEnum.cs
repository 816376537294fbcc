/*
 * Print output choices: file format, print size and measurement unit. Alias names share their base
 * member's number; for example, Print8x10in equals inches8x10, value 4.
 */
namespace BrileTor.PhotoBrowser
{	
	public enum FileType
	{
		JPEG,TIFF
	}
	public enum PrintSize
	{
		BestFit,BestFitBorderless,inches4x6,inches4x6Borderless,inches8x10,inches8x10Borderless,
		PrintPackage,
		FitToPage = BestFit, FullPage = BestFit, FitToPageBorderless = BestFitBorderless,
		FourBySix = inches4x6, FourByFiveIn = inches4x6, Print4x6in = inches4x6,
		FourBySixBorderless = inches4x6Borderless, FourByFiveInBorderless = inches4x6Borderless, Print4x6inBorderless = inches4x6Borderless,
		EightByTen = inches8x10, EightByTenIn = inches8x10, Print8x10in = inches8x10,
		EightByTenBorderless = inches8x10Borderless, EightByTenInBorderless = inches8x10Borderless, Print8x10inBorderless = inches8x10Borderless,
		/// <summary>
		/// PackageFourAtFourBySix is the only alias of PrintPackage, value 6.
		/// </summary>
		PackageFourAtFourBySix = PrintPackage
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
		Centermeter=1,
		/// <summary>
		/// Inches is an alias of Inche, so both compare equal to 0.
		/// </summary>
		Inches=Inche
	}
}
