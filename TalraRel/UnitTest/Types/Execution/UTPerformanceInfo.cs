using System;

namespace TalraRel.UnitTest.Types.Execution
{
	/// <summary>
	/// Container for the performance information upon the unit testing.
	/// </summary>
	[Serializable()]
	public class UTPerformanceInfo
	{
	
		#region Constructors
		
		/// <summary>
		/// Constructs a new instance of the <see cref="UTPerformanceInfo"/>.
		/// </summary>
		/// <param name="type"></param>
		public UTPerformanceInfo(Performance.EnmPerformanceType type)
		{
			//
			// Initialize the type and the current value to 0;
			//
			Type = type;
			// Both values start at zero until a measurement fills them in.
			ValueBeforeExecution = ValueAfterExecution = 0;
		}
		#endregion

		#region Public Members

		/// <summary>
		/// Holds the type of the performance information.
		/// </summary>
		public readonly Performance.EnmPerformanceType Type;

		/// <summary>
		/// Holds the value of the performance measure before the execution of 
		/// the related method or class
		/// </summary>
		public float ValueBeforeExecution;

		/// <summary>
		/// Holds the value of the performance measure after the execution of 
		/// the related method or class
		/// </summary>
		public float ValueAfterExecution;

		#endregion
	}
}
