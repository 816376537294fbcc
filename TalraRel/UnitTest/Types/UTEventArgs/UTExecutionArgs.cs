/*
 * Event data that carries one execution request: Info returns the same instance passed to the
 * constructor, which stores it without a null check.
 */
using System;
using TalraRel.UnitTest.Types.Execution;

namespace TalraRel.UnitTest.Types.UTEventArgs
{
	public class UTExecutionArgs : EventArgs
	{
		#region Constructors

		public UTExecutionArgs(IUTExecutionRequestInfo info)
		{
			_info = info;
		}
		#endregion

		#region Property and field 

		public IUTExecutionRequestInfo Info
		{
			get
			{
				return _info;
			}
		}

		private IUTExecutionRequestInfo _info;

		#endregion
	}
}
