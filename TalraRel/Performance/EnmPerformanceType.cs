using System;

namespace TalraRel.Performance
{
	/// <summary>
	/// An enumarator representing the unit testing 
	/// performance information available.
	/// </summary>
	public enum EnmPerformanceType
	{
		/// <summary>
		/// The percentage of the CPU used by the instance of the AppDomain.
		/// </summary>
		eCPU_Percent
		/// <summary>
		/// The memory allocation.
		/// </summary>
		,eMemory_Percent
		/// <summary>
		/// The percentage that the JIT used by the instance of the AppDomain.
		/// </summary>
		,eJIT_Percent
		/// <summary>
		/// The percentage that the GC used by the instance of the AppDomain.
		/// </summary>
		,eGC_Percent
	}
}
