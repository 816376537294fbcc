using System;
using System.IO;
using System.Xml;

namespace BrileTor.PhotoValidating
{
	/// <summary>
	/// Checks the licence file the edit forms are given (StartupPath\License.xml). A missing or
	/// unreadable file, or one without a License root holding a Key, is not valid.
	/// </summary>
	public class PhotoValidate
	{
		private bool _isValid;

		public PhotoValidate(string licenseFile)
		{
			try
			{
				if (File.Exists(licenseFile))
				{
					XmlDocument doc = new XmlDocument();
					doc.Load(licenseFile);
					XmlNode key = doc.SelectSingleNode("/License/Key");
					_isValid = key != null && key.InnerText.Trim().Length > 0;
				}
			}
			catch (Exception)
			{
				_isValid = false;
			}
		}

		public bool IsValid
		{
			get { return _isValid; }
		}
	}
}
