/*
 * Immutable event data for a rotation: the angle and the center point, both fixed by the
 * constructor and exposed read-only.
 */
using System;
using System.Drawing;

namespace BrileTor
{
	/// <summary>
	/// 회전 정보 포함
	/// </summary>
	public class RotatedEventArgs : EventArgs 
	{
		#region Data Field

		private readonly float _angle;
		private readonly PointF _center;

		#endregion
		#region Property

		// 회전된 각도
		public float Angle{ get{ return _angle; } }

		// 회전시킨 중심좌표
		public PointF Center{ get{ return _center; } }

		#endregion
		#region Constructor

		// 생성자
		public RotatedEventArgs(float ang, PointF center)
		{
			// The angle is stored as given, with no unit change or wrapping; 370 stays 370.
			_angle = ang;
			_center = center;
		}

		#endregion
	}
}
