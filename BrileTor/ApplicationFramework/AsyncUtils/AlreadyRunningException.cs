/*
 * Defines an exception for an asynchronous operation that is already running, carrying a fixed
 * message.
 */
#region Using directives

using System;
using System.Windows.Forms;

#endregion

namespace BrileTor.ApplicationFramework.AsyncUtils
{
	public class AlreadyRunningException : ApplicationException
	{
		public AlreadyRunningException()
			: base("Asynchronous operation already running")
		{
		}
	}
}
