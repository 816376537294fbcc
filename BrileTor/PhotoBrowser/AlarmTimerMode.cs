/*
 * Alarm repeat modes; the later names are aliases of the first three.
 */
namespace BrileTor.PhotoBrowser
{	
	public enum AlarmTimerMode
	{
		Once,WeekDays,EveryDay,
		Onetime = Once, Weekdays = WeekDays, Work = WeekDays, Everyday = EveryDay
	}
}
