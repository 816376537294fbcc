using System;
using System.Text;

namespace BrileTor.SystemFramework.Logging.Common.Pattern
{
	/// <summary>Kinds of pattern pieces.</summary>
	public enum TokenType
	{
		/// <summary>Literal text between keys.</summary>
		Text,
		/// <summary>A run of white space between keys (literal as well).</summary>
		Separator,
		/// <summary>{sn} system, {an} application, {un} user, {tn} thread, or any other context property by name.</summary>
		ContextProperty,
		/// <summary>{ts} timestamp, {z} time zone, {ln} level, {msg} message, {cat} category, {code}, {id}.</summary>
		EventProperty,
		/// <summary>{data}: the event's data.</summary>
		Data
	}

	/// <summary>
	/// One piece of a parsed pattern. A key token writes its event or context value, changed by
	/// its options: "uc"/"lc" upper or lower case, "Nw" exactly N characters wide (cut or padded
	/// with spaces), "Nl" at most N characters long.
	/// </summary>
	public sealed class Token
	{
		private readonly TokenType type;
		private readonly string text;
		private bool upperCase;
		private bool lowerCase;
		private int width = -1;
		private int limit = -1;

		/// <summary>A text token (text is the literal) or a key token (text is the lower-case key).</summary>
		public Token(TokenType _type, string _text)
		{
			type = _type;
			text = _text;
		}

		public TokenType Type
		{
			get { return type; }
		}

		/// <summary>The literal of a text or separator token, the key of any other.</summary>
		public string Text
		{
			get { return text; }
		}

		/// <summary>Reads one option such as "uc", "lc", "1w" or "30l"; an unknown one throws.</summary>
		public void AddOption(string option)
		{
			option = option.Trim().ToLower();
			if (option == "uc") {
				upperCase = true;
			} else if (option == "lc") {
				lowerCase = true;
			} else if (option.Length > 1 && (option.EndsWith("w") || option.EndsWith("l"))) {
				int n;
				if (!Int32.TryParse(option.Substring(0, option.Length - 1), out n) || n < 0) {
					throw new ArgumentException("Invalid pattern option '" + option + "'");
				}
				if (option.EndsWith("w")) {
					width = n;
				} else {
					limit = n;
				}
			} else {
				throw new ArgumentException("Invalid pattern option '" + option + "'");
			}
		}

		public void Format(Event _event, StringBuilder sb)
		{
			sb.Append(Format(_event));
		}

		public string Format(Event _event)
		{
			string value;
			switch (type) {
				case TokenType.EventProperty:
					value = GetEventProperty(_event);
					break;
				case TokenType.ContextProperty:
					value = GetContextProperty(_event.Context);
					break;
				case TokenType.Data:
					value = (_event.Data == null) ? null : _event.Data.ToString();
					break;
				default:
					return text;
			}
			if (value == null) {
				value = "";
			}
			if (upperCase) {
				value = value.ToUpper();
			} else if (lowerCase) {
				value = value.ToLower();
			}
			if (limit >= 0 && value.Length > limit) {
				value = value.Substring(0, limit);
			}
			if (width >= 0) {
				value = (value.Length > width) ? value.Substring(0, width) : value.PadRight(width);
			}
			return value;
		}

		private string GetEventProperty(Event _event)
		{
			DateTime t = _event.Timestamp;
			switch (text) {
				case "ts":
					return new StringBuilder(23).Append(Constants.YearStrings[t.Year]).Append('-')
						.Append(Constants.DateStrings[t.Month]).Append('-')
						.Append(Constants.DateStrings[t.Day]).Append(' ')
						.Append(Constants.DateStrings[t.Hour]).Append(':')
						.Append(Constants.DateStrings[t.Minute]).Append(':')
						.Append(Constants.DateStrings[t.Second]).Append('.')
						.Append(Constants.MillisecondStrings[t.Millisecond]).ToString();
				case "z":
					return Constants.Offset(TimeZone.CurrentTimeZone.GetUtcOffset(t));
				case "ln":
					return (_event.Level == null) ? null : _event.Level.Name;
				case "msg":
					return _event.Message;
				case "cat":
					return _event.Category;
				case "code":
					return _event.Code;
				default:
					return _event.ID;
			}
		}

		private string GetContextProperty(Context context)
		{
			if (context == null) {
				return null;
			}
			switch (text) {
				case "sn":
					return context.SystemName;
				case "an":
					return context.ApplicationName;
				case "un":
					return context.UserName;
				case "tn":
					return context.ThreadName;
				default:
					return context.GetProperty(text);
			}
		}
	}
}
