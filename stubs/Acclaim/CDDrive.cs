// Stand-in for the CD drive reader CDDrive (BrileTor.Acclaim, a CD-ROM access library over the Win32
// device API) as 003 DataCDRestoreForm calls it. No CD drive can be had here, so there is one drive,
// R, whose disc is the folder CD-R beside the program (Application.StartupPath), the folder the
// ImapiWrapper stand-in burns into. A disc is "in" while that folder holds anything. No media change
// is ever noticed, so CDInserted and CDRemoved are never raised.
using System;
using System.IO;
using System.Windows.Forms;

namespace BrileTor.Acclaim
{
	public class CDDrive
	{
		public event EventHandler CDInserted;
		public event EventHandler CDRemoved;

		private char drive = '\0';

		private static string DiscFolder
		{
			get { return Path.Combine(Application.StartupPath, "CD-R"); }
		}

		public static char[] GetCDDriveLetters()
		{
			return new char[] { 'R' };
		}

		public bool IsOpened
		{
			get { return drive != '\0'; }
		}

		/// <summary>Opens the drive of that letter; false when there is no such CD drive.</summary>
		public bool Open(char driveLetter)
		{
			if (Char.ToUpper(driveLetter) != 'R')
				return false;
			drive = 'R';
			return true;
		}

		public void Close()
		{
			drive = '\0';
		}

		public bool IsCDReady()
		{
			return IsOpened && Directory.Exists(DiscFolder) && Directory.GetFileSystemEntries(DiscFolder).Length > 0;
		}

		public bool Refresh()
		{
			return IsCDReady();
		}
	}
}
