using System;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// An entry of a combo box, shown by its Text.
	/// </summary>
	public class IconComboBoxItem
	{
		private string text = "";

		public string Text
		{
			get { return text; }
			set { text = value; }
		}

		public override string ToString()
		{
			return text;
		}
	}
}
