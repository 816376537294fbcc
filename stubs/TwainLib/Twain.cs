// Stand-in for the TWAIN library (BrileTor.TwainLib: Twain and TwainCommand over twain_32.dll) as
// 019 PhotoTwainForm calls it. No scanner or TWAIN source manager can be had here, so this one is a
// single stand-in scanner: Acquire starts a scan, and the messages the form passes in then carry it
// through TransferReady (one scanned page, a packed 24-bit DIB in global memory, as TWAIN hands it
// over) and CloseRequest, the way a real source drives the form through its message filter.
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace BrileTor.TwainLib
{
	public enum TwainCommand
	{
		Not = -1,
		Null = 0,
		TransferReady = 1,
		CloseRequest = 2,
		CloseOk = 3,
		DeviceEvent = 4
	}

	public class Twain
	{
		private enum State { Closed, Scanning, Transferred }

		private IntPtr hwnd;
		private State state = State.Closed;
		private ArrayList dibs = new ArrayList();

		public Twain() { }

		/// <summary>Remembers the window whose messages carry the scan.</summary>
		public void Init(IntPtr hwndp)
		{
			hwnd = hwndp;
		}

		/// <summary>There is one stand-in source, so there is nothing to choose.</summary>
		public void Select()
		{
			if (hwnd == IntPtr.Zero)
				throw new InvalidOperationException("Twain.Init was not called.");
		}

		/// <summary>Starts a scan; the next message passed in reports the page ready.</summary>
		public void Acquire()
		{
			if (hwnd == IntPtr.Zero)
				throw new InvalidOperationException("Twain.Init was not called.");
			state = State.Scanning;
			Wake();
		}

		/// <summary>Tells what the message means for the scan: Not when no scan is under way.</summary>
		public TwainCommand PassMessage(ref Message m)
		{
			if (state == State.Scanning)
				return TwainCommand.TransferReady;
			if (state == State.Transferred)
				return TwainCommand.CloseRequest;
			return TwainCommand.Not;
		}

		/// <summary>The scanned pages, each an IntPtr to a packed DIB (freed by CloseSrc).</summary>
		public ArrayList TransferPictures()
		{
			ArrayList pics = new ArrayList();
			if (state != State.Scanning)
				return pics;
			IntPtr dib = ScanPage();
			dibs.Add(dib);
			pics.Add(dib);
			state = State.Transferred;
			Wake();
			return pics;
		}

		public void CloseSrc()
		{
			state = State.Closed;
			foreach (IntPtr dib in dibs)
				Marshal.FreeHGlobal(dib);
			dibs.Clear();
		}

		public void Finish()
		{
			CloseSrc();
			hwnd = IntPtr.Zero;
		}

		public static int ScreenBitDepth
		{
			get { return Screen.PrimaryScreen.BitsPerPixel; }
		}

		// Makes sure another message comes through the loop (a repaint of the window).
		private void Wake()
		{
			Control control = Control.FromHandle(hwnd);
			if (control != null)
				control.Invalidate();
		}

		// The page of the stand-in scanner: a picture with the time of the scan, as a bottom-up 24-bit DIB.
		private static IntPtr ScanPage()
		{
			int width = 640, height = 480;
			using (Bitmap page = new Bitmap(width, height, PixelFormat.Format24bppRgb))
			{
				using (Graphics g = Graphics.FromImage(page))
				using (LinearGradientBrush sky = new LinearGradientBrush(new Rectangle(0, 0, width, height), Color.SkyBlue, Color.SeaGreen, 90f))
				using (Font font = new Font(FontFamily.GenericSansSerif, 20f))
				{
					g.FillRectangle(sky, 0, 0, width, height);
					g.FillEllipse(Brushes.Gold, 480, 40, 100, 100);
					g.DrawString("Scanned " + DateTime.Now.ToString("G"), font, Brushes.White, 20, 420);
				}
				int stride = width * 3;
				IntPtr dib = Marshal.AllocHGlobal(40 + stride * height);
				int[] header = { 40, width, height, 1 | (24 << 16), 0, stride * height, 3780, 3780, 0, 0 };
				Marshal.Copy(header, 0, dib, header.Length);
				BitmapData data = page.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
				byte[] row = new byte[stride];
				for (int y = 0; y < height; y++)
				{
					Marshal.Copy(new IntPtr(data.Scan0.ToInt64() + (long)y * data.Stride), row, 0, stride);
					Marshal.Copy(row, 0, new IntPtr(dib.ToInt64() + 40 + (long)(height - 1 - y) * stride), stride);
				}
				page.UnlockBits(data);
				return dib;
			}
		}
	}
}
