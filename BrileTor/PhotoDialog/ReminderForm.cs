using System;
using BrileTor.PhotoBrowser;

namespace BrileTor.PhotoDialog
{
	/// <summary>
	/// The trial reminder of ApplicationFramework.DialogBoxes, opened with the album options: the
	/// trial days count from options.InstallDate. The check itself is the base form's.
	/// </summary>
	public class ReminderForm : BrileTor.ApplicationFramework.DialogBoxes.ReminderForm
	{
		public ReminderForm(PhotoAlbumOptions options) : base(options.InstallDate)
		{
		}

		public ReminderForm(PhotoAlbumOptions options, string rtfFile) : base(rtfFile, options.InstallDate)
		{
		}

		public ReminderForm(string rtfFile, DateTime installed) : base(rtfFile, installed)
		{
		}
	}
}
