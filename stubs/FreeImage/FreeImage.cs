// Stand-in for the FreeImage wrapper (BrileTor.FreeImageWrapper.FreeImage over the native FreeImage
// DLL) as 010 DocumentManager.OpenFreeImages calls it: find a file's format, load it, save it as BMP, free it.
// The native library can't be had, so this one is managed: it tells the formats by their signature or
// extension and decodes the netpbm family (PBM, PGM, PPM, plain and raw); other formats it knows by
// name but can't decode, and loading them throws NotSupportedException (the caller catches it).
// Handles are ints, as in the old wrapper. The licence store 017 PhotoSecure calls on this class
// (MD5*) is in FreeImageLicence.cs.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace BrileTor.FreeImageWrapper
{
	public enum FIF
	{
		FIF_UNKNOWN = -1, FIF_BMP = 0, FIF_ICO = 1, FIF_JPEG = 2, FIF_JNG = 3, FIF_KOALA = 4, FIF_LBM = 5,
		FIF_MNG = 6, FIF_PBM = 7, FIF_PBMRAW = 8, FIF_PCD = 9, FIF_PCX = 10, FIF_PGM = 11, FIF_PGMRAW = 12,
		FIF_PNG = 13, FIF_PPM = 14, FIF_PPMRAW = 15, FIF_RAS = 16, FIF_TARGA = 17, FIF_TIFF = 18,
		FIF_WBMP = 19, FIF_PSD = 20, FIF_CUT = 21, FIF_XBM = 22, FIF_XPM = 23
	}

	public partial class FreeImage
	{
		private static Hashtable bitmaps = new Hashtable();
		private static int lastHandle;

		/// <summary>The format found from the file's first bytes, or FIF_UNKNOWN.</summary>
		public static FIF FreeImage_GetFileType(string fileName, int size)
		{
			byte[] head = new byte[16];
			int n;
			using (FileStream fs = File.OpenRead(fileName))
				n = fs.Read(head, 0, head.Length);
			if (n >= 2 && head[0] == 'P' && head[1] >= '1' && head[1] <= '6')
			{
				FIF[] pnm = { FIF.FIF_PBM, FIF.FIF_PGM, FIF.FIF_PPM, FIF.FIF_PBMRAW, FIF.FIF_PGMRAW, FIF.FIF_PPMRAW };
				return pnm[head[1] - '1'];
			}
			string text = Encoding.ASCII.GetString(head, 0, n);
			if (text.StartsWith("BM")) return FIF.FIF_BMP;
			if (text.StartsWith("8BPS")) return FIF.FIF_PSD;
			if (text.StartsWith("/* XPM */")) return FIF.FIF_XPM;
			if (text.StartsWith("#define")) return FIF.FIF_XBM;
			if (text.StartsWith("FORM")) return FIF.FIF_LBM;
			if (n >= 4 && head[0] == 0x59 && head[1] == 0xA6 && head[2] == 0x6A && head[3] == 0x95) return FIF.FIF_RAS;
			if (n >= 3 && head[0] == 0x0A && head[1] <= 5 && head[2] <= 1) return FIF.FIF_PCX;
			return FIF.FIF_UNKNOWN;
		}

		/// <summary>The format named by the file's extension, or FIF_UNKNOWN.</summary>
		public static FIF FreeImage_GetFIFFromFilename(string fileName)
		{
			switch (Path.GetExtension(fileName).ToLower())
			{
				case ".bmp": return FIF.FIF_BMP;
				case ".koa": return FIF.FIF_KOALA;
				case ".lbm": case ".iff": return FIF.FIF_LBM;
				case ".mng": return FIF.FIF_MNG;
				case ".pbm": return FIF.FIF_PBM;
				case ".pgm": return FIF.FIF_PGM;
				case ".ppm": return FIF.FIF_PPM;
				case ".pcd": return FIF.FIF_PCD;
				case ".pcx": return FIF.FIF_PCX;
				case ".ras": return FIF.FIF_RAS;
				case ".tga": case ".targa": return FIF.FIF_TARGA;
				case ".wbmp": return FIF.FIF_WBMP;
				case ".psd": return FIF.FIF_PSD;
				case ".cut": return FIF.FIF_CUT;
				case ".xbm": return FIF.FIF_XBM;
				case ".xpm": return FIF.FIF_XPM;
			}
			return FIF.FIF_UNKNOWN;
		}

		/// <summary>Loads the file and returns a handle to the image (never 0).</summary>
		public static int FreeImage_Load(FIF fif, string fileName, int flags)
		{
			Bitmap bitmap;
			switch (fif)
			{
				case FIF.FIF_PBM: case FIF.FIF_PBMRAW: case FIF.FIF_PGM: case FIF.FIF_PGMRAW:
				case FIF.FIF_PPM: case FIF.FIF_PPMRAW:
					bitmap = LoadNetpbm(File.ReadAllBytes(fileName));
					break;
				case FIF.FIF_BMP:
					using (Bitmap file = new Bitmap(fileName))
						bitmap = new Bitmap(file);
					break;
				default:
					throw new NotSupportedException("No decoder for " + fif + " without the native FreeImage library.");
			}
			lock (bitmaps)
			{
				bitmaps[++lastHandle] = bitmap;
				return lastHandle;
			}
		}

		/// <summary>Saves the image of the handle; only FIF_BMP is written.</summary>
		public static bool FreeImage_Save(FIF fif, int dib, string fileName, int flags)
		{
			if (fif != FIF.FIF_BMP)
				throw new NotSupportedException("No encoder for " + fif + " without the native FreeImage library.");
			Bitmap bitmap = (Bitmap)bitmaps[dib];
			if (bitmap == null)
				return false;
			bitmap.Save(fileName, ImageFormat.Bmp);
			return true;
		}

		/// <summary>Frees the image of the handle.</summary>
		public static void FreeImage_Unload(int dib)
		{
			Bitmap bitmap;
			lock (bitmaps)
			{
				bitmap = (Bitmap)bitmaps[dib];
				bitmaps.Remove(dib);
			}
			if (bitmap != null)
				bitmap.Dispose();
		}

		// P1-P6: magic, width, height, maxval (not for PBM), then samples in ASCII (P1-P3) or binary (P4-P6).
		private static Bitmap LoadNetpbm(byte[] data)
		{
			int pos = 2;
			int kind = data[1] - '0';
			int width = ReadNumber(data, ref pos);
			int height = ReadNumber(data, ref pos);
			int maxval = (kind == 1 || kind == 4) ? 1 : ReadNumber(data, ref pos);
			int channels = (kind == 3 || kind == 6) ? 3 : 1;
			pos++; // the single whitespace before binary samples
			Bitmap bitmap = new Bitmap(width, height, PixelFormat.Format24bppRgb);
			int bit = 0;
			for (int y = 0; y < height; y++)
			{
				bit = 0;
				for (int x = 0; x < width; x++)
				{
					int[] c = new int[channels];
					for (int i = 0; i < channels; i++)
					{
						if (kind == 4)
						{
							c[i] = (data[pos] >> (7 - bit)) & 1;
							if (++bit == 8) { bit = 0; pos++; }
						}
						else if (kind > 4)
							c[i] = maxval > 255 ? (data[pos++] << 8 | data[pos++]) : data[pos++];
						else
							c[i] = ReadNumber(data, ref pos);
					}
					if (kind == 1 || kind == 4)
						c[0] = 1 - c[0]; // in PBM 1 is black
					int r = c[0] * 255 / maxval;
					int g = channels == 3 ? c[1] * 255 / maxval : r;
					int b = channels == 3 ? c[2] * 255 / maxval : r;
					bitmap.SetPixel(x, y, Color.FromArgb(r, g, b));
				}
				if (kind == 4 && bit != 0)
					pos++; // PBM rows are padded to whole bytes
			}
			return bitmap;
		}

		// Reads a decimal number, skipping whitespace and # comments before it.
		private static int ReadNumber(byte[] data, ref int pos)
		{
			while (data[pos] == '#' || Char.IsWhiteSpace((char)data[pos]))
			{
				if (data[pos] == '#')
					while (data[pos] != '\n') pos++;
				pos++;
			}
			int value = 0;
			while (pos < data.Length && data[pos] >= '0' && data[pos] <= '9')
				value = value * 10 + (data[pos++] - '0');
			return value;
		}
	}
}
