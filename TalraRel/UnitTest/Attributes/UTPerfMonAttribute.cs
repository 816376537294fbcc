using System;
using TalraRel.Performance;

namespace TalraRel.UnitTest.Attributes
{
	/// <summary>
	/// This attribute allows users to request the unit testing system to 
	/// provide performance information for a method upon execution.
	///(In addition to the regular profiling tool available)
	///	<seealso href="TalraRel.UnitTest.Types.Execution.UTExecutionRequestInfo.htm">UTExecutionRequestInfo</seealso>
	///	<seealso href="TalraRel.UnitTest.Types.Execution.IUTExecutionRequestInfo.htm">IUTExecutionRequestInfo</seealso>.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly|AttributeTargets.Method|
		AttributeTargets.Class,AllowMultiple=true)]			
	public class UTPerfMonAttribute : Attribute
	{
		/// <summary>
		/// AllowMultiple is true, so one member can carry one attribute for each performance type
		/// it wants collected.
		/// </summary>
		private readonly EnmPerformanceType _perfType;

		/// <summary>
		/// Construct a new instanace of the <see cref="UTPerfMonAttribute"/> class.
		/// </summary>
		/// <param name="perfType"></param>
		public UTPerfMonAttribute(EnmPerformanceType perfType)
		{
			_perfType = perfType;
		}
		
		/// <summary>
		/// Contains the performance information to collect
		/// upon the unit testing system performs testing on the method
		/// or the class this <see cref="UTPerfMonAttribute"/> belongs.
		/// </summary>
		public EnmPerformanceType PerfType
		{
			get{ return _perfType;}
		}
	}
}
