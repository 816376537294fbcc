using System;
using System.IO;

namespace BrileTor.PhotoValidating
{
	/// <summary>
	/// Checks the licence file the edit and print dialogs are given (StartupPath\License.xml).
	/// A licence is valid only when signed with the vendor's key; that key does not ship, so no
	/// file passes: IsValid is false whether or not the file exists.
	/// </summary>
	public class PhotoValidate
	{
		private string licenseFile;

		public PhotoValidate(string licenseFile)
		{
			this.licenseFile = licenseFile;
		}

		public bool IsValid
		{
			get
			{
				if (!File.Exists(licenseFile))
				{
					return false;
				}
				// No vendor key to verify the file's signature against: refuse.
				return false;
			}
		}
	}
}
