using System;
using System.IO;
using System.Xml.Serialization;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// A holiday of a holiday file: a fixed Day of a Month, or, when Week is set, the Week-th
	/// (1 to 4, 5 for the last) WeekDay of the Month, which CalcDay places for a given year.
	/// </summary>
	public class Holiday
	{
		public string Description = "";
		public int Month = 1;
		public int Day = 1;
		public int Week = 0;
		public DayOfWeek WeekDay = DayOfWeek.Monday;

		public void CalcDay(int year)
		{
			if (Week == 0)
			{
				return;
			}
			if (Week == 5)
			{
				int last = DateTime.DaysInMonth(year, Month);
				Day = last - ((int)new DateTime(year, Month, last).DayOfWeek - (int)WeekDay + 7) % 7;
			}
			else
			{
				Day = 1 + ((int)WeekDay - (int)new DateTime(year, Month, 1).DayOfWeek + 7) % 7 + (Week - 1) * 7;
			}
		}
	}

	/// <summary>
	/// The holidays of one file (Data\Holidays\&lt;country&gt;.xml, or "Important Dates").
	/// </summary>
	public class HolidayClass
	{
		public string CountryName = "";
		public Holiday[] Holidays = new Holiday[0];
	}

	public class HolidayManager
	{
		/// <summary>
		/// Reads a holiday file: the XML form of a HolidayClass.
		/// </summary>
		public static HolidayClass ReadHoliday(string fileName)
		{
			using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
			{
				return (HolidayClass)new XmlSerializer(typeof(HolidayClass)).Deserialize(fs);
			}
		}
	}
}
