/*
 * Event data holding one read-only flag, set at construction, that marks a new instance.
 */
using System;

namespace BrileTor.ApplicationFramework
{
	public class StartupEventArgs : EventArgs 
	{
		private bool m_newInstance;

		public StartupEventArgs(bool newInstance)
		{
			m_newInstance = newInstance;
		}

		public bool NewInstance
		{
			get { return m_newInstance; }
		}
	}
}
