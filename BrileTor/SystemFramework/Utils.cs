using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Helpers shared by every part: unit conversion, file names and places of the program's own
	/// files, text for sizes and dates, help, error logging and bitmap drawing.
	/// </summary>
	public static class Utils
	{
		private static readonly string[] ImageExtensions = {
			"BMP", "JPG", "JPEG", "PNG", "GIF", "TIFF", "TIF", "EXIF", "EMF", "WMF", "ICO",
			"PCD", "PSD", "CUT", "IFF", "LBM", "KOA", "MNG", "PBM", "PCX", "PGM", "RAS", "TGA", "WBMP", "XBM", "XPM" };
		private static readonly string[] VideoExtensions = { "AVI", "QT", "MOV", "MPG", "MPEG", "M1V" };
		private static readonly string[] AudioExtensions = { "WAV", "MPA", "MP2", "MP3", "AU", "AIF", "AIFF", "SND", "MID", "MIDI", "RMI" };

		#region Units
		/// <summary>
		/// A length in the given unit as pixels at dpi dots per inch, rounded to the nearest pixel.
		/// </summary>
		public static int ConvertToPixels(float value, Unit unit, float dpi)
		{
			double inches = value;
			if (unit == Unit.Millimeter)
				inches = value / 25.4;
			else if (unit == Unit.Centermeter)
				inches = value / 2.54;
			return (int)Math.Round(inches * dpi);
		}
		#endregion

		#region Files of the program
		/// <summary>
		/// The log file, in the user's application data folder.
		/// </summary>
		public static string GetLogFileFullName()
		{
			return Path.Combine(Application.UserAppDataPath, "BrileTor.log");
		}

		/// <summary>
		/// The daily notes of the calendar, kept in the Data folder beside the program.
		/// </summary>
		public static string GetDailyNoteFileName()
		{
			return Path.Combine(Path.Combine(Application.StartupPath, "Data"), "Photo.note");
		}

		/// <summary>
		/// The help file beside the program.
		/// </summary>
		public static string GetHelpNamespace()
		{
			return Path.Combine(Application.StartupPath, "help.chm");
		}

		/// <summary>
		/// The registry key, under the current user, that holds the organizer's options.
		/// </summary>
		public static string GetRegKeyPhotoOrganizer()
		{
			return @"SOFTWARE\BrileTor\PhotoOrganizer";
		}

		/// <summary>
		/// Filter of an open-file dialog for the image files the program reads, in either case
		/// (Mono's file dialog matches case).
		/// </summary>
		public static string GetImageFilterString()
		{
			string list = "*." + string.Join(";*.", ImageExtensions);
			return "Image Files (" + list + ")|" + list + ";" + list.ToLower() + "|All Files (*.*)|*.*";
		}
		#endregion

		#region Media
		/// <summary>
		/// Photo, video or audio, from the extension of fileName; Unknown for any other file.
		/// </summary>
		public static MediaType GetMediaType(string fileName)
		{
			string ext = Path.GetExtension(fileName).TrimStart('.').ToUpper();
			if (Array.IndexOf(ImageExtensions, ext) >= 0) return MediaType.Photo;
			if (Array.IndexOf(VideoExtensions, ext) >= 0) return MediaType.Video;
			if (Array.IndexOf(AudioExtensions, ext) >= 0) return MediaType.Audio;
			return MediaType.Unknown;
		}

		/// <summary>
		/// The format of a file as shown in lists, e.g. "JPG Image", "AVI Video" or "TXT File".
		/// </summary>
		public static string GetMediaFormat(string fileName)
		{
			string ext = Path.GetExtension(fileName).TrimStart('.').ToUpper();
			switch (GetMediaType(fileName))
			{
				case MediaType.Photo: return ext + " Image";
				case MediaType.Video: return ext + " Video";
				case MediaType.Audio: return ext + " Audio";
				default: return (ext + " File").Trim();
			}
		}
		#endregion

		#region Text
		/// <summary>
		/// A size given in kilobytes as text: "512 KB", "3.5 MB" or "1.2 GB". With exact, the
		/// kilobytes follow in brackets when a larger unit is shown, e.g. "3 MB (3,072 KB)".
		/// </summary>
		public static string FormatFileSize(double kiloBytes, bool exact)
		{
			string text;
			if (kiloBytes < 1024)
				return kiloBytes.ToString("#,0.#", CultureInfo.InvariantCulture) + " KB";
			if (kiloBytes < 1024 * 1024)
				text = (kiloBytes / 1024).ToString("#,0.#", CultureInfo.InvariantCulture) + " MB";
			else
				text = (kiloBytes / (1024 * 1024)).ToString("#,0.#", CultureInfo.InvariantCulture) + " GB";
			if (exact)
				text += " (" + kiloBytes.ToString("#,0", CultureInfo.InvariantCulture) + " KB)";
			return text;
		}

		public static string FormatFileSize(double kiloBytes)
		{
			return FormatFileSize(kiloBytes, false);
		}

		/// <summary>
		/// The English three-letter month, e.g. "Jan", as file names use it.
		/// </summary>
		public static string GetShortMonthString(DateTime dt)
		{
			return dt.ToString("MMM", CultureInfo.InvariantCulture);
		}

		public static string ShortDateTime(DateTime dt)
		{
			return dt.ToShortDateString() + " " + dt.ToShortTimeString();
		}

		public static string LongDateTime(DateTime dt)
		{
			return dt.ToLongDateString() + " " + dt.ToLongTimeString();
		}

		public static string LongTime(DateTime dt)
		{
			return dt.ToLongTimeString();
		}

		/// <summary>
		/// Letters for a serial number counted from 0: "a" to "z", then "aa", "ab" and so on.
		/// </summary>
		public static string GetSmallCharacter(int number)
		{
			string text = "";
			for (int n = number + 1; n > 0; n = (n - 1) / 26)
				text = (char)('a' + (n - 1) % 26) + text;
			return text;
		}

		public static string GetLargeCharacter(int number)
		{
			return GetSmallCharacter(number).ToUpper();
		}
		#endregion

		#region Help and errors
		/// <summary>
		/// Opens topic of the help file for ctl and marks the request handled.
		/// </summary>
		public static void OnHelpRequested(Control ctl, HelpEventArgs hlpevent, string topic)
		{
			if (hlpevent.Handled)
				return;
			hlpevent.Handled = true;
			if (File.Exists(GetHelpNamespace()))
				Help.ShowHelp(ctl, GetHelpNamespace(), HelpNavigator.Topic, topic);
		}

		/// <summary>
		/// Adds a dated line to the log file; a failure to write is ignored.
		/// </summary>
		public static void LogginError(string msg)
		{
			try
			{
				File.AppendAllText(GetLogFileFullName(), DateTime.Now.ToString("s") + "  [Exception]  " + msg + Environment.NewLine);
			}
			catch (Exception)
			{
			}
		}
		#endregion

		#region Drawing
		/// <summary>
		/// Draws bmp stretched over rect.
		/// </summary>
		public static void DrawBitmap(Graphics g, Bitmap bmp, RectangleF rect)
		{
			g.DrawImage(bmp, rect);
		}

		/// <summary>
		/// Draws bmp as large as fits in rect, centred, keeping its proportions.
		/// </summary>
		public static void DrawBitmap(Graphics g, Bitmap bmp, Rectangle rect)
		{
			DrawBitmap(g, bmp, rect, 0);
		}

		/// <summary>
		/// Draws bmp turned by rotation degrees (a multiple of 90), as large as fits in rect,
		/// centred, keeping its proportions.
		/// </summary>
		public static void DrawBitmap(Graphics g, Bitmap bmp, Rectangle rect, int rotation)
		{
			bool turned = (rotation / 90) % 2 != 0;
			float width = turned ? bmp.Height : bmp.Width;
			float height = turned ? bmp.Width : bmp.Height;
			float scale = Math.Min(rect.Width / width, rect.Height / height);
			DrawCentred(g, bmp, rect, PointF.Empty, scale, rotation);
		}

		/// <summary>
		/// Draws bmp at a zoom of 1 + scaleFactor (a factor of 0.5 shows 150%), centred in rect
		/// and moved by offset, clipped to rect.
		/// </summary>
		public static void DrawBitmap(Graphics g, Bitmap bmp, Rectangle rect, Point offset, float scaleFactor)
		{
			DrawCentred(g, bmp, rect, offset, 1 + scaleFactor, 0);
		}

		private static void DrawCentred(Graphics g, Bitmap bmp, Rectangle rect, PointF offset, float scale, int rotation)
		{
			GraphicsState state = g.Save();
			g.SetClip(rect, CombineMode.Intersect);
			g.TranslateTransform(rect.X + rect.Width / 2f + offset.X, rect.Y + rect.Height / 2f + offset.Y);
			g.RotateTransform(rotation);
			float w = bmp.Width * scale, h = bmp.Height * scale;
			g.DrawImage(bmp, -w / 2, -h / 2, w, h);
			g.Restore(state);
		}
		#endregion
	}
}
