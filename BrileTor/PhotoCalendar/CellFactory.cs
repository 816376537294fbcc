/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Windows.Forms;
using System.Xml.Serialization;

namespace BrileTor.PhotoCalendar
{
	public class CellFactory
	{
		public CellFactory() {}
	}
}
