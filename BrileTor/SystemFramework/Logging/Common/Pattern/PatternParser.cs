using System;
using System.Collections;
using System.Text;

namespace BrileTor.SystemFramework.Logging.Common.Pattern
{
	/// <summary>
	/// Parses "{key}" and "{key:option,option}" fields between literal text; "{{" and "}}" stand
	/// for literal braces. Keys are those of <see cref="TokenType"/>. A field of a kind that is not
	/// enabled, an unknown key, or an unclosed brace throws ArgumentException.
	/// </summary>
	public class PatternParser : IPatternParser
	{
		private static readonly string[] EVENT_KEYS = { "ts", "z", "ln", "msg", "cat", "code", "id" };
		private static readonly string[] CONTEXT_KEYS = { "sn", "an", "un", "tn" };

		private readonly bool isEventPropertyEnabled;
		private readonly bool isContextPropertyEnabled;
		private readonly bool isCaseSensitive;
		private readonly bool isDataEnabled;
		private readonly bool isSeparatorEnabled;

		/// <param name="_isEventPropertyEnabled">allow event keys ({ts}, {msg}...)</param>
		/// <param name="_isContextPropertyEnabled">allow context keys ({sn}, {an}..., or any property name)</param>
		/// <param name="_isCaseSensitive">keys must be written in lower case</param>
		/// <param name="_isDataEnabled">allow {data}</param>
		/// <param name="_isSeparatorEnabled">white space runs become Separator tokens instead of text</param>
		public PatternParser(bool _isEventPropertyEnabled, bool _isContextPropertyEnabled, bool _isCaseSensitive, bool _isDataEnabled, bool _isSeparatorEnabled)
		{
			isEventPropertyEnabled = _isEventPropertyEnabled;
			isContextPropertyEnabled = _isContextPropertyEnabled;
			isCaseSensitive = _isCaseSensitive;
			isDataEnabled = _isDataEnabled;
			isSeparatorEnabled = _isSeparatorEnabled;
		}

		public Token[] Parse(string pattern)
		{
			if (pattern == null) {
				throw new ArgumentNullException();
			}
			ArrayList tokens = new ArrayList();
			StringBuilder text = new StringBuilder();
			int i = 0;
			while (i < pattern.Length) {
				char c = pattern[i];
				if ((c == '{' || c == '}') && i + 1 < pattern.Length && pattern[i + 1] == c) {
					text.Append(c);
					i += 2;
				} else if (c == '{') {
					int end = pattern.IndexOf('}', i);
					if (end < 0) {
						throw new ArgumentException("Unclosed '{' at " + i + " in pattern: " + pattern);
					}
					AddText(tokens, text);
					tokens.Add(CreateField(pattern.Substring(i + 1, end - i - 1)));
					i = end + 1;
				} else if (c == '}') {
					throw new ArgumentException("Unmatched '}' at " + i + " in pattern: " + pattern);
				} else {
					text.Append(c);
					i++;
				}
			}
			AddText(tokens, text);
			return (Token[]) tokens.ToArray(typeof(Token));
		}

		private void AddText(ArrayList tokens, StringBuilder text)
		{
			if (text.Length == 0) {
				return;
			}
			string s = text.ToString();
			text.Length = 0;
			if (!isSeparatorEnabled) {
				tokens.Add(new Token(TokenType.Text, s));
				return;
			}
			int start = 0;
			for (int i = 1; i <= s.Length; i++) {
				if (i == s.Length || Char.IsWhiteSpace(s[i]) != Char.IsWhiteSpace(s[start])) {
					tokens.Add(new Token(Char.IsWhiteSpace(s[start]) ? TokenType.Separator : TokenType.Text, s.Substring(start, i - start)));
					start = i;
				}
			}
		}

		private Token CreateField(string field)
		{
			int colon = field.IndexOf(':');
			string key = ((colon < 0) ? field : field.Substring(0, colon)).Trim();
			if (!isCaseSensitive) {
				key = key.ToLower();
			}
			Token token;
			if (isEventPropertyEnabled && Array.IndexOf(EVENT_KEYS, key) >= 0) {
				token = new Token(TokenType.EventProperty, key);
			} else if (isDataEnabled && key == "data") {
				token = new Token(TokenType.Data, key);
			} else if (isContextPropertyEnabled && key.Length > 0 && Array.IndexOf(EVENT_KEYS, key) < 0 && key != "data") {
				token = new Token(TokenType.ContextProperty, key);
			} else {
				throw new ArgumentException("Invalid pattern key '{" + field + "}'");
			}
			if (colon >= 0) {
				foreach (string option in field.Substring(colon + 1).Split(',')) {
					token.AddOption(option);
				}
			}
			return token;
		}
	}
}
