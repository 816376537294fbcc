/*
 * Carries a graphic object and a flag saying whether it changed. Both are set once in the
 * constructor and exposed only through read-only properties.
 */
using System;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	public class ResizeRotateEventArgs : System.EventArgs
	{
		private bool bObjectChanged;
		private GraphicObject selectObject;

		public ResizeRotateEventArgs( GraphicObject obj, bool changed )
		{
			selectObject = obj;
			bObjectChanged = changed;
		}

		public bool ObjectChanged
		{
			get { return bObjectChanged; }
		}

		public GraphicObject SelectObject
		{
			get { return selectObject; }
		}
	}
}
