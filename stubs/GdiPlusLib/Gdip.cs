// Stand-in for the GdiPlusLib helper (BrileTor.GdiPlusLib.Gdip over gdiplus.dll) as 019 PhotoTwainForm
// calls it: save a scanned packed DIB (as the TWAIN stand-in hands it over) as a JPEG or TIFF file.
// Done with System.Drawing; reads uncompressed 24 and 32-bit DIBs.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace BrileTor.GdiPlusLib
{
	public class Gdip
	{
		/// <summary>Saves the DIB to fileName; ext is ".JPG" (at the given quality) or ".TIF". False when it fails.</summary>
		public static bool SaveDIBAs(IntPtr dib, string fileName, string ext, int quality)
		{
			try
			{
				int[] header = new int[10];
				Marshal.Copy(dib, header, 0, header.Length);
				int width = header[1], height = Math.Abs(header[2]), bits = header[3] >> 16;
				if (bits != 24 && bits != 32)
					return false;
				int stride = (width * bits / 8 + 3) & ~3;
				PixelFormat format = bits == 24 ? PixelFormat.Format24bppRgb : PixelFormat.Format32bppRgb;
				using (Bitmap bitmap = new Bitmap(width, height, format))
				{
					BitmapData data = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
					byte[] row = new byte[stride];
					for (int y = 0; y < height; y++)
					{
						int src = header[2] > 0 ? height - 1 - y : y;
						Marshal.Copy(new IntPtr(dib.ToInt64() + header[0] + (long)src * stride), row, 0, stride);
						Marshal.Copy(row, 0, new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), Math.Min(stride, data.Stride));
					}
					bitmap.UnlockBits(data);
					// Saved through a FileStream, so Mono's MONO_IOMAP maps the caller's backslash paths.
					using (FileStream file = File.Create(fileName))
					{
					if (ext == ".TIF")
					{
						bitmap.Save(file, ImageFormat.Tiff);
						return true;
					}
					ImageCodecInfo jpeg = null;
					foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
						if (codec.FormatID == ImageFormat.Jpeg.Guid)
							jpeg = codec;
					EncoderParameters parameters = new EncoderParameters(1);
					parameters.Param[0] = new EncoderParameter(Encoder.Quality, (long)quality);
					bitmap.Save(file, jpeg, parameters);
					return true;
					}
				}
			}
			catch (Exception)
			{
				return false;
			}
		}
	}
}
