using System;

namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// Both enums start at zero and follow the listed order.
	/// </summary>
	[CLSCompliantAttribute ( true )]
		public enum SortedBy : int {Filename = 0, Filesize, Filedate, Rating} ;

	public enum ViewSize : int	{Small = 0, Medium, Large, Largest} ;
}
