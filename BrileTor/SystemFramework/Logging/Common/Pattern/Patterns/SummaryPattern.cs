using System.Text;

namespace BrileTor.SystemFramework.Logging.Common.Pattern.Patterns
{
	/// <summary>
	/// A one-line summary of an event, such as a message label or a mail subject, written from a
	/// pattern of event and context keys (no data), e.g. "[{sn:uc}][{ln:uc,1w}] {msg:30l}".
	/// </summary>
	public sealed class SummaryPattern
	{
		private readonly Token[] tokens;

		public SummaryPattern(string _pattern)
		{
			tokens = new PatternParser(true, true, false, false, false).Parse(_pattern);
		}

		public string Format(Event _event)
		{
			StringBuilder sb = new StringBuilder();
			foreach (Token token in tokens) {
				token.Format(_event, sb);
			}
			return sb.ToString();
		}
	}
}
