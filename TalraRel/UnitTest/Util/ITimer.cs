namespace TalraRel.UnitTest.Util
{
	/// <summary>
	/// This is the interface for the timer in the unit testing system.
	/// </summary>
	public interface ITimer
	{
		/// <summary>
		/// Performs the reset operation
		/// </summary>
		void Reset();

		/// <summary>
		/// Starts the timer
		/// </summary>
		void Start();

		/// <summary>
		/// The curretnly timer duration
		/// </summary>
		/// <returns></returns>
		double Duration();
	}
}
