using System.Windows.Forms.Design;
using System.ComponentModel;
using System.Collections;

namespace BrileTor.PhotoCalendar
{
	/// <summary>
	/// Designer for MonthCalendarControl that hides the BorderStyle property.
	/// </summary>
	public class MonthCalendarControlDesigner:System.Windows.Forms.Design.ControlDesigner
	{
		public MonthCalendarControlDesigner()
		{
		}
		/// <summary>
		/// Removes BorderStyle so it does not appear in the designer's property list.
		/// </summary>
		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);
			properties.Remove("BorderStyle");
		}
	}
}
