using System;
using BrileTor.GraphicObjects;

namespace BrileTor
{
	/// <summary>
	/// 크기 정보 포함
	/// </summary>
	public class ResizedEventArgs : EventArgs 
	{
		#region Data Field

		/// <summary>
		/// The fields are readonly. The border names which handle DeltaX and DeltaY belong to.
		/// </summary>
		private readonly RESIZE_BORDER _enRBorder;
		private readonly float _deltaX;
		private readonly float _deltaY;

		#endregion
		#region Property

		/// <summary>
		/// 선택된 조정 핸들을 반환한다.
		/// </summary>
		public RESIZE_BORDER ResizeBorder{ get{ return _enRBorder; } }

		/// <summary>
		/// 조정한 X 오프셋을 반환한다.
		/// </summary>
		public float DeltaX{ get{ return _deltaX; } }

		/// <summary>
		/// 조정한 Y 오프셋을 반환한다.
		/// </summary>
		public float DeltaY{ get{ return _deltaY; } }

		#endregion
		#region Constructor

		// ResizedEventArgs 생성자
		public ResizedEventArgs(float deltaX, float deltaY, RESIZE_BORDER enRBorder)
		{
			// The constructor takes the deltas first and the border last, unlike the field order.
			_deltaX = deltaX;
			_deltaY = deltaY;
			_enRBorder = enRBorder;
		}

		#endregion
	}
}
