/*
 * Carries the command-line arguments, copied into a StringCollection, and a flag saying whether
 * they reached a new instance.
 */
using System;

namespace BrileTor.ApplicationFramework
{
	public class StartupArgumentsEventArgs : EventArgs 
	{
		private bool m_newInstance;
		private StringCollection m_args;

		public StartupArgumentsEventArgs(string[] args, bool newInstance)
		{
			m_newInstance = newInstance;

			m_args = new StringCollection();
			// An empty array gives an empty collection; a null array throws here.
			m_args.AddRange(args);
		}

		public StringCollection Arguments
		{
			get { return m_args; }
		}

		public bool NewInstance
		{
			get { return m_newInstance; }
		}
	}
}
