namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Special characters used in the program's texts.
	/// </summary>
	public sealed class Characters
	{
		private Characters() {}

		/// <summary>
		/// The rating star; a rating of n is shown as n stars.
		/// </summary>
		public static char Star()
		{
			return '\u2605';
		}
	}
}
