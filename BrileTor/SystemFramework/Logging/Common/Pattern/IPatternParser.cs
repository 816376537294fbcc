namespace BrileTor.SystemFramework.Logging.Common.Pattern
{
	/// <summary>Splits a pattern such as "{ts}  [{ln:1w}]  {msg}" into tokens.</summary>
	public interface IPatternParser
	{
		Token[] Parse(string pattern);
	}
}
