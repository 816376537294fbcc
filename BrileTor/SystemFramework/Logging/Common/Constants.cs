using System;
using System.Globalization;

namespace BrileTor.SystemFramework.Logging.Common
{
	/// <summary>
	/// Lookup tables the formatters use to write timestamps without format strings:
	/// YearStrings[2024] is "2024", DateStrings[7] is "07", MillisecondStrings[5] is "005".
	/// </summary>
	public sealed class Constants
	{
		public static readonly string[] YearStrings = Numbers(10000, "0000");
		public static readonly string[] DateStrings = Numbers(62, "00");
		public static readonly string[] MillisecondStrings = Numbers(1000, "000");

		/// <summary>Offset of local standard time, e.g. "+01:00".</summary>
		public static readonly string ISO_8601_TIME_ZONE = Offset(TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.Now.Year, 1, 1)));
		/// <summary>Offset of local daylight saving time (the standard one where there is none).</summary>
		public static readonly string ISO_8601_DAYLIGHT_SAVINGS_TIME_ZONE = Offset(TimeZone.CurrentTimeZone.GetUtcOffset(new DateTime(DateTime.Now.Year, 7, 1)));

		public static readonly string[] MonthNames = CultureInfo.InvariantCulture.DateTimeFormat.MonthNames;
		public static readonly string[] MonthShortNames = CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedMonthNames;
		public static readonly string[] WeekdayNames = CultureInfo.InvariantCulture.DateTimeFormat.DayNames;
		public static readonly string[] WeekdayShortNames = CultureInfo.InvariantCulture.DateTimeFormat.AbbreviatedDayNames;

		private Constants() { }

		private static string[] Numbers(int count, string format)
		{
			string[] strings = new string[count];
			for (int i = 0; i < count; i++)
			{
				strings[i] = i.ToString(format, CultureInfo.InvariantCulture);
			}
			return strings;
		}

		/// <summary>Writes an offset from UTC as "+hh:mm" or "-hh:mm".</summary>
		public static string Offset(TimeSpan offset)
		{
			return (offset < TimeSpan.Zero ? "-" : "+") + offset.Duration().ToString("hh\\:mm");
		}
	}
}
