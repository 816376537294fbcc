using System;
using System.Collections;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Look-up tables built once by their first user and shared by the whole program: Registry
	/// maps file extensions to image format codes, Lookup maps speech rule names to commands.
	/// </summary>
	public static class SharedTables
	{
		public static Hashtable Registry;
		public static Hashtable Lookup;
	}
}
