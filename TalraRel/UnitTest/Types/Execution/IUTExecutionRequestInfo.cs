using System;
using System.Xml;
using System.Threading;
using System.Reflection;
using System.Collections;
using TalraRel.Performance;

namespace TalraRel.UnitTest.Types.Execution
{
	/// <summary>
	/// Holds all the information about a request to test an assembly.
	/// </summary>
	public interface IUTExecutionRequestInfo:ICloneable, IEnumerable
	{

		/// <summary>
		/// The assembly to test
		/// </summary>
		System.Reflection.Assembly Assembly
		{
			// Set at construction in UTExecutionRequestInfo and read-only afterwards.
			get;
		}

		/// <summary>
		/// The XmlElement containing all the information about
		/// the methods to test.
		/// Version 1.0.0 => this element must contain
		/// Assembly element each represents a type in the assembly.
		/// Each Assembly element must contain Methods element.
		/// Each Methods element must contain Method element.
		/// Each Method emelent represents an information regrading testing.
		/// </summary>
		XmlElement XmlElm
		{
			get;
			set;
		}

		/// <summary>
		/// Holds information on application multiple instancing
		/// The default value is one indicating that only one instance
		/// of the applictaion will be excuted by the unit testing system
		/// </summary>
		int StressLevel
		{
			// Kept at 1 in synchronous mode by the Async setter, and raised to 20 from 1 when
			// EndOfStressPeriod is set.
			get;
			set;
		}

		/// <summary>
		/// Control if should use asynchronic execution OR synchronic
		/// execution. 
		/// The default is true - meaning that the execution will use 
		/// asynchronic execution. In this mode any exception thrown
		/// is caught.
		/// </summary>
		bool Async
		{
			// Setting false resets StressLevel to 1. Priority and StressLevel changes are meant
			// only for async mode.
			get;
			set;
		}

		/// <summary>
		/// A flag indicates that the execution engine
		/// will used only fulltrust as the unique permission/permission subset
		/// available for execution. This flag is versatile use to both synchrnic
		/// and asynchronic execution.
		/// The default is true - meaning that the execution will force fulltrust
		/// only
		/// Note that the when the run-time Framework applies 
		/// policies whose boundaries exceed the current AppDomain. Therefore, 
		/// policy changes made here will not take effect immediately in other 
		/// AppDomains that are running.
		/// </summary>
		bool FullTrustOnly
		{
			get;
			set;
		}

		/// <summary>
		/// Provides unique identifiere that can be used later
		/// to identify the execution request
		/// </summary>
		System.Guid Identifier
		{
			// Copied unchanged by Clone, so a clone has the same identifier as its source.
			get;
		}

		/// <summary>
		/// The information after this endOfStessPeriod that the stress should be stopped
		/// </summary>
		System.DateTime EndOfStressPeriod
		{
			// DateTime.MinValue when never set.
			get;
			set;
		}

		/// <summary>
		/// Returns the DateTime that this object was instantiated
		/// </summary>
		System.DateTime DateOfInvocation
		{
			get;
		}

		/// <summary>
		/// Provides the ability to run the unit test engine with a 
		/// priority level lower than the normal default level
		/// </summary>
		ThreadPriority priority
		{
			get;
			set;
		}

		/// <summary>
		/// Contains the perfomance information on the unit testing activities
		/// associated with this object.
		/// </summary>
		UTPerformanceInfo this[EnmPerformanceType type]
		{
			// Get returns null for a type that was never set; set accepts only the exact
			// UTPerformanceInfo type.
			get;
			set;
		}

		/// <summary>
		/// Contains the list of the performance information requested by the unit testing user.
		/// </summary>
		ICollection PerfInfoCollection
		{
			// Live view of the stored values, not a snapshot.
			get;
		}

		/// <summary>
		/// A user comment on this request
		/// </summary>
		string Comment
		{
			get;
			set;
		}
	}
}
