// Stand-in for the AviFile library (BrileTor.AviFile: AviManager and VideoStream over avifil32.dll)
// as 014 AVIForm calls it: open an AVI, read its frame size and count, and get or export frames.
// avifil32 can't be had here, so this one reads the RIFF file itself: the first video stream's
// frames are decoded when they are uncompressed DIBs (24/32 bit) or Motion-JPEG; other codecs throw
// NotSupportedException when a frame is asked for.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace BrileTor.AviFile
{
	public class AviManager
	{
		private FileStream file;
		private VideoStream videoStream;

		/// <summary>Opens an existing AVI file (open is true) for reading.</summary>
		public AviManager(string fileName, bool open)
		{
			file = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
			BinaryReader reader = new BinaryReader(file);
			if (ReadFourCC(reader) != "RIFF")
				throw new IOException(fileName + " is not an AVI file.");
			reader.ReadInt32();
			if (ReadFourCC(reader) != "AVI ")
				throw new IOException(fileName + " is not an AVI file.");
			videoStream = new VideoStream(file);
			ReadChunks(reader, file.Length, -1);
			if (videoStream.stream < 0)
				throw new IOException(fileName + " has no video stream.");
		}

		public VideoStream GetVideoStream()
		{
			return videoStream;
		}

		public void Close()
		{
			file.Close();
		}

		internal static string ReadFourCC(BinaryReader reader)
		{
			return Encoding.ASCII.GetString(reader.ReadBytes(4));
		}

		// Walks the chunks up to end; 'strl' lists are counted to know which stream is which.
		private int streams;
		private void ReadChunks(BinaryReader reader, long end, int stream)
		{
			while (file.Position + 8 <= end)
			{
				string id = ReadFourCC(reader);
				int size = reader.ReadInt32();
				long next = file.Position + size + (size & 1);
				if (id == "LIST")
				{
					string type = ReadFourCC(reader);
					ReadChunks(reader, Math.Min(next, end), type == "strl" ? streams++ : stream);
				}
				else if (id == "strh" && ReadFourCC(reader) == "vids" && videoStream.stream < 0)
					videoStream.stream = stream;
				else if (id == "strf" && stream == videoStream.stream && videoStream.width == 0)
				{
					reader.ReadInt32();
					videoStream.width = reader.ReadInt32();
					videoStream.height = reader.ReadInt32();
					reader.ReadInt16();
					videoStream.bitCount = reader.ReadInt16();
					videoStream.compression = ReadFourCC(reader);
				}
				else if (videoStream.stream >= 0 && size > 0 && (id == videoStream.stream.ToString("00") + "db" || id == videoStream.stream.ToString("00") + "dc"))
					videoStream.frames.Add(new long[] { file.Position, size });
				file.Position = next;
			}
		}
	}

	public class VideoStream
	{
		private FileStream file;
		internal int stream = -1;
		internal int width, height, bitCount;
		internal string compression;
		internal ArrayList frames = new ArrayList();

		internal VideoStream(FileStream file)
		{
			this.file = file;
		}

		public int Width { get { return width; } }
		public int Height { get { return Math.Abs(height); } }
		public int CountFrames { get { return frames.Count; } }

		public void GetFrameOpen() { }
		public void GetFrameClose() { }
		public void Close() { }

		/// <summary>The frame at position as a new bitmap.</summary>
		public Bitmap GetBitmap(int position)
		{
			long[] frame = (long[])frames[position];
			byte[] data = new byte[frame[1]];
			file.Position = frame[0];
			file.Read(data, 0, data.Length);
			if (compression == "MJPG" || compression == "mjpg")
			{
				using (Image image = Image.FromStream(new MemoryStream(data)))
					return new Bitmap(image);
			}
			if (compression != "\0\0\0\0" || (bitCount != 24 && bitCount != 32))
				throw new NotSupportedException("No decoder for the AVI codec '" + compression + "'.");
			int bytes = bitCount / 8;
			int stride = (width * bytes + 3) & ~3;
			Bitmap bitmap = new Bitmap(width, Height, PixelFormat.Format24bppRgb);
			for (int y = 0; y < Height; y++)
			{
				int row = (height > 0 ? Height - 1 - y : y) * stride;
				for (int x = 0; x < width; x++)
				{
					int i = row + x * bytes;
					bitmap.SetPixel(x, y, Color.FromArgb(data[i + 2], data[i + 1], data[i]));
				}
			}
			return bitmap;
		}

		/// <summary>Writes the frame at position to a BMP file.</summary>
		public void ExportBitmap(int position, string fileName)
		{
			using (Bitmap bitmap = GetBitmap(position))
				bitmap.Save(fileName, ImageFormat.Bmp);
		}
	}
}
