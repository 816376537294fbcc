using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace BrileTor.SystemFramework
{
	/// <summary>
	/// Writes bitmaps as JPEG files.
	/// </summary>
	public static class BitmapConverter
	{
		/// <summary>
		/// Saves bitmap resized to size as a JPEG of the given quality (0-100). Returns false when
		/// the file could not be written.
		/// </summary>
		public static bool ResizeSaveBitmapToJpeg(string fileName, Bitmap bitmap, Size size, int quality)
		{
			try
			{
				using (Bitmap resized = new Bitmap(size.Width, size.Height, PixelFormat.Format24bppRgb))
				{
					using (Graphics g = Graphics.FromImage(resized))
					{
						g.InterpolationMode = InterpolationMode.HighQualityBicubic;
						g.DrawImage(bitmap, 0, 0, size.Width, size.Height);
					}
					ImageCodecInfo jpeg = null;
					foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
						if (codec.FormatID == ImageFormat.Jpeg.Guid)
							jpeg = codec;
					EncoderParameters parms = new EncoderParameters(1);
					parms.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
					// Through a file stream, so the program's backslash paths also work under Mono.
					using (System.IO.FileStream stream = System.IO.File.Create(fileName))
						resized.Save(stream, jpeg, parms);
				}
				return true;
			}
			catch (Exception ex)
			{
				Utils.LogginError("BitmapConverter:ResizeSaveBitmapToJpeg - " + ex.ToString());
				return false;
			}
		}
	}
}
