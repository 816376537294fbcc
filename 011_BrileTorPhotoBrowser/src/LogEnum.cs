namespace BrileTor.PhotoBrowser
{
	/// <summary>
	/// ShowAll is zero, so it is the default value of a new ShowType.
	/// </summary>
	public enum ShowType:int 
    {
		ShowAll , FiveStars , FourStars , ThreeStars , TwoStars ,
		FourStarOnly , ThreeStarOnly , TwoStarOnly , OneStarOnly ,	} ;
		
	/// <summary>
	/// Nhóm hay liên hệ.
	/// </summary>
	public enum ContactType
	{
		Group , Contact 	} ;
}
