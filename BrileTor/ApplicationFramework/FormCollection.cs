using System.Collections;
using System.Windows.Forms;

namespace BrileTor.ApplicationFramework
{
	/// <summary>
	/// The forms open under a UserApplicationContext.
	/// </summary>
	public class FormCollection : CollectionBase
	{
		public Form this[int index]
		{
			get { return (Form)List[index]; }
		}

		public int Add(Form form)
		{
			return List.Add(form);
		}

		public void Remove(Form form)
		{
			List.Remove(form);
		}
	}
}
