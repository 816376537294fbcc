using System.Runtime.InteropServices;
using System.Diagnostics;
using System.ComponentModel;
using System.Threading;

namespace TalraRel.UnitTest.Util
{
	/// <summary>
	/// Measures elapsed seconds with the Win32 high-resolution counter. Reset must come before each
	/// Start, as the debug check in Start expects.
	/// </summary>
	public class UnmanagedTimer:ITimer
	{
		#region Private Methods

		private const string START_WITHOUT_RESET = "Starting the timer without reset the timer object";
		private const string DURATION_WITHOUT_RESET = "Ask for duration without starting the timer";

		#endregion

		#region Unmanaged Code 

		/// <summary>
		/// Retrieves the current value of the high-resolution performance counter.
		/// </summary>
		/// <param name="lpPerformanceCount">
		/// A pointer to a variable that receives the current performance-counter value, in counts. 
		/// If the installed hardware does not support a high-resolution performance counter, 
		/// this parameter can be zero.
		/// </param>
		/// <returns>
		/// Nonzero if the function succeeds.
		/// Zero if the installed hardware does not support a high-resolution performance counter.
		/// </returns>
		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceCounter( 
			out long lpPerformanceCount);

		/// <summary>
		/// Retrieves the frequency of the high-resolution performance counter, if one exists. 
		/// The frequency cannot change while the system is running.
		/// </summary>
		/// <param name="lpFrequency">
		/// A pointer to a variable that receives the current performance-counter frequency, in counts per second. 
		/// If the installed hardware does not support a high-resolution performance counter, 
		/// this parameter can be zero.
		/// </param>
		/// <returns>
		/// Nonzero if the function succeeds.
		/// Zero if the installed hardware does not support a high-resolution performance counter.
		/// </returns>
		[DllImport("Kernel32.dll")]
		private static extern bool QueryPerformanceFrequency(out long lpFrequency); 

		#endregion

		#region Constructros

		/// <summary>
		/// Constructs a new instance of the <see cref="UnmanagedTimer"/> class.
		/// </summary>
		public UnmanagedTimer()
		{
			((ITimer)this).Reset();

			//
			//
			// Make sure that the hardware that support the high
			// resolution performance counter
			//
			//
			if (!QueryPerformanceFrequency(out freq)) throw new Win32Exception();
		}

		#endregion

		#region ITimer Members

		/// <summary>
		/// -1 marks "not started". Start asserts on this value and Duration asserts against it.
		/// </summary>
		void ITimer.Reset()
		{
			//
			//
			// Set the start time to -1 to validate the timer accornumber to initiate
			// 
			//
			startTime = -1;
			stopTime = -1;
		}

		void ITimer.Start()
		{
			//
			//
			// Check that the timer was reset
			//
			//
			Debug.Assert(startTime == -1,START_WITHOUT_RESET);

			// Thread.Sleep(0) gives up the rest of the time slice so that the start reading is
			// less likely to be cut by a thread switch.
			startTime = 0;
            Thread.Sleep(0);
			
			//
			//
			//
			// Start counter
			//
			//
			QueryPerformanceCounter(out startTime);
		}

		/// <summary>
		/// Can be called many times after one Start. Each call measures from the same start, for
		/// example 3,000,000 counts at a frequency of 10,000,000 gives 0.3 seconds.
		/// </summary>
		double ITimer.Duration()
		{
			//
			//
			// Chcek that the user have started the counter
			//
			//
			Debug.Assert(startTime != -1,DURATION_WITHOUT_RESET);

			//
			// End the counter
			//
			QueryPerformanceCounter(out stopTime);

			//
			// Calculate the requested duration 
			//
			double result = 
				(double)(stopTime - startTime)/
						freq;

			//
			//
			// Reset the stopTime field because it can be used again with the same object.
			//
			//
			stopTime = 0;
			
			// startTime is not reset, so a further Start without Reset trips the debug assert.
			return result;
		}
		
		#endregion

		#region Private Meber Data

		private long startTime;
		private long stopTime;
		/// <summary>
		/// Set once in the constructor; the constructor throws Win32Exception when no counter
		/// frequency is available, so freq is never used as zero.
		/// </summary>
		private long freq;

		#endregion
	}
}
