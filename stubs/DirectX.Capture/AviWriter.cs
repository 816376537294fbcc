// Part of the DirectX.Capture stand-in: writes the stand-in camera's frames as a one-stream AVI
// (RIFF 'AVI ' with hdrl, movi and idx1), frames as Motion-JPEG or as uncompressed 24-bit DIBs,
// at the stand-in camera's 10 frames a second.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Text;

namespace DirectX.Capture
{
	internal class AviWriter
	{
		private const int FramesPerSecond = 10;
		private BinaryWriter writer;
		private Size size;
		private bool mjpeg;
		private ArrayList index = new ArrayList();

		public AviWriter(string fileName, Size size, bool mjpeg)
		{
			this.size = size;
			this.mjpeg = mjpeg;
			writer = new BinaryWriter(new FileStream(fileName, FileMode.Create, FileAccess.Write));
			int stride = (size.Width * 3 + 3) & ~3;
			FourCC("RIFF"); writer.Write(0); FourCC("AVI ");
			FourCC("LIST"); writer.Write(192); FourCC("hdrl");
			FourCC("avih"); writer.Write(56);
			writer.Write(1000000 / FramesPerSecond); writer.Write(0); writer.Write(0); writer.Write(0x10);
			writer.Write(0); writer.Write(0); writer.Write(1); writer.Write(stride * size.Height);
			writer.Write(size.Width); writer.Write(size.Height); writer.Write(new byte[16]);
			FourCC("LIST"); writer.Write(116); FourCC("strl");
			FourCC("strh"); writer.Write(56);
			FourCC("vids"); FourCC(mjpeg ? "MJPG" : "DIB "); writer.Write(0); writer.Write(0); writer.Write(0);
			writer.Write(1); writer.Write(FramesPerSecond); writer.Write(0); writer.Write(0);
			writer.Write(stride * size.Height); writer.Write(-1); writer.Write(0);
			writer.Write((short)0); writer.Write((short)0); writer.Write((short)size.Width); writer.Write((short)size.Height);
			FourCC("strf"); writer.Write(40);
			writer.Write(40); writer.Write(size.Width); writer.Write(size.Height); writer.Write((short)1); writer.Write((short)24);
			if (mjpeg) FourCC("MJPG"); else writer.Write(0);
			writer.Write(stride * size.Height); writer.Write(0); writer.Write(0); writer.Write(0); writer.Write(0);
			FourCC("LIST"); writer.Write(0); FourCC("movi");
		}

		public void AddFrame(Bitmap frame)
		{
			byte[] data;
			if (mjpeg)
			{
				MemoryStream ms = new MemoryStream();
				frame.Save(ms, ImageFormat.Jpeg);
				data = ms.ToArray();
			}
			else
				data = Dib(frame);
			index.Add(new int[] { (int)writer.BaseStream.Position - 220, data.Length });
			FourCC("00dc"); writer.Write(data.Length); writer.Write(data);
			if ((data.Length & 1) != 0)
				writer.Write((byte)0);
		}

		public void Close()
		{
			int moviEnd = (int)writer.BaseStream.Position;
			FourCC("idx1"); writer.Write(index.Count * 16);
			foreach (int[] entry in index)
			{
				FourCC("00dc"); writer.Write(0x10); writer.Write(entry[0]); writer.Write(entry[1]);
			}
			int end = (int)writer.BaseStream.Position;
			Patch(4, end - 8);
			Patch(48, index.Count);
			Patch(140, index.Count);
			Patch(216, moviEnd - 220);
			writer.Close();
		}

		private void Patch(int position, int value)
		{
			writer.Seek(position, SeekOrigin.Begin);
			writer.Write(value);
		}

		private void FourCC(string code)
		{
			writer.Write(Encoding.ASCII.GetBytes(code));
		}

		// The frame as a bottom-up 24-bit DIB, rows padded to 4 bytes.
		private byte[] Dib(Bitmap frame)
		{
			int stride = (size.Width * 3 + 3) & ~3;
			byte[] data = new byte[stride * size.Height];
			BitmapData bits = frame.LockBits(new Rectangle(Point.Empty, size), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
			for (int y = 0; y < size.Height; y++)
				System.Runtime.InteropServices.Marshal.Copy(new IntPtr(bits.Scan0.ToInt64() + (long)y * bits.Stride), data, (size.Height - 1 - y) * stride, size.Width * 3);
			frame.UnlockBits(bits);
			return data;
		}
	}
}
