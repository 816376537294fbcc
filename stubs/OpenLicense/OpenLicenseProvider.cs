// Stand-in for OpenLicense (OpenLicenseProvider, a System.ComponentModel.LicenseProvider, and its
// licence class OpenLicenseFile), the third-party licence checker named by 009 PhotoAlbumWindow's
// [LicenseProvider] attribute. No licence can be had here, so this stand-in ALWAYS refuses: every
// licence it hands out carries a FailureReason, whatever file or key exists.
using System;
using System.ComponentModel;

namespace OpenLicense
{
	/// <summary>The licence handed out by OpenLicenseProvider; FailureReason is empty only for a valid one.</summary>
	public class OpenLicenseFile : License
	{
		private string key;
		private string failureReason;

		public OpenLicenseFile(string key, string failureReason)
		{
			this.key = key;
			this.failureReason = failureReason == null ? String.Empty : failureReason;
		}

		public override string LicenseKey
		{
			get { return key; }
		}

		public string FailureReason
		{
			get { return failureReason; }
		}

		public override void Dispose()
		{
		}
	}

	/// <summary>Licence provider that refuses every licence.</summary>
	public class OpenLicenseProvider : LicenseProvider
	{
		public const string Refused = "No valid licence: this copy has no licence provider that can grant one.";

		public override License GetLicense(LicenseContext context, Type type, object instance, bool allowExceptions)
		{
			if (allowExceptions)
				throw new LicenseException(type, instance, Refused);
			return new OpenLicenseFile(String.Empty, Refused);
		}
	}
}
