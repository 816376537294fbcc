/*
 * Design-time support for the month calendar control, which drops BorderStyle from the properties
 * the designer exposes.
 */
using System.Collections;
using System.Windows.Forms.Design;
using System.Windows.Forms;
 
namespace BrileTor.PhotoCalendar
{	
	public class MonthlyCalendarDesigner : ControlDesigner
	{
		public MonthlyCalendarDesigner()
		{
		}

		protected override void PreFilterProperties(IDictionary properties)
		{
			base.PreFilterProperties(properties);
			properties.Remove("BorderStyle");
		}
	}
}
