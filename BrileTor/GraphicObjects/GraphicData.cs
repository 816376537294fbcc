/*
 * Wraps a list of graphic objects for Windows Forms data transfer, under a data format named after
 * this type's full name.
 */
using System;
using System.Windows.Forms;
using System.Collections;

namespace BrileTor.GraphicObjects
{
	/// <summary>
	/// Summary description for GraphicData.
	/// </summary>
	[Serializable()]
	public class GraphicData
	{
		private static DataFormats.Format format;

		static GraphicData()
		{
			// GetFormat registers the name if it is new, so the format is set once per process
			// when the type is first used.
			format = DataFormats.GetFormat(typeof(GraphicData).FullName);
		}

		public static DataFormats.Format Format
		{
			get{return format;}
		}
		
		private ArrayList m_ObjectList=new ArrayList();
		
		public GraphicData()
		{
		}
		/// <summary>
		/// Copies the references into this object's own list, so later adds to list leave it
		/// unchanged. A null list leaves it empty.
		/// </summary>
		public GraphicData (ArrayList list) 
		{
			if (list!=null) 
			{
				m_ObjectList.AddRange(list);
			}
		}
		public ArrayList ObjectList 
		{
			get {return m_ObjectList;}
		}
	}
}
