using System;
using BrileTor.GraphicObjects;

namespace BrileTor
{
	/// <summary>
	/// 선택된 도형 정보 포함
	/// </summary>
	public class SelectChangedArgs : EventArgs 
	{
		#region Data Field

		private readonly bool _bSelected;
		private readonly GraphicObject _object;

		#endregion
		#region Property

		// 현재 선택 상태를 반환한다
		public bool Selected{ get { return _bSelected; } }

		//  선택된 객체를 반환한다
		public GraphicObject GraphicObject{ get { return _object; } }
		#endregion
		#region Constructor

		// SelectChangedArgs 생성자
		public SelectChangedArgs(GraphicObject obj, bool selected )
		{
			// The constructor takes the object first, then the flag. Neither is checked, so a null
			// object is stored as given.
			_bSelected = selected;
			_object = obj;
		}
		#endregion
	}
}
