// Stand-in for the licence store on the FreeImage wrapper's class (BrileTor.FreeImageWrapper.FreeImage)
// as 017 PhotoSecure calls it: MD5Validate* check a serial or the key file MyKeyFile.dat, and
// MD5WriteToRegistry/MD5ReadFromRegistry keep the accepted serial. The verifier of a serial is the
// maker's and is not part of this program, so this stand-in ALWAYS refuses: every MD5Validate*
// returns false, whatever serial, key file or stored serial it is given.
using Microsoft.Win32;

namespace BrileTor.FreeImageWrapper
{
	public partial class FreeImage
	{
		private const string RegistryPath = @"Software\BrileTor\PhotoAlbum";
		private const string SerialValue = "Serial";

		public static bool MD5ValidateSerial(string serial, int len)
		{
			return false;
		}

		public static bool MD5ValidateFile(string path)
		{
			return false;
		}

		public static bool MD5Validate(string path, string serial, int len)
		{
			return false;
		}

		public static bool MD5ValidateRegistry()
		{
			return false;
		}

		public static void MD5WriteToRegistry(string serial)
		{
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RegistryPath))
				key.SetValue(SerialValue, serial);
		}

		public static string MD5ReadFromRegistry()
		{
			using (RegistryKey key = Registry.CurrentUser.OpenSubKey(RegistryPath))
				return key == null ? null : key.GetValue(SerialValue) as string;
		}
	}
}
