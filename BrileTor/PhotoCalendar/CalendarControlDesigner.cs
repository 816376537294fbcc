/*
 * Supplies the design-time behavior that CalendarControl names in its Designer attribute. Its only
 * change from the base designer is hiding BorderStyle from the properties shown.
 */
using System.Collections;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Windows.Forms.Design;

namespace BrileTor.PhotoCalendar
{
    public class CalendarControlDesigner : ControlDesigner
    {
        public CalendarControlDesigner() 
        {
        }
	
        /// <summary>
        /// Hides BorderStyle from this control's list of designer properties.
        /// </summary>
        protected override void PreFilterProperties(IDictionary properties) 
        {
            // Base filtering runs first, so the removal below acts on the dictionary the base
            // leaves.
            base.PreFilterProperties(properties);
            properties.Remove("BorderStyle");
        }
    }

}
