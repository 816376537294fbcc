using System.Resources;
using System.Reflection;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// Resource string manager class for access to the Resource.
	/// </summary>	
	public class StringManager
	{
		private static ResourceManager __rm;

		/// <summary>
		/// Constructor.  Required to install string table.
		/// </summary>
		public StringManager() {}

		/// <summary>
		/// Constructor.  Load resource files.
		/// </summary>
		static StringManager() 
		{
			__rm = null;
			Assembly assembly = Assembly.GetAssembly(typeof(StringManager));
			// The name must match the full name of the resource embedded in the assembly that
			// contains this class.
			__rm = new ResourceManager("BrileTor.ApplicationFramework.StringTable",	assembly);
		}

		/// <summary>
		/// Retrieves resource string.
		/// </summary>
		/// <param name="id">Resource id.</param>
		/// <returns>Resource string.</returns>
		public static string GetString(string id)
		{		
			// This returns null when the id is absent.
			return __rm.GetString(id);
		}

		/// <summary>
		/// Retrieves resource string.
		/// </summary>
		/// <param name="id">Resource id.</param>
		/// <param name="args">Arguments.</param>
		/// <returns>Resource string.</returns>
		public static string GetString(       
			string id,
			params object[] args
			)
		{
			string format;     
			format = GetString(id);
			// A null format from a missing id makes string.Format throw ArgumentNullException.
			return string.Format(format, args);
		}
	}
}
