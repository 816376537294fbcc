using System;
using System.Text;

using BrileTor.SystemFramework.Logging.Common;
using BrileTor.SystemFramework.Logging.DataFormatters;

namespace BrileTor.SystemFramework.Logging.EventFormatters
{
	/// <summary>
	/// SimpleEventFormatter is a subclass of the EventFormatter class that
	/// supports formatting event log messages in a simple pattern.  The pattern
	/// does not allow for customization like the PatternEventFormatter, but it
	/// provides a quick way to get a generic pattern as needed.
	///
	/// Format is:
	/// YYYY-MM-DD hh:mm:ss.uuu  message data
	///
	/// @ingroup log4net_namespace
	/// @ingroup log4net_class
	/// </summary>
	public class SimpleEventFormatter : EventFormatter
	{
		#region Constants and Static Properties
		private const char COLON_CHAR = ':';
		private const char HYPHEN_CHAR = '-';
		private const char PERIOD_CHAR = '.';
		private const char SPACE_CHAR = ' ';

		private static string[] yearStrings = Constants.YearStrings;
		private static string[] dateStrings = Constants.DateStrings;
		private static string[] millisecondStrings = Constants.MillisecondStrings;

		private static string NEW_LINE = new string(new char[] {'\r', '\n'});

		#endregion

		/// <summary>
		/// Constructor for SimpleEventFormatter class.
		/// </summary>
		public SimpleEventFormatter()
		{
			// Uses the flat data formatter by default. Its output is appended after the message.
			m_dataFormatter = new FlatDataFormatter();
			
			// Each formatted event ends with CRLF unless the suffix is changed.
			m_suffix = NEW_LINE;
		}

		/// <summary>
		/// Used to format EVENT_LOG into a string in the simple pattern.
		/// </summary>
		/// <param name="_event"></param>
		/// <returns>String version of the event log</returns>
		public override string Format(Event _event)
		{
			StringBuilder sb = new StringBuilder(128);
			
			// Here we can avoid calling toString twice since all values are integers and 
			// can be represented in the array
			int year = _event.Timestamp.Year;
			// Years inside the lookup table use its cached strings; any later year falls back to
			// ToString().
			if (year < yearStrings.Length)
			{
				sb.Append(yearStrings[year]).Append(HYPHEN_CHAR);
			}
			else
			{
				sb.Append(year.ToString()).Append(HYPHEN_CHAR);
			}
			// Month, day, hour, minute and second all index the same table, so it must hold at
			// least 60 entries. Milliseconds index a table that must hold 1000.
			sb.Append(dateStrings[_event.Timestamp.Month]).Append(HYPHEN_CHAR);
			sb.Append(dateStrings[_event.Timestamp.Day]).Append(SPACE_CHAR);
			sb.Append(dateStrings[_event.Timestamp.Hour]).Append(COLON_CHAR);
			sb.Append(dateStrings[_event.Timestamp.Minute]).Append(COLON_CHAR);
			sb.Append(dateStrings[_event.Timestamp.Second]).Append(PERIOD_CHAR);
			sb.Append(millisecondStrings[_event.Timestamp.Millisecond]);
			
			// Together with the space added before the message this gives two spaces after the
			// timestamp, e.g. "2024-01-02 03:04:05.006  text". When there is no message, a single
			// trailing space is left.
			sb.Append(SPACE_CHAR);

			if (_event.Message != null)
			{
				sb.Append(SPACE_CHAR).Append(_event.Message);
			}

			// When Data is null, nothing is written for it, not even a separator.
			if (_event.Data != null)
			{
				sb.Append(SPACE_CHAR).Append(m_dataFormatter.Format(_event.Data));
			}

			sb.Append(m_suffix);

			return sb.ToString();
		}
	}
}
