using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Microsoft.Win32;

namespace BrileTor.PhotoSecurity
{
	/// <summary>
	/// The licence store PhotoSecure uses: a serial is valid when its last 8 characters are the
	/// first 8 hex digits of the MD5 of the characters before them. MyKeyFile.dat holds a serial
	/// on its first line; the registry keeps the last accepted serial.
	/// </summary>
	public class FreeImage
	{
		private const string RegistryPath = @"Software\BrileTor\PhotoAlbum";
		private const string SerialValue = "Serial";

		public static bool MD5ValidateSerial(string serial, int len)
		{
			if (serial == null || len <= 8 || len > serial.Length)
				return false;
			string body = serial.Substring(0, len - 8);
			string check = serial.Substring(len - 8, 8);
			byte[] hash = MD5.Create().ComputeHash(Encoding.ASCII.GetBytes(body));
			string digits = BitConverter.ToString(hash).Replace("-", "").Substring(0, 8);
			return string.Compare(check, digits, true) == 0;
		}

		public static bool MD5ValidateFile(string path)
		{
			string serial = ReadKeyFile(path);
			return serial != null && MD5ValidateSerial(serial, serial.Length);
		}

		/// <summary>The serial must be the key file's own, and valid.</summary>
		public static bool MD5Validate(string path, string serial, int len)
		{
			string fileSerial = ReadKeyFile(path);
			return fileSerial != null && fileSerial == serial.Substring(0, len) && MD5ValidateSerial(serial, len);
		}

		public static bool MD5ValidateRegistry()
		{
			string serial = MD5ReadFromRegistry();
			return serial != null && MD5ValidateSerial(serial, serial.Length);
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

		private static string ReadKeyFile(string path)
		{
			using (StreamReader reader = new StreamReader(path))
			{
				string line = reader.ReadLine();
				return line == null ? null : line.Trim();
			}
		}
	}
}
