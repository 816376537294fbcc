using System;
using System.Text;

using BrileTor.SystemFramework.Logging.Common;
using BrileTor.SystemFramework.Logging.Common.Pattern;
using BrileTor.SystemFramework.Logging.DataFormatters;
using BrileTor.SystemFramework.Logging.Xml;

namespace BrileTor.SystemFramework.Logging.EventFormatters
{
	/// <summary>
	/// PatternEventFormatter is a subclass of the EventFormatter class that
	/// supports formatting event log messages using the pattern tokenization 
	/// method.  It is very powerful allowing for flexible patterns that can be
	/// used to format the log.
	/// 
	/// @note Tokens may have an option, that is, a string within brackets ([...]).
	///
	/// @ingroup log4net_namespace
	/// @ingroup log4net_class
	/// </summary>
	public sealed class PatternEventFormatter : EventFormatter
	{
		#region Constants and Static properties

		private const char COLON_CHAR = ':';
		private const char HYPHEN_CHAR = '-';
		private const char PERIOD_CHAR = '.';
		private const char SPACE_CHAR = ' ';

		private const string BLANK_STRING = "";

		private const char SPACE = ' ';

		private const int DEFAULT_BUFFER_SIZE = 64;

		/// <summary>
		/// Using every buffer size as a sample, only every SAMPLE_FREQUENCYth buffer size is going to be compared with the current buffer size.
		/// </summary>
		private const int SAMPLE_FREQUENCY = 5;

		/// <summary>
		/// Every BUFFER_SIZE_RESET_FREQUENCYth sample size is going to force a resetting of the buffer to the default size.
		/// </summary>
		private const int BUFFER_SIZE_RESET_FREQUENCY = 1500;
		#endregion

		private Token[] tokens;
		private string patternSource;

		private int bufferSize = DEFAULT_BUFFER_SIZE;
		private int sampleCount = 0;
		private int sampleTickCount = 0;

		#region Used to compute the local timezone that the logger is logging under
		private static string timeZone = Common.Constants.ISO_8601_TIME_ZONE;
		private static string daylightSavingsTimeZone
		= Common.Constants.ISO_8601_DAYLIGHT_SAVINGS_TIME_ZONE;

		private static string[] monthNames = Constants.MonthNames;
		private static string[] monthShortNames = Constants.MonthShortNames;
		private static string[] weekdayNames = Constants.WeekdayNames;
		private static string[] weekdayShortNames = Constants.WeekdayShortNames;
		private static string[] yearStrings = Constants.YearStrings;
		private static string[] dateStrings = Constants.DateStrings;
		private static string[] millisecondStrings = Constants.MillisecondStrings;
		#endregion

		/// <summary>
		/// Private so every instance is built with a pattern and holds parsed tokens.
		/// </summary>
		private PatternEventFormatter() { }

		/// <summary>
		/// Constructor for the PatternEventFormatter
		/// </summary>
		/// <param name="_pattern">Pattern to use for formatting event log messages</param>
		public PatternEventFormatter(string _pattern)
		{
			if (_pattern == null)
			{
				throw new System.ArgumentNullException();
			}

			// Set default type formatter instance for encoding event data
			m_dataFormatter = new FlatDataFormatter();

			patternSource = _pattern;
			// suffix has yet to be set, it should have no effect
			IPatternParser patternParserInstance = new PatternParser(true, true, false, true, true);
			// The suffix is parsed together with the pattern. m_suffix is null here, and string
			// concatenation treats null as empty.
			tokens = patternParserInstance.Parse(patternSource + m_suffix);
		}
		
		/// <summary>Handle a new suffix to be associated with this event formatter.</summary>
		/// <param name="_newSuffix">New suffix ot be assigned to this event formatter.</param>
		/// <returns>true if new suffix can be used; otherwise false</returns>
		protected override bool UpdateSuffix(string _newSuffix)
		{
			IPatternParser patternParserInstance = new PatternParser(true, true, false, true, true);
			// The suffix is appended in Format, so only the pattern is parsed here.
			tokens = patternParserInstance.Parse(patternSource);

			return true;
		}

		/// <summary>
		/// Format EVENT_LOG into a string as defined by the pattern parser.
		/// </summary>
		/// <param name="_event">Event log to write in string format</param>
		/// <returns>String version of the event log</returns>
		public override string Format(Event _event)
		{
			// Starting at the largest recent output length lets most calls build without regrowing
			// the buffer.
			StringBuilder sb = new StringBuilder(bufferSize);

			foreach (Token token in tokens)
			{
				// FYI: Separators and text literals are static so the value never changes per formmated event log
				switch (token.Type)
				{
					case TokenType.Text:
					case TokenType.Separator:
						sb.Append(token.Text);
						break;
					case TokenType.ContextProperty:
					case TokenType.EventProperty:
						token.Format(_event, sb);
						break;
					case TokenType.Data:
						// Data is written in place by the data formatter into the same builder,
						// with no intermediate string.
						m_dataFormatter.Format(_event.Data, sb);
						break;
					default:
						sb.Append(token.Format(_event));
						break;
				}
			}

			// Apply suffix
			sb.Append(m_suffix);

			// Only every 5th call measures the output, and the buffer size only ever grows. After
			// 1500 samples (7500 calls) it resets to 64, so a single large event does not keep the
			// size high for good. These counters are updated without the lock.
			sampleCount++;
			if (sampleCount == SAMPLE_FREQUENCY)
			{
				int tentativeBufferSize = sb.Length;
				if (tentativeBufferSize > bufferSize)
				{
					bufferSize = tentativeBufferSize;
				}
				sampleCount = 0;
				sampleTickCount++;
				if (sampleTickCount >= BUFFER_SIZE_RESET_FREQUENCY)
				{
					bufferSize = DEFAULT_BUFFER_SIZE;
					sampleTickCount = 0;
				}
			}
			return sb.ToString();
		}





		/// <summary>
		/// Use this property to get/set the pattern to use for the PatterEventFormatter.
		/// </summary>
		/// <param name="_pattern">Pattern string to use for setting the pattern</param>
		/// <returns>If a pattern was already set, return it.</returns>
		/// <exception cref="BrileTor.SystemFramework.Logging.PatternTokenizationFailureException">If a previous pattern was set and could not be replaced by the new pattern because the new pattern caused a tokenization failure, this exception is thrown</exception>
		public string Pattern
		{
			get
			{
				return patternSource;
			}
			set
			{
				if (value == null)
				{
					throw new ArgumentNullException();
				}

				lock (monitor)
				{
					IPatternParser patternParserInstance = new PatternParser(true, true, false, true, true);
					// Parsing into a temporary array first means a parse that throws leaves the
					// old tokens and pattern unchanged.
					Token[] tmpTokens = patternParserInstance.Parse(value);
					tokens = tmpTokens;
					patternSource = value;
				}
			}
		}

		public override string GetEventListHeader()
		{
			return null;
		}

		public override string GetEventListFooter()
		{
			return null;
		}
	}
}
