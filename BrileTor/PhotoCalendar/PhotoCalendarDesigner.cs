namespace BrileTor.PhotoCalendar
{
	/// <summary>
	/// Designer of PhotoCalendar: the same as the month calendar's, hiding BorderStyle.
	/// </summary>
	public class PhotoCalendarDesigner : MonthlyCalendarDesigner
	{
	}
}
