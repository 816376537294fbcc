using System;
using System.Drawing;
using System.Collections;
using System.Runtime.Serialization;

namespace BrileTor.GraphicObjects
{
	public partial class GraphicPage
	{
		/// <summary>
		/// A page of the default size, 1275 by 1650 at the origin.
		/// </summary>
		public GraphicPage()
		{
		}

		public GraphicPage(RectangleF position)
		{
			m_Position = position;
		}

		public GraphicPage(PointF location, SizeF size)
		{
			m_Position = new RectangleF(location, size);
		}

		/// <summary>
		/// Reads back what GetObjectData writes. A layer key that was not written (a null layer)
		/// is skipped.
		/// </summary>
		public GraphicPage(SerializationInfo info, StreamingContext ctxt)
		{
			m_Position = (RectangleF)info.GetValue("PagePosition", typeof(RectangleF));
			m_CanAnimate = info.GetBoolean("CanAnimate");
			m_AnimatorImage = (Bitmap)info.GetValue("AnimatorImage", typeof(Bitmap));
			m_PageNumber = info.GetInt32("PageNumber");

			int count = info.GetInt32("LayerCount");
			for (int i = 0; i < count; i++)
			{
				try
				{
					GraphicLayer layer = (GraphicLayer)info.GetValue("GraphicLayer" + i, typeof(GraphicLayer));
					if (layer != null)
						m_LayerList.Add(layer);
				}
				catch (SerializationException)
				{
				}
			}
		}

		/// <summary>
		/// Removes and disposes the selected objects: those in SelectedObjects and those marked
		/// active in any layer. The selection is empty afterwards.
		/// </summary>
		public void DeleteSelection()
		{
			try
			{
				foreach (GraphicObject obj in m_SelectedObjectList)
					Remove(obj);
				foreach (GraphicLayer layer in m_LayerList)
					layer.DeleteSelectedObjects();
				m_SelectedObjectList.Clear();
				m_SelectedRect = Rectangle.Empty;
				m_bIsDirty = true;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:DeleteSelection - " + err.ToString());			
			}
		}

		/// <summary>
		/// Marks every object of every layer inactive and empties the selection.
		/// </summary>
		public void DeselectAll()
		{
			try
			{
				foreach (GraphicLayer layer in m_LayerList)
					layer.DeselectAllObjects();
				m_SelectedObjectList.Clear();
				m_SelectedRect = Rectangle.Empty;
			}
			catch(Exception err)	
			{	
				LoggingError("GraphicPage:DeselectAll - " + err.ToString());			
			}
		}
	}
}
