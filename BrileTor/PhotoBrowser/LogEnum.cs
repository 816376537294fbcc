/*
 * Declares two int-backed enums whose later members are only aliases of earlier ones, so each enum
 * has a fixed set of distinct values and each alias compares equal to its target.
 */
namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// ShowAll is zero, so it is the default value of a new ShowType.
	/// </summary>
	public enum ShowType:int 
    {
		/// <summary>
		/// Values count up from zero: FiveStars is 1, TwoStars 4, FourStarOnly 5 and OneStarOnly 8,
		/// and Off is 9, the largest.
		/// </summary>
		ShowAll , FiveStars , FourStars , ThreeStars , TwoStars ,
		FourStarOnly , ThreeStarOnly , TwoStarOnly , OneStarOnly ,
		Off ,
		All = ShowAll , SHOW_ALL = ShowAll ,
		Rating_5Stars = FiveStars , SHOW_5 = FiveStars , ShowAllFiveOrMoreStars = FiveStars ,
		Rating_4Stars = FourStars , SHOW_5_4 = FourStars , ShowAllFourOrMoreStars = FourStars ,
		Rating_3Stars = ThreeStars , SHOW_5_4_3 = ThreeStars , ShowAllThreeOrMoreStars = ThreeStars ,
		Rating_2Stars = TwoStars , SHOW_5_4_3_2 = TwoStars , ShowAllTwoOrMoreStars = TwoStars ,
		Only_4Stars = FourStarOnly , SHOW_4 = FourStarOnly , ShowAllFourStars = FourStarOnly ,
		Only_3Stars = ThreeStarOnly , SHOW_3 = ThreeStarOnly , ShowAllThreeStars = ThreeStarOnly ,
		Only_2Stars = TwoStarOnly , SHOW_2 = TwoStarOnly , ShowAllTwoStars = TwoStarOnly ,
		Only_1Stars = OneStarOnly , SHOW_1 = OneStarOnly , ShowAllOneStars = OneStarOnly ,	} ;
		
	/// <summary>
	/// Nhóm hay liên hệ.
	/// </summary>
	public enum ContactType
	{
		/// <summary>
		/// Group is 0, Contact 1 and User 2; all three aliases below equal 1.
		/// </summary>
		Group , Contact , User ,
		ContactNode = Contact , IndividualContact = Contact , Personal = Contact 	} ;
}
