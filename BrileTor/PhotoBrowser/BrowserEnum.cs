/*
 * Sort keys and thumbnail view sizes for the browser; each alias shares its base member's number.
 */
using System;

namespace BrileTor.PhotoBrowser
{
	[CLSCompliantAttribute ( true )]
		public enum SortedBy : int {Filename = 0, Filesize, Filedate, Rating,
			SortByFilename = Filename, SortByFileSize = Filesize, FileSize = Filesize,
			SortByDate = Filedate, Date = Filedate, SortByRating = Rating} ;

	public enum ViewSize : int	{Small = 0, Medium, Large, Largest,
		List, Off, Channel2x2,
		/// <summary>
		/// SIZE_FULLSCREEN equals Largest, value 3.
		/// </summary>
		ViewSizeNormal = Small, SingleList = List, Details = List, SIZE_FULLSCREEN = Largest} ;
}
