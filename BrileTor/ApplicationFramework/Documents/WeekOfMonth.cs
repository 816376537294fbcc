namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Weeks beyond the third fall into Last, so it covers day 22 to the end of the month.
	/// </summary>
	public enum WeekOfMonth
	{
		/// <summary>
		/// Captured during the first 7 days of a month
		/// </summary>
		First		=0,
		/// <summary>
		/// Captured during the 2nd 7 days of a month
		/// </summary>
		Second		=1,
		/// <summary>
		/// Captured during the 3rd 7 days of a month
		/// </summary>
		Third		=2,
		/// <summary>
		/// Captured during the last days of a month
		/// </summary>
		Last		=3,
	}
}
