using System;
using System.IO;
using System.Windows.Forms;
using BrileTor.FreeImageWrapper;

namespace BrileTor.PhotoSecurity
{
	public class PhotoSecure
	{
		#region Methods
		public PhotoSecure()
		{
		}

		/// <summary>
		/// Validates the serial number for the written file MyKeyFile.dat and falls back to the registry if it can not be found
		/// </summary>
		/// <returns>Whether the license is a valid serial number ; false if not</returns>
		public bool ValidateSerialNumber()
		{
			bool bSerial = false;

			string serialPath = Path.Combine(Application.StartupPath, "MyKeyFile.dat");
			if(File.Exists(serialPath))
			{
				// The key file takes precedence. The registry is consulted only when the file is
				// absent or fails validation.
				bSerial = FreeImage.MD5ValidateFile(serialPath);
			}

			if(!bSerial)
				bSerial = FreeImage.MD5ValidateRegistry();

			return bSerial;
		}

		/// <summary>
		/// Validates the serial number against the written file MyKeyFile.dat, falls back to validating the serial on its own, and stores a valid serial in the registry
		/// </summary>
		/// <param name="pBuf">The serial number to validate</param>
		/// <returns>Whether the license is a valid serial number ; false if not</returns>
		public bool ValidateSerialNumber(string pBuf)
		{

			bool bSerial = false;

			string serialPath = Path.Combine(Application.StartupPath, "MyKeyFile.dat");

			if(File.Exists(serialPath))
			{
				// A null pBuf throws here or at the fallback check, because Length is read before
				// any validation.
				bSerial = FreeImage.MD5Validate(serialPath, pBuf,  pBuf.Length);
			}

			// A serial that fails against the key file still gets a standalone check, so either
			// check alone is enough to accept it.
			if(!bSerial)
				bSerial = FreeImage.MD5ValidateSerial(pBuf, pBuf.Length);

			// Only an accepted serial reaches the registry. An exception from this write is not
			// caught here, unlike in WriteToRegistry.
			if(bSerial)
				FreeImage.MD5WriteToRegistry(pBuf);

			return bSerial;
		}

		/// <summary>
		/// Reads the serial key from registry if is present
		/// </summary>
		/// <returns>Serial from registry</returns>
		private string ReadFromRegistry()
		{
			try
			{
				return FreeImage.MD5ReadFromRegistry();
			}
			catch(System.Exception)
			{}
			// Null means either no stored serial or a read that threw.
			return null;
		}

		/// <summary>
		/// Writes the serial key to the registry
		/// </summary>
		/// <param name="serial">Serial key to save in registry</param>
		private void WriteToRegistry(string serial)
		{
			try
			{
				FreeImage.MD5WriteToRegistry(serial);
			}
			catch(System.Exception)
			{}
		}

		#endregion

	}
}
