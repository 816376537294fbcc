using System;

namespace BrileTor.PhotoValidating
{
	/// <summary>
	/// The licence check of the edit and print forms (StartupPath\License.xml). The verifier of a
	/// licence key is the maker's and is not part of this program, so no file is taken as valid:
	/// the check stays in force and the forms behave as unlicensed.
	/// </summary>
	public class PhotoValidate
	{
		public PhotoValidate(string licenseFile)
		{
		}

		public bool IsValid
		{
			get { return false; }
		}
	}
}
