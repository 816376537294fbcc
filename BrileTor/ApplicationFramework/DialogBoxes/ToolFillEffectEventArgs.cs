/*
 * Event data that carries one GraphicObject, set once in the constructor and exposed read-only
 * through graphicObject.
 */
using System;
using BrileTor.GraphicObjects;

namespace BrileTor.ApplicationFramework.DialogBoxes
{
	public class ToolFillEffectEventArgs : EventArgs
	{
		private GraphicObject m_graphicObject;
		public ToolFillEffectEventArgs(GraphicObject obj)
		{
			m_graphicObject = obj;
		}
			
		public GraphicObject graphicObject
		{
			get
			{
				return m_graphicObject;
			}
		}
	}
}
