using System;

namespace BrileTor.SystemFramework.Logging
{
	/// <summary>
	/// Importance of an event. Only the static instances exist, so levels are compared by
	/// reference; a logger drops events whose Priority is below its own level's.
	/// </summary>
	public sealed class Level
	{
		public static readonly Level All       = new Level("All", Int32.MinValue);
		public static readonly Level Debug     = new Level("Debug", 10);
		public static readonly Level Info      = new Level("Info", 20);
		public static readonly Level Exception = new Level("Exception", 40);
		public static readonly Level None      = new Level("None", Int32.MaxValue);

		private readonly string name;
		private readonly string nameLowerCase;
		private readonly int priority;

		private Level(string _name, int _priority)
		{
			name = _name;
			nameLowerCase = _name.ToLower();
			priority = _priority;
		}

		public string Name
		{
			get { return name; }
		}

		public string NameLowerCase
		{
			get { return nameLowerCase; }
		}

		public int Priority
		{
			get { return priority; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
