using System;

namespace BrileTor
{
	/// <summary>
	/// 이동 정보를 포함
	/// </summary>
	public class MovedEventArgs : EventArgs
	{
		#region Data Field

		/// <summary>
		/// The offsets are fixed at construction, so every handler of one event sees the same
		/// values.
		/// </summary>
		private readonly float _deltaX;
		private readonly float _deltaY;

		#endregion
		#region Property

		/// <summary>
		/// 이동한 X 오프셋을 반환한다.
		/// </summary>
		public float DeltaX{ get{ return _deltaX; } }

		/// <summary>
		/// 이동한 Y 오프셋을 반환한다.
		/// </summary>
		public float DeltaY{ get{ return _deltaY; } }


		#endregion
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		public MovedEventArgs(float deltaX, float deltaY)
		{
			// No range check is made; zero, negative or NaN deltas pass through unchanged.
			_deltaX = deltaX;
			_deltaY = deltaY;
		}

		#endregion
	}
}
