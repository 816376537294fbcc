using System.Collections.Generic;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace BrileTor.PhotoCalendar
{
    public class YearlyCalendarDesigner : ControlDesigner
    {
        protected override void PreFilterProperties(System.Collections.IDictionary properties)

        {
            base.PreFilterProperties(properties);
            // Dropping the key hides BorderStyle from the designer's property grid.
            properties.Remove("BorderStyle");
        }

    }
}
