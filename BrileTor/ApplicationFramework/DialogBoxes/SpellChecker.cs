namespace BrileTor.ApplicationFramework.DialogBoxes
{
	/// <summary>
	/// Stand-in for the spelling engine the text dialog calls (a word processor's speller, which
	/// this platform lacks): no word is flagged, so the text comes back unchanged.
	/// </summary>
	public sealed class SpellChecker
	{
		private SpellChecker() {}

		public static void SpellCheck(ref string text, out string corrected)
		{
			corrected = text;
		}
	}
}
