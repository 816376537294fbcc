/*
 * Wraps a list of photo entries in one serializable object, paired with a Windows Forms data
 * format registered once under the type's full name.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// Zusammenfassung für PhotoEntryData.
	/// </summary>
	[Serializable]
	public class PhotoEntryData
	{
		private static System.Windows.Forms.DataFormats.Format format;
      
		static PhotoEntryData()
		{
			format = System.Windows.Forms.DataFormats.GetFormat(typeof(Documents.PhotoEntryData).FullName);
		}

		public static System.Windows.Forms.DataFormats.Format Format
		{
			get
			{
				return format;
			}
		}

		private ArrayList m_PhotoEntryList = new ArrayList();

		public PhotoEntryData()
		{
		}

		public PhotoEntryData(ArrayList list) 
		{
			// A null list leaves the entry list empty; items are copied by reference into this
			// object's own list.
			if(list != null)
				m_PhotoEntryList.AddRange(list);
		}

		public ArrayList PhotoEntryList
		{
			get	{ return m_PhotoEntryList; }
		}
	}
}
