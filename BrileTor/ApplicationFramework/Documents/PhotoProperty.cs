using System;

namespace BrileTor.ApplicationFramework.Documents
{
	/// <summary>
	/// One EXIF or tag property of a photo, kept in its PhotoEntry.
	/// </summary>
	[Serializable]
	public class PhotoProperty
	{
		private string _name;
		private string _value;
		private string _description;
		private string _category;

		public PhotoProperty()
		{
		}

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public string Value
		{
			get { return _value; }
			set { _value = value; }
		}

		public string Description
		{
			get { return _description; }
			set { _description = value; }
		}

		public string Category
		{
			get { return _category; }
			set { _category = value; }
		}
	}
}
